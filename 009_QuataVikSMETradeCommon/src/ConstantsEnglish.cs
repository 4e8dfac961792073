/*
 * Defines one static class in which every member is a public const string holding English display
 * text: captions, column headers, option labels, confirmation questions and error messages about
 * sales, purchases, storage, cash desks, bank accounts, partners, bonuses, discounts, archivation
 * and connected devices. Nothing is computed and no member refers to another, so no call order is
 * needed and nothing is shared at run time. A caller reads a constant by name. Texts with {0}, {1}
 * and similar markers are .NET composite format strings, so arguments go in the order of the
 * marker indices, which is often not the order the markers appear in the sentence. Because the
 * members are const, the compiler copies each value into every assembly that references it, so an
 * edited text reaches another assembly only after that assembly is rebuilt.
 */
namespace QuataVik.SME.Trade.Common
{
	/// <summary>
	/// Локализованные константы для английского языка
	/// </summary>
	public static class ConstantsEnglish
	{
        /// <summary>
        /// Entries from here through XlEmptyServerName are ordered mostly alphabetically by member
        /// name, with a few out of place; the entries after that follow no order. Searching for a
        /// name is therefore more reliable than scanning. Every value is fixed at compile time and
        /// cannot be assigned at run time, and the static class cannot be instantiated, so each use
        /// is written as ConstantsEnglish.Name.
        /// </summary>
        public const string ABCAnalysisByGoods = "ABC analysis of sales by products";
        public const string ABCAnalysisByPartners = "ABC analysis of sales by partners";
        /// <summary>
        /// {0} comes first and is the only marker, so exactly one argument is consumed: formatting
        /// with "A" gives "A Category". Formatting with no arguments makes string.Format throw
        /// FormatException, because index 0 has nothing to bind to. Extra arguments are ignored
        /// without error.
        /// </summary>
        public const string ABCCategory = "{0} Category";
        /// <summary>
        /// Same single-argument shape as ABCCategory, followed by a percent unit in parentheses;
        /// formatting with "B" gives "B Category range (%)". The percent sign and the parentheses
        /// are plain text, because composite formatting treats only braces specially.
        /// </summary>
        public const string ABCCategoryPercent = "{0} Category range (%)";
        /// <summary>
        /// The count is inserted as given and the sentence has no singular form, so an argument of
        /// 1 yields "1 accounting documents were exported". An int argument is rendered by its
        /// default ToString with no group separator, so 1200 appears as 1200.
        /// </summary>
        public const string AccDocExportedCount = "{0} accounting documents were exported";
        public const string AccDocNotForExport = "This accounting document cannot be exported";
        public const string AccDocType = "Accounting document type";
        /// <summary>
        /// Two markers in reading order: {0} is the contract and {1} the partner's inner system
        /// number. Each backslash-quote pair becomes a literal double quote in the output, so
        /// arguments "K1" and "57" produce Transaction exists by "K1" contract and "57" Inner
        /// system number... with the quotes visible.
        /// </summary>
        public const string AccEntryPartNotExist = "Transaction exists by \"{0}\" contract and \"{1}\" Inner system number (ISN) of partner, but partner misses from \"Partners\" directory";
        /// <summary>
        /// {0} fills the user slot and {1} the database slot, each wrapped in literal quotes. The
        /// constant already ends with a period, so a caller that appends its own full stop would
        /// print two.
        /// </summary>
        public const string AccessForUserToAllSubsystemsDenied = "\"{0}\" user's access to all subsystems of \"{1}\" database is denied.";
        public const string AccessToCashesDenied = "User does not have access to any cash desk";
        /// <summary>
        /// AccHI and AccRest are captions with no markers; they differ only in the last word,
        /// turnover versus balances. They can be shown directly. Passing them through string.Format
        /// anyway does no harm, because they contain no braces.
        /// </summary>
        public const string AccHI = "Cash desks, Settlement accounts and partners turnover";
        public const string AccInBankBankNotExist = "\"{1}\" bank code of \"{0}\" account \"{1}\" is missing from directory \"Banks\"";
        public const string AccountN = "Account N";
        /// <summary>
        /// Uses the same argument order as AccEntryPartNotExist, contract first and inner system
        /// number second; only the opening noun changes from Transaction to Balance. A caller
        /// switching between the two messages can keep one argument list.
        /// </summary>
        public const string AccRemPartNotExist = "Balance exists for \"{0}\" contract and \"{1}\" Inner system number (ISN) of partner, but partner misses from \"Partners\" directory";
        public const string AccRest = "Cash desks, Settlement accounts and partners balances";
        /// <summary>
        /// AccumulateBonus and AccumulatedBonus, two entries below, hold different texts
        /// (Accumulated bonus and Earned bonus) although their names differ by one letter. Using
        /// the wrong one still compiles and only changes what the user reads.
        /// </summary>
        public const string AccumulateBonus = "Accumulated bonus";
        public const string AccumulateBonusForDiscountedGoods = "Earn bonus for discounted products";
        public const string AccumulatedBonus = "Earned bonus";
        /// <summary>
        /// The Short variants hold abbreviated forms that end in periods, sized for narrow columns
        /// and buttons. The abbreviation is part of the stored value, so the full wording has to
        /// come from the member without the suffix.
        /// </summary>
        public const string AccumulatedBonusShort = "Acc. bon.";
        public const string ActualnessDate = "Reliability date";
        /// <summary>
        /// Unlike ActualnessDate, this value ends with a hyphen and a trailing space, so a date
        /// string concatenated after it reads Reliability date - followed by the date. Trimming the
        /// constant would join the hyphen to the date.
        /// </summary>
        public const string ActualnessDateShort = "Reliability date - ";
        /// <summary>
        /// The argument order is the reverse of reading order: {1}, the shift number, is printed
        /// first and {0}, the cash desk, second. Formatting with ("Main", "12") yields Add number
        /// "12" shift of "Main" cashdesk in Shifts directory, so the cash desk must be passed
        /// before the shift number.
        /// </summary>
        public const string AddCashierShift = "Add number \"{1}\" shift of \"{0}\" cashdesk in Shifts directory";
        public const string AddedBonus = "Added to bonus";
        public const string AddGoodsAndServices = "Add your products and services";
        public const string AddMaterialToPartnersMT = "During purchase add the products in the supplier's products list";
        public const string AddNewMTOrService = "Add new product or service";
        public const string AddNewRow = "Add new row";
        /// <summary>
        /// AddShort puts the sign in parentheses after the word. The bare sign forms are Plus and
        /// Minus further down, and AddToBonusShort and QtyPlus use other abbreviations, so none of
        /// them can replace another without changing what is shown.
        /// </summary>
        public const string AddShort = "Add(+)";
        public const string AddToBonus = "Add to bonus";
        public const string AddToBonusShort = "Add bon.";
        /// <summary>
        /// A plain message with no markers. The class holds only wording and checks nothing; the
        /// condition under which this text appears is decided by the code that reads it.
        /// </summary>
        public const string AllAccountIsAccumulate = "None of the selected accounts is of final level";
        public const string AllDocuments = "All documents";
        public const string AllowChangeDiscountPrice = "Allow discount price change";
        public const string AllowChangeDiscountPriceType = "Allow to change discount price type";
        public const string AllowChangeGoodRow = "Allow editing(deleting) product row";
        public const string AllowChangePriceType = "Allow editing of price type";
        /// <summary>
        /// The text is worded as a prohibition (Don't allow ...) even though the member name begins
        /// with Allow. The meaning of a checked option is set by the code that reads the option,
        /// not by this string, so the wording has to be kept in step with that behavior.
        /// </summary>
        public const string AllowCloseCashierShiftWhenNotHavePosponedSales = "Don't allow to close cashier shift in case of having delayed sales documents";
        public const string AllowDecreaseQuantity = "Allow to decrease quantity";
        public const string AllowDeleteRow = "Allow to delete row";
        public const string AllowDiscountInPurchase = "Allow discount during purchase";
        public const string AllowEditGoodsPrice = "Allow to edit the price";
        public const string AllowExceedDebtLimit = "Allow exceeding receivables limit during the sale";
        public const string AllowInputFromKeyboard = "Allow to enter card number from keyboard";
        public const string AllowMakeReturnDocument = "Allow to create Return document";
        public const string AllowNegativExp = "Allowing negative quantities";
        public const string AllowPurchaseWith0PriceOr100Percent = "Allow to puchase at 0 price or with 100% discount";
        public const string AllowRemoveCard = "Allow to remove the selected card";
        public const string AllowUse100PercentSale = "Allow 100% discount on all rows";
        public const string AllStoragesAvailForAdmin = "All storages are available for Administrator";
        /// <summary>
        /// {0} receives the product or service and appears near the start; the rest of the
        /// sentence, including the platform host name, is fixed text, so only the item changes from
        /// one call to the next.
        /// </summary>
        public const string AlreadyExportedB2B = "Product or Service {0} has already exported to b2b.quatavik.example";
        public const string ALTQUNIT = "Alternative unit of measure";
        public const string ALTQUNITShort = "Alternative U/M";
        public const string AlwaysRoundUp = "Always round up";
        public const string AmountDue = "Amount due";
        /// <summary>
        /// Of the three analysis sum types only the currency variant takes an argument, the
        /// currency for {0}; the two NCC variants are complete as stored. Formatting
        /// AnalysSumTypeCur with "USD" gives In USD (including VAT).
        /// </summary>
        public const string AnalysSumTypeCur = "In {0} (including VAT)";
        public const string AnalysSumTypeNcc = "In NCC (without VAT)";
        public const string AnalysSumTypeVat = "In NCC (including VAT)";
        public const string Appendix = "Enclosure";
        /// <summary>
        /// ArchivationClosingGoodsSecondPart and ArchivationFormingGoodsRemsSecondPart hold
        /// identical text. The apostrophe in products’ is the typographic right single quote, not
        /// the ASCII apostrophe, so a search for products' typed with a straight quote will not
        /// find these values.
        /// </summary>
        public const string ArchivationClosingGoodsSecondPart = "Creating products’ balances";
        /// <summary>
        /// {0} receives the database name in quotes; ArchivationDBNameDuplicate on the next line
        /// has the same single slot, so one name value can feed both the progress line and the
        /// duplicate-name message.
        /// </summary>
        public const string ArchivationDBCreation = "Creating database \"{0}\"";
        public const string ArchivationDBNameDuplicate = "Database with \"{0}\" name already exists";
        /// <summary>
        /// In this pair and the next two, the FirstPart text deletes from {0} onward (starting {0})
        /// and the SecondPart text deletes before {0}. Passing the same value to both members of a
        /// pair makes the two described operations cover complementary ranges around one boundary.
        /// </summary>
        public const string ArchivationDeleteDocumentsFistPart = "Deleting all documents starting {0}";
        public const string ArchivationDeleteDocumentsSecondPart = "Deleting all documents before {0}";
        public const string ArchivationDeleteFromACCHIFirstPart = "Deleting cash desks, banks and partners operations starting {0}";
        public const string ArchivationDeleteFromACCHISecondPart = "Deleting cash desks, banks and partners operations before {0}";
        public const string ArchivationDeleteFromMTHIAndSalesFirstPart = "Deleting rows starting {0} from Products operations and Sales journals";
        public const string ArchivationDeleteFromMTHIAndSalesSecondPart = "Deleting rows before {0} from Products operations and Sales journals";
        /// <summary>
        /// Unlike the three pairs above, this pair is worded created after {0} and consumed as of
        /// {0}, so the two texts describe different conditions on batches rather than the two
        /// halves of one range.
        /// </summary>
        public const string ArchivationDeletePartiesFirstPart = "Deleting materials batches created after {0}";
        public const string ArchivationDeletingPartiesSecondPart = "Deleting materials batches consumed as of {0}";
        public const string ArchivationExistsDocBasedBeforeClosingDate = "Checking base documents’ dates";
        public const string ArchivationExistsNegativeGoodRemOnClosingDate = "Checking batches with negative balance";
        public const string ArchivationFirstDBComment = "First database comment";
        public const string ArchivationFirstDBName = "First database name";
        public const string ArchivationFormingGoodsRemsSecondPart = "Creating products’ balances";
        public const string ArchivationFormingGoodsRetailRemsSecondPart = "Creating products’ balances (retail)";
        public const string ArchivationIndexingSecondPart = "Indexing database";
        public const string ArchivationResults = "Archivation results";
        public const string ArchivationSecondDBComment = "Second database comment";
        public const string ArchivationSecondDBName = "Second database name";
        public const string ArchivationStart = "Archivation start";
        /// <summary>
        /// ArchivationStart, ArchivationResults and ArchivationSuccessful carry no markers; only
        /// the progress lines above that mention a boundary or a database name need arguments.
        /// </summary>
        public const string ArchivationSuccessful = "Archivation successfully completed";
        public const string ArchivationUpdateAccRestFirstPart = "Closing cash desks, banks and partners balances";
        public const string Archive = "Archive";
        public const string AssignMTCode = "Assign to internal product's code";
        public const string AssignMTMoveInvNums = "Assignment of serial numbers";
        public const string AssignNewBarcode = "Assign new barcode";
        /// <summary>
        /// {0} is a count placed after a colon. GenerateBarcodeCompleted and
        /// NewInternalBarcodeFormationCompleted report the same kind of count with different
        /// wording and punctuation, so the output depends on which of the three a caller reads.
        /// </summary>
        public const string AssignNewBarcodeCompleted = "New barcode assignment completed. Number of assigned codes: {0}";
        public const string ASTrade7TrainingLessons = "Online Course - 18 lessons";
        public const string ASTradeUser = "AS-Trade User";
        /// <summary>
        /// Attr1EmptyButAttr2HasValue and Attr1EqualAttr2 name two numbered properties; the digits
        /// 1 and 2 are literal characters, not format markers, so these texts can be shown without
        /// formatting.
        /// </summary>
        public const string Attr1EmptyButAttr2HasValue = "Property 1 empty, but Property 2 has value";
        public const string Attr1EqualAttr2 = "Types of Property 1 and Property 2 are the same";
        public const string Attribute = "Property";
        public const string Attribute1 = "Property 1";
        public const string Attribute2 = "Property 2";
        /// <summary>
        /// {0} takes the property and the sentence states only that deletion is refused.
        /// CantDeleteProperty further down gives a reason (the property has values) with its own
        /// single {0} slot.
        /// </summary>
        public const string AttributeInMaterials = "{0} property cannot be deleted";
        public const string AttributeType = "Property type";
        public const string AttributeType1 = "Property type 1";
        public const string AttributeType2 = "Property type 2";
        public const string AttributeValue = "Property value";
        public const string AutoForming = "Form prices by formula";
        public const string AvailabilityAndTurn = "Availability and turnover";
        public const string Available = "Available";
        public const string AvailAndTurn = "Avail. and turn.";
        public const string AverageQuantityOfRows = "Average quantity of rows";
        public const string AverageSumOfBills = "Average sum of bills";
        public const string AverageSumOfRows = "Average sum of rows ";
        public const string AvgWeigtItemsRevaluatedSeparately = "Products with average expense method must be revaluated separately.";
        public const string b2bProductComparisonMaterialFromB2BNotFound = "Product from b2b.quatavik.example is not found in internal directory";
        public const string b2bProductComparisonMaterialNotFoundInB2B = "Product is not found in b2b.quatavik.example products";
        public const string b2bProductComparisonServiceFromB2BNotFound = "Service from b2b.quatavik.example is not found in services";
        public const string b2bProductComparisonServiceNotFoundInB2B = "Service is not found in b2b.quatavik.example services";
        public const string BackOffice = "Central DB";
        public const string Bank = "Bank";
        public const string BankAccDuplicate = "Settlement account repetition in the table";
        public const string BankAccHaveEntry = "There are operations with {0} settlement account";
        public const string BankDocumentsJournal = "Bank documents journal";
        public const string BankIn = "Bank input";
        /// <summary>
        /// The arguments are reversed relative to the sentence: {1}, the bank code, is printed
        /// first and {0}, the partner, second. With ("P-7", "220") the text begins 220 bank code
        /// selected in P-7 partner's bank account, so the partner must be passed first.
        /// </summary>
        public const string BankNotExist = "{1} bank code selected in {0} partner's bank account is missing from \"Banks\" directory";
        public const string BankOp = "Bank accounts' operations";
        public const string BankOpJournal = "Bank accounts operations journal";
        public const string BankOut = "Bank output";
        public const string BankRemains = "Bank accounts balances";
        public const string BanksTAccount = "Banks T-account";
        public const string BankTAccount = "Bank T-account";
        public const string BankTurn = "Bank accounts turnover journal";
        /// <summary>
        /// The key names in this hint are part of the string, so changing a key binding elsewhere
        /// leaves the hint unchanged. BarCodeNameAndCodeInputNullText later holds a three-way
        /// variant that also mentions searching by name.
        /// </summary>
        public const string BarCodeAndCodeInputNullText = "Input barcode and press Enter or input code and press Code (F8)";
        public const string BarCodeNotExist = "Product or service with the specified {0} barcode does not exist.";
        /// <summary>
        /// The \r\n escape inserts a carriage return and line feed after the first sentence, so the
        /// barcode list in {0} starts on a second line in controls that honor line breaks.
        /// </summary>
        public const string BarCodesNotExist = "No product found for this barcode.\r\nBarcodes` {0}";
        public const string Base = "base";
        /// <summary>
        /// {0} is quoted on the first line and {1}, the internal number, sits in parentheses on the
        /// second line after \r\n. Both markers must be supplied even when one value is unknown,
        /// otherwise string.Format throws FormatException.
        /// </summary>
        public const string BaseDocNotExistByDocType = "The base document for \"{0}\" is missing from the document's journal\r\n(internal number {1})";
        public const string BaseDocNotInDocs = "Base document is missing";
        public const string BaseDocument = "Base document";
        public const string BaseECRCheckDocuments = "Base ECR Checks";
        /// <summary>
        /// Three markers over three lines: {0} alone on the second line after leading spaces, and
        /// {1}{2} inside parentheses on the third. The two last values are joined with no
        /// separator, so formatting with ("Retail", "X", "Y") gives (XY); any comma or space must
        /// be part of the arguments. FormingPriceCurrVAT later writes ({1}, {2}) with a separator
        /// instead.
        /// </summary>
        public const string BasePriceCurrVAT = "Base price type:   \r\n   {0}\r\n    ({1}{2})";
        public const string BaseQUNIT = "Base unit of measure";
        public const string BaseQUNITShort = "Base U/M";
        /// <summary>
        /// These four hold-or-register prompts differ in which action is pending and which is being
        /// started. BeforSaleStoreOrDefer is the only one that speaks of a current return; the
        /// other three speak of a current sale.
        /// </summary>
        public const string BeforContinueStoreOrDefer = "Before proceeding with the sale, you must register or put on hold current sale";
        public const string BeforExitStoreOrDefer = "Before closing the sale, you must register or put on hold current sale";
        public const string BeforReturnStoreOrDefer = "Before registering the return, you must register or put on hold current sale";
        public const string BeforSaleStoreOrDefer = "Before registering the sale, you must register or put on hold current return";
        /// <summary>
        /// {0} is followed by a currency word written into the text, so the argument should be a
        /// bare number; an amount that already carries a currency would repeat it.
        /// </summary>
        public const string BigDifference = "Difference cannot be greater than {0} drams";
        /// <summary>
        /// {0} goes inside parentheses after the word Bonus. BonusOnly holds the word alone with no
        /// marker, for places where no detail is shown.
        /// </summary>
        public const string Bonus = "Bonus ({0})";
        public const string BonusAccumulation = "Accumulation of bonuses";
        public const string BonusAccumulationBase = "Bonus earning’s condition";
        public const string BonusAccumulationBaseAccumulatedSalesAmount = "Accumulated sales amount";
        public const string BonusAccumulationBaseOneTimeSaleSum = "One-time sale amount";
        public const string BonusAccumulationBases = "Bonus earning’s conditions";
        public const string BonusAccumulationBaseWithoutCondition = "Without condition";
        public const string BonusAccumulationConditionPeriod = "Bonus earning’s condition - period";
        public const string BonusAccumulationConditionSumGreater = "Bonus earning’s condition - amount is greater";
        public const string BonusAccumulationMethod = "Bonus earning’s method";
        public const string BonusAccumulationMethodPartnerCard = "Use partner’s card %";
        public const string BonusAccumulationMethods = "Bonus earning’s methods";
        public const string BonusAccumulationMethodScale = "Use scale";
        public const string BonusAccumulationMethodSimple = "Simple (use of selected % or point)";
        /// <summary>
        /// BonusCalcValidate, ContractForCalcBonus and ContractForUseBonus are complete sentences
        /// stating preconditions for calculating or redeeming bonus. They take no arguments;
        /// enforcing the conditions is up to the code that shows them.
        /// </summary>
        public const string BonusCalcValidate = "For calculating bonus, no bonus redemption should be done";
        public const string BonusCard = "Bonus card";
        public const string BonusCardCanceled = "Canceled";
        public const string BonusCardMustBeNCC = "Contract with foreign currency cannot be bonus Card";
        public const string BonusCardNotFoundInDiscountServer = "The card is not found in the Discount server's cards directory";
        public const string BonusCards = "Bonus Cards";
        public const string BonusCardValidationPeriod = "Validation Period";
        public const string Bonuses = "Bonuses";
        public const string BonusesLabelForPrint = "“Bonus” field name";
        public const string BonusGroupCorrect = "Bonuses group revision";
        public const string BonusMustBeZero = "You cannot add bonus (% or point) on non-bonus card";
        public const string BonusOnly = "Bonus";
        public const string BonusOp = "Bonuses operations";
        public const string BonusOperationAccumulate = "Accumulate";
        public const string BonusOperationCorrection = "Correction";
        public const string BonusOperationUse = "Use";
        /// <summary>
        /// BonusOpJournal and BonusTransactions further down store the same text, Bonuses
        /// operations journal, under two names. Editing one leaves the other as it was, so both
        /// must change to keep captions matching.
        /// </summary>
        public const string BonusOpJournal = "Bonuses operations journal";
        /// <summary>
        /// The partner is {0} but is printed second; the contract is {1} and printed first.
        /// Formatting with ("P-1", "B-9") gives "B-9" bonus contract's balance of "P-1" partner
        /// cannot be negative, so the partner still has to be the first argument.
        /// </summary>
        public const string BonusPassiveRem = "\"{1}\" bonus contract’s balance of  \"{0}\"  partner cannot be negative";
        /// <summary>
        /// Only one marker, {0}, sits after the words bonus payments; cash and card payments are
        /// named but not inserted, so the caller supplies just the bonus figure.
        /// </summary>
        public const string BonusPlusCashOverflow = "The amount of bonus payments {0} , cash and plastic card paymnets must not exceed the total amount of return";
        public const string BonusPointsEndRemains = "Points closing balance";
        public const string BonusPointsIn = "Points earning";
        public const string BonusPointsInitRemains = "Points initial balance";
        public const string BonusPointsOut = "Points redemption";
        public const string BonusPointsRemains = "Points balance";
        public const string BonusRemains = "Bonus balances";
        public const string BonusReports = "Bonus reports";
        public const string BonusRestore = "Bonus restoration";
        public const string BonusScale = "Bonus scale";
        public const string BonusTAccount = "Bonus t-account";
        public const string BonusTransactions = "Bonuses operations journal";
        public const string BonusTurnOver = "Bonuses turnover journal";
        public const string BonusType = "Bonus type";
        public const string BonusTypeByPercent = "By percentage";
        public const string BonusTypeBySum = "By amount";
        public const string BonusTypes = "Bonus types";
        public const string BonusUse = "Bonus redemption";
        public const string BonusUseMaxPercent = "Maximum limit for bonus repayment";
        public const string BonusUseShort = "Bonus red.";
        public const string ButtonSelectedGoods = "Products";
        public const string BuyerAddedFromPOS = "Buyer (Added from POS)";
        public const string Buyers = "Buyer's";
        public const string BuyingPriceType = "Purchasing price type";
        public const string ByCardPOSLabel = "Non-cash (POS-terminal)";
        public const string ByDifPrices = "By different sales prices";
        public const string ByScaleFormat = "By el. scale format";
        public const string ByTerminalFormat = "By terminal format";

