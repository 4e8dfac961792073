/*
 * Carries the inputs for an interest amount calculation on a deposit. These are a date range, the
 * principal amount and currency, a capitalization flag, a pay period, pass-over direction and type
 * codes, a floating rate code, and a rate with its divisor. The constructor sets nothing, so unset
 * dates are DateTime.MinValue, numbers are zero and strings are null.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class DepositCalculatedInterestAmountParams
	{
        private DateTime _DateFrom;
        private DateTime _DateTo;
        private decimal _Amount;
        private string _Currency;
        private bool _Capitalize;
        private InterestPayPeriod _PayPeriod;
        private string _PassOverDirection;
        private string _PassOverType;
        private string _FloatingRateCode;

        /// <summary>
        /// Both stay at zero unless assigned, so a caller that omits them sends a zero rate and a
        /// zero divisor.
        /// </summary>
        private int _RateDivisor;
        private decimal _Rate;

        public DepositCalculatedInterestAmountParams()
        {
        }

        #region Public Properties

        public DateTime DateFrom { get => _DateFrom; set => _DateFrom = value; }
        public DateTime DateTo { get => _DateTo; set => _DateTo = value; }
        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public bool Capitalize { get => _Capitalize; set => _Capitalize = value; }
        public InterestPayPeriod PayPeriod { get => _PayPeriod; set => _PayPeriod = value; }
        public string PassOverDirection { get => _PassOverDirection; set => _PassOverDirection = value; }
        public string PassOverType { get => _PassOverType; set => _PassOverType = value; }
        public string FloatingRateCode { get => _FloatingRateCode; set => _FloatingRateCode = value; }

        public int RateDivisor { get => _RateDivisor; set => _RateDivisor = value; }
        public decimal Rate { get => _Rate; set => _Rate = value; }
        #endregion

    }
}
