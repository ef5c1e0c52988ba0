/*
 * Builds the app's main tabbed screen. Home and Scan QR tabs are always added; each other tab
 * appears only when its encrypted feature flag in Preferences decrypts to "true". The constructor
 * also starts a server query for pending push-notification login data. On success that query
 * stores the login details encrypted and sets a "Mynotification" marker, which the constructor
 * checks before opening the LoginApproval modal with OnApprovalDone as its callback. Tab changes
 * set static flags for certain titles, and the back button asks before killing the process.
 */
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : TabbedPage
    {
        /// <summary>
        /// Every preference value this page reads or writes passes through this helper's
        /// EncryptText or DecryptText.
        /// </summary>
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        /// <summary>
        /// Static, so it is shared by all instances; it is set true when the Scan QR tab becomes
        /// current, and nothing in this class sets it back to false.
        /// </summary>
        public static bool Status = false;
        public HomePage()
        {

            InitializeComponent();
            // The handler matches tabs by Title, so the titles set below must stay equal to the
            // strings it compares.
            CurrentPageChanged += HomePage_CurrentPageChanged;
            // All eight navigation pages are built before the feature checks, so each page's
            // constructor runs even when its tab is left out.
            var PasswordPageNav = new NavigationPage(new PasswordPage()) { IconImageSource = "ic_lock_outline.png", Title = "Password" };
            var SettingPageNav = new NavigationPage(new SettingsPage()) { IconImageSource = "ic_settings_menu.png", Title = "Settings" };
            var statisticPageNav = new NavigationPage(new StatsPage()) { IconImageSource = "ic_home_menu.png", Title = "Home" };
            var MyTaskPageNav = new NavigationPage(new TelerikApprovalPage()) { IconImageSource = "ic_list_menu.png", Title = "My Task", };
            var NotificationPageNav = new NavigationPage(new MyNotification()) { IconImageSource = "ic_notifications_menu.png", Title = "My Notifications" };
            var MyDelegationPageNav = new NavigationPage(new MyDelegation()) { IconImageSource = "ic_person_add_menu.png", Title = "Delegations" };
            var TotpPageNav = new NavigationPage(new OTPPage()) { IconImageSource = "ic_timelapse_menu.png", Title = "OTP" };
            var ScanQRPageNav = new NavigationPage(new QRScanPage()) { IconImageSource = "ic_qrscan.png", Title = "Scan QR" };
            // Tab order follows the Add calls: Home, Password if enabled, Scan QR, then OTP, My
            // Task, Delegations, Settings and My Notifications as their flags allow.
            Children.Add(statisticPageNav);
           
            // A tab is added only when the decrypted flag equals "true" exactly; any other value
            // leaves it out.
            if (encryptdecrypt.DecryptText(Preferences.Get("appFeaturePasswordManagementEnabled", "false").ToString()) == "true")
            {
                Children.Add(PasswordPageNav);

            }
            Children.Add(ScanQRPageNav);
           
            if (encryptdecrypt.DecryptText(Preferences.Get("appFeatureOTPEnabled", "false").ToString()) == "true")
            {
                Children.Add(TotpPageNav);
            }
            if (encryptdecrypt.DecryptText(Preferences.Get("appFeatureApprovalEnabled", "false").ToString()) == "true")
            {
                Children.Add(MyTaskPageNav);
            }
            if (encryptdecrypt.DecryptText(Preferences.Get("appFeatureDelegationEnabled", "false").ToString()) == "true")
            {
                Children.Add(MyDelegationPageNav);
            }
           
            if (encryptdecrypt.DecryptText(Preferences.Get("appFeatureSettingsEnabled", "false").ToString()) == "true")
            {
                Children.Add(SettingPageNav);
            }
            if (encryptdecrypt.DecryptText(Preferences.Get("appFeatureNotificationEnabled", "false").ToString()) == "true")
            {
                Children.Add(NotificationPageNav);
            }
            // Not awaited, but its service call waits for the server's answer, so the Mynotification
            // check below reads the flag this call stored.
            checkpushnotification();
            // When the decrypted marker is "push", it is removed first so a later construction
            // does not reopen approval, and LastLoginTime is overwritten with the current time
            // before the modal opens.
            if (Preferences.ContainsKey("Mynotification") && encryptdecrypt.DecryptText(Preferences.Get("Mynotification", "push").ToString()) == "push")
            {

                Preferences.Remove("Mynotification");
                Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(DateTime.Now.ToString()));
                ProcessOfflinePushData();
            }

        }

        /// <summary>
        /// Being async void, callers cannot await it, and the empty catch swallows any failure,
        /// leaving preferences as they were.
        /// </summary>
        public async void checkpushnotification()
        {
            try
            {
                var result = await new DrarivioService().CheckPushNotificationData("Push Notification");
                // Only an exact "Success" status counts; a null result, empty status or any other
                // status removes the Mynotification marker instead.
                if (result != null && !string.IsNullOrEmpty(result.Status) && result.Status == "Success")
                {
                    // ResponseValue is read as MobileAuthentication JSON; a null result skips
                    // storing the login details.
                    var loginRequest = JsonConvert.DeserializeObject<MobileAuthentication>(result.ResponseValue);

                    if (loginRequest != null)
                    {
                        Preferences.Set("LastLoginSecret", encryptdecrypt.EncryptText(loginRequest.LoginSecret));
                        Preferences.Set("LastLoginUser", encryptdecrypt.EncryptText(loginRequest.UserName));
                        Preferences.Set("LastApplicationId", encryptdecrypt.EncryptText(loginRequest.ApplicationID));
                        // An empty or null IP address or client type becomes "-", while Location
                        // is replaced only when null, so an empty location is stored as is.
                        Preferences.Set("LastLoginIPAddress", encryptdecrypt.EncryptText(string.IsNullOrEmpty(loginRequest.IPAddress) ? "-" : loginRequest.IPAddress));
                        Preferences.Set("LastLoginClientType", encryptdecrypt.EncryptText(string.IsNullOrEmpty(loginRequest.ClientType) ? "-" : loginRequest.ClientType));
                        Preferences.Set("LastLoginLocation", encryptdecrypt.EncryptText(loginRequest.Location == null ? "-" : loginRequest.Location));
                        Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(loginRequest.LoginTime.ToString()));
                        // ElapseTime is the seconds left from now, as the other writers of the
                        // request count it.
                        Preferences.Set("LastExpiredTime", encryptdecrypt.EncryptText(DateTime.Now.AddSeconds(loginRequest.ElapseTime).ToString()));

                    }
                    // Set after every Success reply, whether or not deserialization produced a
                    // request.
                    Preferences.Set("Mynotification", encryptdecrypt.EncryptText("push"));
                }
                else
                    Preferences.Remove("Mynotification");
            }
            catch
            { }
        }

        private async void ProcessOfflinePushData()
        {
            // LoginApproval gets OnApprovalDone as its callback and is shown modally over the
            // tabs.
            await Navigation.PushModalAsync(new LoginApproval(OnApprovalDone));
        }

        async void OnApprovalDone(bool value)
        {
            // Only a true result pops; false leaves the navigation stack unchanged.
            if (value)
                await Navigation.PopAsync();
        }

        private void HomePage_CurrentPageChanged(object sender, EventArgs e)
        {
            var tabbedPage = (TabbedPage)sender;
            if (tabbedPage.CurrentPage != null)
            {

                // For example, selecting the "Scan QR" tab sets both Status and
                // LoginApproval.isExit to true.
                var pagename = tabbedPage.CurrentPage.Title.ToString();
                if (pagename == "Scan QR")
                    Status = true;
                if (pagename != null && pagename == "My Notifications" || pagename == "StepUp" || pagename == "Scan QR")
                    LoginApproval.isExit = true;
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Set on every appearance, and stored unencrypted, unlike the other values this page
            // writes.
            Preferences.Set("IsLogin", "true");
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true at once cancels the default back navigation; the dialog runs on the
            // main thread, and only "Yes" kills the current process.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var res = await DisplayAlert("Alert!", "Do you really want to exit?", "Yes", "No");
                if (res)
                {
                    var p = System.Diagnostics.Process.GetCurrentProcess();
                    p.Kill();
                }
            });

            return true;
        }
    }
}
