/*
 * Inputs for an inner payment commission: payer and receiver accounts, an amount, a currency, and
 * the currency of the account to be charged.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class InnerPaymentCommissionParams
    {
        private string _PayerAccount;
        private string _ReceiverAccount;
        private decimal _Amount;
        private string _Currency;
        private string _ChargeAccountCurrency;

        public InnerPaymentCommissionParams()
        {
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

        /// <summary>
        /// DefaultValue only records that an empty string is the default. It does not set the
        /// field, which stays null until assigned. Json.NET consults it only under
        /// DefaultValueHandling settings, to omit or populate the value.
        /// </summary>
        [DefaultValue("")]
        public string ChargeAccountCurrency
        {
            get { return this._ChargeAccountCurrency; }
            set { this._ChargeAccountCurrency = value; }
        }
    }
}
