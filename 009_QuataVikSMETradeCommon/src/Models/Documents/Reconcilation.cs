/*
 * Reconciliation document for a period, holding start and end dates, a POStatesSE state, the
 * OurStartRem and OurEndRem balances, and a list of calculation rows created empty for each
 * instance.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class Reconcilation : TradeDocument
{
    /// <summary>
    /// Non-nullable, so unset period bounds read as DateOnly.MinValue.
    /// </summary>
    public DateOnly PeriodStart { get; set; }
    public DateOnly PeriodEnd { get; set; }
    public POStatesSE ReconcilationState { get; set; }
    public Guid? IdAsGuid { get; set; }
    public decimal? OurStartRem { get; set; }
    public decimal? OurEndRem { get; set; }
    public List<ReconcilationSpecificationRow> OurCalcsList { get; set; } = new();

    #region Inner class ReconcilationSpecificationRow

    /// <summary>
    /// Every member is a string or nullable, so each starts null on a new row.
    /// </summary>
    public class ReconcilationSpecificationRow
    {
        public string Type { get; set; }
        public short? RowNum { get; set; }
        public DateOnly? Date { get; set; }
        public string ContractCode { get; set; }
        public Guid? BaseDocISN { get; set; }
        public string BaseDocDescr { get; set; }
        public string TransactionComment { get; set; }
        public decimal? SummIn { get; set; }
        public decimal? SummOut { get; set; }
    }

    #endregion
}
