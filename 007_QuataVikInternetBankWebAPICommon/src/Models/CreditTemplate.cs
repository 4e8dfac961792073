/*
 * Describes credit templates and their bounds. CreditTemplate holds a code, name, group and
 * currency, minimum and maximum amounts, durations and rates, and one further rate, all built from
 * two small types defined alongside it. Duration splits a term into a month count and a day count,
 * and InterestRate pairs a rate number with a RateDivisor. OC also uses Duration for the term it
 * requests. Nothing here makes a minimum stay at or below its maximum.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CreditTemplate
    {
        private string _Code;
        public string Code
        {
		get { return _Code; }
		set { _Code = value; }
		}
        private string _Name;
        public string Name
        {
		get { return _Name; }
		set { _Name = value; }
		}
        private string _Group;
        public string Group
        {
		get { return _Group; }
		set { _Group = value; }
		}
        private string _Currency;
        public string Currency
        {
		get { return _Currency; }
		set { _Currency = value; }
		}
        private decimal _MinAmount;
        public decimal MinAmount
        {
		get { return _MinAmount; }
		set { _MinAmount = value; }
		}
        private decimal _MaxAmount;
        public decimal MaxAmount
        {
		get { return _MaxAmount; }
		set { _MaxAmount = value; }
		}
        /// <summary>
        /// Duration and InterestRate are classes, so these properties are null until assigned, and
        /// a serialized template writes null for them.
        /// </summary>
        private Duration _MinDuration;
        public Duration MinDuration
        {
		get { return _MinDuration; }
		set { _MinDuration = value; }
		}
        private Duration _MaxDuration;
        public Duration MaxDuration
        {
		get { return _MaxDuration; }
		set { _MaxDuration = value; }
		}
        private InterestRate _MinRate;
        public InterestRate MinRate
        {
		get { return _MinRate; }
		set { _MinRate = value; }
		}
        private InterestRate _MaxRate;
        public InterestRate MaxRate
        {
		get { return _MaxRate; }
		set { _MaxRate = value; }
		}
        private InterestRate _Rate;
        public InterestRate Rate
        {
		get { return _Rate; }
		set { _Rate = value; }
		}
    }

    /// <summary>
    /// Both counts default to 0; the class neither folds days into months nor limits either count.
    /// </summary>
    public class Duration
    {
        private int _MonthCount;
        public int MonthCount
        {
		get { return _MonthCount; }
		set { _MonthCount = value; }
		}
        private int _DayCount;
        public int DayCount
        {
		get { return _DayCount; }
		set { _DayCount = value; }
		}
    }
    public class InterestRate
    {
        private decimal _Rate;
        public decimal Rate
        {
		get { return _Rate; }
		set { _Rate = value; }
		}
        private QuataVik.OnlineBanking.Common.Enums.RateDivisor _Divisor;
        public QuataVik.OnlineBanking.Common.Enums.RateDivisor Divisor
        {
		get { return _Divisor; }
		set { _Divisor = value; }
		}
    }

}
