/*
 * Filters merchant transactions by a date range, optional lists of merchant and terminal ids, and
 * an account number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MerchantTransactionParams
    {
        /// <summary>
        /// Both dates are non-nullable, so an omitted date becomes DateTime.MinValue.
        /// </summary>
        private DateTime _StartDate;
        private DateTime _EndDate;
        private List<string> _MerchantIds;
        private List<string> _TerminalIds;
        private string _AccountNumber;        

        /// <summary>
        /// The lists start as null, not empty, so callers must tell a missing list apart from an
        /// empty one.
        /// </summary>
        public MerchantTransactionParams()
        {
            this.MerchantIds = null;
            this.TerminalIds = null;
            this.AccountNumber = null;
        }

        /// <summary>
        /// Both ends of the range use DateConverter, so the JSON carries the date only. Nothing
        /// here checks that EndDate falls on or after StartDate.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime StartDate
        {
            get { return this._StartDate; }
            set { this._StartDate = value; }
        }

        [JsonConverter(typeof(DateConverter))]
        public DateTime EndDate
        {
            get { return this._EndDate; }
            set { this._EndDate = value; }
        }

        public List<string> MerchantIds
        {
            get { return this._MerchantIds; }
            set { this._MerchantIds = value; }
        }

        public List<string> TerminalIds
        {
            get { return this._TerminalIds; }
            set { this._TerminalIds = value; }
        }

        public string AccountNumber
        {
            get { return this._AccountNumber; }
            set { this._AccountNumber = value; }
        }
    }
}
