// Stands in for Android.Content.Res of Mono.Android: the resources' configuration.
using Android.Util;

namespace Android.Content.Res
{
    public class Configuration
    {
        public float FontScale { get; set; } = 1f;
    }

    public class Resources
    {
        public Configuration Configuration { get; private set; } = new Configuration();

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) => Configuration = config;
    }
}
