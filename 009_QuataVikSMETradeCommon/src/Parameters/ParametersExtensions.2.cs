/*
 * Wraps an IParametersService in typed extension methods so callers read and write single settings
 * through a named member instead of a raw key. A setting usually gets four members. There is an
 * async and a sync reader, which fetch the current user's value through the string, bool or
 * decimal getter keyed by a Definitions member. There is also an async and a sync writer, which
 * call the matching Set*Param with a literal numeric id, the value, -1 in the userId position and
 * a fixed last flag. The Default* writers instead expose userId and isDefault as optional
 * arguments. Nothing is cached here: each call goes straight to the service, and the async forms
 * hand back the service's task without awaiting it.
 */
using QuataVik.SME.Common.Parameters;
using System.Threading.Tasks;

namespace QuataVik.SME.Trade.Common.Parameters
{
    public static partial class ParametersExtensions
    {
        /// <summary>
        /// Reads through Definitions.NextPriceType, but the writers below address the same setting
        /// by the literal id 133. A change to the key on one side therefore does not carry over to
        /// the other, so both must be edited together.
        /// </summary>
        public static string NextPriceType(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextPriceType);
        /// <summary>
        /// Returns the service's task directly rather than awaiting it, so the write is only known
        /// to be finished once the caller awaits the result. Reading the value back before that may
        /// still see the old value.
        /// </summary>
        public static Task NextPriceType_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(133, value, -1, true);
        /// <summary>
        /// Worked example: NextPriceType_set("A") becomes SetStringParam(133, "A", -1, true). The
        /// -1 sits in the position the Default* writers name userId, and true sits in the position
        /// they name isDefault.
        /// </summary>
        public static void NextPriceType_set(this IParametersService ps, string value) =>
            ps.SetStringParam(133, value, -1, true);

        /// <summary>
        /// Async reader for the current user's value. Like the other async readers, it passes the
        /// service's Task&lt;string&gt; through unchanged.
        /// </summary>
        public static Task<string> NextMTGroupAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.NextMTGroup);
        /// <summary>
        /// Synchronous counterpart of NextMTGroupAsync. It blocks inside whatever the service's
        /// sync getter does and adds no handling of its own for an absent value.
        /// </summary>
        public static string NextMTGroup(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextMTGroup);
        /// <summary>
        /// Writes id 134, the id directly after NextPriceType's 133. The ids in this block are only
        /// consecutive in short runs, though, so a new setting's id must be taken from the
        /// definitions and not inferred from its neighbours.
        /// </summary>
        public static Task NextMTGroup_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(134, value, -1, true);
        /// <summary>
        /// Same call as the async writer with the sync service method, fixed to -1 and true.
        /// Callers cannot target another user from here.
        /// </summary>
        public static void NextMTGroup_set(this IParametersService ps, string value) =>
            ps.SetStringParam(134, value, -1, true);

