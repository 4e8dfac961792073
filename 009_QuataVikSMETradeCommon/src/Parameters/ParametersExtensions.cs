/*
 * Exposes each stored setting as typed extension methods on IParametersService, so callers read or
 * write it by name instead of passing an identifier and choosing a type-specific call. Every
 * getter hands a Definitions member to a GetCurrentUser…Param method of the matching type
 * (DateOnly?, bool or string?). Every setter casts that member to short and forwards it, with the
 * value and two more arguments, to a Set…Param method. Settings come as async and blocking pairs,
 * and the Task-returning ones give back the service's task unawaited. These methods keep no state:
 * all storage and lookup happen inside the service.
 */
using System.Threading.Tasks;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.Common.Parameters;

/// <summary>
/// A group of extension methods designed for a convenient working with parameters values (GET and SET).
/// </summary>
public static partial class ParametersExtensions
{
        #region 02 - Общие параметры нескольких объектов
/// <summary>
/// The expression body returns the service's Task as is, so no async state machine is built here. A
/// fault in the read shows up only when the caller awaits the result. Whatever the service yields,
/// null included, reaches the caller unchanged.
/// </summary>
public static Task<System.DateOnly?> InstallDateAsync(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParamAsync(Definitions.InstallDate);

/// <summary>
/// Blocking twin of InstallDateAsync. It calls the service's synchronous getter directly rather
/// than waiting on InstallDateAsync, so both variants read through the same Definitions member and
/// differ only in which service method runs.
/// </summary>
public static System.DateOnly? InstallDate(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParam(Definitions.InstallDate);

/// <summary>
/// The identifier is cast to short because the setter calls take a short, while the getters take
/// the Definitions value itself. The third and fourth arguments are fixed at -1 and false. These
/// are the slots where DateBegin_set passes its userId and isDefault, so a caller of this method
/// cannot choose them.
/// </summary>
public static Task InstallDate_setAsync(this IParametersService ps, 
            System.DateOnly? value) =>
    ps.SetDateOnlyParamAsync((short)Definitions.InstallDate, value,
        -1, false);

/// <summary>
/// Sends the same arguments as InstallDate_setAsync through the blocking SetDateOnlyParam. Keep the
/// two methods in step when either one changes, or sync and async writes of this setting would
/// reach the service with different arguments.
/// </summary>
public static void InstallDate_set(this IParametersService ps, 
            System.DateOnly? value) =>
    ps.SetDateOnlyParam((short)Definitions.InstallDate, value,
        -1, false);

/// <summary>
/// Bool getters return a plain bool, not bool?, so at this level a caller cannot tell a stored
/// false from any other outcome the service maps to false. The service's answer is passed on
/// without change.
/// </summary>
public static Task<bool> UseMTTreeAsync(this IParametersService ps) =>
    ps.GetCurrentUserBoolParamAsync(Definitions.UseMTTree);

/// <summary>
/// Synchronous read of the same setting as UseMTTreeAsync, going through GetCurrentUserBoolParam
/// instead of its async counterpart.
/// </summary>
public static bool UseMTTree(this IParametersService ps) =>
    ps.GetCurrentUserBoolParam(Definitions.UseMTTree);

/// <summary>
/// Example: UseMTTreeAsync's setter called as UseMTTree_setAsync(ps, true) becomes
/// SetBoolParamAsync((short)Definitions.UseMTTree, true, -1, false). The Task comes back unawaited,
/// so the caller must await it to know the write finished.
/// </summary>
public static Task UseMTTree_setAsync(this IParametersService ps, 
            bool value) =>
    ps.SetBoolParamAsync((short)Definitions.UseMTTree, value,
        -1, false);

/// <summary>
/// Blocking form of UseMTTree_setAsync with the same fixed -1 and false, so either path stores the
/// flag the same way.
/// </summary>
public static void UseMTTree_set(this IParametersService ps, 
            bool value) =>
    ps.SetBoolParam((short)Definitions.UseMTTree, value,
        -1, false);

/// <summary>
/// Reads through the same current-user getter as the other dates, even though DateBegin_set can
/// write with a chosen userId. The read side takes no user argument.
/// </summary>
public static Task<System.DateOnly?> DateBeginAsync(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParamAsync(Definitions.DateBegin);

/// <summary>
/// Synchronous read of DateBegin. The DateOnly? result passes through with no default substituted
/// when the service returns null.
/// </summary>
public static System.DateOnly? DateBegin(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParam(Definitions.DateBegin);

/// <summary>
/// Unlike most setters here, this one exposes userId and isDefault as optional parameters, with
/// defaults -1 and false that match the values other date setters fix. Example:
/// DateBegin_setAsync(ps, d) sends (short)Definitions.DateBegin, d, -1, false.
/// DateBegin_setAsync(ps, d, 5, true) sends 5 and true in those two slots instead.
/// </summary>
public static Task DateBegin_setAsync(this IParametersService ps, 
            System.DateOnly? value, int userId = -1, bool isDefault = false) =>
    ps.SetDateOnlyParamAsync((short)Definitions.DateBegin, value,
        userId, isDefault);

/// <summary>
/// Blocking twin of DateBegin_setAsync with the same optional userId and isDefault and the same
/// defaults. Both forward the caller's choices unchanged.
/// </summary>
public static void DateBegin_set(this IParametersService ps, 
            System.DateOnly? value, int userId = -1, bool isDefault = false) =>
    ps.SetDateOnlyParam((short)Definitions.DateBegin, value,
        userId, isDefault);

/// <summary>
/// The code here does not compare this value with DateBegin. Any rule between the two dates lies
/// outside these wrappers.
/// </summary>
public static Task<System.DateOnly?> DateEndAsync(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParamAsync(Definitions.DateEnd);

/// <summary>
/// Synchronous read of DateEnd, going through the same current-user date getter as DateBegin.
/// </summary>
public static System.DateOnly? DateEnd(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParam(Definitions.DateEnd);

/// <summary>
/// Shares DateBegin's optional userId and isDefault, so both ends of a range can be written with
/// matching arguments. They remain two separate service calls, and nothing here groups them into
/// one operation.
/// </summary>
public static Task DateEnd_setAsync(this IParametersService ps, 
            System.DateOnly? value, int userId = -1, bool isDefault = false) =>
    ps.SetDateOnlyParamAsync((short)Definitions.DateEnd, value,
        userId, isDefault);

/// <summary>
/// Blocking form of DateEnd_setAsync. The defaults -1 and false apply when the caller omits the
/// last two arguments.
/// </summary>
public static void DateEnd_set(this IParametersService ps, 
            System.DateOnly? value, int userId = -1, bool isDefault = false) =>
    ps.SetDateOnlyParam((short)Definitions.DateEnd, value,
        userId, isDefault);

/// <summary>
/// String settings come back as string?. A null or empty result is passed through as is, with no
/// trimming or fallback value.
/// </summary>
public static Task<string?> MTCurrAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTCurr);

public static string? MTCurr(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTCurr);

/// <summary>
/// String setters differ from the date and bool setters in the fourth argument: they pass true
/// where those pass false, and keep -1 in the third slot. Example: MTCurr_setAsync(ps, null) sends
/// (short)Definitions.MTCurr, null, -1, true, which leaves any handling of null to the service.
/// </summary>
public static Task MTCurr_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTCurr, value,
        -1, true);

/// <summary>
/// Blocking counterpart of MTCurr_setAsync, with the same fixed -1 and true.
/// </summary>
public static void MTCurr_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTCurr, value,
        -1, true);

/// <summary>
/// Async read of ActualnessDate through the current-user date getter, returned unawaited like the
/// other Async getters.
/// </summary>
public static Task<System.DateOnly?> ActualnessDateAsync(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParamAsync(Definitions.ActualnessDate);

public static System.DateOnly? ActualnessDate(this IParametersService ps) =>
    ps.GetCurrentUserDateOnlyParam(Definitions.ActualnessDate);

/// <summary>
/// Uses the same fixed -1 and false as InstallDate_set. Unlike DateBegin and DateEnd, this setter
/// offers no userId or isDefault parameters.
/// </summary>
public static Task ActualnessDate_setAsync(this IParametersService ps, 
            System.DateOnly? value) =>
    ps.SetDateOnlyParamAsync((short)Definitions.ActualnessDate, value,
        -1, false);

/// <summary>
/// Synchronous write of ActualnessDate with arguments identical to the async version.
/// </summary>
public static void ActualnessDate_set(this IParametersService ps, 
            System.DateOnly? value) =>
    ps.SetDateOnlyParam((short)Definitions.ActualnessDate, value,
        -1, false);

/// <summary>
/// Another bool read. Like UseMTTree, it yields a non-nullable bool taken straight from the
/// service.
/// </summary>
public static Task<bool> DiscountUseAsync(this IParametersService ps) =>
    ps.GetCurrentUserBoolParamAsync(Definitions.DiscountUse);

public static bool DiscountUse(this IParametersService ps) =>
    ps.GetCurrentUserBoolParam(Definitions.DiscountUse);

/// <summary>
/// Example: DiscountUse_setAsync(ps, false) sends (short)Definitions.DiscountUse, false, -1, false.
/// Because the value and the last argument are both false here, argument order matters when editing
/// this call.
/// </summary>
public static Task DiscountUse_setAsync(this IParametersService ps, 
            bool value) =>
    ps.SetBoolParamAsync((short)Definitions.DiscountUse, value,
        -1, false);

/// <summary>
/// Blocking write of DiscountUse with the same arguments as its async twin.
/// </summary>
public static void DiscountUse_set(this IParametersService ps, 
            bool value) =>
    ps.SetBoolParam((short)Definitions.DiscountUse, value,
        -1, false);

/// <summary>
/// Async string read of CompanyAddress. The text is returned exactly as stored, with no formatting
/// applied here.
/// </summary>
public static Task<string?> CompanyAddressAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.CompanyAddress);

public static string? CompanyAddress(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.CompanyAddress);

/// <summary>
/// Writes with -1 and true like every string setter in this class, so the value goes to the service
/// the same way as MTCurr.
/// </summary>
public static Task CompanyAddress_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.CompanyAddress, value,
        -1, true);

public static void CompanyAddress_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.CompanyAddress, value,
        -1, true);

/// <summary>
/// CompanyBusinessAddress is a separate identifier from CompanyAddress. Reading or writing one
/// never touches the other in this code.
/// </summary>
public static Task<string?> CompanyBusinessAddressAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.CompanyBusinessAddress);

public static string? CompanyBusinessAddress(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.CompanyBusinessAddress);

/// <summary>
/// Same string-setter pattern: the identifier is cast to short, followed by -1 and true.
/// </summary>
public static Task CompanyBusinessAddress_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.CompanyBusinessAddress, value,
        -1, true);

