/*
 * Handles the license screen. Accepting stores an encrypted "LicenseAccepted" flag and replaces
 * this page with the home page. The flag is saved locally at once for the two barcode login kinds.
 * For other logins it is saved only after a connectivity check and a server post of the acceptance
 * both succeed, with a loading popup shown meanwhile. A tap handler reveals the hidden license
 * text.
 */
using Drarivio.Orca.Mobile.Controls;
using MP = Rg.Plugins.Popup.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Drarivio.Orca.Mobile.Service;

namespace Drarivio.Orca.Mobile
{
    public partial class LicensePage : ContentPage
    {
        /// <summary>
        /// Shared by the decrypting read of "LoggedInVia" and the encrypting writes of
        /// "LicenseAccepted", so stored values only make sense through this class.
        /// </summary>
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        public LicensePage()
        {
            InitializeComponent();
        }
        private async void Accept_Button_Clicked(object sender, EventArgs e)
        {
            // Only the demo and older barcodes store "LoggedInVia"; a server registration leaves it
            // unset, so the empty default sends it to the server branch below.
            if (encryptdecrypt.DecryptText(Preferences.Get("LoggedInVia", "")) == "appleBarcode" || encryptdecrypt.DecryptText(Preferences.Get("LoggedInVia", "")) == "oldBarcode")
            {
                Preferences.Set("LicenseAccepted", encryptdecrypt.EncryptText("true"));
                await Navigation.PushAsync(new HomePage());
                // Removing this page after the push keeps back navigation from the home page from
                // landing on it again.
                Navigation.RemovePage(this);
            }
            else
            {
                var drarivioService = new DrarivioService();

                // The page stays on the stack during the call; it leaves it once, through
                // RemovePage(this) after the home page is pushed.
                LoadingPopup popup = new LoadingPopup();
                // The popup opens before any network work, so every outcome below has to close it.
                await MP.PopupNavigation.PushAsync(popup, true);
                   
                if (await drarivioService.ConnectivityCheck())
                {
                    var response = await drarivioService.PostTermsAccept();
                    if (response.Status == "Success")
                    {
                        // The popup is closed only when exactly one popup is on the stack; with
                        // none or several it stays.
                        if (MP.PopupNavigation.PopupStack?.Count == 1)
                        {
                            await MP.PopupNavigation.RemovePageAsync(popup, true);
                        }
                        // Only the exact status "Success" reaches this line; any other status goes
                        // to the warning branch without storing the flag.
                        Preferences.Set($"LicenseAccepted", encryptdecrypt.EncryptText("true"));
                        await Navigation.PushAsync(new HomePage());
                        Navigation.RemovePage(this);
                    }
                    else
                    {
                        if (MP.PopupNavigation.PopupStack?.Count == 1)
                        {
                            await MP.PopupNavigation.RemovePageAsync(popup, true);
                        }
                        Toast.ShowToast("Warning", "Some Error! Please check with administrator", 2000);
                    }
                }
                else
                {
                    if (MP.PopupNavigation.PopupStack?.Count == 1)
                    {
                        await MP.PopupNavigation.RemovePageAsync(popup, true);
                    }
                    // Without connectivity no post is made and nothing is stored, so the user
                    // stays here and can tap again.
                    Toast.ShowToast("Warning", "Some Error reaching the server! Try again later", 2000);
                    
                }
                drarivioService = null;
                popup = null;
            }
        }

        /// <summary>
        /// The change is one-way, since nothing on this page hides the text again.
        /// </summary>
        private async void LicenseShown_Tapped(object sender, EventArgs e)
        {
            ShowMore.IsVisible = false;
            LicenseHidden.IsVisible = true;
        }
    }
}
