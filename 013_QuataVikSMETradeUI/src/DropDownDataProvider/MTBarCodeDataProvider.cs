/*
 * Turns the cached material catalogue into flat barcode rows for a drop-down. GetSchema describes
 * the visible columns, and each Source matches a DataRow property name. Execute optionally
 * refreshes the material cache and starts from one material (when Param.MTCode is set) or from the
 * whole list. It narrows that set with the Param filters, then emits one row per barcode. A
 * material with no barcodes gets one row per quantity unit, but only when
 * ShowAlsoMTQntUnitsEmptyBarCodes is set. Rows are then sorted so that barcode rows come first.
 * Materials, material groups and quantity units are all read through
 * TradeSettings.TradeCacheService.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class MTBarCodeDataProvider : DataProvider<MTBarCodeDataProvider.DataRow, MTBarCodeDataProvider.Param>
    {
        public override string Name => "MTBarCode";

        public MTBarCodeDataProvider() : base(null)
        {
        }

        /// <summary>
        /// Describes eight columns. MTShowInPriceList and IsWeight are typed Boolean and the rest
        /// keep the Column default type. MTID, QntUnitCaption, ImgStr and TS are filled on rows but
        /// have no column here.
        /// </summary>
        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.MTBarCode
            };
            List<Column> columns =
            [
                new Column
                {
                    Name = "MTCode",
                    Caption = Resources.MaterialOrService,
                    Source = "MTCode"
                },
                new Column
                {
                    Name = "MTCaption",
                    Caption = QuataVik.SME.Common.Resources.Name,
                    Source = "MTCaption"
                },
                new Column
                {
                    Name = "CPACode",
                    Caption = QuataVik.SME.Common.Resources.CPAClassification,
                    Source = "CPACode"
                },
                new Column
                {
                    Name = "MTShowInPriceList",
                    Caption = QuataVik.SME.Common.Resources.Name,
                    Source = "MTShowInPriceList",
                     Type = SupportedType.Boolean
                },
                new Column
                {
                    Name = "QntUnit",
                    Caption = Resources.QntUnit,
                    Source = "QntUnit"
                },
                new Column
                {
                    Name = "QntUnitBrief",
                    Caption = QuataVik.SME.Common.Resources.Brief,
                    Source = "QntUnitBrief"
                },
                new Column
                {
                    Name = "IsWeight",
                    Caption = Resources.WeightItem,
                    Source = "IsWeight",
                     Type = SupportedType.Boolean
                },
                new Column
                {
                    Name = "BarCode",
                    Caption = QuataVik.SME.Common.Resources.BarCode,
                    Source = "BarCode"
                }
            ];
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Only the material cache is refreshed here. The QntUnit and MTGroup caches used
            // further down are read as they stand.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Material.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>();
            result.Rows = [];
            HashSet<int> added_materialIDs = [];

            IEnumerable<MaterialCacheRow> materials;
            // A non-blank code narrows the work to a single cached material, wrapped in a
            // one-element collection so the same filter chain applies.
            if (!string.IsNullOrWhiteSpace(param.MTCode))
            {
                materials = [TradeSettings.TradeCacheService.Material.GetItem(param.MTCode)];
            }
            else
            {
                materials = TradeSettings.TradeCacheService.Material.GetList(null);
            }

            // Each filter wraps the previous sequence with Where, so nothing is read from the
            // cache until the foreach below enumerates it.
            if (param.IsShowOnlyComplects)
            {
                materials = materials.Where(p => p.IsComplect);
            }
            if (!string.IsNullOrWhiteSpace(param.Group))
            {
                var mtGroupCodes = TradeSettings.TradeCacheService.MTGroup.GetList(null).
                    Where(p => materials.Any(a => a.GroupCode == param.Group && a.BarCode == p.Code)).
                    Select(p => p.Code);
                materials = materials.Where(p => mtGroupCodes.Contains(p.MTCode));
            }
            if (!string.IsNullOrWhiteSpace(param.ItemType) && param.ItemType != ItemTypesSE.All)
            {
                materials = materials.Where(p => materials.Where(x => x.Type == param.ItemType).
                                 Any(x => x.MTCode == p.MTCode));
            }

            foreach (var material in materials)
            {
                // This is equivalent to "!IsShowOnlyInclInPriceList || material.ShowInPriceList".
                // When the flag is off, every material passes; when it is on, only materials shown
                // in the price list pass.
                if (!param.IsShowOnlyInclInPriceList || (param.IsShowOnlyInclInPriceList && material.ShowInPriceList))
                {
                    // Materials that have barcodes produce one row per barcode. A material with
                    // two barcodes in the same unit therefore yields two rows.
                    if (material.BarCodes.Count > 0)
                    {
                        foreach (var mtbarcode in material.BarCodes)
                        {
                            // The unit's Brief and Caption come from the QntUnit cache, keyed by
                            // the barcode's unit code.
                            var qnt = TradeSettings.TradeCacheService.QntUnit.GetItem(mtbarcode.QntUnit);
                            var row = new DataRow
                            {
                                BarCode = mtbarcode.BarCode,
                                QntUnit = mtbarcode.QntUnit,
                                QntUnitBrief = qnt.Brief,
                                QntUnitCaption = qnt.Caption,
                                MTID = material.Id,
                                MTCode = material.MTCode,
                                MTCaption = material.Caption,
                                CPACode = material.CPACode,
                                MTShowInPriceList = material.ShowInPriceList,
                                IsWeight = material.IsWeight,
                                ImgStr = $"{material.Id},{mtbarcode.QntUnit}",
                                TS = material.TS,
                            };
                            _ = added_materialIDs.Add(material.Id);
                            result.Rows.Add(row);
                        }
                    }
                    else
                    {
                        // The fallback rows leave BarCode and TS unset (null), so they sort after
                        // every barcode row.
                        if (param.ShowAlsoMTQntUnitsEmptyBarCodes)
                        {
                            foreach (var mtqnt in material.QntUnits)
                            {
                                var qnt = TradeSettings.TradeCacheService.QntUnit.GetItem(mtqnt.QntUnit);
                                var row = new DataRow
                                {
                                    MTID = material.Id,
                                    MTCode = material.MTCode,
                                    MTCaption = material.Caption,
                                    MTShowInPriceList = material.ShowInPriceList,
                                    CPACode = material.CPACode,
                                    IsWeight = material.IsWeight,
                                    QntUnit = mtqnt.QntUnit,
                                    QntUnitBrief = qnt.Brief,
                                    QntUnitCaption = qnt.Caption,
                                    ImgStr = $"{material.Id},{mtqnt.QntUnit}",
                                };
                                result.Rows.Add(row);

                            }
                        }
                    }
                }

            }
            // OrderByDescending on a bool puts true first, so rows with a non-blank barcode lead,
            // and ties are broken by MTCode and then QntUnit. For example, rows (A, no barcode)
            // and (B, barcode) come out as B then A.
            result.Rows = result.Rows.OrderByDescending(x => !string.IsNullOrWhiteSpace(x.BarCode)).
                ThenBy(x => x.MTCode).
                ThenBy(x => x.QntUnit).
                ToList();
            return result;
        }

        /// <summary>
        /// One output row: a material paired with either a barcode or a bare quantity unit. Its
        /// property names are the Source names used in the schema.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string BarCode { get; set; }

            public int MTID { get; set; }

            public string MTCode { get; set; }
            public string MTCaption { get; set; }
            public string CPACode { get; set; }
            public string QntUnit { get; set; }
            public bool IsWeight { get; set; }
            public string QntUnitCaption { get; set; }
            public string QntUnitBrief { get; set; }
            public string ImgStr { get; set; }
            public bool MTShowInPriceList { get; set; }
            public  byte[] TS { get; set; }
        }

        /// <summary>
        /// Filter options read by Execute. Blank strings and false flags mean "no filter" except
        /// ShowAlsoMTQntUnitsEmptyBarCodes, where false drops barcode-less materials entirely.
        /// </summary>
        public class Param
        {
            public string MTCode { get; set; }
            public bool IsShowOnlyComplects { get; set; }
            public string Group { get; set; }
            public string ItemType { get; set; }
            public bool IsShowOnlyInclInPriceList { get; set; }
            public bool ShowAlsoMTQntUnitsEmptyBarCodes { get; set; }
        }


    }
}
