/*
 * Carries two optional cash limits for a card. The constructor sets both to null explicitly, as
 * the default already would, so an unset limit stays distinct from a limit of zero.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CardLimits
    {
        private decimal? _CashDailyLimit;
        private decimal? _CashDailyTransactionsCount;

        public CardLimits()
        {
            CashDailyLimit = null;
            CashDailyTransactionsCount = null;
        }

        public decimal? CashDailyLimit { get { return _CashDailyLimit; } set { _CashDailyLimit = value; } }
        public decimal? CashDailyTransactionsCount { get { return _CashDailyTransactionsCount; } set { _CashDailyTransactionsCount = value; } }
    }
}
