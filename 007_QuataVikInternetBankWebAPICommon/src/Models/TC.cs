/*
 * Card-transfer payment data added to the AccountPayment fields: the receiver's card number and
 * country code. Both are left out of the JSON while null.
 */
using System;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class TC : AccountPayment
    {
        #region Default Constructor

        public TC()
        {
        }

        #endregion Default Constructor

        #region Public Properties

        /// <summary>
        /// Kept as a string, so the digits are stored exactly as given, leading zeros included. No
        /// format or length check happens here.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ReceiverCardNumber
        {
            get { return _ReceiverCardNumber; }
            set { _ReceiverCardNumber = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ReceiverCountryCode
        {
            get { return _ReceiverCountryCode; }
            set { _ReceiverCountryCode = value; }
        }

        #endregion Public Properties

        #region Private Members

        private String _ReceiverCardNumber;
        private String _ReceiverCountryCode;

        #endregion Private Members
    }
}
