/*
 * A popup page whose picker starts bound to an empty string list; both buttons close it, and
 * confirming reads no selection before closing.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace Drarivio.Orca.Mobile
{
    public partial class DelegatePopup : PopupPage
    {
        public DelegatePopup()
        {
            InitializeComponent();

            var delegates = new List<string>();
            picker.ItemsSource = delegates;
        }

        private async void OnCancelClicked(object sender, EventArgs e)
        {
            // PopAllAsync dismisses every popup on the stack, not only this page, and true
            // animates the dismissal.
            await PopupNavigation.PopAllAsync(true);
        }

        private async void OnConfirmClicked(object sender, EventArgs e)
        {
            await PopupNavigation.PopAllAsync(true);
        }
    }
}
