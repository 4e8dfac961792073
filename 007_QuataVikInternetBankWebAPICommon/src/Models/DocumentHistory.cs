/*
 * Records one operation on a document: which document, when, what kind of operation and from which
 * system, who did it, and the host, location, device and client details. It is a mutable container
 * with no logic. Only OperationDate has a serialization attribute, so every other member is
 * written as it stands, with null strings appearing as explicit nulls.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DocumentHistory
    {
        private System.Guid _DocId;
        private System.DateTime _OperationDate;
        /// <summary>
        /// Each enum has a matching display string that is set separately. Nothing keeps
        /// OperationType and DisplayOperationType, or SystemType and DisplaySystemType, in step.
        /// </summary>
        private DocumentOperationType _OperationType;
        private string _DisplayOperationType;
        private SystemType _SystemType;
        private string _DisplaySystemType;
        /// <summary>
        /// UserName, FirstName and LastName are separate values, and the class builds no combined
        /// name from them.
        /// </summary>
        private string _UserName;
        private string _FirstName;
        private string _LastName;
        private string _HostAddress;
        private string _Location;
        private string _DeviceModel;
        private string _DevicePlatform;
        private string _ClientVersion;

        public DocumentHistory()
        {
        }

        public System.Guid DocId
        {
            get { return _DocId; }
            set { _DocId = value; }
        }

        /// <summary>
        /// IsoDateTimeConverter writes and parses the date as an ISO 8601 string. The DateTime Kind
        /// controls the suffix: Utc values end in Z, Local values carry an offset, and Unspecified
        /// values have neither.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public System.DateTime OperationDate
        {
            get { return _OperationDate; }
            set { _OperationDate = value; }
        }

        public DocumentOperationType OperationType
        {
            get { return _OperationType; }
            set { _OperationType = value; }
        }

        public string DisplayOperationType
        {
            get { return _DisplayOperationType; }
            set { _DisplayOperationType = value; }
        }

        public SystemType SystemType
        {
            get { return _SystemType; }
            set { _SystemType = value; }
        }

        public string DisplaySystemType
        {
            get { return _DisplaySystemType; }
            set { _DisplaySystemType = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        public string HostAddress
        {
            get { return _HostAddress; }
            set { _HostAddress = value; }
        }

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public string DeviceModel
        {
            get { return _DeviceModel; }
            set { _DeviceModel = value; }
        }

        public string DevicePlatform
        {
            get { return _DevicePlatform; }
            set { _DevicePlatform = value; }
        }

        public string ClientVersion
        {
            get { return _ClientVersion; }
            set { _ClientVersion = value; }
        }
    }
}
