/*
 * Lists offline cash-register documents kept in the local SQLite database in a data grid.
 * GetSchema declares the grid columns, and Execute reads the DOCUMENTS table into DataRow objects
 * whose property names match those columns. Execute always leaves out rows in the AutoSaved sync
 * state. It then adds one AND clause for each filled field of Param, and one more that limits
 * non-admin users to their own documents when a parameter requires it. Numeric codes on each row
 * become display captions through the smart enums, and partner, employee and user IDs become codes
 * and names through the client caches.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Data;
using System.Data.SQLite;
using Resources = QuataVik.SME.Common.Resources;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;

namespace QuataVik.SME.Trade.UI.DataViewDataProvider.Offline
{
    /// <summary>
    /// A grid data provider over the local document table, typed by its nested DataRow for output
    /// and Param for filters.
    /// </summary>
    public class LocalDBDocumentsDataProvider : DataProvider<LocalDBDocumentsDataProvider.DataRow, LocalDBDocumentsDataProvider.Param>
    {
        public LocalDBDocumentsDataProvider() : base(null) { }

        /// <summary>
        /// The identifier the data view framework uses for this provider; GetSchema also reuses it
        /// as the schema name.
        /// </summary>
        public override string Name => "OfflineECRChecksJournal";

        /// <summary>
        /// Each column's Name and Source are both the nameof of a DataRow property, so renaming a
        /// property renames its column and keeps the binding. Columns with no Type set take the
        /// framework's default type.
        /// </summary>
        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.OfflineECRChecksJournal
            };

            schema.Columns =
            [
                new Column()
                {
                    Name = nameof(DataRow.DocDate),
                    Caption = Resources.DateWord,
                    Source = nameof(DataRow.DocDate),
                    Type = SupportedType.DateOnly,
                },
                new Column()
                {
                    Name = nameof(DataRow.DocNum),
                    Caption = Resources.DocNumber,
                    Source = nameof(DataRow.DocNum),
                },
                new Column()
                {
                    Name = nameof(DataRow.ECRCheckNum),
                    Caption = Resources.ECRCheckNum,
                    Source = nameof(DataRow.ECRCheckNum),
                },
                new Column()
                {
                    Name = nameof(DataRow.DocTypeName),
                    Caption = Resources.TypeWord,
                    Source = nameof(DataRow.DocTypeName),
                },
                new Column()
                {
                    Name = nameof(DataRow.SyncStateName),
                    Caption = Resources.SyncState,
                    Source = nameof(DataRow.SyncStateName),
                },
                new Column()
                {
                    Name = nameof(DataRow.CurrCode),
                    Caption = Resources.Curr,
                    Source = nameof(DataRow.CurrCode),
                },
                new Column()
                {
                    Name = nameof(DataRow.Summ),
                    Caption = Resources.Summa,
                    Source = nameof(DataRow.Summ),
                    Type = SupportedType.Decimal
                },
                new Column()
                {
                    Name = nameof(DataRow.DocStateName),
                    Caption = Resources.State,
                    Source = nameof(DataRow.DocStateName),
                },
                new Column()
                {
                    Name = nameof(DataRow.Cashdesk),
                    Caption = Resources.Cash,
                    Source = nameof(DataRow.Cashdesk),
                },
                new Column()
                {
                    Name = nameof(DataRow.CashierShiftNumber),
                    Caption = Trade.Common.Resources.CashierShiftNum,
                    Source = nameof(DataRow.CashierShiftNumber),
                },
                new Column()
                {
                    Name = nameof(DataRow.Comment),
                    Caption = Resources.Comment,
                    Source = nameof(DataRow.Comment),
                },

                new Column()
                {
                    Name = nameof(DataRow.PartCode),
                    Caption = Resources.Partner,
                    Source = nameof(DataRow.PartCode),
                },
                new Column()
                {
                    Name = nameof(DataRow.PartName),
                    Caption = Resources.PartnerName,
                    Source = nameof(DataRow.PartName),
                },
                new Column()
                {
                    Name = nameof(DataRow.EmplCode),
                    Caption = Resources.Employee,
                    Source = nameof(DataRow.EmplCode),
                },
                new Column()
                {
                    Name = nameof(DataRow.EmplName),
                    Caption = Resources.Name,
                    Source = nameof(DataRow.EmplName),
                },
                new Column()
                {
                    Name = nameof(DataRow.Creator),
                    Caption = Trade.Common.Resources.LastUser,
                    Source = nameof(DataRow.Creator),
                },
                new Column()
                {
                    Name = nameof(DataRow.LastModifyDate),
                    Caption = Resources.LastModifyDate,
                    Source = nameof(DataRow.LastModifyDate),
                    Type = SupportedType.DateTime
                },
                new Column()
                {
                    Name = nameof(DataRow.DocOwner),
                    Caption = Resources.DocOwner,
                    Source = nameof(DataRow.DocOwner),
                }
            ];

            return schema;
        }

        /// <summary>
        /// Builds the SQL text step by step and then reads it in a single pass. The keys,
        /// withoutAccessCheck and columns arguments are not read here, so every call returns all
        /// matching rows and fills every column.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param,
            ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false,
            HashSet<string> columns = null)
        {
            // Rows starts out empty, so a query with no matches returns an empty list and not
            // null.
            DataProviderResult<DataRow> result = new()
            {
                Rows = []
            };

            using SQLiteCommand cmd = Core.UI.Settings.LocalDB.CreateCommand();
            // The base WHERE clause excludes AutoSaved documents, and every filter below is
            // appended as " AND ...", which only works because this WHERE is already present. The
            // AutoSaved value is written straight into the SQL text as a constant, while
            // user-supplied values are bound as parameters.
            cmd.CommandText = $"""
                          SELECT fISN,fDATE,fORDERNUM,fDOCTYPE,fDOCSTATE,fDOCNUM,fECRCHECKNUM,fCUR,fSUMM,fCOMMENT,
                          fBASEISN,fUSERID,fPARTID,fEMPLID,fCASHDESK,fSHIFTNUMBER,fCHANGEDATE,
                          fOWNERID, fSYNCSTATE, fJSON
                          FROM DOCUMENTS 
                          WHERE fSYNCSTATE <> {LocalDBDocumentSyncStateSE.AutoSaved.Value} 
                          """;

            // A null, empty or whitespace filter field adds no clause, so a default Param selects
            // every document that is not AutoSaved.
            if (!string.IsNullOrWhiteSpace(param.SyncState))
            {
                cmd.CommandText += " AND fSYNCSTATE = @SYNCSTATE ";
                cmd.Parameters.Add("@SYNCSTATE", DbType.Int16).Value = param.SyncState;
            }
            // Both date bounds are inclusive. With StartDate 1 March and EndDate 31 March the
            // query keeps documents dated from 1 to 31 March.
            if (param.StartDate.HasValue)
            {
                cmd.CommandText += " AND fDATE >= @StartDate ";
                // The DateOnly filter is turned into a DateTime so it can be bound with
                // DbType.Date.
                cmd.Parameters.Add("@StartDate", DbType.Date).Value = param.StartDate.Value.ToDateTime();
            }
            if (param.EndDate.HasValue)
            {
                cmd.CommandText += " AND fDATE <= @EndDate ";
                cmd.Parameters.Add("@EndDate", DbType.Date).Value = param.EndDate.Value.ToDateTime();
            }
            if (!string.IsNullOrWhiteSpace(param.DocState))
            {
                // "0" is a special code meaning Draft or Processed together, and those values are
                // put into the SQL text directly. Any other string is read as a single state
                // number, where "2" becomes fDOCSTATE = 2.
                if (param.DocState == "0")
                {
                    cmd.CommandText += $" AND fDOCSTATE IN ({DocumentStateSE.Draft.Value}, {DocumentStateSE.Processed.Value})";
                }
                else
                {
                    cmd.CommandText += " AND fDOCSTATE = @DocState ";
                    // Convert.ToByte throws FormatException for text that is not a number and
                    // OverflowException for values outside 0 to 255. The exception reaches the
                    // caller, because no clause is added and no rows are read.
                    cmd.Parameters.Add("@DocState", DbType.Byte).Value = Convert.ToByte(param.DocState);
                }
            }
            if(!string.IsNullOrWhiteSpace(param.CurrCode))
            {
                cmd.CommandText += " AND fCUR = @CurrCode ";
                cmd.Parameters.Add("@CurrCode", DbType.String).Value = param.CurrCode;
            }
            if (!string.IsNullOrWhiteSpace(param.CashDeskCode))
            {
                cmd.CommandText += " AND fCASHDESK = @CashDeskCode ";
                cmd.Parameters.Add("@CashDeskCode", DbType.String).Value = param.CashDeskCode;
            }
            if (!string.IsNullOrWhiteSpace(param.CashierShiftNumber))
            {
                cmd.CommandText += " AND fSHIFTNUMBER = @CashierShiftNumber ";
                cmd.Parameters.Add("@CashierShiftNumber", DbType.String).Value = param.CashierShiftNumber;
            }
            if (!string.IsNullOrWhiteSpace(param.DocType))
            {
                cmd.CommandText += " AND fDOCTYPE = @DocType ";
                cmd.Parameters.Add("@DocType", DbType.String).Value = param.DocType;
            }
            // Non-admin users see only the documents they own when the parameter that denies
            // access to other owners' documents is on. Admins, or everyone when that parameter is
            // off, see all owners' documents.
            if (!Core.UI.Settings.LoginService.IsAdmin && Core.UI.Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                cmd.CommandText += " AND fOWNERID = @OwnerID ";
                cmd.Parameters.Add("@OwnerID", DbType.Int32).Value = Core.UI.Settings.LoginService.UserId;
            }

            // Ascending order sorts by document date. Descending order sorts by most recent change
            // first. fORDERNUM breaks ties in both cases.
            if (param.OrderByAscedning)
            {
                cmd.CommandText += " ORDER BY fDATE ASC,fORDERNUM ";
            }
            else
            {
                cmd.CommandText += " ORDER BY fCHANGEDATE DESC,fORDERNUM ";
            }

            using SQLiteDataReader reader = cmd.ExecuteReader();
            // Column ordinals are looked up once, before the loop, so each row is read by position
            // and not by name.
            int ndxISN = reader.GetOrdinal("fISN");
            int ndxDate = reader.GetOrdinal("fDATE");
            int ndxOrderNum = reader.GetOrdinal("fORDERNUM");
            int ndxDocType = reader.GetOrdinal("fDOCTYPE");
            int ndxDocState = reader.GetOrdinal("fDOCSTATE");
            int ndxDocNum = reader.GetOrdinal("fDOCNUM");
            int ndxECRCheckNum = reader.GetOrdinal("fECRCHECKNUM");
            int ndxCurr = reader.GetOrdinal("fCUR");
            int ndxSumm = reader.GetOrdinal("fSUMM");
            int ndxComment = reader.GetOrdinal("fCOMMENT");
            int ndxBaseISN = reader.GetOrdinal("fBASEISN");
            int ndxUserId = reader.GetOrdinal("fUSERID");
            int ndxPartId = reader.GetOrdinal("fPARTID");
            int ndxEmplId = reader.GetOrdinal("fEMPLID");
            int ndxCashdesk = reader.GetOrdinal("fCASHDESK");
            int ndxShiftNum = reader.GetOrdinal("fSHIFTNUMBER");
            int ndxChangeDate = reader.GetOrdinal("fCHANGEDATE");
            int ndxOwnerId = reader.GetOrdinal("fOWNERID");
            int ndxSyncState = reader.GetOrdinal("fSYNCSTATE");
            int ndxJson = reader.GetOrdinal("fJSON");

            while (reader.Read())
            {
                // The ISN text has to be in the hyphenated "D" Guid format, or ParseExact throws.
                // Only fBASEISN is checked for DBNull, and it maps to a null BaseISN when empty.
                DataRow row = new DataRow
                {
                    ISN = Guid.ParseExact(reader.GetString(ndxISN), "D"),
                    DocDate = reader.GetDateTime(ndxDate).ToDateOnly(),
                    OrderNum = reader.GetInt32(ndxOrderNum),
                    DocType = reader.GetInt16(ndxDocType),
                    DocState = reader.GetByte(ndxDocState),
                    DocNum = reader.GetString(ndxDocNum),
                    ECRCheckNum = reader.GetString(ndxECRCheckNum),
                    CurrCode = reader.GetString(ndxCurr),
                    Summ = reader.GetDecimal(ndxSumm),
                    Comment = reader.GetString(ndxComment),
                    BaseISN = !reader.IsDBNull(ndxBaseISN) ? Guid.ParseExact(reader.GetString(ndxBaseISN), "D") : null,
                    CreatorID = reader.GetInt32(ndxUserId),
                    PartID = reader.GetInt32(ndxPartId),
                    EmplID = reader.GetInt32(ndxEmplId),
                    Cashdesk = reader.GetString(ndxCashdesk),
                    CashierShiftNumber = reader.GetString(ndxShiftNum),
                    LastModifyDate = reader.GetDateTime(ndxChangeDate),
                    DocOwnerID = reader.GetInt32(ndxOwnerId),
                    SyncState = reader.GetByte(ndxSyncState),
                    Json = reader.GetString(ndxJson),
                };

                // Turns the stored numeric codes into captions for the DocStateName, DocTypeName
                // and SyncStateName grid columns.
                row.DocStateName = DocumentStateSE.FromValue(row.DocState).Caption;
                row.DocTypeName = DocumentTypeSE.FromValue(row.DocType).Caption;
                row.SyncStateName = LocalDBDocumentSyncStateSE.FromValue(row.SyncState).Caption;

                // Partner code and name come from the trade cache and not from the database row.
                // When the ID is not found, both are set to empty strings, so the cells show blank
                // and not null.
                PartnerCacheRow pr = TradeSettings.TradeCacheService.Partner.GetItemById(row.PartID, false);
                if (pr != null)
                {
                    row.PartCode = pr.PartCode;
                    row.PartName = pr.Caption;
                }
                else
                {
                    row.PartCode = string.Empty;
                    row.PartName = string.Empty;
                }

                // Employee code and name are resolved the same way as the partner, with empty
                // strings when the ID is not in the cache.
                EmployeeCacheRow er = TradeSettings.TradeCacheService.Employee.GetItemById(row.EmplID, false);
                if (er != null)
                {
                    row.EmplCode = er.EmployeeCode;
                    row.EmplName = er.Caption;
                }
                else
                {
                    row.EmplCode = string.Empty;
                    row.EmplName = string.Empty;
                }

                // The cash desk is looked up by its code string, not by a numeric ID. When no
                // match is found the caption becomes an empty string.
                CashCacheRow cashRow = TradeSettings.TradeCacheService.Cash.GetItem(row.Cashdesk, false);
                if (cashRow != null)
                {
                    row.CashdeskCaption = cashRow.Caption;
                }
                else
                {
                    row.CashdeskCaption = string.Empty;
                }

                // Creator and DocOwner show user names resolved from the core user cache by
                // numeric ID.
                row.Creator = Core.UI.Settings.CoreCacheService.User.GetNameById(row.CreatorID);
                row.DocOwner = Core.UI.Settings.CoreCacheService.User.GetNameById(row.DocOwnerID);

                // Rows are added in the order the reader returns them, so the ORDER BY chosen
                // above decides the grid order.
                result.Rows.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Extends the shared trade document row with the offline fields. It holds both the raw IDs
        /// read from the database and the codes, names and captions resolved from them.
        /// </summary>
        public class DataRow : TradeDocumentDataRow
        {
            public string ECRCheckNum { get; set; }
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartName { get; set; }
            public int EmplID { get; set; }
            public string EmplCode { get; set; }
            public string EmplName { get; set; }
            public int CreatorID { get; set; }
            public int DocOwnerID { get; set; }
            public string DocOwner { get; set; }
            /// <summary>
            /// Null when the document has no base document recorded in fBASEISN.
            /// </summary>
            public Guid? BaseISN { get; set; }
            public string Cashdesk { get; set; }
            public string CashdeskCaption { get; set; }
            public string CashierShiftNumber { get; set; }
            /// <summary>
            /// The raw sync state code. SyncStateName holds its caption.
            /// </summary>
            public byte SyncState { get; set; }
            public string SyncStateName { get; set; }
            /// <summary>
            /// The fJSON text, copied from the database without any parsing.
            /// </summary>
            public string Json { get; set; }
        }

        /// <summary>
        /// Filter values for Execute. Each string field that is null or whitespace turns its filter
        /// off.
        /// </summary>
        public class Param
        {
            public DateOnly? StartDate { get; set; }
            public DateOnly? EndDate { get; set; }
            /// <summary>
            /// "0" selects Draft and Processed together. Any other value must parse as a byte.
            /// </summary>
            public string DocState { get; set; }
            public string SyncState { get; set; }
            public string CurrCode { get; set; }
            public string CashDeskCode { get; set; }
            public string CashierShiftNumber { get; set; }
            public string DocType { get; set; }
            /// <summary>
            /// True by default, which sorts by document date. False sorts by most recent change
            /// first.
            /// </summary>
            public bool OrderByAscedning { get; set; } = true;
        }
    }
}
