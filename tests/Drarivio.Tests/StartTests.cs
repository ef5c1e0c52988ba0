/*
 * Checks which page the app opens at launch in each case: fresh install, registered with a push
 * launch, unregistered with a push launch, and a logged-in session that asks for a fingerprint.
 * Preferences set before Start and the DRARIVIO_FINGERPRINT environment variable decide what the
 * app finds.
 */
using System;
using Drarivio.Orca.Mobile;
using Host;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Drarivio.Tests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void FreshInstallOpensLoginPage()
        {
            Start();
            var login = WaitFor<LoginPage>();
            Assert.Equal("Scan QR Code", Phone.Value(Phone.Find("Scan_Button")));
            var screen = Phone.Show();
            Assert.Contains("Scan_Button Button: ", screen);
            // On a fresh install only Scan is visible, and Login is present but hidden.
            Assert.Contains("Login_Button Button (hidden)", screen);
        }

        [Fact]
        public void PushLaunchWithTermsAcceptedOpensHomePageWithItsTabs()
        {
            Register();
            // Register has already accepted the terms, so a launch carrying a notification goes
            // straight to HomePage.
            Start("loginSecret=abc", "IPAddress=127.0.0.1");
            var home = WaitForShown<HomePage>();
            Assert.Contains(home.Children, tab => tab.Title == "Home");
            Assert.True(home.Children.Count >= 6);
        }

        [Fact]
        public void PushLaunchWithoutAcceptedTermsDropsTheNotification()
        {
            // With no registration and no accepted terms, the stored notification is removed at
            // start and the login page opens.
            Preferences.Set("Mynotification", "push");
            Start("loginSecret=abc");
            WaitFor<LoginPage>();
            Assert.False(Preferences.ContainsKey("Mynotification"));
        }

        [Fact]
        public void ResumeAsksForTheFingerUntilItMatches()
        {
            // IsLogin makes the start ask for a fingerprint. While it does not match,
            // onresumeactiive stays "true". Once it matches, the prompt passes and the flag
            // becomes "false".
            Preferences.Set("IsLogin", "true");
            Environment.SetEnvironmentVariable("DRARIVIO_FINGERPRINT", "nomatch");
            var activity = Start();
            WaitForPrinted("FINGERPRINT");
            Assert.Equal("true", Preferences.Get("onresumeactiive", ""));
            Environment.SetEnvironmentVariable("DRARIVIO_FINGERPRINT", "match");
            WaitUntil(() => Preferences.Get("onresumeactiive", "") == "false", "the prompt to pass");
        }
    }
}
