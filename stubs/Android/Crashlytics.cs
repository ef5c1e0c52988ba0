// Stands in for Fabric and its Crashlytics kit: crash reports are written to the console.
using System;
using Android.Content;
using Android.Util;

namespace Fabric
{
    public static class Fabric
    {
        /// <summary>
        /// Only logs each kit's type name here, whereas the real Fabric initializes the kits.
        /// </summary>
        public static void With(Context context, params object[] kits)
        {
            foreach (var kit in kits)
                Log.Debug("Fabric", "Initializing " + kit.GetType().Name);
        }
    }
}

namespace Crashlytics
{
    public class Crashlytics
    {
        static bool _handling;

        public static void HandleManagedExceptions(bool enabled)
        {
            if (enabled && !_handling)
            {
                _handling = true;
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => Log.Debug("Crashlytics", "Crash: " + e.ExceptionObject);
            }
        }
    }
}