        /// <summary>
        /// CalcBonuses and CalcBonusesShort differ in wording, not only in length: the short form
        /// reads Earned Bonus, describing a result, while the long form names the action of
        /// calculating.
        /// </summary>
        public const string CalcBonuses = "Calculate bonuses";
        public const string CalcBonusesShort = "Earned Bonus";
        public const string CalcDiscountAuto = "Auto discount the amount by registering new sale";        
        public const string Cancelled = "Cancelled rows";
        public const string CantDeleteAlt = "Alternative unit of measure is not allowed to delete";
        /// <summary>
        /// {0} is a bare subject with no type word around it, so the argument alone has to tell the
        /// reader what cannot be deleted. CantDeleteAlt just above is the fixed variant for the
        /// alternative unit.
        /// </summary>
        public const string CantDeleteDef = "{0} cannot be deleted";
        public const string CantDeleteProperty = "{0} property has values";
        public const string CantEditQntUnit = "{0} unit of measure cannot be changed";
        public const string Card = "Card";
        public const string CardCapitalLetter = "Card";
        public const string CardHolder = "Cardholder";
        public const string CashBank = "Cash/Bank";
        public const string CashBankReports = "Cash/Bank Reports";
        public const string CashDeskCashFlow = "Cash in desk";
        /// <summary>
        /// CashDeskIsNotAccessible takes only the cash desk as {0}; CashDeskNotAvailForUser on the
        /// next line takes the user as {0} and the cash desk as {1}, in reading order.
        /// </summary>
        public const string CashDeskIsNotAccessible = "\"{0}\" cashdesk is not accessible";
        public const string CashDeskNotAvailForUser = "\"{0}\" user does not have access to \"{1}\" cash desk";
        public const string CashDesksTAccount = "Cash desks T-account";
        public const string CashDeskTAccount = "Cash desk T-account";
        public const string CashDocumentsJournal = "Cash documents journal";
        public const string CashesAccess = "Access to Cash desks";
        public const string CashHaveEntry = "There are operations with {0} cash desk";
        public const string CashierDisplayOptions = "Cashier POS options";
        public const string CashierShift = "Shift";
        public const string CashierShiftClose = "Shift close";
        public const string CashierShiftEnd = "Shift end";
        public const string CashierShiftForExportNotFound = "Cashier shift for export is not found";
        public const string CashierShiftNextNum = "Shift number";
        /// <summary>
        /// Here {0} is the shift number and {1} the cash desk, while
        /// CashierShiftWasClosedSuccessfully and CashierShiftWasOpenedSuccessfully take the cash
        /// desk as {0} and the number as {1}. Reusing one argument array for all three would swap
        /// the values in one of them.
        /// </summary>
        public const string CashierShiftNotExist = "There is not \"{0}\" cashier shift with \"{1}\" cash desk";
        public const string CashierShiftNotExistWithDefaultCashdesk = "There is no open cashier shift with user's default \"{0}\" cashdesk";
        public const string CashierShiftNum = "Cashier shift N";
        public const string CashierShiftNumShort = "Shift N";
        public const string CashierShiftReport = "Cashier shift report";
        public const string CashierShifts = "Shifts";
        public const string CashierShiftStart = "Shift start";
        /// <summary>
        /// The closed and opened variants share one shape: cash desk in {0}, shift number in {1}.
        /// Formatting with ("D1", "4") gives Cashiers shift with "D1" cash desk and "4" number was
        /// closed.
        /// </summary>
        public const string CashierShiftWasClosedSuccessfully = "Cashiers shift with \"{0}\" cash desk and \"{1}\" number was closed";
        public const string CashierShiftWasOpenedSuccessfully = "Cashiers shift with \"{0}\" cash desk and \"{1}\" number was opened";
        /// <summary>
        /// {0} is the cash desk and {1} the amount after an equals sign.
        /// CashInEndOfCashierShiftInCashDesk has the same two slots for the end of the shift, so
        /// one (cash desk, amount) pair fits either text.
        /// </summary>
        public const string CashInCashierShiftInCashDesk = "In \"{0}\" cashdesk available cash amount in the beginning of shift = {1}";
        public const string CashInCreatedNotification = "Cashin with {0} document number is registered";
        public const string CashInDesk = "Input cash desk";
        public const string CashInEndOfCashierShiftInCashDesk = "In \"{0}\" cashdesk available cash amount in the end of shift = {1}";
        public const string CashInErrSameCashDesks = "Input and output cash desks must be different.";
        public const string CashInOpTypeByPlCard = "Non-cash purchase (Prepayment ECR check printing)";
        /// <summary>
        /// OpTypeFromPartner, OpTypeFromSettlAcc, OpTypeToPartner and OpTypeToSettlAcc sit among
        /// the CashIn and CashOut entries without that prefix. Their texts state the direction
        /// (input from, or payment and output to), which is the only difference between the from
        /// and to pairs.
        /// </summary>
        public const string OpTypeFromPartner = "Cash input from partner";
        public const string OpTypeFromSettlAcc = "Cash input from bank account";
        public const string CashInOpTypeRevenueInput = "Retail revenue input";
        public const string OpType = "Operation type";
        public const string CashOutDesk = "Output cash desk";
        public const string CashOutOpTypeAmountOutput = "Cash out to retail point";
        public const string OpTypeToPartner = "Cash payment to partner";
        public const string OpTypeToSettlAcc = "Cash output to bank account";
        /// <summary>
        /// The key hint (F6) is part of this caption. CashPaymentForPrint and CashShort hold the
        /// same payment method without the hint, for printed output and short labels.
        /// </summary>
        public const string CashPayment = "By cash (F6)";
        public const string CashPaymentForPrint = "Cash";
        public const string CashShort = "Cash";
        public const string CategorizationCriteria = "Classification criteria";
        public const string Category = "Category";
        public const string CBInvalidDocPasses = "Wrong document";
        public const string ChangeActualnessDate = "Transfer reliability date";
        public const string ChangeActualnessDateSucc = "Reliability date transfer completed successfully";
        public const string ChangeMTDecomplectationRowID = "Reverse kitting document RowID column value configuration";
        public const string ChangeMTDecomplectationRowIDError = "Failed to configure values of RowID column in Reverse kitting document.";
        public const string ChangeNewPrices = "Form new prices";
        public const string ChangeStorageValues = "Change values in Storage column?";
        public const string ChangingActualnessDate = "Reliability date change";
        /// <summary>
        /// ChangingMTHIRowIDs and ChangingMTHITrans store their own member names as text instead of
        /// an English phrase, so wherever they are displayed the identifier appears verbatim.
        /// </summary>
        public const string ChangingMTHIRowIDs = "ChangingMTHIRowIDs";
        public const string ChangingMTHITrans = "ChangingMTHITrans";
        public const string ChangingMTOverheadExpDocsBaseISN = "Changing base documents of \"Allocation of overhead expenses\" documents";
        public const string ChartRowCount = "Number of rows in the chart";
        public const string Check = "Check";
        public const string CheckAccRestIntegrity = "Account's balance integrity checking";
        public const string CheckConnection = "Check connection";
        public const string CheckContractsIntegrity = "Contracts integrity checking";
        public const string CheckCurrExchangeIntegrity = "Currency exchange integrity checking";
        public const string CheckListsIntegrity = "Integrity checking  of Storage documents lists";
        public const string CheckMaterialIntegrity = "Products and services integrity checking";
        public const string CheckMTBarCodesIntegrity = "Products and services barcodes integrity checking ";
        public const string CheckMTComplectsIntegrity = "Kits' integrity checking";
        public const string CheckMTGroupIntegrity = "Products and services groups integrity checking";
        public const string CheckMTQntUnitsIntegrity = "Products and services units of measures integrity checking";
        public const string CheckPartiesIntegrity = "Batches integrity check";
        public const string CheckPricesIntegrity = "Prices integrity checking";
        public const string CheckPrinter = "Check printer";
        /// <summary>
        /// A question ending in Continue?; the constant only supplies the wording, and the answer
        /// is handled by whatever shows it.
        /// </summary>
        public const string CheckReportActualnessDate = "Report date is greater than reliability date. Data can be incorrect. Continue?";
        public const string CheckSalesIntegrity = "Sales journal integrity check";
        public const string CheckStoragesAccessIntegrity = "Integrity checking of storages accessibility";
        public const string CheckTurnOverIntegrity = "Turnover integrity checking";
        public const string CheckTurnOverIntegrityMaterial = "Products operations journal integrity checking";
        public const string CheckTurnOverRetailIntegrityMaterial = "Products turnover (Retail) integrity checking";
        public const string ClearCardInfo = "Buyer's card is indicated. You must clear the entered card first.";
        public const string ClientMap = "Clients map";
        public const string CloseCashBalance = "Closing cash balance";
        public const string CloseCashierShift = "Close cashier shift";
        /// <summary>
        /// The cmd-prefixed entries are short button captions with no key hints, unlike CashPayment
        /// and SummaRecived, which carry (F6) in the text.
        /// </summary>
        public const string cmdBarCodeEnter = "Bar code";
        public const string cmdCodeEnter = "Code";
        public const string cmdNameEnter = "Name";
        public const string cmdQtyEnter = "QTY";
        public const string ComfirmDiscountCalc = "Confirm discounts calculation";
        public const string Command = "Command";
        public const string Commands = "Commands";
        public const string Commodity = "Product";
        public const string CompareWithDiscountServer = "Compare with Discount Server";
        /// <summary>
        /// Complection and Decomplection are the one-word captions for kitting and reverse kitting;
        /// DocMTComplectation and DocMTComplectationShort hold longer and shorter forms of the
        /// kitting caption.
        /// </summary>
        public const string Complection = "Kitting";
        public const string ConfirmCashierShiftClosing = "Confirm closing cashier shift";
        public const string ConfirmCashierShiftOpening = "Confirm opening cashier shift";
        public const string ConfirmSummChange = "Confirm amount change";
        public const string ConfirmUser = "Confirm user eligibility";
        public const string Connected = "Connected";
        public const string Connection = "Connection";
        public const string ConnectionConfirmedWithDB = "Connection to  \"{0}\" database established successfully";
        public const string ConnectTob2bquatavikDiscountServer = "Connect to b2b.quatavik discount server";
        /// <summary>
        /// The text spans four lines through \r\n escapes, the last two starting with a hyphen and
        /// a space as list items. It has no markers, so it can be shown as stored.
        /// </summary>
        public const string ConnectTob2bquatavikDiscServInfoMsg = "During transactions with the card the possibility:\r\n- To perform online requests to the server regarding sales and accumulated bonuses in all stores\r\n- To perform online registration of accumulated or used bonus units in the server";
        public const string ContinueShort = "Continue";
        public const string ContractCode = "Contract code";
        /// <summary>
        /// {0} is the contract in quotes; the sentence says the two currencies differ but inserts
        /// neither currency code, so those must be shown elsewhere if the user needs them.
        /// </summary>
        public const string ContractCurrCodeAndDocCurrCodeIsNotValid = "Currencies of \"{0}\" contract and document are not the same";
        /// <summary>
        /// All three markers run backwards through the sentence: {2}, the currency, first; {1}, the
        /// contract, second; {0}, the partner, last. Formatting with ("P", "C", "EUR") gives "EUR"
        /// currency of "C" Contract by "P" partner is missing from "Currencies" directory.
        /// </summary>
        public const string ContractCurrIntegrity = "\"{2}\" currency of \"{1}\" Contract by \"{0}\" partner is missing from \"Currencies\" directory";
        public const string ContractForCalcBonus = "For calculating bonus, contract with bonus must be selected";
        public const string ContractForUseBonus = "For bonus redemption bonus contract should be selected";
        /// <summary>
        /// {0} is the partner and {1} the contract, in reading order. ContractInUseGrpRevalList and
        /// ContractIsNotBonusCard below use the same order, so one (partner, contract) pair fits
        /// all three messages.
        /// </summary>
        public const string ContractInUse = "There is registered operation with {0} Partner's \"{1}\" contract";
        public const string ContractInUseGrpRevalList = "There is registered \"Partners group revaluation\" document with {0} partner's \"{1}\"contracts";
        public const string ContractIsNotBonusCard = "\"Bonus card\" is not selected on \"{0}\" partner \"{1}\" contract";
        public const string ContractLimit = "Contract amount limit";
        /// <summary>
        /// Three markers in reading order: inner system number, contract, currency; the word
        /// Partner before {0} is literal text.
        /// </summary>
        public const string ContractPartnerAbsentIntegrity = "Partner with {0} system number (ISN) is missing from \"Partners\" directory, contract \"{1}\", currency \"{2}\"";
        /// <summary>
        /// The (-1) is literal text, not a marker, so this message takes only two arguments: the
        /// contract as {0} and the currency as {1}.
        /// </summary>
        public const string ContractPartnerEmptyIntegrity = "Partner inner system number (ISN) is missing (-1), contract \"{0}\", currency \"{1}\".";
        public const string ContractSalePercent = "Percent of contract discount";
        public const string ContractWithPartner = "Contract with {0} partner";
        public const string ControlReceivables = "Receivables control";
        /// <summary>
        /// CostSummaCurr takes the currency for {0}; CostSummaNCC has the national currency code
        /// written in, so the pair covers both display modes and only the first needs formatting.
        /// </summary>
        public const string CostSummaCurr = "Cost in {0}";
        public const string CostSummaNCC = "Cost in AMD";
        public const string CostVATSumm = "VAT of cost's amount";
        public const string CountOfBills = "Count of bills";
        public const string CountOfRows = "Count of rows";
        public const string CountryInMaterials = "{0} country cannot be deleted";
        public const string CountryInParties = "With {0} country there is a batch";
        /// <summary>
        /// These two fixed texts name specific document types. DocOnlyForRetailStorage and
        /// DocOnlyForWholesaleStore further down state the same storage rules with the document
        /// name as {0}, for types not named here.
        /// </summary>
        public const string CreateBasedMTInvoiceError = "Sale (Invoice) document can be created only for wholesale storage";
        public const string CreateBasedMTInvoiceRetailError = "Sale (Retail) document can be created only for retail storage";
        public const string CreateMTMoveOrder = "Create Products movement order";
        public const string CreateNewDocuments = "Create documents";
        /// <summary>
        /// CreateRetToSuppForCorrInv and ReturnToSuppvalidate state one rule from opposite sides:
        /// the first says a correction invoice allows only a return to supplier, the second that a
        /// return to supplier is allowed only for a correction invoice.
        /// </summary>
        public const string CreateRetToSuppForCorrInv = "For correction invoice only Return to supplier document can be created";
        public const string CreditNC = "Credit in Dram";
        public const string CreditSale = "Credit";
        public const string CreditSaleBuyer = "Select buyer";
        public const string CreditSaleShort = "Sale credit";
        public const string CumulativePercentage = "Cumulative percentage";
        public const string CurrentAccumulate = "Current earning";
        public const string CurrentBonusRemain = "Current balance";
        public const string Currentprice = "Current price";
        public const string CurrPrice = "Price in currency";
        public const string CustomDuty = "Customs duty";
        public const string Customers = "Customers";
        public const string CustomFee = "Customs fee (AMD)";
        public const string CustomHouse = "Customs";
        public const string CustomSumma = "Customs value";
        public const string DatabaseId = "Database identifier";
        public const string DatabaseShort = "Database";
        /// <summary>
        /// {0} is the database name in quotes; DataTransferStart and DataTransferEnd nearby carry
        /// no marker, so only this line of the transfer sequence needs an argument.
        /// </summary>
        public const string DatabaseTransferStart = "\"{0}\" database transfer";
        public const string DataExchange = "Data Exchange";
        public const string DataImport = "Data import";
        public const string DataTransferEnd = "Data transfer end";
        public const string DataTransferStart = "Data transfer start";
        public const string DBVersionInconsistencyForConverted = "For converting data the database version must be 3.4.6 or 3.4.7";
        public const string DebitNC = "Debit in Dram";
        public const string DebtDecrease = "Decrease of debt";
        public const string DebtIncrease = "Increase of debt";
        public const string DebtSum = "Debt amount";
        public const string DecCrAccMustNotBeSame = "Debit and credit accounts must be different.";
        public const string Decomplection = "Reverse kitting";
        public const string Decrease = "Qty -";
        public const string DecreasedBonus = "Decrease of bonus";
        public const string DefaultBankAcc = "Default settlement account";
        public const string DefaultContract = "Default contract";
        public const string DefaultContractMustBeAtLeastOne = "At least one contract must be checked";
        public const string DefaultSettlAccInBankMustBeAtLeastOne = "At least one settlement account must be checked";
        /// <summary>
        /// Defer holds Hold while DeferShort holds the longer Put on hold, so the Short suffix does
        /// not promise a shorter text here. Continue, near the end of the class, holds Unhold as
        /// the counterpart of Hold.
        /// </summary>
        public const string Defer = "Hold";
        public const string DeferShort = "Put on hold";
        public const string DeleteCashierShiftsForFirstDB = "Deleting the shifts opened after {0}";
        public const string DeleteCashierShiftsForSecondDB = "Deleting shifts closed before {0}";
        /// <summary>
        /// DeletedShort is a single letter, suitable for a narrow flag column; the letter alone
        /// does not explain itself, so its meaning comes from the column it is shown in.
        /// </summary>
        public const string DeletedShort = "D";
        public const string DeleteFromDiscountServer = "Delete from discount server";
        public const string DeleteRow = "Del.row";
        public const string DenyAccessToOtherOwnerDocs = "Limit access to other users documents";
        public const string DetailByContrac = "Opened by contracts";
        public const string DetailByStorage = "Opened by storages";
        public const string Difference = "Difference";
        public const string Discount = "Discount";
        public const string DiscountBonusCard = "Buyer";
        public const string DiscountCardCode = "Discount card code";
        /// <summary>
        /// {0} takes the currency. DiscountSumm further down holds the same caption without a
        /// currency slot, for the national-currency amount.
        /// </summary>
        public const string DiscountCurSumm = "Discount amount in {0}";
        public const string DiscountDescription = "Discount % / Description";
        public const string DiscountedSumm = "Discounted amount";
        public const string DiscountPercentSymbol = "Discount %";
        public const string DiscountPeriod = "Discount Period";
        public const string DiscountPriceType = "Discount price type";
        public const string Discounts = "Discounts";
        public const string DiscountsAndBonuses = "Discounts and bonuses";
        public const string DiscountScale = "Discount range";
        public const string DiscountsDeclaration = "Public discounts posting";
        public const string DiscountServer = "Discount Server";
        public const string DiscountServerBonusSumComparison = "Comparison with database data";
        public const string DiscountsForDeclarationNotFound = "No discounted products or services for posting founded";
        public const string DiscountShort = "Discount";
        public const string DiscountSumm = "Discount amount";
        public const string DiscountType = "Discount type";
        public const string DiscountTypes = "Discount types";
        public const string DiscountUse = "Allow discount during sale";
        public const string DiscountVATSumm = "VAT of discount’s amount";
        public const string DistributedSumm = "Allocated amount";
        public const string DistributionSumm = "Distribution amount";
        public const string DocAllowchangePrices = "Allow to edit sales price";
        public const string DocBaseISNDuplicate = "Overhead expenses document already exist for the chosen base document.";
        /// <summary>
        /// The message quotes the name of the Archive operation literally; the Archive constant in
        /// the A entries holds the same word as its own caption, so renaming that caption would
        /// leave this sentence quoting the old word.
        /// </summary>
        public const string DocCantBeEdit = "Given operation is not allowed for the document created by \"Archive\" operation.";
        public const string DocConstraints = "Work restrictions";
        public const string DocCurr = "Document  currency";
        public const string DocCurrDifferSettAccCurr = "Document's currency is different from settlement account currency";
        public const string DocDateNum = "Date, doc. N";
        public const string DocInfo = "Information";
        public const string DocInvoice = "Sale (Invoice)";
        public const string DocMTBill = "Sale (Bill)";
        public const string DocMTComplectation = "Product kitting";
        public const string DocMTComplectationShort = "Kitting";
        public const string DocMTIncomeImport = "Importing foreign products";
        public const string DocMTIncomeImportShort = "Imp. foreign products";
        public const string DocMTIncomeRem = "Products balances input";
        public const string DocMTIncomeRetail = "Storage input order (Retail)";
        /// <summary>
        /// DocMTInventory, DocMTInventoryShort, DocMTStockTaking and DocMTStockTakingShort all hold
        /// Products stocktaking; only DocMTInventoryRetail differs. They are separate constants, so
        /// a wording change has to be made in each one meant to change.
        /// </summary>
        public const string DocMTInventory = "Products stocktaking";
        public const string DocMTInventoryRetail = "Products stocktaking (Retail)";
        public const string DocMTInventoryShort = "Products stocktaking";
        public const string DocMTMove = "Products movement";
        public const string DocMTMoveShort = "Products movement";
        public const string DocMTReturnFromCustomer = "Return from customer";
        public const string DocMTReturnToSupplier = "Return to supplier";
        public const string DocMTRevaluationRetail = "Products revaluation (Retail)";
        public const string DocMTStockTaking = "Products stocktaking";
        public const string DocMTStockTakingShort = "Products stocktaking";
        /// <summary>
        /// DocNextMTBillNumber and DocNextMTBillReturnNumber, near the end of the class, share one
        /// pattern: the document type in parentheses followed by serial number.
        /// </summary>
        public const string DocNextMTBillNumber = "Sale (Bill) serial number";
        /// <summary>
        /// {0} is the document name placed at the start, and the sentence fixes the storage type.
        /// DocOnlyForWholesaleStoreAndNegativeQty further down holds exactly the same text as
        /// DocOnlyForWholesaleStore, so either produces identical output.
        /// </summary>
        public const string DocOnlyForRetailStorage = "{0} document can be created only for retail storage";
        public const string DocOnlyForWholesaleStore = "{0} document can be created only for wholesale storage";
        public const string DocOwnerChanged = "Owner changed";
        public const string DocOwnerChangedCount = "Changed documents number: {0}";
        public const string DocRoundDegree = "Document sum rounding degree";
        public const string DocumentDate = "Document date";
        public const string DocumentsInvoiceVATIn = "VAT Included";
        public const string DocumentsTotal = "Total";
        public const string DocumentSum = "Document sum";
        public const string Dram = "dram";
        /// <summary>
        /// {0} follows the list name at the very end with only a space before it, so the argument
        /// has to identify the repeated row on its own.
        /// </summary>
        public const string DuplicateInMTList = "Duplicate row exists in products list {0}";
        public const string ECRBaseCheckNum = "Base ECR check N";
        public const string ECRCashier = "Cashier - all";
        public const string ECRCheckPrintForBonus = "Print ECR check for bonus";
        public const string ECRCheckPrintForCredit = "Print ECR check for credit";
        public const string ECRChecksListJournal = "ECR check items list";
        public const string ECRCrnReport = "Z report";
        public const string ECRCrnShort = "RN";
        public const string ECRDep = "ECR department";
        public const string ECRDepVATSumLabel = "Որից ԱԱՀ";
        public const string ECRDepWithOutVAT = "Department without VAT";
        public const string ECRDepWithOutVATNotSet = "The department without VAT not set";
        public const string ECRDepWithVAT = "Department with VAT";
        public const string ECRDepWithVATNotSet = "The department with VAT not set";
        public const string ECRNotWinMessage = "ԿՏՐՈՆԸ ՉԻ ՇԱՀԵԼ";
        public const string ECROpeations = "Operations";
        public const string ECRPOS = "ECR POS-terminal";
        public const string ECRReturnCheckNum = "Return ECR Check N";
        /// <summary>
        /// The three ECR row discount types differ in base (one unit or total amount) and in unit
        /// (percent or the currency code written into the text); none of them takes arguments.
        /// </summary>
        public const string ECRRowDiscountTypePercent = "On one unit of product with %";
        public const string ECRRowDiscountTypePrice = "On one unit of product with AMD";
        public const string ECRRowDiscountTypeTotal = "On total amount of products with AMD";
        public const string ECRSN = "ECR serial number";
        public const string ECRSNShort = "SN";
        public const string ECRWinMessage = "ԴՈՒՔ ՇԱՀԵԼ ԵՔ";
        public const string ECRWin_NotWin_MessageFieldName = "Wօn / Not Wօn";
        public const string ElScaleOptions = "El. scale options";
        public const string EmplIDCardTemplateName = "Employee ID card";
        public const string EmployeeExistenceInUserParamsTable = "In Users documents options there is an entry with the given Seller.";
        public const string EmployeeIDNotExist = "\"{0}\" inner system number(ISN) of employee is missing from \"Employees\" directory";
        public const string EmployeeIsNotSaleConsultant = "\"{0}\" Employee is not a seller.";
        public const string EmployeeNotExist = "\"{0}\" employee is missing from \"Employees\" directory";
        public const string EmptyDocumentsBaseISN = "Clearing of not existing values in fBASEISN column of Documents Journal.";
        public const string EmptyDocumentsBaseISNError = "Failed to clear not existing values in fBASEISN column of Documents Journal.";
        /// <summary>
        /// Three slots after a colon, in reading order: storage, product, quantity. A decimal
        /// quantity is rendered with the current culture's decimal separator unless the caller
        /// passes an invariant format provider to string.Format.
        /// </summary>
        public const string EmptyPartiesList = "Batches list is empty: storage {0}, product {1} and quantity - {2}";
        public const string EnableSubstituteItems = "Use substitute items during sales";
        public const string EndRem = "Ending balance";
        public const string EndRemainsAMD = "Ending balance in AMD";
        public const string EndRemainsCur = "Ending balance in currency";
        public const string EndSumGreaterThanBeginSum = "Final amount must be greater than initial amount";
        public const string EndSumma = "Final amount (AMD)";
        public const string EnterGoodsRemains = "Enter products balances";
        public const string EnterPartAccBalance = "Enter opening balances for partners";
        public const string EnterYourCashes = "Enter your cash desks";
        public const string EntPatternEditCParam = "Parameter";
        public const string EntPatternEditCRowNum = "Row number";
        /// <summary>
        /// Six markers used out of order: {5}, the document, leads; then {1} type, {2} account or
        /// contract, {3} partner and {4} currency each start a new line after \r\n; {0} follows the
        /// word on in the last line. The caller therefore passes six arguments with the value for
        /// on first and the document last; with fewer than six, string.Format throws
        /// FormatException.
        /// </summary>
        public const string EntrExitsDocumentNotEx = "\"{5}\" document by which was recorded transaction by: \r\ntype \"{1}\",\r\naccount/contract \"{2}\",\r\npartner\"{3}\",\r\ncurrency code \"{4}\" \r\non \"{0}\" is missing.";
        public const string ErasePayments = "Remove payments";
        public const string ErrActualnessDateMustExclusive = "Reliability date could be transfered only in single user mode";
        public const string ErrBankAquaringPart = "In case of noncash amount \"POS Bank\" partner should be filled.";
        /// <summary>
        /// {0} is printed after greater than and {1} in parentheses. ErrMTCodeLen uses the same
        /// two-slot layout for product codes, so one argument pair fits both.
        /// </summary>
        public const string ErrBarCodeLen = "Barcode length is greater than {0} ({1})";
        public const string ErrBarcodePrefixForNonWeightItem = "Error Barcode Prefix For Non WeightItem";
        public const string ErrCashGreaterTotal = "Cash amount is greater than total amount";
        public const string ErrChildasParent = "Group cannot be as subgroup of itself";
        /// <summary>
        /// {0} is the contract, while {1} is inserted in front of partners contracts inside the
        /// quoted directory name, so the second argument becomes part of that displayed directory
        /// name.
        /// </summary>
        public const string ErrContractNotExists = "{0} contract is missing from  \"{1} partners contracts\" directory";
        public const string ErrContractsWithDiffCurr = "Contracts currencies must be same";
        public const string ErrCreditSummaField = "Sale credit amount should be smaller than total amount";
        public const string ErrDifferentCurrNotAllowedForMTReturn = "Return from Customer document cannot be created based on sale rows with different currencies.";
        public const string ErrDifferentVATTypeNotAllowedForMTReturn = "Return from customer document cannot be created based on sales rows with different VAT types.";
        public const string ErrDuplicateUniqueKey = "Table key value repetition {0}";
        public const string ErrEmptyCurrExchange = "Currency exchange rate is missing up to selected date included";
        /// <summary>
        /// ErrFieldCantBeNegative and ErrFieldIsGtZero put a field caption in {0} at the start.
        /// Passing one of this class's captions, such as DiscountSumm, produces Discount amount
        /// cannot be negative.
        /// </summary>
        public const string ErrFieldCantBeNegative = "{0} cannot be negative";
        public const string ErrFieldIsGtZero = "{0} should be greater than zero";
        public const string ErrForExportToScaleMustBeSetUnit = "Error For Export To Scale Must Be Set Unit";
        /// <summary>
        /// Three length messages, each with the number in {0}: ErrInternalBarcodeLength states an
        /// exact length, ErrInternalBarcodeLenMax an upper bound and ErrInternalBarcodeLenMin a
        /// lower bound.
        /// </summary>
        public const string ErrInternalBarcodeLength = "Length of next barcode must have {0} characters";
        public const string ErrInternalBarcodeLenMax = "The length of barcode cannot be longer than {0}";
        public const string ErrInternalBarcodeLenMin = "The length of barcode cannot be shorter than {0}";
        public const string ErrInternalBarcodeNumeric = "Value in the next barcode filed must be numerical";
        public const string ErrInternalWeightBarcodesPrefix = "Barcode prefixes of products accounted by weight and unit must be different.";
        public const string ErrInvalidBaseDocTypeForMTReturn = "Return from Customer document can only be created with based on sales rows.";
        public const string ErrMTCodeLen = "Product's code length is more than {0} ({1})";
        public const string ErrNegativeQuantity = "Product's actual quantity cannot be negative number";
        public const string ErrNegOrZeroQuantity = "Product's quantity cannot be negative number";
        public const string ErrorMTBarCodeEdition = "\"{0}\" product or service has more than one barcode. Editing barcode is not allowed.";
        public const string ErrorOutStorageFromFile = "For importing products list, output storage should be mentioned.";
        public const string ErrorRetailStorageFromFile = "For importing products list, storage should be retail type.";
        public const string ErrorServiceBarCode = "{0} is service Barcode";
        public const string ErrorStorage = "For using scanner You should choose wholesale storage.";
        public const string ErrorStorageFromFile = "For importing products list, storage should be wholesale type.";
        /// <summary>
        /// {0} is the document in quotes and {1} follows a spaced hyphen. Whatever text is passed
        /// as {1} appears verbatim, including any line breaks it contains.
        /// </summary>
        public const string ErrorStoringDocument = "\"{0}\" document's registration error - {1}";
        public const string ErrOutStorageScaner = "For using scanner You should choose output storage.";
        public const string ErrPartnerContractsAreTheSame = "Partners and their contracts are the same";
        /// <summary>
        /// The partner code is wrapped in single quotes, which need no escaping in a C# string,
        /// unlike the escaped double quotes used elsewhere. ErrPartnerNotSupplier on the next line
        /// has the same wording with supplier.
        /// </summary>
        public const string ErrPartnerNotCustomer = "The partner with '{0}' code is not customer";
        public const string ErrPartnerNotSupplier = "The partner with '{0}' code is not supplier";
        public const string ErrPrePaymentSumGreaterTotal = "Prepayment redemption amount is greater than total amount";
        public const string ErrPriceListPttelOutPut = "Price list with different price types can be created by exporting to MS Excel";
        public const string ErrPrintSpoolerStopped = "Make sure \"Print Spooler\" service is started";
        /// <summary>
        /// {0} and {1} sit together in parentheses separated by a spaced hyphen, the ({0} - {1})
        /// pairing used in many captions here; the quantity in the base document is not inserted.
        /// </summary>
        public const string ErrQTYCannotBeMore = "Quantity of returned product ({0} - {1}) cannot exceed the quantity in the base document.";
        public const string ErrRetailStorageScaner = "For using scanner You should choose retail storage.";
        public const string ErrWeightItemBarCodeLen = "Error WeightItem BarCode Length";
        public const string ErrWrongLineFormat = "Wrong row format";
        public const string ErrYearClosMustExclusive = "Archive must be made in exclusive mode";
        public const string ExchangeCertainProblem = "An error occured during data exchange";
        public const string ExchangeSuccessfulEnd = "Data exchange completed successfully";
        /// <summary>
        /// ExistBankDocWithSpecifiedCode and ExistCashDocWithSpecifiedCode each take one value in
        /// {0}, placed unquoted in the middle of the sentence.
        /// </summary>
        public const string ExistBankDocWithSpecifiedCode = "Bank document with {0} bank code exists";
        public const string ExistCashDocWithSpecifiedCode = "Cash document with {0} cash desk exists";
        public const string ExistDocByBaseISN = "Exist child document for the chosen base document";
        public const string ExistDocumentWithSpecifiedEmployee = "Document with {0} employee exists";
        public const string ExistDocumentWithSpecifiedMaterial = "Document with {0} product or service exists";
        /// <summary>
        /// {0} is followed by and number, so the first argument fills that slot, and {1} goes in
        /// trailing parentheses. ExistMTMoveWithSN on the next line has two slots with the same
        /// placement and different wording.
        /// </summary>
        public const string ExistInvoiceWithSN = "Invoice with {0} serial and number already exists ({1})";
        public const string ExistMTMoveWithSN = "Product movement with serial number {0} exists ({1})";
        public const string ExistOpenCashierShiftWithCashdesk = "There is an open cashier shift with \"{0}\" cashdesk.";
        public const string ExistOperWithCashierShift = "Exist operations with specified cashier shift";
        public const string ExistPartMTForPartner = "For selected partner products for supply exists";
        public const string ExistPartMTForPartnerWithCode = "\"{0}\" partner has products for supply";
        /// <summary>
        /// {0}, the subject, is quoted at the start and {1}, the balance, is quoted at the end.
        /// </summary>
        public const string ExistPasiveRem = "\"{0}\" has negative balance \"{1}\"";
        public const string ExistPostponedSaleDocs = "There are delayed docs. You are not allowed to close cashier shift";
        public const string ExistPriceWithPriceType = "Price exists with {0} price type";
        /// <summary>
        /// {0} follows Archivation on and {1} is the quoted document. ValidClosingDateForDocTypes,
        /// much further down, keeps the same argument order with different wording, so one argument
        /// pair fits both.
        /// </summary>
        public const string ExistsDocBasedBeforeClosingDate = "Archivation on {0} cannot be made, because after that date document \"{1}\" exists which is based on document registered before archivation date.";
        public const string ExistsMTRetWithOutBaseInvNumber = "Operation is not allowed, because values of document’s base serial number and submission date are empty";
        public const string ExistsRowWithZeroAmount = "Operation is not allowed: in document’s item list row with 0 amount exists";
        /// <summary>
        /// {1}, the type, is printed first and {0}, the product or service, second. Formatting with
        /// ("M-3", "Invoice") gives Invoice type of document with M-3 product or service exists.
        /// </summary>
        public const string ExistTypeOfDocumentWithSpecifiedMaterial = "{1} type of document with {0} product or service exists";
        /// <summary>
        /// Three slots in reading order: supplier, product, unit of measure.
        /// ExistUnitForPartnerAndService on the next line repeats the layout for services.
        /// </summary>
        public const string ExistUnitForPartnerAndMT = "For the supplier {0} product 's {1} measurement unit {2} exists";
        public const string ExistUnitForPartnerAndService = "For the supplier {0} service 's {1} measurement unit {2} exists";
        /// <summary>
        /// ExitMTForPartner and ExitServiceForPartner take the supplier as {0} and the item or
        /// service as {1}, in reading order.
        /// </summary>
        public const string ExitMTForPartner = "Supplier’s {0} Item {1} exists";
        public const string ExitServiceForPartner = "Supplier’s {0} Service {1} exists";
        public const string ExportedToDiscountServer = "Exported to b2b.quatavik DS";

