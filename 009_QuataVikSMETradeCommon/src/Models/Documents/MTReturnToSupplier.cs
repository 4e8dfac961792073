/*
 * Supplier return document carrying book placement, base and tax invoice references, buyer and
 * supplier requisites, and item rows with optional party selections. No string member has an
 * initializer, so each starts null. MTExpDocSelectedPartiesList is created empty, while MTList
 * starts null and must be assigned before rows are added.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTReturnToSupplier : TradeDocument
{
    public int MaxRowID { get; set; }
    public decimal Discount { get; set; }
    public string PriceListType { get; set; }
    public decimal SummVAT { get; set; }
    public string BookNum { get; set; }
    public int BookPage { get; set; }
    public int BookLine { get; set; }

    public string BaseDocInvoiceSeries { get; set; }
    public string BaseDocInvoiceNumber { get; set; }
    /// <summary>
    /// Nullable, so a missing base invoice date is null rather than DateOnly.MinValue.
    /// </summary>
    public DateOnly? BaseDocInvoiceDate { get; set; }

    public string TaxInvoiceSeries { get; set; }
    public string TaxInvoiceNumber { get; set; }

    public string SalesConsultant { get; set; }

    public string BuyerName { get; set; }
    public string BuyerLegalAddress { get; set; }
    public string BuyerBusinessAddress { get; set; }
    public string BuyerSettlAcc { get; set; }
    public string BuyerTaxCode { get; set; }
    public string BuyerMngPost { get; set; }
    public string BuyerMngName { get; set; }
    public string BuyerChiefAccPost { get; set; }
    public string BuyerChiefAccName { get; set; }
    public string BuyerStateRegNum { get; set; }
    public string BuyerPassport { get; set; }

    public string SupplierName { get; set; }
    public string SupplierLegalAddress { get; set; }
    public string SupplierBusinessAddress { get; set; }
    public string SupplierSettlAcc { get; set; }
    public string SupplierTaxCode { get; set; }
    public string SupplierMngPost { get; set; }
    public string SupplierMngName { get; set; }
    public string SupplierChiefAccPost { get; set; }
    public string SupplierChiefAccName { get; set; }
    /// <summary>
    /// No initializer, so it is null on a new instance, and calling Add before assigning a list
    /// throws NullReferenceException.
    /// </summary>
    public List<MTRetToSupSpecificationRow> MTList { get; set; }
    /// <summary>
    /// Created empty for each instance, unlike MTList.
    /// </summary>
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = new();


    #region Inner class MTRetToSupSpecificationRow
    /// <summary>
    /// One returned item row; unlike the customer return row, its numbers are non-nullable and
    /// start at zero, and its strings start null.
    /// </summary>
    public class MTRetToSupSpecificationRow
    {
        public string Storage { get; set; }
        public string MTCode { get; set; }
        public int MTID { get; set; }
        public string UnitCode { get; set; }
        public string UnitBrief { get; set; }
        public decimal Quantity { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPrice { get; set; }
        public decimal Price { get; set; }
        public decimal Summa { get; set; }
        public decimal SalePrice { get; set; }
        public decimal SaleSumma { get; set; }
        public string VATCodeForConvert { get; set; }
        public bool VAT { get; set; }
        /// <summary>
        /// RowNum is a short, so it holds at most 32767; RowID is a separate int.
        /// </summary>
        public short RowNum { get; set; }
        public int RowID { get; set; }
        public bool IsPartySelected { get; set; }
        public string MTName { get; set; }
        public string FullName { get; set; }
    }
    #endregion
}
