/*
 * Quantity, sum, VAT sum and CurSum held for average prime cost forming.
 */
namespace QuataVik.SME.Trade.Common.Models.Other
{
    public class MTStateForAvgPrimeCostForming
    {
        public decimal Quantity { get; set; }
        public decimal Sum { get; set; }
        public decimal VatSum { get; set; }
        public decimal CurSum { get; set; }
    }
}
