/*
 * A tax payment built on BP. It holds the taxed property's id and type, the payer's name and
 * address, and a list of TaxDebt rows. Only Rows carries the Ignore setting, so the other
 * properties are written even when null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json.Converters;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class TP : BP
    {
        #region Default Constructor

        public TP()
        {
        }

        #endregion Default Constructor

        #region Public Properties

        /// <summary>
        /// This may be null and is then left out of the JSON. Code that loops over the rows must
        /// check for null first.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TaxDebt> Rows
        {
            get { return _Rows; }
            set { _Rows = value; }
        }

        public String TaxPropertyId
        {
            get { return _TaxPropertyId; }
            set { _TaxPropertyId = value; }
        }

        public TaxPropertyType TaxPropertyType
        {
            get { return _TaxPropertyType; }
            set { _TaxPropertyType = value; }
        }

        /// <summary>
        /// Each TaxDebt row also has its own payer name and address. Nothing here keeps those
        /// values the same as these.
        /// </summary>
        public String TaxPayerName
        {
            get { return _TaxPayerName; }
            set { _TaxPayerName = value; }
        }

        public String TaxPayerAddress
        {
            get { return _TaxPayerAddress; }
            set { _TaxPayerAddress = value; }
        }

        #endregion Public Properties

        #region Private Members

        private List<TaxDebt> _Rows;
        private String _TaxPropertyId;
        private TaxPropertyType _TaxPropertyType;
        private String _TaxPayerName;
        private String _TaxPayerAddress;

        #endregion Private Members
    }
}
