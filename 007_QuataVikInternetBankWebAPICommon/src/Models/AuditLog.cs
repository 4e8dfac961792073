/*
 * Carries one recorded user action for display. It holds the action date, the category, type and
 * reason each as an enum paired with a display string, the host address and location, the system
 * type, and client and device details. Json.NET attributes shape its serialization: the date is
 * written in ISO 8601 form, and the display location is left out when it is null. No member links
 * an enum value to its display string, so whoever fills the object must set both.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AuditLog
    {
        /// <summary>
        /// Written and read through the converter on its property, not Json.NET's default date
        /// handling.
        /// </summary>
        private DateTime _ActionDate;
        private UserActionCategory _ActionCategory;
        /// <summary>
        /// Display strings are independent fields; changing ActionCategory does not update this
        /// text. The same holds for the other Display* pairs.
        /// </summary>
        private string _DisplayActionCategory;
        private UserActionType _ActionType;
        private string _DisplayActionType;
        private UserActionReason _ActionReason;
        private string _DisplayActionReason;
        private string _HostAddress;
        private string _Location;
        private string _DisplayLocation;
        private SystemType _SystemType;
        private string _DisplaySystemType;

        /// <summary>
        /// The client version and device details are free text, stored as given with no format
        /// check.
        /// </summary>
        private string _ClientVersion;
        private string _DeviceModel;
        private string _DevicePlatform;

        /// <summary>
        /// Until set, enum fields hold their zero value, strings are null and ActionDate is
        /// DateTime.MinValue.
        /// </summary>
        public AuditLog()
        {
        }

        /// <summary>
        /// IsoDateTimeConverter makes Json.NET read and write this value as an ISO 8601 date-time
        /// string.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTime ActionDate
        {
            get { return _ActionDate; }
            set
            {
                _ActionDate = value;
            }
        }
        public UserActionCategory ActionCategory
        {
            get { return _ActionCategory; }
            set
            {
                _ActionCategory = value;
            }
        }
        public string DisplayActionCategory
        {
            get { return _DisplayActionCategory; }
            set
            {
                _DisplayActionCategory = value;
            }
        }
        public UserActionType ActionType
        {
            get { return _ActionType; }
            set
            {
                _ActionType = value;
            }
        }
        public string DisplayActionType
        {
            get { return _DisplayActionType; }
            set
            {
                _DisplayActionType = value;
            }
        }
        public UserActionReason ActionReason
        {
            get { return _ActionReason; }
            set
            {
                _ActionReason = value;
            }
        }
        public string DisplayActionReason
        {
            get { return _DisplayActionReason; }
            set
            {
                _DisplayActionReason = value;
            }
        }

        /// <summary>
        /// HostAddress and Location are stored exactly as given; nothing here parses or checks
        /// them.
        /// </summary>
        public string HostAddress
        {
            get { return _HostAddress; }
            set
            {
                _HostAddress = value;
            }
        }
        public string Location
        {
            get { return _Location; }
            set
            {
                _Location = value;
            }
        }

        /// <summary>
        /// NullValueHandling.Ignore omits this property from the JSON when it is null. Location and
        /// the other strings have no such attribute, so they follow the serializer's own null
        /// setting.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayLocation
        {
            get { return _DisplayLocation; }
            set
            {
                _DisplayLocation = value;
            }
        }
        public SystemType SystemType
        {
            get { return _SystemType; }
            set
            {
                _SystemType = value;
            }
        }
        public string DisplaySystemType
        {
            get { return _DisplaySystemType; }
            set
            {
                _DisplaySystemType = value;
            }
        }

        public string ClientVersion
        {
            get { return _ClientVersion; }
            set
            {
                _ClientVersion = value;
            }
        }
        public string DeviceModel
        {
            get { return _DeviceModel; }
            set
            {
                _DeviceModel = value;
            }
        }
        public string DevicePlatform
        {
            get { return _DevicePlatform; }
            set
            {
                _DevicePlatform = value;
            }
        }
    }
}
