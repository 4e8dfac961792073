/*
 * Group partner revaluation document holding a row list created empty for each instance.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PartnersGroupRevaluation : TradeDocument
{
    public List<RevaluationSpecificationRow> RevaluationList { get; set; } = new();

    #region Inner class RevaluationSpecificationRow

    /// <summary>
    /// PartID starts at -1 and PartName starts empty, while PartCode, Contract and CurrCode start
    /// null.
    /// </summary>
    public class RevaluationSpecificationRow
    {
        public int PartID { get; set; } = -1;
        public string PartCode { get; set; }
        public string PartName { get; set; } = string.Empty;
        public string Contract { get; set; }
        public string CurrCode { get; set; }
        public decimal Summa { get; set; }
        public short Trans { get; set; }
    }

    #endregion
}
