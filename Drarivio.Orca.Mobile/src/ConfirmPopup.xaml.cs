/*
 * A modal yes/no popup shown through PopupNavigation: it keeps the option it was opened with and,
 * only on "Yes", closes itself and then broadcasts that option by MessagingCenter.
 */
using System;
using Drarivio.Orca.Mobile.Common.Application;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmPopup : PopupPage
    {
        readonly ApprovalPopUpOption option;

        /// <summary>
        /// Asks the message; "Yes" sends the option as the "ConfirmPopup" message, which the
        /// approval list carries out.
        /// </summary>
        public ConfirmPopup(string message, ApprovalPopUpOption option)
        {
            InitializeComponent();
            this.option = option;
            MessageText.Text = message;
        }

        private async void OnNoClicked(object sender, EventArgs e)
        {
            // "No" only closes the popup, and no message is sent.
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        private async void OnYesClicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.RemovePageAsync(this);
            // To receive this, a subscriber must use the same types, object and
            // ApprovalPopUpOption, and the name "ConfirmPopup".
            MessagingCenter.Send<object, ApprovalPopUpOption>(this, "ConfirmPopup", option);
        }
    }
}
