/*
 * Describes one bond issuance: its number and type, unit counts, currency, interest rate and pay
 * period, issue and maturity dates, and the monetary volume, nominal value and unit price. Counts
 * are long and money is decimal; no code here relates Count to Volume or keeps the allocated
 * figures within the totals.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class IssuedBond
    {
        private string _IssuanceNumber;
        private BondIssuanceType _IssuanceType;
        private long _Count;
        /// <summary>
        /// AllocatedCount and AllocatedVolume track the allocated part beside the totals Count and
        /// Volume; nothing stops them from exceeding those totals.
        /// </summary>
        private long _AllocatedCount;
        private string _Currency;
        private decimal _InterestRate;
        private DateTime _MaturityDate;
        private DateTime _IssueDate;
        /// <summary>
        /// Only AllocatedEndDate is nullable, so it can be left unset, while IssueDate and
        /// MaturityDate default to DateTime.MinValue.
        /// </summary>
        private DateTime? _AllocatedEndDate;
        private decimal _Volume;
        private decimal _AllocatedVolume;
        private decimal _NominalValue;
        private decimal _UnitPrice;
        private InterestPayPeriod _PayPeriod;

        public string IssuanceNumber { get => _IssuanceNumber; set => _IssuanceNumber = value; }
        public BondIssuanceType IssuanceType { get => _IssuanceType; set => _IssuanceType = value; }
        public long Count { get => _Count; set => _Count = value; }
        public long AllocatedCount { get => _AllocatedCount; set => _AllocatedCount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        public decimal InterestRate { get => _InterestRate; set => _InterestRate = value; }
        public DateTime MaturityDate { get => _MaturityDate; set => _MaturityDate = value; }
        public DateTime IssueDate { get => _IssueDate; set => _IssueDate = value; }
        public DateTime? AllocatedEndDate { get => _AllocatedEndDate; set => _AllocatedEndDate = value; }
        public decimal Volume { get => _Volume; set => _Volume = value; }
        public decimal AllocatedVolume { get => _AllocatedVolume; set => _AllocatedVolume = value; }
        public decimal NominalValue { get => _NominalValue; set => _NominalValue = value; }
        public decimal UnitPrice { get => _UnitPrice; set => _UnitPrice = value; }
        public InterestPayPeriod PayPeriod { get => _PayPeriod; set => _PayPeriod = value; }


    }
}
