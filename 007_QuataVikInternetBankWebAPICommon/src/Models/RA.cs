/*
 * Extends AttachedCardPayment with repayment details: a contract number, a repayment type, a
 * full-repayment flag and two overpayment amounts, each a plain stored property. The constructor
 * only chains to the base constructor. So ContractNo is null, IsFullRepayment is false, both
 * decimals are 0, and RepaymentType holds its zero value.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class RA : AttachedCardPayment
    {
        public RA() : base()
        { }

        private string _ContractNo;

        public string ContractNo
        {
            get
            {
                return _ContractNo;
            }
            set
            {
                _ContractNo = value;
            }
        }

        private RepaymentType _RepaymentType;

        public RepaymentType RepaymentType
        {
            get
            {
                return _RepaymentType;
            }
            set
            {
                _RepaymentType = value;
            }
        }

        /// <summary>
        /// Not tied to RepaymentType; setting one does not change the other.
        /// </summary>
        private bool _IsFullRepayment;

        public bool IsFullRepayment
        {
            get
            {
                return _IsFullRepayment;
            }
            set
            {
                _IsFullRepayment = value;
            }
        }

        /// <summary>
        /// OverpaymentPrincipal and OverpaymentFee are kept apart and never summed here, so values
        /// of 500 and 20 stay 500 and 20.
        /// </summary>
        private decimal _OverpaymentPrincipal;

        public decimal OverpaymentPrincipal
        {
            get
            {
                return _OverpaymentPrincipal;
            }
            set
            {
                _OverpaymentPrincipal = value;
            }
        }

        private decimal _OverpaymentFee;

        public decimal OverpaymentFee
        {
            get
            {
                return _OverpaymentFee;
            }
            set
            {
                _OverpaymentFee = value;
            }
        }
    }
}
