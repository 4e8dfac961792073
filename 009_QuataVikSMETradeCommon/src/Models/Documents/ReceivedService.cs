/*
 * Received services document with a VAT sum, a price type and a service row list created empty for
 * each instance.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class ReceivedService : TradeDocument
{
    public decimal SummVAT { get; set; }
    public string PriceType { get; set; } = string.Empty;
    public List<ReceivedServiceSpecificationRow> ReceivedServiceList { get; set; } = new();

    #region Inner class ReceivedServiceSpecificationRow

    /// <summary>
    /// ServID starts at -1 and strings start empty; Quantity, Price, PriceVAT and Summa are stored
    /// independently, with no calculation linking them here.
    /// </summary>
    public class ReceivedServiceSpecificationRow
    {
        public string ServCode { get; set; } = string.Empty;
        public string ServName { get; set; } = string.Empty;
        public int ServID { get; set; } = -1;
        public string FullName { get; set; } = string.Empty;
        public string UnitCode { get; set; } = string.Empty;
        public string UnitBrief { get; set; } = string.Empty;
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceVAT { get; set; }
        public bool VAT { get; set; }
        public decimal Summa { get; set; }
        /// <summary>
        /// A short row number, so at most 32767 rows can be numbered.
        /// </summary>
        public short RowNum { get; set; }
        public bool UnitFraction { get; set; }
    }

    #endregion
}
