/*
 * Turns a caller-supplied dictionary of column codes and captions into code/caption rows for a
 * drop-down. The dictionary is stored at construction and read on every Execute call. Each key
 * becomes a row's Code and its value becomes the Caption, in the dictionary's enumeration order.
 * DataRow and Param come from the CodeCaptionPairsDataProvider base class.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class ColumnsDataProvider : CodeCaptionPairsDataProvider
    {
        private readonly Dictionary<string, string> _columns;

        /// <summary>
        /// The dictionary is kept by reference, so any changes the caller makes to it afterwards
        /// show up in the next Execute call.
        /// </summary>
        public ColumnsDataProvider(Dictionary<string, string> columns) : base(null)
        {
            _columns = columns;
        }

        public override string Name => "Columns";

        public override Schema GetSchema()
        {
            Schema schema = new()
            {
                Name = Name,
                Caption = Resources.Columns,
            };
            List<Column> columns = new()
            {
                new Column { Name = "Code", Caption = Resources.Code, Source = "Code" },
                new Column { Name = "Caption", Caption = Resources.Name, Source = "Caption" },
            };
            schema.Columns = columns;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var result = new DataProviderResult<DataRow>();
            // Every dictionary entry produces exactly one row, with no filtering or sorting.
            foreach (string column in _columns.Keys)
            {
                result.Rows.Add(new DataRow()
                {
                    Code = column,
                    Caption = _columns[column]
                });
            }

            return result;
        }
    }
}
