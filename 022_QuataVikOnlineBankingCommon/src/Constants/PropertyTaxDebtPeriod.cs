/*
 * Lower-case string codes, "until_now" and "annual", that select the debt period for a property
 * tax.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PropertyTaxDebtPeriod
    {
        public const string IncludingCurrentMonth = "until_now";
        public const string IncludingCurrentYear = "annual";
    }
}
