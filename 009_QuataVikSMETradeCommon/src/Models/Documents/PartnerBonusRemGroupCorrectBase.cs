/*
 * Base for group partner balance corrections, holding rows of partner, contract and sums, with
 * every row member nullable.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PartnerBonusRemGroupCorrectBase : TradeDocument
{
    /// <summary>
    /// No initializer, so it is null until assigned.
    /// </summary>
    public List<PartnerBonusRemSpecificationRow> PartRemList { get; set; }

    #region Inner class PartnerBonusRemSpecificationRow

    /// <summary>
    /// Every member is nullable or a string, so each starts null.
    /// </summary>
    public class PartnerBonusRemSpecificationRow
    {
        public int? PartID { get; set; }
        public string PartCode { get; set; }
        public string PartName { get; set; }
        public string Contract { get; set; }
        public decimal? Summa { get; set; }
        public decimal? SummaNCC { get; set; }
        public short? RowNum { get; set; }
        public Guid? TransactionISN { get; set; }
        
    }

    #endregion
}
