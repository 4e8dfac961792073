/*
 * Inputs for a cash-out commission: the payer account, an amount, and the amount's currency code
 * as a string.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CashOutCommissionParams
    {
        private string _PayerAccount;
        /// <summary>
        /// A decimal keeps base-10 money amounts exact. No range or sign check is made here.
        /// </summary>
        private decimal _Amount;
        private string _Currency;


        public CashOutCommissionParams()
        {
        }

        public string PayerAccount
        {
            get { return this._PayerAccount; }
            set { this._PayerAccount = value; }
        }


        public decimal Amount
        {
            get { return this._Amount; }
            set { this._Amount = value; }
        }

        public string Currency
        {
            get { return this._Currency; }
            set { this._Currency = value; }
        }
    }
}
