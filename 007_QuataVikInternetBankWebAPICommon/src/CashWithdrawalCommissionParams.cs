/*
 * Groups a payer account, an amount, a currency and a branch code in one mutable object with plain
 * get/set properties. The empty constructor assigns nothing, so all three strings start null and
 * Amount starts at zero until a caller sets them.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class CashWithdrawalCommissionParams
    {
        #region Fields & Properties

        private string _PayerAccount;
        public string PayerAccount
        {
            get { return _PayerAccount; }
            set { _PayerAccount = value; }
        }

        private decimal _Amount;
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        private string _Currency;
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        private string _BranchCode;
        public string BranchCode
        {
            get { return _BranchCode; }
            set { _BranchCode = value; }
        }

        #endregion

        #region Constructors

        public CashWithdrawalCommissionParams()
        {
        }

        #endregion
    }
}