public static void CompanyBusinessAddress_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.CompanyBusinessAddress, value,
        -1, true);

/// <summary>
/// ManagerPost and ManagerName are kept as two independent string settings, each with its own
/// Definitions member.
/// </summary>
public static Task<string?> ManagerPostAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.ManagerPost);

public static string? ManagerPost(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.ManagerPost);

/// <summary>
/// Async write of ManagerPost. The returned Task must be awaited before a read is guaranteed to see
/// the new value through these wrappers.
/// </summary>
public static Task ManagerPost_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.ManagerPost, value,
        -1, true);

public static void ManagerPost_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.ManagerPost, value,
        -1, true);

/// <summary>
/// Async read of ManagerName, forwarded unchanged from GetCurrentUserStringParamAsync.
/// </summary>
public static Task<string?> ManagerNameAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.ManagerName);

public static string? ManagerName(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.ManagerName);

/// <summary>
/// Same fixed -1 and true as the other string setters, so a caller cannot direct this write to a
/// chosen user.
/// </summary>
public static Task ManagerName_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.ManagerName, value,
        -1, true);

public static void ManagerName_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.ManagerName, value,
        -1, true);

/// <summary>
/// ChiefAccountantPost follows the same read path as ManagerPost, only with a different Definitions
/// member.
/// </summary>
public static Task<string?> ChiefAccountantPostAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.ChiefAccountantPost);

