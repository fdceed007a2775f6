// Stand-in for Google Play services Base (Xamarin.GooglePlayServices.Base: Android.Gms.Common) and
// Firebase Messaging (Xamarin.Firebase.Messaging: Firebase.Messaging). This machine stands for a
// phone with Play services; the text screen's "push TEXT" command delivers a RemoteMessage to the
// app's FirebaseMessagingService.
using System.Collections.Generic;
using Android.App;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(global::Android.Content.Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    public class RemoteMessage
    {
        readonly Notification _notification;

        /// <summary>A message as Firebase delivers it: the notification part (null for a data-only
        /// message) and the data part (never null).</summary>
        public RemoteMessage(string notificationTitle, string notificationBody, IDictionary<string, string> data = null)
        {
            if (notificationTitle != null || notificationBody != null)
                _notification = new Notification(notificationTitle, notificationBody);
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => _notification;

        public class Notification
        {
            internal Notification(string title, string body) { Title = title; Body = body; }

            public string Title { get; }
            public string Body { get; }
        }
    }
}
