/*
 * Holds localized user-interface and validation-message strings as static read-only properties.
 * Each property is expression-bodied, so it is re-evaluated on every read, and the text follows
 * the current LanguageService flags with nothing cached. The check order is fixed: IsArmenian is
 * tested first, then IsRussian, and English is returned when neither flag is set. If both flags
 * were true, Armenian would win. Texts with {0}, {1} and so on are composite-format templates
 * whose arguments are filled in positionally, so a translation may place them in a different
 * order.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common;

public static partial class Resources
{
    /// <summary>
    /// Same three-way pattern written on one line. The single placeholder {0} receives the rejected
    /// price type value in all three languages.
    /// </summary>
    public static string ValidatePartnerRowInvalidPriceType => LanguageService.IsArmenian ? "Սխալ գնի տեսակ {0}" : LanguageService.IsRussian ? "Неверный тип цены {0}" : "Wrong price type {0}";

    /// <summary>
    /// Two positional arguments: {0} is the lower bound and {1} the upper bound. The wording says
    /// "greater than" and "less than" in all languages, so both ends are described as excluded. The
    /// escaped quotes put literal quotation marks around each bound in the displayed text.
    /// </summary>
    public static string ValidatePercent => LanguageService.IsArmenian
        ? "Տոկոսը պետք է լինի մեծ \"{0}\"-ից և փոքր \"{1}\"-ից"
        : LanguageService.IsRussian
            ? "Процент должен быть больше \"{0}\" и меньше \"{1}\""
            : "Percent must be greater than \"{0}\" and less than \"{1}\"";

    /// <summary>
    /// Has no placeholders, so the text can be shown as returned. The message is about
    /// discount-scale rows whose ranges overlap one another.
    /// </summary>
    public static string ValidatePercentInterval => LanguageService.IsArmenian
        ? "Զեղչի սանդղակի տողերը իրար հետ պետք է հատում չունենան"
        : LanguageService.IsRussian
            ? "Интервалы шкалы скидок не должны пересекаться"
            : "Discount range rows should not have intersection.";

    /// <summary>
    /// Has no format arguments. The wording requires strictly more than zero, so a price of exactly
    /// zero falls under this message too.
    /// </summary>
    public static string ValidatePriceIsPositive => LanguageService.IsArmenian
        ? "Գինը պետք է մեծ լինի զրոյից"
        : LanguageService.IsRussian
            ? "Цена должна быть больше нуля"
            : "Price should be greater than zero";

    /// <summary>
    /// Quantity counterpart of ValidatePriceIsPositive with the same strictly-positive wording and
    /// no placeholders.
    /// </summary>
    public static string ValidateQuantIsPositive => LanguageService.IsArmenian
        ? "Քանակը պետք է մեծ լինի զրոյից"
        : LanguageService.IsRussian
            ? "Количество должно быть больше нуля"
            : "Quantity must be greater than zero";

    /// <summary>
    /// Takes four arguments in the same order in every language: row quantity, batch quantity
    /// total, storage, product. The Armenian and Russian texts contain a \r\n pair, so they display
    /// across two lines. The English text stays on one line.
    /// </summary>
    public static string ValidateRowQTYAndPartiesQty => LanguageService.IsArmenian
        ? "Տողի քանակը հավասար չէ ընտրված խմբաքանակների քանակների գումարին`  տողի քանակ - {0}, խմբաքանակների քանակ - {1}\r\nպահեստ {2}, ապրանք {3}"
        : LanguageService.IsRussian
            ? "Количество строк не совпадает с количеством выбранных партий:\r\nЧисло строк - {0}, количество партий - {1}, склад - {2}, товар {3}"
            : "Rows quantity is not equal to quantity of chosen batches: rows quant. {0}, batches quant. - {1}, storage {2}, product {3}";

    /// <summary>
    /// {0} is the barcode and {1} is the code of the item that already owns it.
    /// ValidBarCodeUniqueForQUnit below adds the unit of measure as a third argument.
    /// </summary>
    public static string ValidBarCodeUnique => LanguageService.IsArmenian
        ? "\"{0}\" գծիկավոր կոդը վերագրված է \"{1}\" կոդով ապրանքին կամ ծառայությանը"
        : LanguageService.IsRussian
            ? "Штрихкод \"{0}\" присвоен товару или услуге с кодом \"{1}\""
            : "{0} Barcode is given to  \"{1}\" product or service";

    /// <summary>
    /// Three arguments: barcode, owning item code, and unit of measure as {2}. The order is the
    /// same in all three languages.
    /// </summary>
    public static string ValidBarCodeUniqueForQUnit => LanguageService.IsArmenian
        ? "\"{0}\" գծիկավոր կոդը վերագրված է \"{1}\" կոդով \"{2}\" չափման միավորով ապրանքին կամ ծառայությանը"
        : LanguageService.IsRussian
            ? "Штрихкод \"{0}\" присвоен товару или услуге с кодом \"{1}\" и единицей измерения \"{2}\""
            : "{0} Barcode is given to  \"{1}\" product or service with \"{2}\" unit of measure";

    /// <summary>
    /// Only the Armenian text ends with a \r\n pair, so joining this message with another one
    /// yields a line break in Armenian alone.
    /// </summary>
    public static string ValidBusAddrListDuplicated => LanguageService.IsArmenian
        ? "\"{0}\" գրառման կրկնություն լրացուցիչ հասցեներ ցուցակում:\r\n"
        : LanguageService.IsRussian
            ? "Повтор записи \"{0}\" в списке дополнительных адресов"
            : "Record of \"{0}\" additional addresses is duplicate.";

    /// <summary>
    /// {0} is the card number that was not found in the partners/employees directory.
    /// </summary>
    public static string ValidCardNotExist => LanguageService.IsArmenian
        ? "\"{0}\" համարով քարտը գոյություն չունի գործընկերների/աշխատակիցների տեղեկատուում:"
        : LanguageService.IsRussian
            ? "Карта с номером \"{0}\" не существует в директории партнеры/сотрудники"
            : "\"{0}\" Card doesn’t exist in Partners/Employees directory";

    /// <summary>
    /// {0} is the requested archiving date and {1} is the reliability date it exceeds. Both arrive
    /// as already-formatted values or are formatted by the caller's format call.
    /// </summary>
    public static string ValidClosingAndActualneesDate => LanguageService.IsArmenian
        ? "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այն մեծ է հավաստիության ամսաթվից` {1}"
        : LanguageService.IsRussian
            ? "Не удается выполнить Архивацию, так как дата операции {0} больше Даты актуальности {1}"
            : "Archivation on {0} cannot be made, because it is greater than reliability date {1}.";

    /// <summary>
    /// {0} is the archiving date and {1} names the later document that is based on one registered
    /// before that date.
    /// </summary>
    public static string ValidClosingDateForDocTypes => LanguageService.IsArmenian
        ? "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվից հետո գոյություն ունի \"{1}\" փաստաթուղթ, որը հիմնված է արխիվացման ամսաթվից առաջ գրանցված փաստաթղթի վրա"
        : LanguageService.IsRussian
            ? "Не удается выполнить Архивацию, так как после даты операции {0} обнаружен документ \"{1}\", который основан на документе зарегистрированный до даты архивации   "
            : "On {0} cannot archive, because after that date \"{1}\" document exists, which is based on document registered before archive date.";

    /// <summary>
    /// Fixed text with no placeholders. It refers to two report check boxes by their displayed
    /// captions, so a rename of those captions would need to be mirrored here.
    /// </summary>
    public static string ValidCreateDocFromGoodsAvail => LanguageService.IsArmenian
        ? "Ապրանքների մնացորդների հիման վրա փաստաթղթեր ստեղծելու համար անհրաժեշտ է հաշվետվությունը ստեղծել \"Ըստ տարբեր խմբաքանակների\" կամ \"Բացված ըստ պահեստների\" դրոշակները նշված:"
        : LanguageService.IsRussian
            ? "Для создания документов на основе отчета по Остаткам товаров необходимо создать отчет указывая значки \"Детализировать по складам\" или \"По разным партиям\"."
            : "Documents can be created from the context menu of \"Products balance\" report, if \"By different storages\" and \"By different batches\" check boxes are selected.";

    /// <summary>
    /// Retail variant of ValidCreateDocFromGoodsAvail. It names only the per-storage check box.
    /// </summary>
    public static string ValidCreateDocFromGoodsRetailAvail => LanguageService.IsArmenian
        ? "Ապրանքների մնացորդների (Մանրածախ) հիման վրա փաստաթղթեր ստեղծելու համար անհրաժեշտ է հաշվետվությունը ստեղծել \"Բացված ըստ պահեստների\" դրոշակը նշված:"
        : LanguageService.IsRussian
            ? "Для создания документов на основе отчета по Остаткам товаров (розница) необходимо создать отчет указывая значок \"Детализировать по складам\"."
            : "Documents can be created from the context menu of \"Products balance (Retail)\" report, if \"By different storages\" check box is selected.";

    /// <summary>
    /// Turnover-report variant with the same two check-box captions as
    /// ValidCreateDocFromGoodsAvail.
    /// </summary>
    public static string ValidCreateDocFromGoodsTurnOver => LanguageService.IsArmenian
        ? "Ապրանքների շրջանառությունների հիման վրա փաստաթղթեր ստեղծելու համար անհրաժեշտ է հաշվետվությունը ստեղծել \"Ըստ տարբեր խմբաքանակների\" կամ \"Բացված ըստ պահեստների\" դրոշակները նշված:"
        : LanguageService.IsRussian
            ? "Для создания документов на основе Операций товаров необходимо создать отчет указывая значки \"Детализировать по складам\" или \"По разным партиям\"."
            : "Documents can be created from the context menu of \"Products turnover\" report, if \"By different storages\" and \"By different batches\" check boxes are selected.";

    /// <summary>
    /// Written on one line but follows the same Armenian, Russian, English order of checks. It
    /// takes no arguments.
    /// </summary>
    public static string ValidDbCrCurrs => LanguageService.IsArmenian ? "Վճարողի և ստացողի հաշվարկային հաշիվների արժույթները տարբերվում են" : LanguageService.IsRussian ? "Валюты банковских счетов плательщика и получателя отличаются" : "Debit and Credit currencies do not match";

    public static string ValidDefaultAccInBankDelete => LanguageService.IsArmenian
        ? "Հիմնական հաշվարկային հաշիվը չի կարելի հեռացնել"
        : LanguageService.IsRussian
            ? "Удаление основного банковского счета запрещено"
            : "The main settlement account cannot be deleted";

    /// <summary>
    /// {0} is the card number looked up in the partner-contracts directory.
    /// </summary>
    public static string ValidDiscountCardNotExist => LanguageService.IsArmenian
        ? "\"{0}\" համարով քարտը գոյություն չունի գործընկերների պայմանագրեր տեղեկատուում:"
        : LanguageService.IsRussian
            ? "Карточка с номером \"{0}\" отсутствует в справочнике договоров с партнерами"
            : "\"{0}\" Card Not Exist in Partners contracts directory.";

    /// <summary>
    /// The Russian text places {2} (the contract) before {1} (the partner). Because the indices are
    /// positional, callers still pass card code, partner, contract in that order for every
    /// language.
    /// </summary>
    public static string ValidDiscountCardUnique => LanguageService.IsArmenian
        ? "\"{0}\" քարտի կոդը վերագրված է \"{1}\" գործընկերոջ \"{2}\" պայմանագրին"
        : LanguageService.IsRussian
            ? "Код карточки \"{0}\" присвоен договору \"{2}\" с партнером \"{1}\""
            : "{0} card code is assigned to \"{1}\" partner, \"{2}\" contract";

    /// <summary>
    /// {0} is the card code and {1} the employee it is already assigned to.
    /// </summary>
    public static string ValidEmployeeCardUnique => LanguageService.IsArmenian
        ? "\"{0}\" քարտի կոդը վերագրված է \"{1}\" աշխատակցին"
        : LanguageService.IsRussian
            ? "Код карты \"{0}\" приписан к сотруднику \"{1}\""
            : "\"{0}\" Card is assigned to employee \"{1}\"";

    /// <summary>
    /// The -100 and 1000 limits are written into the text itself rather than passed as arguments.
    /// If the enforced range changes, all three literals must be edited by hand.
    /// </summary>
    public static string ValidExtraValue => LanguageService.IsArmenian
        ? "Հավելագնի %-ը պետք է լինի մեծ -100-ից և փոքր 1000-ից"
        : LanguageService.IsRussian
            ? "% розничной наценки должен быть больше -100 и меньше 1000"
            : "Added value % should be greater than 100 and smaller than 1000";

    /// <summary>
    /// {0} names the database whose backup is being restored.
    /// </summary>
    public static string ValidMasterRestore => LanguageService.IsArmenian
        ? "{0} պահոցի պահուստային պատճենը չի կարելի վերականգնել այլ պահոցի վրա"
        : LanguageService.IsRussian
            ? "Восстановление резервной копии базы {0} на другую базу запрещено"
            : "The backup of {0} cannot be restored on another database";

    /// <summary>
    /// {0} is the product that already appears in the list.
    /// </summary>
    public static string ValidMtInventory => LanguageService.IsArmenian
        ? "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք"
        : LanguageService.IsRussian
            ? "В списке товаров существует товар \"{0}\""
            : "In products list \"{0}\" product exists";

    /// <summary>
    /// Three arguments: product, unit of measure, selling price.
    /// </summary>
    public static string ValidMtInventoryRetail => LanguageService.IsArmenian
        ? "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք \"{1}\" չափման միավորով և {2} վաճառքի գնով"
        : LanguageService.IsRussian
            ? "В списке товаров существует товар \"{0}\" с единицей измерения \"{1}\" и по цене продажи {2}"
            : "In products list \"{0}\" product with  \"{1}\" unit of measure and {2} price exists";

    /// <summary>
    /// The Armenian and Russian texts use five arguments, with {3} and {4} being the newly entered
    /// unit and price. The English text uses only {0} to {2}. String.Format ignores unused extra
    /// arguments, so the same five-argument call works for every language.
    /// </summary>
    public static string ValidMtInventoryRetail2 => LanguageService.IsArmenian
        ? "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք \"{1}\" չափման միավորով և {2} վաճառքի գնով:\r\n     Ձեր մուտքագրած \"{3}\" չափման միավորը և {4} վաճառքի գինը համարժեք է այդ տողին"
        : LanguageService.IsRussian
            ? "В списке существует товар \"{0}\" с продажной ценой \"{2}\" для единицы измерения \"{1}\". Введенное Вами продажная цена \"{4}\" и единица измерения \"{3}\" совпадают с данной строкой"
            : "In products list \"{0}\" product with  \"{1}\" unit of measure and {2} price exists";

    /// <summary>
    /// Same five-argument layout as ValidMtInventoryRetail2. The Armenian text uses a \r\n pair,
    /// while the English text again references only the first three arguments.
    /// </summary>
    public static string ValidMtInventoryRetail3 => LanguageService.IsArmenian
        ? "Ապրանքների ցուցակում գոյություն ունի \"{0}\" ապրանք \"{1}\" չափման միավորով և {2} վաճառքի գնով:\r\n\"{3}\" չափման միավորով և {4} վաճառքի գնով տողը համարժեք է այդ տողին"
        : LanguageService.IsRussian
            ? "В списке товаров существует товар \"{0}\" с единицей измерения \"{1}\" и по цене продажи {2}: Строка с единицей измерения \"{3}\" и по цене продажи {4} эквивалентна данной строке"
            : "In products list \"{0}\" product with  \"{1}\" unit of measure and {2} price exists";

    /// <summary>
    /// No arguments. It covers a move whose source and destination storages are the same.
    /// </summary>
    public static string ValidMTMoveStoragesvalues => LanguageService.IsArmenian
        ? "Մուտքի և ելքի պահեստները համընկնում են"
        : LanguageService.IsRussian
            ? "Склады прихода и расхода совпадают"
            : "Entrance and exit storages are the same";

    /// <summary>
    /// No arguments. The required contract currency is fixed in the text: drams in Armenian and
    /// Russian, AMD in English.
    /// </summary>
    public static string ValidPOSCOntractCurr => LanguageService.IsArmenian
        ? "POS-տերմինալի պայմանագիրը պետք է լինի դրամային"
        : LanguageService.IsRussian
            ? "Договор POS-терминала должен быть в драмах"
            : "POS Terminal provision contract should be in AMD";

    /// <summary>
    /// {0} is the partner and {1} the contract. The Russian text mentions {1} first, but the
    /// argument order the caller supplies does not change.
    /// </summary>
    public static string ValidRepeatedRowsPartnerContract => LanguageService.IsArmenian
        ? "Գործընկերներ/Պայմանագրերի ցուցակում գոյություն ունի \"{0}\" գործընկերներ \"{1}\" պայմանագրով տող"
        : LanguageService.IsRussian
            ? "В списке Партнеры/Договоры существует строка договора \"{1}\" с партнерами \"{0}\""
            : "\"{0}\" partner by \"{1}\" contract is already entered";

    /// <summary>
    /// Names the VAT amount field by its caption and requires a value strictly above zero.
    /// </summary>
    public static string ValidSummaVAT => LanguageService.IsArmenian
        ? "\"Գումար ԱԱՀ\" դաշտի արժեքը պետք է մեծ լինի զրոյից"
        : LanguageService.IsRussian
            ? "Значение поля \"Сумма НДС\" должно быть больше нуля"
            : "The value of \"VAT amount\" must be greater than zero";

    /// <summary>
    /// {0} is the card number and {1} the user who already holds it.
    /// </summary>
    public static string ValidUserCardUnique => LanguageService.IsArmenian
        ? "\"{0}\" քարտի համարը վերագրված է \"{1}\" օգտագործողին"
        : LanguageService.IsRussian
            ? "\"{0}\" Карта закреплена на пользователя \"{1}\""
            : "\"{0}\" Card is assigned to user\"{1}\"";

    /// <summary>
    /// Describes an all-or-nothing rule for a period: both start and end filled, or both empty. A
    /// period with only one end set matches this message.
    /// </summary>
    public static string ValidUserPeriod => LanguageService.IsArmenian
        ? "Ժամանակահատվածի սկիզբն ու վերջը պետք է միաժամանակ լինեն լրացված կամ դատարկ"
        : LanguageService.IsRussian
            ? "Начало и конец периода должны одновременно быть заполнены или пусты"
            : "The beginning and the end of the period must both be filled in or empty";

    /// <summary>
    /// {0} is the field name, {1} the missing value and {2} the directory name. The Russian text
    /// mentions {1} before {0}, while positional indices keep the caller's argument order the same.
    /// </summary>
    public static string ValueDoesNotExistInTheListWithName => LanguageService.IsArmenian
        ? "\"{0}\" դաշտի \"{1}\" արժեքը բացակայում է \"{2}\"  տեղեկատուից"
        : LanguageService.IsRussian
            ? "Значение \"{1}\" поля \"{0}\" отсутствует в справочнике \"{2}\""
            : "\"{0}\" field  value \"{1}\" does not exist in the \"{2}\" directory";

    /// <summary>
    /// Plain labels from here on take no arguments and return the same word or phrase for each
    /// language.
    /// </summary>
    public static string ViewAvailability => LanguageService.IsArmenian ? "Դիտելու հասանելիություն" : LanguageService.IsRussian ? "Разрешение на просмотр" : "View access";
    public static string WarehouseDocumentsJournal => LanguageService.IsArmenian ? "Պահեստի փաստաթղթեր" : LanguageService.IsRussian ? "Документы склада" : "Warehouse documents";

    /// <summary>
    /// Caption for a setting that warns when an outgoing quantity exceeds what is available.
    /// </summary>
    public static string WarningNegativExp => LanguageService.IsArmenian
        ? "Զգուշացնել առկայությունից ավելի ելքագրումից"
        : LanguageService.IsRussian
            ? "Уведомить в случае списания в количестве превышающее фактическое количество"
            : "Warn in case of withdraw more than available";

    /// <summary>
    /// Armenian returns an upper-case heading, Russian an exclamatory sentence and English a title.
    /// Their lengths differ, which matters for any fixed-width control that shows it.
    /// </summary>
    public static string WatchASTrade7TrainingVideos => LanguageService.IsArmenian
        ? "ՈՒՍՈՒՄՆԱԿԱՆ ՀՈԼՈՎԱԿՆԵՐ"
        : LanguageService.IsRussian
            ? "Посмотрите обучающие ролики о программе !"
            : "AS-Trade 7 Training Videos";

    public static string WatchPOSVideo => LanguageService.IsArmenian
        ? "Դիտեք POS-ի հոլովակը"
        : LanguageService.IsRussian
            ? "Посмотрите ролик !"
            : "Watch POS Video";

    /// <summary>
    /// Short one-line labels follow, each using the same three-way check as the longer properties
    /// above.
    /// </summary>
    public static string Weight => LanguageService.IsArmenian ? "Քաշ" : LanguageService.IsRussian ? "Вес" : "Weight";
    public static string WeightItem => LanguageService.IsArmenian ? "Քաշային" : LanguageService.IsRussian ? "Весовой" : "";

    /// <summary>
    /// Caption for the settings of weight-based items used with electronic scales.
    /// </summary>
    public static string WeightItemOptions => LanguageService.IsArmenian
        ? "Էլ. կշեռքում քաշային ապրանքի պարամետրեր"
        : LanguageService.IsRussian
            ? "Параметры для весовых товаров в эл. весах"
            : "Weight Item Options";

    public static string Whole => LanguageService.IsArmenian ? "Ընդհանուր" : LanguageService.IsRussian ? "В целом" : "Whole";
    /// <summary>
    /// {0} comes before the noun in all three languages, so the caller supplies the qualifying
    /// word.
    /// </summary>
    public static string WholeSaleOrRetailStorages => LanguageService.IsArmenian ? "{0} պահեստներ" : LanguageService.IsRussian ? "{0} Склады" : "{0} storages";
    public static string WholeSaleWord => LanguageService.IsArmenian ? "Մեծածախ" : LanguageService.IsRussian ? "Оптовый" : "Wholesale";
    public static string Window => LanguageService.IsArmenian ? "Պատուհաններ" : LanguageService.IsRussian ? "Окна" : "Windows";

    /// <summary>
    /// {0} is the account and {1} the currency for which no balance was found.
    /// </summary>
    public static string WithAccCurrNotExistAccRest => LanguageService.IsArmenian
        ? "\"{0}\" հաշվով և \"{1}\" արժույթով մնացորդը բացակայում է"
        : LanguageService.IsRussian
            ? "Остаток по счету \"{0}\" и в валюте \"{1}\" не найден"
            : "There are no balance for \"{0}\" account \"{1}\" currency";

    /// <summary>
    /// Partner-level counterpart taking three arguments: partner, contract, currency.
    /// </summary>
    public static string WithAccPartCurrNotExistAccRest => LanguageService.IsArmenian
        ? "\"{0}\" գործընկերոջ համար \"{1}\" պայմանագրով և \"{2}\" արժույթով մնացորդը բացակայում է"
        : LanguageService.IsRussian
            ? "Для партнера \"{0}\" остаток по договору \"{1}\" и в валюте \"{2}\" не найден"
            : "There are no balance for \"{0}\" partner \"{1}\" contract \"{2}\" currency";

    /// <summary>
    /// Same three arguments as WithAccPartCurrNotExistAccRest, but reports that a balance does
    /// exist.
    /// </summary>
    public static string WithAccPartCurrRemExist => LanguageService.IsArmenian
        ? "\"{0}\" գործընկերի համար \"{1}\" պայմանագրով և \"{2}\" արտարժույթով կա մնացորդ"
        : LanguageService.IsRussian
            ? "По партнеру \"{0}\" с договором \"{1}\" и валютой \"{2}\" имеется остаток"
            : "Balance exists for \"{0}\" partner by \"{1}\" contract in \"{2}\" currency";

    /// <summary>
    /// The leading space in all three texts lets this fragment be appended directly after another
    /// label without adding a separator. WithCurr below follows the same convention.
    /// </summary>
    public static string WithAMD => LanguageService.IsArmenian ? " դրամով" : LanguageService.IsRussian ? " в драмах" : " AMD";
    public static string WithBonus => LanguageService.IsArmenian ? "բոնուսով" : LanguageService.IsRussian ? "бонусом" : "By bonus";
    public static string WithCurr => LanguageService.IsArmenian ? " արժույթով" : LanguageService.IsRussian ? " в валюте" : " In currency";
    public static string WithDeletedRows => LanguageService.IsArmenian ? "Հեռացված տողերով" : LanguageService.IsRussian ? "С удаленными строками" : "With deleted rows";
    /// <summary>
    /// WithNDS and WithoutNDS include parentheses. The _no_bracket variants return the same words
    /// without them, so callers choose the form instead of trimming characters.
    /// </summary>
    public static string WithNDS => LanguageService.IsArmenian ? "(Ներառյալ ԱԱՀ)" : LanguageService.IsRussian ? "(Включая НДС)" : "(VAT included)";
    public static string WithNDS_no_bracket => LanguageService.IsArmenian ? "Ներառյալ ԱԱՀ" : LanguageService.IsRussian ? "Включая НДС" : "VAT included";
    public static string WithoutNDS => LanguageService.IsArmenian ? "(Առանց ԱԱՀ)" : LanguageService.IsRussian ? "(Без НДС)" : "(Without VAT)";
    public static string WithoutNDS_no_bracket => LanguageService.IsArmenian ? "Առանց ԱԱՀ" : LanguageService.IsRussian ? "Без НДС" : "Without VAT";
    public static string WithPrepayment => LanguageService.IsArmenian ? "Կանխավճարով" : LanguageService.IsRussian ? "Авансом" : "With prepayment";

    /// <summary>
    /// {0} is the product and {1} the kit it already belongs to as a component.
    /// </summary>
    public static string WrongComplectPart => LanguageService.IsArmenian
        ? "\"{0}\" ապրանքն արդեն կազմում է \"{1}\" կոմպլեկտի բաղադրամաս"
        : LanguageService.IsRussian
            ? "Товар \"{0}\" уже является частью комплекта \"{1}\""
            : "{0} product is already part of \"{1}\" kit";

    /// <summary>
    /// No arguments. It reports an invalid non-cash payment amount.
    /// </summary>
    public static string WrongNonCashSum => LanguageService.IsArmenian ? "Անկանխիկի սխալ գումար" : LanguageService.IsRussian ? "Неправильная сумма безналичной оплаты" : "Wrong non-cash amount";

    /// <summary>
    /// No arguments. It tells the user the server name gets filled in automatically after logging
    /// in to the main program.
    /// </summary>
    public static string XlEmptyServerName => LanguageService.IsArmenian
        ? "Սերվերի անունը դատարկ է, մուտք գործեք ՀԾ-Առևտուր համակարգ, սերվերի անունը կլրացվի ավտոմատ կերպով:"
        : LanguageService.IsRussian
            ? "Не указано имя сервера. Для регистрации имени сервера необходимо запустить программу AS-Trade"
            : "Server name is empty. Login to AS-Trade program to set server name automatically.";

    /// <summary>
    /// Menu-style caption with no arguments.
    /// </summary>
    public static string ExportQuatavikIdentifier => LanguageService.IsArmenian
        ? "Արտահանել ՀԾ-նույնացուցիչը"
        : LanguageService.IsRussian
            ? "Экспортировать AS-идентификатор"
            : "Export AS-identifier";

    /// <summary>
    /// Notice that the quantity field was filled from an electronic scale. The Russian text also
    /// mentions weight in parentheses.
    /// </summary>
    public static string QuantityIsFromElScale => LanguageService.IsArmenian
        ? "Քանակ դաշտի արժեքի վերագրումը կատարվել է էլ. կշեռքից"
        : LanguageService.IsRussian
            ? "Количество (вес) получено с эл. весов"
            : "Quantity is assigned from Electronic Scale";

    /// <summary>
    /// Abbreviated column-style caption joining quantity and weight with a slash.
    /// </summary>
    public static string QuantityWeightShort => LanguageService.IsArmenian
        ? "Քն./Քաշ"
        : LanguageService.IsRussian
            ? "Кол./Вес"
            : "Qt/Weight";

    /// <summary>
    /// No arguments. It reports that a favourites group still contains a product or service.
    /// </summary>
    public static string ExistsFavMTByGroup => LanguageService.IsArmenian
        ? "Գոյություն ունի տվյալ խմբին պատկանող ապրանք կամ ծառայություն"
        : LanguageService.IsRussian
            ? "В данной группе зарегистрирован товар или услуга"
            : "There is a product or service belonging to this group";

    public static string FavoriteGroups => LanguageService.IsArmenian
        ? "Ընտրյալների խմբեր"
        : LanguageService.IsRussian
            ? "Группа избранных"
            : "Groups of favorites";

    public static string Groups => LanguageService.IsArmenian
        ? "Խմբեր"
        : LanguageService.IsRussian
            ? "Группы"
            : "Groups";

    /// <summary>
    /// The Russian text ends with a trailing space, so its length differs by one from the visible
    /// words.
    /// </summary>
    public static string ReturnMainLevel => LanguageService.IsArmenian
        ? "Վերադառնալ գլխավոր մակարդակ"
        : LanguageService.IsRussian
            ? "Возврат на главный уровень "
            : "Return to the main level";

    /// <summary>
    /// The Russian and English texts are identical here. Only the Armenian text uses a localized
    /// abbreviation inside the parentheses.
    /// </summary>
    public static string BankCardWithECRPOS => LanguageService.IsArmenian
        ? "(ՀԴՄ POS)"
        : LanguageService.IsRussian
            ? "(ECR POS)"
            : "(ECR POS)";

    /// <summary>
    /// All three languages return the same parenthesized text, so the language flags do not change
    /// the result.
    /// </summary>
    public static string BankCardWithIngenicoPOS => LanguageService.IsArmenian
        ? "(Ingenico POS)"
        : LanguageService.IsRussian
            ? "(Ingenico POS)"
            : "(Ingenico POS)";

    /// <summary>
    /// Armenian localizes "no", while Russian and English share the same text.
    /// </summary>
    public static string BankCardWithNoPOS => LanguageService.IsArmenian
        ? "(առանց POS)"
        : LanguageService.IsRussian
            ? "(no POS)"
            : "(no POS)";
}