public static string? ChiefAccountantPost(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.ChiefAccountantPost);

/// <summary>
/// Async write of ChiefAccountantPost with the string-setter arguments -1 and true.
/// </summary>
public static Task ChiefAccountantPost_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.ChiefAccountantPost, value,
        -1, true);

public static void ChiefAccountantPost_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.ChiefAccountantPost, value,
        -1, true);

/// <summary>
/// Async read of ChiefAccountantName, paired with ChiefAccountantPost in the same way ManagerName
/// is paired with ManagerPost.
/// </summary>
public static Task<string?> ChiefAccountantNameAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.ChiefAccountantName);

public static string? ChiefAccountantName(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.ChiefAccountantName);

/// <summary>
/// Writes ChiefAccountantName with the standard string-setter arguments.
/// </summary>
public static Task ChiefAccountantName_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.ChiefAccountantName, value,
        -1, true);

public static void ChiefAccountantName_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.ChiefAccountantName, value,
        -1, true);

/// <summary>
/// StateRegister is read as free text. Nothing here checks its format or length.
/// </summary>
public static Task<string?> StateRegisterAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.StateRegister);

public static string? StateRegister(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.StateRegister);

/// <summary>
/// Async write of StateRegister. Any validation of the value is left to the service.
/// </summary>
public static Task StateRegister_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.StateRegister, value,
        -1, true);

