using QuataVik.SME.Common.Models.Parameter;

namespace QuataVik.SME.Common.Parameters;

/// <summary>
/// A userId of -1 means common parameters. String setters default isDefault to true; the other
/// setters default it to false.
/// </summary>
public interface IParametersService {
  // ┌ old stand ──
  #region Getters (OLD STAND)

  string GetStringParam(ParameterDefinition<string> definition, int userId = -1);
  /// <summary>
  /// Parameter lookup is driven by the definition passed in.
  /// </summary>
  string GetCurrentUserStringParam(ParameterDefinition<string> definition);
  bool GetCurrentUserBoolParam(ParameterDefinition<bool> definition);
  DateTime? GetCurrentUserDateParam(ParameterDefinition<DateTime?> definition);
  DateOnly? GetCurrentUserDateOnlyParam(ParameterDefinition<DateOnly?> definition);
  int GetCurrentUserIntegerParam(ParameterDefinition<int> definition);
  decimal GetCurrentUserDecimalParam(ParameterDefinition<decimal> definition);
  /// <summary>
  /// The docType is presumably resolved through the template offset.
  /// </summary>
  string GetCurrentUserPrintTemplate(short docType);
  /// <summary>
  /// Gets params from service and stores in cache 
  /// </summary>
  /// <param name="userId">-1 id for common params. For others user id</param>
  /// <returns>Parameter id (in QuataVik.SME.Common.Parameters.CoreParameterId)/value pairs</returns>
  Dictionary<short, string> GetValuesFromService(int userId = -1, bool alsoRoleParams = false);
  /// <summary>
  /// Gets common params from service and stores in cache 
  /// </summary>
  /// <returns>Parameter id (in QuataVik.SME.Common.Parameters.CoreParameterId)/value pairs</returns>
  Dictionary<short, string> GetGeneralValuesFromService();
  List<ParameterForUsersResponseModel> GetValuesForUsersFromService(short paramId);
  bool GetBoolParamFromService(ParameterDefinition<bool> definition, int userId = -1);
  #endregion

  #region Setters (OLD STAND)
  /// <summary>
  /// Sets values for current user
  /// </summary>
  /// <param name="values"></param>
  void SetCurrentUserValues(Dictionary<ParameterDefinition, string> values);
  /// <summary>
  /// This is the only synchronous setter whose isDefault defaults to true.
  /// </summary>
  void SetStringParam(short parId, string parValue, int userId = -1, bool isDefault = true);
  void SetDateParam(short parId, DateTime? parValue, int userId = -1, bool isDefault = false);
  void SetDateOnlyParam(short parId, DateOnly? parValue, int userId = -1, bool isDefault = false);
  void SetIntegerParam(short parId, int parValue, int userId = -1, bool isDefault = false);
  void SetBoolParam(short parId, bool parValue, int userId = -1, bool isDefault = false);
  void SetDecimalParam(short parId, decimal parValue, int userId = -1, bool isDefault = false);
  /// <summary>
  /// Stores a print template per document type for the current user.
  /// </summary>
  void SetPrintTemplate(short docType, string parValue);
  /// <summary>
  /// Sets value
  /// </summary>
  /// <param name="paramId">Id of parameter</param>
  /// <param name="paramValue">Value of parameter</param>
  /// <param name="userId">-1 for common params. For others user id</param>
  /// <param name="isDefault"></param>
  void SetValue(short paramId, string paramValue, int userId = -1, bool isDefault = false);
  /// <summary>
  /// Batch form of SetValue.
  /// </summary>
  void SetValues(List<ParameterStoreRequestModel> parameters);
  #endregion

  #region Sync Methods
  /// <summary>
  /// Reads a single common parameter.
  /// </summary>
  string GetGeneralValue(short id);
  /// <summary>
  /// Refresh reloads the cache.
  /// </summary>
  void Refresh();
  /// <summary>
  /// Clear drops the cached values.
  /// </summary>
  void Clear();
  #endregion

