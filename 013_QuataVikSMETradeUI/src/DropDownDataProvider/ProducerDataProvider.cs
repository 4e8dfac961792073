/*
 * Supplies producer entries to a drop-down: GetSchema describes two columns, Code and Caption, and
 * Execute fills matching rows from the trade cache's producer list. When the caller asks for
 * reloaded data, the cache is refreshed first. Every cached item then becomes one row, with its
 * Name going to Caption, and the rows are returned sorted by Code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class ProducerDataProvider : CodeCaptionPairsDataProvider
    {
        public override string Name => "Producer";

        /// <summary>
        /// Hands the base class an API client created by Core.UI.Settings; no other state is set
        /// here.
        /// </summary>
        public ProducerDataProvider() : base(Core.UI.Settings.CreateApiClient())
        {
        }
        public override Schema GetSchema()
        {
            Schema schema = new()
            {
                Name = Name,
                Caption = CommonResources.Producer,
                Columns = [
                        new Column { Name="Code", Caption = CommonResources.Code, Source = "Code" },
                        new Column {  Name="Caption", Caption = CommonResources.Name, Source = "Caption" },
                    ]
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // The null-conditional plus "== true" means a null settings object or a false flag
            // both skip the refresh and read the cache as it stands.
            if(settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Producer.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>();

            result.Rows = new List<DataRow>();
            var _query = TradeSettings.TradeCacheService.Producer
                .GetList();

            DataRow row;
            foreach (var item in _query)
            {
                row = new DataRow
                {
                    Code = item.Code,
                    Caption = item.Name
                };
                result.Rows.Add(row);
            }

            // OrderBy is stable, so producers with equal Code keep the order GetList gave them;
            // the sorted copy replaces the list built above.
            result.Rows = result.Rows.OrderBy(x => x.Code).ToList();
            return result;
        }
    }

}
