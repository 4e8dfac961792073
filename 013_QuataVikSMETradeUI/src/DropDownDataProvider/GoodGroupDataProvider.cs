/*
 * Lists every material group held in the trade cache as drop-down rows, optionally refreshing that
 * cache first, and describes the grid's columns. Execute ignores its Param and copies each cache
 * entry field by field into a read-only DataRow, in the order the cache returns them. Rows take
 * part in filtering through IFilterKey: Code is the filter key and Path is the filter path.
 */
using System.Collections.Generic;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.UI;



namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class GoodGroupDataProvider : DataProvider<GoodGroupDataProvider.DataRow, GoodGroupDataProvider.Param>
    {
        public override string Name => "GoodGroup";

        public GoodGroupDataProvider() : base(null) { }

        /// <summary>
        /// FilterKey returns Code and FilterPath returns Path, so the filtering code sees the same
        /// values the grid shows.
        /// </summary>
        public class DataRow : ExtendableRow, IFilterKey
        {
            /// <summary>
            /// These properties are get-only, so only the full constructor can set them. A row
            /// built with the parameterless constructor keeps every value at its default.
            /// </summary>
            public string Code { get; }
            public string CodeForTree { get; }
            public string Caption { get; }

            public string CaptionEn { get; }
            public string CaptionRu { get; }

            public string Path { get; }
            public string Parent { get; }
            public bool IsLeaf{ get; }
            public byte[] TS { get; }

            public object FilterKey => Code;

            public object FilterPath => Path;

            /// <summary>
            /// The first six parameters are all strings, so swapping two arguments at the call in
            /// Execute would still compile. The order must match that call.
            /// </summary>
            public DataRow(string code, string codeForTree, string caption, string captionEn, string captionRu, 
                string path, string parent, byte[] ts)
            {
                Code = code;
                CodeForTree = codeForTree;
                Caption = caption;
                CaptionEn = captionEn;
                CaptionRu = captionRu;
                Path = path;
                Parent = parent;
                TS = ts;
            }

            public DataRow() { }
        }

        public class Param
        {
            public Param() { }
        }


        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null,
            bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            if (settings?.ReloadData == true)
            {
                // This refreshes the same MTGroup cache that is read below, so a reload request
                // shows current groups in this call.
                TradeSettings.TradeCacheService.MTGroup.Refresh();
            }

            var result = new DataProviderResult<DataRow>();

            result.Rows = new List<DataRow>();
            DataRow dataRow;
            // No entries are filtered out or sorted; an empty cache gives an empty Rows list.
            foreach (var cache in TradeSettings.TradeCacheService.MTGroup.GetList())
            {
                dataRow = new DataRow(cache.Code, cache.CodeForTree, cache.Caption, cache.CaptionEn, cache.CaptionRu,
                    cache.Path, cache.Parent, cache.TS);
                result.Rows.Add(dataRow);
            }
            return result;
        }

      
        /// <summary>
        /// The schema gets a caption from the MTGroup resource. Code and CodeForTree share the same
        /// Code caption, and Path uses the literal text "Path" rather than a resource.
        /// </summary>
        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = Trade.Common.Resources.MTGroup
            };
            var columns = new List<Column>()
            {
                new Column()
                {
                    Name = "Code",
                    Caption = SME.Common.Resources.Code,
                    Source = "Code"
                },
                new Column()
                {
                    Name = "CodeForTree",
                    Caption = SME.Common.Resources.Code,
                    Source = "CodeForTree"
                },
                new Column()
                {
                    Name = "Caption",
                    Caption = SME.Common.Resources.Name,
                    Source = "Caption"
                },
                new Column()
                {
                    Name = "Parent",
                    Caption = SME.Common.Resources.Parent,
                    Source = "Parent"
                },
                new Column()
                {
                    Name = "Path",
                    Caption = "Path",
                    Source = "Path"
                },
                new Column()
                {
                    Name = "CaptionEn",
                    Caption = Trade.Common.Resources.MTNameEn,
                    Source = "CaptionEn"
                },
                new Column()
                {
                    Name = "CaptionRu",
                    Caption = Trade.Common.Resources.MTNameRu,
                    Source = "CaptionRu"
                }
            };
            // TS has no column, so it travels on the rows without being shown.
            schema.Columns = columns;

            return schema;
        }
    }
}
