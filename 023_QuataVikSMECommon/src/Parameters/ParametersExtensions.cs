/*
 * Gives a set of named parameters typed read and write entry points on IParametersService, so a
 * caller writes ps.VAT() or ps.VAT_set(value) instead of passing ids and choosing type-specific
 * service calls itself. Every parameter gets four static extension methods: a synchronous and an
 * asynchronous getter that ask the service's GetCurrentUser* methods through the matching
 * Definitions member, and a synchronous and an asynchronous setter that pass the CoreParameterId
 * member, converted to int, to a type-specific Set method together with a user id and a flag. No
 * method holds state or adds logic; each is a single forwarding call, so what happens on missing
 * values, nulls or failures is decided by the service. Setters come in two shapes: most pin the
 * user id to -1 and the flag to a constant, and the rest let the caller pass userId and isDefault.
 */
using System;
using ServerParamId = QuataVik.SME.Common.Parameters.CoreParameterId;
using System.Threading.Tasks;

namespace QuataVik.SME.Common.Parameters
{
    /// <summary>
    /// Static so its methods bind as extensions on any IParametersService; every parameter here
    /// uses the same member name in Definitions (for reads) and in CoreParameterId (for writes), so
    /// adding a parameter means adding a member to both.
    /// </summary>
    public static class ParametersExtensions
    {
        /// <summary>
        /// Async getters are expression-bodied and not marked async, so no state machine is built:
        /// the service's own Task is handed back untouched. A faulted Task reaches the caller as
        /// is, while a synchronous throw from the service method propagates straight out of this
        /// call.
        /// </summary>
        public static Task<decimal> VATAsync(this IParametersService ps) => ps.GetCurrentUserDecimalParamAsync(Definitions.VAT);
        /// <summary>
        /// The synchronous getter calls GetCurrentUserDecimalParam directly rather than waiting on
        /// VATAsync, so it never blocks on a Task. Removing or renaming VAT in Definitions or
        /// CoreParameterId breaks compilation of this group, which is where a mismatch between the
        /// read key and the write key shows up.
        /// </summary>
        public static decimal VAT(this IParametersService ps) => ps.GetCurrentUserDecimalParam(Definitions.VAT);

        /// <summary>
        /// Writes VAT as a decimal with user id -1 and the flag false; no rounding or range check
        /// happens here, so 0.2m and 20m are both passed on exactly as given.
        /// </summary>
        public static Task VAT_setAsync(this IParametersService ps, decimal value) => ps.SetDecimalParamAsync((int)(ServerParamId.VAT), value, -1, false);

        /// <summary>
        /// Calls SetDecimalParam directly rather than waiting on VAT_setAsync; both forms send
        /// identical arguments, so choosing one over the other changes only whether the caller gets
        /// a Task back.
        /// </summary>
        public static void VAT_set(this IParametersService ps, decimal value) => ps.SetDecimalParam((int)(ServerParamId.VAT), value, -1, false);

        /// <summary>
        /// The string comes back from GetCurrentUserStringParam unchanged; nothing here substitutes
        /// a fallback for a null or empty result.
        /// </summary>
        public static Task<string> VATTypeAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.VATType);
        public static string VATType(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.VATType);

