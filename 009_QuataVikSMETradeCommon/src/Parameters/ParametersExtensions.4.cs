/*
 * Extension methods on IParametersService that give each stored setting a named, typed accessor.
 * No state is kept here: each member forwards exactly one call to the service, so storage, type
 * conversion and handling of unset values all happen inside IParametersService. Getters read the
 * current user's value through an entry of Definitions. Setters write by a literal numeric id.
 * Setters come in three shapes: some forward a userId (default -1) and an isDefault flag (default
 * false), string setters without those pass isDefault: true, and the rest pass only the id and the
 * value.
 */
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.Common.Parameters;

public static partial class ParametersExtensions
{
    /// <summary>
    /// Writes a bool under id 342 through the blocking SetBoolParam. userId and isDefault are
    /// passed on unchanged, so a call with only a value sends userId -1 and isDefault false.
    /// </summary>
    public static void ShowItemPictureOnInfoPanel_set(this IParametersService ps, bool value,
        int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(342, value, userId, isDefault);
    }
    
    /// <summary>
    /// Getters take no user argument. The user is resolved inside GetCurrentUserBoolParamAsync from
    /// the Definitions entry, so these methods cannot read another user's value.
    /// </summary>
    public static Task<bool> MTBillGridAutoWidthAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.MTBillGridAutoWidth);
    
    /// <summary>
    /// Does the same lookup as the async getter above, but through the blocking service call, so
    /// the calling thread waits for the result.
    /// </summary>
    public static bool MTBillGridAutoWidth(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.MTBillGridAutoWidth);
    
    /// <summary>
    /// The getters read through Definitions.MTBillGridAutoWidth, while both setters write to the
    /// literal id 338. If either one changes, keep them pointing at the same parameter, or a value
    /// that is written will not be read back. The Task is returned without await, so anything the
    /// service throws before it returns its Task reaches the caller at once instead of through the
    /// Task.
    /// </summary>
    public static Task MTBillGridAutoWidth_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(338, value, userId, isDefault);
    
    /// <summary>
    /// Sends the same arguments as MTBillGridAutoWidth_setAsync, id 338 with the caller's userId
    /// and isDefault, but through the blocking call.
    /// </summary>
    public static void MTBillGridAutoWidth_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(338, value, userId, isDefault);
    
    /// <summary>
    /// Reads the accumulated-bonus column flag as a bool from the Definitions entry of the same
    /// name.
    /// </summary>
    public static Task<bool> ShowAccumulatedBonusColInBillAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowAccumulatedBonusColInBill);
    
    public static bool ShowAccumulatedBonusColInBill(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowAccumulatedBonusColInBill);
    
    /// <summary>
    /// Writes under id 361. The next pair of setters writes under 362, so copying one of these
    /// pairs to make a new setting means replacing the id as well as the names.
    /// </summary>
    public static Task ShowAccumulatedBonusColInBill_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(361, value, userId, isDefault);
    
    public static void ShowAccumulatedBonusColInBill_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(361, value, userId, isDefault);
    
    /// <summary>
    /// Reads through Definitions.ShowUsedBonusColInBill, the entry for the flag whose setters below
    /// write under id 362.
    /// </summary>
    public static Task<bool> ShowUsedBonusColInBillAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowUsedBonusColInBill);
    
    public static bool ShowUsedBonusColInBill(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowUsedBonusColInBill);
    
    /// <summary>
    /// Per-user setter: userId and isDefault go straight to the service, for example
    /// ShowUsedBonusColInBill_setAsync(ps, true) sends (362, true, -1, false).
    /// </summary>
    public static Task ShowUsedBonusColInBill_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(362, value, userId, isDefault);
    
    public static void ShowUsedBonusColInBill_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(362, value, userId, isDefault);
    
    /// <summary>
    /// Reads through Definitions.PrintECRCheckOnCheckPrinter. Its setters write under id 339.
    /// </summary>
    public static Task<bool> PrintECRCheckOnCheckPrinterAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.PrintECRCheckOnCheckPrinter);
    
    public static bool PrintECRCheckOnCheckPrinter(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.PrintECRCheckOnCheckPrinter);
    
    /// <summary>
    /// Writes under id 339 with the caller's userId and isDefault.
    /// </summary>
    public static Task PrintECRCheckOnCheckPrinter_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(339, value, userId, isDefault);
    
    public static void PrintECRCheckOnCheckPrinter_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(339, value, userId, isDefault);
    
    public static Task<bool> PrintECRCheckDiscountAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.PrintECRCheckDiscount);
    
    public static bool PrintECRCheckDiscount(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.PrintECRCheckDiscount);
    
    /// <summary>
    /// Writes under id 340. The ids in this file are not in order (342, 338, 361, 362, 339, 340,
    /// 345), so look up an id by its setter and not by its position.
    /// </summary>
    public static Task PrintECRCheckDiscount_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(340, value, userId, isDefault);
    
    public static void PrintECRCheckDiscount_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(340, value, userId, isDefault);
    
    public static Task<bool> MTBillAllowDifferentStoragesAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.MTBillAllowDifferentStorages);
    
    public static bool MTBillAllowDifferentStorages(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.MTBillAllowDifferentStorages);
    
    /// <summary>
    /// Per-user setter writing under id 345.
    /// </summary>
    public static Task MTBillAllowDifferentStorages_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(345, value, userId, isDefault);
    
    public static void MTBillAllowDifferentStorages_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(345, value, userId, isDefault);
    
    /// <summary>
    /// String getter. What comes back for an unset parameter depends on
    /// GetCurrentUserStringParamAsync, so callers should not assume a particular value.
    /// </summary>
    public static Task<string> ReceivedServiceNumberAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.ReceivedServiceNumber);
    
    public static string ReceivedServiceNumber(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.ReceivedServiceNumber);
    
    /// <summary>
    /// This string setter has no userId parameter and always passes isDefault: true. Any user
    /// argument is left to the service. For example, ReceivedServiceNumber_setAsync(ps, "A-1")
    /// becomes SetStringParamAsync(346, "A-1", isDefault: true).
    /// </summary>
    public static Task ReceivedServiceNumber_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(346, value, isDefault: true);
    
    /// <summary>
    /// Blocking form of the setter above, writing id 346 with isDefault: true.
    /// </summary>
    public static void ReceivedServiceNumber_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(346, value, isDefault: true);
    
    /// <summary>
    /// Integer getter. Turning the stored value into an int is done by
    /// GetCurrentUserIntegerParamAsync.
    /// </summary>
    public static Task<int> InternalBarcodePrefixAsync(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParamAsync(Definitions.InternalBarcodePrefix);
    
    public static int InternalBarcodePrefix(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParam(Definitions.InternalBarcodePrefix);
    
    /// <summary>
    /// Integer setter that passes only the id 349 and the value. Any user or default arguments are
    /// left to the service's overload or to its optional parameter values.
    /// </summary>
    public static Task InternalBarcodePrefix_setAsync(this IParametersService ps, 
        int value)
        => ps.SetIntegerParamAsync(349, value);
    
    public static void InternalBarcodePrefix_set(this IParametersService ps, 
        int value)
        => ps.SetIntegerParam(349, value);
    
    public static Task<bool> InternalBarcodeEANFormatAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.InternalBarcodeEANFormat);
    
    public static bool InternalBarcodeEANFormat(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.InternalBarcodeEANFormat);
    
    /// <summary>
    /// Bool setter with no user arguments. Unlike the per-user setters, callers cannot choose
    /// userId or isDefault here.
    /// </summary>
    public static Task InternalBarcodeEANFormat_setAsync(this IParametersService ps, 
        bool value)
        => ps.SetBoolParamAsync(351, value);
    
    public static void InternalBarcodeEANFormat_set(this IParametersService ps, 
        bool value)
        => ps.SetBoolParam(351, value);
    
    public static Task<bool> UseBonusAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.UseBonus);
    
    public static bool UseBonus(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.UseBonus);
    
    /// <summary>
    /// Writes the UseBonus flag under id 353, passing only id and value.
    /// </summary>
    public static Task UseBonus_setAsync(this IParametersService ps, 
        bool value)
        => ps.SetBoolParamAsync(353, value);
    
    public static void UseBonus_set(this IParametersService ps, 
        bool value)
        => ps.SetBoolParam(353, value);
    
    public static Task<string> BonusTypeAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.BonusType);
    
    public static string BonusType(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.BonusType);
    
    /// <summary>
    /// Writes under id 354 with isDefault: true, the same call shape as the other string setters
    /// that lack a userId.
    /// </summary>
    public static Task BonusType_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(354, value, isDefault: true);
    
    public static void BonusType_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(354, value, isDefault: true);
    
    public static Task<string> BonusAccumulationMethodAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.BonusAccumulationMethod);
    
    public static string BonusAccumulationMethod(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.BonusAccumulationMethod);
    
    /// <summary>
    /// String setter for id 355, again fixed to isDefault: true.
    /// </summary>
    public static Task BonusAccumulationMethod_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(355, value, isDefault: true);
    
    public static void BonusAccumulationMethod_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(355, value, isDefault: true);
    
    public static Task<bool> AccumulateBonusForDiscountedGoodsAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AccumulateBonusForDiscountedGoods);
    
    public static bool AccumulateBonusForDiscountedGoods(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AccumulateBonusForDiscountedGoods);
    
    /// <summary>
    /// Bool setter for id 356 with no user arguments.
    /// </summary>
    public static Task AccumulateBonusForDiscountedGoods_setAsync(this IParametersService ps, 
        bool value)
        => ps.SetBoolParamAsync(356, value);
    
    public static void AccumulateBonusForDiscountedGoods_set(this IParametersService ps, 
        bool value)
        => ps.SetBoolParam(356, value);
    
    public static Task<string> BonusAccumulationBaseAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.BonusAccumulationBase);
    
    public static string BonusAccumulationBase(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.BonusAccumulationBase);
    
    /// <summary>
    /// String setter for id 357 with isDefault: true.
    /// </summary>
    public static Task BonusAccumulationBase_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(357, value, isDefault: true);
    
    public static void BonusAccumulationBase_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(357, value, isDefault: true);
    
    /// <summary>
    /// Decimal getter. The value is returned exactly as GetCurrentUserDecimalParamAsync gives it,
    /// with no rounding or range check here.
    /// </summary>
    public static Task<decimal> BonusAccumulationConditionSumGreaterAsync(
        this IParametersService ps)
        => ps.GetCurrentUserDecimalParamAsync(Definitions.BonusAccumulationConditionSumGreater);
    
    public static decimal BonusAccumulationConditionSumGreater(
        this IParametersService ps)
        => ps.GetCurrentUserDecimalParam(Definitions.BonusAccumulationConditionSumGreater);
    
    /// <summary>
    /// Writes the decimal under id 358 without validation, so a negative or zero threshold is
    /// stored just as it is given.
    /// </summary>
    public static Task BonusAccumulationConditionSumGreater_setAsync(this IParametersService ps, 
        decimal value)
        => ps.SetDecimalParamAsync(358, value);
    
    public static void BonusAccumulationConditionSumGreater_set(this IParametersService ps, 
        decimal value)
        => ps.SetDecimalParam(358, value);
    
    /// <summary>
    /// Returns a nullable DateOnly, so callers must handle null, which
    /// GetCurrentUserDateOnlyParamAsync may return.
    /// </summary>
    public static Task<DateOnly?> BonusAccumulationConditionPeriodStartAsync(
        this IParametersService ps)
        => ps.GetCurrentUserDateOnlyParamAsync(Definitions.BonusAccumulationConditionPeriodStart);
    
    public static DateOnly? BonusAccumulationConditionPeriodStart(
        this IParametersService ps)
        => ps.GetCurrentUserDateOnlyParam(Definitions.BonusAccumulationConditionPeriodStart);
    
    /// <summary>
    /// Accepts null and passes it to SetDateOnlyParamAsync under id 363. What storing null means is
    /// up to the service.
    /// </summary>
    public static Task BonusAccumulationConditionPeriodStart_setAsync(this IParametersService ps, 
        DateOnly? value)
        => ps.SetDateOnlyParamAsync(363, value);
    
    public static void BonusAccumulationConditionPeriodStart_set(this IParametersService ps, 
        DateOnly? value)
        => ps.SetDateOnlyParam(363, value);
    
    /// <summary>
    /// Reads the period end date through its Definitions entry, again as DateOnly?.
    /// </summary>
    public static Task<DateOnly?> BonusAccumulationConditionPeriodEndAsync(
        this IParametersService ps)
        => ps.GetCurrentUserDateOnlyParamAsync(Definitions.BonusAccumulationConditionPeriodEnd);
    
    public static DateOnly? BonusAccumulationConditionPeriodEnd(
        this IParametersService ps)
        => ps.GetCurrentUserDateOnlyParam(Definitions.BonusAccumulationConditionPeriodEnd);
    
    /// <summary>
    /// Writes the end date under id 364. Nothing here checks that the end is not before the start
    /// stored under id 363; for example, a start of 10 March and an end of 1 March are both saved
    /// unchanged.
    /// </summary>
    public static Task BonusAccumulationConditionPeriodEnd_setAsync(this IParametersService ps, 
        DateOnly? value)
        => ps.SetDateOnlyParamAsync(364, value);
    
    public static void BonusAccumulationConditionPeriodEnd_set(this IParametersService ps, 
        DateOnly? value)
        => ps.SetDateOnlyParam(364, value);
    
    public static Task<bool> AllowChangeDiscountPriceAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeDiscountPrice);
    
    public static bool AllowChangeDiscountPrice(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeDiscountPrice);
    
    /// <summary>
    /// Per-user setter under id 365, forwarding userId and isDefault.
    /// </summary>
    public static Task AllowChangeDiscountPrice_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(365, value, userId, isDefault);
    
    public static void AllowChangeDiscountPrice_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(365, value, userId, isDefault);
    
    public static Task<string> ScannerModeAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.ScannerMode);
    
    public static string ScannerMode(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.ScannerMode);
    
    /// <summary>
    /// Among the string setters in this file, this is the only one that forwards userId and
    /// isDefault. Its isDefault therefore defaults to false, whereas every other string setter here
    /// fixes it at true.
    /// </summary>
    public static Task ScannerMode_setAsync(this IParametersService ps, 
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(366, value, userId, isDefault);
    
    public static void ScannerMode_set(this IParametersService ps, 
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(366, value, userId, isDefault);
    
    public static Task<int> LoginQtyParamAsync(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParamAsync(Definitions.LoginQtyParam);
    
    public static int LoginQtyParam(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParam(Definitions.LoginQtyParam);
    
    /// <summary>
    /// Integer setter under id 600. The setters below use 601 to 608, and the last ones in the file
    /// use 10001 upward.
    /// </summary>
    public static Task LoginQtyParam_setAsync(this IParametersService ps, 
        int value)
        => ps.SetIntegerParamAsync(600, value);
    
    public static void LoginQtyParam_set(this IParametersService ps, 
        int value)
        => ps.SetIntegerParam(600, value);
    
    public static Task<int> CompanyInfoSentToB2BAsync(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParamAsync(Definitions.CompanyInfoSentToB2B);
    
    public static int CompanyInfoSentToB2B(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParam(Definitions.CompanyInfoSentToB2B);
    
    /// <summary>
    /// Writes an int under id 601 with only id and value. The getter returns the same type, int.
    /// </summary>
    public static Task CompanyInfoSentToB2B_setAsync(this IParametersService ps, 
        int value)
        => ps.SetIntegerParamAsync(601, value);
    
    public static void CompanyInfoSentToB2B_set(this IParametersService ps, 
        int value)
        => ps.SetIntegerParam(601, value);
    
    public static Task<DateOnly?> CompanyInfoSentToB2BDateAsync(
        this IParametersService ps)
        => ps.GetCurrentUserDateOnlyParamAsync(Definitions.CompanyInfoSentToB2BDate);
    
    public static DateOnly? CompanyInfoSentToB2BDate(
        this IParametersService ps)
        => ps.GetCurrentUserDateOnlyParam(Definitions.CompanyInfoSentToB2BDate);
    
    /// <summary>
    /// Date setter under id 602. A null value is passed through to SetDateOnlyParamAsync unchanged.
    /// </summary>
    public static Task CompanyInfoSentToB2BDate_setAsync(this IParametersService ps, 
        DateOnly? value)
        => ps.SetDateOnlyParamAsync(602, value);
    
    public static void CompanyInfoSentToB2BDate_set(this IParametersService ps, 
        DateOnly? value)
        => ps.SetDateOnlyParam(602, value);
    
    public static Task<int> B2BActorIdAsync(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParamAsync(Definitions.B2BActorId);
    
    public static int B2BActorId(
        this IParametersService ps)
        => ps.GetCurrentUserIntegerParam(Definitions.B2BActorId);
    
    /// <summary>
    /// Integer setter under id 603.
    /// </summary>
    public static Task B2BActorId_setAsync(this IParametersService ps, 
        int value)
        => ps.SetIntegerParamAsync(603, value);
    
    public static void B2BActorId_set(this IParametersService ps, 
        int value)
        => ps.SetIntegerParam(603, value);
    
    public static Task<string> B2BActorNameAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.B2BActorName);
    
    public static string B2BActorName(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.B2BActorName);
    
    /// <summary>
    /// String setter under id 604 with isDefault: true.
    /// </summary>
    public static Task B2BActorName_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(604, value, isDefault: true);
    
    public static void B2BActorName_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(604, value, isDefault: true);
    
    public static Task<string> MappingEInvCodeAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.MappingEInvCode);
    
    public static string MappingEInvCode(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.MappingEInvCode);
    
    /// <summary>
    /// String setter under id 605 with isDefault: true.
    /// </summary>
    public static Task MappingEInvCode_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(605, value, isDefault: true);
    
    public static void MappingEInvCode_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(605, value, isDefault: true);
    
    /// <summary>
    /// Decimal getter for a latitude value. Nothing here checks its range.
    /// </summary>
    public static Task<decimal> MapLatitudeAsync(
        this IParametersService ps)
        => ps.GetCurrentUserDecimalParamAsync(Definitions.MapLatitude);
    
    public static decimal MapLatitude(
        this IParametersService ps)
        => ps.GetCurrentUserDecimalParam(Definitions.MapLatitude);
    
    /// <summary>
    /// Writes under id 606. Longitude uses the next id, 607, so latitude and longitude are stored
    /// as two separate parameters.
    /// </summary>
    public static Task MapLatitude_setAsync(this IParametersService ps, 
        decimal value)
        => ps.SetDecimalParamAsync(606, value);
    
    public static void MapLatitude_set(this IParametersService ps, 
        decimal value)
        => ps.SetDecimalParam(606, value);
    
    public static Task<decimal> MapLongitudeAsync(
        this IParametersService ps)
        => ps.GetCurrentUserDecimalParamAsync(Definitions.MapLongitude);
    
    public static decimal MapLongitude(
        this IParametersService ps)
        => ps.GetCurrentUserDecimalParam(Definitions.MapLongitude);
    
    /// <summary>
    /// Writes the longitude decimal under id 607 without any range check.
    /// </summary>
    public static Task MapLongitude_setAsync(this IParametersService ps, 
        decimal value)
        => ps.SetDecimalParamAsync(607, value);
    
    public static void MapLongitude_set(this IParametersService ps, 
        decimal value)
        => ps.SetDecimalParam(607, value);
    
    public static Task<string> MTPurchaseOrderNumberAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.MTPurchaseOrderNumber);
    
    public static string MTPurchaseOrderNumber(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.MTPurchaseOrderNumber);
    
    /// <summary>
    /// String setter under id 608 with isDefault: true.
    /// </summary>
    public static Task MTPurchaseOrderNumber_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(608, value, isDefault: true);
    
    public static void MTPurchaseOrderNumber_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(608, value, isDefault: true);
    
    public static Task<string> InvoiceForPayNumberAsync(
        this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.InvoiceForPayNumber);
    
    public static string InvoiceForPayNumber(
        this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.InvoiceForPayNumber);
    
    /// <summary>
    /// String setter under id 10001 with isDefault: true.
    /// </summary>
    public static Task InvoiceForPayNumber_setAsync(this IParametersService ps, 
        string value)
        => ps.SetStringParamAsync(10001, value, isDefault: true);
    
    public static void InvoiceForPayNumber_set(this IParametersService ps, 
        string value)
        => ps.SetStringParam(10001, value, isDefault: true);
    
    public static Task<bool> EnvironmentalFeePayerAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.EnvironmentalFeePayer);
    
    public static bool EnvironmentalFeePayer(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.EnvironmentalFeePayer);
    
    /// <summary>
    /// Bool setter under id 10002, passing only id and value.
    /// </summary>
    public static Task EnvironmentalFeePayer_setAsync(this IParametersService ps, 
        bool value)
        => ps.SetBoolParamAsync(10002, value);
    
    public static void EnvironmentalFeePayer_set(this IParametersService ps, 
        bool value)
        => ps.SetBoolParam(10002, value);
    
    public static Task<bool> DenyAccessToOtherOwnerDocsAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.DenyAccessToOtherOwnerDocs);
    
    public static bool DenyAccessToOtherOwnerDocs(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.DenyAccessToOtherOwnerDocs);
    
    /// <summary>
    /// Per-user setter under id 10003. Passing a userId other than -1 sends that id to the service;
    /// whether another user's value changes is decided by SetBoolParamAsync.
    /// </summary>
    public static Task DenyAccessToOtherOwnerDocs_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10003, value, userId, isDefault);
    
    public static void DenyAccessToOtherOwnerDocs_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(10003, value, userId, isDefault);
    
    public static Task<bool> DiscountExtensionUseAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.DiscountExtensionUse);
    
    public static bool DiscountExtensionUse(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.DiscountExtensionUse);
    
    /// <summary>
    /// Bool setter under id 10004 with no user arguments.
    /// </summary>
    public static Task DiscountExtensionUse_setAsync(this IParametersService ps, 
        bool value)
        => ps.SetBoolParamAsync(10004, value);
    
    public static void DiscountExtensionUse_set(this IParametersService ps, 
        bool value)
        => ps.SetBoolParam(10004, value);
    
    public static Task<bool> ShowRowDescrColInBillAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowRowDescrColInBill);
    
    public static bool ShowRowDescrColInBill(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowRowDescrColInBill);
    
    /// <summary>
    /// Per-user setter under id 10005, forwarding userId and isDefault.
    /// </summary>
    public static Task ShowRowDescrColInBill_setAsync(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(10005, value, userId, isDefault);
    
    public static void ShowRowDescrColInBill_set(this IParametersService ps, 
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(10005, value, userId, isDefault);
    
    public static Task<bool> ShowPartnerTaxCodeAsync(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartnerTaxCode);
    
    public static bool ShowPartnerTaxCode(
        this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowPartnerTaxCode);
    
    /// <summary>
    /// Async setter under id 10006, passing only id and value. Like the other async setters, it
    /// returns the service Task directly, so callers must await it to see when the write completes
    /// and to catch any failure.
    /// </summary>
    public static Task ShowPartnerTaxCode_setAsync(this IParametersService ps, 
        bool value)
        => ps.SetBoolParamAsync(10006, value);
}
