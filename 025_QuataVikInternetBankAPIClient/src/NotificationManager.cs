/*
 * Wraps the bank API's notification endpoints through the client inherited from BaseManager. Each
 * method builds a path under "notifications" and passes it to that client. Reads return the
 * deserialized result, while state-changing posts are just awaited. The methods share no state
 * beyond the client and can be called in any order.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuataVik.InternetBank.APIClient
{
    public class NotificationManager: BaseManager
    {
        public NotificationManager(Client client) : base(client)
        {
        }

        public async Task<List<UserNotification>> GetNotificationsAsync()
        {
            return await client.GetAsync<List<UserNotification>>("notifications");
        }

        /// <summary>
        /// Unlike the marking methods, the target is a string and goes into the path unchanged, so
        /// "abc" gives "notifications/abc/details".
        /// </summary>
        public async Task<UserNotification> GetPushNotificationDetailsAsync(string targetId)
        {
            return await client.GetAsync<UserNotification>($"notifications/{targetId}/details");
        }

        public async Task MarkNotificationAsClickedAsync(int notificationId)
        {
            await client.PostAsync($"notifications/{notificationId}/markNotificationAsClicked");
        }

        public async Task MarkNotificationAsReadAsync(int notificationId)
        {
            await client.PostAsync($"notifications/{notificationId}/markNotificationAsRead");
        }

        public async Task MarkAllNotificationsAsReadAsync()
        {
            await client.PostAsync($"notifications/markAllNotificationsAsRead");
        }

        public async Task MarkAllNotificationsAsSeenAsync()
        {
            await client.PostAsync($"notifications/markAllNotificationsAsSeen");
        }

        public async Task<int> GetUnseenPushNotificationsCountAsync()
        {
            return await client.GetAsync<int>("notifications/unseencount");
        }
    }
}
