/*
 * Holds the settings of a deposit template: rates, payout period, amount and period ranges,
 * capitalization, replenishment and withdrawal options, as get/set properties without validation
 * or JSON attributes. Several values exist twice, as a code or number and as text (PayPeriodCode
 * and PayPeriod, PeriodLower and PeriodLowerText), and the class keeps no link between each pair,
 * so whoever fills one must fill the other.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DepositTemplate
    {
        private string _Code;
        private string _Name;
        private string _Currency;
        private decimal _FixedRate;
        /// <summary>
        /// RateDeviation is an int beside the decimal FixedRate; nothing here combines them or
        /// derives DisplayFixedRate from FixedRate, so that text must be set separately.
        /// </summary>
        private int _RateDeviation;
        private string _DisplayFixedRate;
        private string _FloatingRate;
        private string _FloatingRateCode;
        private string _PassOverDirection;
        private string _PassOverType;
        private InterestPayPeriod _PayPeriodCode;
        private string _PayPeriod;
        /// <summary>
        /// The amount bounds and period bounds are independent fields: nothing checks that the
        /// lower value stays at or below the upper one, and both stay 0 when unset.
        /// </summary>
        private decimal _AmountLower;
        private decimal _AmountUpper;
        private int _PeriodLower;
        private int _PeriodUpper;
        private string _PeriodLowerText;
        private string _PeriodUpperText;
        /// <summary>
        /// Capitalize and IsCapitalizeRequired are separate flags with no rule between them here,
        /// so IsCapitalizeRequired true with Capitalize false can be stored.
        /// </summary>
        private bool _Capitalize;
        private bool _IsCapitalizeRequired;
        private bool _Replenish;
        /// <summary>
        /// Interest and Profit are stored values only; no property computes them from the rate,
        /// amount or period.
        /// </summary>
        private decimal _Interest;
        private decimal _Profit;
        private decimal _MaxWithdrawablePercent;
        private bool _IsWithdrawable;
        private bool _IsTerminatable;
        public DepositTemplate()
        {
        }

        public string Code { get => _Code; set => _Code = value; }
        public string Name { get => _Name; set => _Name = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public decimal FixedRate { get => _FixedRate; set => _FixedRate = value; }
        public int RateDeviation { get => _RateDeviation; set => _RateDeviation = value; }
        public string DisplayFixedRate { get => _DisplayFixedRate; set => _DisplayFixedRate = value; }
        public string FloatingRate { get => _FloatingRate; set => _FloatingRate = value; }
        public string FloatingRateCode { get => _FloatingRateCode; set => _FloatingRateCode = value; }
        public string PassOverDirection { get => _PassOverDirection; set => _PassOverDirection = value; }
        public string PassOverType { get => _PassOverType; set => _PassOverType = value; }
        public InterestPayPeriod PayPeriodCode { get => _PayPeriodCode; set => _PayPeriodCode = value; }
        public string PayPeriod { get => _PayPeriod; set => _PayPeriod = value; }
        public decimal AmountLower { get => _AmountLower; set => _AmountLower = value; }
        public decimal AmountUpper { get => _AmountUpper; set => _AmountUpper = value; }
        public int PeriodLower { get => _PeriodLower; set => _PeriodLower = value; }
        public int PeriodUpper { get => _PeriodUpper; set => _PeriodUpper = value; }
        public string PeriodLowerText { get => _PeriodLowerText; set => _PeriodLowerText = value; }
        public string PeriodUpperText { get => _PeriodUpperText; set => _PeriodUpperText = value; }
        public bool Capitalize { get => _Capitalize; set => _Capitalize = value; }
        public bool IsCapitalizeRequired { get => _IsCapitalizeRequired; set => _IsCapitalizeRequired = value; }
        public bool Replenish { get => _Replenish; set => _Replenish = value; }
        public decimal Interest { get => _Interest; set => _Interest = value; }
        public decimal Profit { get => _Profit; set => _Profit = value; }
        public decimal MaxWithdrawablePercent { get => _MaxWithdrawablePercent; set => _MaxWithdrawablePercent = value; }
        public bool IsWithdrawable { get => _IsWithdrawable; set => _IsWithdrawable = value; }
        public bool IsTerminatable { get => _IsTerminatable; set => _IsTerminatable = value; }
    }
}
