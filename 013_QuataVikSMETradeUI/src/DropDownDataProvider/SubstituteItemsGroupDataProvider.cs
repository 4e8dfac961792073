/*
 * Supplies substitute-item groups as code/caption pairs for drop-downs, reusing the DataRow and
 * Param types of CodeCaptionPairsDataProvider. GetSchema declares two columns, Code and Caption.
 * Execute reads the groups from the client-side trade cache, refreshing it first if asked, copies
 * each group into a DataRow and returns the rows sorted by code.
 */
using QuataVik.SME.Client.Data;
using System.Linq;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using QuataVik.SME.Common.Models.Data;
using System;
using QuataVik.SME.Common.Models.Caches;
using Resources = QuataVik.SME.Common.Resources;
using TradeCommonResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class SubstituteItemsGroupDataProvider : CodeCaptionPairsDataProvider
    {
        #region Name

        /// <summary>
        /// Key that identifies this provider; GetSchema also uses it as the schema name.
        /// </summary>
        public override string Name => "SubstituteItemsGroup";

        #endregion
        
        #region constructors

        public SubstituteItemsGroupDataProvider() : base(null)
        {            
        }

        #endregion

        #region Methods

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = TradeCommonResources.SubstituteItemsGroup,
            };

            // The Source names equal the DataRow properties Code and Caption that Execute sets.
            List<Column> gridColumns = new List<Column>
            {
                new()
                {
                    Name = "Code",
                    Caption = Resources.Code,
                    Source = "Code"
                },
                new()
                {
                    Name = "Caption",
                    Caption = Resources.Name,
                    Source = "Caption"
                }
            };

            schema.Columns = gridColumns;

            return schema;
        }

        public override Task<Schema> GetSchemaAsync(Param param, ExecutionSettings settings, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every cached group is returned without filtering. A null settings skips the refresh.
        /// </summary>
        public override DataProviderResult<CodeCaptionPairsDataProvider.DataRow> Execute(CodeCaptionPairsDataProvider.Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // The refresh must happen before GetList so that a reload request reads the updated
            // groups.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.SubstituteItemsGroup.Refresh(true);
            }
            
            // Rows starts out empty, so an empty cache yields an empty list rather than null.
            DataProviderResult<CodeCaptionPairsDataProvider.DataRow> dataProviderResult = new DataProviderResult<CodeCaptionPairsDataProvider.DataRow>();

            dataProviderResult.Rows = new List<CodeCaptionPairsDataProvider.DataRow>();

            IEnumerable<CodeCaptionPairsCacheRow> list = TradeSettings.TradeCacheService.SubstituteItemsGroup.GetList();

            DataRow drow;

            foreach (CodeCaptionPairsCacheRow item in list)
            {
                // The cache row's Name goes into Caption, the column shown under the localized
                // Name heading.
                drow = new DataRow {Code = item.Code, Caption = item.Name};

                dataProviderResult.Rows.Add(drow);
            }

            // Sorting uses string order on Code, so the codes "10" and "9" come out as "10", "9".
            dataProviderResult.Rows = dataProviderResult.Rows.OrderBy(x => x.Code).ToList();

            return dataProviderResult;
        }

        public override Task<DataProviderResult<CodeCaptionPairsDataProvider.DataRow>> ExecuteAsync(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
             throw new NotImplementedException();
        }
        #endregion
}}
