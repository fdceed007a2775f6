using System.Linq;
using System.Threading.Tasks;
using Microsoft.Azure.NotificationHubs;
using Newtonsoft.Json;

namespace galbero
{
    /// <summary>
    /// Sends a push through the notification hub to the devices registered with any of the
    /// comma-separated tags.
    /// </summary>
    public class SendPush
    {
        public async Task Push(string pns, string toTags, string message)
        {
            var hub = NotificationHubClient.CreateClientFromConnectionString(AppConstants.NotificationHubConnectionString, AppConstants.NotificationHubName);
            var tags = toTags.Split(',').Where(tag => tag != "");
            var payload = JsonConvert.SerializeObject(new { notification = new { body = message }, data = new { message } });

            if (pns == "fcm")
                await hub.SendFcmNativeNotificationAsync(payload, string.Join(" || ", tags));
        }
    }
}
