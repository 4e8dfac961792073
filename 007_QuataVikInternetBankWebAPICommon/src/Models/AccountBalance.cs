/*
 * Holds one account's number together with a current and an expected balance as a plain settable
 * data object; no member validates or derives anything, so callers fill and read the values
 * directly.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AccountBalance
    {
        private string _Number;
        /// <summary>
        /// Both balances are nullable, so a missing amount stays null rather than reading as zero.
        /// </summary>
        private decimal? _Balance;
        private decimal? _ExpectedBalance;

        public AccountBalance()
        {
        }

        public string Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
            }
        }
        public decimal? Balance
        {
            get { return _Balance; }
            set
            {
                _Balance = value;
            }
        }
        public decimal? ExpectedBalance
        {
            get { return _ExpectedBalance; }
            set
            {
                _ExpectedBalance = value;
            }
        }
    }
}
