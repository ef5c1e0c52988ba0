/*
 * Shows a page that, each time it appears, checks for a pending push-notification login request
 * and opens an approval screen for it. A loading popup covers the work, which runs in order:
 * connectivity check, the "offlineactive" preference gate, the service fetch, then deserializing
 * the login details. Those details are stored encrypted in Preferences, and LoginApproval is
 * pushed modally with OnApprovalDone as its callback. When approval reports true, CloseIfHandled
 * pops this page. If no valid data arrives, the no-data image and label are shown instead.
 */
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Drarivio.Orca.Mobile.OfflineNotificationPage;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfflineNotificationPage : ContentPage
    {
        public OfflineNotificationPage()
        {
            InitializeComponent();
        }

        public OfflineNotificationPage(NotificationPageDelegate notificationPageDelegate)
        {
            InitializeComponent();           
        }

        /// <summary>
        /// Callback signature for LoginApproval; a true argument means the request was handled and
        /// this page can close.
        /// </summary>
        public delegate void NotificationPageDelegate(bool val);

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to this page from the modal triggers another
            // check.
            ProcessOfflinePushData();
        }

        public async void ProcessOfflinePushData()
        {
            // Offline
            DrarivioService drarivioService = new DrarivioService();
            EncryptDecrypt encryptDecrypt = new EncryptDecrypt();
            LoadingPopup popup = new LoadingPopup();
            // The popup is pushed before the network calls so it covers their wait; the final step
            // removes it on every path that does not throw.
            await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(popup, true);

            if (await drarivioService.ConnectivityCheck())
            {
                // A fetch happens only when the flag is exactly "false"; a missing key yields "",
                // so nothing is fetched and the no-data visuals keep their current state.
                if (Xamarin.Essentials.Preferences.Get("offlineactive", "") == "false")
                {
                    ResponseData responseData = await drarivioService.CheckPushNotificationData("Digital Token");

                    if (responseData != null && !string.IsNullOrEmpty(responseData.Status) && responseData.Status == "Success")
                    {
                        // The flag is set to "true" before parsing, so a later appearance skips
                        // the fetch until something resets it.
                        Xamarin.Essentials.Preferences.Set("offlineactive", "true");

                        // image--
                        nodataimg.IsVisible = false;
                        noData.IsVisible = false;

                        Xamarin.Essentials.Preferences.Set("LastLoginTime", encryptDecrypt.EncryptText(DateTime.Now.ToString()));
                        MobileAuthentication mobileAuthentication = JsonConvert.DeserializeObject<MobileAuthentication>(responseData.ResponseValue);
                        if (mobileAuthentication != null)
                        {
                            // This reads back the value stored on the line above, so
                            // previousLoginTime is the current time after a string round trip.
                            DateTime previousLoginTime = DateTime.Parse(encryptDecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("LastLoginTime", DateTime.Now.ToString())));
                            // For example, an ElapseTime of 300 makes expiredTime five minutes
                            // after previousLoginTime.
                            DateTime expiredTime = previousLoginTime.AddSeconds(mobileAuthentication.ElapseTime);

                            await System.Threading.Tasks.Task.Delay(1000);

                            // set last login secret
                            Xamarin.Essentials.Preferences.Set("LastLoginSecret", encryptDecrypt.EncryptText(mobileAuthentication.LoginSecret.ToString()));
                            Xamarin.Essentials.Preferences.Set("LastLoginUser", encryptDecrypt.EncryptText(mobileAuthentication.UserName.ToString()));
                            Xamarin.Essentials.Preferences.Set("LastApplicationId", encryptDecrypt.EncryptText(mobileAuthentication.ApplicationID.ToString()));
                            // Empty or null values are stored as "-", so later readers always get
                            // a non-empty string.
                            Xamarin.Essentials.Preferences.Set("LastLoginIPAddress", encryptDecrypt.EncryptText(string.IsNullOrEmpty(mobileAuthentication.IPAddress) ? "-" : mobileAuthentication.IPAddress));
                            Xamarin.Essentials.Preferences.Set("LastLoginClientType", encryptDecrypt.EncryptText(string.IsNullOrEmpty(mobileAuthentication.ClientType) ? "-" : mobileAuthentication.ClientType));
                            Xamarin.Essentials.Preferences.Set("LastLoginLocation", encryptDecrypt.EncryptText(mobileAuthentication.Location == null ? "-" : mobileAuthentication.Location));
                            Xamarin.Essentials.Preferences.Set("LastExpiredTime", encryptDecrypt.EncryptText(expiredTime.ToString()));
                            // This call finishes once the modal is shown, not when approval ends;
                            // the outcome arrives later through OnApprovalDone.
                            await Navigation.PushModalAsync(new LoginApproval(OnApprovalDone));
                        }
                        else
                        {
                            // image--
                            nodataimg.IsVisible = true;
                            noData.IsVisible = true;
                        }
                        mobileAuthentication = null;
                    }
                    else
                    {
                        // image--
                        nodataimg.IsVisible = true;
                        noData.IsVisible = true;
                    }
                }
            }
            else
            {
                // Show Toast.
                Toast.ShowToast("Warning", "No Connection to Server!", 2000);
            }
            // The popup is removed only when the popup stack is not empty.
            if (PopupNavigation.PopupStack?.Count > 0)
                await PopupNavigation.RemovePageAsync(popup, true);
        }

        public void OnApprovalDone(bool val)
        {
            CloseIfHandled(val);
        }
      
        public async void CloseIfHandled(bool isHandled)
        {
            // A false result leaves this page open.
            if (isHandled)
                await Navigation.PopAsync();
        }
    }

}
