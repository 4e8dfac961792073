/*
 * Gives typed read and write access to individual application parameters by extending
 * IParametersService, so callers write ps.ActivateTelcell() instead of passing keys and value
 * types themselves. Each parameter gets a pair of getters, async and synchronous, that read the
 * current user's value through a key from Definitions. It also gets a pair of setters that write
 * by a numeric parameter id through the matching typed Set call. Every method only forwards to the
 * service, so storage, caching, defaults and failure behavior all come from the IParametersService
 * implementation. Setters take one of three shapes: value only; value with optional userId and
 * isDefault; or value with userId -1 and isDefault true fixed.
 */
using QuataVik.SME.Common.Parameters;
using System.Threading.Tasks;

namespace QuataVik.SME.Trade.Common.Parameters;

public static partial class ParametersExtensions
{
    /// <summary>
    /// Writes id 10106 through the two-argument SetBoolParam overload, so the caller cannot choose
    /// a user or default entry; whatever that overload does for those is what applies.
    /// </summary>
    public static void MaterialCheckRepetition_set(this IParametersService ps, bool value) => ps.SetBoolParam(10106, value);

    /// <summary>
    /// No async state machine here: anything the service throws before returning its Task
    /// propagates at this call, while faults inside the Task surface only when the caller awaits
    /// it. This getter reads through the Definitions key, but the setters below write id 10107, so
    /// an edit must keep both pointing at the same parameter.
    /// </summary>
    public static Task<string> DefaultMTCheckDiscountPriceTypeAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DefaultMTCheckDiscountPriceType);

    /// <summary>
    /// Uses the same Definitions key as the async form, so the two differ only in how the service
    /// is called, not in which parameter they read.
    /// </summary>
    public static string DefaultMTCheckDiscountPriceType(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DefaultMTCheckDiscountPriceType);

    /// <summary>
    /// Per-user string setter: both optional arguments are passed through unchanged. For example,
    /// DefaultMTCheckDiscountPriceType_setAsync(ps, "X", 5) sends (10107, "X", 5, false), and
    /// omitting userId sends -1.
    /// </summary>
    public static Task DefaultMTCheckDiscountPriceType_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(10107, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the setter above with the same id and the same optional defaults. If a
    /// default changes in one form but not the other, callers that omit arguments get different
    /// writes depending on which form they use.
    /// </summary>
    public static void DefaultMTCheckDiscountPriceType_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10107, value, userId, isDefault);

    /// <summary>
    /// The bool comes from GetCurrentUserBoolParamAsync with the Definitions key, and the service
    /// Task is returned directly rather than awaited.
    /// </summary>
    public static Task<bool> AllowChangeDiscountPriceTypeAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeDiscountPriceType);

    public static bool AllowChangeDiscountPriceType(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowChangeDiscountPriceType);

    /// <summary>
    /// Same per-user shape as the string setters, but bool-typed: a call with only a value sends
    /// (10108, value, -1, false).
    /// </summary>
    public static Task AllowChangeDiscountPriceType_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10108, value, userId, isDefault);

    public static void AllowChangeDiscountPriceType_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10108, value, userId, isDefault);

    /// <summary>
    /// Read side of the parameter that the setters below write as id 10113.
    /// </summary>
    public static Task<string> TelcellMerchantAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.TelcellMerchant);

    public static string TelcellMerchant(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.TelcellMerchant);

    /// <summary>
    /// Fixed-target setter: userId -1 and isDefault true are hard-coded.
    /// TelcellMerchant_setAsync(ps, "m") always sends (10113, "m", -1, true), and a caller cannot
    /// direct the write to a specific user or a non-default entry.
    /// </summary>
    public static Task TelcellMerchant_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10113, value, -1, true);

    /// <summary>
    /// Synchronous form of the fixed-target write; its id and the -1, true arguments must stay
    /// identical to the async method above.
    /// </summary>
    public static void TelcellMerchant_set(this IParametersService ps, string value) => ps.SetStringParam(10113, value, -1, true);

    public static Task<string> TelcellTokenAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.TelcellToken);

    /// <summary>
    /// Returns the stored string as the service gives it; no trimming or empty check happens here.
    /// </summary>
    public static string TelcellToken(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.TelcellToken);

    /// <summary>
    /// Same fixed-target shape as the merchant setter, writing id 10114 with -1 and true.
    /// </summary>
    public static Task TelcellToken_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10114, value, -1, true);

    public static void TelcellToken_set(this IParametersService ps, string value) => ps.SetStringParam(10114, value, -1, true);

    /// <summary>
    /// Bool switch read for the current user; the setters below write it as id 10115.
    /// </summary>
    public static Task<bool> ActivateTelcellAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ActivateTelcell);

    public static bool ActivateTelcell(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ActivateTelcell);

    /// <summary>
    /// Value-only setter: unlike the string parameters around it, it uses the two-argument
    /// SetBoolParamAsync overload rather than passing -1 and true explicitly.
    /// </summary>
    public static Task ActivateTelcell_setAsync(this IParametersService ps, bool value)
        => ps.SetBoolParamAsync(10115, value);

    public static void ActivateTelcell_set(this IParametersService ps, bool value) => ps.SetBoolParam(10115, value);

    public static Task<string> TelcellPrintTemplateAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.TelcellPrintTemplate);

    /// <summary>
    /// The template comes back as a raw string; nothing here parses or validates it.
    /// </summary>
    public static string TelcellPrintTemplate(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.TelcellPrintTemplate);

    /// <summary>
    /// Fixed-target string write to id 10116, following the same -1, true pattern as the other
    /// Telcell strings.
    /// </summary>
    public static Task TelcellPrintTemplate_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10116, value, -1, true);

    public static void TelcellPrintTemplate_set(this IParametersService ps, string value) => ps.SetStringParam(10116, value, -1, true);

    public static Task<bool> TelcellSellerScansAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.TelcellSellerScans);

    /// <summary>
    /// Bool flag read for the current user; paired with the value-only setters writing id 10117.
    /// </summary>
    public static bool TelcellSellerScans(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.TelcellSellerScans);

    /// <summary>
    /// Value-only bool write to id 10117; user and default handling come from the two-argument
    /// overload.
    /// </summary>
    public static Task TelcellSellerScans_setAsync(this IParametersService ps, bool value)
        => ps.SetBoolParamAsync(10117, value);

    public static void TelcellSellerScans_set(this IParametersService ps, bool value) => ps.SetBoolParam(10117, value);

    /// <summary>
    /// Decimal getter with no range check, so any value the service returns reaches the caller
    /// unchanged, including negatives or values above 100.
    /// </summary>
    public static Task<decimal> BonusUseMaxPercentAsync(this IParametersService ps) => ps.GetCurrentUserDecimalParamAsync(Definitions.BonusUseMaxPercent);

    public static decimal BonusUseMaxPercent(this IParametersService ps) => ps.GetCurrentUserDecimalParam(Definitions.BonusUseMaxPercent);

    /// <summary>
    /// Passes the decimal straight to SetDecimalParamAsync with id 10118. No validation or rounding
    /// happens here; any precision limits come from the service.
    /// </summary>
    public static Task BonusUseMaxPercent_setAsync(this IParametersService ps, decimal value)
        => ps.SetDecimalParamAsync(10118, value);

    public static void BonusUseMaxPercent_set(this IParametersService ps, decimal value) => ps.SetDecimalParam(10118, value);

    /// <summary>
    /// Bool flag read for the current user; its setters below write id 10119.
    /// </summary>
    public static Task<bool> AllowPurchaseWith0PriceOr100PercentAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowPurchaseWith0PriceOr100Percent);

    public static bool AllowPurchaseWith0PriceOr100Percent(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowPurchaseWith0PriceOr100Percent);

    /// <summary>
    /// Per-user bool setter for id 10119: the caller may name a user or mark the entry as default,
    /// and otherwise -1 and false are sent.
    /// </summary>
    public static Task AllowPurchaseWith0PriceOr100Percent_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10119, value, userId, isDefault);

    public static void AllowPurchaseWith0PriceOr100Percent_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10119, value, userId, isDefault);

    public static Task<bool> ExportQuatavikIdentifierAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ExportQuatavikIdentifier);

    /// <summary>
    /// Bool flag read for the current user; the setters below write it as id 10120.
    /// </summary>
    public static bool ExportQuatavikIdentifier(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ExportQuatavikIdentifier);

    /// <summary>
    /// Value-only bool write to id 10120 with no user or default arguments.
    /// </summary>
    public static Task ExportQuatavikIdentifier_setAsync(this IParametersService ps, bool value)
        => ps.SetBoolParamAsync(10120, value);

    public static void ExportQuatavikIdentifier_set(this IParametersService ps, bool value) => ps.SetBoolParam(10120, value);

    public static Task<string> NextFavGroupAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.NextFavGroup);

    /// <summary>
    /// Raw string read of the current user's value; any interpretation as a group code happens in
    /// the caller.
    /// </summary>
    public static string NextFavGroup(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.NextFavGroup);

    /// <summary>
    /// Fixed-target string write to id 10121 with -1 and true, so every call targets the same entry
    /// regardless of the caller.
    /// </summary>
    public static Task NextFavGroup_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10121, value, -1, true);

    public static void NextFavGroup_set(this IParametersService ps, string value) => ps.SetStringParam(10121, value, -1, true);

    /// <summary>
    /// Bool flag read for the current user; its per-user setters below write id 10122.
    /// </summary>
    public static Task<bool> AllowPOSCashInOutAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSCashInOut);

    public static bool AllowPOSCashInOut(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowPOSCashInOut);

    /// <summary>
    /// Per-user bool setter for id 10122: the optional userId and isDefault let an
    /// administrator-style caller set the flag for someone other than the current user.
    /// </summary>
    public static Task AllowPOSCashInOut_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10122, value, userId, isDefault);

    public static void AllowPOSCashInOut_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10122, value, userId, isDefault);

    public static Task<string> DefaultTransitCashAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DefaultTransitCash);

    /// <summary>
    /// String read for the current user; an unset value comes back in whatever form the service
    /// uses, unchanged here.
    /// </summary>
    public static string DefaultTransitCash(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DefaultTransitCash);

    /// <summary>
    /// Per-user string setter for id 10123; a call with only a value sends (10123, value, -1,
    /// false).
    /// </summary>
    public static Task DefaultTransitCash_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(10123, value, userId, isDefault);

    public static void DefaultTransitCash_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10123, value, userId, isDefault);

    public static Task<string> MTBillReturnNumberAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.MTBillReturnNumber);

    /// <summary>
    /// String read for the current user; the setters below write it as fixed-target id 10124.
    /// </summary>
    public static string MTBillReturnNumber(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.MTBillReturnNumber);

    /// <summary>
    /// Fixed-target string write to id 10124 with -1 and true.
    /// </summary>
    public static Task MTBillReturnNumber_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10124, value, -1, true);

    public static void MTBillReturnNumber_set(this IParametersService ps, string value) => ps.SetStringParam(10124, value, -1, true);

    public static Task<string> RetCheckTemplateAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.RetCheckTemplate);

    /// <summary>
    /// Template string read for the current user, returned without parsing.
    /// </summary>
    public static string RetCheckTemplate(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.RetCheckTemplate);

    /// <summary>
    /// Per-user string setter for id 10125, unlike the fixed-target Telcell template above, so this
    /// template can differ between users.
    /// </summary>
    public static Task RetCheckTemplate_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(10125, value, userId, isDefault);

    public static void RetCheckTemplate_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10125, value, userId, isDefault);

    public static Task<string> PartnerEmployeeCardCodePrefixesAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.PartnerEmployeeCardCodePrefixes);

    /// <summary>
    /// Returns all prefixes as one raw string; any splitting into separate prefixes must happen in
    /// the caller.
    /// </summary>
    public static string PartnerEmployeeCardCodePrefixes(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.PartnerEmployeeCardCodePrefixes);

    /// <summary>
    /// Fixed-target string write to id 10126; the whole prefix string is replaced at once, so a
    /// caller adding one prefix must first read, combine, then write.
    /// </summary>
    public static Task PartnerEmployeeCardCodePrefixes_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10126, value, -1, true);

    public static void PartnerEmployeeCardCodePrefixes_set(this IParametersService ps, string value) => ps.SetStringParam(10126, value, -1, true);

    public static Task<bool> UsePartnerEmployeeSearchNewModeAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.UsePartnerEmployeeSearchNewMode);

    /// <summary>
    /// Bool flag read for the current user; the value-only setters below write id 10127.
    /// </summary>
    public static bool UsePartnerEmployeeSearchNewMode(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.UsePartnerEmployeeSearchNewMode);

    /// <summary>
    /// Value-only bool write to id 10127.
    /// </summary>
    public static Task UsePartnerEmployeeSearchNewMode_setAsync(this IParametersService ps, bool value)
        => ps.SetBoolParamAsync(10127, value);

    public static void UsePartnerEmployeeSearchNewMode_set(this IParametersService ps, bool value) => ps.SetBoolParam(10127, value);

    public static Task<bool> AlwaysCalcDiscountAutoAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AlwaysCalcDiscountAuto);

    /// <summary>
    /// Bool flag read for the current user; the setters below write id 10128.
    /// </summary>
    public static bool AlwaysCalcDiscountAuto(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AlwaysCalcDiscountAuto);

    /// <summary>
    /// Per-user bool setter for id 10128 with the same -1 and false defaults as the other per-user
    /// setters.
    /// </summary>
    public static Task AlwaysCalcDiscountAuto_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10128, value, userId, isDefault);

    public static void AlwaysCalcDiscountAuto_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10128, value, userId, isDefault);

    public static Task<string> NextDiscountAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.NextDiscount);

    /// <summary>
    /// String read for the current user; the fixed-target setters below write id 10129.
    /// </summary>
    public static string NextDiscount(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.NextDiscount);

    /// <summary>
    /// Fixed-target string write to id 10129 with -1 and true.
    /// </summary>
    public static Task NextDiscount_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10129, value, -1, true);

    public static void NextDiscount_set(this IParametersService ps, string value) => ps.SetStringParam(10129, value, -1, true);

    public static Task<bool> AllowChangeECRCheckNumAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeECRCheckNum);

    /// <summary>
    /// Bool flag read for the current user; the setters below write id 10130.
    /// </summary>
    public static bool AllowChangeECRCheckNum(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowChangeECRCheckNum);

    /// <summary>
    /// Per-user bool setter for id 10130.
    /// </summary>
    public static Task AllowChangeECRCheckNum_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10130, value, userId, isDefault);

    public static void AllowChangeECRCheckNum_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10130, value, userId, isDefault);

    /// <summary>
    /// Integer getter with no range check, so zero or negative values pass through to the caller as
    /// stored.
    /// </summary>
    public static Task<int> PartnerCardLenghtAsync(this IParametersService ps) => ps.GetCurrentUserIntegerParamAsync(Definitions.PartnerCardLenght);

    public static int PartnerCardLenght(this IParametersService ps) => ps.GetCurrentUserIntegerParam(Definitions.PartnerCardLenght);

    /// <summary>
    /// Value-only integer write to id 10131 through SetIntegerParamAsync, with no validation of the
    /// length.
    /// </summary>
    public static Task PartnerCardLenght_setAsync(this IParametersService ps, int value)
        => ps.SetIntegerParamAsync(10131, value);

    public static void PartnerCardLenght_set(this IParametersService ps, int value) => ps.SetIntegerParam(10131, value);

    public static Task<bool> MTBillReturnBillShowButtonAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.MTBillReturnBillShowButton);

    /// <summary>
    /// Bool flag read for the current user; its setters below write id 10132.
    /// </summary>
    public static bool MTBillReturnBillShowButton(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.MTBillReturnBillShowButton);

    /// <summary>
    /// Per-user bool setter for id 10132; the missing space in "userId= -1" has no effect on the
    /// default.
    /// </summary>
    public static Task MTBillReturnBillShowButton_setAsync(this IParametersService ps, bool value, int userId= -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10132, value, userId, isDefault);

    public static void MTBillReturnBillShowButton_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10132, value, userId, isDefault);

    public static Task<bool> UsePartnerCardLenghtAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.UsePartnerCardLenght);

    /// <summary>
    /// Bool flag read for the current user; the setters below write id 10133.
    /// </summary>
    public static bool UsePartnerCardLenght(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.UsePartnerCardLenght);

    /// <summary>
    /// Value-only bool write to id 10133. Callers reading the integer length above may check this
    /// flag first, but nothing here links the two.
    /// </summary>
    public static Task UsePartnerCardLenght_setAsync(this IParametersService ps, bool value)
        => ps.SetBoolParamAsync(10133, value);

    public static void UsePartnerCardLenght_set(this IParametersService ps, bool value) => ps.SetBoolParam(10133, value);

    public static Task<bool> AllowGroupDeleteAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowGroupDelete);

    /// <summary>
    /// Bool flag read for the current user; the per-user setters below write id 10134.
    /// </summary>
    public static bool AllowGroupDelete(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowGroupDelete);

    /// <summary>
    /// Per-user bool setter for id 10134.
    /// </summary>
    public static Task AllowGroupDelete_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10134, value, userId, isDefault);

    public static void AllowGroupDelete_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10134, value, userId, isDefault);

    public static Task<string> DiscountsMergeMethodAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DiscountsMergeMethod);

    /// <summary>
    /// Returns the merge method as a raw string; mapping it to behavior happens in the caller.
    /// </summary>
    public static string DiscountsMergeMethod(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DiscountsMergeMethod);

    /// <summary>
    /// Fixed-target string write to id 10135 with -1 and true.
    /// </summary>
    public static Task DiscountsMergeMethod_setAsync(this IParametersService ps, string value)
        => ps.SetStringParamAsync(10135, value, -1, true);

    public static void DiscountsMergeMethod_set(this IParametersService ps, string value) => ps.SetStringParam(10135, value, -1, true);

    public static Task<bool> AllowPOSPrePaymentECRCheckAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSPrePaymentECRCheck);

    /// <summary>
    /// Bool flag read for the current user; the setters below write id 10136.
    /// </summary>
    public static bool AllowPOSPrePaymentECRCheck(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowPOSPrePaymentECRCheck);

    /// <summary>
    /// Per-user bool setter for id 10136.
    /// </summary>
    public static Task AllowPOSPrePaymentECRCheck_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10136, value, userId, isDefault);

    public static void AllowPOSPrePaymentECRCheck_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10136, value, userId, isDefault);

    /// <summary>
    /// Bool flag read for the current user; the setters below write id 10137.
    /// </summary>
    public static Task<bool> AllowPOSChooseBuyerAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.AllowPOSChooseBuyer);

    public static bool AllowPOSChooseBuyer(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.AllowPOSChooseBuyer);

    /// <summary>
    /// Per-user bool setter for id 10137.
    /// </summary>
    public static Task AllowPOSChooseBuyer_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10137, value, userId, isDefault);

    public static void AllowPOSChooseBuyer_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10137, value, userId, isDefault);

    public static Task<string> DefaultDiscountPriceAsync(this IParametersService ps) => ps.GetCurrentUserStringParamAsync(Definitions.DefaultDiscountPrice);

    /// <summary>
    /// String read for the current user; the per-user setters below write id 10138.
    /// </summary>
    public static string DefaultDiscountPrice(this IParametersService ps) => ps.GetCurrentUserStringParam(Definitions.DefaultDiscountPrice);

    /// <summary>
    /// Per-user string setter for id 10138, defaulting to (-1, false) when only a value is given.
    /// </summary>
    public static Task DefaultDiscountPrice_setAsync(this IParametersService ps, string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(10138, value, userId, isDefault);

    public static void DefaultDiscountPrice_set(this IParametersService ps, string value, int userId = -1, bool isDefault = false) => ps.SetStringParam(10138, value, userId, isDefault);

    public static Task<bool> SyncContractsWithb2bquatavikDiscountServerAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.SyncContractsWithb2bquatavikDiscountServer);

    /// <summary>
    /// Bool flag read for the current user; the value-only setters below write id 10139.
    /// </summary>
    public static bool SyncContractsWithb2bquatavikDiscountServer(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.SyncContractsWithb2bquatavikDiscountServer);

    /// <summary>
    /// Value-only bool write to id 10139.
    /// </summary>
    public static Task SyncContractsWithb2bquatavikDiscountServer_setAsync(this IParametersService ps, bool value)
        => ps.SetBoolParamAsync(10139, value);

    public static void SyncContractsWithb2bquatavikDiscountServer_set(this IParametersService ps, bool value) => ps.SetBoolParam(10139, value);

    /// <summary>
    /// The bill display flags from here on use consecutive ids 10140 to 10143 in declaration order,
    /// each with per-user setters.
    /// </summary>
    public static Task<bool> ShowDateInMTBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ShowDateInMTBill);

    public static bool ShowDateInMTBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ShowDateInMTBill);

    /// <summary>
    /// Per-user bool setter for id 10140.
    /// </summary>
    public static Task ShowDateInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10140, value, userId, isDefault);

    public static void ShowDateInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10140, value, userId, isDefault);

    public static Task<bool> ShowDocNumInMTBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ShowDocNumInMTBill);

    public static bool ShowDocNumInMTBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ShowDocNumInMTBill);

    /// <summary>
    /// Per-user bool setter for id 10141.
    /// </summary>
    public static Task ShowDocNumInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10141, value, userId, isDefault);

    public static void ShowDocNumInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10141, value, userId, isDefault);

    public static Task<bool> ShowDiscountInMTBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ShowDiscountInMTBill);

    public static bool ShowDiscountInMTBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ShowDiscountInMTBill);

    /// <summary>
    /// Per-user bool setter for id 10142.
    /// </summary>
    public static Task ShowDiscountInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10142, value, userId, isDefault);

    public static void ShowDiscountInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10142, value, userId, isDefault);

    public static Task<bool> ShowStorageInMTBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ShowStorageInMTBill);

    public static bool ShowStorageInMTBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ShowStorageInMTBill);

    /// <summary>
    /// Per-user bool setter for id 10143.
    /// </summary>
    public static Task ShowStorageInMTBill_setAsync(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10143, value, userId, isDefault);

    public static void ShowStorageInMTBill_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false) => ps.SetBoolParam(10143, value, userId, isDefault);

    /// <summary>
    /// Bool flag read for the current user through its Definitions key, like the bill display flags
    /// above it.
    /// </summary>
    public static Task<bool> ShowCashInMTBillAsync(this IParametersService ps) => ps.GetCurrentUserBoolParamAsync(Definitions.ShowCashInMTBill);

    public static bool ShowCashInMTBill(this IParametersService ps) => ps.GetCurrentUserBoolParam(Definitions.ShowCashInMTBill);

}
