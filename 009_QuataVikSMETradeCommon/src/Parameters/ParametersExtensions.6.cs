/*
 * Exposes stored settings as extension methods on IParametersService, usually four per setting: an
 * async read, a sync read, an async write and a sync write. Reads pass a member of Definitions to
 * the service's current-user getters, so each result is whatever the service resolves for the user
 * who is logged in. Writes instead cast the same-named ParameterId member, aliased here as
 * ParameterSmarts, to short, and pass it with a user id and a default flag. No method keeps state
 * or touches another one here; each call goes straight to the service, so caching, ordering and
 * persistence are all left to the service.
 */
using ParameterSmarts = QuataVik.SME.Trade.Common.Parameters.ParameterId;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.Common.Parameters;

public static partial class ParametersExtensions
{
  /// <summary>
  /// Returns the service's Task as it is, with no async or await here. If the service throws before
  /// it hands back a task, the exception reaches the caller at the call and not at the await. The
  /// method takes no user argument, so a read is always made for the current user.
  /// </summary>
  public static Task<bool> MTBillUsePrePaymentShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillUsePrePaymentShowButton);

  /// <summary>
  /// The blocking form of the read above, using the same Definitions key, so the sync and async
  /// reads of one setting cannot disagree about which entry they look up.
  /// </summary>
  public static bool MTBillUsePrePaymentShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillUsePrePaymentShowButton);

  /// <summary>
  /// Writes are keyed by the ParameterSmarts enum cast to short, not by the Definitions object the
  /// reads use. The two keys must name the same stored entry, or a value written here is never seen
  /// by the getters. Calling it with only a value sends (id, value, -1, false). Passing userId 42
  /// and isDefault true sends those values unchanged, and the service alone decides what -1 and the
  /// flag select.
  /// </summary>
  public static Task MTBillUsePrePaymentShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillUsePrePaymentShowButton, value, userId, isDefault);

  /// <summary>
  /// Sync copy of the setter above with the same defaults. If you change a default in one, change
  /// it in the other, or the sync and async writes will target different entries.
  /// </summary>
  public static void MTBillUsePrePaymentShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillUsePrePaymentShowButton, value, userId, isDefault);

  /// <summary>
  /// Same four-method shape as the block above. Reading goes through
  /// Definitions.MTBillCreditShowButton and writing through ParameterSmarts.MTBillCreditShowButton,
  /// so renaming one member without the other separates reads from writes.
  /// </summary>
  public static Task<bool> MTBillCreditShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillCreditShowButton);

  public static bool MTBillCreditShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillCreditShowButton);

  /// <summary>
  /// Unless the caller overrides them, the value is sent with userId -1 and isDefault false.
  /// </summary>
  public static Task MTBillCreditShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillCreditShowButton, value, userId, isDefault);

  public static void MTBillCreditShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillCreditShowButton, value, userId, isDefault);

  /// <summary>
  /// A current-user bool read with no fallback handling here; any default for a missing entry comes
  /// from the service or the definition.
  /// </summary>
  public static Task<bool> MTBillPricesShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillPricesShowButton);

  public static bool MTBillPricesShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillPricesShowButton);

  /// <summary>
  /// The explicit enum-to-short cast wraps silently in an unchecked context if the enum's
  /// underlying value ever falls outside the short range, so enum values must stay within it.
  /// </summary>
  public static Task MTBillPricesShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillPricesShowButton, value, userId, isDefault);

  public static void MTBillPricesShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillPricesShowButton, value, userId, isDefault);

  /// <summary>
  /// Follows the same read path: the Definitions member goes to GetCurrentUserBoolParamAsync, and
  /// the returned task is passed back unchanged.
  /// </summary>
  public static Task<bool> MTBillPlCardPaymentShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillPlCardPaymentShowButton);

  public static bool MTBillPlCardPaymentShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillPlCardPaymentShowButton);

  /// <summary>
  /// The optional userId and isDefault are forwarded in the same order the service's
  /// SetBoolParamAsync takes them, so swapping the arguments would write the flag to a different
  /// target.
  /// </summary>
  public static Task MTBillPlCardPaymentShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillPlCardPaymentShowButton, value, userId, isDefault);

  public static void MTBillPlCardPaymentShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillPlCardPaymentShowButton, value, userId, isDefault);

  /// <summary>
  /// Like the other flags in this run, the async and sync reads share one Definitions key and
  /// differ only in blocking.
  /// </summary>
  public static Task<bool> MTBillPrintECRCheckShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillPrintECRCheckShowButton);

  public static bool MTBillPrintECRCheckShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillPrintECRCheckShowButton);

  /// <summary>
  /// Forwards value, userId and isDefault unchanged. Nothing here validates the user id, so any
  /// int, including 0 or a negative other than -1, reaches the service as given.
  /// </summary>
  public static Task MTBillPrintECRCheckShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillPrintECRCheckShowButton, value, userId, isDefault);

  public static void MTBillPrintECRCheckShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillPrintECRCheckShowButton, value, userId, isDefault);

  /// <summary>
  /// Reads the current user's value. Only a setter with an explicit userId lets a caller write for
  /// a different user, and no read here can target one.
  /// </summary>
  public static Task<bool> MTBillPrintBillShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillPrintBillShowButton);

  public static bool MTBillPrintBillShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillPrintBillShowButton);

  public static Task MTBillPrintBillShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillPrintBillShowButton, value, userId, isDefault);

  public static void MTBillPrintBillShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillPrintBillShowButton, value, userId, isDefault);

  /// <summary>
  /// The same pattern again. Each accessor is a single expression, so it adds no logic between the
  /// caller and the service.
  /// </summary>
  public static Task<bool> MTBillComplectShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillComplectShowButton);

  public static bool MTBillComplectShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillComplectShowButton);

  public static Task MTBillComplectShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillComplectShowButton, value, userId, isDefault);

  public static void MTBillComplectShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillComplectShowButton, value, userId, isDefault);

  /// <summary>
  /// Returns the service's bool task directly. Awaiting it is the caller's job.
  /// </summary>
  public static Task<bool> MTBillFilteredSearchShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillFilteredSearchShowButton);

  public static bool MTBillFilteredSearchShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillFilteredSearchShowButton);

  public static Task MTBillFilteredSearchShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillFilteredSearchShowButton, value, userId, isDefault);

  public static void MTBillFilteredSearchShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillFilteredSearchShowButton, value, userId, isDefault);

  /// <summary>
  /// This is the last of the button flags that use the shared read and write shape with optional
  /// userId and isDefault.
  /// </summary>
  public static Task<bool> MTBillFavoritesShowButtonAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillFavoritesShowButton);

  public static bool MTBillFavoritesShowButton(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillFavoritesShowButton);

  public static Task MTBillFavoritesShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillFavoritesShowButton, value, userId, isDefault);

  public static void MTBillFavoritesShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillFavoritesShowButton, value, userId, isDefault);

  /// <summary>
  /// The read is the same current-user bool lookup as every other flag here. Only the setters for
  /// this entry differ.
  /// </summary>
  public static Task<bool> DBParticipateInETLAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.DBParticipateInETL);

  public static bool DBParticipateInETL(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.DBParticipateInETL);

  /// <summary>
  /// This setter has no userId or isDefault parameters and always sends -1 and false. A write
  /// through it is therefore the same as the default-argument call of the other setters, and
  /// writing for a specific user or with the default flag needs the service called directly.
  /// </summary>
  public static Task DBParticipateInETL_setAsync(this IParametersService ps, bool value) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.DBParticipateInETL, value, -1, false);

  /// <summary>
  /// Sync copy of the fixed-argument setter above, also hard-wired to -1 and false.
  /// </summary>
  public static void DBParticipateInETL_set(this IParametersService ps, bool value) =>
      ps.SetBoolParam((short)ParameterSmarts.DBParticipateInETL, value, -1, false);

  public static Task<bool> ForETLExportDefaultValueAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.ForETLExportDefaultValue);

  public static bool ForETLExportDefaultValue(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.ForETLExportDefaultValue);

  /// <summary>
  /// Unlike the ETL flag above, this one takes the usual optional userId and isDefault, so callers
  /// can aim the write.
  /// </summary>
  public static Task ForETLExportDefaultValue_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.ForETLExportDefaultValue, value, userId, isDefault);

  public static void ForETLExportDefaultValue_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.ForETLExportDefaultValue, value, userId, isDefault);

  /// <summary>
  /// A current-user bool read through the Definitions key of the same name.
  /// </summary>
  public static Task<bool> AllowChangeETLStateInBillAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeETLStateInBill);

  public static bool AllowChangeETLStateInBill(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowChangeETLStateInBill);

  public static Task AllowChangeETLStateInBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowChangeETLStateInBill, value, userId, isDefault);

  public static void AllowChangeETLStateInBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowChangeETLStateInBill, value, userId, isDefault);

  /// <summary>
  /// Read path unchanged. Its setters below fix their arguments.
  /// </summary>
  public static Task<bool> BonusExtensionUseAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.BonusExtensionUse);

  public static bool BonusExtensionUse(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.BonusExtensionUse);

  /// <summary>
  /// Fixed to -1 and false like the ETL participation setter, so callers cannot pick a user or the
  /// default flag for this entry.
  /// </summary>
  public static Task BonusExtensionUse_setAsync(this IParametersService ps, bool value) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.BonusExtensionUse, value, -1, false);

  public static void BonusExtensionUse_set(this IParametersService ps, bool value) =>
      ps.SetBoolParam((short)ParameterSmarts.BonusExtensionUse, value, -1, false);

  /// <summary>
  /// A current-user bool read. It pairs with setters that do accept a user and the default flag.
  /// </summary>
  public static Task<bool> AllowChangePriceTypeAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangePriceType);

  public static bool AllowChangePriceType(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowChangePriceType);

  public static Task AllowChangePriceType_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowChangePriceType, value, userId, isDefault);

  public static void AllowChangePriceType_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowChangePriceType, value, userId, isDefault);

  /// <summary>
  /// The first string-typed setting. The result is string?, so a missing or empty entry may come
  /// back as null, and callers must check for it before use.
  /// </summary>
  public static Task<string?> MTBillErasePaymentsHotKeyAsync(this IParametersService ps) =>
      ps.GetCurrentUserStringParamAsync(Definitions.MTBillErasePaymentsHotKey);

  public static string? MTBillErasePaymentsHotKey(this IParametersService ps) =>
      ps.GetCurrentUserStringParam(Definitions.MTBillErasePaymentsHotKey);

  /// <summary>
  /// Passes the string through as is. Null, empty and whitespace values are all forwarded with no
  /// trimming or checking, so the service decides how each one is stored.
  /// </summary>
  public static Task MTBillErasePaymentsHotKey_setAsync(this IParametersService ps, string? value, int userId = -1, bool isDefault = false) =>
      ps.SetStringParamAsync((short)ParameterSmarts.MTBillErasePaymentsHotKey, value, userId, isDefault);

  public static void MTBillErasePaymentsHotKey_set(this IParametersService ps, string? value, int userId = -1, bool isDefault = false) =>
      ps.SetStringParam((short)ParameterSmarts.MTBillErasePaymentsHotKey, value, userId, isDefault);

  /// <summary>
  /// This run returns to bool settings that use the same current-user read.
  /// </summary>
  public static Task<bool> ShowUnitCodeColInBillAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.ShowUnitCodeColInBill);

  public static bool ShowUnitCodeColInBill(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.ShowUnitCodeColInBill);

  public static Task ShowUnitCodeColInBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.ShowUnitCodeColInBill, value, userId, isDefault);

  public static void ShowUnitCodeColInBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.ShowUnitCodeColInBill, value, userId, isDefault);

  /// <summary>
  /// Reads one flag. Whether it combines with the similarly named whole-availability flag below is
  /// up to the caller, since the two are stored and read independently.
  /// </summary>
  public static Task<bool> ShowStorageAvailabilityOnInfoPanelAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.ShowStorageAvailabilityOnInfoPanel);

  public static bool ShowStorageAvailabilityOnInfoPanel(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.ShowStorageAvailabilityOnInfoPanel);

  public static Task ShowStorageAvailabilityOnInfoPanel_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.ShowStorageAvailabilityOnInfoPanel, value, userId, isDefault);

  public static void ShowStorageAvailabilityOnInfoPanel_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.ShowStorageAvailabilityOnInfoPanel, value, userId, isDefault);

  /// <summary>
  /// A separate entry from the storage-availability flag above, with its own keys in Definitions
  /// and ParameterSmarts.
  /// </summary>
  public static Task<bool> ShowWholeAvailabilityOnInfoPanelAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.ShowWholeAvailabilityOnInfoPanel);

  public static bool ShowWholeAvailabilityOnInfoPanel(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.ShowWholeAvailabilityOnInfoPanel);

  public static Task ShowWholeAvailabilityOnInfoPanel_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.ShowWholeAvailabilityOnInfoPanel, value, userId, isDefault);

  public static void ShowWholeAvailabilityOnInfoPanel_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.ShowWholeAvailabilityOnInfoPanel, value, userId, isDefault);

  /// <summary>
  /// A current-user bool read, with setters that accept optional userId and isDefault.
  /// </summary>
  public static Task<bool> MTBillRecordAllEntriesAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillRecordAllEntries);

  public static bool MTBillRecordAllEntries(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillRecordAllEntries);

  public static Task MTBillRecordAllEntries_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillRecordAllEntries, value, userId, isDefault);

  public static void MTBillRecordAllEntries_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillRecordAllEntries, value, userId, isDefault);

  /// <summary>
  /// Comes back as a nullable string with no conversion here. Any numeric meaning is applied by the
  /// caller, which has to handle null and text that does not parse.
  /// </summary>
  public static Task<string?> MTBillRoundDegreeAsync(this IParametersService ps) =>
      ps.GetCurrentUserStringParamAsync(Definitions.MTBillRoundDegree);

  public static string? MTBillRoundDegree(this IParametersService ps) =>
      ps.GetCurrentUserStringParam(Definitions.MTBillRoundDegree);

  /// <summary>
  /// Stores whatever text it is given. Nothing here checks that the text is a number, so malformed
  /// text is stored and surfaces only when a reader tries to parse it.
  /// </summary>
  public static Task MTBillRoundDegree_setAsync(this IParametersService ps, string? value, int userId = -1, bool isDefault = false) =>
      ps.SetStringParamAsync((short)ParameterSmarts.MTBillRoundDegree, value, userId, isDefault);

  public static void MTBillRoundDegree_set(this IParametersService ps, string? value, int userId = -1, bool isDefault = false) =>
      ps.SetStringParam((short)ParameterSmarts.MTBillRoundDegree, value, userId, isDefault);

  /// <summary>
  /// A bool flag read on its own. Any interaction with the rounding text above happens in the code
  /// that reads both.
  /// </summary>
  public static Task<bool> MTBillSummRoundUpAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.MTBillSummRoundUp);

  public static bool MTBillSummRoundUp(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.MTBillSummRoundUp);

  public static Task MTBillSummRoundUp_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.MTBillSummRoundUp, value, userId, isDefault);

  public static void MTBillSummRoundUp_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.MTBillSummRoundUp, value, userId, isDefault);

  /// <summary>
  /// All four Source* settings are strings read for the current user like the others. Only their
  /// setters differ.
  /// </summary>
  public static Task<string?> SourceServerNameAsync(this IParametersService ps) =>
      ps.GetCurrentUserStringParamAsync(Definitions.SourceServerName);

  public static string? SourceServerName(this IParametersService ps) =>
      ps.GetCurrentUserStringParam(Definitions.SourceServerName);

  /// <summary>
  /// Fixed to userId -1 and isDefault true, the only setters here that pass true. A current-user
  /// read sees this write only if the service resolves current-user reads to the entry this pair
  /// selects.
  /// </summary>
  public static Task SourceServerName_setAsync(this IParametersService ps, string? value) =>
      ps.SetStringParamAsync((short)ParameterSmarts.SourceServerName, value, -1, true);

  public static void SourceServerName_set(this IParametersService ps, string? value) =>
      ps.SetStringParam((short)ParameterSmarts.SourceServerName, value, -1, true);

  public static Task<string?> SourceDataBaseNameAsync(this IParametersService ps) =>
      ps.GetCurrentUserStringParamAsync(Definitions.SourceDataBaseName);

  public static string? SourceDataBaseName(this IParametersService ps) =>
      ps.GetCurrentUserStringParam(Definitions.SourceDataBaseName);

  /// <summary>
  /// Same fixed -1 and true as the other Source* setters, so every write of this entry goes to one
  /// target whatever the caller intends.
  /// </summary>
  public static Task SourceDataBaseName_setAsync(this IParametersService ps, string? value) =>
      ps.SetStringParamAsync((short)ParameterSmarts.SourceDataBaseName, value, -1, true);

  public static void SourceDataBaseName_set(this IParametersService ps, string? value) =>
      ps.SetStringParam((short)ParameterSmarts.SourceDataBaseName, value, -1, true);

  public static Task<string?> SourceUserNameAsync(this IParametersService ps) =>
      ps.GetCurrentUserStringParamAsync(Definitions.SourceUserName);

  public static string? SourceUserName(this IParametersService ps) =>
      ps.GetCurrentUserStringParam(Definitions.SourceUserName);

  /// <summary>
  /// Hard-wired like its siblings. Callers cannot write a per-user value for this entry.
  /// </summary>
  public static Task SourceUserName_setAsync(this IParametersService ps, string? value) =>
      ps.SetStringParamAsync((short)ParameterSmarts.SourceUserName, value, -1, true);

  public static void SourceUserName_set(this IParametersService ps, string? value) =>
      ps.SetStringParam((short)ParameterSmarts.SourceUserName, value, -1, true);

  /// <summary>
  /// Returns the stored string exactly as the service gives it, possibly null, with no
  /// transformation in this method.
  /// </summary>
  public static Task<string?> SourceUserPasswordAsync(this IParametersService ps) =>
      ps.GetCurrentUserStringParamAsync(Definitions.SourceUserPassword);

  public static string? SourceUserPassword(this IParametersService ps) =>
      ps.GetCurrentUserStringParam(Definitions.SourceUserPassword);

  /// <summary>
  /// Forwards the string unchanged with -1 and true. Any encoding or protection of the value is not
  /// done in this method.
  /// </summary>
  public static Task SourceUserPassword_setAsync(this IParametersService ps, string? value) =>
      ps.SetStringParamAsync((short)ParameterSmarts.SourceUserPassword, value, -1, true);

  public static void SourceUserPassword_set(this IParametersService ps, string? value) =>
      ps.SetStringParam((short)ParameterSmarts.SourceUserPassword, value, -1, true);

  /// <summary>
  /// This run holds point-of-sale permission flags, each read for the current user and able to be
  /// set per user through the optional userId.
  /// </summary>
  public static Task<bool> AllowPOSRecordReturnFromCustomerAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSRecordReturnFromCustomer);

  public static bool AllowPOSRecordReturnFromCustomer(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowPOSRecordReturnFromCustomer);

  public static Task AllowPOSRecordReturnFromCustomer_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowPOSRecordReturnFromCustomer, value, userId, isDefault);

  public static void AllowPOSRecordReturnFromCustomer_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowPOSRecordReturnFromCustomer, value, userId, isDefault);

  /// <summary>
  /// Each flag in this run is a separate entry, so granting one permission has no effect on the
  /// others here.
  /// </summary>
  public static Task<bool> AllowPOSChangePriceAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSChangePrice);

  public static bool AllowPOSChangePrice(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowPOSChangePrice);

  public static Task AllowPOSChangePrice_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowPOSChangePrice, value, userId, isDefault);

  public static void AllowPOSChangePrice_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowPOSChangePrice, value, userId, isDefault);

  /// <summary>
  /// Reads through its own Definitions key. A true here does not imply any of the neighbouring POS
  /// flags.
  /// </summary>
  public static Task<bool> AllowPOSDeleteRowAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSDeleteRow);

  public static bool AllowPOSDeleteRow(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowPOSDeleteRow);

  public static Task AllowPOSDeleteRow_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowPOSDeleteRow, value, userId, isDefault);

  public static void AllowPOSDeleteRow_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowPOSDeleteRow, value, userId, isDefault);

  /// <summary>
  /// A current-user bool read using the same pattern as the other POS flags.
  /// </summary>
  public static Task<bool> AllowPOSDecreaseQuantityAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSDecreaseQuantity);

  public static bool AllowPOSDecreaseQuantity(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowPOSDecreaseQuantity);

  public static Task AllowPOSDecreaseQuantity_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowPOSDecreaseQuantity, value, userId, isDefault);

  public static void AllowPOSDecreaseQuantity_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowPOSDecreaseQuantity, value, userId, isDefault);

  /// <summary>
  /// Reads one flag, with no combination with the other POS flags in this method.
  /// </summary>
  public static Task<bool> AllowPOSInputFromKeyboardAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSInputFromKeyboard);

  public static bool AllowPOSInputFromKeyboard(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowPOSInputFromKeyboard);

  public static Task AllowPOSInputFromKeyboard_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowPOSInputFromKeyboard, value, userId, isDefault);

  public static void AllowPOSInputFromKeyboard_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowPOSInputFromKeyboard, value, userId, isDefault);

  /// <summary>
  /// Last of the POS flags with aimable setters. The next entry fixes its write target.
  /// </summary>
  public static Task<bool> AllowPOSRemoveCardAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSRemoveCard);

  public static bool AllowPOSRemoveCard(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.AllowPOSRemoveCard);

  public static Task AllowPOSRemoveCard_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.AllowPOSRemoveCard, value, userId, isDefault);

  public static void AllowPOSRemoveCard_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
      ps.SetBoolParam((short)ParameterSmarts.AllowPOSRemoveCard, value, userId, isDefault);

  /// <summary>
  /// Read like the others. Its setters take only the value.
  /// </summary>
  public static Task<bool> NoCalcBonusesWhenRePayAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.NoCalcBonusesWhenRePay);

  public static bool NoCalcBonusesWhenRePay(this IParametersService ps) =>
      ps.GetCurrentUserBoolParam(Definitions.NoCalcBonusesWhenRePay);

  /// <summary>
  /// Always sends -1 and false, like the ETL and bonus-extension setters, so the write target is
  /// fixed for every caller.
  /// </summary>
  public static Task NoCalcBonusesWhenRePay_setAsync(this IParametersService ps, bool value) =>
      ps.SetBoolParamAsync((short)ParameterSmarts.NoCalcBonusesWhenRePay, value, -1, false);

  public static void NoCalcBonusesWhenRePay_set(this IParametersService ps, bool value) =>
      ps.SetBoolParam((short)ParameterSmarts.NoCalcBonusesWhenRePay, value, -1, false);

  /// <summary>
  /// Only an async read is defined for this entry here, so callers must await it. It returns the
  /// current user's value through the Definitions key of the same name.
  /// </summary>
  public static Task<bool> NotAllowCloseCashierShiftWhenHavePostponedDocsAsync(this IParametersService ps) =>
      ps.GetCurrentUserBoolParamAsync(Definitions.NotAllowCloseCashierShiftWhenHavePostponedDocs);
}