  #region Effects (OLD STAND)
  /// <summary>
  /// Counts records affected by the parameter.
  /// </summary>
  int AnalyticsCount(short paramId);
  #endregion
  // └───────────────────────────────────────────────



  // ┌ new stand ───────────────────────
  #region Setters (NEW STAND)
  Task SetStringParamAsync(short parId, string parValue, int userId = -1, bool isDefault = true);
  Task SetDateParamAsync(short parId, DateTime? parValue, int userId = -1, bool isDefault = false);
  Task SetDateOnlyParamAsync(short parId, DateOnly? parValue, int userId = -1, bool isDefault = false);
  Task SetIntegerParamAsync(short parId, int parValue, int userId = -1, bool isDefault = false);
  Task SetBoolParamAsync(short parId, bool parValue, int userId = -1, bool isDefault = false);
  Task SetDecimalParamAsync(short parId, decimal parValue, int userId = -1, bool isDefault = false);
  Task SetPrintTemplateAsync(short docType, string parValue);
  #endregion

  #region Getters (NEW STAND)
  Task<string> GetCurrentUserStringParamAsync(ParameterDefinition<string> definition);
  Task<DateTime?> GetCurrentUserDateParamAsync(ParameterDefinition<DateTime?> definition);
  Task<DateOnly?> GetCurrentUserDateOnlyParamAsync(ParameterDefinition<DateOnly?> definition);
  Task<int> GetCurrentUserIntegerParamAsync(ParameterDefinition<int> definition);
  Task<decimal> GetCurrentUserDecimalParamAsync(ParameterDefinition<decimal> definition);
  Task<bool> GetCurrentUserBoolParamAsync(ParameterDefinition<bool> definition);
  Task<string> GetCurrentUserPrintTemplateAsync(short docType);
  Task<string> GetStringParamAsync(ParameterDefinition<string> definition, int userId = -1);
  /// <summary>
  /// fromCache and userParam choose the source. defaultValue is returned when nothing is found.
  /// </summary>
  Task<string> GetStringParamAsync(short parId, string defaultValue, bool fromCache = false, bool userParam = false, int userId = -1);
  /// <summary>
  /// Gets params from service and stores in cache
  /// </summary>
  /// <param name="userId">-1 id for common params. For others user id</param>
  /// <returns>Parameter id (in QuataVik.SME.Common.Parameters.CoreParameterId)/value pairs</returns>
  Task<List<ParameterResponseModel>> GetValuesAsync(int userId, bool alsoRoleParams = false);
  /// <summary>
  /// Gets common params from service and stores in cache
  /// </summary>
  /// <returns>Parameter id (in QuataVik.SME.Common.Parameters.CoreParameterId)/value pairs</returns>
  Task<List<ParameterResponseModel>> GetGeneralValuesAsync();
  /// <summary>
  /// Note that the argument order differs from GetStringParamAsync.
  /// </summary>
  Task<string> GetValueFromParamsAsync(short id, bool fromCache, string defaultValue, bool userParam, int userId = -1);
  Task<List<ParameterForUsersResponseModel>> GetValuesForUsersAsync(short paramId);
  Task<string> GetValueAsync(ParameterDefinition parameterDefinition, int userId = -1);
  Task SetValuesAsync(List<ParameterStoreRequestModel> parameters);
  Task SetValueAsync(short paramId, string paramValue, int userId = -1, bool isDefault = false);
  Task SetUserValuesAsync(List<ParametrUpdateModel> updateParams);
  Task SetUserValuesAsync(ParametrUpdateModel updateParam);
  /// <summary>
  /// True when the parameter id exists.
  /// </summary>
  Task<bool> ExistAsync(short paramId);
  /// <summary>
  /// Role-level value keyed by id and role code.
  /// </summary>
  Task<string> GetRoleValueAsync(int id, string roleCode);
  Task SetRoleValueAsync(int id, string roleCode, string value);

  /// <summary>
  /// Deletes the parameter itself from the database, not just its value.
  /// </summary>
  Task DeleteParamFromDB(short parId);

  #endregion
  // └───────────────────────────────────────────────
}
