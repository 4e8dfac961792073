/*
 * Carries the data of an Application subtype as plain get/set properties with no checks. It holds
 * a payer account and a percent account, an amount and currency, a maturity date or a day count,
 * and a fixed rate. It also holds a deposit template and the deposit's options. Attributes set its
 * JSON shape: a zero Amount or DurationDays is left out when written, and MaturityDate goes
 * through DateConverter.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class OD : Application
    {
        public OD() : base()
        {
            // Runs after the Application constructor and leaves BranchCode null until a caller
            // sets it.
            this.BranchCode = null;
        }

        private string _PayerAcc;
        public string PayerAcc
        {
            get { return this._PayerAcc; }
            set { this._PayerAcc = value; }
        }

        private string _PercentAcc;
        public string PercentAcc
        {
            get { return this._PercentAcc; }
            set { this._PercentAcc = value; }
        }

        private decimal _Amount;
        /// <summary>
        /// With DefaultValueHandling.Ignore, an Amount of 0 is omitted from serialized JSON, and a
        /// reader that finds no Amount keeps 0, so the two cases look the same.
        /// </summary>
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

        private DateTime _MaturityDate;
        /// <summary>
        /// MaturityDate is read and written by DateConverter instead of Json.NET's default date
        /// handling.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime MaturityDate
        {
            get { return this._MaturityDate; }
            set { this._MaturityDate = value; }
        }

        private int _DurationDays;
        /// <summary>
        /// A DurationDays of 0 is omitted when serialized, just as Amount is.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int DurationDays
        {
            get { return this._DurationDays; }
            set { this._DurationDays = value; }
        }

        private decimal _FixedRate;
        public decimal FixedRate
        {
            get { return this._FixedRate; }
            set { this._FixedRate = value; }
        }

        private string _DepositTemplateCode;
        public string DepositTemplateCode
        {
            get { return this._DepositTemplateCode; }
            set { this._DepositTemplateCode = value; }
        }

        private string _DepositTemplateName;
        public string DepositTemplateName
        {
            get { return this._DepositTemplateName; }
            set { this._DepositTemplateName = value; }
        }

        /// <summary>
        /// Nothing here keeps this object in step with DepositTemplateCode and DepositTemplateName;
        /// each is set on its own.
        /// </summary>
        private DepositTemplate _CurrentDepositTemplate;
        public DepositTemplate CurrentDepositTemplate
        {
            get { return this._CurrentDepositTemplate; }
            set { this._CurrentDepositTemplate = value; }
        }

        private string _DepositTermsURL;
        public string DepositTermsURL
        {
            get { return this._DepositTermsURL; }
            set { this._DepositTermsURL = value; }
        }

        private bool _IsDepositTermExtendable;
        public bool IsDepositTermExtendable
        {
            get { return this._IsDepositTermExtendable; }
            set { this._IsDepositTermExtendable = value; }
        }

        /// <summary>
        /// Nullable, so null stays distinct from false; the same holds for IsDepositReplenishable,
        /// while IsDepositTermExtendable is a plain bool that defaults to false.
        /// </summary>
        private bool? _IsDepositCapitalizable;
        public bool? IsDepositCapitalizable
        {
            get { return this._IsDepositCapitalizable; }
            set { this._IsDepositCapitalizable = value; }
        }


        private string _BranchCode;
        public string BranchCode
        {
            get { return this._BranchCode; }
            set { this._BranchCode = value; }
        }

        private bool? _IsDepositReplenishable;
        public bool? IsDepositReplenishable
        {
            get { return this._IsDepositReplenishable; }
            set { this._IsDepositReplenishable = value; }
        }

        /// <summary>
        /// Until set, this holds the InterestPayPeriod value 0.
        /// </summary>
        private InterestPayPeriod _PayPeriodCode;
        public InterestPayPeriod PayPeriodCode
        {
            get { return this._PayPeriodCode; }
            set { this._PayPeriodCode = value; }
        }

    }
}
