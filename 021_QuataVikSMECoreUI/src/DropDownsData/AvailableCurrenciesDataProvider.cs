/*
 * Builds a drop-down list of the currencies that appear both in the local currency cache and in
 * the ISO code list returned by the exchange-rate service client. GetSchema describes two columns,
 * code and caption, whose Source names match the DataRow properties that Execute fills. Param
 * carries nothing, so every call returns the same set, limited only by what the two sources hold
 * at that moment.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class AvailableCurrenciesDataProvider : DataProvider<AvailableCurrenciesDataProvider.DataRow, AvailableCurrenciesDataProvider.Param>
    {
        /// <summary>
        /// One row per matched currency: Curr holds the code and Caption holds the name taken from
        /// the cache row.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string Curr { get; set; }
            public string Caption { get; set; }
        }

        public class Param
        {
        }

        public override string Name => "AvailableCurrenciesDataProvider";

        public AvailableCurrenciesDataProvider() : base(null)
        {
        }

        public override Schema GetSchema()
        {
            Schema schema = new Schema()
            {
                Name = Name,
                Caption = Resources.Currencies,
            };
            List<Column> columns = new()
            {
                new Column { Name = "Curr", Caption = Resources.Code, Source = "Curr" },
                new Column { Name = "Caption", Caption = Resources.Name, Source = "Caption" },
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var result = new DataProviderResult<DataRow>()
            {
                Rows = []
            };
            // The client is disposed when this using block ends, after both lists have been read.
            using (var client = Core.UI.Settings.CBAExchangeRatesClient)
            {
                var currencies = client.ISOCodes(new CBA.ExchangeRates.ISOCodesRequest()).ISOCodesResult;
                var currenciesCache = Core.UI.Settings.CoreCacheService.Currency.GetList(null);
                // The intersection is built with nested loops. Rows follow cache order, and a
                // cache currency gets one row for each equal ISO code, so a code listed twice by
                // the service yields two rows.
                foreach (var curr in currenciesCache)
                {
                    foreach (var code in currencies)
                    {
                        if (code == curr.Curr)
                        {
                            result.Rows.Add(new DataRow()
                            {
                                Curr = curr.Curr,
                                Caption = curr.Name,
                            });
                        }
                    }
                }
            }

            return result;
        }
    }
}
