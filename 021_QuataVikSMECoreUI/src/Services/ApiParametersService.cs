/*
 * Reads and writes parameter values keyed by short id through the API client, with a local SQLite
 * PARAMS table used when Settings.IsOffline is set and an in-memory dictionary as a cache. Refresh
 * fills the cache in one go, and GetValue fills it one entry at a time on misses. When offline
 * mode is available, values fetched online are copied into PARAMS so a later offline session can
 * read them. Writes go only to the API and then drop the affected ids from the cache, so the next
 * cached read fetches them again.
 */
using System.Data;
using System.Data.SQLite;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Services;

public class ApiParametersService : ParametersService
{
    /// <summary>
    /// Id-to-value cache shared by Refresh, GetValue and the setters; it is keyed by id alone, so a
    /// hit returns the stored value whatever userId the caller passes.
    /// </summary>
    private Dictionary<short, string> _cachedParameters = new Dictionary<short, string>();

    public override Dictionary<short, string> GetValuesFromService(int userId = -1, bool alsoRoleParams = false)
    {
        // -1 stands for the logged-in user.
        if (userId == -1)
            userId = Settings.LoginService.UserId;

        // Offline, the whole PARAMS table is returned and userId and alsoRoleParams are not used.
        if (Settings.IsOffline)
            return GetValuesFromLocalDB();

        return Settings.CreateApiClient().Parameter
            .GetValues(userId, alsoRoleParams)
            .ToDictionary(x => x.Id, y => y.Value);
    }

    public override Dictionary<short, string> GetGeneralValuesFromService()
    {
        return Settings.CreateApiClient().Parameter
            .GetGeneralValues()
            .ToDictionary(x => x.Id, y => y.Value);
    }

    public override List<ParameterForUsersResponseModel> GetValuesForUsersFromService(short paramId)
    {
        return Settings.CreateApiClient().Parameter
            .GetValuesForUsers(paramId);
    }

    public static void StoreValuesInLocalDB(Dictionary<short, string> keyValuePairs)
    {
        // All upserts run in one transaction: if any of them throws, Commit is skipped and
        // disposing the transaction rolls the batch back.
        using (SQLiteTransaction transaction = Settings.LocalDB.Connection.BeginTransaction())
        {
            foreach (KeyValuePair<short, string> parValue in keyValuePairs)
            {
                StoreValueInLocalDB(parValue.Key, parValue.Value);
            }
            transaction.Commit();
        }
    }

    static Dictionary<short, string> GetValuesFromLocalDB()
    {
        var dictionary = new Dictionary<short, string>();
        using (var selectCommand = Settings.LocalDB.CreateCommand())
        {
            selectCommand.CommandText = "TYPES[smallint],[string]; select fPARID, fVALUE from PARAMS;";
            using (var reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Dictionary.Add throws if PARAMS holds two rows with the same fPARID.
                    dictionary.Add(reader.GetInt16(0), reader.GetString(1));
                }
                return dictionary;
            }
        }
    }

    static string GeValueFromLocalDB(short paramId)
    {
        using (var selectCommand = Settings.LocalDB.CreateCommand())
        {
            selectCommand.CommandText = "select fVALUE from PARAMS where fPARID = @PARAMID;";

            selectCommand.Parameters.Add("@PARAMID", DbType.Int16).Value = paramId;

            // Expects a row for paramId: with none, ExecuteScalar returns null and the ToString
            // call throws.
            return selectCommand.ExecuteScalar().ToString();
        }
    }

    static void StoreValueInLocalDB(short parId, string parValue)
    {
        using (var insertCommand = Settings.LocalDB.CreateCommand())
        {
            // This is an upsert. The UPDATE runs first, and only when it changed no rows is the
            // same command rerun as an INSERT with the same two parameters. For example, if parId
            // 7 is not in PARAMS, the UPDATE returns 0 and the row (7, parValue) is inserted.
            insertCommand.CommandText = "UPDATE PARAMS SET fVALUE = @PARAMVALUE WHERE fPARID = @PARAMID";

            insertCommand.Parameters.Add("@PARAMID", DbType.Int16).Value = parId;
            insertCommand.Parameters.Add("@PARAMVALUE", DbType.String).Value = parValue;

            if (insertCommand.ExecuteNonQuery() == 0)
            {
                insertCommand.CommandText = "INSERT INTO PARAMS(fPARID, fVALUE) values (@PARAMID, @PARAMVALUE)";
                insertCommand.ExecuteNonQuery();
            }
        }
    }

    public override void Refresh()
    {
        if (Settings.IsOffline)
            _cachedParameters = GetValuesFromLocalDB();
        else
        {
            _cachedParameters = GetValuesFromService(alsoRoleParams: true);
            if (Settings.OfflineModeIsAvailable)
                StoreValuesInLocalDB(_cachedParameters);
        }
    }

    protected override string GetValue(ParameterDefinition definition, int userId)
    {
        return GetValue(definition.Id, definition.UseFromCacheUI, definition.UserParam, userId);
    }

    public override string GetValue(short id, bool fromCache, bool userParam, int userId = -1)
    {
        string value;
        if (fromCache)
        {
            // On a miss while offline, only the current user (-1) can be served, from PARAMS and
            // without caching the result; offline for another user throws NotSupportedException.
            // Online, the value is fetched, cached and, when offline mode is available, written to
            // PARAMS.
            if (!_cachedParameters.TryGetValue(id, out value))
            {
                if (Settings.IsOffline)
                    if (userId == -1)
                        value = GeValueFromLocalDB(id);
                    else
                        throw new NotSupportedException();
                else
                {
                    value = GetValueFromService(id, userId);
                    _cachedParameters.Add(id, value);
                    if (Settings.OfflineModeIsAvailable)
                        StoreValueInLocalDB(id, value);
                }
            }
        }
        else
            value = GetValueFromService(id, userId);

        return value;
    }

    static string GetValueFromService(short id, int userId = -1)
    {
        return Settings.CreateApiClient().Parameter
            .GetValue(id, userId);
    }

    public override string GetGeneralValue(short id)
    {
        return Settings.CreateApiClient().Parameter.GetGeneralValue(id);
    }

    public override void SetValues(List<ParameterStoreRequestModel> requestModel)
    {
        // The API write runs first, so if it throws no cache entry is removed; PARAMS is not
        // changed here.
        Settings.CreateApiClient().Parameter
            .SetValues(requestModel);

        foreach (var parameter in requestModel)
            _cachedParameters.Remove(parameter.Id);
    }

    public override void SetCurrentUserValues(Dictionary<ParameterDefinition, string> values)
    {
        var requestModel = new List<ParameterStoreRequestModel>();
        foreach (var item in values) {
            // User parameters are stored for the logged-in user and the rest with -1; e.g. a
            // definition with UserParam false and value "X" becomes { Id, "X", UserId = -1 }.
            requestModel.Add(new ParameterStoreRequestModel { Id = item.Key.Id, Value = item.Value, UserId = item.Key.UserParam ? Settings.LoginService.UserId : -1 });
        }
        SetValues(requestModel);
    }
    
    public override void SetValue(short id, string value, int userId = -1, bool isDefault = false)
    {
        Settings.CreateApiClient().Parameter
            .SetValue(id, value, userId, isDefault);

        // Same order as SetValues: write through the API, then drop the stale cache entry.
        _cachedParameters.Remove(id);
    }

    public override void Clear()
    {
        // Only the in-memory cache is emptied; PARAMS keeps its rows.
        _cachedParameters.Clear();
    }
}
