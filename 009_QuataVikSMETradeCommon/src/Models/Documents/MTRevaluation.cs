/*
 * Cost revaluation document holding a header coefficient, a distribution sum and price settings,
 * party selections, and item rows that carry old and new costs with and without VAT plus party and
 * property details. Header strings and both lists are initialized, so a fresh document has no null
 * lists.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTRevaluation : TradeDocument
{
    /// <summary>
    /// Coefficient, DistrSum and Price are stored as given; no code in this class derives one from
    /// another.
    /// </summary>
    public decimal Coefficient { get; set; }
    public decimal DistrSum { get; set; }
    public decimal Price { get; set; }
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = new();
    public string PriceFormationOpType { get; set; } = "";
    public List<MTRevaluationSpecificationRow> MTList { get; set; } = new();
    public string PriceType { get; set; } = "";
    public string DistrSumBy { get; set; } = "";
    public string GridViewColsType { get; set; } = "";


    #region Inner class MTRevaluationSpecificationRow

    /// <summary>
    /// One item row; MTID starts at -1 and most strings start empty, but PartnerName, ContractName
    /// and ContractCode start null.
    /// </summary>
    public class MTRevaluationSpecificationRow
    {
        public string Storage { get; set; } = "";
        public string MTCode { get; set; } = string.Empty;
        public int MTID { get; set; } = -1;
        public string UnitCode { get; set; } = string.Empty;
        public short RowNum { get; set; }
        public decimal Quantity { get; set; }
        public decimal Cost { get; set; }
        public decimal CostWithVAT { get; set; }
        public decimal CurCostWithVAT { get; set; }
        public decimal NewCost { get; set; }
        public decimal NewCostWithVAT { get; set; }
        public decimal NewCurCostWithVAT { get; set; }
        /// <summary>
        /// Non-nullable, so an unset income date reads as DateOnly.MinValue, while UseLife below is
        /// nullable and reads null.
        /// </summary>
        public DateOnly IncomeDate { get; set; }
        public string IncomeDocDescr { get; set; } = "";
        public int RowID { get; set; }
        public string ExpenseMethod { get; set; } = "";
        public Guid PartyBase { get; set; }
        public int PartyRow { get; set; }
        public int PartID { get; set; }
        public string PartnerName { get; set; }
        public string ContractName { get; set; }
        public string ContractCode { get; set; }
        public string CountryName { get; set; } = "";
        public string CountryCode { get; set; } = "";
        public string ProducerCode { get; set; } = "";
        public string ProducerName { get; set; } = "";
        public string Property1Code { get; set; } = "";
        public string Property2Code { get; set; } = "";
        public string Property1Value { get; set; } = "";
        public string Property2Value { get; set; } = "";
        public string MTName { get; set; } = "";
        public string UnitBrief { get; set; } = "";
        public DateOnly? UseLife { get; set; }
        public bool UnitFraction { get; set; }
        public bool MTVAT { get; set; }
        /// <summary>
        /// The cost, VAT and currency sums are plain stored decimals; none is computed from
        /// Quantity and Cost in this class.
        /// </summary>
        public decimal CostSumm { get; set; }
        public decimal CostSummWithVAT { get; set; }
        public decimal CurCostSummWithVAT { get; set; }
        public decimal VATSumm { get; set; }
    }

    #endregion
}
