// Issue 5: registering the phone by QR code (new and old format, demo barcode), the help link, Login,
// the terms and the home screen, and the ways a registration ends without one.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Drarivio.Orca.Mobile;
using Drarivio.Orca.Mobile.Service;
using Host;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using ZXing.Net.Mobile.Forms;

namespace Drarivio.Tests
{
    /// <summary>
    /// Each test drives the app against the server at ServerUrl. It restarts the app, feeds the
    /// camera text through the DRARIVIO_CAMERA environment variable, and then checks two things:
    /// what the app left in Preferences and what the server's State recorded.
    /// </summary>
    public class RegistrationTests : PhoneTest
    {
        /// <summary>
        /// The Base32 form of the ASCII bytes of the TOTP secret that the old-format QR carries as
        /// plain text. The app stores the secret in this encoded form, so both registration paths
        /// compare secretKey against this value rather than the raw text.
        /// </summary>
        static readonly string Secret = OtpNet.Base32Encoding.ToString(Encoding.ASCII.GetBytes("JDOE-TOTP-SECRET-1001"));
        /// <summary>
        /// This is the same EncryptDecrypt the app uses for its Preferences values, so Stored can
        /// turn them back into plain text for the assertions.
        /// </summary>
        readonly EncryptDecrypt crypto = new EncryptDecrypt();

        [Fact]
        public void NewFormatQRRegistersAndTakesTheServersBranding()
        {
            Register();
            // After Register, the main page is a NavigationPage whose root is the LoginPage. The
            // casts throw if the app is showing anything else.
            var login = (LoginPage)((NavigationPage)Application.Current.MainPage).RootPage;
            // Single also asserts that exactly one device exists on the server, and that it is
            // confirmed.
            Assert.Equal("Confirmed", State.Devices.Single().State);
            Assert.Equal(Secret, Stored("secretKey"));
            Assert.Equal(ServerUrl + "/NMobileService/v1/", Stored("url"));
            // The new format leaves LoggedInVia unset, while the old format and the demo barcode
            // below each write their own value.
            Assert.Null(Stored("LoggedInVia"));
            Assert.Equal("30", Stored("tokenInAppSec"));
            // The heading, the button text, the Scan colour and the help link all come from the
            // server's configuration. The old-format test shows no loginHeading is stored without
            // it.
            Assert.Equal("Login to Example Corp Identity", login.FindByName<Label>("Heading").Text);
            Assert.Equal("Sign in", login.FindByName<Button>("Login_Button").Text);
            Assert.False(login.FindByName<Button>("Scan_Button").IsVisible);
            Assert.Equal(Color.FromHex("#1A7F5A"), login.FindByName<Button>("Scan_Button").BackgroundColor);
            Assert.Equal("https://helpdesk.example/mobile", login.FindByName<TapGestureRecognizer>("LinkURL").CommandParameter);
        }

        [Fact]
        public void OldFormatQRRegistersWithoutServerBrandingAndAcceptsTheTermsLocally()
        {
            // An old-format QR is one flat JSON object with the server split into IP, port and
            // path. The port is read from ServerUrl so that the app reaches the same running
            // server.
            var login = Scan("{\"serverIP\":\"http://127.0.0.1\",\"serverPort\":\"" + new Uri(ServerUrl).Port + "\",\"serverPath\":\"/NMobileService/v1/\",\"userIdentifier\":\"USR-1001\","
                + "\"userName\":\"jdoe\",\"appName\":\"MyDrarivio\",\"userTOTPSecret\":\"JDOE-TOTP-SECRET-1001\",\"logoPath\":\"old_logo.png\",\"backgroundImage\":\"old_bg.png\"}");
            ConfirmShownCode();
            WaitForLogin(login);
            Assert.Equal("oldBarcode", Stored("LoggedInVia"));
            Assert.Equal(Secret, Stored("secretKey"));
            Assert.Equal("old_logo.png", Stored("logoPath"));
            // The old format brings no server branding, so loginHeading is never written.
            Assert.False(Preferences.ContainsKey("loginHeading"));
            // No terms are accepted yet, so Login leads to LicensePage before Home can show.
            Phone.Tap("Login_Button");
            WaitFor<LicensePage>();
            Phone.Tap("AcceptButton");
            WaitForShown<HomePage>();
            Assert.Equal("true", Stored("LicenseAccepted"));
            // The phone records the acceptance locally, yet the server's user still has
            // TermsAccepted false. This differs from the new-format path, where the server does
            // record it.
            Assert.False(State.Users.First(u => u.UserName == "jdoe").TermsAccepted);
        }

