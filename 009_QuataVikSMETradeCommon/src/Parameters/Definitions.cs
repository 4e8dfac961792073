/*
 * Lists the trade module's settings as static properties. Each property returns a
 * ParameterDefinition<T> built from an integer number, a label delegate, optional boolean flags
 * and an optional default value. The property type sets the value type: bool switches, string
 * codes and counters, int and decimal amounts, and nullable DateOnly dates. Every property is
 * expression-bodied, so each read builds a new definition and evaluates its default again, which
 * keeps date defaults tied to DateTime.Today at that moment. The class has no fields, so callers
 * share no state through it and may read the properties in any order.
 */
using System;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.Common.Parameters;

/// <summary>
/// The number, not the property name or the label, is what tells entries apart. Several labels
/// repeat: the PrintECRAndProductCheck text labels three entries. No two properties here reuse a
/// number. Declaration order does not follow the numbers; DefaultMTCheckPriceType (367), for
/// example, sits among the 300-series defaults. Code that walks these entries should not assume
/// ascending numbers. Only the number and the label are required, as the two-argument entries show.
/// A named defaultValue argument skips the flags entirely. Because a read always returns a new
/// object, two reads of one property are two distinct instances.
/// </summary>
public class Definitions : AllParamDefinitions
{
    /// <summary>
    /// The default is computed from DateTime.Today on every read and passed through the ToDateOnly
    /// extension. A definition read on two different days therefore carries two different defaults.
    /// The nullable DateOnly type lets the value be absent as well as hold a date.
    /// </summary>
    public static ParameterDefinition<DateOnly?> InstallDate =>
        new(3, () => "Resources.InstallDate", defaultValue: DateTime.Today.ToDateOnly());

    /// <summary>
    /// No default is passed, so this bool takes whatever the constructor supplies when defaultValue
    /// is omitted. The same applies to every entry below that passes only a number, a label or the
    /// first flag.
    /// </summary>
    public static ParameterDefinition<bool> UseMTTree => new(11, () => "Resources.UseMTTree");

    /// <summary>
    /// The positional true goes into the first flag slot, ahead of the named default. The default
    /// is January 1 of DateTime.Today.Year at read time. DateEnd below builds December 31 the same
    /// way, so together the defaults cover the whole calendar year in which they are read. Each
    /// default is evaluated on its own read, so the pair agree on the year only when both are read
    /// within that same year.
    /// </summary>
    public static ParameterDefinition<DateOnly?> DateBegin =>
        new(13, () => QuataVik.SME.Common.Resources.BeginOfPeriodShort, true, defaultValue: new DateOnly(DateTime.Today.Year, 1, 1));

    public static ParameterDefinition<DateOnly?> DateEnd =>
        new(14, () => QuataVik.SME.Common.Resources.EndOfPeriodShort, true, defaultValue: new DateOnly(DateTime.Today.Year, 12, 31));

    /// <summary>
    /// The default is the three-letter ISO 4217 code held as plain text. Nothing in this definition
    /// checks a stored value against that format.
    /// </summary>
    public static ParameterDefinition<string> MTCurr =>
        new(19, () => Resources.MTCurrency, defaultValue: "USD");

    /// <summary>
    /// Like InstallDate, the default follows the day of access rather than a fixed date. A stored
    /// value compared with a freshly built default can therefore differ simply because the day has
    /// changed.
    /// </summary>
    public static ParameterDefinition<DateOnly?> ActualnessDate =>
        new(20, () => Resources.ActualnessDate, defaultValue: DateTime.Today.ToDateOnly());

    /// <summary>
    /// Carries no default. The plain bool type gives only on or off, with no unset state such as a
    /// nullable bool would allow.
    /// </summary>
    public static ParameterDefinition<bool> DiscountUse => new(36, () => Resources.DiscountUse);

    /// <summary>
    /// The company-detail entries from here to CashierName are strings with neither flags nor
    /// defaults. Each label delegate reads its resource text only when invoked, so the text
    /// reflects the resources at that moment, not at the time the class is first used.
    /// </summary>
    public static ParameterDefinition<string> CompanyAddress => new(51, () => QuataVik.SME.Common.Resources.LegalAddresses);

    public static ParameterDefinition<string> CompanyBusinessAddress => new(52, () => QuataVik.SME.Common.Resources.BusinessAddresses);

    public static ParameterDefinition<string> ManagerPost => new(54, () => QuataVik.SME.Common.Resources.ManagerPost);

    public static ParameterDefinition<string> ManagerName => new(55, () => QuataVik.SME.Common.Resources.ManagerFIO);

    public static ParameterDefinition<string> ChiefAccountantPost => new(58, () => QuataVik.SME.Common.Resources.AccountantPost);

    public static ParameterDefinition<string> ChiefAccountantName => new(59, () => QuataVik.SME.Common.Resources.ChAccFIO);

    public static ParameterDefinition<string> StateRegister => new(62, () => QuataVik.SME.Common.Resources.OptionsStateRegister);

    public static ParameterDefinition<string> CashierName => new(65, () => QuataVik.SME.Common.Resources.OptionCashierFIO);

    /// <summary>
    /// Document-number entries of this shape pass all four flags explicitly as false, followed by a
    /// zero-padded string default. Holding the number as text keeps its width: "0001" stays four
    /// characters, whereas the int literal 0001 would simply be 1.
    /// </summary>
    public static ParameterDefinition<string> PayOrdNumber =>
        new(66, () => QuataVik.SME.Common.Resources.DocPayOrdShort, false, false, false, false, "0001");

    public static ParameterDefinition<string> CashInNumber =>
        new(67, () => QuataVik.SME.Common.Resources.DocCashInShort, false, false, false, false, "0001");

    public static ParameterDefinition<string> CashOutNumber =>
        new(68, () => QuataVik.SME.Common.Resources.DocCashOutShort, false, false, false, false, "0001");

