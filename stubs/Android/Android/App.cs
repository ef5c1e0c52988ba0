// Stands in for Android.App of Mono.Android: the activity, its manifest attribute, notification channels.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public bool Exported { get; set; }
    }

    // The activity as the system drives it: the system (here stubs/Host) calls the Perform* methods,
    // as Android calls performCreate/performStart/performResume.
    public class Activity : Context
    {
        readonly NotificationManager _notificationManager = new NotificationManager();

        public Intent Intent { get; set; } = new Intent();
        public Context BaseContext => this;
        public IWindowManager WindowManager { get; } = new IWindowManager();
        public Window Window { get; } = new Window();
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformResume() => OnResume();

        // Every permission the app asks for is granted by the user at once.
        public Permission CheckSelfPermission(string permission) => Permission.Granted;

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // Results are worked out and delivered at once here, whereas Android shows a dialog
            // and calls OnRequestPermissionsResult later.
            var results = new Permission[permissions.Length];
            for (int i = 0; i < results.Length; i++)
                results[i] = CheckSelfPermission(permissions[i]);
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        /// <summary>
        /// Any name other than the notification service gives null in this stub, unlike Android,
        /// which also returns its other system services.
        /// </summary>
        public object GetSystemService(string name) => name == NotificationService ? _notificationManager : null;

        public void Finish()
        {
            // Only the flag is set here, whereas Android goes on to pause, stop and destroy the
            // activity.
            IsFinishing = true;
            Log.Debug("ActivityManager", GetType().Name + " finished");
        }
    }

    public enum NotificationImportance
    {
        Default = 3
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    public class NotificationManager
    {
        readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        // A channel whose id exists already is kept as it is.
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            if (!_channels.ContainsKey(channel.Id))
                _channels[channel.Id] = channel;
        }
    }
}
