/*
 * Runs a password-change page that colours its entry fields and submit button to match the system
 * theme each time it appears. Submitting shows a loading popup and validates the three entries;
 * the validator stores any error message in Preferences, and the click handler reads it back from
 * there. Valid input needs device authentication and a connectivity check before the service call.
 * On success the page closes; on an "Unauthorized" status stored settings are cleared and the
 * process ends; other statuses show the server's message. Each path through the handler removes
 * the loading popup before it finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Service;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Rg.Plugins.Popup.Services;

namespace Drarivio.Orca.Mobile
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePassword : ContentPage
    {
        public ChangePassword()
        {
            // Builds the named controls from XAML; OnAppearing and the click handler use
            // oldPasswordEntry, newPasswordEntry, confirmPasswordEntry and SubmitButton, so this
            // must run first.
            InitializeComponent();
        }

        /// <summary>
        /// One instance serves both Validate, which encrypts the error text it stores, and the
        /// click handler, which decrypts stored preference values.
        /// </summary>
        private EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so a theme change made while the page was hidden is
            // applied when it comes back.
            if (Application.Current.RequestedTheme == OSAppTheme.Dark)
            {
                oldPasswordEntry.BackgroundColor = Color.FromHex("#232325");
                newPasswordEntry.BackgroundColor = Color.FromHex("#232325");
                confirmPasswordEntry.BackgroundColor = Color.FromHex("#232325");
                SubmitButton.BorderColor = Color.White;
                SubmitButton.TextColor = Color.Black;
                SubmitButton.BackgroundColor = Color.White;
            }
            else
            {
                oldPasswordEntry.BackgroundColor = Color.White;
                newPasswordEntry.BackgroundColor = Color.White;
                confirmPasswordEntry.BackgroundColor = Color.White;
                // Falls back to "#808080" when BGcolor is unset; a stored value must be a string
                // that Color.FromHex accepts.
                SubmitButton.BorderColor = Color.FromHex(Preferences.Get("BGcolor", "#808080"));
                SubmitButton.TextColor = Color.White;
                SubmitButton.BackgroundColor = Color.FromHex(Preferences.Get("BGcolor", "#808080"));
            }

        }
        /// <summary>
        /// Checks run in order and stop at the first failure, so only one message is stored. For
        /// example, old "a", new "a", confirm "b" reports the mismatch rather than the
        /// same-password rule. Returns true only when all checks pass; the old password is not
        /// checked against the server here.
        /// </summary>
        public async Task<bool> Validate()
        {
            bool isValid = true;

            if (string.IsNullOrEmpty(oldPasswordEntry.Text))
            {
                isValid = false;
                // The message is stored in Preferences rather than returned; the failure branch of
                // SubmitButton_Clicked reads it back with DecryptText.
                Preferences.Set("CurrentErrorMessage", encryptdecrypt.EncryptText("Please enter old password."));
            }
            else if (string.IsNullOrEmpty(newPasswordEntry.Text))
            {
                isValid = false;
                Preferences.Set("CurrentErrorMessage", encryptdecrypt.EncryptText("Please enter new password."));
            }
            else if (string.IsNullOrEmpty(confirmPasswordEntry.Text))
            {
                isValid = false;
                Preferences.Set("CurrentErrorMessage", encryptdecrypt.EncryptText("Please enter confirm password."));
            }
            else if (confirmPasswordEntry.Text != newPasswordEntry.Text)
            {
                isValid = false;
                Preferences.Set("CurrentErrorMessage", encryptdecrypt.EncryptText("Password and confirm password does not match."));
            }
            else if (newPasswordEntry.Text == oldPasswordEntry.Text)
            {
                isValid = false;
                Preferences.Set("CurrentErrorMessage", encryptdecrypt.EncryptText("Old and New password cannot be same."));
            }
            return isValid;
        }

        public async void SubmitButton_Clicked(System.Object sender, System.EventArgs e)
        {
            var loadingPopup = new LoadingPopup();
            // The popup is pushed before validation, so every branch below must remove it.
            await PopupNavigation.Instance.PushAsync(loadingPopup);
            if (await Validate())
            {
                // AllowAlternativeAuthentication lets the device fall back to a non-biometric
                // method such as its passcode.
                var request = new AuthenticationRequestConfiguration("Drarivio", "Please authenticate youself to continue further")
                {
                    AllowAlternativeAuthentication = true
                };

                // When authentication is unavailable, the else-if below only removes the popup and
                // shows no message.
                if (await CrossFingerprint.Current.IsAvailableAsync(true))
                {
                    if ((await CrossFingerprint.Current.AuthenticateAsync(request)).Authenticated)
                    {
                        var drarivioService = new DrarivioService();
                        if (await drarivioService.ConnectivityCheck())
                        {
                            // The user name comes from the encrypted "userName" preference; the
                            // old and new passwords are sent exactly as typed.
                            var res = await drarivioService.ChangePasswordAsync(encryptdecrypt.DecryptText(Preferences.Get("userName", "null")), oldPasswordEntry.Text, newPasswordEntry.Text);
                            // Success requires the exact status string "Success"; any other
                            // status, or a null response, falls through to the branches below.
                            if (res != null && !string.IsNullOrEmpty(res.Status) && res.Status == "Success")
                            {
                                // Checks that a popup is on the stack before removing the loading
                                // popup.
                                if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                                {
                                    await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                                }
                                await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Your password has been changed successfully!", "OK");
                                // Leaves the page only after the user dismisses the success alert.
                                await Navigation.PopAsync();

                            }
                            else if (res != null && res.Status == "Unauthorized")
                            {
                                await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
                                // Clears stored server, device, identity and key settings so that
                                // none of them is still present after the process ends.
                                Preferences.Remove("serverIP");
                                Preferences.Remove("serverPort");
                                Preferences.Remove("serverPath");
                                Preferences.Remove("logoPath");
                                Preferences.Remove("backgroundImage");
                                Preferences.Remove("userIdentifier");
                                Preferences.Remove("appName");
                                Preferences.Remove("url");
                                Preferences.Remove("DeviceName");
                                Preferences.Remove("DeviceOS");
                                Preferences.Remove("userName");
                                Preferences.Remove("DeviceID");
                                Preferences.Remove("secretKey");
                                Preferences.Remove("scanSuccess");
                                // LoadingText is overwritten with an encrypted single space
                                // instead of being removed.
                                Preferences.Set("LoadingText", encryptdecrypt.EncryptText(" "));

                                if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                                {
                                    await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                                }
                                // Ends the app's process, so nothing after this line in the method
                                // runs.
                                System.Diagnostics.Process.GetCurrentProcess().Kill();
                            }
                            else
                            {
                                if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                                {
                                    await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                                }
                                // res may be null here, and the ?. operator then passes a null
                                // message to the toast. The old password is kept, while the new
                                // and confirm entries are cleared for another try.
                                Toast.ShowToast("Warning", res?.ResponseMessage, 2000);
                                newPasswordEntry.Text = string.Empty;
                                confirmPasswordEntry.Text = string.Empty;
                            }
                        }
                        else
                        {
                            // Branch taken when ConnectivityCheck returns false; no service call
                            // is made.
                            if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                            {
                                await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                            }
                            Toast.ShowToast("Warning", "No Connection to Server!", 2000);
                        }
                    }
                    else if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                    {
                        await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                    }
                }
                else if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                {
                    await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                }
            }
            else
            {
                // This path removes the popup without checking the stack. If CurrentErrorMessage
                // is absent, the fallback text is passed to DecryptText as it stands. All three
                // entries are then cleared.
                await PopupNavigation.Instance.RemovePageAsync(loadingPopup, true);
                Toast.ShowToast("Warning", encryptdecrypt.DecryptText(Preferences.Get("CurrentErrorMessage", "Please check for errors!")), 2000);
                oldPasswordEntry.Text = string.Empty;
                newPasswordEntry.Text = string.Empty;
                confirmPasswordEntry.Text = string.Empty;
            }
        }


    }
}
