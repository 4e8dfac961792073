/*
 * Keeps named layouts in the local LAYOUTVALUES table, where a row is identified by user id, name
 * and caption and holds a type byte and a body string. Store, Delete, EditCaption and GetBody take
 * the user from the LayoutRow when it has one and fall back to the logged-in user. GetList,
 * IsDeleteLayoutRow and ExistsLayoutRow always use the logged-in user. Each method opens its own
 * command on Settings.LocalDB and disposes it before returning, and IsDeleteLayoutRow calls
 * ExistsLayoutRow before deleting.
 */
using QuataVik.SME.Common.Models.Layout;
using System;
using System.Collections.Generic;
using System.Data;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Services
{
    public class SQLiteLayoutService : ILayoutService
    {
        public bool Store(LayoutRow layout)
        {
            using (var command = Settings.LocalDB.CreateCommand())
            {
                // A non-null UserId on the layout wins; otherwise the row belongs to the logged-in
                // user. Delete, EditCaption and GetBody make the same choice.
                command.Parameters.Add("@UserID", DbType.Int32).Value = layout.UserId is not null
                    ? layout.UserId
                    : Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = layout.Name;
                command.Parameters.Add("@Caption", DbType.String).Value = layout.Caption;
                command.Parameters.Add("@Type", DbType.Byte).Value = layout.LayoutType;
                command.Parameters.Add("@Body", DbType.String, layout.Body.Length).Value = layout.Body;

                command.CommandText = @"UPDATE LAYOUTVALUES SET fTYPE = @Type, fBODY = @Body
                                 WHERE fUSERID = @UserID AND fNAME = @Name AND fCAPTION = @Caption ";

                // An existing row with this user, name and caption gets its type and body
                // replaced; when nothing matched, the same parameters are reused for the insert.
                if (command.ExecuteNonQuery() == 0)
                {
                    command.CommandText = @"INSERT INTO LAYOUTVALUES(fTYPE, fBODY, fUSERID, fNAME, fCAPTION)
                                                     VALUES(@Type, @Body, @UserID, @Name, @Caption)";

                    // True only when a new row was inserted.
                    return command.ExecuteNonQuery() != 0;
                }

                // Reached after a successful update, so false here does not mean the write failed.
                return false;
            }
        }

        /// <summary>
        /// Lists every caption stored under this name for the logged-in user; Name is copied from
        /// the argument, and UserId is not set on the returned rows.
        /// </summary>
        public List<LayoutRow> GetList(string name)
        {
            List<LayoutRow> layouts = new List<LayoutRow>();

            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"TYPES [tinyint], [string], [string];
                                    SELECT fTYPE, fBODY, fCAPTION FROM LAYOUTVALUES
                                       WHERE fUSERID = @UserID AND fNAME = @Name;";

                command.Parameters.Add("@UserID", DbType.Int32).Value = Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = name;

                using (var rdr = command.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    // Ordinals are fetched once before the loop; under SequentialAccess each row
                    // must be read in ordinal order, which the initializer keeps: fTYPE, then
                    // fBODY, then fCAPTION.
                    int typeFieldOrdinal = rdr.GetOrdinal("fTYPE"), bodyFieldOrdinal = rdr.GetOrdinal("fBODY"),
                        captionFieldOrdinal = rdr.GetOrdinal("fCAPTION");

                    while (rdr.Read())
                    {
                        layouts.Add(new LayoutRow()
                        {
                            Name = name, LayoutType = rdr.GetByte(typeFieldOrdinal),
                            Body = rdr.ColumnToString(bodyFieldOrdinal), Caption = rdr.GetString(captionFieldOrdinal)
                        });
                    }
                }
            }

            return layouts;
        }

        /// <summary>
        /// True when at least one row with this user, name and caption was removed.
        /// </summary>
        public bool Delete(LayoutRow layout)
        {
            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"DELETE FROM LAYOUTVALUES
                                WHERE fUSERID = @UserID AND fNAME = @Name AND fCAPTION = @Caption;";

                command.Parameters.Add("@UserID", DbType.Int32).Value = layout.UserId is not null
                    ? layout.UserId
                    : Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = layout.Name;
                command.Parameters.Add("@Caption", DbType.String).Value = layout.Caption;

                return command.ExecuteNonQuery() != 0;
            }
        }

        /// <summary>
        /// Renames the matching row's caption; returns false when no row has the old caption.
        /// </summary>
        public bool EditCaption(LayoutRow layout, string newCaption)
        {
            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"update LAYOUTVALUES set fCAPTION = @NewCaption
                                where fUSERID = @UserID and fNAME = @Name and fCAPTION = @Caption;";

                command.Parameters.Add("@UserID", DbType.Int32).Value = layout.UserId is not null
                    ? layout.UserId
                    : Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = layout.Name;
                command.Parameters.Add("@Caption", DbType.String).Value = layout.Caption;
                command.Parameters.Add("@NewCaption", DbType.String).Value = newCaption;

                return command.ExecuteNonQuery() != 0;
            }
        }

        public string GetBody(LayoutRow layout)
        {
            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"TYPES [string];
                                select fBODY from LAYOUTVALUES
                                where fUSERID = @UserID and fNAME = @Name and fCAPTION = @Caption;";

                command.Parameters.Add("@UserID", DbType.Int32).Value = layout.UserId is not null
                    ? layout.UserId
                    : Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = layout.Name;
                command.Parameters.Add("@Caption", DbType.String).Value = layout.Caption;

                // Stays null when no row matches, so a missing layout gives null.
                string result = null;

                using (var rdr = command.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    if (rdr.Read())
                    {
                        result = rdr.ColumnToString(0);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns false without deleting when the row is absent; both queries use the logged-in
        /// user, never a LayoutRow user.
        /// </summary>
        public bool IsDeleteLayoutRow(string name, string caption)
        {
            if (!ExistsLayoutRow(name, caption))
                return false;

            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"DELETE FROM LAYOUTVALUES 
                                    WHERE fUSERID = @UserID AND fNAME = @Name AND fCAPTION = @Caption;";

                command.Parameters.Add("@UserID", DbType.Int32).Value = Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = name;
                command.Parameters.Add("@Caption", DbType.String).Value = caption;

                return command.ExecuteNonQuery() != 0;
            }
        }

        public bool ExistsLayoutRow(string name, string caption)
        {
            using (var command = Settings.LocalDB.CreateCommand())
            {
                command.CommandText = @"TYPES [tinyint];
                              SELECT fTYPE FROM LAYOUTVALUES WHERE fUSERID = @UserID AND fNAME = @Name AND fCAPTION = @Caption;";

                command.Parameters.Add("@UserID", DbType.Int32).Value = Settings.LoginService.UserId;
                command.Parameters.Add("@Name", DbType.String).Value = name;
                command.Parameters.Add("@Caption", DbType.String).Value = caption;

                // ExecuteScalar gives null only when no row comes back; a matching row whose fTYPE
                // is NULL yields DBNull.Value, which still counts as existing.
                return command.ExecuteScalar() is not null;
            }
        }
    }
}
