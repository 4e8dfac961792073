/*
 * Gives IParametersService callers typed read and write access to trade settings as extension
 * methods. The settings cover default prices, cash desk, currency, receipt printing and which bill
 * columns are shown. Each getter passes a Definitions entry to the service's current-user string
 * or bool read, in a blocking or Task-returning form. Each setter passes a fixed numeric parameter
 * id, the value, a user id and an isDefault flag to SetStringParam or SetBoolParam, or to their
 * async forms. The methods keep no state and add no logic of their own, so ordering, caching and
 * storage all belong to the service.
 */
using System.Threading.Tasks;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.Common.Parameters;

/// <summary>
/// Расширения для IParametersService с методами для настроек Trade.Common
/// </summary>
public static partial class ParametersExtensions
{
    /// <summary>Цена закупки по умолчанию</summary>
    public static string DefaultBuyingPrice(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.DefaultBuyingPrice);

    /// <summary>
    /// Writes the default buying price asynchronously under id 304. When only a value is given, the
    /// call becomes SetStringParamAsync(304, value, -1, false), and the service's Task is returned
    /// without being awaited here.
    /// </summary>
    public static Task DefaultBuyingPrice_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(304, value, userId, isDefault);

    /// <summary>
    /// Blocking twin of the async writer above, with the same id 304 and the same forwarding of
    /// value, userId and isDefault. The string is stored as given, with no trimming or checks in
    /// this method.
    /// </summary>
    public static void DefaultBuyingPrice_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(304, value, userId, isDefault);

