/*
 * Retail revaluation document holding item rows with old and new cost plus party selections; both
 * lists are created empty for each instance, row strings start empty and MTID starts at -1.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTRevaluationRetail : TradeDocument
{
    public int MaxRowID { get; set; }
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = new();
    public List<MTRevaluationRetailSpecificationRow> MTList { get; set; } = new();
    public string PriceType { get; set; } = string.Empty;

    #region Inner class MTRevaluationRetailSpecificationRow

    public class MTRevaluationRetailSpecificationRow
    {
        public string MTCode { get; set; } = string.Empty;
        public int MTID { get; set; } = -1;
        public string UnitCode { get; set; } = string.Empty;
        public string MTName { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        public string UnitBrief { get; set; } = string.Empty;
        public decimal Quantity { get; set; }
        public decimal Cost { get; set; }
        /// <summary>
        /// Stored alongside Cost; this class keeps no rule linking the two.
        /// </summary>
        public decimal NewCost { get; set; }
        public int RowID { get; set; }
        public short RowNum { get; set; }
    }

    #endregion
}