        [Fact]
        public void DemoBarcodeRegistersOnThePhoneOnly()
        {
            // This exact text registers without any OTP prompt and without a server device. Only
            // local flags change, as the assertions below show.
            var login = Scan("1111222233334444");
            WaitForLogin(login);
            Assert.False(login.FindByName<Button>("Scan_Button").IsVisible);
            Assert.Equal("appleBarcode", Stored("LoggedInVia"));
            Assert.Equal("true", Stored("scanSuccess"));
            Assert.Empty(State.Devices);
        }

        [Fact]
        public void TextOfNoFormatLeavesTheScannerOpenAndStoresNothing()
        {
            // With the prefix, the text matches neither QR format, so the scanner reports the
            // barcode and stays open.
            Scan("ID 1111222233334444");
            WaitForPrinted("Found barcode");
            // Settling before the page check lets any late navigation from the scan handler happen
            // first.
            Phone.Settle();
            Assert.IsType<ZXingScannerPage>(Phone.CurrentPage());
            Assert.False(Preferences.ContainsKey("url"));
        }

        [Fact]
        public void HelpLinkOpensThroughTheLauncher()
        {
            // This runs on a fresh start with no registration, so the help target is the app's own
            // address and not a server-provided LinkURL.
            Start();
            WaitFor<LoginPage>();
            Phone.Tap("Botton_Help");
            // The launch is seen as a printed LAUNCH line, not as an opened browser.
            WaitForPrinted("LAUNCH https://help.example/aid.html");
        }

        [Fact]
        public void LoginOpensTheTermsUntilTheyAreAcceptedThenHome()
        {
            // Register returns the home page, whose tabs are checked in their exact order.
            var home = Register();
            Assert.True(State.Users.First(u => u.UserName == "jdoe").TermsAccepted);
            Assert.Equal("true", Stored("LicenseAccepted"));
            Assert.Equal(new[] { "Home", "Password", "Scan QR", "OTP", "My Task", "Delegations", "Settings", "My Notifications" }, home.Children.Select(c => c.Title));
            // A restart shows the stored branding with Login, and no Scan.
            Start();
            var login = WaitFor<LoginPage>();
            Assert.Equal("Login to Example Corp Identity", login.FindByName<Label>("Heading").Text);
            Assert.Equal("Sign in", Phone.Value(Phone.Find("Login_Button")));
            // Phone.Show lists hidden elements too, marked "(hidden)", so the Scan button is
            // present but not visible.
            Assert.Contains("Scan_Button Button (hidden)", Phone.Show());
            Phone.Tap("Login_Button");
            WaitForShown<HomePage>();
            // The terms are already accepted, so Login goes straight to Home and no LicensePage is
            // ever pushed.
            Assert.Empty(Phone.Pages().OfType<LicensePage>());
        }

        [Fact]
        public void TermsAreAcceptedOnlyOnceTheServerRecordsThem()
        {
            // ConfigurationQR() gives jdoe's new-format QR, the same one Register uses.
            var login = Scan(ConfigurationQR());
            ConfirmShownCode();
            WaitForLogin(login);
            // The server is stopped after registration, so only the terms-acceptance call fails.
            Server.StopAsync().Wait();
            Phone.Tap("Login_Button");
            var terms = WaitFor<LicensePage>();
            // ShowMore reveals the rest of the licence text and then hides itself.
            Phone.Tap("ShowMore");
            Assert.True(terms.FindByName<Label>("LicenseHidden").IsVisible);
            Assert.False(terms.FindByName<Label>("ShowMore").IsVisible);
            Phone.Tap("AcceptButton");
            WaitForPrinted("TOAST Warning: Some Error reaching the server! Try again later");
            // On failure the terms page stays current and neither side records acceptance. The
            // local LicenseAccepted flag is written only once the server has answered.
            Assert.Same(terms, Phone.CurrentPage());
            Assert.False(Preferences.ContainsKey("LicenseAccepted"));
            Assert.False(State.Users.First(u => u.UserName == "jdoe").TermsAccepted);
        }

