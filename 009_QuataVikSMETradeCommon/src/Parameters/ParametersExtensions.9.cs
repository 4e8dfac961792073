/*
 * Gives IParametersService typed read and write shortcuts for a run of numbered settings, declared
 * as C# extension members so callers write ps.ShowQuickStartCentre() instead of calling the
 * service with a key. Each setting has a reader that names it through a Definitions member and
 * calls the service's current-user getter for its type (bool, string, int or DateOnly), usually
 * with an async twin. Its writers pass a numeric literal and the value to the matching Set*Param
 * method. No state is kept here, and every member is a single forwarding call. The writer literals
 * run from 10177 to 10210, one per setting, rising by one in declaration order.
 */
namespace QuataVik.SME.Trade.Common.Parameters;

using System;
using System.Threading.Tasks;
using QuataVik.SME.Common.Parameters;

public static partial class ParametersExtensions {
    /// <summary>
    /// The extension block makes ps the receiver of every member below. Callers invoke them like
    /// instance methods on any IParametersService value, but they are static members of
    /// ParametersExtensions that take ps as their receiver argument.
    /// </summary>
    extension(IParametersService ps) {
        // Readers name their setting through Definitions, while the writers below pass the literal
        // 10177. The shown code ties the two sides together only through whatever
        // Definitions.ShowOnlyUserAWP holds, so changing one side leaves the other as it was.
        public bool ShowOnlyUserAWP() {
            return ps.GetCurrentUserBoolParam(Definitions.ShowOnlyUserAWP);
        }

