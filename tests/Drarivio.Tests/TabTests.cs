/*
 * Each test registers jdoe, opens one HomePage tab and drives it through Phone, checking the
 * screen and, where the tab talks to the server, jdoe's record in State. The password tests change
 * that live record and read it back. The OTP test compares the shown codes with ones computed here
 * with Otp.NET. The theme test restarts the app to see the stored choice applied and the branding
 * refreshed from the server's configuration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Drarivio.Orca.Mobile;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Drarivio.Orca.Mobile.ViewModel;
using Host;
using OtpNet;
using Rg.Plugins.Popup.Services;
using Telerik.XamarinForms.DataControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Drarivio.Tests
{
    /// <summary>The tabs of HomePage after registering jdoe: Password, OTP, Settings, My Notifications, Delegations.</summary>
    public class TabTests : PhoneTest
    {
        [Fact]
        public void PasswordTabShowsTheStatusAndUnlocksChangesAndResetsOnTheServer()
        {
            Register();
            Phone.Tab("Password");
            WaitFor<PasswordPage>();
            var jdoe = State.Users.First(u => u.UserName == "jdoe");
            // The status arrives after the page opens, so the test waits until the MFA value
            // matches the server's record.
            WaitUntil(() => Value("LastLoginMFAValue") == jdoe.MFAMethod, "the account status");
            // The server's time is parsed with the invariant culture and shown as day-month-year.
            // For example, 2024-03-05T14:07:09 shows as 05-03-2024 14:07:09.
            Assert.Equal(DateTime.Parse(jdoe.LastLoginTime, CultureInfo.InvariantCulture).ToString("dd-MM-yyyy HH:mm:ss"), Value("LastLoginTimeValue"));
            Assert.Equal(jdoe.LastLoginIP, Value("LastLoginIPValue"));

            // The server unlocks only for the one-time code of jdoe's secret.
            Assert.True(jdoe.Locked);
            Phone.Tap("unlock");
            WaitForPrinted("TOAST Success: Success! Your Account has been unlocked");
            // jdoe is the server's own user object, so the unlock is visible on it straight away.
            Assert.False(jdoe.Locked);

            Phone.Tap("change");
            WaitFor<ChangePassword>();
            Phone.Type("oldPasswordEntry", "Winter#2024");
            Phone.Type("newPasswordEntry", "Summer#2025");
            Phone.Type("confirmPasswordEntry", "Summer#2025");
            Phone.Tap("SubmitButton");
            WaitForPrinted("Your password has been changed successfully!");
            WaitFor<PasswordPage>();
            Assert.Equal("Summer#2025", jdoe.Password);

            // Coming back shows the page again (no new prompt), and the reset is checked against the one-time code.
            Phone.Tap("forgot");
            WaitFor<ForgotPassword>();
            // The reset page has no old-password entry; it is checked by the one-time code
            // instead.
            Phone.Type("newPasswordEntry", "Autumn#2025");
            Phone.Type("confirmPasswordEntry", "Autumn#2025");
            Phone.Tap("SubmitButton");
            WaitForPrinted("Your password has been reset successfully!");
            WaitFor<PasswordPage>();
            Assert.Equal("Autumn#2025", jdoe.Password);
        }

        [Fact]
        public void WrongPasswordEntriesEndInTheirWarningsAndChangeNothing()
        {
            Register();
            Phone.Tab("Password");
            WaitFor<PasswordPage>();
            var jdoe = State.Users.First(u => u.UserName == "jdoe");
            Phone.Tap("change");
            WaitFor<ChangePassword>();
            // The new and confirm entries differ, so all three entries are cleared, as checked
            // next.
            Submit(("oldPasswordEntry", "Winter#2024"), ("newPasswordEntry", "Summer#2025"), ("confirmPasswordEntry", "Summer#2026"));
            WaitForPrinted("TOAST Warning: Password and confirm password does not match.");
            Assert.Equal("", Value("oldPasswordEntry") + Value("newPasswordEntry") + Value("confirmPasswordEntry"));
            // The old entry was just cleared, so this submit sends an empty old password.
            Submit(("newPasswordEntry", "Summer#2025"), ("confirmPasswordEntry", "Summer#2025"));
            WaitForPrinted("TOAST Warning: Please enter old password.");
            // With a wrong old password, the entered text stays on the page.
            Submit(("oldPasswordEntry", "Winter#2023"), ("newPasswordEntry", "Summer#2025"), ("confirmPasswordEntry", "Summer#2025"));
            WaitForPrinted("TOAST Warning: Old password is incorrect");
            WaitFor<ChangePassword>();
            Assert.Equal("Winter#2023", Value("oldPasswordEntry"));

            // The title bar's back arrow (the back key asks to exit: HomePage takes it first).
            WaitFor<ChangePassword>().Navigation.PopAsync().Wait();
            WaitFor<PasswordPage>();
            Phone.Tap("forgot");
            WaitFor<ForgotPassword>();
            Submit(("newPasswordEntry", "Autumn#2025"), ("confirmPasswordEntry", "Autumn#2026"));
            WaitForPrinted("TOAST Warning: New password and confirm password does not match.");
            // A finger that does not match leaves the page usable (the loading popup goes).
            Environment.SetEnvironmentVariable("DRARIVIO_FINGERPRINT", "nomatch");
            Submit(("newPasswordEntry", "Autumn#2025"), ("confirmPasswordEntry", "Autumn#2025"));
            WaitForPrinted("-> nomatch");
            WaitUntil(() => PopupNavigation.PopupStack.Count == 0, "the loading popup to go");
            // None of the attempts changed the server's password.
            Assert.Equal("Winter#2024", jdoe.Password);
        }

        [Fact]
        public void OtpTabAddsAScannedAccountAndShowsItsCodes()
        {
            Register();
            Phone.Tab("OTP");
            WaitFor<OTPPage>();
            // This URI sets SHA256, 8 digits and a 5-second period. The account name joins the
            // issuer and the label into "Mail alice".
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", "otpauth://totp/alice?secret=JBFHX9CSUMMI2IFV&issuer=Mail&algorithm=SHA256&digits=8&period=5");
            Phone.Tap("scanButton");
            WaitForPrinted("ALERT New OTP Generated Successfully: Mail alice");
            // Clearing the camera text keeps later scans from reading this URI again.
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", null);
            WaitFor<OTPPage>();
            var list = (RadListView)Phone.Find("OTPlistView");
            var account = Items(list).Cast<OTP>().Single();
            Assert.Equal("Mail alice", account.accountName);

            // Each period shows Otp.NET's code for the secret, algorithm, digits and period.
            var totp = new Totp(Base32Encoding.ToBytes("JBFHX9CSUMMI2IFV"), step: 5, mode: OtpHashMode.Sha256, totpSize: 8);
            // The code for the current period has to appear among the screen's text.
            WaitUntil(() => Phone.Show().Contains(totp.ComputeTotp()), "the code of this period on screen");
            var first = account.otpPass;
            // With a 5-second period, the shown code changes within about one period and must
            // equal the newly computed one.
            WaitUntil(() => account.otpPass != first && account.otpPass == totp.ComputeTotp(), "the code of the next period");
        }

        [Fact]
        public void ThemeSwitchesAtOnceAndSurvivesARestart()
        {
            Register();
            Phone.Tab("Settings");
            var settings = WaitFor<SettingsPage>();
            Phone.Tap("ThemeButton");
            // The theme changes without a restart, and the page's background follows it.
            WaitUntil(() => Application.Current.RequestedTheme == OSAppTheme.Dark, "the dark theme");
            Assert.Equal(Color.FromHex("#102733"), settings.BackgroundColor);
            // The choice is stored encrypted under currentTheme, which the restart below reads.
            Assert.Equal("Dark", new EncryptDecrypt().DecryptText(Preferences.Get("currentTheme", null)));

            // The next start applies it; the Settings page built then refreshes the branding from the server.
            State.Configuration["LinkURL"] = "https://helpdesk.example/new";
            Start();
            // The stored dark theme is already applied when Start returns, before the login page
            // is awaited.
            Assert.Equal(OSAppTheme.Dark, Application.Current.RequestedTheme);
            WaitFor<LoginPage>();
            Phone.Tap("Login_Button");
            WaitForShown<HomePage>();
            WaitUntil(() => new EncryptDecrypt().DecryptText(Preferences.Get("LinkURL", null)) == "https://helpdesk.example/new", "the new branding");
            Phone.Tab("Settings");
            WaitFor<SettingsPage>();
            Phone.Tap("ThemeButton");
            // A second tap switches back and stores Light.
            WaitUntil(() => Application.Current.RequestedTheme == OSAppTheme.Light, "the light theme");
            Assert.Equal("Light", new EncryptDecrypt().DecryptText(Preferences.Get("currentTheme", null)));
        }

        [Fact]
        public void NotificationsTabShowsWhatItsViewModelHolds()
        {
            Register();
            Phone.Tab("My Notifications");
            var page = WaitFor<MyNotification>();
            var request = new MobileAuthentication { UserName = "jdoe", LoginSecret = "abc" };
            ((NotificationViewmodel)page.BindingContext).NotificationList.Add(request);
            // Adding to the view model's list shows at once in the list view's items.
            Assert.Equal(new object[] { request }, Items((RadListView)Phone.Find("listView")));
        }

        [Fact]
        public void DelegationsTabOpensANewDelegation()
        {
            Register();
            Phone.Tab("Delegations");
            WaitFor<MyDelegation>();
            Phone.Tap("ApprovalStartImage");
            WaitFor<NewDelegateTask>();
            // NamedElements shows the delegation form's task picker exists on the page now
            // current.
            Assert.Contains(Phone.NamedElements(Phone.CurrentPage()), n => n.Key == "taskPicker");
        }

        static string Value(string name) => Phone.Value(Phone.Find(name));

        /// <summary>
        /// Types into each given entry in order, then taps Submit. Entries not listed keep whatever
        /// text they hold, which after a cleared form is empty.
        /// </summary>
        static void Submit(params (string Entry, string Text)[] entries)
        {
            foreach (var (entry, text) in entries)
                Phone.Type(entry, text);
            Phone.Tap("SubmitButton");
        }

        /// <summary>
        /// A null ItemsSource gives an empty list, so callers can count or compare without a null
        /// check.
        /// </summary>
        static IList<object> Items(RadListView list) => ((System.Collections.IEnumerable)list.ItemsSource)?.Cast<object>().ToList() ?? new List<object>();
    }
}
