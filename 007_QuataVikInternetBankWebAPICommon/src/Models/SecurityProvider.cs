/*
 * Describes one security provider assigned to a user. It holds the provider's name, display name
 * and serial number, its ids, its authentication and signature modes, when it was activated, its
 * usage state, and whether an operator assigned it. There are no serialization attributes, so
 * Json.NET writes every property, nulls included.
 */
using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class SecurityProvider
    {
        #region Default Constructor

        public SecurityProvider()
        {
        }

        #endregion Default Constructor

        #region Public Properties        

        public String ProviderName
        {
            get { return _ProviderName; }
            set { _ProviderName = value; }
        }

        public String SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// Id and UserId are plain Int32 values. When they are unset they are 0, not null, so a 0
        /// cannot be told apart from a missing value.
        /// </summary>
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public Int32 UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        public String AuthenticationMode
        {
            get { return _AuthenticationMode; }
            set { _AuthenticationMode = value; }
        }

        public String SignatureMode
        {
            get { return _SignatureMode; }
            set { _SignatureMode = value; }
        }

        /// <summary>
        /// Of the value properties, only this one is nullable. A provider with no activation date
        /// is written as null rather than as a default date.
        /// </summary>
        public DateTime? ActivationDate
        {
            get { return _ActivationDate; }
            set { _ActivationDate = value; }
        }

        /// <summary>
        /// No StringEnumConverter is attached here. By Json.NET defaults this enum serializes as
        /// its number unless the serializer settings add a converter, so renumbering the enum
        /// changes the wire values.
        /// </summary>
        public SecurityProviderUsageState UsageState
        {
            get { return _UsageState; }
            set { _UsageState = value; }
        }

        public Boolean AssignedByOperator
        {
            get { return _AssignedByOperator; }
            set { _AssignedByOperator = value; }
        }

        public String ProviderDisplayName
        {
            get { return _ProviderDisplayName; }
            set { _ProviderDisplayName = value; }
        }

        #endregion Public Properties

        #region Private Members

        private String _ProviderName;
        private String _SerialNumber;
        private Int32 _Id;
        private Int32 _UserId;
        private String _AuthenticationMode;
        private String _SignatureMode;
        private DateTime? _ActivationDate;
        private SecurityProviderUsageState _UsageState;
        private Boolean _AssignedByOperator;
        private String _ProviderDisplayName;

        #endregion Private Members
    }
}
