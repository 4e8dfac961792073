/*
 * Declares the SalesAnalysis report provider: a DataProvider over a wide per-line sales row and a
 * filter Param, with the TradeClient passed to the base constructor. Alongside its plain values,
 * each row can carry three cache rows (material, partner, producer). ReferenceValue picks one of
 * them by the prefix of the requested source name and hands the whole name to that cache row. The
 * row also exposes its document type and ISN, and matches a key against that ISN.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class SalesAnalysisDataProvider : DataProvider<SalesAnalysisDataProvider.DataRow, SalesAnalysisDataProvider.Param>
    {
        public override string Name { get => "SalesAnalysis"; }

        public SalesAnalysisDataProvider(TradeClient client) : base(client) { }

        /// <summary>
        /// One row per sold line. Monetary figures come in plain, WithVAT, VAT-only and currency
        /// (Cur/Curr) variants, plus Initial figures. A row implements IMatchedUpdateKey and
        /// IRowWithISN, and it overrides ReferenceValue from ExtendableRow.
        /// </summary>
        public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
        {
            public DateOnly? DocDate { get; set; }
            /// <summary>
            /// Identifies the document the line belongs to; GetDocISN returns it and Matched
            /// compares against it, so every line of one document shares this key.
            /// </summary>
            public Guid DocISN { get; set; }
            public string DocNum { get; set; }
            public short DocType { get; set; }
            public string DocTypeCaption { get; set; }
            public string DocCurrCode { get; set; }
            public string Contract { get; set; }
            /// <summary>
            /// Distinguishes lines within a document but takes no part in Matched.
            /// </summary>
            public int RowId { get; set; }
            public string DocVATType { get; set; }
            public string DocVATTypeCaption { get; set; }
            public string ECRCheckNum { get; set; }
            public string OpName { get; set; }
            public string ItemTypeCode { get; set; }
            public string ItemType { get; set; }
            public int GoodID { get; set; }
            public string GoodCode { get; set; }
            public string GoodCaption { get; set; }
            public string GoodFullCaption { get; set; }
            public string GoodDescription { get; set; }
            public string UnitCode { get; set; }
            public string UnitBrief { get; set; }
            public string Storage { get; set; }
            public string StorageCaption { get; set; }
            public string CashDesk { get; set; }
            public string CashDeskCaption { get; set; }
            public int PartnerId { get; set; }
            public string PartnerCode { get; set; }
            public string PartnerCaption { get; set; }
            public decimal Quantity { get; set; }
            public decimal Summ { get; set; }
            public decimal CostPrice { get; set; }
            public decimal SalePrice { get; set; }
            public decimal SaleSumm { get; set; }
            public decimal Profit { get; set; }
            public decimal ProfitPercentBySale { get; set; }
            public decimal ProfitPercentByCost { get; set; }
            public decimal DiscountSum { get; set; }
            public decimal DiscountPercent { get; set; }
            public decimal SummWithVAT { get; set; }
            public decimal CostPriceWithVAT { get; set; }
            public decimal SalePriceWithVAT { get; set; }
            public decimal SaleSummWithVAT { get; set; }
            public decimal ProfitWithVAT { get; set; }
            public decimal ProfitPercentBySaleWithVAT { get; set; }
            public decimal ProfitPercentByCostWithVAT { get; set; }
            public decimal DiscountSummWithVAT { get; set; }
            public decimal DiscountPercentWithVAT { get; set; }
            public decimal CostVATSumm { get; set; }
            public decimal CostVATPrice { get; set; }
            public decimal SaleVATSumm { get; set; }
            public decimal DiscountVATSumm { get; set; }
            public decimal CurSumm { get; set; }
            public decimal CurrCostPrice { get; set; }
            public decimal SaleCurPrice { get; set; }
            public decimal SaleCurSumm { get; set; }
            public decimal CurProfit { get; set; }
            public decimal CurProfitPercentBySale { get; set; }
            public decimal CurProfitPercentByCost { get; set; }
            public decimal DiscountCurSum { get; set; }
            public decimal DiscountCurPercent { get; set; }
            public decimal InitialPrice { get; set; }
            public decimal InitialPriceVAT { get; set; }
            public decimal InitialPriceCurr { get; set; }
            public decimal InitialSumm { get; set; }
            public decimal InitialSummVAT { get; set; }
            public decimal InitialSummCurr { get; set; }
            public decimal UsedBonus { get; set; }
            public decimal AccumulatedBonus { get; set; }
            public string Group { get; set; }
            public string SalesConsultantCode { get; set; }
            public string SalesConsultantCaption { get; set; }
            public string Comment { get; set; }
            public DateOnly? IncomeDate { get; set; }
            public string PartyPartCaption { get; set; }
            public string PartyPartTaxCode { get; set; }
            public string PartyContractCaption { get; set; }
            public string PartyDocNum { get; set; }
            public string PartyDocType { get; set; }
            public DateOnly? PartyDocUsableDate { get; set; }
            public string PartyDocCountry { get; set; }
            public string PartyDocProducer { get; set; }
            public string PartyDocPropertyType1 { get; set; }
            public string PartyDocPropertyValue1 { get; set; }
            public string PartyDocPropertyType2 { get; set; }
            public string PartyDocPropertyValue2 { get; set; }
            /// <summary>
            /// Defaults to -1, while the other party ids and Guid fields default to zero and
            /// Guid.Empty.
            /// </summary>
            public int PartyPartID { get; set; } = -1;
            public Guid PartyBase { get; set; }
            public int PartyRow { get; set; }
            public decimal EnvFeeSumma { get; set; }
            /// <summary>
            /// The only string here that starts as "" instead of null.
            /// </summary>
            public string ShiftNumber { get; set; } = "";
            public string RowDescription { get; set; }
            public DateOnly? BaseDocDate { get; set; }
            public string TaxExportCaption { get; set; }
            public string BaseDocNum { get; set; }
            public string BuyerBussAddress { get; set; }
            /// <summary>
            /// These three cache rows are the sources ReferenceValue reads. Any of them can be left
            /// null, and lookups with that prefix then return null.
            /// </summary>
            public MaterialCacheRow MaterialCacheRow { get; set; }
            public PartnerCacheRow PartnerCacheRow { get; set; }
            public ProducerCacheRow ProducerCacheRow { get; set; }

            /// <summary>
            /// Routes by a case-sensitive prefix of source, testing "Material", then "Partner",
            /// then "Producer". The full source string is passed on unchanged: "PartnerPhone"
            /// becomes PartnerCacheRow.GetReferenceValue("PartnerPhone"). A source with none of
            /// these prefixes, or a matching prefix whose cache row is null, falls through to the
            /// final null. Source must be non-null, because StartsWith is called on it.
            /// </summary>
            public override object ReferenceValue(string name, string source)
            {
                if (source.StartsWith("Material"))
                {
                    if (MaterialCacheRow != null)
                    {
                        return MaterialCacheRow.GetReferenceValue(source);
                    }
                }
                else if (source.StartsWith("Partner"))
                {
                    if (PartnerCacheRow != null)
                    {
                        return PartnerCacheRow.GetReferenceValue(source);
                    }
                }
                else if (source.StartsWith("Producer"))
                {
                    if (ProducerCacheRow != null)
                    {
                        return ProducerCacheRow.GetReferenceValue(source);
                    }
                }
                return null;
            }
            /// <summary>
            /// Return the stored values as they are, with no lookup or conversion.
            /// </summary>
            public short GetDocType() => DocType;
            public Guid GetDocISN() => DocISN;
            /// <summary>
            /// Unboxes Key to Guid, so Key must be a boxed Guid: null or any other type makes the
            /// cast throw. Because only DocISN is compared, every row of the same document matches
            /// one key.
            /// </summary>
            public bool Matched(object Key) => (Guid)Key == DocISN;
        }

        /// <summary>
        /// Filter settings for the report. The dates are nullable and may be left unset. DocISN
        /// defaults to Guid.Empty when not assigned. The Show flags and GroupBy are plain values
        /// with no logic attached here.
        /// </summary>
        public class Param
        {
            public DateOnly? StartDate { get; set; }
            public DateOnly? EndDate { get; set; }
            public string Storage { get; set; }
            public string GoodGroup { get; set; }
            public string GoodCode { get; set; }
            public string PartnerType { get; set; }
            public string PartnerCode { get; set; }
            public string ItemType { get; set; }
            public bool ShowAltUnit { get; set; }
            public bool ShowNccSumm { get; set; }
            public bool ShowCurrSumm { get; set; }
            public bool ShowNCCVATSumm { get; set; }
            public bool ShowParties { get; set; }
            public bool ShowPrices { get; set; }
            public bool ShowDiscount { get; set; }
            public bool ShowBonusPoints { get; set; }
            public bool ShowVATSumms { get; set; }
            public string GroupBy { get; set; }
            public Guid DocISN { get; set; }
        }
    }
}
