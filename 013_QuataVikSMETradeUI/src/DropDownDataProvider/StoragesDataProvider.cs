/*
 * Supplies the list of storages and shops for drop-downs, read from the client-side storage cache
 * rather than from a query. GetSchema describes six grid columns whose Source names match the
 * properties of DataRow. Execute first refreshes the cache if asked, then narrows the cached
 * storages by the Param filters and fills DataRow objects from the cache rows. Param and DataRow
 * are nested, so callers build the request and read the result through the same provider type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Common;
using System.ComponentModel.DataAnnotations;
using Resources = QuataVik.SME.Common.Resources;
using TradeCommonResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    /// <summary>
    /// Поставщик данных Склады и точки продаж
    /// </summary>
    public class StoragesDataProvider : DataProvider<StoragesDataProvider.DataRow, StoragesDataProvider.Param>
    {
        #region Name

        public override string Name => "Storages";

        #endregion
        
        #region constructors

        public StoragesDataProvider() : base(null)
        {            
        }

        #endregion

        #region Methods

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.StoragesAndShops,
            };

            // Each Source matches a DataRow property name. Only Retail and IsDefault are marked
            // Boolean; the other four columns keep the default column type.
            List<Column> gridColumns = new List<Column>
            {
                new() {Name = "Code", Caption = Resources.Code, Source = "Code"},
                new() {Name = "Caption", Caption = Resources.Name, Source = "Caption"},
                new() {Name = "Response", Caption = Resources.Stockkeeper, Source = "Response"},
                new() {Name = "Address", Caption = Resources.Address, Source = "Address"},
                new() {Name = "Retail", Caption = TradeCommonResources.RetailWord, Source = "Retail", Type = SupportedType.Boolean},
                new() {Name = "IsDefault", Caption = Resources.Default, Source = "IsDefault", Type = SupportedType.Boolean},
            };

            schema.Columns = gridColumns;

            return schema;
        }

        public override Task<Schema> GetSchemaAsync(Param param, ExecutionSettings settings, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// param must not be null, since its properties are read without a check. settings may be
        /// null, in which case the reload is skipped.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {			
            DataProviderResult<DataRow> dataProviderResult = new DataProviderResult<DataRow>
            {
                Rows = new List<DataRow>()
            };            

            // Refreshing before GetList means a reload request sees the current storages instead
            // of the cached copy.
            if (settings?.ReloadData == true)
            {
                TradeSettings.TradeCacheService.Storage.Refresh(true);
            }

            // The filters below only compose deferred LINQ queries. Nothing is evaluated until the
            // foreach, so both conditions apply together.
            IEnumerable<StoragesCacheRow> list = TradeSettings.TradeCacheService.Storage.GetList();
            if (param.IsRetail.HasValue)
            {
                list = list.Where(p => p.Retail == param.IsRetail.Value);
            }

            // The service returns the allowed storage codes as one comma-separated string. An
            // empty or whitespace result leaves the list unfiltered, so every storage stays
            // visible. For example, "01,03" keeps only storages whose Code is exactly "01" or
            // "03".
            if (param.CheckViewOrOperationAccess.HasValue)
            {
                string availableStorages = TradeSettings.CreateTradeClient().CommonServices.GetAvailableStoragesDelimited(param.CheckViewOrOperationAccess.Value);
                if (!string.IsNullOrWhiteSpace(availableStorages))
                {
                    string[] splittedValues = availableStorages.Split(',');
                    list = list.Where(x => splittedValues.Contains(x.Code));
                }
            }

            foreach (StoragesCacheRow item in list)
            {
                DataRow drow = new DataRow(item.Code, item.Caption, item.Response, item.Address, item.Retail, item.IsDefault);

                dataProviderResult.Rows.Add(drow);
            }
			
            // Rows are sorted by Code as strings, so "10" comes before "2".
            dataProviderResult.Rows = dataProviderResult.Rows.OrderBy(x => x.Code).ToList();

            return dataProviderResult;
        }

        public override Task<DataProviderResult<DataRow>> ExecuteAsync(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
             throw new NotImplementedException();
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Row returned to the drop-down, one per cached storage, with its values copied from the
        /// cache row.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            #region Properties

            /// <summary>
            /// Код
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Наименование
            /// </summary>
            public string Caption { get; set; }

            /// <summary>
            /// Материально ответственное лицо
            /// </summary>
            public string Response { get; set; }

            /// <summary>
            /// Адрес
            /// </summary>
            public string Address { get; set; }

            /// <summary>
            /// Признак "Розничная торговля"
            /// </summary>
            public bool Retail { get; set; }

            /// <summary>
            /// По умолчанию
            /// </summary>
            public bool IsDefault { get; set; }
            #endregion

            #region Constructors
            
            public DataRow(string code, string caption, string response, string address, bool retail, bool isDefault)
            {
                Code = code;
                Caption = caption;
                Response = response;
                Address = address;
                Retail = retail;
                IsDefault = isDefault;
            }

            public DataRow()
            {
            }

            #endregion            
        }

        #region Param
        
        /// <summary>
        /// A null property means that filter is not applied. IsRetail keeps only storages whose
        /// Retail flag equals it. CheckViewOrOperationAccess, when set, is passed to the server
        /// call that lists the available storages.
        /// </summary>
        public class Param
        {
            #region Properties
            public bool? IsRetail { get; set; }

            public bool? CheckViewOrOperationAccess { get; set; }
            #endregion
        }

        #endregion

        #endregion
    }    
}
