/*
 * Nested short-backed enums naming sale-sum kinds and sum kinds with or without VAT; each reserves
 * 0 as Unknown.
 */
namespace QuataVik.SME.Trade.AddIn
{
    public sealed class Enums
    {
        public enum SaleSumTypes : short
        {
            Unknown = 0,
            SaleSum = 1,
            SaleCostSum = 2,
            SaleDiscountSum = 3
        }

        public enum SummaTypes : short
        {
            Unknown = 0,
            NCCSummWithoutVAT = 1,
            NCCSummWithVAT = 2,
            CurrSummWithVAT = 3
        }
    }
}
