/*
 * Groups a payer account, an amount and a currency in one mutable object. The empty constructor
 * assigns nothing, so both strings start null and Amount starts at zero until a caller sets them.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
    public class ArCaP2PTransferCommissionParams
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

        #endregion

        #region Constructors

        public ArCaP2PTransferCommissionParams()
        {
        }

        #endregion
    }
}