public static void StateRegister_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.StateRegister, value,
        -1, true);

/// <summary>
/// Async read of CashierName through the current-user string getter.
/// </summary>
public static Task<string?> CashierNameAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.CashierName);

public static string? CashierName(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.CashierName);

/// <summary>
/// Same string-setter call shape: the identifier as short, then the value, -1 and true.
/// </summary>
public static Task CashierName_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.CashierName, value,
        -1, true);

public static void CashierName_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.CashierName, value,
        -1, true);

/// <summary>
/// PayOrdNumber is stored as a string, not a number, so the getter returns it without parsing and a
/// caller wanting arithmetic must convert it itself.
/// </summary>
public static Task<string?> PayOrdNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.PayOrdNumber);

public static string? PayOrdNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.PayOrdNumber);

/// <summary>
/// No increment happens here. The setter only stores whatever text the caller supplies, and any
/// sequencing is done by the caller.
/// </summary>
public static Task PayOrdNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.PayOrdNumber, value,
        -1, true);

public static void PayOrdNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.PayOrdNumber, value,
        -1, true);

/// <summary>
/// Like PayOrdNumber, CashInNumber comes back as string?, and null passes through unchanged.
/// </summary>
public static Task<string?> CashInNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.CashInNumber);

public static string? CashInNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.CashInNumber);

/// <summary>
/// Async write of CashInNumber with -1 and true.
/// </summary>
public static Task CashInNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.CashInNumber, value,
        -1, true);

public static void CashInNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.CashInNumber, value,
        -1, true);

/// <summary>
/// Async read of CashOutNumber, kept under its own identifier separate from CashInNumber.
/// </summary>
public static Task<string?> CashOutNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.CashOutNumber);

public static string? CashOutNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.CashOutNumber);

/// <summary>
/// Stores the caller's string as is. Reading and writing are two separate calls, so nothing here
/// makes a read-then-write of this value atomic.
/// </summary>
public static Task CashOutNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.CashOutNumber, value,
        -1, true);

public static void CashOutNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.CashOutNumber, value,
        -1, true);

/// <summary>
/// MTInvoiceNumber, MTIncomeNumber, MTExpenseNumber and MTMoveNumber are each their own string
/// setting with identical wrapper code.
/// </summary>
public static Task<string?> MTInvoiceNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTInvoiceNumber);

public static string? MTInvoiceNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTInvoiceNumber);

/// <summary>
/// Async write of MTInvoiceNumber with the string-setter arguments.
/// </summary>
public static Task MTInvoiceNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTInvoiceNumber, value,
        -1, true);

public static void MTInvoiceNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTInvoiceNumber, value,
        -1, true);

/// <summary>
/// Async read of MTIncomeNumber, returned unawaited.
/// </summary>
public static Task<string?> MTIncomeNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTIncomeNumber);

public static string? MTIncomeNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTIncomeNumber);

/// <summary>
/// Same call shape as MTInvoiceNumber_setAsync, differing only in the Definitions member.
/// </summary>
public static Task MTIncomeNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTIncomeNumber, value,
        -1, true);

public static void MTIncomeNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTIncomeNumber, value,
        -1, true);

/// <summary>
/// Async read of MTExpenseNumber through the current-user string getter.
/// </summary>
public static Task<string?> MTExpenseNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTExpenseNumber);

public static string? MTExpenseNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTExpenseNumber);

