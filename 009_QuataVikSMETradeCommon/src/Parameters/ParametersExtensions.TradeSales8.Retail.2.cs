/*
 * Wraps individual settings, each named by a `Definitions` entry, as typed extension methods on
 * `IParametersService`, so callers never pass keys by hand. Every read goes through a
 * `GetCurrentUser*Param` call for the matching type (bool, int, string, `DateOnly?` or decimal).
 * Writes go through the matching `Set*Param` call. Setters come in three shapes: some forward
 * `userId` and `isDefault`, some pass only the value, and some string setters force `isDefault:
 * true`. Most settings have a synchronous and a Task-returning form that build the same call, so a
 * key change must be made in both.
 */
using QuataVik.SME.Common.Parameters;
using System;
using System.Threading.Tasks;

namespace QuataVik.SME.Trade.Common.Parameters
{
    public static partial class ParametersExtensions
    {
        #region ShowCashInMTBill
        /// <summary>
        /// Forwards `value`, `userId` and `isDefault` unchanged to `SetBoolParamAsync`. With no
        /// arguments besides `value`, `userId` is -1 and `isDefault` is false. The service's Task
        /// is returned as is, with no async state machine here, so anything `SetBoolParamAsync`
        /// throws before producing its Task reaches the caller at the call, not at the await.
        /// </summary>
        public static Task ShowCashInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowCashInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous twin of `ShowCashInMTBill_setAsync` with the same defaults. Non-async code
        /// paths can use it without handling a Task.
        /// </summary>
        public static void ShowCashInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowCashInMTBill, value, userId, isDefault);
        #endregion ShowCashInMTBill

