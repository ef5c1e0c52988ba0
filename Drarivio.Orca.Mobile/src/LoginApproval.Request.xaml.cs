/*
 * Completes a login approval on this page from either a scanned QR result or a push notification
 * check. Each path asks the server for the matching authentication record and saves its fields to
 * device preferences, each value encrypted with encryptdecrypt. Both paths store an expiry equal
 * to the login time plus ElapseTime seconds, then call UpdateUI. When the scan path has no
 * connection or no usable data, it pops the modal page and invokes QRPageDelegate with true.
 * SaveUserUsingLoginSecret reads back the secret those paths stored.
 */
using System;
using System.Threading.Tasks;
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Rg.Plugins.Popup.Services;
using Telerik.XamarinForms.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace Drarivio.Orca.Mobile
{
    public partial class LoginApproval : ContentPage
    {
        /// <summary>
        /// Being async void, this cannot be awaited by its caller. A null result does nothing at
        /// all, not even showing the loading popup.
        /// </summary>
        public async void ShowQRScanResult(string results)
        {
            if (results != null)
            {

                DrarivioService drarivioService = new DrarivioService();

                LoadingPopup loadingPopup = new LoadingPopup();
                // The popup stays up through the server calls; every branch below that completes
                // without throwing falls through to the removal after the if/else.
                await PopupNavigation.PushAsync(loadingPopup);

                if (await drarivioService.ConnectivityCheck())
                {
                    // The scanned text is saved as the secret first and then read back and
                    // decrypted for the lookup, so the request uses whatever value was stored.
                    Preferences.Set("LastLoginSecret", encryptdecrypt.EncryptText(results));

                    var responseData = await drarivioService.GetDatabyLoginSecret(encryptdecrypt.DecryptText(Preferences.Get("LastLoginSecret", string.Empty)));
                    if (responseData != null && (responseData.ResponseValue != null) && !string.IsNullOrEmpty(responseData.ResponseValue))
                    {
                        MobileAuthentication responseLogin = Newtonsoft.Json.JsonConvert.DeserializeObject<MobileAuthentication>(responseData.ResponseValue);

                        // The login time is recorded before the null check on the parsed record,
                        // so it is updated even when deserialization yields null.
                        Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(DateTime.Now.ToString()));

                        if (responseLogin != null)
                        {
                            // The time just stored is read back and parsed; the fallback applies
                            // only if the key were missing.
                            DateTime lastloginTime = DateTime.Parse(encryptdecrypt.DecryptText(Preferences.Get("LastLoginTime", DateTime.Now.ToString())));

                            // For example, a login at 10:00:00 with ElapseTime 300 gives an expiry
                            // of 10:05:00.
                            DateTime lastexpiredTime = lastloginTime.AddSeconds(responseLogin.ElapseTime);

                            await Task.Delay(1000);
                            // The secret returned by the server replaces the scanned text stored
                            // above.
                            Preferences.Set("LastLoginSecret", encryptdecrypt.EncryptText(responseLogin.LoginSecret.ToString()));
                            Preferences.Set("LastApplicationId", encryptdecrypt.EncryptText(responseLogin.ApplicationID.ToString()));
                            // As in the push path, a missing IPAddress, ClientType or Location is
                            // stored as "-".
                            Preferences.Set("LastLoginIPAddress", encryptdecrypt.EncryptText(string.IsNullOrEmpty(responseLogin.IPAddress) ? "-" : responseLogin.IPAddress));

                            Preferences.Set("LastLoginClientType", encryptdecrypt.EncryptText(string.IsNullOrEmpty(responseLogin.ClientType) ? "-" : responseLogin.ClientType));
                            Preferences.Set("LastLoginLocation", encryptdecrypt.EncryptText(responseLogin.Location == null ? "-" : responseLogin.Location));
                            Preferences.Set("LastExpiredTime", encryptdecrypt.EncryptText(lastexpiredTime.ToString()));


                            // In this path the user name comes from the stored "userName"
                            // preference, whereas the push path takes it from the server response.
                            string userName = encryptdecrypt.DecryptText(Preferences.Get("userName", "unknown"));
                            Preferences.Set("LastLoginUser", encryptdecrypt.EncryptText(userName));
                         

                            UpdateUI();
                        }
                        else
                        {
                            await Navigation.PopModalAsync(true);
                            QRPageDelegate?.Invoke(true);
                        }

                    }
                    else
                    {
                        await Navigation.PopModalAsync(true);
                        QRPageDelegate?.Invoke(true);
                    }
                   

                }
                else
                {
                    Toast.ShowToast("Warning", "No Connection to Server!", 2000);

                    await Navigation.PopModalAsync(true);
                    QRPageDelegate?.Invoke(true);
                }

                // The removal is attempted only when at least one popup is on the stack.
                if (PopupNavigation.PopupStack is { Count: >= 1 })
                {
                    await PopupNavigation.RemovePageAsync(loadingPopup);
                }

                drarivioService = null;
                loadingPopup = null;

            }
                
        }

        public async void ShowExpiredPopup()
        {
            // With a null accept button and "Ok" as the cancel button, tapping Ok returns false,
            // so the page closes once the alert is dismissed.
            if (await DisplayAlert("Warning!", "Please login into your account or Please contact the administrator!", null, "Ok") == false)
            {
                await Navigation.PopModalAsync(true);
                QRPageDelegate?.Invoke(true);
            }
                       
        }

        public async void SaveUserUsingLoginSecret()
        {
            try
            {
                DrarivioService drarivioService = new DrarivioService();
                // Reads the secret saved by the scan or push path; with nothing stored, the empty
                // default is passed to DecryptText.
                var loginSecret = encryptdecrypt.DecryptText(Preferences.Get("LastLoginSecret", string.Empty).ToString());
                await drarivioService.SaveUserbyloginsecret(loginSecret);

            }
            catch
            {
                // Any exception from creating the service, decrypting or saving lands here and is
                // shown as a generic alert titled with the stored app name.
                await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Error Occured, Please try again.", null, "OK");
            }

        }

        public async void CheckPushNotificationData()
        {
            DrarivioService drarivioService = new DrarivioService();
            if (await drarivioService.ConnectivityCheck())
            {
                var responseData = await drarivioService.CheckPushNotificationData("Push Notification");
                // Only a "Success" status continues; any other outcome leaves the page and
                // preferences untouched, with no popup or navigation.
                if (responseData != null && !string.IsNullOrEmpty(responseData.Status) && responseData.Status == "Success")
                {
                    Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(DateTime.Now.ToString()));
                    // ResponseValue is deserialized whenever the status is Success, without the
                    // empty check the scan path applies.
                    MobileAuthentication responseLogin = Newtonsoft.Json.JsonConvert.DeserializeObject<MobileAuthentication>(responseData.ResponseValue);
                    if (responseLogin != null)
                    {
                        DateTime lastloginTime = DateTime.Parse(encryptdecrypt.DecryptText(Preferences.Get("LastLoginTime", DateTime.Now.ToString())));
                        DateTime lastexpiredTime = lastloginTime.AddSeconds(responseLogin.ElapseTime);

                        Preferences.Set("LastLoginSecret", encryptdecrypt.EncryptText(responseLogin.LoginSecret.ToString()));
                        // The user name is taken from the server record here, not from local
                        // preferences.
                        Preferences.Set("LastLoginUser", encryptdecrypt.EncryptText(responseLogin.UserName.ToString()));
                        Preferences.Set("LastApplicationId", encryptdecrypt.EncryptText(responseLogin.ApplicationID.ToString()));
                        Preferences.Set("LastLoginIPAddress", encryptdecrypt.EncryptText(string.IsNullOrEmpty(responseLogin.IPAddress) ? "-" : responseLogin.IPAddress));
                        Preferences.Set("LastLoginClientType", encryptdecrypt.EncryptText(string.IsNullOrEmpty(responseLogin.ClientType) ? "-" : responseLogin.ClientType));
                        Preferences.Set("LastLoginLocation", encryptdecrypt.EncryptText(responseLogin.Location == null ? "-" : responseLogin.Location));
                        Preferences.Set("LastExpiredTime", encryptdecrypt.EncryptText(lastexpiredTime.ToString()));

                        UpdateUI();
                    }
                }
            }
        }
    }
}
