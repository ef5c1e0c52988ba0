// Stands in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that holds the Forms app.
// With no screen, LoadApplication hands the app to a HeadlessPlatform, which does a renderer's part.
using global::Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application _application;
        // One screen for the phone: a new activity's app takes it over from the previous one.
        static HeadlessPlatform _platform;
        bool _started;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        // The first start after the create starts the app; Android calls OnStart again only after a stop.
        protected override void OnStart()
        {
            base.OnStart();
            if (!_started)
            {
                _started = true;
                _application?.SendStart();
            }
        }

        // The window is on screen once the activity is resumed: from then on pages appear.
        protected override void OnResume()
        {
            base.OnResume();
            _platform?.Attach();
        }

        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.Current = application;
            _platform?.Dispose();
            _platform = new HeadlessPlatform(application);
        }
    }
}
