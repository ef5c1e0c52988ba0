// Stands in for Android.Views of Mono.Android: the window, its flags and the display (a 1080x2340 phone screen).
using Android.Util;

namespace Android.Views
{
    [System.Flags]
    public enum WindowManagerFlags
    {
        Secure = 0x2000
    }

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Flags = (Flags & ~mask) | (flags & mask);
        }
    }

    public class IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display
    {
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = 1080;
            outMetrics.HeightPixels = 2340;
            outMetrics.Density = 2.75f;
            outMetrics.ScaledDensity = 2.75f;
        }
    }
}
