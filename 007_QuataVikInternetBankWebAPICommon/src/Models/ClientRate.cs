/*
 * Describes a rate over the currency pair Currency1 and Currency2 as plain properties: the
 * currency of the amount, an offered value next to the bank's own value, a label, and a deviation
 * message. Nothing here compares the two values or builds the message.
 */
using QuataVik.OnlineBanking.Common;
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;



namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ClientRate
    {
        private decimal _OfferedRateValue;
        public decimal OfferedRateValue
        {
		get { return _OfferedRateValue; }
		set { _OfferedRateValue = value; }
		}
        /// <summary>
        /// A short rather than an enum, so the JSON carries a bare number here.
        /// </summary>
        private short _RateFor;
        public short RateFor
        {
		get { return _RateFor; }
		set { _RateFor = value; }
		}
        private string _Currency1;
        public string Currency1
        {
		get { return _Currency1; }
		set { _Currency1 = value; }
		}
        private string _Currency2;
        public string Currency2
        {
		get { return _Currency2; }
		set { _Currency2 = value; }
		}
        private string _RateLabel;
        public string RateLabel
        {
		get { return _RateLabel; }
		set { _RateLabel = value; }
		}
        private string _AmountCurrency;
        public string AmountCurrency
        {
		get { return _AmountCurrency; }
		set { _AmountCurrency = value; }
		}
        /// <summary>
        /// Both rate values are decimal, so they keep their exact digits through JSON instead of
        /// picking up binary floating-point rounding.
        /// </summary>
        private decimal _BankRateValue;
        public decimal BankRateValue
        {
		get { return _BankRateValue; }
		set { _BankRateValue = value; }
		}
        private string _RateDeviationMessage;
        public string RateDeviationMessage
        {
		get { return _RateDeviationMessage; }
		set { _RateDeviationMessage = value; }
		}
    }

}
