/*
 * Supplies the rows and column layout for a cashier-shift drop-down list, read from the trade
 * cache service. GetSchema describes five columns whose Source names match the DataRow properties.
 * Execute builds DataRow objects from cache rows, optionally narrowed to one cash desk through
 * Param. It may force a cache refresh first, then copies each matching cache row field by field
 * and sorts the result by shift number.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class CashierShiftDataProvider : DataProvider<CashierShiftDataProvider.DataRow, CashierShiftDataProvider.Param>
    {
        #region Fields
        /// <summary>
        /// Also used as the schema Name in GetSchema, so the schema and the provider share one
        /// identifier.
        /// </summary>
        public override string Name => "CashierShift";
        #endregion

        public CashierShiftDataProvider() : base()
        {
        }

        #region Methods
        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Resources.CashierShifts
            };

            // Each Column's Source must equal a DataRow property name for its value to be found;
            // EndDate uses the nullable date type to match DataRow.EndDate.
            var columns = new List<Column>()
            {
                new Column { Name = "CashDesk", Caption = SME.Common.Resources.Cash, Source = "CashDesk" },
                new Column { Name = "ShiftNumber", Caption = Resources.CashierShiftNum, Source = "ShiftNumber" },
                new Column { Name = "StartDate", Caption = Resources.CashierShiftStart, Type = SupportedType.DateTime, Source = "StartDate" },
                new Column { Name = "EndDate", Caption = Resources.CashierShiftEnd, Type = SupportedType.DateTimeNullable, Source = "EndDate" },
                new Column { Name = "InitialRemain", Caption = Resources.InitRem, Type = SupportedType.Decimal, Source = "InitialRemain" },
            };
            schema.Columns = columns;

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // settings may be null; the null-conditional comparison treats that as no reload, so
            // the cache is read as it is.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.CashierShift.Refresh(true);
            }

            var dataRowResult = new DataProviderResult<DataRow>();

            dataRowResult.Rows = new List<DataRow>();

            IEnumerable<CashierShiftCacheRow> cashierShiftCache = TradeSettings.TradeCacheService.CashierShift.GetList();

            // A null, empty or whitespace CashDesk keeps every shift; otherwise only rows whose
            // CashDesk equals it exactly are kept.
            if (!string.IsNullOrWhiteSpace(param.CashDesk))
                cashierShiftCache = cashierShiftCache.Where(x => x.CashDesk == param.CashDesk);

            foreach (var cashierShiftCacheRow in cashierShiftCache)
            {
                var dataRow = new DataRow
                {
                    CashDesk = cashierShiftCacheRow.CashDesk,
                    ShiftNumber = cashierShiftCacheRow.ShiftNumber,
                    StartDate = cashierShiftCacheRow.StartDate,
                    EndDate = cashierShiftCacheRow.EndDate,
                    InitialRemain = cashierShiftCacheRow.InitialRemain,
                };

                dataRowResult.Rows.Add(dataRow);

            }

            // ShiftNumber is a string, so the sort is textual: "10" sorts before "9".
            dataRowResult.Rows = dataRowResult.Rows.OrderBy(x => x.ShiftNumber).ToList();

            return dataRowResult;
        }
        #endregion

        #region Extra Classes
        public class DataRow : ExtendableRow
        {
            public DataRow() { }

            public string CashDesk { get; set; }

            public string ShiftNumber { get; set; }

            public DateTime StartDate { get; set; }

            public DateTime? EndDate { get; set; }

            public decimal InitialRemain { get; set; }
        }

        public class Param
        {
            public Param() { }

            public string CashDesk { get; set; }
        }
        #endregion
    }
}
