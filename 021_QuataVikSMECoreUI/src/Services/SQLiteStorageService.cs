/*
 * Manages one local SQLite file that holds cached data, downloaded from a cache functions service
 * or built locally. StoreInUserBasedLocalStorage picks the file, either "<Database>_data.db3" or
 * "<Database>_metadata.db3" under Settings.LocalStoragePath, and the matching lazily opened
 * connection. A Caches table holds one Base64 timestamp per cache id. Each cache selected by its
 * definition's storage flag gets a table Cache<id>, keyed by KeyJSON, with a Base64 timestamp and
 * an encrypted JSON value. Most data methods check ExistDatabase first, because opening Connection
 * on a missing file would create it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Text;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Caches;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.Services
{
    public class SQLiteStorageService : IDisposable
    {
        private readonly ICacheFunctionsService _cacheFunctionsService;

        /// <summary>
        /// One connection per storage mode, each opened on first use of Connection and released by
        /// Dispose.
        /// </summary>
        private SQLiteConnection _metadataConnection;
        private SQLiteConnection _dataConnection;

		public SQLiteStorageService(ICacheFunctionsService cacheFunctionsService)
		{
			_cacheFunctionsService = cacheFunctionsService;
		}

		/// <summary>
		/// Declared required, so callers must set it in the object initializer. Changing it later
		/// switches both the file name and the connection that Connection returns.
		/// </summary>
		public required bool StoreInUserBasedLocalStorage { get; set; }

		/// <summary>
		/// For example, with database "Main" and the flag set, the path is
		/// LocalStoragePath\Main_data.db3.
		/// </summary>
		private string GetMetaDataFile() 
            => Path.Combine(Settings.LocalStoragePath, $"{Settings.LoginService.Database}{(StoreInUserBasedLocalStorage ? "_data" : "_metadata")}.db3");

        public SQLiteConnection Connection
        {
            get
            {
                if (StoreInUserBasedLocalStorage)
                {
                    _dataConnection ??= CreateConnection();
                    return _dataConnection;
                }
                else
                {
                    _metadataConnection ??= CreateConnection();
                    return _metadataConnection;
                }
            }
        }

        private SQLiteConnection CreateConnection()
        {
            // The file uses UTF-16 text and ISO 8601 dates read back as local time.
            var connectionStringBuilder = new SQLiteConnectionStringBuilder
            {
                DataSource = GetMetaDataFile(),
                UseUTF16Encoding = true,
                DateTimeFormat = SQLiteDateFormats.ISO8601,
                DateTimeKind = DateTimeKind.Local,
            };
            var connection = new SQLiteConnection(connectionStringBuilder.ConnectionString);
            connection.Open();
            return connection;
        }

        public void DeleteDatabase()
        {
            if (ExistDatabase())
            {
                File.Delete(GetMetaDataFile());
            }
        }

        public bool ExistDatabase()
        {
            return File.Exists(GetMetaDataFile());
        }

        /// <summary>
        /// Replaces any existing file at GetMetaDataFile with the raw bytes returned by the service
        /// for the given cache ids.
        /// </summary>
        public void SaveMetadataFileFromService(List<short> cacheIds)
        {
            byte[] bytes = _cacheFunctionsService.GetCachesMetadataFile(cacheIds);
            string file = GetMetaDataFile();
            // The directory is created first because File.Create cannot create a file in a missing
            // folder.
            if (!Directory.Exists(Settings.LocalStoragePath))
            {
                Directory.CreateDirectory(Settings.LocalStoragePath);
            }

            if (File.Exists(file))
            {
                DeleteDatabase();
            }

            using (var fs = File.Create(file))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
        }

		/// <summary>
		/// Same as SaveMetadataFileFromService, but the service returns a zip archive and its
		/// entries are extracted into the database file path.
		/// </summary>
		public void SaveMetadataZipFileFromService(List<short> cacheIds)
		{
			byte[] zip = _cacheFunctionsService.GetCachesMetadataZipFile(cacheIds);
			string file = GetMetaDataFile();
			if (!Directory.Exists(Settings.LocalStoragePath))
			{
				Directory.CreateDirectory(Settings.LocalStoragePath);
			}
			if (File.Exists(file))
			{
				DeleteDatabase();
			}

			using (var zipStream = new MemoryStream(zip))
			{
				using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Read))
				{
					foreach (var entry in archive.Entries)
					{
						// The file is created again for each entry, so its content is the entry
						// written last.
						using (var fs = File.Create(file))
						{
							entry.Open().CopyTo(fs);
						}
					}
				}
			}
		}

        /// <summary>
        /// The directory must exist before Connection opens, since SQLite creates the file on open
        /// but not its folder.
        /// </summary>
        public void CreateTablesIfNotExists()
        {
            if (!Directory.Exists(Settings.LocalStoragePath))
            {
                Directory.CreateDirectory(Settings.LocalStoragePath);
            }

            using (var command = Connection.CreateCommand())
            {
                command.CommandText = "create table if not exists Caches(CacheId integer not null primary key, TS text not null);";
                command.ExecuteNonQuery();

                foreach (var def in _cacheFunctionsService.CacheDefinitions.Values)
                {
					// Only caches meant for this instance's mode get a table. For example, the
					// user-based instance creates Cache12 only if definition 12 has
					// StoreInUserBasedLocalStorage set.
					if (StoreInUserBasedLocalStorage && def.StoreInUserBasedLocalStorage || !StoreInUserBasedLocalStorage && def.StoreInLocalStorage)
					{
						command.CommandText = $"create table if not exists Cache{def.CacheId}(KeyJSON text not null primary key, TS text not null, ValueJSON text not null);";
						command.ExecuteNonQuery();
					}
                }
            }
        }

        public void DeleteCachesTables()
        {
            // Returns early when the file is missing so that Connection does not create an empty
            // database just to drop tables.
            if (!File.Exists(GetMetaDataFile()))
            {
                return;
            }

            using (var command = Connection.CreateCommand())
            {
                command.CommandText = "drop table if exists Caches;";
                command.ExecuteNonQuery();

                foreach (var def in _cacheFunctionsService.CacheDefinitions.Values)
                {
					if (StoreInUserBasedLocalStorage && def.StoreInUserBasedLocalStorage || !StoreInUserBasedLocalStorage && def.StoreInLocalStorage)
					{
						command.CommandText = $"drop table if exists Cache{def.CacheId};";
						command.ExecuteNonQuery();
					}
                }
            }
        }

        /// <summary>
        /// Returns null when the file is missing. When no Caches row exists for the id,
        /// ExecuteScalar yields null, Convert.ToString turns it into an empty string, and the
        /// result is an empty array.
        /// </summary>
        internal byte[] GetCacheTS(short cacheId)
        {
            if (!ExistDatabase())
            {
                return null;
            }

            using (var command = Connection.CreateCommand())
            {
                command.CommandText = @"select TS
                                 from Caches
                                 where CacheId = @CacheId;";

                command.Parameters.Add("@CacheId", DbType.Int32).Value = cacheId;

                var len = command.ExecuteScalar();
                return Convert.FromBase64String(Convert.ToString(len));
            }
        }

        internal void AddOrUpdateCacheTS(short cacheId, byte[] ts)
        {
            if (!ExistDatabase())
            {
                return;
            }

            // The update and the possible insert run inside one transaction and are committed
            // together.
            using (var command = Connection.CreateCommand())
            {
                using (var transaction = Connection.BeginTransaction())
                {
                    command.CommandText = @"update Caches
                                 set TS = @TS
                                 where CacheId = @CacheId;";

                    command.Parameters.Add("@CacheId", DbType.Int32).Value = cacheId;
                    command.Parameters.Add("@TS", DbType.String).Value = Convert.ToBase64String(ts);

                    var len = command.ExecuteNonQuery();
                    if (len == 0)
                    {
                        command.CommandText = @"insert into Caches (CacheId, TS)
                                                 values (@CacheId, @TS)";

                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns null when the file is missing. Otherwise all rows of Cache&lt;id&gt; are
        /// returned, with TS decoded from Base64 and ValueJSON decrypted. The table must already
        /// exist, for example from CreateTablesIfNotExists.
        /// </summary>
        internal List<CacheRowJSON> GetCacheData(short cacheId)
        {
            if (!ExistDatabase())
            {
                return null;
            }

            var list = new List<CacheRowJSON>();
            using (var command = Connection.CreateCommand())
            {
                command.CommandText = $@"select KeyJSON, TS, ValueJSON
                                 from Cache{cacheId}";



                using (var result = command.ExecuteReader())
                {
                    while (result.Read())
                    {
                        list.Add(new CacheRowJSON(result.GetString(0), Convert.FromBase64String(result.GetString(1)), EncryptHelper.Decrypt(result.GetString(2))));
                    }
                    return list;
                }
            }
        }

        /// <summary>
        /// Upserts rows by KeyJSON. Each row is serialized whole to JSON with the shared options,
        /// encrypted, and stored with its Base64 timestamp. An existing key is replaced.
        /// </summary>
        internal void AddOrUpdateCacheData<TRow>(short cacheId, List<TRow> rows) where TRow : CacheRowBase, new()
        {
            if (!ExistDatabase())
            {
                return;
            }

            using (var command = Connection.CreateCommand())
            {
                using (var transaction = Connection.BeginTransaction())
                {
                    command.CommandText = $@"insert or replace into Cache{cacheId} (KeyJSON, TS, ValueJSON)
                                                      values (@KeyJSON, @TS, @ValueJSON)";

                    // The parameters are declared once and only their values change per row, so
                    // one prepared insert serves the whole batch.
                    command.Parameters.Add("@KeyJSON", DbType.String);
                    command.Parameters.Add("@TS", DbType.String);
                    command.Parameters.Add("@ValueJSON", DbType.String);

                    foreach (var r in rows)
                    {
                        command.Parameters["@KeyJSON"].Value = r.KeyJSON;
                        command.Parameters["@TS"].Value = Convert.ToBase64String(r.TS);
                        command.Parameters["@ValueJSON"].Value = EncryptHelper.Encrypt(System.Text.Json.JsonSerializer.Serialize(r, JsonSerializerFactory.JsonOptions));

                        command.ExecuteNonQuery();
                    }
                    // A single commit covers all rows, so the batch is written as a unit.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the rows whose KeyJSON matches each key in one transaction. Keys with no row
        /// delete nothing.
        /// </summary>
        internal void DeleteCacheData(short cacheId, List<string> keys)
        {
            if (!ExistDatabase())
            {
                return;
            }

            using (var command = Connection.CreateCommand())
            {
                using (var transaction = Connection.BeginTransaction())
                {
                    command.CommandText = $@"delete from Cache{cacheId}
                                 where KeyJSON=@KeyJSON";

                    command.Parameters.Add("@KeyJSON", DbType.String);

                    foreach (var key in keys)
                    {
                        command.Parameters["@KeyJSON"].Value = key;

                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Closes whichever connections were opened and clears the fields, so a later access to
        /// Connection would open a new one.
        /// </summary>
        public void Dispose()
        {
            if (_metadataConnection != null)
            {
                if (_metadataConnection.State != ConnectionState.Closed)
                {
                    _metadataConnection.Close();
                }
                _metadataConnection = null;
            }

            if (_dataConnection != null)
            {
                if (_dataConnection.State != ConnectionState.Closed)
                {
                    _dataConnection.Close();
                }
                _dataConnection = null;
            }
            
            GC.SuppressFinalize(this);
        }
    }
}
