// Stand-in for the Android support library v4 (Xamarin.Android.Support.Compat / Core.Utils):
// Android.Support.V4.App.NotificationCompat.Builder and ActivityCompat, and
// Android.Support.V4.Content.ContextCompat. Every permission is granted on this machine.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly Notification _notification = new Notification();

            public Builder(Context context, string channelId) { _notification.ChannelId = channelId; }

            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetShowWhen(bool show) { _notification.ShowWhen = show; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetChannelId(string channelId) { _notification.ChannelId = channelId; return this; }

            public Notification Build() => new Notification
            {
                Title = _notification.Title,
                Text = _notification.Text,
                SmallIcon = _notification.SmallIcon,
                AutoCancel = _notification.AutoCancel,
                ShowWhen = _notification.ShowWhen,
                ContentIntent = _notification.ContentIntent,
                ChannelId = _notification.ChannelId,
            };
        }
    }

    public static class ActivityCompat
    {
        /// <summary>The user grants: OnRequestPermissionsResult follows on the main thread.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            activity?.RequestPermissions(permissions, requestCode);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// The result is Granted whatever the context or permission, where the real call returns
        /// Denied for a permission the user has not granted.
        /// </summary>
        public static global::Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) =>
            global::Android.Content.PM.Permission.Granted;
    }
}
