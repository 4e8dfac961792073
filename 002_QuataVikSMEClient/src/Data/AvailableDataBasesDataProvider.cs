/*
 * Exposes a list of databases supplied by the caller as a data provider. GetSchema describes four
 * display columns, and Execute copies each database into a DataRow and returns the rows sorted by
 * name. Nothing is queried or filtered, and the result depends only on the list given to the
 * constructor, never on the Execute arguments.
 */
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Client.Data
{
    public class AvailableDataBasesDataProvider : DataProvider<AvailableDataBasesDataProvider.DataRow, AvailableDataBasesDataProvider.Param>
    {
        /// <summary>
        /// Held by reference, so databases added to or removed from the caller's list after
        /// construction appear in the next Execute; a null list makes the foreach in Execute throw
        /// a NullReferenceException.
        /// </summary>
        readonly List<Database> _dataBaseslist;

        public AvailableDataBasesDataProvider(List<Database> source) : base(null)
        {
            this._dataBaseslist = source;
        }

        public override string Name => "AvailableDataBases";
        
        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = "AvailableDataBases",
                Caption = "AvailableDataBases"
            };
            // Each Source matches a DataRow property name, and the two flag columns are marked
            // Boolean.
            var Columns = new List<Column> {
                new Column
                {
                    Name = "Name",
                    Caption = Resources.Name,
                    Source = "Name"
                },
                new Column
                {
                    Name = "Caption",
                    Caption = Resources.Comment,
                    Source = "Caption"
                },
                new Column
                {
                    Name = "IsBlocked",
                    Caption = Resources.IsBlocked,
                    Source = "IsBlocked",
                    Type = SupportedType.Boolean
                },
                new Column
                {
                    Name = "DisableOldUI",
                    Caption = Resources.OldUIDisabled,
                    Source = "DisableOldUI",
                    Type = SupportedType.Boolean
                }
            };
            schema.Columns =  Columns;
            return schema;
        }

        /// <summary>
        /// Builds fresh DataRow objects on every call, so callers can change the returned rows
        /// without touching the source Database objects.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();

            var databasenames = _dataBaseslist;
            foreach (var database in databasenames)
            {
                var dataRow = new DataRow()
                {
                    Name = database.Name,
                    Caption = database.Caption,
                    IsBlocked = database.IsBlocked,
                    DisableOldUI = database.DisableOldUI
                };
                result.Rows.Add(dataRow);
            }
            // OrderBy is stable, so databases with equal names keep their source order; ServerName
            // is never filled here and stays null.
            result.Rows = result.Rows.OrderBy(p => p.Name).ToList();
            return result;
        }

        public class DataRow: ExtendableRow
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public bool IsBlocked { get; set; }
            public bool DisableOldUI { get; set; }
            public string ServerName { get; set; }
            /// <summary>
            /// Example: Name "main" and Caption "Test base" give "main (Test base)"; a null Caption
            /// is concatenated as empty, giving "main ()".
            /// </summary>
            public string ComboView => Name + " (" + Caption + ")";
        }


        public class Param
        {
        }
    }
}
