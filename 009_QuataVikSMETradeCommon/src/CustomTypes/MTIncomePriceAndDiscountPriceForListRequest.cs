/*
 * Describes a request for the income and discount prices of several materials for one partner,
 * currency and date, where each material is named by its id and quantity unit.
 */
namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class MTIncomePriceAndDiscountPriceForListRequest
    {
        public Guid ISN { get; set; }
        public string CurrCode { get; set; }
        public int PartId { get; set; }
        public DateOnly Date { get; set; }
        
        /// <summary>
        /// Materials starts as an empty list, so callers can add to it at once, while CurrCode and
        /// QntUnit stay null until set.
        /// </summary>
        public List<MTByQntUnit> Materials { get; set; } = new List<MTByQntUnit>();
        public MTIncomePriceAndDiscountPriceForListRequest() { }
    }

    public class MTByQntUnit
    {
        public int MTID { get; set; }
        public string QntUnit { get; set; }
        
        public MTByQntUnit() { }
        public MTByQntUnit(int mtId, string qntUnit)
        {
            MTID = mtId;
            QntUnit = qntUnit;
        }
    }
}
