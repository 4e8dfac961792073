/*
 * Holds the data for a violation payment on top of the AccountPayment fields: violation and task
 * identifiers, the payer's full name, the receiving account, the amount owed and a details text.
 * Json.NET leaves a string property out of the output while it is null, so a partly filled object
 * writes only the fields that were set.
 */
using System;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class RP : AccountPayment
    {
        #region Default Constructor

        public RP()
        {
        }

        #endregion Default Constructor

        #region Public Properties

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ViolationId
        {
            get { return _ViolationId; }
            set { _ViolationId = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ViolationTaskId
        {
            get { return _ViolationTaskId; }
            set { _ViolationTaskId = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ViolationFullName
        {
            get { return _ViolationFullName; }
            set { _ViolationFullName = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ReceiverAcc
        {
            get { return _ReceiverAcc; }
            set { _ReceiverAcc = value; }
        }

        /// <summary>
        /// A Decimal can never be null, so the Ignore setting never applies here. The value is
        /// always written, and an unset debt goes out as 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Decimal ViolationDebt
        {
            get { return _ViolationDebt; }
            set { _ViolationDebt = value; }
        }

        /// <summary>
        /// Free text. Nothing here parses or checks its length.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ViolationDetails
        {
            get { return _ViolationDetails; }
            set { _ViolationDetails = value; }
        }

        #endregion Public Properties

        #region Private Members

        private String _ViolationId;
        private String _ViolationTaskId;
        private String _ViolationFullName;
        private String _ReceiverAcc;
        private Decimal _ViolationDebt;
        private String _ViolationDetails;

        #endregion Private Members
    }
}
