/*
 * Turns a caller-supplied list of complect-part rows into display rows for a drop-down grid and
 * describes that grid's columns. Execute can refresh the material cache when the settings ask for
 * reloaded data. It then builds one row per input row, looking up each quantity-unit code's short
 * name in the trade cache, and finally sorts the rows by MTCode. GetSchema ties each column to the
 * DataRow property of the same name through Source, so renaming a property means changing both
 * places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class GiftSetRowsDataProvider : DataProvider<GiftSetRowsDataProvider.DataRow, GiftSetRowsDataProvider.Param>
    {
        /// <summary>
        /// GetSchema also uses this value as the schema name.
        /// </summary>
        public override string Name => "GiftSetRows";

        public GiftSetRowsDataProvider() : base(null) { }

        /// <summary>
        /// Each property name here must match a Source string in GetSchema for its column to be
        /// filled.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string ItemType { get; set; }
            public string MTCode { get; set; }
            public string Caption { get; set; }
            public string QntUnitBrief { get; set; }
            public decimal Quantity { get; set; }
            public decimal Summ { get; set; }

            /// <summary>
            /// Execute does not use this constructor; it fills rows with an object initializer on
            /// the parameterless one.
            /// </summary>
            public DataRow(string itemType, string mtCode, string caption, string qntUnitBrief, decimal quantity, decimal summ)
            {
                ItemType = itemType;
                MTCode = mtCode;
                Caption = caption;
                QntUnitBrief = qntUnitBrief;
                Quantity = quantity;
                Summ = summ;
            }

            public DataRow() { }
        }

        /// <summary>
        /// Nothing in this provider loads data, so the caller must fill GiftRows before calling
        /// Execute.
        /// </summary>
        public class Param
        {
            public List<MTComplectsPartsDataProvider.DataRow> GiftRows { get; set; }

            public Param() { }
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null,
            bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // A null settings or a ReloadData of false or null skips the refresh, because only an
            // exact true passes the comparison.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Material.Refresh();
            }

            var result = new DataProviderResult<DataRow>()
            {
                Rows = new List<DataRow>()
            };

            // Each input row gives exactly one output row, so duplicates are kept.
            foreach (var item in param.GiftRows)
            {
                // QntUnit holds a unit code, and the cache lookup swaps it for the unit's Brief.
                // The other fields are copied straight from the source row.
                DataRow dr = new DataRow()
                {
                    ItemType = item.ItemTypeCaption,
                    MTCode = item.MTSourceCode,
                    Caption = item.MTSourceCaption,
                    QntUnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(item.QntUnit).Brief,
                    Quantity = item.QTY,
                    Summ = item.Summ
                };

                result.Rows.Add(dr);
            }

            // OrderBy is a stable sort, so rows with equal MTCode keep their input order. For
            // example, codes B1, A, B2 with B1 and B2 both equal to "B" come out as A, B1, B2.
            result.Rows = result.Rows.OrderBy(x => x.MTCode).ToList();

            return result;
        }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name
            };
            // Only Quantity and Summ are typed Decimal and given a display format. The other
            // columns set no Type.
            var columns = new List<Column>()
            {
                new Column()
                {
                    Name = "ItemType",
                    Caption = SME.Common.Resources.TypeWord,
                    Source = "ItemType"
                },
                new Column()
                {
                    Name = "MTCode",
                    Caption = SME.Common.Resources.Code,
                    Source = "MTCode"
                },
                new Column()
                {
                    Name = "Caption",
                    Caption = SME.Common.Resources.Name,
                    Source = "Caption"
                },
                new Column()
                {
                    Name = "QntUnitBrief",
                    Caption = Trade.Common.Resources.QntUnit,
                    Source = "QntUnitBrief"
                },
                new Column()
                {
                    Name = "Quantity",
                    Caption = SME.Common.Resources.Quantity,
                    Type = SupportedType.Decimal,
                    Source = "Quantity",
                    Format = DecimalExtension.GetCurrencyFormat(16, 3)
                },
                new Column()
                {
                    Name = "Summ",
                    Caption = SME.Common.Resources.Price,
                    Source = "Summ",
                    Type = SupportedType.Decimal,
                    Format = DecimalExtension.GetCurrencyFormat(16, 2)
                },
            };
            schema.Columns = columns;

            // Every call builds a new schema with its own column list.
            return schema;
        }
    }
}
