/*
 * Hosts the Xamarin.Forms app as the Android launcher activity and wires it to the platform
 * services it needs. OnCreate initializes the current-activity plugin, the Azure mobile client and
 * Forms, loads App, then requires Google Play Services before it creates the notification channel
 * used by FirebaseService. When a notification from FirebaseService is tapped while the activity
 * is running, OnNewIntent passes its "message" extra to the Garraren page. Permission results are
 * forwarded to the Permissions plugin.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Runtime;
using Android.Util;
using Microsoft.WindowsAzure.MobileServices;
using System.Net.Http;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using galbero.LogIn;
using Xamarin.Forms;

namespace galbero.Droid
{
    /// <summary>
    /// Listing screen size and orientation here keeps rotation from recreating the activity, so
    /// OnCreate does not run again.
    /// </summary>
    [Activity(Label = "CDC Playbook", Icon = "@drawable/icon", Theme = "@android:style/Theme.Holo.Light", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        private const string TAG = "MainActivity";
        internal static readonly string CHANNEL_ID = "my_notification_channel";
        internal static readonly int NOTIFICATION_ID = 100;


        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
            var curentv = new MobileServiceClient("https://mobile-backend.example");

            // Azure Mobile Services platform setup runs before Forms is initialized and the app is
            // loaded.
            CurrentPlatform.Init();
            global::Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());

            // The check runs after the app is loaded; the exception leaves OnCreate, so the
            // notification channel is not created.
            if (IsPlayServiceAvailable() == false)
            {
                throw new Exception("This device does not have Google Play Services and cannot receive push notifications.");
            }

            CreateNotificationChannel();
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Intents without extras are ignored. A missing "message" extra still passes null to
            // AddMessage.
            if (intent.Extras != null)
            {
                string body = intent.GetStringExtra("message");
                if (Xamarin.Forms.Application.Current.MainPage is Garraren mainPage)
                    mainPage.AddMessage(body);
                
            }
            base.OnNewIntent(intent);
        }

        private bool IsPlayServiceAvailable()
        {
            // Any result other than Success counts as unavailable; a user-resolvable error logs
            // its error string instead of the generic message.
            var resultCode = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != Android.Gms.Common.ConnectionResult.Success)
            {
                if (Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    Log.Debug(AppConstants.DebugTag, Android.Gms.Common.GoogleApiAvailability.Instance.GetErrorString(resultCode));
                else
                    Log.Debug(AppConstants.DebugTag, "This device is not supported");
                return false;
            }
            return true;
        }

        void CreateNotificationChannel()
        {
            // Notification channels exist only on API 26 and above; the channel id and name both
            // use the constant the notification builder expects.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
            {
                var channelName = AppConstants.NotificationChannelName;
                var channelDescription = string.Empty;
                var channel = new NotificationChannel(channelName, channelName, NotificationImportance.Default)
                {
                    Description = channelDescription
                };

                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                notificationManager.CreateNotificationChannel(channel);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Results go to the Permissions plugin so its pending permission requests can
            // complete.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            global::Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Unlike IsPlayServiceAvailable, this closes the activity when the error cannot be
        /// resolved by the user; it returns false in both error cases.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != Android.Gms.Common.ConnectionResult.Success)
            {
                if (!Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    System.Console.WriteLine("This device is not supported");
                    this.Finish();
                }
                return false;
            }
            else
            {
                System.Console.WriteLine("This device is supported");
                return true;
            }
        }
    }
}