    /// <summary>Базовая цена по умолчанию</summary>
    public static Task<string> DefaultSalePriceAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.DefaultSalePrice);

    /// <summary>
    /// Synchronous read of the current user's default sale price. It looks the setting up through
    /// its Definitions entry, not through the numeric id 305 that the setters below pass.
    /// </summary>
    public static string DefaultSalePrice(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.DefaultSalePrice);

    /// <summary>
    /// Stores the default sale price under id 305. With the optional arguments left out,
    /// DefaultSalePrice_setAsync(ps, "p") becomes SetStringParamAsync(305, "p", -1, false).
    /// </summary>
    public static Task DefaultSalePrice_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(305, value, userId, isDefault);

    /// <summary>
    /// Does the same write as the async version through SetStringParam, so the caller blocks until
    /// the service call returns.
    /// </summary>
    public static void DefaultSalePrice_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(305, value, userId, isDefault);

    /// <summary>Тип цен проверки передачи по умолчанию</summary>
    public static Task<string> DefaultMTCheckPriceTypeAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.DefaultMTCheckPriceType);

    /// <summary>
    /// Reads the price type used to check transfers. No user id is passed, so the service chooses
    /// whose value to return.
    /// </summary>
    public static string DefaultMTCheckPriceType(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.DefaultMTCheckPriceType);

    /// <summary>
    /// Persists the transfer-check price type under id 367. The ids in this class do not follow
    /// declaration order, so read each accessor's number from its own call.
    /// </summary>
    public static Task DefaultMTCheckPriceType_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(367, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 367 write. userId and isDefault keep the same defaults, -1 and
    /// false.
    /// </summary>
    public static void DefaultMTCheckPriceType_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(367, value, userId, isDefault);

    /// <summary>Изменять цены продажи</summary>
    public static Task<bool> AllowChangeSalePricesAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeSalePrices);

    /// <summary>
    /// Returns the current user's permission to change sale prices through the bool read, so
    /// callers get a plain bool.
    /// </summary>
    public static bool AllowChangeSalePrices(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeSalePrices);

    /// <summary>
    /// Writes the sale-price permission under id 307 through SetBoolParamAsync, passing the bool
    /// through unchanged.
    /// </summary>
    public static Task AllowChangeSalePrices_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(307, value, userId, isDefault);

    /// <summary>
    /// Blocking write of the same id 307 flag, with the same userId and isDefault defaults.
    /// </summary>
    public static void AllowChangeSalePrices_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(307, value, userId, isDefault);

    /// <summary>Позволить изменять строку товара в передаче</summary>
    public static Task<bool> AllowChangeMTBillGoodRowAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeMTBillGoodRow);

    /// <summary>
    /// Reads whether a goods row inside a transfer may be edited by the current user.
    /// </summary>
    public static bool AllowChangeMTBillGoodRow(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeMTBillGoodRow);

    /// <summary>
    /// Stores the transfer goods-row edit permission under id 310. Omitting the optional arguments
    /// sends (310, value, -1, false).
    /// </summary>
    public static Task AllowChangeMTBillGoodRow_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(310, value, userId, isDefault);

    /// <summary>
    /// Synchronous counterpart of the id 310 write.
    /// </summary>
    public static void AllowChangeMTBillGoodRow_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(310, value, userId, isDefault);

    /// <summary>Касса по умолчанию</summary>
    public static Task<string> DefaultCashAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.DefaultCash);

    /// <summary>
    /// Returns the current user's default cash desk as a string. Whatever the service gives back
    /// for an unset value reaches the caller unchanged.
    /// </summary>
    public static string DefaultCash(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.DefaultCash);

    /// <summary>
    /// Writes the default cash desk under id 308 through the async string setter.
    /// </summary>
    public static Task DefaultCash_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(308, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 308, with the same argument forwarding as the async form.
    /// </summary>
    public static void DefaultCash_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(308, value, userId, isDefault);

    /// <summary>Основная валюта</summary>
    public static Task<string> DefaultMTBillCurrAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.DefaultMTBillCurr);

    /// <summary>
    /// Reads the current user's main currency setting for transfer bills through its Definitions
    /// entry.
    /// </summary>
    public static string DefaultMTBillCurr(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.DefaultMTBillCurr);

    /// <summary>
    /// Stores the main currency under id 309. Ids 308 and 309 sit next to each other here, while
    /// 310 belongs to the goods-row flag declared earlier.
    /// </summary>
    public static Task DefaultMTBillCurr_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(309, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of the id 309 currency string.
    /// </summary>
    public static void DefaultMTBillCurr_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(309, value, userId, isDefault);

    /// <summary>Рассчитывать скидку автоматически</summary>
    public static Task<bool> CalcDiscountAutoAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.CalcDiscountAuto);

    /// <summary>
    /// Reads whether discounts should be calculated automatically for the current user.
    /// </summary>
    public static bool CalcDiscountAuto(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.CalcDiscountAuto);

    /// <summary>
    /// Writes the automatic-discount flag under id 311 through the async bool setter.
    /// </summary>
    public static Task CalcDiscountAuto_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(311, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 311. A caller that passes isDefault true forwards it as is, and this
    /// method does not interpret it.
    /// </summary>
    public static void CalcDiscountAuto_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(311, value, userId, isDefault);

    /// <summary>Отображать внутреннее перемещение в списке приходов</summary>
    public static Task<bool> ShowMTInclInPrListAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowMTInclInPrList);

    /// <summary>
    /// Reads whether internal transfers appear in the receipts list for the current user.
    /// </summary>
    public static bool ShowMTInclInPrList(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowMTInclInPrList);

    /// <summary>
    /// Stores that list-visibility flag under id 314.
    /// </summary>
    public static Task ShowMTInclInPrList_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(314, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 314 write.
    /// </summary>
    public static void ShowMTInclInPrList_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(314, value, userId, isDefault);

    /// <summary>консультант по умолчанию</summary>
    public static Task<string> DefaultSalesConsultantAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.DefaultSalesConsultant);

    /// <summary>
    /// Returns the current user's default sales consultant as a string value.
    /// </summary>
    public static string DefaultSalesConsultant(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.DefaultSalesConsultant);

    /// <summary>
    /// Writes the default consultant under id 315. No lookup or check of the consultant value
    /// happens here.
    /// </summary>
    public static Task DefaultSalesConsultant_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(315, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 315.
    /// </summary>
    public static void DefaultSalesConsultant_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(315, value, userId, isDefault);

    /// <summary>показывать себестоимость товаров в документах и отчетах</summary>
    public static Task<bool> ShowGoodsCostInReportsAndDocsAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowGoodsCostInReportsAndDocs);

    /// <summary>
    /// Reads whether goods cost is shown in documents and reports for the current user.
    /// </summary>
    public static bool ShowGoodsCostInReportsAndDocs(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowGoodsCostInReportsAndDocs);

    /// <summary>
    /// Stores the cost-visibility flag under id 333 through SetBoolParamAsync.
    /// </summary>
    public static Task ShowGoodsCostInReportsAndDocs_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(333, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of id 333, with the usual -1 and false defaults.
    /// </summary>
    public static void ShowGoodsCostInReportsAndDocs_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(333, value, userId, isDefault);

    /// <summary>Позволить превышение кредитного лимита</summary>
    public static Task<bool> AllowExceedDebtLimitAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowExceedDebtLimit);

    /// <summary>
    /// Reads whether the current user may exceed a credit limit.
    /// </summary>
    public static bool AllowExceedDebtLimit(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowExceedDebtLimit);

    /// <summary>
    /// Writes the credit-limit permission under id 368. Like 367, it falls outside the low 300s
    /// used by most setters nearby.
    /// </summary>
    public static Task AllowExceedDebtLimit_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(368, value, userId, isDefault);

    /// <summary>
    /// Blocking write of the id 368 flag.
    /// </summary>
    public static void AllowExceedDebtLimit_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(368, value, userId, isDefault);

    /// <summary>Печатать чек при закрытии счета и создавать новый</summary>
    public static Task<bool> PrintECRCheckAndNewAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.PrintECRCheckAndNew);

    /// <summary>
    /// Reads whether closing a bill prints a check and then opens a new bill.
    /// </summary>
    public static bool PrintECRCheckAndNew(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.PrintECRCheckAndNew);

    /// <summary>
    /// Stores the print-and-new flag for bills under id 318.
    /// </summary>
    public static Task PrintECRCheckAndNew_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(318, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 318 write.
    /// </summary>
    public static void PrintECRCheckAndNew_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(318, value, userId, isDefault);

    /// <summary>кредитные карты печать как наличные</summary>
    public static Task<bool> ECRCheckPrintCreditAsCashAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ECRCheckPrintCreditAsCash);

    /// <summary>
    /// Reads whether credit card payments are printed on the ECR check as cash.
    /// </summary>
    public static bool ECRCheckPrintCreditAsCash(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ECRCheckPrintCreditAsCash);

    /// <summary>
    /// Writes the credit-as-cash printing flag under id 352.
    /// </summary>
    public static Task ECRCheckPrintCreditAsCash_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(352, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 352.
    /// </summary>
    public static void ECRCheckPrintCreditAsCash_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(352, value, userId, isDefault);

    /// <summary>Название артикула товара по умолчанию ECR чека </summary>
    public static Task<string> ASECRCheckItemNameAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.ASECRCheckItemName);

    /// <summary>
    /// Returns the default item name printed on the ECR check, read as a string for the current
    /// user.
    /// </summary>
    public static string ASECRCheckItemName(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.ASECRCheckItemName);

    /// <summary>
    /// Stores the ECR item name under id 330.
    /// </summary>
    public static Task ASECRCheckItemName_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(330, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of the id 330 name.
    /// </summary>
    public static void ASECRCheckItemName_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(330, value, userId, isDefault);

    /// <summary>Код артикула товара по умолчанию ECR чека </summary>
    public static Task<string> ASECRCheckItemCodeAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.ASECRCheckItemCode);

    /// <summary>
    /// Returns the default item code for the ECR check. It is a separate setting from the item name
    /// above.
    /// </summary>
    public static string ASECRCheckItemCode(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.ASECRCheckItemCode);

    /// <summary>
    /// Writes the ECR item code under id 334. Setting the code does not touch the name stored under
    /// 330.
    /// </summary>
    public static Task ASECRCheckItemCode_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(334, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 334.
    /// </summary>
    public static void ASECRCheckItemCode_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(334, value, userId, isDefault);

    /// <summary>Печать чека при закрытии передачи и создавать новую</summary>
    public static Task<bool> PrintMTCheckAndNewAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.PrintMTCheckAndNew);

    /// <summary>
    /// Reads whether closing a transfer prints a check and then creates a new transfer.
    /// </summary>
    public static bool PrintMTCheckAndNew(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.PrintMTCheckAndNew);

    /// <summary>
    /// Stores the transfer print-and-new flag under id 347, separate from the bill flag at 318.
    /// </summary>
    public static Task PrintMTCheckAndNew_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(347, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 347 write.
    /// </summary>
    public static void PrintMTCheckAndNew_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(347, value, userId, isDefault);

    /// <summary>Шаблон чека передачи в универсальном формате</summary>
    public static Task<string> MTCheckTemplateAsync(this IParametersService ps)
        => ps.GetCurrentUserStringParamAsync(Definitions.MTCheckTemplate);

    /// <summary>
    /// Returns the transfer check template as one string. It is not parsed or checked in this
    /// method.
    /// </summary>
    public static string MTCheckTemplate(this IParametersService ps)
        => ps.GetCurrentUserStringParam(Definitions.MTCheckTemplate);

    /// <summary>
    /// Writes the template under id 348 exactly as passed. No format check happens before it
    /// reaches the service.
    /// </summary>
    public static Task MTCheckTemplate_setAsync(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParamAsync(348, value, userId, isDefault);

    /// <summary>
    /// Blocking write of the id 348 template.
    /// </summary>
    public static void MTCheckTemplate_set(this IParametersService ps,
        string value, int userId = -1, bool isDefault = false)
        => ps.SetStringParam(348, value, userId, isDefault);

    /// <summary>Позволить изменять склад в чеке</summary>
    public static Task<bool> AllowChangeStorageInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeStorageInBill);

    /// <summary>
    /// Reads whether the storage (warehouse) may be changed on a bill.
    /// </summary>
    public static bool AllowChangeStorageInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeStorageInBill);

    /// <summary>
    /// Stores the storage-change permission under id 321. The following bill permissions use 322,
    /// 323 and 324 in declaration order.
    /// </summary>
    public static Task AllowChangeStorageInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(321, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of id 321.
    /// </summary>
    public static void AllowChangeStorageInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(321, value, userId, isDefault);

    /// <summary>Позволить изменять кассу в чеке</summary>
    public static Task<bool> AllowChangeCashInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeCashInBill);

    /// <summary>
    /// Reads whether the cash desk may be changed on a bill.
    /// </summary>
    public static bool AllowChangeCashInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeCashInBill);

    /// <summary>
    /// Writes the cash-change permission under id 322.
    /// </summary>
    public static Task AllowChangeCashInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(322, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 322.
    /// </summary>
    public static void AllowChangeCashInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(322, value, userId, isDefault);

    /// <summary>Позволить изменять покупателя в чеке</summary>
    public static Task<bool> AllowChangeBuyerInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeBuyerInBill);

    /// <summary>
    /// Reads whether the buyer may be changed on a bill.
    /// </summary>
    public static bool AllowChangeBuyerInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeBuyerInBill);

    /// <summary>
    /// Stores the buyer-change permission under id 323.
    /// </summary>
    public static Task AllowChangeBuyerInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(323, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 323 write.
    /// </summary>
    public static void AllowChangeBuyerInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(323, value, userId, isDefault);

    /// <summary>Позволить изменять консультанта в чеке</summary>
    public static Task<bool> AllowChangeSaleConsultantInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeSaleConsultantInBill);

    /// <summary>
    /// Reads whether the sales consultant may be changed on a bill.
    /// </summary>
    public static bool AllowChangeSaleConsultantInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeSaleConsultantInBill);

    /// <summary>
    /// Writes the consultant-change permission under id 324, the last of the four bill permissions.
    /// </summary>
    public static Task AllowChangeSaleConsultantInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(324, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 324.
    /// </summary>
    public static void AllowChangeSaleConsultantInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(324, value, userId, isDefault);

    /// <summary>Показывать колонку процент скидки в чеке</summary>
    public static Task<bool> ShowDiscountPercentColInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowDiscountPercentColInBill);

    /// <summary>
    /// Reads whether the discount-percent column is shown on a bill.
    /// </summary>
    public static bool ShowDiscountPercentColInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowDiscountPercentColInBill);

    /// <summary>
    /// Stores that column flag under id 325. The five column flags that follow take ids 325 to 329
    /// in declaration order.
    /// </summary>
    public static Task ShowDiscountPercentColInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(325, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of id 325.
    /// </summary>
    public static void ShowDiscountPercentColInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(325, value, userId, isDefault);

    /// <summary>Показывать колонку цена со скидкой в чеке</summary>
    public static Task<bool> ShowDiscountedPriceColInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowDiscountedPriceColInBill);

    /// <summary>
    /// Reads whether the discounted-price column is shown on a bill.
    /// </summary>
    public static bool ShowDiscountedPriceColInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowDiscountedPriceColInBill);

    /// <summary>
    /// Writes the discounted-price column flag under id 326.
    /// </summary>
    public static Task ShowDiscountedPriceColInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(326, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 326.
    /// </summary>
    public static void ShowDiscountedPriceColInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(326, value, userId, isDefault);

    /// <summary>Показывать колонку сумма скидки в чеке</summary>
    public static Task<bool> ShowDiscountSummColInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowDiscountSummColInBill);

    /// <summary>
    /// Reads whether the discount-sum column is shown on a bill.
    /// </summary>
    public static bool ShowDiscountSummColInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowDiscountSummColInBill);

    /// <summary>
    /// Stores the discount-sum column flag under id 327.
    /// </summary>
    public static Task ShowDiscountSummColInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(327, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 327 write.
    /// </summary>
    public static void ShowDiscountSummColInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(327, value, userId, isDefault);

    /// <summary>Показывать колонку ставки НДС в чеке</summary>
    public static Task<bool> ShowVATColInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowVATColInBill);

    /// <summary>
    /// Reads whether the VAT-rate column is shown on a bill.
    /// </summary>
    public static bool ShowVATColInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowVATColInBill);

    /// <summary>
    /// Writes the VAT column flag under id 328.
    /// </summary>
    public static Task ShowVATColInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(328, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 328.
    /// </summary>
    public static void ShowVATColInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(328, value, userId, isDefault);

    /// <summary>Показывать колонку партия/серия в чеке</summary>
    public static Task<bool> ShowPartyColInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyColInBill);

    /// <summary>
    /// Reads whether the party/series column is shown on a bill.
    /// </summary>
    public static bool ShowPartyColInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowPartyColInBill);

    /// <summary>
    /// Stores the party/series column flag under id 329, the last of the five column ids.
    /// </summary>
    public static Task ShowPartyColInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(329, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of id 329.
    /// </summary>
    public static void ShowPartyColInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(329, value, userId, isDefault);

    /// <summary>Позволить изменять дату в чеке</summary>
    public static Task<bool> AllowChangeDateInBillAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowChangeDateInBill);

    /// <summary>
    /// Reads whether the date may be changed on a bill.
    /// </summary>
    public static bool AllowChangeDateInBill(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowChangeDateInBill);

    /// <summary>
    /// Writes the date-change permission under id 331. It comes between the ECR item name at 330
    /// and simple mode at 332.
    /// </summary>
    public static Task AllowChangeDateInBill_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(331, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 331.
    /// </summary>
    public static void AllowChangeDateInBill_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(331, value, userId, isDefault);

    /// <summary>Режим простого просмотра передачи для неопытных пользователей</summary>
    public static Task<bool> MTBillSimpleModeAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.MTBillSimpleMode);

    /// <summary>
    /// Reads whether transfers open in the simple view meant for inexperienced users.
    /// </summary>
    public static bool MTBillSimpleMode(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.MTBillSimpleMode);

    /// <summary>
    /// Stores the simple-mode flag under id 332.
    /// </summary>
    public static Task MTBillSimpleMode_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(332, value, userId, isDefault);

    /// <summary>
    /// Synchronous form of the id 332 write.
    /// </summary>
    public static void MTBillSimpleMode_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(332, value, userId, isDefault);

    /// <summary>Разрешить вход пользователям</summary>
    public static Task<bool> AllowLoginAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.AllowLogin);

    /// <summary>
    /// Reads the login permission for the current user, the same way the other bool getters read
    /// theirs.
    /// </summary>
    public static bool AllowLogin(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.AllowLogin);

    /// <summary>
    /// Unlike the other setters, this one takes only the value and always sends userId -1 and
    /// isDefault false. Callers therefore cannot pick a user or write a default through it, and
    /// AllowLogin_setAsync(ps, true) becomes SetBoolParamAsync(335, true, -1, false).
    /// </summary>
    public static Task AllowLogin_setAsync(this IParametersService ps,
        bool value)
        => ps.SetBoolParamAsync(335, value, -1, false);

    /// <summary>
    /// Blocking form with the same fixed -1 and false arguments, writing id 335.
    /// </summary>
    public static void AllowLogin_set(this IParametersService ps,
        bool value)
        => ps.SetBoolParam(335, value, -1, false);

    /// <summary>Показывать информационную панель в форме передачи</summary>
    public static Task<bool> ShowMTBillInfoPanelAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowMTBillInfoPanel);

    /// <summary>
    /// Reads whether the info panel is shown on the transfer form.
    /// </summary>
    public static bool ShowMTBillInfoPanel(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowMTBillInfoPanel);

    /// <summary>
    /// Stores the info-panel flag under id 336.
    /// </summary>
    public static Task ShowMTBillInfoPanel_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(336, value, userId, isDefault);

    /// <summary>
    /// Synchronous write of id 336.
    /// </summary>
    public static void ShowMTBillInfoPanel_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(336, value, userId, isDefault);

    /// <summary>Показывать итоги чека на дисплее покупателя</summary>
    public static Task<bool> ShowPoleDisplayAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowPoleDisplay);

    /// <summary>
    /// Reads whether bill totals are shown on the customer-facing display.
    /// </summary>
    public static bool ShowPoleDisplay(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowPoleDisplay);

    /// <summary>
    /// Writes the customer-display flag under id 337.
    /// </summary>
    public static Task ShowPoleDisplay_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(337, value, userId, isDefault);

    /// <summary>
    /// Blocking write of id 337.
    /// </summary>
    public static void ShowPoleDisplay_set(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParam(337, value, userId, isDefault);

    /// <summary>Параметр позволяет отключить отображение товара на информационной панели формы чека</summary>
    public static Task<bool> ShowItemPictureOnInfoPanelAsync(this IParametersService ps)
        => ps.GetCurrentUserBoolParamAsync(Definitions.ShowItemPictureOnInfoPanel);

    /// <summary>
    /// Reads whether the item picture is shown on the bill form's info panel. The bool read returns
    /// true or false directly, so false is the value that turns the picture off.
    /// </summary>
    public static bool ShowItemPictureOnInfoPanel(this IParametersService ps)
        => ps.GetCurrentUserBoolParam(Definitions.ShowItemPictureOnInfoPanel);

    /// <summary>
    /// Asynchronously stores the item-picture flag under id 342, with the usual userId -1 and
    /// isDefault false defaults passed unchanged to SetBoolParamAsync.
    /// </summary>
    public static Task ShowItemPictureOnInfoPanel_setAsync(this IParametersService ps,
        bool value, int userId = -1, bool isDefault = false)
        => ps.SetBoolParamAsync(342, value, userId, isDefault);
}
