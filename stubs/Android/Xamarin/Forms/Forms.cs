// Stands in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init installs a headless platform
// (no screen, no native views): main thread = the caller, timers on System.Threading.Timer, Android's named sizes.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static global::Android.Content.Context Context { get; private set; }

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new HeadlessPlatformServices(activity);
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new HeadlessDeviceInfo(activity);
            DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResourcesProvider>();
            // Reads [assembly: Dependency(...)] of every loaded assembly, as the Android Forms.Init does.
            Registrar.RegisterAll(new[] { typeof(ExportFontAttribute) });
        }
    }

    sealed class HeadlessPlatformServices : IPlatformServices
    {
        readonly global::Android.Content.Context _context;

        public HeadlessPlatformServices(global::Android.Content.Context context)
        {
            _context = context;
        }

        /// <summary>
        /// Always false here, whereas Android checks whether the caller is on the main looper.
        /// </summary>
        public bool IsInvokeRequired => false;

        /// <summary>
        /// Always Light here, whereas Android follows the system's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        // The caller's thread stands for the main thread.
        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // The sizes (in dp) the Android platform gives.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        // Only image caching of renderers uses it, and there is no renderer here.
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("no isolated storage without renderers");

        /// <summary>
        /// Prints the link, where Android would start a view intent for it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("OPEN " + uri);

        // As Android's Handler.PostDelayed: the callback runs again after each interval while it answers true.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            // The callback runs on a thread-pool thread, whereas Forms on Android runs timer
            // callbacks on the main thread.
            timer = new Timer(_ =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    timer.Dispose();
            });
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => (_context as global::Android.App.Activity)?.Finish();

        // No native view measures anything here.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    sealed class HeadlessTicker : Ticker
    {
        Timer _timer;

        /// <summary>
        /// Signals every 16 ms from a thread-pool thread, whereas Android's ticker signals each
        /// frame on the UI thread.
        /// </summary>
        protected override void EnableTimer() => _timer = new Timer(_ => SendSignals(), null, 16, 16);

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    sealed class HeadlessDeviceInfo : DeviceInfo
    {
        readonly global::Android.Util.DisplayMetrics _metrics = new global::Android.Util.DisplayMetrics();

        public HeadlessDeviceInfo(global::Android.Content.Context context)
        {
            (context as global::Android.App.Activity)?.WindowManager.DefaultDisplay.GetMetrics(_metrics);
        }

        public override Size PixelScreenSize => new Size(_metrics.WidthPixels, _metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(_metrics.WidthPixels / ScalingFactor, _metrics.HeightPixels / ScalingFactor);

        public override double ScalingFactor => _metrics.Density;
    }

    sealed class HeadlessSystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary here, whereas Android's provider fills in the Device.Styles entries.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
