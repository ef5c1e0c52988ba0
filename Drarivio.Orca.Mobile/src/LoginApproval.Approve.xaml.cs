/*
 * Approves a pending login request once the user passes the device's fingerprint or fallback
 * check. After that it shows a loading popup, checks that the server can be reached, sends
 * "Approved", sets Status, clears the "Mynotification" preference and shows the server's message.
 * Every outcome, including no connection, leaves through the route named by the decrypted
 * "ScanPage" preference. That route is a HomePage push for "Notification", or a modal pop followed
 * by the matching delegate called with true for "QRScanPage", "StepupPage" or "NotificationPage".
 */
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Plugin.Fingerprint.Abstractions;
using Plugin.Fingerprint;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile
{
    public partial class LoginApproval : ContentPage
    {
        private void OnApprove_Clicked(object sender, EventArgs e)
        {
            // FingerprintAuthenticate is async void, so this handler returns at its first await
            // and never sees its outcome.
            FingerprintAuthenticate();
        }

        private async void FingerprintAuthenticate()
        {
            // Lets the device offer its passcode or another fallback instead of the fingerprint.
            var request = new AuthenticationRequestConfiguration("MyDrarivio", "Please authenticate youself to continue further")
            {
                AllowAlternativeAuthentication = true
            };

            // The true argument asks about availability with fallback allowed. When nothing is
            // available, or the authentication below fails or is cancelled, the method ends with
            // nothing shown and the page stays open.
            var isAvailableResult = await CrossFingerprint.Current.IsAvailableAsync(true);
            if(isAvailableResult)
            {
                var result = await CrossFingerprint.Current.AuthenticateAsync(request);        // Login Fingerprint
                if (result.Authenticated)
                {
                    DrarivioService drarivioService = new DrarivioService();

                    // The popup goes up before the connectivity check, so it covers both server
                    // calls.
                    LoadingPopup loading = new LoadingPopup();
                    await PopupNavigation.Instance.PushAsync(loading);
                    bool isConnected = await drarivioService.ConnectivityCheck();
                    if (isConnected)
                    {
                        // For requests that came from a QR scan, UpdateUser runs before the
                        // approval is sent.
                        if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage") UpdateUser();
                        ResponseData responseData = await drarivioService.LoginApproval("Approved");
                        // This is set whatever the server answers, and it stops ShowRequestExpired
                        // from showing its alert later.
                        LoginApproval.Status = true;
                        if (Preferences.ContainsKey("Mynotification")) Preferences.Remove("Mynotification");
                        // A null response or any Status other than "Success" goes to the else
                        // branch. That branch reads ResponseMessage through ?., so a null response
                        // gives an alert with a null message.
                        if (responseData != null && !string.IsNullOrEmpty(responseData.Status) && responseData.Status == "Success")
                        {
                            // The loading popup is removed only while the popup stack holds at
                            // least one page.
                            if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                                await PopupNavigation.Instance.RemovePageAsync(loading);
                            // With a null accept button the alert has only "OK", which returns
                            // false, so the route checks below can match once the user closes it.
                            bool alertResult = await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), responseData.ResponseMessage, null, "OK");

                            if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                            {
                                // Pushes a new HomePage onto the main page's navigation rather
                                // than onto this page's.
                                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                            }
                            else if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                            {
                                // This page is modal on these routes, so it is popped before the
                                // delegate is invoked with true.
                                await this.Navigation.PopModalAsync();
                                this.QRPageDelegate?.Invoke(true);
                            }
                            else if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                            {
                                await this.Navigation.PopModalAsync();
                                this.stepupPageDelegate?.Invoke(true);
                            }
                            else if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                            {
                                await this.Navigation.PopModalAsync();
                                this.notificationPageDelegate?.Invoke(true);
                            }
                        }
                        else
                        {
                            if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                                await PopupNavigation.Instance.RemovePageAsync(loading);
                            bool alertResult = await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), responseData?.ResponseMessage, null, "OK");

                            if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                            {
                                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                            }
                            else if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                            {
                                await this.Navigation.PopModalAsync();
                                this.QRPageDelegate?.Invoke(true);
                            }
                            else if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                            {
                                await this.Navigation.PopModalAsync();
                                this.stepupPageDelegate?.Invoke(true);
                            }
                            else if (alertResult == false && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                            {
                                await this.Navigation.PopModalAsync();
                                this.notificationPageDelegate?.Invoke(true);
                            }
                        }
                    }
                    else
                    {
                        if (PopupNavigation.Instance.PopupStack != null && PopupNavigation.Instance.PopupStack.Count >= 1)
                            await PopupNavigation.Instance.RemovePageAsync(loading);
                        // Toast here only writes to the console, so the 2.5-second delay is the
                        // only pause before leaving.
                        Toast.ShowToast("Warning", "No Connection to Server!", 2000);
                        await Task.Delay(2500);
                        // No alert is answered on this path, so the route is taken
                        // unconditionally, and a ScanPage value outside the four leaves the page
                        // open.
                        if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                        {
                            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                        }
                        else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                        {
                            await this.Navigation.PopModalAsync();
                            this.QRPageDelegate?.Invoke(true);
                        }
                        else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                        {
                            await this.Navigation.PopModalAsync();
                            this.stepupPageDelegate?.Invoke(true);
                        }
                        else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                        {
                            await this.Navigation.PopModalAsync();
                            this.notificationPageDelegate?.Invoke(true);
                        }
                    }
                }
            }
        }
    }
}
