/*
 * Extends AccountPayment with a contract number, a RepaymentType value, a full-repayment flag and
 * two overpayment amounts; none of them carries JSON attributes, so each follows the serializer
 * settings in use, and unset members keep their defaults (null, 0, false, the enum's zero value).
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CR : AccountPayment
    {
        private string _ContractNo;
        private RepaymentType _RepaymentType;
        private bool _IsFullRepayment;
        private decimal _OverpaymentPrincipal;
        private decimal _OverpaymentFee;

        public CR()
        {
        }

        public string ContractNo { get => _ContractNo; set => _ContractNo = value; }

        public RepaymentType RepaymentType { get { return _RepaymentType; } set { _RepaymentType = value; } }

        public bool IsFullRepayment { get => _IsFullRepayment; set => _IsFullRepayment = value; }
        public decimal OverpaymentPrincipal { get => _OverpaymentPrincipal; set => _OverpaymentPrincipal = value; }
        public decimal OverpaymentFee { get => _OverpaymentFee; set => _OverpaymentFee = value; }
    }
}
