/*
 * Gathers the payer account, receiver card number, amount, currency and charge account currency
 * for a card transfer commission request. The constructor sets none of them, so strings start null
 * and the amount starts at zero.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CardTransferCommissionParams
	{
        private string _PayerAccount;
        private string _ReceiverCardNumber;
        private decimal _Amount;
        private string _Currency;
        private string _ChargeAccountCurrency;

        public CardTransferCommissionParams()
        {
        }
        #region Public Properties

        public string PayerAccount { get => _PayerAccount; set => _PayerAccount = value; }
        public string ReceiverCardNumber { get => _ReceiverCardNumber; set => _ReceiverCardNumber = value; }
        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string Currency { get => _Currency; set => _Currency = value; }
        /// <summary>
        /// This attribute only tells serializers and tools that read it that the default is an
        /// empty string. It does not set the field, which stays null until a value is assigned.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string ChargeAccountCurrency { get => _ChargeAccountCurrency; set => _ChargeAccountCurrency = value; }
        #endregion
    }
}
