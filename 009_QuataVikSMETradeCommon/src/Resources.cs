/*
 * Supplies the trade module's interface captions, option labels and status or error messages in
 * three languages, choosing Armenian, Russian or English each time a property is read. Each entry
 * is an expression-bodied getter that checks LanguageService.IsArmenian first, then
 * LanguageService.IsRussian, and returns English when neither is set. Nothing is cached, so a
 * change of language shows up on the next read. Entries that contain {0} or {1} are
 * composite-format templates for string.Format-style calls, where the slot number, not its place
 * in the sentence, decides which argument lands where.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common;

public static partial class Resources
{
    /// <summary>
    /// The Armenian test comes first in the ternary chain, so if both language flags were true the
    /// Armenian text would be returned. English is returned only when both flags are false. Every
    /// entry below follows this same order.
    /// </summary>
    public static string ABCAnalysisByGoods => LanguageService.IsArmenian ? "Վաճառքների ABC վերլուծություն ըստ ապրանքների" : LanguageService.IsRussian ? "ABC анализ продаж по товарам" : "ABC analysis of sales by products";
    public static string ABCAnalysisByPartners => LanguageService.IsArmenian ? "Վաճառքների ABC վերլուծություն ըստ գործընկերների" : LanguageService.IsRussian ? "ABC анализ продаж по партнерам" : "ABC analysis of sales by partners";
    /// <summary>
    /// Single-slot template for a category label. Formatting it with "A" gives "A Category" in
    /// English, and in all three languages the value comes before the word.
    /// </summary>
    public static string ABCCategory => LanguageService.IsArmenian ? "{0} դաս" : LanguageService.IsRussian ? "{0} классификация" : "{0} Category";
    /// <summary>
    /// Uses the same {0} slot as ABCCategory, so formatting it with "B" gives "B Category range
    /// (%)". The "(%)" is literal text, because only braces have special meaning in a format
    /// string.
    /// </summary>
    public static string ABCCategoryPercent => LanguageService.IsArmenian ? "{0} դասի շեմ (%)" : LanguageService.IsRussian ? "Лимит классификации {0} (%)" : "{0} Category range (%)";
    /// <summary>
    /// {0} takes the number of exported documents, so 5 gives "5 accounting documents were
    /// exported" in English. The count is the only variable part in every language.
    /// </summary>
    public static string AccDocExportedCount => LanguageService.IsArmenian ? "Արտահանվել է {0} հաշիվ վավերագիր" : LanguageService.IsRussian ? "Экспортировано {0} учетных документов" : "{0} accounting documents were exported";
    /// <summary>
    /// Has no slots, so it can be shown directly without a formatting call.
    /// </summary>
    public static string AccDocNotForExport => LanguageService.IsArmenian ? "Նշված հաշիվ վավերագիրը արտահանման ենթակա չէ" : LanguageService.IsRussian ? "Отмеченный расчетный документ не подлежит экспорту." : "This accounting document cannot be exported";
    public static string AccDocType => LanguageService.IsArmenian ? "Հաշիվ վավերագրի տեսակ" : LanguageService.IsRussian ? "Тип расчетного документа" : "Accounting document type";
    /// <summary>
    /// Two slots: {0} is the contract and {1} is the partner's inner system number. Each is wrapped
    /// in escaped quotes (\"), so the values appear in quotation marks in all three languages.
    /// </summary>
    public static string AccEntryPartNotExist => LanguageService.IsArmenian ? "\"{0}\" պայմանագրով և \"{1}\" գործընկերի ներքին սիստեմային բնութագրիչով կա գործառնություն,բայց գործընկերը բացակայում է \"Գործընկերներ\" տեղեկատուից" : LanguageService.IsRussian ? "Найдена операция по договору \"{0}\" партнера с внутренним идентификатором \"{1}\", но партнер отсутствует в справочнике Партнеры" : "Transaction exists by \"{0}\" contract and \"{1}\" Inner system number (ISN) of partner, but partner misses from \"Partners\" directory";
    /// <summary>
    /// {0} is the user name and {1} is the database name. The argument order stays the same
    /// whichever language text is chosen.
    /// </summary>
    public static string AccessForUserToAllSubsystemsDenied => LanguageService.IsArmenian ? "\"{0}\" օգտագործողի մուտքը \"{1}\" տվյալների պահոցի բոլոր ենթահամակարգեր արգելված է:" : LanguageService.IsRussian ? "Вход пользователя \"{0}\" в подсистемы базы данных \"{1}\" запрещен." : "\"{0}\" user's access to all subsystems of \"{1}\" database is denied.";
    /// <summary>
    /// Plain message with no placeholders. The same wording serves whether or not it is passed
    /// through a formatter, since it contains no braces.
    /// </summary>
    public static string AccessToCashesDenied => LanguageService.IsArmenian ? "Օգտագործողին ոչ մի դրամարկղ հասանելի չէ" : LanguageService.IsRussian ? "Пользователю не разрешен доступ ни к одной кассе" : "User does not have access to any cash desk";
    public static string AccHI => LanguageService.IsArmenian ? "Դրամարկղերի, հաշվարկային հաշիվների, գործընկերների շրջանառություն" : LanguageService.IsRussian ? "Оборот касс, банковских счетов и партнеров" : "Cash desks, Settlement accounts and partners turnover";
    /// <summary>
    /// The Russian sentence names {1} before {0}. Because composite formatting binds arguments by
    /// index, callers pass the account as the first argument and the bank as the second, whichever
    /// language is active.
    /// </summary>
    public static string AccInBankBankNotExist => LanguageService.IsArmenian ? "\"{0}\" հաշվարկային հաշվի \"{1}\" բանկը բացակայում է \"Բանկեր\" տեղեկատուից" : LanguageService.IsRussian ? "Банк \"{1}\" банковского счета \"{0}\" отсутствует в справочнике \"Банки\"" : "\"{1}\" bank code of \"{0}\" account \"{1}\" is missing from directory \"Banks\"";
    /// <summary>
    /// Column-style caption in which the dot in the Armenian and Russian texts is literal text, not
    /// a format specifier.
    /// </summary>
    public static string AccountN => LanguageService.IsArmenian ? "Հաշիվ.N" : LanguageService.IsRussian ? "Счет.N" : "Account N";
    /// <summary>
    /// Has the same two slots as AccEntryPartNotExist ({0} the contract, {1} the partner's inner
    /// system number), so callers can format both messages with identical arguments.
    /// </summary>
    public static string AccRemPartNotExist => LanguageService.IsArmenian ? "\"{0}\" պայմանագրով և \"{1}\" գործընկերի ներքին սիստեմային բնութագրիչով կա մնացորդ,բայց գործընկերը բացակայում է \"Գործընկերներ\" տեղեկատուից" : LanguageService.IsRussian ? "Найден остаток по договору \"{0}\" партнера с внутренним идентификатором \"{1}\", но партнер отсутствует в справочнике Партнеры" : "Balance exists for \"{0}\" contract and \"{1}\" Inner system number (ISN) of partner, but partner misses from \"Partners\" directory";
    public static string AccRest => LanguageService.IsArmenian ? "Դրամարկղերի, հաշվարկային հաշիվների, գործընկերների մնացորդներ" : LanguageService.IsRussian ? "Остатки по кассам, банковским счетам и партнерам" : "Cash desks, Settlement accounts and partners balances";
    public static string AccumulateBonus => LanguageService.IsArmenian ? "Հաշվարկված բոնուսներ" : LanguageService.IsRussian ? "Начисления бонуса" : "Accumulated bonus";
    public static string AccumulateBonusForDiscountedGoods => LanguageService.IsArmenian ? "Զեղչված ապրանքների համար կուտակել" : LanguageService.IsRussian ? "Начислять для товаров со скидкой" : "Earn bonus for discounted products";
    public static string AccumulatedBonus => LanguageService.IsArmenian ? "Կուտակված բոնուս" : LanguageService.IsRussian ? "Начисленный бонус" : "Earned bonus";
    /// <summary>
    /// Abbreviated form of AccumulatedBonus. In all three languages the period-separated
    /// abbreviations keep the label short.
    /// </summary>
    public static string AccumulatedBonusShort => LanguageService.IsArmenian ? "Կուտ. բոն." : LanguageService.IsRussian ? "Накоп. бон." : "Acc. bon.";
    /// <summary>
    /// The Russian value ends with a trailing space, so concatenating a value directly after it
    /// adds a separating space only in Russian.
    /// </summary>
    public static string ActualnessDate => LanguageService.IsArmenian ? "Հավաստիության ամսաթիվ" : LanguageService.IsRussian ? "Дата актуальности " : "Reliability date";
    /// <summary>
    /// Ends with " - " in every language. Appending a date string directly gives "Reliability date
    /// - " followed by the date in English.
    /// </summary>
    public static string ActualnessDateShort => LanguageService.IsArmenian ? "Հավաստիության ա/թ - " : LanguageService.IsRussian ? "Дата актуальности - " : "Reliability date - ";
    /// <summary>
    /// {0} is the cash desk and {1} the shift number. The English text places {1} first and the
    /// Armenian text {0} first, which works only because arguments are matched by index.
    /// </summary>
    public static string AddCashierShift => LanguageService.IsArmenian ? "Հերթափոխերի տեղեկատուում \"{0}\" դրամարկղով \"{1}\" համարի հերթափոխի ավելացում" : LanguageService.IsRussian ? "Добавление в справочнике Смены строки для кассы \"{0}\"  с номером смены \"{1}\"" : "Add number \"{1}\" shift of \"{0}\" cashdesk in Shifts directory";
    public static string AddedBonus => LanguageService.IsArmenian ? "Ավելացված բոնուսին" : LanguageService.IsRussian ? "Added to bonus" : "Added to bonus";
    /// <summary>
    /// Has no slots. Like most option and prompt texts here, it is returned verbatim.
    /// </summary>
    public static string AddGoodsAndServices => LanguageService.IsArmenian ? "Ավելացրեք Ձեր ապրանքները և ծառայությունները" : LanguageService.IsRussian ? "Добавьте Ваши товары и услуги" : "Add your products and services";
    public static string AddMaterialToPartnersMT => LanguageService.IsArmenian ? "Ձեռքբերում գրանցելուց ապրանքները ավելացնել Մատակարարի ապրանքացանկում" : LanguageService.IsRussian ? "При регистрации покупки товар добавлять в список Товары поставщиков" : "During purchase add the products in the supplier's products list";
    public static string AddNewMTOrService => LanguageService.IsArmenian ? "Ավելացնել նոր ապրանք կամ ծառայություն" : LanguageService.IsRussian ? "Добавить новый товар или услугу" : "Add new product or service";
    public static string AddNewRow => LanguageService.IsArmenian ? "ավելացնել նոր տող" : LanguageService.IsRussian ? "Добавить новую строку" : "Add new row";
    /// <summary>
    /// Abbreviated button-style label. The "(+)" is literal in all three languages.
    /// </summary>
    public static string AddShort => LanguageService.IsArmenian ? "Ավել.(+)" : LanguageService.IsRussian ? "Доб.(+)" : "Add(+)";
    public static string AddToBonus => LanguageService.IsArmenian ? "Ավելացնել բոնուսին" : LanguageService.IsRussian ? "Добавить к бонусам" : "Add to bonus";
    /// <summary>
    /// Abbreviated form of AddToBonus, built with the same period-separated shortening as
    /// AccumulatedBonusShort.
    /// </summary>
    public static string AddToBonusShort => LanguageService.IsArmenian ? "Ավ. բոն." : LanguageService.IsRussian ? "Доб. к бон." : "Add bon.";
    /// <summary>
    /// Has no slots. The message covers the case where every selected account fails the final-level
    /// check, not just some of them.
    /// </summary>
    public static string AllAccountIsAccumulate => LanguageService.IsArmenian ? "Նշված հաշիվներից ոչ մեկը վերջին մակարդակի չէ" : LanguageService.IsRussian ? "Ни один из выделенных счетов не является последнего уровня" : "None of the selected accounts is of final level";
    public static string AllDocuments => LanguageService.IsArmenian ? "Բոլոր փաստաթղթերը" : LanguageService.IsRussian ? "Все документы" : "All documents";
    public static string AllowChangeDiscountPrice => LanguageService.IsArmenian ? "Թույլ տալ խմբագրել զեղչված գինը" : LanguageService.IsRussian ? "Разрешить редактирование цены со скидкой" : "Allow discount price change";
    public static string AllowChangeDiscountPriceType => LanguageService.IsArmenian ? "Թույլ տալ խմբագրել զեղչի գնի տեսակը" : LanguageService.IsRussian ? "Разрешить редактирование типа цены со скидкой" : "Allow to change discount price type";
    public static string AllowChangeGoodRow => LanguageService.IsArmenian ? "Թույլ տալ խմբագրել (հեռացնել) ապրանքի տողը" : LanguageService.IsRussian ? "Разрешить редактирование(удаление) строку товара" : "Allow editing(deleting) product row";
    public static string AllowChangePriceType => LanguageService.IsArmenian ? "Թույլ տալ խմբագրել գնի տեսակը" : LanguageService.IsRussian ? "Разрешить редактирование типа цены" : "Allow editing of price type";
    /// <summary>
    /// Every language text states a prohibition: the shift cannot be closed while postponed or
    /// delayed sales documents exist. A true value for this option therefore reads as "forbid",
    /// whatever the property name suggests.
    /// </summary>
    public static string AllowCloseCashierShiftWhenNotHavePosponedSales => LanguageService.IsArmenian ? "Թույլ չտալ փակել հերթափոխը հետաձգված փաստաթղթերի առկայության դեպքում" : LanguageService.IsRussian ? "Запретить закрытие смены при наличии отложенных документов продаж" : "Don't allow to close cashier shift in case of having delayed sales documents";
    public static string AllowDecreaseQuantity => LanguageService.IsArmenian ? "Թույլ տալ քանակի նվազեցում" : LanguageService.IsRussian ? "Разрешить уменьшение количества" : "Allow to decrease quantity";
    public static string AllowDeleteRow => LanguageService.IsArmenian ? "Թույլ տալ տողի հեռացում" : LanguageService.IsRussian ? "Разрешить удаление строки " : "Allow to delete row";
    public static string AllowDiscountInPurchase => LanguageService.IsArmenian ? "Գնման ժամանակ թույլատրել օգտագործել զեղչ" : LanguageService.IsRussian ? "В документах закупки использовать скидки" : "Allow discount during purchase";
    public static string AllowEditGoodsPrice => LanguageService.IsArmenian ? "Թույլ տալ գնի խմբագրում" : LanguageService.IsRussian ? "Разрешить редактирование цены" : "Allow to edit the price";
    public static string AllowExceedDebtLimit => LanguageService.IsArmenian ? "Վաճառք գրանցելուց թույլ տալ գերազանցել պարտքի սահմանաչափը" : LanguageService.IsRussian ? "Разрешить превышение лимита дебиторской задолженности при продаже" : "Allow exceeding receivables limit during the sale";
    public static string AllowInputFromKeyboard => LanguageService.IsArmenian ? "Թույլ տալ ստեղնաշարից քարտի մուտքագրում" : LanguageService.IsRussian ? "Разрешить ввод карты покупателя" : "Allow to enter card number from keyboard";
    public static string AllowMakeReturnDocument => LanguageService.IsArmenian ? "Թույլ տալ վերադարձի գրանցում" : LanguageService.IsRussian ? "Разрешить оформление возврата" : "Allow to create Return document";
    /// <summary>
    /// The option text describes permitting write-offs that exceed the available quantity, which
    /// allows stock balances to go negative.
    /// </summary>
    public static string AllowNegativExp => LanguageService.IsArmenian ? "Թույլատրել առկայությունից ավելի ելքագրում" : LanguageService.IsRussian ? "Разрешить превышение остатков при списании" : "Allowing negative quantities";
    /// <summary>
    /// The digits "0" and "100%" are literal text. The percent sign needs no escaping, because
    /// composite formatting treats only braces specially.
    /// </summary>
    public static string AllowPurchaseWith0PriceOr100Percent => LanguageService.IsArmenian ? "Թույլ տալ ձեռք բերել 0 գնով կամ 100% զեղչով" : LanguageService.IsRussian ? "Разрешить приобретение по 0-ой цене или со 100% скидкой" : "Allow to puchase at 0 price or with 100% discount";
    public static string AllowRemoveCard => LanguageService.IsArmenian ? "Թույլ տալ մաքրել նշված քարտը" : LanguageService.IsRussian ? "Разрешить отмену введенной карты покупателя" : "Allow to remove the selected card";
    /// <summary>
    /// Has no slots. The option covers all rows of a document at once, not a single row.
    /// </summary>
    public static string AllowUse100PercentSale => LanguageService.IsArmenian ? "Թույլ տալ բոլոր տողերը վաճառել 100% զեղչով" : LanguageService.IsRussian ? "Разрешить реализацию всех строк со 100%-ой скидкой" : "Allow 100% discount on all rows";
    public static string AllStoragesAvailForAdmin => LanguageService.IsArmenian ? "Ադմինիստրատորին հասանելի են բոլոր պահեստները" : LanguageService.IsRussian ? "Администратору доступны все склады " : "All storages are available for Administrator";
    /// <summary>
    /// {0} takes the code of the product or service. The destination platform name is fixed text
    /// that is identical in all three languages.
    /// </summary>
    public static string AlreadyExportedB2B => LanguageService.IsArmenian ? "{0} կոդով ապրանքը կամ ծառայությունը արդեն արտահանված է b2b.tradehub.example հարթակ" : LanguageService.IsRussian ? "Товар или услуга с кодом {0}  уже был экспортирован на b2b.tradehub.example" : "Product or Service {0} has already exported to b2b.tradehub.example";
    public static string ALTQUNIT => LanguageService.IsArmenian ? "Լրացուցիչ չափման միավոր" : LanguageService.IsRussian ? "Дополнительная единица измерения" : "Alternative unit of measure";
    /// <summary>
    /// Abbreviated form of ALTQUNIT. The Russian text keeps the abbreviation "ед. изм." in place of
    /// the full words.
    /// </summary>
    public static string ALTQUNITShort => LanguageService.IsArmenian ? "Լրացուցիչ չ/մ" : LanguageService.IsRussian ? "Дополнительная ед. изм." : "Alternative U/M";
    public static string AlwaysRoundUp => LanguageService.IsArmenian ? "Կլորացնել միշտ դեպի վերև" : LanguageService.IsRussian ? "Всегда округлять в большую сторону" : "Always round up";
    public static string AmountDue => LanguageService.IsArmenian ? "Վճարման ենթակա" : LanguageService.IsRussian ? "К оплате" : "Amount due";
    /// <summary>
    /// {0} takes a currency name or code, so "USD" gives "In USD (including VAT)" in English. The
    /// two entries that follow have no slot, because their currency is fixed in the text.
    /// </summary>
    public static string AnalysSumTypeCur => LanguageService.IsArmenian ? "{0}-ով (ներառյալ ԱԱՀ)" : LanguageService.IsRussian ? "{0} (вкл. НДС)" : "In {0} (including VAT)";
    /// <summary>
    /// Pairs with AnalysSumTypeVat: the two differ only in whether VAT is included. Both name the
    /// national currency directly instead of taking it as an argument.
    /// </summary>
    public static string AnalysSumTypeNcc => LanguageService.IsArmenian ? "Դրամով (Առանց ԱԱՀ)" : LanguageService.IsRussian ? "Драм (без НДС)" : "In NCC (without VAT)";
    public static string AnalysSumTypeVat => LanguageService.IsArmenian ? "Դրամով (ներառյալ ԱԱՀ)" : LanguageService.IsRussian ? "Драм (вкл. НДС)" : "In NCC (including VAT)";
    public static string Appendix => LanguageService.IsArmenian ? "Հավելված" : LanguageService.IsRussian ? "Приложение" : "Enclosure";
    /// <summary>
    /// One of the archiving progress captions. The SecondPart entries have no date slot when they
    /// describe steps that do not depend on the closing date.
    /// </summary>
    public static string ArchivationClosingGoodsSecondPart => LanguageService.IsArmenian ? "Գրանցվում են Ապրանքների մնացորդների մուտք փաստաթղթերը" : LanguageService.IsRussian ? "Регистрируются документы Ввода остатков товаров" : "Creating products’ balances";
    /// <summary>
    /// {0} takes the name of the database being created. The quotes around it are escaped (\") so
    /// they appear in the output.
    /// </summary>
    public static string ArchivationDBCreation => LanguageService.IsArmenian ? "\"{0}\" տվյալների պահոցի ստեղծում" : LanguageService.IsRussian ? "Создание базы данных \"{0}\"" : "Creating database \"{0}\"";
    /// <summary>
    /// Uses the same quoted {0} database-name slot as ArchivationDBCreation, so one name argument
    /// serves both messages.
    /// </summary>
    public static string ArchivationDBNameDuplicate => LanguageService.IsArmenian ? "\"{0}\" անվանումով տվյալների պահոց գոյություն ունի" : LanguageService.IsRussian ? "\"{0}\" база данных уже существует" : "Database with \"{0}\" name already exists";
    /// <summary>
    /// The FirstPart and SecondPart entries come in pairs, and each {0} takes the same closing
    /// date. This FirstPart text describes removing documents from that date onward, while the
    /// SecondPart text describes removing those before it.
    /// </summary>
    public static string ArchivationDeleteDocumentsFistPart => LanguageService.IsArmenian ? "Հեռացվում են բոլոր փաստաթղթերը սկսած {0}-ից" : LanguageService.IsRussian ? "Удаляются все документы начиная с даты {0}" : "Deleting all documents starting {0}";
    /// <summary>
    /// The counterpart of ArchivationDeleteDocumentsFistPart: formatted with the same date, it
    /// describes removing documents dated before that date.
    /// </summary>
    public static string ArchivationDeleteDocumentsSecondPart => LanguageService.IsArmenian ? "Հեռացվում են բոլոր փաստաթղթերը մինչև {0}-ը" : LanguageService.IsRussian ? "Удаляются все документы до даты {0}" : "Deleting all documents before {0}";
    /// <summary>
    /// Follows the same pairing as the document deletion steps. {0} is the date from which cash
    /// desk, bank and partner operations are removed.
    /// </summary>
    public static string ArchivationDeleteFromACCHIFirstPart => LanguageService.IsArmenian ? "Հեռացվում են դրամարկղերի, հաշվարկային հաշիվների և գործընկերների գործողությունները {0}-ից սկսած" : LanguageService.IsRussian ? "Удаляются операции кассы, банковских счетов и партнеров начиная с даты {0}" : "Deleting cash desks, banks and partners operations starting {0}";
    /// <summary>
    /// The SecondPart of the operations pair: {0} is the date before which those operations are
    /// removed.
    /// </summary>
    public static string ArchivationDeleteFromACCHISecondPart => LanguageService.IsArmenian ? "Հեռացվում են դրամարկղերի, հաշվարկային հաշիվների և գործընկերների գործողությունները մինչև {0}-ը" : LanguageService.IsRussian ? "Удаляются операции кассы, банковских счетов и партнеров до даты {0}" : "Deleting cash desks, banks and partners operations before {0}";
    /// <summary>
    /// {0} is the starting date for removing rows from the product operations and sales journals.
    /// The English text names only products, while the other two languages name goods and services.
    /// </summary>
    public static string ArchivationDeleteFromMTHIAndSalesFirstPart => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների գործողությունների և Վաճառքների մատյաններից հեռացվում են տողերը սկսած {0}-ից" : LanguageService.IsRussian ? "Из журнала Операции товаров и услуг и Журнала продаж удаляются строки начиная с даты {0}" : "Deleting rows starting {0} from Products operations and Sales journals";
    /// <summary>
    /// Pairs with the entry above: formatted with the same date, it describes removing the journal
    /// rows that come before it.
    /// </summary>
    public static string ArchivationDeleteFromMTHIAndSalesSecondPart => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների գործողությունների և Վաճառքների մատյաններից հեռացվում են տողերը մինչև {0}-ը" : LanguageService.IsRussian ? "Из журнала Операции товаров и услуг и Журнала продаж удаляются строки до даты {0}" : "Deleting rows before {0} from Products operations and Sales journals";
    /// <summary>
    /// {0} takes the date used to select which batches are removed. The English and Armenian texts
    /// describe batches created after that date.
    /// </summary>
    public static string ArchivationDeletePartiesFirstPart => LanguageService.IsArmenian ? "Հեռացվում են {0}-ից հետո ստեղծված խմբաքանակները" : LanguageService.IsRussian ? "Удаляются партии созданные до {0}" : "Deleting materials batches created after {0}";
    /// <summary>
    /// {0} is the date as of which fully consumed batches are selected for removal.
    /// </summary>
    public static string ArchivationDeletingPartiesSecondPart => LanguageService.IsArmenian ? "Հեռացվում են {0}-ի դրությամբ սպառված ապրանքների խմբաքանակները" : LanguageService.IsRussian ? "Удаляются партии товаров расходованных на дату {0}" : "Deleting materials batches consumed as of {0}";
    /// <summary>
    /// Has no slots. It is a check caption shown before deletion, covering documents that are based
    /// on other documents.
    /// </summary>
    public static string ArchivationExistsDocBasedBeforeClosingDate => LanguageService.IsArmenian ? "Հիմք փաստաթղթերի ամսաթվերի ստուգում" : LanguageService.IsRussian ? "Проверка даты документов основания" : "Checking base documents’ dates";
    /// <summary>
    /// Has no slots. It captions the check for batches with a negative balance.
    /// </summary>
    public static string ArchivationExistsNegativeGoodRemOnClosingDate => LanguageService.IsArmenian ? "Բացասական մնացորդով խմբաքանակների ստուգում" : LanguageService.IsRussian ? "Проверка партий с отрицательными остатками" : "Checking batches with negative balance";
    public static string ArchivationFirstDBComment => LanguageService.IsArmenian ? "Առաջին ՏՊ-ի մեկնաբանություն" : LanguageService.IsRussian ? "Комментарий 1-ой БД" : "First database comment";
    /// <summary>
    /// Has no slots. The Armenian and Russian texts use the abbreviation for database, while
    /// English spells it out.
    /// </summary>
    public static string ArchivationFirstDBName => LanguageService.IsArmenian ? "Առաջին ՏՊ-ի անվանում" : LanguageService.IsRussian ? "Наименование 1-ой БД" : "First database name";
    public static string ArchivationFormingGoodsRemsSecondPart => LanguageService.IsArmenian ? "Ապրանքների մնացորդների ձևավորում" : LanguageService.IsRussian ? "Формирование остатков товаров" : "Creating products’ balances";
    /// <summary>
    /// Retail counterpart of ArchivationFormingGoodsRemsSecondPart. Only the added retail qualifier
    /// tells the two steps apart in each language.
    /// </summary>
    public static string ArchivationFormingGoodsRetailRemsSecondPart => LanguageService.IsArmenian ? "Ապրանքների մանրածախ մնացորդների ձևավորում" : LanguageService.IsRussian ? "Формирование остатков товаров в розницу" : "Creating products’ balances (retail)";
    /// <summary>
    /// Has no slots. It captions the indexing step.
    /// </summary>
    public static string ArchivationIndexingSecondPart => LanguageService.IsArmenian ? "ՏՊ-ի ինդեքսավորում" : LanguageService.IsRussian ? "Индексация базы данных" : "Indexing database";
    /// <summary>
    /// Has no slots. It is the heading over the archiving step captions above and, like every
    /// entry, follows the same language choice.
    /// </summary>
    public static string ArchivationResults => LanguageService.IsArmenian ? "Արխիվացման արդյունքներ" : LanguageService.IsRussian ? "Результаты архивации" : "Archivation results";
}
