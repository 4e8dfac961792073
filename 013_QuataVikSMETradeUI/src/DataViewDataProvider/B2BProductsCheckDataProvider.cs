/*
 * Lists goods whose local catalog data differs from what a B2B cloud returns for the same
 * barcodes. Execute builds one row per good from the trade cache, plus an index from barcode to
 * good. It then sends all collected barcodes in one call to
 * BarcodeFromb2bCloudDialogWindow.GetGoodsListFromBarCodes and copies the cloud values into the
 * matching rows. Finally it keeps only the rows where a field enabled in Param differs. GetSchema
 * describes the grid columns and parameters, whose names match the DataRow and Param properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider
{
    public class B2BProductsCheckDataProvider : DataProvider<B2BProductsCheckDataProvider.DataRow, B2BProductsCheckDataProvider.Param>
    {
        /// <summary>
        /// Pairs a good's local values (DB suffix) with the cloud's values (B2B suffix). String
        /// properties default to empty strings, so rows keep usable text for the trimmed
        /// comparisons unless the cache or cloud supplies null.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public int Id { get; set; } = -1;
            public string Code { get; set; } = "";
            public string BarCode { get; set; } = "";
            public string Group { get; set; } = "";
            public string GroupName { get; set; } = "";
            public string CaptionDB { get; set; } = "";
            public string CaptionB2B { get; set; } = "";
            public string CPACodeDB { get; set; } = "";
            public string CPACodeB2B { get; set; } = "";
            public string CPACaptionDB { get; set; } = "";
            public string CPACaptionB2B { get; set; } = "";
            public string UnitDB { get; set; } = "";
            public string UnitB2B { get; set; } = "";
            /// <summary>
            /// The Different flags are set only in Execute's final loop and decide whether the row
            /// is returned; they are not schema columns.
            /// </summary>
            public bool CaptionDifferent { get; set; }
            public bool CPACodeDifferent { get; set; }
            public bool UnitDifferent { get; set; }
            public bool VATDB { get; set; }
            public bool VATB2B { get; set; }
            public bool VATDifferent { get; set; }
        }
        /// <summary>
        /// A blank Group means all groups. With every CheckFor flag false no row can differ, so
        /// Execute ends in its no-variance exception.
        /// </summary>
        public class Param
        {
            public string Group { get; set; }
            public bool CheckForCaption { get; set; }
            public bool CheckForUnit { get; set; }
            public bool CheckForCPA { get; set; }
            public bool CheckForVAT { get; set; }
        }
        public override string Name => "B2BProductsCheck";

        public B2BProductsCheckDataProvider() : base(null)
        {

        }
        /// <summary>
        /// Each column's Source and each parameter name must match a DataRow or Param property. CPA
        /// captions and the Different flags are not exposed.
        /// </summary>
        public override Schema GetSchema()
        {
            return new Schema
            {
                Name = Name,
                Caption = Resources.DetectedVariations,
                Columns =
                [
                    new Column { Name = "Code", Caption = SME.Common.Resources.Code, Source = "Code", Type = SupportedType.String},
                    new Column { Name = "BarCode", Caption = SME.Common.Resources.BarCode, Source = "BarCode", Type = SupportedType.String},
                    new Column { Name = "Group", Caption = SME.Common.Resources.Group, Source = "Group", Type = SupportedType.String },
                    new Column { Name = "GroupName", Caption = SME.Common.Resources.GroupName, Source = "GroupName", Type = SupportedType.String },
                    new Column { Name = "CaptionDB", Caption = SME.Common.Resources.Name + " " + SME.Common.Resources.InDB, Source = "CaptionDB", Type = SupportedType.String },
                    new Column { Name = "CaptionB2B", Caption = SME.Common.Resources.Name + " " + SME.Common.Resources.InB2B, Source = "CaptionB2B", Type = SupportedType.String },
                    new Column { Name = "CPACodeDB", Caption = SME.Common.Resources.CPACodeShort + " " + SME.Common.Resources.InDB, Source = "CPACodeDB", Type = SupportedType.String},
                    new Column { Name = "CPACodeB2B", Caption = SME.Common.Resources.CPACodeShort + " " + SME.Common.Resources.InB2B , Source = "CPACodeB2B", Type = SupportedType.String},
                    new Column { Name = "UnitDB", Caption = SME.Common.Resources.QuantityUnitShort + " " + SME.Common.Resources.InDB , Source = "UnitDB", Type = SupportedType.String},
                    new Column { Name = "UnitB2B", Caption = SME.Common.Resources.QuantityUnitShort + " " + SME.Common.Resources.InB2B, Source = "UnitB2B", Type = SupportedType.String},
                    new Column { Name = "VATDB", Caption = SME.Common.Resources.OptionsVAT + " " + SME.Common.Resources.InDB, Source = "VATDB", Type = SupportedType.Boolean},
                    new Column { Name = "VATB2B", Caption = SME.Common.Resources.OptionsVAT + " " + SME.Common.Resources.InB2B, Source = "VATB2B", Type = SupportedType.Boolean},
                ],
                Parameters =
                [
                    new Parameter("Group", SME.Common.Resources.Group, SupportedType.String),
                    new Parameter("CheckForCaption", SME.Common.Resources.Name, SupportedType.Boolean),
                    new Parameter("CheckForUnit", SME.Common.Resources.QuantityUnitShort, SupportedType.Boolean),
                    new Parameter("CheckForCPA", SME.Common.Resources.CPACodeShort, SupportedType.Boolean),
                    new Parameter("CheckForVAT", SME.Common.Resources.OptionsVAT, SupportedType.Boolean)
                ]
            };
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            var result = new DataProviderResult<DataRow> { Rows = [] };

            // productDict maps a good id to its row, and barCodeDict maps each barcode to the
            // owning good id, so a cloud product can be routed back to its good by barcode alone.
            var productDict = new Dictionary<int, DataRow>();
            var barCodeDict = new Dictionary<string, int>();

            // Loaded once because the cloud only says whether a product is sold by weight; code
            // 303 or 001 is picked from that below.
            var unitCacheRows = TradeSettings.TradeCacheService.QntUnit.GetList(x => x.Code == "303" || x.Code == "001");
            foreach (var goodRow in TradeSettings.TradeCacheService.Material.GetList(x => x.Type == GoodsTypesSE.Good.Value && (string.IsNullOrWhiteSpace(param.Group) || x.GroupCode == param.Group)))
            {
                var dataRow = new DataRow
                {
                    Code = goodRow.MTCode,
                    Group = goodRow.GroupCode,
                    GroupName = goodRow.GroupRow.Caption,
                    CaptionDB = goodRow.Caption,
                    UnitDB = goodRow.UnitRow.Brief,
                    CPACodeDB = goodRow.CPACode,
                    VATDB = goodRow.VAT
                };
                // The CPA caption stays empty when the code is not in the cache.
                var cpaRow = CoreCacheService.CPACode.GetItem(dataRow.CPACodeDB);
                if (cpaRow != null)
                {
                    dataRow.CPACaptionDB = cpaRow.Name;
                }

                // Only barcodes for the good's own unit are used. A good with none is skipped
                // before it reaches productDict, so it is never compared or reported.
                var barCodeRows = TradeSettings.TradeCacheService.Material.GetBarCodes(goodRow, goodRow.Unit);
                if ((barCodeRows == null) || (barCodeRows.Count == 0))
                {
                    continue;
                }
                // The row keeps the last barcode as a placeholder until a cloud match replaces it.
                // Dictionary.Add throws ArgumentException if two goods share a barcode.
                foreach (var barCodeRow in barCodeRows)
                {
                    dataRow.BarCode = barCodeRow.BarCode;
                    barCodeDict.Add(barCodeRow.BarCode, goodRow.Id);
                }
                productDict.Add(goodRow.Id, dataRow);
            }
            // If the cloud returns null, every row keeps empty B2B text and VATB2B false.
            var b2bProducts = BarcodeFromb2bCloudDialogWindow.GetGoodsListFromBarCodes([.. barCodeDict.Keys]);
            if (b2bProducts != null)
            {
                HashSet<int> dataRowFoundIds = [];
                foreach (var b2bProduct in b2bProducts)
                {
                    // Unknown barcodes are ignored, and only the first cloud product matched to a
                    // good fills its row. A good with barcodes A and B, both answered, keeps A's
                    // data if A comes first.
                    if (!barCodeDict.TryGetValue(b2bProduct.Barcode, out var id) || dataRowFoundIds.Contains(id)) continue;

                    var dataRow = productDict[id];
                    dataRow.BarCode = b2bProduct.Barcode;
                    dataRow.CaptionB2B = b2bProduct.Name;
                    // Weight products map to unit code 303 and others to 001; a missing cache row
                    // leaves UnitB2B empty. UnitDB holds the unit's Brief, while this holds its
                    // Caption.
                    var unitCacheRow = unitCacheRows.FirstOrDefault(x => x.Code == (b2bProduct.IsWeight ? "303" : "001"));
                    dataRow.UnitB2B = unitCacheRow == null ? "" : unitCacheRow.Caption;
                    dataRow.CPACodeB2B = b2bProduct.CPACode;
                    dataRow.CPACaptionB2B = b2bProduct.CPACaption;
                    dataRow.VATB2B = b2bProduct.IsVatTaxable;

                    dataRowFoundIds.Add(id);
                }
            }
            // Text comparisons trim and ignore case, so "Milk 1L " equals "milk 1l". An unmatched
            // good has empty B2B text, so it shows as different on each enabled check where its
            // local value is not blank.
            foreach (var dataRow in productDict.Values)
            {
                dataRow.CaptionDifferent = param.CheckForCaption && (string.Compare(dataRow.CaptionDB.Trim(), dataRow.CaptionB2B.Trim(), true) != 0);
                dataRow.UnitDifferent = param.CheckForUnit && (string.Compare(dataRow.UnitDB.Trim(), dataRow.UnitB2B.Trim(), true) != 0);
                dataRow.CPACodeDifferent = param.CheckForCPA && (string.Compare(dataRow.CPACodeDB.Trim(), dataRow.CPACodeB2B.Trim(), true) != 0);
                // An unmatched good has VATB2B false, so with this check on it differs whenever
                // VATDB is true.
                dataRow.VATDifferent = param.CheckForVAT && (dataRow.VATDB != dataRow.VATB2B);
                if (dataRow.CaptionDifferent || dataRow.UnitDifferent || dataRow.CPACodeDifferent || dataRow.VATDifferent)
                {
                    result.Rows.Add(dataRow);
                }
            }
            // An empty result is reported by throwing ASException with the no-variance message at
            // Information level, not by returning zero rows.
            return result.Rows.Count == 0 ? throw new ASException(Resources.VarianceNotExist, Convert.ToInt32(MessageBoxImage.Information)) : result;
        }
    }
}
