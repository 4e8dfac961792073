/*
 * Holds one payment contract's debt figures as plain settable properties with no logic or
 * validation, so callers get back exactly what they assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using System;

    public class ASPaymentContractDebt
    {
        private string _Name;
        private decimal _Amount;
        private decimal _NearFee;
        private decimal _NearInterest;
        private decimal _NearPrincipal;
        /// <summary>
        /// The repay date is nullable, so null can mean no date was assigned, while the decimal
        /// amounts simply read 0 when never set.
        /// </summary>
        private DateTime? _NearRepayDate;
        private decimal _OverdueFee;
        private decimal _OverduePrincipal;
        private decimal _OverdueInterest;
        private decimal _PenaltyAmount;
        /// <summary>
        /// This is the only nullable amount, which lets null be told apart from a zero remainder;
        /// nothing here derives it from the other figures.
        /// </summary>
        private decimal? _PrincipalRemainder;

        public ASPaymentContractDebt()
        {
        }

        public string Name { get => _Name; set => _Name = value; }

        public decimal Amount { get => _Amount; set => _Amount = value; }

        public decimal NearFee { get => _NearFee; set => _NearFee = value; }

        public decimal NearInterest { get => _NearInterest; set => _NearInterest = value; }

        public decimal NearPrincipal { get => _NearPrincipal; set => _NearPrincipal = value; }

        public DateTime? NearRepayDate { get => _NearRepayDate; set => _NearRepayDate = value; }

        public decimal OverdueFee { get => _OverdueFee; set => _OverdueFee = value; }

        public decimal OverduePrincipal { get => _OverduePrincipal; set => _OverduePrincipal = value; }

        public decimal OverdueInterest { get => _OverdueInterest; set => _OverdueInterest = value; }

        public decimal PenaltyAmount { get => _PenaltyAmount; set => _PenaltyAmount = value; }

        public decimal? PrincipalRemainder { get => _PrincipalRemainder; set => _PrincipalRemainder = value; }
    }
}
