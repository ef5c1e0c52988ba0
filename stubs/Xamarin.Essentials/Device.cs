// Stands in for Xamarin.Essentials' device part: MainThread (inline), VersionTracking, DeviceInfo,
// AppInfo, Launcher, Permissions (granted) and Platform.
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static Task InvokeOnMainThreadAsync(Action action)
        {
            action();
            return Task.CompletedTask;
        }
    }

    public static class VersionTracking
    {
        // Notes the running version in the list of versions seen, kept apart from the app's own
        // preferences as on the phone.
        public static void Track()
        {
            var version = AppInfo.VersionString;
            var seen = Preferences.GetValue("versions", "", "versiontracking");
            if (Array.IndexOf(seen.Split('|'), version) < 0)
                Preferences.SetValue("versions", seen.Length == 0 ? version : seen + "|" + version, "versiontracking");
        }
    }

    public readonly struct DevicePlatform
    {
        readonly string name;

        DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString() => name;
    }

    public static class DeviceInfo
    {
        public static string Name => Environment.MachineName;

        public static string Manufacturer => ReadOrUnknown("/sys/class/dmi/id/sys_vendor");

        public static string Model => ReadOrUnknown("/sys/class/dmi/id/product_name");

        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string VersionString => Environment.OSVersion.Version.ToString();

        static string ReadOrUnknown(string path) => File.Exists(path) ? File.ReadAllText(path).Trim() : "unknown";
    }

    public static class AppInfo
    {
        internal static string VersionString => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName().Version.ToString();

        public static void ShowSettingsUI() => Console.WriteLine("SETTINGS");
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine("LAUNCH " + uri);
            return Task.CompletedTask;
        }
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    // Every permission the app asks for is granted on this device.
    public static class Permissions
    {
        public abstract class BasePermission
        {
        }

        public class Camera : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);
    }

    public static class Platform
    {
        // The activity and its saved state: nothing here needs them, as every request completes at once.
        public static void Init(object activity, object bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
        }
    }
}
