/*
 * Holds the Armenian-language interface text of the trade application as public string constants:
 * captions, menu and column labels, confirmations, validation and integrity-check errors, and
 * progress messages for archiving, syncing and device exchange. Callers read the fields directly.
 * Strings with numbered placeholders such as {0} are composite format strings to be filled by
 * string.Format or a similar call, and each needs more arguments than its highest index. Because
 * every member is const, its value is bound into each caller when that caller is built, so an
 * edited text reaches callers only after they are rebuilt. No member holds state, and nothing
 * depends on call order.
 */
namespace QuataVik.SME.Trade.Common;

#pragma warning disable CA1707
public static class ConstantsArmenian
{
    /// <summary>
    /// Titles of the two ABC sales analysis reports, one classified by goods and one by partners.
    /// They take no arguments, unlike the class captions that follow, so they can be shown as they
    /// are.
    /// </summary>
    public const string ABCAnalysisByGoods = "Վաճառքների ABC վերլուծություն ըստ ապրանքների";
    public const string ABCAnalysisByPartners = "Վաճառքների ABC վերլուծություն ըստ գործընկերների";
    /// <summary>
    /// Takes one argument placed before the word for class: string.Format(ABCCategory, "A") gives
    /// "A դաս". ABCCategoryPercent builds the threshold label the same way and ends with "(%)", so
    /// for "B" it reads "B դասի շեմ (%)".
    /// </summary>
    public const string ABCCategory = "{0} դաս";
    public const string ABCCategoryPercent = "{0} դասի շեմ (%)";
    /// <summary>
    /// {0} is the count of exported accounting documents, so an argument of 3 yields a sentence
    /// that starts "Արտահանվել է 3". AccDocNotForExport is the argument-free message for one
    /// document that may not be exported.
    /// </summary>
    public const string AccDocExportedCount = "Արտահանվել է {0} հաշիվ վավերագիր";
    public const string AccDocNotForExport = "Նշված հաշիվ վավերագիրը արտահանման ենթակա չէ";
    public const string AccDocType = "Հաշիվ վավերագրի տեսակ";
    /// <summary>
    /// Integrity error with two arguments: {0} is the contract and {1} the partner's internal
    /// system identifier. The text says an operation exists for that pair while the partner is
    /// missing from the Partners directory. AccRemPartNotExist says the same about a balance
    /// instead of an operation and takes the same two arguments in the same order.
    /// </summary>
    public const string AccEntryPartNotExist = "\"{0}\" պայմանագրով և \"{1}\" գործընկերի ներքին սիստեմային բնութագրիչով կա գործառնություն,բայց գործընկերը բացակայում է \"Գործընկերներ\" տեղեկատուից";
    /// <summary>
    /// {0} is the user name and {1} the database; the sentence says that user's access to every
    /// subsystem of that database is denied. It ends with an ASCII colon, as several other full
    /// sentences in this class do.
    /// </summary>
    public const string AccessForUserToAllSubsystemsDenied = "\"{0}\" օգտագործողի մուտքը \"{1}\" տվյալների պահոցի բոլոր ենթահամակարգեր արգելված է:";
    /// <summary>
    /// Takes no argument, unlike CashDeskNotAvailForUser and CashDeskIsNotAccessible, because it
    /// states that the user can reach no cash desk at all rather than naming one desk.
    /// </summary>
    public const string AccessToCashesDenied = "Օգտագործողին ոչ մի դրամարկղ հասանելի չէ";
    /// <summary>
    /// Report titles for turnover (AccHI) and for balances (AccRest) across cash desks, settlement
    /// accounts and partners. The same three-part wording recurs in the archiving steps that remove
    /// these operations and close these balances.
    /// </summary>
    public const string AccHI = "Դրամարկղերի, հաշվարկային հաշիվների, գործընկերների շրջանառություն";
    /// <summary>
    /// {0} is the settlement account and {1} its bank; the text says that bank is absent from the
    /// Banks directory. BankNotExist uses the same two-slot shape but names a partner in {0} and
    /// the bank from that partner's account in {1}.
    /// </summary>
    public const string AccInBankBankNotExist = "\"{0}\" հաշվարկային հաշվի \"{1}\" բանկը բացակայում է \"Բանկեր\" տեղեկատուից";
    public const string AccountN = "Հաշիվ.N";
    public const string AccRemPartNotExist = "\"{0}\" պայմանագրով և \"{1}\" գործընկերի ներքին սիստեմային բնութագրիչով կա մնացորդ,բայց գործընկերը բացակայում է \"Գործընկերներ\" տեղեկատուից";
    public const string AccRest = "Դրամարկղերի, հաշվարկային հաշիվների, գործընկերների մնացորդներ";
    public const string AccumulateBonus = "Հաշվարկված բոնուսներ";
    public const string AccumulateBonusForDiscountedGoods = "Զեղչված ապրանքների համար կուտակել";
    public const string AccumulatedBonus = "Կուտակված բոնուս";
    /// <summary>
    /// Short forms such as AccumulatedBonusShort, AddToBonusShort and CalcBonusesShort hold the
    /// meaning of their long field abbreviated with periods. Each pair is two separate constants,
    /// so editing one wording leaves its partner unchanged unless it is edited too.
    /// </summary>
    public const string AccumulatedBonusShort = "Կուտ. բոն.";
    public const string ActualnessDate = "Հավաստիության ամսաթիվ";
    /// <summary>
    /// Ends with " - " and holds no placeholder, so the date it introduces has to be concatenated
    /// after it rather than formatted into it; ActualnessDate is the standalone label with the full
    /// word for date.
    /// </summary>
    public const string ActualnessDateShort = "Հավաստիության ա/թ - ";
    /// <summary>
    /// {0} is the cash desk and {1} the shift number; the text describes adding a shift with that
    /// number for that desk to the Cashier Shifts directory. ShiftNumberWithCashdeskAlreadyExists
    /// uses the same two slots in the same order for the duplicate case.
    /// </summary>
    public const string AddCashierShift = "Հերթափոխերի տեղեկատուում \"{0}\" դրամարկղով \"{1}\" համարի հերթափոխի ավելացում";
    public const string AddedBonus = "Ավելացված բոնուսին";
    public const string AddGoodsAndServices = "Ավելացրեք Ձեր ապրանքները և ծառայությունները";
    public const string AddMaterialToPartnersMT = "Ձեռքբերում գրանցելուց ապրանքները ավելացնել Մատակարարի ապրանքացանկում";
    public const string AddNewMTOrService = "Ավելացնել նոր ապրանք կամ ծառայություն";
    public const string AddNewRow = "ավելացնել նոր տող";
    /// <summary>
    /// Button caption: the abbreviation for add followed by "(+)". Plus and Minus hold the bare
    /// signs "(+)" and "(-)", and RePay uses "(-)" after the word for repay, so the sign in the
    /// caption tells add from repay.
    /// </summary>
    public const string AddShort = "Ավել.(+)";
    public const string AddToBonus = "Ավելացնել բոնուսին";
    public const string AddToBonusShort = "Ավ. բոն.";
    public const string AllAccountIsAccumulate = "Նշված հաշիվներից ոչ մեկը վերջին մակարդակի չէ";
    public const string AllDocuments = "Բոլոր փաստաթղթերը";
    public const string AllowChangeDiscountPrice = "Թույլ տալ խմբագրել զեղչված գինը";
    public const string AllowChangeDiscountPriceType = "Թույլ տալ խմբագրել զեղչի գնի տեսակը";
    public const string AllowChangeGoodRow = "Թույլ տալ խմբագրել (հեռացնել) ապրանքի տողը";
    public const string AllowChangePriceType = "Թույլ տալ խմբագրել գնի տեսակը";
    /// <summary>
    /// The caption is worded as a prohibition although the field name starts with Allow: it reads
    /// "do not allow closing the shift when postponed documents exist". ExistPostponedSaleDocs is
    /// the message that states the same rule when a close is attempted while postponed documents
    /// remain.
    /// </summary>
    public const string AllowCloseCashierShiftWhenNotHavePosponedSales = "Թույլ չտալ փակել հերթափոխը հետաձգված փաստաթղթերի առկայության դեպքում";
    public const string AllowDecreaseQuantity = "Թույլ տալ քանակի նվազեցում";
    public const string AllowDeleteRow = "Թույլ տալ տողի հեռացում";
    public const string AllowDiscountInPurchase = "Գնման ժամանակ թույլատրել օգտագործել զեղչ";
    public const string AllowEditGoodsPrice = "Թույլ տալ գնի խմբագրում";
    /// <summary>
    /// Option allowing a sale to exceed the debt limit. With ControlReceivables, ReceivablesLimit,
    /// ReceivablesConfirmExceed, ReceivablesExceedDenied and ReceivablesLimitMustBeZero it words
    /// the receivables rules: a confirmation when exceeding is allowed, a refusal when it is not,
    /// and a limit that can only be set while the control flag is on.
    /// </summary>
    public const string AllowExceedDebtLimit = "Վաճառք գրանցելուց թույլ տալ գերազանցել պարտքի սահմանաչափը";
    public const string AllowInputFromKeyboard = "Թույլ տալ ստեղնաշարից քարտի մուտքագրում";
    public const string AllowMakeReturnDocument = "Թույլ տալ վերադարձի գրանցում";
    public const string AllowNegativExp = "Թույլատրել առկայությունից ավելի ելքագրում";
    /// <summary>
    /// Option for allowing a purchase at price 0 or with a 100% discount; the 0 and the percent
    /// sign are literal text, not placeholders, so the string must not be passed through
    /// string.Format with a changed number.
    /// </summary>
    public const string AllowPurchaseWith0PriceOr100Percent = "Թույլ տալ ձեռք բերել 0 գնով կամ 100% զեղչով";
    public const string AllowRemoveCard = "Թույլ տալ մաքրել նշված քարտը";
    /// <summary>
    /// Permission caption for selling every row at a 100% discount;
    /// UserCanNotSellWith100PercentDiscount is the refusal text for a user who lacks the
    /// permission.
    /// </summary>
    public const string AllowUse100PercentSale = "Թույլ տալ բոլոր տողերը վաճառել 100% զեղչով";
    public const string AllStoragesAvailForAdmin = "Ադմինիստրատորին հասանելի են բոլոր պահեստները";
    /// <summary>
    /// {0} is the goods or service code; the text says that item has already been exported to the
    /// B2B platform it names. That platform name is written literally into many constants here, so
    /// changing it means editing each of them.
    /// </summary>
    public const string AlreadyExportedB2B = "{0} կոդով ապրանքը կամ ծառայությունը արդեն արտահանված է b2b.quatavik հարթակ";
    /// <summary>
    /// Labels for the additional unit of measure in long and short form; BaseQUNIT and
    /// BaseQUNITShort are the counterparts for the base unit. The short forms use the "չ/մ"
    /// abbreviation that many messages below also use for unit of measure.
    /// </summary>
    public const string ALTQUNIT = "Լրացուցիչ չափման միավոր";
    public const string ALTQUNITShort = "Լրացուցիչ չ/մ";
    /// <summary>
    /// Holds the same text as RoundToUpper, meaning always round up. The two are separate
    /// constants, so an edit to one does not update the other.
    /// </summary>
    public const string AlwaysRoundUp = "Կլորացնել միշտ դեպի վերև";
    public const string AmountDue = "Վճարման ենթակա";
    /// <summary>
    /// Sum-type labels for analysis reports. AnalysSumTypeCur takes the currency in {0} followed
    /// directly by the suffix -ով: string.Format(AnalysSumTypeCur, "USD") gives "USD-ով (ներառյալ
    /// ԱԱՀ)", amounts in USD including VAT. The Ncc and Vat variants are fixed texts for dram
    /// without VAT and dram including VAT.
    /// </summary>
    public const string AnalysSumTypeCur = "{0}-ով (ներառյալ ԱԱՀ)";
    public const string AnalysSumTypeNcc = "Դրամով (Առանց ԱԱՀ)";
    public const string AnalysSumTypeVat = "Դրամով (ներառյալ ԱԱՀ)";
    public const string Appendix = "Հավելված";
    /// <summary>
    /// Archiving progress step saying goods-balance entry documents are being registered. The
    /// Archivation texts come in FirstPart and SecondPart forms that match the first and second
    /// database whose names and comments are captioned by ArchivationFirstDBName and
    /// ArchivationSecondDBName.
    /// </summary>
    public const string ArchivationClosingGoodsSecondPart = "Գրանցվում են Ապրանքների մնացորդների մուտք փաստաթղթերը";
    /// <summary>
    /// {0} is the name of the database being created; ArchivationDBNameDuplicate uses the same slot
    /// when a database with that name already exists.
    /// </summary>
    public const string ArchivationDBCreation = "\"{0}\" տվյալների պահոցի ստեղծում";
    public const string ArchivationDBNameDuplicate = "\"{0}\" անվանումով տվյալների պահոց գոյություն ունի";
    /// <summary>
    /// The two parts mirror each other around the archiving date in {0}: FistPart removes every
    /// document starting from that date and SecondPart every document up to it. So for a date D,
    /// the first database ends up without documents from D onward and the second without documents
    /// before D.
    /// </summary>
    public const string ArchivationDeleteDocumentsFistPart = "Հեռացվում են բոլոր փաստաթղթերը սկսած {0}-ից";
    public const string ArchivationDeleteDocumentsSecondPart = "Հեռացվում են բոլոր փաստաթղթերը մինչև {0}-ը";
    /// <summary>
    /// Same mirrored split for cash-desk, settlement-account and partner operations: FirstPart
    /// removes operations from {0} onward, SecondPart those up to {0}.
    /// </summary>
    public const string ArchivationDeleteFromACCHIFirstPart = "Հեռացվում են դրամարկղերի, հաշվարկային հաշիվների և գործընկերների գործողությունները {0}-ից սկսած";
    public const string ArchivationDeleteFromACCHISecondPart = "Հեռացվում են դրամարկղերի, հաշվարկային հաշիվների և գործընկերների գործողությունները մինչև {0}-ը";
    /// <summary>
    /// Same split for the goods-and-services operations journal and the sales journal, whose rows
    /// are removed from {0} onward or up to {0}.
    /// </summary>
    public const string ArchivationDeleteFromMTHIAndSalesFirstPart = "Ապրանքների և ծառայությունների գործողությունների և Վաճառքների մատյաններից հեռացվում են տողերը սկսած {0}-ից";
    public const string ArchivationDeleteFromMTHIAndSalesSecondPart = "Ապրանքների և ծառայությունների գործողությունների և Վաճառքների մատյաններից հեռացվում են տողերը մինչև {0}-ը";
    /// <summary>
    /// Batch clean-up differs between the parts: the first removes batches created after {0}, while
    /// the second removes batches already used up as of {0}, which leaves in the second database
    /// the batches that still hold stock on that date.
    /// </summary>
    public const string ArchivationDeletePartiesFirstPart = "Հեռացվում են {0}-ից հետո ստեղծված խմբաքանակները";
    public const string ArchivationDeletingPartiesSecondPart = "Հեռացվում են {0}-ի դրությամբ սպառված ապրանքների խմբաքանակները";
    /// <summary>
    /// Step titles for the two pre-archiving checks: base documents dated before the closing date,
    /// and batches with a negative balance on the closing date. ExistsDocBasedBeforeClosingDate
    /// words the failure of the first check.
    /// </summary>
    public const string ArchivationExistsDocBasedBeforeClosingDate = "Հիմք փաստաթղթերի ամսաթվերի ստուգում";
    public const string ArchivationExistsNegativeGoodRemOnClosingDate = "Բացասական մնացորդով խմբաքանակների ստուգում";
    public const string ArchivationFirstDBComment = "Առաջին ՏՊ-ի մեկնաբանություն";
    public const string ArchivationFirstDBName = "Առաջին ՏՊ-ի անվանում";
    public const string ArchivationFormingGoodsRemsSecondPart = "Ապրանքների մնացորդների ձևավորում";
    public const string ArchivationFormingGoodsRetailRemsSecondPart = "Ապրանքների մանրածախ մնացորդների ձևավորում";
    public const string ArchivationIndexingSecondPart = "ՏՊ-ի ինդեքսավորում";
    public const string ArchivationResults = "Արխիվացման արդյունքներ";
    public const string ArchivationSecondDBComment = "Երկրորդ ՏՊ-ի մեկնաբանություն";
    public const string ArchivationSecondDBName = "Երկրորդ ՏՊ-ի անվանում";
    public const string ArchivationStart = "Արխիվացման սկիզբ";
    public const string ArchivationSuccessful = "Արխիվացումն անցավ բարեհաջող";
    /// <summary>
    /// Step that closes the balances of cash desks, settlement accounts and partners. The
    /// ValidateCashRem, ValidateBankAccRem and ValidatePartnerContractRem texts word the balance
    /// conditions that block archiving for these same three kinds of account.
    /// </summary>
    public const string ArchivationUpdateAccRestFirstPart = "Դրամարկղերի, հաշվարկային հաշիվների և գործընկերների մնացորդների փակում";
    public const string Archive = "Արխիվացում";
    public const string AssignMTCode = "Համապատասխանեցնել ներքին ապրանքին";
    public const string AssignMTMoveInvNums = "Սերիա-համարների վերագրում";
    public const string AssignNewBarcode = "Վերագրել նոր գծիկավոր կոդ";
    /// <summary>
    /// {0} is the number of barcodes reassigned. GenerateBarcodeCompleted and
    /// NewInternalBarcodeFormationCompleted follow the same pattern, each ending with a count
    /// placeholder after a ` character.
    /// </summary>
    public const string AssignNewBarcodeCompleted = "Նոր գծիկավոր կոդերի վերագրումն ավարտվեց: Վերագրված գծ. կոդերի քանակը` {0}";
    public const string ASTrade7TrainingLessons = "ՏԵՍԱԴԱՍԸՆԹԱՑ - 18 դաս";
    public const string ASTradeUser = "ՀԾ-Առևտուր համակարգի օգտագործող";
    /// <summary>
    /// Validation pair for the two attribute slots: Attr1EmptyButAttr2HasValue rejects a second
    /// attribute without a first, and Attr1EqualAttr2 rejects both slots having the same attribute
    /// type. Together they mean slot 2 is filled only after slot 1 and with a different type.
    /// </summary>
    public const string Attr1EmptyButAttr2HasValue = "Հատկություն 1 դատարկ է, սակայն հատկություն 2 ունի արժեք";
    public const string Attr1EqualAttr2 = "Հատկություն 1-ի և հատկություն 2-ի տեսակները համընկնում են";
    public const string Attribute = "Հատկություն";
    public const string Attribute1 = "Հատկություն 1";
    public const string Attribute2 = "Հատկություն 2";
    /// <summary>
    /// {0} is the attribute name that cannot be deleted; CantDeleteProperty covers the related case
    /// where the attribute still has values and takes the same single slot.
    /// </summary>
    public const string AttributeInMaterials = "\"{0}\" հատկությունը չի կարելի հեռացնել";
    public const string AttributeType = "Հատկության տեսակ";
    public const string AttributeType1 = "Հատկության տեսակ 1";
    public const string AttributeType2 = "Հատկության տեսակ 2";
    public const string AttributeValue = "Հատկության արժեք";
    public const string AutoForming = "Ձևավորել գները բանաձևի միջոցով";
    public const string AvailabilityAndTurn = "Առկայություն և շարժ";
    public const string Available = "Հասանելի է";
    public const string AvailAndTurn = "Առկ. և շարժ";
    public const string AverageQuantityOfRows = "Տողերի միջին քանակը";
    public const string AverageSumOfBills = "Կտրոնների միջին գումարը";
    public const string AverageSumOfRows = "Տողերի միջին գումարը";
    /// <summary>
    /// Note shown for items costed at the weighted average price: they are revalued separately.
    /// MTExpenseAverage holds the caption of that cost method.
    /// </summary>
    public const string AvgWeigtItemsRevaluatedSeparately = "Միջին կշռված գնով հաշվառվող ապրանքները վերագնահատվում են առանձին";
    /// <summary>
    /// Four comparison results with the B2B platform, one per combination of goods or service and
    /// direction: an item from the platform not found in the local directory, or a local item not
    /// found in the platform's list.
    /// </summary>
    public const string b2bProductComparisonMaterialFromB2BNotFound = "Ապրանքը b2b.quatavik հարթակից գտնված չէ ներքին տեղեկատուում";
    public const string b2bProductComparisonMaterialNotFoundInB2B = "Ապրանքը գտնված չէ b2b.quatavik հարթակի ապրանքների ցուցակում";
    public const string b2bProductComparisonServiceFromB2BNotFound = "Ծառայությունը b2b.quatavik հարթակից գտնված չէ";
    public const string b2bProductComparisonServiceNotFoundInB2B = "Ծառայությունը գտնված չէ b2b.quatavik հարթակում";
    /// <summary>
    /// Caption for the central database. PointOfSalePOS, SetAsPOSForCurrentDB and
    /// UnsetAsPOSForCurrentDB name the point-of-sale list, and ImportToBackOffice is the caption
    /// for importing data from those points of sale.
    /// </summary>
    public const string BackOffice = "Կենտրոնական ՏՊ";
    public const string Bank = "Բանկ";
    /// <summary>
    /// Reported when the same settlement account appears twice in a table; ErrDuplicateUniqueKey is
    /// the general form that prints the repeated key value on its own line.
    /// </summary>
    public const string BankAccDuplicate = "Աղյուսակում հաշվարկային հաշվի կրկնություն";
    /// <summary>
    /// {0} is the settlement account; the text says operations exist with it, the same condition
    /// CashHaveEntry states for a cash desk and BankAccHaveEntry's neighbours state for other
    /// directories.
    /// </summary>
    public const string BankAccHaveEntry = "\"{0}\" հաշվարկային հաշվով գոյություն ունեն գործողություններ";
    public const string BankDocumentsJournal = "Բանկային փաստաթղթեր";
    public const string BankIn = "Բանկի մուտք";
    /// <summary>
    /// {0} is the partner and {1} the bank given in that partner's settlement account; the text
    /// says the bank is missing from the Banks directory.
    /// </summary>
    public const string BankNotExist = "\"{0}\" գործընկերոջ հաշվարկային հաշվում նշված \"{1}\" բանկը բացակայում է \"Բանկեր\" տեղեկատուից";
    public const string BankOp = "Բանկային հաշիվների գործողություններ";
    public const string BankOpJournal = "Բանկային հաշիվների գործողությունների մատյան";
    public const string BankOut = "Բանկի ելք";
    public const string BankRemains = "Բանկային հաշիվների մնացորդներ";
    public const string BanksTAccount = "Բանկային հաշիվների քարտ";
    public const string BankTAccount = "Բանկային հաշվի քարտ";
    public const string BankTurn = "Բանկային հաշիվների շրջանառություն";
    /// <summary>
    /// Null text for the POS entry box: enter a barcode and press Enter, or a goods code and press
    /// the Code (F8) button. BarCodeNameAndCodeInputNullText extends it with a search by name
    /// through F9, and cmdBarCodeEnter, cmdCodeEnter and cmdNameEnter hold the short button
    /// captions.
    /// </summary>
    public const string BarCodeAndCodeInputNullText = "Մուտքագրեք գծ․ կոդը և սեղմեք Enter կամ ապրանքի կոդը և Կոդ (F8) կոճակը";
    /// <summary>
    /// {0} is the barcode that matched no goods or service; the sentence ends with an ASCII colon.
    /// </summary>
    public const string BarCodeNotExist = "{0} գծիկավոր կոդով ապրանք կամ ծառայություն գոյություն չունի:";
    /// <summary>
    /// The fixed sentence, then a Windows line break, then the word for barcodes followed by {0}.
    /// Passing "111, 222" as the argument puts both codes on the second line after the ` character.
    /// </summary>
    public const string BarCodesNotExist = "Գծիկավոր կոդով ապրանք չի հայտնաբերվել։\r\nԳծիկավոր կոդեր` {0}";
    public const string Base = "հիմք";
    /// <summary>
    /// {0} is the document's name and {1} its internal number, placed on a second line after \r\n
    /// and inside parentheses; the text says the base document of that document is missing from the
    /// documents journal.
    /// </summary>
    public const string BaseDocNotExistByDocType = "\"{0}\" փաստաթղթի հիմք փաստաթուղթը բացակայում է փաստաթղթերի մատյանից\r\n(ներքին համար {1})";
    public const string BaseDocNotInDocs = "Հիմք փաստաթուղթը բացակայում է";
    public const string BaseDocument = "Հիմք փաստաթուղթ";
    public const string BaseECRCheckDocuments = "Հիմք կտրոններ";
    /// <summary>
    /// Three arguments laid out on three lines, each continuation indented by five spaces. {0}
    /// fills the second line; {1} and {2} sit side by side in parentheses with nothing between
    /// them, whereas FormingPriceCurrVAT writes "({1}, {2})". So the arguments "AMD" and "VAT" give
    /// "(AMDVAT)" here but "(AMD, VAT)" there.
    /// </summary>
    public const string BasePriceCurrVAT = "Հիմքային գնի տեսակ`\r\n     {0}\r\n     ({1}{2})";
    public const string BaseQUNIT = "Հիմնական չափման միավոր";
    public const string BaseQUNITShort = "Հիմնական չ/մ";
    /// <summary>
    /// Four guards for switching between sale and return in the POS window: continuing, exiting and
    /// starting a return each require the current sale to be saved or deferred first, and
    /// BeforSaleStoreOrDefer requires the current return to be saved or deferred before a sale.
    /// </summary>
    public const string BeforContinueStoreOrDefer = "Վաճառքը շարունակելուց առաջ անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել";
    public const string BeforExitStoreOrDefer = "Վաճառքը փակելուց առաջ անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել";
    public const string BeforReturnStoreOrDefer = "Վերադարձ գրանցելու համար անհրաժեշտ է ընթացիկ վաճառքը գրանցել կամ հետաձգել";
    public const string BeforSaleStoreOrDefer = "Վաճառք գրանցելու համար անհրաժեշտ է ընթացիկ վերադարձը գրանցել կամ հետաձգել";
    /// <summary>
    /// {0} is the largest allowed difference in dram; the sentence says the difference cannot be
    /// greater than it.
    /// </summary>
    public const string BigDifference = "Տարբերությունը չի կարող մեծ լինել {0} դրամից";
    /// <summary>
    /// Wraps {0} in parentheses after the word for bonus; BonusOnly holds the bare word and
    /// TotalBonus the total caption.
    /// </summary>
    public const string Bonus = "Բոնուս ({0})";
    public const string BonusAccumulation = "Բոնուսի կուտակում";
    /// <summary>
    /// BonusAccumulationBase and BonusAccumulationBases end with a trailing space, so text appended
    /// to them is already separated. The bases listed next are accumulated sales amount, one-off
    /// sale amount and no condition.
    /// </summary>
    public const string BonusAccumulationBase = "Կուտակման պայման ";
    public const string BonusAccumulationBaseAccumulatedSalesAmount = "Կուտակված վաճառքների գումար";
    public const string BonusAccumulationBaseOneTimeSaleSum = "Միանվագ վաճառքի գումար";
    public const string BonusAccumulationBases = "Կուտակման պայմաններ ";
    public const string BonusAccumulationBaseWithoutCondition = "Առանց պայմանի";
    public const string BonusAccumulationConditionPeriod = "Կուտակման  պայման - Ժամանակահատված";
    public const string BonusAccumulationConditionSumGreater = "Կուտակման  պայման - Արժեքը մեծ է";
    public const string BonusAccumulationMethod = "Կուտակման եղանակ";
    /// <summary>
    /// The three accumulation methods: applying the percent from the partner's card, applying a
    /// scale, and applying the percent or points set on the goods (BonusAccumulationMethodSimple).
    /// BonusAccumulationMethods is their collective caption.
    /// </summary>
    public const string BonusAccumulationMethodPartnerCard = "Գործընկերոջ քարտի %-ի  կիրառում";
    public const string BonusAccumulationMethods = "Կուտակման եղանակներ";
    public const string BonusAccumulationMethodScale = "Սանդղակի կիրառում";
    public const string BonusAccumulationMethodSimple = "Ապրանքի համար նշված %-ի կամ միավորի կիրառում";
    /// <summary>
    /// States that bonus can be calculated only when no payment by bonus has been made on the
    /// document. NoCalcBonusesWhenRePay is the option caption for not accruing bonus points when
    /// paying by bonus.
    /// </summary>
    public const string BonusCalcValidate = "Բոնուս հաշվարկելու համար անհրաժեշտ է, որ  բոնուսով մարում չլինի կատարված";
    public const string BonusCard = "Բոնուսային քարտ";
    public const string BonusCardCanceled = "Կասեցված";
    /// <summary>
    /// States that a foreign-currency contract cannot act as a bonus card. CardCurrCodeIsInvalid is
    /// the card-level form, with {0} the card number and {1} the currency that is not allowed.
    /// </summary>
    public const string BonusCardMustBeNCC = "Արտարժութային պայմանագիրը չի կարող հանդիսանալ բոնուսային քարտ";
    public const string BonusCardNotFoundInDiscountServer = "Քարտը բացակայում է Բոնուսային սերվերի քարտերի տեղեկատուից";
    public const string BonusCards = "Բոնուսային քարտեր";
    public const string BonusCardValidationPeriod = "Վավերականության ժամկետ";
    public const string Bonuses = "Բոնուսներ";
    public const string BonusesLabelForPrint = "\"Բոնուս\" դաշտի անվանում";
    public const string BonusGroupCorrect = "Բոնուսների խմբային վերանայում";
    /// <summary>
    /// States that a bonus percent or points cannot be set on a contract that is not a bonus card.
    /// ContractIsNotBonusCard reports a contract without the bonus-card flag, with {0} the partner
    /// and {1} the contract code.
    /// </summary>
    public const string BonusMustBeZero = "Ոչ բոնուսային քարտի վրա հնարավոր չէ նշել բոնուս (% կամ միավոր)";
    public const string BonusOnly = "Բոնուս";
    public const string BonusOp = "Բոնուսների գործողություններ";
    public const string BonusOperationAccumulate = "Կուտակում";
    public const string BonusOperationCorrection = "Վերանայում";
    public const string BonusOperationUse = "Մարում";
    public const string BonusOpJournal = "Բոնուսների գործողությունների մատյան";
    /// <summary>
    /// {0} is the partner and {1} the bonus contract; the text says that contract's balance cannot
    /// be negative. ValidateBonusRemNegative words the same condition as a reason archiving on a
    /// date is refused.
    /// </summary>
    public const string BonusPassiveRem = "\"{0}\" գործընկերոջ \"{1}\" բոնուսային պայմանագրի մնացորդը չի կարող լինել բացասական";
    /// <summary>
    /// One argument, inserted after the words for bonus repayment: the sum of bonus repayment, cash
    /// and non-cash amounts must not exceed the total of the return. The space before the comma is
    /// part of the literal text, not of the argument.
    /// </summary>
    public const string BonusPlusCashOverflow = "Բոնուսներով մարման {0} , կանխիկի և անկանխիկի գումարը չպետք է գերազանցի վերադարձի ընդհանուր գումարը";
    public const string BonusPointsEndRemains = "Միավորների վերջնական մնացորդ";
    public const string BonusPointsIn = "Միավորների աճ";
    public const string BonusPointsInitRemains = "Միավորների սկզբնական մնացորդ";
    public const string BonusPointsOut = "Միավորների նվազում";
    public const string BonusPointsRemains = "Միավորների մնացորդ";
    public const string BonusRemains = "Բոնուսների մնացորդներ";
    public const string BonusReports = "Բոնուսների հաշվետվություններ";
    public const string BonusRestore = "Բոնուսի վերականգնում";
    public const string BonusScale = "Բոնուսային սանդղակ";
    public const string BonusTAccount = "Բոնուսների գործողությունների քարտ";
    public const string BonusTransactions = "Բոնուսային քարտերով գործողությունների մատյան";
    public const string BonusTurnOver = "Բոնուսների շրջանառություն";
    public const string BonusType = "Բոնուսի տեսակ";
    /// <summary>
    /// The two bonus types, percentage and amount; BonusTypes is their list caption.
    /// </summary>
    public const string BonusTypeByPercent = "Տոկոսային";
    public const string BonusTypeBySum = "Գումարային";
    public const string BonusTypes = "Բոնուսի տեսակներ";
    public const string BonusUse = "Բոնուսի մարում";
    /// <summary>
    /// Caption for the upper limit on paying by bonus. UsedMaxBonusValidate reports breaking that
    /// limit with {0} as the limit in dram, and UsedBonusValidate separately requires the repayment
    /// not to exceed the accumulated bonus.
    /// </summary>
    public const string BonusUseMaxPercent = "Բոնուսով մարելու առավելագույն սահման";
    public const string BonusUseShort = "Բոն. մարում";
    public const string ButtonSelectedGoods = "ապրնք.";
    public const string BuyerAddedFromPOS = "Գնորդ (Ավելացված է POS-ից)";
    /// <summary>
    /// Holds the same one-word text, meaning the buyer's, as DiscountBonusCard. They are separate
    /// constants and can be edited apart.
    /// </summary>
    public const string Buyers = "Գնորդի";
    public const string BuyingPriceType = "Գնման գնի տեսակ";
    public const string ByCardPOSLabel = "Անկանխիկ (POS-տերմինալ)";
    public const string ByDifPrices = "Ըստ տարբեր վաճառքի գների";
    public const string ByScaleFormat = "Էլ. կշեռքի ֆորմատով";
    public const string ByTerminalFormat = "Տերմինալի ֆորմատով";
    public const string CalcBonuses = "Հաշվարկել բոնուսները";
    public const string CalcBonusesShort = "Հաշվ. բոն.";
    public const string CalcDiscountAuto = "Նոր վաճառք գրանցելուց գումարը զեղչել ավտոմատ";
    /// <summary>
    /// Caption for cancelled rows; IsCanceled holds the single word for cancelled and
    /// WithDeletedRows the caption for including deleted rows.
    /// </summary>
    public const string Cancelled = "Չեղարկված տողեր";
    public const string CantDeleteAlt = "Լրացուցիչ չափման միավորը չի կարելի հեռացնել";
    /// <summary>
    /// {0} is followed directly by the Armenian definite suffix ը with no space, so the argument
    /// becomes the start of a word: an argument X yields "Xը չի կարելի հեռացնել", X cannot be
    /// deleted. ErrFieldCantBeNegative and ErrFieldIsGtZero attach the same suffix to their
    /// argument.
    /// </summary>
    public const string CantDeleteDef = "{0}ը չի կարելի հեռացնել";
    public const string CantDeleteProperty = "\"{0}\" հատկությունը ունի արժեքներ";
    /// <summary>
    /// {0} is the unit of measure that may not be changed.
    /// </summary>
    public const string CantEditQntUnit = "{0} չափման միավորը չի կարելի փոփոխել";
    /// <summary>
    /// Three forms of the word for card: lower case, capitalised, and TheCard with the definite
    /// suffix. They differ only in capitalisation and that suffix.
    /// </summary>
    public const string Card = "քարտ";
    public const string CardCapitalLetter = "Քարտ";
    public const string CardHolder = "Քարտապան";
    public const string CashBank = "Դրամարկղ/Բանկ";
    public const string CashBankReports = "Դրամարկղի/Բանկի հաշվետվություններ";
    public const string CashDeskCashFlow = "Կանխիկը դրամարկղում";
    /// <summary>
    /// CashDeskIsNotAccessible takes only the desk in {0} and addresses the current user, while
    /// CashDeskNotAvailForUser takes the user in {0} and the desk in {1}.
    /// </summary>
    public const string CashDeskIsNotAccessible = "\"{0}\" դրամարկղը հասանելի չէ Ձեր օգտագործողին";
    public const string CashDeskNotAvailForUser = "\"{0}\" օգտագործողին \"{1}\" դրամարկղը հասանելի չէ";
    public const string CashDesksTAccount = "Դրամարկղերի քարտ";
    public const string CashDeskTAccount = "Դրամարկղի քարտ";
    public const string CashDocumentsJournal = "Դրամական փաստաթղթեր";
    public const string CashesAccess = "Դրամարկղերի հասանելիություն";
    public const string CashHaveEntry = "\"{0}\" դրամարկղով գոյություն ունեն գործողություններ";
    public const string CashierDisplayOptions = "Վաճառողի աշխատատեղի պարամետրեր";
    public const string CashierShift = "Հերթափոխ";
    public const string CashierShiftClose = "Հերթափոխի փակում";
    public const string CashierShiftEnd = "Հերթափոխի ավարտ";
    public const string CashierShiftForExportNotFound = "Փոխանակման ենթակա հերթափոխ չի հայտնաբերվել";
    public const string CashierShiftNextNum = "Հերթափոխի հերթական համար";
    /// <summary>
    /// Argument order differs from reading order: {1}, the cash desk, comes first in the text and
    /// {0}, the shift, second. string.Format(CashierShiftNotExist, "7", "Main") yields a sentence
    /// naming desk Main and then shift 7, with a double space between them, saying there is no such
    /// shift.
    /// </summary>
    public const string CashierShiftNotExist = "\"{1}\" դրամարկղով  \"{0}\" հերթափոխ չկա";
    /// <summary>
    /// One argument, the user's default cash desk; the text says there is no open shift with it.
    /// FillDefaultCashDeskForOpeningCashierShift and FillDefaultCashDeskForClosingCashierShift ask
    /// for that default desk when it is not set.
    /// </summary>
    public const string CashierShiftNotExistWithDefaultCashdesk = "Օգտագործողի լռությամբ \"{0}\" դրամարկղով բաց հերթափոխ չկա";
    public const string CashierShiftNum = "Հերթափոխի N";
    public const string CashierShiftNumShort = "Հերթ. N";
    public const string CashierShiftReport = "Հերթափոխի հաշվետվություն";
    public const string CashierShifts = "Հերթափոխեր";
    public const string CashierShiftStart = "Հերթափոխի սկիզբ";
    /// <summary>
    /// {0} is the cash desk and {1} the shift number in both the closed and the opened message; the
    /// two differ only in the final verb and in spacing before it.
    /// </summary>
    public const string CashierShiftWasClosedSuccessfully = "\"{0}\" Դրամարկղով և \"{1}\" համարով հերթափոխը  փակվեց";
    public const string CashierShiftWasOpenedSuccessfully = "\"{0}\" Դրամարկղով և \"{1}\" համարով հերթափոխը բացվեց";
    /// <summary>
    /// {0} is the cash desk and {1} the cash amount; a \r\n breaks the line before the words for
    /// cash amount, and two spaces precede the equals sign. CashInEndOfCashierShiftInCashDesk is
    /// the end-of-shift twin with the same two slots.
    /// </summary>
    public const string CashInCashierShiftInCashDesk = "\"{0}\" դրամարկղում հերթափոխի սկզբի առկա \r\nկանխիկ գումարը  = {1}";
    /// <summary>
    /// {0} is the number of the cash-in order just registered; CashOutCreatedNotification is the
    /// cash-out twin, differing only in the document abbreviation.
    /// </summary>
    public const string CashInCreatedNotification = "{0} համարով ԴՄՕ փաստաթուղթը գրանցված է";
    public const string CashInDesk = "Մուտքի դրամարկղ";
    public const string CashInEndOfCashierShiftInCashDesk = "\"{0}\" դրամարկղում հերթափոխի վերջում առկա \r\nկանխիկ գումարը  = {1}";
    public const string CashInErrSameCashDesks = "Մուտքի և ելքի դրամարկղերը պետք է լինեն տարբեր";
    /// <summary>
    /// Cash-in operation types and their cash-out mirrors: from partner and to partner, from
    /// settlement account and to settlement account, from another cash desk and to another cash
    /// desk, and card payment with its card refund in CashOutOpTypeByPlCard. The OpType names lack
    /// the CashIn or CashOut prefix the others carry.
    /// </summary>
    public const string CashInOpTypeByPlCard = "Պլաստիկ քարտով վճարում (կանխավճարի ՀԴՄ կտրոնի տպում)";
    public const string OpTypeFromPartner = "Գումարի մուտքագրում գործընկերոջից";
    public const string OpTypeFromSettlAcc = "Գումարի մուտքագրում բանկային հաշվից";
    public const string CashInOpTypeRevenueInput = "Գումարի մուտքագրում այլ դրամարկղից";
    public const string OpType = "Գործ. տեսակ";
    public const string CashOutDesk = "Ելքի դրամարկղ";
    public const string CashOutOpTypeAmountOutput = "Գումարի ելք դեպի այլ դրամարկղ";
    public const string OpTypeToPartner = "Գումարի վճարում գործընկերոջը";
    public const string OpTypeToSettlAcc = "Գումարի ելք դեպի բանկային հաշիվ";
    /// <summary>
    /// CashPayment carries the F6 hotkey in its caption, CashPaymentForPrint is the same word
    /// without it for printed output, and CashShort is the abbreviation; SummaRecived also names
    /// F6.
    /// </summary>
    public const string CashPayment = "Կանխիկ (F6)";
    public const string CashPaymentForPrint = "Կանխիկ";
    public const string CashShort = "Կանխ․";
    public const string CategorizationCriteria = "Դասակարգման ցուցանիշ";
    public const string Category = "Դաս";
    public const string CBInvalidDocPasses = "Սխալ փաստաթուղթ";
    public const string ChangeActualnessDate = "Տեղափոխել հավաստիության ամսաթիվը";
    public const string ChangeActualnessDateSucc = "Հավաստիության ամսաթվի տեղափոխումը ավարտվեց բարեհաջող";
    /// <summary>
    /// Action and failure text for putting RowID column values of decomplectation documents in
    /// order. EmptyDocumentsBaseISN and EmptyDocumentsBaseISNError follow the same action and error
    /// pattern for clearing fBASEISN values that point to no existing document.
    /// </summary>
    public const string ChangeMTDecomplectationRowID = "Ապակոմպլեկտավորում փաստաթղթերի RowID սյան արժեքների կարգավորում";
    public const string ChangeMTDecomplectationRowIDError = "Չհաջողվեց կարգավորել Ապակոմպլեկտավորում փաստաթղթերի RowID սյան արժեքները";
    public const string ChangeNewPrices = "Ձևավորել նոր գները";
    public const string ChangeStorageValues = "Փոխե՞լ պահեստ դաշտի արժեքները";
    public const string ChangingActualnessDate = "Հավաստիության տեղափոխում";
    /// <summary>
    /// Progress texts naming the RowID and Trans columns of the MTHI table; the table and column
    /// names are literal text here, not read from the schema.
    /// </summary>
    public const string ChangingMTHIRowIDs = "Փոփոխվում են MTHI աղյուսակի RowID սյան արժեքները";
    public const string ChangingMTHITrans = "Փոփոխվում են MTHI աղյուսակի Trans սյան արժեքները";
    public const string ChangingMTOverheadExpDocsBaseISN = "Փոփոխվում են ՀԾԲ փաստաթղթերի հիմք փաստաթղթերը";
    public const string ChartRowCount = "Դիագրամում ցուցադրվող տողերի թիվը";
    public const string Check = "Կտրոն";
    /// <summary>
    /// Titles of the data integrity checks, framed by the IntegrityCheckBegin and IntegrityCheckEnd
    /// texts. Each names the area checked: account balances, contracts, exchange rates, stock
    /// document lists, goods, barcodes, complects, groups, units, batches, prices, sales, storage
    /// access and turnover.
    /// </summary>
    public const string CheckAccRestIntegrity = "Հաշիվների մնացորդների ամբողջականության ստուգում";
    public const string CheckConnection = "Կապի ստուգում";
    public const string CheckContractsIntegrity = "Պայմանագրերի ամբողջականության ստուգում";
    public const string CheckCurrExchangeIntegrity = "Արտարժույթի փոխարժեքների ամբողջականության ստուգում";
    public const string CheckListsIntegrity = "Պահեստի փաստաթղթերի ցուցակների ամբողջականության ստուգում";
    public const string CheckMaterialIntegrity = "Ապրանքների և ծառայությունների ամբողջականության ստուգում";
    public const string CheckMTBarCodesIntegrity = "Ապրանքների և ծառայությունների գծ. կոդերի ամբողջականության ստուգում";
    public const string CheckMTComplectsIntegrity = "Կոմպլեկտների ամբողջականության ստուգում";
    public const string CheckMTGroupIntegrity = "Ապրանքների և ծառայությունների խմբերի ամբողջականության ստուգում";
    public const string CheckMTQntUnitsIntegrity = "Ապրանքների և ծառայությունների չափման միավորների ամբողջականության ստուգում";
    public const string CheckPartiesIntegrity = "Խմբաքանակների ամբողջականության ստուգում";
    public const string CheckPricesIntegrity = "Գների ամբողջականության ստուգում";
    public const string CheckPrinter = "Կտրոնի տպիչ";
    /// <summary>
    /// Yes or no question: the report is requested for a date later than the actualness date, so
    /// the data may be inaccurate; continue? The question mark ՞ sits on the stressed syllable of
    /// the last word and is followed by a colon, as in other confirmations here.
    /// </summary>
    public const string CheckReportActualnessDate = "Հաշվետվությունը կանչված է հավաստիության ամսաթվից ավելի ուշ ամսաթվով: Տվյալները կարող են ճիշտ չլինել: Շարունակե՞լ:";
    public const string CheckSalesIntegrity = "Վաճառքների մատյանի ամբողջականության ստուգում";
    public const string CheckStoragesAccessIntegrity = "Պահեստների հասանելիությունների ամբողջականության ստուգում";
    public const string CheckTurnOverIntegrity = "Շրջանառության ամբողջականության ստուգում";
    public const string CheckTurnOverIntegrityMaterial = "Ապրանքների գործողությունների մատյանի ամբողջականության ստուգում";
    public const string CheckTurnOverRetailIntegrityMaterial = "Ապրանքների շրջանառության(Մանրածախ) ամբողջականության ստուգում";
    /// <summary>
    /// States a buyer card is already chosen and must be cleared first; MustClearPartnerCard says
    /// the same in different words.
    /// </summary>
    public const string ClearCardInfo = "Կա ընտրված գնորդի քարտ, նախ պետք է մաքրել գնորդի քարտը";
    public const string ClientMap = "Պատվիրողների քարտեզ";
    public const string CloseCashBalance = "Դրամարկղի մնացորդի փակում";
    public const string CloseCashierShift = "Փակել հերթափոխը";
    /// <summary>
    /// Short button captions for entry by barcode, code, name and quantity; each is an abbreviation
    /// ending in a period.
    /// </summary>
    public const string cmdBarCodeEnter = "Գծ.կոդ";
    public const string cmdCodeEnter = "Կոդ";
    public const string cmdNameEnter = "Անվ.";
    public const string cmdQtyEnter = "Քան.";
    public const string ComfirmDiscountCalc = "Հաստատել զեղչերի հաշվարկը";
    public const string Command = "Հրաման";
    public const string Commands = "Հրամաններ";
    public const string Commodity = "Ապրանք";
    public const string CompareWithDiscountServer = "Համեմատել Բոնուսային սերվերի հետ";
    public const string Complection = "Կոմպլեկտավորում";
    public const string ConfirmCashierShiftClosing = "Հաստատել հերթափոխի փակումը";
    public const string ConfirmCashierShiftOpening = "Հաստատել հերթափոխի բացումը";
    public const string ConfirmSummChange = "Հաստատեք գումարի փոփոխությունը";
    public const string ConfirmUser = "Իրավասության հաստատում";
    public const string Connected = "Միացված է";
    public const string Connection = "Միացում";
    /// <summary>
    /// {0} is the database name; the text confirms a successful connection to it.
    /// </summary>
    public const string ConnectionConfirmedWithDB = "Կապը \"{0}\" Տվյալների պահոցի հետ բարեհաջող հաստատվեց";
    public const string ConnectTob2bquatavikDiscountServer = "Միանալ b2b.quatavik Բոնուսային սերվերին";
    /// <summary>
    /// Multi-line text: a heading line, then two lines starting with "-" after \r\n, saying card
    /// transactions can query the bonus server online about sales and accumulated bonuses across
    /// all shops and can register accumulated or used bonus points there.
    /// </summary>
    public const string ConnectTob2bquatavikDiscServInfoMsg = "Հնարավորություն քարտով գործարքի ժամանակ.  \r\n-  օնլայն հարցում կատարել սերվերին բոլոր խանութներով վաճառքների և կուտակված բոնուսների  վերաբերյալ, \r\n-  կուտակված կամ օգտագործված բոնուսային միավորները օնլայն գրանցել սերվերում:";
    public const string ContinueShort = "Շարուն.";
    public const string ContractCode = "Պայմանագրի կոդ";
    /// <summary>
    /// {0} is the contract; the text says the contract's currency and the document's currency do
    /// not match. ErrContractsWithDiffCurr and ContractCurrNotSame word related currency rules for
    /// contracts.
    /// </summary>
    public const string ContractCurrCodeAndDocCurrCodeIsNotValid = "\"{0}\" պայմանգրի և փաստաթղթի արժույթները չեն համընկնում";
    /// <summary>
    /// Three arguments: {0} partner, {1} contract, {2} currency; the text says that currency is
    /// missing from the Currencies directory.
    /// </summary>
    public const string ContractCurrIntegrity = "\"{0}\" գործընկերոջ \"{1}\" պայմանագրի \"{2}\" արժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից";
    public const string ContractForCalcBonus = "Բոնուս հաշվարկելու համար անհրաժեշտ է նշել բոնուսային պայմանագիր";
    public const string ContractForUseBonus = "Բոնուսը մարելու համար անհրաժեշտ է նշել բոնուսային պայմանագիր";
    /// <summary>
    /// {0} is the partner and {1} the contract with registered operations;
    /// ContractInUseGrpRevalList narrows the same two slots to a partners' group revaluation
    /// document.
    /// </summary>
    public const string ContractInUse = "\"{0}\" գործընկերոջ \"{1}\" պայմանագրով գրանցված է գործողություն";
    public const string ContractInUseGrpRevalList = "\"{0}\" գործընկերոջ \"{1}\" պայմանագրով գրանցված է \"Գործընկերների խմբային վերագնահատում\" փաստաթուղթ";
    public const string ContractIsNotBonusCard = "\"{0}\" գործընկերոջ  \"{1}\" կոդով պայմանագրի վրա բոնուսային քարտ հայտանիշը նշված չէ";
    public const string ContractLimit = "Պայմանագրի գումարի սահման";
    /// <summary>
    /// {0} is the partner's internal identifier, {1} the contract and {2} the currency.
    /// ContractPartnerEmptyIntegrity is the variant for an empty identifier, which its text shows
    /// as (-1), and so takes only the contract in {0} and the currency in {1}.
    /// </summary>
    public const string ContractPartnerAbsentIntegrity = "\"{0}\" ներքին սիստեմային բնութագրիչով գործընկերը բացակայում է \"Գործընկերներ\" տեղեկատուից, պայմանագիր \"{1}\", արժույթ \"{2}\"";
    public const string ContractPartnerEmptyIntegrity = "Գործընկերոջ ներքին սիստեմային բնութագրիչը դատարկ է(-1), պայմանագիր \"{0}\" , արժույթ \"{1}\"";
    public const string ContractSalePercent = "Պայմանագրի զեղչի տոկոս";
    public const string ContractWithPartner = "Պայմանագիր {0} գործընկերոջ հետ";
    public const string ControlReceivables = "Դեբիտորական պարտքի հսկողություն";
    /// <summary>
    /// Cost labels: CostSummaCurr puts the currency in {0} followed by -ով, cost in that currency,
    /// and CostSummaNCC is the dram version. The ShortCost fields give abbreviated price and sum
    /// forms of the same pair.
    /// </summary>
    public const string CostSummaCurr = "Ինքնարժեքը {0}-ով";
    public const string CostSummaNCC = "Ինքնարժեքը դրամով";
    public const string CostVATSumm = "Ինքնարժեքի գումարի ԱԱՀ";
    public const string CountOfBills = "Կտրոնների քանակը";
    public const string CountOfRows = "Տողերի քանակը";
    /// <summary>
    /// Both take the country name in {0}: one says it cannot be deleted, the other that a batch
    /// with it exists. ProducerInMaterials and ProducerInParties repeat this pair for producers.
    /// </summary>
    public const string CountryInMaterials = "\"{0}\" երկիրը չի կարելի հեռացնել";
    public const string CountryInParties = "\"{0}\" երկրով գոյություն ունի խմբաքանակ";
    /// <summary>
    /// Storage-kind rules for creating sales from a base: an invoice sale needs a wholesale storage
    /// and a retail sale needs a retail storage. CanNotCreateDocWithRetailStorage states the
    /// invoice rule from the other side.
    /// </summary>
    public const string CreateBasedMTInvoiceError = "Վաճառք (Հաշիվ-Ապրանքագիր) փաստաթուղթ հնարավոր է ստեղծել միայն Մեծածախ պահեստ նշված լինելու դեպքում";
    public const string CreateBasedMTInvoiceRetailError = "Վաճառք (Մանրածախ) փաստաթուղթ հնարավոր է ստեղծել միայն մանրածախ պահեստ նշված լինելու դեպքում";
    public const string CreateMTMoveOrder = "Ստեղծել ապրանքների տեղաշարժի պատվեր";
    public const string CreateNewDocuments = "Փաստաթղթերի գրանցում";
    /// <summary>
    /// Says only a return-to-supplier document can be created for a correcting invoice;
    /// ReturnToSuppvalidate states the converse, that such a return can be created only for a
    /// correcting invoice.
    /// </summary>
    public const string CreateRetToSuppForCorrInv = "Ճշգրտող հաշվի համար կարելի է ստեղծել միայն վերադարձ մատակարարին փաստաթուղթ";
    public const string CreditNC = "Կրեդիտ դրամով";
    public const string CreditSale = "Ապառիկ";
    public const string CreditSaleBuyer = "Անհրաժեշտ է նշել գնորդին";
    public const string CreditSaleShort = "Ապառ.";
    public const string CumulativePercentage = "Կուտակային տոկոս";
    public const string CurrentAccumulate = "Ընթացիկ կուտակում";
    public const string CurrentBonusRemain = "Ընթացիկ մնացորդ";
    public const string Currentprice = "Ընթացիկ գին";
    public const string CurrPrice = "Գին արժույթով";
    public const string CustomDuty = "Մաքսատուրք";
    public const string Customers = "Գնորդներ";
    public const string CustomFee = "Մաքսավճար (դրամ)";
    public const string CustomHouse = "Մաքսատուն";
    public const string CustomSumma = "Մաքսային արժեք";
    public const string DatabaseId = "Տվյալների պահոցի նույնացուցիչ";
    public const string DatabaseShort = "Պահոց";
    public const string DatabaseTransferStart = "\"{0}\" տվյալների պահոցի տեղափոխում";
    public const string DataExchange = "Տվյալների փոխանակում";
    public const string DataImport = "Տվյալների ներմուծում";
    public const string DataTransferEnd = "Տվյալների տեղափոխման ավարտ";
    public const string DataTransferStart = "Տվյալների տեղափոխման սկիզբ";
    public const string DBVersionInconsistencyForConverted = "Փոխարկման համար անհրաժեշտ է, որ տվյալները  համապատասխանեն  3.4.6 կամ 3.4.7 տարբերակին:";
    public const string DebitNC = "Դեբետ դրամով";
    public const string DebtDecrease = "Պարտքի նվազում";
    public const string DebtIncrease = "Պարտքի աճ";
    public const string DebtSum = "Պարտքի գումարը";
    /// <summary>
    /// Debit and credit settlement accounts must differ. SameAccounts and DifferentCurrAccounts put
    /// two rules on input and output accounts: they must differ and may not have different
    /// currencies.
    /// </summary>
    public const string DecCrAccMustNotBeSame = "Դեբետ և կրեդիտ հաշվարկային հաշիվները պետք է լինեն տարբեր:";
    public const string Decomplection = "Ապակոմպլեկտավորում";
    public const string Decrease = "Քան. -";
    public const string DecreasedBonus = "Բոնուսի նվազում";
    public const string DefaultBankAcc = "Հիմնական հաշվարկային հաշիվ";
    public const string DefaultContract = "Հիմնական պայմանագիր";
    /// <summary>
    /// With OnlyOneContractCanbeIsDefault and ManyDefaultContracts these texts word exactly one
    /// default contract per partner; DefaultSettlAccInBankMustBeAtLeastOne,
    /// OnlyOneSettlAccInBankCanbeIsDefault and ManyDefaultAcc word the same rule for settlement
    /// accounts, and ManyDefaultCashes reports more than one default cash desk.
    /// </summary>
    public const string DefaultContractMustBeAtLeastOne = "Առնվազն մեկ պայմանագիր պետք է նշված լինի որպես հիմնական:";
    public const string DefaultSettlAccInBankMustBeAtLeastOne = "Առնվազն մեկ հաշվարկային հաշիվ պետք է նշված լինի որպես հիմնական:";
    public const string Defer = "Հետաձգել";
    public const string DeferShort = "Հետաձգ․";
    /// <summary>
    /// {0} is the archiving date: the first database drops shifts opened after it, the second drops
    /// shifts closed before it, matching the split of the other archiving steps.
    /// </summary>
    public const string DeleteCashierShiftsForFirstDB = "{0}-ից հետո բացված հերթափոխերի հեռացում";
    public const string DeleteCashierShiftsForSecondDB = "Մինչև {0}-ը փակված հերթափոխերի հեռացում";
    public const string DeletedShort = "Հ.";
    public const string DeleteFromDiscountServer = "Հեռացում բոնուսային սերվերից";
    public const string DeleteRow = "Հեռ․տողը";
    public const string DenyAccessToOtherOwnerDocs = "Սահմանափակել աշխատանքը այլ օգտագործողներին պատկանող փաստաթղթերի հետ";
    public const string DetailByContrac = "Բացված ըստ պայմանագրերի";
    public const string DetailByStorage = "Բացված ըստ պահեստների";
    public const string Difference = "Տարբերություն";
    public const string Discount = "Զեղչ";
    public const string DiscountBonusCard = "Գնորդի";
    public const string DiscountCardCode = "Քարտի կոդ";
    /// <summary>
    /// {0} is the currency followed directly by -ով, giving discount amount in that currency.
    /// </summary>
    public const string DiscountCurSumm = "Զեղչի գումար {0}-ով";
    public const string DiscountDescription = "Զեղչի % / նկարագրություն";
    public const string DiscountedSumm = "Զեղչված գումար";
    public const string DiscountPercentSymbol = "Զեղչի %";
    public const string DiscountPeriod = "Կիրառման ժամանակահատված";
    public const string DiscountPriceType = "Զեղչի գնի տեսակ";
    public const string Discounts = "Զեղչեր";
    public const string DiscountsAndBonuses = "Զեղչեր և բոնուսներ";
    public const string DiscountScale = "Զեղչի սանդղակ";
    public const string DiscountsDeclaration = "Հրապարակային զեղչերի հայտարարություն";
    public const string DiscountServer = "Բոնուսային սերվեր";
    public const string DiscountServerBonusSumComparison = "Համեմատում պահոցի տվյալների հետ";
    public const string DiscountsForDeclarationNotFound = "Հայտարարման ենթակա զեղչված ապրանքներ կամ ծառայություններ չեն հայտնաբերվել";
    public const string DiscountShort = "Զեղչ";
    public const string DiscountSumm = "Զեղչի գումար";
    public const string DiscountType = "Զեղչի տեսակ";
    public const string DiscountTypes = "Զեղչի տեսակներ";
    public const string DiscountUse = "Վաճառքի ժամանակ թույլատրել օգտագործել զեղչ";
    public const string DiscountVATSumm = "Զեղչի գումարի ԱԱՀ";
    public const string DistributedSumm = "Բաշխված գումար դրամով";
    public const string DistributionSumm = "Բաշխվող գումար";
    public const string DocAllowchangePrices = "Թույլ տալ խմբագրել վաճառքի գինը";
    /// <summary>
    /// Says a distribution document for additional costs already exists with the chosen base
    /// document; MTOvExpDateValidate adds that such a document may not be dated earlier than its
    /// base document.
    /// </summary>
    public const string DocBaseISNDuplicate = "Ընտրված հիմք փաստաթղթով հավելյալ ծախսերի բաշխման փաստաթուղթ գոյություն ունի";
    /// <summary>
    /// Refuses an operation on a document created by the archiving operation; the quoted word
    /// inside the text is the same as the value of Archive.
    /// </summary>
    public const string DocCantBeEdit = "\"Արխիվացում\" գործողությամբ ստեղծված փաստաթղթի համար տվյալ գործողությունը թույլատրելի չէ";
    public const string DocConstraints = "Աշխատանքի սահմանափակումներ";
    public const string DocCurr = "Փաստաթղթի արժույթ";
    public const string DocCurrDifferSettAccCurr = "Փաստաթղթի արժույթը տարբերվում է հաշվարկային հաշվի արժույթից";
    public const string DocDateNum = "Ա/թ, փաստ. N";
    public const string DocInfo = "Տեղեկություն";
    /// <summary>
    /// Document type names. Some short forms hold exactly the long text: DocMTComplectation and
    /// DocMTComplectationShort, DocMTMove and DocMTMoveShort, while DocMTInventory,
    /// DocMTInventoryShort and DocMTStockTaking share one value.
    /// </summary>
    public const string DocInvoice = "Վաճառք (Հաշիվ-Ապրանքագիր)";
    public const string DocMTBill = "Վաճառք (Կտրոն)";
    public const string DocMTComplectation = "Կոմպլեկտավորում";
    public const string DocMTComplectationShort = "Կոմպլեկտավորում";
    public const string DocMTIncomeImport = "Պահեստի մուտքի օրդեր (Ներմուծում)";
    public const string DocMTIncomeImportShort = "Ներմուծում";
    public const string DocMTIncomeRem = "Ապրանքների մնացորդների մուտք";
    public const string DocMTIncomeRetail = "Պահեստի մուտքի օրդեր (Մանրածախ)";
    public const string DocMTInventory = "Ապրանքների գույքագրում";
    public const string DocMTInventoryRetail = "Ապրանքների գույքագրում (Մանրածախ)";
    public const string DocMTInventoryShort = "Ապրանքների գույքագրում";
    public const string DocMTMove = "Ապրանքների տեղաշարժ";
    public const string DocMTMoveShort = "Ապրանքների տեղաշարժ";
    public const string DocMTReturnFromCustomer = "Վերադարձ գնորդից";
    public const string DocMTReturnToSupplier = "Վերադարձ մատակարարին";
    public const string DocMTRevaluationRetail = "Ապրանքների վերագնահատում (Մանրածախ)";
    public const string DocMTStockTaking = "Ապրանքների գույքագրում";
    public const string DocMTStockTakingShort = "ՆԱ գույքագրում";
    public const string DocNextMTBillNumber = "Վաճառք (Կտրոն) հերթական համար";
    /// <summary>
    /// {0} is the document name; the two messages restrict creation to a retail storage or to a
    /// wholesale storage. CreateDocOnlyForRetailStorage and CreateDocOnlyForWholesaleStore are the
    /// argument-free forms.
    /// </summary>
    public const string DocOnlyForRetailStorage = "\"{0}\" փաստաթուղթը կարելի է ստեղծել միայն մանրածախ պահեստի համար";
    public const string DocOnlyForWholesaleStore = "\"{0}\" փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի համար";
    public const string DocOwnerChanged = "Հեղինակը փոփոխվել է";
    /// <summary>
    /// {0} is the number of documents whose owner changed; UpdatedDocumentsCount and
    /// CreatedDocCount report their counts the same way.
    /// </summary>
    public const string DocOwnerChangedCount = "Փոփոխված փաստաթղթերի քանակը` {0}";
    public const string DocRoundDegree = "Փաստաթղթի գումարի կլորացման աստիճան";
    public const string DocumentDate = "Փաստաթղթի ամսաթիվ ";
    public const string DocumentsInvoiceVATIn = "ԱԱՀ-ն այդ թվում՝";
    public const string DocumentsTotal = "Ընդամենը";
    public const string DocumentSum = "Փաստաթղթի գումար";
    public const string Dram = "ՀՀ դրամ";
    /// <summary>
    /// {0} identifies the repeated row in the goods list.
    /// </summary>
    public const string DuplicateInMTList = "Ապրանքների ցուցակում գոյություն ունի կրկնվող տող {0}";
    public const string ECRBaseCheckNum = "Հիմք ՀԴՄ կտրոնի N";
    public const string ECRCashier = "Գանձապահ - բոլորը";
    public const string ECRCheckPrintForBonus = "Տպել ՀԴՄԿ բոնուսի համար";
    public const string ECRCheckPrintForCredit = "Տպել ՀԴՄԿ ապառիկի համար";
    public const string ECRChecksListJournal = "ՀԴՄ կտրոնների ապրանքացանկ";
    /// <summary>
    /// ECR labels: the Z report caption, then short prefixes ending in a colon, ECRCrnShort and
    /// ECRSNShort, that stand before the registration number and the device number.
    /// </summary>
    public const string ECRCrnReport = "Z հաշվետվություն";
    public const string ECRCrnShort = "ԳՀ:";
    /// <summary>
    /// ECR department captions: the department itself, the label for the VAT part, and the VAT-free
    /// and VAT-taxed departments, each with a not-filled message for when it is missing.
    /// </summary>
    public const string ECRDep = "ՀԴՄ բաժին";
    public const string ECRDepVATSumLabel = "Որից ԱԱՀ";
    public const string ECRDepWithOutVAT = "ԱԱՀ-ով չհարկվող ՀԴՄ բաժին";
    public const string ECRDepWithOutVATNotSet = "ԱԱՀ-ով չհարկվող ՀԴՄ բաժինը լրացված չէ";
    public const string ECRDepWithVAT = "ԱԱՀ-ով հարկվող ՀԴՄ բաժին";
    public const string ECRDepWithVATNotSet = "ԱԱՀ-ով հարկվող ՀԴՄ բաժինը լրացված չէ";
    /// <summary>
    /// Lottery result texts in capitals, win and not win, with ECRWin_NotWin_MessageFieldName as
    /// the field caption; that name is one of those the CA1707 suppression covers.
    /// </summary>
    public const string ECRNotWinMessage = "ԿՏՐՈՆԸ ՉԻ ՇԱՀԵԼ";
    public const string ECROpeations = "Գործարքներ";
    public const string ECRPOS = "ՀԴՄ-ի POS-տերմինալ";
    public const string ECRReturnCheckNum = "Վերադարձի ՀԴՄ կտրոնի N";
    /// <summary>
    /// The three ECR row discount modes: percent per unit, dram per unit, and dram over the whole
    /// quantity of the row.
    /// </summary>
    public const string ECRRowDiscountTypePercent = "%-ային ապրանքի մեկ միավորի վրա";
    public const string ECRRowDiscountTypePrice = "Դրամային ապրանքի մեկ միավորի վրա";
    public const string ECRRowDiscountTypeTotal = "Դրամային ապրանքի ընդհանուր քանակի վրա";
    public const string ECRSN = "ՀԴՄ սարքի համար";
    public const string ECRSNShort = "ՍՀ:";
    public const string ECRWinMessage = "ԴՈՒՔ ՇԱՀԵԼ ԵՔ";
    public const string ECRWin_NotWin_MessageFieldName = "Շահել է / Չի շահել";
    public const string ElScaleOptions = "Էլ. կշեռքի պարամետրեր";
    public const string EmplIDCardTemplateName = "Աշխատակցի ID քարտ";
    public const string EmployeeExistenceInUserParamsTable = "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված աշխատակցով:";
    /// <summary>
    /// EmployeeIDNotExist takes the internal identifier and EmployeeNotExist the personnel number;
    /// both say the employee is absent from the Employees directory.
    /// </summary>
    public const string EmployeeIDNotExist = "Աշխատակցի ներքին սիստեմային բնութագրիչը \"{0}\" բացակայում է \"Աշխատակիցներ\" տեղեկատուից";
    public const string EmployeeIsNotSaleConsultant = "\"{0}\" աշխատակիցը վաճառող չէ:";
    public const string EmployeeNotExist = "\"{0}\" տաբելային համարով աշխատակիցը բացակայում է \"Աշխատակիցներ\" տեղեկատուից";
    public const string EmptyDocumentsBaseISN = "Փաստաթղթերի մատյանի fBASEISN սյան գոյություն չունեցող արժեքների մաքրում";
    public const string EmptyDocumentsBaseISNError = "Չհաջողվեց մաքրել փաստաթղթերի մատյանի fBASEISN սյան գոյություն չունեցող արժեքները";
    /// <summary>
    /// Three arguments: {0} storage, {1} goods, {2} quantity; the text says the batch list is empty
    /// for them.
    /// </summary>
    public const string EmptyPartiesList = "Խմբաքանակների ցուցակը դատարկ է` պահեստ {0}, ապրանք {1},  քանակ - {2}";
    public const string EnableSubstituteItems = "Վաճառքի ժամանակ օգտագործել փոխարինվող ապրանքներ";
    public const string EndRem = "Վերջնական մնացորդ(գերածախսը)";
    public const string EndRemainsAMD = "Վերջնական մնացորդ դրամով";
    public const string EndRemainsCur = "Վերջնական մնացորդ արժույթով";
    /// <summary>
    /// Requires the end amount to be greater than the start amount; EndSumma and StartingSumm are
    /// the matching captions, each marked (AMD).
    /// </summary>
    public const string EndSumGreaterThanBeginSum = "Վերջնական գումարը պետք է լինի մեծ սկզբնական գումարից";
    public const string EndSumma = "Վերջն. գումար (AMD)";
    public const string EnterGoodsRemains = "Մուտքագրեք ապրանքների մնացորդները";
    public const string EnterPartAccBalance = "Մուտքագրեք գործընկերների սկզբնական մնացորդները";
    public const string EnterYourCashes = "Մուտքագրեք Ձեր դրամարկղերը";
    public const string EntPatternEditCParam = "Պարամետր";
    public const string EntPatternEditCRowNum = "Տողի համար";
    /// <summary>
    /// Six placeholders on six lines joined by \r\n: {0} date, then type {1}, account or contract
    /// {2}, partner {3}, currency {4}, and {5} for the registered operation whose document is
    /// missing. A call with fewer than six values makes string.Format throw FormatException.
    /// </summary>
    public const string EntrExitsDocumentNotEx = "\"{0}\" ամսաթվով ըստ`\r\nտեսակ \"{1}\",\r\nհաշիվ/պայմանագիր \"{2}\",\r\nգործընկեր \"{3}\",\r\nարժույթ \"{4}\"\r\nգրանցված \"{5}\" գործառնության փաստաթուղթը բացակայում է";
    public const string ErasePayments = "Մաքրել վճ.";
    /// <summary>
    /// Says the actualness date may be moved only in exclusive mode; ErrYearClosMustExclusive says
    /// archiving must run in that mode too.
    /// </summary>
    public const string ErrActualnessDateMustExclusive = "Հավաստիության ամսաթիվը կարելի է տեղափոխել միայն մենաշնորհային ռեժիմում:";
    public const string ErrBankAquaringPart = "Անկանխիկ գումարի առկայության դեպքում \"POS բանկ\" գործընկերը պետք է լրացված լինի";
    /// <summary>
    /// {0} is the length bound and {1} appears in parentheses after it: with 13 and 15 the text
    /// reads "...մեծ է 13-ից (15)". ErrMTCodeLen has the same shape for goods codes.
    /// </summary>
    public const string ErrBarCodeLen = "Գծիկավոր կոդի երկարությունը մեծ է {0}-ից ({1})";
    /// <summary>
    /// Prefix rules for internal barcodes: a non-weight item's barcode may not begin with the
    /// weight-item prefix, and ErrInternalWeightBarcodesPrefix requires the weight and piece
    /// prefixes to differ.
    /// </summary>
    public const string ErrBarcodePrefixForNonWeightItem = "Ոչ քաշային ապրանքի գծ. կոդը չի թույլատրվում սկսել քաշային ապրանքի նախդիրով";
    /// <summary>
    /// Payment checks against the total: cash above it, credit not below it (ErrCreditSummaField),
    /// prepayment repayment above it, and ValidateCashSmallerTotal for cash below it.
    /// </summary>
    public const string ErrCashGreaterTotal = "Կանխիկ գումարը մեծ է ընդհանուր գումարից";
    /// <summary>
    /// Guard text for group trees: a group cannot be its own subgroup. MTGpChildrenExist and
    /// PartGpChildrenExist block deleting a group that still has subgroups.
    /// </summary>
    public const string ErrChildasParent = "Խումբը չի կարող ինքն իր ենթախումբը լինել";
    public const string ErrContractNotExists = "\"{0}\" պայմանագիրը բացակայում է \"{1} գործընկերոջ պայմանագրեր\" տեղեկատուից";
    public const string ErrContractsWithDiffCurr = "Պայմանագրերի արժույթները պետք է լինեն նույնը";
    public const string ErrCreditSummaField = "Ապառիկ գումարը պետք է փոքր լինի ընդհանուր գումարից";
    /// <summary>
    /// Rules for creating a return from a customer: only from sale rows
    /// (ErrInvalidBaseDocTypeForMTReturn), and all chosen rows must share one currency and one VAT
    /// calculation form.
    /// </summary>
    public const string ErrDifferentCurrNotAllowedForMTReturn = "Վերադարձ գնորդից փաստաթուղթը հնարավոր չէ ստեղծել տարբեր արժույթներով վաճառքի տողերի հիման վրա";
    public const string ErrDifferentVATTypeNotAllowedForMTReturn = "Վերադարձ գնորդից փաստաթուղթը հնարավոր չէ ստեղծել տարբեր ԱԱՀ-ի հաշվարկի ձևերով վաճառքի տողերի հիման վրա";
    /// <summary>
    /// The fixed sentence, a line break, then {0} with the repeated key value on its own line.
    /// </summary>
    public const string ErrDuplicateUniqueKey = "Աղյուսակում բանալի հանդիսացող արժեքի կրկնություն \r\n{0}";
    public const string ErrEmptyCurrExchange = "Արտարժույթի փոխարժեքը մինչև նշված ամսաթիվը ներառյալ բացակայում է";
    public const string ErrFieldCantBeNegative = "{0}ը չի կարող լինել բացասական";
    public const string ErrFieldIsGtZero = "{0}ը պետք է մեծ լինի զրոյից";
    public const string ErrForExportToScaleMustBeSetUnit = "Արտահանման համար անհրաժեշտ է դրույթներում նշել քաշային ապրանքի չափման միավորը";
    /// <summary>
    /// Internal barcode settings checks: exact length {0}, maximum {0}, minimum {0}, and a
    /// numeric-only value; each length text takes a single number.
    /// </summary>
    public const string ErrInternalBarcodeLength = "Հերթական գծիկավոր կոդի երկարությունը պետք է լինի {0} նիշ";
    public const string ErrInternalBarcodeLenMax = "Հերթական գծիկավոր կոդ դաշտի երկարությունը չի կարող լինել մեծ {0}-ից";
    public const string ErrInternalBarcodeLenMin = "Հերթական գծիկավոր կոդ դաշտի երկարությունը չի կարող լինել փոքր {0}-ից";
    public const string ErrInternalBarcodeNumeric = "Հերթական գծիկավոր կոդ դաշտի արժեքը պետք է լինի թվային";
    public const string ErrInternalWeightBarcodesPrefix = "Քաշային և հատով հաշվառվող ապրանքների գծիկավոր կոդերի նախդիրները պետք է լինեն տարբեր";
    public const string ErrInvalidBaseDocTypeForMTReturn = "Վերադարձ գնորդից փաստաթուղթը հնարավոր է ստեղծել միայն վաճառքի տողերի հիման վրա";
    public const string ErrMTCodeLen = "Ապրանքի կոդի երկարությունը մեծ է {0}-ից ({1})";
    /// <summary>
    /// Two quantity rules: actual quantity may not be negative, so zero passes, while
    /// ErrNegOrZeroQuantity rejects any quantity that is not positive, zero included.
    /// </summary>
    public const string ErrNegativeQuantity = "Ապրանքի փաստացի քանակը չի կարող լինել բացասական թիվ";
    public const string ErrNegOrZeroQuantity = "Ապրանքի քանակը չի կարող լինել ոչ դրական թիվ";
    /// <summary>
    /// {0} is the code of an item with more than one barcode, for which barcode editing is refused.
    /// </summary>
    public const string ErrorMTBarCodeEdition = "\"{0}\" կոդով ապրանքը կամ ծառայությունը ունի մեկից ավելի գծիկավոր կոդ, գծ. կոդի խմբագրում հնարավոր չէ";
    /// <summary>
    /// Import and scanner prerequisites: importing a goods list needs an output, retail or
    /// wholesale storage depending on the document, and scanner work needs the same kinds
    /// (ErrorStorage, ErrOutStorageScaner, ErrRetailStorageScaner).
    /// </summary>
    public const string ErrorOutStorageFromFile = "Ապրանքների ցուցակ ներմուծելիս անհրաժեշտ է նշել ելքի պահեստը";
    public const string ErrorRetailStorageFromFile = "Ապրանքների ցուցակ ներմուծելիս անհրաժեշտ է նշել մանրածախ տեսակի պահեստ";
    public const string ErrorServiceBarCode = "{0} ծառայության գծիկավոր կոդ է";
    public const string ErrorStorage = "Սկաներով աշխատելու համար անհրաժեշտ է նշել մեծածախ տեսակի պահեստ";
    public const string ErrorStorageFromFile = "Ապրանքների ցուցակ ներմուծելիս անհրաժեշտ է նշել մեծածախ տեսակի պահեստ";
    /// <summary>
    /// {0} is the document and {1} the error detail, appended after a ` character.
    /// </summary>
    public const string ErrorStoringDocument = "\"{0}\" փաստաթղթի գրանցման սխալ` {1}";
    public const string ErrOutStorageScaner = "Սկաներով աշխատելու համար անհրաժեշտ է նշել ելքի պահեստը";
    public const string ErrPartnerContractsAreTheSame = "Գործընկերները և նրանց պայմանագրերը համընկնում են";
    /// <summary>
    /// {0} is the partner code, quoted with single quotes where most messages here use escaped
    /// double quotes; the two texts say the partner is not a customer or not a supplier.
    /// </summary>
    public const string ErrPartnerNotCustomer = "'{0}' կոդով գործընկերը գնորդ  չէ";
    public const string ErrPartnerNotSupplier = "'{0}' կոդով գործընկերը մատակարար չէ";
    public const string ErrPrePaymentSumGreaterTotal = "Կանխավճարի մարման գումարը մեծ է ընդհանուր գումարից";
    public const string ErrPriceListPttelOutPut = "Մի քանի գների տեսակներով գնացուցակ կարելի է ստանալ MS Excel արտահանելով";
    /// <summary>
    /// Asks the user to make sure the print spooler service is running; the service name is literal
    /// text in quotes.
    /// </summary>
    public const string ErrPrintSpoolerStopped = "Համոզվեք, որ \"Print Spooler\" ծառայությունն աշխատում է";
    /// <summary>
    /// {0} and {1} are joined by " - " in parentheses and name the returned goods; the text says
    /// its quantity cannot exceed the quantity in the base document.
    /// </summary>
    public const string ErrQTYCannotBeMore = "Վերադարձվող ապրանքի ({0} - {1}) քանակը չի կարող գերազանցել հիմք-փաստաթղթում եղած քանակը:";
    public const string ErrRetailStorageScaner = "Սկաներով աշխատելու համար անհրաժեշտ է նշել մանրածախ տեսակի պահեստ";
    public const string ErrWeightItemBarCodeLen = "Քաշային ապրանքի գծ. կոդի երկարությունը տարբերվում է դրույթներում նշված արժեքից";
    public const string ErrWrongLineFormat = "Տողի ֆորմատը սխալ է";
    public const string ErrYearClosMustExclusive = "Արխիվացումը պետք է կատարվի մենաշնորհային ռեժիմով";
    public const string ExchangeCertainProblem = "Տվյալների փոխանակման ժամանակ տեղի ունեցավ սխալ";
    public const string ExchangeSuccessfulEnd = "Տվյալների փոխանակումը անցավ բարեհաջող";
    /// <summary>
    /// {0} is the settlement account code or the cash desk code; each says a document of that kind
    /// already exists with it.
    /// </summary>
    public const string ExistBankDocWithSpecifiedCode = "\"{0}\" հաշվարկային հաշվի կոդով գոյություն ունի բանկային տիպի փաստաթուղթ:";
    public const string ExistCashDocWithSpecifiedCode = "\"{0}\" դրամարկղի կոդով գոյություն ունի դրամարկղային փաստաթուղթ:";
    public const string ExistDocByBaseISN = "Ընտրված փաստաթղթի հիման վրա ստեղծված է դուստր փաստաթուղթ";
    public const string ExistDocumentWithSpecifiedEmployee = "\"{0}\" աշխատակցով գոյություն ունի փաստաթուղթ";
    public const string ExistDocumentWithSpecifiedMaterial = "\"{0}\" ապրանքով կամ ծառայությունով գոյություն ունի փաստաթուղթ";
    /// <summary>
    /// {0} is the series and number and {1} a further value in parentheses; the texts say an
    /// invoice or a stock move with that series and number already exists.
    /// </summary>
    public const string ExistInvoiceWithSN = "{0} սերիայով և համարով հաշիվ ապրանքագիր գոյություն ունի ({1})";
    public const string ExistMTMoveWithSN = "{0} սերիայով և համարով ՆԱ տեղաշարժ փաստաթուղթ գոյություն ունի ({1})";
    /// <summary>
    /// {0} is the cash desk that already has an open shift.
    /// </summary>
    public const string ExistOpenCashierShiftWithCashdesk = "\"{0}\" դրամարկղով արդեն կա բաց հերթափոխ:";
    public const string ExistOperWithCashierShift = "Հերթափոխի հետ կապված կան գործողություններ:Հեռացնելն արգելվում է";
    public const string ExistPartMTForPartner = "Տրված գործընկերով գոյություն ունեն մատակարարման ապրանքներ";
    public const string ExistPartMTForPartnerWithCode = "\"{0}\" գործընկերով գոյություն ունեն մատակարարման ապրանքներ";
    /// <summary>
    /// {0} names the balance and {1} sits between it and the word for negative.
    /// </summary>
    public const string ExistPasiveRem = "\"{0}\" մնացորդը {1} բացասական է";
    public const string ExistPostponedSaleDocs = "Կան հետաձգված փաստաթղթեր: Հերթափոխը չի թույլատրվում փակել";
    public const string ExistPriceWithPriceType = "\"{0}\" գնի տեսակով սահմանված է գին";
    /// <summary>
    /// {0} is the archiving date and {1} the document found after it that is based on a document
    /// registered before it. ValidClosingDateForDocTypes holds the identical text.
    /// </summary>
    public const string ExistsDocBasedBeforeClosingDate = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվից հետո գոյություն ունի \"{1}\" փաստաթուղթ, որը հիմնված է արխիվացման ամսաթվից առաջ գրանցված փաստաթղթի վրա";
    public const string ExistsMTRetWithOutBaseInvNumber = "Գործողությունը չի թույլատրվում կատարել, քանի որ փաստաթղթի հիմք սերիա, համար  և դուրսգրման ա/թ դաշտերի արժեքները լրացված չեն";
    public const string ExistsRowWithZeroAmount = "Գործողությունը չի թույլատրվում կատարել, քանի որ փաստաթղթի անվանացուցակում հայտնաբերվել է 0-ական գումարով տող:";
    public const string ExistTypeOfDocumentWithSpecifiedMaterial = "\"{0}\" ապրանքով կամ ծառայությունով գոյություն ունի \"{1}\" տեսակի փաստաթուղթ";
    /// <summary>
    /// Supplier item duplicates: {0} supplier, {1} code, {2} unit in the unit variants;
    /// ExitMTForPartner and ExitServiceForPartner take only the supplier and the code.
    /// </summary>
    public const string ExistUnitForPartnerAndMT = "{0} մատակարարի {1} կոդով ապրանքի {2} չ/մ գոյություն ունի";
    public const string ExistUnitForPartnerAndService = "{0} մատակարարի {1} կոդով ծառայության {2} չ/մ գոյություն ունի";
    public const string ExitMTForPartner = "{0} մատակարարի {1} կոդով ապրանք գոյություն ունի";
    public const string ExitServiceForPartner = "{0} մատակարարի {1} կոդով ծառայություն գոյություն ունի";
    public const string ExportedToDiscountServer = "Արտահանված է b2b.quatavik ԲՍ";
    /// <summary>
    /// {0} is placed directly before the word for next, with no space, so any separator has to come
    /// with the argument.
    /// </summary>
    public const string ExportElScaleNextCodeAs = "Էլ. կշեռքում որպես {0}հերթական կոդ արտահանել";
    public const string ExportForAltUnit = "Արտահանել լրացուցիչ չ/մ-ի համար";
    public const string ExportForScale = "Արտահանել էլ. կշեռքի ֆորմատով";
    public const string ExportForTerminal = "Արտահանել տերմինալի ֆորմատով";
    public const string ExportToDiscountServer = "Արտահանել Բոնուսային սերվեր";
    public const string ExternalUnit = "Արտաքին միավոր";
    public const string Extra = "Հավելագին %";
    public const string FavoritsShort = "Ընտրյալ";
    public const string FCDiscountedPrice = "Զեղչված գին արտ.";
    public const string FCDiscPrice = "Զեղչված գին արտարժ.";
    public const string FEFODistibute = "Բաշխել ըստ Օգտ. ժամկ.";
    public const string FillAllAvailability = "Լրացնե՞լ ամբողջ առկայությունը";
    /// <summary>
    /// {0} is the cash desk whose shift number field must be filled before a shift can be opened or
    /// closed.
    /// </summary>
    public const string FillCashierShiftNextNumber = "Հերթափոխ բացելու կամ փակելու համար \"{0}\" դրամարկղի համար լրացրեք Հերթափոխի N դաշտը:";
    public const string FillCurrentPrices = "Լրաց․ գործող գները";
    public const string FillDefaultCashDeskForClosingCashierShift = "Հերթափոխ փակելու համար լրացրեք օգտագործողի լռությամբ դրամարկղը ";
    public const string FillDefaultCashDeskForOpeningCashierShift = "Հերթափոխ բացելու համար լրացրեք օգտագործողի լռությամբ դրամարկղը";
    public const string FillFullCaptionWithCaption = "Որպես լրիվ անվանում արտահանել անվանումը";
    public const string FillLatestPurchasePrices = "Լրացնել վերջին ձեռքբերման գներով";
    public const string FillNewPrice = "Լրացնել նոր գինը";
    public const string FillOnlyOneField = "Անհրաժեշտ է լրացնել դաշտերից միայն մեկը";
    public const string FillUsingBaseQ = "Լրացնե՞լ փաստաթղթի դաշտերը հիմք փաստաթղթի դաշտերի արժեքներով";
    public const string FillZeroForActualQuantity = "Փաստացի քանակները լրացնե՞լ զրո:";
    public const string FindByTaxCode = "Փնտրել ՀՎՀՀ-ով";
    public const string FingerPrint = "Համակարգչի նույնացուցիչ (Fingerprint)";
    public const string FiscalNum = "Ֆիսկալ համար";
    public const string FixedPrice = "Հաստատուն գին";
    /// <summary>
    /// States that the day's order number can be changed only for a draft document.
    /// </summary>
    public const string ForDayOrderNumberChangeDocMustBeDraft = "Օրվա հ/հ-ը կարելի է փոխել միայն  սևագիր փաստաթղթի համար";
    public const string ForeignPartner = "Օտարերկրացի";
    public const string FormingForAltUnit = "Ձևավորել լրացուցիչ չ/մ-ի համար";
    public const string FormingPrice = "Ձևավորվող գնի տեսակ";
    /// <summary>
    /// Same three-line layout as BasePriceCurrVAT, but {1} and {2} are separated by a comma and a
    /// space inside the parentheses.
    /// </summary>
    public const string FormingPriceCurrVAT = "Ձևավորվող գնի տեսակ`\r\n     {0}\r\n     ({1}, {2})";
    public const string FormingPriceOldValues = "Ձևավորվող գնի գործող արժեքներ";
    /// <summary>
    /// {0} is the supplier and {1} the supplier's goods code that has no matched internal code.
    /// NotExistMapForAllMT is the order-level counterpart, with {0} date, {1} order number and {2}
    /// goods code.
    /// </summary>
    public const string ForPartMTNotExistMap = "{0}  մատակարարի {1} կոդով ապրանքի համար համապատասխանեցված չէ ներքին ապրանքի կոդ";
    public const string ForPay = "Վճարման";
    public const string ForPayShort = "Վճ. ենթ.";
    public const string ForPrintPrevMustSaveDoc = "Փաստաթուղթը դիտելու համար այն անհրաժեշտ է գրանցել";
    public const string ForReportMustSaveDoc = "Հաշվետվությունը  գեներացնելու համար փաստաթուղթն անհրաժեշտ է գրանցել:";
    /// <summary>
    /// Warns that batches are chosen for this row and will be removed once its quantity is edited;
    /// PartiesValuesChanged warns that changing field {0} resets batches to automatic selection.
    /// </summary>
    public const string ForRowSelectedParties = "Այս տողի համար ընտրված են խմբաքանակներ, քանակը խմբագրելուց հետո այդ խմբաքանակները կհեռացվեն";
    public const string FromAdvanceHolder1Act = "Առհաշվից` միակողմանի գնման ակտով";
    public const string FromAdvanceHolder2Act = "Առհաշվից` երկկողմանի գնման ակտով";
    public const string FromShopWithCheck = "Առանց հարկերի";
    public const string FromSuplyerWithInvoice = "Մատակարարից` Հ/Ա-ով";
    public const string GenerateBarcode = "Գեներացնել գծիկավոր կոդ";
    public const string GenerateBarcodeCompleted = "Գծիկավոր կոդերի գեներացումն ավարտվեց: Գեներացված գծ. կոդերի քանակը` {0}";
    /// <summary>
    /// {0} is the field whose value is removed when a new barcode is generated; the text ends with
    /// a continue question.
    /// </summary>
    public const string GenerateBarcodeConfirm = "Նոր գծիկավոր կոդ գեներացնելիս դաշտի \"{0}\" արժեքը կհեռացվի: Շարունակե՞լ:";
    /// <summary>
    /// Captions of five generation steps building group correction documents: bonus corrections
    /// from accumulated and from used bonuses, and partner debt corrections from credit payments,
    /// prepayment repayments and returns.
    /// </summary>
    public const string GenerateBonusAccumulationDocument = "Կուտակված բոնուսների հիման վրա բոնուսի խմբային վերանայում փաստաթղթերի ձևավորում";
    public const string GenerateOnCreditPaymentsDocuments = "Ապառիկ վճարումների հիման վրա գործընկերոջ պարտքի խմբային վերանայում փաստաթղթերի ձևավորում";
    public const string GeneratePrepaymentsDocuments = "Կանխավճարի մարումների հիման վրա գործընկերոջ պարտքի խմբային վերանայում փաստաթղթերի ձևավորում";
    public const string GenerateReturnPaymentsDocuments = "Վերադարձների հիման վրա գործընկերոջ պարտքի խմբային վերանայում փաստաթղթերի ձևավորում";
    public const string GenerateUsedBonusDocuments = "Բոնուսի մարումների հիման վրա բոնուսի խմբային վերանայում փաստաթղթերի ձևավորում";
    public const string GetCashierShiftsReadyForExport = "Փոխանակման ենթակա հերթափոխերի ստացում";
    /// <summary>
    /// {0} is the cash desk and {1} the shift number, both for grouping that shift's sale and
    /// return documents and for collecting its payments.
    /// </summary>
    public const string GetDocumentGroupsByCashierShift = "\"{0}\" դրամարկղով \"{1}\" համարի հերթափոխի վաճառքի և վերադարձի փաստաթղթերի խմբավորում";
    public const string GetDocumentsByCashierShift = "Խմբավորված վաճառքի և վերադարձի փաստաթղթերի ձևավորում";
    public const string GetPaymentsByCashierShift = "\"{0}\" դրամարկղով \"{1}\" համարի հերթափոխի վճարումների հավաքագրում";
    public const string GiveDiscount = "Զեղչել";
    public const string GoodOrServiceExistsWithCPA = "Տվյալ ԱԴԳՏ/ԱԴԳԱԱ դասակարգչով գոյություն ունի ապրանք կամ ծառայություն";
    public const string Goods = "Ապրանքներ";
    public const string GoodsCostCalculation = "Ձեռքբերման ինքնարժեքի հաշվարկ";
    /// <summary>
    /// {0} is put in parentheses after the purchase cost calculation caption.
    /// </summary>
    public const string GoodsCostCalculationHeader = "Ձեռքբերման ինքնարժեքի հաշվարկ ({0})";
    public const string GoodsCount = "Ապրանքների քանակը";
    public const string GoodsDirectories = "Ապրանքների և ծառայությունների ենթատեղեկատուներ";
    public const string GoodServiceWithNameDoesNotExist = "\"{0}\" անվանումով ապրանք կամ ծառայություն գոյություն չունի";
    public const string GoodsRem = "Մնացորդ";
    public const string GoodsStockTakingRep = "Ապրանքների գույքագրման մատյան";
    public const string GoodUnitCost = "Միավորի ինքնարժեք";
    public const string GoodWithNameDoesNotExist = "\"{0}\" անվանումով ապրանք գոյություն չունի";
    public const string GridColumnAutoWidth = "Լայնքի ավտոկարգավորում";
    public const string Groove = "Բացվածք";
    public const string GroupAddition = "Խմբ. ավելացում";
    public const string GroupBy = "Խմբավորել ըստ";
    public const string GroupByContract = "Խմբավորել ըստ պայմանագրի";
    public const string GroupByPartner = "Խմբավորել ըստ գործընկերոջ";
    public const string GroupsName = "Խմբի անվանում";
    public const string GroupTreeView = "Խումբ (ծառատիպ)";
    public const string GrpByMT = "Ապրանքների";
    public const string GrpByMTAndServices = "Ապրանքների և ծառայությունների";
    public const string GrpByPart = "Գործընկերների";
    public const string HlpAbout = "ՀԾ-Առևտուր համակարգի մասին";
    public const string HotKeys = "Արագ հասանելիության ստեղներ";
    /// <summary>
    /// Hotkey uniqueness: HotKeysMustDiffer refuses one key for different commands, and
    /// MTHotKeysMustDiffer one key for different rows.
    /// </summary>
    public const string HotKeysMustDiffer = "Տարբեր հրամաններ չեն կարող ունենալ նույն արագ հասանելիության ստեղնը";
    public const string IDCard = "Նույնականացման քարտ";
    public const string IDCardTemplateName = "Գնորդի ID քարտ";
    public const string Import = "Ապրանքների ցուցակի ներմուծում";
    public const string ImportExchangeRates = "Ներմուծել արտարժույթի փոխարժեքները";
    public const string ImportFromB2B = "Ներմուծել b2b.quatavik հարթակից";
    public const string ImportFromDiscountServer = "Ներմուծել Բոնուսային սերվերից";
    public const string ImportFromFileErrors = "Ապրանքների ցուցակի ներմուծման սխալներ";
    public const string ImportPartnersMTFromB2b = "Ապրանքացանկի ներմուծում b2b.quatavik հարթակից";
    public const string ImportResults = "Ներմուծման արդյունքներ";
    public const string ImportToBackOffice = "Ներմուծել տվյալներ Վաճառակետերից (POS)";
    /// <summary>
    /// {0} is the code that a price type code must differ from.
    /// </summary>
    public const string IncorrectPriceType = "Գնի տեսակի կոդը պետք է լինի տարբեր \"{0}\"-ից";
    public const string Increase = "Քան. +";
    public const string IncreasedBonus = "Բոնուսի աճ";
    /// <summary>
    /// {0} is the bound that the amount must exceed.
    /// </summary>
    public const string IncrementSumma = "Գումարը պետք է լինի մեծ \"{0}\"-ից";
    public const string InCurrencyShort = "արտարժ.";
    public const string InitRem = "Սկզբնական մնացորդը";
    public const string InitRemainsAMD = "Սկզբնական մնացորդ դրամով";
    public const string InitRemainsCur = "Սկզբնական մնացորդ արժույթով";
    /// <summary>
    /// {0} is the goods and {1} the complect it belongs to; deletion is refused.
    /// ServiceIsComplectPart and WrongComplectPart use the same two slots for already being a part
    /// of that complect.
    /// </summary>
    public const string InMTComplect = "\"{0}\" ապրանքը չի թույլատրվում հեռացնել, քանի որ այն հանդիսանում է \"{1}\" կոմպլեկտի բաղադրամաս";
    public const string InMTComplectExistsQNT = "Գոյություն ունի տվյալ չափման միավորով կոմպլեկտի բաղադրամաս";
    public const string InMTHI = "\"{0}\" ապրանքով գրանցված է գործողություն";
    public const string InputBoxCaption = "Մուտքագրել արժեք";
    public const string InputBoxIsEmpty = "Մուտքագրման դաշտի արժեքը դատարկ է";
    public const string InputQtyMustBeGreater = "Մուտքագրվող քանակը պետք է մեծ լինի ընթացիկ տողում նշվածից";
    public const string InStorage = "Պահեստ մուտքի";
    public const string IntegrityCheckBegin = "Տվյալների ամբողջականության ստուգման սկիզբ";
    public const string IntegrityCheckEnd = "Տվյալների ամբողջականության ստուգման ավարտ";
    public const string InternalBarcodeEANFormat = "EAN ֆորմատ";
    public const string InternalBarcodeNext = "Հերթական գծիկավոր կոդ";
    public const string InternalBarcodeParams = "Գծիկավոր կոդերի գեներացման պարամետրեր";
    public const string InvalidCardCode = "Սխալ քարտի կոդ";
    /// <summary>
    /// {0} is the goods or service and {1} the type value shown as wrong.
    /// </summary>
    public const string InvalidGoodsType = "\"{0}\" Ապրանքի կամ ծառայության տեսակը (\"{1}\") սխալ է";
    /// <summary>
    /// Both say goods {0} has no unit {1}; InvalidMTQntUnit matches the unit by its code and
    /// InvalidMTQntUnitBrief by its abbreviation.
    /// </summary>
    public const string InvalidMTQntUnit = "\"{0}\" կոդով ապրանքը կամ ծառայությունը չունի \"{1}\" կոդով չափման միավոր";
    public const string InvalidMTQntUnitBrief = "\"{0}\" կոդով ապրանքը կամ ծառայությունը չունի \"{1}\" հապավումով չափման միավոր";
    public const string InvalidQntUnit = "Ապրանքի համար գրանցված չէ նշված չափման միավորը";
    public const string InvalidRecAccKey = "Ստացողի հաշվի բանալին սխալ է";
    public const string InvoiceJournal = "Հարկային հաշիվներ";
    public const string InvoiceNotForExport = "Նշված հարկային հաշիվը արտահանման ենթակա չէ";
    public const string InvoiceNumber = "Հ/Ա-ի համար";
    public const string InvoiceRowExistsQNT = "Գոյություն ունի տվյալ չափման միավորով Հ/Ա-ի տող";
    public const string IsCanceled = "Չեղարկված";
    public const string IsConnectedTob2bquatavikDiscountServer = "Միացված է b2b.quatavik Բոնուսային սերվերին";
    public const string IsDone = "Կատարված է";
    public const string IsNotExistReportForDoc = "{0} փաստաթղթի համար ցուցադրման ենթակա հաշվետվություններ չկան";
    public const string IsNotNumeric = "Մուտքագրված արժեքը թվային չէ";
    public const string ItemCodeLength = "Գծ.կոդի երկարություն";
    public const string ItemPrecision = "Ստոր.-ից հետո նիշերի քանակ";
    public const string JournalPrices = "Գների մատյան";
    public const string KassaOp = "Դրամարկղերի գործողություններ";
    public const string KassaOpJournal = "Դրամարկղերի գործողությունների մատյան";
    public const string KassaRemains = "Դրամարկղերի մնացորդներ";
    public const string KassaTurn = "Դրամարկղերի շրջանառություն";
    public const string Label = "Պիտակ";
    public const string LabelPrice = "Գնապիտակ";
    public const string LabelPriceBarcode = "Գնապիտակ (գծ.կոդով)";
    public const string LabelPrinter = "Պիտակի տպիչ";
    public const string LastPurchasePrice = "Վերջին ձեռքբերման գին";
    public const string LastUser = "Վերջին օգտագործող";
    /// <summary>
    /// Yes or no question warning that filling the goods list removes the earlier data.
    /// </summary>
    public const string LoadMaterialsList = "Լրացնե՞լ ապրանքների ցուցակը (նախկին տվյալները կհեռացվեն)";
    public const string LotteryNum = "Վիճակահանության համար";
    public const string Luma = "լումա";
    public const string ManyDefaultAcc = "\"Հաշվարկային հաշիվներ\" տեղեկատուն պարունակում է մեկից ավել հիմնական հաշվարկային հաշիվ";
    public const string ManyDefaultCashes = "\"Դրամարկղեր\" տեղեկատուն պարունակում է մեկից ավել հիմնական դրամարկղ";
    public const string ManyDefaultContracts = "\"{0}\" գործընկերոջ հետ կա մեկից ավելի հիմնական պայմանագիր";
    public const string MaterGrps = "Ապրանքների և ծառայությունների խմբեր";
    public const string MaterialCheckRepetition = "Ապրանք (ծառայություն) ավելացնելիս ստուգել անվանման կրկնությունը";
    public const string MaterialExistsQNT = "Գոյություն ունի տվյալ չափման միավորով ապրանք կամ ծառայության";
    /// <summary>
    /// {0} is the goods and {1} the accounting method named as wrong.
    /// </summary>
    public const string MaterialExpMethodNotExist = "\"{0}\" ապրանքի \"{1}\" հաշվառման մեթոդը նշված է սխալ";
    public const string MaterialIDNotExist = "Ապրանքի կամ ծառայության ներքին սիստեմային բնութագրիչը \"{0}\" բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից";
    /// <summary>
    /// {0} is the name and {1} the code of the item that already has it; the text asks whether to
    /// continue. MaterialCheckRepetition is the option caption for this name check.
    /// </summary>
    public const string MaterialNameAlreadyExist = "\"{0}\" անվանումով գոյություն ունի \"{1}\" կոդով ապրանք կամ ծառայություն, շարունակե՞լ";
    public const string MaterialNotExist = "\"{0}\" կոդը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից";
    public const string MaterialOrService = "Ապրանք կամ ծառայություն";
    /// <summary>
    /// {0} and {1} are joined by " - " after the unit caption; MaterialQUNITS is the plural, and
    /// MTComplect and PartnerContracts use the same " - " pair.
    /// </summary>
    public const string MaterialQUNIT = "Չափման միավոր, {0} - {1}";
    public const string MaterialQUNITS = "Չափման միավորներ, {0} - {1}";
    public const string MaterialRevaluation = "Ապրանքի ինքնարժեքի վերագնահատում";
    public const string MaterialsAndServices = "Ապրանքներ և ծառայություններ";
    public const string MaterialValue = "Ապրանք";
    public const string MatOperations = "ՆԱ գործողության տեսակներ";
    public const string MatOperRealization = "Իրացում";
    public const string MatRepAvail = "Ապրանքների մնացորդներ";
    public const string MatRepAvailByParties = "Ապրանքների մնացորդներ ըստ խմբաքանակների";
    public const string MatRepAvailShort = "Առկայություն";
    public const string MatRepAvailTreeView = "Ապրանքների մնացորդներ (ծառատիպ)";
    public const string MatRepCurrentCost = "Գին դրամով";
    public const string MatRepJournal = "Ապրանքների գործողությունների մատյան";
    public const string MatRepJournalShort = "Գործողությունների մատյան";
    public const string MatRepOperationType = "Գործողության տեսակ";
    public const string MatRepSaleTotalSum = "Վաճառքի գումար դրամով";
    public const string MatRepSaleTotalSumCur = "Վաճառքի գումար {0}-ով";
    public const string MatRepSum = "Ինքնարժեքի գումար";
    public const string MatRepTurn = "Ապրանքների շրջանառություն";
    public const string MatRepTurnOver = "Ապրանքների շրջանառություն";
    public const string MatRepTurnShort = "Շրջանառություն";
    public const string MCROptions = "Մագնիսական քարտ կարդացող սարքի պարամետրեր";
    public const string MergeDocumentsPayments = "Ստացված վճարումների բաշխում ըստ փաստաթղթերի խմբերի";
    public const string MergeWithCurrentRow = "ավելացնել ընթացիկ տողի քանակը";
    public const string MergeWithFirstMatchedRow = "ավելացնել առաջին տողի քանակը";
    public const string Minus = "(-)";
    public const string MoreInfo = "Ավելին` ";
    /// <summary>
    /// {0} is the name found on more than one entry of the goods and services directory; the three
    /// messages differ only in whether they speak of goods, rows or services.
    /// </summary>
    public const string MoreThanOneGoodWithSameName = "\"Ապրանքներ և ծառայություններ\" տեղեկատուում հայտնաբերվել է \"{0}\" անվանումով մեկից ավելի ապրանք";
    public const string MoreThanOneRowWithSameName = "\"Ապրանքներ և ծառայություններ\" տեղեկատուում հայտնաբերվել է \"{0}\" անվանումով մեկից ավելի տող";
    public const string MoreThanOneServiceWithSameName = "\"Ապրանքներ և ծառայություններ\" տեղեկատուում հայտնաբերվել է \"{0}\" անվանումով մեկից ավելի ծառայություն";
    /// <summary>
    /// Three slots: {0} document number, {1} goods, {2} row. MoveInRowNotExist reports an out row
    /// of a goods move whose in row is missing; MoveOutRowNotExist the reverse.
    /// </summary>
    public const string MoveInRowNotExist = "Հայտնաբերվել է \"{0}\" համարով Ապրանքների տեղաշարժի ելքի տող` ապրանք-\"{1}\", տող-\"{2}\", որի համապատասխան մուտքի տողը բացակայում է";
    public const string MoveOutRowNotExist = "Հայտնաբերվել է \"{0}\" համարով Ապրանքների տեղաշարժի մուտքի տող` ապրանք-\"{1}\", տող-\"{2}\", որի համապատասխան ելքի տողը բացակայում է";
    /// <summary>
    /// {0} and {1} are joined by " - "; MTAndServicesPriceType adds a second pair, {2} - {3}, for
    /// the price type.
    /// </summary>
    public const string MTAndServicesPrices = "Ապրանքների և ծառայությունների գներ ({0} - {1})";
    public const string MTAndServicesPriceType = "Ապրանքների և ծառայությունների գներ {0} - {1} (Գնի տեսակ` {2} - {3})";
    public const string MTAvailabilityRetail = "Ապրանքների մնացորդներ (Մանրածախ) - {0}";
    /// <summary>
    /// {0} goods or service, {1} unit, {2} barcode; the text says the unit cannot be removed until
    /// that barcode is removed.
    /// </summary>
    public const string MTBarCodeForMTQntUnitExists = "\"{0}\" ապրանքի կամ ծառայության \"{1}\" չափման միավորով գրանցված է գծ. կոդ(\"{2}\"): Չ/մ-ն հեռացնելու համար անհրաժեշտ է հեռացնել այն:";
    /// <summary>
    /// Ends with a trailing space after "{0} - {1}"; MTBarCodes ends the same way.
    /// </summary>
    public const string MTBarCode = "Գծիկավոր կոդ, {0} - {1} ";
    public const string MTBillAllowDifferentStorages = "Բազմապահեստային ռեժիմ";
    public const string DisplayableCols = "Արտապատկերվող սյուներ";
    public const string MTBillColsOptions = "Սյուների կարգավորում";
    /// <summary>
    /// {0} is the sale number that was deferred; MTRetFromCustomerDeferd is the return counterpart.
    /// </summary>
    public const string MTBillDeferd = "N {0} վաճառքը հետաձգված է";
    public const string MTBillFields = "Խմբագրվող";
    public const string MTBillFieldsOptions = "Դաշտերի կարգավորում";
    public const string MTBillInfoPanel = "Ընթացիկ տողի վահանակ";
    public const string MTBillRecordAllEntries = "Գնորդի փոխհաշվարկներում արտացոլել վաճառքի և մարումների գումարները";
    public const string MTBillSimpleMode = "Կտրոնը օգտագործել պարզ ռեժիմով";
    public const string MTBillVisibileCols = "Ցուցադրվող";
    public const string MTCheckPrintOptions = "Ապրանքային կտրոնի տպելու կարգավորումներ";
    public const string MTCodeHasAlsoComplect = "Ուշադրություն, \"{0}\" ապրանքը հանդիսանում է նաև կոմպլեկտ:";
    public const string MTCodeRepeatedInList = "Ցուցակում \"{0}\" կոդով ապրանք գոյություն ունի, շարունակե՞լ";
    public const string MtCoefLong = "Հիմնական չ/մ-ի վերահաշվարկի գործակից";
    public const string MTCollationStatement = "ՆԱ-ների գույքագրման արդյունքների համեմատական տեղեկագիր (գ-12)";
    public const string MTCollationStatementShort = "ՆԱ գույքագրման արդ. համեմատական տեղեկագիր (գ-12)";
    public const string MTComplect = "Կոմպլեկտի բաղադրամասեր, {0} - {1}";
    public const string MTComplectation = "Կոմպլեկտի բաղադրամասեր";
    public const string MTComplectPart = "Կոմպլեկտի բաղադրամաս";
    public const string MTComplectPartNotExist = "\"{0}\" կոմպլեկտի \"{1}\" ներքին սիստեմային բնութագրիչով բաղադրամասը բացակայում է \"{2}\" տեղեկատուից";
    public const string MTComplectsParts = "Կոմպլեկտների բաղադրամասեր";
    public const string MTCurrency = "Ապրանքների արժույթ";
    public const string MTEgineInavidMaterial = "\"{0}\" կոդով ապրանքը բացակայում է ապրանքների ցուցակում";
    /// <summary>
    /// Negative-quantity messages over three lines. MTEgineInavidNegativeQTY and
    /// MTEngineNegativeQTY take {0} quantity, {1} storage, {2} goods and {3} date;
    /// MTEgineNegativeQTYForPrice puts the price at {3} and the date at {4}, so it needs five
    /// arguments. The mark after {0} is an ASCII apostrophe here and another character in the other
    /// two.
    /// </summary>
    public const string MTEgineInavidNegativeQTY = "Բացասական քանակ {0} ' \r\nՊահեստ {1}, ապրանք {2},\r\nԱմսաթիվ {3}";
    public const string MTEgineInavidPartyMT = "Խմբաքանակի ապրանքի կոդը չի համապատասխանում ապրանքի կոդին";
    public const string MTEgineNegativeQTYForPrice = "Բացասական քանակ {0} ՚ \r\nՊահեստ {1}, Ապրանք {2},\r\nԳին {3}, Ամսաթիվ {4}";
    public const string MTEngineNegativeQTY = "Բացասական քանակ {0} ՚ \r\nՊահեստ {1}, Ապրանք {2},\r\nԱմսաթիվ {3}";
    public const string MTExistInMTList = "Անվանացուցակում \"{0}\" կոդով ապրանք գոյություն ունի, շարունակե՞լ";
    public const string MTExpense = "Ապրանքի ելք";
    /// <summary>
    /// Cost methods for goods expense: weighted average, FIFO and LIFO, the last two with short
    /// forms.
    /// </summary>
    public const string MTExpenseAverage = "Միջին կշռված գնով";
    public const string MTExpenseMethodFIFO = "ՖԻՖՈ (առաջինը մուտք, առաջինը ելք)";
    public const string MTExpenseMethodFIFOShort = "ՖԻՖՈ";
    public const string MTExpenseMethodLIFO = "ԼԻՖՈ (վերջինը մուտք, առաջինը ելք)";
    public const string MTExpenseMethodLIFOShort = "ԼԻՖՈ";
    /// <summary>
    /// Two-part text after \r\n shown when the favourites list is empty, telling where frequently
    /// sold goods and services are added from.
    /// </summary>
    public const string MTFavoriteInstruction = "Ընտրյալների ցուցակը դատարկ է:\r\nՀաճախ վաճառվող ապրանքները և ծառայությունները ավելացվում են Ապրանքներ և ծառայություններ տեղեկատուի կամ Օգտագործողի ընթացիկ տողի վրայից բացվող կոնտեքստային ցանկից:";
    public const string MTFavorites = "Ընտրյալ ապրանքներ և ծառայություններ";
    /// <summary>
    /// Group deletion refusals, because of subgroups or because goods of the group exist; the
    /// WithCode variants name the group in {0}, and MTGpMTExistWithCode adds the type in {1}.
    /// </summary>
    public const string MTGpChildrenExist = "Ապրանքների և ծառայությունների այս խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր";
    public const string MTGpChildrenExistWithCode = "Ապրանքների և ծառայությունների \"{0}\" խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր";
    public const string MTGpDialogCaption = "Ապրանքի կամ ծառայության խումբ";
    public const string MTGpMTExist = "Ապրանքների և ծառայությունների այս խումբը չի թույլատրվում հեռացնել, քանի որ ապրանքների և ծառայությունների տեղեկատուի մեջ կան այս տիպի ապրանքներ կամ ծառայություններ";
    public const string MTGpMTExistWithCode = "Ապրանքների և ծառայությունների \"{0}\" խումբը չի թույլատրվում հեռացնել, քանի որ ապրանքների և ծառայությունների տեղեկատուի մեջ կան \"{1}\" տիպի ապրանքներ կամ ծառայություններ";
    /// <summary>
    /// {0} is the group; the text says it was changed by someone else during deletion and asks to
    /// refresh and retry. PartnerGroupRowChangedWhenDeleted and PartnerRowChangedWhenDeleted say
    /// the same for partner groups and partners.
    /// </summary>
    public const string MTGpRowChangedWhenDeleted = "Ապրանքների և ծառայությունների \"{0}\" խումբը Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:";
    public const string MTGroup = "Ապրանքների խումբ";
    /// <summary>
    /// {0} is the code of goods with negative availability; the operation is refused.
    /// </summary>
    public const string MTHasNegativeQty = "\"{0}\" կոդով ապրանքն ունի բացասական առկայություն: Գործողությունը չի թույլատրվում:";
    public const string MTHISalesIntegrity = "Վաճառքների և ապրանքների գործողությունների մատյանների ամբողջականության ստուգում";
    /// <summary>
    /// Sales integrity errors sharing one frame: {0} document, {1} goods code, and in the count,
    /// quantity and sum variants {2} the value in goods turnover and {3} the value in the sales
    /// journal. The base variant takes only the first two.
    /// </summary>
    public const string MTHISalesIntegrityBaseErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի տողը բացակայում է վաճառքների մատյանից";
    public const string MTHISalesIntegrityCountErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի տողերի քանակի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
    public const string MTHISalesIntegrityCurSummErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր արժույթով գումարի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
    public const string MTHISalesIntegrityQtyErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր քանակի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
    public const string MTHISalesIntegritySummErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր գումարի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
    public const string MTHISalesIntegritySummVATErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր ԱԱՀ-ի գումարի անհամապատասխանություն ապրանքների շրջանառությունում ({2}) և վաճառքների մատյանում ({3})";
    public const string MTHotKeysMustDiffer = "Տարբեր տողեր չեն կարող ունենալ նույն արագ հասանելիության ստեղնը";
    public const string MTIn = "Մուտք";
    public const string MTIncome = "Ապրանքի մուտք";
    public const string MTIncomeSumm = "ՊՄՕ գումար դրամով";
    public const string MTIncomeType = "ՆԱ-ի ձեռք բերման տեսակ";
    public const string MTLIST = "Ապրանքների ցուցակ";
    public const string MTListSalesIntegrity = "Վաճառքների մատյանի և վաճառքի փաստաթղթերի անվանացուցակների ամբողջականության ստուգում";
    /// <summary>
    /// The base variant takes {0} document and {1} goods code; the sum variant reverses them, goods
    /// code in {0} and document in {1}, then the list and journal values in {2} and {3}.
    /// </summary>
    public const string MTListsSalesIntegrityBaseErr = "\"{0}\" փաստաթղթի անվանացուցակի \"{1}\" կոդով ապրանքի տողը բացակայում է վաճառքների մատյանից";
    public const string MTListsSalesIntegritySummErr = "\"{0}\" կոդով ապրանքի ընդհանուր գումարի անհամապատասխանություն \"{1}\" փաստաթղթի անվանացուցակում ({2}) և վաճառքների մատյանում ({3})";
    public const string MTMove = "Ապրանքների տեղաշարժ";
    public const string MTMoveErrSameStorages = "Մուտքի և ելքի պահեստները պետք է տարբեր լինեն";
    public const string MTMoveExists = "Տվյալ պահեստով գոյություն ունի ապրանքների շարժ";
    public const string MTMoveOrder = "Ապրանքների տեղաշարժի պատվեր";
    /// <summary>
    /// {0} date, {1} document, {2} goods; the text says accounting and new prices are the same.
    /// MTNewAndOldCostsAreEqualForAvg takes only the goods.
    /// </summary>
    public const string MTNewAndOldCostsAreEqual = "\"{0}\" ամսաթվով և \"{1}\" փաստաթղթով մուտքագրված \"{2}\" ապրանքների հաշվառման և նոր գները նույնն են";
    public const string MTNewAndOldCostsAreEqualForAvg = "\"{0}\" ապրանքի հաշվառման և նոր գները նույնն են";
    public const string MTOperations = "Ապրանքների գործողություններ";
    public const string MTOperationsBetween = "Ապրանքների գործողությունների մատյան {0} - {1}";
    public const string MTOperationsJournal = "Ապրանքների գործողությունների մատյան";
    public const string MTOperationsRetail = "Ապրանքների գործողություններ (Մանրածախ)";
    public const string MTOrServicePrices = "Ապրանքի կամ ծառայության գին {0} - {1}";
    public const string MTOut = "Ելք";
    /// <summary>
    /// {0} date and {1} number of a distribution document whose base document is not filled.
    /// </summary>
    public const string MTOverheadExpBaseEmpty = "\"{0}\" ամսաթվով \"{1}\" համարով hավելյալ ծախսերի բաշխման հիմք փաստաթուղթը լրացված չէ";
    public const string MTOvExpDateValidate = "Հավելյալ ծախսերի բաշխման փաստաթղթի ամսաթիվը պետք է փոքր չլինի հիմք փաստաթղթի ամսաթվից";
    /// <summary>
    /// Two " - " pairs: {0} - {1}, then {2} - {3} in parentheses; MTPricesByPriceType uses five
    /// slots, the fifth being the price type.
    /// </summary>
    public const string MTPrices = "Ապրանքի գներ {0} - {1} ({2} - {3})";
    public const string MTPricesByPriceType = "Ապրանքի գներ {0} - {1} (Ապրանք` {2} - {3}, Գնի տեսակ` {4})";
    public const string MTPricesCaption = "Ապրանքի գին {0} - {1}";
    public const string MTPropTypes = "Հատկությունների տեսակներ";
    public const string MTPropValue = "Հատկության արժեք, {0} - {1}";
    public const string MTPropValues = "Հատկության արժեքներ";
    /// <summary>
    /// {0} is the goods code whose unit has no fractional part.
    /// </summary>
    public const string MTQntUnitHavntFractionalPart = "\"{0}\" կոդով ապրանքի չափման միավորը չունի կոտորակային մաս";
    public const string MTQntUnits = "Ապրանքների և ծառայությունների չ/մ";
    public const string MTQuantityIntegrityCheck = "Փաստաթղթերի ցուցակների և ապրանքների գործողությունների մատյանի քանակների ամբողջականության ստուգում";
    public const string MTQuantityIntegrityErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր քանակի անհամապատասխանություն փաստաթղթի ցուցակում և գործողությունների մատյանում";
    public const string MTRepRetailAvail = "Ապրանքների մնացորդներ (Մանրածախ)";
    public const string MTRepRetailAvailShort = "Առկայություն (Մանրածախ)";
    public const string MTRepRetailOpJournal = "Ապրանքների գործողությունների մատյան (Մանրածախ)";
    public const string MTRepRetailOpJournalShort = "Գործողությունների մատյան (Մանրածախ)";
    public const string MTRepRetailTurn = "Ապրանքների շրջանառություն (Մանրածախ)";
    public const string MTRepRetailTurnShort = "Շրջանառություն (Մանրածախ)";
    public const string MTRepSalesAnalysis = "Վաճառքների վերլուծություն";
    public const string MTRetailHIIntegrity = "Ապրանքների մանրածախ գործողությունների մատյանի ամբողջականության ստուգում";
    /// <summary>
    /// {0} document and {1} goods code; the quantity variant adds {2}, the quantity in goods
    /// turnover, and {3}, the quantity in retail turnover.
    /// </summary>
    public const string MTRetailHIIntegrityBaseErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի տողը բացակայում է մանրածախ շրջանառության մատյանից";
    public const string MTRetailHIIntegrityQtyErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր քանակների անհամապատասխանություն ապրանքների շրջանառության ({2}) և մանրածախ շրջանառության ({3}) մատյաններում";
    public const string MTRetailOperationsBetween = "Ապրանքների գործողությունների մատյան(Մանրածախ) {0} - {1}";
    public const string MTRetFromCustomerDeferd = "N {0} վերադարձը հետաձգված է";
    /// <summary>
    /// {0} is a date: the step corrects returns from customers whose base documents come before it.
    /// MTReturnFromCustomerIntegrity lists returns created before {0} that name a cash desk while
    /// their cash amount is 0.
    /// </summary>
    public const string MTRetFromCustomerDocumentsCorrection = "Վերադարձ գնորդից փաստաթղթերի կարգավորում, որոնց հիմք փաստաթղթերը {0}-ից առաջ են";
    public const string MTReturnFromCustomerIntegrity = "Մինչև {0}-ը ստեղծված վերադարձ գնորդից փաստաթղթեր, որոնցում նշված է դրամարկղ, բայց կանխիկի գումարը 0 է";
    public const string MtSales = "Վաճառքներ";
    public const string MTTAccByAllStorages = "Բոլոր պահեստներով";
    /// <summary>
    /// {0} and {1} are joined by " - " after the storage label; MTTAccCaptionMaterial puts {0}
    /// before the word for code and {1} after it.
    /// </summary>
    public const string MTTAccByTheStorage = "Պահեստ՝ {0} - {1}";
    public const string MTTAccCaptionMaterial = "{0} Կոդ - {1}";
    public const string MTTAccCorObjectName = "Գործընկեր/Պահեստ";
    public const string MTTAccDlgGroupByCorObj = "Խմբավորել ըստ Գործընկեր/պահեստ սյան";
    public const string MTTAccDlgShowDailyRem = "Ցույց տալ մնացորդը օրվա վերջում";
    public const string MTTAccQuantitative = "Քանակ";
    /// <summary>
    /// {0} and {1} are the ends of the period; the retail variant ends with a trailing space.
    /// </summary>
    public const string MTTurnOver = "Ապրանքների շրջանառություն {0} - {1} ժամանակահատվածում";
    public const string MTTurnOverRetail = "Ապրանքների շրջանառություն (Մանրածախ) {0} - {1} ժամանակահատվածում ";
    public const string MustClearPartnerCard = "Գնորդի քարտ արդեն ընտրված է, նախ պետք է այն մաքրել";
    public const string MustStoreGoodDocForEditUnits = "Չափման միավորները փոփոխելու համար անհրաժեշտ է գրանցել այս փաստաթուղթը";
    public const string NameInterpretation = "Որպես անվանում վերցնել";
    public const string NameServerOrDBIsNotSpecified = "Սերվերը կամ Տվյալների պահոցը նշված չէ";
    public const string NCCName = "Հայկական դրամ";
    public const string NCCSalePrice = "Վաճառքի գին դրամով";
    public const string NCOnly = "ԱԴՄ-ով";
    public const string NewBarcode = "Նոր գծիկավոր կոդ";
    public const string NewBarcodeShort = "Նոր գծ. կոդ";
    public const string NewInternalBarcodeFormationCompleted = "Նոր գծիկավոր կոդերի ձևավորումն ավարտվեց: Վերագրված գծ. կոդերի քանակը` {0}";
    public const string NewMaterialInMtIncome = "Ապրանքի մուտք";
    /// <summary>
    /// {0} is the date for which the new daily order number applies.
    /// </summary>
    public const string NewOrderNumberInDay = "Նոր հերթական համարը (ա/թ {0})";
    public const string NewPriceCurr = "Նոր գին {0}-ով";
    public const string NewPriceFormationMethod = "Նոր գնի ձևավորման մեթոդ";
    public const string NewPriceFormationMethods = "Նոր գնի ձևավորման մեթոդներ";
    public const string NextNumber = "Հերթական համար";
    public const string NextPONum = "Հերթական Վճ.Հանձ. համար";
    public const string NoAvailablePartiesWithBarcodeInProperty1 = "Հատկություն 1-ի արժեքով խմբաքանակ չկա";
    public const string NoCalcBonusesWhenRePay = "Բոնուսով մարելիս բոնուսային միավորներ չհաշվարկել";
    public const string NoCashShort = "Անկանխ․";
    public const string NoneOfContractsIsBonusCard = "Նշված պայմանագրերից ոչ մեկը չի հանդիսանում բոնուսային քարտ";
    public const string NoPriceChanged = "Ոչ մի ապրանքի գին չի փոփոխվել";
    public const string NoPricesToExport = "Ձեր նշած ֆիլտրերով կազմված գնացուցակը դատարկ է";
    /// <summary>
    /// Limits on a return with a base document: no new rows, no bonus changes, no clearing of the
    /// buyer card, and no editing of the sale price.
    /// </summary>
    public const string NotAllowAddRowForReturn = "Հիմքով վերադարձի դեպքում նոր տող ավելացնել չի թույլատրվում";
    public const string NotAllowChangeBonusForReturn = "Հիմքով վերադարձի դեպքում բոնուս ավելացնել կամ պակասեցնել չի թույլատրվում";
    public const string NotAllowChangeCardForReturn = "Հիմքով վերադարձի դեպքում գնորդի քարտը մաքրել չի թույլատրվում";
    public const string NotAllowChangePriceForReturn = "Հիմքով վերադարձի դեպքում վաճառքի գինը խմբագրման ենթակա չէ";
    /// <summary>
    /// {0} is the cash desk or storage set in the document settings; the user may not choose a
    /// different one in the bill.
    /// </summary>
    public const string NotAllowedToChangeBillCashDesk = "Ձեզ չի թույլատրվում Կտրոնում Փաստաթղթերի դրույթներում նշված \"{0}\" դրամարկղից տարբեր դրամարկղ նշել";
    public const string NotAllowedToChangeBillStorage = "Ձեզ չի թույլատրվում Կտրոնում Փաստաթղթերի դրույթներում նշված \"{0}\" պահեստից տարբեր պահեստ նշել";
    /// <summary>
    /// {0} date, {1} order number and {2} code of the goods lacking a supplier's external code.
    /// </summary>
    public const string NotExistMapForAllMT = "{0} ամսաթվով և {1} համարով պատվերում {2} կոդով  ապրանքի համար համապատասխանեցված չէ մատակարարի արտաքին կոդ";
    public const string NotExistRev = "Ընտրված Գործընկերներ/Պայմանագրեր-ից ոչ մեկը վերագնահատման ենթակա չէ";
    /// <summary>
    /// {0} goods group and {1} its parent, which is missing from the groups directory.
    /// </summary>
    public const string NotHaveAParent = "\"{0}\" ապրանքի խմբի կուտակիչը` \"{1}\", բացակայում է \"Ապրանքների և ծառայությունների խմբեր\" տեղեկատուից";
    /// <summary>
    /// Directory-missing messages share one pattern: the value in {0}, with the name of the
    /// directory that lacks it written into the text.
    /// </summary>
    public const string NotInAccountsInBank = "\"{0}\" հաշվարկային հաշիվը բացակայում է \"Հաշվարկային հաշիվներ\" տեղեկատուից";
    public const string NotInContract = "\"{0}\" գործընկերոջ հետ կնքված չէ \"{1}\" պայմանագիր";
    public const string NotInCountry = "\"{0}\" երկիրը բացակայում է \"Երկրներ\" տեղեկատուից";
    public const string NotInCurr = "\"{0}\" արժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից";
    public const string NotInKassa = "\"{0}\" դրամարկղը բացակայում է \"Դրամարկղեր\" տեղեկատուից";
    public const string NotInMaterials = "\"{0}\" ապրանքը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից";
    public const string NotInMaterialsByMTID = "\"{0}\" ներքին սիստեմային բնութագրիչով ապրանքը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից";
    public const string NotInMTGroup = "\"{0}\" ապրանքի խումբը բացակայում է \"Ապրանքների և ծառայությունների խմբեր\" տեղեկատուից";
    /// <summary>
    /// Here {1} is the goods and {0} the unit, the reverse of reading order:
    /// string.Format(NotInMTQntUnits, "kg", "A1") reports unit kg missing for goods A1.
    /// NotInMTQntUnitsByMTID, NotInQntUnit and NotInQntUnitByMTID use the same order.
    /// </summary>
    public const string NotInMTQntUnits = "\"{1}\" ապրանքի \"{0}\" չափման միավորը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուի \"Չափման միավորներ\" ենթատեղեկատուից";
    public const string NotInMTQntUnitsByMTID = "\"{1}\" ներքին սիստեմային բնութագրիչով ապրանքի \"{0}\" չափման միավորը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուի \"Չափման միավորներ\" ենթատեղեկատուից";
    public const string NotInParties = "{0}, ({1}) խմբաքանակ գոյություն չունի";
    public const string NotInPartnerGroup = "\"{0}\" գործընկերի խումբը բացակայում է \"Գործընկերների խմբեր\" տեղեկատուից";
    public const string NotInPriceType = "\"{0}\" գնի տեսակը բացակայում է \"Գների տեսակներ\" տեղեկատուից";
    public const string NotInProducer = "\"{0}\" արտադրողը բացակայում է \"Արտադրողներ\" տեղեկատուից";
    public const string NotInProperies = "\"{0}\" հատկության տեսակը բացակայում է \"Հատկությունների տեսակներ\" տեղեկատուից";
    public const string NotInQntUnit = "\"{1}\" ապրանքի \"{0}\" չափման միավորը բացակայում է \"Չափման միավորներ\" տեղեկատուից";
    public const string NotInQntUnitByMTID = "\"{1}\" ներքին սիստեմային բնութագրիչով ապրանքի \"{0}\" չափման միավորը բացակայում է \"Չափման միավորներ\" տեղեկատուից";
    public const string NotInService = "\"{0}\" ծառայությունը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից";
    public const string NotInStorage = "\"{0}\" պահեստը բացակայում է \"Պահեստներ\" տեղեկատուից";
    public const string NotInSubstituteItemGroup = "\"{0}\" փոխարինվող ապրանքների խումբը բացակայում է \"Փոխարինվող ապրանքների խմբեր\" տեղեկատուից";
    public const string NotIsBonusedContracts = "Նշված պայմանագրերից ոչ մեկը բոնուսային չէ";
    public const string NotMatchedDocs = "Ոչ մի փաստաթուղթ չի համապատասխանել";
    public const string NotUnitForMaterial = "\"{0}\" ապրանքը չունի \"{1}\" չափման միավոր";
    /// <summary>
    /// Unlike NotUnitForMaterial it puts no quotes around its values: {0} internal identifier, {1}
    /// unit.
    /// </summary>
    public const string NotUnitForMaterialID = "{0} ներքին սիստեմային բնութագրիչով ապրանքը չունի {1} չափման միավոր";
    public const string NPassport = "Ըստ";
    public const string OldCost = "Հին գին";
    public const string OnlineBankQueries = "Օնլայն հարցումներ";
    public const string OnlineBankShowDailyRemTurn = "Ցույց տալ մնաց./շարժը օրվա վերջում";
    public const string OnlineBankShowInNCC = "Ցույց տալ համարժեքները \"{0}\"-ով";
    public const string OnlineBankStatement = "Հաշվի քաղվածք";
    public const string OnlyOneContractCanbeIsDefault = "Թույլատրվում է նշել միայն մեկ հիմնական պայմանագիր";
    public const string OnlyOneSettlAccInBankCanbeIsDefault = "Թույլատրվում է նշել միայն մեկ հիմնական հաշվարկային հաշիվ";
    public const string OpenCashierShift = "Հերթափոխի բացում";
    public const string OpenMTBillExist = "Անհրաժեշտ է գրանցել կամ սևագիր պահպանել չփակված վաճառք(կտրոն) փաստաթղթերը";
    public const string OperationDetail = "Բացված ըստ գործողությունների";
    public const string OperationsJournal = "Գործողությունների մատյան";
    public const string OperAvailability = "Գործողության հասանելիություն";
    public const string OtherCashin = "Այլ մուտք";
    public const string OtherCashOut = "Այլ ելք";
    public const string OtherExpense = "Պարտքի այլ նվազում";
    public const string OtherIncome = "Պարտքի այլ աճ";
    public const string OtherInformation = "Այլ տվյալներ";
    public const string OutStorage = "Պահեստ ելքի";
    /// <summary>
    /// {0} is the date for which some goods already have prices; the text asks whether to register
    /// new prices for them.
    /// </summary>
    public const string OverwritePrices = "{0} ամսաթվով որոշ ապրանքների համար կան սահմանված գներ: Գրանցե՞լ դրանց համար նոր գներ";
    public const string PageDown = "Էջ ներքև";
    public const string PageUp = "Էջ վերև";
    public const string PaidByBonus = "Մարում բոնուսից";
    /// <summary>
    /// Amount display choices: in currency only, in dram only, or both.
    /// </summary>
    public const string ParTAccRepCurFC = "Ցույց տալ գումարները արժույթով";
    public const string ParTAccRepCurNC = "Ցույց տալ գումարները դրամով";
    public const string ParTAccRepCurNFC = "Ցույց տալ գումարները և դրամով և արժույթով";
    public const string PartGpChildrenExist = "Գործընկերների այս խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր";
    public const string PartGpChildrenExistWithCode = "Գործընկերների \"{0}\" խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր";
    public const string PartiesValuesChanged = "\"{0}\" դաշտի արժեքի փոփոխությունից հետո խմբաքանակների արժեքները դառնալու են \"Ավտոընտրություն\"";
    public const string PartnerCard = "Գործընկերոջ քարտ";
    public const string PartnerCode = "Գործընկերոջ կոդ";
    public const string PartnerCodeIsNotExist = "{0} գործընկերոջ կոդը բացակայում է \"Գործընկերներ\" տեղեկատուից";
    public const string PartnerContracts = "Պայմանագրեր, {0} - {1}";
    public const string PartnerDataFromB2B = "Գործընկերոջ տվյալները b2b.quatavik հարթակում ";
    /// <summary>
    /// {0} table and {1} field in which a record with the given partner exists.
    /// </summary>
    public const string PartnerExistenceInTableByField = "\"{0}\" աղյուսակում \"{1}\" դաշտով գոյություն ունի գրառում տրված գործընկերով:";
    public const string PartnerExistenceInUserParamsTable = "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված գործընկերով:";
    public const string PartnerExistenceInUserParamsTableWithCode = "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում \"{0}\" գործընկերով:";
    public const string PartnerExists = "Գոյություն ունի տվյալ տիպի գործընկեր";
    public const string PartnerGroup = "Գործընկերոջ խումբ";
    public const string PartnerGroupExistsPartnerTypeWithCode = "Գործընկերների \"{0}\" խումբ: Գոյություն ունի \"{1}\" տիպի գործընկեր";
    public const string PartnerGroupRowChangedWhenDeleted = "Գործընկերների \"{0}\" խումբ Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:";
    public const string PartnerIDIsNotExist = "Գործընկերոջ ներքին սիստեմային բնութագրիչը \"{0}\" բացակայում է \"Գործընկերներ\" տեղեկատուից";
    public const string PartnerMTDirectoryForMT = "Մատակարարի ապրանքացանկ (ապրանք {0} - {1})";
    public const string PartnerMTDirectoryForServ = "Մատակարարի ծառայություններ (ծառայություն  {0} - {1})";
    public const string PartnerMTOptions = "Մատակարարների արտաքին ապրանքացանկի հաշվառում";
    public const string PartnerMTOrService = "Մատակարարի ապրանք կամ ծառայություն";
    public const string PartnerOp = "Գործընկերների գործողություններ";
    public const string PartnerOpJournal = "Գործընկերների գործողությունների մատյան";
    public const string PartnerOpJournalShort = "Գործողությունների մատյան";
    public const string PartnerRem = "Պարտք";
    public const string PartnerRemains = "Գործընկերների մնացորդներ";
    public const string PartnerRemainsShort = "Մնացորդներ";
    public const string PartnerRemCorrection = "Գործընկերոջ պարտքի վերանայում";
    public const string PartnerRemGroupCorrection = "Գործընկերոջ պարտքի վերանայում (Խմբային)";
    public const string PartnerRemMove = "Գործընկերոջ պարտքի տեղափոխում";
    public const string PartnerRowChangedWhenDeleted = "Գործընկերոջ \"{0}\" տողը Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:";
    public const string PartnersAccountsInBank = "Գործընկերների հաշվարկային հաշիվներ";
    public const string PartnersCashesAccounts = "Գործընկերներ, Դրամարկղ/Բանկ";
    public const string PartnersDirectories = "Գործընկերների ենթատեղեկատուներ";
    public const string PartnerSepContract = "Գործընկեր/Պայմանագիր";
    public const string PartnerSepContractList = "Գործընկերներ/Պայմանագրեր";
    public const string PartnersGroupRevaluation = "Գործընկերների խմբային վերագնահատում";
    public const string PartnersGroupRevaluationShort = "Գործ. խմբ. վերագն.";
    public const string PartnersMTAndServices = "Մատակարարների ապրանքացանկեր";
    public const string PartnersMTDirectory = "Մատակարարի ապրանքացանկ";
    public const string PartnersServicesDirectory = "Մատակարարների ծառայություններ";
    public const string PartnersTAccount = "Գործընկերների քարտ";
    public const string PartnerTurn = "Գործընկերների շրջանառություն";
    public const string PartnerTurnShort = "Շրջանառություն";
    public const string PartnerTypeNotExist = "\"{0}\" գործընկերոջ \"{1}\" խումբը բացակայում է \"Գործընկերների խմբեր\" տեղեկատուից";
    public const string PartnerWithNameDoesNotExistInB2B = "Մուտքագրված անվանումով կազմակերպություն չի հայտնաբերվել";
    public const string PartSettlAccIntegrity = "\"{0}\" գործընկերոջ \"{1}\" հաշվարկային հաշիվը բացակայում է \"Գործընկերների հաշվարկային հաշիվներ\" տեղեկատուից";
    public const string PartStateRegister = "Ա/Ձ-ի պետ. գրանց. վկ. N";
    /// <summary>
    /// Three slots: {0} contract, {1} currency, {2} partner; the current balance does not equal
    /// debit turnover minus credit turnover. TurnOverWrong has three slots arranged differently,
    /// and TurnOverAcc shows the figures.
    /// </summary>
    public const string PartTurnOverWrong = "\"{0}\" պայմանագրի ընթացիկ մնացորդը \"{1}\" արտարժույթով և \"{2}\" գործընկերով հավասար չէ դեբետային շրջան. - կրեդիտային շրջան.";
    public const string PartyDetailes = "Խմբաքանակի օգտագործվող հատկություններ";
    /// <summary>
    /// {0} is the batch that has operations; one text blocks deletion, the other blocks turning the
    /// document into a draft.
    /// </summary>
    public const string PartyExistsOperations = "{0} խմբաքանակով գոյություն ունեն գործողություններ, հեռացնելն արգելվում է";
    public const string PartyExistsOperationsForDraft = "{0} խմբաքանակով գոյություն ունեն գործողություններ, սևագիր դարձնելն արգելվում է";
    public const string PartyMTIDinequality = "\"{0}\" խմբաքանակի փաստաթղթի մեջ ապրանքի անհամապատասխանություն";
    public const string PartyNotExist = "\"{0}\" խմբաքանակը բացակայում է:";
    public const string PartyOptions = "Խմբաքանակի հատկություններ";
    public const string PassMagneticCard = "Անցկացրեք օգտագործողի քարտը սարքի միջով";
    public const string PayByBonus = "Բոնուսով";
    public const string Payer = "Ստացված է";
    public const string PaymentByBank = "Անկանխիկ մարում";
    public const string PaymentByBonus = "Բոնուսով մարում";
    public const string PaymentByCash = "Կանխիկ մարում";
    public const string PaymentByPrePay = "Կանխավճարով մարում";
    public const string PaymentFromCustomer = "Վճարում գնորդից";
    public const string PaymentsForPrint = "Վճարումներ";
    public const string PaymentShort = "վճար.";
    public const string PaymentsLabelForPrint = "\"Վճարումներ\" դաշտի անվանում";
    public const string PaySummLessTotalSumm = "Վճարումների գումարը փոքր է ընդհանուր գումարից";
    public const string PayWithPlasticCart = "Պլաստիկ քարտով վճարում";
    public const string PercentCustomDuty = "Տոկոս / Մաքսատուրք";
    public const string PercentSymbol = "%";
    public const string Picture = "Նկար";
    public const string PieceItemOptions = "Էլ. կշեռքում հատով հաշվառվող ապրանքի պարամետրեր";
    public const string PlasticCart = "Պլաստիկ քարտ";
    public const string PlasticCartPayment = "Անկանխ.";
    public const string PlasticCartPaymentDialog = "Անկանխիկ";
    public const string PlasticCartTypes = "Պլաստիկ քարտերի տեսակներ";
    /// <summary>
    /// PLU code texts: {0} code and {1} goods it is already assigned to; then the non-negative
    /// rule; then {0} as the greatest allowed length in characters.
    /// </summary>
    public const string PLUCodeAlreadyExist = "\"{0}\" PLU կոդը վերագրված է \"{1}\" ապրանքին ";
    public const string PLUCodeInElScale = "PLU կոդը էլ․ կշեռքում ";
    public const string PLUCodeNegetivValueErrorMessage = "PLU կոդը պետք է լինի ոչ բացասական թիվ";
    public const string PLUCodeOutOfLengthErrorMessage = "PLU կոդի երկարությունը չի կարող գերազանցել {0} նիշը";
    public const string Plus = "(+)";
    public const string Point = "Միավոր";
    public const string PointOfSalePOS = "Վաճառակետ (POS)";
    public const string PoleDisplay = "Հաճախորդի էկրան";
    public const string PoleDisplayOptions = "Հաճախորդի էկրանի պարամետրեր";
    public const string PoleDisplayOptionsBackground = "Ֆոն";
    public const string PoleDisplayOptionsHeader = "Գլխագիր";
    public const string PoleDisplayOptionsMonitor = "Մոնիտոր";
    public const string PoleDisplayOptionsPicture = "Ապրանքի նկար";
    /// <summary>
    /// Long help text with \r\n breaks and "-" items, naming which pages of the additional settings
    /// window configure the POS workplace and what each page sets.
    /// </summary>
    public const string POSOptionsInfoMessage = "Օգտագործողի Վաճառակետ (POS) աշխատատեղի լիարժեք կարգավորումը կատարվում է «Լրացուցիչ դրույթներ և իրավասություններ» պատուհանի ընթացիկ և հարակից էջերից:\r\n-  «Ընդհանուր» էջում նշվում են լռությամբ կիրառվող արժեքները` Պահեստ, Դրամարկղ, Արժույթ, Վաճառող\r\n-  «Վաճառք (Կտրոն)» էջից կարգավորվում են հետևյալ դրույթները` Հաճախորդի էկրանը, Գնի տեսակը, Գումարի կլորացման եղանակը, Ապրանքային և ՀԴՄ կտրոնները, POS-տերմինալը և Հրամանների արագ հասանելիության ստեղները";
    public const string POSTerminal = "POS-տերմինալ";
    public const string POSTerminalContract = "POS-տերմինալի տրամադրման պայմանագիր";
    public const string POSTerminalPart = "POS-տերմինալը տրամադրող բանկ";
    public const string Postponed = "Հետաձգված կտրոններ";
    public const string Prefix = "Նախդիր";
    public const string PrePayment = "Կանխավճար";
    public const string PrepaymentByCard = "Կանխավճարի մուտք (անկանխիկ)";
    public const string PrepaymentCash = "Կանխավճարի մուտք (կանխիկ)";
    public const string PrepaymentReturn = "Կանխավճարի վերադարձ";
    public const string PriceCurr = "Գին {0}-ով";
    public const string PriceExistsQNT = "Գոյություն ունի տվյալ չափման միավորով գին";
    /// <summary>
    /// Four slots: {0} goods, {1} unit, {2} price list, {3} date; the text asks to remove that
    /// price first.
    /// </summary>
    public const string PriceForMTandQNTExists = "{0} ապրանքի {1} չափման միավորով գրանցված է գին(գնացուցակ-\"{2}\", ամսաթիվ-\"{3}\"): Նախ հեռացրեք այդ գինը:";
    public const string PriceIsPositiveForMT = "Գինը պետք է մեծ լինի զրոյից (ապրանք \"{0}\")";
    public const string PriceListCost = "Գնացուցակի գին";
    public const string PriceListCostWithoutVAT = "Գնացուցակի գին (Առանց ԱԱՀ)";
    public const string PriceRoundDegree = "Գնի կլորացման աստիճան";
    public const string PricesFormation = "Գների ձևավորում";
    public const string PricesInputing = "Մուտքագրել նոր գներ";
    public const string PricesNotChange = "Գործողության արդյունքում ոչ մի գին չի փոխվել";
    public const string PriceSumma = "Գին / Գումար";
    public const string PriceSummaCurr = "Գին արտ. / Գումար արտ.";
    public const string PriceType = "Գնի տեսակ";
    /// <summary>
    /// {0} price type, {1} partner, {2} the contract that uses it.
    /// </summary>
    public const string PriceTypeinContract = "\"{0}\" գնի տեսակը օգտագործված է \"{1}\" գործընկերոջ \"{2}\" պայմանագրում";
    public const string PrintBonusAsCash = "Բոնուսը տպել որպես կանխիկ";
    public const string PrintCheck = "Տպել";
    public const string PrintCopies = "Տպաքան.";
    public const string PrintCreditAsCash = "Ապառիկը տպել որպես կանխիկ";
    public const string PrintCreditAsCompensation = "Ապառիկը տպել որպես փոխհատուցում";
    public const string PrintDiscount = "Տպել զեղչ";
    public const string PrintECRCashIn = "Տպել կանխիկի մուտքի ՀԴՄԿ";
    public const string PrintECRCashOut = "Տպել կանխիկի ելքի ՀԴՄԿ";
    public const string PrintECRPrepayment = "Տպել կանխավճարի ՀԴՄԿ";
    public const string PrintECRPrepaymentReturn = "Տպել կանխավճ. վրդ. ՀԴՄԿ";
    public const string PrintForAltUnit = "Տպել լրացուցիչ չ/մ-ի համար";
    public const string PrintIDCard = "Տպել նույնականացման քարտ";
    public const string PrintLabel = "Տպել պիտակ";
    public const string PrintOnCheckPrinter = "Տպել կտրոնի տպիչով";
    public const string PrintShort = "Տպ․";
    public const string ProcessUnprocessed = "Գրանցել սևագիր փաստաթղթերը";
    public const string ProducerInMaterials = "\"{0}\" արտադրողին չի կարելի հեռացնել";
    public const string ProducerInParties = "\"{0}\" արտադրողով գոյություն ունի խմբաքանակ";
    public const string Profit = "Շահույթը դրամով";
    public const string ProfitCur = "Շահույթը {0}-ով";
    public const string ProfitPercentCur = "Շահույթը (%) {0}-ով";
    public const string ProgramName = "ՀԾ-Առևտուր";
    public const string Properties = "Հատկություններ";
    public const string PropertiesListsValues = "Հատկությունների արժեքներ";
    public const string PropertyValueDoesNotExist = "\"{0}\" հատկության տեսակի համար \"{1}\" արժեք գոյություն չունի";
    public const string PurchaseDocumentsJournal = "Գնման փաստաթղթեր";
    public const string PurchasePrice = "Փաստաթղթում նշված ձեռքբերման գին";
    public const string Purchases = "Գնումներ";
    public const string QntUnit = "Չափման միավոր";
    public const string QTYBegin = "Սկզբնական քանակ";
    public const string QTYEnd = "Վերջնական քանակ";
    public const string QTYIn = "Քանակ մուտք";
    public const string QtyMinus = "Քան. -";
    public const string QTYOut = "Քանակ ելք";
    public const string QtyPlus = "Քան. +";
    public const string QU = "Չ/Մ";
    public const string QuantityAndSum = "Քանակ/Գումար";
    public const string QuantityIsPositiveForMT = "Քանակը պետք է մեծ լինի զրոյից (ապրանք \"{0}\")";
    /// <summary>
    /// {0} is the contract whose receivables limit the partner's debt exceeds;
    /// ReceivablesConfirmExceed asks for confirmation, ReceivablesExceedDenied refuses.
    /// </summary>
    public const string ReceivablesConfirmExceed = "Գործընկերոջ պարտքը գերազանցում է \"{0}\" պայմանագրի վրա նշված դեբիտորական պարտքի սահմանաչափը: Հաստատեք փաստաթղթի գրանցումը:";
    public const string ReceivablesExceedDenied = "Գործընկերոջ պարտքը գերազանցում է \"{0}\" պայմանագրի վրա նշված դեբիտորական պարտքի սահմանաչափը";
    public const string ReceivablesLimit = "Դեբիտորական պարտքի սահմանաչափ";
    public const string ReceivablesLimitMustBeZero = "Դեբիտորական պարտքի սահմանաչափ հնարավոր չէ նշել, եթե նշված չէ դեբիտորական պարտքի հսկողություն դրոշակը";
    public const string ReceivedServicesJournal = "ՊՄՕ-ի և ստացված ծառայությունների մատյան";
    public const string ReceivedTaxInvoicesJournal = "Ստացված հաշիվների մատյան";
    public const string Receiver = "Ընդունող";
    public const string ReconciliationStatementsJournal = "Փոխադարձ ակտերի մատյան";
    public const string RecordInDiscountServer = "Գրանցում բոնուսային սերվերում";
    public const string RemainsAMD = "Մնացորդ դրամով";
    public const string RemainsCur = "Մնացորդ արժույթով";
    /// <summary>
    /// {0} is the date the account balances are stated as of.
    /// </summary>
    public const string RemainsforDate = "Հաշիվների մնացորդներ {0} դրությամբ";
    /// <summary>
    /// {0} account and {1} currency with an entered balance; ends with a trailing space.
    /// </summary>
    public const string RemExistWithAccAndCur = "\"{0}\" հաշվով և \"{1}\" արտարժույթով մնացորդ մուտք արված է ";
    public const string RemInput = "Մնացորդի մուտք";
    public const string RemoveDSTransactions = "Հեռացնել բոնուսային սերվերի գործողությունները";
    public const string RemovePrepaymentTypeAndMergeAccRest = "Գործընկերների կանխավճարների տողերի ձևափոխում";
    public const string RemShort = "Մն.";
    /// <summary>
    /// Fragments starting with " - " or a space, meant to follow another label: RemWithCurr and
    /// RemWithNC here, WithAMD and WithCurr further down.
    /// </summary>
    public const string RemWithCurr = " - արժույթով";
    public const string RemWithNC = " - համարժեք դրամով";
    public const string RePay = "Մարել(-)";
    public const string RequestQuantity = "Լրացուցիչ նշել քանակը";
    public const string RetailAvailabilityPrice = "Մանրածախ հաշվառման վաճառքի գին";
    public const string RetailReports = "Մանրածախ հաշվետվություններ";
    /// <summary>
    /// {0} is the report name that can be produced only for retail storages.
    /// </summary>
    public const string RetailRepsForRetailStorages = "\"{0}\" հաշվետվությունը կարելի է ստանալ միայն մանրածախ պահեստների համար";
    public const string RetailRevalOnlyForRetailStorage = "Ապրանքների վերագնահատում (Մանրածախ) փաստաթուղթը կարելի է ստեղծել միայն այն դեպքում, երբ մուտքի պահեստը մանրածախ է";
    public const string RetailWord = "Մանրածախ";
    public const string ReturnArchivationLogComment = "Արխիվացման արդյունքում մաքրվել է հիմք փաստաթուղթ դաշտը`";
    /// <summary>
    /// Return amount checks: the returned card, cash, prepayment and credit amounts may not exceed
    /// those of the base document, the total returned may be neither above nor below the total, and
    /// card or prepayment returns must be 0 where those texts apply.
    /// </summary>
    public const string ReturnByCardSumGreaterThanBaseDocByCardSum = "Վերադարձվող անկանխիկ գումարը մեծ է հիմք փաստաթղթի անկանխիկ գումարից";
    public const string ReturnByCardSumMustBeZero = "Վերադարձի դեպքում անկանխիկ գումարը պետք է լինի 0";
    public const string ReturnByCashSumGreaterThanBaseDocByCashSum = "Վերադարձվող կանխիկ գումարը մեծ է հիմք փաստաթղթի կանխիկ գումարից";
    public const string ReturnSumGreaterThanTotalSum = "Վերադարձվող ընդհանուր գումարը մեծ է Ընդհանուր գումարից";
    public const string ReturnSumLessThanTotalSum = "Վերադարձվող ընդհանուր գումարը փոքր է Ընդհանուր գումարից";
    public const string ReturnSumsNotSet = "Անհրաժեշտ է նշել վերադարձվող գումարները";
    public const string ReturnToSuppvalidate = "Վերադարձ մատակարարին փաստաթուղթ կարելի է ստեղծել միայն ճշգրտող հաշվի համար";
    /// <summary>
    /// Yes or no: no sale bill is given; perform the return without a base?
    /// </summary>
    public const string ReturnWithoutBase = "Վաճառքի կտրոնի համար նշված չէ, կատարե՞լ վերադարձը առանց հիմքի";
    public const string ReturnWord = "Վերադարձ";
    public const string RevalBankAccs = "Հաշվարկային հաշիվների մնացորդները";
    public const string RevalCashes = "Դրամարկղերի մնացորդները";
    public const string RevalCashesBankAccsPartners = "Հայտանիշերից առնվազն մեկը պետք է նշված լինի:";
    public const string RevalPartners = "Գործընկերների մնացորդները";
    /// <summary>
    /// Multi-line hints pointing to the report context menus from which goods cost revaluation and
    /// partner group revaluation are started.
    /// </summary>
    public const string RevMaterialFromRemains = "Ապրանքի ինքնարժեքի վերագնահատումը կատարվում է \r\n\"Ապրանքների մնացորդներ\" հաշվետվության կոնտեքստային ցանկից \r\n(\"Ըստ տարբեր խմբաքանակների\"  հայտանիշը \r\n նշված լինելու դեպքում):";
    public const string RevPartnerFromRemains = "Գործընկերների խմբային վերագնահատումը կատարվում է\r\n\"Գործընկերների մնացորդներ\" հաշվետվության ընթացիկ տողի վրայից  բացվող կոնտեքստային ցանկից:";
    /// <summary>
    /// {0} is the value to round to.
    /// </summary>
    public const string RoundTo = "Կլորացնել մինչև {0}";
    public const string RoundToUpper = "Կլորացնել միշտ դեպի վերև";
    public const string RowIsAlreadyDeleted = "Տողն արդեն հեռացված է";
    public const string RowsMustHaveSameStorage = "Նշված տողերի պահեստները պետք է լինեն նույնը:";
    public const string Sale = "Վաճառք";
    /// <summary>
    /// SaleConsultantCaption and SaleConsultantCaption1 hold the two words of one caption, remove
    /// and salesperson. The same two-part split appears in UsePrePaymentPart1 and Part2,
    /// POSFindBuyerLine1 and Line2, QRImageContains1 and 2, ScanQRForMobileApp1 and 2, SMSSentText1
    /// and 2, and EMarkReceiptButtonPart1 and Part2.
    /// </summary>
    public const string SaleConsultantCaption = "Հեռացնել";
    public const string SaleConsultantCaption1 = "վաճառողին";
    public const string SaleNumber = "Վաճառք N";
    public const string SalePrice = "Փաստաթղթում նշված վաճառքի գին";
    public const string SalePriceCurr = "Վաճառքի գինը {0}-ով";
    public const string SalePriceShort = "Վճ. գին";
    public const string SalePriceType = "Վաճառքի գնի տեսակ";
    public const string SaleRetailForSameStorage = "Վաճառք (Մանրածախ) փաստաթուղթը չի կարելի ստեղծել տարբեր պահեստների համար";
    /// <summary>
    /// Five slots: {0} and {1} the period, {2} storage, then {3} and {4} after commas.
    /// </summary>
    public const string SalesAnalisysCaption = "Վաճառքների վերլուծություն {0} - {1} ժամանակահատվածում (Պահեստ` {2}, {3}, {4})";
    public const string SalesBetween = "Վաճառքների վերլուծություն {0} - {1}";
    public const string SalesConsultant = "Վաճառող";
    public const string SalesConsultants = "Վաճառողներ";
    public const string SaleShort = "վաճ.";
    public const string SaleSum = "Վաճառքի գումար";
    public const string SalesWithZeroCost = "Վաճառելիս գրանցել 0 ինքնարժեք";
    public const string SaleVATSumm = "Վաճառքի գումարի ԱԱՀ";
    /// <summary>
    /// {0} is placed after the words for the given ECR check number.
    /// </summary>
    public const string SaleWithERCRNNotExist = "Նշված ՀԴՄ կտրոնի համարով {0} գոյություն չունի";
    public const string SavePrices = "Հիշել գները";
    public const string SaveSalePrices = "Հիշել վաճ. գները";
    public const string ScaleType = "Կշեռքի տեսակ";
    public const string ScaleTypes = "Կշեռքի տեսակներ";
    public const string ScannerOptionsMustBeSet = "Սկաները միացնելու դեպքում պարամետրերը պետք է լրացված լինեն:";
    public const string ScannerReadMode = "Գծ. կոդը կրկնակի կարդալիս";
    public const string ScannerReadModes = "Սկաների կիրառության ռեժիմներ";
    public const string SearchBarCodeInPartiesWithProperty1 = "Փնտրել գծիկավոր կոդը ըստ Հատկություն1-ի կոդի";
    public const string SelectedDocsDatesAreDifferent = "Նշված փաստաթղթերի ամսաթվերը տարբեր են";
    public const string SelectProductsAndImport = "Նշեք ապրանքները և ներմուծեք ՀԾ-Առևտուր համակարգ:";
    public const string Sender = "Փոխանցող";
    public const string ServiceIncomType = "Ծառայության ձեռք բերման տեսակ";
    public const string ServiceIsComplectPart = "\"{0}\" ծառայությունն արդեն կազմում է \"{1}\" կոմպլեկտի բաղադրամաս";
    public const string ServicePrice = "Ծառայության գին {0} - {1}";
    public const string ServicePrices = "Ծառայության գներ {0} - {1} ({2} - {3})";
    public const string ServicePricesByPriceType = "Ծառայության գներ {0} - {1} (Ծառայություն` {2} - {3}, Գնի տեսակ` {4})";
    public const string ServicesList = "Ծառայությունների ցուցակ";
    public const string ServiceWithNameDoesNotExist = "\"{0}\" անվանումով ծառայություն գոյություն չունի";
    public const string SetAsPOSForCurrentDB = "Ավելացնել Վաճառակետերի ցանկում (POS)";
    public const string SetFocusOnField = "Անցում \"{0}\" դաշտին";
    public const string SetFocusOnGrid = "Ապրանքացանկ";
    public const string SetSalePrices = "Լրացնել վաճառքի գները";
    public const string SettlAccCurrIntegrity = "\"{0}\" հաշվարկային հաշվի \"{1}\" արժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից";
    /// <summary>
    /// {0} cash desk and {1} shift number that already exist together.
    /// </summary>
    public const string ShiftNumberWithCashdeskAlreadyExists = "\"{0}\" դրամարկղով \"{1}\" համարի հերթափոխ արդեն գոյություն ունի";
    public const string ShortCostPrice = "Ինք․ Գին դրամով";
    public const string ShortCostPriceCurr = "Ինք․ Գին {0}-ով";
    public const string ShortCostSumma = "Ինք․ Գումար դրամով";
    public const string ShortCostSummaCurr = "Ինք․ Գումար {0}-ով";
    public const string ShortCostVATPrice = "Ինք․ Գնի ԱԱՀ";
    public const string ShortCostVATSumm = "Ինք․ Գումարի ԱԱՀ";
    public const string Show = "Ցույց տալ";
    public const string ShowALTQUNIT = "Քանակները ցույց տալ լրացուցիչ չափման միավորով";
    public const string ShowAvailables = "Ցույց տալ առկաները";
    public const string ShowBonusPoints = "Ցույց տալ բոնուսային միավորները";
    public const string ShowCostAndSalePrices = "Ցույց տալ ինքնարժեքի և վաճառքի գները";
    public const string ShowCurrSumma = "Ցույց տալ գումարները {0}-ով";
    public const string ShowDeleted = "Ցույց տալ հեռացվածները";
    public const string ShowDescriptionOnInfoPanel = "Վահանակում ցուցադրել բնութագիրը";
    public const string ShowDiscountSumma = "Ցույց տալ զեղչերը";
    public const string ShowGoodsCostInReportsAndDocs = "Ցույց տալ ապրանքների ինքնարժեքների գումարները";
    public const string ShowInfoPanel = "Ցուցադրել ընթացիկ տողի վահանակը";
    public const string Showing = "Ցուցադրվող";
    public const string ShowInPriceListes = "Ցույց տալ գնացուցակներում";
    public const string ShowItemPictureOnInfoPanel = "Վահանակում ցուցադրել նկարը";
    public const string ShowMinCounts = "Ցույց տալ նվազագույնից փոքր քանակները";
    public const string ShowMTInclInPriceList = "Ցույց տալ միայն գնացուցակում ներառվածները";
    public const string ShowNCCSumma = "Ցույց տալ գումարները դրամով (Առանց ԱԱՀ)";
    public const string ShowNCCSummaWithVAT = "Ցույց տալ գումարները դրամով (Ներառյալ ԱԱՀ)";
    public const string ShowOnlyInPrice = "Գնացուցակում ընդգրկվածները";
    public const string ShowOnlyNotInPrice = "Գնացուցակում չընդգրկվածները";
    public const string ShowPartnerData = "Ցույց տալ գործընկերոջ տվյալները";
    public const string ShowPayments = "Ցույց տալ գումարի բացվածքը";
    public const string ShowPrices = "Ցույց տալ վաճառքի գները";
    public const string ShowPricesByPT = "Ցույց տալ գները ըստ գնի տեսակի";
    public const string ShowRems = "Ցույց տալ մնացորդները";
    public const string ShowStorageAvailabilityOnInfoPanel = "Վահանակում ցուցադրել պահեստի մնացորդը";
    public const string ShowVATSumms = "Ցույց տալ ԱԱՀ գումարները";
    public const string ShowWholeAvailabilityOnInfoPanel = "Վահանակում ցուցադրել ընդհանուր մնացորդը";
    public const string Start = "Սկիզբ";
    public const string StartingSumm = "Սկզբն. գումար (AMD)";
    public const string Statistics = "Վիճակագրություն";
    public const string StorageExistenceInUserParamsTable = "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված պահեստով:";
    public const string StorageIn = "Մուտքի պահեստ";
    public const string StorageInMTHI = "\"{0}\" պահեստով գրանցված է գործողություն";
    public const string StorageNotAvailForUser = "\"{0}\" օգտագործողին \"{1}\" պահեստը հասանելի չէ";
    public const string StorageNotExist = "\"{0}\" պահեստը բացակայում է \"Պահեստներ\" տեղեկատուից";
    public const string StorageOptions = "Պահեստների դրույթներ";
    public const string SubDocuments = "Օժանդակ փաստաթղթեր";
    public const string Substitute = "Փոխարինել";
    public const string SubstituteItems = "Փոխարինվող ապրանքներ";
    public const string SubstituteItemsGroup = "Փոխարինվող ապրանքների խումբ";
    public const string SubstituteItemsGroupInMaterials = "\"{0}\" փոխարինվող ապրանքների խումբը չի կարելի հեռացնել";
    public const string SubstituteItemsGroups = "Փոխարինվող ապրանքների խմբեր";
    public const string SubstituteItemsGroupShort = "Փոխ. ապր. խումբ";
    public const string SubstitutionsExists = "Կան փոխարինող ապրանքներ";
    public const string Suffix = "Վերջավորություն";
    public const string SumCurIn = "Մուտքի գումար արժույթով";
    public const string SumCurOut = "Ելքի գումար արժույթով";
    public const string SummaLowerCase = "գումար";
    public const string SUMMABeginCurr = "Սկզբնական գումար {0}-ով";
    public const string SUMMABeginNCC = "Սկզբնական գումար դրամով";
    public const string SummaChange = "Մանր";
    public const string SummaChange1 = "Մանր 1";
    public const string SUMMAEndCurr = "Վերջնական գումար {0}-ով";
    public const string SUMMAEndNCC = "Վերջնական գումար դրամով";
    public const string SUMMAIn = "/Գում. մուտք";
    public const string SUMMAInCurr = "Գումարի մուտք {0}-ով";
    public const string SUMMAInNCC = "Գումարի մուտք դրամով";
    public const string SummaInWordsAMD = "Գումարը դրամով բառերով";
    public const string SummAMD = "Գումարը դրամով";
    public const string SUMMAOutCurr = "Գումարի ելք {0}-ով";
    public const string SUMMAOutNCC = "Գումարի ելք դրամով";
    public const string SummaPart = "Գնի մաս";
    public const string SummaRecived = "Ստացված է (F6)";
    public const string SummaType = "Գումարի տեսակ";
    public const string SummCurrIso = "Գումար {0}-ով";
    public const string SummPart = "Գումարի մաս";
    public const string SumNCC = "Գումար դրամով";
    public const string SumNCCIn = "Մուտքի գումար դրամով";
    public const string SumNCCOut = "Ելքի գումար դրամով";
    public const string SumOfDistribution = "Բաշխման գումար";
    public const string SupplyDateIsSmallerThanDocDate = "Մատակարարման ամսաթիվը փոքր է փաստաթղթի ամսաթվից";
    /// <summary>
    /// {0} is the table being converted.
    /// </summary>
    public const string TableConvertion = "\"{0}\" աղյուսակի փոխարկում";
    public const string TAccount = "Ապրանքի քարտ";
    public const string TAccountByBank = "Բանկային հաշվի քարտ - {0}";
    public const string TAccountByBonus = "Բոնուսի քարտ {0}";
    public const string TAccountByCashDesk = "Դրամարկղի քարտ - {0}";
    /// <summary>
    /// Four slots: {0} and {1} the period, then {2} and {3} after a comma, joined by " - ".
    /// </summary>
    public const string TAccountByMaterial = "Ապրանքի քարտ {0} - {1} ժամանակահատվածում, {2} - {3}";
    public const string TAccountByPartner = "Գործընկերոջ քարտ {0}";
    public const string TakeRowQty = "Հաշվի առնել տողի քանակը";
    public const string TaxInvTypeAccDoc = "Ապրանքների առաքման Հ/Ա";
    public const string TemplatesDescription = "Նկարագրություն";
    public const string TemplatesInvList = "Տեղեկանք հարկային հաշիվների վերաբերյալ";
    public const string TerminalType = "Տերմինալի տեսակ";
    public const string TerminalTypes = "Տերմինալի տեսակներ";
    public const string TheBarCode = "Գծիկավոր կոդը";
    public const string TheCard = "քարտը";
    public const string TheMaterialCode = "Ապրանքի կոդը";
    public const string ThereIsNoSubstitution = "\"{0}\" ապրանքին փոխարինող ապրանքներ չկան";
    public const string TimePeriodOverlapping = "Ժամանակահատվածը հատվում է այլ հերթափոխի հետ:";
    public const string ToBonus = "բոնուսին";
    public const string TotalBonus = "Ընդամենը (բոնուս)";
    public const string TotalShort = "Ընդ.";
    public const string TouchScreenMode = "Սենսորային Էկրան";
    public const string TransactionDate = "Գործողության ամսաթիվ";
    public const string TransferringMTOverheadExpToDocs = "ՀԾԲ փաստաթղթերի տեղափոխում դեպի հատուկ աղյուսակ";
    public const string TransitBankPartner = "Տարանցիկ բանկ";
    public const string TransitPartner = "Տարանցիկ գործընկեր";
    public const string TurnedOnb2bquatavikDiscountServer = "Միացված է b2b.quatavik ԲՍ";
    public const string TurnInAMDIn = "Մուտք դրամով";
    public const string TurnInAMDOut = "Ելք դրամով";
    public const string TurnInCurrency = "Մուտք արժույթով";
    public const string TurnInCurrencyOut = "Ելք արժույթով";
    /// <summary>
    /// Four slots separated by " | ": debit turnover {0}, credit turnover {1}, current balance {2},
    /// and after "=" the value it should equal, {3}. For debit 100 and credit 40 the expected value
    /// is 60, so a balance of 50 shows as 50 beside 60.
    /// </summary>
    public const string TurnOverAcc = "Շրջ. դեբետ {0}  |  Շրջ. կրեդիտ {1}  | Ընթ. մնացորդ  {2} (պետք է լինի = {3})";
    /// <summary>
    /// Three slots: {0} and {1} together name the account, {2} the currency.
    /// </summary>
    public const string TurnOverWrong = "\"{0}\" \"{1}\" ընթացիկ մնացորդը \"{2}\" արտարժույթով հավասար չէ դեբետային շրջան. - կրեդիտային շրջան.";
    public const string UnitInMTQNTUNITS = "\"{0}\" չափման միավորը չի կարելի հեռացնել. այն հանդիսանում է ապրանքի կամ ծառայության չափման միավոր";
    public const string UnsetAsPOSForCurrentDB = "Հեռացնել Վաճառակետերի ցանկից (POS)";
    public const string UpdatedDocumentsCount = "Թարմացված փաստաթղթերի քանակ` {0}";
    public const string UseBonus = "Վաճառքի ժամանակ օգտագործել բոնուսային համակարգ";
    public const string UseBonusExtension = "Կիրառել բոնուսի հաշվարկման արտաքին մոդուլը";
    public const string UseCurrentDate = "Օգտագործել ընթացիկ ամսաթիվը";
    public const string UsedBonusValidate = "Մարվող բոնուսը չպետք է գերազանցի կուտակված բոնուսին";
    public const string UseDiscountExtension = "Կիրառել զեղչերի հաշվարկման արտաքին մոդուլը";
    public const string UsedMaxBonusValidate = "Բոնուսով մարումը չպետք է գերազանցի բոնուսով մարելու առավելագույն չափը` {0} դրամ";
    public const string UseECRPOS = "Անկանխիկ գործարքը կատարել ՀԴՄ-ի POS-տերմինալով";
    /// <summary>
    /// {0} comes directly before POS with no space between them.
    /// </summary>
    public const string UseECRPOSWrapped = "Գործարքը կատարել ՀԴՄ-ի {0}POS-տերմինալով";
    public const string UseLife = "Օգտ.ժամկետ";
    public const string UseLifeLong = "Օգտագործման ժամկետ";
    public const string UseOnlyNCCForCashierShift = "Հերթափոխեր օգտագործելիս թույլատրվում է օգտագործել միայն ազգային արժույթ";
    public const string UsePrePayment = "Կանխավճարի մարում";
    public const string UsePrePaymentPart1 = "Կանխավ.";
    public const string UsePrePaymentPart2 = "մար.";
    public const string UsePrePaymentShort = "Կանխավ. մար.";
    /// <summary>
    /// {0} is the user not allowed to create a cash-in order; UserCannotCreateBillReturn says the
    /// same for bill returns.
    /// </summary>
    public const string UserCannotCreateCashIn = "{0} օգտագործողն իրավասու չէ ստեղծել ԴՄՕ փաստաթուղթ";
    public const string UserCardNumber = "Քարտի համար";
    public const string UserCashesAvailability = "\"{0}\" օգտագործողի դրամարկղերի հասանելիություն";
    /// <summary>
    /// {0} is the user who owns documents; deleting that user is refused.
    /// </summary>
    public const string UserOwnsDocuments = "Գոյություն ունեն \"{0}\" օգտագործողին պատկանող փաստաթղթեր: Օգտագործողին հեռացնելն արգելվում է:";
    public const string UserStorageAvailability = "\"{0}\" օգտագործողի պահեստների հասանելիություն";
    /// <summary>
    /// Inventory rows: accounted and actual quantities cannot both be zero, and
    /// ValidateAccAndActualSumm says the same for amounts.
    /// </summary>
    public const string ValidateAccAndActualQty = "Հաշվառված և փաստացի քանակները միաժամանակ զրո լինել չեն կարող";
    public const string ValidateAccAndActualSumm = "Հաշվառված և փաստացի գումարները միաժամանակ զրո լինել չեն կարող";
    public const string ValidateAmountDramGTZero = "Դրամային գումարը պետք է մեծ լինի զրոյից";
    /// <summary>
    /// Archiving refusals with {0} date and {1} bank account or cash desk: a balance zero in
    /// currency but not in dram, nonzero in currency but zero in dram, or negative.
    /// </summary>
    public const string ValidateBankAccRemCurrZero = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" բանկային հաշիվն ունի մնացորդ, որն արժույթով զրոյական է, իսկ համարժեք դրամով` ոչ զրոյական";
    public const string ValidateBankAccRemNccZero = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" բանկային հաշիվն ունի մնացորդ, որը արժույթով ոչ զրոյական է, իսկ համարժեք դրամով` զրոյական";
    public const string ValidateBankAccRemNegative = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" բանկային հաշիվն ունի բացասական մնացորդ";
    public const string ValidateBonusRemNegative = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" գործընկերոջ \"{2}\" բոնուսային պայմանագրի մնացորդը բացասական է";
    public const string ValidateCashRemCurrZero = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" դրամարկղն ունի մնացորդ, որն արժույթով զրոյական է, իսկ համարժեք դրամով` ոչ զրոյական";
    public const string ValidateCashRemNccZero = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" դրամարկղն ունի մնացորդ, որը արժույթով ոչ զրոյական է, իսկ համարժեք դրամով` զրոյական";
    public const string ValidateCashRemNegative = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ \"{1}\" դրամարկղն ունի բացասական մնացորդ";
    public const string ValidateCashSmallerTotal = "Կանխիկ գումարը փոքր է ընդհանուր գումարից:";
    public const string ValidateChangeDiscountPrices = "Հաստատեք զեղչված գների փոփոխումը";
    public const string ValidateChangePrices = "Հաստատեք գների փոփոխումը";
    public const string ValidateChngCustomsSum = "Հաստատեք մաքսային արժեքների փոփոխումը";
    public const string ValidateCurCount = "Առը պետք է մեծ լինի զրոյից";
    public const string ValidateCustomContrIsAMD = "Մաքսատան պայմանագրի արժույթը պետք է լինի դրամային";
    public const string ValidateDepthLevIsLimit = "Խմբերի տեղեկատուի այդ աստիճան մակարդակների խորությունը հնարավոր չէ ապահովել";
    public const string ValidateDocNAlreadyExist = "\"{0}\" համարով \"{1}\" գոյություն ունի";
    /// <summary>
    /// {0} is the cash desk lacking the ECR operator code or the operator password.
    /// </summary>
    public const string ValidateECROperatorOrECROperatorPin = "\"{0}\" դրամարկղի ՀԴՄ օպերատորի կոդը կամ ՀԴՄ օպերատորի գաղտնաբառը տրված չէ:";
    public const string ValidateEmptyCurrCode = "Արժույթի կոդը լրացված չէ";
    public const string ValidateEmptyMtList = "Ապրանքների ցուցակը դատարկ է";
    public const string ValidateEntrListIsEmpty = "Գործառնությունների ցանկը դատարկ է";
    public const string ValidateExchRate = "Փոխարժեքը պետք է մեծ լինի զրոյից";
    /// <summary>
    /// Scale rows must not overlap, both for bonus scales and for discount scales
    /// (ValidatePercentInterval).
    /// </summary>
    public const string ValidateIntervalsOfBonusScale = "Բոնուսային սանդղակի տողերը իրար հետ պետք է հատում չունենան";
    public const string ValidateInvalidRecAccKey = "Ստացողի հաշվի բանալին սխալ է, շարունակե՞լ";
    public const string ValidateMTReturnQntUnit = "\"{0}\" վերադարձվող ապրանքի \"{1}\" չափման միավորը չի կարող տարբերվել հիմք-փաստաթղթում նշված չափման միավորից:";
    /// <summary>
    /// Same archiving checks for a partner contract: {0} date, {1} partner, {2} contract. These two
    /// put typographic quotes around {1} and {2} instead of the escaped ASCII quotes used
    /// elsewhere.
    /// </summary>
    public const string ValidatePartnerContractRemCurrZero = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ “{1}” գործընկերը “{2}” պայմանագրով ունի մնացորդ, որն արժույթով զրոյական է, իսկ համարժեք դրամով` ոչ զրոյական";
    public const string ValidatePartnerContractRemNccZero = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվի դրությամբ “{1}” գործընկերը “{2}” պայմանագրով ունի մնացորդ, որն արժույթով ոչ զրոյական է, իսկ համարժեք դրամով` զրոյական";
    public const string ValidatePartnerRowInvalidPriceType = "Սխալ գնի տեսակ {0}";
    /// <summary>
    /// {0} and {1} are exclusive bounds: greater than {0} and less than {1}. ValidExtraValue writes
    /// its bounds, -100 and 1000, into the text instead of taking them as arguments.
    /// </summary>
    public const string ValidatePercent = "Տոկոսը պետք է լինի մեծ \"{0}\"-ից և փոքր \"{1}\"-ից";
    public const string ValidatePercentInterval = "Զեղչի սանդղակի տողերը իրար հետ պետք է հատում չունենան";
    public const string ValidatePriceIsPositive = "Գինը պետք է մեծ լինի զրոյից";
    public const string ValidateQuantIsPositive = "Քանակը պետք է մեծ լինի զրոյից";
    /// <summary>
    /// Four slots: {0} row quantity, {1} sum of batch quantities, then after \r\n {2} storage and
    /// {3} goods.
    /// </summary>
    public const string ValidateRowQTYAndPartiesQty = "Տողի քանակը հավասար չէ ընտրված խմբաքանակների քանակների գումարին`  տողի քանակ - {0}, խմբաքանակների քանակ - {1}\r\nպահեստ {2}, ապրանք {3}";
    /// <summary>
    /// {0} barcode and {1} code of the item it is already assigned to; the ForQUnit variant adds
    /// the unit in {2}.
    /// </summary>
    public const string ValidBarCodeUnique = "\"{0}\" գծիկավոր կոդը վերագրված է \"{1}\" կոդով ապրանքին կամ ծառայությանը";
    public const string ValidBarCodeUniqueForQUnit = "\"{0}\" գծիկավոր կոդը վերագրված է \"{1}\" կոդով \"{2}\" չափման միավորով ապրանքին կամ ծառայությանը";
    /// <summary>
    /// Ends with \r\n, so text appended after it starts on a new line.
    /// </summary>
    public const string ValidBusAddrListDuplicated = "\"{0}\" գրառման կրկնություն լրացուցիչ հասցեներ ցուցակում:\r\n";
    public const string ValidCardNotExist = "\"{0}\" համարով քարտը գոյություն չունի գործընկերների/աշխատակիցների տեղեկատուում:";
    /// <summary>
    /// {0} archiving date and {1} the actualness date it exceeds.
    /// </summary>
    public const string ValidClosingAndActualneesDate = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այն մեծ է հավաստիության ամսաթվից` {1}";
    public const string ValidClosingDateForDocTypes = "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվից հետո գոյություն ունի \"{1}\" փաստաթուղթ, որը հիմնված է արխիվացման ամսաթվից առաջ գրանցված փաստաթղթի վրա";
    /// <summary>
    /// The report must be built with the quoted flags set before documents can be created from it;
    /// the flag captions are written into the text.
    /// </summary>
    public const string ValidCreateDocFromGoodsAvail = "Ապրանքների մնացորդների հիման վրա փաստաթղթեր ստեղծելու համար անհրաժեշտ է հաշվետվությունը ստեղծել \"Ըստ տարբեր խմբաքանակների\" կամ \"Բացված ըստ պահեստների\" դրոշակները նշված:";
    public const string ValidCreateDocFromGoodsRetailAvail = "Ապրանքների մնացորդների (Մանրածախ) հիման վրա փաստաթղթեր ստեղծելու համար անհրաժեշտ է հաշվետվությունը ստեղծել \"Բացված ըստ պահեստների\" դրոշակը նշված:";
    public const string ValidCreateDocFromGoodsTurnOver = "Ապրանքների շրջանառությունների հիման վրա փաստաթղթեր ստեղծելու համար անհրաժեշտ է հաշվետվությունը ստեղծել \"Ըստ տարբեր խմբաքանակների\" կամ \"Բացված ըստ պահեստների\" դրոշակները նշված:";
    public const string ValidDbCrCurrs = "Վճարողի և ստացողի հաշվարկային հաշիվների արժույթները տարբերվում են";
    public const string ValidDefaultAccInBankDelete = "Հիմնական հաշվարկային հաշիվը չի կարելի հեռացնել";
    public const string ValidDiscountCardNotExist = "\"{0}\" համարով քարտը գոյություն չունի գործընկերների պայմանագրեր տեղեկատուում:";
    /// <summary>
    /// Card code uniqueness: {0} code, {1} partner, {2} contract. ValidEmployeeCardUnique and
    /// ValidUserCardUnique name an employee or a user in {1} instead.
    /// </summary>
    public const string ValidDiscountCardUnique = "\"{0}\" քարտի կոդը վերագրված է \"{1}\" գործընկերոջ \"{2}\" պայմանագրին";
    public const string ValidEmployeeCardUnique = "\"{0}\" քարտի կոդը վերագրված է \"{1}\" աշխատակցին";
    public const string ValidExtraValue = "Հավելագնի %-ը պետք է լինի մեծ -100-ից և փոքր 1000-ից";
    public const string ValidMasterRestore = "{0} պահոցի պահուստային պատճենը չի կարելի վերականգնել այլ պահոցի վրա";
    public const string ValidMtInventory = "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք";
    /// <summary>
    /// Retail inventory duplicates: {0} goods, {1} unit, {2} sale price; the 2 and 3 variants add,
    /// after \r\n, {3} unit and {4} price of the entered line that matches the existing row.
    /// </summary>
    public const string ValidMtInventoryRetail = "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք \"{1}\" չափման միավորով և {2} վաճառքի գնով";
    public const string ValidMtInventoryRetail2 = "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք \"{1}\" չափման միավորով և {2} վաճառքի գնով:\r\n     Ձեր մուտքագրած \"{3}\" չափման միավորը և {4} վաճառքի գինը համարժեք է այդ տողին";
    public const string ValidMtInventoryRetail3 = "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք \"{1}\" չափման միավորով և {2} վաճառքի գնով:\r\n\"{3}\" չափման միավորով և {4} վաճառքի գնով տողը համարժեք է այդ տողին";
    public const string ValidMTMoveStoragesvalues = "Մուտքի և ելքի պահեստները համընկնում են";
    public const string ValidPOSCOntractCurr = "POS-տերմինալի պայմանագիրը պետք է լինի դրամային";
    public const string ValidRepeatedRowsPartnerContract = "Գործընկերներ/Պայմանագրերի ցուցակում գոյություն ունի \"{0}\" գործընկերներ \"{1}\" պայմանագրով տող";
    public const string ValidSummaVAT = "\"Գումար ԱԱՀ\" դաշտի արժեքը պետք է մեծ լինի զրոյից";
    public const string ValidUserCardUnique = "\"{0}\" քարտի համարը վերագրված է \"{1}\" օգտագործողին";
    /// <summary>
    /// Period start and end must be both filled or both empty; EndDateIsRequired states the same
    /// for a shift's end date and time.
    /// </summary>
    public const string ValidUserPeriod = "Ժամանակահատվածի սկիզբն ու վերջը պետք է միաժամանակ լինեն լրացված կամ դատարկ";
    /// <summary>
    /// {0} field, {1} value, {2} directory that lacks the value.
    /// </summary>
    public const string ValueDoesNotExistInTheListWithName = "\"{0}\" դաշտի \"{1}\" արժեքը բացակայում է \"{2}\"  տեղեկատուից";
    public const string ViewAvailability = "Դիտելու հասանելիություն";
    public const string WarehouseDocumentsJournal = "Պահեստի փաստաթղթեր";
    public const string WarningNegativExp = "Զգուշացնել առկայությունից ավելի ելքագրումից";
    public const string WatchASTrade7TrainingVideos = "ՈՒՍՈՒՄՆԱԿԱՆ ՀՈԼՈՎԱԿՆԵՐ";
    public const string WatchPOSVideo = "Դիտեք POS-ի հոլովակը";
    public const string Weight = "Քաշ";
    public const string WeightItem = "Քաշային";
    public const string WeightItemOptions = "Էլ. կշեռքում քաշային ապրանքի պարամետրեր";
    public const string Whole = "Ընդհանուր";
    public const string WholeSaleOrRetailStorages = "{0} պահեստներ";
    public const string WholeSaleWord = "Մեծածախ";
    public const string Window = "Պատուհաններ";
    public const string WithAccCurrNotExistAccRest = "\"{0}\" հաշվով և \"{1}\" արժույթով մնացորդը բացակայում է";
    public const string WithAccPartCurrNotExistAccRest = "\"{0}\" գործընկերոջ համար \"{1}\" պայմանագրով և \"{2}\" արժույթով մնացորդը բացակայում է";
    public const string WithAccPartCurrRemExist = "\"{0}\" գործընկերի համար \"{1}\" պայմանագրով և \"{2}\" արտարժույթով կա մնացորդ";
    public const string WithAMD = " դրամով";
    public const string WithBonus = "բոնուսով";
    public const string WithCurr = " արժույթով";
    public const string WithDeletedRows = "Հեռացված տողերով";
    public const string WithNDS = "(Ներառյալ ԱԱՀ)";
    public const string WithNDS_no_bracket = "Ներառյալ ԱԱՀ";
    public const string WithoutNDS = "(Առանց ԱԱՀ)";
    public const string WithoutNDS_no_bracket = "Առանց ԱԱՀ";
    public const string WithPrepayment = "Կանխավճարով";
    public const string WrongComplectPart = "\"{0}\" ապրանքն արդեն կազմում է \"{1}\" կոմպլեկտի բաղադրամաս";
    public const string WrongNonCashSum = "Անկանխիկի սխալ գումար";
    /// <summary>
    /// Tells the user the server name is empty and will be filled in automatically after logging
    /// in.
    /// </summary>
    public const string XlEmptyServerName = "Սերվերի անունը դատարկ է, մուտք գործեք ՀԾ-Առևտուր համակարգ, սերվերի անունը կլրացվի ավտոմատ կերպով:";
    public const string ExportQuatavikIdentifier = "Արտահանել ՀԾ-նույնացուցիչը";
    public const string QuantityIsFromElScale = "Քանակ դաշտի արժեքի վերագրումը կատարվել է էլ. կշեռքից";
    public const string QuantityWeightShort = "Քն./Քաշ";
    public const string ExistsFavMTByGroup = "Գոյություն ունի տվյալ խմբին պատկանող ապրանք կամ ծառայություն";
    public const string FavoriteGroups = "Ընտրյալների խմբեր";
    public const string Groups = "Խմբեր";
    public const string ReturnMainLevel = "Վերադառնալ գլխավոր մակարդակ";
    /// <summary>
    /// Parenthesised suffixes for the bank card caption: paid through the cash register's POS,
    /// through a named external terminal, or without a POS.
    /// </summary>
    public const string BankCardWithECRPOS = "(ՀԴՄ POS)";
    public const string BankCardWithIngenicoPOS = "(Ingenico POS)";
    public const string BankCardWithNoPOS = "(առանց POS)";
    public const string BankCard = "Բանկ. քարտ";
    public const string AmountMustBePositiveForAtLeastOneRow = "Առնվազն մեկ տողի գումարը պետք է մեծ լինի 0-ից";
    public const string AllRowQtyOutZero = "Բոլոր տողերի ելքագրված քանակները 0-ական են";
    public const string AllRowQtyRemZero = "Բոլոր տողերի վերջնական քանակները 0-ական են";
    public const string AllowCashInOut = "Թույլ տալ կանխիկի մուտք և ելք";
    public const string TransitCashDesk = "Տարանցիկ դրամարկղ";
    /// <summary>
    /// Asks to fill the user's transit cash desk before a cash in or cash out.
    /// </summary>
    public const string FillDefaultTransitCashDesk = "Կանխիկի մուտք կամ ելք անելու համար լրացրեք օգտագործողի տարանցիկ դրամարկղը";
    public const string CashIn = "Կանխիկի մուտք";
    public const string CashOut = "Կանխիկի ելք";
    public const string CashOutCreatedNotification = "{0} համարով ԴԵՕ փաստաթուղթը գրանցված է";
    public const string InCashDesk = "Առկա կանխիկ գումարը";
    public const string ImmediatlyEditRow = "Ցանկից ապրանքը(ծառայություն) ընտրելուց հետո բացել տողի խմբագրման պատուհանը";
    public const string ValidateMTReturnMTCode = "Հիմք փաստաթղթում \"{0}\" կոդով ապրանք գոյություն չունի";
    public const string QRCodeChooseTransaction = "QR Code ընտրել գործարքը";
    public const string TransactionId = "Գործարքի ID";
    public const string TransactionRowNotListed = "Գործարքի տող նշված չէ";
    /// <summary>
    /// Reminders about the bank card, the change, or both, addressed to the buyer or to the
    /// cashier; the change variants end with a ` character and carry no placeholder.
    /// </summary>
    public const string DontForgetYourCard = "Չմոռանաք վերցնել Ձեր բանկային քարտը";
    public const string DontForgetYourChange = "Չմոռանաք վերցնել Ձեր մանրը`";
    public const string DontForgetYourChangeAndCard = "Չմոռանաք վերցնել Ձեր բանկային քարտը և մանրը`";
    public const string ReturnBuyerCard = "Վերադարձնել գնորդի բանկային քարտը";
    public const string ReturnBuyerChange = "Վերադարձնել գնորդի մանրը`";
    public const string ReturnBuyerChangeAndCard = "Վերադարձնել գնորդի բանկային քարտը և մանրը`";
    public const string EditPartner = "Խմբագրել գործընկերոջը";
    public const string EndDateIsRequired = "Հերթափոխի ավարտի ամսաթիվը և ժամը միաժամանակ պետք է լինեն լրացված կամ դատարկ:";
    public const string EditGoodOrService = "Խմբագրել Ապրանքը կամ Ծառայությունը";
    public const string ChooseDocType = "Ընտրեք փաստաթղթի տեսակը";
    public const string DocMTBillReturn = "Վերադարձ (Կտրոն)";
    public const string ApplyLastPrice = "Կիրառել վերջին սահմանված գինը և վերահաշվարկել հիմնական չ/մ-ի";
    public const string MTBillPageInfo = "Ընթացիկ էջից կարգավորվում է Վաճառք (Կտրոն) և Վերադարձ (Կտրոն) փաստաթղթերի աշխատանքը";
    public const string PartnerEmployeeCardCodeOptions = "Գործընկերոջ/աշխատակցի քարտի կոդի պարամետրեր";
    public const string PartnerEmployeeCardCodePrefix = "Գործընկերոջ/աշխատակցի քարտի կոդի նախդիրներ";
    public const string UsePartnerEmployeeCardcodePrefix = "Օգտագործել քարտի կոդի տարբերակման նախդիր";
    public const string DocNextMTBillReturnNumber = "Վերադարձ (Կտրոն) հերթական համար";
    /// <summary>
    /// The name contains the Armenian letter հ after T, so references must use that exact
    /// character. Four slots: {0} field, {1} value, {2} goods code, {3} list.
    /// </summary>
    public const string ValueDoesNotExistInTհeMTList = "\"{0}\" դաշտի \"{1}\" արժեքը բացակայում է \"{2}\" կոդով  ապրանքի \"{3}\" ցուցակից:";
    public const string GoodsBySegment = "Ապրանքները ըստ սեգմենտների";
    public const string GoodsSegmentInGoodsBySegment = "\"{0}\" ապրանքների սեգմենտը չի կարելի հեռացնել";
    public const string GoodsSegments = "Ապրանքների սեգմենտներ";
    public const string SegmentCaption = "Սեգմենտի անվանում";
    public const string GoodBySegment = "Ապրանք ըստ սեգմենտի";
    /// <summary>
    /// {0} goods or service and {1} the segment it already belongs to.
    /// </summary>
    public const string GoodsBySegmentAlreadyExistByGood = "\"{0}\" ապրանքն արդեն ներառված է \"{1}\" սեգմենտում";
    public const string GoodsBySegmentAlreadyExistByService = "\"{0}\" ծառայությունն արդեն ներառված է \"{1}\" սեգմենտում";
    public const string Segment = "Սեգմենտ";
    public const string MaxPercent = "Առավելագույն զեղչ";
    public const string Priority = "Առաջնահերթություն";
    public const string SequentialUsage = "Հաջորդական կիրառում";
    public const string Summation = "Գումարում";
    public const string DiscountConditionTypes = "Պայմանի տեսակներ";
    public const string DiscountsMergeMethods = "Զեղչերի միավորման եղանակներ";
    public const string UseSelectedPercentDiscount = "Ապրանքի համար նշված %-ի կիրառում";
    public const string UseDiscountPriceType = "Զեղչի գնի տեսակի կիրառում";
    public const string UseDiscountPercent = "%-ի կիրառում";
    public const string UsageMethods = "Կիրառման եղանակներ";
    public const string AlwaysCalcDiscountAuto = "Ավտոմատ զեղչի հաշվարկ ամեն գործողությունից հետո";
    public const string AddToSegment = "Ավելացնել սեգմենտին";
    public const string Segments = "Սեգմենտներ";
    public const string MtReturnsFromCustomer = "Վերադարձներ";
    public const string ArithmeticOverflowMessage = "Գնի ձևավորման բանաձևում թվային արժեքի սահմանաչափի խախտում:";
    /// <summary>
    /// Bill return rules: it cannot be made from different documents, and only from sale bill rows.
    /// </summary>
    public const string MTBillRetDiffDocError = "Վերադարձ (Կտրոն) փաստաթուղթը հնարավոր չէ ստեղծել տարբեր փաստաթղթերի հիման վրա:";
    public const string ErrInvalidBaseDocTypeForMTBillReturn = "Վերադարձ (Կտրոն) փաստաթուղթը հնարավոր է ստեղծել միայն Վաճառք (Կտրոն)-ի տողերի հիման վրա";
    public const string DiscountGroup = "Զեղչի խումբ";
    public const string DiscountGroups = "Զեղչերի խմբեր";
    public const string DiscountExistsWithGivenDiscountGroup = "Տվյալ զեղչի խմբով գոյություն ունի զեղչ";
    public const string IsActive = "Գործում է";
    public const string UsageMethod = "Կիրառման եղանակ";
    public const string ValueGreaterOrEqual = "Արժեքը մեծ կամ հավասար է";
    public const string Conditions = "Պայմաններ";
    public const string DiscountWindowCaption = "Զեղչ (Կիրառում, Պայման)";
    public const string GoodDiscountPercentInformation = "Զեղչի % ժառանգվում է ապրանքի տեղեկատուից";
    public const string IncludeCurrentSale = "Կուտակման մեջ ներառել ընթացիկ վաճառքը";
    public const string OpenList = "Բացել ցուցակը";
    public const string PartnerCardInformation = "Զեղչի % ժառանգվում է գործընկերոջ պայմանագրերի տեղեկատուից";
    public const string Period = "Ժամկետ";
    public const string PeriodEnd = "Ժամկետի վերջ";
    public const string PeriodStart = "Ժամկետի սկիզբ";
    public const string ScaleInformation = "Սանդղակը կիրառվում է վաճառքի փաստաթղթի գումարի վրա";
    public const string SegmentInformation = "Զեղչը կիրառվում է նշված սեգմենտի ապրանքների վրա: Եթե սեգմենտ նշված չէ, ապա կամայական ապրանքի վրա:";
    public const string CloseAfterSelect = "Փակել ընտրելուց հետո";
    public const string ContractName = "Պայմանագրի անվանում";
    public const string DiscountCodeDoesNotExist = "{0} կոդով զեղչ գոյություն չունի";
    public const string UserCannotCreateBillReturn = "{0} օգտագործողն իրավասու չէ ստեղծել Վերադարձ(Կտրոն) փաստաթուղթ";
    public const string EditOrderMinMax = "Խմբագրել Պատվերների ձևավորման պարամետրերը";
    public const string ExistsOrderMinMax = "\"{0}\" կոդով \"{1}\"\" պահեստով պատվերի ձևավորման պարամետր արդեն գոյություն ունի";
    public const string MTOrderMinMax = "Պատվերների ձևավորման պարամետրեր (min-max)";
    /// <summary>
    /// Holds a \r\n, so the caption breaks onto a second line, with a double space before the
    /// break.
    /// </summary>
    public const string BringExpensesToDayEnd = "Վաճառքները, վերադարձները  և \r\nՊԵՕ-ները տեղափոխել օրվա վերջ";
    public const string BringIncomesToDayBegin = "ՊՄՕ-ները տեղափոխել օրվա սկիզբ";
    public const string DiscountLogsJournal = "Զեղչերի հաշվարկային տվյալներ";
    public const string DiscountPrice = "Զեղչված գին";
    /// <summary>
    /// {0} goods; the WithStoage variant adds the storage in {1}.
    /// </summary>
    public const string ConfOrderMinMaxDelWithoutStoage = "Հաստատել \"{0}\" ապրանքի  պատվերի ձևավորման պարամետրերի հեռացնելը:";
    public const string ConfOrderMinMaxDelWithStoage = "Հաստատել \"{0}\" ապրանքի \"{1}\" պահեստի պատվերի ձևավորման պարամետրերի հեռացնելը:";
    public const string DiscountsMergeMethod = "Զեղչերի միավորման եղանակ";
    public const string MethodName = "Եղանակի անվանում";
    public const string MaterialCaption = "Ապրանքի անվանում";
    public const string MaterialCode = "Ապրանքի կոդ";
    public const string RowNumber = "Հ/Հ ապր. ցուցակում";
    public const string DiscountGroupCaption = "Զեղչի խմբի անվանում";
    public const string UseTypeCaption = "Կիրառման եղանակի անվանում";
    public const string SubDirectories = "Ենթատեղեկատուներ";
    public const string PartnerCardCodeLenght = "Քարտի կոդի երկարություն";
    /// <summary>
    /// Help text: several prefixes are separated with "||", for example 100||500||700.
    /// ValidatePrefixContainSymbol rejects a prefix that holds "|", so a separator cannot occur
    /// inside a prefix.
    /// </summary>
    public const string PartnerEmployeeBarcodePrefixButtonInfo = "Դաշտում մեկից ավելի նախդիրները թվարկելու համար օգտագործվում են «||» բաժանման նշանները, օր.` 100||500||700:";
    public const string UsePartnerCardCodeLenght = "Հաշվի առնել քարտի կոդի երկարությունը";
    public const string ByStorages = "Ըստ պահեստների ...";
    public const string MultipleRowsEdited = "խմբագրվել է {0} տող";
    public const string NoStrageAvailable = "Նշված տողերից ոչ մեկի պահեստը {0} օգտագործողին հասանելի չէ";
    public const string OneTimeSaleRowQuantity = "Միանվագ վաճառքի տողի քանակ";
    public const string DiscountCalcTestMode = "Զեղչերի հաշվարկման նոր մեխանիզը գործում է տեստավորման ռեժիմում:";
    public const string DiscountsCalculation = "Զեղչերի հաշվարկ";
    public const string ShowDiscCalcData = "Ցույց տալ հաշվարկները";
    public const string DuplicatePrintShort = "կրկնօր. տպում";
    public const string ECRLastCheck = "Վերջին ՀԴՄԿ-ի";
    public const string CheckRet = "Կտրոն (վերադարձ)";
    public const string ECRCheckRet = "ՀԴՄ կտրոն (վերադարձ)";
    public const string MTCheckRet = "Ապրանքային կտրոն (վերադարձ)";
    public const string StorageExistenceInMTOrderMinMaxTable = "Տվյալ պահեստով գոյություն ունեն պատվերների ձևավորման պարամետրեր";
    public const string ShowMessage = "Ցուցադրել հաղորդագրություն";
    public const string Message = "Հաղորդագրության տեքստ";
    public const string WrongPeriod = "Ժամկետի սկզբի ամսաթիվը մեծ է վերջի ամսաթվից";
    public const string ValidatePrefixContainSymbol = "Նախդիրը պարունակում է անթույլատրելի \"|\" սիմվոլ";
    public const string Prefixes = "Նախդիրներ";
    public const string OneTimeSaleTotalQuantity = "Միանվագ վաճառքի ընդհանուր քանակ";
    public const string AllowGroupDelete = "Թույլ տալ փաստաթղթերի խմբային հեռացում";
    public const string AllowPOSPrePaymentECRCheck = "Թույլ տալ կանխավճարի ստացման և վերադարձի ՀԴՄԿ-ի գրանցում";
    public const string AllowPOSChooseBuyer = "Թույլ տալ գնորդի ընտրությունը ցանկից";
    public const string POSFindBuyerLine2 = "գնորդին";
    /// <summary>
    /// {0} row and {1} field whose value is empty; ends with a trailing space.
    /// </summary>
    public const string TableCellValueIsEmpty = "Անվանացուցակում  \"{0}\" տողի  \"{1}\" դաշտի արժեքը դատարկ է ";
    public const string PriceLowerCase = "գին";
    /// <summary>
    /// Warnings: changing the printed row settings during operation is not recommended, and
    /// StorageWarning says the retail-price flag cannot be cleared once goods movements exist.
    /// </summary>
    public const string ECRCodeNameWarning = "Ուշադրություն: Շահագործման ընթացքում խորհուրդ չի տրվում փոխել տողի տպելու դրույթները (կոդ, անվանում): Խմբագրելուց առաջ անհրաժեշտ է գնահատել հետևանքները:";
    public const string ForReturn = "Վերադարձման";
    public const string StorageWarning = "Ուշադրություն: Դրոշակը նշելիս համակարգը խստորեն վերահսկելու է ապրանքների մնացորդների հաշվառումը մանրածախ գներով: Ապրանքային շարժ գրանցելուց հետո դրոշակը չի թույլատրվում հանել։ Խորհուրդ է տրվում նախապես ուսումնասիրել տվյալ հաշվառման կիրառումը:";
    public const string RemoveFromSegment = "Հեռացնել սեգմենտից";
    public const string POSFindBuyerLine1 = "Փնտրել";
    public const string DiscountLogsExistsWithGivenDiscount = "Տվյալ զեղչով գրանցված են տողեր Զեղչերի հաշվարկային տվյալներում";
    public const string GetChange = "Ստանալ մանրը";
    public const string PrintPrePaymentRetECR = "Տպել կանխավճարի վերադարձի ՀԴՄԿ";
    /// <summary>
    /// Ends with a space and is completed by number, the word for number, giving the full prompt
    /// for the prepayment check number.
    /// </summary>
    public const string FilECRNforPrePaymentReturn = "Նշել վերադարձվող կանխավճարի ՀԴՄ կտրոնի ";
    public const string number = "համարը";
    public const string Ret = "վրդ.";
    public const string Return = "Վերադ.";
    public const string PrePayBase = "Հիմք";
    public const string PrePaymentECRN = "Կանխավճ. ՀԴՄ կտրոն N";
    public const string CheckN = "կտրոնի N";
    public const string CurrentPrices = "Գործող գներ";
    public const string NewPrices = "Նոր գներ";
    public const string SavePricesWhenSaveGood = "Ապրանքը գրանցելիս կգրանցվեն լրացված նոր գներ ընթացիկ ամսաթվով";
    public const string FixedDiscountAmount = "Ֆիքսված գումարի զեղչ";
    public const string SyncContractsWithb2bquatavikDiscountServer = "Բոնուսային քարտերի ավտոմատ համաժամանակեցում";
    public const string SyncDate = "Վերջին սինխրոնիզացիայի ամսաթիվ";
    public const string DiscountServerCardsSynced = "Գործընկերների բոնուսային պայմանագրերի տվյալները բարեհաջող թարմացվեցին";
    public const string PriceDeletetionSuccess = "Գները բարեհաջող հեռացվել են";
    public const string PricesFormationSuccess = "Գները բարեհաջող ձևավորվել են";
    public const string PrintECRAndProductCheck = "Տպել ՀԴՄԿ և ապրանքային կտրոն";
    public const string IsMultipleToConditions = "Կիրառել մեկից ավել անգամ";
    public const string Branch = "Մասնաճյուղ";
    public const string Cashier = "Գանձապահ";
    public const string StaticQR = "Ստատիկ QR";
    public const string Exclude = "Բացառել";
    public const string Include = "Ներառել";
    public const string Application = "Կիրառում";
    public const string Method = "Եղանակ";
    public const string PhoneNumberForSMS = "Հեռախոսահամար (PayX SMS)";
    /// <summary>
    /// Null text showing the expected phone format of 8 characters.
    /// </summary>
    public const string PhoneNumberNullText = "8 նիշ` XX123456";
    /// <summary>
    /// {0} is the phone number; SMSSentText2 completes the sentence about the payment message sent.
    /// </summary>
    public const string SMSSentText1 = "{0} հեռախոսահամարին ուղարկվել է";
    public const string SMSSentText2 = "վճարում կատարելու SMS հաղորդագրությունը";
    public const string GiftWithLowestPrice = "Նվեր (վաճառվող ապրանքացանկից նվազագույն գնի չափով զեղչ)";
    public const string GiftQuantity = "Նվերի քանակ";
    public const string FillCustomerPhone = "Լրացնել գնորդի հեռախոսահամարը";
    public const string CreateType = "Ստեղծվելու տեսակ";
    public const string AdditionalDescription = "Լրացուցիչ բնութագիր";
    public const string MTNameEn = "Անվանում (անգլերեն)";
    public const string MTNameRu = "Անվանում (ռուսերեն)";
    public const string OnlineShop = "Օնլայն խանութ";
    public const string Gift = "Նվեր";
    public const string DiscountByGiftSumm = "(ապրանքի գնի չափով զեղչ)";
    public const string DiscountCaption = "Զեղչի անվանում";
    public const string SegmentNegationInformation = "Զեղչը կիրառվում է բոլոր ապրանքների վրա, բացի նշված սեգմենտի ապրանքներից:";
    public const string SimpleModeSettingsInfo = "Ուշադրություն: Կտրոնի օգտագործման պարզ ռեժիմի դեպքում որոշ կարգավորումներ անտեսվում են:";
    public const string DocDiscountPrice = "Փաստաթղթում նշված զեղչված գին";
    public const string ShowAlsoZeroRows = "Ցույց տալ նաև 0 պարունակող տողերը";
    public const string BySuppliers = "(ըստ մատակարարների)";
    public const string GiftSet = "Նվերների կոմպլեկտ";
    public const string SelectGift = "Ընտրել նվերներից մեկը";
    /// <summary>
    /// {0} card number and {1} currency that is not allowed.
    /// </summary>
    public const string CardCurrCodeIsInvalid = "Գործընկերոջ \"{0}\" համարով քարտի \"{1}\" արժույթն անթույլատրելի է";
    public const string EnableExport = "Միացնել արտահանումը";
    public const string ExportInterval = "Արտահանել յուր.";
    public const string OnlineShopsProductsPublishing = "Օնլայն խանութի ապրանքների և մնացորդների հրապարակում";
    public const string RemainsStorage = "Մնացորդների պահեստ";
    public const string PerMinute = "րոպեն մեկ";
    public const string PluggedDevice = "Միացված սարք";
    public const string POSTerminals = "POS-տերմինալներ";
    /// <summary>
    /// {0} is the number of documents created.
    /// </summary>
    public const string CreatedDocCount = "Ստեղծվեց {0} փաստաթուղթ";
    public const string SupplyAddress = "Մատակարարման հասցե";
    public const string APIKeysAndSecrets = "API հասանելիություն (բանալիներ և գաղտնի կոդեր)";
    public const string PublishOnlineShopsRemains = "Ապրանքների և մնացորդների հրապարակում";
    public const string PublishSettings = "Հրապարակման կարգավորումներ";
    public const string AcceptedDate = "Վավեր է սկսած";
    public const string AppID = "Արտաքին ծրագրի ID";
    public const string AppKey = "Արտաքին ծրագրի API բանալի";
    public const string AppName = "Արտաքին ծրագրի անվանում";
    public const string AppSecret = "API գաղտնի կոդ";
    public const string ExpiredDate = "Վավեր է մինչև";
    public const string GenerateNewAppSecret = "Գեներ. նոր գաղտնի կոդ";
    /// <summary>
    /// Tells the user to give the external program the App ID and the secret key shown below.
    /// </summary>
    public const string MessageForAPIConnection = "API-ին միանալու համար անհրաժեշտ է արտաքին ծրագրին ուղարկել ստորև նշված նույնացուցիչը (App ID) և գաղտնի կոդը (Secret Key):";
    public const string ProductRead = "Մնացորդները կարդալու իրավասություն";
    public const string ExportRealRemains = "Արտահանել իրական մնացորդները";
    public const string MessageForSyncSettings = "Համաժամանակեցման համար անհրաժեշտ է դրույթներում տալ համապատասխան կարգավորումները:";
    public const string NotDeclaredPricesCount = "Չհայտարարված գներով ապրանքների քանակը ` {0}";
    public const string PublishedProductsCount = "Հրապարակված ապրանքների քանակը ` {0}";
    public const string RowsNotFoundForSynhronization = "Համաժամանակեցման ապրանքների տողեր չեն հայտնաբերվել:";
    public const string OnlineShopServer = "Օնլայն խանութի սերվեր";
    public const string OnlineShopRemains = "Օնլայն խանութի մնացորդներ";
    public const string WasNotExported = "Չի արտահանվել";
    public const string Exported = "Արտահանվել է";
    public const string ExportResult = "Արտահանման արդյունք";
    public const string ExportResults = "Արտահանման արդյունքներ";
    /// <summary>
    /// Bonus card validity texts: cancelled, sale date outside the validity period, and the BSUser
    /// variant that also covers a missing start of validity.
    /// </summary>
    public const string BonusCardIsCanceled = "Բոնուսային քարտը կասեցված է: Բոնուս հաշվարկելու համար անհրաժեշտ է նշել ակտիվ բոնուսային քարտ:";
    public const string CashSumma = "Առձեռն գումար";
    public const string CPACode = "ԱՏԳ կոդ";
    public const string ECRetCheckCrn = "Վերադարձ. կտրոնի ՀԴՄ-ի գրանցման համար";
    public const string ECRetCheckNum = "Վերադարձ. կտրոնի համար";
    public const string JSON = "JSON";
    public const string PartSumm = "Մասնակի գումար";
    public const string ProportionallyDiscount = "Համամասնորեն զեղչ";
    public const string RegistrDate = "Գրանցման ա/թ և ժամ";
    public const string RowID = "Տողերի ID";
    public const string SectionNum = "Բաժնի համար";
    public const string SectionVAT = "Բաժնի ԱԱՀ";
    public const string SectionVatInv = "Բաժնի հարկման ռեժիմ";
    public const string TotalWithoutVat = "Ընդամենը գումար առանց ԱԱՀ";
    public const string TotalWithVat = "Ընդամենը գումար ԱԱՀ-ով";
    public const string UsedPrePayment = "Օգտագործված կանխավճար";
    public const string ViewECRCheck = "Դիտել ՀԴՄ կտրոնը";
    public const string APIAccess = "API  հասանելիության";
    public const string DenyAccess = "Չտրամադրել";
    public const string EmptyExtCode = "Արտաքին կոդը դատարկ է ";
    public const string EmptyPrices = "Չհայտարարված գներ";
    public const string FullAccess = "Տրամադրել իրական մնացորդները";
    public const string LimitedAccess = "Տրամադրել առկա է/առկա չէ տարբերակով";
    public const string NegativeQnt = "Բացասական քանակ";
    public const string ZeroQnt = "Զրոյական քանակ";
    /// <summary>
    /// Says a change to automatic publishing of balances takes effect the next time the system
    /// starts.
    /// </summary>
    public const string EnableExportChgInfo = "Ապրանքների մնացորդների ավտոմատ հրապարակման փոփոխությունը կկատարվի համակարգի հաջորդ աշխատեցնելու ժամանակ:";
    /// <summary>
    /// {0} lists the characters not allowed.
    /// </summary>
    public const string InvalidCharacters = "Անթույլատրելի սիմվոլներն են ` {0}";
    public const string PointOfSale = "Վաճառակետ";
    public const string BonusCardIsNotValid = "Բոնուսային քարտը վավեր չէ (վաճառքի ամսաթիվը դուրս է վավերականության ժամանակահատվածից)։";
    public const string MTEditQuick = "Խմբագրում առանց ստուգումների (արագ տարբերակ)";
    public const string BonusCardIsNotValidForBSUser = "Բոնուսային քարտը վավեր չէ (քարտի վավերականության ժամկետի սկիզբը նշված չէ կամ վաճառքի ամսաթիվը դուրս է վավերականության ժամանակահատվածից)։";
    public const string QRImageContains1 = "Պատկերը պարունակում է";
    public const string QRImageContains2 = "արտաքին ծրագրի ID և գաղտնի կոդ";
    public const string ScanQRForMobileApp1 = "Սկանավորեք QR կոդը մոբայլ հավելվածի";
    public const string ScanQRForMobileApp2 = "հետ կապ հաստատելու համար";
    public const string UseBuyerAddOrEditQuickMode = "Գնորդ ավելացնելուց կամ խմբագրելուց ցուցադրել հիմնական դաշտերը";
    /// <summary>
    /// Online-shop sync log lines; each ends with the word for result and {0} in parentheses.
    /// </summary>
    public const string CalcNewRemsFromDB = "Ապրանքների մնացորդների հաշվարկ տվյալների պահոցից, արդյունք({0})";
    public const string LastProductsRemsStateComparison = "Վերջին համաժամանակեցման արդյունքում ուղարկված ապրանքների հետ համեմատում, արդյունք({0})";
    public const string LastProductsRemsSynchronizationStateCalled = "Վերջին համաժամանակեցման արդյունքում ուղարկված ապրանքների կանչ, արդյունք({0})";
    public const string OnlineShopMakingHiddens = "Hidden ապրանքների խմբագրում ամպում, արդյունք({0})";
    public const string OnlineShopSyncEnd = "Ապրանքների մնացորդների համաժամանակեցման ավարտ";
    public const string OnlineShopSyncStart = "Ապրանքների մնացորդների համաժամանակեցման սկիզբ";
    public const string OnlineShopTimerActivity = "Timer-ի ակտիվություն";
    public const string SyncronizedProductsSendingToCloud = "Համաժամանակեցված ապրանքների մնացորդների տեղափոխում դեպի ամպ, արդյունք({0})";
    public const string OnlineShopUserActivity = "Օգտագործողի ակտիվություն";
    public const string OnlineShopProductsFiltering = "Ապրանքների մնացորդների ֆիլտրում, արդյունք({0})";
    public const string AllowToRegisterNewBuyer = "Թույլ տալ նոր գնորդի ավելացում";
    public const string NewBuyer = "Նոր գնորդ";
    public const string OneOfTheFieldsMustBeFilledIn = "Լրացրեք գնորդի անվանում, հեռախոսահամար կամ էլ. փոստ դաշտերից մեկը";
    public const string PartnerWithCurrentPhoneNumberExists = "Նշված հեռախոսահամարով գնորդ արդեն գոյություն ունի";
    public const string PrintDoc = "Տպել {0} փաստաթուղթը";
    /// <summary>
    /// {0} user and {1} document for which no print template is set.
    /// </summary>
    public const string PrintTemplateIsMissing = "{0} օգտագործողի համար {1} փաստաթղթի տպելու ձևանմուշը  դրույթներում նշված չէ։";
    public const string FillLatestCostPrices = "Լրացնել վերջին ինքնարժեքով";
    public const string ShiftAlreadyClosed = "Տվյալ հերթափոխը փակված է։ Անհրաժեշտ է վերաբեռնել վաճառքի պատուհանը։";
    /// <summary>
    /// {0} field and {1} bound its value must be below; FieldMustBeNumeric takes only the field.
    /// </summary>
    public const string FieldValueMustBeLessThanParameter = "\"{0}\" դաշտի արժեքը պետք է փոքր լինի {1} -ից";
    public const string FieldMustBeNumeric = "\"{0}\" դաշտի արժեքը պետք է լինի թվային";
    public const string AllowToAddNewBuyerWithNotRegisteredBuyerCard = "Թույլ տալ չգրանցված քարտ մուտքագրելիս նոր գնորդի ավելացում";
    /// <summary>
    /// {0} is the card code for the new buyer being confirmed.
    /// </summary>
    public const string AcceptToAddNewBuyerWithCardCode = "Հաստատել նոր գնորդի ավելացումը (քարտի կոդ {0})";
    public const string BonusAddShort = "Բոն. ավելացում";
    public const string POS_N = "POS-տերմ.";
    public const string ShowGoodsListWithPrices = "Ցույց տալ գին սյունը ապրանքների ընտրման ցուցակներում";
    public const string AccRemNotSameCurr = "Գործընկերոջ պարտքի վերանայում (Խմբային) փաստաթուղթը հնարավոր է ստեղծել միայն նույն արժույթով պայմանագիր ունեցող գործընկերներ նշված լինելու դեպքում";
    public const string ShowCashDeskAmount = "Ցույց տալ դրամարկղում առկա կանխիկ գումարը";
    public const string FiscalIncome = "Ֆիսկալ հասույթ";
    public const string FiscalIncomeVAT = "Ֆիսկալ հասույթի ԱԱՀ";
    public const string TotalReturn = "Ընդամենը վերադարձ";
    public const string TotalReturnVAT = "Ընդամենը վեր. ԱԱՀ";
    public const string TotalSale = "Ընդամենը վաճառք";
    public const string TotalSaleVAT = "Ընդամենը վաճ. ԱԱՀ";
    public const string WithUsingPrePaymentSumm = "Այդ թվ. կանխավճ․ oգտ․";
    public const string PrePaymentReturnShort = "Կանխավճարի վեր․";
    /// <summary>
    /// The text says the sum of card, credit and bonus repayments must be less than the total.
    /// </summary>
    public const string SummMustBeGreater = "Անկանխիկ, ապառիկ և բոնուսով մարումների հանրագումարը պետք է փոքր լինի ընդամենը գումարից";
    public const string GoodsOperationJournalByParty = "Ապրանքների գործողություններ ըստ խմբաքանակի";
    public const string PrePaymentSymbol = "(Կ)";
    public const string BirthDayDiscount = "Ծննդյան օրվա առթիվ";
    /// <summary>
    /// Birthday discount window in days after and before the birthday.
    /// </summary>
    public const string AfterBDay = "Կիրառել ծնունդից հետո (օր)";
    public const string BeforBDay = "Կիրառել մինչև ծնունդը (օր)";
    public const string CorrStorage = "Թղթակցող պահեստ";
    public const string ParentCaption = "Կուտակիչի անվանում";
    public const string SalePriceRetail = "Վաճառքի գին(Մանրածախ)";
    public const string CorrStorageCaption = "Թղթակցող պահեստի անվանում";
    public const string NotTheSameTypeOfStorages = "Նշված տողերի պահեստները պետք է լինեն նույն տիպի";
    /// <summary>
    /// {0} minimum length and {1} the barcode, after " : ".
    /// </summary>
    public const string WrongMinLengthOfBarCode = "Գծիկավոր կոդի երկարությունը պետք է լինի նվազագույնը {0} նիշ : {1}";
    public const string ShowDocumentsJournal = "Բացել փաստաթղթերի մատյանը";
    /// <summary>
    /// {0} names the document created on the basis of the selected one.
    /// </summary>
    public const string ExistChildDocByBaseISN = "Ընտրված փաստաթղթի հիման վրա ստեղծված է փաստաթուղթ ({0})";
    /// <summary>
    /// {0} is the refresh period in minutes; PartContractsCacheRefreshByTimer has the same slot for
    /// partner lists.
    /// </summary>
    public const string GoodsCacheRefreshByTimer = "Ավտոմատ թարմացնել ապրանքների ընտրման ցուցակները յուրաքանչյուր {0} րոպեն մեկ";
    public const string WithoutParty = "Առանց խմբաքանակների";
    public const string RemainsStorages = "Մնացորդների պահեստներ";
    public const string FEFODistibuteLong = "Քանակը բաշխել ըստ Օգտագործման ժամկետի";
    /// <summary>
    /// Descriptions of the subsystems shown with their titles, one per subsystem.
    /// </summary>
    public const string AdminToolsText = "Տվյալների պահոցների, պահուստային պատճենների և օգտագործողների իրավասությունների ղեկավարում";
    public const string AnalysisText = "Վերլուծական գրաֆիկներ և դիագրամներ, ABC վերլուծություն, լավագույն վաճառվող ապրանքներ";
    public const string B2BText = "Տեղեկատվական ծառայություններ և էլ. փաստաթղթերի փոխանակման հարթակ";
    public const string CashBankText = "Դրամական միջոցների մուտքագրում և ելքագրում, տվյալների փոխանակում ՀԾ-ԻնտերնետԲանկի հետ";
    public const string PointOfSaleText = "Հաճախորդների արագ սպասարկման պատուհան, հերթափոխերի հետ աշխատանք";
    public const string PurchasesText = "Ապրանքների ձեռքբերում և վերադարձ, ինքնարժեքի ձևավորում, մատակարարների հետ փոխհաշվարկներ";
    public const string SaleText = "Մանրամեծածախ վաճառք և վերադարձ, զեղչերի և բոնուսների հաշվարկ, գնորդների հետ փոխհաշվարկներ";
    public const string StorageText = "Ապրանքների տեղաշարժ, գույքագրում և դուրս գրում, հավաքածուների կոմպլեկտավորում";
    public const string EInvoicingText = "Հարկային փաստաթղթերի արտահանում, ներմուծում և օնլայն դիտում";
    public const string MTBillReturnIntegrity = "Վերադարձ (Կտրոն) փաստաթղթեր, որոնցում նշված է զեղչի տոկոս, բայց Վաճառքների վերլուծությունում այն չի արտացոլվել";
    public const string ActivateLinksForCodeColumn = "Կոդ սյան համար ակտիվացնել հղումները";
    public const string ActivateLinksForCodeColumns = "Կոդ սյուների համար ակտիվացնել հղումները";
    public const string ProfitPercentCurByCost = "Շահույթը ինքնարժեք. (%) {0}-ով";
    public const string ProfitPercentCurBySale = "Շահույթը վաճառք. (%) {0}-ով";
    /// <summary>
    /// {0} is the discount type, or in ConditionOnlyForMTBill the condition, that can be set only
    /// for sale bills.
    /// </summary>
    public const string GiftOnlyForMTBill = "\"{0}\" տեսակի զեղչ կարելի է սահմանել միայն Վաճառք (Կտրոն) փաստաթղթի համար";
    public const string DiscountAccumulativeCondition = "\"Կուտակված վաճառքների գումար\" պայմանը գործում է միայն գործընկեր նշելու դեպքում";
    public const string ActualQuantitiesCheck = "Փաստացի քանակների ստուգում";
    public const string ShowOnlyVariations = "Ցույց տալ միայն շեղումները";
    public const string RowIsInDocument = "Տողը չի կարելի հեռացնել, այն առկա է փաստաթղթում";
    public const string QuantitiesCheckCloseConfirmation = "Ավարտե՞լ գույքագրումը առանց շեղումները փաստաթուղթ տեղափոխելու";
    /// <summary>
    /// A \r\n separates the statement about mismatched quantities from the question whether to
    /// correct them.
    /// </summary>
    public const string CorrectVariations = "Հայտնաբերվել Է փաստաթղթի և ստուգված քանակների անհամապատասխանություն:\r\nԿատարե՞լ շեղումների ճշգրտում";
    public const string AQCheck = "Քան. ստուգում";
    /// <summary>
    /// {0} is the document created in group mode and {1} the only type it may be based on; the
    /// contract variant takes only {0}.
    /// </summary>
    public const string ErrDifferentDocTypeNotAllowedForDocuments = "\"{0}\" փաստաթուղթը խմբային եղանակով կարող է ստեղծվել միայն \"{1}\" փաստաթղթերի հիման վրա:";
    public const string ErrDifferentContractTypeNotAllowedForDocument = "\"{0}\" փաստաթուղթը չի կարող ստեղծվել տարբեր պայմանագրեր ունեցող տողերի հիման վրա";
    public const string ErrDraftStateDocNotAllowedForMTIncomeCashOut = "ԴԵՕ փաստաթուղթ չի կարող ստեղծվել սևագիր փաստաթղթերի հիման վրա";
    public const string PartContractsCacheRefreshByTimer = "Ավտոմատ թարմացնել գործընկերների և պայմանագրերի ընտրման ցուցակները յուրաքանչյուր {0} րոպեն մեկ";
    public const string RefreshLsits = "Ապրանքների և գործ. ցուցակներ";
    public const string RefreshMT = "ապրան. ցուցակը";
    public const string RefreshPartners = "գործընկ. ցուցակը";
    public const string VariancePercent = "Շեղմ. %";
    public const string ShowLastPurchasePrices = "Ցույց տալ \"Վերջին ձեռքբերման գին\" սյունը";
    public const string DirectoriesLog = "Տեղեկատուների պատմություն";
    public const string Directory = "Տեղեկատուների տեսակներ";
    public const string RetailAccounting = "Պահեստում ապրանքների մնացորդների հաշվառում մանրածախ գներով";
    /// <summary>
    /// Quotes the caption held by RetailAccounting inside its text.
    /// </summary>
    public const string RetailAccountingDeactivateErr = "\"Պահեստում ապրանքների մնացորդների հաշվառում մանրածախ գներով\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում կիրառվում է մանրածախ հաշվառում:";
    public const string CashOutOpTypeByPlCard = "Պլաստիկ քարտին վերադարձ (անկանխ. կանխ. ՀԴՄ կտրոնի տպում)";
    public const string AllowPrintMTCheck = "Թույլ տալ տպել ապրանքային կտրոն";
    public const string UpdateCurrentRowLatestPurchasePrices = "Թարմացնել ընթացիկ տողի վերջին ձեռքբերման գինը";
    public const string UpdateLatestPurchasePrices = "Թարմացնել վերջին ձեռքբերման գները";
    public const string BarCodeNameAndCodeInputNullText = "Մուտքագրեք գծ․ կոդը և սեղմեք Enter կամ ապրանքի կոդը և Կոդ (F8) կոճակը կամ ապր. անվանումը և Անվ. (F9) կոճակը";
    public const string DiscountDaysHours = "Զեղչի օրեր և ժամեր";
    /// <summary>
    /// {0} is the day whose start hour is later than its end hour.
    /// </summary>
    public const string WrongTimePeriod = "Սկզբի ժամը մեծ է ավարտի ժամից, օր` {0}";
    public const string ConditionOnlyForMTBill = "\"{0}\" պայմանով զեղչ կարելի է սահմանել միայն Վաճառք (Կտրոն) փաստաթղթի համար";
    public const string AllowShowAvailability = "Թույլ տալ տեսնել առկայությունը";
    public const string FATransportationDocuments = "ՀՄ տեղափոխման փաստաթղթերի մատյան";
    public const string WriteOffTaxInvoicesJournal = "Դուրս գրված հաշիվների մատյան";
    public const string ImportSorce = "Ներմուծման աղբյուր";
    public const string DocTypeNotSpecified = "Փաստաթղթի տեսակը նշված չէ";
    public const string SubmissionDatePeriod = "Դուրս գրման ժամանակահատված";
    public const string SupplyDatePeriod = "Մատակարարման ժամանակահատված";
    public const string WithImage = "նկարով";
    public const string OldVersion = "Հին տարբերակ";
    public const string TaxCodeIsNotRequired = "ՀՎՀՀ ունենալը պարտադիր չէ";
    public const string DifferentPrepaymentPartner = "Գնորդ և Կանխավճարի մարման գնորդ դաշտերը տարբերվում են: Անհրաժեշտ է օգտագործել Վերադարձ (Կտրոն) փաստաթուղթը";
    public const string ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum = "Վերադարձվող կանխավճարի գումարը մեծ է հիմք փաստաթղթի կանխավճարի գումարից";
    public const string TypeDoesNotExist = "Ապրանքի համար {0} տեսակ գոյություն ունի";
    public const string CanNotCreateDocWithRetailStorage = "Մանրածախ պահեստի դեպքում հնարավոր չէ ստեղծել Վաճառք (Հաշիվ-Ապրանքագիր) փաստաթուղթ";
    public const string PartnerBelongToPartGroup = "Գոյություն ունեն տվյալ գործընկերոջ խմբին պատկանող գործընկերներ: Շարունակե՞լ:";
    public const string ProductBelongToGroup = "Գոյություն ունեն տվյալ խմբին պատկանող ապրանքներ կամ ծառայություններ: Շարունակե՞լ:";
    public const string SalesAveragePrice = "Վաճառքների միջին գին";
    public const string AvgPrice = "Վաճառքի միջին գին";
    public const string AvgPricesFormation = "Միջին գնի ձևավորում";
    public const string AvgPriceType = "Միջին գնի տեսակ";
    public const string DicountPriceType = "Զեղչված գնի տեսակ";
    public const string InconsistencyInTotal = "Ընդհանուր գումարների անհամապատասխանություն";
    public const string UseScriptInDiscount = "Կիրառել արտաքին մոդուլ";
    public const string MTSummIntegrityCheck = "Փաստաթղթերի ցուցակների և ապրանքների գործողությունների մատյանի գումարների ամբողջականության ստուգում";
    public const string MTSummIntegrityErr = "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր գումարի անհամապատասխանություն փաստաթղթի ցուցակում և գործողությունների մատյանում";
    public const string MTBarCodes = "Գծիկավոր կոդեր, {0} - {1} ";
    public const string ComplectationsWithServices = "{0} փաստաթուղթը պարունակում է ծառայության տող";
    public const string IsDistrInProportion = "Բաշխել համամասնորեն";
    public const string ContractCurrNotSame = "\"{0}\" գործընկերոջ \"{1}\" պայմանագրի արժույթը սխալ է նշված";
    public const string InitialPrice = "Սկզբնական գին";
    public const string InitialPriceWirhCurr = "Սկզբնական գին {0}-ով";
    public const string InitialSumm = "Սկզբնական գումար";
    public const string InitialSummWirhCurr = "Սկզբնական գումար {0}-ով";
    public const string CardIsCanceled = "Քարտը կասեցված է:";
    public const string CardIsNotValid = "Քարտը վավեր չէ (վաճառքի ամսաթիվը դուրս է վավերականության ժամանակահատվածից)։";
    public const string ReportType = "Հաշվետվության տեսակ";
    public const string ReturnByPrePaySumMustBeZero = "Վերադարձի դեպքում կանխավճարի գումարը պետք է լինի 0";
    public const string RussianPassport = "Օտարերկրյա անձնագիր (ՌԴ քաղաքացի)";
    public const string IDDocType = "Անձը հաստատող փաստաթղթի տեսակ";
    public const string WithCurrency = "Արժույթով";
    public const string TerminalCode = "Տերմինալի կոդ";
    public const string ProgramNameStart = "ՀԾ-Խանութ";
    public const string TrialModeTimeEndDay = "Անվճար ժամանակահատվածի ավարտին մնացել է";
    public const string TrialModeTimeEnded = "Անվճար ժամանակահատվածը ավարտվել է";
    public const string CheckMarkingAndBarCode = "Ստուգել դրոշմանիշի և գծիկավոր կոդի համապատասխանությունը";
    public const string ChooseOnlineStore = "Ընտրել օնլայն խանութը";
    public const string CodeInTrade = "ՀԾ կոդ";
    public const string Connections = "Միացումներ";
    public const string ImportGoodsFromOnlineStores = "Օնլայն խանութի ապրանքացանկի ներմուծում";
    public const string IntegrationSettings = "Համակցման կարգավորումներ";
    public const string Match = "Համապատասխանեցնել";
    public const string MatchWith = "Համաատասխանեցնել ըստ";
    public const string OnlineStoresGoods = "Օնլայն խանութների ապրանքացանկեր";
    public const string ProductsAndBalances = "Ապրանքներ և մնացորդներ";
    public const string Token = "Թոկեն";
    public const string UnitInTrade = "ՀԾ չ/մ";
    public const string OnlineStoreGood = "Օնլայն խանութի ապրանք";
    public const string EditDiscounts = "Զեղչի խմբագրում";
    public const string KeyboardMode = "Ստեղնաշարային";
    public const string TouchScreenWithFavoritesMode = "Սենսորային էկրան (Ընտրյալներ)";
    public const string YouCanNotRemoveThisRow = "Դուք չեք կարող հեռացնել այս տողը";
    public const string AtLeastOneShouldBeSelected = "Վաճառքի գնի տեսակ կամ զեղչի գնի տեսակ դաշտերից առնվազն մեկը պետք է նշված լինի";
    public const string CanNotBelongToTheSameStore = "Նշված ապրանքները պետք է պատկանեն միևնույն խանութին";
    public const string ErrorsDuringImportPrices = "Գների ներմուծման սխալներ";
    public const string ImportPrices = "Ներմուծել գները";
    public const string InnerCodeSearch = "Ներքին կոդի որոնում";
    public const string InFavoritesFirtsGroups = "Ընտրյալ ապրանքների խմբերը ցույց տալ ցանկի սկզբում` «Այո», վերջում` «Ոչ»";
    public const string RecalcQty = "Վերջնական գումարը խմբագրելիս վերահաշվարկել քանակը (գործում է քաշային ապրանքի դեպքում)";
    public const string ExportPrices = "Արտահանել գները";
    /// <summary>
    /// {0} imported price currency, {1} price type, {2} that price type's currency.
    /// </summary>
    public const string ImportPriceDifferentCurrency = "Ներմուծվող գնի \"{0}\" արժույթը տարբեր է \"{1}\" Գնի տեսակի \"{2}\" արժույթից";
    /// <summary>
    /// Four slots: {0} goods or service, {1} date, {2} price type, {3} unit.
    /// </summary>
    public const string PriceNotFound = "\"{0}\" ապրանքի կամ ծառայության համար \"{1}\" ամսաթվով, \"{2}\" գնի տեսակով, \"{3}\" չափման միավորով գին չի հայտնաբերվել";
    public const string CurrencyMismatch = "Գնի տեսակի արժույթի անհամապատասխանություն";
    public const string AddMTFavToUser = "Ավելացնել օգտագործողի ընտրյալ ապրանքներին";
    public const string SelectedMaterialsAddToSegment = "Նշված ապրանքները ավելացվեցին սեգմենտին";
    /// <summary>
    /// {0} is the user to whose favourites the goods were added; SelectedMaterialsAlreadyExists
    /// uses the same slot.
    /// </summary>
    public const string SelectedMaterialsAddToSelectedUser = "Նշված ապրանքները ավելացվեցին \"{0}\" օգտագործողի ընտրյալներին";
    public const string GroupList = "Խմբերի ցանկ";
    public const string GroupsSettings = "Խմբերի կարգավորում";
    public const string GroupsViewSettings = "Խմբերի ցուցադրման կարգավորում";
    public const string SelectedMTCanBeGroupedByGroup = "Ընտրյալ ապրանքները հնարավոր է խմբավորել ըստ խմբերի:";
    public const string AllowChangeCardViewSize = "Թույլ տալ փոխել ընտրյալ ապրանքների քարտի բարձրությունը";
    public const string ShowBarCodeInGoodsSelectList = "Ցույց տալ գծ. կոդը ապրանքների ընտրման ցուցակում";
    public const string InnerStorage = "Ներիքն պահեստ";
    public const string ExportRemains = "Արտահանել մնացորդները";
    public const string ExportRemainsErrors = "Մնացորդների արտահանման սխալներ";
    public const string OpenItemInStore = "Բացել ապրանքը օնլայն խանութում";
    public const string POSCardNumber_NullText = "Գնորդի քարտ";
    public const string POSGoodName_NullText = "Ավելացրեք ապրանքը սկաներով կամ տեղեկատուից";
    public const string SelectedMaterialsAlreadyExists = "Նշված ապրանքներն արդեն գոյություն ունեն \"{0}\" օգտագործողի ընտրյալներում";
    public const string StorageInStore = "Պահեստը օնլայն խանութում";
    public const string ActionsAreRecordedWithTheStore = "\"{0}\" խանութով գրանցված է գործողություն";
    public const string CantRemoveB2B = "b2b.quatavik հարթակի հեռացումն արգելված է";
    public const string OnlineStoreDocs = "Օնլայն խանութի փաստաթղթեր";
    public const string OnlineStorePartner = "Օնլայն խանութ (գործընկեր)";
    public const string OrderPrefix = "Խանութի պատվերի համարի նախդիր";
    public const string OrdersBill = "Պատվերներ (Վաճառք)";
    public const string ImportNewOrders = "Ներմուծել նոր պատվերները";
    public const string ImportOrders = "Ներմուծել պատվերները";
    public const string ImportOrdersErrors = "Պատվերնեի ներմուծման սխալներ";
    public const string OnlineStoreOrderID = "ՕԽ պատվերի նույնացուցիչ";
    public const string UpdateStatus = "Թարմացնել վիճակը";
    public const string MatchingIsCompleted = "Համապատասխանեցումն ավարտված է";
    public const string DefaultCashIsEmpty = "Օգտագործողի լռությամբ դրամարկղը նշված չէ";
    public const string OnlineStoreStorageIsMissing = "Օնլայն խանութի կարգավորումներում պահեստ դաշտը նշված չէ";
    public const string UpdateOrdersStatusesQuestion = "Թարմացնե՞լ պատվերների կարգավիճակները";
    /// <summary>
    /// {0} is the online order number that already exists.
    /// </summary>
    public const string OnlineOrderExistsWithID = "{0} համարով Օնյալն խանութի պատվեր գոյություն ունի";
    public const string UpdateCompletedSuccessfully = "Թարմացումը բարեհաջող կատարվեց";
    public const string OnlineStoresIntegration = "Օնլայն խանութների համակցում";
    public const string OnlineStoresSettings = "Օնլայն խանութների կարգավորումներ";
    public const string UserCanNotSellWith100PercentDiscount = "Օգտագործողը իրավասու չէ բոլոր տողերը վաճառել 100% զեղչով";
    public const string SameAccounts = "Մուտքի և ելքի հաշիվները պետք է լինեն տարբեր";
    public const string OutputAccount = "Ելքի հաշիվ";
    public const string POSGoodRowDetail_NullText = "Ավելացրեք ապրանքը սկաներով կամ տեղեկատուից";
    /// <summary>
    /// {0} date, {1} sale, {2} goods code not imported or matched.
    /// </summary>
    public const string TheItemIsNotImportedOrMatched = "{0} ամսաթվով {1} վաճառքի {2} կոդով ապրանքը ներմուծված կամ համապատասխանեցված չէ";
    public const string NotInSegment = "\"{0}\" սեգմենտը բացակայում է \"Սեգմենտներ\" տեղեկատուից";
    public const string ChangeUnit = "Հիմնական և լրացուցիչ չ/մ փոփոխություն";
    public const string DifferentCurrAccounts = "Մուտքի և ելքի հաշիվները չեն կարող ունենալ տարբեր արժույթներ";
    public const string NotInDiscountGroups = "\"{0}\" զեղչի խումբը բացակայում է \"Զեղչերի խմբեր\" տեղեկատուից";
    public const string DistributedCurrSumma = "Բաշխված գումար ԱԱՀ-ով արժույթով";
    public const string DistributedSumma = "Բաշխված գումար առանց ԱԱՀ դրամով";
    public const string DistributedVATSumma = "Բաշխված գումար ԱԱՀ-ով դրամով";
    public const string ImportDataFromASAccountant = "Ներմուծել տվյալներ ՀԾ-Հաշվապահից";
    public const string DataImportFromASAccountant = "Տվյալների ներմուծում ՀԾ-Հաշվապահ համակարգից";
    public const string CodeOrBarCodeMustBeFIlled = "Ապրանքը կամ գծիկավոր կոդը պետք է լրացված լինի";
    /// <summary>
    /// Requiredx32ClientForArcus2 and Requiredx64ClientForArcus2 differ only in bitness: the first
    /// asks for the 64-bit driver or a 32-bit application, the second for the 32-bit driver or a
    /// 64-bit application.
    /// </summary>
    public const string Requiredx32ClientForArcus2 = "Անկանխիկ մարումը ARCUS 2 POS-ի միջոցով հնարավոր չէ կատարել: Անհրաժեշտ է տեղադրել ARCUS 2-ի 64-բիթ տարբերակը կամ օգտագործել համակարգի 32-բիթ տարբերակը:";
    public const string Requiredx64ClientForArcus2 = "Անկանխիկ մարումը ARCUS 2 POS-ի միջոցով հնարավոր չէ կատարել: Անհրաժեշտ է տեղադրել ARCUS 2-ի 32-բիթ տարբերակը կամ օգտագործել համակարգի 64-բիթ տարբերակը:";
    public const string ContractCurrencyMismatch = "Պայմանագրի արժույթի անհամապատասխանություն";
    public const string DeviceType = "Սարքի տեսակ";
    public const string ElScale = "Էլ. կշեռք (Off-line)";
    public const string Terminal = "Տերմինալ (Off-line)";
    public const string DeviceModel = "Սարքի մակնիշ";
    public const string FileToExport = "Արտահանման ֆայլ";
    public const string Device = "Սարքավորում";
    public const string ElScalesAndTerminals = "Էլ․ կշեռքներ, տերմինալներ (Off-line)";
    public const string ExportDate = "Արտահ․ ա/թ";
    public const string ExportForElScaleAndTerminal = "Արտահանել (էլ․ կշեռք, տերմինալ)";
    public const string ExportProducts = "Արտահանել ապրանքները";
    public const string GroupElScalesAndTerminals = "Խմբային (էլ․ կշեռքներ, տերմինալներ)";
    public const string AdditionalCaption = "Լրացուցիչ անվանում";
    /// <summary>
    /// Both texts limit a screen mode or the POS window to screens of at least 1024.
    /// </summary>
    public const string TouchScreenWithFavoritesMinSizeMustBe1024 = "Սենսորային Էկրան (Ընրյալներ) ռեժիմը չի գործում 1024 չափից փոքր էկրանների համար";
    public const string InputAccount = "Մուտքի հաշիվ";
    public const string DiscountAndPrePayment = "Զեղչ և կանխավճար";
    public const string PrePaymentECRCheckNum = "Կանխավճարի ՀԴՄԿ N";
    public const string PrintBonusAs = "Բոնուսը տպել որպես";
    public const string AttributeWithCodeAlreadyExists = "\"{0}\" Հատկության տեսակի \"{1}\" կոդով \"{2}\" արդեն գոյություն ունի";
    public const string AdditionalDescription1 = "Լրացուցիչ բնութագիր 1";
    public const string AdditionalDescription2 = "Լրացուցիչ բնութագիր 2";
    public const string AttributeValue1 = "Հատկության արժեք 1";
    public const string AttributeValue2 = "Հատկության արժեք 2";
    public const string BonusPercent = "Բոնուս (%)";
    public const string BonusPoint = "Բոնուս (Միավոր)";
    public const string MTListWithoutParties = "Ապրանքների ցուցակ (Առանց խմբաքանակների)";
    public const string MTListWithAll = "Ապրանքների ցուցակ (Բոլորը)";
    public const string MTPartyList = "Ապրանքների ցուցակ (Խմբաքանակ)";
    public const string GenderName = "Սեռ - անվանում";
    /// <summary>
    /// TaxCode1 to TaxCode8 are declared out of numeric order; const fields are looked up by name,
    /// so their order has no effect.
    /// </summary>
    public const string TaxCode1 = "ՀՎՀՀ 1";
    public const string TaxCode2 = "ՀՎՀՀ 2";
    public const string TaxCode3 = "ՀՎՀՀ 3";
    public const string TaxCode5 = "ՀՎՀՀ 5";
    public const string TaxCode4 = "ՀՎՀՀ 4";
    public const string TaxCode8 = "ՀՎՀՀ 8";
    public const string TaxCode6 = "ՀՎՀՀ 6";
    public const string TaxCode7 = "ՀՎՀՀ 7";
    public const string UnitCode = "Միավոր (կոդ)";
    public const string Summa1 = "Գումար 1";
    public const string PriceWithoutVAT = "Գին (Առանց ԱԱՀ)";
    public const string PriceWithVAT = "Գին (Ներառյալ ԱԱՀ)";
    public const string SumWithoutVAT = "Գումար (Առանց ԱԱՀ)";
    public const string PriceWithCurrency = "Գին (արժույթով)";
    public const string SumWithCurrency = "Գումար (արժույթով)";
    public const string DocNumWithBarCode = "Փաստաթղթի N (Գծիկավոր կոդ)";
    public const string ItemListWithDeletedRows = "Անվանացուցակ (Հեռացված տողերով)";
    public const string ItemListWithParty = "Անվանացուցակ (Խմբաքանակ)";
    public const string ContractReceiver = "Պայմանագիր (Ընդունող)";
    public const string ComplectWithParty = "Կոմպլեկտ (Խմբաքանակ)";
    public const string DocOnlyForWholesaleStoreAndNegativeQty = "\"{0}\" փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի և բացասական մնացորդների համար";
    public const string ContractCurrMustBeNCC = "POS տերմինալի տրամադրման պայմանագրի արժույթը պետք է լինի ազգային արժույթով";
    public const string CreateDocOnlyForRetailStorage = "Փաստաթուղթը կարելի է ստեղծել միայն մանրածախ պահեստի համար";
    public const string CreateDocOnlyForWholesaleStore = "Փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի համար";
    public const string AllowDeleteFullRow = "Թույլ տալ տողը հեռացնել ամբողջությամբ";
    public const string MainSupplier = "Հիմնական մատակարար";
    public const string CanNotPrintBonusAsPerPaymentWithECRPOS = "ՀԴՄ(ՊՈՍ) տերմինալի դեպքում հնարավոր չէ տպել բոնուսը որպես կանխավճար";
    public const string ReturnToSupplierNotAllowedWithBonusAccumulation = "Վերադարձ գնորդից հնարավոր չէ ստեղծել բոնուսի կուտակում ունեցող վաճառքի հիման վրա։ Վերադարձ հնարավոր է կատարել միայն Վերադարձ (կտրոն) փաստաթղթի միջոցով";
    public const string GoodsReports = "Ապրանքների հաշվետվություններ";
    public const string SalesReports = "Վաճառքների հաշվետվություններ";
    /// <summary>
    /// Scale exchange choices; the parenthesised suffix gives the exchange form, a file format or a
    /// direct connection.
    /// </summary>
    public const string CasNew = "CAS CL ֆայլային փոխանակում (xml)";
    public const string Cas = "CAS CL ֆայլային փոխանակում (xls)";
    public const string ConnectingToElScaleError = "Կշեռքի հետ կապի հաստատման սխալ:";
    public const string Digi = "DIGI SM ֆայլային փոխանակում (xml)";
    public const string EraseBeforeExporting = "Մաքրել ցանկը արտահանումից առաջ";
    public const string ImportFromElScale = "Ներմուծել (էլ․ կշեռքից)";
    public const string MassaK = "Massa-K RL (ուղիղ կապ)";
    public const string ShtrihPrint = "Shtrih-Print ֆայլային փոխանակում (txt)";
    public const string TMA = "TM-A ֆայլային փոխանակում (txt)";
    public const string MassakDeviceSettingsAreMissing = "Սարքավորման դրայվերը տեղադրված չէ: Միանալու համար անհրաժեշտ է տեղադրել դրայվերը (MASSA-K: Driver R v. 3.3.0), որը կարելի է ներբեռնել massa.ru կայքից կամ download.quatavik.am հարթակից:";
    public const string ScaleExportedGoods = "Կշեռք արտահանված ապրանքներ";
    public const string ItemsInElScale = "Կշեռքի ապրանքներ";
    public const string ViewScaleItemList = "Դիտել կշեռքի ապրանքները";
    /// <summary>
    /// {0} is the field value that cannot be turned into a number.
    /// </summary>
    public const string BarCodeCanNotBeConvertedToString = "{0} գծիկավոր կոդ դաշտի ֆորմատը հնարավոր չէ դարձնել թվային";
    public const string CodeCanNotBeConvertedToString = "{0} կոդ դաշտի ֆորմատը հնարավոր չէ դարձնել թվային";
    public const string PLUCanNotBeConvertedToString = "{0} PLU դաշտի ֆորմատը հնարավոր չէ դարձնել թվային";
    public const string AlreadyDocBased = "Նշված փաստաթղթի հիման վրա կա ստեղծված փաստաթուղթ, շարունակե՞լ";
    public const string AddNewMT = "Ավելացնել նոր ապրանք";
    public const string Calcelled = " ";
    public const string ECRMessageForXXXXXXXX = " ";
    public const string WasNotExportedNotification = " ";
    public const string ExportNotification = " ";
    /// <summary>
    /// {0} follows the Armenian mark ՝ and two spaces.
    /// </summary>
    public const string Removed = "Հեռացված՝  {0}";
    public const string GoodAddMethod = "Ապրանքի ավելացման եղանակ";
    public const string MustStoreGoodDocForAddUnits = "Չափման միավորները փոփոխելու համար անհրաժեշտ է գրանցել այս տեղեկատուն";
    public const string GoodAddSimpleMode = "Ապրանքի ավելացման պարզ եղանակ";
    public const string AltUnitCoeff = "Վերահաշվարկի գործակից";
    public const string SendingItemsToElScale = "Տվյալների ուղարկում կշեռքին";
    /// <summary>
    /// {0} goods and {1} unit that has no barcode.
    /// </summary>
    public const string BarCodeWithUnitDoesNotExist = "{0} ապրանքը {1} չափման միավորով գծիկավոր կոդ չունի";
    public const string CasDirectConnection = "CAS CL (ուղիղ կապ)";
    /// <summary>
    /// {0} is what cannot be added in offline mode.
    /// </summary>
    public const string CurrentOperationIsNotAvailableInOfflineMode = "Հնարավոր չէ ավելացնել {0} օֆլայն ռեժիմում";
    public const string CodeInScale = "Կոդը կշեռքում";
    /// <summary>
    /// Scale driver error texts, each covering one failure: connection, data analysis, receiving,
    /// transmitting, busy driver, missing file or terminal, memory and buffer limits, and mode
    /// setting.
    /// </summary>
    public const string ConnectionError = "Կշեռքին միանալու սխալ";
    public const string DataAnalyzingError = "Գրանցման տվյալների մշակման սխալ";
    public const string DataCompressionHasBeenCompleted = "Տվյալների սեղմումն ավարտված է";
    public const string DataCompressionIsInProgress = "Կատարվում է տվյալների սեղմում, խնդրում ենք սպասել";
    public const string DataReceivingError = "Կշեռքից տվյալների ստացման սխալ";
    public const string DataTransmittingError = "Տվյալները կշեռքին փոխանցման սխալ";
    public const string DriverIsBusy = "Կշեռքի դրայվերը զբաղված է";
    public const string FileNotFound = "Ֆայլը չի \u200B\u200Bգտնվել";
    public const string NoMoreItemsInList = "Կշեռքի տեղեկատուում գրառումներ այլևս չկան";
    public const string NoMoreMemoryInTheTerminalForLoadingThisAmountOfData = "Կշեռքի հիշողությունը բավարար չէ նման ծավալի տվյալներ ներմուծելու համար";
    public const string NoMoreRegistrationsOnUSBFlash = "USB ֆլեշ կրիչում աշգրանցման ֆայլեր չկան";
    public const string NoMoreSpaceInDriversBuffer = "Դրայվերի բուֆերում տվյալների գրանցման տարածք չկա";
    public const string SettingModeError = "Դրայվերի աշխատանքային ռեժիմի սահմանման սխալ";
    public const string TerminalNotFound = "Կշեռքը չի \u200B\u200Bգտնվել";
    public const string ThisErrorCodeIsNotSupportedByThisDriverVersion = "Տվյալ սխալի կոդը չի օգտագործվում դրայվերի ընթացիկ տարբերակում";
    public const string WrongPropertysValue = "Հատկության սխալ արժեք";
    public const string EraseItemsFromScale = "Հեռացնել ապրանքները կշեռքից";
    public const string ErasingItemsFromScale = "Ապրանքների հեռացում կշեռքից";
    public const string ConfirmErasingItemsFromScale = "Հաստատեք կշեռքից ապրանքների հեռացումը";
    public const string DigiDirectConnection = "DIGI SM (ուղիղ կապ)";
    public const string TMADirectConnection = "TM-A (ուղիղ կապ)";
    public const string IDDocTypes = "Անձը հաստատող փաստաթղթի տեսակներ";
    public const string StorageMustBeWholesale = "Փաստաթուղթը հնարավոր չէ ստեղծել Մանրածախ (հաշվառում վաճառքի գներով) հայտանիշով պահեստի դեպքում";
    /// <summary>
    /// Multi-line text: the option auto-saves data entered in the POS sale window to a temporary
    /// file, and the saved data is restored the first time the sale window opens after a failure.
    /// </summary>
    public const string AutoSaveInfoMessage = "Դրույթի նշումը թույլ է տալիս ավտոմատ կերպով պահպանել Վաճառակետ (POS) ենթահամակարգի Վաճառք պատուհանում մուտքագրված տեղեկատվությունը համակարգչի ժամանակավոր ֆայլում:\r\nԵթե ծրագրի աշխատանքը խափանվել է, ապա պահպանված տեղեկատվությունը կվերականգնվի Վաճառքի պատուհանը առաջին անգամ բացելիս:";
    public const string FoundAutoSavedSale = "Հայտնաբերվել է ավտոմատ պահպանված վաճառք:";
    public const string HappendEmergencyStopOfApplication = "Վերջին գործողության ընթացքում տեղի է ունեցել ծրագրի աշխատանքի խափանում:";
    public const string OptionAutoSave = "Ավտոմատ պահպանել փաստաթուղթը (վաճառք, վերադարձ) յուր.";
    public const string PrintBarCodeN = "Պիտակի գծ․ կոդի ֆորմատի N";
    public const string PrintLabelN = "Պիտակի ձևանմուշի N";
    public const string PieceItem = "Հատով հաշվառվող ապրանք";
    public const string WeighedItem = "Քաշային ապրանք";
    public const string ShowOnlyUserAWP = "Ցույց տալ միայն օգտագործողի ուղղորդիչը \r\nև Վաճառակետ (POS) ենթահամակարգը";
    public const string ExistDiscountWithPriceType = "\"{0}\" գնի տեսակով սահմանված է զեղչ";
    public const string MertechDirectConnection = "Mertech M-ER 727 (ուղիղ կապ)";
    public const string ElScalePasswordIsIncorrect = "Էլ. կշեռքի գաղտնաբառը սխալ է";
    public const string MerchantStatements = "Սպասարկման կետերի քաղվածք";
    public const string PostingDate = "Հաշվանցման ամսաթիվ";
    public const string IBTransactionDate = "Գործառնության ամսաթիվ";
    public const string TransactionType = "Գործարքի տիպ";
    public const string TransactionCurrency = "Գործարքի արժույթ";
    public const string TransactionAmount = "Գործարքի գումար";
    public const string Commission = "Միջնորդավճար";
    public const string AmountWithoutCommision = "Գումարն առանց միջնորդավճարի";
    public const string MerchantName = "Սպասարկման կետի անվանում";
    public const string CardType = "Քարտի տիպ";
    public const string CardBelongingType = "Քարտի թողարկող";
    public const string RRN = "RRN";
    public const string TerminalNumber = "Տերմինալի N";
    public const string AuthorizationCode = "Ավտորիզացիոն կոդ";
    public const string DetectedVariations = "Հայտնաբերված շեղումներ";
    public const string ProductDataFromB2B = "Ապրանքի տվյալները b2b.quatavik հարթակում";
    public const string ProductVarianceCheckB2B = "Ապրանքների շեղման ստուգում (b2b.quatavik)";
    public const string VarianceFieldsSelection = "Ընտրել շեղման ստուգման ենթակա դաշտերը";
    public const string IdnetifyProductsByEAN = "Ապրանքները նույնականացվում են EAN գծ. կոդով:";
    public const string VarianceNotExist = "Շեղումներ չեն հայտնաբերվել";
    public const string TokenPan = "Apple Pay/Google Pay համար";
    public const string SyncInterval = "Համաժամանակեցնել յուր.(րոպե)";
    public const string Brand = "Մակնիշ";
    public const string IncludeVATInCost = "Ներառել ԱԱՀ-ն ինքնարժեքի մեջ";
    /// <summary>
    /// {0} is the option that, when set, requires the document to carry VAT.
    /// </summary>
    public const string IncludeVATInCostMustBeVAT = "\"{0}\" նշված լինելու դեպքում փաստաթուղթը պետք է լինի ԱԱՀ-ով";
    public const string CheckMarking = "Ստուգել դրոշմանիշերի լրացումը";
    public const string IgnoreBonus = "Բոնուս չհաշվարկել";
    /// <summary>
    /// {0} is the goods code whose count of marking codes does not match the quantity sold.
    /// </summary>
    public const string MarkingHasMismatch = "\"{0}\" կոդով ապրանքի դրոշմավորման կոդերի քանակը չի համապատասխանում վաճառվող ապրանքի քանակին։";
    public const string ScanDataMatrix = "Ապրանքը ենթակա է պարտադիր դրոշմավորման։ Սկանավորեք ապրանքի DataMatrix ծածկագիրը։";
    public const string SaveAndAutoPrintECR = "Փաստաթուղթը գրանցելիս ավտոմատ տպել ՀԴՄ կտրոնը";
    public const string SaveAndPrintECR = "Գրանցել և\r\nտպել ՀԴՄԿ";
    public const string ClassifierCheck = "Առկա են դատարկ ԱՏԳԱԱ դասակարգչով ապրանք(ներ)-ի տողեր";
    public const string LabelUnit = "Գնապիտակի չափման միավոր";
    public const string LabelPriceSettings = "Գնապիտակում ցուցադրվող միավոր գնի կարգավորում (01․08․25-ից գործող օրենսդրական փոփոխություն)";
    public const string UnitPriceCalcExample = "Միավոր գնի հաշվարկի օրինակ";
    public const string UnitPrice = "Միավոր գին";
    public const string UnitPriceWithBrief = "Միավորի գին/1 Չ/մ";
    public const string UnitPriceWithBriefWithoutRounding = "Միավորի գին/1 Չ/մ (առանց կլորացման)";
    public const string ViewExaple = "Դիտել օրինակը";
    /// <summary>
    /// Two slots, each placed directly after 1մ in the list of units the text names.
    /// </summary>
    public const string LabelPriceLawText = "\"Առևտրի և ծառայությունների մասին\" ՀՀ օրենքի 9․7 հոդվածի համաձայն գնապիտակում վաճառքի գնի հետ մեկտեղ պետք է ներկայացվի ապրանքի միավոր գինը (գինը սահմանվում է 1կգ, 1լ, 1մ, 1մ{0}, 1մ{1}, 1հատ միավորների համար)";
    public const string LabelPriceCalcText = "Նշեք գնի տեսակը և ստուգեք գնապիտակում միավոր գնի\r\nհաշվարկի ճշտությունը:";
    public const string LabelPricePreview = "Գնապիտակում ցուցադրվող գների նախնական դիտում";
    public const string FieldEditedFromInvoicing = "Խմբագրվել է \"{0}\" դաշտը Հաշվարկային փաստաթղթերի ներմուծմամբ";
    public const string ConfirmDeleteDataMatrix = "Սկանավորված DataMatrix-ի արժեքն առկա է ցուցակում։ Հեռացնե՞լ։";
    public const string ECRConfiguration = "ՀԴՄ-ի կարգավորում";
    public const string PosTerminalReceipt = "Պոս տերմինալի անդորրագիր";
    public const string Continue = "Շարունակել";
    public const string CheckStatus = "Ստուգել կարգավիճակը";
    public const string CRN = "Գրանցման համար";
    public const string EMarkReceipListJournal = "Շրջ․ դուրսգրված դրոշմանիշերի ապրանքացանկ";
    /// <summary>
    /// Three numbered steps separated by \r\n.
    /// </summary>
    public const string EMarkReceiptAddText = "1․ Մուտք գործեք e-Mark Receipt հավելվածի «Ավելացնել սարքեր» բաժին:\r\n2. «Ակտիվացնել սարք» հրամանով սկանավորեք պատկերված DataMatrix-ը:\r\n3․ Սեղմեք այս պատուհանի «Կատարել» հրամանը։ ";
    public const string EMarkReceiptApp = "e-Mark Receipt հավելված";
    public const string EMarkReceiptButton = "Դրոշմ․ դուրսգրում";
    public const string EMarkReceiptDevice = "e-Mark Receipt սարք";
    public const string EMarkReceiptDoc = "Դրոշմանիշերի շրջանառությունից դուրսգրում";
    public const string EMarkReceiptIntegration = "Համակցում e-Mark Receipt հավելվածի հետ";
    public const string EMarkReceiptNumber = "e-Mark Receipt ՏՀ N";
    public const string ErrorsInList = "Ցուցակում առկա են սխալներ";
    public const string UserFieldIsEmpty = "\"{0}\" օգտագործողի \"{1}\" դաշտի արժեքը դատարկ է";
    public const string EMarkReceiptText = "Այս գործողությամբ դրոշմանիշը ԴՈՒՐՍ Է ԳՐՎՈՒՄ ՇՐՋԱՆԱՌՈՒԹՅՈՒՆԻՑ մինչև մասնակի վաճառքների\r\nիրականացումը։\r\nԱյն ՆԱԽԱՏԵՍՎԱԾ ՉԷ դրոշմանիշային ապրանքի վաճառքը գրանցելու համար։";
    /// <summary>
    /// Group and Segment may not be filled at the same time.
    /// </summary>
    public const string ElScaleOrTerminalGroupAndSegmentExclusion = "Խումբ և Սեգմենտ դաշտերը չեն կարող միաժամանակ լրացված լինել։";
    public const string ChangePrePaymentECRCheckNum = "Խմբագրել կանխավճարի ՀԴՄ կտրոնի N-ը";
    public const string PLUCanNotBeZeroForCasCLScales = "CAS CL մոդելի կշեռքների դեպքում PLU կոդը չի կարող լինել 0";
    public const string AllowSaleWithQRCodes = "Թույլ տալ վաճառքի ժամանակ օգտագործել QR կոճակներ";
    public const string BonusCardIsNotAllowedInSamplePOS = "Պարզ ռեժիմում հնարավոր չէ ընտրել բոնուսային քարտ";
    public const string EMarkReceiptButtonPart1 = "Դրոշմ․";
    public const string EMarkReceiptButtonPart2 = "դուրսգրում";
    public const string ExportEMarkCodes = "Արտահանել դրոշմավորման ծածկագրերը";
    public const string EMarkCodesExported = "Դրոշմավորման ծածկագրերն արտահանված են";
    public const string SampleScreenMode = "Պարզ էկրան";
    public const string SampleScreenWithFavoritesMode = "Պարզ էկրան (Ընտրյալներ)";
    public const string MTListWithSalePrice = "Ապրանքների ցուցակ (Վաճառքի գին/գումար)";
    public const string POSWindowMinimumSizeMustBe1024 = "ՊՈՍ պատուհանը հասանելի չէ 1024 չափից փոքր էկրանների համար";
    public const string EMarkExportIsNotAvailableForThisTypeOfDoc = "\"{0}\" տեսակի փաստաթղթի դրոշմավորման ծածկագրերը հնարավոր չէ արտահանել:";
    public const string Ungrouped = "Չխմբավորված";
    /// <summary>
    /// {0} is the barcode missing from the sales analysis report.
    /// </summary>
    public const string BarCodeInSaleAnalysisNotExist = "{0} գծ. կոդով ապրանքը բացակայում է \"Վաճառքների վերլուծություն\" հաշվետվությունից";
    public const string PlaceProductOnScale = "Տեղադրեք ապրանքը կշեռքի վրա";
    public const string WeightReading = "Կատարվում է քաշի ընթերցում";
    public const string WeightAssigned = "Քաշը վերագրված է";
    public const string CheckScaleConnection = "Ստուգեք կշեռքի կարգավորումները";
    public const string SearchViaBarcode = "Փնտրել գծիկավոր կոդով";
    public const string SearchViaProductCode = "Փնտրել ապրանքի կոդով";
    public const string SearchViaBarcodeAndProductCode = "Փնտրել գծիկավոր կոդով և ապրանքի կոդով";
    public const string ProductSearchMode = "Ապրանքի կամ ծառայության փնտրման ռեժիմ";
    public const string SalesDocsWithoutDocsCaption = "Վաճառքի";
    public const string TradeStorageAndOtherAccounting = "Առևտուր, պահեստ և այլ հաշվառումներ";
    /// <summary>
    /// Goods move with entry confirmation: statuses InTransit and Completed, and
    /// UserCannotConfirmMTMove with the user in {0}.
    /// </summary>
    public const string MTMoveWithConfirmation = "Ապրանքների տեղաշարժ հաստատումով";
    public const string MTMoveWithEntryConfirmation = "Ապրանքների տեղաշարժ մուտքի հաստատումով";
    public const string EntryConfirmation = "Մուտքագրման հաստատում";
    public const string Status = "Կարգավիճակ";
    public const string ShowStocktakingColumns = "Ցույց տալ գույքագրման սյուները";
    /// <summary>
    /// {0} is the flag that cannot be switched off while documents of that type exist.
    /// </summary>
    public const string OptionCannotBeDeactivatedError = "\"{0}\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում առկա են այդ տիպի փաստաթղթեր:";
    public const string GoodsOnTheWay = "Ապրանքներ ճանապարհին";
    public const string InTransit = "Փոխադրման մեջ";
    public const string Completed = "Ավարտված";
    public const string MTMoveStatusOnWay = "Ապրանքները գտնվում են ճանապարհին";
    public const string MTMoveStatusCompleted = "Տեղաշարժը կատարված է";
    public const string UserCannotConfirmMTMove = "{0} օգտագործողը իրավասու չէ փոխել մուտքի հաստատման կարգավիճակը";
    public const string LegalStatus = "Իրավ. կարգավիճակ";
    public const string ECRBasePrePaymentCheckNum = "Հիմք կանխավճարի ՀԴՄ կտրոնի N";
    public const string PrePaymentECRCheck = "Կանխավճարի ՀԴՄ կտրոն";
    public const string PrepaymentOutByCard = "Կանխավճարի ելք (անկանխիկ)";
    public const string PrepaymentOutCash = "Կանխավճարի ելք (կանխիկ)";
    public const string PrepaymentTotalIn = "Կանխավճարի մուտք (ընդհանուր)";
    public const string PrepaymentTotalOut = "Կանխավճարի ելք (ընդհանուր)";
    /// <summary>
    /// Question after the ECR check failed to print: cancel the card payment made on the POS
    /// terminal?
    /// </summary>
    public const string CancelPaymentQuestion = "Ուշադրություն։ ՀԴՄ կտրոնը չի տպվել, ցանկանու՞մ եք չեղարկել POS տերմինալով կատարված անկանխիկ վճարումը։";
    public const string PrintPrepaymentCheckSeparately = "Կտրոնի տպիչով կանխավճարի\r\nՀԴՄ կտրոնը տպել առանձին";
    public const string FillByStockTakingResults = "Լրացնել քանակները՝ հաշվի առնելով գույքագրման տարբերությունը.";
    /// <summary>
    /// Adds the credit amount to the set of return checks against the base document.
    /// </summary>
    public const string ReturnByCreditSumGreaterThanBaseDocByCreditSum = "Վերադարձվող ապառիկ գումարը մեծ է հիմք փաստաթղթի ապառիկ գումարից";
}
#pragma warning restore CA1707
