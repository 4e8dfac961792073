/*
 * Plain data classes that hold the values a print template reads, for cash-register receipts,
 * storages, cash desks, reconciliation statements, stock taking, revaluation, returns, expense and
 * move documents, and product labels. The classes have only auto-properties and no logic, so
 * nothing here computes, checks or links values; whoever fills them must set every related field.
 * Each property is tagged with PrintDataMember, either with a name that can differ from the
 * property name (Summ is tagged "Summa", Caption is tagged "Name") or with no argument. Row types
 * build on one another by inheritance: the short move row extends the short expense row, which
 * extends the short base row. Nested objects such as StorageRow, PriceTypeRow and UnitPriceRow
 * hang off parent rows as single tagged properties.
 */
using System.ComponentModel;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.UI.Printing
{
    #region ECR

    /// <summary>
    /// One department section of a cash-register receipt. T is the element type of ItemList, so one
    /// shape serves any row class. Summ is tagged "Summa", RowCount is tagged "CountOfRows" and
    /// AllInOne is tagged "SectionShort".
    /// </summary>
    public class ECRDepartmentInfo<T> 
    {
        [PrintDataMember("Code")]
        public string Code { get; set; }

        [PrintDataMember("Name")]
        public string Name { get; set; }

        [PrintDataMember("Type")]
        public CodeCaption Type { get; set; }

        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }

        [PrintDataMember("SummaVAT")]
        public decimal SummaVAT { get; set; }

        /// <summary>
        /// Nothing in this class creates the list, so it stays null until a caller assigns one.
        /// </summary>
        [PrintDataMember("ItemList")]
        public BindingList<T> ItemList { get; set; }

        /// <summary>
        /// Set on its own and never counted from ItemList, so a caller that adds or removes items
        /// must update it too, or the printed count will be wrong.
        /// </summary>
        [PrintDataMember("CountOfRows")]
        public int RowCount { get; set; }

        [PrintDataMember("SectionShort")]
        public string AllInOne { get; set; }
    }

    /// <summary>
    /// Adds two department blocks to the receipt response data, one for goods with VAT and one for
    /// goods without. Both blocks share one T, so their item lists hold the same row type.
    /// </summary>
    public class ECRCheckInfo<T> : ECRReceiptResponseInfo
    {
        [PrintDataMember("ECRDepWithVAT")]
        public ECRDepartmentInfo<T> ECRDepWithVAT { get; set; }

        [PrintDataMember("ECRDepWithOutVAT")]
        public ECRDepartmentInfo<T> ECRDepWithOutVAT { get; set; }
    }

    #endregion

    #region Storage

    /// <summary>
    /// Storage details. Caption prints under "Name" and Response under "Stockkeeper". The
    /// return-to-supplier row and InvoiceForPay use it as a nested object.
    /// </summary>
    public class StorageRow
    {
        [PrintDataMember("Code")]
        public string Code { get; set; }
        [PrintDataMember("Name")]
        public string Caption { get; set; }
        [PrintDataMember("Stockkeeper")]
        public string Response { get; set; }
        [PrintDataMember("Address")]
        public string Address { get; set; }
    }

    #endregion

    #region Cash

    /// <summary>
    /// Cash desk with only a code and a name. Caption prints under "Name".
    /// </summary>
    public class CashRow
    {
        [PrintDataMember("Code")]
        public string Code { get; set; }
        [PrintDataMember("Name")]
        public string Caption { get; set; }
    }

    #endregion

    #region ReconciliationCalc

    /// <summary>
    /// One line of a reconciliation statement. DBSumm prints under "DebtIncrease" and CRSumm under
    /// "DebtDecrease". Both are stored as given, and no running balance is kept here.
    /// </summary>
    public class ReconciliationCalcGridRow
    {
        [PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [PrintDataMember("DateWord")]
        public DateOnly Date { get; set; }
        [PrintDataMember("BaseDoc")]
        public string DocDescr { get; set; }
        [PrintDataMember("Comment")]
        public string TransComment { get; set; }
        [PrintDataMember("DebtIncrease")]
        public decimal DBSumm { get; set; }
        [PrintDataMember("DebtDecrease")]
        public decimal CRSumm { get; set; }
    }

    #endregion

    #region MTStockTaking

    /// <summary>
    /// Stock-taking line. It takes its code and caption from CodeCaption and places actual quantity
    /// and sum beside accounting quantity and sum. No difference is computed here, so a template
    /// must derive it, or a caller must supply it.
    /// </summary>
    public class MTStockTakingMTListGridRow : CodeCaption
    {
        [PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        [PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        [PrintDataMember("ActualQTY")]
        public decimal ActualQty { get; set; }
        [PrintDataMember("ActualSumm")]
        public decimal ActualSumm { get; set; }
        [PrintDataMember("AccQTY")]
        public decimal AccQty { get; set; }
        [PrintDataMember("AccSumm")]
        public decimal AccSumm { get; set; }
        [PrintDataMember("MTTAccSalePrice")]
        public decimal SalePrice { get; set; }
    }

    #endregion

    #region MTColS

    /// <summary>
    /// Write-off/surplus line with separate deficit and surplus quantity and sum columns. The code
    /// here sets none of them from another.
    /// </summary>
    public class MTColStListGridRow
    {
        [PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [PrintDataMember("Name")]
        public string Name { get; set; }
        [PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        [PrintDataMember("Code")]
        public string Code { get; set; }
        [PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        [PrintDataMember("DeficitQty")]
        public decimal DeficitQTY { get; set; }
        [PrintDataMember("DeficitSumm")]
        public decimal DeficitSumm { get; set; }
        [PrintDataMember("SurplusQty")]
        public decimal SurplusQTY { get; set; }
        [PrintDataMember("SurplusSumm")]
        public decimal SurplusSumm { get; set; }
    }

    #endregion

    #region MTRevaluation

    /// <summary>
    /// Revaluation line built on MTGridRow. NewCost prints under "NewPrice". The VAT and currency
    /// cost pairs below carry the attribute with no name argument.
    /// </summary>
    public class MTRevaluationGridRow : MTGridRow
    {
        [PrintDataMember("Storage")]
        public string Storage { get; set; }
        [PrintDataMember("OldCost")]
        public decimal OldCost { get; set; }
        [PrintDataMember("NewPrice")]
        public decimal NewCost { get; set; }
        /// <summary>
        /// The attribute carries no name argument here, unlike OldCost and NewCost above.
        /// </summary>
        [PrintDataMember]
        public decimal OldCostVAT { get; set; }
        [PrintDataMember]
        public decimal NewCostVAT { get; set; }
        [PrintDataMember]
        public decimal OldCurCost { get; set; }
        [PrintDataMember]
        public decimal NewCurCost { get; set; }
    }

    /// <summary>
    /// Return-to-supplier line. It adds discount and sale-price columns to the invoice row.
    /// DiscountPrice prints under "DiscountedPrice" and SalePrice under "MTTAccSalePrice".
    /// </summary>
    public class MTReturnToSupplierGridRow : InvoiceGridRow
    {
        [PrintDataMember("DiscountPercent")]
        public decimal DiscountPercent { get; set; }
        [PrintDataMember("DiscountedPrice")]
        public decimal DiscountPrice { get; set; }
        [PrintDataMember("MTTAccSalePrice")]
        public decimal SalePrice { get; set; }
        [PrintDataMember("SaleSum")]
        public decimal SaleSum { get; set; }
        /// <summary>
        /// Party and Storage are nested objects, so a template reaches their fields through these
        /// properties. Either stays null unless it is set.
        /// </summary>
        [PrintDataMember("Party")]
        public PartyInfo Party { get; set; }
        [PrintDataMember("Storage")]
        public StorageRow Storage { get; set; }
    }

    /// <summary>
    /// Purchase-order line that carries raw image bytes under "Image".
    /// </summary>
    public class MTPurchaseOrderGridRow : MTGridRow
    {
        [PrintDataMember("Image")]
        public byte[] Image { get; set; }
    }

    /// <summary>
    /// Extends the revaluation line with old, difference and new sums and prices, each in plain,
    /// VAT and currency forms. Every value is set on its own, so a relation such as old plus
    /// difference equals new holds only if the caller keeps it.
    /// </summary>
    public class MTRevaluationExtGridRow : MTRevaluationGridRow
    {
        [PrintDataMember]
        public decimal OldSum { get; set; }
        [PrintDataMember]
        public decimal DiffSum { get; set; }
        [PrintDataMember]
        public decimal DiffPrice { get; set; }
        [PrintDataMember]
        public decimal NewSum { get; set; }
        [PrintDataMember]
        public decimal OldSumVAT { get; set; }
        [PrintDataMember]
        public decimal DiffSumVAT { get; set; }
        [PrintDataMember]
        public decimal DiffPriceVAT { get; set; }
        [PrintDataMember]
        public decimal NewSumVAT { get; set; }
        [PrintDataMember]
        public decimal OldCurSum { get; set; }
        [PrintDataMember]
        public decimal DiffCurSum { get; set; }
        [PrintDataMember]
        public decimal DiffCurPrice { get; set; }
        [PrintDataMember]
        public decimal NewCurSum { get; set; }
    }

    /// <summary>
    /// Retail revaluation line. It is based on CodeCaption rather than MTGridRow, so it declares
    /// its own row number, name, unit and quantity.
    /// </summary>
    public class MTRevaluationRetailGridRow :  CodeCaption
    {
        [PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        /// <summary>
        /// Quantity is tagged with DecimalPrecisionType.Quantity, unlike the cost columns beside
        /// it.
        /// </summary>
        [PrintDataMember("Quantity", DecimalPrecisionType.Quantity)]
        public decimal Quantity { get; set; }
        [PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        [PrintDataMember("OldCost")]
        public decimal OldCost { get; set; }
        [PrintDataMember("NewPrice")]
        public decimal NewCost { get; set; }
    }

    #endregion

    #region MTExpense

    /// <summary>
    /// Expense line on top of MTGridRow. It adds unit code, price, sum ("Summa") and bar code.
    /// </summary>
    public class MTExpenseGridRow : MTGridRow
    {
        [PrintDataMember("UnitCode")]
        public string UnitCode { get; set; }
        [PrintDataMember("Price")]
        public decimal Price { get; set; }
        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }
        [PrintDataMember("BarCode")]
        public string BarCode { get; set; }
    }

    #endregion

    #region MTMove

    /// <summary>
    /// Move line. It inherits every expense column and adds a row number, a VAT flag tagged
    /// "OptionsVAT", a description, a CPA code and an actual quantity tagged "ActualQTY".
    /// </summary>
    public class  MTMoveGridRow : MTExpenseGridRow
    {
        [PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [PrintDataMember("OptionsVAT")]
        public bool VAT { get; set; }
            
        [PrintDataMember("Description")]
        public string RowDescription { get; set; }
        [PrintDataMember("CPAClassification")]
        public string CPACode { get; set; }
        [PrintDataMember("ActualQTY")]
        public decimal ActualQuantity { get; set; }
    }

    /// <summary>
    /// Move line that also carries the material and row IDs. It declares its own Unit, tagged
    /// "Unit".
    /// </summary>
    public class InnerMTMoveGridRow : MTMoveGridRow
    {
        [PrintDataMember]
        public int MTID { get; set; }
        [PrintDataMember]
        public int RowID { get; set; }

        [PrintDataMember("Unit")]
        public string Unit { get; set; }
    }

    #endregion   
    
    #region MTGridsShort
    
    /// <summary>
    /// Base of the short row chain, which omits parties. It adds full name, unit, quantity and
    /// description to CodeCaption.
    /// </summary>
    public class MTGridWithoutPartiesRow : CodeCaption
    {
        [PrintDataMember("FullCaption")]
        public string FullName { get; set; }
        [PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        [PrintDataMember("Quantity", DecimalPrecisionType.Quantity)]
        public decimal Quantity { get; set; }

        [PrintDataMember("Description")]
        public string RowDescription { get; set; }
    }
    
    #endregion
    
    #region MTExpenseShort
    
    /// <summary>
    /// Short expense line. It adds purchase price and sum, bar code, sale price and sale sum to the
    /// short base row.
    /// </summary>
    public class MTExpenseWithoutPartiesGridRow : MTGridWithoutPartiesRow
    {
        [PrintDataMember("Price")]
        public decimal Price { get; set; }
        [PrintDataMember("Summa")]
        public decimal Summ { get; set; }
        [PrintDataMember("BarCode")]
        public string BarCode { get; set; }
        [PrintDataMember("MTTAccSalePrice")]
        public decimal SalePrice { get; set; }
        [PrintDataMember("SaleSum")]
        public decimal SaleSum { get; set; }
    }

    #endregion

    #region MTMoveShort

    /// <summary>
    /// Short move line. It adds a row number, a VAT flag and a CPA code to the short expense row.
    /// </summary>
    public class  MTMoveWithoutPartiesGridRow : MTExpenseWithoutPartiesGridRow
    {
        [PrintDataMember("RowN")]
        public int RowNumber { get; set; }
        [PrintDataMember("OptionsVAT")]
        public bool VAT { get; set; }

        [PrintDataMember("CPAClassification")]
        public string CPACode { get; set; }
    }

    #endregion

    #region GoodLabel

    /// <summary>
    /// Goods label entry. It pairs a cached material row with the bar code, quantity and the two
    /// attribute values to print on the label.
    /// </summary>
    public class GoodLabelRow
    {
        [PrintDataMember]
        public MaterialCacheRow MaterialeRow { get; set; }

        #region Primary

        [PrintDataMember("BarCode")]
        public string BarCode { get; set; }
        [PrintDataMember]
        public string BarTitle { get; set; }
        [PrintDataMember]
        public string AltUnitBarCode { get; set; }
        [PrintDataMember("Quantity", DecimalPrecisionType.Quantity)]
        public decimal Quantity { get; set; }
        [PrintDataMember("AttributeValue1")]
        public CodeCaption Property1Value { get; set; }
        [PrintDataMember("AttributeValue2")]
        public CodeCaption Property2Value { get; set; }

        #endregion
    }
    
    #region PrintLabelWindow

    /// <summary>
    /// Row of the label-printing grid. Include marks whether a row is chosen. Unit has no tag name,
    /// while UnitBrief is tagged "Unit". The FromDoc pair holds the unit as it stands in the source
    /// document.
    /// </summary>
    public class PrintLabelWindowGridRow
    {
        [PrintDataMember]
        public bool Include { get; set; }
        [PrintDataMember]
        public int MTID { get; set; }
        [PrintDataMember]
        public int RowID { get; set; }
        [PrintDataMember]
        public string MTCode { get; set; }
        [PrintDataMember]
        public string MTName { get; set; }
        [PrintDataMember]
        public string Unit { get; set; }
        [PrintDataMember("Unit")]
        public string UnitBrief { get; set; }
        [PrintDataMember]
        public string UnitFromDoc { get; set; }
        [PrintDataMember]
        public string UnitBriefFromDoc { get; set; }
        [PrintDataMember("Price")]
        public decimal Price { get; set; }
        [PrintDataMember("Quantity", DecimalPrecisionType.Quantity)]
        public decimal Quantity { get; set; }
        /// <summary>
        /// Nullable, so a row can have no use-by date. LabelRow stores UseLife as a string instead.
        /// </summary>
        [PrintDataMember("UseLife")]
        public DateOnly? UseLife { get; set; }
        [PrintDataMember("Country")]
        public string Country { get; set; }
        [PrintDataMember("Producer")]
        public string Producer { get; set; }
        /// <summary>
        /// The attribute values here are plain strings with separate captions, while LabelRow holds
        /// them as CodeCaption objects.
        /// </summary>
        [PrintDataMember("AttributeValue1")]
        public string Property1 { get; set; }
        [PrintDataMember]
        public string Property1Caption { get; set; }
        [PrintDataMember("AttributeValue2")]
        public string Property2 { get; set; }
        [PrintDataMember]
        public string Property2Caption { get; set; }
    }

    #endregion

    #region Label

    /// <summary>
    /// Full data for one printed label. The Label model holds these rows in its MTList. Most
    /// descriptive fields are CodeCaption objects, so a template can print either the code or the
    /// caption.
    /// </summary>
    public class LabelRow
    {
        #region Primary
        
        [PrintDataMember("Code")]
        public string Code { get; set; }
        [PrintDataMember("BarCode")]
        public string BarCode { get; set; }
        
        // Наименование
        
        [PrintDataMember("Name")]
        public string Caption { get; set; }
        [PrintDataMember("FullCaption")]
        public string FullCaption { get; set; }
        [PrintDataMember("Group")]
        public CodeCaption Group { get; set; }
        [PrintDataMember("Specification")]
        public string Description { get; set; }
        [PrintDataMember("Country")]
        public CodeCaption Country { get; set; }
        [PrintDataMember("Producer")]
        public CodeCaption Producer { get; set; }
        [PrintDataMember("AttributeValue1")]
        public CodeCaption Property1 { get; set; }
        [PrintDataMember("AttributeValue2")]
        public CodeCaption Property2 { get; set; }
        [PrintDataMember("AttributeType1")]
        public CodeCaption PropertyType1 { get; set; }
        [PrintDataMember("AttributeType2")]
        public CodeCaption PropertyType2 { get; set; }
        
        // доп-ные описания
        [PrintDataMember("AdditionalDescription1")]
        public string AdditionalDescr1 { get; set; }
        [PrintDataMember("AdditionalDescription2")]
        public string AdditionalDescr2 { get; set; }
        [PrintDataMember("UseLife")]
        public string UseLife { get; set; }
        [PrintDataMember("Price")]
        public decimal Price { get; set; }
        [PrintDataMember("DiscountedPrice")]
        public decimal DiscountPrice { get; set; }
        [PrintDataMember("AvgPrice")]
        public decimal AvgPrice { get; set; }
        /// <summary>
        /// Discount prints under "DiscountPercentSymbol", Bonus under "BonusPercent" and Point
        /// under "BonusPoint".
        /// </summary>
        [PrintDataMember("DiscountPercentSymbol")]
        public decimal Discount { get; set; }
        [PrintDataMember("BonusPercent")]
        public decimal Bonus { get; set; }
        [PrintDataMember("BonusPoint")]
        public decimal Point { get; set; }


        // Цена разбита на 3  типа текущая округленная цена, отпускная, средняя
        [PrintDataMember("PriceType")]
        public PriceTypeRow PriceType { get; set; }
        /// <summary>
        /// One PriceTypeRow per printed price (current, discounted, average), so each price can
        /// carry its own currency.
        /// </summary>
        [PrintDataMember("DicountPriceType")]
        public PriceTypeRow DiscountPriceType { get; set; }
        [PrintDataMember("AvgPriceType")]
        public PriceTypeRow AvgPriceType { get; set; }


        // единица измерения
        [PrintDataMember("QntUnit")]
        public QntUnitRow QntUnit { get; set; }

        /// <summary> 
        /// изменение, дата, время
        /// </summary>
        [PrintDataMember("DateWord")]
        public string Date { get; set; }
        [PrintDataMember("Time")]
        public string Time { get; set; }
        [PrintDataMember("Company")]
        public CompanyRequisites Company { get; set; }
        /// <summary>
        /// Nullable, so goods without a scale PLU code print no value rather than zero.
        /// </summary>
        [PrintDataMember("PLUCodeInElScale")]
        public int? PLUCode { get; set; }
        [PrintDataMember("ExternalCode")]
        public string ExternalCode { get; set; }
        /// <summary>
        /// Nested unit-price block tagged "LabelUnit". It carries both a numeric price and
        /// preformatted strings.
        /// </summary>
        [PrintDataMember("LabelUnit")]
        public UnitPriceRow UnitPriceRow { get; set; }
        #endregion

        #region MainSupplier
        
        /// <summary>
        /// Main supplier as a CodeCaption, tagged "MainSupplier".
        /// </summary>
        [PrintDataMember("MainSupplier")]
        public CodeCaption MainSupplierRow { get; set; }
        
        #endregion
    }

    /// <summary> 
    /// Строка с описанием печатаемой цены(можно взять из материала по полям цена ОТПУСКНАЯ, цена с округлением(ЦК), средняя цена(ОТПУСКНАЯ))
    /// </summary>
    public class PriceTypeRow : CodeCaption
    {
        /// <summary> 
        /// котируемая валюта у этой цены
        /// </summary>
        [PrintDataMember("Curr")]
        public string Curr { get; set; }
    }

    /// <summary>
    /// Unit of measure. It adds a short form, tagged "Brief", to the code and caption.
    /// </summary>
    public class QntUnitRow : CodeCaption
    {
        [PrintDataMember("Brief")]
        public string Brief { get; set; }
    }

    /// <summary>
    /// Price per unit for a label. PriceWithBrief and PriceWithBriefWithoutRounding are strings set
    /// separately from Price, so they do not follow changes to it.
    /// </summary>
    public class UnitPriceRow
    {
        [PrintDataMember("UnitPrice")]
        public decimal Price { get; set; }
        [PrintDataMember("Name")]
        public string Name { get; set; }
        [PrintDataMember("Code")]
        public string Code { get; set; }
        [PrintDataMember("Brief")]
        public string Brief { get; set; }
        [PrintDataMember("UnitPriceWithBrief")]
        public string PriceWithBrief { get; set; }
        [PrintDataMember("UnitPriceWithBriefWithoutRounding")]
        public string PriceWithBriefWithoutRounding { get; set; }

    }
    #endregion

    #endregion
}
