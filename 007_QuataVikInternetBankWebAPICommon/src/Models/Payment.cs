/*
 * Extends Document with a payment's fields: amount, currency, the account or card on each side, a
 * receiver, utility details, links and an external id. The class is exposed to COM, and its
 * Json.NET attributes decide which members are dropped when it is written.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// COM sees the class through an AutoDual class interface built from its public members, under
    /// the fixed Guid below.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("416CCFA9-E67A-4A4C-8F8E-520390926642")]
    public class Payment : Document
    {
        private string mPayerAccOrCard;
        private string mReceiverAccOrCard;

        public Payment() : base()
        {
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalPaymentId { get; set; }


        /// <summary>
        /// A bool can't be null, so NullValueHandling.Ignore never drops CreatedByAdmin and false
        /// is written too; the same holds for UtilityType, an enum.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool CreatedByAdmin { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Receiver { get; set; }

        private decimal _Amount;
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Amount
        {
            get { return this._Amount; }
            set { this._Amount = value; }
        }

        private string _Currency;
        public string Currency
        {
            get { return this._Currency; }
            set { this._Currency = value; }
        }

        private List<Link> _Links;
        /// <summary>
        /// Kept out of the COM interface, but still serialized when not null.
        /// </summary>
        [ComVisible(false)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Link> Links
        {
            get { return this._Links; }
            set { this._Links = value; }
        }

        /// <summary>
        /// Only code in this assembly can set this through the internal setter, and the
        /// JsonProperty attribute also lets Json.NET use that setter when reading.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerAccOrCard
        {
            get { return this.mPayerAccOrCard; }
            internal set { this.mPayerAccOrCard = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAccOrCard
        {
            get { return this.mReceiverAccOrCard; }
            internal set { this.mReceiverAccOrCard = value; }
        }

        private string _UtilityCode;
        /// <summary>
        /// The default for a string is null, so only a null UtilityCode is omitted; an empty string
        /// is still written.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string UtilityCode
        {
            get { return this._UtilityCode; }
            set { this._UtilityCode = value; }
        }

        private UtilityType _UtilityType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UtilityType UtilityType
        {
            get { return this._UtilityType; }
            set { this._UtilityType = value; }
        }
    }
}
