/*
 * Typed extension accessors over the parameters service for one run of settings, each with a read
 * path and a write path. Reads name the setting through a Definitions member and always ask for
 * the current user's value, as bool, string or nullable DateOnly. Writes name the setting by a
 * literal numeric id, which steps by one per setting from 10072 up to 10106. Setters follow one of
 * three scope styles: caller-chosen userId and isDefault, fixed -1 with false, or fixed -1 with
 * true. Nothing is cached here, and every call is a single forward to the service.
 */
using System;
using System.Threading.Tasks;

namespace QuataVik.SME.Trade.Common.Parameters;

public static partial class ParametersExtensions
{
    /// <summary>
    /// Returns the flag as the service's current-user bool lookup reports it. Nothing here
    /// substitutes a value when the setting is unset, so any fallback comes from the service.
    /// </summary>
    public static bool NotAllowCloseCashierShiftWhenHavePostponedDocs(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.NotAllowCloseCashierShiftWhenHavePostponedDocs);
    }

    /// <summary>
    /// This is an open-scope setter. With no extra arguments it sends userId -1 and isDefault
    /// false, but a caller may pass another user id or true to write a different scope. The write
    /// names the setting by the literal 10072 while the read goes through Definitions, so nothing
    /// in this code checks that both refer to the same setting.
    /// </summary>
    public static Task NotAllowCloseCashierShiftWhenHavePostponedDocs_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        return ps.SetBoolParamAsync(10072, value, userId, isDefault);
    }

    /// <summary>
    /// This blocking form forwards the same four values as the Task-returning setter above. Change
    /// the two together, or sync and async callers will start writing different ids or scopes.
    /// </summary>
    public static void NotAllowCloseCashierShiftWhenHavePostponedDocs_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(10072, value, userId, isDefault);
    }

    /// <summary>
    /// No async state machine is added here. The service's task is handed straight back, so the
    /// caller sees its result and any fault exactly as the service produces them.
    /// </summary>
    public static Task<string> POSPartnerCardHotKeyAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.POSPartnerCardHotKey);
    }

    /// <summary>
    /// This synchronous read uses the same Definitions member as the async read above, so both
    /// forms return the same stored string for the same user.
    /// </summary>
    public static string POSPartnerCardHotKey(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.POSPartnerCardHotKey);
    }

    /// <summary>
    /// Hot-key text for id 10073 uses the open scope. The string is passed through unchanged,
    /// including null or empty, and its meaning is left to the service and to whoever reads it.
    /// </summary>
    public static Task POSPartnerCardHotKey_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10073, value, userId, isDefault);
    }

    public static void POSPartnerCardHotKey_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10073, value, userId, isDefault);
    }

    /// <summary>
    /// This follows the same pattern as the previous hot key: a current-user string read through
    /// Definitions, with open-scope setters below that write id 10074.
    /// </summary>
    public static Task<string> POSReturnHotKeyAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.POSReturnHotKey);
    }

    public static string POSReturnHotKey(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.POSReturnHotKey);
    }

    /// <summary>
    /// This is an open scope again, so a caller can store a per-user key by passing that user's id.
    /// Left at the defaults, the call sends -1 and false.
    /// </summary>
    public static Task POSReturnHotKey_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10074, value, userId, isDefault);
    }

    public static void POSReturnHotKey_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10074, value, userId, isDefault);
    }

    /// <summary>
    /// This is another current-user string read. Its setters below use the next id in sequence,
    /// 10075.
    /// </summary>
    public static Task<string> POSContinueHotKeyAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.POSContinueHotKey);
    }

    public static string POSContinueHotKey(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.POSContinueHotKey);
    }

    /// <summary>
    /// This open-scope write of id 10075 returns the service's task unawaited, so completion and
    /// faults belong to the caller's await.
    /// </summary>
    public static Task POSContinueHotKey_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10075, value, userId, isDefault);
    }

    public static void POSContinueHotKey_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10075, value, userId, isDefault);
    }

    /// <summary>
    /// This is a string read through Definitions, paired with open-scope writes to id 10076 below.
    /// </summary>
    public static Task<string> MTBillAddToBonusHotKeyAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.MTBillAddToBonusHotKey);
    }

    public static string MTBillAddToBonusHotKey(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.MTBillAddToBonusHotKey);
    }

    /// <summary>
    /// Hot-key writes in this block all take the open scope: 10073 through 10076 here, and later
    /// 10086 and 10104.
    /// </summary>
    public static Task MTBillAddToBonusHotKey_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10076, value, userId, isDefault);
    }

    public static void MTBillAddToBonusHotKey_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10076, value, userId, isDefault);
    }

    /// <summary>
    /// The value comes back as free text. Nothing here restricts it to a known set of discount
    /// types.
    /// </summary>
    public static Task<string> ECRDiscountTypeAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.ECRDiscountType);
    }

    public static string ECRDiscountType(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.ECRDiscountType);
    }

    /// <summary>
    /// Id 10077 uses the open scope. The sync and async forms pass identical arguments.
    /// </summary>
    public static Task ECRDiscountType_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10077, value, userId, isDefault);
    }

    public static void ECRDiscountType_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10077, value, userId, isDefault);
    }

    /// <summary>
    /// This is a bool read for the current user. Unlike the settings above, its setters below do
    /// not let the caller choose a scope.
    /// </summary>
    public static Task<bool> ConnectTob2bquatavikDiscountServerAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ConnectTob2bquatavikDiscountServer);
    }

    public static bool ConnectTob2bquatavikDiscountServer(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ConnectTob2bquatavikDiscountServer);
    }

    /// <summary>
    /// The scope is fixed here rather than chosen by the caller: userId -1 and isDefault false are
    /// always passed. The same arguments as the open-scope setters' defaults are sent, but callers
    /// cannot override them. Id 10078 pairs with Definitions.ConnectTob2bquatavikDiscountServer.
    /// </summary>
    public static Task ConnectTob2bquatavikDiscountServer_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10078, value, -1, false);
    }

    public static void ConnectTob2bquatavikDiscountServer_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        // This blocking write repeats the fixed scope of the async form above, so both always
        // target userId -1 with isDefault false.
        ps.SetBoolParam(10078, value, -1, false);
    }

    /// <summary>
    /// This flag goes back to the open scope. Its writes use id 10079 with caller-adjustable userId
    /// and isDefault.
    /// </summary>
    public static Task<bool> AddMaterialToPartnersMTAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.AddMaterialToPartnersMT);
    }

    public static bool AddMaterialToPartnersMT(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.AddMaterialToPartnersMT);
    }

    /// <summary>
    /// With defaults, this sends 10079, value, -1, false. Passing isDefault true instead changes
    /// only the last argument the service receives.
    /// </summary>
    public static Task AddMaterialToPartnersMT_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        return ps.SetBoolParamAsync(10079, value, userId, isDefault);
    }

    public static void AddMaterialToPartnersMT_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(10079, value, userId, isDefault);
    }

    /// <summary>
    /// This is a string setting read per current user. Its setters below use the third scope style.
    /// </summary>
    public static Task<string> MTMoveOrderNumberAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.MTMoveOrderNumber);
    }

    public static string MTMoveOrderNumber(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.MTMoveOrderNumber);
    }

    /// <summary>
    /// This setter uses the third scope style: userId -1 with isDefault true, fixed. It differs
    /// from the 10078 setters only in the isDefault flag. The read path still asks for the current
    /// user's value, so what a reader sees after this write depends on how the service weighs a
    /// default against per-user values.
    /// </summary>
    public static Task MTMoveOrderNumber_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10080, value, -1, true);
    }

    public static void MTMoveOrderNumber_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10080, value, -1, true);
    }

    /// <summary>
    /// This flag is read per current user. Its setters below write id 10081 in the open scope.
    /// </summary>
    public static Task<bool> ShowDescriptionOnInfoPanelAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ShowDescriptionOnInfoPanel);
    }

    public static bool ShowDescriptionOnInfoPanel(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ShowDescriptionOnInfoPanel);
    }

    /// <summary>
    /// Open scope for 10081. A caller may direct the write at one user by passing that user's id.
    /// </summary>
    public static Task ShowDescriptionOnInfoPanel_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        return ps.SetBoolParamAsync(10081, value, userId, isDefault);
    }

    public static void ShowDescriptionOnInfoPanel_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(10081, value, userId, isDefault);
    }

    /// <summary>
    /// The return type is DateOnly?, so callers need a branch for a null result as well as for a
    /// date.
    /// </summary>
    public static Task<DateOnly?> PartnerDataReceivedDateFromb2bAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserDateOnlyParamAsync(Definitions.PartnerDataReceivedDateFromb2b);
    }

    public static DateOnly? PartnerDataReceivedDateFromb2b(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserDateOnlyParam(Definitions.PartnerDataReceivedDateFromb2b);
    }

    /// <summary>
    /// This accepts null as well as a date and forwards it unchanged with fixed -1 and false. What
    /// writing null does to the stored value is decided by the service.
    /// </summary>
    public static Task PartnerDataReceivedDateFromb2b_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, DateOnly? value)
    {
        return ps.SetDateOnlyParamAsync(10082, value, -1, false);
    }

    public static void PartnerDataReceivedDateFromb2b_set(this QuataVik.SME.Common.Parameters.IParametersService ps, DateOnly? value)
    {
        ps.SetDateOnlyParam(10082, value, -1, false);
    }

    /// <summary>
    /// This is a current-user bool read. Its setters below use id 10083 with the open scope.
    /// </summary>
    public static Task<bool> ECRCheckPrintCreditAsPartialAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ECRCheckPrintCreditAsPartial);
    }

    public static bool ECRCheckPrintCreditAsPartial(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ECRCheckPrintCreditAsPartial);
    }

    /// <summary>
    /// The defaults give -1 and false. These are the same values the fixed-scope setters always
    /// send, but here callers can override them.
    /// </summary>
    public static Task ECRCheckPrintCreditAsPartial_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        return ps.SetBoolParamAsync(10083, value, userId, isDefault);
    }

    public static void ECRCheckPrintCreditAsPartial_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(10083, value, userId, isDefault);
    }

    /// <summary>
    /// This string is read per current user. Its writes below go to id 10084 with isDefault true.
    /// </summary>
    public static Task<string> NextSubstituteItemGroupAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.NextSubstituteItemGroup);
    }

    public static string NextSubstituteItemGroup(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.NextSubstituteItemGroup);
    }

    /// <summary>
    /// Fixed -1 and true, as with 10080. Every write from here lands in the same scope, whatever
    /// user is signed in.
    /// </summary>
    public static Task NextSubstituteItemGroup_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10084, value, -1, true);
    }

    public static void NextSubstituteItemGroup_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10084, value, -1, true);
    }

    /// <summary>
    /// This flag is read per current user. Its setters below fix the scope at -1 and false.
    /// </summary>
    public static Task<bool> EnableSubstituteItemsAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.EnableSubstituteItems);
    }

    public static bool EnableSubstituteItems(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.EnableSubstituteItems);
    }

    /// <summary>
    /// This fixed-scope bool write to 10085 matches the pattern of the 10078 setters.
    /// </summary>
    public static Task EnableSubstituteItems_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10085, value, -1, false);
    }

    public static void EnableSubstituteItems_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        ps.SetBoolParam(10085, value, -1, false);
    }

    /// <summary>
    /// This hot-key string is read through Definitions. Like the earlier hot keys, it is written in
    /// the open scope under id 10086.
    /// </summary>
    public static Task<string> MTBillSubstituteItemsHotKeyAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.MTBillSubstituteItemsHotKey);
    }

    public static string MTBillSubstituteItemsHotKey(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.MTBillSubstituteItemsHotKey);
    }

    /// <summary>
    /// Open scope, id 10086. The sync and async forms must keep the same id, or one of them would
    /// update a different setting.
    /// </summary>
    public static Task MTBillSubstituteItemsHotKey_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10086, value, userId, isDefault);
    }

    public static void MTBillSubstituteItemsHotKey_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10086, value, userId, isDefault);
    }

    /// <summary>
    /// This is a bool read for the current user. Its open-scope writes below use id 10087.
    /// </summary>
    public static Task<bool> MTBillSubstituteItemsShowButtonAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.MTBillSubstituteItemsShowButton);
    }

    public static bool MTBillSubstituteItemsShowButton(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.MTBillSubstituteItemsShowButton);
    }

    /// <summary>
    /// The defaults send -1 and false, and callers may override both.
    /// </summary>
    public static Task MTBillSubstituteItemsShowButton_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        return ps.SetBoolParamAsync(10087, value, userId, isDefault);
    }

    public static void MTBillSubstituteItemsShowButton_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(10087, value, userId, isDefault);
    }

    /// <summary>
    /// A four-setting group starts here: merchant 10088, token 10089, activation flag 10090 and
    /// print template 10091. The reads all go through Definitions for the current user.
    /// </summary>
    public static Task<string> PayXMerchantAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.PayXMerchant);
    }

    public static string PayXMerchant(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.PayXMerchant);
    }

    /// <summary>
    /// Fixed -1 and true. Callers cannot aim this write at a particular user.
    /// </summary>
    public static Task PayXMerchant_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10088, value, -1, true);
    }

    public static void PayXMerchant_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10088, value, -1, true);
    }

    /// <summary>
    /// This string is read for the current user, like the merchant value above.
    /// </summary>
    public static Task<string> PayXTokenAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.PayXToken);
    }

    public static string PayXToken(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.PayXToken);
    }

    /// <summary>
    /// Id 10089 is written with fixed -1 and true, matching the merchant setter in this group.
    /// </summary>
    public static Task PayXToken_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10089, value, -1, true);
    }

    public static void PayXToken_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10089, value, -1, true);
    }

    /// <summary>
    /// This activation flag is read per current user. Unlike the strings in its group, its writes
    /// below use isDefault false.
    /// </summary>
    public static Task<bool> ActivatePayXAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ActivatePayX);
    }

    public static bool ActivatePayX(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ActivatePayX);
    }

    /// <summary>
    /// The bool settings in each group are written as -1 and false, while the group's strings use
    /// -1 and true. For example, 10090 gets false and 10091 gets true.
    /// </summary>
    public static Task ActivatePayX_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10090, value, -1, false);
    }

    public static void ActivatePayX_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        ps.SetBoolParam(10090, value, -1, false);
    }

    /// <summary>
    /// This template string is read per current user. It is the last member of the group that began
    /// at 10088.
    /// </summary>
    public static Task<string> PayXPrintTemplateAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.PayXPrintTemplate);
    }

    public static string PayXPrintTemplate(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.PayXPrintTemplate);
    }

    /// <summary>
    /// Id 10091 is written with fixed -1 and true.
    /// </summary>
    public static Task PayXPrintTemplate_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10091, value, -1, true);
    }

    public static void PayXPrintTemplate_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10091, value, -1, true);
    }

    /// <summary>
    /// A second group repeats the same four roles in a different order: activation flag 10092,
    /// print template 10093, merchant 10094, token 10095.
    /// </summary>
    public static Task<bool> ActivateIdramAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ActivateIdram);
    }

    public static bool ActivateIdram(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ActivateIdram);
    }

    /// <summary>
    /// The activation flag takes the bool style, fixed -1 and false, as in the previous group.
    /// </summary>
    public static Task ActivateIdram_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10092, value, -1, false);
    }

    public static void ActivateIdram_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        ps.SetBoolParam(10092, value, -1, false);
    }

    /// <summary>
    /// This template string is read per current user. Its writes below use fixed -1 and true.
    /// </summary>
    public static Task<string> IdramPrintTemplateAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.IdramPrintTemplate);
    }

    public static string IdramPrintTemplate(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.IdramPrintTemplate);
    }

    /// <summary>
    /// Id 10093 is written with isDefault true and no caller control over scope.
    /// </summary>
    public static Task IdramPrintTemplate_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10093, value, -1, true);
    }

    public static void IdramPrintTemplate_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10093, value, -1, true);
    }

    /// <summary>
    /// This merchant string is read for the current user, and id 10094 is written below.
    /// </summary>
    public static Task<string> IdramMerchantAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.IdramMerchant);
    }

    public static string IdramMerchant(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.IdramMerchant);
    }

    /// <summary>
    /// Fixed -1 and true, the same as the other strings in this group.
    /// </summary>
    public static Task IdramMerchant_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10094, value, -1, true);
    }

    public static void IdramMerchant_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10094, value, -1, true);
    }

    /// <summary>
    /// This token string is read per current user. It closes the group at id 10095.
    /// </summary>
    public static Task<string> IdramTokenAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.IdramToken);
    }

    public static string IdramToken(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.IdramToken);
    }

    /// <summary>
    /// Id 10095 is written with fixed -1 and true.
    /// </summary>
    public static Task IdramToken_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10095, value, -1, true);
    }

    public static void IdramToken_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10095, value, -1, true);
    }

    /// <summary>
    /// A third group starts at 10096 with an activation flag, then a template at 10097. Its token
    /// at 10099 is split from the template by the unrelated 10098 setting.
    /// </summary>
    public static Task<bool> ActivateInecoPayAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ActivateInecoPay);
    }

    public static bool ActivateInecoPay(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ActivateInecoPay);
    }

    /// <summary>
    /// The activation flag uses the bool style, fixed -1 and false.
    /// </summary>
    public static Task ActivateInecoPay_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10096, value, -1, false);
    }

    public static void ActivateInecoPay_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        ps.SetBoolParam(10096, value, -1, false);
    }

    /// <summary>
    /// This template string is read per current user, and its writes below use id 10097.
    /// </summary>
    public static Task<string> InecoPayPrintTemplateAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.InecoPayPrintTemplate);
    }

    public static string InecoPayPrintTemplate(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.InecoPayPrintTemplate);
    }

    /// <summary>
    /// Fixed -1 and true, matching the other templates.
    /// </summary>
    public static Task InecoPayPrintTemplate_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10097, value, -1, true);
    }

    public static void InecoPayPrintTemplate_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10097, value, -1, true);
    }

    /// <summary>
    /// This setting sits between the template and the token of the surrounding group. It does not
    /// share that group's fixed scope, because its setters below are open-scope.
    /// </summary>
    public static Task<string> ECRCheckPrintBonusTypeAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.ECRCheckPrintBonusType);
    }

    public static string ECRCheckPrintBonusType(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.ECRCheckPrintBonusType);
    }

    /// <summary>
    /// Open scope for id 10098. The defaults send -1 and false, but callers can change both.
    /// </summary>
    public static Task ECRCheckPrintBonusType_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10098, value, userId, isDefault);
    }

    public static void ECRCheckPrintBonusType_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10098, value, userId, isDefault);
    }

    /// <summary>
    /// This token string is read per current user and completes the third group at id 10099.
    /// </summary>
    public static Task<string> InecoPayTokenAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.InecoPayToken);
    }

    public static string InecoPayToken(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.InecoPayToken);
    }

    /// <summary>
    /// Fixed -1 and true, the same as the tokens at 10089 and 10095.
    /// </summary>
    public static Task InecoPayToken_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10099, value, -1, true);
    }

    public static void InecoPayToken_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10099, value, -1, true);
    }

    /// <summary>
    /// A fourth group follows the second group's order: activation 10100, template 10101, merchant
    /// 10102, token 10103.
    /// </summary>
    public static Task<bool> ActivateEasyPayAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.ActivateEasyPay);
    }

    public static bool ActivateEasyPay(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.ActivateEasyPay);
    }

    /// <summary>
    /// The activation flag is written with fixed -1 and false.
    /// </summary>
    public static Task ActivateEasyPay_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10100, value, -1, false);
    }

    public static void ActivateEasyPay_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        ps.SetBoolParam(10100, value, -1, false);
    }

    /// <summary>
    /// This template string is read for the current user, and id 10101 is written below.
    /// </summary>
    public static Task<string> EasyPayPrintTemplateAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.EasyPayPrintTemplate);
    }

    public static string EasyPayPrintTemplate(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.EasyPayPrintTemplate);
    }

    /// <summary>
    /// Fixed -1 and true for 10101.
    /// </summary>
    public static Task EasyPayPrintTemplate_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10101, value, -1, true);
    }

    public static void EasyPayPrintTemplate_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10101, value, -1, true);
    }

    /// <summary>
    /// This merchant string is read per current user. Its writes below use id 10102.
    /// </summary>
    public static Task<string> EasyPayMerchantAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.EasyPayMerchant);
    }

    public static string EasyPayMerchant(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.EasyPayMerchant);
    }

    /// <summary>
    /// Fixed -1 and true, so the merchant value lands in one shared scope for every caller.
    /// </summary>
    public static Task EasyPayMerchant_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10102, value, -1, true);
    }

    public static void EasyPayMerchant_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10102, value, -1, true);
    }

    /// <summary>
    /// This token string is read per current user. It is the last of the four groups, at id 10103.
    /// </summary>
    public static Task<string> EasyPayTokenAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.EasyPayToken);
    }

    public static string EasyPayToken(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.EasyPayToken);
    }

    /// <summary>
    /// Fixed -1 and true for 10103, the same as every token setter in this block.
    /// </summary>
    public static Task EasyPayToken_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        return ps.SetStringParamAsync(10103, value, -1, true);
    }

    public static void EasyPayToken_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value)
    {
        ps.SetStringParam(10103, value, -1, true);
    }

    /// <summary>
    /// The hot-key pattern resumes: a current-user string read, with open-scope writes under id
    /// 10104.
    /// </summary>
    public static Task<string> MTBillQRHotKeyAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParamAsync(Definitions.MTBillQRHotKey);
    }

    public static string MTBillQRHotKey(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserStringParam(Definitions.MTBillQRHotKey);
    }

    /// <summary>
    /// Open scope for 10104. Passing a user id directs the write at that user.
    /// </summary>
    public static Task MTBillQRHotKey_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        return ps.SetStringParamAsync(10104, value, userId, isDefault);
    }

    public static void MTBillQRHotKey_set(this QuataVik.SME.Common.Parameters.IParametersService ps, string value, int userId = -1, bool isDefault = false)
    {
        ps.SetStringParam(10104, value, userId, isDefault);
    }

    /// <summary>
    /// This bool is read for the current user. Its writes below use id 10105 in the open scope.
    /// </summary>
    public static Task<bool> MTBillQRShowButtonAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.MTBillQRShowButton);
    }

    public static bool MTBillQRShowButton(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.MTBillQRShowButton);
    }

    /// <summary>
    /// The defaults send -1 and false, and callers may override either.
    /// </summary>
    public static Task MTBillQRShowButton_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        return ps.SetBoolParamAsync(10105, value, userId, isDefault);
    }

    public static void MTBillQRShowButton_set(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value, int userId = -1, bool isDefault = false)
    {
        ps.SetBoolParam(10105, value, userId, isDefault);
    }

    /// <summary>
    /// This flag is read for the current user. Its single setter below writes id 10106, the highest
    /// in this block.
    /// </summary>
    public static Task<bool> MaterialCheckRepetitionAsync(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParamAsync(Definitions.MaterialCheckRepetition);
    }

    public static bool MaterialCheckRepetition(this QuataVik.SME.Common.Parameters.IParametersService ps)
    {
        return ps.GetCurrentUserBoolParam(Definitions.MaterialCheckRepetition);
    }

    /// <summary>
    /// Fixed -1 and false, the same scope the other fixed bool setters use. The service's task is
    /// returned unawaited.
    /// </summary>
    public static Task MaterialCheckRepetition_setAsync(this QuataVik.SME.Common.Parameters.IParametersService ps, bool value)
    {
        return ps.SetBoolParamAsync(10106, value, -1, false);
    }
}
