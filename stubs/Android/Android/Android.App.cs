// Stand-in for Android.App of Xamarin.Android: Activity, Service, Application, the notification
// types and the manifest attributes ([Activity], [Service], [IntentFilter]). NotificationManager.Notify
// prints "notification: <title>: <text>" on the text screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; } = new Intent(Intent.ActionView);
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnNewIntent(Intent intent) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [global::Android.Runtime.GeneratedEnum] global::Android.Content.PM.Permission[] grantResults) { }

        /// <summary>The permission dialog answers "granted" for every permission, after the call returns.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new global::Android.Content.PM.Permission[permissions.Length];
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        public virtual void Finish()
        {
            IsFinishing = true;
            // Unlike Android, Finish only sets IsFinishing and prints; no lifecycle callbacks
            // follow.
            Screen.Line("activity finished: " + GetType().Name);
        }
    }

    public class Service : ContextWrapper
    {
    }

    public class Application : ContextWrapper
    {
        static readonly Application s_default = new Application();

        /// <summary>The application context: the running activity, else a plain context.</summary>
        public static Context Context => (Context)Xamarin.Forms.Forms.Context ?? s_default;
    }

    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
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
        public string Name { get; set; }
        public NotificationImportance Importance { get; set; }
        public string Description { get; set; }
    }

    public class Notification
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public string ChannelId { get; internal set; }
        public int SmallIcon { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool ShowWhen { get; internal set; } = true;
        public PendingIntent ContentIntent { get; internal set; }

        public override string ToString() => $"{Title}: {Text}";
    }

    public class NotificationManager
    {
        static readonly NotificationManager s_instance = new NotificationManager();
        static readonly Dictionary<string, NotificationChannel> s_channels = new Dictionary<string, NotificationChannel>();

        public static NotificationManager FromContext(Context context) => s_instance;

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (s_channels)
            {
                // As on Android: re-creating a channel keeps its importance, updates name and description.
                if (s_channels.TryGetValue(channel.Id, out var existing))
                {
                    existing.Name = channel.Name;
                    existing.Description = channel.Description;
                }
                else
                    s_channels[channel.Id] = channel;
            }
        }

        public NotificationChannel GetNotificationChannel(string id)
        {
            lock (s_channels)
                return s_channels.TryGetValue(id, out var c) ? c : null;
        }

        /// <summary>Posts the notification: printed on the screen as "notification: title: text".</summary>
        public void Notify(int id, Notification notification)
        {
            // The id is ignored here. On Android a second Notify with the same id replaces the
            // shown notification, while this stub prints another line. Nor does it check that the
            // channel was created, which newer Android versions require before showing anything.
            if (notification == null) throw new ArgumentNullException(nameof(notification));
            Screen.Line($"notification: {notification.Title}: {notification.Text}");
        }

    }

    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x04000000,
        UpdateCurrent = 0x08000000,
        NoCreate = 0x20000000,
        OneShot = 0x40000000,
        CancelCurrent = 0x10000000,
    }

    public class PendingIntent
    {
        PendingIntent(Intent intent, PendingIntentFlags flags) { Intent = intent; Flags = flags; }

        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        /// <summary>
        /// Always makes a new object and ignores context and requestCode. On Android, the request
        /// code and flags such as UpdateCurrent decide whether an existing PendingIntent is reused,
        /// and NoCreate returns null when none exists.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(intent, flags);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public global::Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }

        public string[] Actions { get; }
    }
}
