/*
 * Supplies localized UI text for the trade module as static string properties on the partial
 * Resources class, covering the entries from IDCard to MatRepAvailTreeView. Each getter reads
 * LanguageService.IsArmenian and then LanguageService.IsRussian when it is called, and returns the
 * matching Armenian or Russian literal, or English when neither flag is set. Nothing is cached, so
 * a language change shows up on the next read without any reset call. Entries holding {0} or {1}
 * are composite format strings that callers fill with string.Format, passing the arguments in the
 * same order whatever language is active.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common;

public static partial class Resources
{
    /// <summary>
    /// Armenian is tested first, so if both language flags were true the Armenian text would be
    /// returned; English is only the last branch of the nested conditional. Every property in this
    /// part follows this same three-way pattern.
    /// </summary>
    public static string IDCard =>
        LanguageService.IsArmenian ? "Նույնականացման քարտ" :
        LanguageService.IsRussian ? "Идентификационнaя карточкa" : "IDCard";

    /// <summary>
    /// Unlike IDCard, this caption qualifies the card as belonging to the buyer or partner in all
    /// three languages, and the texts are worded as the name of a template.
    /// </summary>
    public static string IDCardTemplateName =>
        LanguageService.IsArmenian ? "Գնորդի ID քարտ" :
        LanguageService.IsRussian ? "Идентификационная карточка покупателя" : "Partner's ID Card";

    /// <summary>
    /// All three texts describe importing a products list, not a generic import.
    /// ImportFromFileErrors and ImportResults below give the wording for errors and results of an
    /// import.
    /// </summary>
    public static string Import =>
        LanguageService.IsArmenian ? "Ապրանքների ցուցակի ներմուծում" :
        LanguageService.IsRussian ? "Импорт списка товаров" : "Products list import";

    /// <summary>
    /// Takes no arguments; the caption refers to exchange rates only and says nothing about which
    /// currencies or source.
    /// </summary>
    public static string ImportExchangeRates =>
        LanguageService.IsArmenian ? "Ներմուծել արտարժույթի փոխարժեքները" :
        LanguageService.IsRussian ? "Импорт курса валют" : "Import exchange rates";

    /// <summary>
    /// The English text names the platform in a different form than the Armenian and Russian texts.
    /// Code that compares or parses this caption should not expect one form across languages.
    /// </summary>
    public static string ImportFromB2B =>
        LanguageService.IsArmenian ? "Ներմուծել b2b.quatavik հարթակից" :
        LanguageService.IsRussian ? "Импортировать из b2b.quatavik " : "Import from b2b.quatavik.example";

    /// <summary>
    /// ImportFromDiscountServer is a separate import source from ImportFromB2B above; the discount
    /// server is named in all three languages.
    /// </summary>
    public static string ImportFromDiscountServer =>
        LanguageService.IsArmenian ? "Ներմուծել Բոնուսային սերվերից" :
        LanguageService.IsRussian ? "Импортировать из Бонусного сервера" : "Import from Discount Server";

    public static string ImportFromFileErrors =>
        LanguageService.IsArmenian ? "Ապրանքների ցուցակի ներմուծման սխալներ" :
        LanguageService.IsRussian ? "Ошибки импорта списка товаров" : "Products list import errors";

    /// <summary>
    /// The products-list counterpart of ImportFromB2B. It also names the b2b.quatavik platform in
    /// every language.
    /// </summary>
    public static string ImportPartnersMTFromB2b =>
        LanguageService.IsArmenian ? "Ապրանքացանկի ներմուծում b2b.quatavik հարթակից" :
        LanguageService.IsRussian ? "Импорт списка товаров из b2b.quatavik " : "Import products from b2b.quatavik.example";

    public static string ImportResults =>
        LanguageService.IsArmenian ? "Ներմուծման արդյունքներ" :
        LanguageService.IsRussian ? "Результаты импорта" : "Import results";

    public static string ImportToBackOffice =>
        LanguageService.IsArmenian ? "Ներմուծել տվյալներ Վաճառակետերից (POS)" :
        LanguageService.IsRussian ? "Импортировать данные из POS" : "Import data from Point of sale (POS)";

    /// <summary>
    /// A composite format string with one placeholder. For example,
    /// string.Format(IncorrectPriceType, "R") gives Price type code should be different from "R".
    /// in English. The quote marks around {0} are escaped literals, so the argument itself needs no
    /// quoting.
    /// </summary>
    public static string IncorrectPriceType =>
        LanguageService.IsArmenian ? "Գնի տեսակի կոդը պետք է լինի տարբեր \"{0}\"-ից" :
        LanguageService.IsRussian ? "Код типа цены должен быть отличным от \"{0}\"" : "Price type code should be different from \"{0}\".";

    /// <summary>
    /// All three variants are abbreviated quantity labels that end in a plus sign.
    /// </summary>
    public static string Increase =>
        LanguageService.IsArmenian ? "Քան. +" :
        LanguageService.IsRussian ? "Кол. +" : "Qty +";

    public static string IncreasedBonus =>
        LanguageService.IsArmenian ? "Բոնուսի աճ" :
        LanguageService.IsRussian ? "Увеличение бонуса" : "Increase of bonus";

    /// <summary>
    /// Takes one argument, the bound that the amount has to exceed. For example,
    /// string.Format(IncrementSumma, 0) gives The amount must be greater than "0" in English. The
    /// text states a strict comparison in every language.
    /// </summary>
    public static string IncrementSumma =>
        LanguageService.IsArmenian ? "Գումարը պետք է լինի մեծ \"{0}\"-ից" :
        LanguageService.IsRussian ? "Сумма должна быть больше \"{0}\"" : "The amount must be greater than \"{0}\"";

    public static string InCurrencyShort =>
        LanguageService.IsArmenian ? "արտարժ." :
        LanguageService.IsRussian ? "Валюта" : "currency";

    public static string InitRem =>
        LanguageService.IsArmenian ? "Սկզբնական մնացորդը" :
        LanguageService.IsRussian ? "Начальный остаток" : "Initial balance";

    /// <summary>
    /// InitRemainsAMD and InitRemainsCur are a pair, the starting balance in drams and the one in
    /// foreign currency. InitRem above is the unqualified form.
    /// </summary>
    public static string InitRemainsAMD =>
        LanguageService.IsArmenian ? "Սկզբնական մնացորդ դրամով" :
        LanguageService.IsRussian ? "Начальный остаток в драмах" : "Starting balance in AMD";

    public static string InitRemainsCur =>
        LanguageService.IsArmenian ? "Սկզբնական մնացորդ արժույթով" :
        LanguageService.IsRussian ? "Начальный остаток в валюте" : "Starting balance in currency";

    /// <summary>
    /// Takes two arguments in fixed order in every language: {0} is the product being deleted and
    /// {1} is the kit that contains it. For example, string.Format(InMTComplect, "A", "B") names A
    /// as the blocked product and B as the kit.
    /// </summary>
    public static string InMTComplect =>
        LanguageService.IsArmenian ? "\"{0}\" ապրանքը չի թույլատրվում հեռացնել, քանի որ այն հանդիսանում է \"{1}\" կոմպլեկտի բաղադրամաս" :
        LanguageService.IsRussian ? "Удаление товара \"{0}\" запрещено, так как он является частью комплекта \"{1}\"" : "You cannot delete the \"{0}\" product, as it is an ingredient of \"{1}\" kit";

    /// <summary>
    /// InMTComplectExistsQNT, InvoiceRowExistsQNT and MaterialExistsQNT share one shape. Each is a
    /// fixed sentence saying that something still uses the given measurement unit, with no
    /// placeholder for which unit.
    /// </summary>
    public static string InMTComplectExistsQNT =>
        LanguageService.IsArmenian ? "Գոյություն ունի տվյալ չափման միավորով կոմպլեկտի բաղադրամաս" :
        LanguageService.IsRussian ? "Существует комплектующая в данной единице измерения" : "Exists ingredient  in given measurement unit";

    /// <summary>
    /// One argument, the product that already has a registered operation.
    /// </summary>
    public static string InMTHI =>
        LanguageService.IsArmenian ? "\"{0}\" ապրանքով գրանցված է գործողություն" :
        LanguageService.IsRussian ? "С товаром \"{0}\" зарегистрирована операция" : "There is registered operation with {0} product";

    public static string InputBoxCaption =>
        LanguageService.IsArmenian ? "Մուտքագրել արժեք" :
        LanguageService.IsRussian ? "Ввести значение" : "Enter an value";

    /// <summary>
    /// Takes no arguments. It is the message for an empty entry, paired by name with
    /// InputBoxCaption above, which is the title text.
    /// </summary>
    public static string InputBoxIsEmpty =>
        LanguageService.IsArmenian ? "Մուտքագրման դաշտի արժեքը դատարկ է" :
        LanguageService.IsRussian ? "Введите значение в поле ввода!" : "Entered field value is empty";

    /// <summary>
    /// Takes no arguments. The texts compare the entered quantity with the one in the current row,
    /// and that row's value is not part of the message.
    /// </summary>
    public static string InputQtyMustBeGreater =>
        LanguageService.IsArmenian ? "Մուտքագրվող քանակը պետք է մեծ լինի ընթացիկ տողում նշվածից" :
        LanguageService.IsRussian ? "Вводимое количество должно быть больше чем количество в текущей строке" : "Inputed quantity must be greater than quantity in current row";

    public static string InStorage =>
        LanguageService.IsArmenian ? "Պահեստ մուտքի" :
        LanguageService.IsRussian ? "В склад" : "Storage input";

    public static string IntegrityCheckBegin =>
        LanguageService.IsArmenian ? "Տվյալների ամբողջականության ստուգման սկիզբ" :
        LanguageService.IsRussian ? "Начало проверки целостности данных" : "Data integrity check begin";

    public static string IntegrityCheckEnd =>
        LanguageService.IsArmenian ? "Տվյալների ամբողջականության ստուգման ավարտ" :
        LanguageService.IsRussian ? "Конец проверки целостности данных" : "Data integrity check end";

    /// <summary>
    /// InternalBarcodeEANFormat, InternalBarcodeNext and InternalBarcodeParams share the
    /// InternalBarcode prefix and are captions for barcode settings.
    /// </summary>
    public static string InternalBarcodeEANFormat =>
        LanguageService.IsArmenian ? "EAN ֆորմատ" :
        LanguageService.IsRussian ? "Формат EAN" : "EAN format";

    public static string InternalBarcodeNext =>
        LanguageService.IsArmenian ? "Հերթական գծիկավոր կոդ" :
        LanguageService.IsRussian ? "Порядковое значение штрихкода" : "Next barcode";

    public static string InternalBarcodeParams =>
        LanguageService.IsArmenian ? "Գծիկավոր կոդերի գեներացման պարամետրեր" :
        LanguageService.IsRussian ? "Параметры генерации штрих-кодов" : "Options of products accounted by unit";

    public static string InvalidCardCode =>
        LanguageService.IsArmenian ? "Սխալ քարտի կոդ" :
        LanguageService.IsRussian ? "Неверный код карты" : "Wrong card code";

    /// <summary>
    /// The Russian text puts {1} before {0}. Because placeholders are positional, callers still
    /// pass the product or service first and its type second. For example,
    /// string.Format(InvalidGoodsType, "P1", "X") puts P1 in the item slot and X in the type slot
    /// in every language.
    /// </summary>
    public static string InvalidGoodsType =>
        LanguageService.IsArmenian ? "\"{0}\" Ապրանքի կամ ծառայության տեսակը (\"{1}\") սխալ է" :
        LanguageService.IsRussian ? "Неправильный вид (\"{1}\") товара или услуги \"{0}\"" : "{0} Product or service type (\"{1}\") is wrong";

    /// <summary>
    /// InvalidMTQntUnit names the missing unit by its code, and InvalidMTQntUnitBrief below names
    /// it by its abbreviation. Both take the item code as {0} and the unit as {1}.
    /// </summary>
    public static string InvalidMTQntUnit =>
        LanguageService.IsArmenian ? "\"{0}\" կոդով ապրանքը կամ ծառայությունը չունի \"{1}\" կոդով չափման միավոր" :
        LanguageService.IsRussian ? "Товар или услуга с кодом \"{0}\" не имеет единицу измерения с кодом \"{1}\"" : "Product or service with \"{0}\" code does not have  unit of measure with \"{1}\" code";

    public static string InvalidMTQntUnitBrief =>
        LanguageService.IsArmenian ? "\"{0}\" կոդով ապրանքը կամ ծառայությունը չունի \"{1}\" հապավումով չափման միավոր" :
        LanguageService.IsRussian ? "Товар или услуга с кодом \"{0}\" не имеет единицу измерения с сокращением \"{1}\"" : "{0} Product or service has no unit of measure with \"{1}” abbreviation.";

    /// <summary>
    /// A variant of the unit-of-measure error that takes no arguments, so neither the item nor the
    /// unit appears in the message.
    /// </summary>
    public static string InvalidQntUnit =>
        LanguageService.IsArmenian ? "Ապրանքի համար գրանցված չէ նշված չափման միավորը" :
        LanguageService.IsRussian ? "Для товара не зарегистрирована указанная единица измерения" : "This unit of measure does not registered for this product";

    public static string InvalidRecAccKey =>
        LanguageService.IsArmenian ? "Ստացողի հաշվի բանալին սխալ է" :
        LanguageService.IsRussian ? "Неверный ключ подписанного счета " : "Receiver settlement account is incorrect.";

    public static string InvoiceJournal =>
        LanguageService.IsArmenian ? "Հարկային հաշիվներ" :
        LanguageService.IsRussian ? "Налоговые счета" : "Tax invoices journal";

    public static string InvoiceNotForExport =>
        LanguageService.IsArmenian ? "Նշված հարկային հաշիվը արտահանման ենթակա չէ" :
        LanguageService.IsRussian ? "Отмеченный налоговый счет не подлежит экспорту" : "This invoice cannot be exported";

    /// <summary>
    /// The Armenian and Russian texts use an abbreviated document name followed by a number label.
    /// </summary>
    public static string InvoiceNumber =>
        LanguageService.IsArmenian ? "Հ/Ա-ի համար" :
        LanguageService.IsRussian ? "Номер С/Ф" : "Purchase document N";

    public static string InvoiceRowExistsQNT =>
        LanguageService.IsArmenian ? "Գոյություն ունի տվյալ չափման միավորով Հ/Ա-ի տող" :
        LanguageService.IsRussian ? "Существует строка С/Ф в данной единице измерения" : "Exists invoice's row in given measurement unit";

    /// <summary>
    /// IsCanceled and IsDone below are short status words that take no arguments.
    /// </summary>
    public static string IsCanceled =>
        LanguageService.IsArmenian ? "Չեղարկված" :
        LanguageService.IsRussian ? "Отменено" : "Canceled";

    /// <summary>
    /// This is a status caption for the connection to the b2b.quatavik discount server. It takes no
    /// placeholders.
    /// </summary>
    public static string IsConnectedTob2bquatavikDiscountServer =>
        LanguageService.IsArmenian ? "Միացված է b2b.quatavik Բոնուսային սերվերին" :
        LanguageService.IsRussian ? "Подключен к b2b.quatavik Бонусному серверу" : "Is connected to b2b.quatavik Discount server";

    public static string IsDone =>
        LanguageService.IsArmenian ? "Կատարված է" :
        LanguageService.IsRussian ? "Выполнено" : "Is done";

    /// <summary>
    /// One argument, the document, which sits in the middle of the sentence in every language.
    /// </summary>
    public static string IsNotExistReportForDoc =>
        LanguageService.IsArmenian ? "{0} փաստաթղթի համար ցուցադրման ենթակա հաշվետվություններ չկան" :
        LanguageService.IsRussian ? "Для {0} документы отчеты не отображаются" : "There is no report for {0} document";

    public static string IsNotNumeric =>
        LanguageService.IsArmenian ? "Մուտքագրված արժեքը թվային չէ" :
        LanguageService.IsRussian ? "Внесенное значение не является цифровым" : "Entered value is not numerical";

    /// <summary>
    /// ItemCodeLength and ItemPrecision are setting captions. The Armenian and Russian texts spell
    /// out barcode length and digits after the decimal point, where the English texts keep the
    /// terse names.
    /// </summary>
    public static string ItemCodeLength =>
        LanguageService.IsArmenian ? "Գծ.կոդի երկարություն" :
        LanguageService.IsRussian ? "Длина штрихкода" : "Item Code Length";

    public static string ItemPrecision =>
        LanguageService.IsArmenian ? "Ստոր.-ից հետո նիշերի քանակ" :
        LanguageService.IsRussian ? "Кол. символов после запятой" : "Item Precision";

    public static string JournalPrices =>
        LanguageService.IsArmenian ? "Գների մատյան" :
        LanguageService.IsRussian ? "Журнал цен" : "Prices Journal";

    /// <summary>
    /// The Kassa entries cover cash desks: their operations, the operations journal, balances and
    /// turnover. None of them take arguments.
    /// </summary>
    public static string KassaOp =>
        LanguageService.IsArmenian ? "Դրամարկղերի գործողություններ" :
        LanguageService.IsRussian ? "Операции по кассам" : "Cash desks' operations";

    public static string KassaOpJournal =>
        LanguageService.IsArmenian ? "Դրամարկղերի գործողությունների մատյան" :
        LanguageService.IsRussian ? "Кассовые операции" : "Cash desks operations journal";

    public static string KassaRemains =>
        LanguageService.IsArmenian ? "Դրամարկղերի մնացորդներ" :
        LanguageService.IsRussian ? "Остатки по кассам" : "Cash desks balances";

    public static string KassaTurn =>
        LanguageService.IsArmenian ? "Դրամարկղերի շրջանառություն" :
        LanguageService.IsRussian ? "Обороты по кассам" : "Cash desks turnover journal";

    public static string Label =>
        LanguageService.IsArmenian ? "Պիտակ" :
        LanguageService.IsRussian ? "Этикетка" : "Label";

    public static string LabelPrice =>
        LanguageService.IsArmenian ? "Գնապիտակ" :
        LanguageService.IsRussian ? "Ценник" : "Price label";

    public static string LabelPriceBarcode =>
        LanguageService.IsArmenian ? "Գնապիտակ (գծ.կոդով)" :
        LanguageService.IsRussian ? "Ценник со штрих кодом" : "Price label (barcode)";

    public static string LabelPrinter =>
        LanguageService.IsArmenian ? "Պիտակի տպիչ" :
        LanguageService.IsRussian ? "Принтер этикеток" : "Label printer";

    /// <summary>
    /// Takes no arguments; the caption is for a price taken from the latest purchase.
    /// </summary>
    public static string LastPurchasePrice =>
        LanguageService.IsArmenian ? "Վերջին ձեռքբերման գին" :
        LanguageService.IsRussian ? "Цена последней закупки" : "Latest purchase price";

    public static string LastUser =>
        LanguageService.IsArmenian ? "Վերջին օգտագործող" :
        LanguageService.IsRussian ? "Последний пользователь" : "Last user";

    /// <summary>
    /// Each variant is a yes/no question that warns the earlier data will be deleted, so it reads
    /// as confirmation text rather than a status line.
    /// </summary>
    public static string LoadMaterialsList =>
        LanguageService.IsArmenian ? "Լրացնե՞լ ապրանքների ցուցակը (նախկին տվյալները կհեռացվեն)" :
        LanguageService.IsRussian ? "Заполнить список товаров (предыдущие данные будут удалены)?" : "Fill the list of products (previous data will be deleted)?";

    public static string LotteryNum =>
        LanguageService.IsArmenian ? "Վիճակահանության համար" :
        LanguageService.IsRussian ? "Номер лотереи" : "Lottery number";

    /// <summary>
    /// A lowercase name for a minor currency unit, used as a word beside an amount rather than as a
    /// sentence.
    /// </summary>
    public static string Luma =>
        LanguageService.IsArmenian ? "լումա" :
        LanguageService.IsRussian ? "тетри" : "luma";

    /// <summary>
    /// ManyDefaultAcc and ManyDefaultCashes take no argument and refer to a whole directory.
    /// ManyDefaultContracts below names the partner through {0}.
    /// </summary>
    public static string ManyDefaultAcc =>
        LanguageService.IsArmenian ? "\"Հաշվարկային հաշիվներ\" տեղեկատուն պարունակում է մեկից ավել հիմնական հաշվարկային հաշիվ" :
        LanguageService.IsRussian ? "Справочник «Банковские счета» содержит более одного основного банковского счета" : "Settlement account directory contains more than one default settlement account";

    public static string ManyDefaultCashes =>
        LanguageService.IsArmenian ? "\"Դրամարկղեր\" տեղեկատուն պարունակում է մեկից ավել հիմնական դրամարկղ" :
        LanguageService.IsRussian ? "Справочник «Кассы» содержит более одной основной кассы" : "Cash desks directory contains more than one default cash desk";

    public static string ManyDefaultContracts =>
        LanguageService.IsArmenian ? "\"{0}\" գործընկերոջ հետ կա մեկից ավելի հիմնական պայմանագիր" :
        LanguageService.IsRussian ? "С партнером \"{0}\" имеются более одного основного договора" : "There are more than one main contracts with {0} partner";

    public static string MaterGrps =>
        LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների խմբեր" :
        LanguageService.IsRussian ? "Группы товаров и услуг" : "Products and services groups";

    /// <summary>
    /// Worded as a setting caption: when a product or service is added, check that its name is
    /// unique.
    /// </summary>
    public static string MaterialCheckRepetition =>
        LanguageService.IsArmenian ? "Ապրանք (ծառայություն) ավելացնելիս ստուգել անվանման կրկնությունը" :
        LanguageService.IsRussian ? "При добавлении товара (услуги) проверять уникальность наименования" : "When adding a product (service), check the uniqueness of the name";

    public static string MaterialExistsQNT =>
        LanguageService.IsArmenian ? "Գոյություն ունի տվյալ չափման միավորով ապրանք կամ ծառայության" :
        LanguageService.IsRussian ? "Существует товар или услуга в данной единице измерения" : "Product or service exists with a given unit of measure";

    /// <summary>
    /// Two arguments: {0} is the product and {1} is the costing method. The Russian text mentions
    /// {1} first, but callers still pass the product and then the method.
    /// </summary>
    public static string MaterialExpMethodNotExist =>
        LanguageService.IsArmenian ? "\"{0}\" ապրանքի \"{1}\" հաշվառման մեթոդը նշված է սխալ" :
        LanguageService.IsRussian ? "Метод списания \"{1}\" товара \"{0}\" указан неверно" : "\"{0}\" product's costing method \"{1}\" is incorrect";

    /// <summary>
    /// {0} here is the item's internal system number. MaterialNotExist below takes the item code
    /// instead.
    /// </summary>
    public static string MaterialIDNotExist =>
        LanguageService.IsArmenian ? "Ապրանքի կամ ծառայության ներքին սիստեմային բնութագրիչը \"{0}\" բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից" :
        LanguageService.IsRussian ? "Товар или услуга с внутренним системным идентификатором \"{0}\" отсутствует в справочнике Товары и услуги" : "\"{0}\" inner system number(ISN) of product or service is missing from \"Products and services\" directory";

    /// <summary>
    /// Ends with a question in every language, so it asks whether to go on despite a matching name.
    /// {0} is the name and {1} the code of the item that already exists.
    /// </summary>
    public static string MaterialNameAlreadyExist =>
        LanguageService.IsArmenian ? "\"{0}\" անվանումով գոյություն ունի \"{1}\" կոդով ապրանք կամ ծառայություն, շարունակե՞լ" :
        LanguageService.IsRussian ? "Существует товар или услуга с наименованием \"{0}\" и с кодом \"{1}\", продолжить?" : "Product or service with \"{0}\" name and \"{1}\" code already exists, continue?";

    public static string MaterialNotExist =>
        LanguageService.IsArmenian ? "\"{0}\" կոդը բացակայում է \"Ապրանքներ և ծառայություններ\" տեղեկատուից" :
        LanguageService.IsRussian ? "Код товара или услуги \"{0}\" отсутствует в справочнике \"Товары и услуги\"" : "\"{0}\" product or service is missing from \"Products and services\" directory";

    public static string MaterialOrService =>
        LanguageService.IsArmenian ? "Ապրանք կամ ծառայություն" :
        LanguageService.IsRussian ? "Товар или услуга" : "Product or service";

    /// <summary>
    /// MaterialQUNIT and MaterialQUNITS are the singular and plural forms of one caption, shaped as
    /// label, {0} - {1}. For example, string.Format(MaterialQUNIT, "A", "B") gives Unit of measure,
    /// A - B in English.
    /// </summary>
    public static string MaterialQUNIT =>
        LanguageService.IsArmenian ? "Չափման միավոր, {0} - {1}" :
        LanguageService.IsRussian ? "Единица измерения, {0} - {1}" : "Unit of measure, {0} - {1}";

    public static string MaterialQUNITS =>
        LanguageService.IsArmenian ? "Չափման միավորներ, {0} - {1}" :
        LanguageService.IsRussian ? "Единицы измерения, {0} - {1}" : "Units of measure, {0} - {1}";

    /// <summary>
    /// Takes no arguments; the Armenian and Russian texts say it is the product's cost that is
    /// revalued.
    /// </summary>
    public static string MaterialRevaluation =>
        LanguageService.IsArmenian ? "Ապրանքի ինքնարժեքի վերագնահատում" :
        LanguageService.IsRussian ? "Переоценка себестоимости товара" : "Product revaluation";

    public static string MaterialsAndServices =>
        LanguageService.IsArmenian ? "Ապրանքներ և ծառայություններ" :
        LanguageService.IsRussian ? "Товары и услуги" : "Products and services";

    public static string MaterialValue =>
        LanguageService.IsArmenian ? "Ապրանք" :
        LanguageService.IsRussian ? "Товар" : "Product";

    /// <summary>
    /// MatOperations lists kinds of operations with products, and MatOperRealization is the caption
    /// for the realization kind.
    /// </summary>
    public static string MatOperations =>
        LanguageService.IsArmenian ? "ՆԱ գործողության տեսակներ" :
        LanguageService.IsRussian ? "Виды операций с ТМЦ" : "Types of operations with products";

    public static string MatOperRealization =>
        LanguageService.IsArmenian ? "Իրացում" :
        LanguageService.IsRussian ? "Реализация" : "Realization";

    /// <summary>
    /// The MatRepAvail entries share one stem: the products balance, a variant by batches, a short
    /// Availability caption and a tree-view variant. None of them take arguments.
    /// </summary>
    public static string MatRepAvail =>
        LanguageService.IsArmenian ? "Ապրանքների մնացորդներ" :
        LanguageService.IsRussian ? "Остатки по товарам" : "Products balance";

    public static string MatRepAvailByParties =>
        LanguageService.IsArmenian ? "Ապրանքների մնացորդներ ըստ խմբաքանակների" :
        LanguageService.IsRussian ? "Остатки на по партиям товаров " : "Products balance by batches";

    public static string MatRepAvailShort =>
        LanguageService.IsArmenian ? "Առկայություն" :
        LanguageService.IsRussian ? "Остатки" : "Availability";

    public static string MatRepAvailTreeView =>
        LanguageService.IsArmenian ? "Ապրանքների մնացորդներ (ծառատիպ)" :
        LanguageService.IsRussian ? "Остатки по товарам (дерево)" : "Products balance (tree view)";
}
