/*
 * Stock-taking document model in which MTStockTaking adds nothing to MTStockTakingBase, which
 * holds a goods group, a price type and an item row list created empty for each instance.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTStockTaking : MTStockTakingBase
{
}

public class MTStockTakingBase : TradeDocument
{
    public string GoodGroup { get; set; }
    public string PriceType { get; set; }
    public List<MTStockTakingSpecificationRow> MTList { get; set; } = new();


    #region Inner class MTStockTakingSpecificationRow
    public class MTStockTakingSpecificationRow
    {
        public string MTCode { get; set; }
        public int MTID { get; set; }
        public string UnitCode { get; set; }
        public decimal AccQuantity { get; set; }
        public decimal ActualQuantity { get; set; }
        /// <summary>
        /// Stored, not computed: nothing here keeps it in step with AccQuantity and ActualQuantity,
        /// so whoever sets one must set the others.
        /// </summary>
        public decimal VarianceQuantity { get; set; }
        public decimal AccSum { get; set; }
        public decimal Price { get; set; }
        public decimal SalePrice { get; set; }
        public decimal ActualSum { get; set; }
        public decimal SaleSum { get; set; }
        public short RowNum { get; set; }
        public string MTName { get; set; }
        public string FullName { get; set; }
        public string UnitBrief { get; set; }
        public bool VAT { get; set; }
    }
    #endregion
}
