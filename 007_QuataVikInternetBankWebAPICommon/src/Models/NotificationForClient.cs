/*
 * Defines a notification payload as a shared abstract base and two concrete forms. The base holds
 * localized title and text, a priority, and optional execution and expiration dates; each concrete
 * form adds a single target, either a client code or a card number.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public abstract class BaseNotificationForClient
    {
        #region Fields
        private LocalizableString _Title;
        private LocalizableString _Text;
        /// <summary>
        /// Priority is a byte, so it holds 0 to 255 and cannot be negative.
        /// </summary>
        private byte _Priority;
        /// <summary>
        /// Both dates are nullable and stay null until set; nothing here checks that ExpirationDate
        /// falls after ExecutionDate.
        /// </summary>
        private DateTime? _ExecutionDate;
        private DateTime? _ExpirationDate;
        #endregion

        #region Constructors
        /// <summary>
        /// Priority starts at 2. This base constructor runs before each subclass constructor, so
        /// both concrete forms begin at 2 unless a caller changes it.
        /// </summary>
        protected BaseNotificationForClient()
        {
            Priority = 2;
        }
        #endregion

        #region Properties
        public LocalizableString Title
        {
            get => _Title;
            set => _Title = value;
        }

        public LocalizableString Text
        {
            get => _Text;
            set => _Text = value;
        }

        public byte Priority
        {
            get => _Priority;
            set => _Priority = value;
        }

        public DateTime? ExecutionDate
        {
            get => _ExecutionDate;
            set => _ExecutionDate = value;
        }

        public DateTime? ExpirationDate
        {
            get => _ExpirationDate;
            set => _ExpirationDate = value;
        }
        #endregion
    }

    public class NotificationForClient : BaseNotificationForClient
    {
        #region Fields
        private string _ClientCode;
        #endregion

        #region Constructors
        public NotificationForClient()
        {

        }
        #endregion

        #region Properties
        public string ClientCode
        {
            get => _ClientCode;
            set => _ClientCode = value;
        }
        #endregion
    }

    public class NotificationForClientByCardNumber : BaseNotificationForClient
    {
        #region Fields
        private string _CardNumber;
        #endregion

        #region Constructors
        public NotificationForClientByCardNumber()
        {

        }
        #endregion

        #region Properties
        public string CardNumber
        {
            get => _CardNumber;
            set => _CardNumber = value;
        }
        #endregion
    }
}
