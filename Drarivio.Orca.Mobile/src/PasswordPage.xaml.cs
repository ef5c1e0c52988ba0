/*
 * Shows the signed-in user's account status and offers three actions that each need device
 * authentication first: change password, forgot password and account unlock. Each time the page
 * appears, LoadAccountStatus checks connectivity and asks the service for the status. It stores
 * each field encrypted in Preferences, then fills the labels by decrypting that stored copy. Every
 * button handler sets the IsLogin preference to "false" once authentication succeeds, before it
 * navigates or calls the service. An "Unauthorized" reply, while loading the status or while
 * unlocking, removes the stored server, device and user preferences and ends the process.
 */
using System;
using System.Diagnostics;
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtpNet;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordPage : ContentPage
    {
        /// <summary>
        /// One EncryptDecrypt instance is shared by all methods: values are encrypted on their way
        /// into Preferences and decrypted when read back.
        /// </summary>
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        public PasswordPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The account status is fetched each time the page comes into view.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadAccountStatus();
        }

        /// <summary>
        /// Opens ChangePassword after the device check. If biometrics are unavailable or the check
        /// fails, the page simply stays put.
        /// </summary>
        async void onChangeClicked(object sender, EventArgs e)
        {
            // Passing true lets device credentials such as a PIN count as available, not only
            // biometrics, which matches AllowAlternativeAuthentication below.
            if (await CrossFingerprint.Current.IsAvailableAsync(true))
            {
                /// A breif but customisable authentication
                var conf = new AuthenticationRequestConfiguration("Drarivio",
                    "Please authenticate youself to continue further")
                {
                    AllowAlternativeAuthentication = true,
                };

                var authResult = await CrossFingerprint.Current.AuthenticateAsync(conf);
                if (authResult.Authenticated)
                {
                    // Reached only on a successful authentication; a cancelled or failed check
                    // leaves IsLogin unchanged.
                    Preferences.Set("IsLogin", "false");
                    await Navigation.PushAsync(new ChangePassword());
                }
            }
        }

        /// <summary>
        /// OnAppearing does not await this, so the labels fill in after the page is already shown.
        /// When the connectivity check fails nothing happens, and the labels keep whatever they
        /// last held.
        /// </summary>
        async void LoadAccountStatus()
        {
            DrarivioService dataService = new DrarivioService();
            bool isConnected = await dataService.ConnectivityCheck();

            if (isConnected)
            {
                ResponseData accountStatus = await dataService.GetAccountStatus(); 

                // Three outcomes: "Success" fills the labels, "Unauthorized" logs out, and
                // anything else, including a null response, shows a warning toast.
                if (accountStatus != null && !string.IsNullOrEmpty(accountStatus.Status) && accountStatus.Status == "Success")
                {
                    // ResponseValue is parsed as a JSON object; SelectToken gives null for any of
                    // the three keys that is absent.
                    JObject accountJSON = JObject.Parse(accountStatus.ResponseValue);

                    //Last Login
                    var LastLoginTime = (string)accountJSON.SelectToken("LastLoginTime");
                    Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(LastLoginTime));
                    // The label shows the value read back from Preferences and decrypted, so it
                    // always matches the stored copy.
                    LastLoginTimeValue.Text = encryptdecrypt.DecryptText(Preferences.Get("LastLoginTime", " "));

                    //Last Login IP
                    var LastLoginIP = (string)accountJSON.SelectToken("LastLoginIP");
                    Preferences.Set("LastLoginIP", encryptdecrypt.EncryptText(LastLoginIP));
                    LastLoginIPValue.Text = encryptdecrypt.DecryptText(Preferences.Get("LastLoginIP", " "));

                    //Last MFA Method
                    var MFAMethod = (string)accountJSON.SelectToken("MFAMethod");
                    // Only the MFA method gets a fallback: a response without MFAMethod stores and
                    // shows "-".
                    MFAMethod = (MFAMethod == null ? "-" : MFAMethod);
                    Preferences.Set("MFAMethod", encryptdecrypt.EncryptText(MFAMethod));
                    LastLoginMFAValue.Text = encryptdecrypt.DecryptText(Preferences.Get("MFAMethod", " "));
                    
                }
                else if (accountStatus != null && accountStatus.Status == "Unauthorized")
                {
                    // The alert title is the stored appName preference run through DecryptText.
                    await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
                    // Removes the stored server, branding, device, user and secret-key settings;
                    // LoadingText is reset to a single space instead of being removed.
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
                    Preferences.Set("LoadingText", " ");
                    // Killing the current process ends the app straight after the preferences are
                    // cleared.
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    // Reached for a null response or any status other than Success and
                    // Unauthorized; the labels keep their previous values.
                    Toast.ShowToast("Warning", "No Connection to Server using last known data!", 2000);
                }
            }
        }

        /// <summary>
        /// Follows the same authentication steps as onChangeClicked but opens ForgotPassword.
        /// </summary>
        async void onForgotClicked(object sender, EventArgs e)
        {
            if (await CrossFingerprint.Current.IsAvailableAsync(true))
            {
                /// A breif but customisable authentication
                var conf = new AuthenticationRequestConfiguration("Drarivio",
                    "Please authenticate youself to continue further")
                {
                    AllowAlternativeAuthentication = true,
                };

                var authResult = await CrossFingerprint.Current.AuthenticateAsync(conf);
                if (authResult.Authenticated)
                {
                    Preferences.Set("IsLogin", "false");
                    await Navigation.PushAsync(new ForgotPassword());
                }
            }
        }

        /// <summary>
        /// After authentication, this proves the device holds the user's secret by sending a
        /// one-time code computed from it, together with the stored user name, to the unlock
        /// service.
        /// </summary>
        async void Unlock_OnClicked(object sender, EventArgs e)
        {
            if (await CrossFingerprint.Current.IsAvailableAsync(true))
            {
                /// A breif but customisable authentication
                var conf = new AuthenticationRequestConfiguration("Drarivio",
                    "Please authenticate youself to continue further")
                {
                    AllowAlternativeAuthentication = true,
                };

                var authResult = await CrossFingerprint.Current.AuthenticateAsync(conf);
                if (authResult.Authenticated)
                {
                    Preferences.Set("IsLogin", "false");
                    DrarivioService dataService = new DrarivioService();
                    LoadingPopup loadingPopup = new LoadingPopup();
                    // The loading popup is pushed before the connectivity check, and every branch
                    // below removes it, when the popup stack is not empty, before reporting the
                    // outcome.
                    await PopupNavigation.PushAsync(loadingPopup, true);

                    bool isConnected = await dataService.ConnectivityCheck();

                    if (isConnected)
                    {
                        // The stored secret key is decrypted and then read as Base32 to get the
                        // raw key bytes. Totp with no extra arguments uses the OtpNet defaults of
                        // a 30-second step, 6 digits and SHA1.
                        Totp TOTPObject = new Totp(Base32Encoding.ToBytes(encryptdecrypt.DecryptText(Preferences.Get("secretKey", "bd5f9b7a45"))));
                        string TOTPCode = TOTPObject.ComputeTotp(); //(compute code against current system time)

                        // The user name is decrypted from Preferences and sent along with the code
                        // just computed.
                        ResponseData responseData = await dataService.UnlockUserAsync(encryptdecrypt.DecryptText(Preferences.Get("userName", "null")), TOTPCode);

                        if (responseData != null && !string.IsNullOrEmpty(responseData.Status) && responseData.Status == "Success")
                        {
                            if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                            {
                                await PopupNavigation.RemovePageAsync(loadingPopup, true);
                            }
                            Toast.ShowToast("Success", "Success! Your Account has been unlocked", 2000);
                        }
                        else if (responseData != null && responseData.Status == "Unauthorized")
                        {
                            // Clears the same preferences as the logout in LoadAccountStatus, but
                            // it also removes the loading popup before killing the process.
                            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Unauthorized Action! Logging you out", "OK");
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
                            Preferences.Set("LoadingText", " ");
                            if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                            {
                                await PopupNavigation.RemovePageAsync(loadingPopup, true);
                            }
                            Process.GetCurrentProcess().Kill();
                        }
                        else
                        {
                            // Any other reply, including null, closes the popup and tells the user
                            // to contact their administrator.
                            if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                            {
                                await PopupNavigation.RemovePageAsync(loadingPopup, true);
                            }
                            Toast.ShowToast("Warning", "Failed! Your account cannot be unlocked. Please contact your Administrator.", 2000);
                        }
                    }
                    else
                    {
                        // The device could not reach the server, so no TOTP code is computed or
                        // sent.
                        if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                        {
                            await PopupNavigation.RemovePageAsync(loadingPopup, true);
                        }
                        Toast.ShowToast("Warning", "Failed! No connection to server! Try later", 2000);
                    }

                    // Both locals are cleared once the chosen branch has finished.
                    dataService = null;
                    loadingPopup = null;
                }
            }
        }
    }
}