        // This writer forwards userId and isDefault unchanged, so a caller passing only value
        // sends 10177, value, -1, false. The Task is returned without await, so there is no state
        // machine here. Any exception the service throws before it produces its task surfaces at
        // this call rather than when the task is awaited.
        public Task ShowOnlyUserAWP_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10177, value, userId, isDefault);
        }

        // Synchronous twin of the writer above. It passes the same literal and arguments to
        // SetBoolParam instead of SetBoolParamAsync, so the two differ only in blocking.
        public void ShowOnlyUserAWP_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10177, value, userId, isDefault);
        }

        // From here on most settings come as four members: an async reader, a sync reader, an
        // async writer and a sync writer, each one line that forwards to the service.
        public Task<bool> ShowQuickStartCentreAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.ShowQuickStartCentre);
        }

        public bool ShowQuickStartCentre() {
            return ps.GetCurrentUserBoolParam(Definitions.ShowQuickStartCentre);
        }

        // Value-only writer: it calls the two-argument form of SetBoolParamAsync and leaves any
        // user or default flag to that method's own parameter defaults. Callers therefore cannot
        // aim this write at another user or mark it as a default through this member.
        public Task ShowQuickStartCentre_setAsync(bool value) {
            return ps.SetBoolParamAsync(10178, value);
        }

        public void ShowQuickStartCentre_set(bool value) {
            ps.SetBoolParam(10178, value);
        }

        public Task<bool> CheckActualnessDateForReportsAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.CheckActualnessDateForReports);
        }

        public bool CheckActualnessDateForReports() {
            return ps.GetCurrentUserBoolParam(Definitions.CheckActualnessDateForReports);
        }

        // Same value-only shape as ShowQuickStartCentre, using 10179 with no user or flag
        // argument.
        public Task CheckActualnessDateForReports_setAsync(bool value) {
            return ps.SetBoolParamAsync(10179, value);
        }

        public void CheckActualnessDateForReports_set(bool value) {
            ps.SetBoolParam(10179, value);
        }

        public Task<bool> OpenMarkingWindowImmediatlyAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.OpenMarkingWindowImmediatly);
        }

        public bool OpenMarkingWindowImmediatly() {
            return ps.GetCurrentUserBoolParam(Definitions.OpenMarkingWindowImmediatly);
        }

        // Full-forwarding writer again. For example, OpenMarkingWindowImmediatly_setAsync(true, 5)
        // passes 10180, true, 5, false, so isDefault stays false unless the caller gives it.
        public Task OpenMarkingWindowImmediatly_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10180, value, userId, isDefault);
        }

        public void OpenMarkingWindowImmediatly_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10180, value, userId, isDefault);
        }

        public Task<bool> CheckMarkingAndBarCodeAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.CheckMarkingAndBarCode);
        }

        public bool CheckMarkingAndBarCode() {
            return ps.GetCurrentUserBoolParam(Definitions.CheckMarkingAndBarCode);
        }

        // Same full-forwarding shape, using 10181. Both writers accept the same optional pair, so
        // async and sync callers can target the same user and flag.
        public Task CheckMarkingAndBarCode_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10181, value, userId, isDefault);
        }

        public void CheckMarkingAndBarCode_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10181, value, userId, isDefault);
        }

        // The reader's type is string?, so callers of this and every other string setting here
        // have to allow for a null result.
        public Task<string?> NextSegmentAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextSegment);
        }

        public string? NextSegment() {
            return ps.GetCurrentUserStringParam(Definitions.NextSegment);
        }

        // The string writers for NextSegment and the other Next* settings accept no user or flag.
        // They always pass -1 and true, which matches a full-forwarding writer called with userId
        // -1 and isDefault true, and differs from the -1, false a full writer sends by default.
        public Task NextSegment_setAsync(string? value) {
            return ps.SetStringParamAsync(10182, value, -1, true);
        }

        // Synchronous form with the same fixed -1, true arguments, so both paths write
        // identically.
        public void NextSegment_set(string? value) {
            ps.SetStringParam(10182, value, -1, true);
        }

        public Task<string?> NextPropertyListAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextPropertyList);
        }

        public string? NextPropertyList() {
            return ps.GetCurrentUserStringParam(Definitions.NextPropertyList);
        }

        // Fixed -1, true write, the same as NextSegment, using 10183.
        public Task NextPropertyList_setAsync(string? value) {
            return ps.SetStringParamAsync(10183, value, -1, true);
        }

        public void NextPropertyList_set(string? value) {
            ps.SetStringParam(10183, value, -1, true);
        }

        public Task<string?> NextDiscountGroupAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextDiscountGroup);
        }

        public string? NextDiscountGroup() {
            return ps.GetCurrentUserStringParam(Definitions.NextDiscountGroup);
        }

        // Fixed -1, true write again, using 10184; a caller cannot store a per-user value here.
        public Task NextDiscountGroup_setAsync(string? value) {
            return ps.SetStringParamAsync(10184, value, -1, true);
        }

        public void NextDiscountGroup_set(string? value) {
            ps.SetStringParam(10184, value, -1, true);
        }

        public Task<string?> NextCountryAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextCountry);
        }

        public string? NextCountry() {
            return ps.GetCurrentUserStringParam(Definitions.NextCountry);
        }

        // Fixed -1, true write, using 10185.
        public Task NextCountry_setAsync(string? value) {
            return ps.SetStringParamAsync(10185, value, -1, true);
        }

        public void NextCountry_set(string? value) {
            ps.SetStringParam(10185, value, -1, true);
        }

        public Task<bool> PriceRecalcFromSummAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.PriceRecalcFromSumm);
        }

        public bool PriceRecalcFromSumm() {
            return ps.GetCurrentUserBoolParam(Definitions.PriceRecalcFromSumm);
        }

        // Full-forwarding bool writer, using 10186. With only value given it sends -1 and false.
        public Task PriceRecalcFromSumm_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10186, value, userId, isDefault);
        }

        public void PriceRecalcFromSumm_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10186, value, userId, isDefault);
        }

        public Task<bool> InFavoritesFirtsGroupsAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.InFavoritesFirtsGroups);
        }

        public bool InFavoritesFirtsGroups() {
            return ps.GetCurrentUserBoolParam(Definitions.InFavoritesFirtsGroups);
        }

        // Full-forwarding writer, using 10187. The member names keep the spelling of the
        // Definitions member that the readers use.
        public Task InFavoritesFirtsGroups_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10187, value, userId, isDefault);
        }

        public void InFavoritesFirtsGroups_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10187, value, userId, isDefault);
        }

        public Task<bool> ShowBarCodeInAvailListAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.ShowBarCodeInAvailList);
        }

        public bool ShowBarCodeInAvailList() {
            return ps.GetCurrentUserBoolParam(Definitions.ShowBarCodeInAvailList);
        }

        // Full-forwarding writer, using 10188.
        public Task ShowBarCodeInAvailList_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10188, value, userId, isDefault);
        }

        public void ShowBarCodeInAvailList_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10188, value, userId, isDefault);
        }

        public Task<bool> AllowCardViewSizeChangeAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.AllowCardViewSizeChange);
        }

        public bool AllowCardViewSizeChange() {
            return ps.GetCurrentUserBoolParam(Definitions.AllowCardViewSizeChange);
        }

        // Full-forwarding writer, using 10189.
        public Task AllowCardViewSizeChange_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10189, value, userId, isDefault);
        }

        public void AllowCardViewSizeChange_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10189, value, userId, isDefault);
        }

        // String reader for a hot-key setting. Its value comes back as text, and nothing here
        // parses or checks it.
        public Task<string?> UnitCodeSwitchHotKeyAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.UnitCodeSwitchHotKey);
        }

        public string? UnitCodeSwitchHotKey() {
            return ps.GetCurrentUserStringParam(Definitions.UnitCodeSwitchHotKey);
        }

        // Unlike the Next* strings, this string writer forwards userId and isDefault, so a caller
        // can store a per-user value. With no extra arguments it sends -1 and false, whereas
        // NextSegment_setAsync always sends -1 and true.
        public Task UnitCodeSwitchHotKey_setAsync(string? value, int userId = -1, bool isDefault = false) {
            return ps.SetStringParamAsync(10190, value, userId, isDefault);
        }

        public void UnitCodeSwitchHotKey_set(string? value, int userId = -1, bool isDefault = false) {
            ps.SetStringParam(10190, value, userId, isDefault);
        }

        public Task<bool> AllowPOSFullDeleteRowAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSFullDeleteRow);
        }

        public bool AllowPOSFullDeleteRow() {
            return ps.GetCurrentUserBoolParam(Definitions.AllowPOSFullDeleteRow);
        }

        // Full-forwarding writer, using 10191.
        public Task AllowPOSFullDeleteRow_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10191, value, userId, isDefault);
        }

        public void AllowPOSFullDeleteRow_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10191, value, userId, isDefault);
        }

        public Task<bool> GoodAddSimpleModeAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.GoodAddSimpleMode);
        }

        public bool GoodAddSimpleMode() {
            return ps.GetCurrentUserBoolParam(Definitions.GoodAddSimpleMode);
        }

        // Full-forwarding writer, using 10192.
        public Task GoodAddSimpleMode_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10192, value, userId, isDefault);
        }

        public void GoodAddSimpleMode_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10192, value, userId, isDefault);
        }

        // Integer setting read through the current-user integer getter. Because the return type is
        // a plain int, there is no null case, and callers receive whatever number the service
        // yields for an unset value.
        public Task<int> DiscountServerSyncIntervalAsync() {
            return ps.GetCurrentUserIntegerParamAsync(Definitions.DiscountServerSyncInterval);
        }

        public int DiscountServerSyncInterval() {
            return ps.GetCurrentUserIntegerParam(Definitions.DiscountServerSyncInterval);
        }

        // Value-only integer writer: 10193 and the value go to SetIntegerParamAsync with no range
        // check here, so zero or negative intervals are passed through exactly as given.
        public Task DiscountServerSyncInterval_setAsync(int value) {
            return ps.SetIntegerParamAsync(10193, value);
        }

        public void DiscountServerSyncInterval_set(int value) {
            ps.SetIntegerParam(10193, value);
        }

        public Task<string?> DealTypeAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.DealType);
        }

        public string? DealType() {
            return ps.GetCurrentUserStringParam(Definitions.DealType);
        }

        // Although it is not named Next*, DealType uses the same fixed -1, true string write,
        // using 10194.
        public Task DealType_setAsync(string? value) {
            return ps.SetStringParamAsync(10194, value, -1, true);
        }

        public void DealType_set(string? value) {
            ps.SetStringParam(10194, value, -1, true);
        }

        public Task<bool> SaveAndPrintECRAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.SaveAndPrintECR);
        }

        public bool SaveAndPrintECR() {
            return ps.GetCurrentUserBoolParam(Definitions.SaveAndPrintECR);
        }

        // Full-forwarding bool writer, using 10195.
        public Task SaveAndPrintECR_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10195, value, userId, isDefault);
        }

        public void SaveAndPrintECR_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10195, value, userId, isDefault);
        }

        public Task<string?> CPACheckModeAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.CPACheckMode);
        }

        public string? CPACheckMode() {
            return ps.GetCurrentUserStringParam(Definitions.CPACheckMode);
        }

        // Fixed -1, true string write, using 10196. The mode text is stored as given, with no
        // check against a set of allowed values here.
        public Task CPACheckMode_setAsync(string? value) {
            return ps.SetStringParamAsync(10196, value, -1, true);
        }

        public void CPACheckMode_set(string? value) {
            ps.SetStringParam(10196, value, -1, true);
        }

        // Integer reader for a count of days, with no null case because the type is int.
        public Task<int> OfflineDocumentsKeepDaysCountAsync() {
            return ps.GetCurrentUserIntegerParamAsync(Definitions.OfflineDocumentsKeepDaysCount);
        }

        public int OfflineDocumentsKeepDaysCount() {
            return ps.GetCurrentUserIntegerParam(Definitions.OfflineDocumentsKeepDaysCount);
        }

        // No range check: a count of 0 or a negative count is passed to the service unchanged. Any
        // limit is left to the service or to the code that reads the value.
        public Task OfflineDocumentsKeepDaysCount_setAsync(int value) {
            return ps.SetIntegerParamAsync(10197, value);
        }

        public void OfflineDocumentsKeepDaysCount_set(int value) {
            ps.SetIntegerParam(10197, value);
        }

        public Task<string?> EMarkReceiptDeviceAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.EMarkReceiptDevice);
        }

        public string? EMarkReceiptDevice() {
            return ps.GetCurrentUserStringParam(Definitions.EMarkReceiptDevice);
        }

        // String writer that forwards userId and isDefault, using 10198. It differs from the
        // fixed-argument Next* writers because a caller can target a user.
        public Task EMarkReceiptDevice_setAsync(string? value, int userId = -1, bool isDefault = false) {
            return ps.SetStringParamAsync(10198, value, userId, isDefault);
        }

        public void EMarkReceiptDevice_set(string? value, int userId = -1, bool isDefault = false) {
            ps.SetStringParam(10198, value, userId, isDefault);
        }

        public Task<string?> NextEMarkReceiptDocAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextEMarkReceiptDoc);
        }

        public string? NextEMarkReceiptDoc() {
            return ps.GetCurrentUserStringParam(Definitions.NextEMarkReceiptDoc);
        }

        // Fixed -1, true string write, using 10199.
        public Task NextEMarkReceiptDoc_setAsync(string? value) {
            return ps.SetStringParamAsync(10199, value, -1, true);
        }

        public void NextEMarkReceiptDoc_set(string? value) {
            ps.SetStringParam(10199, value, -1, true);
        }

        public Task<string?> NextEMarkReceiptAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextEMarkReceipt);
        }

        public string? NextEMarkReceipt() {
            return ps.GetCurrentUserStringParam(Definitions.NextEMarkReceipt);
        }

        // Fixed -1, true string write, using 10200.
        public Task NextEMarkReceipt_setAsync(string? value) {
            return ps.SetStringParamAsync(10200, value, -1, true);
        }

        public void NextEMarkReceipt_set(string? value) {
            ps.SetStringParam(10200, value, -1, true);
        }

        public Task<string?> EMarkReceiptHotKeyAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.EMarkReceiptHotKey);
        }

        public string? EMarkReceiptHotKey() {
            return ps.GetCurrentUserStringParam(Definitions.EMarkReceiptHotKey);
        }

        // Hot-key writer that forwards userId and isDefault like UnitCodeSwitchHotKey, using
        // 10201.
        public Task EMarkReceiptHotKey_setAsync(string? value, int userId = -1, bool isDefault = false) {
            return ps.SetStringParamAsync(10201, value, userId, isDefault);
        }

        public void EMarkReceiptHotKey_set(string? value, int userId = -1, bool isDefault = false) {
            ps.SetStringParam(10201, value, userId, isDefault);
        }

        public Task<bool> EMarkReceiptShowButtonAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.EMarkReceiptShowButton);
        }

        public bool EMarkReceiptShowButton() {
            return ps.GetCurrentUserBoolParam(Definitions.EMarkReceiptShowButton);
        }

        // Full-forwarding bool writer, using 10202.
        public Task EMarkReceiptShowButton_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10202, value, userId, isDefault);
        }

        public void EMarkReceiptShowButton_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10202, value, userId, isDefault);
        }

        public Task<bool> AllowSaleWithQRCodesAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.AllowSaleWithQRCodes);
        }

        public bool AllowSaleWithQRCodes() {
            return ps.GetCurrentUserBoolParam(Definitions.AllowSaleWithQRCodes);
        }

        // Full-forwarding bool writer, using 10203.
        public Task AllowSaleWithQRCodes_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10203, value, userId, isDefault);
        }

        public void AllowSaleWithQRCodes_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10203, value, userId, isDefault);
        }

        // Date setting, read as DateOnly? through the service's DateOnly getter. DateOnly holds
        // only a calendar date, so no time of day or time zone reaches callers.
        public Task<DateOnly?> EMarkReceiptLastSyncDateAsync() {
            return ps.GetCurrentUserDateOnlyParamAsync(Definitions.EMarkReceiptLastSyncDate);
        }

        public DateOnly? EMarkReceiptLastSyncDate() {
            return ps.GetCurrentUserDateOnlyParam(Definitions.EMarkReceiptLastSyncDate);
        }

        // The writer takes DateOnly?, so a caller can pass null. This member forwards it to
        // SetDateOnlyParamAsync with 10204 and adds no user or flag argument, like the other
        // value-only writers.
        public Task EMarkReceiptLastSyncDate_setAsync(DateOnly? value) {
            return ps.SetDateOnlyParamAsync(10204, value);
        }

        public void EMarkReceiptLastSyncDate_set(DateOnly? value) {
            ps.SetDateOnlyParam(10204, value);
        }

        public Task<bool> POSContinueShowButtonAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.POSContinueShowButton);
        }

        public bool POSContinueShowButton() {
            return ps.GetCurrentUserBoolParam(Definitions.POSContinueShowButton);
        }

        // Full-forwarding bool writer, using 10205.
        public Task POSContinueShowButton_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10205, value, userId, isDefault);
        }

        public void POSContinueShowButton_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10205, value, userId, isDefault);
        }

        public Task<string?> POSDeferSaleHotKeyAsync() {
            return ps.GetCurrentUserStringParamAsync(Definitions.POSDeferSaleHotKey);
        }

        public string? POSDeferSaleHotKey() {
            return ps.GetCurrentUserStringParam(Definitions.POSDeferSaleHotKey);
        }

        // Hot-key string writer with userId and isDefault forwarded, using 10206.
        public Task POSDeferSaleHotKey_setAsync(string? value, int userId = -1, bool isDefault = false) {
            return ps.SetStringParamAsync(10206, value, userId, isDefault);
        }

        public void POSDeferSaleHotKey_set(string? value, int userId = -1, bool isDefault = false) {
            ps.SetStringParam(10206, value, userId, isDefault);
        }

        public Task<bool> POSDeferSaleShowButtonAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.POSDeferSaleShowButton);
        }

        public bool POSDeferSaleShowButton() {
            return ps.GetCurrentUserBoolParam(Definitions.POSDeferSaleShowButton);
        }

        // Full-forwarding bool writer, using 10207.
        public Task POSDeferSaleShowButton_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10207, value, userId, isDefault);
        }

        public void POSDeferSaleShowButton_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10207, value, userId, isDefault);
        }

        public Task<bool> POSPartnerCardShowButtonAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.POSPartnerCardShowButton);
        }

        public bool POSPartnerCardShowButton() {
            return ps.GetCurrentUserBoolParam(Definitions.POSPartnerCardShowButton);
        }

        // Full-forwarding bool writer, using 10208.
        public Task POSPartnerCardShowButton_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10208, value, userId, isDefault);
        }

        public void POSPartnerCardShowButton_set(bool value, int userId = -1, bool isDefault = false) {
            ps.SetBoolParam(10208, value, userId, isDefault);
        }

        public Task<bool> IncludeVATInCostAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.IncludeVATInCost);
        }

        public bool IncludeVATInCost() {
            return ps.GetCurrentUserBoolParam(Definitions.IncludeVATInCost);
        }

        // Value-only bool writer, using 10209, like ShowQuickStartCentre and
        // CheckActualnessDateForReports. It passes only the literal and the value.
        public Task IncludeVATInCost_setAsync(bool value) {
            return ps.SetBoolParamAsync(10209, value);
        }

        public void IncludeVATInCost_set(bool value) {
            ps.SetBoolParam(10209, value);
        }

        public Task<bool> PrintPrepaymentCheckSeparatelyAsync() {
            return ps.GetCurrentUserBoolParamAsync(Definitions.PrintPrepaymentCheckSeparately);
        }

        public bool PrintPrepaymentCheckSeparately() {
            return ps.GetCurrentUserBoolParam(Definitions.PrintPrepaymentCheckSeparately);
        }

        // Final writer in the block. It forwards userId and isDefault like the other full writers,
        // using 10210, and it returns the service task directly, as every async member here does.
        public Task PrintPrepaymentCheckSeparately_setAsync(bool value, int userId = -1, bool isDefault = false) {
            return ps.SetBoolParamAsync(10210, value, userId, isDefault);
        }
    }
}