        #region ShowCashierShiftNumInMTBill
        /// <summary>
        /// The read takes no user id. The service's current-user lookup decides whose value comes
        /// back, so this reader cannot select the `userId` that a caller passed to
        /// `ShowCashierShiftNumInMTBill_set`.
        /// </summary>
        public static Task<bool> ShowCashierShiftNumInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowCashierShiftNumInMTBill);
        /// <summary>
        /// Blocking counterpart of `ShowCashierShiftNumInMTBillAsync`. It reads the same key
        /// through `GetCurrentUserBoolParam`, so both return whatever the service holds for that
        /// key.
        /// </summary>
        public static bool ShowCashierShiftNumInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowCashierShiftNumInMTBill);
        /// <summary>
        /// Passing an explicit `userId` targets that user; passing `isDefault: true` forwards the
        /// flag. Both are handed to `SetBoolParamAsync` without checks, so an unknown id is left
        /// for the service to handle.
        /// </summary>
        public static Task ShowCashierShiftNumInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowCashierShiftNumInMTBill, value, userId, isDefault);
        /// <summary>
        /// Same arguments as `ShowCashierShiftNumInMTBill_setAsync`, written through
        /// `SetBoolParam`.
        /// </summary>
        public static void ShowCashierShiftNumInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowCashierShiftNumInMTBill, value, userId, isDefault);
        #endregion ShowCashierShiftNumInMTBill

        #region AllowChangeCashierShiftNumInMTBill
        /// <summary>
        /// This key is separate from `ShowCashierShiftNumInMTBill`. Nothing here links the two, so
        /// writing one leaves the other unchanged, and callers that need both must read both.
        /// </summary>
        public static Task<bool> AllowChangeCashierShiftNumInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeCashierShiftNumInMTBill);
        /// <summary>
        /// Synchronous read of the same key as `AllowChangeCashierShiftNumInMTBillAsync`.
        /// </summary>
        public static bool AllowChangeCashierShiftNumInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowChangeCashierShiftNumInMTBill);
        /// <summary>
        /// Per-user write. The `userId = -1` and `isDefault = false` defaults are forwarded
        /// literally, with no translation here.
        /// </summary>
        public static Task AllowChangeCashierShiftNumInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowChangeCashierShiftNumInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write of the same key and arguments as
        /// `AllowChangeCashierShiftNumInMTBill_setAsync`.
        /// </summary>
        public static void AllowChangeCashierShiftNumInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowChangeCashierShiftNumInMTBill, value, userId, isDefault);
        #endregion AllowChangeCashierShiftNumInMTBill

        #region ShowPrintExpJustifyingCheckInMTBill
        /// <summary>
        /// Reads the bool for `Definitions.ShowPrintExpJustifyingCheckInMTBill` through the
        /// current-user lookup. Its `AllowChange` companion below is a separate key.
        /// </summary>
        public static Task<bool> ShowPrintExpJustifyingCheckInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPrintExpJustifyingCheckInMTBill);
        /// <summary>
        /// Synchronous form of `ShowPrintExpJustifyingCheckInMTBillAsync`. Both call the same
        /// `Definitions` member, so renaming that member means editing both.
        /// </summary>
        public static bool ShowPrintExpJustifyingCheckInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPrintExpJustifyingCheckInMTBill);
        /// <summary>
        /// Forwards all three arguments to `SetBoolParamAsync` and returns the service's Task
        /// directly, so the write has not necessarily finished until the caller awaits it.
        /// </summary>
        public static Task ShowPrintExpJustifyingCheckInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowPrintExpJustifyingCheckInMTBill, value, userId, isDefault);
        /// <summary>
        /// Blocking write with the same argument shape as
        /// `ShowPrintExpJustifyingCheckInMTBill_setAsync`.
        /// </summary>
        public static void ShowPrintExpJustifyingCheckInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowPrintExpJustifyingCheckInMTBill, value, userId, isDefault);
        #endregion ShowPrintExpJustifyingCheckInMTBill

        #region AllowChangePrintExpJustifyingCheckInMTBill
        /// <summary>
        /// Reads a key independent of `ShowPrintExpJustifyingCheckInMTBill`. Setting one never
        /// changes the other in this code.
        /// </summary>
        public static Task<bool> AllowChangePrintExpJustifyingCheckInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangePrintExpJustifyingCheckInMTBill);
        /// <summary>
        /// Synchronous read of `Definitions.AllowChangePrintExpJustifyingCheckInMTBill`.
        /// </summary>
        public static bool AllowChangePrintExpJustifyingCheckInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowChangePrintExpJustifyingCheckInMTBill);
        /// <summary>
        /// For example, `AllowChangePrintExpJustifyingCheckInMTBill_setAsync(true, 5)` passes value
        /// true, userId 5 and isDefault false to `SetBoolParamAsync`.
        /// </summary>
        public static Task AllowChangePrintExpJustifyingCheckInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowChangePrintExpJustifyingCheckInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `AllowChangePrintExpJustifyingCheckInMTBill_setAsync`.
        /// </summary>
        public static void AllowChangePrintExpJustifyingCheckInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowChangePrintExpJustifyingCheckInMTBill, value, userId, isDefault);
        #endregion AllowChangePrintExpJustifyingCheckInMTBill

        #region ShowSalesConsultantInMTBill
        /// <summary>
        /// Current-user bool read for `Definitions.ShowSalesConsultantInMTBill`. There is no
        /// per-user overload for reading another user's value.
        /// </summary>
        public static Task<bool> ShowSalesConsultantInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowSalesConsultantInMTBill);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool ShowSalesConsultantInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowSalesConsultantInMTBill);
        /// <summary>
        /// Per-user or default write. Omitting both optional arguments gives
        /// `SetBoolParamAsync(key, value, -1, false)`.
        /// </summary>
        public static Task ShowSalesConsultantInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowSalesConsultantInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write with the same defaults as `ShowSalesConsultantInMTBill_setAsync`.
        /// </summary>
        public static void ShowSalesConsultantInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowSalesConsultantInMTBill, value, userId, isDefault);
        #endregion ShowSalesConsultantInMTBill

        #region ShowCommentInMTBill
        /// <summary>
        /// Reads `Definitions.ShowCommentInMTBill`. The matching `AllowChangeCommentInMTBill` is
        /// stored under its own key and is read separately.
        /// </summary>
        public static Task<bool> ShowCommentInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowCommentInMTBill);
        /// <summary>
        /// Synchronous read of `Definitions.ShowCommentInMTBill`.
        /// </summary>
        public static bool ShowCommentInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowCommentInMTBill);
        /// <summary>
        /// Forwards `value`, `userId` and `isDefault` to `SetBoolParamAsync` unchanged.
        /// </summary>
        public static Task ShowCommentInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowCommentInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write of the same key.
        /// </summary>
        public static void ShowCommentInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowCommentInMTBill, value, userId, isDefault);
        #endregion ShowCommentInMTBill

        #region AllowChangeCommentInMTBill
        /// <summary>
        /// Independent bool key. A true value here does not force `ShowCommentInMTBill` to true,
        /// and the reverse is also not done.
        /// </summary>
        public static Task<bool> AllowChangeCommentInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeCommentInMTBill);
        /// <summary>
        /// Synchronous read of `Definitions.AllowChangeCommentInMTBill`.
        /// </summary>
        public static bool AllowChangeCommentInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowChangeCommentInMTBill);
        /// <summary>
        /// Per-user or default write through `SetBoolParamAsync`.
        /// </summary>
        public static Task AllowChangeCommentInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowChangeCommentInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `AllowChangeCommentInMTBill_setAsync`.
        /// </summary>
        public static void AllowChangeCommentInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowChangeCommentInMTBill, value, userId, isDefault);
        #endregion AllowChangeCommentInMTBill

        #region ShowETLStateInMTBill
        /// <summary>
        /// Current-user bool read for `Definitions.ShowETLStateInMTBill`.
        /// </summary>
        public static Task<bool> ShowETLStateInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowETLStateInMTBill);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool ShowETLStateInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowETLStateInMTBill);
        /// <summary>
        /// Forwards all arguments to `SetBoolParamAsync`. The Task comes straight from the service.
        /// </summary>
        public static Task ShowETLStateInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowETLStateInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write with the same argument shape.
        /// </summary>
        public static void ShowETLStateInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowETLStateInMTBill, value, userId, isDefault);
        #endregion ShowETLStateInMTBill

        #region ShowOwnerInMTBill
        /// <summary>
        /// Reads `Definitions.ShowOwnerInMTBill`. The `AllowChangeOwnerInMTBill` key below is
        /// stored and read on its own.
        /// </summary>
        public static Task<bool> ShowOwnerInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowOwnerInMTBill);
        /// <summary>
        /// Synchronous read of `Definitions.ShowOwnerInMTBill`.
        /// </summary>
        public static bool ShowOwnerInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowOwnerInMTBill);
        /// <summary>
        /// Per-user or default write. -1 and false are forwarded when the optional arguments are
        /// omitted.
        /// </summary>
        public static Task ShowOwnerInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowOwnerInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `ShowOwnerInMTBill_setAsync`.
        /// </summary>
        public static void ShowOwnerInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowOwnerInMTBill, value, userId, isDefault);
        #endregion ShowOwnerInMTBill

        #region AllowChangeOwnerInMTBill
        /// <summary>
        /// Separate key from `ShowOwnerInMTBill`. Callers that need both must read both.
        /// </summary>
        public static Task<bool> AllowChangeOwnerInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeOwnerInMTBill);
        /// <summary>
        /// Synchronous read of `Definitions.AllowChangeOwnerInMTBill`.
        /// </summary>
        public static bool AllowChangeOwnerInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowChangeOwnerInMTBill);
        /// <summary>
        /// Forwards `value`, `userId` and `isDefault` unchanged to `SetBoolParamAsync`.
        /// </summary>
        public static Task AllowChangeOwnerInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowChangeOwnerInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write of the same key.
        /// </summary>
        public static void AllowChangeOwnerInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowChangeOwnerInMTBill, value, userId, isDefault);
        #endregion AllowChangeOwnerInMTBill

        #region ShowECRCheckNumInMTBill
        /// <summary>
        /// Current-user bool read for `Definitions.ShowECRCheckNumInMTBill`. Unlike several keys
        /// above, this one has no `AllowChange` companion here.
        /// </summary>
        public static Task<bool> ShowECRCheckNumInMTBillAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowECRCheckNumInMTBill);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool ShowECRCheckNumInMTBill(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowECRCheckNumInMTBill);
        /// <summary>
        /// Per-user or default write through `SetBoolParamAsync`.
        /// </summary>
        public static Task ShowECRCheckNumInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowECRCheckNumInMTBill, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `ShowECRCheckNumInMTBill_setAsync`.
        /// </summary>
        public static void ShowECRCheckNumInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowECRCheckNumInMTBill, value, userId, isDefault);
        #endregion ShowECRCheckNumInMTBill

        #region OnlineShopEnableExport
        /// <summary>
        /// Reads `Definitions.OnlineShopEnableExport` through the current-user lookup, like the
        /// keys above. Only its setters differ in shape.
        /// </summary>
        public static Task<bool> OnlineShopEnableExportAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.OnlineShopEnableExport);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool OnlineShopEnableExport(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.OnlineShopEnableExport);
        /// <summary>
        /// Passes only the key and value, so `SetBoolParamAsync` applies its own defaults for user
        /// and default flag. Callers cannot target a specific user or the default through this
        /// method.
        /// </summary>
        public static Task OnlineShopEnableExport_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(Definitions.OnlineShopEnableExport, value);
        /// <summary>
        /// Value-only synchronous write, with the same limits as `OnlineShopEnableExport_setAsync`.
        /// </summary>
        public static void OnlineShopEnableExport_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(Definitions.OnlineShopEnableExport, value);
        #endregion OnlineShopEnableExport

        #region ExportInterval
        /// <summary>
        /// Integer read. The unit of the interval is not fixed in this code; whatever number the
        /// service stores comes back unchanged.
        /// </summary>
        public static Task<int> ExportIntervalAsync(this IParametersService ps) =>
            ps.GetCurrentUserIntegerParamAsync(Definitions.ExportInterval);
        /// <summary>
        /// Synchronous read of `Definitions.ExportInterval`.
        /// </summary>
        public static int ExportInterval(this IParametersService ps) =>
            ps.GetCurrentUserIntegerParam(Definitions.ExportInterval);
        /// <summary>
        /// No range check here: zero or negative numbers reach `SetIntegerParamAsync` as given.
        /// Only the key and value are passed, so the service's defaults decide user and default
        /// flag.
        /// </summary>
        public static Task ExportInterval_setAsync(this IParametersService ps, int value) =>
            ps.SetIntegerParamAsync(Definitions.ExportInterval, value);
        /// <summary>
        /// Synchronous value-only write of `Definitions.ExportInterval`.
        /// </summary>
        public static void ExportInterval_set(this IParametersService ps, int value) =>
            ps.SetIntegerParam(Definitions.ExportInterval, value);
        #endregion ExportInterval

        #region RemainsStorage
        /// <summary>
        /// String read through the current-user lookup, even though the setters below always write
        /// with `isDefault: true`.
        /// </summary>
        public static Task<string> RemainsStorageAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.RemainsStorage);
        /// <summary>
        /// Synchronous read of `Definitions.RemainsStorage`.
        /// </summary>
        public static string RemainsStorage(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.RemainsStorage);
        /// <summary>
        /// Forces `isDefault: true` and exposes no `userId`, so this method cannot store a per-user
        /// value. A null or empty string is passed on unchanged.
        /// </summary>
        public static Task RemainsStorage_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(Definitions.RemainsStorage, value, isDefault: true);
        /// <summary>
        /// Synchronous write, also forced to `isDefault: true`.
        /// </summary>
        public static void RemainsStorage_set(this IParametersService ps, string value) =>
            ps.SetStringParam(Definitions.RemainsStorage, value, isDefault: true);
        #endregion RemainsStorage

        #region Segment
        /// <summary>
        /// String read of `Definitions.Segment` through the current-user lookup.
        /// </summary>
        public static Task<string> SegmentAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.Segment);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static string Segment(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.Segment);
        /// <summary>
        /// Writes with `isDefault: true` only, and the string is not trimmed or validated here.
        /// </summary>
        public static Task Segment_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(Definitions.Segment, value, isDefault: true);
        /// <summary>
        /// Synchronous default-flagged write of `Definitions.Segment`.
        /// </summary>
        public static void Segment_set(this IParametersService ps, string value) =>
            ps.SetStringParam(Definitions.Segment, value, isDefault: true);
        #endregion Segment

        #region RegularPriceType
        /// <summary>
        /// Reads `Definitions.RegularPriceType` as a string. It is a different key from
        /// `DiscountedPriceType`, and nothing here keeps the two distinct.
        /// </summary>
        public static Task<string> RegularPriceTypeAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.RegularPriceType);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static string RegularPriceType(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.RegularPriceType);
        /// <summary>
        /// Default-flagged write; no per-user variant exists among these extensions.
        /// </summary>
        public static Task RegularPriceType_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(Definitions.RegularPriceType, value, isDefault: true);
        /// <summary>
        /// Synchronous write with `isDefault: true`.
        /// </summary>
        public static void RegularPriceType_set(this IParametersService ps, string value) =>
            ps.SetStringParam(Definitions.RegularPriceType, value, isDefault: true);
        #endregion RegularPriceType

        #region DiscountedPriceType
        /// <summary>
        /// String read of `Definitions.DiscountedPriceType` through the current-user lookup.
        /// </summary>
        public static Task<string> DiscountedPriceTypeAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.DiscountedPriceType);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static string DiscountedPriceType(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.DiscountedPriceType);
        /// <summary>
        /// Writes with `isDefault: true`. The string goes to `SetStringParamAsync` without checks.
        /// </summary>
        public static Task DiscountedPriceType_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(Definitions.DiscountedPriceType, value, isDefault: true);
        /// <summary>
        /// Synchronous default-flagged write.
        /// </summary>
        public static void DiscountedPriceType_set(this IParametersService ps, string value) =>
            ps.SetStringParam(Definitions.DiscountedPriceType, value, isDefault: true);
        #endregion DiscountedPriceType

        #region GoodRemsLastSyncDate
        /// <summary>
        /// Returns `DateOnly?`, so callers must handle a null result as well as a date. The value
        /// is carried as a date only, with no time part.
        /// </summary>
        public static Task<DateOnly?> GoodRemsLastSyncDateAsync(this IParametersService ps) =>
            ps.GetCurrentUserDateOnlyParamAsync(Definitions.GoodRemsLastSyncDate);
        /// <summary>
        /// Synchronous read of `Definitions.GoodRemsLastSyncDate`.
        /// </summary>
        public static DateOnly? GoodRemsLastSyncDate(this IParametersService ps) =>
            ps.GetCurrentUserDateOnlyParam(Definitions.GoodRemsLastSyncDate);
        /// <summary>
        /// Accepts null and forwards it to `SetDateOnlyParamAsync` unchanged. How null is stored is
        /// left to the service.
        /// </summary>
        public static Task GoodRemsLastSyncDate_setAsync(this IParametersService ps, DateOnly? value) =>
            ps.SetDateOnlyParamAsync(Definitions.GoodRemsLastSyncDate, value);
        /// <summary>
        /// Synchronous value-only write of the date key.
        /// </summary>
        public static void GoodRemsLastSyncDate_set(this IParametersService ps, DateOnly? value) =>
            ps.SetDateOnlyParam(Definitions.GoodRemsLastSyncDate, value);
        #endregion GoodRemsLastSyncDate

        #region AllowToRegisterNewBuyer
        /// <summary>
        /// Current-user bool read for `Definitions.AllowToRegisterNewBuyer`.
        /// </summary>
        public static Task<bool> AllowToRegisterNewBuyerAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowToRegisterNewBuyer);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool AllowToRegisterNewBuyer(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowToRegisterNewBuyer);
        /// <summary>
        /// Per-user or default write; the optional arguments are forwarded unchanged.
        /// </summary>
        public static Task AllowToRegisterNewBuyer_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowToRegisterNewBuyer, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `AllowToRegisterNewBuyer_setAsync`.
        /// </summary>
        public static void AllowToRegisterNewBuyer_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowToRegisterNewBuyer, value, userId, isDefault);
        #endregion AllowToRegisterNewBuyer

        #region PrintECRAndProductCheck
        /// <summary>
        /// Reads `Definitions.PrintECRAndProductCheck` through the current-user lookup.
        /// </summary>
        public static Task<bool> PrintECRAndProductCheckAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.PrintECRAndProductCheck);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool PrintECRAndProductCheck(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.PrintECRAndProductCheck);
        /// <summary>
        /// Forwards `value`, `userId` and `isDefault` to `SetBoolParamAsync`.
        /// </summary>
        public static Task PrintECRAndProductCheck_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.PrintECRAndProductCheck, value, userId, isDefault);
        /// <summary>
        /// Synchronous write with the same arguments.
        /// </summary>
        public static void PrintECRAndProductCheck_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.PrintECRAndProductCheck, value, userId, isDefault);
        #endregion PrintECRAndProductCheck

        #region AllowToAddNewBuyerWithNotRegisteredBuyerCard
        /// <summary>
        /// Independent of `AllowToRegisterNewBuyer`. This code does not make one depend on the
        /// other.
        /// </summary>
        public static Task<bool> AllowToAddNewBuyerWithNotRegisteredBuyerCardAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard);
        /// <summary>
        /// Synchronous read of `Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard`.
        /// </summary>
        public static bool AllowToAddNewBuyerWithNotRegisteredBuyerCard(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard);
        /// <summary>
        /// Per-user or default write through `SetBoolParamAsync`.
        /// </summary>
        public static Task AllowToAddNewBuyerWithNotRegisteredBuyerCard_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `AllowToAddNewBuyerWithNotRegisteredBuyerCard_setAsync`.
        /// </summary>
        public static void AllowToAddNewBuyerWithNotRegisteredBuyerCard_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowToAddNewBuyerWithNotRegisteredBuyerCard, value, userId, isDefault);
        #endregion AllowToAddNewBuyerWithNotRegisteredBuyerCard

        #region ShowCashDeskAmount
        /// <summary>
        /// Current-user bool read for `Definitions.ShowCashDeskAmount`.
        /// </summary>
        public static Task<bool> ShowCashDeskAmountAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowCashDeskAmount);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool ShowCashDeskAmount(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowCashDeskAmount);
        /// <summary>
        /// Per-user or default write; -1 and false are forwarded when omitted.
        /// </summary>
        public static Task ShowCashDeskAmount_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowCashDeskAmount, value, userId, isDefault);
        /// <summary>
        /// Synchronous write of `Definitions.ShowCashDeskAmount`.
        /// </summary>
        public static void ShowCashDeskAmount_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowCashDeskAmount, value, userId, isDefault);
        #endregion ShowCashDeskAmount

        #region CacheAutoupdatePeriod
        /// <summary>
        /// Integer read. As with `ExportInterval`, the number is returned as stored, with no unit
        /// conversion.
        /// </summary>
        public static Task<int> CacheAutoupdatePeriodAsync(this IParametersService ps) =>
            ps.GetCurrentUserIntegerParamAsync(Definitions.CacheAutoupdatePeriod);
        /// <summary>
        /// Synchronous read of `Definitions.CacheAutoupdatePeriod`.
        /// </summary>
        public static int CacheAutoupdatePeriod(this IParametersService ps) =>
            ps.GetCurrentUserIntegerParam(Definitions.CacheAutoupdatePeriod);
        /// <summary>
        /// Value-only write with no bounds check, so 0 or negative values are accepted here.
        /// </summary>
        public static Task CacheAutoupdatePeriod_setAsync(this IParametersService ps, int value) =>
            ps.SetIntegerParamAsync(Definitions.CacheAutoupdatePeriod, value);
        /// <summary>
        /// Synchronous value-only write.
        /// </summary>
        public static void CacheAutoupdatePeriod_set(this IParametersService ps, int value) =>
            ps.SetIntegerParam(Definitions.CacheAutoupdatePeriod, value);
        #endregion CacheAutoupdatePeriod

        #region ActualQuantitiesCheckHotKey
        /// <summary>
        /// Keeps the hot key as a plain string; no parsing into a key value happens here.
        /// </summary>
        public static Task<string> ActualQuantitiesCheckHotKeyAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.ActualQuantitiesCheckHotKey);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static string ActualQuantitiesCheckHotKey(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.ActualQuantitiesCheckHotKey);
        /// <summary>
        /// Unlike the string setters that force `isDefault: true`, this one forwards `userId` and
        /// `isDefault`, so a per-user hot key can be written.
        /// </summary>
        public static Task ActualQuantitiesCheckHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParamAsync(Definitions.ActualQuantitiesCheckHotKey, value, userId, isDefault);
        /// <summary>
        /// Synchronous per-user write of the hot key string.
        /// </summary>
        public static void ActualQuantitiesCheckHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParam(Definitions.ActualQuantitiesCheckHotKey, value, userId, isDefault);
        #endregion ActualQuantitiesCheckHotKey

        #region ActualQuantitiesCheckShowButton
        /// <summary>
        /// Bool read stored separately from `ActualQuantitiesCheckHotKey`.
        /// </summary>
        public static Task<bool> ActualQuantitiesCheckShowButtonAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ActualQuantitiesCheckShowButton);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool ActualQuantitiesCheckShowButton(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ActualQuantitiesCheckShowButton);
        /// <summary>
        /// Per-user or default write through `SetBoolParamAsync`.
        /// </summary>
        public static Task ActualQuantitiesCheckShowButton_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ActualQuantitiesCheckShowButton, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `ActualQuantitiesCheckShowButton_setAsync`.
        /// </summary>
        public static void ActualQuantitiesCheckShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ActualQuantitiesCheckShowButton, value, userId, isDefault);
        #endregion ActualQuantitiesCheckShowButton

        #region ShowLastPurchasePrices
        /// <summary>
        /// Current-user bool read for `Definitions.ShowLastPurchasePrices`.
        /// </summary>
        public static Task<bool> ShowLastPurchasePricesAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowLastPurchasePrices);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool ShowLastPurchasePrices(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowLastPurchasePrices);
        /// <summary>
        /// Forwards all three arguments unchanged.
        /// </summary>
        public static Task ShowLastPurchasePrices_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.ShowLastPurchasePrices, value, userId, isDefault);
        /// <summary>
        /// Synchronous write with the same argument shape.
        /// </summary>
        public static void ShowLastPurchasePrices_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.ShowLastPurchasePrices, value, userId, isDefault);
        #endregion ShowLastPurchasePrices

        #region RetailAccounting
        /// <summary>
        /// Current-user bool read for `Definitions.RetailAccounting`.
        /// </summary>
        public static Task<bool> RetailAccountingAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.RetailAccounting);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool RetailAccounting(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.RetailAccounting);
        /// <summary>
        /// Value-only write, so user and default flag come from `SetBoolParamAsync`'s own defaults.
        /// </summary>
        public static Task RetailAccounting_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(Definitions.RetailAccounting, value);
        /// <summary>
        /// Synchronous value-only write of `Definitions.RetailAccounting`.
        /// </summary>
        public static void RetailAccounting_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(Definitions.RetailAccounting, value);
        #endregion RetailAccounting

        #region AllowPrintMTCheck
        /// <summary>
        /// Current-user bool read for `Definitions.AllowPrintMTCheck`.
        /// </summary>
        public static Task<bool> AllowPrintMTCheckAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowPrintMTCheck);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool AllowPrintMTCheck(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowPrintMTCheck);
        /// <summary>
        /// Per-user or default write through `SetBoolParamAsync`.
        /// </summary>
        public static Task AllowPrintMTCheck_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowPrintMTCheck, value, userId, isDefault);
        /// <summary>
        /// Synchronous write matching `AllowPrintMTCheck_setAsync`.
        /// </summary>
        public static void AllowPrintMTCheck_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowPrintMTCheck, value, userId, isDefault);
        #endregion AllowPrintMTCheck

        #region AllowPOSShowAvailability
        /// <summary>
        /// Current-user bool read for `Definitions.AllowPOSShowAvailability`.
        /// </summary>
        public static Task<bool> AllowPOSShowAvailabilityAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSShowAvailability);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool AllowPOSShowAvailability(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.AllowPOSShowAvailability);
        /// <summary>
        /// Forwards `value`, `userId` and `isDefault` unchanged.
        /// </summary>
        public static Task AllowPOSShowAvailability_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParamAsync(Definitions.AllowPOSShowAvailability, value, userId, isDefault);
        /// <summary>
        /// Synchronous write with the same arguments.
        /// </summary>
        public static void AllowPOSShowAvailability_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) =>
            ps.SetBoolParam(Definitions.AllowPOSShowAvailability, value, userId, isDefault);
        #endregion AllowPOSShowAvailability

        #region UseMarking
        /// <summary>
        /// Current-user bool read for `Definitions.UseMarking`.
        /// </summary>
        public static Task<bool> UseMarkingAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.UseMarking);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static bool UseMarking(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.UseMarking);
        /// <summary>
        /// Value-only write; callers cannot choose a user or the default flag here.
        /// </summary>
        public static Task UseMarking_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(Definitions.UseMarking, value);
        /// <summary>
        /// Synchronous value-only write of `Definitions.UseMarking`.
        /// </summary>
        public static void UseMarking_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(Definitions.UseMarking, value);
        #endregion UseMarking

        #region VATIncluded
        /// <summary>
        /// Despite the flag-like name, the stored type is decimal. For example, 20.5m comes back
        /// exactly as 20.5m, with no rounding here.
        /// </summary>
        public static Task<decimal> VATIncludedAsync(this IParametersService ps) =>
            ps.GetCurrentUserDecimalParamAsync(Definitions.VATIncluded);
        /// <summary>
        /// Synchronous decimal read of the same key.
        /// </summary>
        public static decimal VATIncluded(this IParametersService ps) =>
            ps.GetCurrentUserDecimalParam(Definitions.VATIncluded);
        /// <summary>
        /// Value-only write with no range or rounding check before `SetDecimalParamAsync`.
        /// </summary>
        public static Task VATIncluded_setAsync(this IParametersService ps, decimal value) =>
            ps.SetDecimalParamAsync(Definitions.VATIncluded, value);
        /// <summary>
        /// Synchronous value-only decimal write.
        /// </summary>
        public static void VATIncluded_set(this IParametersService ps, decimal value) =>
            ps.SetDecimalParam(Definitions.VATIncluded, value);
        #endregion VATIncluded

        #region VATTypeRetail
        /// <summary>
        /// String read of `Definitions.VATTypeRetail` through the current-user lookup.
        /// </summary>
        public static Task<string> VATTypeRetailAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.VATTypeRetail);
        /// <summary>
        /// Synchronous read of the same key.
        /// </summary>
        public static string VATTypeRetail(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.VATTypeRetail);
        /// <summary>
        /// Writes with `isDefault: true`, matching the other default-only string settings above.
        /// </summary>
        public static Task VATTypeRetail_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(Definitions.VATTypeRetail, value, isDefault: true);
        /// <summary>
        /// Synchronous default-flagged write.
        /// </summary>
        public static void VATTypeRetail_set(this IParametersService ps, string value) =>
            ps.SetStringParam(Definitions.VATTypeRetail, value, isDefault: true);
        #endregion VATTypeRetail

        #region ShowOnlyUserAWP
        /// <summary>
        /// Offers only the Task-returning read, so synchronous callers must await or otherwise
        /// consume the `Task&lt;bool&gt;`.
        /// </summary>
        public static Task<bool> ShowOnlyUserAWPAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowOnlyUserAWP);
        #endregion ShowOnlyUserAWP

    }
}