        /// <summary>
        /// Every fixed-shape string setter in the class passes true as the last argument, while
        /// every fixed-shape decimal, integer, boolean and date setter passes false; copying a
        /// boolean setter to make a new string one would therefore send a different flag from the
        /// other string setters.
        /// </summary>
        public static Task VATType_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.VATType), value, -1, true);

        public static void VATType_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.VATType), value, -1, true);

        /// <summary>
        /// DBVersion is an int, while DBVersionNew further down is a string; they are separate
        /// parameters with separate ids, and nothing in this class keeps them in step.
        /// </summary>
        public static Task<int> DBVersionAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.DBVersion);
        public static int DBVersion(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.DBVersion);

        /// <summary>
        /// The int is forwarded without bounds checks, so zero and negative numbers reach
        /// SetIntegerParam unchanged.
        /// </summary>
        public static Task DBVersion_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.DBVersion), value, -1, false);

        public static void DBVersion_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.DBVersion), value, -1, false);

        public static Task<string> CompanyNameAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.CompanyName);
        public static string CompanyName(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.CompanyName);

        /// <summary>
        /// Same fixed string shape as VATType: the id is cast to int and the call sends -1 and
        /// true, whatever text is passed.
        /// </summary>
        public static Task CompanyName_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.CompanyName), value, -1, true);

        public static void CompanyName_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.CompanyName), value, -1, true);

        /// <summary>
        /// QuestWhenCloseWind is the first parameter whose setters expose userId and isDefault. Its
        /// getters still take no user argument, so a read always goes through the GetCurrentUser
        /// call, even after a write aimed at another user id.
        /// </summary>
        public static Task<bool> QuestWhenCloseWindAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.QuestWhenCloseWind);
        public static bool QuestWhenCloseWind(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.QuestWhenCloseWind);

        /// <summary>
        /// With no optional arguments this sends (id, value, -1, false), exactly what a fixed-shape
        /// boolean setter sends; QuestWhenCloseWind_setAsync(ps, true, 7, true) instead sends (id,
        /// true, 7, true). Optional-argument defaults are compiled into each call site, so changing
        /// them here only affects callers once they are recompiled.
        /// </summary>
        public static Task QuestWhenCloseWind_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.QuestWhenCloseWind), value, userId, isDefault);

        /// <summary>
        /// Takes the same optional parameters as the async form, so for any given arguments both
        /// forms produce the same SetBoolParam call.
        /// </summary>
        public static void QuestWhenCloseWind_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.QuestWhenCloseWind), value, userId, isDefault);

        /// <summary>
        /// TaxCode uses the fixed string shape, so this class offers no way to write it for a
        /// chosen user id; that would take the service's SetStringParam directly.
        /// </summary>
        public static Task<string> TaxCodeAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.TaxCode);
        public static string TaxCode(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.TaxCode);

        public static Task TaxCode_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.TaxCode), value, -1, true);

        public static void TaxCode_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.TaxCode), value, -1, true);

        /// <summary>
        /// SpreadsheetMode, FilterPopupModeExcel and AutoFilterRowOldStyle all use the configurable
        /// boolean shape, so each of them can be written for a given user id or with isDefault set
        /// to true.
        /// </summary>
        public static Task<bool> SpreadsheetModeAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.SpreadsheetMode);
        public static bool SpreadsheetMode(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.SpreadsheetMode);

        /// <summary>
        /// Named arguments let a caller change one option only: SpreadsheetMode_set(ps, false,
        /// isDefault: true) keeps userId at -1 and sends (id, false, -1, true).
        /// </summary>
        public static Task SpreadsheetMode_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.SpreadsheetMode), value, userId, isDefault);

        public static void SpreadsheetMode_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.SpreadsheetMode), value, userId, isDefault);

        /// <summary>
        /// Any conversion from what the service holds to bool happens inside
        /// GetCurrentUserBoolParam, not in this class.
        /// </summary>
        public static Task<bool> FilterPopupModeExcelAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.FilterPopupModeExcel);
        public static bool FilterPopupModeExcel(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.FilterPopupModeExcel);

        public static Task FilterPopupModeExcel_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.FilterPopupModeExcel), value, userId, isDefault);

        public static void FilterPopupModeExcel_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.FilterPopupModeExcel), value, userId, isDefault);

        public static Task<bool> AutoFilterRowOldStyleAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AutoFilterRowOldStyle);
        public static bool AutoFilterRowOldStyle(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AutoFilterRowOldStyle);

        public static Task AutoFilterRowOldStyle_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.AutoFilterRowOldStyle), value, userId, isDefault);

        public static void AutoFilterRowOldStyle_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.AutoFilterRowOldStyle), value, userId, isDefault);

        /// <summary>
        /// Unlike the interface toggles above, DBExclusiveMode is a fixed-shape boolean, so its
        /// setters accept no user id and always send -1 and false.
        /// </summary>
        public static Task<bool> DBExclusiveModeAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.DBExclusiveMode);
        public static bool DBExclusiveMode(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.DBExclusiveMode);

        public static Task DBExclusiveMode_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.DBExclusiveMode), value, -1, false);

        public static void DBExclusiveMode_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.DBExclusiveMode), value, -1, false);

        /// <summary>
        /// DBExclusiveModeMsg is its own string parameter; setting DBExclusiveMode does not touch
        /// it, so a caller that needs both has to write each one.
        /// </summary>
        public static Task<string> DBExclusiveModeMsgAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DBExclusiveModeMsg);
        public static string DBExclusiveModeMsg(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DBExclusiveModeMsg);

        public static Task DBExclusiveModeMsg_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.DBExclusiveModeMsg), value, -1, true);

        public static void DBExclusiveModeMsg_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.DBExclusiveModeMsg), value, -1, true);

        /// <summary>
        /// AutoBackUp, AutoBackUpInterval, BackUpPrompt, OnlineBackUp, LocalBackUp and
        /// LocalBackUpPath are six independent parameters. This class links none of them, so
        /// LocalBackUp can be true while LocalBackUpPath is empty, and no combination is checked
        /// here.
        /// </summary>
        public static Task<bool> AutoBackUpAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AutoBackUp);
        public static bool AutoBackUp(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AutoBackUp);

        public static Task AutoBackUp_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.AutoBackUp), value, -1, false);

        public static void AutoBackUp_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.AutoBackUp), value, -1, false);

        /// <summary>
        /// The interval is a plain int; nothing here attaches or converts a unit, and the setter
        /// passes the number on as given.
        /// </summary>
        public static Task<int> AutoBackUpIntervalAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.AutoBackUpInterval);
        public static int AutoBackUpInterval(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.AutoBackUpInterval);

        public static Task AutoBackUpInterval_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.AutoBackUpInterval), value, -1, false);

        public static void AutoBackUpInterval_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.AutoBackUpInterval), value, -1, false);

        /// <summary>
        /// BackUpPrompt is another fixed-shape boolean, written with -1 and false; it is read and
        /// written separately from AutoBackUp.
        /// </summary>
        public static Task<bool> BackUpPromptAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.BackUpPrompt);
        public static bool BackUpPrompt(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.BackUpPrompt);

        public static Task BackUpPrompt_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.BackUpPrompt), value, -1, false);

        public static void BackUpPrompt_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.BackUpPrompt), value, -1, false);

        /// <summary>
        /// OnlineBackUp and LocalBackUp are separate booleans, so both can be true or both false at
        /// once as far as this class is concerned.
        /// </summary>
        public static Task<bool> OnlineBackUpAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.OnlineBackUp);
        public static bool OnlineBackUp(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.OnlineBackUp);

        public static Task OnlineBackUp_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.OnlineBackUp), value, -1, false);

        public static void OnlineBackUp_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.OnlineBackUp), value, -1, false);

        public static Task<bool> LocalBackUpAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.LocalBackUp);
        public static bool LocalBackUp(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.LocalBackUp);

        public static Task LocalBackUp_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.LocalBackUp), value, -1, false);

        public static void LocalBackUp_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.LocalBackUp), value, -1, false);

        /// <summary>
        /// The path is passed along as given; no trimming, normalisation or existence check happens
        /// in this layer.
        /// </summary>
        public static Task<string> LocalBackUpPathAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.LocalBackUpPath);
        public static string LocalBackUpPath(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.LocalBackUpPath);

        public static Task LocalBackUpPath_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.LocalBackUpPath), value, -1, true);

        public static void LocalBackUpPath_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.LocalBackUpPath), value, -1, true);

        /// <summary>
        /// The account e-mail and the account token below are two separate fixed-shape string
        /// parameters, so each write sends -1 and true, and setting one never clears the other.
        /// </summary>
        public static Task<string> DropBoxAccountEMailAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DropBoxAccountEMail);
        public static string DropBoxAccountEMail(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DropBoxAccountEMail);

        public static Task DropBoxAccountEMail_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.DropBoxAccountEMail), value, -1, true);

        public static void DropBoxAccountEMail_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.DropBoxAccountEMail), value, -1, true);

        public static Task<string> DropBoxAccountTokenAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DropBoxAccountToken);
        public static string DropBoxAccountToken(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DropBoxAccountToken);

        public static Task DropBoxAccountToken_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.DropBoxAccountToken), value, -1, true);

        public static void DropBoxAccountToken_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.DropBoxAccountToken), value, -1, true);

        /// <summary>
        /// UserAWPNavigatorName and UserCardNumber use the configurable string shape, where
        /// isDefault defaults to false. UserCardNumber_set(ps, value) therefore sends (id, value,
        /// -1, false), while a fixed string setter such as TaxCode_set sends true in that last
        /// position.
        /// </summary>
        public static Task<string> UserAWPNavigatorNameAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.UserAWPNavigatorName);
        public static string UserAWPNavigatorName(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.UserAWPNavigatorName);

        public static Task UserAWPNavigatorName_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.UserAWPNavigatorName), value, userId, isDefault);

        public static void UserAWPNavigatorName_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.UserAWPNavigatorName), value, userId, isDefault);

        public static Task<string> UserCardNumberAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.UserCardNumber);
        public static string UserCardNumber(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.UserCardNumber);

        public static Task UserCardNumber_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.UserCardNumber), value, userId, isDefault);

        public static void UserCardNumber_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.UserCardNumber), value, userId, isDefault);

        /// <summary>
        /// AllowOpFromHistoryPanel and UseWindowsNotifications follow the configurable boolean
        /// shape; both forms of each setter default to userId -1 and isDefault false.
        /// </summary>
        public static Task<bool> AllowOpFromHistoryPanelAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowOpFromHistoryPanel);
        public static bool AllowOpFromHistoryPanel(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowOpFromHistoryPanel);

        public static Task AllowOpFromHistoryPanel_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.AllowOpFromHistoryPanel), value, userId, isDefault);

        public static void AllowOpFromHistoryPanel_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.AllowOpFromHistoryPanel), value, userId, isDefault);

        public static Task<bool> UseWindowsNotificationsAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.UseWindowsNotifications);
        public static bool UseWindowsNotifications(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.UseWindowsNotifications);

        public static Task UseWindowsNotifications_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.UseWindowsNotifications), value, userId, isDefault);

        public static void UseWindowsNotifications_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.UseWindowsNotifications), value, userId, isDefault);

        /// <summary>
        /// QueryTimeout and ReportQueryTimeout are independent integers; reading one never falls
        /// back to the other here, so each has to be set separately.
        /// </summary>
        public static Task<int> QueryTimeoutAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.QueryTimeout);
        public static int QueryTimeout(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.QueryTimeout);

        public static Task QueryTimeout_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.QueryTimeout), value, -1, false);

        public static void QueryTimeout_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.QueryTimeout), value, -1, false);

        /// <summary>
        /// Fixed-shape int like QueryTimeout: any value, zero included, is sent with -1 and false.
        /// </summary>
        public static Task<int> ReportQueryTimeoutAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.ReportQueryTimeout);
        public static int ReportQueryTimeout(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.ReportQueryTimeout);

        public static Task ReportQueryTimeout_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.ReportQueryTimeout), value, -1, false);

        public static void ReportQueryTimeout_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.ReportQueryTimeout), value, -1, false);

        /// <summary>
        /// DBVersionNew is held as text; this class neither parses it nor compares it with
        /// DBVersion.
        /// </summary>
        public static Task<string> DBVersionNewAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DBVersionNew);
        public static string DBVersionNew(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DBVersionNew);

        public static Task DBVersionNew_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.DBVersionNew), value, -1, true);

        public static void DBVersionNew_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.DBVersionNew), value, -1, true);

        /// <summary>
        /// DBVersionChangeNum is read and written apart from DBVersion and DBVersionNew; updating
        /// all three takes three separate calls, which this class does not group into one
        /// operation.
        /// </summary>
        public static Task<int> DBVersionChangeNumAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.DBVersionChangeNum);
        public static int DBVersionChangeNum(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.DBVersionChangeNum);

        public static Task DBVersionChangeNum_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.DBVersionChangeNum), value, -1, false);

        public static void DBVersionChangeNum_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.DBVersionChangeNum), value, -1, false);

        public static Task<bool> IsBetaVersionAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.IsBetaVersion);
        public static bool IsBetaVersion(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.IsBetaVersion);

        public static Task IsBetaVersion_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.IsBetaVersion), value, -1, false);

        public static void IsBetaVersion_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.IsBetaVersion), value, -1, false);

        /// <summary>
        /// FavoriteItems, NavigatorState and DefaultTemplate each travel as one string; any
        /// structure inside the text is built and parsed by callers, and the setter passes the
        /// whole string in a single call.
        /// </summary>
        public static Task<string> FavoriteItemsAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.FavoriteItems);
        public static string FavoriteItems(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.FavoriteItems);

        public static Task FavoriteItems_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.FavoriteItems), value, userId, isDefault);

        public static void FavoriteItems_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.FavoriteItems), value, userId, isDefault);

        /// <summary>
        /// Configurable string shape: NavigatorState_set(ps, value, userId: 4) sends (id, value, 4,
        /// false).
        /// </summary>
        public static Task<string> NavigatorStateAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.NavigatorState);
        public static string NavigatorState(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.NavigatorState);

        public static Task NavigatorState_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.NavigatorState), value, userId, isDefault);

        public static void NavigatorState_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.NavigatorState), value, userId, isDefault);

        public static Task<string> DefaultTemplateAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DefaultTemplate);
        public static string DefaultTemplate(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DefaultTemplate);

        public static Task DefaultTemplate_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.DefaultTemplate), value, userId, isDefault);

        public static void DefaultTemplate_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.DefaultTemplate), value, userId, isDefault);

        /// <summary>
        /// KeepUICacheUpToDate and StoreImagesLocal use the configurable boolean shape, while
        /// ImportExchangeRates between them uses the fixed shape; the setter signature, not the
        /// value type, shows whether a boolean can be written per user.
        /// </summary>
        public static Task<bool> KeepUICacheUpToDateAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.KeepUICacheUpToDate);
        public static bool KeepUICacheUpToDate(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.KeepUICacheUpToDate);

        public static Task KeepUICacheUpToDate_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.KeepUICacheUpToDate), value, userId, isDefault);

        public static void KeepUICacheUpToDate_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.KeepUICacheUpToDate), value, userId, isDefault);

        /// <summary>
        /// Fixed-shape boolean, so it always sends -1 and false.
        /// </summary>
        public static Task<bool> ImportExchangeRatesAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ImportExchangeRates);
        public static bool ImportExchangeRates(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ImportExchangeRates);

        public static Task ImportExchangeRates_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.ImportExchangeRates), value, -1, false);

        public static void ImportExchangeRates_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.ImportExchangeRates), value, -1, false);

        /// <summary>
        /// Configurable again, so StoreImagesLocal_set(ps, true, 2, true) sends (id, true, 2,
        /// true).
        /// </summary>
        public static Task<bool> StoreImagesLocalAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.StoreImagesLocal);
        public static bool StoreImagesLocal(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.StoreImagesLocal);

        public static Task StoreImagesLocal_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.StoreImagesLocal), value, userId, isDefault);

        public static void StoreImagesLocal_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.StoreImagesLocal), value, userId, isDefault);

        /// <summary>
        /// SumPrecisionDigitsCount and QuantityPrecisionDigitsCount are separate fixed-shape ints.
        /// The setters forward any int, so -1 or 30 reaches SetIntegerParam unchanged; this layer
        /// checks no range.
        /// </summary>
        public static Task<int> SumPrecisionDigitsCountAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.SumPrecisionDigitsCount);
        public static int SumPrecisionDigitsCount(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.SumPrecisionDigitsCount);

        public static Task SumPrecisionDigitsCount_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.SumPrecisionDigitsCount), value, -1, false);

        public static void SumPrecisionDigitsCount_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.SumPrecisionDigitsCount), value, -1, false);

        /// <summary>
        /// Kept apart from SumPrecisionDigitsCount, so setting one precision does not change the
        /// other.
        /// </summary>
        public static Task<int> QuantityPrecisionDigitsCountAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.QuantityPrecisionDigitsCount);
        public static int QuantityPrecisionDigitsCount(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.QuantityPrecisionDigitsCount);

        public static Task QuantityPrecisionDigitsCount_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.QuantityPrecisionDigitsCount), value, -1, false);

        public static void QuantityPrecisionDigitsCount_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.QuantityPrecisionDigitsCount), value, -1, false);

        /// <summary>
        /// UserPIN uses the configurable string shape; the value goes to SetStringParam exactly as
        /// given, with no transformation in this class.
        /// </summary>
        public static Task<string> UserPINAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.UserPIN);
        public static string UserPIN(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.UserPIN);

        public static Task UserPIN_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.UserPIN), value, userId, isDefault);

        public static void UserPIN_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.UserPIN), value, userId, isDefault);

        /// <summary>
        /// Date parameters use nullable DateOnly in both directions: the getter's type lets the
        /// service return null, and the setter forwards null to SetDateOnlyParam unchanged, so
        /// callers have to handle the no-date case themselves.
        /// </summary>
        public static Task<DateOnly?> CPACodesLastSyncDateAsync(this IParametersService ps) => ps.GetCurrentUserDateOnlyParamAsync(Definitions.CPACodesLastSyncDate);
        public static DateOnly? CPACodesLastSyncDate(this IParametersService ps) => ps.GetCurrentUserDateOnlyParam(Definitions.CPACodesLastSyncDate);

        /// <summary>
        /// Passing default(DateOnly?) is the same as passing null; the call still sends user id -1
        /// and false like the other fixed non-string setters.
        /// </summary>
        public static Task CPACodesLastSyncDate_setAsync(this IParametersService ps, DateOnly? value) => ps.SetDateOnlyParamAsync((int)(ServerParamId.CPACodesLastSyncDate), value, -1, false);

        public static void CPACodesLastSyncDate_set(this IParametersService ps, DateOnly? value) => ps.SetDateOnlyParam((int)(ServerParamId.CPACodesLastSyncDate), value, -1, false);

        /// <summary>
        /// AutoSave and AutoSaveInterval are set independently, like the backup pair above; setting
        /// AutoSave to true does not supply an interval.
        /// </summary>
        public static Task<bool> AutoSaveAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AutoSave);
        public static bool AutoSave(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AutoSave);

        public static Task AutoSave_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync((int)(ServerParamId.AutoSave), value, -1, false);

        public static void AutoSave_set(this IParametersService ps, bool value) => ps.SetBoolParam((int)(ServerParamId.AutoSave), value, -1, false);

        /// <summary>
        /// The interval is a plain int, sent with -1 and false and with no unit conversion here.
        /// </summary>
        public static Task<int> AutoSaveIntervalAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.AutoSaveInterval);
        public static int AutoSaveInterval(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.AutoSaveInterval);

        public static Task AutoSaveInterval_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.AutoSaveInterval), value, -1, false);

        public static void AutoSaveInterval_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.AutoSaveInterval), value, -1, false);

        /// <summary>
        /// Configurable boolean: AllowEditCodeOfDirectories_set(ps, true, userId: 3) sends (id,
        /// true, 3, false).
        /// </summary>
        public static Task<bool> AllowEditCodeOfDirectoriesAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowEditCodeOfDirectories);
        public static bool AllowEditCodeOfDirectories(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowEditCodeOfDirectories);

        public static Task AllowEditCodeOfDirectories_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.AllowEditCodeOfDirectories), value, userId, isDefault);

        public static void AllowEditCodeOfDirectories_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.AllowEditCodeOfDirectories), value, userId, isDefault);

        /// <summary>
        /// All four EInvoicing parameters take userId and isDefault; three are strings and
        /// EInvoicingSaveUser is a boolean, so writing all four for one user id means passing that
        /// same userId to each setter.
        /// </summary>
        public static Task<string> EInvoicingTinAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.EInvoicingTin);
        public static string EInvoicingTin(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.EInvoicingTin);

        public static Task EInvoicingTin_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.EInvoicingTin), value, userId, isDefault);

        public static void EInvoicingTin_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.EInvoicingTin), value, userId, isDefault);

        /// <summary>
        /// Same configurable string shape as EInvoicingTin; without optional arguments it sends -1
        /// and false.
        /// </summary>
        public static Task<string> EInvoicingLoginAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.EInvoicingLogin);
        public static string EInvoicingLogin(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.EInvoicingLogin);

        public static Task EInvoicingLogin_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.EInvoicingLogin), value, userId, isDefault);

        public static void EInvoicingLogin_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.EInvoicingLogin), value, userId, isDefault);

        public static Task<string> EInvoicingPasswordAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.EInvoicingPassword);
        public static string EInvoicingPassword(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.EInvoicingPassword);

        public static Task EInvoicingPassword_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync((int)(ServerParamId.EInvoicingPassword), value, userId, isDefault);

        public static void EInvoicingPassword_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam((int)(ServerParamId.EInvoicingPassword), value, userId, isDefault);

        /// <summary>
        /// Nothing here consults EInvoicingSaveUser before the other EInvoicing setters write, so
        /// its value does not change what they send.
        /// </summary>
        public static Task<bool> EInvoicingSaveUserAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.EInvoicingSaveUser);
        public static bool EInvoicingSaveUser(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.EInvoicingSaveUser);

        public static Task EInvoicingSaveUser_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync((int)(ServerParamId.EInvoicingSaveUser), value, userId, isDefault);

        public static void EInvoicingSaveUser_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam((int)(ServerParamId.EInvoicingSaveUser), value, userId, isDefault);

        /// <summary>
        /// Forwarded as a plain int with the fixed shape; no unit conversion happens in this class.
        /// </summary>
        public static Task<int> DemoModeDbSizeMBAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.DemoModeDbSizeMB);
        public static int DemoModeDbSizeMB(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.DemoModeDbSizeMB);

        public static Task DemoModeDbSizeMB_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.DemoModeDbSizeMB), value, -1, false);

        public static void DemoModeDbSizeMB_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.DemoModeDbSizeMB), value, -1, false);

        /// <summary>
        /// Another fixed-shape int; zero or a negative value is accepted here like any other.
        /// </summary>
        public static Task<int> NotificationsCheckIntervalAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.NotificationsCheckInterval);
        public static int NotificationsCheckInterval(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.NotificationsCheckInterval);

        public static Task NotificationsCheckInterval_setAsync(this IParametersService ps, int value) => ps.SetIntegerParamAsync((int)(ServerParamId.NotificationsCheckInterval), value, -1, false);

        public static void NotificationsCheckInterval_set(this IParametersService ps, int value) => ps.SetIntegerParam((int)(ServerParamId.NotificationsCheckInterval), value, -1, false);

        /// <summary>
        /// Same pattern as CPACodesLastSyncDate: nullable date, fixed shape, and -1 with false on
        /// write.
        /// </summary>
        public static Task<DateOnly?> BanksLastSyncDateAsync(this IParametersService ps) => ps.GetCurrentUserDateOnlyParamAsync(Definitions.BanksLastSyncDate);
        public static DateOnly? BanksLastSyncDate(this IParametersService ps) => ps.GetCurrentUserDateOnlyParam(Definitions.BanksLastSyncDate);

        public static Task BanksLastSyncDate_setAsync(this IParametersService ps, DateOnly? value) => ps.SetDateOnlyParamAsync((int)(ServerParamId.BanksLastSyncDate), value, -1, false);

        public static void BanksLastSyncDate_set(this IParametersService ps, DateOnly? value) => ps.SetDateOnlyParam((int)(ServerParamId.BanksLastSyncDate), value, -1, false);

        /// <summary>
        /// BanksConnectionModes and CPACodeForServices close the class with the fixed string shape,
        /// so both send -1 and true and cannot be written for a chosen user id through these
        /// methods.
        /// </summary>
        public static Task<string> BanksConnectionModesAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.BanksConnectionModes);
        public static string BanksConnectionModes(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.BanksConnectionModes);

        public static Task BanksConnectionModes_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.BanksConnectionModes), value, -1, true);

        public static void BanksConnectionModes_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.BanksConnectionModes), value, -1, true);

        public static Task<string> CPACodeForServicesAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.CPACodeForServices);
        public static string CPACodeForServices(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.CPACodeForServices);

        public static Task CPACodeForServices_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync((int)(ServerParamId.CPACodeForServices), value, -1, true);

        public static void CPACodeForServices_set(this IParametersService ps, string value) => ps.SetStringParam((int)(ServerParamId.CPACodeForServices), value, -1, true);

    }
}
