/*
 * Receives Firebase push messages and turns each one into a stored entry, a system notification
 * and, if possible, an on-screen message. OnMessageReceived picks the text and passes it to
 * SendLocalNotification and then to SendMessageToMainPage. SendLocalNotification keeps the message
 * history in Application.Current.Properties. Each body goes under a numeric string key, and the
 * key "NotiSeq" holds the latest number, mirrored in App.NotiSeq. The notification it posts opens
 * MainActivity with the body as the "message" extra.
 */
using System;
using Firebase.Messaging;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Support.V4.App;
using galbero.LogIn;
using Xamarin.Forms;
using System.Linq;
using Application = Xamarin.Forms.Application;

namespace galbero.Droid
{

    /// <summary>
    /// The intent filters let Android deliver Firebase messaging and instance-id events to this
    /// service.
    /// </summary>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseService : FirebaseMessagingService
    {

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);
            string body = string.Empty;
            // A notification payload supplies the body; otherwise the first value of the data map
            // is used.
            if (message.GetNotification() != null)
            {
                body = message.GetNotification().Body;
                
            }
            else
            {
                // An empty data map makes First throw, so no notification is stored or shown.
                body = message.Data.Values.First();
                
            }

            SendLocalNotification(body);

            Log.Info(body, "Data received");
            SendMessageToMainPage(body);
            Log.Info(body, ":--- DataCalled");
            Log.Info("Tag", "Send message done");
        }

        void SendLocalNotification(string body)
        {
            var intent = new Intent(this, typeof(MainActivity));
            // ClearTop together with the extra lets a running MainActivity receive the body
            // through OnNewIntent.
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.PutExtra("message", body);
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

            try
            {
                // The counter is read back from storage so numbering continues across app
                // restarts; a missing key starts it at 0.
                if (Application.Current.Properties.ContainsKey("NotiSeq"))
                {
                    App.NotiSeq = (int)Application.Current.Properties["NotiSeq"];
                }
                else
                {
                    App.NotiSeq = 0;
                    Application.Current.Properties.Add("NotiSeq", App.NotiSeq);
                }
                Log.Info(App.NotiSeq.ToString(), ":--- Key found or not  : " + body);
            }
            catch
            {

            }
            // Once the counter passes 50, entries are re-keyed so the newest sits at 25 and numbering
            // resumes from 25.
            if (App.NotiSeq > 50)
            {
                // For example, NotiSeq 51 gives shift 26, so keys 26..51 move to 0..25 and the
                // newest lands at 25.
                int shift = App.NotiSeq - 25;
                for (int i = shift; i <= App.NotiSeq; i++)
                {
                    try
                    {
                        
                        // Removing the target key first keeps Add from throwing on a key that
                        // already exists.
                        Application.Current.Properties.Remove((i - shift).ToString());                        
                        // If a source key is missing, the indexer throws and the empty catch skips
                        // that entry.
                        Application.Current.Properties.Add((i - shift).ToString(), Application.Current.Properties[i.ToString()]);
                        Application.Current.Properties.Remove(i.ToString());
                        Log.Info("No Need", ":--- Reassigned : " + i.ToString());
                    }
                    catch
                    {

                    }
                }
                App.NotiSeq = 25;
                try
                {
                    App.NotiSeq = 25;
                    Application.Current.Properties.Remove("NotiSeq");
                    Application.Current.Properties.Add("NotiSeq", App.NotiSeq);
                    Application.Current.SavePropertiesAsync();
                    Log.Info("NMo need", ":--- NOtiseq 25");
                }
                catch
                {
                }
            }
            try
            {
                Log.Info(App.NotiSeq.ToString(), ":--- trying to add  : " + App.NotiSeq.ToString());
                // The counter is bumped before storing, so after compaction the next body gets key
                // 26.
                App.NotiSeq = App.NotiSeq + 1;
                // The indexer stores this body, replacing any entry left under the same key.
                Application.Current.Properties[App.NotiSeq.ToString()] = body;
                Application.Current.SavePropertiesAsync();
                // The counter is saved beside the body so the next message reads the same
                // sequence.
                Application.Current.Properties["NotiSeq"] = App.NotiSeq;
                Application.Current.SavePropertiesAsync();
                Log.Info(App.NotiSeq.ToString(), ":--- added added added  : " + App.NotiSeq.ToString());
                Log.Info(App.NotiSeq.ToString(), ":--- After adding  : " + App.NotiSeq.ToString());
            }
            catch
            {
            }

          
            var notificationBuilder = new NotificationCompat.Builder(this, AppConstants.NotificationChannelName)
                .SetContentTitle("CDC Playbook")
                .SetSmallIcon(Resource.Drawable.notification)
                .SetAutoCancel(true)
                .SetContentText(body)
                .SetShowWhen(false)
                .SetContentIntent(pendingIntent);

            Log.Info(App.NotiSeq.ToString(), ":---Showing notification : " + body);
            // On API 26 and above the notification must name a channel; this is the one
            // MainActivity creates.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
            {
                notificationBuilder.SetChannelId(AppConstants.NotificationChannelName);
            }
            var notificationManager = NotificationManager.FromContext(this);
            System.Random rnd = new Random();
            // The id falls in 1001..5999, so successive notifications usually get different ids
            // and stay as separate entries.
            int m = rnd.Next(1, 5000);
            m = m + 1000;
            notificationManager.Notify(m, notificationBuilder.Build());
        }

        void SendMessageToMainPage(string body)
        {
            // Delivered only when the main page is Garraren; otherwise the body stays in storage
            // and the notification.
            if (Xamarin.Forms.Application.Current.MainPage is Garraren mainPage)
                mainPage.AddMessage(body);
        }
    }
}
