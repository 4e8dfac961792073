/*
 * Records one mobile sign-in session as a mutable data record: session id, device identity and
 * platform, login date and location, system type, push authentication status and last use.
 * Properties only store their fields, so nothing is validated or derived.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class MobileAuthentication
    {
        private Guid _SessionId;
        private string _Uuid;
        private string _DevicePlatform;
        private string _DeviceModel;
        private DateTime _LoginDate;
        private string _Location;
        private SystemType _SystemType;
        private DevicePushAuthenticationStatus _PushStatus;
        /// <summary>
        /// The Android and iOS flags are stored apart from DevicePlatform and from each other.
        /// Nothing sets them from the platform string, so both may be false or both true.
        /// </summary>
        private bool _IsDevicePlatformAndroid;
        private bool _IsDevicePlatformIos;
        /// <summary>
        /// LastUsageDate is nullable and stays null until set, while LoginDate defaults to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _LastUsageDate;

        public MobileAuthentication()
        {

        }

        public Guid SessionId
        {
            get => _SessionId;
            set => _SessionId = value;
        }

        public string Uuid
        {
            get => _Uuid;
            set => _Uuid = value;
        }

        public string DevicePlatform
        {
            get => _DevicePlatform;
            set => _DevicePlatform = value;
        }

        public string DeviceModel
        {
            get => _DeviceModel;
            set => _DeviceModel = value;
        }

        /// <summary>
        /// Only LoginDate names a custom converter for JSON; LastUsageDate carries no such
        /// attribute.
        /// </summary>
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime LoginDate
        {
            get => _LoginDate;
            set => _LoginDate = value;
        }

        public string Location
        {
            get => _Location;
            set => _Location = value;
        }

        public SystemType SystemType
        {
            get => _SystemType;
            set => _SystemType = value;
        }

        public DevicePushAuthenticationStatus PushStatus
        {
            get => _PushStatus;
            set => _PushStatus = value;
        }

        public bool IsDevicePlatformAndroid
        {
            get { return _IsDevicePlatformAndroid; }
            set { _IsDevicePlatformAndroid = value; }
        }

        public bool IsDevicePlatformIos
        {
            get { return _IsDevicePlatformIos; }
            set { _IsDevicePlatformIos = value; }
        }

        public DateTime? LastUsageDate
        {
            get { return _LastUsageDate; }
            set { _LastUsageDate = value; }
        }
    }
}
