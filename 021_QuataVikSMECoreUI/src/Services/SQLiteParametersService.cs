/*
 * Reads and writes parameter values in the local SQLite database reached through Settings.LocalDB,
 * and can keep values in memory. General values live in PARAMS keyed by fPARID, and per-user
 * values live in USERPARAMS keyed by fPARAMID and fUSERID. Reads go through GetValueFromDB, which
 * tries the user row first and falls back to the general row. GetGeneralValueFromDB inserts the
 * supplied default when a general row is missing. Writes go through SetValue, which picks a
 * general upsert, a user-row delete or a user-row upsert, and drops the cached entry on the first
 * two paths.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.Services
{
	public class SQLiteParametersService : ParametersService
	{
		/// <summary>
		/// Keyed by parameter id only, so the user id takes no part in the key. Entries are added
		/// on cached reads and removed by SetValue on the general and default paths.
		/// </summary>
		private readonly Dictionary<short, string> _cachedParameters = new Dictionary<short, string>();

        public override void Clear()
        {
            _cachedParameters.Clear();
        }

		public override void Refresh()
		{
			_cachedParameters.Clear();
		}

		protected override string GetValue(ParameterDefinition definition, int userId)
		{
			string result;
			// Only definitions flagged for UI caching use the dictionary; the others go to the
			// database on every call.
			if (definition.UseFromCacheUI)
			{
				if (!_cachedParameters.TryGetValue(definition.Id, out result))
				{
					result = GetValueFromDB(definition.Id, definition.DefaultValue, definition.UserParam, userId);
					_cachedParameters.Add(definition.Id, result);
				}
			}
			else
			{
				result = GetValueFromDB(definition.Id, definition.DefaultValue, definition.UserParam, userId);
			}
			return result;
		}

		public override string GetValue(short id, bool fromCache, bool userParam, int userId = -1)
		{
			string result;
			if (fromCache)
			{
				if (!_cachedParameters.TryGetValue(id, out result))
				{
					// The default passed here is an empty string, so a parameter with no general
					// row is inserted into PARAMS with an empty value.
					result = GetValueFromDB(id, "", userParam, userId);
					_cachedParameters.Add(id, result);
				}
			}
			else
			{
				result = GetValueFromDB(id, "", userParam, userId);
			}
			return result;
		}

		public override string GetGeneralValue(short id)
		{
			return GetGeneralValueFromDB(id, "");
		}

		/// <summary>
		/// With userParam false or userId -1 the general value is returned. Otherwise the
		/// USERPARAMS row is read, and if none exists (ExecuteScalar returns null) the general
		/// value is used instead. For example, id 7 with user 3 and no user row returns PARAMS'
		/// value for 7.
		/// </summary>
		private static string GetValueFromDB(short id, string defaultValue, bool userParam, int userId)
		{
			var value = "";
			if (!userParam || userId == -1)
			{
				value = GetGeneralValueFromDB(id, defaultValue);
			}
			else
			{
				using (var command = Settings.LocalDB.CreateCommand())
				{
					// The TYPES prefix is a System.Data.SQLite directive that asks for fVALUE to
					// be read back as a string.
					command.CommandText = "TYPES [string]; SELECT fVALUE FROM USERPARAMS WHERE fPARAMID = @PARAMID AND fUSERID = @USERID";

					command.Parameters.Add("@PARAMID", DbType.Int16).Value = id;
					command.Parameters.Add("@USERID", DbType.Int32).Value = userId;

					var len = command.ExecuteScalar();
					if (len == null)
					{
						value = GetGeneralValueFromDB(id, defaultValue);
					}
					else
					{
						value = len.ToString();
					}
				}
			}

			return value;
		}

		private static string GetGeneralValueFromDB(short paramId, string defaultValue)
		{
			using (var command = Settings.LocalDB.CreateCommand())
			{
				command.CommandText = @"TYPES [string]; 
                                select fVALUE from PARAMS where fPARID = @PARAMID;";

				command.Parameters.Add("@PARAMID", DbType.Int16).Value = paramId;

				var value = command.ExecuteScalar();
				if (value != null)
				{
					return value.ToString();
				}

				// Reached only when the select found no row, so a read of an unknown general
				// parameter also stores its default.
				command.CommandText = @"insert into PARAMS (fPARID, fVALUE) 
                                                values (@PARAMID, @Value)";

				command.Parameters.Add("@Value", DbType.String).Value = defaultValue;
				command.ExecuteNonQuery();
				return defaultValue;
			}
		}

		/// <summary>
		/// Each request is written separately through SetValue with the request's own UserId, so -1
		/// writes the general value.
		/// </summary>
		public override void SetValues(List<ParameterStoreRequestModel> requestModel)
		{
			foreach (var parameter in requestModel)
				SetValue(parameter.Id, parameter.Value, parameter.UserId);
		}

		/// <summary>
		/// A UserId of -1 stores a value that is not tied to a user, as the service does.
		/// </summary>
		public override void SetCurrentUserValues(Dictionary<ParameterDefinition, string> values)
		{
			foreach (var item in values)
				SetValue(item.Key.Id, item.Value, item.Key.UserParam ? Settings.LoginService.UserId : -1);
		}

		// The service's lists of values are not kept in the local database.
		public override Dictionary<short, string> GetValuesFromService(int userId = -1, bool alsoRoleParams = false) => throw new NotSupportedException();
		public override Dictionary<short, string> GetGeneralValuesFromService() => throw new NotSupportedException();
		public override List<ParameterForUsersResponseModel> GetValuesForUsersFromService(short paramId) => throw new NotSupportedException();

		/// <summary>
		/// With userId -1 the general row is upserted. With isDefault the user's row is deleted, so
		/// later reads fall back to the general value. Otherwise the user's row is upserted.
		/// </summary>
		public override void SetValue(short id, string value, int userId = -1, bool isDefault = false)
		{
			if (userId == -1)
			{
				SetGeneralValueInDB(id, value);
				// Removing the cached entry makes the next cached read fetch the new value from
				// the database.
				_cachedParameters.Remove(id);
			}
			else if (isDefault)
			{
				DeleteUserParamFromDB(id, userId);
				_cachedParameters.Remove(id);
				return;
			}
			else
			{
				UpdateUserParamValueInDB(id, value, userId);
			}
		}

		private static void SetGeneralValueInDB(short parId, string parValue)
		{
			using (var command = Settings.LocalDB.CreateCommand())
			{
				command.CommandText = @"UPDATE PARAMS SET fVALUE = @PARAMVALUE WHERE fPARID = @PARAMID";

				command.Parameters.Add("@PARAMID", DbType.Int16).Value = parId;
				command.Parameters.Add("@PARAMVALUE", DbType.String).Value = parValue;

				// An update that touches zero rows means the row does not exist yet, so the insert
				// reuses the parameters already bound.
				if (command.ExecuteNonQuery() == 0) //if the value wasn't inserted before, insert it
				{
					command.CommandText = @"INSERT INTO PARAMS(fPARID, fVALUE) values (@PARAMID, @PARAMVALUE)";

					command.ExecuteNonQuery();
				}
			}
		}

		private static void DeleteUserParamFromDB(short parId, int userId)
		{
			using (var command = Settings.LocalDB.CreateCommand())
			{
				command.CommandText = @"DELETE from USERPARAMS WHERE fPARAMID = @PARAMID and fUSERID = @USERID";

				command.Parameters.Add("@USERID", DbType.Int32).Value = userId;
				command.Parameters.Add("@PARAMID", DbType.Int16).Value = parId;

				command.ExecuteNonQuery();
			}
		}

		private static void UpdateUserParamValueInDB(short parId, string parValue, int userId)
		{
			using (var command = Settings.LocalDB.CreateCommand())
			{
				command.CommandText = @"UPDATE USERPARAMS SET fVALUE = @PARAMVALUE WHERE fPARAMID = @PARAMID AND fUSERID = @USERID;";

				command.Parameters.Add("@USERID", DbType.Int32).Value = userId;
				command.Parameters.Add("@PARAMID", DbType.Int16).Value = parId;
				command.Parameters.Add("@PARAMVALUE", DbType.String).Value = parValue;

				// Same update-then-insert pattern as the general value, scoped to one user and
				// parameter pair.
				if (command.ExecuteNonQuery() == 0) //if the value wasn't inserted before, insert it
				{
					command.CommandText = @"INSERT INTO USERPARAMS(fUSERID, fPARAMID, fVALUE) VALUES(@USERID, @PARAMID, @PARAMVALUE)";

					command.ExecuteNonQuery();
				}
			}
		}
	}
}
