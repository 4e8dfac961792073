/*
 * Holds the same four nullable balance figures as AccountBalanceRow; null means not supplied
 * rather than zero.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class AccountBalances
    {
        public decimal? OpeningBalance { get; set; }
        public decimal? ClosingBalance { get; set; }
        public decimal? OpeningExpectedBalance { get; set; }
        public decimal? ClosingExpectedBalance { get; set; }
    }
}
