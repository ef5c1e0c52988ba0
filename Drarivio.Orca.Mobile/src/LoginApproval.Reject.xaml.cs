/*
 * Rejects a pending login request after the user passes the device's fingerprint or fallback
 * check, following the same steps as the approve handler but sending "Rejected". It shows a
 * loading popup, checks the server connection, sends the decision, sets Status so the expiry alert
 * stays hidden, removes "Mynotification" and shows the server's message. Each outcome then leaves
 * through the route in the decrypted "ScanPage" preference. That route is HomePage for
 * "Notification", or a modal pop and a delegate call with true for "QRScanPage", "StepupPage" or
 * "NotificationPage".
 */
using System;
using System.Threading.Tasks;
using Drarivio.Orca.Mobile.Service;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class LoginApproval : ContentPage
    {
        private async void OnReject_Clicked(object sender, EventArgs e)
        {
            // The title and prompt are what the device's authentication dialog shows.
            var request = new Plugin.Fingerprint.Abstractions.AuthenticationRequestConfiguration("MyDrarivio",
                                        "Please authenticate youself to continue further");
            request.AllowAlternativeAuthentication = true;
            // If no authenticator is available, or the check below fails or is cancelled, nothing
            // else happens and the request stays open.
            if (await Plugin.Fingerprint.CrossFingerprint.Current.IsAvailableAsync(true))
            {
                var result = await Plugin.Fingerprint.CrossFingerprint.Current.AuthenticateAsync(request);
                if (result.Authenticated)
                {
                    var drarivioService = new DrarivioService();
                    var loadingPopup = new LoadingPopup();
                    // The popup is pushed before the connectivity check, so it covers both server
                    // calls.
                    await PopupNavigation.PushAsync(loadingPopup);
                    var connectionCheck = await drarivioService.ConnectivityCheck();
                    if (connectionCheck)
                    {
                        // QR-scan requests run UpdateUser before the rejection is sent.
                        if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage") UpdateUser();
                        var responseData = await drarivioService.LoginApproval("Rejected");
                        // This is set regardless of the server's answer, and ShowRequestExpired
                        // does nothing while it is true.
                        Status = true;
                        if (Preferences.ContainsKey("Mynotification"))
                            Preferences.Remove("Mynotification");
                        // Success needs a non-null response whose Status is exactly "Success".
                        // Anything else shows the other branch's alert, which has a null message
                        // when the response itself is null.
                        if (responseData != null && !string.IsNullOrEmpty(responseData.Status) && responseData.Status == "Success")
                        {
                            // Removal is tried only while the popup stack holds at least one page.
                            if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                                await PopupNavigation.RemovePageAsync(loadingPopup);
                            // The alert has only an "OK" cancel button, so it returns false on
                            // close and the route checks below can match.
                            var alertResult = await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), responseData.ResponseMessage, null, "OK");
                            // HomePage is pushed onto the main page's navigation, not onto this
                            // page's.
                            if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                            else if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                            {
                                // Closes this modal page first and then invokes the delegate of
                                // the page that opened it.
                                await Navigation.PopModalAsync();
                                QRPageDelegate?.Invoke(true);
                            }
                            else if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                            {
                                await Navigation.PopModalAsync();
                                stepupPageDelegate?.Invoke(true);
                            }
                            else if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                            {
                                await Navigation.PopModalAsync();
                                notificationPageDelegate?.Invoke(true);
                            }
                        }
                        else
                        {
                            if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                                await PopupNavigation.RemovePageAsync(loadingPopup);
                            var alertResult = await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), responseData?.ResponseMessage, null, "OK");
                            if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                            else if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                            {
                                await Navigation.PopModalAsync();
                                QRPageDelegate?.Invoke(true);
                            }
                            else if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                            {
                                await Navigation.PopModalAsync();
                                stepupPageDelegate?.Invoke(true);
                            }
                            else if (!alertResult && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                            {
                                await Navigation.PopModalAsync();
                                notificationPageDelegate?.Invoke(true);
                            }
                        }
                        responseData = null;
                    }
                    else
                    {
                        if (PopupNavigation.PopupStack != null && PopupNavigation.PopupStack.Count >= 1)
                            await PopupNavigation.RemovePageAsync(loadingPopup);
                        // Unlike the approve handler's console toast, this waits for the user to
                        // close a visible alert before the 2.5-second delay.
                        await  DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "No Connection to Server", "OK");
                        await Task.Delay(2500);
                        // No answer is tested here, so the route is taken after the delay, and a
                        // ScanPage value outside the four leaves the page in place.
                        if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                        else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                        {
                            await Navigation.PopModalAsync();
                            QRPageDelegate?.Invoke(true);
                        }
                        else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                        {
                            await Navigation.PopModalAsync();
                            stepupPageDelegate?.Invoke(true);
                        }
                        else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                        {
                            await Navigation.PopModalAsync();
                            notificationPageDelegate?.Invoke(true);
                        }
                    }
                    drarivioService = null;
                    loadingPopup = null;
                }
            }
        }
    }
}
