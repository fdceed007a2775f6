namespace galbero
{
    /// <summary>
    /// Push notification settings: the Android channel, the notification hub, and this device's
    /// registration.
    /// </summary>
    public static class AppConstants
    {
        public static string NotificationChannelName = "my_notification_channel";
        public static string DebugTag = "galbero";
        public static string NotificationHubName = "galbero";
        public static string NotificationHubConnectionString = "Endpoint=sb://galbero.servicebus.example/;SharedAccessKeyName=DefaultFullSharedAccessSignature";

        public static string regId { get; set; }
        public static string pnshandleId { get; set; }
    }
}
