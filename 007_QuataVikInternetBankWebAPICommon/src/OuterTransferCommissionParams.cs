/*
 * Inputs for an outer transfer commission: payer and receiver accounts, an amount, a currency, an
 * urgency flag, a document type string and the charged account's currency. It matches
 * InnerPaymentCommissionParams plus the urgency flag and document type.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class OuterTransferCommissionParams
    {
        private string _PayerAccount;
        private string _ReceiverAccount;
        private decimal _Amount;
        private string _Currency;
        private bool _IsUrgentTransfer;
        private string _DocumentType;
        private string _ChargeAccountCurrency;

        public OuterTransferCommissionParams()
        {
            // Restates the bool default of false, so a request that omits the flag reads as
            // non-urgent.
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

        public bool IsUrgentTransfer
        {
            get { return this._IsUrgentTransfer; }
            set { this._IsUrgentTransfer = value; }
        }

        public string DocumentType
        {
            get { return this._DocumentType; }
            set { this._DocumentType = value; }
        }

        /// <summary>
        /// As in InnerPaymentCommissionParams, the attribute declares an empty string as the
        /// default without assigning it, so the field stays null until set.
        /// </summary>
        [DefaultValue("")]
        public string ChargeAccountCurrency
        {
            get { return this._ChargeAccountCurrency; }
            set { this._ChargeAccountCurrency = value; }
        }
    }
}
