/*
 * Supplies segment codes to a drop-down as Code/Caption rows read from the trade cache's segment
 * list. Execute refreshes that cache when ReloadData is true, then maps each cached pair's Name to
 * Caption. Unlike the other providers here, it returns the rows in the order GetList yields them,
 * with no sort applied.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class SegmentsDataProvider : CodeCaptionPairsDataProvider
    {
        public override string Name => "Segments";

        /// <summary>
        /// The base class receives an API client created from Core.UI.Settings.
        /// </summary>
        public SegmentsDataProvider() : base(Core.UI.Settings.CreateApiClient())
        {
        }
        public override Schema GetSchema()
        {
            Schema schema = new()
            {
                Name = Name,
                Caption = QuataVik.SME.Trade.Common.Resources.Segments,
                Columns = [
                        new Column { Name="Code", Caption = CommonResources.Code, Source = "Code" },
                        new Column {  Name="Caption", Caption = CommonResources.Name, Source = "Caption" },
                    ]
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // A null settings object counts as no reload, because the null-conditional yields null
            // and null == true is false.
            if(settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Segment.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();
            // The explicit CodeCaptionPairsCacheRow type makes foreach cast each cached element to
            // it.
            foreach (CodeCaptionPairsCacheRow item in TradeSettings.TradeCacheService.Segment.GetList())
            {
                DataRow row = new DataRow()
                {
                    Code = item.Code,
                    Caption = item.Name
                };
                result.Rows.Add(row);
            }
            return result;
        }
    }
}
