/*
 * Writes this device's FCM registration to the notification hub. When Put gets no id, it asks the
 * hub for a new registration id and stores it in AppConstants.regId. It then sends the handle and
 * tags under that id.
 */
using System.Threading.Tasks;
using Microsoft.Azure.NotificationHubs;

namespace galbero.notification
{
    /// <summary>
    /// Registers this device with the notification hub for the tags it should receive pushes for.
    /// </summary>
    public class RegisterController
    {
        public class DeviceRegistration
        {
            public string Platform { get; set; }
            public string Handle { get; set; }
            public string[] Tags { get; set; }
        }

        public async Task Put(string id, DeviceRegistration deviceUpdate)
        {
            var hub = NotificationHubClient.CreateClientFromConnectionString(AppConstants.NotificationHubConnectionString, AppConstants.NotificationHubName);

            if (id == null)
                AppConstants.regId = id = await hub.CreateRegistrationIdAsync();

            var registration = new FcmRegistrationDescription(deviceUpdate.Handle) { RegistrationId = id };
            // Tags must not be null, or the loop throws; an empty array leaves the registration
            // with no tags.
            foreach (var tag in deviceUpdate.Tags)
                registration.Tags.Add(tag);

            await hub.CreateOrUpdateRegistrationAsync(registration);
        }
    }
}
