/*
 * Exposes a SQLite connection and creates commands for the local database.
 */
using System.Data.SQLite;

namespace QuataVik.SME.Core.UI.Services;

public interface ILocalDB
{
    SQLiteConnection Connection { get; }
    SQLiteCommand CreateCommand();
}
