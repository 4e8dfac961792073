/*
 * One row of a price formation request: material, price date, price, type, unit, comment and
 * currency.
 */
namespace QuataVik.SME.Trade.Common.Models.DPR
{
    public class PriceFormationRequestProperties
    {
        public int MTID { get; set; }
        public string MTCode { get; set; } = string.Empty;
        public DateOnly PriceDate { get; set; }
        public decimal ItemPrice { get; set; }
        public string PriceType { get; set; } = string.Empty;
        public string QntUnit { get; set; } = string.Empty;
        public string Comment { get; set; } = string.Empty;
        public string Curr { get; set; } = string.Empty;
        /// <summary>
        /// The four Old fields mirror MTCode, PriceDate, QntUnit and PriceType, so a row carries
        /// both the previous and the new key of a price. Its strings start empty, not null.
        /// </summary>
        public string MTCodeOld { get; set; } = string.Empty;
        public DateOnly PriceDateOld { get; set; }
        public string QntUnitOld { get; set; } = string.Empty;
        public string PriceTypeOld { get; set; } = string.Empty;
    }
}
