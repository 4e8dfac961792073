/*
 * Inputs for a transfer commission: payer and receiver accounts, an amount, a currency and a
 * separate credit currency, plus an urgency flag.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CommissionParams
    {
        private string _PayerAccount;
        private string _ReceiverAccount;
        private decimal _Amount;
        private string _Currency;
        /// <summary>
        /// Kept apart from Currency so the credit side can name a different currency. Both are free
        /// strings with no check here.
        /// </summary>
        private string _CreditCurrency;
        private bool _IsUrgentTransfer;

        public CommissionParams()
        {
            // False is already the bool default, so this only states that a transfer is non-urgent
            // unless the caller says otherwise.
            this.IsUrgentTransfer = false;

        }

        public string PayerAccount
        {
            get { return this._PayerAccount; }
            set { this._PayerAccount = value; }
        }

        public string ReceiverAccount
        {
            get { return this._ReceiverAccount; }
            set { this._ReceiverAccount = value; }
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

        public string CreditCurrency
        {
            get { return this._CreditCurrency; }
            set { this._CreditCurrency = value; }
        }

        public bool IsUrgentTransfer
        {
            get { return this._IsUrgentTransfer; }
            set { this._IsUrgentTransfer = value; }
        }
    }
}
