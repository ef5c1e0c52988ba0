/*
 * Picks the app's theme and starting page at launch, and on iOS resume asks the service whether a
 * push notification is pending. Preference values pass through EncryptText before being saved and
 * through DecryptText before being compared. The constructor chooses LoginPage or HomePage from
 * the LicenseAccepted and Mynotification preferences. OnResume calls checkpushnotification, which
 * may replace MainPage with LoginApproval and always refreshes LastLoginTime when the request is
 * made.
 */
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Rg.Plugins.Popup.Services;
using System;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Shared by the constructor and checkpushnotification for every preference read or written
        /// here.
        /// </summary>
        EncryptDecrypt encryptdecrypt = new EncryptDecrypt();
        public App(bool shallNavigate)
        {
            VersionTracking.Track(); //Hybrid changes to capture version

            // Each branch rereads currentTheme, using the value it compares against as the
            // default; if no branch matches, UserAppTheme keeps its current value.
            if (encryptdecrypt.DecryptText(Preferences.Get("currentTheme", "Unspecified")) == "Unspecified")
                App.Current.UserAppTheme = OSAppTheme.Unspecified;
            else if (encryptdecrypt.DecryptText(Preferences.Get("currentTheme", "Light")) == "Light")
                App.Current.UserAppTheme = OSAppTheme.Light;
            else if (encryptdecrypt.DecryptText(Preferences.Get("currentTheme", "Dark")) == "Dark")
                App.Current.UserAppTheme = OSAppTheme.Dark;

            Xamarin.Forms.Device.SetFlags(new[] { "AppTheme_Experimental" });
            InitializeComponent();

            // When true, routing depends only on LicenseAccepted; when false, HomePage also
            // requires a stored Mynotification key.
            if (shallNavigate)
            {
                // If the license is not accepted, Mynotification is dropped and LicenseNotAccepted
                // is set to the encrypted "true" before LoginPage is shown.
                if (encryptdecrypt.DecryptText(Preferences.Get("LicenseAccepted", "false")) == "false")
                {
                    Preferences.Remove("Mynotification");
                    Preferences.Set("LicenseNotAccepted", encryptdecrypt.EncryptText("true"));
                    MainPage = new NavigationPage(new LoginPage());
                    return;
                }
                else
                    MainPage = new NavigationPage(new HomePage());
            }
            else
            {
                // With no Mynotification key the result is LoginPage, whatever the license flag
                // holds.
                if (Preferences.ContainsKey("Mynotification"))
                {
                    if (encryptdecrypt.DecryptText(Preferences.Get("LicenseAccepted", "false")) == "false")
                    {
                        Preferences.Remove("Mynotification");
                        Preferences.Set("LicenseNotAccepted", encryptdecrypt.EncryptText("true"));
                        MainPage = new NavigationPage(new LoginPage());
                    }
                    else
                        MainPage = new NavigationPage(new HomePage());
                }
                else
                    MainPage = new NavigationPage(new LoginPage());
            }
        }
        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnStart()
        {
        }

        protected override void OnResume()
        {
            // Runs only on iOS, only once a MainPage exists, and not while LoginApproval.isExit is
            // set.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (MainPage != null)
                {
                    if (!LoginApproval.isExit)
                        checkpushnotification();
                }
            }
        }
        public async void checkpushnotification()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                DrarivioService _DrarivioService = new DrarivioService();
                // Nothing is requested or stored when ConnectivityCheck reports false.
                if (await _DrarivioService.ConnectivityCheck())
                {
                    ResponseData myResponseData = await _DrarivioService.CheckPushNotificationData("Push Notification");
                    try
                    {
                        // A "Success" status means a notification awaits approval, so a single
                        // open popup is closed and LoginApproval becomes the root page.
                        if (myResponseData != null && !string.IsNullOrEmpty(myResponseData.Status) && myResponseData.Status == "Success")
                        {
                            if (PopupNavigation.PopupStack?.Count == 1)
                                PopupNavigation.RemovePageAsync(PopupNavigation.PopupStack[0], true);
                            Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(DateTime.Now.ToString()));
                            MainPage = new NavigationPage(new LoginApproval());
                        }
                        else
                        {
                            // Otherwise LastLoginTime is still refreshed and any Mynotification
                            // marker is cleared, so a later non-navigating start lands on
                            // LoginPage.
                            Preferences.Set("LastLoginTime", encryptdecrypt.EncryptText(DateTime.Now.ToString()));
                            if (Preferences.ContainsKey("Mynotification"))
                                Preferences.Remove("Mynotification");
                        }
                    }
                    catch { }
                    _DrarivioService = null;
                }
            }

        }
    }
}
