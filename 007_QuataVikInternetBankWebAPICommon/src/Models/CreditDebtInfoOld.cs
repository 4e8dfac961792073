/*
 * Breaks a credit's debt into separate decimal components: current principal, interest, subsidy,
 * fee and currency charge; their overdue counterparts; fines; past-due interest; other debt; a
 * premature repayment fee; and a bank reference rate. Every property is a non-nullable decimal
 * with no JSON attributes, so each one is always serialized, as 0 when never set. The class keeps
 * no relations between the values: it neither sums them nor checks signs or ranges.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CreditDebtInfoOld
    {
        public CreditDebtInfoOld() { }

        /// <summary>
        /// Principal and the overdue figures below are independent fields. Setting OverduePrincipal
        /// to 200 leaves Principal unchanged, and any combined debt is left for the caller to
        /// compute.
        /// </summary>
        private decimal _Principal;
        public decimal Principal
        {
            get { return _Principal; }
            set { _Principal = value; }
        }

        private decimal _Interest;
        public decimal Interest
        {
            get { return _Interest; }
            set { _Interest = value; }
        }

        private decimal _Subsidy;
        public decimal Subsidy
        {
            get { return _Subsidy; }
            set { _Subsidy = value; }
        }

        private decimal _UnusedPartsInterest;
        public decimal UnusedPartsInterest
        {
            get { return _UnusedPartsInterest; }
            set { _UnusedPartsInterest = value; }
        }

        private decimal _Fee;
        public decimal Fee
        {
            get { return _Fee; }
            set { _Fee = value; }
        }

        private decimal _CurrencyFluctuationCharge;
        public decimal CurrencyFluctuationCharge
        {
            get { return _CurrencyFluctuationCharge; }
            set { _CurrencyFluctuationCharge = value; }
        }

        /// <summary>
        /// Each overdue field matches a current one (principal, interest, fee, subsidy, unused
        /// parts interest) but is stored on its own.
        /// </summary>
        private decimal _OverduePrincipal;
        public decimal OverduePrincipal
        {
            get { return _OverduePrincipal; }
            set { _OverduePrincipal = value; }
        }

        private decimal _OverdueInterest;
        public decimal OverdueInterest
        {
            get { return _OverdueInterest; }
            set { _OverdueInterest = value; }
        }

        private decimal _OverdueFee;
        public decimal OverdueFee
        {
            get { return _OverdueFee; }
            set { _OverdueFee = value; }
        }

        private decimal _OverdueSubsidy;
        public decimal OverdueSubsidy
        {
            get { return _OverdueSubsidy; }
            set { _OverdueSubsidy = value; }
        }

        private decimal _OverdueUnusedPartsInterest;
        public decimal OverdueUnusedPartsInterest
        {
            get { return _OverdueUnusedPartsInterest; }
            set { _OverdueUnusedPartsInterest = value; }
        }

        /// <summary>
        /// Fines are kept per source (principal, interest and unused parts interest) rather than as
        /// one total.
        /// </summary>
        private decimal _PrincipalFine;
        public decimal PrincipalFine
        {
            get { return _PrincipalFine; }
            set { _PrincipalFine = value; }
        }

        private decimal _InterestFine;
        public decimal InterestFine
        {
            get { return _InterestFine; }
            set { _InterestFine = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this name denotes a rate rather than an amount, though it is
        /// typed and serialized the same way.
        /// </summary>
        private decimal _BankReferenceRate;
        public decimal BankReferenceRate
        {
            get { return _BankReferenceRate; }
            set { _BankReferenceRate = value; }
        }

        private decimal _UnusedPartsInterestFine;
        public decimal UnusedPartsInterestFine
        {
            get { return _UnusedPartsInterestFine; }
            set { _UnusedPartsInterestFine = value; }
        }

        private decimal _PastdueSumInterest;
        public decimal PastdueSumInterest
        {
            get { return _PastdueSumInterest; }
            set { _PastdueSumInterest = value; }
        }

        private decimal _OtherDebt;
        public decimal OtherDebt
        {
            get { return _OtherDebt; }
            set { _OtherDebt = value; }
        }

        private decimal _PrematureRepaymentFee;
        public decimal PrematureRepaymentFee
        {
            get { return _PrematureRepaymentFee; }
            set { _PrematureRepaymentFee = value; }
        }
    }
}
