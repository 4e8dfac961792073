/*
 * Saves and restores per-user dialog values in the local DIALOGVALUES table, one row per user id
 * and dialog name. GetValues returns the stored name/value pairs only when the row's fSTORE flag
 * is 1, and otherwise returns an object with StoreValues false. StoreValues serializes the pairs
 * with DialogHelper and writes them by update, falling back to insert when no row matched. The
 * template members throw NotSupportedException.
 */
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Dialog;
using System;
using System.Collections.Generic;
using System.Data;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Services
{
    public class SQLiteDialogService : IDialogService
    {
        public DialogValues GetValues(string name)
        {
            // Starting with StoreValues false makes a missing row and a row with fSTORE 0 come
            // back alike, with Values left unset.
            var values = new DialogValues() { StoreValues = false };

            using (var command = Settings.LocalDB.CreateCommand())
            {
                // The TYPES line lists one type per selected column, in order, matching the
                // GetInt16 and string reads below.
                command.CommandText =
                    @"TYPES [smallint], [string];
                                    SELECT fSTORE, fBODY FROM DIALOGVALUES
                                    WHERE fUSERID = @USERID AND fNAME = @NAME;";

                command.Parameters.Add("@USERID", DbType.Int32).Value = Settings.LoginService.UserId;
                command.Parameters.Add("@NAME", DbType.String).Value = name;

                // SequentialAccess requires columns to be read in ordinal order, so fSTORE (0) is
                // read before fBODY (1); only the first matching row is used.
                using (var rdr = command.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    if (rdr.Read())
                        if (rdr.GetInt16(0) == 1)
                        {
                            values.StoreValues = true;
                            values.Values = DialogHelper.GetNameValuePairs(rdr.ColumnToString(1));
                        }
                }
            }

            return values;
        }

        public void StoreValues(string name, DialogValues values)
        {
            // The body is serialized and written even when StoreValues is false, so the row keeps
            // the last values while the flag hides them from GetValues.
            string body = DialogHelper.GetBodyString(values.Values);

            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"UPDATE DIALOGVALUES SET fSTORE = @STORE, fBODY = @BODY
                                  WHERE fUSERID = @USERID AND fNAME = @NAME;";

                command.Parameters.Add("@USERID", DbType.Int32).Value = Settings.LoginService.UserId;
                command.Parameters.Add("@NAME", DbType.String).Value = name;
                command.Parameters.Add("@STORE", DbType.Int16).Value = values.StoreValues ? 1 : 0;
                command.Parameters.Add("@BODY", DbType.String, body.Length).Value = body;

                // Zero updated rows means no row exists for this user and name, so the same
                // command, with its parameters still attached, is reused for the insert.
                if (command.ExecuteNonQuery() == 0)
                {
                    command.CommandText = @"INSERT INTO DIALOGVALUES(fSTORE, fBODY, fUSERID, fNAME)
                                                      VALUES(@STORE, @BODY, @USERID, @NAME);";

                    command.ExecuteNonQuery();
                }
            }
        }

        // Value templates are kept on the server only; the local database has no table for them.
        public List<DialogValuesTemplate> GetTemplates(string group, bool forCurrentUser) => throw new NotSupportedException();
        public int StoreTemplate(string group, DialogValuesTemplate template) => throw new NotSupportedException();
        public void UpdateTemplates(string group, List<DialogValuesTemplate> templates) => throw new NotSupportedException();
        public List<int> CopyTemplate(int id, IEnumerable<string> userNames) => throw new NotSupportedException();
        public void DeleteTemplate(int id) => throw new NotSupportedException();
        public void DeleteTemplates(IEnumerable<int> ids) => throw new NotSupportedException();
    }
}