/// <summary>
/// Async write of MTExpenseNumber with -1 and true.
/// </summary>
public static Task MTExpenseNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTExpenseNumber, value,
        -1, true);

public static void MTExpenseNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTExpenseNumber, value,
        -1, true);

/// <summary>
/// Async read of MTMoveNumber.
/// </summary>
public static Task<string?> MTMoveNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTMoveNumber);

public static string? MTMoveNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTMoveNumber);

/// <summary>
/// Stores MTMoveNumber with the same fixed arguments as the other string setters.
/// </summary>
public static Task MTMoveNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTMoveNumber, value,
        -1, true);

public static void MTMoveNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTMoveNumber, value,
        -1, true);

/// <summary>
/// The Next… settings from here on are read and written as strings through the same current-user
/// string calls as the MT… numbers above.
/// </summary>
public static Task<string?> NextPartnerAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextPartner);

public static string? NextPartner(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextPartner);

/// <summary>
/// Example: NextPartner_setAsync(ps, s) sends (short)Definitions.NextPartner, s, -1, true, with no
/// change to s.
/// </summary>
public static Task NextPartner_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextPartner, value,
        -1, true);

public static void NextPartner_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextPartner, value,
        -1, true);

/// <summary>
/// Async read of NextMaterial, returned as string?.
/// </summary>
public static Task<string?> NextMaterialAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextMaterial);

public static string? NextMaterial(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextMaterial);

/// <summary>
/// Async write of NextMaterial with the shared string-setter arguments.
/// </summary>
public static Task NextMaterial_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextMaterial, value,
        -1, true);

public static void NextMaterial_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextMaterial, value,
        -1, true);

/// <summary>
/// Async read of NextEmployee.
/// </summary>
public static Task<string?> NextEmployeeAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextEmployee);

public static string? NextEmployee(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextEmployee);

/// <summary>
/// Same forwarding as NextPartner_setAsync, using the NextEmployee identifier.
/// </summary>
public static Task NextEmployee_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextEmployee, value,
        -1, true);

public static void NextEmployee_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextEmployee, value,
        -1, true);

/// <summary>
/// Async read of NextAccountInBank.
/// </summary>
public static Task<string?> NextAccountInBankAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextAccountInBank);

public static string? NextAccountInBank(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextAccountInBank);

/// <summary>
/// Async write of NextAccountInBank with -1 and true.
/// </summary>
public static Task NextAccountInBank_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextAccountInBank, value,
        -1, true);

public static void NextAccountInBank_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextAccountInBank, value,
        -1, true);

/// <summary>
/// Async read of NextCash.
/// </summary>
public static Task<string?> NextCashAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextCash);

public static string? NextCash(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextCash);

/// <summary>
/// Async write of NextCash. The Task must be awaited for errors to surface.
/// </summary>
public static Task NextCash_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextCash, value,
        -1, true);

public static void NextCash_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextCash, value,
        -1, true);

/// <summary>
/// NextBankIn and NextBankOut are two independent identifiers. Writing one does not touch the
/// other.
/// </summary>
public static Task<string?> NextBankInAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextBankIn);

public static string? NextBankIn(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextBankIn);

/// <summary>
/// Async write of NextBankIn with the string-setter arguments.
/// </summary>
public static Task NextBankIn_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextBankIn, value,
        -1, true);

public static void NextBankIn_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextBankIn, value,
        -1, true);

/// <summary>
/// Async read of NextBankOut.
/// </summary>
public static Task<string?> NextBankOutAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextBankOut);

public static string? NextBankOut(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextBankOut);

/// <summary>
/// Async write of NextBankOut with -1 and true.
/// </summary>
public static Task NextBankOut_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextBankOut, value,
        -1, true);

public static void NextBankOut_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextBankOut, value,
        -1, true);

/// <summary>
/// Async read of NextPartnerCredit, kept under its own identifier separate from NextPartner.
/// </summary>
public static Task<string?> NextPartnerCreditAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextPartnerCredit);

public static string? NextPartnerCredit(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextPartnerCredit);

/// <summary>
/// Same string-setter call shape with the NextPartnerCredit identifier.
/// </summary>
public static Task NextPartnerCredit_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextPartnerCredit, value,
        -1, true);

public static void NextPartnerCredit_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextPartnerCredit, value,
        -1, true);