        /// <summary>
        /// Reads the current user's string stored under Definitions.MTRetFromCustNumber. The
        /// matching writers use id 135.
        /// </summary>
        public static Task<string> MTRetFromCustNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTRetFromCustNumber);
        public static string MTRetFromCustNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTRetFromCustNumber);
        /// <summary>
        /// Async writer for id 135. Like every fixed string writer in this class, it passes true as
        /// the last argument.
        /// </summary>
        public static Task MTRetFromCustNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(135, value, -1, true);
        public static void MTRetFromCustNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(135, value, -1, true);

        /// <summary>
        /// Reader pair for the NextProducer setting. The writers below store it under id 136.
        /// </summary>
        public static Task<string> NextProducerAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.NextProducer);
        public static string NextProducer(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextProducer);
        /// <summary>
        /// Writes id 136 with userId -1 and the flag true. The value is passed through untouched,
        /// so null or empty strings reach the service as given.
        /// </summary>
        public static Task NextProducer_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(136, value, -1, true);
        public static void NextProducer_set(this IParametersService ps, string value) =>
            ps.SetStringParam(136, value, -1, true);

        /// <summary>
        /// Reader pair for NextProperty. The matching writers use id 137.
        /// </summary>
        public static Task<string> NextPropertyAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.NextProperty);
        public static string NextProperty(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextProperty);
        /// <summary>
        /// Async writer for id 137, returning the service task unawaited.
        /// </summary>
        public static Task NextProperty_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(137, value, -1, true);
        public static void NextProperty_set(this IParametersService ps, string value) =>
            ps.SetStringParam(137, value, -1, true);

        /// <summary>
        /// Returns the current user's phone number setting as a plain string. No format check
        /// happens here.
        /// </summary>
        public static Task<string> PhoneNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.PhoneNumber);
        public static string PhoneNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.PhoneNumber);
        /// <summary>
        /// Writes id 138. Whatever string is given is stored as is, since no validation or trimming
        /// happens in this wrapper.
        /// </summary>
        public static Task PhoneNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(138, value, -1, true);
        public static void PhoneNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(138, value, -1, true);

        /// <summary>
        /// Reader pair for NextUnit. The writers use id 139.
        /// </summary>
        public static Task<string> NextUnitAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.NextUnit);
        public static string NextUnit(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextUnit);
        /// <summary>
        /// Async writer for id 139 with the fixed -1 and true arguments.
        /// </summary>
        public static Task NextUnit_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(139, value, -1, true);
        public static void NextUnit_set(this IParametersService ps, string value) =>
            ps.SetStringParam(139, value, -1, true);

        /// <summary>
        /// Reader pair for NextStdComm, the last setting in the 133–140 string run.
        /// </summary>
        public static Task<string> NextStdCommAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.NextStdComm);
        public static string NextStdComm(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextStdComm);
        /// <summary>
        /// Writes id 140. The next id used in this class is 150, for the bool settings below.
        /// </summary>
        public static Task NextStdComm_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(140, value, -1, true);
        public static void NextStdComm_set(this IParametersService ps, string value) =>
            ps.SetStringParam(140, value, -1, true);

        /// <summary>
        /// First of the bool settings. Values are read through GetCurrentUserBoolParam keyed by the
        /// Definitions member, so callers get a bool directly with no string conversion.
        /// </summary>
        public static Task<bool> ShowPartyUSEABLEDATEAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyUSEABLEDATE);
        public static bool ShowPartyUSEABLEDATE(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyUSEABLEDATE);
        /// <summary>
        /// Bool writers pass false in the flag position, unlike the string writers above, which
        /// pass true. Worked example: ShowPartyUSEABLEDATE_setAsync(true) becomes
        /// SetBoolParamAsync(150, true, -1, false).
        /// </summary>
        public static Task ShowPartyUSEABLEDATE_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(150, value, -1, false);
        /// <summary>
        /// Synchronous form of the id 150 write with the same fixed arguments.
        /// </summary>
        public static void ShowPartyUSEABLEDATE_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(150, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyCountry. Writers use id 151.
        /// </summary>
        public static Task<bool> ShowPartyCountryAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyCountry);
        public static bool ShowPartyCountry(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyCountry);
        /// <summary>
        /// Writes id 151 with the fixed arguments -1 and false.
        /// </summary>
        public static Task ShowPartyCountry_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(151, value, -1, false);
        public static void ShowPartyCountry_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(151, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyProducer, written under id 152.
        /// </summary>
        public static Task<bool> ShowPartyProducerAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyProducer);
        public static bool ShowPartyProducer(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyProducer);
        /// <summary>
        /// Async writer for id 152.
        /// </summary>
        public static Task ShowPartyProducer_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(152, value, -1, false);
        public static void ShowPartyProducer_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(152, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyProperty1. Writers use id 153.
        /// </summary>
        public static Task<bool> ShowPartyProperty1Async(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyProperty1);
        public static bool ShowPartyProperty1(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyProperty1);
        /// <summary>
        /// Writes id 153. The pair for ShowPartyProperty2 below uses the next id, 154.
        /// </summary>
        public static Task ShowPartyProperty1_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(153, value, -1, false);
        public static void ShowPartyProperty1_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(153, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyProperty2, written under id 154.
        /// </summary>
        public static Task<bool> ShowPartyProperty2Async(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyProperty2);
        public static bool ShowPartyProperty2(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyProperty2);
        /// <summary>
        /// Async writer for id 154 with the fixed arguments -1 and false.
        /// </summary>
        public static Task ShowPartyProperty2_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(154, value, -1, false);
        public static void ShowPartyProperty2_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(154, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartySUPPLIER. The member name's casing is kept as in Definitions,
        /// and writers use id 155.
        /// </summary>
        public static Task<bool> ShowPartySUPPLIERAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartySUPPLIER);
        public static bool ShowPartySUPPLIER(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartySUPPLIER);
        /// <summary>
        /// Writes id 155.
        /// </summary>
        public static Task ShowPartySUPPLIER_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(155, value, -1, false);
        public static void ShowPartySUPPLIER_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(155, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyCONTRACT, written under id 156.
        /// </summary>
        public static Task<bool> ShowPartyCONTRACTAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyCONTRACT);
        public static bool ShowPartyCONTRACT(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyCONTRACT);
        /// <summary>
        /// Async writer for id 156.
        /// </summary>
        public static Task ShowPartyCONTRACT_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(156, value, -1, false);
        public static void ShowPartyCONTRACT_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(156, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyDocType. Writers use id 157.
        /// </summary>
        public static Task<bool> ShowPartyDocTypeAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyDocType);
        public static bool ShowPartyDocType(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyDocType);
        /// <summary>
        /// Writes id 157 with the fixed arguments -1 and false.
        /// </summary>
        public static Task ShowPartyDocType_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(157, value, -1, false);
        public static void ShowPartyDocType_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(157, value, -1, false);

        /// <summary>
        /// Reader pair for ShowPartyDocNum, written under id 158.
        /// </summary>
        public static Task<bool> ShowPartyDocNumAsync(this IParametersService ps) =>
           ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyDocNum);
        public static bool ShowPartyDocNum(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyDocNum);
        /// <summary>
        /// Async writer for id 158.
        /// </summary>
        public static Task ShowPartyDocNum_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(158, value, -1, false);
        public static void ShowPartyDocNum_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(158, value, -1, false);

        /// <summary>
        /// Last bool setting in the 150–159 run. Writers use id 159.
        /// </summary>
        public static Task<bool> ShowPartyIncomeDateAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ShowPartyIncomeDate);
        public static bool ShowPartyIncomeDate(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ShowPartyIncomeDate);
        /// <summary>
        /// Writes id 159. The next setting skips to id 161.
        /// </summary>
        public static Task ShowPartyIncomeDate_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(159, value, -1, false);
        public static void ShowPartyIncomeDate_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(159, value, -1, false);

        /// <summary>
        /// Back to string settings, with the flag true again. Writers for MTBillNumber use id 161.
        /// </summary>
        public static Task<string> MTBillNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTBillNumber);
        public static string MTBillNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTBillNumber);
        /// <summary>
        /// Worked example: MTBillNumber_setAsync("7") becomes SetStringParamAsync(161, "7", -1,
        /// true).
        /// </summary>
        public static Task MTBillNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(161, value, -1, true);
        public static void MTBillNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(161, value, -1, true);

        /// <summary>
        /// Reader pair for NextElScaleOrTerminal. Writers use id 163.
        /// </summary>
        public static Task<string> NextElScaleOrTerminalAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.NextElScaleOrTerminal);
        public static string NextElScaleOrTerminal(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.NextElScaleOrTerminal);
        /// <summary>
        /// Writes id 163.
        /// </summary>
        public static Task NextElScaleOrTerminal_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(163, value, -1, true);
        public static void NextElScaleOrTerminal_set(this IParametersService ps, string value) =>
            ps.SetStringParam(163, value, -1, true);

        /// <summary>
        /// Reader pair for MTIncomeImportNumber, written under id 168.
        /// </summary>
        public static Task<string> MTIncomeImportNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTIncomeImportNumber);
        public static string MTIncomeImportNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTIncomeImportNumber);
        /// <summary>
        /// Async writer for id 168.
        /// </summary>
        public static Task MTIncomeImportNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(168, value, -1, true);
        public static void MTIncomeImportNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(168, value, -1, true);

        /// <summary>
        /// The only decimal setting in this class. It is read through GetCurrentUserDecimalParam,
        /// so callers get a decimal directly.
        /// </summary>
        public static Task<decimal> ExtraAsync(this IParametersService ps) =>
            ps.GetCurrentUserDecimalParamAsync(Definitions.Extra);
        public static decimal Extra(this IParametersService ps) =>
            ps.GetCurrentUserDecimalParam(Definitions.Extra);
        /// <summary>
        /// Decimal writers pass false as the last argument, like the bool writers. Worked example:
        /// Extra_setAsync(1.5m) becomes SetDecimalParamAsync(169, 1.5m, -1, false).
        /// </summary>
        public static Task Extra_setAsync(this IParametersService ps, decimal value) =>
            ps.SetDecimalParamAsync(169, value, -1, false);
        /// <summary>
        /// Synchronous decimal write for id 169. The value is passed through with no rounding or
        /// range check.
        /// </summary>
        public static void Extra_set(this IParametersService ps, decimal value) =>
            ps.SetDecimalParam(169, value, -1, false);

        /// <summary>
        /// Reader pair for MTIncomeRetailNumber, written under id 170.
        /// </summary>
        public static Task<string> MTIncomeRetailNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTIncomeRetailNumber);
        public static string MTIncomeRetailNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTIncomeRetailNumber);
        /// <summary>
        /// Writes id 170.
        /// </summary>
        public static Task MTIncomeRetailNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(170, value, -1, true);
        public static void MTIncomeRetailNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(170, value, -1, true);

        /// <summary>
        /// Reader pair for MTSaleRetailNumber, written under id 171.
        /// </summary>
        public static Task<string> MTSaleRetailNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTSaleRetailNumber);
        public static string MTSaleRetailNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTSaleRetailNumber);
        /// <summary>
        /// Async writer for id 171.
        /// </summary>
        public static Task MTSaleRetailNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(171, value, -1, true);
        public static void MTSaleRetailNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(171, value, -1, true);

        /// <summary>
        /// Bool setting placed between string settings, so its writers return to the flag false.
        /// </summary>
        public static Task<bool> ImportExchangeRatesAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.ImportExchangeRates);
        public static bool ImportExchangeRates(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.ImportExchangeRates);
        /// <summary>
        /// Uses id 219 even though the neighbouring declarations use 171 and 172. Declaration order
        /// in this class does not follow id order, so always take the id from the definitions.
        /// </summary>
        public static Task ImportExchangeRates_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(219, value, -1, false);
        public static void ImportExchangeRates_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(219, value, -1, false);

        /// <summary>
        /// Reader pair for MTInventoryRetailNumber. Writers use id 172, continuing the run that
        /// ImportExchangeRates interrupts.
        /// </summary>
        public static Task<string> MTInventoryRetailNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTInventoryRetailNumber);
        public static string MTInventoryRetailNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTInventoryRetailNumber);
        /// <summary>
        /// Writes id 172 with the fixed arguments -1 and true.
        /// </summary>
        public static Task MTInventoryRetailNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(172, value, -1, true);
        public static void MTInventoryRetailNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(172, value, -1, true);

        /// <summary>
        /// Reader pair for MTRetailRevaluationNumber, written under id 173.
        /// </summary>
        public static Task<string> MTRetailRevaluationNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTRetailRevaluationNumber);
        public static string MTRetailRevaluationNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTRetailRevaluationNumber);
        /// <summary>
        /// Async writer for id 173.
        /// </summary>
        public static Task MTRetailRevaluationNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(173, value, -1, true);
        public static void MTRetailRevaluationNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(173, value, -1, true);

        /// <summary>
        /// Reader pair for MTIncomeRemNumber, written under id 174.
        /// </summary>
        public static Task<string> MTIncomeRemNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.MTIncomeRemNumber);
        public static string MTIncomeRemNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.MTIncomeRemNumber);
        /// <summary>
        /// Writes id 174.
        /// </summary>
        public static Task MTIncomeRemNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(174, value, -1, true);
        public static void MTIncomeRemNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(174, value, -1, true);

        /// <summary>
        /// Bool setting read for the current user. Writers use id 200 with the flag false.
        /// </summary>
        public static Task<bool> DraftSelectedAsync(this IParametersService ps) =>
            ps.GetCurrentUserBoolParamAsync(Definitions.DraftSelected);
        public static bool DraftSelected(this IParametersService ps) =>
            ps.GetCurrentUserBoolParam(Definitions.DraftSelected);
        /// <summary>
        /// Async bool writer for id 200.
        /// </summary>
        public static Task DraftSelected_setAsync(this IParametersService ps, bool value) =>
            ps.SetBoolParamAsync(200, value, -1, false);
        public static void DraftSelected_set(this IParametersService ps, bool value) =>
            ps.SetBoolParam(200, value, -1, false);

        /// <summary>
        /// Returns the current user's email setting as an unvalidated string.
        /// </summary>
        public static Task<string> EmailAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.Email);
        public static string Email(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.Email);
        /// <summary>
        /// Writes id 201 with the flag true. The string is stored exactly as given.
        /// </summary>
        public static Task Email_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(201, value, -1, true);
        public static void Email_set(this IParametersService ps, string value) =>
            ps.SetStringParam(201, value, -1, true);

        /// <summary>
        /// Reader pair for PartnersGroupRevaluationNumber, written under id 202.
        /// </summary>
        public static Task<string> PartnersGroupRevaluationNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.PartnersGroupRevaluationNumber);
        public static string PartnersGroupRevaluationNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.PartnersGroupRevaluationNumber);
        /// <summary>
        /// Async writer for id 202.
        /// </summary>
        public static Task PartnersGroupRevaluationNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(202, value, -1, true);
        public static void PartnersGroupRevaluationNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(202, value, -1, true);

        /// <summary>
        /// Reader pair for PartnerRemMoveNumber. Writers use id 341, well above the preceding 202.
        /// </summary>
        public static Task<string> PartnerRemMoveNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.PartnerRemMoveNumber);
        public static string PartnerRemMoveNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.PartnerRemMoveNumber);
        /// <summary>
        /// Writes id 341 with the fixed arguments -1 and true.
        /// </summary>
        public static Task PartnerRemMoveNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(341, value, -1, true);
        public static void PartnerRemMoveNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(341, value, -1, true);

        /// <summary>
        /// Reader pair for PartnerRemGroupCorrectNumber, written under id 343.
        /// </summary>
        public static Task<string> PartnerRemGroupCorrectNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.PartnerRemGroupCorrectNumber);
        public static string PartnerRemGroupCorrectNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.PartnerRemGroupCorrectNumber);
        /// <summary>
        /// Async writer for id 343.
        /// </summary>
        public static Task PartnerRemGroupCorrectNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(343, value, -1, true);
        public static void PartnerRemGroupCorrectNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(343, value, -1, true);

        /// <summary>
        /// Reader pair for BonusGroupCorrectNumber, written under id 359.
        /// </summary>
        public static Task<string> BonusGroupCorrectNumberAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.BonusGroupCorrectNumber);
        public static string BonusGroupCorrectNumber(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.BonusGroupCorrectNumber);
        /// <summary>
        /// Writes id 359.
        /// </summary>
        public static Task BonusGroupCorrectNumber_setAsync(this IParametersService ps, string value) =>
            ps.SetStringParamAsync(359, value, -1, true);
        public static void BonusGroupCorrectNumber_set(this IParametersService ps, string value) =>
            ps.SetStringParam(359, value, -1, true);

        /// <summary>
        /// Reads the current user's DefaultStorage value. Unlike the setters above, its writers let
        /// the caller choose the user and the flag.
        /// </summary>
        public static Task<string> DefaultStorageAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.DefaultStorage);
        public static string DefaultStorage(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.DefaultStorage);
        /// <summary>
        /// userId and isDefault are optional, with defaults of -1 and false. A plain
        /// DefaultStorage_setAsync("S1") therefore becomes SetStringParamAsync(301, "S1", -1,
        /// false), with false rather than the true that the fixed string writers send. Pass
        /// isDefault: true to match those writers.
        /// </summary>
        public static Task DefaultStorage_setAsync(this IParametersService ps, 
            string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParamAsync(301, value, userId, isDefault);
        /// <summary>
        /// Sync form of the id 301 write. Its arguments are forwarded unchanged, so a userId other
        /// than -1 reaches the service as given.
        /// </summary>
        public static void DefaultStorage_set(this IParametersService ps,
            string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParam(301, value, userId, isDefault);

        /// <summary>
        /// Reader for DefaultSupplier, keyed by Definitions.DefaultSupplier. It always reads the
        /// current user's value, whatever userId was used when writing.
        /// </summary>
        public static Task<string> DefaultSupplierAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.DefaultSupplier);
        public static string DefaultSupplier(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.DefaultSupplier);
        /// <summary>
        /// Writes id 302 with caller-chosen userId and isDefault. Worked example:
        /// DefaultSupplier_setAsync("X", 5) becomes SetStringParamAsync(302, "X", 5, false).
        /// </summary>
        public static Task DefaultSupplier_setAsync(this IParametersService ps,
            string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParamAsync(302, value, userId, isDefault);
        /// <summary>
        /// Synchronous form of the id 302 write, with the same optional arguments.
        /// </summary>
        public static void DefaultSupplier_set(this IParametersService ps,
            string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParam(302, value, userId, isDefault);

        /// <summary>
        /// Reader pair for DefaultCustomer, written under id 303.
        /// </summary>
        public static Task<string> DefaultCustomerAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.DefaultCustomer);
        public static string DefaultCustomer(this IParametersService ps) =>
            ps.GetCurrentUserStringParam(Definitions.DefaultCustomer);
        /// <summary>
        /// Writes id 303. Omitting the optional arguments sends -1 and false.
        /// </summary>
        public static Task DefaultCustomer_setAsync(this IParametersService ps,
            string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParamAsync(303, value, userId, isDefault);
        /// <summary>
        /// Sync form of the id 303 write.
        /// </summary>
        public static void DefaultCustomer_set(this IParametersService ps,
            string value, int userId = -1, bool isDefault = false) =>
            ps.SetStringParam(303, value, userId, isDefault);

        /// <summary>
        /// An async reader is declared for DefaultBuyingPrice, returning the current user's string
        /// keyed by Definitions.DefaultBuyingPrice.
        /// </summary>
        public static Task<string> DefaultBuyingPriceAsync(this IParametersService ps) =>
            ps.GetCurrentUserStringParamAsync(Definitions.DefaultBuyingPrice);
    }
}
