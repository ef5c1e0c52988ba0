/*
 * Drives the dashboard page in several parts. Each refresh loads the ring and task data through
 * RingStatsViewModel, then shows a TOTP code with a countdown ring. It also switches the
 * digital-token icon to yellow when the server reports a pending push request. The TOTP is built
 * from the secretKey and tokenInAppSec preferences, which are read through EncryptDecrypt on each
 * one-second tick. Its results go into the view model's currentPasswordOTP and ProgressbarOTP,
 * which the label and ring are bound to. Tab navigation finds sibling tabs by title through
 * Parent.Parent.
 */
using Drarivio.Orca.Mobile.Controls;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtpNet;
using ProgressRingControl.Forms.Plugin;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    public partial class StatsPage : ContentPage
    {
        #region PageLifeCycleMethods
        public async void OnRefreshTapped(object o, EventArgs e)
        {
            // The bindings are set up again on every tap; ShowToken starts its one-second
            // timer only once.
            BindTokenViews();
            // DummyRecords runs first, so the rings have placeholder rows while the dashboard data
            // and GetTaskList are still awaiting.
            await (BindingContext as RingStatsViewModel).DummyRecords();
            // Each await completes before the next load starts, so the dashboard progress is in
            // place before the task list request is sent.
            await (BindingContext as RingStatsViewModel).GetDashboardProgressData();
            await (BindingContext as RingStatsViewModel).GetTaskList();


            // Sign-ins through either barcode route skip the pending-request check, so the icon
            // keeps whatever it last showed. The default is a single space, which matches neither
            // value, so a missing LoggedInVia preference still runs the check.
            if (encryptdecrypt.DecryptText(Preferences.Get("LoggedInVia", " ")) != "appleBarcode" && encryptdecrypt.DecryptText(Preferences.Get("LoggedInVia", " ")) != "oldBarcode")
            {
                await CheckNotification();
            }
        }
        public async void PushToTokenExpired(object o, EventArgs e)
        {
            try
            {
                // If Parent.Parent is not a TabbedPage, tabs is null, and the resulting exception
                // is swallowed by the catch.
                TabbedPage tabs = Parent.Parent as TabbedPage;
                // The OTP tab is found by its title. Without that tab, First throws, and the catch
                // ignores it.
                tabs.CurrentPage = tabs.Children.First(p => p.Title == "OTP");
            }
            catch (Exception) { }
        }

        public async void PushToTokenLogin(object o, EventArgs e)
        {
        }
        async void PushToNotificationsPage(object o, EventArgs e)
        {
            try
            {
                TabbedPage tabs = Parent.Parent as TabbedPage;
                // This uses the same title lookup as PushToTokenExpired, here for the "My
                // Notifications" tab.
                tabs.CurrentPage = tabs.Children.First(p => p.Title == "My Notifications");
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region Service Call

        /// <summary>
        /// The icon turns yellow only when all of these hold: the server is reachable, the
        /// push-data call returns Status "Success", and its ResponseValue deserializes to a
        /// non-null MobileAuthentication. Every other outcome shows the plain icon, and only the
        /// unreachable-server case also shows a toast. An exception, for example from malformed
        /// JSON, leaves the icon unchanged.
        /// </summary>
        async Task CheckNotification()
        {
            try
            {
                DrarivioService drarivioService = null;
                drarivioService = new DrarivioService();
                MobileAuthentication pendingRequest = new MobileAuthentication();
                bool isServerAvailable = await drarivioService.ConnectivityCheck();
                if (isServerAvailable)
                {
                    ResponseData response = await drarivioService.CheckPushNotificationData("Digital Token");
                    if (response != null && !string.IsNullOrEmpty(response.Status))
                    {
                        if (response.Status == "Success")
                        {
                            // A ResponseValue of JSON "null" deserializes to null and therefore
                            // counts as no pending request.
                            pendingRequest = JsonConvert.DeserializeObject<MobileAuthentication>(response.ResponseValue);
                            if (pendingRequest == null)
                            {
                                // ErrorPlaceholder is set to the same file, so a failed image load
                                // still shows the matching icon.
                                ShowNotificationImage.ErrorPlaceholder = (new FileImageSource { File = "ic_digitalToken.png" });
                                ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken.png" };
                            }
                            else
                            {
                                ShowNotificationImage.ErrorPlaceholder = (new FileImageSource { File = "ic_digitalToken_yellow.png" });
                                ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken_yellow.png" };
                            }
                        }
                        else
                        {
                            ShowNotificationImage.ErrorPlaceholder = (new FileImageSource { File = "ic_digitalToken.png" });
                            ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken.png" };
                        }
                    }
                    else
                    {
                        ShowNotificationImage.ErrorPlaceholder = (new FileImageSource { File = "ic_digitalToken.png" });
                        ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken.png" };
                    }
                }
                else
                {
                    ShowNotificationImage.ErrorPlaceholder = (new FileImageSource { File = "ic_digitalToken.png" });
                    ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken.png" };
                    Toast.ShowToast("Warning", "No Connection to Server!", 2000);
                }
                drarivioService = null;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the icon from a notification count instead of push data. The count is stored
        /// encrypted under NotificationCount and then read back and parsed: for example, "3" shows
        /// the yellow icon and "0" the plain one. A failed status and an unreachable server both
        /// show the same toast and leave the icon as it was.
        /// </summary>
        async void CheckNotificationonViewAppear()
        {
            DrarivioService drarivioService = null;
            drarivioService = new DrarivioService();
            bool isServerAvailable = await drarivioService.ConnectivityCheck();
            if (isServerAvailable)
            {
                ResponseData response = await drarivioService.GetNotificationStatus();
                if (response != null && !string.IsNullOrEmpty(response.Status) && response.Status == "Success")
                {
                    JObject jobject = JObject.Parse(response.ResponseValue);
                    string notificationCount = (string)jobject.SelectToken("NotificationCount");
                    Preferences.Set("NotificationCount", encryptdecrypt.EncryptText(notificationCount));
                    if (int.Parse(encryptdecrypt.DecryptText(Preferences.Get("NotificationCount", "0"))) > 0)
                    {
                        ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken_yellow.png" };
                    }
                    else
                    {
                        ShowNotificationImage.Source = new FileImageSource { File = "ic_digitalToken.png" };
                    }
                }
                else
                    Toast.ShowToast("Warning", "No Connection to Server using last known data!", 2000);

            }
            else
                Toast.ShowToast("Warning", "No Connection to Server using last known data!", 2000);

        }

        /// <summary>
        /// Saves the DisplayName from the basic-info response, encrypted, under the DisplayName
        /// preference. Any non-empty Status is accepted as long as ResponseValue is present, and
        /// exceptions are swallowed.
        /// </summary>
        async void GetUserBasicInfo()
        {
            DrarivioService drarivioService = null;
            drarivioService = new DrarivioService();
            try
            {
                bool isServerAvailable = await drarivioService.ConnectivityCheck();
                if (isServerAvailable)
                {
                    ResponseData response = await drarivioService.GetUserBasicInfo();
                    if (response != null && response.ResponseValue != null && !string.IsNullOrEmpty(response.Status))
                    {
                        JObject jobject = JObject.Parse(response.ResponseValue);
                        Preferences.Set("DisplayName", encryptdecrypt.EncryptText((string)jobject.SelectToken("DisplayName")));
                    }
                }
            }
            catch (Exception ex)
            {}
        }
        #endregion
        #region Sub Mehtods
        async void BindTokenViews()
        {


                        // These paths resolve against the page's BindingContext, the
                        // RingStatsViewModel. UpdateTokenTick writes currentPasswordOTP and
                        // ProgressbarOTP, which these views display.
                        ShowOTPText.SetBinding(Label.TextProperty, "EmailOTP", BindingMode.TwoWay);
                        OTPText.SetBinding(Label.TextProperty, "currentPasswordOTP", BindingMode.TwoWay);
                        OTPProgess.SetBinding(ProgressRing.ProgressValueProperty, "ProgressbarOTP", BindingMode.TwoWay);
                        // The flag argument is not read by ShowToken.
                        ShowToken(true);

        }
        /// <summary>
        /// This variant also keeps TimeLabel in seconds. Unlike ShowToken, it starts a new timer on
        /// every call. An empty decrypted tokenInAppSec is first replaced with an encrypted "30",
        /// so the tick's int.Parse receives a number.
        /// </summary>
        async void ShowTokenWithSeconds()
        {
            if (encryptdecrypt.DecryptText(Preferences.Get("tokenInAppSec", "30")) == "")
                Preferences.Set("tokenInAppSec", encryptdecrypt.EncryptText("30"));
            Device.StartTimer(new TimeSpan(0, 0, 1), UpdateTokenWithSecondsTick);
            ShowOTPText.IsVisible = false;
            OTPText.IsVisible = true;
            OTPProgess.IsVisible = true;
        }
        public async void ShowToken(bool flag)
        {
            // Device.StartTimer keeps firing for as long as UpdateTokenTick returns true, so the
            // one-second tick is started only on the first call.
            UpdateTokenTick();
            if (!tokenTimerStarted)
            {
                tokenTimerStarted = true;
                Device.StartTimer(new TimeSpan(0, 0, 1), UpdateTokenTick);
            }
            ShowOTPText.IsVisible = false;
            OTPText.IsVisible = true;
            OTPProgess.IsVisible = true;
        }

        /// <summary>
        /// Guards the Device.StartTimer call in ShowToken, so one instance of this page runs a
        /// single UpdateTokenTick timer however often refresh is tapped.
        /// </summary>
        bool tokenTimerStarted;

        /// <summary>
        /// Shows the TOTP of the stored secret (step tokenInAppSec) and the share of its period
        /// still left; returns true so the timer keeps ticking.
        /// </summary>
        bool UpdateTokenTick()
        {
            try
            {
                // The preferences are read again on every tick, so a changed step or secret takes
                // effect within a second.
                int step = int.Parse(encryptdecrypt.DecryptText(Preferences.Get("tokenInAppSec", "30")));
                Totp totp = new Totp(Base32Encoding.ToBytes(encryptdecrypt.DecryptText(Preferences.Get("secretKey", ""))), step: step);
                RingStatsViewModel vm = BindingContext as RingStatsViewModel;
                vm.currentPasswordOTP = totp.ComputeTotp();
                // The cast gives the fraction of the period still left, between 0 and 1, for the
                // ring. For example, with a step of 30 and 12 seconds remaining, the value is 0.4.
                vm.ProgressbarOTP = (double)totp.RemainingSeconds() / step;
            }
            catch (Exception ex)
            { }
            // Failures such as a non-numeric step or a BindingContext that is not a
            // RingStatsViewModel are swallowed. Returning true keeps the timer running anyway.
            return true;
        }

        /// <summary>
        /// Same as UpdateTokenTick, and also writes the seconds left into TimeLabel.
        /// </summary>
        bool UpdateTokenWithSecondsTick()
        {
            UpdateTokenTick();
            int step = int.Parse(encryptdecrypt.DecryptText(Preferences.Get("tokenInAppSec", "30")));
            // Turns the fraction back into seconds. For example, 0.4 × 30 rounds to 12.
            TimeLabel.Text = Math.Round((BindingContext as RingStatsViewModel).ProgressbarOTP * step).ToString();
            return true;
        }
        #endregion

        #region filter methods with backgrounds..
        public async void BackgroundTapped(object o, EventArgs e)
        {

        }

        #endregion
    }
}
