/*
 * Serves CPA code rows for a drop-down from the core cache, optionally narrowed by type and always
 * sorted by type name and then by code. Execute can refresh the cache first when the caller asks
 * for a reload, then copies each cache row into a DataRow whose properties match the Source names
 * in GetSchema. Type is carried on each row but has no schema column; only TypeName is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class CPACodeDataProvider : DataProvider<CPACodeDataProvider.DataRow, CPACodeDataProvider.Param>
    {
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string Type { get; set; }
            public string TypeName { get; set; }
            public DateOnly? MarkInitDate { get; set; } = null;
        }

        public class Param
        {
            /// <summary>
            /// Filter string: a cache row is kept when its Type occurs as a substring of this
            /// value, so one string can name several types.
            /// </summary>
            public string Type { get; set; }
        }

        public override string Name => "CPACode";

        public CPACodeDataProvider() : base(null)
        {
        }

        public override Schema GetSchema()
        {
            var schema = new Schema
            {
                Name = Name,
                Caption = Resources.CPA
            };
            var columns = new List<Column>
            {
                new() { Name = "Code", Caption = Resources.Code, Source = "Code" },
                new() { Name = "Caption", Caption = Resources.Name, Source = "Caption" },
                new() { Name = "TypeName", Caption = Resources.TypeWord, Source = "TypeName" },
                new() { Name = "MarkInitDate", Caption = Resources.MarkableFrom, Source = "MarkInitDate" },
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings,
            List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Refreshing before GetList makes this call read fresh cache data. A null settings
            // object skips the refresh.
            if (settings?.ReloadData == true)
                Core.UI.Settings.CoreCacheService.CPACode.Refresh();

            var result = new DataProviderResult<DataRow> { Rows = [] };
            var cpaCodes = Core.UI.Settings.CoreCacheService.CPACode.GetList();

            // param must not be null, because param.Type is read without a check. A null, empty or
            // whitespace Type leaves the list unfiltered.
            if (!string.IsNullOrWhiteSpace(param.Type))
            {
                List<Common.Models.Caches.CPACodesCacheRow> cpaCodesList = [];
                // With param.Type "AB", rows of type "A", "B" and "AB" are all kept. The
                // comparison is culture-sensitive.
                cpaCodesList.AddRange(cpaCodes.Where(p => param.Type.Contains(p.Type, StringComparison.CurrentCulture)));
                cpaCodes = new System.Collections.ObjectModel.ReadOnlyCollection<Common.Models.Caches.CPACodesCacheRow>(cpaCodesList);
            }

            foreach (var cpaCode in cpaCodes)
            {
                var row = new DataRow
                {
                    Code = cpaCode.Code,
                    Caption = cpaCode.Name,
                    Type = cpaCode.Type,
                    TypeName = cpaCode.TypeName,
                    MarkInitDate = cpaCode.MarkInitDate
                };
                result.Rows.Add(row);
            }

            // Sorting happens after mapping, so the output order does not depend on cache order.
            // Rows with equal TypeName are ordered by Code.
            result.Rows = result.Rows.OrderBy(x => x.TypeName).ThenBy(x => x.Code).ToList();

            return result;
        }
    }
}
