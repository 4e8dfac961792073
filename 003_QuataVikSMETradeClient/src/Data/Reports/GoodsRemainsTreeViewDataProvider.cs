/*
 * Describes the goods-remains report that is shown as a tree. DataProvider is given DataRow and
 * Param as its type arguments and receives the TradeClient through the base constructor. Param
 * carries the required remains date, the filters and the display switches. Each DataRow is one
 * result line holding quantities, cost sums, stock levels and party details, plus Parent,
 * KeyFieldForTree and Leaf, which place the row in the tree. Each row also holds a material cache
 * row and a producer cache row, and ReferenceValue reads from them when asked for a value by
 * source.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsRemainsTreeViewDataProvider(TradeClient client)
    : DataProvider<GoodsRemainsTreeViewDataProvider.DataRow, GoodsRemainsTreeViewDataProvider.Param>(client)
{
    public override string Name => "GoodsRemainsTreeView";

    public class DataRow : ExtendableRow
    {
        public int MTID { get; set; }
        public string MTCode { get; set; }
        public string Caption { get; set; }
        public string FullCaption { get; set; }
        public string UnitCode { get; set; }
        public string UnitBrief { get; set; }
        public string Storage { get; set; }
        public string StorageCaption { get; set; }
        public string Group { get; set; }
        public string GroupCaption { get; set; }
        public string GroupCodeCaption { get; set; }
        public string Description { get; set; }
        public decimal Quantity { get; set; }
        public decimal QuantityInTransit { get; set; }
        /// <summary>
        /// Unit costs are nullable while their sums are not, so a row can carry a total with no
        /// unit cost; CostWithVAT and CurrCost follow the same pattern.
        /// </summary>
        public decimal? Cost { get; set; }
        public decimal CostSumm { get; set; }
        public decimal? CostWithVAT { get; set; }
        public decimal CostSummWithVAT { get; set; }
        public decimal? CurrCost { get; set; }
        public decimal CurrCostSumm { get; set; }
        public string MTExpMethod { get; set; }
        public decimal MinQty { get; set; }
        public decimal DiffQty { get; set; }
        public decimal MaxQty { get; set; }
        public decimal OrderQty { get; set; }
        public string OrderComment { get; set; }
        public DateOnly IncomeDate { get; set; }
        /// <summary>
        /// Starts at -1 rather than 0 until it is assigned.
        /// </summary>
        public int PartyPartID { get; set; } = -1;
        public string PartyPartCaption { get; set; }
        public string PartyPartTaxCode { get; set; }
        public string PartyContractCaption { get; set; }
        public string PartyDocNum { get; set; }
        public string PartyDocType { get; set; }
        public DateOnly? PartyDocUsableDate { get; set; }
        public string PartyDocCountry { get; set; }
        public string PartyDocProducer { get; set; }
        public string PartyDocPropertyType1 { get; set; }
        public string PartyDocPropertyValue1Code { get; set; }
        public string PartyDocPropertyValue1 { get; set; }
        public string PartyDocPropertyType2 { get; set; }
        public string PartyDocPropertyValue2Code { get; set; }
        public string PartyDocPropertyValue2 { get; set; }
        public string PartyContractCode { get; set; }
        public string PartyDocProducerCode { get; set; }
        public string PartyDocCountryCode { get; set; }
        public string PartyProperty1TypeCode { get; set; }
        public string PartyProperty2TypeCode { get; set; }
        /// <summary>
        /// The image bytes and the ImageExists flag are separate properties; nothing in this class
        /// sets one from the other.
        /// </summary>
        public byte[] Image { get; set; }
        public Guid PartyBase { get; set; }
        public int PartyRow { get; set; }

        public bool ImageExists { get; set; }
        /// <summary>
        /// Joins the id and the trimmed unit code, e.g. MTID 42 with UnitCode "pcs " gives
        /// "42,pcs". UnitCode must be set, or Trim throws.
        /// </summary>
        public string ImgStr => MTID.ToString() + "," + UnitCode.Trim();

        public string Parent { get; set; }
        public string KeyFieldForTree { get; set; }

        /// <summary>
        /// A row counts as a leaf unless this is set to false.
        /// </summary>
        public bool Leaf { get; set; } = true;

        public MaterialCacheRow MaterialCacheRow { get; set; }
        public ProducerCacheRow ProducerCacheRow { get; set; }

        /// <summary>
        /// Picks the cache row by the prefix of source, checking "Material" before "Producer", and
        /// hands the full source string on; name is not used. It returns null when the prefix
        /// matches neither or the matching cache row is unset. Source must not be null. StartsWith
        /// here uses the current culture's comparison.
        /// </summary>
        public override object ReferenceValue(string name, string source)
        {
            if (source.StartsWith("Material"))
            {
                return MaterialCacheRow?.GetReferenceValue(source);
            }
            if (source.StartsWith("Producer"))
            {
                return ProducerCacheRow?.GetReferenceValue(source);
            }
            return null;
        }
    }
    public class Param
    {
        [Required]
        public DateOnly RemDate { get; set; }
        public string Storage { get; set; }
        public string MTGroup { get; set; }
        public string MTCode { get; set; }
        public string PriceListTypes { get; set; }
        public bool ShowByAditionalQntUnits { get; set; }
        public bool ShowSumms { get; set; }
        public bool ShowSummsWithVAT { get; set; }
        public bool ShowCurrSumms { get; set; }
        public bool ShowByDifferentParties { get; set; }
        public bool DetailByStorage { get; set; }
        public string MinQtys { get; set; }
        public string SubTotalType { get; set; }
    }
}
