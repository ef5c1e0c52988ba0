using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Drarivio.Orca.Mobile
{
    public delegate void OkButtonClicked(RejectPopup e);

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RejectPopup : PopupPage
    {
        public RejectPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// To be called once a barcode has been scanned, to show the reason for the rejection.
        /// </summary>
        /// <param name="addReason">The reason shown below the status text</param>
        public void ScanFinished(string addReason)
        { 
            // The label's XAML text "Rejected" is overwritten here, so the status text never shows
            // "Rejected" after a scan.
            this.StatusText.Text = "From OSDARmobile web page!";
            this.AddReasonText.Text = addReason;
        }

        private async void OnOkClicked(object sender, EventArgs e)
        {
            // PopAllAsync closes every open popup, not only this one, so any popup shown beneath
            // this page is dismissed as well.
            await PopupNavigation.PopAllAsync();
        }

        /// <summary>
        /// Runs when the background is tapped, because CloseWhenBackgroundIsClicked is set in XAML.
        /// </summary>
        protected override async void OnBackgroundClicked()
        {
            await PopupNavigation.PopAllAsync();
        }
    }
}
