/*
 * Supplies localized user-interface text for the trade module. Each static property picks an
 * Armenian, Russian or English literal at the moment it is read by asking
 * QuataVik.SME.Common.LanguageService. Nothing is cached, so a language change shows up on the
 * next read, while a string a caller has already stored keeps its old language. The two flags are
 * tested in a fixed order: Armenian first, then Russian, with English as the fallback when neither
 * is set. Many texts are composite format strings whose {0} and {1} holes the caller fills through
 * string.Format. Within one property the hole indices line up across the three languages even
 * where word order differs.
 */
namespace QuataVik.SME.Trade.Common
{
    public static partial class Resources
    {
       /// <summary>
       /// The getter re-runs the whole conditional chain on every access, and if both flags were
       /// true the Armenian text would win because it is tested first. The single hole takes the
       /// count. For example, string.Format(Resources.NewInternalBarcodeFormationCompleted, 25)
       /// with English active yields "Creation of new barcodes finished. Assigned barcode quantity
       /// 25." A call with no argument throws FormatException, because the text references index 0.
       /// </summary>
       public static string NewInternalBarcodeFormationCompleted => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նոր գծիկավոր կոդերի ձևավորումն ավարտվեց: Վերագրված գծ. կոդերի քանակը` {0}" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Генерация новых штрихкодов завершена. Количество сгенерированных кодов {0}"
		        : "Creation of new barcodes finished. Assigned barcode quantity {0}.";
       /// <summary>
       /// A plain label with no holes, so it can be shown as is. It can also go through
       /// string.Format without arguments, since none of its three literals contains braces.
       /// </summary>
       public static string NewMaterialInMtIncome => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ապրանքի մուտք" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Приход товара"
		        : "Product's input";
       /// <summary>
       /// The single hole receives the date. If a DateTime is passed, string.Format renders it with
       /// the thread's current culture, not with the LanguageService flags. The date's layout can
       /// therefore differ from the language of the surrounding text unless the caller formats the
       /// date first.
       /// </summary>
       public static string NewOrderNumberInDay => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նոր հերթական համարը (ա/թ {0})" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Новый порядковый номер (дата {0}) "
		        : "New order number (date {0})";
       /// <summary>
       /// In Armenian the case suffix is glued directly after the hole, so the currency name passed
       /// for {0} should carry no trailing space. In the other languages the name simply ends the
       /// phrase.
       /// </summary>
       public static string NewPriceCurr => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նոր գին {0}-ով" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Новая цена в {0}"
		        : "New price in {0}";
       /// <summary>
       /// The singular caption. NewPriceFormationMethods below is the plural counterpart and is a
       /// separate key, so changing one text leaves the other as it was.
       /// </summary>
       public static string NewPriceFormationMethod => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նոր գնի ձևավորման մեթոդ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Метод формирования новой цены"
		        : "New price formation method";
       public static string NewPriceFormationMethods => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նոր գնի ձևավորման մեթոդներ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Методы формирования новой цены"
		        : "New price formation methods";
       /// <summary>
       /// Both NextNumber and NextPONum are fixed captions without holes. The English text here is
       /// shorter than the Armenian and Russian ones, but all three are returned as they stand.
       /// </summary>
       public static string NextNumber => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հերթական համար" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Порядковый номер"
		        : "Number";
       public static string NextPONum => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հերթական Վճ.Հանձ. համար" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Порядковый номер пл. поручения"
		        : "Next payment order number";
       /// <summary>
       /// A message without holes. It does not name the batch or the property value, so a caller
       /// that wants to show the value must add it separately.
       /// </summary>
       public static string NoAvailablePartiesWithBarcodeInProperty1 => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հատկություն 1-ի արժեքով խմբաքանակ չկա" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Не существует партий по значению свойства 1"
		        : "There is no batch with value of Property 1";
       /// <summary>
       /// An option caption with no holes. Like every property here, it is a read-only computed
       /// value with no setter, so callers cannot override the text at run time.
       /// </summary>
       public static string NoCalcBonusesWhenRePay => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Բոնուսով մարելիս բոնուսային միավորներ չհաշվարկել" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Начисление бонусов при оплате бонусами не производить"
		        : "Do not calculate bonuses in case of bonus payments";
       /// <summary>
       /// A one-word caption in each language. The Armenian literal ends in a different dot
       /// character from the Russian one, and both are returned exactly as written.
       /// </summary>
       public static string NoCashShort => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Անկանխ․" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Безнал."
		        : "Non-cash";
       /// <summary>
       /// NoneOfContractsIsBonusCard and NotIsBonusedContracts further down carry similar meanings
       /// but are distinct keys with different wording. A caller must choose the key it wants, and
       /// editing one text does not change the other.
       /// </summary>
       public static string NoneOfContractsIsBonusCard => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նշված պայմանագրերից ոչ մեկը չի հանդիսանում բոնուսային քարտ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Ни один из указанных контрактов не является бонусной картой"
		        : "\"Bonus card\" is not selected on these contracts";
       /// <summary>
       /// A complete sentence with no holes, returned as is in whichever language the flags select.
       /// </summary>
       public static string NoPriceChanged => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ոչ մի ապրանքի գին չի փոփոխվել" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Цена ни на один товар не изменилась"
		        : "No product's price has been changed";
       /// <summary>
       /// A message with no holes. The filters it mentions are not inserted into the text, so it
       /// reads the same whatever filter values were used.
       /// </summary>
       public static string NoPricesToExport => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ձեր նշած ֆիլտրերով կազմված գնացուցակը դատարկ է" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Прайс-лист по указанным Вами параметрам пуст"
		        : "Pricelist with Your specified filters is empty";
       /// <summary>
       /// This and the next three properties form one family of messages for a return document that
       /// has a base. None of them has a hole, so each can be shown without formatting.
       /// </summary>
       public static string NotAllowAddRowForReturn => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հիմքով վերադարձի դեպքում նոր տող ավելացնել չի թույլատրվում" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "При возврате с основой добавление новой строки не разрешается"
		        : "It is not allowed to add a new row in the return document with a base";
       /// <summary>
       /// Covers both adding and reducing a bonus in a single text, so one message serves either
       /// direction of change.
       /// </summary>
       public static string NotAllowChangeBonusForReturn => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հիմքով վերադարձի դեպքում բոնուս ավելացնել կամ պակասեցնել չի թույլատրվում" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "При возврате с основой добавление или уменьшение бонуса не разрешается"
		        : "It is not allowed to add or reduce bonus in the return document with a base";
       public static string NotAllowChangeCardForReturn => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հիմքով վերադարձի դեպքում գնորդի քարտը մաքրել չի թույլատրվում" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "При возврате с основой удаление карты покупателя не разрешается"
		        : "It is not allowed to remove the buyer's card in the return document with a base";
       /// <summary>
       /// The English and Russian texts here drop the "with a base" wording that the Armenian text
       /// and the preceding three messages keep. The key is still shown whichever language is
       /// active.
       /// </summary>
       public static string NotAllowChangePriceForReturn => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հիմքով վերադարձի դեպքում վաճառքի գինը խմբագրման ենթակա չէ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "В случае возврата цена продажи не подлежит редактированию"
		        : "In return document product's sale price cannot be edited";
       /// <summary>
       /// The hole sits inside escaped quotes, so each \" becomes a literal quotation mark around
       /// the inserted cash-desk name. For example, passing "Main" for {0} produces ...other than
       /// "Main" cash desk mentioned in Documents options.
       /// </summary>
       public static string NotAllowedToChangeBillCashDesk => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ձեզ չի թույլատրվում Կտրոնում Փաստաթղթերի դրույթներում նշված \"{0}\" դրամարկղից տարբեր դրամարկղ նշել" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Вы не можете выбрать кассу отличную от указанной в Настройках пользователя как. Касса по умолчанию - \"{0}\""
		        : "You are not allowed to choose cash desk in ECR Check other than \"{0}\" cash desk mentioned in Documents options.";
       /// <summary>
       /// Same shape as the cash-desk message above, with one quoted hole for the storage name. For
       /// example, string.Format(Resources.NotAllowedToChangeBillStorage, "Central") in English
       /// ends with: other than "Central" storage mentioned in Documents options.
       /// </summary>
       public static string NotAllowedToChangeBillStorage => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ձեզ չի թույլատրվում Կտրոնում Փաստաթղթերի դրույթներում նշված \"{0}\" պահեստից տարբեր պահեստ նշել" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Вы не можете выбрать склад отличный от указанного в Настройках пользователя.  Склад по умолчанию - \"{0}\""
		        : "You are not allowed to choose storage in ECR Check other than \"{0}\" storage mentioned in Documents options.";
       /// <summary>
       /// Three holes: {0} the order date, {1} the order number and {2} the item code. All three
       /// arguments must be supplied, or string.Format throws FormatException. For example,
       /// arguments (d, 17, "A-1") render the English text as "On d in order 17  for Item A-1
       /// supplier external code is not matched".
       /// </summary>
       public static string NotExistMapForAllMT => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "{0} ամսաթվով և {1} համարով պատվերում {2} կոդով  ապրանքի համար համապատասխանեցված չէ մատակարարի արտաքին կոդ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "В заказе по дате {0} и номером {1} для товара с кодом {2} не указано соответствие с внешним кодом поставщика"
		        : "On {0} in order {1}  for Item {2} supplier external code is not matched";
       /// <summary>
       /// A message with no holes. It refers to the whole selection rather than to a single named
       /// account.
       /// </summary>
       public static string NotExistRev => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ընտրված Գործընկերներ/Պայմանագրեր-ից ոչ մեկը վերագնահատման ենթակա չէ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Ни один из выбранных Партнеров/Договоров не подлежит переоценке"
		        : "None of the selected accounts can be revaluated";
       /// <summary>
       /// {0} is the product group and {1} is its accumulator. The Russian text mentions {1} before
       /// {0}, but the indices keep their meaning, so one string.Format call with the same argument
       /// order works for every language.
       /// </summary>
       public static string NotHaveAParent => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" ապրանքի խմբի կուտակիչը` \"{1}\", բացակայում է \"Ապրանքների և ծառայությունների խմբեր\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Группа \"{1}\" товара \"{0}\" отсутствует в справочнике Группы товаров и услуг"
		        : "{0} Product group's accumulator: \"{1}\" is missing from \"Products and services groups\" directory";
       public static string NotInAccountsInBank => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" հաշվարկային հաշիվը բացակայում է \"Հաշվարկային հաշիվներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Счет  \"{0}\" отсутствует в справочнике Банковские счета"
		        : "{0} Settlement account is missing from \"Settlement accounts\" directory";
       /// <summary>
       /// {0} is the partner and {1} is the contract. The English text places {1} first and the
       /// other two languages place {0} first. The caller still passes arguments in index order,
       /// and the composite format handles the reordering.
       /// </summary>
       public static string NotInContract => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" գործընկերոջ հետ կնքված չէ \"{1}\" պայմանագիր" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "С партнером \"{0}\" не заключен договор \"{1}\""
		        : "\"{1}\" contract is not signed with {0} partner";
       /// <summary>
       /// This and the following NotIn* properties share one pattern. Each takes a single name in
       /// {0} and reports that it is missing from a named directory, with the name quoted in
       /// Armenian and Russian but unquoted in most English texts.
       /// </summary>
       public static string NotInCountry => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" երկիրը բացակայում է \"Երկրներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Страна \"{0}\" отсутствует в справочнике Страны"
		        : "{0} country is missing from \"Countries\" directory";
       public static string NotInCurr => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" արժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Валюта \"{0}\" отсутствует в справочнике Валюты"
		        : "{0} currency is missing from \"Currencies\" directory";
       public static string NotInKassa => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" դրամարկղը բացակայում է \"Դրամարկղեր\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Касса \"{0}\" отсутствует в справочнике Кассы"
		        : "{0} cash desk is missing from \"Cash desks\" directory";
       /// <summary>
       /// Takes the product name. NotInMaterialsByMTID below is the variant whose {0} receives the
       /// internal system identifier instead of the name.
       /// </summary>
       public static string NotInMaterials => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" ապրանքը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Товар \"{0}\" отсутствует в справочнике Товары и услуги"
		        : "{0} product is missing from \"Products and services\" directory";
       public static string NotInMaterialsByMTID => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" ներքին սիստեմային բնութագրիչով ապրանքը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Товар с внутренним системным идентификатором \"{0}\" отсутствует в справочнике Товары и услуги"
		        : "Product with {0} inner system number(ISN) is missing from \"Products and Services\" directory.";
       public static string NotInMTGroup => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" ապրանքի խումբը բացակայում է \"Ապրանքների և ծառայությունների խմբեր\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Группа товара \"{0}\" отсутствует в справочнике Группы товаров и услуг"
		        : "{0} product group is missing from \"Products and services groups\" directory";
       /// <summary>
       /// {0} is the unit of measure and {1} is the product, in all three languages. The English
       /// text mentions {1} first, which does not change the argument order a caller must use.
       /// </summary>
       public static string NotInMTQntUnits => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{1}\" ապրանքի \"{0}\" չափման միավորը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուի \"Չափման միավորներ\" ենթատեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Единица измерения \"{0}\" товара \"{1}\" отсутствует в подчиненном справочнике \"Единицы измерения\" товаров и услуг"
		        : "{1} product with \"{0}\" unit of measure is missing from \"Unit of measures\" subdirectory of \"Products and Services\" directory.";
       /// <summary>
       /// The identifier-based form of the message above. {1} now carries the product's internal
       /// system identifier, while {0} is still the unit of measure.
       /// </summary>
       public static string NotInMTQntUnitsByMTID => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{1}\" ներքին սիստեմային բնութագրիչով ապրանքի \"{0}\" չափման միավորը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուի \"Չափման միավորներ\" ենթատեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Единица измерения \"{0}\" товара с внутренним системным идентификатором \"{1}\" отсутствует в подчиненном справочнике Единицы измерения товаров и услуг"
		        : "\"{0}\" Unit of measure of product with {1} inner system number (ISN) is missing from \"Unit of measures\" subdirectory of \"Products and Services\" directory.";
       /// <summary>
       /// Two holes: the English and Russian texts put {0} before the batch reference and wrap {1}
       /// in parentheses. For example, arguments ("Milk", 42) in English give "Milk, (42) batch
       /// does not exist".
       /// </summary>
       public static string NotInParties => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "{0}, ({1}) խմբաքանակ գոյություն չունի" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "{0}, партия ({1}) не найдена"
		        : "{0}, ({1}) batch does not exist";
       public static string NotInPartnerGroup => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" գործընկերի խումբը բացակայում է \"Գործընկերների խմբեր\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Группа \"{0}\" отсутствует в справочнике Группы партнеров"
		        : "{0} partner group is missing from \"Partners groups\" directory";
       public static string NotInPriceType => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" գնի տեսակը բացակայում է \"Գների տեսակներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Тип цены \"{0}\" отсутствует в справочнике Типы цен"
		        : "{0} price type is missing from \"Price type\" directory";
       public static string NotInProducer => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" արտադրողը բացակայում է \"Արտադրողներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Производитель \"{0}\" отсутствует в справочнике Производители"
		        : "{0} producer is missing from \"Producers\" directory";
       /// <summary>
       /// The English literal uses typographic quotation marks around the directory name and
       /// escaped straight quotes around {0}. Both are ordinary characters in the output and have
       /// no effect on formatting.
       /// </summary>
       public static string NotInProperies => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" հատկության տեսակը բացակայում է \"Հատկությունների տեսակներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Тип свойства \"{0}\" отсутствует в справочнике «Типы свойств»"
		        : "\"{0}\" properties type is missing from directory “Properties types”";
       /// <summary>
       /// Argument order matches NotInMTQntUnits: {0} is the unit and {1} is the product. The
       /// difference is the directory named in the text.
       /// </summary>
       public static string NotInQntUnit => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{1}\" ապրանքի \"{0}\" չափման միավորը բացակայում է \"Չափման միավորներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Единица измерения \"{0}\" товара \"{1}\" отсутствует в справочнике Единицы измерения"
		        : "{1} Product's \"{0}\" unit of measure is missing from \"Unit of measure\" Directory";
       /// <summary>
       /// The identifier-based variant of the message above: {1} receives the internal system
       /// identifier, and {0} remains the unit of measure.
       /// </summary>
       public static string NotInQntUnitByMTID => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{1}\" ներքին սիստեմային բնութագրիչով ապրանքի \"{0}\" չափման միավորը բացակայում է \"Չափման միավորներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Единица измерения \"{0}\" товара с внутренним системным идентификатором \"{1}\" отсутствует в справочнике Единицы измерения"
		        : "\"{0}\" Unit of measure of product with {1} inner system number(ISN) is missing from \"Unit of measures\" directory.";
       public static string NotInService => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" ծառայությունը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Услуга \"{0}\" отсутствует в справочнике Товары и услуги"
		        : "{0} Service is missing from \"Products and services\" directory";
       public static string NotInStorage => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" պահեստը բացակայում է \"Պահեստներ\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Склад \"{0}\" отсутствует в справочнике Склады"
		        : "{0} Storage is missing from  \"Storages\" directory";
       /// <summary>
       /// One hole for the substitute-group name, quoted in every language by escaped straight
       /// quotes.
       /// </summary>
       public static string NotInSubstituteItemGroup => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" փոխարինվող ապրանքների խումբը բացակայում է \"Փոխարինվող ապրանքների խմբեր\" տեղեկատուից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "\"{0}\" группа заменяемых товаров отсутствует из справочника \"Группы заменяемых товаров\""
		        : "\"{0}\" substitute item group is missing from \"Substitute Item Groups\" directory";
       public static string NotIsBonusedContracts => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Նշված պայմանագրերից ոչ մեկը բոնուսային չէ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Ни один из отмеченных контрактов не бонусный"
		        : "None of selected contracts is with bonus";
       public static string NotMatchedDocs => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ոչ մի փաստաթուղթ չի համապատասխանել" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Ни один документ не соответствует"
		        : "Does not match any documents";
       /// <summary>
       /// Unlike NotInQntUnit, here {0} is the product and {1} is the unit, so copying argument
       /// order from the unit-missing messages would swap them in the output. For example,
       /// ("Sugar", "kg") renders "Sugar product does not have kg unit of measure".
       /// </summary>
       public static string NotUnitForMaterial => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "\"{0}\" ապրանքը չունի \"{1}\" չափման միավոր" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Товар \"{0}\" не имеет единицу измерения \"{1}\""
		        : "{0} product does not have {1} unit of measure";
       /// <summary>
       /// Same order as NotUnitForMaterial: {0} is the product's internal identifier and {1} is the
       /// unit. Only the Russian text puts quotes around {0}.
       /// </summary>
       public static string NotUnitForMaterialID => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "{0} ներքին սիստեմային բնութագրիչով ապրանքը չունի {1} չափման միավոր" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Товар с внутренним системным идентификатором \"{0}\" не имеет единицу измерения {1}"
		        : "Product with {0} system number does not have {1} Unit of measure";
       /// <summary>
       /// A single word with no holes. The Russian value is lower-case while the other two start
       /// with a capital, and each is returned exactly as written.
       /// </summary>
       public static string NPassport => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ըստ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "по"
		        : "By";
       public static string OldCost => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հին գին" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Старая цена "
		        : "Old cost";
       public static string OnlineBankQueries => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Օնլայն հարցումներ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Онлайн запросы"
		        : "Online queries";
       public static string OnlineBankShowDailyRemTurn => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ցույց տալ մնաց./շարժը օրվա վերջում" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Показывать в конце дня остатки/ движение "
		        : "Show daily rems/turns";
       /// <summary>
       /// The hole takes a currency designation. In Armenian a case suffix follows the closing
       /// quote, while in English the hole simply ends the caption.
       /// </summary>
       public static string OnlineBankShowInNCC => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ցույց տալ համարժեքները \"{0}\"-ով" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Показывать эквиваленты в \"{0}\""
		        : "Show in \"{0}\"";
       public static string OnlineBankStatement => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հաշվի քաղվածք" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Выписка по банковскому счету"
		        : "Bank statement";
       /// <summary>
       /// This and the next property are fixed messages without holes that state a one-default
       /// rule, for contracts and for settlement accounts.
       /// </summary>
       public static string OnlyOneContractCanbeIsDefault => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Թույլատրվում է նշել միայն մեկ հիմնական պայմանագիր" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Лишь один основной договор может быть указан"
		        : "Default contract can be only one";
       public static string OnlyOneSettlAccInBankCanbeIsDefault => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Թույլատրվում է նշել միայն մեկ հիմնական հաշվարկային հաշիվ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Лишь один основной банковский счет может быть указан"
		        : "Default settlement account can be only one";
       public static string OpenCashierShift => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Հերթափոխի բացում" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Открыть смену"
		        : "Open shift";
       /// <summary>
       /// A message with no holes. Its text covers both ways of closing the open sale: registering
       /// it or saving it as a draft.
       /// </summary>
       public static string OpenMTBillExist => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Անհրաժեշտ է գրանցել կամ սևագիր պահպանել չփակված վաճառք(կտրոն) փաստաթղթերը" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Незакрытый документ Реализация (Чек) необходимо зарегистрировать или сделать черновиком"
		        : "Unclosed Sale (Bill) need to be registered or drafted";
       public static string OperationDetail => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Բացված ըստ գործողությունների" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Детализировать по операциям"
		        : "Show the operations";
       public static string OperationsJournal => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Գործողությունների մատյան" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Операции"
		        : "Operations journal";
       public static string OperAvailability => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Գործողության հասանելիություն" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Доступно"
		        : "Operation access";
       public static string OtherCashin => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Այլ մուտք" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Другой приход"
		        : "Other Cash In";
       public static string OtherCashOut => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Այլ ելք" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Другой расход"
		        : "Other Cash Out";
       public static string OtherExpense => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Պարտքի այլ նվազում" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Уменьшение долга (прочие)"
		        : "Other decrease of debt";
       public static string OtherIncome => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Պարտքի այլ աճ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Увеличение долга (прочие)"
		        : "Other income";
       public static string OtherInformation => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Այլ տվյալներ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Прочие данные"
		        : "Other data";
       public static string OutStorage => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Պահեստ ելքի" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Из склада"
		        : "Storage output";
       /// <summary>
       /// One hole for the date, followed by a question in every language. A DateTime argument is
       /// again rendered with the current thread culture, not with the selected language.
       /// </summary>
       public static string OverwritePrices => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "{0} ամսաթվով որոշ ապրանքների համար կան սահմանված գներ: Գրանցե՞լ դրանց համար նոր գներ" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Некоторые товары имеют установленные цены на дату {0}. Установить для них новые цены?"
		        : "There are defined prices on {0} for several products. Register new prices for them?";
       /// <summary>
       /// PageDown and PageUp are a pair of fixed captions. The Russian values are abbreviated, and
       /// the texts are returned unchanged.
       /// </summary>
       public static string PageDown => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Էջ ներքև" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Стр. вниз"
		        : "Page down";
       public static string PageUp => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Էջ վերև" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Стр. вверх"
		        : "Page up";
       public static string PaidByBonus => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Մարում բոնուսից" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Оплата бонусом"
		        : "Paid by bonus";
       /// <summary>
       /// ParTAccRepCurFC and ParTAccRepCurNC are paired captions without holes. Unlike
       /// OnlineBankShowInNCC, the NC text names its currency inside the literal itself in every
       /// language, so that name cannot be supplied through formatting.
       /// </summary>
       public static string ParTAccRepCurFC => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ցույց տալ գումարները արժույթով" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Показать валютные суммы"
		        : "Show amounts in currency";
       public static string ParTAccRepCurNC => QuataVik.SME.Common.LanguageService.IsArmenian ?
		        "Ցույց տալ գումարները դրամով" :
		        QuataVik.SME.Common.LanguageService.IsRussian ? "Показать суммы  в драмах"
		        : "Show amounts in AMD";
    }
}
