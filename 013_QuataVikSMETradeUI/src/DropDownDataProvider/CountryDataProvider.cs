/*
 * Supplies the country drop-down list from the trade cache. GetSchema declares a Code column and a
 * Caption column. Execute can refresh the cached countries first, then copies each one into a
 * code/caption row and returns the rows sorted by code.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class CountryDataProvider : CodeCaptionPairsDataProvider
    {
        /// <summary>
        /// Schema name and provider name, so the schema and the provider report the same
        /// identifier.
        /// </summary>
        public override string Name => "Country";
        public CountryDataProvider() : base(null)
        {

        }

        public override Schema GetSchema()
        {
            return new Schema()
            {
                Name = this.Name,
                Caption = Resources.Country,
                Columns =
                [
                    new Column()
                    {
                        Name = "Code",
                        Caption = Resources.Code,
                        Source = "Code"
                    },
                    new Column()
                    {
                        Name = "Caption",
                        Caption = Resources.Name,
                        Source = "Caption"
                    }
                ]
            };
        }

        public override DataProviderResult<CodeCaptionPairsDataProvider.DataRow> Execute(CodeCaptionPairsDataProvider.Param param, ExecutionSettings settings, System.Collections.Generic.List<object> keys = null, bool withoutAccessCheck = false, System.Collections.Generic.HashSet<string> columns = null)
        {

            // The cache is refreshed only when settings is non-null and ReloadData is true; a null
            // settings object just reads what is already cached.
            if (settings?.ReloadData == true) { TradeSettings.TradeCacheService.Country.Refresh(true); }

            var result = new DataProviderResult<CodeCaptionPairsDataProvider.DataRow>();
            result.Rows = [];
            foreach (var row in TradeSettings.TradeCacheService.Country.GetList())
            {
                // The cached Name goes into Caption, which is the property the "Caption" column
                // reads.
                var newRow = new CodeCaptionPairsDataProvider.DataRow()
                {
                    Code = row.Code,
                    Caption = row.Name
                };
                result.Rows.Add(newRow);
            }

            // Rows are rebuilt as a new list ordered by Code with the default string comparer, so
            // the cache's own order has no effect on the result.
            result.Rows = [.. result.Rows.OrderBy(x => x.Code)];
            return result;
        }
    }
}
