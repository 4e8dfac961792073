/*
 * Describes one purchased security: identifying numbers, type and currency, rate data, nominal
 * value, amounts split into free and pledged parts, three dates, and enum-valued statehood and
 * pay-period fields. Every property is a plain pass-through to its field. The empty constructor
 * leaves dates at DateTime.MinValue, decimals and the divisor at zero, and Count and InterestRate
 * null.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PurchasedSecurity
    {
        private int _Id;
        private string _ContractNumber;
        private string _IssuanceNumber;
        private string _Type;
        private string _Currency;
        private decimal? _InterestRate;
        /// <summary>
        /// Stored next to InterestRate but never applied to it here. The class does no arithmetic,
        /// so any division of the rate by this value happens in callers, which must allow for its
        /// default of zero.
        /// </summary>
        private int _InterestRateDivisor;
        private decimal _NominalValue;
        /// <summary>
        /// Nullable, so an unknown count stays null rather than zero.
        /// </summary>
        private int? _Count;
        /// <summary>
        /// The free and pledged parts are separate values, and nothing here makes them add up to
        /// NominalValue or any other total.
        /// </summary>
        private decimal _FreePartAmount;
        private decimal _PledgedPartAmount;
        private DateTime _IssueDate;
        private DateTime _PurchaseDate;
        private DateTime _MaturityDate;
        private PurchasedSecurityStatehood _Statehood;
        private InterestPayPeriod _PayPeriod;

        public PurchasedSecurity()
        {
        }

        public int Id { get { return _Id; } set { _Id = value; } }
        public string ContractNumber { get { return _ContractNumber; } set { _ContractNumber = value; } }
        public string IssuanceNumber { get { return _IssuanceNumber; } set { _IssuanceNumber = value; } }
        public string Type { get { return _Type; } set { _Type = value; } }
        public string Currency { get { return _Currency; } set { _Currency = value; } }
        public decimal? InterestRate { get { return _InterestRate; } set { _InterestRate = value; } }
        public int InterestRateDivisor { get { return _InterestRateDivisor; } set { _InterestRateDivisor = value; } }
        public decimal NominalValue { get { return _NominalValue; } set { _NominalValue = value; } }
        public int? Count { get { return _Count; } set { _Count = value; } }
        public decimal FreePartAmount { get { return _FreePartAmount; } set { _FreePartAmount = value; } }
        public decimal PledgedPartAmount { get { return _PledgedPartAmount; } set { _PledgedPartAmount = value; } }
        public DateTime IssueDate { get { return _IssueDate; } set { _IssueDate = value; } }
        public DateTime PurchaseDate { get { return _PurchaseDate; } set { _PurchaseDate = value; } }
        public DateTime MaturityDate { get { return _MaturityDate; } set { _MaturityDate = value; } }
        public PurchasedSecurityStatehood Statehood { get { return _Statehood; } set { _Statehood = value; } }
        public InterestPayPeriod PayPeriod { get { return _PayPeriod; } set { _PayPeriod = value; } }
    }
}
