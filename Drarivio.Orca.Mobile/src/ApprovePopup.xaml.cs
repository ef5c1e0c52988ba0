/*
 * Code-behind for a popup page shown through the Rg.Plugins.Popup navigation stack; its cancel
 * handler closes it.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApprovePopup : PopupPage
    {
        public ApprovePopup()
        {
            InitializeComponent();
        }

        private async void ToCancelled(object sender, EventArgs e)
        {
            // Pops every page on the popup stack, not only this one, so any popups opened beneath
            // it close as well.
            await PopupNavigation.PopAllAsync();
        }

        private async void ToApproved(object sender, EventArgs e)
        {
        }
    }
}
