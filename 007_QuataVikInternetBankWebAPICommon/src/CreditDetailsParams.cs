/*
 * Groups a contract number, a repayment type, an amount and two flags for a credit. The
 * constructor leaves every value but one at its type default.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CreditDetailsParams
    {
        #region Fields & Properties

        private string _ContractNumber;
        public string ContractNumber
        {
            get { return _ContractNumber; }
            set { _ContractNumber = value; }
        }

        private RepaymentType _RepaymentType;
        public RepaymentType RepaymentType
        {
            get { return _RepaymentType; }
            set { _RepaymentType = value; }
        }

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        private bool _IsFullRepayment;
        public bool IsFullRepayment
        {
            get { return _IsFullRepayment; }
            set { _IsFullRepayment = value; }
        }

        private bool _IncludePrematureRepaymentFee;
        public bool IncludePrematureRepaymentFee
        {
            get { return _IncludePrematureRepaymentFee; }
            set { _IncludePrematureRepaymentFee = value; }
        }

        #endregion

        #region Constructors

        public CreditDetailsParams()
        {
            // This is the only value the constructor sets, so the fee flag starts true while
            // IsFullRepayment starts false. A caller that wants the fee left out must clear it
            // explicitly, and RepaymentType starts at its enum's zero value.
            IncludePrematureRepaymentFee = true;
        }

        #endregion
    }
}