        /// <summary>A user without mobile access, no server, a declined registration, a wrong code and no confirmation within the minute; the last
        /// two end the app, so they run in stubs/Host on this phone's Preferences.</summary>
        [Fact]
        public void RegistrationThatIsNotConfirmedIsRemoved()
        {
            // Every failed attempt must leave no url preference behind, so the next Scan begins as
            // on a fresh install.
            Scan(ConfigurationQR("mmajor"));
            WaitForPrinted("TOAST Warning: Scan successful but cannot verify device! Please try to re-register");
            WaitUntil(() => Phone.CurrentPage() is LoginPage, "the popup to close");
            Assert.False(Preferences.ContainsKey("url"));

            // Swapping the quoted value "5080" for "1" in jdoe's stored QR makes the server
            // unreachable, which the toast confirms.
            Scan(State.Users.First(u => u.UserName == "jdoe").ConfigurationQR.Replace("\"5080\"", "\"1\""));
            WaitForPrinted("TOAST Warning: Scan successful but cannot reach the server! Please check with administrator");
            Assert.False(Preferences.ContainsKey("url"));

            // No restart is needed here: the previous failure has already returned to the login
            // page, so Scan_Button is tapped directly.
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", ConfigurationQR());
            Phone.Tap("Scan_Button");
            WaitForPrinted("Please Enter the OTP: ");
            // The decline is sent while the app waits at the OTP prompt, so the app learns of it
            // while polling the registration.
            Admin("registrations/decline", "{\"user\":\"jdoe\"}");
            WaitForPrinted("ALERT MyDrarivio - Self-Service: Registration Failed! Please try to re-register [/OK]");
            WaitUntil(() => !Preferences.ContainsKey("url"), "the settings to go");

            // StartHost runs the app in a separate process driven by the given script. Ended
            // returns that process's output once it finishes within the given wait.
            var wrong = StartHost("tap Scan_Button\n");
            // The code is sent only after the server holds a Pending device, so the wrong code
            // reaches a live registration.
            WaitUntil(() => State.Devices.Any(d => d.State == "Pending"), "the phone to register");
            Admin("registrations/confirm", "{\"user\":\"jdoe\",\"code\":\"wrong\"}");
            Assert.Contains("ALERT MyDrarivio: OTP Validation Failed! Please try to re-register [/OK]", Ended(wrong, 30));
            Assert.False(Preferences.ContainsKey("url"));

            var late = StartHost("tap Scan_Button\n");
            // No one confirms this time, so the app ends on its own timeout. The wait is longer
            // than for the wrong code to allow for that timeout.
            Assert.Contains("TOAST Warning: Timeout! Please try to re-register", Ended(late, 100));
            Assert.False(Preferences.ContainsKey("url"));
            // The secret is removed along with the url, so nothing from the failed registration
            // survives.
            Assert.False(Preferences.ContainsKey("secretKey"));
        }

        /// <summary>
        /// Every stored value is encrypted, so each read goes through the same EncryptDecrypt the
        /// app uses.
        /// </summary>
        string Stored(string key) => crypto.DecryptText(Preferences.Get(key, null));

        /// <summary>
        /// Restarts the app, waits for the login page, sets the camera text and only then taps
        /// Scan, so the scanner reads this text. It returns the login page so callers can wait for
        /// it to come back.
        /// </summary>
        LoginPage Scan(string text)
        {
            Start();
            var login = WaitFor<LoginPage>();
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", text);
            Phone.Tap("Scan_Button");
            return login;
        }

        /// <summary>
        /// Takes the code the app printed after the prompt, up to the next space, and confirms it
        /// for jdoe through the admin endpoint, as a user would. For example, "Please Enter the
        /// OTP: 482913 ..." sends 482913.
        /// </summary>
        void ConfirmShownCode()
        {
            WaitForPrinted("Please Enter the OTP: ");
            Admin("registrations/confirm", "{\"user\":\"jdoe\",\"code\":\"" + Printed().Split("Please Enter the OTP: ")[1].Split(' ')[0] + "\"}");
        }

        /// <summary>
        /// Both conditions are needed. The Login button appears only after registration, and the
        /// login page must be current again rather than the scanner or a popup.
        /// </summary>
        static void WaitForLogin(LoginPage login) =>
            WaitUntil(() => login.FindByName<Button>("Login_Button").IsVisible && Phone.CurrentPage() == login, "Login_Button");
    }
}
