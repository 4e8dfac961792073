/*
 * Turns a caller-supplied dictionary into code/caption rows for a device-model drop-down. Unlike
 * the cache-backed providers, it reads nothing from the trade cache. Execute takes its entries
 * from Param.Source, ignores ReloadData and does not sort.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class ElScaleOrTerminalTypesDataProvider : DataProvider<ElScaleOrTerminalTypesDataProvider.DataRow, ElScaleOrTerminalTypesDataProvider.Param>
    {
        /// <summary>
        /// The client is only passed on to the base class.
        /// </summary>
        public ElScaleOrTerminalTypesDataProvider(ApiClient client) : base(client)
        {

        }

        public override string Name => "ElScaleTypes";
        public override Schema GetSchema()
        {
            return new Schema()
            {
                Name = Name,
                Caption = Trade.Common.Resources.DeviceModel,
                Columns =
                [
                    new Column()
                    {
                        Name = "Code",
                        Caption = Resources.Code,
                        Source = "Code",
                        Type = SupportedType.String
                    },
                    new Column()
                    {
                        Name = "Caption",
                        Caption = Resources.Name,
                        Source = "Caption",
                        Type = SupportedType.String
                    }
                ]
            };
        }

        /// <summary>
        /// Settings, keys and columns are not used.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            DataProviderResult<DataRow> result = new DataProviderResult<DataRow>();

            // Source must be set before Execute runs; otherwise foreach throws
            // NullReferenceException. Rows follow the dictionary's enumeration order.
            foreach (var item in param.Source)
            {
                // Key becomes Code and value becomes Caption; keys are unique, so codes cannot
                // repeat.
                var newRow = new DataRow()
                {
                    Code = item.Key,
                    Caption = item.Value
                };
                result.Rows.Add(newRow);
            }

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Caption { get; set; }
        }

        public class Param
        {
            /// <summary>
            /// Public field holding the code-to-caption pairs to list.
            /// </summary>
            public Dictionary<string, string> Source;
        }
    }
}
