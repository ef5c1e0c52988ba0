using FFImageLoading.Forms;
using ProgressRingControl.Forms.Plugin;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Telerik.XamarinForms.Input;
using Newtonsoft.Json;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile
{
    public partial class LoginApproval : ContentPage
    {
        QRScanPage.QRScanPageDelegate QRPageDelegate;
        OfflineNotificationPage.NotificationPageDelegate notificationPageDelegate;
        StepupPage.StepupPageDelegate stepupPageDelegate;
        Service.EncryptDecrypt encryptdecrypt = new Service.EncryptDecrypt();
        /// <summary>
        /// Status is static, so a decision made on one instance is seen by every instance. It stops
        /// the countdown loop.
        /// </summary>
        static bool Status;
        public static bool isExit;
        IDevice device = DependencyService.Get<IDevice>(DependencyFetchTarget.NewInstance);
        public LoginApproval()
        {
           
            InitializeComponent();
            // Opened as the main page on a push notification: the request is fetched and shown here.
            Preferences.Set("ScanPage", encryptdecrypt.EncryptText("Notification"));
            CheckPushNotificationData();
        }
        public LoginApproval(OfflineNotificationPage.NotificationPageDelegate notificationPageDelegate)
        {
            InitializeComponent();
            this.notificationPageDelegate = notificationPageDelegate;
            Preferences.Set("ScanPage", encryptdecrypt.EncryptText("NotificationPage"));
            // The opener has stored the request under the Last* keys.
            UpdateUI();
        }
        public LoginApproval(QRScanPage.QRScanPageDelegate qRScanPageDelegate, string scanPage)
        {
            InitializeComponent();
            QRPageDelegate = qRScanPageDelegate;
            // The request is shown once the scanned secret comes in through ShowQRScanResult.
            Preferences.Set("ScanPage", encryptdecrypt.EncryptText(scanPage));
        }
        public LoginApproval(StepupPage.StepupPageDelegate stepupPageDelegate, string scanPage)
        {
            InitializeComponent();
            this.stepupPageDelegate = stepupPageDelegate;
            Preferences.Set("ScanPage", encryptdecrypt.EncryptText(scanPage));
            UpdateUI();
        }
        private void ProcessOfflinePushData()
        {
            try
            {
                if (Status == false)
                {
                                bgImg.IsVisible = noData.IsVisible = false;
                                loginAppdata.IsVisible = true;

                                DateTime time = DateTime.Parse(encryptdecrypt.DecryptText(Preferences.Get("LastLoginTime", DateTime.Now.ToString())));
                                loginTime.Text = "Requested on" + " - " + time.ToString("dd MMM yyyy hh:mm:ss tt");
                                IPAddress.Text = "IP Address" + " - " + encryptdecrypt.DecryptText(Preferences.Get("LastLoginIPAddress", "-"));
                                UserDetails.Text = "For : " + encryptdecrypt.DecryptText(Preferences.Get("LastLoginUser", "-"));
                                // Quotes are stripped from the location field before it is shown.
                                string location = encryptdecrypt.DecryptText(Preferences.Get("LastLoginLocation", "-")).Replace("\"", "");

                                ClientType.Text = encryptdecrypt.DecryptText(Preferences.Get("LastLoginClientType", "-"));
                                    // Only the part before the first '|' is shown as the
                                    // application name.
                                    Application.Text = encryptdecrypt.DecryptText(Preferences.Get("LastApplicationId", "-")).Split('|')[0];

                                Location.Text = "Near Location" + ": " + location;

                                
                                // This is the seconds left until the stored expiry; a request with
                                // none left has expired.
                                int loginseconds = (int)((DateTime.Parse(encryptdecrypt.DecryptText(Preferences.Get("LastExpiredTime", DateTime.Now.ToString()))) - DateTime.Now).TotalSeconds);
                                if (loginseconds > 0) StartCountdown(loginseconds); else ShowRequestExpired();
                }
            }
            catch (Exception e)
            {
            }
        }
        double CurrentTimerAngle, TimerAngleStep, TimerAngle;
        double TimerSec;
        private async void StartCountdown(int timeleft)
        {
            try
            {
                TimerSec = timeleft;
                // This is the number of degrees the ring advances per one-second tick. A
                // 300-second window gives 360 / 300 = 1.2 degrees, so the loop runs about 300
                // times.
                TimerAngleStep = 360 / TimerSec;
                CurrentTimerAngle = 0;
                bool shortTimeLabelShown = false;

                // The loop ends early when a decision has been made (Status true) or when isExit
                // is set. Otherwise it ends when the ring reaches 360 degrees.
                while (CurrentTimerAngle < 360)
                {
                    if (Status == true)
                    {
                        break;
                    }
                    if (isExit)
                    {
                        break;
                    }
                    CurrentTimerAngle = CurrentTimerAngle + TimerAngleStep;
                    progressRing.Progress = CurrentTimerAngle / 360;


                    // CurrentTimerAngle / TimerAngleStep is the number of ticks done so far, so this
                    // is the seconds left: with TimerSec 300, after 10 ticks it is 300 - 10 = 290.
                    var secondsLeft = Convert.ToInt32(TimerSec - (CurrentTimerAngle / TimerAngleStep));

                    if (secondsLeft > TimerSec)
                    {
                        progressText.Text = "Less than 20 seconds left";
                        shortTimeLabelShown = true;
                    }
                    else
                    {
                        // The short-time label is set only once. After that, shortTimeLabelShown
                        // stops this branch from being taken again.
                        if (secondsLeft < 20 && shortTimeLabelShown == false)
                        {
                            progressText.Text = "Less than 20 seconds left";
                            shortTimeLabelShown = true;
                        }
                        else
                        {
                            progressText.Text = secondsLeft + " " + "Seconds left";
                        }
                    }
                    await System.Threading.Tasks.Task.Delay(1000);
                    }
                // The window ran out with no decision made: the request has expired, unless the
                // user has left the page.
                    if (Status == true)
                    {

                    }
                    else
                    {
                        if (isExit == false)
                        {
                            ShowRequestExpired();
                        }
                    }
                }
                catch (Exception e)
                {
                }
        }
        public void UpdateUI()
        {
            try
            {
                // Control updates run on the main thread because this can be called from a
                // background thread.
                Device.BeginInvokeOnMainThread(() => {
                    // A new request: the countdown runs until a decision is made or it expires.
                    Status = false;
                    isExit = false;
                    ApproveButton.IsEnabled = RejectButton.IsEnabled = true;
                    progressRing.Progress = 0;
                    ProcessOfflinePushData();
                });
            }
            catch (Exception e)
            {

            }
        }
        public void UpdateUser()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() => {
                    // The server is told which user answered the scanned request.
                    SaveUserUsingLoginSecret();
                    Status = true;
                    // Both buttons are disabled so that only one decision is made per request.
                    ApproveButton.IsEnabled = RejectButton.IsEnabled = false;
                    progressRing.Progress = 1;
                    bgImg.IsVisible = noData.IsVisible = true;
                    loginAppdata.IsVisible = false;
                });
            }
            catch (Exception e)
            {

            }
        }
    }
}
