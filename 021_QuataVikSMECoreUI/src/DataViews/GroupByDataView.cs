/*
 * Builds a read-only summary view from the rows currently visible in another data view's grid. The
 * constructor runs three steps in order. It first turns the grouping settings into prefixed
 * dynamic columns and a row schema. It then walks the visible data rows, assigns each a group key
 * and builds one aggregated row per key. Finally it wraps those rows in a data provider.
 * FillGroupRows decodes the column prefixes ("GBY_", "SUM_", "AVG_", "MAX_", "MIN_") to decide how
 * each cell of a group row is computed, and reads the values straight from the source grid by row
 * handle.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ColumnSourceType = QuataVik.SME.Common.Data.ColumnSourceType;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class GroupByDataView : DataView<QuataVik.SME.Client.Data.ExtendableRow, object>
    {
        private bool _mIsDialogSupported = false;
        /// <summary>
        /// This is built by CreateSchemaColumns and must exist before any group row is created,
        /// because each row is constructed against it.
        /// </summary>
        QuataVik.SME.Client.Data.ExtendableRow.RowSchema _rowSchema;
        readonly DataViewPanel _dvp;
        readonly BindingList<GroupingColumn> _groupingInfo;
        readonly bool _withQty;
        /// <summary>
        /// These are the group rows handed to the data provider, one per distinct group key, in the
        /// order keys first appear in the grid.
        /// </summary>
        readonly List<QuataVik.SME.Client.Data.ExtendableRow> _extendableRows;
        /// <summary>
        /// This maps each group key string to the source grid row handles that produced it.
        /// </summary>
        readonly Dictionary<string, List<int>> _dctKeyValues;

        public override string Caption
        {
            get
            {
                return _dvp.Caption.ToString();
            }
        }

        /// <summary>
        /// The rows are a snapshot taken in the constructor, so there is nothing to refresh.
        /// </summary>
        public override bool RefreshSupported
        {
            get
            {
                return false;
            }
        }

        public GroupByDataView(DataViewPanel sourceDVP, BindingList<GroupingColumn> colGroupingInfo, bool showQty)
        {
            _dvp = sourceDVP;
            _groupingInfo = colGroupingInfo;
            _withQty = showQty;

            // The schema must exist before CalcGroupedRows, and both collections must be allocated
            // first, since grouping fills them.
            CreateSchemaColumns();
            _extendableRows = new List<QuataVik.SME.Client.Data.ExtendableRow>();
            _dctKeyValues = new Dictionary<string, List<int>>();
            CalcGroupedRows();
            DataProvider = new QuataVik.SME.Client.Data.Reports.GroupByColumnsDataProvider(_rowSchema, _extendableRows);
        }

        private void CreateSchemaColumns()
        {
            List<Column> schemaColumns = new List<Column>();

            foreach (GroupingColumn grColumn in _groupingInfo)
            {
                // Every grouping column must exist in the source grid. A missing one stops
                // construction with ASException, so later lookups by the same name can rely on it.
                MyGridColumn myGridColumn = (MyGridColumn)_dvp.Grid.Columns[grColumn.Name];
                if (myGridColumn == null)
                    throw new ASException(string.Format(Resources.ColumnNotFound, grColumn.Caption));

                bool isVisible = myGridColumn.Visible;

                if (grColumn.GroupBy)
                {
                    ViewColumn viewColumnGrp;

                    // The 4-character prefix is later stripped with Substring(4) to find the
                    // source grid column. For example, "GBY_Region" reads "Region".
                    viewColumnGrp = Columns.AddDynamic("GBY_" + grColumn.Name, grColumn.Caption, grColumn.Name, grColumn.TypeGroup, false, "", "", false, null);
                    viewColumnGrp.Visible = isVisible;
                    viewColumnGrp.Source = viewColumnGrp.Name;

                    schemaColumns.Add(new Column { Caption = viewColumnGrp.Caption, Type = viewColumnGrp.Type.CastToDataColumnType(), SourceType = ColumnSourceType.Dynamic, Name = viewColumnGrp.Name, FooterSum = viewColumnGrp.FooterSum });

                }

                // A column can carry several aggregates at once. For example, CalcSum and CalcAvg
                // on "Price" yield "SUM_Price" and "AVG_Price", both with footer totals.
                if (grColumn.CalcSum)
                {
                    ViewColumn viewColumnSum = Columns.AddDynamic("SUM_" + grColumn.Name, "(SUM)" + grColumn.Caption, grColumn.Name, grColumn.TypeGroup, false, "", "", false, null);
                    viewColumnSum.Visible = isVisible;
                    viewColumnSum.Source = viewColumnSum.Name;
                    viewColumnSum.FooterSum = true;
                    schemaColumns.Add(new Column { Caption = viewColumnSum.Caption, Type = viewColumnSum.Type.CastToDataColumnType(), SourceType = ColumnSourceType.Dynamic, Name = viewColumnSum.Name, FooterSum = viewColumnSum.FooterSum });

                }
                if (grColumn.CalcAvg)
                {
                    ViewColumn viewColumnSum = Columns.AddDynamic("AVG_" + grColumn.Name, "(AVG)" + grColumn.Caption, grColumn.Name, grColumn.TypeGroup, false, "", "", false, null);
                    viewColumnSum.Visible = isVisible;
                    viewColumnSum.Source = viewColumnSum.Name;
                    viewColumnSum.FooterSum = true;
                    schemaColumns.Add(new Column { Caption = viewColumnSum.Caption, Type = viewColumnSum.Type.CastToDataColumnType(), SourceType = ColumnSourceType.Dynamic, Name = viewColumnSum.Name, FooterSum = viewColumnSum.FooterSum });
                }
                if (grColumn.CalcMax)
                {
                    ViewColumn viewColumnMax = Columns.AddDynamic("MAX_" + grColumn.Name, "(MAX)" + grColumn.Caption, grColumn.Name, grColumn.TypeGroup, false, "", "", false, null);
                    viewColumnMax.Visible = isVisible;
                    viewColumnMax.Source = viewColumnMax.Name;
                    // The view column is always added, but it enters the row schema only for
                    // DateTime or Decimal. Because FillGroupRows iterates schema columns, only
                    // those types get a MAX value computed.
                    if(grColumn.TypeGroup == DataColumnType.DateTime || grColumn.TypeGroup == DataColumnType.Decimal)
                    {
                        viewColumnMax.FooterSum = true;
                        schemaColumns.Add(new Column { Caption = viewColumnMax.Caption, Type = viewColumnMax.Type.CastToDataColumnType(), SourceType = ColumnSourceType.Dynamic, Name = viewColumnMax.Name, FooterSum = viewColumnMax.FooterSum });

                    }

                }
                if (grColumn.CalcMin)
                {
                    ViewColumn viewColumnMin = Columns.AddDynamic("MIN_" + grColumn.Name, "(MIN)" + grColumn.Caption, grColumn.Name, grColumn.TypeGroup, false, "", "", false, null);
                    viewColumnMin.Visible = isVisible;
                    viewColumnMin.Source = viewColumnMin.Name;
                    if (grColumn.TypeGroup == DataColumnType.DateTime || grColumn.TypeGroup == DataColumnType.Decimal)
                    {
                        viewColumnMin.FooterSum = true;
                        schemaColumns.Add(new Column { Caption = viewColumnMin.Caption, Type = viewColumnMin.Type.CastToDataColumnType(), SourceType = ColumnSourceType.Dynamic, Name = viewColumnMin.Name, FooterSum = viewColumnMin.FooterSum });

                    }
                }
            }
            if (_withQty)
            {
                // The quantity column is always visible and Decimal-typed, regardless of the
                // source grid.
                ViewColumn viewColumnQty = Columns.AddDynamic("_GroupQuantity", Resources.Quantity, "_GroupQuantity", DataColumnType.Decimal, false, "", "", false, null);
                viewColumnQty.Visible = true;
                viewColumnQty.FooterSum = true;
                schemaColumns.Add(new Column { Caption = viewColumnQty.Caption, Type = viewColumnQty.Type.CastToDataColumnType(), SourceType = ColumnSourceType.Dynamic, Name = viewColumnQty.Name, FooterSum = viewColumnQty.FooterSum });

            }
            _rowSchema = new QuataVik.SME.Client.Data.ExtendableRow.RowSchema(typeof(QuataVik.SME.Client.Data.ExtendableRow), schemaColumns, null);

        }

        void CalcGroupedRows()
        {
            List<object> groupByDetails = new List<object>();
            Dictionary<int, string> colDetailsId = new Dictionary<int, string>();
            // Walking by visible index means rows hidden by the source grid's filter do not count.
            for (int i = 0; i <= _dvp.Grid.VisibleRowCount - 1; i++)
            {
                int rowHandle = _dvp.Grid.GetRowHandleByVisibleIndex(i);
                // Negative handles mark the grid's group rows, so skipping them keeps only data
                // rows.
                if (rowHandle < 0)
                    continue;
                groupByDetails.Add(rowHandle);
                string detailsID = CalculateDetailsId(rowHandle);
                colDetailsId.Add(rowHandle, detailsID);

                List<int> kVal;
                if (!_dctKeyValues.TryGetValue(detailsID, out kVal))
                {
                    kVal = new List<int>();
                    _dctKeyValues.Add(detailsID, kVal);
                }

                kVal.Add(rowHandle);
            }
            // GroupBy keeps the order in which each key first appears, so group rows follow the
            // source grid's visible order.
            IGrouping<string, object>[] data = groupByDetails.GroupBy(a => colDetailsId[(int)a]).ToArray();
            foreach (IGrouping<string, object> r in data)
            {
                FillGroupRows(r);
            }
        }

        public void FillGroupRows(IGrouping<string, object> r)
        {
            QuataVik.SME.Client.Data.ExtendableRow row = new QuataVik.SME.Client.Data.ExtendableRow(_rowSchema);
            foreach (var gCol in _rowSchema.DynamicColumns.Values)
            {
                // The group members are boxed row handles, which is why each access below converts
                // them back with Convert.ToInt32.
                object[] detailRows = r.ToArray();
                // The quantity check must come before the prefix checks, because "_GroupQuantity"
                // carries none of the prefixes. Its value is the number of row handles in the
                // group.
                if (gCol.Name == "_GroupQuantity")
                {
                    if (_dctKeyValues.ContainsKey(r.Key))
                        row["_GroupQuantity"] = detailRows.Length;
                    else
                        row["_GroupQuantity"] = 0;
                }
                else if (gCol.Name == "DetailsID")
                {
                    row["DetailsID"] = r.Key;
                }
                else if (gCol.Name == "Selected")
                {
                    row["Selected"] = false;
                }
                else if (gCol.Name == "Details")
                {

                }
                else if (gCol.Name.StartsWith("GBY_"))
                {
                    // Every row in a group shares this value by construction, so the first row's
                    // cell stands for the group.
                    row[gCol.Name] = _dvp.Grid.GetCellValue(Convert.ToInt32(detailRows[0]), gCol.Name.Substring(4));
                }
                else if (gCol.Name.StartsWith("SUM_"))
                {
                    // Each cell is converted with Convert.ToDecimal under the current culture: a
                    // null cell counts as 0, and a non-numeric string throws. For example, cells
                    // 10, 20 and 30 give SUM 60 and AVG 20.
                    row[gCol.Name] = detailRows.Sum(f => Convert.ToDecimal(_dvp.Grid.GetCellValue(Convert.ToInt32(f), gCol.Name.Substring(4)), CultureInfo.CurrentCulture));
                }
                else if (gCol.Name.StartsWith("AVG_"))
                {
                    row[gCol.Name] = detailRows.Average(f => Convert.ToDecimal(_dvp.Grid.GetCellValue(Convert.ToInt32(f), gCol.Name.Substring(4)), CultureInfo.CurrentCulture));
                }
                else if (gCol.Name.StartsWith("MAX_"))
                {
                    // MAX and MIN compare the raw cell objects with the default comparer, which
                    // suits the DateTime and Decimal columns that reach the schema.
                    row[gCol.Name] = detailRows.Max(f => _dvp.Grid.GetCellValue(Convert.ToInt32(f), gCol.Name.Substring(4)));
                }
                else if (gCol.Name.StartsWith("MIN_"))
                {
                    row[gCol.Name] = detailRows.Min(f => _dvp.Grid.GetCellValue(Convert.ToInt32(f), gCol.Name.Substring(4)));
                }
            }
            _extendableRows.Add(row);
        }

        string CalculateDetailsId(int rowHandle)
        {
            // The key starts from a boxed 1 and wraps each GroupBy cell value into a nested Tuple,
            // then compares as a string. Grouping by Region "North" then Year 2020 gives "((1,
            // North), 2020)". With no GroupBy columns, every row gets "1" and forms a single
            // group. Values whose text renders identically, such as null and "", end up in the
            // same group.
            object value = (Int32)1;
            for (int i = 0; i <= _groupingInfo.Count - 1; i++)
            {
                if (_groupingInfo[i].GroupBy)
                {
                    GridColumn gCol = _dvp.Grid.Columns[_groupingInfo[i].Name];
                    if (value == null)
                        value = Tuple.Create(_dvp.Grid.GetCellValue(rowHandle, gCol.Name));
                    value = Tuple.Create(value, _dvp.Grid.GetCellValue(rowHandle, gCol.Name));
                }
            }
            return value.ToString();
        }

        public override string Name
        {
            // The "GRP" suffix keeps this view's name distinct from its source panel's.
            get { return _dvp.Name + "GRP"; }
        }

        public override bool DialogSupported
        {
            get
            {
                _mIsDialogSupported = false;
                return _mIsDialogSupported;
            }
        }


    }
}
