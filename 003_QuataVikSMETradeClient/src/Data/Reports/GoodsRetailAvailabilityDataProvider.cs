/*
 * Declares the retail availability report. DataProvider is given DataRow and Param as type
 * arguments and receives the TradeClient. Each DataRow carries a good's code, unit, quantity,
 * price and sum, its storage, an optional image, and material and producer cache rows that
 * ReferenceValue reads from. Param has no Required marks: a remains date, a good code, storage and
 * group filters, and switches for alternative units and storage detail.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsRetailAvailabilityDataProvider(TradeClient client)
    : DataProvider<GoodsRetailAvailabilityDataProvider.DataRow, GoodsRetailAvailabilityDataProvider.Param>(client)
{
    public override string Name => "GoodsRetailAvailability";

    public class DataRow: ExtendableRow
    {
        public int GoodID { get; set; }
        public string GoodCode { get; set; }
        public string Caption { get; set; }
        public string Unit { get; set; }
        public string UnitBrief { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Sum { get; set; }
        public string Storage { get; set; }
        public string StorageCaption { get; set; }
        public string GroupCodeCaption { get; set; }
        public byte[] Image { get; set; }

        public bool ImageExists { get; set; }
        /// <summary>
        /// Builds the same key shape as the tree report: GoodID 7 with Unit "kg " gives "7,kg".
        /// Unit must not be null, or Trim throws.
        /// </summary>
        public string ImgStr => GoodID.ToString() + "," + Unit.Trim();

        public MaterialCacheRow MaterialCacheRow { get; set; }
        public ProducerCacheRow ProducerCacheRow { get; set; }

        /// <summary>
        /// Routes by the prefix of source to the material or producer cache row and passes source
        /// on. It returns null when neither prefix matches or that cache row is unset.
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
        public string GoodCode { get; set; }
        public DateOnly RemDate { get; set; }
        public string Storage { get; set; }
        public string GoodGroup { get; set; }
        public bool ShowAltUnit { get; set; }
        public bool DetailByStorage { get; set; }
    }
}