/// <summary>
/// MTComplect and MTDecomplect are separate string settings with mirror-image wrappers.
/// </summary>
public static Task<string?> MTComplectAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTComplect);

public static string? MTComplect(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTComplect);

/// <summary>
/// Async write of MTComplect with -1 and true.
/// </summary>
public static Task MTComplect_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTComplect, value,
        -1, true);

public static void MTComplect_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTComplect, value,
        -1, true);

/// <summary>
/// Async read of MTDecomplect.
/// </summary>
public static Task<string?> MTDecomplectAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTDecomplect);

public static string? MTDecomplect(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTDecomplect);

/// <summary>
/// Async write of MTDecomplect with the shared string-setter arguments.
/// </summary>
public static Task MTDecomplect_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTDecomplect, value,
        -1, true);

public static void MTDecomplect_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTDecomplect, value,
        -1, true);

/// <summary>
/// Async read of OverheadExpNumber, returned as string? without parsing.
/// </summary>
public static Task<string?> OverheadExpNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.OverheadExpNumber);

public static string? OverheadExpNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.OverheadExpNumber);

/// <summary>
/// Async write of OverheadExpNumber with -1 and true.
/// </summary>
public static Task OverheadExpNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.OverheadExpNumber, value,
        -1, true);

public static void OverheadExpNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.OverheadExpNumber, value,
        -1, true);

/// <summary>
/// Async read of MTReturnToSupNumber.
/// </summary>
public static Task<string?> MTReturnToSupNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTReturnToSupNumber);

public static string? MTReturnToSupNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTReturnToSupNumber);

/// <summary>
/// Same forwarding shape as the other MT… number setters.
/// </summary>
public static Task MTReturnToSupNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTReturnToSupNumber, value,
        -1, true);

public static void MTReturnToSupNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTReturnToSupNumber, value,
        -1, true);

/// <summary>
/// Async read of MTInventoryNumber.
/// </summary>
public static Task<string?> MTInventoryNumberAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.MTInventoryNumber);

public static string? MTInventoryNumber(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.MTInventoryNumber);

/// <summary>
/// Async write of MTInventoryNumber with -1 and true.
/// </summary>
public static Task MTInventoryNumber_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.MTInventoryNumber, value,
        -1, true);

public static void MTInventoryNumber_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.MTInventoryNumber, value,
        -1, true);

/// <summary>
/// Revaluation is read as a string, like the document numbers above it.
/// </summary>
public static Task<string?> RevaluationAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.Revaluation);

public static string? Revaluation(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.Revaluation);

/// <summary>
/// Async write of Revaluation with the string-setter arguments.
/// </summary>
public static Task Revaluation_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.Revaluation, value,
        -1, true);

public static void Revaluation_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.Revaluation, value,
        -1, true);

/// <summary>
/// Async read of NextPartGroup.
/// </summary>
public static Task<string?> NextPartGroupAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextPartGroup);

public static string? NextPartGroup(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextPartGroup);

/// <summary>
/// Async write of NextPartGroup with -1 and true.
/// </summary>
public static Task NextPartGroup_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextPartGroup, value,
        -1, true);

public static void NextPartGroup_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextPartGroup, value,
        -1, true);

/// <summary>
/// Async read of NextStorage through the current-user string getter.
/// </summary>
public static Task<string?> NextStorageAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextStorage);

public static string? NextStorage(this IParametersService ps) =>
    ps.GetCurrentUserStringParam(Definitions.NextStorage);

/// <summary>
/// Async write of NextStorage with the shared string-setter arguments.
/// </summary>
public static Task NextStorage_setAsync(this IParametersService ps, 
            string? value) =>
    ps.SetStringParamAsync((short)Definitions.NextStorage, value,
        -1, true);

public static void NextStorage_set(this IParametersService ps, 
            string? value) =>
    ps.SetStringParam((short)Definitions.NextStorage, value,
        -1, true);

/// <summary>
/// Reads NextPriceType through GetCurrentUserStringParamAsync and hands back the service's task
/// unawaited, like the other Async getters.
/// </summary>
public static Task<string?> NextPriceTypeAsync(this IParametersService ps) =>
    ps.GetCurrentUserStringParamAsync(Definitions.NextPriceType);

#endregion
        }
