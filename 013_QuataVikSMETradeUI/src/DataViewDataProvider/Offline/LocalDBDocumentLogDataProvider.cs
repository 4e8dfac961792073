/*
 * Reads the change history of one document from the local SQLite database and turns each log entry
 * into a display row. Execute queries DOCUMENTSLOG for the document key in Param. It then resolves
 * the stored state, operation and sync codes to their smart-enum captions, and the user id to a
 * name through the core cache. GetSchema shows six columns and leaves the raw codes and UserID on
 * the row.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Core.UI.SmartEnums;
using Ardalis.SmartEnum;
using System.Data.Common;
using System.Data.SQLite;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider.Offline;

public class LocalDBDocumentLogDataProvider : DataProvider<LocalDBDocumentLogDataProvider.DataRow, LocalDBDocumentLogDataProvider.Param>
{
    public LocalDBDocumentLogDataProvider() : base(null) { }

    public override string Name => "LocalDocumentLog";

    public override Schema GetSchema()
    {
        return new Schema
        {
            Name = Name,
            Caption = "LocalDBDocumentLogDataProvider",
            Columns =
            [
                new() { Name = "Date", Caption = SME.Common.Resources.DateWord, Source = nameof(DataRow.Date), Type = SupportedType.DateTime },
                new() { Name = "UserName", Caption = SME.Common.Resources.UserName, Source = nameof(DataRow.UserName), Type = SupportedType.String },
                new() { Name = "StateName", Caption = SME.Common.Resources.State, Source = nameof(DataRow.StateName), Type = SupportedType.String },
                new() { Name = "OpName", Caption = SME.Common.Resources.Operation, Source = nameof(DataRow.OpName), Type = SupportedType.String },
                new() { Name = "SyncStateName", Caption = SME.Common.Resources.SyncState, Source = nameof(DataRow.SyncStateName), Type = SupportedType.String },
                new() { Name = "Comment", Caption = SME.Common.Resources.Comment, Source = nameof(DataRow.Comment), Type = SupportedType.String }
            ]
        };
    }

    public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
    {
        var data = new DataProviderResult<DataRow>
        {
            Rows = new List<DataRow>()
        };
        using (var cmd = LocalDB.CreateCommand())
        {
            // Rows come back in rowid order, which is the order in which the log entries received
            // their row ids.
            cmd.CommandText = @"SELECT fDATE, fUSERID, fSTATE, fOP, fCOMMENT,fSYNCSTATE
                            FROM DOCUMENTSLOG WHERE fISN=@ISN ORDER BY _rowid_;";
            // The Guid is compared as text in "D" format: 32 lowercase hex digits with hyphens and
            // no braces. fISN must be stored in that form for rows to match, and an unmatched key
            // returns an empty list.
            cmd.Parameters.Add("@ISN", System.Data.DbType.String).Value = param.ISN.ToString("D");
            // The reader is disposed at the end of the enclosing block, before the command's using
            // ends.
            using var rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // Ordinals follow the SELECT list, from 0 for fDATE through 5 for fSYNCSTATE.
                // Reordering the query's columns means changing these indexes too.
                var row = new DataRow
                {
                    Date = rdr.GetDateTime(0),
                    UserID = rdr.GetInt32(1),
                    State = rdr.GetByte(2),
                    Op = rdr.GetByte(3),
                    Comment = rdr.GetString(4),
                    SyncState = rdr.GetByte(5)
                };
                // Ardalis FromValue throws SmartEnumNotFoundException for a value with no defined
                // member, so one unknown state, sync or operation code aborts the whole call.
                // SyncState is a byte, widened to the short that the sync enum is keyed on.
                row.StateName = SmartEnum<DocumentStateSE, byte>.FromValue(row.State).Caption;
                row.SyncStateName = SmartEnum<LocalDBDocumentSyncStateSE, short>.FromValue(row.SyncState).Caption;
                row.OpName = SmartEnum<DocumentLogOpSE, byte>.FromValue(row.Op).Caption;
                row.UserName = CoreCacheService.User.GetNameById(row.UserID);
                data.Rows.Add(row);
            }
        }
        return data;
    }

    public class DataRow : ExtendableRow
    {
        public DateTime Date { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public byte State { get; set; }
        public string StateName { get; set; }
        public byte Op { get; set; }
        public string OpName { get; set; }
        public string Comment { get; set; }
        public byte SyncState { get; set; }
        public string SyncStateName { get; set; }

    }

    public class Param : ExtendableParameter
    {
        public Guid ISN { get; set; }
    }
}
