/*
 * String codes for the legal status of a property tax owner. Natural is stored as "physical", not
 * "natural".
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PropertyTaxOwnerLegalStatus
    {
        public const string Natural = "physical";
        public const string Legal = "legal";
    }
}