    /// <summary>
    /// The counters for material invoices, incomes, expenses and moves, numbered 69 to 72 in file
    /// order, repeat the four-character "0001" pattern.
    /// </summary>
    public static ParameterDefinition<string> MTInvoiceNumber =>
        new(69, () => Resources.DocInvoice, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTIncomeNumber =>
        new(70, () => QuataVik.SME.Common.Resources.DocMTIncome, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTExpenseNumber =>
        new(71, () => QuataVik.SME.Common.Resources.DocMTExpense, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTMoveNumber =>
        new(72, () => Resources.DocMTMoveShort, false, false, false, false, "0001");

    /// <summary>
    /// The width of each Next default varies by entity. It is eight characters here, five for
    /// materials, twelve for employees, and four for bank accounts and cash desks. The default
    /// string itself thus records the code length each entity starts with.
    /// </summary>
    public static ParameterDefinition<string> NextPartner => new(85, () => "Resources.NextPartner", false, false, false, false, "00000001");

    public static ParameterDefinition<string> NextMaterial => new(86, () => "Resources.NextMaterial", false, false, false, false, "00001");

    public static ParameterDefinition<string> NextEmployee => new(88, () => "Resources.NextEmployee", false, false, false, false, "000000000001");

    public static ParameterDefinition<string> NextAccountInBank => new(89, () => "Resources.NextAccountInBank", false, false, false, false, "0001");

    public static ParameterDefinition<string> NextCash => new(90, () => "Resources.NextCash", false, false, false, false, "0001");

    /// <summary>
    /// NextBankIn, NextBankOut and NextPartnerCredit follow NextCash (90) directly in the file but
    /// are numbered 121 to 123. This is another place where position says nothing about number.
    /// </summary>
    public static ParameterDefinition<string> NextBankIn => new(121, () => Resources.BankIn, false, false, false, false, "0001");

    public static ParameterDefinition<string> NextBankOut => new(122, () => Resources.BankOut, false, false, false, false, "0001");

    public static ParameterDefinition<string> NextPartnerCredit => new(123, () => Resources.PartnerRemCorrection, false, false, false, false, "0001");

    /// <summary>
    /// Unlike the neighbouring counters, this entry and MTDecomplect pass the default by name. That
    /// leaves the four flags at the constructor's own defaults instead of writing false for each.
    /// Revaluation and MTRetFromCustNumber below are declared the same way.
    /// </summary>
    public static ParameterDefinition<string> MTComplect => new(124, () => Resources.Complection, defaultValue: "0001");

    public static ParameterDefinition<string> MTDecomplect => new(125, () => Resources.Decomplection, defaultValue: "0001");

    public static ParameterDefinition<string> OverheadExpNumber =>
        new(126, () => QuataVik.SME.Common.Resources.DocMTOverheadExpenses, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTReturnToSupNumber =>
        new(127, () => Resources.DocMTReturnToSupplier, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTInventoryNumber =>
        new(128, () => Resources.DocMTInventory, false, false, false, false, "0001");

    public static ParameterDefinition<string> Revaluation => new(129, () => QuataVik.SME.Common.Resources.Revaluation, defaultValue: "0001");

    /// <summary>
    /// These counters start shorter. Part groups, storages, units and standard comments use three
    /// characters, price types use two, and material groups use five.
    /// </summary>
    public static ParameterDefinition<string> NextPartGroup => new(131, () => "Resources.NextPartGroup", false, false, false, false, "001");

    public static ParameterDefinition<string> NextStorage => new(132, () => "Resources.NextStorage", false, false, false, false, "001");

    public static ParameterDefinition<string> NextPriceType => new(133, () => "Resources.NextPriceType", false, false, false, false, "01");

    public static ParameterDefinition<string> NextMTGroup => new(134, () => "Resources.NextMTGroup", false, false, false, false, "00001");

    public static ParameterDefinition<string> MTRetFromCustNumber =>
        new(135, () => Resources.DocMTReturnFromCustomer, defaultValue: "0001");

    public static ParameterDefinition<string> NextProducer => new(136, () => "Resources.NextProducer", false, false, false, false, "0001");

    public static ParameterDefinition<string> NextProperty => new(137, () => "Resources.NextProperty", false, false, false, false, "0001");

    public static ParameterDefinition<string> PhoneNumber => new(138, () => QuataVik.SME.Common.Resources.Phone);

    public static ParameterDefinition<string> NextUnit => new(139, () => "Resources.NextUnit", false, false, false, false, "001");

    public static ParameterDefinition<string> NextStdComm => new(140, () => "Resources.NextStdComm", false, false, false, false, "001");

    /// <summary>
    /// The ten ShowParty entries, numbered 150 through 159 in order, all default to true, so each
    /// is on unless a value turns it off. Each passes its default by name and leaves the flags
    /// unset.
    /// </summary>
    public static ParameterDefinition<bool> ShowPartyUSEABLEDATE => new(150, () => Resources.UseLifeLong, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyCountry =>
        new(151, () => QuataVik.SME.Common.Resources.Country, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyProducer =>
        new(152, () => QuataVik.SME.Common.Resources.Producer, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyProperty1 =>
        new(153, () => Resources.Attribute1, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyProperty2 =>
        new(154, () => Resources.Attribute2, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartySUPPLIER =>
        new(155, () => QuataVik.SME.Common.Resources.Supplier, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyCONTRACT =>
        new(156, () => QuataVik.SME.Common.Resources.Contract, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyDocType =>
        new(157, () => QuataVik.SME.Common.Resources.DocumentType, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyDocNum =>
        new(158, () => QuataVik.SME.Common.Resources.DocNumber, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyIncomeDate =>
        new(159, () => QuataVik.SME.Common.Resources.IncomeDate, defaultValue: true);

    public static ParameterDefinition<string> MTBillNumber =>
        new(161, () => Resources.DocMTBill, false, false, false, false, "0001");

    /// <summary>
    /// The device counter for scales and terminals has the usual counter shape: four false flags
    /// and a four-character default.
    /// </summary>
    public static ParameterDefinition<string> NextElScaleOrTerminal =>
        new(163, () => Resources.Device, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTIncomeImportNumber =>
        new(168, () => Resources.DocMTIncomeImport, false, false, false, false, "0001");

    /// <summary>
    /// The default 0 is an int literal that converts implicitly to decimal, so no m suffix is
    /// needed. A fractional default such as the one for VATIncluded does need the suffix.
    /// </summary>
    public static ParameterDefinition<decimal> Extra => new(169, () => Resources.Extra, defaultValue: 0);

    public static ParameterDefinition<string> MTIncomeRetailNumber =>
        new(170, () => Resources.DocMTIncomeRetail, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTSaleRetailNumber =>
        new(171, () => QuataVik.SME.Common.Resources.DocInvoiceRetail, false, false, false, false, "0001");

    /// <summary>
    /// Numbered 219 yet declared between 171 and 172. Nothing in this class ties an entry's place
    /// in the file to its number.
    /// </summary>
    public static ParameterDefinition<bool> ImportExchangeRates => new(219, () => Resources.ImportExchangeRates, defaultValue: true);

    public static ParameterDefinition<string> MTInventoryRetailNumber =>
        new(172, () => Resources.DocMTInventoryRetail, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTRetailRevaluationNumber =>
        new(173, () => Resources.DocMTRevaluationRetail, false, false, false, false, "0001");

    public static ParameterDefinition<string> MTIncomeRemNumber =>
        new(174, () => Resources.DocMTIncomeRem, false, false, false, false, "0001");

    public static ParameterDefinition<bool> DraftSelected => new(200, () => QuataVik.SME.Common.Resources.OptionGroupReRecord);

    public static ParameterDefinition<string> Email => new(201, () => QuataVik.SME.Common.Resources.Email);

    public static ParameterDefinition<string> PartnersGroupRevaluationNumber =>
        new(202, () => Resources.PartnersGroupRevaluation, false, false, false, false, "0001");

    /// <summary>
    /// The partner balance and bonus correction counters use 341, 343 and 359. They come just
    /// before the 300-series default and bill options, so a search by number range has to cover the
    /// whole class.
    /// </summary>
    public static ParameterDefinition<string> PartnerRemMoveNumber =>
        new(341, () => Resources.PartnerRemMove, false, false, false, false, "0001");

    public static ParameterDefinition<string> PartnerRemGroupCorrectNumber =>
        new(343, () => Resources.PartnerRemGroupCorrection, false, false, false, false, "0001");

    public static ParameterDefinition<string> BonusGroupCorrectNumber =>
        new(359, () => Resources.BonusGroupCorrect, false, false, false, false, "0001");

    /// <summary>
    /// The Default entries up to DefaultMTBillCurr pass true in the first flag slot and no default
    /// value. The counters, by contrast, pass false in that slot and always give a starting string.
    /// </summary>
    public static ParameterDefinition<string> DefaultStorage => new(301, () => QuataVik.SME.Common.Resources.Storage, true);

    public static ParameterDefinition<string> DefaultSupplier => new(302, () => QuataVik.SME.Common.Resources.Supplier, true);

    public static ParameterDefinition<string> DefaultCustomer => new(303, () => QuataVik.SME.Common.Resources.Buyer, true);

    public static ParameterDefinition<string> DefaultBuyingPrice => new(304, () => Resources.BuyingPriceType, true);

    public static ParameterDefinition<string> DefaultSalePrice => new(305, () => Resources.SalePriceType, true);

    /// <summary>
    /// Numbered 367, well away from the 304 and 305 price-type entries it follows. Its PriceType
    /// label also differs from their BuyingPriceType and SalePriceType labels.
    /// </summary>
    public static ParameterDefinition<string> DefaultMTCheckPriceType => new(367, () => Resources.PriceType, true);

    /// <summary>
    /// Bill permissions that pass true and a default of true, like this one, are on until a value
    /// turns them off. Entries in the same block with defaultValue false, such as MTBillSimpleMode
    /// or ShowPoleDisplay, start off.
    /// </summary>
    public static ParameterDefinition<bool> AllowChangeSalePrices =>
        new(307, () => Resources.DocAllowchangePrices, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeMTBillGoodRow =>
        new(310, () => Resources.AllowChangeGoodRow, true, defaultValue: true);

    public static ParameterDefinition<string> DefaultCash => new(308, () => QuataVik.SME.Common.Resources.Cash, true);

    public static ParameterDefinition<string> DefaultMTBillCurr => new(309, () => QuataVik.SME.Common.Resources.Curr, true);

    /// <summary>
    /// Passes true in the first flag slot with no default, so the constructor decides the starting
    /// value. AlwaysCalcDiscountAuto at 10128, by contrast, names false explicitly; the two are
    /// independent entries.
    /// </summary>
    public static ParameterDefinition<bool> CalcDiscountAuto => new(311, () => QuataVik.SME.Common.Resources.AutoCalcDiscount, true);

    public static ParameterDefinition<bool> ShowMTInclInPrList => new(314, () => Resources.ShowMTInclInPriceList, true);

    public static ParameterDefinition<string> DefaultSalesConsultant => new(315, () => Resources.SalesConsultant, true);

    public static ParameterDefinition<bool> ShowGoodsCostInReportsAndDocs =>
        new(333, () => Resources.ShowGoodsCostInReportsAndDocs, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowExceedDebtLimit =>
        new(368, () => Resources.AllowExceedDebtLimit, true, defaultValue: true);

    /// <summary>
    /// PrintECRCheckAndNew (318) and PrintMTCheckAndNew (347) share a label and carry no default.
    /// Both therefore start from the constructor's default for bool, and only their numbers
    /// separate them.
    /// </summary>
    public static ParameterDefinition<bool> PrintECRCheckAndNew => new(318, () => Resources.PrintECRAndProductCheck, true);

    public static ParameterDefinition<bool> ECRCheckPrintCreditAsCash =>
        new(352, () => Resources.PrintCreditAsCash, true, defaultValue: false);

    /// <summary>
    /// Both item entries pass only the first flag and give their string values no default.
    /// </summary>
    public static ParameterDefinition<string> ASECRCheckItemName => new(330, () => QuataVik.SME.Common.Resources.ASECRCheckItemName, true);

    public static ParameterDefinition<string> ASECRCheckItemCode => new(334, () => QuataVik.SME.Common.Resources.ASECRCheckItemCode, true);

    public static ParameterDefinition<bool> PrintMTCheckAndNew => new(347, () => Resources.PrintECRAndProductCheck, true);

    /// <summary>
    /// The label joins two resource texts with + and no separator. The result is the print-template
    /// text immediately followed by the bill document text, so any spacing must come from the
    /// resources themselves.
    /// </summary>
    public static ParameterDefinition<string> MTCheckTemplate => new(348, () => QuataVik.SME.Common.Resources.PrintTemplate + Resources.DocMTBill, true);

    /// <summary>
    /// This entry (321, default true) and MTBillAllowDifferentStorages (345, default false) share
    /// one label. A list showing labels alone would therefore present two identically named options
    /// with opposite defaults.
    /// </summary>
    public static ParameterDefinition<bool> AllowChangeStorageInBill =>
        new(321, () => Resources.MTBillAllowDifferentStorages, true, defaultValue: true);

    /// <summary>
    /// AllowChangeCashInBill and AllowChangeBuyerInBill reuse the plain Cash and Buyer labels that
    /// DefaultCash and DefaultCustomer also use. Only the number tells an allow-change switch apart
    /// from the stored default.
    /// </summary>
    public static ParameterDefinition<bool> AllowChangeCashInBill =>
        new(322, () => QuataVik.SME.Common.Resources.Cash, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeBuyerInBill =>
        new(323, () => QuataVik.SME.Common.Resources.Buyer, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeSaleConsultantInBill =>
        new(324, () => Resources.SalesConsultant, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowDiscountPercentColInBill =>
        new(325, () => QuataVik.SME.Common.Resources.DiscountPercent, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowDiscountedPriceColInBill =>
        new(326, () => QuataVik.SME.Common.Resources.DiscountedPrice, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowDiscountSummColInBill =>
        new(327, () => Resources.DiscountSumm, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowVATColInBill => new(328, () => QuataVik.SME.Common.Resources.OptionsVAT, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowPartyColInBill => new(329, () => QuataVik.SME.Common.Resources.Party, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeDateInBill => new(331, () => QuataVik.SME.Common.Resources.DateWord, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillSimpleMode =>
        new(332, () => Resources.MTBillSimpleMode, true, defaultValue: false);

    public static ParameterDefinition<bool> AllowLogin => new(335, () => "Resources.AllowLogin", defaultValue: true);

    public static ParameterDefinition<bool> ShowMTBillInfoPanel => new(336, () => Resources.ShowInfoPanel, true, defaultValue: false);

    public static ParameterDefinition<bool> ShowPoleDisplay => new(337, () => Resources.PoleDisplay, true, defaultValue: false);

    public static ParameterDefinition<bool> ShowItemPictureOnInfoPanel =>
        new(342, () => Resources.ShowItemPictureOnInfoPanel, true, defaultValue: false);

    public static ParameterDefinition<bool> MTBillGridAutoWidth =>
        new(338, () => Resources.GridColumnAutoWidth, true, defaultValue: false);

    /// <summary>
    /// Both bonus columns default to false, unlike most of the bill column switches around them,
    /// which default to true.
    /// </summary>
    public static ParameterDefinition<bool> ShowAccumulatedBonusColInBill =>
        new(361, () => Resources.AccumulateBonus, true, defaultValue: false);

    public static ParameterDefinition<bool> ShowUsedBonusColInBill =>
        new(362, () => Resources.BonusUse, true, defaultValue: false);

    public static ParameterDefinition<bool> PrintECRCheckOnCheckPrinter =>
        new(339, () => Resources.PrintOnCheckPrinter, true, defaultValue: false);

    public static ParameterDefinition<bool> PrintECRCheckDiscount => new(340, () => Resources.PrintDiscount, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillAllowDifferentStorages =>
        new(345, () => Resources.MTBillAllowDifferentStorages, true, defaultValue: false);

    public static ParameterDefinition<string> ReceivedServiceNumber =>
        new(346, () => QuataVik.SME.Common.Resources.BoughtServices, false, false, false, false, "0001");

    /// <summary>
    /// An int default, so the prefix is held as a number. A leading zero in a stored value would be
    /// lost, unlike in the zero-padded string counters. The EAN-format switch that follows defaults
    /// to false.
    /// </summary>
    public static ParameterDefinition<int> InternalBarcodePrefix => new(349, () => Resources.Prefix, defaultValue: 27);

    public static ParameterDefinition<bool> InternalBarcodeEANFormat =>
        new(351, () => Resources.InternalBarcodeEANFormat, defaultValue: false);

    /// <summary>
    /// UseBonus is off by default. BonusType, BonusAccumulationMethod and BonusAccumulationBase
    /// below hold their choices as single-character strings ("1", "1" and "3") rather than as
    /// numbers, so the stored choice is text.
    /// </summary>
    public static ParameterDefinition<bool> UseBonus => new(353, () => Resources.UseBonus, defaultValue: false);

    public static ParameterDefinition<string> BonusType => new(354, () => Resources.BonusType, defaultValue: "1");

    public static ParameterDefinition<string> BonusAccumulationMethod =>
        new(355, () => Resources.BonusAccumulationMethod, defaultValue: "1");

    public static ParameterDefinition<bool> AccumulateBonusForDiscountedGoods =>
        new(356, () => Resources.AccumulateBonusForDiscountedGoods, defaultValue: false);

    public static ParameterDefinition<string> BonusAccumulationBase =>
        new(357, () => Resources.BonusAccumulationBase, defaultValue: "3");

    /// <summary>
    /// A decimal threshold that defaults to 0 through the implicit int-to-decimal conversion.
    /// </summary>
    public static ParameterDefinition<decimal> BonusAccumulationConditionSumGreater => new(358, () => Resources.BonusAccumulationConditionSumGreater, defaultValue: 0);

    /// <summary>
    /// Unlike DateBegin and DateEnd, the bonus period start and end pass no default. Nothing here
    /// fills in a date when none is stored; the nullable type allows that absence.
    /// </summary>
    public static ParameterDefinition<DateOnly?> BonusAccumulationConditionPeriodStart =>
        new(363, () => Resources.BonusAccumulationConditionPeriod);

    public static ParameterDefinition<DateOnly?> BonusAccumulationConditionPeriodEnd =>
        new(364, () => "Resources.BonusAccumulationConditionPeriodEnd");

    public static ParameterDefinition<bool> AllowChangeDiscountPrice =>
        new(365, () => Resources.AllowChangeDiscountPrice, true, defaultValue: true);

    /// <summary>
    /// The scanner mode uses the same text-coded pattern as the bonus settings, defaulting to "1",
    /// and passes true in the first flag slot.
    /// </summary>
    public static ParameterDefinition<string> ScannerMode => new(366, () => Resources.ScannerReadMode, true, defaultValue: "1");

    /// <summary>
    /// Among the 600-series entries, only MTPurchaseOrderNumber passes the four flags. The int,
    /// string and DateOnly? entries before MappingEInvCode have no default.
    /// </summary>
    public static ParameterDefinition<int> LoginQtyParam => new(600, () => "Resources.LoginQtyParam");

    public static ParameterDefinition<int> CompanyInfoSentToB2B => new(601, () => "Resources.CompanyInfoSentToB2B");

    public static ParameterDefinition<DateOnly?> CompanyInfoSentToB2BDate =>
        new(602, () => "Resources.CompanyInfoSentToB2BDate");

    public static ParameterDefinition<int> B2BActorId => new(603, () => "Resources.B2BActorId");

    public static ParameterDefinition<string> B2BActorName => new(604, () => "Resources.B2BActorName");

    public static ParameterDefinition<string> MappingEInvCode => new(605, () => "Resources.MappingEInvCode", defaultValue: "00001");

    /// <summary>
    /// Latitude and longitude are decimals that default to 0. An unset location therefore reads as
    /// the point where the equator meets the prime meridian rather than as absent.
    /// </summary>
    public static ParameterDefinition<decimal> MapLatitude => new(606, () => QuataVik.SME.Common.Resources.Latitude, defaultValue: 0);

    public static ParameterDefinition<decimal> MapLongitude => new(607, () => QuataVik.SME.Common.Resources.Longitude, defaultValue: 0);

    public static ParameterDefinition<string> MTPurchaseOrderNumber =>
        new(608, () => QuataVik.SME.Common.Resources.DocMTPurchaseOrder, false, false, false, false, "001");

    /// <summary>
    /// From here to the end of the class, numbers rise in file order, unlike the lower ranges. This
    /// counter starts at three characters, "001".
    /// </summary>
    public static ParameterDefinition<string> InvoiceForPayNumber =>
        new(10001, () => QuataVik.SME.Common.Resources.InvoiceForPay, false, false, false, false, "001");

    /// <summary>
    /// A bool that still passes its default positionally after the four false flags, the same shape
    /// the string counters use. Here the fifth value, false, is the default.
    /// </summary>
    public static ParameterDefinition<bool> EnvironmentalFeePayer =>
        new(10002, () => QuataVik.SME.Common.Resources.EnvironmentalFeePayer, false, false, false, false, false);

    public static ParameterDefinition<bool> DenyAccessToOtherOwnerDocs => new(10003, () => Resources.DenyAccessToOtherOwnerDocs, true, defaultValue: false);

    public static ParameterDefinition<bool> DiscountExtensionUse => new(10004, () => Resources.UseDiscountExtension, defaultValue: false);

    public static ParameterDefinition<bool> ShowRowDescrColInBill =>
        new(10005, () => QuataVik.SME.Common.Resources.Description, true, defaultValue: false);

    public static ParameterDefinition<bool> ShowPartnerTaxCode =>
        new(10006, () => QuataVik.SME.Common.Resources.ShowPartnerTaxCode, defaultValue: false);


    public static ParameterDefinition<string> ReconcilationStatementNumber =>
        new(10007, () => QuataVik.SME.Common.Resources.ReconciliationStatement, false, false, false, false, "001");

    /// <summary>
    /// Hot-key entries store key combinations as text: either a single key such as "F2", or
    /// modifiers joined to the key with +, as in "Shift+F9". Entries without a default, such as
    /// MTBillDiscountHotKey, leave the value to what the constructor supplies.
    /// </summary>
    public static ParameterDefinition<string> MTBillInputValueHotKey =>
        new(10008, () => Resources.InputBoxCaption, true, defaultValue: "F2");

    public static ParameterDefinition<string> MTBillSummaCashHotKey =>
        new(10009, () => Resources.CashPaymentForPrint, true, defaultValue: "F6");

    public static ParameterDefinition<string> MTBillWeightHotKey =>
         new(10010, () => Resources.Weight, true, defaultValue: "Shift+F9");

    public static ParameterDefinition<string> MTBillSalePriceHotKey =>
        new(10011, () => Resources.SalePriceShort, true, defaultValue: "Shift+F8");

    public static ParameterDefinition<string> MTBillDiscountHotKey =>
         new(10012, () => Resources.GiveDiscount, true);

    public static ParameterDefinition<string> MTBillComplectHotKey =>
        new(10013, () => QuataVik.SME.Common.Resources.Complect, true);

    public static ParameterDefinition<string> MTBillBarCodeEnterHotKey =>
        new(10014, () => Resources.cmdBarCodeEnter, true, defaultValue: "F7");

    public static ParameterDefinition<string> MTBillCodeEnterHotKey =>
        new(10015, () => Resources.cmdCodeEnter, true, defaultValue: "F8");

    public static ParameterDefinition<string> MTBillMTListLikeNameHotKey =>
        new(10016, () => Resources.cmdNameEnter, true, defaultValue: "F9");

    public static ParameterDefinition<string> MTBillQtyEnterHotKey =>
        new(10017, () => Resources.cmdQtyEnter, true, defaultValue: "Ctrl+F9");

    public static ParameterDefinition<string> MTBillPrintBillHotKey =>
        new(10018, () => QuataVik.SME.Common.Resources.Print, true, defaultValue: "F11");

    public static ParameterDefinition<string> MTBillPrintECRCheckHotKey =>
        new(10019, () => QuataVik.SME.Common.Resources.ECRC, true, defaultValue: "F3");

    public static ParameterDefinition<string> MTBillPlCardPaymentHotKey =>
        new(10020, () => Resources.PlasticCartPayment, true, defaultValue: "F4");

    public static ParameterDefinition<string> MTBillCreditHotKey =>
        new(10021, () => Resources.CreditSaleShort, true, defaultValue: "Ctrl+F11");

    /// <summary>
    /// Several hot keys share their label with a matching ShowButton switch below, for example
    /// Prices with MTBillPricesShowButton and CreditSaleShort with MTBillCreditShowButton. A key
    /// and its button are linked only by name and label, not by number.
    /// </summary>
    public static ParameterDefinition<string> MTBillPricesHotKey =>
        new(10022, () => QuataVik.SME.Common.Resources.Prices, true);

    public static ParameterDefinition<string> MTBillUseBonusHotKey =>
        new(10023, () => Resources.BonusUseShort, true);

    public static ParameterDefinition<string> MTBillCalcBonusHotKey =>
        new(10024, () => Resources.CalcBonusesShort, true);

    public static ParameterDefinition<string> MTBillUsePrePaymentHotKey =>
        new(10025, () => Resources.UsePrePaymentShort, true);

    public static ParameterDefinition<string> MTBillSetFocusOnGridHotKey =>
        new(10026, () => Resources.SetFocusOnGrid, true, defaultValue: "Ctrl+1");

    public static ParameterDefinition<string> MTBillFilteredSearchHotKey =>
        new(10027, () => Resources.GroupAddition, true);

    public static ParameterDefinition<string> MTBillFavoritesHotKey =>
        new(10028, () => QuataVik.SME.Common.Resources.RibbonPageFavorites, true);

    public static ParameterDefinition<string> MTRevaluationNumber =>
        new(10029, () => Resources.MaterialRevaluation, false, false, false, false);

    /// <summary>
    /// Kept as a five-character string so that leading zeros survive, in contrast to the int
    /// InternalBarcodePrefix above.
    /// </summary>
    public static ParameterDefinition<string> InternalBarcodeNext =>
        new(10030, () => Resources.InternalBarcodeNext, defaultValue: "00001");

    public static ParameterDefinition<bool> ActualnessDateChangeMode => new(10031, () => QuataVik.SME.Common.Resources.Unknown);

    public static ParameterDefinition<bool> UseCurrentDateInDocs =>
        new(10032, () => Resources.UseCurrentDate, true, defaultValue: false);

    public static ParameterDefinition<bool> AllowChangeDiscountInBill =>
        new(10033, () => Resources.DiscountPercentSymbol, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeDocNumberInBill =>
        new(10034, () => QuataVik.SME.Common.Resources.DocNumber, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowASInfoInMTBill =>
        new(10035, () => QuataVik.SME.Common.Resources.ShowASInfo, true, defaultValue: true);

    /// <summary>
    /// Printing bonus as cash defaults to false here, as does printing credit as cash at 352 and
    /// credit as partial at 10083. All three start off until a value turns them on.
    /// </summary>
    public static ParameterDefinition<bool> ECRCheckPrintBonusAsCash =>
        new(10036, () => Resources.PrintBonusAsCash, true, defaultValue: false);

    public static ParameterDefinition<bool> AllowDiscountInPurchase =>
        new(10038, () => Resources.AllowDiscountInPurchase, defaultValue: false);

    public static ParameterDefinition<bool> AllowUse100PercentSale =>
        new(10039, () => Resources.AllowUse100PercentSale, true, defaultValue: false);

    /// <summary>
    /// The ShowButton switches from 10040 to 10048 all pass true and default to true, so each is on
    /// unless a value turns it off. Each pairs by label with a hot-key entry in the 10013 to 10028
    /// range.
    /// </summary>
    public static ParameterDefinition<bool> MTBillUsePrePaymentShowButton =>
        new(10040, () => Resources.UsePrePaymentShort, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillCreditShowButton =>
        new(10041, () => Resources.CreditSaleShort, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillPricesShowButton =>
        new(10042, () => QuataVik.SME.Common.Resources.Prices, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillPlCardPaymentShowButton =>
        new(10043, () => Resources.PlasticCartPayment, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillPrintECRCheckShowButton =>
        new(10044, () => QuataVik.SME.Common.Resources.ECRC, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillPrintBillShowButton =>
        new(10045, () => QuataVik.SME.Common.Resources.Print, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillComplectShowButton =>
         new(10046, () => QuataVik.SME.Common.Resources.Complect, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillFilteredSearchShowButton =>
        new(10047, () => Resources.GroupAddition, true, defaultValue: true);

    public static ParameterDefinition<bool> MTBillFavoritesShowButton =>
        new(10048, () => QuataVik.SME.Common.Resources.RibbonPageFavorites, true, defaultValue: true);

    public static ParameterDefinition<bool> DBParticipateInETL =>
        new(10049, () => QuataVik.SME.Common.Resources.DBParticipateInETL, defaultValue: false);

    public static ParameterDefinition<bool> ForETLExportDefaultValue =>
        new(10050, () => QuataVik.SME.Common.Resources.ETLExportDefaultValue, true);

    public static ParameterDefinition<bool> AllowChangeETLStateInBill =>
        new(10051, () => QuataVik.SME.Common.Resources.ETLState, true);

    public static ParameterDefinition<bool> BonusExtensionUse =>
        new(10052, () => Resources.UseBonusExtension, defaultValue: false);

    public static ParameterDefinition<bool> AllowChangePriceType =>
        new(10053, () => Resources.AllowChangePriceType, true, defaultValue: true);

    public static ParameterDefinition<string> MTBillErasePaymentsHotKey =>
        new(10054, () => Resources.ErasePayments, true);

    public static ParameterDefinition<bool> ShowUnitCodeColInBill =>
        new(10055, () => QuataVik.SME.Common.Resources.Unit, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowStorageAvailabilityOnInfoPanel =>
        new(10056, () => Resources.ShowStorageAvailabilityOnInfoPanel, true);

    public static ParameterDefinition<bool> ShowWholeAvailabilityOnInfoPanel =>
        new(10057, () => Resources.ShowWholeAvailabilityOnInfoPanel, true, defaultValue: false);

    public static ParameterDefinition<bool> MTBillRecordAllEntries =>
        new(10058, () => Resources.MTBillRecordAllEntries, true);

    /// <summary>
    /// The rounding degree is held as a string with no default. The companion MTBillSummRoundUp
    /// switch has none either, so both depend entirely on a stored value or the constructor's own
    /// defaults.
    /// </summary>
    public static ParameterDefinition<string> MTBillRoundDegree =>
        new(10059, () => Resources.DocRoundDegree, true);

    public static ParameterDefinition<bool> MTBillSummRoundUp =>
        new(10060, () => Resources.AlwaysRoundUp, true);

    /// <summary>
    /// The four source connection entries take the generic Server, Database, User and Password
    /// labels and carry no defaults or flags.
    /// </summary>
    public static ParameterDefinition<string> SourceServerName => new(10061, () => QuataVik.SME.Common.Resources.Server);

    public static ParameterDefinition<string> SourceDataBaseName => new(10062, () => QuataVik.SME.Common.Resources.Database);

    public static ParameterDefinition<string> SourceUserName => new(10063, () => QuataVik.SME.Common.Resources.User);
    public static ParameterDefinition<string> SourceUserPassword => new(10064, () => QuataVik.SME.Common.Resources.Password);

    /// <summary>
    /// The POS permission switches from 10065 to 10070 pass true in the first flag slot and no
    /// default, so each takes the constructor's starting value.
    /// </summary>
    public static ParameterDefinition<bool> AllowPOSRecordReturnFromCustomer =>
        new(10065, () => Resources.AllowMakeReturnDocument, true);

    public static ParameterDefinition<bool> AllowPOSChangePrice =>
        new(10066, () => Resources.AllowEditGoodsPrice, true);

    public static ParameterDefinition<bool> AllowPOSDeleteRow =>
        new(10067, () => Resources.AllowDeleteRow, true);

    public static ParameterDefinition<bool> AllowPOSDecreaseQuantity =>
        new(10068, () => Resources.AllowDecreaseQuantity, true);

    public static ParameterDefinition<bool> AllowPOSInputFromKeyboard =>
        new(10069, () => Resources.AllowInputFromKeyboard, true);

    public static ParameterDefinition<bool> AllowPOSRemoveCard =>
        new(10070, () => Resources.AllowRemoveCard, true);

    public static ParameterDefinition<bool> NoCalcBonusesWhenRePay =>
        new(10071, () => Resources.NoCalcBonusesWhenRePay, defaultValue: true);

    public static ParameterDefinition<bool> NotAllowCloseCashierShiftWhenHavePostponedDocs =>
        new(10072, () => Resources.AllowCloseCashierShiftWhenNotHavePosponedSales, true);

    public static ParameterDefinition<string> POSPartnerCardHotKey =>
        new(10073, () => "string.Format({0} {1}, Resources.Buyers, Resources.Card)", true);

    public static ParameterDefinition<string> POSReturnHotKey =>
        new(10074, () => Resources.ReturnWord, true);

    public static ParameterDefinition<string> POSContinueHotKey =>
        new(10075, () => Resources.Continue, true);

    public static ParameterDefinition<string> MTBillAddToBonusHotKey =>
        new(10076, () => Resources.AddToBonusShort, true);

    public static ParameterDefinition<string> ECRDiscountType =>
        new(10077, () => Resources.DiscountType, true);

    public static ParameterDefinition<bool> ConnectTob2bquatavikDiscountServer =>
        new(10078, () => Resources.ConnectTob2bquatavikDiscountServer, defaultValue: false);

    public static ParameterDefinition<bool> AddMaterialToPartnersMT =>
        new(10079, () => Resources.AddMaterialToPartnersMT, true, defaultValue: false);

    public static ParameterDefinition<string> MTMoveOrderNumber =>
        new(10080, () => Resources.MTMoveOrder, false, false, false, false, "001");

    public static ParameterDefinition<bool> ShowDescriptionOnInfoPanel =>
        new(10081, () => Resources.ShowDescriptionOnInfoPanel, true, defaultValue: true);

    public static ParameterDefinition<DateOnly?> PartnerDataReceivedDateFromb2b =>
        new(10082, () => QuataVik.SME.Common.Resources.PartnerStatisticUpdatedFromb2b);

    public static ParameterDefinition<bool> ECRCheckPrintCreditAsPartial =>
        new(10083, () => Resources.PrintCreditAsCompensation, true, defaultValue: false);

    public static ParameterDefinition<string> NextSubstituteItemGroup =>
        new(10084, () => QuataVik.SME.Common.Resources.Unknown, false, false, false, false, "00001");

    public static ParameterDefinition<bool> EnableSubstituteItems =>
        new(10085, () => Resources.SubstituteItems, defaultValue: false);

    public static ParameterDefinition<string> MTBillSubstituteItemsHotKey =>
        new(10086, () => Resources.SubstituteItems, true);

    public static ParameterDefinition<bool> MTBillSubstituteItemsShowButton =>
        new(10087, () => Resources.SubstituteItems, true, defaultValue: true);

    /// <summary>
    /// Each payment-provider group consists of an Activate switch, a PrintTemplate string, and
    /// merchant and token strings. The groups reuse the generic TemplateEnabled, PrintTemplate,
    /// User and Password or Token labels, so labels alone cannot tell the providers apart; their
    /// numbers can. Every template default in these groups is the same text, "105".
    /// </summary>
    public static ParameterDefinition<string> PayXMerchant => new(10088, () => QuataVik.SME.Common.Resources.User);
    public static ParameterDefinition<string> PayXToken => new(10089, () => QuataVik.SME.Common.Resources.Password);

    public static ParameterDefinition<bool> ActivatePayX => new(10090, () => QuataVik.SME.Common.Resources.TemplateEnabled);

    public static ParameterDefinition<string> PayXPrintTemplate =>
        new(10091, () => QuataVik.SME.Common.Resources.PrintTemplate, defaultValue: "105");

    public static ParameterDefinition<bool> ActivateIdram => new(10092, () => QuataVik.SME.Common.Resources.TemplateEnabled);

    public static ParameterDefinition<string> IdramPrintTemplate =>
        new(10093, () => QuataVik.SME.Common.Resources.PrintTemplate, defaultValue: "105");

    public static ParameterDefinition<string> IdramMerchant => new(10094, () => QuataVik.SME.Common.Resources.User);

    public static ParameterDefinition<string> IdramToken => new(10095, () => QuataVik.SME.Common.Resources.Password);

    public static ParameterDefinition<bool> ActivateInecoPay => new(10096, () => QuataVik.SME.Common.Resources.TemplateEnabled);

    public static ParameterDefinition<string> InecoPayPrintTemplate =>
        new(10097, () => QuataVik.SME.Common.Resources.PrintTemplate, defaultValue: "105");

    public static ParameterDefinition<string> ECRCheckPrintBonusType =>
        new(10098, () => Resources.PrintBonusAs, true);

    public static ParameterDefinition<string> InecoPayToken => new(10099, () => QuataVik.SME.Common.Resources.Token);

    public static ParameterDefinition<bool> ActivateEasyPay => new(10100, () => QuataVik.SME.Common.Resources.TemplateEnabled);

    public static ParameterDefinition<string> EasyPayPrintTemplate =>
        new(10101, () => QuataVik.SME.Common.Resources.PrintTemplate, defaultValue: "105");

    public static ParameterDefinition<string> EasyPayMerchant => new(10102, () => QuataVik.SME.Common.Resources.User);

    public static ParameterDefinition<string> EasyPayToken => new(10103, () => QuataVik.SME.Common.Resources.Password);

    public static ParameterDefinition<string> MTBillQRHotKey =>
        new(10104, () => QuataVik.SME.Common.Resources.QRCode, true);

    public static ParameterDefinition<bool> MTBillQRShowButton =>
        new(10105, () => QuataVik.SME.Common.Resources.QRCode, true, defaultValue: true);

    public static ParameterDefinition<bool> MaterialCheckRepetition =>
        new(10106, () => Resources.MaterialCheckRepetition, defaultValue: false);

    public static ParameterDefinition<string> DefaultMTCheckDiscountPriceType =>
        new(10107, () => Resources.DiscountPriceType, true);

    public static ParameterDefinition<bool> AllowChangeDiscountPriceType =>
        new(10108, () => Resources.AllowChangeDiscountPriceType, true, defaultValue: true);

    /// <summary>
    /// This provider group, numbered 10113 to 10117, has one more switch than the others: a
    /// seller-scans flag with no default.
    /// </summary>
    public static ParameterDefinition<string> TelcellMerchant =>
        new(10113, () => QuataVik.SME.Common.Resources.User);

    public static ParameterDefinition<string> TelcellToken =>
        new(10114, () => QuataVik.SME.Common.Resources.Password);

    public static ParameterDefinition<bool> ActivateTelcell =>
        new(10115, () => QuataVik.SME.Common.Resources.TemplateEnabled);

    public static ParameterDefinition<string> TelcellPrintTemplate =>
        new(10116, () => QuataVik.SME.Common.Resources.PrintTemplate, defaultValue: "105");

    public static ParameterDefinition<bool> TelcellSellerScans =>
        new(10117, () => QuataVik.SME.Common.Resources.SellerScans);

    /// <summary>
    /// A decimal maximum that defaults to 100, written as an int literal and converted implicitly.
    /// </summary>
    public static ParameterDefinition<decimal> BonusUseMaxPercent =>
        new(10118, () => Resources.BonusUseMaxPercent, defaultValue: 100);

    public static ParameterDefinition<bool> AllowPurchaseWith0PriceOr100Percent =>
        new(10119, () => Resources.AllowPurchaseWith0PriceOr100Percent, true, defaultValue: false);

    public static ParameterDefinition<bool> ExportQuatavikIdentifier =>
        new(10120, () => Resources.ExportQuatavikIdentifier, defaultValue: false);
    public static ParameterDefinition<string> NextFavGroup =>
        new(10121, () => QuataVik.SME.Common.Resources.Unknown, false, false, false, false, "00001");

    public static ParameterDefinition<bool> AllowPOSCashInOut => new(10122, () => Resources.AllowCashInOut, true, defaultValue: false);

    public static ParameterDefinition<string> DefaultTransitCash => new(10123, () => Resources.TransitCashDesk, true);

    public static ParameterDefinition<string> MTBillReturnNumber =>
        new(10124, () => Resources.DocMTBillReturn, false, false, false, false, "001");

    public static ParameterDefinition<string> RetCheckTemplate => new(10125, () => QuataVik.SME.Common.Resources.PrintTemplate, true);

    public static ParameterDefinition<string> PartnerEmployeeCardCodePrefixes =>
        new(10126, () => Resources.PartnerEmployeeCardCodePrefix);

    public static ParameterDefinition<bool> UsePartnerEmployeeSearchNewMode =>
        new(10127, () => Resources.UsePartnerEmployeeCardcodePrefix, defaultValue: false);

    public static ParameterDefinition<bool> AlwaysCalcDiscountAuto => new(10128, () => Resources.AlwaysCalcDiscountAuto, true, defaultValue: false);

    /// <summary>
    /// The discount counter takes the generic Code label and a three-character "001" default.
    /// </summary>
    public static ParameterDefinition<string> NextDiscount => new(10129, () => QuataVik.SME.Common.Resources.Code, false, false, false, false, "001");

    public static ParameterDefinition<bool> AllowChangeECRCheckNum => new(10130, () => QuataVik.SME.Common.Resources.AllowChangeECRCheckNum, true);

    /// <summary>
    /// An int that defaults to 1, while UsePartnerCardLenght below defaults to false. The two are
    /// separate entries, so the length value is kept whatever the switch holds.
    /// </summary>
    public static ParameterDefinition<int> PartnerCardLenght => new(10131, () => Resources.PartnerCardCodeLenght, defaultValue: 1);

    public static ParameterDefinition<bool> MTBillReturnBillShowButton =>
        new(10132, () => Resources.ReturnWord, true, defaultValue: true);

    public static ParameterDefinition<bool> UsePartnerCardLenght =>
        new(10133, () => Resources.UsePartnerCardCodeLenght, defaultValue: false);

    public static ParameterDefinition<bool> AllowGroupDelete =>
        new(10134, () => Resources.AllowGroupDelete, true, defaultValue: false);

    public static ParameterDefinition<string> DiscountsMergeMethod => new(10135, () => Resources.DiscountsMergeMethod,
        defaultValue: "1");

    public static ParameterDefinition<bool> AllowPOSPrePaymentECRCheck => new(10136, () => Resources.AllowPOSPrePaymentECRCheck, true);

    public static ParameterDefinition<bool> AllowPOSChooseBuyer => new(10137, () => Resources.AllowPOSChooseBuyer, true, defaultValue: false);

    public static ParameterDefinition<string> DefaultDiscountPrice =>
        new(10138, () => Resources.DiscountPriceType, true);

    public static ParameterDefinition<bool> SyncContractsWithb2bquatavikDiscountServer =>
        new(10139, () => Resources.SyncContractsWithb2bquatavikDiscountServer);

    /// <summary>
    /// The ShowXInMTBill and AllowChangeXInMTBill entries from here to 10155 come in pairs that
    /// share labels (Comment, DocOwner, PrintExpenseJustifyingCheck, CashierShiftNum). Most default
    /// to true, but AllowChangeCashierShiftNumInMTBill has no default and ShowECRCheckNumInMTBill
    /// defaults to false.
    /// </summary>
    public static ParameterDefinition<bool> ShowDateInMTBill =>
        new(10140, () => QuataVik.SME.Common.Resources.DateWord, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowDocNumInMTBill =>
        new(10141, () => QuataVik.SME.Common.Resources.DocNumber, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowDiscountInMTBill =>
        new(10142, () => Resources.DiscountPercentSymbol, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowStorageInMTBill =>
        new(10143, () => QuataVik.SME.Common.Resources.Storage, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowCashInMTBill =>
        new(10144, () => QuataVik.SME.Common.Resources.Cash, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowCashierShiftNumInMTBill =>
        new(10145, () => Resources.CashierShiftNum, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeCashierShiftNumInMTBill =>
        new(10146, () => Resources.CashierShiftNum, true);

    public static ParameterDefinition<bool> ShowPrintExpJustifyingCheckInMTBill =>
        new(10147, () => QuataVik.SME.Common.Resources.PrintExpenseJustifyingCheck, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangePrintExpJustifyingCheckInMTBill =>
        new(10148, () => QuataVik.SME.Common.Resources.PrintExpenseJustifyingCheck, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowSalesConsultantInMTBill =>
        new(10149, () => Resources.SalesConsultant, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowCommentInMTBill =>
        new(10150, () => QuataVik.SME.Common.Resources.Comment, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeCommentInMTBill =>
        new(10151, () => QuataVik.SME.Common.Resources.Comment, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowETLStateInMTBill =>
        new(10152, () => QuataVik.SME.Common.Resources.ETLState, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowOwnerInMTBill =>
        new(10153, () => QuataVik.SME.Common.Resources.DocOwner, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowChangeOwnerInMTBill =>
        new(10154, () => QuataVik.SME.Common.Resources.DocOwner, true, defaultValue: true);

    public static ParameterDefinition<bool> ShowECRCheckNumInMTBill =>
        new(10155, () => QuataVik.SME.Common.Resources.Unknown, true, defaultValue: false);

    /// <summary>
    /// The export block holds a switch with no default, an int interval that defaults to 5, string
    /// selections and a last-sync date with no default. RegularPriceType and DiscountedPriceType
    /// reuse the SalePriceType and DiscountPriceType labels of DefaultSalePrice and
    /// DefaultDiscountPrice under different numbers.
    /// </summary>
    public static ParameterDefinition<bool> OnlineShopEnableExport => new(10156, () => Resources.EnableExport);
    public static ParameterDefinition<int> ExportInterval => new(10157, () => Resources.ExportInterval, defaultValue: 5);

    public static ParameterDefinition<string> RemainsStorage => new(10158, () => Resources.RemainsStorages);

    public static ParameterDefinition<string> Segment => new(10159, () => Resources.Segment);

    public static ParameterDefinition<string> RegularPriceType => new(10160, () => Resources.SalePriceType);

    public static ParameterDefinition<string> DiscountedPriceType => new(10161, () => Resources.DiscountPriceType);

    public static ParameterDefinition<DateOnly?> GoodRemsLastSyncDate => new(10162, () => QuataVik.SME.Common.Resources.Unknown);

    public static ParameterDefinition<bool> AllowToRegisterNewBuyer =>
        new(10163, () => Resources.AllowToRegisterNewBuyer, true);

    public static ParameterDefinition<bool> PrintECRAndProductCheck => new(10164, () => Resources.PrintECRAndProductCheck, true);

    public static ParameterDefinition<bool> AllowToAddNewBuyerWithNotRegisteredBuyerCard =>
        new(10165, () => Resources.AllowToAddNewBuyerWithNotRegisteredBuyerCard, true);

    public static ParameterDefinition<bool> ShowCashDeskAmount =>
        new(10166, () => Resources.ShowCashDeskAmount, true);

    /// <summary>
    /// An int that defaults to 15. As with the other int intervals in this class, the definition
    /// does not state the unit.
    /// </summary>
    public static ParameterDefinition<int> CacheAutoupdatePeriod =>
        new(10167, () => QuataVik.SME.Common.Resources.Unknown, defaultValue: 15);

    public static ParameterDefinition<string> ActualQuantitiesCheckHotKey =>
        new(10168, () => Resources.ActualQuantitiesCheck, true);

    /// <summary>
    /// Shares its label with the hot key above. Unlike the other ShowButton entries, it passes no
    /// default.
    /// </summary>
    public static ParameterDefinition<bool> ActualQuantitiesCheckShowButton =>
        new(10169, () => Resources.ActualQuantitiesCheck, true);

    public static ParameterDefinition<bool> ShowLastPurchasePrices =>
        new(10170, () => Resources.ShowLastPurchasePrices, true, defaultValue: true);

    public static ParameterDefinition<bool> RetailAccounting => new(10171, () => Resources.RetailAccounting);

    public static ParameterDefinition<bool> AllowPrintMTCheck => new(10172, () => Resources.AllowPrintMTCheck, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowPOSShowAvailability => new(10173, () => Resources.AllowShowAvailability, true, defaultValue: true);

    /// <summary>
    /// UseMarking has no default, while the marking-window and marking-and-barcode switches that
    /// follow pass the first flag and default to true.
    /// </summary>
    public static ParameterDefinition<bool> UseMarking => new(10174, () => QuataVik.SME.Common.Resources.UseMarking);

    /// <summary>
    /// The decimal default needs the m suffix: 16.67 alone is a double literal, which has no
    /// implicit conversion to decimal, so the call would not compile without it. VATTypeRetail
    /// below stores its choice as the text "2".
    /// </summary>
    public static ParameterDefinition<decimal> VATIncluded => new(10175, () => QuataVik.SME.Common.Resources.CostWithInVAT, defaultValue: 16.67m);

    public static ParameterDefinition<string> VATTypeRetail => new(10176, () => QuataVik.SME.Common.Resources.VATTypeRetail, defaultValue: "2");

    public static ParameterDefinition<bool> ShowOnlyUserAWP => new(10177, () => Resources.ShowOnlyUserAWP, true);

    public static ParameterDefinition<bool> ShowQuickStartCentre => new(10178, () => QuataVik.SME.Common.Resources.ShowQuickStartCenter, defaultValue: true);

    public static ParameterDefinition<bool> CheckActualnessDateForReports => new(10179, () => QuataVik.SME.Common.Resources.CheckActualnessDateForReports, defaultValue: true);

    public static ParameterDefinition<bool> OpenMarkingWindowImmediatly =>
        new(10180, () => QuataVik.SME.Common.Resources.OpenMarkingWindow, true, defaultValue: true);

    public static ParameterDefinition<bool> CheckMarkingAndBarCode => new(10181, () => Resources.CheckMarkingAndBarCode, true, defaultValue: true);

    /// <summary>
    /// These counters cover segments, property lists, discount groups and countries. They use four
    /// characters, except countries, which use three.
    /// </summary>
    public static ParameterDefinition<string> NextSegment => new(10182, () => Resources.Segment, false, false, false, false, "0001");

    public static ParameterDefinition<string> NextPropertyList => new(10183, () => Resources.PropertiesListsValues, false, false, false, false, "0001");

    public static ParameterDefinition<string> NextDiscountGroup => new(10184, () => Resources.DiscountGroup, false, false, false, false, "0001");

    public static ParameterDefinition<string> NextCountry =>
        new(10185, () => QuataVik.SME.Common.Resources.Country, false, false, false, false, "001");

    public static ParameterDefinition<bool> PriceRecalcFromSumm => new(10186, () => Resources.RecalcQty, true);

    public static ParameterDefinition<bool> InFavoritesFirtsGroups => new(10187, () => Resources.InFavoritesFirtsGroups, true);

    public static ParameterDefinition<bool> ShowBarCodeInAvailList => new(10188, () => Resources.ShowBarCodeInGoodsSelectList, true);

    public static ParameterDefinition<bool> AllowCardViewSizeChange => new(10189, () => Resources.AllowChangeCardViewSize, true);

    public static ParameterDefinition<string> UnitCodeSwitchHotKey => new(10190, () => Resources.ChangeUnit, true);

    public static ParameterDefinition<bool> AllowPOSFullDeleteRow => new(10191, () => Resources.AllowDeleteFullRow, true);

    public static ParameterDefinition<bool> GoodAddSimpleMode => new(10192, () => Resources.GoodAddSimpleMode, true);

    /// <summary>
    /// An int interval that defaults to 5, the same as ExportInterval, though the two are separate
    /// entries with separate numbers.
    /// </summary>
    public static ParameterDefinition<int> DiscountServerSyncInterval => new(10193, () => Resources.SyncInterval, defaultValue: 5);

    public static ParameterDefinition<string> DealType => new(10194, () => QuataVik.SME.Common.Resources.DealType);

    /// <summary>
    /// The flags here are true, false, true, true, followed by a false default. Together with the
    /// entries at 10198 to 10200 and 10204, these are the only entries in the class that pass true
    /// in the third and fourth flag slots.
    /// </summary>
    public static ParameterDefinition<bool> SaveAndPrintECR => new(10195, () => Resources.SaveAndAutoPrintECR, true, false, true, true, false);

    /// <summary>
    /// The label calls string.Format with Environment.NewLine as argument {0}, so wherever the
    /// resource text contains {0} the label breaks onto a new line. A text "A{0}B" becomes A, a
    /// line break, then B. Because this runs inside the delegate, the format is applied each time
    /// the label is requested.
    /// </summary>
    public static ParameterDefinition<string> CPACheckMode => new(10196, () => string.Format(QuataVik.SME.Common.Resources.EInvoicingClassifierCheckLevel, Environment.NewLine), defaultValue: "2");

    /// <summary>
    /// An int that defaults to 30. Nothing in this definition puts bounds on a stored value.
    /// </summary>
    public static ParameterDefinition<int> OfflineDocumentsKeepDaysCount =>
        new(10197, () => QuataVik.SME.Common.Resources.OfflineDocumentsKeepDaysCount, defaultValue: 30);

    public static ParameterDefinition<string> EMarkReceiptDevice => new(10198, () => Resources.EMarkReceiptDevice, true, false, true, true);

    /// <summary>
    /// Two counters share the EMarkReceiptDoc label but differ in number and width: four characters
    /// here and three for NextEMarkReceipt below.
    /// </summary>
    public static ParameterDefinition<string> NextEMarkReceiptDoc => new(10199, () => Resources.EMarkReceiptDoc, false, false, true, true, "0001");

    public static ParameterDefinition<string> NextEMarkReceipt => new(10200, () => Resources.EMarkReceiptDoc, false, false, true, true, "001");

    public static ParameterDefinition<string> EMarkReceiptHotKey => new(10201, () => Resources.EMarkReceiptButton, true);

    public static ParameterDefinition<bool> EMarkReceiptShowButton =>
        new(10202, () => Resources.EMarkReceiptButton, true, defaultValue: true);

    public static ParameterDefinition<bool> AllowSaleWithQRCodes =>
        new(10203, () => Resources.AllowSaleWithQRCodes, true, defaultValue: true);

    /// <summary>
    /// Unlike the date defaults near the top, this default is a fixed constant from
    /// Constants.Common rather than today's date, so repeated reads give the same value. It follows
    /// the same false, false, true, true flag pattern as the entries just above.
    /// </summary>
    public static ParameterDefinition<DateOnly?> EMarkReceiptLastSyncDate => new(10204, () => Resources.CheckStatus,
        false, false, true, true, QuataVik.SME.Common.Constants.Common.MinDateForCPACodes);

    public static ParameterDefinition<bool> POSContinueShowButton => new(10205, () => Resources.Continue, true, defaultValue: true);

    /// <summary>
    /// The only hot-key default with two modifiers, "Ctrl+Shift+D". The paired
    /// POSDeferSaleShowButton shares the Defer label and defaults to true.
    /// </summary>
    public static ParameterDefinition<string> POSDeferSaleHotKey => new(10206, () => Resources.Defer, true, defaultValue: "Ctrl+Shift+D");

    public static ParameterDefinition<bool> POSDeferSaleShowButton => new(10207, () => Resources.Defer, true, defaultValue: true);

    public static ParameterDefinition<bool> POSPartnerCardShowButton =>
        new(10208, () => "string.Format({0} {1}, Resources.Buyers, Resources.Card)", true, defaultValue: true);

    /// <summary>
    /// The closing entries pass only a number and a label, with two exceptions.
    /// PrintPrepaymentCheckSeparately adds the first flag and a true default, and the counter at
    /// 10212 carries "0001".
    /// </summary>
    public static ParameterDefinition<bool> IncludeVATInCost => new(10209, () => Resources.IncludeVATInCost);

    public static ParameterDefinition<bool> PrintPrepaymentCheckSeparately => new(10210, () => Resources.PrintPrepaymentCheckSeparately, true, defaultValue: true);

    public static ParameterDefinition<bool> MTMoveWithConfirmation => new(10211, () => Resources.MTMoveWithEntryConfirmation);

    public static ParameterDefinition<string> NextMTMoveWithConfirmationDoc =>
        new(10212, () => Resources.MTMoveWithConfirmation, false, false, false, false, "0001");

}
