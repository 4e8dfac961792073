/*
 * Carries opening and closing balances, actual and expected; each is nullable, so a missing figure
 * stays distinct from zero.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class AccountBalanceRow
    {
        public decimal? OpeningBalance { get; set; }
        public decimal? ClosingBalance { get; set; }
        public decimal? OpeningExpectedBalance { get; set; }
        public decimal? ClosingExpectedBalance { get; set; }
    }
}
