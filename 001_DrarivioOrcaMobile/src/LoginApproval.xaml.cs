using FFImageLoading.Forms;
using Drarivio.Orca.Resource;
using Drarivio.Orca.Utilities.Model;
using ProgressRingControl.Forms.Plugin;
using Rg.Plugins.Popup.Animations;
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
           
        }
        private void ProcessofflinePushData()
        {
            try
            {
                // All preferences are wiped when an earlier status exists that is not Failed and
                // no decision has been made in this session.
                if (Preferences.ContainsKey(WidgetLabelControls.LoginStatus) && Status == false && Preferences.Get(WidgetLabelControls.LoginStatus, WidgetLabelControls.Failed) != WidgetLabelControls.Failed)
                {
                    Preferences.Clear();
                }
                if (Status == false)
                {
                    // Status values are stored encrypted as "<status>,<current time>".
                    string resetStatus = encryptdecrypt.EncryptText(WidgetLabelControls.AlreadyLoggedInResetPasscode + "," + System.DateTime.Now);
                    Preferences.Set(WidgetLabelControls.LoginStatus, resetStatus);
                    if (Preferences.ContainsKey(WidgetLabelControls.LoginMessage))
                    {
                        string message = encryptdecrypt.DecryptText(Preferences.Get(WidgetLabelControls.LoginMessage, ""));
                        if (message != "")
                        {
                            var offlineDetails = message.Split(',');
                            if (offlineDetails.Length > 0)
                            {
                                if (offlineDetails.Length > 10)
                                {
                                    // A comma inside field 9 splits it in two, so fields 9 and 10
                                    // are joined back together. Any fields after index 10 are left
                                    // out.
                                    offlineDetails[9] = offlineDetails[9] + "," + offlineDetails[10];
                                }
                                bgImg.IsVisible = noData.IsVisible = false;
                                loginAppdata.IsVisible = true;

                                DateTime time = DateTime.Now;
                                // The time defaults to now when field 8 is empty, which gives the
                                // full window below. DateTime.Parse throws on text it cannot
                                // parse, and that exception ends the whole method in the catch.
                                if (!string.IsNullOrEmpty(offlineDetails[8]))
                                {
                                    time = DateTime.Parse(offlineDetails[8]);
                                    loginTime.Text = UiConstants.Requestedon + " - " + time.ToString(UiConstants.DisplayDateformat);
                                }
                                IPAddress.Text = UiConstants.IPaddress + " - " + offlineDetails[3];
                                UserDetails.Text = UiConstants.Forlablel + offlineDetails[5];
                                // Quotes are stripped from the location field before it is shown.
                                offlineDetails[7] = offlineDetails[7].Replace("\"", "");

                                ClientType.Text = offlineDetails[4];
                                if (offlineDetails.Length > 9)
                                {
                                    // Only the part before the first '|' is shown as the
                                    // application name.
                                    Application.Text = offlineDetails[9].Split('|')[0];
                                }

                                Location.Text = UiConstants.NearLocation + ": " + offlineDetails[7];

                                
                                // This is the seconds left in a 5-minute window measured from the
                                // request time. A request made 2 minutes ago gives 300 - 120 =
                                // 180. A result of exactly zero is replaced by the full 300.
                                int loginseconds = (int)((time.AddMinutes(5) - DateTime.Now).TotalSeconds);
                                setFinish((loginseconds == 0) ? 300 : loginseconds);
                            }
                        }

                    }
                    else
                    {
                        // Placeholder details and a full 300-second countdown are shown when no
                        // login message is stored.
                        bgImg.IsVisible = noData.IsVisible = false;
                        loginAppdata.IsVisible = true;
                        DateTime time = DateTime.Now;
                        loginTime.Text = UiConstants.Requestedon + " - " + time.ToString(UiConstants.DisplayDateformat);
                        IPAddress.Text = UiConstants.IPaddress + " - " + "203.0.113.3";
                        UserDetails.Text = UiConstants.Forlablel + "Appname";
                        if (!string.IsNullOrEmpty(UserDetails.Text))
                        {
                            Application.Text = UserDetails.Text.Split(':')[0];
                        }
                        ClientType.Text = "Mobile";
                        Location.Text = UiConstants.NearLocation + "12 Sample Road";
                        setFinish(300);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }
        public void CheckLoginDetailbyLoginsecret(string logindetails)
        {
            try
            {
                this.isLoading = false;
                this.TapGestureRecognizer_timer_Tapped1(null,null);
                if (logindetails != null)
                {
                    if (logindetails.Contains("Success"))
                    {
                        string loginresult = OrcaGeneric.status(logindetails);
                        OrcaGeneric.CompletelabalResult(loginresult);
                    }
                    else
                    {                        
                        string loginresult = OrcaGeneric.status(logindetails);
                        // The third comma-separated field of the response is stored as the login
                        // message and then shown through ProcessofflinePushData.
                        var result = logindetails.Split(',');
                        OrcaGeneric.CompletelabalResult(loginresult);
                        // The status is reset before the message is reprocessed. While Status is
                        // false, ProcessofflinePushData sets the same reset status again.
                        string status = encryptdecrypt.EncryptText(WidgetLabelControls.AlreadyLoggedInResetPasscode + "," + DateTime.Now);
                        Preferences.Set(WidgetLabelControls.LoginStatus, status);
                        if(result.Length > 2)
                        {
                            Preferences.Set(WidgetLabelControls.LoginMessage, result[2]);
                            ProcessofflinePushData();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                OrcaGeneric.UpdateErrorMessage("Log-app approval:8A- " + ex.Message, "Crash");
            }
        }
        double InitialTimerAngle, FinalTimerAngle, TimerAngle;
        double TimerSec;
        private async void setFinish(int timeleft)
        {
            try
            {
                TimerSec = timeleft;
                // This is the number of degrees the ring advances per one-second tick. A
                // 300-second window gives 360 / 300 = 1.2 degrees, so the loop runs about 300
                // times.
                FinalTimerAngle = 360 / TimerSec;
                InitialTimerAngle = 0;
                bool hideprogressText = false;

                // The loop ends early when a decision has been recorded (Status true with a stored
                // status) or when isExit is set. Otherwise it ends when the ring reaches 360
                // degrees.
                while (InitialTimerAngle < 360)
                {
                    if (Preferences.ContainsKey(WidgetLabelControls.LoginStatus) && Status == true)
                    {
                        break;
                    }
                    if (isExit)
                    {
                        break;
                    }
                    InitialTimerAngle = InitialTimerAngle + FinalTimerAngle;
                    progressRing.Progress = InitialTimerAngle / 360;


                    // InitialTimerAngle / FinalTimerAngle is the number of ticks done so far. With
                    // TimerSec 300, after 10 ticks this value is 300 - 10 = 290.
                    var secondsspent = Convert.ToInt32(TimerSec - (InitialTimerAngle / FinalTimerAngle));

                    if (secondsspent > TimerSec)
                    {
                        progressText.Text = UiConstants.lessten;
                        hideprogressText = true;
                    }
                    else
                    {
                        // The short-time label is set only once. After that, hideprogressText
                        // stops this branch from being taken again.
                        if (secondsspent < 20 && hideprogressText == false)
                        {
                            progressText.Text = UiConstants.lessten;
                            hideprogressText = true;
                        }
                        else
                        {
                            progressText.Text = (TimerSec - secondsspent) + " " + UiConstants.Secondsleft; ;
                        }
                    }
                    await System.Threading.Tasks.Task.Delay(1000);
                    }
                // The timeout outcome is recorded and the page switched only when the starting
                // window was under 100 seconds. It is also skipped if a decision was already
                // recorded.
                if (TimerSec < 100)
                {
                    if (Preferences.ContainsKey(WidgetLabelControls.LoginStatus) && Status == true)
                    {

                    }
                    else
                    {
                        OrcaGeneric.CompletelabalResult(TimerNotificationIcon.ToString());
                        if (isExit == false)
                        {
                            // This assumes the page sits inside a MultiPage, and it switches to
                            // that parent's last child. A different parent makes the cast throw,
                            // and the empty catch below swallows it.
                            var tabbedPage = ((MultiPage<Page>)Parent);
                            var children = tabbedPage.Children;
                            var items = children[children.Count - 1];

                            ((MultiPage<Page>)tabbedPage).CurrentPage = items;
                        }
                       
                        string status = encryptdecrypt.EncryptText(WidgetLabelControls.FailedtoLogin + "," + DateTime.Now);
                        Preferences.Set(WidgetLabelControls.LoginStatus, status);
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
                // Preference and control updates run on the main thread because this can be called
                // from a background thread.
                device.BeginInvokeOnMainThread(() => {
                    string status = encryptdecrypt.EncryptText(WidgetLabelControls.ApprovedSuccessful + "," + DateTime.Now);
                    Preferences.Set(WidgetLabelControls.LoginStatus, status);
                    // Setting Status makes the running countdown loop stop on its next tick.
                    Status = true;
                    progressText.Text = WidgetLabelControls.ApprovedSuccessful;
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
        public void UpdateUser()
        {
            try
            {
                device.BeginInvokeOnMainThread(() => {
                    string status = encryptdecrypt.EncryptText(WidgetLabelControls.FailedtoLogin + "," + DateTime.Now);
                    Preferences.Set(WidgetLabelControls.LoginStatus, status);
                    Status = true;
                    progressText.Text = WidgetLabelControls.Rejectsuccessful;
                    // This removes every stored key, including the rejection status set just
                    // above.
                    Preferences.Clear();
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
