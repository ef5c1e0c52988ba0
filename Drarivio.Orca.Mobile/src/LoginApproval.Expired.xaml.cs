/*
 * Two alerts for a login request: one shows the stored notification text, and the other says a
 * request expired. After the expiry alert, the code leaves through the route in the decrypted
 * "ScanPage" preference, the same routes the approve and reject handlers use.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Web;
using Newtonsoft.Json;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using System.Collections.Generic;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginApproval : ContentPage
    {

        private async void ShowNotificationData()
        {
            // Shows the decrypted "NotificationData" preference under the decrypted app name.
            await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), encryptdecrypt.DecryptText(Preferences.Get("NotificationData", "Unknown")), null, "OK");
        }
       
        private async void ShowRequestExpired()
        {
            // Status becomes true once approve or reject has run, so an expiry after a decision
            // shows nothing.
            if (!Status)
            {
                bool answer = await DisplayAlert(encryptdecrypt.DecryptText(Preferences.Get("appName", "MyDrarivio")), "Sorry! Request Expired", null, "OK");
                if (Preferences.ContainsKey("Mynotification"))
                    Preferences.Remove("Mynotification");
                // Only the "Notification" route tests the answer. The other routes run once the
                // alert closes, popping the modal page and calling their delegate with true.
                if (!answer && encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "Notification")
                {
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new HomePage());
                }
                else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "QRScanPage")
                {
                    await this.Navigation.PopModalAsync();
                    QRPageDelegate?.Invoke(true);
                }
                else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "StepupPage")
                {
                    await this.Navigation.PopModalAsync();
                    stepupPageDelegate?.Invoke(true);
                }
                else if (encryptdecrypt.DecryptText(Preferences.Get("ScanPage", string.Empty)) == "NotificationPage")
                {
                    await this.Navigation.PopModalAsync();
                    notificationPageDelegate?.Invoke(true);
                }
            }
        }

     
    }
}
