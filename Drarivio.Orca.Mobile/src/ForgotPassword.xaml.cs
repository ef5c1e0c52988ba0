/*
 * Lets a signed-in user set a new password after confirming identity on the device. Pressing
 * submit shows a loading popup, runs Validate, asks for fingerprint or device credentials, checks
 * server connectivity, computes a one-time code from the stored secret key, and sends the stored
 * user name, new password and code to ResetPasswordAsync. Validate and the click handler share
 * state through the encrypted "CurrentErrorMessage" preference: Validate writes it, and the
 * handler reads it back for the warning toast. Preference values here are encrypted text, so each
 * read goes through DecryptText and each write goes through EncryptText.
 */
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using OtpNet;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class ForgotPassword : ContentPage
    {
        /// <summary>
        /// One instance serves both jobs: decrypting stored preferences and encrypting the
        /// validation message before it is stored.
        /// </summary>
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();

        public ForgotPassword()
        {
            Title = "Reset Password";
            InitializeComponent();
        }

        /// <summary>
        /// Shows the loading popup before anything else, so every exit path has to remove it again,
        /// a failed fingerprint check or an unavailable sensor included.
        /// </summary>
        async void SubmitButton_Clicked(object sender, System.EventArgs e)
        {
            DrarivioService drarivioService = new DrarivioService();
            LoadingPopup loadingPopup = new LoadingPopup();
            // The popup is pushed before validation, so it stays open during the fingerprint
            // prompt and the network calls.
            await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(loadingPopup);

            if (await Validate())
            {
                // With AllowAlternativeAuthentication set, the system dialog can fall back to the
                // device PIN, pattern or passcode instead of a fingerprint.
                AuthenticationRequestConfiguration authRequestConfig = new AuthenticationRequestConfiguration("Drarivio", "Please authenticate youself to continue further")
                {
                    AllowAlternativeAuthentication = true
                };

                // Passing true lets this check succeed when only device credentials exist,
                // matching the fallback allowed above. If neither is available, the popup is
                // removed and no message is shown.
                if (await CrossFingerprint.Current.IsAvailableAsync(true) == true)
                {
                    var fingerPrintAuth = await CrossFingerprint.Current.AuthenticateAsync(authRequestConfig);
                    // A cancelled or failed authentication only removes the popup. It shows no
                    // message and leaves the entered passwords in place.
                    if (fingerPrintAuth.Authenticated)
                    {
                        bool isConnected = await drarivioService.ConnectivityCheck();

                        if (isConnected == true)
                        {
                            // Once decrypted, the stored secret is a Base32 string, and
                            // Base32Encoding.ToBytes turns it into the raw key bytes that Totp
                            // takes.
                            var decryptedKey = encryptdecrypt.DecryptText(Preferences.Get("secretKey", "SECRET_KEY_PLACEHOLDER"));
                            var base32Bytes = OtpNet.Base32Encoding.ToBytes(decryptedKey);
                            // Given only a key, Totp uses OtpNet's default step, digit count and
                            // hash, and ComputeTotp reads the current UTC time. The server must
                            // derive its code from the same key and settings, with a clock close
                            // to the device's.
                            var totp = new OtpNet.Totp(base32Bytes);
                            string mfaToken = totp.ComputeTotp();

                            // The user name is read from preferences and decrypted at call time,
                            // while the new password is sent exactly as typed.
                            ResponseData response = await drarivioService.ResetPasswordAsync(encryptdecrypt.DecryptText(Preferences.Get("userName", "null")), newPasswordEntry.Text, mfaToken);

                            // Only the exact status "Success" counts. A null response, or any
                            // status other than "Unauthorized", falls through to the generic error
                            // toast.
                            if (response != null && !string.IsNullOrEmpty(response.Status) && response.Status == "Success")
                            {
                                // The stack check keeps RemovePageAsync from being called when no
                                // popup is open.
                                if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                                    await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);
                                await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), $"Your password has been reset successfully!", "OK");
                                // The page is left only after the user dismisses the success
                                // alert.
                                await Navigation.PopAsync();
                            }
                            else if (response != null && response.Status == "Unauthorized")
                            {
                                await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), $"Unauthorized Action! Logging you out", "OK");
                                // Removing these keys drops the stored server settings, device
                                // identity, user name and secret key, so the next launch starts
                                // with no configured session.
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
                                // LoadingText is set to an encrypted single space rather than
                                // removed, so later reads still find a value that decrypts to
                                // blank.
                                Preferences.Set("LoadingText", encryptdecrypt.EncryptText(" "));
                                if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                                    await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);

                                // This ends the app process at once, so the cleanup and popup
                                // removal above must come before it.
                                Process.GetCurrentProcess().Kill();

                            }
                            else
                            {
                                // For any other response the user stays on the page with the typed
                                // passwords kept, and can retry.
                                if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                                    await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);
                                Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", "Error! Please try again later!", 2000);
                            }
                        }
                        else
                        {
                            // When the connectivity check fails, the one-time code is not computed
                            // and no reset request is sent.
                            if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                                await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);
                            Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", "No Connection to Server!", 2000);
                        }
                    }
                    else if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                        await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);
                }
                else if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                    await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);
            }
            else
            {
                if (Rg.Plugins.Popup.Services.PopupNavigation.PopupStack != null && Rg.Plugins.Popup.Services.PopupNavigation.PopupStack.Count >= 1)
                    await Rg.Plugins.Popup.Services.PopupNavigation.RemovePageAsync(loadingPopup);
                // Shows the message that Validate just stored. The default text is used only when
                // that key is absent.
                Drarivio.Orca.Mobile.Controls.Toast.ShowToast("Warning", encryptdecrypt.DecryptText(Preferences.Get("CurrentErrorMessage", "Please check for errors!")), 2000);
                // Both fields are cleared on every validation failure, so the user types the pair
                // again.
                newPasswordEntry.Text = string.Empty;
                confirmPasswordEntry.Text = string.Empty;
            }

        }

        /// <summary>
        /// The checks run in order and stop at the first failure, so only one message is stored:
        /// empty new password, then empty confirmation, then a mismatch. A new password of "abc"
        /// with confirmation "abd" fails only the last check. Input that passes leaves the previous
        /// message untouched and returns true.
        /// </summary>
        public async Task<bool> Validate()
        {
            bool isValid = true;

            if (string.IsNullOrEmpty(newPasswordEntry.Text))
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
                Preferences.Set("CurrentErrorMessage", encryptdecrypt.EncryptText("New password and confirm password does not match."));
            }

            return isValid;
        }
    }
}