        /// <summary>
        /// {0} sits between el. scale and as a next code; el. is a literal abbreviation, not part
        /// of any marker.
        /// </summary>
        public const string ExportElScaleNextCodeAs = "Export to el. scale {0} as a next code";
        public const string ExportForAltUnit = "Export for additional unit of measure";
        public const string ExportForScale = "Export in scale format";
        public const string ExportForTerminal = "Export with terminal format";
        public const string ExportToDiscountServer = "Export To Discount Server";
        public const string ExternalUnit = "External unit";
        public const string Extra = "Added value %";
        public const string FavoritsShort = "Quick pick";
        public const string FCDiscountedPrice = "Discounted price in curr.";
        public const string FCDiscPrice = "Discounted price in curr.";
        public const string FEFODistibute = "FEFO";
        public const string FillAllAvailability = "Fill all availability?";
        public const string FillCashierShiftNextNumber = "Fill cashier shift next number for \"{0}\" cashdesk";
        public const string FillCurrentPrices = "Fill current prices";
        public const string FillDefaultCashDeskForClosingCashierShift = "Fill user default cash desk for closing cashier shift";
        public const string FillDefaultCashDeskForOpeningCashierShift = "Fill user default cash desk for opening cashier shift";
        public const string FillFullCaptionWithCaption = "Export caption instead of full caption";
        public const string FillLatestPurchasePrices = "Fill the latest purchase prices";
        public const string FillNewPrice = "Fill new price";
        public const string FillOnlyOneField = "Fill only one of the fields";
        public const string FillUsingBaseQ = "Fill documents fields by base document field values?";
        public const string FillZeroForActualQuantity = "Do you want to fill zero actual quantity ?";
        public const string FindByTaxCode = "Find by Tax Code";
        public const string FingerPrint = "Computer Fingerprint";
        public const string FiscalNum = "Fiscal number";
        public const string FixedPrice = "Fixed price";
        public const string ForDayOrderNumberChangeDocMustBeDraft = "To change day order number the document must be in draft mode.";
        public const string ForeignPartner = "Foreign partner";
        public const string FormingForAltUnit = "Form for additional unit of measure";
        public const string FormingPrice = "Forming price type";
        /// <summary>
        /// Three slots over two lines: {0} after the colon on the first, {1} and {2} in parentheses
        /// with a comma and a space between them on the second. BasePriceCurrVAT joins the same two
        /// last slots with no separator.
        /// </summary>
        public const string FormingPriceCurrVAT = "Forming price type: {0}\r\n({1}, {2})";
        public const string FormingPriceOldValues = "Current values of forming price";
        /// <summary>
        /// {1}, the item, is printed before {0}, the supplier. Formatting with ("S-2", "X5") gives
        /// For Item X5 of supplier S-2 inner product code is not matched.
        /// </summary>
        public const string ForPartMTNotExistMap = "For Item {1} of supplier {0} inner product code is not matched";
        /// <summary>
        /// ForPay holds Amount Due with a capital D, AmountDue near the top holds Amount due, and
        /// ForPayShort reads To pay; the three are independent strings.
        /// </summary>
        public const string ForPay = "Amount Due";
        public const string ForPayShort = "To pay";
        public const string ForPrintPrevMustSaveDoc = "You must save the document for viewing it";
        public const string ForReportMustSaveDoc = "For generating report  the document must be saved";
        public const string ForRowSelectedParties = "For this row selected batches, after editing quantity batches will be deleted";
        public const string FromAdvanceHolder1Act = "Unilateral purch. act";
        public const string FromAdvanceHolder2Act = "Bilateral purch. act";
        public const string FromShopWithCheck = "Without taxes";
        public const string FromSuplyerWithInvoice = "From supplier with invoice";
        public const string GenerateBarcode = "Generate barcode";
        /// <summary>
        /// One count after a colon; AssignNewBarcodeCompleted has the same layout with the word New
        /// added.
        /// </summary>
        public const string GenerateBarcodeCompleted = "Barcode assignment completed. Number of assigned codes: {0}";
        /// <summary>
        /// {0} is a field caption in quotes inside a question that ends with Continue?, so the
        /// caller supplies only the field name.
        /// </summary>
        public const string GenerateBarcodeConfirm = "For generating new barcode, field’s value \"{0}\" will be deleted. Continue?";
        public const string GenerateBonusAccumulationDocument = "Create Bonuses group revision documents on accumulated bonuses";
        public const string GenerateOnCreditPaymentsDocuments = "Create Revise partner debt (group) documents on Credit payments";
        public const string GeneratePrepaymentsDocuments = "Create Revise partner debt (group) documents on Prepayments";
        public const string GenerateReturnPaymentsDocuments = "Create Revise partner debt (group) documents on Return documents";
        public const string GenerateUsedBonusDocuments = "Create Bonuses group revision documents on bonus payments";
        public const string GetCashierShiftsReadyForExport = "Get cashier shifts ready for export";
        /// <summary>
        /// {0} is the cash desk and {1} the shift number, the same order as
        /// GetPaymentsByCashierShift below but the opposite of CashierShiftNotExist.
        /// </summary>
        public const string GetDocumentGroupsByCashierShift = "Group the sale and return documents of \"{0}\" cashdesk's number \"{1}\" shift";
        public const string GetDocumentsByCashierShift = "Create grouped sales and return documents";
        public const string GetPaymentsByCashierShift = "Collection of payments of \"{0}\" cashdesk's number \"{1}\" shift";
        public const string GiveDiscount = "To discount";
        public const string GoodOrServiceExistsWithCPA = "With mentioned CPA /CNFEA classifier, product or service exists";
        public const string Goods = "Products";
        public const string GoodsCostCalculation = "Cost calculation report";
        /// <summary>
        /// {0} sits in parentheses after the caption, so the caption reads correctly only once an
        /// argument is supplied.
        /// </summary>
        public const string GoodsCostCalculationHeader = "Purchase cost calculation ({0})";
        public const string GoodsCount = "Quantity of products";
        public const string GoodsDirectories = "Products and services subdirectories";
        /// <summary>
        /// GoodServiceWithNameDoesNotExist, GoodWithNameDoesNotExist and
        /// ServiceWithNameDoesNotExist share one layout with the name as {0}; the
        /// MoreThanOne...WithSameName entries cover the case of several matches.
        /// </summary>
        public const string GoodServiceWithNameDoesNotExist = "Product or service with the name \"{0}\" does not exist.";
        public const string GoodsRem = "Balance";
        public const string GoodsStockTakingRep = "Products stocktaking journal";
        public const string GoodUnitCost = "Unit cost";
        public const string GoodWithNameDoesNotExist = "Product with the name \"{0}\" does not exist.";
        public const string GridColumnAutoWidth = "Column's auto width";
        public const string Groove = "The groove";
        public const string GroupAddition = "Grp. addition";
        public const string GroupBy = "Group by";
        public const string GroupByContract = "Group by contract";
        public const string GroupByPartner = "Group by partner";
        public const string GroupsName = "Group's name";
        public const string GroupTreeView = "Group (Tree-view)";
        public const string GrpByMT = "Products";
        public const string GrpByMTAndServices = "Products And Services";
        public const string GrpByPart = "Partners";
        public const string HlpAbout = "About AS-Trade";
        public const string HotKeys = "Hot keys";
        public const string HotKeysMustDiffer = "Different commands cannot have same hot keys";
        public const string IDCard = "IDCard";
        public const string IDCardTemplateName = "Partner's ID Card";
        public const string Import = "Products list import";
        public const string ImportExchangeRates = "Import exchange rates";
        public const string ImportFromB2B = "Import from b2b.quatavik.example";
        public const string ImportFromDiscountServer = "Import from Discount Server";
        public const string ImportFromFileErrors = "Products list import errors";
        public const string ImportPartnersMTFromB2b = "Import products from b2b.quatavik.example";
        public const string ImportResults = "Import results";
        public const string ImportToBackOffice = "Import data from Point of sale (POS)";
        /// <summary>
        /// {0} is the code the entered price type code must differ from; the constant does not say
        /// which code that is, so the caller decides what is inserted.
        /// </summary>
        public const string IncorrectPriceType = "Price type code should be different from \"{0}\".";
        public const string Increase = "Qty +";
        public const string IncreasedBonus = "Increase of bonus";
        /// <summary>
        /// {0} is the lower bound, in quotes, after greater than.
        /// </summary>
        public const string IncrementSumma = "The amount must be greater than \"{0}\"";
        public const string InCurrencyShort = "currency";
        public const string InitRem = "Initial balance";
        public const string InitRemainsAMD = "Starting balance in AMD";
        public const string InitRemainsCur = "Starting balance in currency";
        /// <summary>
        /// {0} is the product being deleted and {1} the kit it is part of, in reading order.
        /// </summary>
        public const string InMTComplect = "You cannot delete the \"{0}\" product, as it is an ingredient of \"{1}\" kit";
        public const string InMTComplectExistsQNT = "Exists ingredient  in given measurement unit";
        public const string InMTHI = "There is registered operation with {0} product";
        public const string InputBoxCaption = "Enter an value";
        public const string InputBoxIsEmpty = "Entered field value is empty";
        public const string InputQtyMustBeGreater = "Inputed quantity must be greater than quantity in current row";
        public const string InstallUpdateQ = "When installing the update, the program will be closed. Install Updates?";
        public const string InStorage = "Storage input";
        public const string IntegrityCheckBegin = "Data integrity check begin";
        public const string IntegrityCheckEnd = "Data integrity check end";
        public const string InternalBarcodeEANFormat = "EAN format";
        public const string InternalBarcodeNext = "Next barcode";
        public const string InternalBarcodeParams = "Options of products accounted by unit";
        public const string InvalidCardCode = "Wrong card code";
        /// <summary>
        /// {0} is the item and {1} the type value in quotes inside parentheses.
        /// </summary>
        public const string InvalidGoodsType = "{0} Product or service type (\"{1}\") is wrong";
        /// <summary>
        /// InvalidMTQntUnit takes a code in both slots, product code as {0} and unit code as {1};
        /// InvalidMTQntUnitBrief on the next line expects the unit's abbreviation as {1}.
        /// </summary>
        public const string InvalidMTQntUnit = "Product or service with \"{0}\" code does not have  unit of measure with \"{1}\" code";
        public const string InvalidMTQntUnitBrief = "{0} Product or service has no unit of measure with \"{1}” abbreviation.";
        public const string InvalidQntUnit = "This unit of measure does not registered for this product";
        public const string InvalidRecAccKey = "Receiver settlement account is incorrect.";
        public const string InvoiceJournal = "Tax invoices journal";
        public const string InvoiceNotForExport = "This invoice cannot be exported";
        public const string InvoiceNumber = "Purchase document N";
        public const string InvoiceRowExistsQNT = "Exists invoice's row in given measurement unit";
        public const string IsCanceled = "Canceled";
        public const string IsConnectedTob2bquatavikDiscountServer = "Is connected to b2b.quatavik Discount server";
        public const string IsDone = "Is done";
        public const string IsNotExistReportForDoc = "There is no report for {0} document";
        public const string IsNotNumeric = "Entered value is not numerical";
        public const string ItemCodeLength = "Item Code Length";
        public const string ItemPrecision = "Item Precision";
        public const string JournalPrices = "Prices Journal";
        public const string KassaOp = "Cash desks' operations";
        public const string KassaOpJournal = "Cash desks operations journal";
        public const string KassaRemains = "Cash desks balances";
        public const string KassaTurn = "Cash desks turnover journal";
        public const string Label = "Label";
        public const string LabelPrice = "Price label";
        public const string LabelPriceBarcode = "Price label (barcode)";
        public const string LabelPrinter = "Label printer";
        public const string LastPurchasePrice = "Latest purchase price";
        public const string LastUser = "Last user";
        public const string LoadMaterialsList = "Fill the list of products (previous data will be deleted)?";
        public const string LotteryNum = "Lottery number";
        public const string Luma = "luma";
        /// <summary>
        /// ManyDefaultAcc and ManyDefaultCashes are fixed texts, while ManyDefaultContracts takes
        /// the partner as {0}.
        /// </summary>
        public const string ManyDefaultAcc = "Settlement account directory contains more than one default settlement account";
        public const string ManyDefaultCashes = "Cash desks directory contains more than one default cash desk";
        public const string ManyDefaultContracts = "There are more than one main contracts with {0} partner";
        public const string MaterGrps = "Products and services groups";
        public const string MaterialCheckRepetition = "When adding a product (service), check the uniqueness of the name";
        public const string MaterialExistsQNT = "Product or service exists with a given unit of measure";
        /// <summary>
        /// {0} is the product and {1} the costing method value in quotes.
        /// </summary>
        public const string MaterialExpMethodNotExist = "\"{0}\" product's costing method \"{1}\" is incorrect";
        public const string MaterialIDNotExist = "\"{0}\" inner system number(ISN) of product or service is missing from \"Products and services\" directory";
        /// <summary>
        /// A confirmation question: the name goes in {0}, the code in {1}, and the sentence ends
        /// with continue?.
        /// </summary>
        public const string MaterialNameAlreadyExist = "Product or service with \"{0}\" name and \"{1}\" code already exists, continue?";
        public const string MaterialNotExist = "\"{0}\" product or service is missing from \"Products and services\" directory";
        public const string MaterialOrService = "Product or service";
        /// <summary>
        /// The "{0} - {1}" tail in this and many later captions (prices, barcodes, components,
        /// properties, contracts) receives two values joined by a spaced hyphen; formatting with
        /// ("100", "Tea") gives Unit of measure, 100 - Tea. MaterialQUNITS on the next line differs
        /// only by the plural.
        /// </summary>
        public const string MaterialQUNIT = "Unit of measure, {0} - {1}";
        public const string MaterialQUNITS = "Units of measure, {0} - {1}";
        public const string MaterialRevaluation = "Product revaluation";
        public const string MaterialsAndServices = "Products and services";
        public const string MaterialValue = "Product";
        public const string MatOperations = "Types of operations with products";
        public const string MatOperRealization = "Realization";
        public const string MatRepAvail = "Products balance";
        public const string MatRepAvailByParties = "Products balance by batches";
        public const string MatRepAvailShort = "Availability";
        public const string MatRepAvailTreeView = "Products balance (tree view)";
        public const string MatRepCurrentCost = "Price in drams";
        /// <summary>
        /// MatRepJournal and MTOperationsJournal hold the same text, while MatRepTurn and
        /// MatRepTurnOver differ only in the word journal.
        /// </summary>
        public const string MatRepJournal = "Products operations journal";
        public const string MatRepJournalShort = "Operations journal";
        public const string MatRepOperationType = "Operation type";
        public const string MatRepSaleTotalSum = "Sale amount";
        public const string MatRepSaleTotalSumCur = "Sale amount in {0}";
        public const string MatRepSum = "Prime cost amount";
        public const string MatRepTurn = "Products turnover journal";
        public const string MatRepTurnOver = "Products turnover";
        public const string MatRepTurnShort = "Turnover journal";
        public const string MCROptions = "Magnetic Card Reader Options";
        public const string MergeDocumentsPayments = "Distribution of received payments by groups of documents";
        public const string MergeWithCurrentRow = "Add current row quantity";
        public const string MergeWithFirstMatchedRow = "Add first row quantity";
        public const string Minus = "(-)";
        public const string MoreInfo = "More Info";
        public const string MoreThanOneGoodWithSameName = "In \"Products and services\" directory has been found more than one product with the name \"{0}\".";
        public const string MoreThanOneRowWithSameName = "In \"Products and services\" directory has been found more than one row with the name \"{0}\".";
        public const string MoreThanOneServiceWithSameName = "In \"Products and services\" directory has been found more than one service with the name \"{0}\".";
        /// <summary>
        /// MoveInRowNotExist and MoveOutRowNotExist take the same three slots in the same order:
        /// the movement, the product and the row. Only the words Exit and Entrance swap between
        /// them.
        /// </summary>
        public const string MoveInRowNotExist = "Exit row of products movement \"{0}\" was detected  - product \"{1}\", row \"{2}\". Entrance row corresponding to it is missing";
        public const string MoveOutRowNotExist = "Entrance row of products movement \"{0}\" was detected  - product \"{1}\", row \"{2}\". Exit row corresponding to it is missing";
        public const string MTAndServicesPrices = "Products and services prices ({0} - {1})";
        /// <summary>
        /// Four slots in two spaced-hyphen pairs: {0} - {1} after the caption and {2} - {3} inside
        /// the parentheses after the price type label.
        /// </summary>
        public const string MTAndServicesPriceType = "Products and services prices {0} - {1} (Price type` {2} - {3})";
        public const string MTAvailabilityRetail = "Products Balance (Retail) -{0}";
        /// <summary>
        /// The slots run {1}, {0}, {2}: the unit is printed before the product and the barcode in
        /// parentheses last. With ("M", "kg", "123") the text begins With "kg" unit of measure of
        /// "M" product or service barcode exists ("123").
        /// </summary>
        public const string MTBarCodeForMTQntUnitExists = "With \"{1}\" unit of measure of \"{0}\" product or service barcode exists (\"{2}\"). For deleting u/m, it must be deleted.";
        public const string MTBarCode = "Barcode, {0} - {1} ";
        public const string MTBillAllowDifferentStorages = "Multiple Storage mode";
        public const string DisplayableCols = "Displayed columns";
        public const string MTBillColsOptions = "Columns options";
        /// <summary>
        /// {0} follows N, a number abbreviation written into the text; MTRetFromCustomerDeferd has
        /// the same shape for returns.
        /// </summary>
        public const string MTBillDeferd = "N {0} sale is put on hold";
        public const string MTBillFields = "Editable";
        public const string MTBillFieldsOptions = "Fields options";
        public const string MTBillInfoPanel = "Current row panel";
        public const string MTBillRecordAllEntries = "Show the amounts of sales and payments in buyer's reports";
        public const string MTBillSimpleMode = "Use bill in simple mode";
        public const string MTBillVisibileCols = "Visible";
        public const string MTCheckPrintOptions = "Print options of product check";
        public const string MTCodeHasAlsoComplect = "Attention, \"{0}\" product is a kit.";
        public const string MTCodeRepeatedInList = "In the list, Item \"{0}\" exists, continue?";
        public const string MtCoefLong = "Recalculation coefficient of main unit of measure";
        public const string MTCollationStatement = "Collation statement of products' stocktaking results (i-12)";
        public const string MTCollationStatementShort = "Collation statement of products' stocktaking results (i-12)";
        public const string MTComplect = "Kit's components, {0} - {1}";
        public const string MTComplectation = "Kit's components";
        public const string MTComplectPart = "Kit's components";
        public const string MTComplectPartNotExist = "The component of \"{0}\" kit with \"{1}\" inner system number(ISN) is missing from \"{2}\" directory";
        public const string MTComplectsParts = "Kit's components";
        public const string MTCurrency = "Products currency";
        public const string MTEgineInavidMaterial = "Product with {0} code is missing from products list";
        /// <summary>
        /// Four slots over three lines: the quantity, then storage and product, then the value
        /// after Date. MTEngineNegativeQTY holds the same four slots on one line, and
        /// MTEgineNegativeQTYForPrice adds a price as {3}, which moves the date to {4}.
        /// </summary>
        public const string MTEgineInavidNegativeQTY = "Negative quantity {0} \r\nStorage {1}, Product {2}, \r\nDate {3}";
        public const string MTEgineInavidPartyMT = "Batch product's code does not match to product's code";
        public const string MTEgineNegativeQTYForPrice = "Negative quantity {0}, Storage {1}, Product {2}, Price {3}, Date {4}";
        public const string MTEngineNegativeQTY = "Negative quantity {0}, Storage {1}, Product {2}, Date {3}";
        public const string MTExistInMTList = "In the list already exists product with \"{0}\" code, do you want to continue?";
        public const string MTExpense = "Product's output";
        public const string MTExpenseAverage = "In average price";
        public const string MTExpenseMethodFIFO = "Invariable FIFO";
        public const string MTExpenseMethodFIFOShort = "FIFO";
        public const string MTExpenseMethodLIFO = "Invariable LIFO";
        public const string MTExpenseMethodLIFOShort = "LIFO";
        /// <summary>
        /// Two lines separated by \r\n; the second names menus literally, so it has to agree with
        /// the captions those menus actually show.
        /// </summary>
        public const string MTFavoriteInstruction = "The list of favorites is empty.\r\nFrequently sold goods and services are added from the context menu of the “Products and Services” directory or of the current line of the User.";
        public const string MTFavorites = "Favorite products and services";
        public const string MTGpChildrenExist = "This Products and services group cannot be deleted, because it has subgroups.";
        /// <summary>
        /// Only the WithCode variants take arguments: here {0} is the group, and
        /// MTGpMTExistWithCode adds the type as {1}. MTGpChildrenExist and MTGpMTExist say the same
        /// without naming the group.
        /// </summary>
        public const string MTGpChildrenExistWithCode = "\"{0}\" products and services group cannot be deleted, because it has subgroups.";
        public const string MTGpDialogCaption = "Products and services group";
        public const string MTGpMTExist = "This Products and services group cannot be deleted, because in Products and services directories there are Products or services of this type.";
        public const string MTGpMTExistWithCode = "\"{0}\" products and services group cannot be deleted, because in Products and services directory there are Products or services of type \"{1}\".";
        /// <summary>
        /// {0} is the group; PartnerGroupRowChangedWhenDeleted and PartnerRowChangedWhenDeleted
        /// repeat the sentence for partner groups and partners with the same single slot.
        /// </summary>
        public const string MTGpRowChangedWhenDeleted = "\"{0}\" products and services group was changed during your deletion. Update the folder and retry the action.";
        public const string MTGroup = "Product's group";
        public const string MTHasNegativeQty = "\"{0}\" product has negative availability. Operation is not allowed.";
        public const string MTHISalesIntegrity = "Sales and products operations journals integrity checking";
        /// <summary>
        /// In these integrity messages {1}, the product code, is printed before {0}, the document.
        /// The count, amount and quantity variants that follow add the turnover value as {2} and
        /// the sales journal value as {3}, so they need four arguments.
        /// </summary>
        public const string MTHISalesIntegrityBaseErr = "Product with \"{1}\" code of \"{0}\" document is missing from Sales journal";
        public const string MTHISalesIntegrityCountErr = "Rows count mismatch of product with \"{1}\" code of {0} document in Products turnover({2}) and Sales journal ({3})";
        public const string MTHISalesIntegrityCurSummErr = "Total amount in foreign currency mismatch of product with \"{1}\" code of {0} document in Products turnover({2}) and Sales journal ({3})";
        public const string MTHISalesIntegrityQtyErr = "Total quantity mismatch of product with \"{1}\" code of {0} document in Products turnover({2}) and Sales journal ({3})";
        public const string MTHISalesIntegritySummErr = "Total amount mismatch of product with \"{1}\" code of {0} document in Products turnover({2}) and Sales journal ({3})";
        public const string MTHISalesIntegritySummVATErr = "Total VAT amount mismatch of product with \"{1}\" code of {0} document in Products turnover({2}) and Sales journal ({3})";
        public const string MTHotKeysMustDiffer = "Different rows cannot have same hot keys";
        public const string MTIn = "Input";
        public const string MTIncome = "Product's input";
        public const string MTIncomeSumm = "Input order amount";
        public const string MTIncomeType = "Product's purchasing type";
        public const string MTInvoiceRetailCash = "ECR cash desk in Retail sale document";
        public const string MTLIST = "Products list";
        public const string MTListSalesIntegrity = "Sales journal and sales documents lists integrity checking";
        /// <summary>
        /// This text prints {1} as the code and {0} as the document, but
        /// MTListsSalesIntegritySummErr on the next line takes the code as {0} and the documents
        /// list as {1}, so these two adjacent messages need their first two arguments in opposite
        /// orders.
        /// </summary>
        public const string MTListsSalesIntegrityBaseErr = "Product's row with the \"{1}\" code  in {0} Documents' item list is missing from Sales journal";
        public const string MTListsSalesIntegritySummErr = "Total amount mismatch of product with \"{0}\" code in \"{1}\" documents items list ({2}) and Sales journal  ({3})";
        public const string MTMove = "Products movement";
        public const string MTMoveErrSameStorages = "Input and output storages should differ";
        public const string MTMoveExists = "Products movement exists by given storage.";
        public const string MTMoveOrder = "Products movement order";
        /// <summary>
        /// The slots read {2}, {1}, {0}: product, document, date. The product therefore has to be
        /// the last of the three arguments even though it is printed first.
        /// </summary>
        public const string MTNewAndOldCostsAreEqual = "\"{2}\" product', entered with \"{1}\" document on {0} date, current and new prices are the same";
        public const string MTNewAndOldCostsAreEqualForAvg = "Current and new prices are the same for \"{0}\" product";
        public const string MTOperations = "Products operations";
        public const string MTOperationsBetween = "Products operations journal  {0} - {1}";
        public const string MTOperationsJournal = "Products operations journal";
        public const string MTOperationsRetail = "Products operations (Retail)";
        public const string MTOrServicePrices = "Products and services price {0} - {1}";
        public const string MTOut = "Output";
        public const string MTOverheadExpBaseEmpty = "The base document for \"{1}\" overhead expenses on \"{0}\" is not selected";
        public const string MTOvExpDateValidate = "The date of Overhead expenses' allocation document cannot be less than the date of the base document";
        /// <summary>
        /// Four slots in two spaced-hyphen pairs; MTPricesByPriceType on the next line adds a
        /// fifth, {4}, for the price type after the product pair.
        /// </summary>
        public const string MTPrices = "Product's prices {0} - {1} ({2} - {3})";
        public const string MTPricesByPriceType = "Product's prices {0} - {1} (Product {2} - {3}, price type {4})";
        public const string MTPricesCaption = "Product's price {0} - {1}";
        public const string MTPropTypes = "Properties types";
        public const string MTPropValue = "Property value, {0} - {1}";
        public const string MTPropValues = "Property values";
        public const string MTQntUnitHavntFractionalPart = "The U/M of \"{0}\" product has no fractional part";
        public const string MTQntUnits = "Products and services units of measures";
        public const string MTQuantityIntegrityCheck = "Integrity checking of documents lists and products operations journal quantities.";
        public const string MTQuantityIntegrityErr = "{0} document's product with \"{1}\" code total quantity mismatch in documents lists and operations journal.";
        public const string MTRepRetailAvail = "Products balance (Retail)";
        public const string MTRepRetailAvailShort = "Availability (Retail)";
        public const string MTRepRetailOpJournal = "Products operations journal (Retail)";
        public const string MTRepRetailOpJournalShort = "Operations journal (Retail)";
        public const string MTRepRetailTurn = "Products turnover (Retail) journal";
        public const string MTRepRetailTurnShort = "Turnover journal (Retail)";
        public const string MTRepSalesAnalysis = "Sales analysis";
        public const string MTRetailHIIntegrity = "Products retail operations journal integrity checking";
        /// <summary>
        /// {0} is the document and {1} the product code; MTRetailHIIntegrityQtyErr on the next line
        /// keeps that order and adds the two compared quantities as {2} and {3}.
        /// </summary>
        public const string MTRetailHIIntegrityBaseErr = "In {0} document row with \"{1}\" product's code is missing from retail turnover journal.";
        public const string MTRetailHIIntegrityQtyErr = "{0} document's product with \"{1}\" code total quantity mismatch in Products turnover ({2}) and wholesale turnover ({3}) journals.";
        public const string MTRetailOperationsBetween = "Products operations journal (Retail) {0} - {1}";
        public const string MTRetFromCustomerDeferd = "N {0} return is put on hold";
        public const string MTRetFromCustomerDocumentsCorrection = "Managing Return from buyer documents, which base documents were created before {0}";
        public const string MTReturnFromCustomerIntegrity = "Till {0} there are “Return from customer” documents where cash desk selected, but cash amount is 0";
        public const string MtSales = "Sales";
        public const string MTTAccByAllStorages = "By all storages";
        /// <summary>
        /// {0} - {1} follows Storage; MTTAccByAllStorages just above is the fixed counterpart used
        /// when no single storage applies.
        /// </summary>
        public const string MTTAccByTheStorage = "Storage {0} - {1}";
        public const string MTTAccCaptionMaterial = "{0} Code- {1}";
        public const string MTTAccCorObjectName = "Partner/Storage";
        public const string MTTAccDlgGroupByCorObj = "Group by Partner/Storage Column";
        public const string MTTAccDlgShowDailyRem = "Show daily balance";
        public const string MTTAccQuantitative = "Quantitative";
        /// <summary>
        /// Two period bounds as {0} - {1}, the same layout as MTOperationsBetween and SalesBetween,
        /// so one pair of bounds fits any of them.
        /// </summary>
        public const string MTTurnOver = "Products turnover journal {0} - {1}";
        public const string MTTurnOverRetail = "Products retail turnover journal {0} - {1}";
        public const string MustClearPartnerCard = "Buyer's card is already chosen, first it must be removed";
        public const string MustStoreGoodDoc = "To add unit of measure firstly register following document.";
        public const string MustStoreGoodDocForEditUnits = "You must save this document to edit the units of measurement";
        public const string NameInterpretation = "Take as a name";
        public const string NameServerOrDBIsNotSpecified = "Server or Database are not specified";
        public const string NCCName = "Armenian Dram";
        public const string NCCSalePrice = "Sales price in AMD";
        public const string NCOnly = "In Dram";
        public const string NewBarcode = "New barcode";
        public const string NewBarcodeShort = "New barcode";
        public const string NewInternalBarcodeFormationCompleted = "Creation of new barcodes finished. Assigned barcode quantity {0}.";
        public const string NewMaterialInMtIncome = "Product's input";
        /// <summary>
        /// {0} sits in parentheses after date.
        /// </summary>
        public const string NewOrderNumberInDay = "New order number (date {0})";
        public const string NewPriceCurr = "New price in {0}";
        public const string NewPriceFormationMethod = "New price formation method";
        public const string NewPriceFormationMethods = "New price formation methods";
        public const string NextNumber = "Number";
        public const string NextPONum = "Next payment order number";
        public const string NoAvailablePartiesWithBarcodeInProperty1 = "There is no batch with value of Property 1";
        public const string NoCalcBonusesWhenRePay = "Do not calculate bonuses in case of bonus payments";
        public const string NoCashShort = "Non-cash";
        public const string NoneOfContractsIsBonusCard = "\"Bonus card\" is not selected on these contracts";
        public const string NoPriceChanged = "No product's price has been changed";
        public const string NoPricesToExport = "Pricelist with Your specified filters is empty";
        public const string NotAllowAddRowForReturn = "It is not allowed to add a new row in the return document with a base";
        public const string NotAllowChangeBonusForReturn = "It is not allowed to add or reduce bonus in the return document with a base";
        public const string NotAllowChangeCardForReturn = "It is not allowed to remove the buyer's card in the return document with a base";
        public const string NotAllowChangePriceForReturn = "In return document product's sale price cannot be edited";
        public const string NotAllowedToChangeBillCashDesk = "You are not allowed to choose cash desk in ECR Check other than \"{0}\" cash desk mentioned in Documents options.";
        public const string NotAllowedToChangeBillStorage = "You are not allowed to choose storage in ECR Check other than \"{0}\" storage mentioned in Documents options.";
        /// <summary>
        /// Three slots in reading order: after On, after in order and after for Item.
        /// </summary>
        public const string NotExistMapForAllMT = "On {0} in order {1}  for Item {2} supplier external code is not matched";
        public const string NotExistRev = "None of the selected accounts can be revaluated";
        /// <summary>
        /// {0} is the group and {1} the missing accumulator value in quotes.
        /// </summary>
        public const string NotHaveAParent = "{0} Product group's accumulator: \"{1}\" is missing from \"Products and services groups\" directory";
        public const string NotInAccountsInBank = "{0} Settlement account is missing from \"Settlement accounts\" directory";
        /// <summary>
        /// {1}, the contract, is quoted and printed first; {0}, the partner, is printed last.
        /// </summary>
        public const string NotInContract = "\"{1}\" contract is not signed with {0} partner";
        public const string NotInCountry = "{0} country is missing from \"Countries\" directory";
        public const string NotInCurr = "{0} currency is missing from \"Currencies\" directory";
        public const string NotInKassa = "{0} cash desk is missing from \"Cash desks\" directory";
        public const string NotInMaterials = "{0} product is missing from \"Products and services\" directory";
        public const string NotInMaterialsByMTID = "Product with {0} inner system number(ISN) is missing from \"Products and Services\" directory.";
        public const string NotInMTGroup = "{0} product group is missing from \"Products and services groups\" directory";
        /// <summary>
        /// NotInMTQntUnits prints {1}, the product, before {0}, the unit, while
        /// NotInMTQntUnitsByMTID prints {0}, the unit, before {1}, the inner system number. The
        /// same two orders repeat in NotInQntUnit and NotInQntUnitByMTID.
        /// </summary>
        public const string NotInMTQntUnits = "{1} product with \"{0}\" unit of measure is missing from \"Unit of measures\" subdirectory of \"Products and Services\" directory.";
        public const string NotInMTQntUnitsByMTID = "\"{0}\" Unit of measure of product with {1} inner system number (ISN) is missing from \"Unit of measures\" subdirectory of \"Products and Services\" directory.";
        public const string NotInParties = "{0}, ({1}) batch does not exist";
        public const string NotInPartnerGroup = "{0} partner group is missing from \"Partners groups\" directory";
        public const string NotInPriceType = "{0} price type is missing from \"Price type\" directory";
        public const string NotInProducer = "{0} producer is missing from \"Producers\" directory";
        public const string NotInProperies = "\"{0}\" properties type is missing from directory “Properties types”";
        public const string NotInQntUnit = "{1} Product's \"{0}\" unit of measure is missing from \"Unit of measure\" Directory";
        public const string NotInQntUnitByMTID = "\"{0}\" Unit of measure of product with {1} inner system number(ISN) is missing from \"Unit of measures\" directory.";
        public const string NotInService = "{0} Service is missing from \"Products and services\" directory";
        public const string NotInStorage = "{0} Storage is missing from  \"Storages\" directory";
        public const string NotInSubstituteItemGroup = "\"{0}\" substitute item group is missing from \"Substitute Item Groups\" directory";
        public const string NotIsBonusedContracts = "None of selected contracts is with bonus";
        public const string NotMatchedDocs = "Does not match any documents";
        /// <summary>
        /// NotUnitForMaterial and NotUnitForMaterialID both take the product as {0} and the unit as
        /// {1}; they differ only in the words around the product.
        /// </summary>
        public const string NotUnitForMaterial = "{0} product does not have {1} unit of measure";
        public const string NotUnitForMaterialID = "Product with {0} system number does not have {1} Unit of measure";
        public const string NPassport = "By";
        public const string OldCost = "Old cost";
        public const string OnlineBankQueries = "Online queries";
        public const string OnlineBankShowDailyRemTurn = "Show daily rems/turns";
        public const string OnlineBankShowInNCC = "Show in \"{0}\"";
        public const string OnlineBankStatement = "Bank statement";
        public const string OnlyOneContractCanbeIsDefault = "Default contract can be only one";
        public const string OnlyOneSettlAccInBankCanbeIsDefault = "Default settlement account can be only one";
        public const string OpenCashierShift = "Open shift";
        public const string OpenMTBillExist = "Unclosed Sale (Bill) need to be registered or drafted";
        public const string OperationDetail = "Show the operations";
        public const string OperationsJournal = "Operations journal";
        public const string OperAvailability = "Operation access";
        public const string OtherCashin = "Other Cash In";
        public const string OtherCashOut = "Other Cash Out";
        public const string OtherExpense = "Other decrease of debt";
        public const string OtherIncome = "Other income";
        public const string OtherInformation = "Other data";
        public const string OutStorage = "Storage output";
        /// <summary>
        /// {0} follows on, inside a question that expects a yes or no answer.
        /// </summary>
        public const string OverwritePrices = "There are defined prices on {0} for several products. Register new prices for them?";
        public const string PageDown = "Page down";
        public const string PageUp = "Page up";
        public const string PaidByBonus = "Paid by bonus";
        public const string ParTAccRepCurFC = "Show amounts in currency";
        public const string ParTAccRepCurNC = "Show amounts in AMD";
        public const string ParTAccRepCurNFC = "Show amounts both in AMD and in currency";
        public const string PartGpChildrenExist = "Deleting this partner group is not allowed, it has subgroups";
        public const string PartGpChildrenExistWithCode = "Deleting \"{0}\" partners group is not allowed, it has subgroups";
        public const string PartiesValuesChanged = "Batches values changed";
        public const string PartnerCard = "Partners card";
        public const string PartnerCode = "Partner code";
        public const string PartnerCodeIsNotExist = "\"{0}\" code of partner is missing from \"Partners\" directory";
        public const string PartnerContracts = "Contracts, {0} - {1}";
        public const string PartnerDataFromB2B = "Partner's data from b2b.quatavik.example";
        /// <summary>
        /// {0} and {1} are the table and the field, both inserted without quotes.
        /// </summary>
        public const string PartnerExistenceInTableByField = "Table {0} by field {1} contains row with specified partner.";
        public const string PartnerExistenceInUserParamsTable = "In Users documents options there is an entry with the given partner.";
        public const string PartnerExistenceInUserParamsTableWithCode = "In Users' Documents options there is an entry with the \"{0}\" partner.";
        public const string PartnerExists = "Exists partner of given type";
        public const string PartnerGroup = "Partner's group";
        /// <summary>
        /// The group goes in {0} and the partner type in {1}, both quoted.
        /// </summary>
        public const string PartnerGroupExistsPartnerTypeWithCode = "Partners' group \"{0}\": There is a partner of type \"{1}\"";
        public const string PartnerGroupRowChangedWhenDeleted = "\"{0}\" partners' group was changed during your deletion. Update the folder and retry the action.";
        public const string PartnerIDIsNotExist = "\"{0}\" inner system number(ISN) of partner is missing from \"Partners\" directory";
        public const string PartnerMTDirectoryForMT = "Suppliers products (product {0} - {1})";
        public const string PartnerMTDirectoryForServ = "Suppliers services (service {0} - {1})";
        public const string PartnerMTOptions = "Suppliers external Items list accounting";
        public const string PartnerMTOrService = "Supplier product or service";
        public const string PartnerOp = "Partners' operations";
        public const string PartnerOpJournal = "Partners operations journal";
        public const string PartnerOpJournalShort = "Operations journal";
        public const string PartnerRem = "Debt";
        public const string PartnerRemains = "Partners balances";
        public const string PartnerRemainsShort = "Balances";
        public const string PartnerRemCorrection = "Revise partner debt";
        public const string PartnerRemGroupCorrection = "Revise partner debt (group)";
        public const string PartnerRemMove = "Partner's debt movement";
        public const string PartnerRowChangedWhenDeleted = "\"{0}\" partner's row was changed during your deletion. Update the folder and retry the action.";
        public const string PartnersAccountsInBank = "Partners settlement accounts";
        public const string PartnersCashesAccounts = "Partners, Cashes, Banks";
        public const string PartnersDirectories = "Partners subdirectories";
        public const string PartnerSepContract = "Partner/Contract";
        public const string PartnerSepContractList = "Partners/Contracts";
        public const string PartnersGroupRevaluation = "Partners group revaluation";
        public const string PartnersGroupRevaluationShort = "Partners group reval.";
        public const string PartnersMTAndServices = "Suppliers products";
        public const string PartnersMTDirectory = "Supplier Item list";
        public const string PartnersServicesDirectory = "Suppliers services";
        public const string PartnersTAccount = "Partners T-account";
        public const string PartnerTurn = "Partners turnover journal";
        public const string PartnerTurnShort = "Turnover journal";
        public const string PartnerTypeNotExist = "\"{0}\" partners \"{1}\" group is missing from \"Partners groups\" directory";
        public const string PartnerWithNameDoesNotExistInB2B = "With imputed data no company has been found.";
        public const string PartSettlAccIntegrity = "\"{0}\" partners \"{1}\" settlement account is missing from \"Partners settlement accounts\" directory";
        public const string PartStateRegister = "S/P state regist. N";
        /// <summary>
        /// The slots read {0}, {2}, {1}: contract, partner, currency. With ("C", "USD", "P") the
        /// text begins "C" contract current balance of "P" partner in "USD" currency, so the
        /// partner is passed last.
        /// </summary>
        public const string PartTurnOverWrong = "\"{0}\" contract current balance of \"{2}\" partner in \"{1}\" currency does not equal to debit turnover - credit turnover";
        public const string PartyDetailes = "Usable batch properties";
        public const string PartyExistsOperations = "Exist operations with {0} batch";
        public const string PartyExistsOperationsForDraft = "Exist operations with {0} batch";
        public const string PartyMTIDinequality = "Product's mismatch in \"{0}\" batch document";
        public const string PartyNotExist = "\"{0}\" batch not exists.";
        public const string PartyOptions = "Batch options";
        public const string PassMagneticCard = "Swipe the card through the reader";
        public const string PayByBonus = "With bonus";
        public const string Payer = "Received";
        public const string PaymentByBank = "Non-cash payment";
        public const string PaymentByBonus = "Payment by bonus";
        public const string PaymentByCash = "Cash payment";
        public const string PaymentByPrePay = "Prepayment"; 
        public const string PaymentFromCustomer = "Customer payment";
        public const string PaymentsForPrint = "Payments";
        public const string PaymentShort = "Paym.";
        public const string PaymentsLabelForPrint = "Label for \"Payments\" field";
        public const string PaySummLessTotalSumm = "Payables amount bigger than total amount";
        public const string PayWithPlasticCart = "Non-cash payment";
        public const string PercentCustomDuty = "Percent/Customs duty";
        public const string PercentSymbol = "%";
        public const string Picture = "Picture";
        public const string PieceItemOptions = "Parameters for piece items on scales";
        public const string PlasticCart = "Non-cash";
        public const string PlasticCartPayment = "Non-cash";
        public const string PlasticCartPaymentDialog = "Non-cash";
        public const string PlasticCartTypes = "Plastic cards types";
        /// <summary>
        /// {0} is the PLU code and {1} the product it is already assigned to.
        /// </summary>
        public const string PLUCodeAlreadyExist = "\"{0}\" PLU code is assigned to \"{1}\" product";
        public const string PLUCodeInElScale = "PLU code in el. scale";
        public const string PLUCodeNegetivValueErrorMessage = "PLU code can not be negative";
        /// <summary>
        /// {0} is the maximum number of symbols.
        /// </summary>
        public const string PLUCodeOutOfLengthErrorMessage = "PLU code's length cannot exceed {0} symbols";
        public const string Plus = "(+)";
        public const string Point = "Point";
        public const string PointOfSalePOS = "Point of sale";
        public const string PoleDisplay = "Customer display";
        public const string PoleDisplayOptions = "Customer display options";
        public const string PoleDisplayOptionsBackground = "Background";
        public const string PoleDisplayOptionsHeader = "Header";
        public const string PoleDisplayOptionsMonitor = "Monitor";
        public const string PoleDisplayOptionsPicture = "Product Picture";
        /// <summary>
        /// Four lines: an opening sentence, then three lines each starting with a hyphen and two
        /// spaces; the menu and field names inside are literal text.
        /// </summary>
        public const string POSOptionsInfoMessage = "Full regulations of user's Point of sale (POS) workplace are made from Document's Options.\r\n-  In General section you set default values - Storage, Cash, Currency, Seller\r\n-  In Sale (Bill) section you regulate the following options - Current row panel, Price type, Price rounding degree, Product and ECR checks, POS-terminal and hot keys of Commands";
        public const string POSTerminal = "POS terminal";
        public const string POSTerminalContract = "POS Terminal provision contract";
        public const string POSTerminalPart = "POS Bank";
        public const string Postponed = "Delayed bills";
        public const string Prefix = "Prefix";
        public const string PrePayment = "Prepayment";
        public const string PrepaymentByCard = "Prepayment (Card)";
        public const string PrepaymentCash = "Prepayment (Cash)";
        public const string PrepaymentReturn = "Prepayment return";
        public const string PriceCurr = "Price in {0}";
        public const string PriceExistsQNT = "Exists price in given measurement unit";
        /// <summary>
        /// {0}, the product, and {1}, the unit, are printed after the parenthesized {2}, the price
        /// list, and {3}, the date, so reading order and argument order differ.
        /// </summary>
        public const string PriceForMTandQNTExists = "There is registered price (Pricelist-\"{2}\", date-\"{3}\") with {0} product's {1} unit of measure.  Firstly, delete that price.";
        /// <summary>
        /// The product is wrapped in single quotes here, while QuantityIsPositiveForMT puts it in
        /// escaped double quotes followed by a space before the closing parenthesis; the two checks
        /// render their values differently.
        /// </summary>
        public const string PriceIsPositiveForMT = "Price must be greater than zero (product '{0}')";
        public const string PriceListCost = "Price in Pricelist";
        public const string PriceListCostWithoutVAT = "Price in Pricelist (without VAT)";
        public const string PriceRoundDegree = "Price rounding degree";
        public const string PricesFormation = "Formation of prices";
        public const string PricesInputing = "Enter new prices";
        public const string PricesNotChange = "No price has been changed during the operation";
        public const string PriceSumma = "Price/Amount";
        public const string PriceSummaCurr = "Price in curr./Amount in curr.";
        public const string PriceType = "Price type";
        /// <summary>
        /// Three slots in reading order: price type, partner, contract.
        /// </summary>
        public const string PriceTypeinContract = "{0} price type is used in \"{1}\" partner's \"{2}\" contract";
        public const string PrintBonusAsCash = "Print bonus as cash";
        public const string PrintCheck = "Print";
        public const string PrintCopies = "Copies";
        public const string PrintCreditAsCash = "Print credit as cash";
        public const string PrintCreditAsCompensation = "Print credit as compensation";
        public const string PrintDiscount = "Print discount";
        public const string PrintECRCashIn = "Print cash in ECRC";
        public const string PrintECRCashOut = "Print cash out ECRC";
        public const string PrintECRPrepayment = "Print prepayment ECRC";
        public const string PrintECRPrepaymentReturn = "Print prepaym. ret. ECRC";
        public const string PrintForAltUnit = "Print for additional measurement unit";
        public const string PrintIDCard = "Print ID Card";
        public const string PrintLabel = "Print label";
        public const string PrintOnCheckPrinter = "Print on check printer";
        public const string PrintShort = "Pr.";
        public const string ProcessUnprocessed = "Register draft documents";
        public const string ProducerInMaterials = "{0} Producer cannot be deleted";
        public const string ProducerInParties = "A batch exists with {0} producer";
        public const string Profit = "Profit in AMD";
        public const string ProfitCur = "Profit in {0}";
        public const string ProfitPercentCur = "Profit (%) in {0}";
        public const string ProgramName = "AS-Trade";
        public const string Properties = "Properties";
        public const string PropertiesListsValues = "Properties values";
        public const string PropertyValueDoesNotExist = "For the property type \"{0}\" value \"{1}\" does not exist";
        public const string PurchaseDocumentsJournal = "Purchase documents";
        public const string PurchasePrice = "Document's purchase price";
        public const string Purchases = "Purchases";
        public const string QntUnit = "Unit of measure";
        public const string QTYBegin = "Starting quantity";
        public const string QTYEnd = "Ending quantity";
        public const string QTYIn = "Qnt. in";
        public const string QtyMinus = "Qty. -";
        public const string QTYOut = "Qnt. out";
        public const string QtyPlus = "Qty. +";
        public const string QU = "U/M";
        public const string QuantityAndSum = "Qauntity/sum";
        public const string QuantityIsPositiveForMT = "Quantity must be greater than zero (product \"{0}\" )";
        /// <summary>
        /// ReceivablesConfirmExceed and ReceivablesExceedDenied share one contract slot. The first
        /// adds a request for confirmation; the second ends with a trailing space after the closing
        /// quote, which is part of the value.
        /// </summary>
        public const string ReceivablesConfirmExceed = "Partners receivables exceeding the receivables limit in \"{0}\" contract. Confirm document registration.";
        public const string ReceivablesExceedDenied = "Partners receivables exceeding the receivables limit in \"{0}\" contract ";
        public const string ReceivablesLimit = "Receivables limit";
        public const string ReceivablesLimitMustBeZero = "Receivables limit cannot be selected if receivables control function is not enabled";
        public const string ReceivedServicesJournal = "Input order and received services journal";
        public const string ReceivedTaxInvoicesJournal = "Received invoices journal";
        public const string Receiver = "Receiver";
        public const string ReconciliationStatementsJournal = "Reconciliation statements journal";
        public const string RecordInDiscountServer = "Registration In Discount Server";
        public const string RemainsAMD = "Balance in AMD";
        public const string RemainsCur = "Balance in currency";
        public const string RemainsforDate = "Account balance as of {0}";
        /// <summary>
        /// {0} is the account and {1} the currency, in reading order.
        /// </summary>
        public const string RemExistWithAccAndCur = "Balance by \"{0}\" account and in \"{1}\" currency has been entered";
        public const string RemInput = "Enter balance";
        public const string RemoveDSTransactions = "Delete discount server's operations";
        public const string RemovePrepaymentTypeAndMergeAccRest = "Modifying partners' prepayment rows";
        public const string RemShort = "Bal.";
        /// <summary>
        /// RemWithCurr and RemWithNC start with a space and a hyphen, so they can be appended
        /// directly to another caption. WithAMD and WithCurr near the end also start with a space
        /// for the same kind of concatenation.
        /// </summary>
        public const string RemWithCurr = " - in currency";
        public const string RemWithNC = " - identical Drams";
        public const string RePay = "Repay(-)";
        public const string RequestQuantity = "Request quantity";
        public const string RetailAvailabilityPrice = "Retail price";
        public const string RetailReports = "Retail reports";
        /// <summary>
        /// {0} is the report name placed first; the sentence fixes the storage type.
        /// </summary>
        public const string RetailRepsForRetailStorages = "{0} report can be created only for retail storages";
        public const string RetailRevalOnlyForRetailStorage = "Products revaluation (Retail) document can be created only if input storage is retail type.";
        public const string RetailWord = "Retail";
        public const string ReturnArchivationLogComment = "During archivation process base document's field has been emptied.";
        public const string ReturnByCardSumGreaterThanBaseDocByCardSum = "Returning noncash amount is greater than noncash amount in base document";
        public const string ReturnByCardSumMustBeZero = "In case of return, non-cash amount must be 0";
        public const string ReturnByCashSumGreaterThanBaseDocByCashSum = "Returning cash amount is greater than cash amount in base document";
        public const string ReturnSumGreaterThanTotalSum = "Returning total amount is greater than total amount";
        public const string ReturnSumLessThanTotalSum = "Returning total amount is less than total amount";
        public const string ReturnSumsNotSet = "You need to fill returned amounts";
        public const string ReturnToSuppvalidate = "Return to supplier document can be created only for correction invoice";
        public const string ReturnWithoutBase = "Sale's bill number is not specified, register return without base?";
        public const string ReturnWord = "Return";
        public const string RevalBankAccs = "Settlement accounts balances";
        public const string RevalCashes = "Cash desks balances";
        public const string RevalCashesBankAccsPartners = "At least one of the check boxes must be checked";
        public const string RevalPartners = "Partners balances";
        /// <summary>
        /// Two lines; the second is enclosed in parentheses and names check boxes literally.
        /// </summary>
        public const string RevMaterialFromRemains = "Product revaluation is done from context menu of \"Products balance\" report\r\n (If \"By different accounts \" and \"By different batches\" check boxes are selected)";
        public const string RevPartnerFromRemains = "Group revaluation of partners is done from context menu \r\nopening from report of  \"Partners balance\".";
        /// <summary>
        /// {0} is the rounding step appended after Round to.
        /// </summary>
        public const string RoundTo = "Round to {0}";
        public const string RoundToUpper = "Always round up";
        public const string RowIsAlreadyDeleted = "The row is already deleted";
        public const string RowsMustHaveSameStorage = "The selected row must have the same storage.";
        public const string Sale = "Sale";
        public const string SaleConsultantCaption = "Remove";
        public const string SaleConsultantCaption1 = "Seller";
        public const string SaleNumber = "Sale N";
        public const string SalePrice = "The sale price listed in the document";
        public const string SalePriceCurr = "Sale price {0}";
        public const string SalePriceShort = "Sales price";
        public const string SalePriceType = "Sales price type";
        public const string SaleRetailForSameStorage = "It is not allowed to create Sale (Retail) document for different storages";
        /// <summary>
        /// Five slots: the period bounds {0} - {1}, then three values after Storages: separated by
        /// commas inside the parentheses. All five must be supplied even when fewer storages apply;
        /// an empty string can be passed for an unused slot.
        /// </summary>
        public const string SalesAnalisysCaption = "Sales analysis for {0} - {1} period (Storages:{2}, {3}, {4} )";
        public const string SalesBetween = "Sales journal {0} - {1}";
        public const string SalesConsultant = "Seller";
        public const string SalesConsultants = "Sellers";
        public const string SaleShort = "Sale";
        public const string SaleSum = "Sale amount";
        public const string SalesWithZeroCost = "Sell with 0 cost";
        public const string SaleVATSumm = "VAT of sale’s amount";
        /// <summary>
        /// {0} is inserted between There is no and with mentioned ECR check.
        /// </summary>
        public const string SaleWithERCRNNotExist = "There is no {0} with mentioned ECR check";
        public const string SavePrices = "Save prices";
        public const string SaveSalePrices = "Save sale prices";
        public const string ScaleType = "Scale type";
        public const string ScaleTypes = "Scale types";
        public const string ScannerOptionsMustBeSet = "To turn scanner on the parameters should be filled.";
        public const string ScannerReadMode = "Bar code double scanning";
        public const string ScannerReadModes = "Scanner use modes";
        public const string SearchBarCodeInPartiesWithProperty1 = "Search barcode by Property 1 code";
        public const string SelectedDocsDatesAreDifferent = "Selected documents dates are different";
        public const string SelectProductsAndImport = "Select products and import to AS-Trade system.";
        public const string Sender = "Sender";
        public const string ServiceIncomType = "Service purchasing type";
        public const string ServiceIsComplectPart = "\"{0}\" service is already a component of the \"{1}\" kit";
        public const string ServicePrice = "Service price {0} - {1}";
        /// <summary>
        /// ServicePrices mirrors MTPrices with four slots, and ServicePricesByPriceType mirrors
        /// MTPricesByPriceType with five.
        /// </summary>
        public const string ServicePrices = "Service prices  {0} - {1} ({2} - {3})";
        public const string ServicePricesByPriceType = "Service prices {0} - {1} (Service: {2} - {3},price type:{4})";
        public const string ServicesList = "Services list";
        public const string ServiceWithNameDoesNotExist = "Service with the name \"{0}\" does not exist.";
        public const string SetAsPOSForCurrentDB = "Add to POS list";
        public const string SetFocusOnField = "Shift to field \"{0}\"";
        public const string SetFocusOnGrid = "Shift to Items list";
        public const string SetSalePrices = "Fill sale price";
        public const string SettlAccCurrIntegrity = "\"{1}\" currency of \"{0}\" settlement account is missing from \"Currencies\" directory";
        /// <summary>
        /// {1}, the shift number, is printed first and {0}, the cashier, second.
        /// </summary>
        public const string ShiftNumberWithCashdeskAlreadyExists = "There is \"{1}\" shift number with \"{0}\" cashier already.";
        public const string ShortCostPrice = "Cost․ Price in AMD";
        public const string ShortCostPriceCurr = "Cost․ Price in {0}";
        public const string ShortCostSumma = "Cost․ Amount in AMD";
        public const string ShortCostSummaCurr = "Cost․ Amount in {0}";
        public const string ShortCostVATPrice = "Cost․ Price VAT";
        public const string ShortCostVATSumm = "Cost․ Amount VAT";
        public const string Show = "Show";
        public const string ShowALTQUNIT = "Show quantities with additional units";
        public const string ShowAvailables = "Show availables";
        public const string ShowBonusPoints = "Show bonus points";
        public const string ShowCostAndSalePrices = "Show cost and sale prices";
        public const string ShowCurrSumma = "Show sums in {0}";
        public const string ShowDeleted = "Show deleted";
        public const string ShowDescriptionOnInfoPanel = "Show description on the panel";
        public const string ShowDiscountSumma = "Show discounts";
        public const string ShowGoodsCostInReportsAndDocs = "Show cost of products";
        public const string ShowInfoPanel = "Show current row panel";
        public const string Showing = "Show";
        public const string ShowInPriceListes = "Show in price lists";
        public const string ShowItemPictureOnInfoPanel = "Show image on the panel";
        public const string ShowMinCounts = "Show quantities less than the set minimum";
        public const string ShowMTInclInPriceList = "Show only them which included in price list";
        public const string ShowNCCSumma = "Show sums in drams without VAT";
        public const string ShowNCCSummaWithVAT = "Show sums in drams with VAT";
        public const string ShowOnlyInPrice = "Included in pricelist";
        public const string ShowOnlyNotInPrice = "Not included in pricelist";
        public const string ShowPartnerData = "Show partner data";
        public const string ShowPayments = "Display payments by types";
        public const string ShowPrices = "Show sale price";
        public const string ShowPricesByPT = "Show prices by price type";
        public const string ShowRems = "Show the balance";
        public const string ShowStorageAvailabilityOnInfoPanel = "Show the storage availability on the panel";
        public const string ShowVATSumms = "Show VAT amounts";
        public const string ShowWholeAvailabilityOnInfoPanel = "Show the total balance on the panel";
        public const string Start = "Start";
        public const string StartingSumm = "Initial amount";
        public const string Statistics = "Statistics";
        public const string StorageExistenceInUserParamsTable = "In Users documents options there is an entry with the given storage.";
        public const string StorageIn = "Input storage";
        public const string StorageInMTHI = "With {0} storage there is registered operation";
        /// <summary>
        /// {0} is the user and {1} the storage, in reading order; UserStorageAvailability further
        /// down takes only the user.
        /// </summary>
        public const string StorageNotAvailForUser = "For {0} user \"{1}\" storage is not available";
        public const string StorageNotExist = "\"{0}\" storage is missing from \"Storages\" directory";
        public const string StorageOptions = "Storage options";
        public const string SubDocuments = "Supplementary (additional) documents";
        public const string Substitute = "Substitute";
        public const string SubstituteItems = "Substitute items";
        public const string SubstituteItemsGroup = "Substitute items group";
        public const string SubstituteItemsGroupInMaterials = "\"{0}\" substitute items group cannot be deleted";
        public const string SubstituteItemsGroups = "Substitute items groups";
        public const string SubstituteItemsGroupShort = "Sub. item. group";
        public const string SubstitutionsExists = "Substitute items exist";
        public const string Suffix = "Suffix";
        public const string SumCurIn = "Input amount in currency";
        public const string SumCurOut = "Output amount in currency";
        public const string SummaLowerCase = "amount";
        public const string SUMMABeginCurr = "Starting amount in {0}";
        public const string SUMMABeginNCC = "Starting amount in AMD";
        public const string SummaChange = "Cash change";
        public const string SummaChange1 = "Cash change 1";
        public const string SUMMAEndCurr = "Final amount in {0}";
        public const string SUMMAEndNCC = "Final amount in AMD";
        public const string SUMMAIn = "/Sum in";
        public const string SUMMAInCurr = "Amount input in {0}";
        public const string SUMMAInNCC = "Amount input in drams";
        public const string SummaInWordsAMD = "Amount in words in national currency";
        public const string SummAMD = "Amount in national currency";
        public const string SUMMAOutCurr = "Amount output in {0}";
        public const string SUMMAOutNCC = "Amount output in AMD";
        public const string SummaPart = "Price part";
        public const string SummaRecived = "Received (F6)";
        public const string SummaType = "Amount type";
        public const string SummCurrIso = "Amount in {0}";
        public const string SummPart = "Amount part";
        public const string SumNCC = "Amount in Dram";
        public const string SumNCCIn = "Input amount in AMD";
        public const string SumNCCOut = "Output amount in AMD";
        public const string SumOfDistribution = "Distribution amount";
        public const string SupplyDateIsSmallerThanDocDate = "Supply date is smaller than document's date";
        public const string TableConvertion = "Conversion of table \"{0}\"";
        public const string TAccount = "Product's card";
        public const string TAccountByBank = "T-account (Bank - {0})";
        public const string TAccountByBonus = "Bonus card {0}";
        public const string TAccountByCashDesk = "T-account (Cash desk - {0})";
        /// <summary>
        /// Four slots: the product pair {0} - {1} and the period pair {2} - {3}.
        /// </summary>
        public const string TAccountByMaterial = "Product's card {0} - {1} in period, {2} - {3}";
        public const string TAccountByPartner = "T-account (Partner - {0})";
        public const string TakeRowQty = "Take row quantity";
        public const string TaxInvTypeAccDoc = "Waybill";
        public const string TemplatesDescription = "Description";
        public const string TemplatesInvList = "Reference about tax accounts";
        public const string TerminalType = "Terminal type";
        public const string TerminalTypes = "Terminal types";
        public const string TheBarCode = "Barcode";
        public const string TheCard = "the card";
        public const string TheMaterialCode = "Product's code";
        public const string ThereIsNoSubstitution = "There is no substitutes for \"{0}\" product";
        public const string TimePeriodOverlapping = "The time period overlaps";
        public const string ToBonus = "To bonus";
        public const string TotalBonus = "Total (Bonus)";
        public const string TotalShort = "Total";
        public const string TouchScreenMode = "Touch screen";
        public const string TransactionDate = "Transaction date ";
        public const string TransferringMTOverheadExpToDocs = "Transferring overhead expenses to documents table";
        public const string TransitBankPartner = "Transit Bank";
        public const string TransitPartner = "Transit Partner";
        public const string TurnedOnb2bquatavikDiscountServer = "Connected to b2b.quatavik DS";
        public const string TurnInAMDIn = "Input in AMD";
        public const string TurnInAMDOut = "Output in AMD";
        public const string TurnInCurrency = "Input in currency";
        public const string TurnInCurrencyOut = "Output in currency";
        /// <summary>
        /// Four slots separated by vertical bars, which are plain text; {3} sits in parentheses
        /// after must be.
        /// </summary>
        public const string TurnOverAcc = "Turn. debit {0} | Turn. credit {1} | Curr. balance {2} (must be {3})";
        public const string TurnOverWrong = "\"{0}\" \"{1}\" current balance in \"{1}\" currency does not equal to debit turnover - credit turnover";
        public const string UnitInMTQNTUNITS = "{0} unit of measure cannot be deleted: it is assigned unit of measure for Product or service.";
        public const string UnsetAsPOSForCurrentDB = "Remove from POS list";
        public const string UpdateAvailable = "Update available";
        public const string UpdatedDocumentsCount = "Updated documents quantity - {0}";
        public const string UseBonus = "During sale use bonus system";
        public const string UseBonusExtension = "Use bonus calculation’s extension mode";
        public const string UseCurrentDate = "Use current date";
        public const string UsedBonusValidate = "Bonus redemption must not exceed earned bonus";
        public const string UseDiscountExtension = "Use discount calculation’s extension mode";
        /// <summary>
        /// {0} is the limit, followed by a currency word written into the text.
        /// </summary>
        public const string UsedMaxBonusValidate = "Bonus repayment can not exceed the maximum limit - {0} dram";
        public const string UseECRPOS = "Make noncash transaction via ECR POS terminal";
        /// <summary>
        /// {0} is placed between ECR and POS-terminal.
        /// </summary>
        public const string UseECRPOSWrapped = "Make transaction by ECR {0} POS-terminal";
        public const string UseLife = "Exp. date";
        public const string UseLifeLong = "Expiration date";
        public const string UseOnlyNCCForCashierShift = "You aren't allowed to use currency when using cashier shift";
        public const string UsePrePayment = "Prepayment redemption";
        public const string UsePrePaymentPart1 = "Prepay.";
        public const string UsePrePaymentPart2 = "Use";
        public const string UsePrePaymentShort = "Prep. redemption";
        /// <summary>
        /// {0} is the user; UserCannotCreateBillReturn further down uses the same single slot with
        /// a different document name.
        /// </summary>
        public const string UserCannotCreateCashIn = "{0} user has no permission to create Cashin document";
        public const string UserCardNumber = "Card number";
        public const string UserCashesAvailability = "\"{0}\" user's access to cash desks";
        /// <summary>
        /// {0} is the user in quotes.
        /// </summary>
        public const string UserOwnsDocuments = "There are documents created by \"{0}\" user. Deleting user is not allowed.";
        public const string UserStorageAvailability = "{0} user's storage availability";
        public const string ValidateAccAndActualQty = "Accounted and actual quantities cannot be simultaneously zero";
        public const string ValidateAccAndActualSumm = "Accounted and actual amounts cannot be simultaneously zero";
        public const string ValidateAmountDramGTZero = "Amount in AMD should be greater than 0";
        /// <summary>
        /// These archivation checks take the date as {0} and the account or cash desk as {1}.
        /// ValidateBonusRemNegative and the ValidatePartnerContractRem entries add a third slot in
        /// which {2}, the agreement, is printed before {1}, the partner.
        /// </summary>
        public const string ValidateBankAccRemCurrZero = "On {0} cannot archive, because on that date \"{1}\" bank account balance is zero in currency, but is not zero in equivalent AMD.";
        public const string ValidateBankAccRemNccZero = "On {0} cannot archive, because on that date \"{1}\" bank account balance is not zero in currency, but is zero in equivalent AMD.";
        public const string ValidateBankAccRemNegative = "On {0} cannot archive, because on that date \"{1}\" bank account has negative balance.";
        /// <summary>
        /// The slots read {0}, {2}, {1}: date, agreement, partner.
        /// </summary>
        public const string ValidateBonusRemNegative = "It is not possible to do the archivation at {0}, since at this date the balance of \"{2}\" bonus agreement of \"{1}\" partner is negative";
        public const string ValidateCashRemCurrZero = "On {0} cannot archive, because on that date \"{1}\" cash desk balance is zero in currency, but is not zero in equivalent AMD.";
        public const string ValidateCashRemNccZero = "On {0} cannot archive, because on that date \"{1}\" cash desk balance is not zero in currency, but is zero in equivalent AMD.";
        public const string ValidateCashRemNegative = "On {0} cannot archive, because on that date \"{1}\" cash desk has negative balance.";
        public const string ValidateCashSmallerTotal = "The cash sum is smaller from total sum";
        public const string ValidateChangeDiscountPrices = "Allow discount prices change";
        public const string ValidateChangePrices = "Confirm prices change";
        public const string ValidateChngCustomsSum = "Confirm the change of customs value";
        public const string ValidateCurCount = "Exchange rate must be greater than zero.";
        public const string ValidateCustomContrIsAMD = "Customs contracts currency should be in AMD";
        public const string ValidateDepthLevIsLimit = "It is impossible to provide that level depth";
        /// <summary>
        /// {1} is printed before {0}; with ("15", "Invoice") the output is "Invoice" by "15" number
        /// exists.
        /// </summary>
        public const string ValidateDocNAlreadyExist = "\"{1}\" by \"{0}\" number exists";
        public const string ValidateECROperatorOrECROperatorPin = "ECR operator or ECR operator pin not set for \"{0}\" cashdesk.";
        public const string ValidateEmptyCurrCode = "Currency code is not filled";
        public const string ValidateEmptyMtList = "Products list is empty";
        public const string ValidateEntrListIsEmpty = "Transactions list is empty";
        public const string ValidateExchRate = "Exchange rate should be greater than zero";
        public const string ValidateIntervalsOfBonusScale = "Bonus scale rows must not intersect";
        public const string ValidateInvalidRecAccKey = "Receiver settlement account is incorrect. Do you want to continue?";
        /// <summary>
        /// {1}, the unit, is printed before {0}, the item.
        /// </summary>
        public const string ValidateMTReturnQntUnit = "\"{1}\" unit of measure of returned Item \"{0}\" cannot be different from unit of measure mentioned in base document";
        public const string ValidatePartnerContractRemCurrZero = "It is not possible to do the archivation at {0}, because at this date the balance of \"{2}\" agreement of \"{1}\" partner is zero in currency, but is not zero in equivalent AMD.";
        public const string ValidatePartnerContractRemNccZero = "It is not possible to do the archivation at {0}, because at this date the balance of \"{2}\" agreement of \"{1}\" partner is not zero in currency, but is zero in equivalent AMD.";
        public const string ValidatePartnerRowInvalidPriceType = "Wrong price type {0}";
        /// <summary>
        /// {0} and {1} are the lower and upper bounds, each in quotes; the constant only states the
        /// range and enforces nothing.
        /// </summary>
        public const string ValidatePercent = "Percent must be greater than \"{0}\" and less than \"{1}\"";
        public const string ValidatePercentInterval = "Discount range rows should not have intersection.";
        public const string ValidatePriceIsPositive = "Price should be greater than zero";
        public const string ValidateQuantIsPositive = "Quantity must be greater than zero";
        /// <summary>
        /// Four slots in reading order: rows quantity, batches quantity, storage, product.
        /// </summary>
        public const string ValidateRowQTYAndPartiesQty = "Rows quantity is not equal to quantity of chosen batches: rows quant. {0}, batches quant. - {1}, storage {2}, product {3}";
        public const string ValidBarCodeUnique = "{0} Barcode is given to  \"{1}\" product or service";
        public const string ValidBarCodeUniqueForQUnit = "{0} Barcode is given to  \"{1}\" product or service with \"{2}\" unit of measure";
        public const string ValidBusAddrListDuplicated = "Record of \"{0}\" additional addresses is duplicate.";
        public const string ValidCardNotExist = "\"{0}\" Card doesn’t exist in Partners/Employees directory";
        /// <summary>
        /// {0} is the archive date and {1} the reliability date.
        /// </summary>
        public const string ValidClosingAndActualneesDate = "Archivation on {0} cannot be made, because it is greater than reliability date {1}.";
        public const string ValidClosingDateForDocTypes = "On {0} cannot archive, because after that date \"{1}\" document exists, which is based on document registered before archive date.";
        public const string ValidCreateDocFromGoodsAvail = "Documents can be created from the context menu of \"Products balance\" report, if \"By different storages\" and \"By different batches\" check boxes are selected.";
        public const string ValidCreateDocFromGoodsRetailAvail = "Documents can be created from the context menu of \"Products balance (Retail)\" report, if \"By different storages\" check box is selected.";
        public const string ValidCreateDocFromGoodsTurnOver = "Documents can be created from the context menu of \"Products turnover\" report, if \"By different storages\" and \"By different batches\" check boxes are selected.";
        public const string ValidDbCrCurrs = "Debit and Credit currencies do not match";
        public const string ValidDefaultAccInBankDelete = "The main settlement account cannot be deleted";
        public const string ValidDiscountCardNotExist = "\"{0}\" Card Not Exist in Partners contracts directory.";
        /// <summary>
        /// {0} is the card code, {1} the partner and {2} the contract, in reading order.
        /// </summary>
        public const string ValidDiscountCardUnique = "{0} card code is assigned to \"{1}\" partner, \"{2}\" contract";
        public const string ValidEmployeeCardUnique = "\"{0}\" Card is assigned to employee \"{1}\"";
        /// <summary>
        /// The bounds 100 and 1000 are written into the text, not passed as arguments, so changing
        /// the allowed range elsewhere also requires editing this sentence.
        /// </summary>
        public const string ValidExtraValue = "Added value % should be greater than 100 and smaller than 1000";
        public const string ValidMasterRestore = "The backup of {0} cannot be restored on another database";
        public const string ValidMtInventory = "In products list \"{0}\" product exists";
        /// <summary>
        /// ValidMtInventoryRetail, ValidMtInventoryRetail2 and ValidMtInventoryRetail3 have
        /// identical text with three slots: product, unit and price.
        /// </summary>
        public const string ValidMtInventoryRetail = "In products list \"{0}\" product with  \"{1}\" unit of measure and {2} price exists";
        public const string ValidMtInventoryRetail2 = "In products list \"{0}\" product with  \"{1}\" unit of measure and {2} price exists";
        public const string ValidMtInventoryRetail3 = "In products list \"{0}\" product with  \"{1}\" unit of measure and {2} price exists";
        public const string ValidMTMoveStoragesvalues = "Entrance and exit storages are the same";
        public const string ValidPOSCOntractCurr = "POS Terminal provision contract should be in AMD";
        public const string ValidRepeatedRowsPartnerContract = "\"{0}\" partner by \"{1}\" contract is already entered";
        public const string ValidSummaVAT = "The value of \"VAT amount\" must be greater than zero";
        public const string ValidUserCardUnique = "\"{0}\" Card is assigned to user\"{1}\"";
        public const string ValidUserPeriod = "The beginning and the end of the period must both be filled in or empty";
        /// <summary>
        /// Three slots in reading order: field, value, directory.
        /// </summary>
        public const string ValueDoesNotExistInTheListWithName = "\"{0}\" field  value \"{1}\" does not exist in the \"{2}\" directory";
        public const string ViewAvailability = "View access";
        public const string CashIn = "Cash input";
        public const string WarehouseDocumentsJournal = "Warehouse documents";
        public const string WarningNegativExp = "Warn in case of withdraw more than available";
        public const string WatchASTrade7TrainingVideos = "AS-Trade 7 Training Videos";
        public const string WatchPOSVideo = "Watch POS Video";
        public const string Weight = "Weight";
        public const string WeightItem = "";
        public const string WeightItemOptions = "Weight Item Options";
        public const string Whole = "Whole";
        public const string WholeSaleOrRetailStorages = "{0} storages";
        public const string WholeSaleWord = "Wholesale";
        public const string Window = "Windows";
        /// <summary>
        /// WithAccCurrNotExistAccRest takes an account and a currency;
        /// WithAccPartCurrNotExistAccRest and WithAccPartCurrRemExist take partner, contract and
        /// currency in that order.
        /// </summary>
        public const string WithAccCurrNotExistAccRest = "There are no balance for \"{0}\" account \"{1}\" currency";
        public const string WithAccPartCurrNotExistAccRest = "There are no balance for \"{0}\" partner \"{1}\" contract \"{2}\" currency";
        public const string WithAccPartCurrRemExist = "Balance exists for \"{0}\" partner by \"{1}\" contract in \"{2}\" currency";
        /// <summary>
        /// WithAMD and WithCurr start with a space and WithNDS wraps its words in parentheses, so
        /// these are fragments to append to other text rather than standalone captions.
        /// </summary>
        public const string WithAMD = " AMD";
        public const string WithBonus = "By bonus";
        public const string WithCurr = " In currency";
        public const string WithDeletedRows = "With deleted rows";
        /// <summary>
        /// The bracketed members and their _no_bracket counterparts hold the same words with and
        /// without parentheses.
        /// </summary>
        public const string WithNDS = "(VAT included)";
        public const string WithNDS_no_bracket = "VAT included";
        public const string WithoutNDS = "(Without VAT)";
        public const string WithoutNDS_no_bracket = "Without VAT";
        public const string WithPrepayment = "With prepayment";
        public const string WrongComplectPart = "{0} product is already part of \"{1}\" kit";
        public const string WrongNonCashSum = "Wrong non-cash amount";
        public const string XlEmptyServerName = "Server name is empty. Login to AS-Trade program to set server name automatically.";
        /// <summary>
        /// Entries from here to the end follow no alphabetical order.
        /// </summary>
        public const string ExportQuatavikIdentifier = "Export AS-identifier";
        public const string QuantityIsFromElScale = "Quantity is assigned from Electronic Scale";
        public const string QuantityWeightShort = "Qt/Weight";
        public const string ExistsFavMTByGroup = "There is a product or service belonging to this group";
        public const string FavoriteGroups = "Groups of favorites";
        public const string Groups = "Groups";
        public const string ReturnMainLevel = "Return to the main level";
        /// <summary>
        /// The BankCardWith entries are parenthesized suffixes that begin with an opening
        /// parenthesis, so they are meant to follow another caption such as BankCard.
        /// </summary>
        public const string BankCardWithECRPOS = "(ECR POS)";
        public const string BankCardWithIngenicoPOS = "(Ingenico POS)";
        public const string BankCardWithNoPOS = "(no POS)";
        public const string BankCard = "Bank card";
        public const string AmountMustBePositiveForAtLeastOneRow = "The amount of at least one line must be greater than 0";
        public const string AllRowQtyOutZero = "For all specified rows, the value in the column \"Output quantity\" is zero";
        public const string AllRowQtyRemZero = "For all specified lines, the remainders are 0";
        public const string AllowCashInOut = "Allow cash input and output";
        public const string TransitCashDesk = "Transit cashdesk";
        public const string FillDefaultTransitCashDesk = "For cash input or output you need to specify transit cashdesk in the user settings";
        public const string CashOut = "Cash output";
        /// <summary>
        /// {0} is the document number.
        /// </summary>
        public const string CashOutCreatedNotification = "Cash output order with number {0} is reagistered";
        public const string InCashDesk = "Available cash in cashdesk";
        public const string ImmediatlyEditRow = "After selecting the product (service) from the list, open the row's edit window";
        public const string ValidateMTReturnMTCode = "Product with the code \"{0}\" does not exist in the base document";
        public const string QRCodeChooseTransaction = "QR Code choose transaction";
        public const string TransactionId = "Transaction ID";
        public const string TransactionRowNotListed = "Operation string is not specified";
        public const string DontForgetYourCard = "Don't forget to take your bank card";
        public const string DontForgetYourChange = "Don't forget to take your cash change";
        public const string DontForgetYourChangeAndCard = "Don't forget to take your bank card and cash change";
        public const string ReturnBuyerCard = "Return buyer's bank card";
        public const string ReturnBuyerChange = "Return buyer's cash change";
        public const string ReturnBuyerChangeAndCard = "Return buyer's bank card and cash change";
        public const string EditPartner = "Edit Partner";
        public const string EndDateIsRequired = "End date and time of the shift must be both filled or empty.";
        public const string EditGoodOrService = "Edit Product or Service";
        public const string ChooseDocType = "Select the document type";
        public const string DocMTBillReturn = "Return (Bill)";
        public const string ApplyLastPrice = "Apply the last set price and recalculate to the base U/M";
        public const string MTBillPageInfo = "From the current page, the Sale (Check) and Return (Check) documents are configured";
        public const string PartnerEmployeeCardCodeOptions = "Partner/Employee Card Code Parameters";
        public const string PartnerEmployeeCardCodePrefix = "Partner/Employee Card Code Prefix";
        public const string UsePartnerEmployeeCardcodePrefix = "Use prefix to determine card code";
        public const string DocNextMTBillReturnNumber = "Return (Bill) serial number";
        public const string ValueDoesNotExistInTհeMTList = "\"{1}\" value  of \"{0}\" field is not in the \"{3}\" list of \"{2}\" product";
        public const string GoodsBySegment = "Goods by segments";
        public const string GoodsSegmentInGoodsBySegment = "Product segment \"{0}\" cannot be deleted";
        public const string GoodsSegments = "Goods segments";
        public const string SegmentCaption = "Segment name";
        public const string GoodBySegment = "Good by segment";
        /// <summary>
        /// {0} is the item and {1} the segment; the service variant on the next line uses the same
        /// order.
        /// </summary>
        public const string GoodsBySegmentAlreadyExistByGood = "\"{0}\" product is already included in \"{1}\" segment";
        public const string GoodsBySegmentAlreadyExistByService = "\"{0}\" service is already included in \"{1}\" segment";
        public const string Segment = "Segment";
        public const string MaxPercent = "Maximum discount";
        public const string Priority = "Priority";
        public const string SequentialUsage = "Successive application";
        public const string Summation = "Addition";
        public const string DiscountConditionTypes = "Types of conditions";
        public const string DiscountsMergeMethods = "Discounts merge methods";
        public const string UseSelectedPercentDiscount = "Application of % specified for the item";
        public const string UseDiscountPriceType = "Apply discount price type";
        public const string UseDiscountPercent = "% application";
        public const string UsageMethods = "Application methods";
        public const string AlwaysCalcDiscountAuto = "Automatic calculation of discount after each action";
        public const string AddToSegment = "Add to segment";
        public const string Segments = "Segments";
        public const string MtReturnsFromCustomer = "Returns";
        public const string ArithmeticOverflowMessage = "Violation of the limit of numerical value in the pricing formula";
        public const string MTBillRetDiffDocError = "Return (Bill) document cannot be created based on different documents.";
        public const string ErrInvalidBaseDocTypeForMTBillReturn = "Return (Bill) document can only be created based on Sales (Bill) lines ";
        public const string DiscountGroup = "Discount group";
        public const string DiscountGroups = "Discount groups";
        public const string DiscountExistsWithGivenDiscountGroup = "There is a discount from this discount group";
        public const string IsActive = "Enabled";
        public const string UsageMethod = "Application method";
        public const string ValueGreaterOrEqual = "Value is greater or equal";
        public const string Conditions = "Conditions";
        public const string DiscountWindowCaption = "Discount (Application, Terms)";
        public const string GoodDiscountPercentInformation = "Discount % is inherited from the directory (card) of goods";
        public const string IncludeCurrentSale = "Include current sale in accumulation";
        public const string OpenList = "Open list";
        public const string PartnerCardInformation = "Discount % is inherited from the partner contract directory";
        public const string Period = "Period";
        public const string PeriodEnd = "End date";
        public const string PeriodStart = "Start date";
        public const string ScaleInformation = "Scale is applied to the amount of sales document";
        public const string SegmentInformation = "The discount applies to products from the specified segment. If the segment is not specified, then for all products.";
        public const string CloseAfterSelect = "Close after pick";
        public const string ContractName = "Contract name";
        public const string DiscountCodeDoesNotExist = "Discount with code {0} does not exist";
        public const string UserCannotCreateBillReturn = "{0} user does not have permission to create a Return (Bill) document";
        public const string EditOrderMinMax = "Edit ordering parameters";
        /// <summary>
        /// The product goes in {0} and the storage in {1}.
        /// </summary>
        public const string ExistsOrderMinMax = "Ordering parameters for \"{0}\" product and \"{1}\" storage already exists";
        public const string MTOrderMinMax = "Ordering Parameters (min-max)";
        /// <summary>
        /// The \r\n splits the caption into two lines at a fixed point.
        /// </summary>
        public const string BringExpensesToDayEnd = "Move Sales, Returns and\r\nStorage outputs to the end of the day";
        public const string BringIncomesToDayBegin = "Move entries documents to the beginning of the day";
        public const string DiscountLogsJournal = "Discount calculated data";
        public const string DiscountPrice = "Discount price";
        /// <summary>
        /// The without-storage variant takes only the product; the with-storage variant on the next
        /// line adds the storage as {1}.
        /// </summary>
        public const string ConfOrderMinMaxDelWithoutStoage = "Confirm removal of \"{0}\" product ordering parameters.";
        public const string ConfOrderMinMaxDelWithStoage = "Confirm removal of \"{0}\" product of \"{1}\" storage ordering parameters.";
        public const string DiscountsMergeMethod = "Discounts merge method";
        public const string MethodName = "Method name";
        public const string MaterialCaption = "Material caption";
        public const string MaterialCode = "Material code";
        public const string RowNumber = "N in the product list";
        public const string DiscountGroupCaption = "Discount group name";
        public const string UseTypeCaption = "Application method name";
        public const string SubDirectories = "Subdirectories";
        public const string PartnerCardCodeLenght = "Card code length";
        /// <summary>
        /// The example joins three prefixes with a double vertical bar, and
        /// ValidatePrefixContainSymbol rejects a single vertical bar inside a prefix. The two texts
        /// describe the same delimiter from both sides; neither enforces it.
        /// </summary>
        public const string PartnerEmployeeBarcodePrefixButtonInfo = "Use delimiter symbol \"||\" to list more than one prefix in the field, e.g. 100||500||700.";
        public const string UsePartnerCardCodeLenght = "Use card code length";
        public const string ByStorages = "By storages";
        /// <summary>
        /// {0} is the count of edited lines.
        /// </summary>
        public const string MultipleRowsEdited = "{0} lines have been edited";
        public const string NoStrageAvailable = "None of the storages in specified lines are accessible for user {0}";
        public const string OneTimeSaleRowQuantity = "Quantity of line in sales document";
        public const string DiscountCalcTestMode = "New discount calculation mechanism works in test mode.";
        public const string DiscountsCalculation = "Discounts calculation";
        public const string ShowDiscCalcData = "Show discount calculations";
        public const string DuplicatePrintShort = "Duplicate print";
        public const string ECRLastCheck = "Last ECRC";
        public const string CheckRet = "Bill (Return)";
        public const string ECRCheckRet = "ECR chek (Return)";
        public const string MTCheckRet = "Sales Bill (Return)";
        public const string StorageExistenceInMTOrderMinMaxTable = "There are ordering parameters for this storage";
        public const string ShowMessage = "Show message";
        public const string Message = "Message text";
        public const string WrongPeriod = "Start date is greater than End date";
        public const string ValidatePrefixContainSymbol = "Prefix contains symbol \"|\" which is not allowed";
        public const string Prefixes = "Prefixes";
        public const string OneTimeSaleTotalQuantity = "Total quantity of sales document";
        public const string AllowGroupDelete = "Allow batch deletion of documents";
        public const string AllowPOSPrePaymentECRCheck = "Allow to register prepayment receipt and return ECRC";
        public const string AllowPOSChooseBuyer = "Allow to choose buyer from the list";
        public const string POSFindBuyerLine2 = "the buyer";
        /// <summary>
        /// {1}, the field name, is printed before {0}, the row.
        /// </summary>
        public const string TableCellValueIsEmpty = "In the item list the value of \"{1}\" field of \"{0}\" row is empty";
        public const string PriceLowerCase = "price";
        public const string ECRCodeNameWarning = "Attention! It is not recommended to modify line print settings (code, name) during system exploitation. Before editing, you need to evaluate the consequences.";
        public const string ForReturn = "Refund";
        public const string StorageWarning = "Attention! Enabling the checkbox will cause the system to strictly control the accounting of goods by retail prices. After registering the goods turnover, you won't be allowed to disable the checkbox. We strictly recommend to study the application of this accounting in advance.";
        public const string RemoveFromSegment = "Remove from segment";
        public const string POSFindBuyerLine1 = "Find";
        public const string DiscountLogsExistsWithGivenDiscount = "Lines are registered for this discount in \"Discount calculated data\" report";
        public const string GetChange = "Get change";
        public const string PrintPrePaymentRetECR = "Print prepayment return ECRC ";
        public const string FilECRNforPrePaymentReturn = "Specify prepayment return ECR check";
        public const string number = "number";
        public const string Ret = "rtrn";
        public const string Return = "Return";
        public const string PrePayBase = "Base";
        public const string PrePaymentECRN = "Prepayment ECRC N";
        public const string CheckN = "check N";
        public const string CurrentPrices = "Current prices";
        public const string NewPrices = "New prices";
        public const string SavePricesWhenSaveGood = "When saving a product card, new prices will be registered with the current date";
        public const string FixedDiscountAmount = "Fixed amount discount";
        public const string SyncContractsWithb2bquatavikDiscountServer = "Bonus cards automatic synchronization";
        public const string SyncDate = "Last synchronization date";
        public const string DiscountServerCardsSynced = "Data of the partners' bonus agreements were successfully updated";
        public const string PriceDeletetionSuccess = "Prices have been successfully removed";
        public const string PricesFormationSuccess = "Prices have been successfully formed";
        public const string PrintECRAndProductCheck = "Print ECRC and sales bill";
        public const string IsMultipleToConditions = "Apply more than once";
        public const string Branch = "Branch";
        public const string Cashier = "Cashier";
        public const string StaticQR = "Static QR";
        public const string Exclude = "Exclude";
        public const string Include = "Include";
        public const string Application = "Application";
        public const string Method = "Method";
        public const string PhoneNumberForSMS = "Phone number (PayX SMS)";
        public const string PhoneNumberNullText = "8 digits` XX123456";
        /// <summary>
        /// SMSSentText1 and SMSSentText2 form one message over two lines; only the second has a
        /// slot, {0}, for the phone number.
        /// </summary>
        public const string SMSSentText1 = "Payment SMS message was sent";
        public const string SMSSentText2 = "to the phone number {0}";
        public const string GiftWithLowestPrice = "Gift (discount on the minimum price from the list of products for sale)";
        public const string GiftQuantity = "Quantity of gift";
        public const string FillCustomerPhone = "Fill in the buyer's phone number";
        public const string CreateType = "Creation type";
        public const string AdditionalDescription = "Additional specification";
        public const string MTNameEn = "Name (English)";
        public const string MTNameRu = "Name (Russian)";
        public const string OnlineShop = "Online store";
        public const string Gift = "Gift";
        public const string DiscountByGiftSumm = "(discount amount by product's price)";
        public const string DiscountCaption = "Discount name";
        public const string SegmentNegationInformation = "The discount applies to all products except those specified in the segment.";
        public const string SimpleModeSettingsInfo = "Attention! When using coupon in simple mode some setting are ignored.";
        public const string DocDiscountPrice = "Discount price of document";
        public const string ShowAlsoZeroRows = "Show also rows containing 0";
        public const string BySuppliers = "(by suppliers)";
        public const string GiftSet = "Gift set";
        public const string SelectGift = "Choose one of the gifts";
        /// <summary>
        /// {1}, the currency, is printed before {0}, the card number.
        /// </summary>
        public const string CardCurrCodeIsInvalid = "\"{1}\" currency of partner card with number \"{0}\" is not allowed";
        public const string EnableExport = "Activate export";
        public const string ExportInterval = "Export every";
        public const string OnlineShopsProductsPublishing = "Uploading goods and balances of online store";
        public const string RemainsStorage = "Balances storage";
        public const string PerMinute = "minutes";
        public const string PluggedDevice = "Connected device";
        public const string POSTerminals = "POS terminals";
        /// <summary>
        /// {0} is the count; the text covers singular and plural at once with document(s) and
        /// was/were, so no separate singular constant is needed.
        /// </summary>
        public const string CreatedDocCount = "{0} document(s) was/were created";
        public const string SupplyAddress = "Delivery address";
        public const string APIKeysAndSecrets = "API key and secrets ";
        public const string PublishOnlineShopsRemains = "Uploading goods and balances";
        public const string PublishSettings = "Upload settings";
        public const string AcceptedDate = "Valid since";
        public const string AppID = "External application ID";
        public const string AppKey = "External application API key";
        public const string AppName = "External application name";
        public const string AppSecret = "API secret";
        public const string ExpiredDate = "Valid before";
        public const string GenerateNewAppSecret = "Generate a new secret code";
        public const string MessageForAPIConnection = "To connect to the API, you need to send the following App ID and Secret Code to the external application.";
        public const string ProductRead = "Permission to read the balances";
        public const string ExportRealRemains = "Export real balances";
        public const string MessageForSyncSettings = "For synchronization You should give the appropriate settings in Options.";
        /// <summary>
        /// NotDeclaredPricesCount puts its count after a colon and PublishedProductsCount after a
        /// spaced hyphen.
        /// </summary>
        public const string NotDeclaredPricesCount = "Number of goods which do not have specified prices: {0}";
        public const string PublishedProductsCount = "Uploaded goods quantity - {0}";
        public const string RowsNotFoundForSynhronization = "No product / service lines were found for synchronization.";
        public const string OnlineShopServer = "Online store server";
        public const string OnlineShopRemains = "Online store balances";
        public const string WasNotExported = "Not exported";
        public const string Exported = "Exported";
        public const string ExportResult = "Export result";
        public const string ExportResults = "Export results";
        public const string BonusCardIsCanceled = "The bonus card has been canceled. You should choose an active bonus card to calculate the bonus.";
        public const string CashSumma = "Cash";
        public const string CPACode = "CPA code";
        public const string ECRetCheckCrn = "ECR registration number of Return check";
        public const string ECRetCheckNum = "Return check number";
        public const string JSON = "JSON";
        public const string PartSumm = "Partial amount";
        public const string ProportionallyDiscount = "Proportional discount";
        public const string RegistrDate = "Registration date and time";
        public const string RowID = "Lines ID";
        public const string SectionNum = "Dep. ID";
        public const string SectionVAT = "VAT of dep.";
        public const string SectionVatInv = "Dep. taxation mode";
        public const string TotalWithoutVat = "Total amount without VAT";
        public const string TotalWithVat = "Total amount with VAT";
        public const string UsedPrePayment = "Used prepayment";
        public const string ViewECRCheck = "View ECR check";
        public const string APIAccess = "API  accessibility";
        public const string DenyAccess = "Do not provide";
        public const string EmptyExtCode = "External code is empty";
        public const string EmptyPrices = "Prices are not set";
        public const string FullAccess = "Provide real balances";
        public const string LimitedAccess = "Provide with \"in stock\"/\"out of stock\" variations";
        public const string NegativeQnt = "Negative quantity";
        public const string ZeroQnt = "Zero quantity";
        public const string EnableExportChgInfo = "Goods balances automate uploading options change will be affected after next program run!";
        public const string InvalidCharacters = "Invalid characters: {0}";
        public const string PointOfSale = "Point of sale";
        public const string BonusCardIsNotValid = "The bonus card is not valid (sale date is out of validation period).";
        public const string MTEditQuick = "Edit without check (fast version)";
        public const string BonusCardIsNotValidForBSUser = "The bonus card is not valid  (beginning of the card validation period is not specified or sale date is out of validation period).";
        /// <summary>
        /// QRImageContains1/2 and ScanQRForMobileApp1/2 are two-line texts stored as separate
        /// halves with no markers; each half is shown on its own.
        /// </summary>
        public const string QRImageContains1 = "Image contains";
        public const string QRImageContains2 = "external application ID and secret";
        public const string ScanQRForMobileApp1 = "Scan the QR code";
        public const string ScanQRForMobileApp2 = "to connect to the mobile app";
        public const string UseBuyerAddOrEditQuickMode = "Show mane fields when adding or editing a buyer";
        /// <summary>
        /// These synchronization log lines end with result ({0}), one slot for the outcome each;
        /// OnlineShopSyncStart and OnlineShopSyncEnd are fixed.
        /// </summary>
        public const string CalcNewRemsFromDB = "Calculation of product balances from database , result ({0})";
        public const string LastProductsRemsStateComparison = "Comparison with goods sent as a result of recent synchronization, result ({0})";
        public const string LastProductsRemsSynchronizationStateCalled = "Call of products sent as a result of the last synchronization, result ({0})";
        public const string OnlineShopMakingHiddens = "Hidden products editing in the cloud, result ({0})";
        public const string OnlineShopSyncEnd = "End of products balances synchronization";
        public const string OnlineShopSyncStart = "Start of products balances synchronization";
        public const string OnlineShopTimerActivity = "Timer activity";
        public const string SyncronizedProductsSendingToCloud = "Transfer of synchronized products balances to the cloud, result ({0})";
        public const string OnlineShopUserActivity = "User activity";
        public const string OnlineShopProductsFiltering = "Filtering of product balances, result ({0})";
        public const string AllowToRegisterNewBuyer = "Allow to add new buyer";
        public const string NewBuyer = "New buyer";
        public const string OneOfTheFieldsMustBeFilledIn = "One of these fields must be filled in: buyer's name, phone number or email";
        public const string PartnerWithCurrentPhoneNumberExists = "There is already a buyer with the mentioned phone number";
        /// <summary>
        /// PrintDoc puts the document in {0}; PrintTemplateIsMissing on the next line prints {1},
        /// the document, before {0}, the user.
        /// </summary>
        public const string PrintDoc = "Print {0} document";
        public const string PrintTemplateIsMissing = "Print template for {1} document is not selected in options for {0} user.";
        public const string FillLatestCostPrices = "Fill last cost price";
        public const string ShiftAlreadyClosed = "This shift is closed. You should reload the sales window.";
        /// <summary>
        /// FieldValueMustBeLessThanParameter takes the field caption as {0} and the bound as {1};
        /// FieldMustBeNumeric takes only the field caption.
        /// </summary>
        public const string FieldValueMustBeLessThanParameter = "The value of \"{0}\" field must be less than {1}";
        public const string FieldMustBeNumeric = "The value of \"{0}\" field must be numeric";
        public const string AllowToAddNewBuyerWithNotRegisteredBuyerCard = "Allow to add a new buyer when entering an unregistered card";
        /// <summary>
        /// {0} is the card code inside parentheses.
        /// </summary>
        public const string AcceptToAddNewBuyerWithCardCode = "Confirm to add a new buyer (card code {0})";
        public const string BonusAddShort = "Add. to bonus";
        public const string POS_N = "POS-term.";
        public const string ShowGoodsListWithPrices = "Show product list with prices";
        public const string AccRemNotSameCurr = "Document Revise partner debt (group) can only be created when partners with the same currency contract are selected";
        public const string ShowCashDeskAmount = "Display cash balance";
        public const string FiscalIncome = "Fiscal revenue";
        public const string FiscalIncomeVAT = "Fiscal revenue VAT";
        public const string TotalReturn = "Total returns";
        public const string TotalReturnVAT = "Total ret. VAT";
        public const string TotalSale = "Total sales";
        public const string TotalSaleVAT = "Total sales VAT";
        public const string WithUsingPrePaymentSumm = "Incl. the use of prep.";
        public const string PrePaymentReturnShort = "Prepayment ret.";
        public const string SummMustBeGreater = "The total amount of non-cash, credit and bonus payments must be less than the total amount";
        public const string GoodsOperationJournalByParty = "Products operations by batches";
        public const string PrePaymentSymbol = "(P)";
        public const string BirthDayDiscount = "On the occasion of a birthday";
        public const string AfterBDay = "Apply after birthday (day)";
        public const string BeforBDay = "Apply before birthday (day)";
        public const string CorrStorage = "Corresponding storage";
        public const string ParentCaption = "Parent name";
        public const string SalePriceRetail = "Sale price (Retail)";
        public const string CorrStorageCaption = "Corresponding storage name";
        public const string NotTheSameTypeOfStorages = "The warehouses of these lines must be of the same type.";
        /// <summary>
        /// {0} is the minimum length, and {1} follows after the period and a space.
        /// </summary>
        public const string WrongMinLengthOfBarCode = "Barcode length must be at least {0}  characters. {1}";
        public const string ShowDocumentsJournal = "Open the documents journal";
        public const string ExistChildDocByBaseISN = "A document was created based on the selected document ({0})";
        /// <summary>
        /// {0} is the number of minutes inside the sentence; PartContractsCacheRefreshByTimer has
        /// the same slot.
        /// </summary>
        public const string GoodsCacheRefreshByTimer = "Autoupdate selection lists of goods every {0} minutes";
        public const string WithoutParty = "Without batches";
        public const string RemainsStorages = "Balances storages";
        public const string FEFODistibuteLong = "Distribute the quantity by FEFO";
        public const string AdminToolsText = "Management of databases, backups, users and their  permissions";
        public const string AnalysisText = "Analytical graphs and charts, ABC-analysis, best selling products";
        public const string B2BText = "Informative services and el. documents exchange platform";
        public const string CashBankText = "Accounting of cash and non-cash funds, data exchange with AS-Internet Bank";
        public const string PointOfSaleText = "Point of sale for quick customer service, work with shifts";
        public const string PurchasesText = "Procurement and return of goods, cost accounting, settlements with vendors";
        public const string SaleText = "Wholesale and retail sales and returns, calculation of discounts and bonuses, settlements with clients";
        public const string StorageText = "Movement, stocktaking and write off of goods, kitting";
        public const string EInvoicingText = "Tax invoices export, import and online view";
        public const string MTBillReturnIntegrity = "Return (Bill) documents, where there are discounts, but that were not reflected in the Sales analysis";
        public const string ActivateLinksForCodeColumn = "Enable links for product Code";
        public const string ActivateLinksForCodeColumns = "Enable links for product and partner Code";
        public const string ProfitPercentCurByCost = "Profit (%) by cost in {0}";
        public const string ProfitPercentCurBySale = "Profit (%) by sale in {0}";
        /// <summary>
        /// {0} is the discount type name; ConditionOnlyForMTBill later uses the same layout for
        /// conditions.
        /// </summary>
        public const string GiftOnlyForMTBill = "You could define discount type \"{0}\" only for Sale (Bill)";
        public const string DiscountAccumulativeCondition = "\"Accumulated sales amount\" condition is valid only if the partner is mentioned";
        public const string ActualQuantitiesCheck = "Check the actual quantities";
        public const string ShowOnlyVariations = "Show only variations";
        public const string RowIsInDocument = "The row cannot be removed, it is in the document";
        public const string QuantitiesCheckCloseConfirmation = "Complete the inventory without moving the variations to a document?";
        public const string CorrectVariations = "Discrepancies in the document and verified quantities were found.\r\nCorrect deviations?";
        public const string AQCheck = "Check Qty";
        /// <summary>
        /// {0} is the grouped document kind and {1} the base document kind in quotes.
        /// </summary>
        public const string ErrDifferentDocTypeNotAllowedForDocuments = "Grouped {0} document can only be created on the basis of \"{1}\" documents.";
        public const string ErrDifferentContractTypeNotAllowedForDocument = "\"{0}\" document cannot be created on the basis of lines with different contracts";
        public const string ErrDraftStateDocNotAllowedForMTIncomeCashOut = "CashOut document cannot be created on the basis of draft documents.";
        public const string PartContractsCacheRefreshByTimer = "Automatically update lists of partner and contracts every {0} minute";
        public const string RefreshLsits = "Products and partners lists";
        public const string RefreshMT = "products list";
        public const string RefreshPartners = "partners list";
        public const string VariancePercent = "Dev. %";
        public const string ShowLastPurchasePrices = "Show \"Last Purchase Price\" column";
        public const string DirectoriesLog = "History of directories";
        public const string Directory = "Types of directories";
        public const string RetailAccounting = "Products' accounting by retail prices in storage ";
        public const string RetailAccountingDeactivateErr = "The flag \"Accounting of products by retail prices\" cannot be deactivated, because there is accounting data by retail prices.";
        public const string CashOutOpTypeByPlCard = "Return to the plastic card (Print ECR receipt - return of non-cash prepayment)";
        public const string AllowPrintMTCheck = "Allow to print Sales Bill";
        public const string UpdateCurrentRowLatestPurchasePrices = "Update the last purchase price of the current row";
        public const string UpdateLatestPurchasePrices = "Update last purchase prices";
        public const string BarCodeNameAndCodeInputNullText = "Input barcode and press Enter or product code and Code (F8) button or product name and Name (F9) button";
        public const string DiscountDaysHours = "Discount days and hours";
        /// <summary>
        /// {0} is the day on which the times conflict.
        /// </summary>
        public const string WrongTimePeriod = "Beginning time is greater than final time, day {0}";
        public const string ConditionOnlyForMTBill = "You could define discount condition \"{0}\" only for Sale (Bill)";
        public const string AllowShowAvailability = "Display stock availability";
        public const string FATransportationDocuments = "FA transportation documents journal";
        public const string WriteOffTaxInvoicesJournal = "Sales invoices journal";
        public const string ImportSorce = "Source of import";
        public const string DocTypeNotSpecified = "Document type is not specified";
        public const string SubmissionDatePeriod = "Issued period";
        public const string SupplyDatePeriod = "Delivery period";
        public const string WithImage = "with image";
        public const string OldVersion = "Old version";
        public const string TaxCodeIsNotRequired = "TIN is not required";
        public const string DifferentPrepaymentPartner = "Customer and Customer prepayment redemption are different. You must use the document Return (Bill)";
        public const string ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum = "Returning prepayment amount is greater than prepayment amount in base document";
        public const string TypeDoesNotExist = "Product type {0} does not exist";
        public const string CanNotCreateDocWithRetailStorage = "In the case of a retail storage, it is impossible to create a Sales (Invoice) document";
        public const string PartnerBelongToPartGroup = "There are partners belonging to this group of partners. Continue?";
        public const string ProductBelongToGroup = "There are goods or services belonging to this group. Continue?";
        /// <summary>
        /// SalesAveragePrice and AvgPrice both hold Average Sales Price, and DicountPriceType holds
        /// the same text as DiscountPriceType.
        /// </summary>
        public const string SalesAveragePrice = "Average Sales Price";
        public const string AvgPrice = "Average Sales Price";
        public const string AvgPricesFormation = "Average price formation";
        public const string AvgPriceType = "Type of avarage price";
        public const string DicountPriceType = "Discount price type";
        public const string InconsistencyInTotal = "Total amounts discrepancy";
        public const string UseScriptInDiscount = "Apply external module";
        public const string MTSummIntegrityCheck = "Checking the integrity of the amounts of document lists and the products operations journal";
        public const string MTSummIntegrityErr = "Discrepancy between the total amount of good with code \"{1}\" of document \"{0}\" in the document list and in the operations journal";
        public const string MTBarCodes = "Barcodes, {0} - {1} ";
        public const string ComplectationsWithServices = "Kitting document {0} contains a service row";
        public const string IsDistrInProportion = "Distribute proportionately";
        /// <summary>
        /// {1}, the contract, is printed before {0}, the partner.
        /// </summary>
        public const string ContractCurrNotSame = "The currency of \"{1}\" contract  of \"{0}\" partner is incorrect";
        public const string InitialPrice = "Original price";
        /// <summary>
        /// InitialPriceWirhCurr and InitialSummWirhCurr take the currency as {0}; InitialPrice and
        /// InitialSumm are the fixed forms.
        /// </summary>
        public const string InitialPriceWirhCurr = "Original price with {0}";
        public const string InitialSumm = "Original amount";
        public const string InitialSummWirhCurr = "Original amount with {0}";
        public const string CardIsCanceled = "The card has been canceled.";
        public const string CardIsNotValid = "The card is not valid (sale date is out of validation period).";
        public const string ReportType = "Report type";
        public const string ReturnByPrePaySumMustBeZero = "In case of return, the prepayment amount should be 0";
        public const string RussianPassport = "Passport issued by foreign country (RF citizen)";
        public const string IDDocType = "ID document type";
        public const string WithCurrency = "In currency";
        public const string TerminalCode = "Terminal code";
        public const string ProgramNameStart = "AS-Shop";
        public const string TrialModeTimeEndDay = "Your free trial will expire in";
        public const string TrialModeTimeEnded = "Your free trial has expired.";
        public const string CheckMarkingAndBarCode = "Check compliance of products marking and barcode";
        public const string ChooseOnlineStore = "Choose online store";
        public const string CodeInTrade = "AS code";
        public const string Connections = "Connections";
        public const string ImportGoodsFromOnlineStores = "Import online store product list";
        public const string IntegrationSettings = "Connection settings";
        public const string Match = "Match";
        public const string MatchWith = "Match by";
        public const string OnlineStoresGoods = "Online store product list";
        public const string ProductsAndBalances = "Products and balances";
        public const string Token = "Token";
        public const string UnitInTrade = "AS m/u";
        public const string OnlineStoreGood = "Online store product";
        public const string EditDiscounts = "Discount editing";
        public const string KeyboardMode = "Keyboard";
        public const string TouchScreenWithFavoritesMode = "Touch screen (Favorites)";
        public const string YouCanNotRemoveThisRow = "You cannot delete this line";
        public const string AtLeastOneShouldBeSelected = "At least one of the fields of Sales Price Type or Discount Price Type must be specified";
        public const string CanNotBelongToTheSameStore = "The listed products must belong to the same store";
        public const string ErrorsDuringImportPrices = "Price import errors";
        public const string ImportPrices = "Import prices";
        public const string InnerCodeSearch = "Internal code search";
        public const string InFavoritesFirtsGroups = "Show favorite product groups in the list: at the beginning (Yes), at the end (No)";
        public const string RecalcQty = "Recalculate quantity when editing the final amount (applicable to weighted goods)";
        public const string ExportPrices = "Export prices";
        /// <summary>
        /// The slots read {0}, {2}, {1}: import currency, price type currency, then price type.
        /// </summary>
        public const string ImportPriceDifferentCurrency = "The currency \"{0}\" of the import price is different from the currency \"{2}\" of the price type \"{1}\"";
        /// <summary>
        /// Four slots in reading order: item, date, price type, unit.
        /// </summary>
        public const string PriceNotFound = "The price of the product or service \"{0}\" with the date \"{1}\", price type \"{2}\", measurement unit \"{3}\" is not found.";
        public const string CurrencyMismatch = "Price type currency mismatch";
        public const string AddMTFavToUser = "Add to user's favorite products";
        public const string SelectedMaterialsAddToSegment = "The specified products have been added to segment.";
        /// <summary>
        /// {0} is the user in quotes; SelectedMaterialsAlreadyExists later uses the same slot.
        /// </summary>
        public const string SelectedMaterialsAddToSelectedUser = "The specified products have been added to the favorites of \"{0}\" user.";
        public const string GroupList = "Group list";
        public const string GroupsSettings = "Group settings";
        public const string GroupsViewSettings = "Group display settings";
        public const string SelectedMTCanBeGroupedByGroup = "Favorite products can be grouped into groups.";
        public const string AllowChangeCardViewSize = "Allow to change the height of the favorite products card";
        public const string ShowBarCodeInGoodsSelectList = "Show barcode in product selection list";
        public const string InnerStorage = "Internal storage";
        public const string ExportRemains = "Export balances";
        public const string ExportRemainsErrors = "Errors during export of balances";
        public const string OpenItemInStore = "Open product in online store";
        public const string POSCardNumber_NullText = "Buyer card";
        public const string POSGoodName_NullText = "Add product. There are no products in list";
        public const string SelectedMaterialsAlreadyExists = "The specified products are already in the favorites of user \"{0}\".";
        public const string StorageInStore = "Srorage in online-store";
        public const string ActionsAreRecordedWithTheStore = "The store \"{0}\" has a registered transaction.";
        public const string CantRemoveB2B = "Removing the b2b.quatavik platform is prohibited";
        public const string OnlineStoreDocs = "Online store documents";
        public const string OnlineStorePartner = "Online store  (partner)";
        public const string OrderPrefix = "Store order number prefix";
        public const string OrdersBill = "Orders (Sale)";
        public const string ImportNewOrders = "Import new orders";
        public const string ImportOrders = "Import orders";
        public const string ImportOrdersErrors = "Errors while importing orders";
        public const string OnlineStoreOrderID = "OS order ISN";
        public const string UpdateStatus = "Update state";
        public const string MatchingIsCompleted = "Matching completed";
        public const string DefaultCashIsEmpty = "User's default cash desk is not specified";
        public const string OnlineStoreStorageIsMissing = "In the online store settings, Storage field is not specified";
        public const string UpdateOrdersStatusesQuestion = "Update orders status?";
        public const string OnlineOrderExistsWithID = "Online store order number {0} exists";
        public const string UpdateCompletedSuccessfully = "Update completed successfully";
        public const string OnlineStoresIntegration = "Online stores integration";
        public const string OnlineStoresSettings = "Online stores settings";
        public const string UserCanNotSellWith100PercentDiscount = "The user does not have permission to sell all rows at a 100% discount";
        public const string SameAccounts = "Input and output accounts must be different";
        public const string OutputAccount = "From account";
        public const string POSGoodRowDetail_NullText = "Add a product using a scanner or items list";
        /// <summary>
        /// The slots read {2}, {1}, {0}: product, sale, date, so the date is the first argument.
        /// </summary>
        public const string TheItemIsNotImportedOrMatched = "Product {2} of {1} sale by date {0} was not imported or matched";
        public const string NotInSegment = "\"{0}\" segment is missing from \"Segments\" directory";
        public const string ChangeUnit = "Change of base and alternative UoM";
        public const string DifferentCurrAccounts = "Input and output accounts cannot have different currencies";
        public const string NotInDiscountGroups = "\"{0}\" discount group is missing from \"Doscounts groups\" directory";
        public const string DistributedCurrSumma = "Allocated amount with VAT in currency";
        public const string DistributedSumma = "Allocated amount without VAT in dram";
        public const string DistributedVATSumma = "Allocated amount with VAT in dram";
        public const string ImportDataFromASAccountant = "Import data from AS-Accountant";
        public const string DataImportFromASAccountant = "Data import from AS-Accountant";
        public const string CodeOrBarCodeMustBeFIlled = "Product or bar code must be filled";
        public const string Requiredx32ClientForArcus2 = "Non-Cash payment cannot be made through ARCUS 2 POS. It is necessary to install the 64-bit version of ARCUS 2 or use the 32-bit version of the program.";
        public const string Requiredx64ClientForArcus2 = "Non-Cash payment cannot be made through ARCUS 2 POS. It is necessary to install the 32-bit version of ARCUS 2 or use the 64-bit version of the program.";
        public const string ContractCurrencyMismatch = "Contract Currency Mismatch";
        public const string DeviceType = "Device type";
        public const string ElScale = "El. scale (Off-line)";
        public const string Terminal = "Terminal (Off-line)";
        public const string DeviceModel = "Device brand";
        public const string FileToExport = "Export file";
        public const string Device = "Device";
        public const string ElScalesAndTerminals = "El. scales, terminals (Off-line)";
        public const string ExportDate = "Export date";
        public const string ExportForElScaleAndTerminal = "Export (el. scale, terminal)";
        public const string ExportProducts = "Export products";
        public const string GroupElScalesAndTerminals = "Group (el. scales, terminals)";
        public const string AdditionalCaption = "Additional caption";
        public const string TouchScreenWithFavoritesMinSizeMustBe1024 = "Touch screen (Favorites) mode does not work on screens smaller than 1024";
        public const string InputAccount = "Into account";
        public const string DiscountAndPrePayment = "Discount and prepayment";
        public const string PrePaymentECRCheckNum = "Prepayment ECRC N";
        public const string PrintBonusAs = "Print bonus as";
        /// <summary>
        /// {2} is printed first, then {0} as the property type and {1} as the code.
        /// </summary>
        public const string AttributeWithCodeAlreadyExists = "\"{2}\" of property type \"{0}\" with code \"{1}\" already exists";
        public const string AdditionalDescription1 = "Additional specification 1";
        public const string AdditionalDescription2 = "Additional specification 2";
        public const string AttributeValue1 = "Property value 1";
        public const string AttributeValue2 = "Property value 2";
        public const string BonusPercent = "Bonus (%)";
        public const string BonusPoint = "Bonus (Unit)";
        public const string MTListWithoutParties = "Products list (Without batches)";
        public const string MTListWithAll = "Products list (All)";
        public const string MTPartyList = "Products list (Batch)";
        public const string GenderName = "Gender - Name";
        /// <summary>
        /// TaxCode1 through TaxCode8 are declared out of numeric order (5 before 4, 8 before 6 and
        /// 7); each value still carries the number in its name.
        /// </summary>
        public const string TaxCode1 = "Taxpayer’s ID 1";
        public const string TaxCode2 = "Taxpayer’s ID 2";
        public const string TaxCode3 = "Taxpayer’s ID 3";
        public const string TaxCode5 = "Taxpayer’s ID 5";
        public const string TaxCode4 = "Taxpayer’s ID 4";
        public const string TaxCode8 = "Taxpayer’s ID 8";
        public const string TaxCode6 = "Taxpayer’s ID 6";
        public const string TaxCode7 = "Taxpayer’s ID 7";
        public const string UnitCode = "Unit (code)";
        public const string Summa1 = "Amount 1";
        public const string PriceWithoutVAT = "Price (without VAT)";
        public const string PriceWithVAT = "Price (VAT included)";
        public const string SumWithoutVAT = "Amout (without VAT)";
        public const string PriceWithCurrency = "Price (in currency)";
        public const string SumWithCurrency = "Amount (in currency)";
        public const string DocNumWithBarCode = "Document N (barcode)";
        public const string ItemListWithDeletedRows = "Items list (With deleted rows)";
        public const string ItemListWithParty = "Items list (Batch)";
        public const string ContractReceiver = "Contract (Receiver)";
        public const string ComplectWithParty = "Kit (Batch)";
        public const string DocOnlyForWholesaleStoreAndNegativeQty = "{0} document can be created only for wholesale storage";
        public const string ContractCurrMustBeNCC = "The currency of the POS terminal provision contract must be in national currency.";
        public const string CreateDocOnlyForRetailStorage = "Document can be created only for retail storage";
        public const string CreateDocOnlyForWholesaleStore = "Document can be created only for wholesale storage";
        public const string AllowDeleteFullRow = "Allow to delete row comletely";
        public const string MainSupplier = "Main provider";
        public const string CanNotPrintBonusAsPerPaymentWithECRPOS = "In case of ECR (POS) terminal, it is not possible to print bonus as a prepayment";
        public const string ReturnToSupplierNotAllowedWithBonusAccumulation = "It is not possible to create a Return from a customer based on a sale with bonus accumulation. Return is possible only with a document Return (Bill).";
        public const string GoodsReports = "Goods Reports";
        public const string SalesReports = "Sales Reports";
        public const string CasNew = "CAS CL file exchange (xml)";
        public const string Cas = "CAS CL file exchange (xls)";
        public const string ConnectingToElScaleError = "Error connecting to scale.";
        public const string Digi = "DIGI SM file exchange (xml)";
        public const string EraseBeforeExporting = "Clear list before export";
        public const string ImportFromElScale = "Import (el. scale)";
        public const string MassaK = "Massa-K RL (direct connection)";
        public const string ShtrihPrint = "Shtrih-Print file exchange (txt)";
        public const string TMA = "TM-A file exchange  (txt)";
        public const string MassakDeviceSettingsAreMissing = "The device driver is not installed. To connect, please install the required driver (MASSA-K Driver R v. 3.3.0). The driver can be downloaded from the website massa.ru or from the download.quatavik.example platform.";
        public const string ScaleExportedGoods = "Products exported to scale";
        public const string ItemsInElScale = "Scale products";
        public const string ViewScaleItemList = "View scale products";
        /// <summary>
        /// BarCodeCanNotBeConvertedToString, CodeCanNotBeConvertedToString and
        /// PLUCanNotBeConvertedToString each take the field value as {0}.
        /// </summary>
        public const string BarCodeCanNotBeConvertedToString = "{0} barcode field format cannot be converted to numeric";
        public const string CodeCanNotBeConvertedToString = "{0} code field format cannot be converted to numeric";
        public const string PLUCanNotBeConvertedToString = "{0} PLU field format cannot be converted to numeric";
        public const string AlreadyDocBased = "There is a document created based on this document, continue?";
        public const string AddNewMT = "Add new product";
        public const string Calcelled = " ";
        public const string ECRMessageForXXXXXXXX = " ";
        public const string WasNotExportedNotification = " ";
        public const string ExportNotification = " ";
        /// <summary>
        /// {0} follows Deleted.
        /// </summary>
        public const string Removed = "Deleted {0}";
        public const string GoodAddMethod = "Method of adding a product";
        public const string MustStoreGoodDocForAddUnits = "To change units of measurement, you must register this directory";
        public const string GoodAddSimpleMode = "Simple method of adding a product";
        public const string AltUnitCoeff = "Recalculation coefficient";
        public const string SendingItemsToElScale = "Data transfer to scale";
        /// <summary>
        /// {0} is the product and {1} the unit.
        /// </summary>
        public const string BarCodeWithUnitDoesNotExist = "Product {0} does not have a barcode with unit of measure {1}";
        public const string CasDirectConnection = "CAS CL (direct connection)";
        /// <summary>
        /// {0} is inserted after add.
        /// </summary>
        public const string CurrentOperationIsNotAvailableInOfflineMode = "Unable to add {0} in offline mode";
        public const string CodeInScale = "Code on scale";
        public const string ConnectionError = "Connection error";
        public const string DataAnalyzingError = "Data analyzing error";
        public const string DataCompressionHasBeenCompleted = "Data compression has been completed";
        public const string DataCompressionIsInProgress = "Data compression is in progress, please wait";
        public const string DataReceivingError = "Data receiving error";
        public const string DataTransmittingError = "Data transmitting error";
        public const string DriverIsBusy = "Driver is busy";
        public const string FileNotFound = "File not found";
        public const string NoMoreItemsInList = "No more items in a list";
        public const string NoMoreMemoryInTheTerminalForLoadingThisAmountOfData = "No more memory in the terminal for loading this amount of data";
        public const string NoMoreRegistrationsOnUSBFlash = "No more registrations on USB-Flash";
        public const string NoMoreSpaceInDriversBuffer = "No more space in a driver's buffer";
        public const string SettingModeError = "Setting mode error";
        public const string TerminalNotFound = "Terminal not found";
        public const string ThisErrorCodeIsNotSupportedByThisDriverVersion = "This error code is not supported by this driver version";
        public const string WrongPropertysValue = "Wrong property's value";
        public const string EraseItemsFromScale = "Clear items list from the scale";
        public const string ErasingItemsFromScale = "Removing item list from the scale";
        public const string ConfirmErasingItemsFromScale = "Confirm to clear items list in scale";
        public const string DigiDirectConnection = "DIGI SM (direct connection)";
        public const string TMADirectConnection = "TM-A (direct connection)";
        public const string IDDocTypes = "ID document type";
        public const string StorageMustBeWholesale = "The document cannot be created for a warehouse with the Retail (accounting at sales prices) tag";
        public const string AutoSaveInfoMessage = "The system automatically saves the information entered in the POS window to a local computer file.\r\nIf the system crashes, the saved information will be restored when the Sale window is opened for the first time.";
        public const string FoundAutoSavedSale = "Autosave sale detected.";
        public const string HappendEmergencyStopOfApplication = "The system crashed during the last operation.";
        public const string OptionAutoSave = "Autosave document (sale, return) every";
        public const string PrintBarCodeN = "Barcode format N";
        public const string PrintLabelN = "Print label N";
        public const string PieceItem = "Piece item";
        public const string WeighedItem = "Weight Item";
        public const string ShowOnlyUserAWP = "Show only user navigator";
        /// <summary>
        /// {0} is the price type.
        /// </summary>
        public const string ExistDiscountWithPriceType = "Discount exists with {0} price type";
        public const string MertechDirectConnection = "Mertech M-ER 727 (direct connection)";
        public const string ElScalePasswordIsIncorrect = "Scale password is incorrect";
        public const string MerchantStatements = "Merchant Statements";
        public const string PostingDate = "Posting Date";
        public const string IBTransactionDate = "Transaction Date";
        public const string TransactionType = "Transaction Type";
        public const string TransactionCurrency = "Transaction Currency";
        public const string TransactionAmount = "Transaction Amount";
        public const string Commission = "Commission";
        public const string AmountWithoutCommision = "Amount Without Commision";
        public const string MerchantName = "Merchant Name";
        public const string CardType = "Card Type";
        public const string CardBelongingType = "Card Belonging Type";
        public const string RRN = "RRN";
        public const string TerminalNumber = "Terminal Number";
        public const string AuthorizationCode = "Authorization Code";
        public const string DetectedVariations = "Detected variations";
        public const string ProductDataFromB2B = "Product's data from b2b.quatavik";
        public const string ProductVarianceCheckB2B = "Product variance check (b2b.quatavik)";
        public const string VarianceFieldsSelection = "Select fields to be checked for variance";
        public const string IdnetifyProductsByEAN = "Products are identified by an EAN barcode.";
        public const string VarianceNotExist ="There's no variance";
        public const string TokenPan = "Apple Pay/Google Pay Number";
        public const string SyncInterval = "Synchronize every (minutes)";
        public const string Brand = "Brand";
        public const string IncludeVATInCost = "Include VAT in cost";
        /// <summary>
        /// {0} is a caption in quotes; IncludeVATInCost on the line above holds a caption that fits
        /// this slot.
        /// </summary>
        public const string IncludeVATInCostMustBeVAT = "If \"{0}\" is specified, the document must be with VAT.";
        public const string CheckMarking = "Check Marking";
        public const string IgnoreBonus = "Do not calculate bonus";
        /// <summary>
        /// {0} is the product code in quotes.
        /// </summary>
        public const string MarkingHasMismatch = "The number of marking codes for the product with the code \"{0}\" does not correspond to the quantity of the product being sold.";
        public const string ScanDataMatrix = "The product is subject to mandatory marking. Scan the product's DataMatrix code.";
        public const string SaveAndAutoPrintECR = "Automatically print ECR check when registering a document";
        /// <summary>
        /// A two-line caption split by \r\n.
        /// </summary>
        public const string SaveAndPrintECR = "Save and\r\nprint ECR check";
        public const string ClassifierCheck = "There are rows of material(s) with an empty CNFEA classifier.";
        public const string LabelUnit = "Unit of measure of label";
        public const string LabelPriceSettings = "Label Unit Price Settings (legislative change effective from 01.08.2025)";
        public const string UnitPriceCalcExample = "Example of calculating unit price";
        public const string UnitPrice = "Unit price";
        public const string UnitPriceWithBrief = "Unit price/1 UoM";
        public const string UnitPriceWithBriefWithoutRounding = "Unit price/1 UoM (without rounding)";
        public const string ViewExaple = "View example";
        public const string LabelPriceLawText = "According to Article 9.7 of the Law of the RA “On Trade and Services”, the price label must indicate the unit price of the product along with the selling price (the price is set for 1 kg, 1 l, 1 m, 1 m{0}, 1 m{1}, 1 piece).";
        public const string LabelPriceCalcText = "Specify the price type and check the correctness of the calculation of the\r\nunit price of products on the label.";
        public const string LabelPricePreview = "Preview of prices displayed on the label";
        /// <summary>
        /// {0} is the field in quotes.
        /// </summary>
        public const string FieldEditedFromInvoicing = "The \"{0}\" has been edited when importing accounting documents";
        public const string ConfirmDeleteDataMatrix = "The scanned DataMatrix value is already in the list. Do you want to delete it?";
        public const string ECRConfiguration = "ECR Configuration";
        public const string PosTerminalReceipt = "Pos Terminal Receipt";
        /// <summary>
        /// Continue holds Unhold, the counterpart of Defer's Hold, while ContinueShort holds
        /// Continue; the names alone do not reveal this.
        /// </summary>
        public const string Continue = "Unhold";
        public const string CheckStatus = "Check status";
        public const string CRN = "Registration N";
        public const string EMarkReceipListJournal = "Product list of DataMatrix withdrawn from circulation";
        public const string EMarkReceiptAddText = "1․ Go to the \"Device Activation\" section in the e-Mark Receipt app.\r\n2. Scan the DataMatrix using the \"Activate Device\" command.\r\n3․ Click the ОК command in this window.";
        public const string EMarkReceiptApp = "e-Mark Receipt application";
        public const string EMarkReceiptButton = "DataMatrix Withdrawal";
        public const string EMarkReceiptDevice = "e-Mark Receipt device";
        public const string EMarkReceiptDoc = "DataMatrix Withdrawal from circulation";
        public const string EMarkReceiptIntegration = "Integration with the e-Mark Receipt application";
        public const string EMarkReceiptNumber = "e-Mark Receipt IA N";
        public const string ErrorsInList = "There are errors in the list";
        /// <summary>
        /// {1}, the field, is printed before {0}, the user.
        /// </summary>
        public const string UserFieldIsEmpty = "The value of field \"{1}\" for user \"{0}\" is empty";
        public const string EMarkReceiptText = "This operation WITHDRAW marking FROM CIRCULATION before partial sale.\r\nIT IS NOT INTENDED for the sale of marked goods.";
        public const string ElScaleOrTerminalGroupAndSegmentExclusion = "You cannot fill in both the Group and Segment fields at the same time.";
        public const string ChangePrePaymentECRCheckNum = "Edit prepayment ECR check N";
        public const string PLUCanNotBeZeroForCasCLScales = "For CAS CL model scales the PLU code cannot be 0";
        public const string AllowSaleWithQRCodes = "Allow the use QR codes during sales";
        public const string BonusCardIsNotAllowedInSamplePOS = "It is not possible to select a bonus card in simple mode";
        public const string EMarkReceiptButtonPart1 = "Mark․";
        public const string EMarkReceiptButtonPart2 = "withdrawal";
        public const string ExportEMarkCodes = "Export marking codes";
        public const string EMarkCodesExported = "Marking codes have been exported";
        public const string SampleScreenMode = "Simple interface";
        public const string SampleScreenWithFavoritesMode = "Simple interface (Favorites)";
        public const string MTListWithSalePrice = "Products list (Sale price/amount)";
        public const string POSWindowMinimumSizeMustBe1024 = "Window POS is not supported on screens smaller than 1024";
        /// <summary>
        /// {0} is the document type in quotes.
        /// </summary>
        public const string EMarkExportIsNotAvailableForThisTypeOfDoc = "Marking codes for document type \"{0}\" cannot be exported.";
        public const string Ungrouped = "Ungrouped";
        /// <summary>
        /// {0} is the barcode; the report name is wrapped in typographic double quotes rather than
        /// escaped straight quotes.
        /// </summary>
        public const string BarCodeInSaleAnalysisNotExist = "Item with barcode {0} does not exist in “Sales analysis” report";
        public const string PlaceProductOnScale = "Place the product on the scale";
        public const string WeightReading = "Weight reading";
        public const string WeightAssigned = "Weight assigned";
        public const string CheckScaleConnection = "Check scale settings";
        public const string SearchViaBarcode = "Փնտրել գծիկավոր կոդով";
        public const string SearchViaProductCode = "Փնտրել ապրանքի կոդով";
        public const string SearchViaBarcodeAndProductCode = "Փնտրել գծիկավոր կոդով և ապրանքի կոդով";
        public const string ProductSearchMode = "Ապրանքի կամ ծառայության փնտրման ռեժիմ";
        public const string SalesDocsWithoutDocsCaption = "Վաճառքի";
        public const string TradeStorageAndOtherAccounting = "Trade, storage and other accounting";
        public const string MTMoveWithConfirmation = "Products movement with confirmation";
        public const string MTMoveWithEntryConfirmation = "Products movement with entry confirmation";
        public const string EntryConfirmation = "Entry confirmation";
        public const string Status = "Status";
        public const string ShowStocktakingColumns = "Show stocktaking columns";
        public const string OptionCannotBeDeactivatedError = "\"{0}\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում առկա են այդ տիպի փաստաթղթեր:";
        public const string GoodsOnTheWay = "Goods on the way";
        public const string InTransit = "In transit";
        public const string Completed = "Completed";
        public const string MTMoveStatusOnWay = "The products are on the way";
        public const string MTMoveStatusCompleted = "Movement completed";
        /// <summary>
        /// {0} is the user.
        /// </summary>
        public const string UserCannotConfirmMTMove = "{0} user does not have permission to change confirmation status";
        public const string LegalStatus = "Legal Status";
        public const string ECRBasePrePaymentCheckNum = "Base prepayment ECR check N";
        public const string PrePaymentECRCheck = "Prepayment ECR Check";
        public const string PrepaymentOutByCard = "Prepayment output (Non-cash)";
        public const string PrepaymentOutCash = "Prepayment output (cash)";
        public const string PrepaymentTotalIn = "Prepayment (total)";
        public const string PrepaymentTotalOut = "Prepayment output (total)";
        public const string CancelPaymentQuestion = "Ուշադրություն։ ՀԴՄ կտրոնը չի տպվել, ցանկանու՞մ եք չեղարկել POS տերմինալով կատարված անկանխիկ վճարումը։";
        public const string PrintPrepaymentCheckSeparately = "Print prepayment ECR check separately";
        public const string FillByStockTakingResults = "Fill in the quantities, taking into account the inventory discrepancy:";
        /// <summary>
        /// Completes the ReturnByCardSum, ReturnByCashSum and ReturnByPrePaymentSum family: each
        /// compares one payment kind of the return with the base document and takes no arguments.
        /// </summary>
        public const string ReturnByCreditSumGreaterThanBaseDocByCreditSum = "Returning credit amount is greater than credit amount in base document";
    }
}
