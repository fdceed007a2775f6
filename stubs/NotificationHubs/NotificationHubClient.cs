// Stand-in for Azure Notification Hubs (Microsoft.Azure.NotificationHubs), a push service that can't
// be had here: only the members galbero calls. It keeps the registrations of the run and prints what
// it would send, and to which tags, on standard output.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Azure.NotificationHubs
{
    /// <summary>
    /// Registrations live in one static map by RegistrationId, shared by all hub clients; the
    /// connection string is ignored, and sends are only printed to standard output, not delivered
    /// as the real service does.
    /// </summary>
    public class NotificationHubClient
    {
        static readonly Dictionary<string, RegistrationDescription> registrations = new Dictionary<string, RegistrationDescription>();
        readonly string hubPath;

        NotificationHubClient(string hubPath)
        {
            this.hubPath = hubPath;
        }

        public static NotificationHubClient CreateClientFromConnectionString(string connectionString, string notificationHubPath)
        {
            return new NotificationHubClient(notificationHubPath);
        }

        public Task<string> CreateRegistrationIdAsync()
        {
            return Task.FromResult(Guid.NewGuid().ToString("N"));
        }

        public Task<T> CreateOrUpdateRegistrationAsync<T>(T registration) where T : RegistrationDescription
        {
            lock (registrations)
                registrations[registration.RegistrationId] = registration;
            Console.WriteLine($"hub {hubPath}: registered {registration.PnsHandle ?? "(no handle)"} for tags {string.Join(",", registration.Tags)}");
            return Task.FromResult(registration);
        }

        public Task SendFcmNativeNotificationAsync(string jsonPayload, string tagExpression)
        {
            Console.WriteLine($"hub {hubPath}: send fcm to ({tagExpression}): {jsonPayload}");
            return Task.CompletedTask;
        }
    }

    public abstract class RegistrationDescription
    {
        protected RegistrationDescription(string pnsHandle)
        {
            PnsHandle = pnsHandle;
        }

        public string PnsHandle { get; }
        public string RegistrationId { get; set; }
        public ISet<string> Tags { get; set; } = new HashSet<string>();
    }

    public class FcmRegistrationDescription : RegistrationDescription
    {
        public FcmRegistrationDescription(string fcmRegistrationId) : base(fcmRegistrationId)
        {
        }
    }
}
