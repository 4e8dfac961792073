/*
 * Serves currency rows for drop-downs from the core currency cache, applying optional filters in
 * sequence before mapping and sorting. Execute can refresh the cache when asked to reload. It
 * drops the "AMD" row when WithOutNCC is set, then keeps only the currencies named in Currency if
 * that is given. Each remaining cache row becomes a DataRow whose properties match the Source
 * names in GetSchema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class CurrencyDataProvider : DataProvider<CurrencyDataProvider.DataRow, CurrencyDataProvider.Param>
    {
        public class DataRow : ExtendableRow
        {
            public string Curr { get; set; }
            public string Caption { get; set; }
            public string UnitName { get; set; }
            public string CentName { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// When true, the cache row with code "AMD" is left out of the result.
            /// </summary>
            public bool WithOutNCC { get; set; }
            /// <summary>
            /// Filter string: a currency is kept when its code occurs as a substring of this value,
            /// so several codes can be listed in one string.
            /// </summary>
            public string Currency { get; set; }
        }

        public override string Name => "Currency";

        public CurrencyDataProvider() : base(null)
        {
        }

        public override Schema GetSchema()
        {
            var schema = new Schema
            {
                Name = Name,
                Caption = Resources.Currencies
            };
            var columns = new List<Column>
            {
                new() { Name = "Curr", Caption = Resources.Code, Source = "Curr" },
                new() { Name = "Caption", Caption = Resources.Name, Source = "Caption" },
                new() { Name = "UnitName", Caption = Resources.CurrencyUnit, Source = "UnitName" },
                new() { Name = "CentName", Caption = Resources.SmallChange, Source = "CentName" }
            };
            schema.Columns = columns;
            return schema;
        }

        /// <summary>
        /// param must not be null, because both of its properties are read without a check.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings,
            List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // A null settings object skips the refresh and reads the cache as it is.
            if (settings?.ReloadData == true)
                Core.UI.Settings.CoreCacheService.Currency.Refresh();

            var result = new DataProviderResult<DataRow> { Rows = [] };
            var currencies = Core.UI.Settings.CoreCacheService.Currency.GetList();


            // The two filters stack. Each replaces currencies with a read-only copy of the
            // narrowed list, so the second filter works on the output of the first. For example,
            // WithOutNCC true with Currency "AMD,USD" leaves only USD.
            if (param.WithOutNCC)
            {
                List<Common.Models.Caches.CurrenciesCacheRow> currenciesList = [];
                currenciesList.AddRange(currencies.Where(p => p.Curr != "AMD"));
                currencies = new System.Collections.ObjectModel.ReadOnlyCollection<Common.Models.Caches.CurrenciesCacheRow>(currenciesList);
            }
            // A null, empty or whitespace Currency leaves the list unfiltered. The substring check
            // is culture-sensitive.
            if (!string.IsNullOrWhiteSpace(param.Currency))
            {
                List<Common.Models.Caches.CurrenciesCacheRow> currenciesList = [];
                currenciesList.AddRange(currencies.Where(p => param.Currency.Contains(p.Curr, StringComparison.CurrentCulture)));
                currencies = new System.Collections.ObjectModel.ReadOnlyCollection<Common.Models.Caches.CurrenciesCacheRow>(currenciesList);
            }

            foreach (var currency in currencies)
            {
                // Caption takes the cache row's Name, while UnitName and CentName are copied
                // unchanged for the unit and small-change columns.
                var row = new DataRow
                {
                    Curr = currency.Curr,
                    Caption = currency.Name,
                    UnitName = currency.UnitName,
                    CentName = currency.CentName
                };
                result.Rows.Add(row);
            }

            // Sorting by code in ascending order using LINQ
            result.Rows = [.. result.Rows.OrderBy(x => x.Curr)];

            return result;
        }
    }
}
