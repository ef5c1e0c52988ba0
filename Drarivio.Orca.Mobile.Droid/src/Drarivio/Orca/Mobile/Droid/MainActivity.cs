/*
 * Hosts the Xamarin.Forms app as the Android activity and sets up platform services before loading
 * it. OnCreate shrinks the font scale, scans the launch intent's extras for notification keys,
 * checks Play Services, creates the notification channel and initialises plugins. It then loads
 * App with a flag that tells whether any of those keys was present. OnStart sets the
 * "onresumeactiive" preference to "true". OnResume, which Android calls after OnStart, asks for
 * fingerprint or device authentication while that flag and "IsLogin" are both "true", and clears
 * the flag on success. OnStart also requests the notification permission on Android 13 and later,
 * and the result is passed on to Xamarin.Essentials.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Util;
using Crashlytics;
using Rg.Plugins.Popup;
using Android.Views;
using Android.Gms.Common;
using Xamarin.Essentials;
using Xamarin.Forms;
using FFImageLoading.Forms.Platform;
using Plugin.Fingerprint.Abstractions;
using Plugin.Fingerprint;

namespace Drarivio.Orca.Mobile.Droid
{
    [Activity(Label = "Drarivio",  Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme", MainLauncher = false, ScreenOrientation = ScreenOrientation.Portrait,
    ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize, Exported = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Log tag used by every Log.Debug call in this activity.
        /// </summary>
        public string TAG = "DrarivioNotification";

        /// <summary>
        /// Identifier of the channel created in CreateNotificationChannel; on Android 8.0 and later
        /// a notification must name an existing channel.
        /// </summary>
        internal static readonly string CHANNEL_ID = "my_notification_channel";

        /// <summary>
        /// Forces text to 85% of its normal size whatever the user's system setting is.
        /// ScaledDensity is rebuilt from the same factor, so a Density of 2.0 gives 0.85 × 2.0 =
        /// 1.7.
        /// </summary>
        [Obsolete]
        void initFontScale()
        {
            Android.Content.Res.Configuration configuration = this.Resources.Configuration;
            configuration.FontScale = 0.85f;
            DisplayMetrics metrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(metrics);
            metrics.ScaledDensity = configuration.FontScale * metrics.Density;
            BaseContext.Resources.UpdateConfiguration(configuration, metrics);
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            // Runs before base.OnCreate, so the reduced font scale is already applied when the
            // Forms activity sets itself up.
            initFontScale();
            base.OnCreate(savedInstanceState);

            // Becomes true if the launching intent carries any of the keys checked below, and is
            // passed to the App constructor in LoadApplication.
            bool isFromFcm = false;
            
           
            if (Intent.Extras != null)
            {
                foreach (var key in Intent.Extras.KeySet())
                {
                    // One matching key is enough to set the flag. For loginSecret only the key
                    // name is logged; for the other keys their string value is logged.
                    if (key == "loginSecret")
                    {
                        isFromFcm = true;
                        Log.Debug(TAG, key);
                    }
                    else if (key == "IPAddress")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "ClientType")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "Location")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "user")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "loginTime")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "applicationId")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "pageName")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                    else if (key == "expiredTime")
                    {
                        isFromFcm = true;
                        var value = Intent.Extras.GetString(key);
                        Log.Debug(TAG, value);
                    }
                }

            }
           
            // Logs the Play Services status, and finishes the activity when the error cannot be
            // resolved by the user.
            IsPlayServicesAvailable();
            CreateNotificationChannel();

            Fabric.Fabric.With(this, new Crashlytics.Crashlytics());
            Crashlytics.Crashlytics.HandleManagedExceptions(true);
            Popup.Init(this);
            CrossFingerprint.SetCurrentActivityResolver(() => this);
            CachedImageRenderer.Init(true);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            // Forms.Init has to run before LoadApplication, which creates App.
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App(isFromFcm));
            // FLAG_SECURE keeps the window out of screenshots, screen recordings and the
            // recent-apps thumbnail.
            this.Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
        }

        /// <summary>
        /// Preferences are stored as strings, so the checks compare against "true". A missing key
        /// yields "", and no prompt is shown.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
           var onresumevalue = Xamarin.Essentials.Preferences.Get("onresumeactiive", "");
           if (onresumevalue=="true")
            {
                    var isLogin = Xamarin.Essentials.Preferences.Get("IsLogin", "");
                    if (isLogin == "true")
                    {
                        var dialogConfig = new AuthenticationRequestConfiguration("Drarivio", "Please authenticate youself to continue further")
                        { AllowAlternativeAuthentication = true };
                        // If neither a biometric nor an alternative method is available, no prompt
                        // appears and the flag stays "true", so the check repeats on the next
                        // resume.
                        if (await CrossFingerprint.Current.IsAvailableAsync(true))
                        {
                            var authResult = await CrossFingerprint.Current.AuthenticateAsync(dialogConfig);
                            if (authResult.Authenticated)
                            {
                                // Clearing the flag stops further prompts until OnStart sets it
                                // again, so the user authenticates once per return from the
                                // stopped state rather than on every resume.
                                Xamarin.Essentials.Preferences.Set("onresumeactiive", "false");
                            }
                            else
                            {
                                // A failed or cancelled attempt prompts again by running this
                                // method once more.
                                OnResume();
                            }
                        }


                    }

           }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Set before the OnResume that follows, so every start of the activity, including
            // coming back after it was stopped, requires authentication there.
            Xamarin.Essentials.Preferences.Set("onresumeactiive", "true");
            String[] PERMISSIONS_INITIAL = {Android.Manifest.Permission.PostNotifications};
            // POST_NOTIFICATIONS is a runtime permission only from API 33 (Tiramisu); on older
            // versions the method returns without a request.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu)
            {
                return;
            }
            else
            {

                if (CheckSelfPermission(Android.Manifest.Permission.PostNotifications) != Permission.Granted)
                {
                    // Uses request code 0; the answer arrives in OnRequestPermissionsResult.
                    this.RequestPermissions(PERMISSIONS_INITIAL, 0);
                }
            }
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Forwarded so that Xamarin.Essentials permission requests waiting on this result can
            // complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        /// <summary>
        /// Returns true when Play Services is ready. On a user-resolvable error it only logs the
        /// message. On any other error it logs and calls Finish. Both error cases return false.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    Log.Debug(TAG, GoogleApiAvailability.Instance.GetErrorString(resultCode));
                else
                {
                    Log.Debug(TAG, "This device is not supported");
                    Finish();
                }
                return false;
            }
            else
            {
                Log.Debug(TAG, "Google Play Services is available.");
                return true;
            }
        }

        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            var channel = new NotificationChannel(CHANNEL_ID,
                                                  "IACM Login Notification",
                                                  NotificationImportance.Default)
            {
                Description = "Login Approval Notification"
            };

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }
    }
}
