/*
 * Gives typed read and write access to numbered settings through extension methods on
 * IParametersService, as one slice of a partial static class. A setting here has up to four
 * members: a sync and an async reader that fetch the current user's value by a Definitions
 * constant, and a sync and an async writer that pass a numeric id, the value, a user id and a
 * default flag to the service. Readers take no user argument, so they can only return the current
 * user's value. Writers differ in whether the caller may choose the user id and the flag. The
 * class holds no state, and every call goes straight to the service.
 */
using QuataVik.SME.Common.Parameters;
using System.Threading.Tasks;
using static QuataVik.SME.Trade.Common.Parameters.Definitions;

namespace QuataVik.SME.Trade.Common.Parameters
{
    public static partial class ParametersExtensions
    {
        /// <summary>
        /// Writes bool setting 10006 with the user id fixed at -1 and the flag fixed at false, so a
        /// caller cannot aim it at another user or mark it as the default. These are the same
        /// arguments the optional-parameter writers below send when both optional arguments are
        /// omitted.
        /// </summary>
        public static void ShowPartnerTaxCode_set(this IParametersService ps, bool value) => ps.SetBoolParam(10006, value, -1, false);
        /// <summary>
        /// Not marked async, so it hands back the service's task as is. If the service throws
        /// before it returns a task, the exception reaches the caller at this call rather than when
        /// the task is awaited.
        /// </summary>
        public static Task<string> ReconcilationStatementNumberAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.ReconcilationStatementNumber);
        /// <summary>
        /// Readers find their key through a Definitions constant, but the writers for the same
        /// setting pass the literal 10007. Changing one of these does not change the other, so both
        /// must be kept in step or a written value stops being the one that is read.
        /// </summary>
        public static string ReconcilationStatementNumber(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.ReconcilationStatementNumber);
        /// <summary>
        /// Always sends user id -1 and isDefault true, and the caller cannot override either one.
        /// So this setting is written only with the default flag set. How that value relates to
        /// what the current-user reader returns is decided inside the service.
        /// </summary>
        public static Task ReconcilationStatementNumber_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync(10007, value, -1, true);
        /// <summary>
        /// Sync twin of the writer above, sending the same fixed arguments (10007, value, -1,
        /// true). Both forms must change together if the id or the flag changes.
        /// </summary>
        public static void ReconcilationStatementNumber_set(this IParametersService ps, string value) => ps.SetStringParam(10007, value, -1, true);
        /// <summary>
        /// First of a run of string hot-key settings with ids 10008 to 10028. Each has this reader
        /// shape and writers whose user id and flag are optional.
        /// </summary>
        public static Task<string> MTBillInputValueHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillInputValueHotKey);
        public static string MTBillInputValueHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillInputValueHotKey);
        /// <summary>
        /// The optional arguments default to -1 and false. MTBillInputValueHotKey_setAsync(ps,
        /// "F5") sends (10008, "F5", -1, false), and MTBillInputValueHotKey_setAsync(ps, "F5", 7,
        /// true) sends (10008, "F5", 7, true). The two optional arguments are passed through
        /// unchanged.
        /// </summary>
        public static Task MTBillInputValueHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10008, value, userId, isDefault);
        /// <summary>
        /// Same arguments as the async writer for id 10008, but it blocks until the service's sync
        /// SetStringParam returns.
        /// </summary>
        public static void MTBillInputValueHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10008, value, userId, isDefault);
        /// <summary>
        /// Reads the string stored for the MTBillSummaCashHotKey key for the current user.
        /// </summary>
        public static Task<string> MTBillSummaCashHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillSummaCashHotKey);
        public static string MTBillSummaCashHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillSummaCashHotKey);
        /// <summary>
        /// Writes id 10009. Named arguments let a caller set isDefault while leaving userId at -1,
        /// for example isDefault: true gives (10009, value, -1, true).
        /// </summary>
        public static Task MTBillSummaCashHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10009, value, userId, isDefault);
        public static void MTBillSummaCashHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10009, value, userId, isDefault);
        /// <summary>
        /// Reads the weight hot key; both reader forms use the same Definitions key.
        /// </summary>
        public static Task<string> MTBillWeightHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillWeightHotKey);
        public static string MTBillWeightHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillWeightHotKey);
        /// <summary>
        /// Writes id 10010, passing the caller's user id and flag straight through to
        /// SetStringParamAsync.
        /// </summary>
        public static Task MTBillWeightHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10010, value, userId, isDefault);
        public static void MTBillWeightHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10010, value, userId, isDefault);
        /// <summary>
        /// Reader for the sale-price hot key.
        /// </summary>
        public static Task<string> MTBillSalePriceHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillSalePriceHotKey);
        public static string MTBillSalePriceHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillSalePriceHotKey);
        /// <summary>
        /// Writes id 10011. An omitted userId is sent as -1, never replaced by the current user's
        /// id here.
        /// </summary>
        public static Task MTBillSalePriceHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10011, value, userId, isDefault);
        public static void MTBillSalePriceHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10011, value, userId, isDefault);
        /// <summary>
        /// Reader for the discount hot key.
        /// </summary>
        public static Task<string> MTBillDiscountHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillDiscountHotKey);
        public static string MTBillDiscountHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillDiscountHotKey);
        /// <summary>
        /// Writes id 10012 with the same optional-argument rules as the other hot-key writers.
        /// </summary>
        public static Task MTBillDiscountHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10012, value, userId, isDefault);
        public static void MTBillDiscountHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10012, value, userId, isDefault);
        /// <summary>
        /// Reader for the MTBillComplectHotKey setting.
        /// </summary>
        public static Task<string> MTBillComplectHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillComplectHotKey);
        public static string MTBillComplectHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillComplectHotKey);
        /// <summary>
        /// Writes id 10013; the value string goes to the service untouched, with no check for null
        /// or empty text in this method.
        /// </summary>
        public static Task MTBillComplectHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10013, value, userId, isDefault);
        public static void MTBillComplectHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10013, value, userId, isDefault);
        /// <summary>
        /// Reader for the bar-code entry hot key.
        /// </summary>
        public static Task<string> MTBillBarCodeEnterHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillBarCodeEnterHotKey);
        public static string MTBillBarCodeEnterHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillBarCodeEnterHotKey);
        /// <summary>
        /// Writes id 10014.
        /// </summary>
        public static Task MTBillBarCodeEnterHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10014, value, userId, isDefault);
        public static void MTBillBarCodeEnterHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10014, value, userId, isDefault);
        /// <summary>
        /// Reader for the code entry hot key. It is keyed separately from the bar-code one above,
        /// so the two can hold different strings.
        /// </summary>
        public static Task<string> MTBillCodeEnterHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillCodeEnterHotKey);
        public static string MTBillCodeEnterHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillCodeEnterHotKey);
        /// <summary>
        /// Writes id 10015.
        /// </summary>
        public static Task MTBillCodeEnterHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10015, value, userId, isDefault);
        public static void MTBillCodeEnterHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10015, value, userId, isDefault);
        /// <summary>
        /// Reader for the MTBillMTListLikeNameHotKey setting.
        /// </summary>
        public static Task<string> MTBillMTListLikeNameHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillMTListLikeNameHotKey);
        public static string MTBillMTListLikeNameHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillMTListLikeNameHotKey);
        /// <summary>
        /// Writes id 10016.
        /// </summary>
        public static Task MTBillMTListLikeNameHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10016, value, userId, isDefault);
        public static void MTBillMTListLikeNameHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10016, value, userId, isDefault);
        /// <summary>
        /// Reader for the quantity entry hot key.
        /// </summary>
        public static Task<string> MTBillQtyEnterHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillQtyEnterHotKey);
        public static string MTBillQtyEnterHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillQtyEnterHotKey);
        /// <summary>
        /// Writes id 10017.
        /// </summary>
        public static Task MTBillQtyEnterHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10017, value, userId, isDefault);
        public static void MTBillQtyEnterHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10017, value, userId, isDefault);
        /// <summary>
        /// Reader for the print-bill hot key.
        /// </summary>
        public static Task<string> MTBillPrintBillHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillPrintBillHotKey);
        public static string MTBillPrintBillHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillPrintBillHotKey);
        /// <summary>
        /// Writes id 10018.
        /// </summary>
        public static Task MTBillPrintBillHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10018, value, userId, isDefault);
        public static void MTBillPrintBillHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10018, value, userId, isDefault);
        /// <summary>
        /// Reader for the MTBillPrintECRCheckHotKey setting.
        /// </summary>
        public static Task<string> MTBillPrintECRCheckHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillPrintECRCheckHotKey);
        public static string MTBillPrintECRCheckHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillPrintECRCheckHotKey);
        /// <summary>
        /// Writes id 10019.
        /// </summary>
        public static Task MTBillPrintECRCheckHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10019, value, userId, isDefault);
        public static void MTBillPrintECRCheckHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10019, value, userId, isDefault);
        /// <summary>
        /// Reader for the MTBillPlCardPaymentHotKey setting.
        /// </summary>
        public static Task<string> MTBillPlCardPaymentHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillPlCardPaymentHotKey);
        public static string MTBillPlCardPaymentHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillPlCardPaymentHotKey);
        /// <summary>
        /// Writes id 10020.
        /// </summary>
        public static Task MTBillPlCardPaymentHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10020, value, userId, isDefault);
        public static void MTBillPlCardPaymentHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10020, value, userId, isDefault);
        /// <summary>
        /// Reader for the credit hot key.
        /// </summary>
        public static Task<string> MTBillCreditHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillCreditHotKey);
        public static string MTBillCreditHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillCreditHotKey);
        /// <summary>
        /// Writes id 10021.
        /// </summary>
        public static Task MTBillCreditHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10021, value, userId, isDefault);
        public static void MTBillCreditHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10021, value, userId, isDefault);
        /// <summary>
        /// Reader for the prices hot key.
        /// </summary>
        public static Task<string> MTBillPricesHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillPricesHotKey);
        public static string MTBillPricesHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillPricesHotKey);
        /// <summary>
        /// Writes id 10022.
        /// </summary>
        public static Task MTBillPricesHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10022, value, userId, isDefault);
        public static void MTBillPricesHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10022, value, userId, isDefault);
        /// <summary>
        /// Reader for the use-bonus hot key. The calc-bonus key just below is a separate setting
        /// with its own id.
        /// </summary>
        public static Task<string> MTBillUseBonusHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillUseBonusHotKey);
        public static string MTBillUseBonusHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillUseBonusHotKey);
        /// <summary>
        /// Writes id 10023.
        /// </summary>
        public static Task MTBillUseBonusHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10023, value, userId, isDefault);
        public static void MTBillUseBonusHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10023, value, userId, isDefault);
        /// <summary>
        /// Reader for the calc-bonus hot key.
        /// </summary>
        public static Task<string> MTBillCalcBonusHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillCalcBonusHotKey);
        public static string MTBillCalcBonusHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillCalcBonusHotKey);
        /// <summary>
        /// Writes id 10024.
        /// </summary>
        public static Task MTBillCalcBonusHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10024, value, userId, isDefault);
        public static void MTBillCalcBonusHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10024, value, userId, isDefault);
        /// <summary>
        /// Reader for the use-prepayment hot key.
        /// </summary>
        public static Task<string> MTBillUsePrePaymentHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillUsePrePaymentHotKey);
        public static string MTBillUsePrePaymentHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillUsePrePaymentHotKey);
        /// <summary>
        /// Writes id 10025.
        /// </summary>
        public static Task MTBillUsePrePaymentHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10025, value, userId, isDefault);
        public static void MTBillUsePrePaymentHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10025, value, userId, isDefault);
        /// <summary>
        /// Reader for the MTBillSetFocusOnGridHotKey setting.
        /// </summary>
        public static Task<string> MTBillSetFocusOnGridHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillSetFocusOnGridHotKey);
        public static string MTBillSetFocusOnGridHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillSetFocusOnGridHotKey);
        /// <summary>
        /// Writes id 10026.
        /// </summary>
        public static Task MTBillSetFocusOnGridHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10026, value, userId, isDefault);
        public static void MTBillSetFocusOnGridHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10026, value, userId, isDefault);
        /// <summary>
        /// Reader for the filtered-search hot key.
        /// </summary>
        public static Task<string> MTBillFilteredSearchHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillFilteredSearchHotKey);
        public static string MTBillFilteredSearchHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillFilteredSearchHotKey);
        /// <summary>
        /// Writes id 10027.
        /// </summary>
        public static Task MTBillFilteredSearchHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10027, value, userId, isDefault);
        public static void MTBillFilteredSearchHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10027, value, userId, isDefault);
        /// <summary>
        /// Reader for the favorites hot key, the last of the hot-key run.
        /// </summary>
        public static Task<string> MTBillFavoritesHotKeyAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillFavoritesHotKey);
        public static string MTBillFavoritesHotKey(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillFavoritesHotKey);
        /// <summary>
        /// Writes id 10028, ending the block of hot-key writers that accept an optional user id and
        /// flag.
        /// </summary>
        public static Task MTBillFavoritesHotKey_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParamAsync(10028, value, userId, isDefault);
        public static void MTBillFavoritesHotKey_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10028, value, userId, isDefault);
        /// <summary>
        /// The reader shape returns to fixed-argument writers here, like the reconciliation
        /// statement number: the caller passes only the value.
        /// </summary>
        public static Task<string> MTRevaluationNumberAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTRevaluationNumber);
        public static string MTRevaluationNumber(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTRevaluationNumber);
        /// <summary>
        /// Always sends (10029, value, -1, true), so the stored revaluation number is written with
        /// the default flag set and no per-user target.
        /// </summary>
        public static Task MTRevaluationNumber_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync(10029, value, -1, true);
        /// <summary>
        /// Sync form for id 10029 with the same fixed -1 and true.
        /// </summary>
        public static void MTRevaluationNumber_set(this IParametersService ps, string value) => ps.SetStringParam(10029, value, -1, true);
        /// <summary>
        /// Reads the stored InternalBarcodeNext string. Nothing here turns it into a number or
        /// advances it; any incrementing must be done by the caller, followed by a call to the
        /// writer.
        /// </summary>
        public static Task<string> InternalBarcodeNextAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.InternalBarcodeNext);
        public static string InternalBarcodeNext(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.InternalBarcodeNext);
        /// <summary>
        /// Sends (10030, value, -1, true). A read followed by this write is two separate service
        /// calls, so this class does nothing to keep two callers from reading the same value.
        /// </summary>
        public static Task InternalBarcodeNext_setAsync(this IParametersService ps, string value) => ps.SetStringParamAsync(10030, value, -1, true);
        /// <summary>
        /// Sync writer for id 10030 with the same fixed arguments.
        /// </summary>
        public static void InternalBarcodeNext_set(this IParametersService ps, string value) => ps.SetStringParam(10030, value, -1, true);
        /// <summary>
        /// Bool settings start here. Readers use GetCurrentUserBoolParam(Async), and writers use
        /// SetBoolParam(Async) with the same id, user id and flag layout as the string writers.
        /// </summary>
        public static Task<bool> ActualnessDateChangeModeAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ActualnessDateChangeMode);
        public static bool ActualnessDateChangeMode(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ActualnessDateChangeMode);
        /// <summary>
        /// Writes id 10031 with -1 and false fixed, matching the pattern of ShowPartnerTaxCode_set
        /// rather than the fixed-true pattern of the number and barcode writers.
        /// </summary>
        public static Task ActualnessDateChangeMode_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync(10031, value, -1, false);
        /// <summary>
        /// Sync form, sending (10031, value, -1, false).
        /// </summary>
        public static void ActualnessDateChangeMode_set(this IParametersService ps, bool value) => ps.SetBoolParam(10031, value, -1, false);
        /// <summary>
        /// Reader for the UseCurrentDateInDocs flag for the current user.
        /// </summary>
        public static Task<bool> UseCurrentDateInDocsAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.UseCurrentDateInDocs);
        public static bool UseCurrentDateInDocs(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.UseCurrentDateInDocs);
        /// <summary>
        /// Writes id 10032. Unlike the writer above, the caller may pick a user id and the default
        /// flag. For example, (true, 3) sends (10032, true, 3, false).
        /// </summary>
        public static Task UseCurrentDateInDocs_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync(10032, value, userId, isDefault);
        public static void UseCurrentDateInDocs_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10032, value, userId, isDefault);
        /// <summary>
        /// Reader for whether the discount may be changed in a bill.
        /// </summary>
        public static Task<bool> AllowChangeDiscountInBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeDiscountInBill);
        public static bool AllowChangeDiscountInBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowChangeDiscountInBill);
        /// <summary>
        /// Writes id 10033, with the optional user id and flag passed through as given.
        /// </summary>
        public static Task AllowChangeDiscountInBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync(10033, value, userId, isDefault);
        public static void AllowChangeDiscountInBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10033, value, userId, isDefault);
        /// <summary>
        /// Reader for whether the document number may be changed in a bill.
        /// </summary>
        public static Task<bool> AllowChangeDocNumberInBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeDocNumberInBill);
        public static bool AllowChangeDocNumberInBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowChangeDocNumberInBill);
        /// <summary>
        /// Writes id 10034.
        /// </summary>
        public static Task AllowChangeDocNumberInBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync(10034, value, userId, isDefault);
        public static void AllowChangeDocNumberInBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10034, value, userId, isDefault);
        /// <summary>
        /// Reader for the ShowASInfoInMTBill flag.
        /// </summary>
        public static Task<bool> ShowASInfoInMTBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ShowASInfoInMTBill);
        public static bool ShowASInfoInMTBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ShowASInfoInMTBill);
        /// <summary>
        /// Writes id 10035.
        /// </summary>
        public static Task ShowASInfoInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync(10035, value, userId, isDefault);
        public static void ShowASInfoInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10035, value, userId, isDefault);
        /// <summary>
        /// Reader for the ECRCheckPrintBonusAsCash flag.
        /// </summary>
        public static Task<bool> ECRCheckPrintBonusAsCashAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ECRCheckPrintBonusAsCash);
        public static bool ECRCheckPrintBonusAsCash(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ECRCheckPrintBonusAsCash);
        /// <summary>
        /// Writes id 10036. The next writer below uses 10038, so ids are not strictly consecutive,
        /// and a new setting's id must be checked against the ids already in use rather than
        /// computed by adding one.
        /// </summary>
        public static Task ECRCheckPrintBonusAsCash_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync(10036, value, userId, isDefault);
        public static void ECRCheckPrintBonusAsCash_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10036, value, userId, isDefault);
        /// <summary>
        /// Reader for whether discounts are allowed in purchases.
        /// </summary>
        public static Task<bool> AllowDiscountInPurchaseAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowDiscountInPurchase);
        public static bool AllowDiscountInPurchase(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowDiscountInPurchase);
        /// <summary>
        /// Writes id 10038 with user id and flag fixed at -1 and false, so unlike its neighbours it
        /// cannot be set per user from this method.
        /// </summary>
        public static Task AllowDiscountInPurchase_setAsync(this IParametersService ps, bool value) => ps.SetBoolParamAsync(10038, value, -1, false);
        /// <summary>
        /// Sync form, sending (10038, value, -1, false).
        /// </summary>
        public static void AllowDiscountInPurchase_set(this IParametersService ps, bool value) => ps.SetBoolParam(10038, value, -1, false);
        /// <summary>
        /// Reader for the AllowUse100PercentSale flag.
        /// </summary>
        public static Task<bool> AllowUse100PercentSaleAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowUse100PercentSale);
        public static bool AllowUse100PercentSale(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowUse100PercentSale);
        /// <summary>
        /// Writes id 10039, with the optional user id and flag passed through as given.
        /// </summary>
        public static Task AllowUse100PercentSale_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParamAsync(10039, value, userId, isDefault);
        /// <summary>
        /// Sync twin for id 10039. Callers that omit the optional arguments send (10039, value, -1,
        /// false), just as the async form does.
        /// </summary>
        public static void AllowUse100PercentSale_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10039, value, userId, isDefault);
    }
}
