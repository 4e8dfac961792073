/*
 * Describes one push notification to send: the target user id, the device id, the message text,
 * and a priority that starts at 7.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PushNotification
    {
        private int _UserId;
        private string _DeviceId;
        private string _Text;
        /// <summary>
        /// Being a byte, the priority can only be 0 through 255; nothing else constrains it.
        /// </summary>
        private byte _Priority;
        /// <summary>
        /// The constructor sets 7 so that a notification whose priority is never set does not go
        /// out with the byte default of 0.
        /// </summary>
        public PushNotification()
        {
            Priority = 7;
        }

        public int UserId
        {
            get { return _UserId; }
            set
            {
                _UserId = value;
            }
        }
        public string DeviceId
        {
            get { return _DeviceId; }
            set
            {
                _DeviceId = value;
            }
        }
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
            }
        }
        public byte Priority
        {
            get { return _Priority; }
            set
            {
                _Priority = value;
            }
        }
    }
}
