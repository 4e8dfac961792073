/*
 * Holds settings handed out at startup: whether users may reset their own passwords, separate
 * push-notification switches for Android and iOS, and an online transaction timeout. Every member
 * is a value type, so an unfilled instance reads as all features off with a timeout of zero.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class InitialParams
    {
        private bool _AllowPasswordResetByUser;
        /// <summary>
        /// Android and iOS have separate flags, so push can be on for one platform and off for the
        /// other.
        /// </summary>
        private bool _PushNotificationsEnabledAndroid;
        private bool _PushNotificationsEnabledIos;
        /// <summary>
        /// The code gives no unit for this integer. It is zero until set, and no range check
        /// applies.
        /// </summary>
        private int _OnlineTransactionTimeout;

        public InitialParams()
        {
        }

        public bool AllowPasswordResetByUser
        {
            get { return _AllowPasswordResetByUser; }
            set
            {
                _AllowPasswordResetByUser = value;
            }
        }
        public bool PushNotificationsEnabledAndroid
        {
            get { return _PushNotificationsEnabledAndroid; }
            set
            {
                _PushNotificationsEnabledAndroid = value;
            }
        }
        public bool PushNotificationsEnabledIos
        {
            get { return _PushNotificationsEnabledIos; }
            set
            {
                _PushNotificationsEnabledIos = value;
            }
        }
        public int OnlineTransactionTimeout
        {
            get { return _OnlineTransactionTimeout; }
            set
            {
                _OnlineTransactionTimeout = value;
            }
        }
    }
}
