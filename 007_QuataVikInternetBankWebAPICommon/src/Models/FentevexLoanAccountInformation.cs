/*
 * Describes one account as listed in FentevexLoanOfferResponse.Accounts: its code, a decimal
 * balance, its currency code and a card number, all without validation; the balance only makes
 * sense read together with CurrencyCode.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class FentevexLoanAccountInformation
    {
        private string _AccountCode;
        private decimal _Balance;
        private string _CurrencyCode;
        private string _CardNumber;

        public string AccountCode { get => _AccountCode; set => _AccountCode = value; }
        public decimal Balance { get => _Balance; set => _Balance = value; }
        public string CurrencyCode { get => _CurrencyCode; set => _CurrencyCode = value; }
        public string CardNumber { get => _CardNumber; set => _CardNumber = value; }
    }
}
