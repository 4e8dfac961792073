/*
 * Supplies standard comments to a drop-down as Code/Caption rows from the trade cache's
 * StandardComments list. Execute refreshes that cache on request, maps each cached pair's Name
 * into Caption and returns the rows sorted by Code. GetSchema describes the two columns with
 * localized captions.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class StandardCommentDataProvider : CodeCaptionPairsDataProvider
    {
        public override string Name => "StandardComment";

        public StandardCommentDataProvider() : base(Core.UI.Settings.CreateApiClient())
        {
        }
        public override Schema GetSchema()
        {
            Schema schema = new()
            {
                Name = Name,
                Caption = CommonResources.StandartComment,
                Columns = [
                        new Column { Name="Code", Caption = CommonResources.Code, Source = "Code" },
                        new Column {  Name="Caption", Caption = CommonResources.Name, Source = "Caption" },
                    ]
            };
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Refresh happens before GetList, so a reload request shows up in the rows returned by
            // this same call.
            if(settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.StandardComments.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();
            // The typed loop variable casts each element to CodeCaptionPairsCacheRow; its Name,
            // not a Caption field, supplies the displayed text.
            foreach (CodeCaptionPairsCacheRow item in TradeSettings.TradeCacheService.StandardComments.GetList())
            {
                DataRow row = new DataRow()
                {
                    Code = item.Code,
                    Caption = item.Name
                };
                result.Rows.Add(row);
            }
            // OrderBy uses the default string comparer, so codes sort as text: "10" comes before
            // "9".
            result.Rows = result.Rows.OrderBy(x => x.Code).ToList();
            return result;
        }
    }
}
