/*
 * Supplies partner groups for a drop-down list. GetSchema describes five columns, and each
 * column's Source names a DataRow property. Execute can refresh the shared partner-group cache
 * first. It then turns every cached group into a DataRow and returns them in the order the cache
 * lists them, with no filtering. DataRow gives filtering its key through Code and its path through
 * Path.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class PartnerGroupDataProvider : DataProvider<PartnerGroupDataProvider.DataRow, PartnerGroupDataProvider.Param>
    {
        public override string Name => "PartnerGroup";

        public PartnerGroupDataProvider() : base(null!) { }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Common.Resources.PartnerGroup
            };
            // Each Source string is the same as a DataRow property name, so renaming a property
            // means changing its Source string too.
            var columns = new List<Column>()
            {
                new() { Name = "Code", Caption = SME.Common.Resources.Code, Source = "Code"},
                new() { Name = "CodeForTree", Caption = SME.Common.Resources.Code, Source = "CodeForTree"},
                new() { Name = "Caption", Caption = SME.Common.Resources.Name, Source = "Caption"},
                new() { Name = "Parent", Caption = SME.Common.Resources.Parent, Source = "Parent"},
                new() { Name = "Path", Caption = "Path", Source = "Path"}
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings? settings, List<object>? keys = null, bool withoutAccessCheck = false, HashSet<string>? columns = null)
        {
            // The cache is refreshed only when settings is non-null and ReloadData is true; in
            // every other case the current cache contents are read.
            if (settings?.ReloadData == true)
                TradeSettings.TradeCacheService.PartnerGroup.Refresh( );

            var result = new DataProviderResult<DataRow>();
            result.Rows = [];
            foreach (var row in TradeSettings.TradeCacheService.PartnerGroup.GetList())
            {
                // The constructor takes its arguments by position as code, codeForTree, caption,
                // path, parent. That is not the order the properties are declared in, so swapping
                // two arguments would quietly mix up the fields.
                var dr = new DataRow(row.Code, row.CodeForTree, row.Caption, row.Path, row.Parent);
                result.Rows.Add(dr);
            }
            return result;
        }

        public class DataRow : ExtendableRow, IFilterKey
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string CodeForTree { get; set; }
            public string Path { get; set; }
            public string Parent { get; set; }
            public string Body { get; set; }
            /// <summary>
            /// FilterKey gives Code and FilterPath gives Path, which is how IFilterKey consumers
            /// identify a group and locate it in the tree.
            /// </summary>
            public object FilterKey { get { return Code; } }
            public object FilterPath { get { return Path; } }

            public DataRow(string code, string codeForTree, string caption, string path, string parent)
            {
                Code = code;
                CodeForTree = codeForTree;
                Caption = caption;
                Path = path;
                Parent = parent;
            }

            /// <summary>
            /// The parameterless constructor leaves every string property null.
            /// </summary>
            public DataRow() { }
        }
        public class Param : ExtendableRow
        {
            public Param()
            {
            }
        }
    }
}
