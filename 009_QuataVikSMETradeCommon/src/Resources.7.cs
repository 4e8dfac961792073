/*
 * Provides the trade module's interface text as static string properties of the partial Resources
 * class. Every property is expression-bodied, so `LanguageService` is read again on each access
 * and no text is cached. Armenian is checked first, then Russian, and English is returned when
 * neither flag is set. If both flags were true, Armenian would win. Many strings carry
 * composite-format placeholders such as `{0}`, which callers fill in; no state is shared between
 * the properties.
 */
namespace QuataVik.SME.Trade.Common
{
    using QuataVik.SME.Common;

    public static partial class Resources
    {

        /// <summary>
        /// Each property below follows the same three-way choice: Armenian when
        /// `LanguageService.IsArmenian` is true, otherwise Russian when `IsRussian` is true,
        /// otherwise English. Because the getter runs on each read, a language switch takes effect
        /// on the next access with no reload. Code that stores a returned string in a field keeps
        /// the old language.
        /// </summary>
        public static string MatRepCurrentCost => LanguageService.IsArmenian ? "Գին դրամով" : (LanguageService.IsRussian ? "Цена в драмах" : "Price in drams");
        public static string MatRepJournal => LanguageService.IsArmenian ? "Ապրանքների գործողությունների մատյան" : (LanguageService.IsRussian ? "Операции товаров" : "Products operations journal");
        public static string MatRepJournalShort => LanguageService.IsArmenian ? "Գործողությունների մատյան" : (LanguageService.IsRussian ? "Операции" : "Operations journal");
        public static string MatRepOperationType => LanguageService.IsArmenian ? "Գործողության տեսակ" : (LanguageService.IsRussian ? "Вид операции" : "Operation type");
        /// <summary>
        /// This property and `MatRepSaleTotalSumCur` on the next line form a pair. This one has no
        /// placeholder and can be used as is. The next one needs one argument at `{0}`.
        /// </summary>
        public static string MatRepSaleTotalSum => LanguageService.IsArmenian ? "Վաճառքի գումար դրամով" : (LanguageService.IsRussian ? "Сумма продажи в драмах" : "Sale amount");
        /// <summary>
        /// Exactly one positional argument is expected. Passing this to `string.Format` with no
        /// arguments throws a `FormatException`. Extra arguments are ignored. The Armenian text
        /// attaches a suffix directly after `{0}`, so the argument should be a bare word with no
        /// trailing punctuation.
        /// </summary>
        public static string MatRepSaleTotalSumCur => LanguageService.IsArmenian ? "Վաճառքի գումար {0}-ով" : (LanguageService.IsRussian ? "Сумма продажи в {0}" : "Sale amount in {0}");
        public static string MatRepSum => LanguageService.IsArmenian ? "Ինքնարժեքի գումար" : (LanguageService.IsRussian ? "Сумма себестоимости" : "Prime cost amount");
        /// <summary>
        /// This property and `MatRepTurnOver` on the next line return the same Armenian and Russian
        /// text. They differ in English only, so a choice between them shows up only in the English
        /// interface.
        /// </summary>
        public static string MatRepTurn => LanguageService.IsArmenian ? "Ապրանքների շրջանառություն" : (LanguageService.IsRussian ? "Обороты по товарам" : "Products turnover journal");
        public static string MatRepTurnOver => LanguageService.IsArmenian ? "Ապրանքների շրջանառություն" : (LanguageService.IsRussian ? "Обороты по товарам" : "Products turnover");
        public static string MatRepTurnShort => LanguageService.IsArmenian ? "Շրջանառություն" : (LanguageService.IsRussian ? "Обороты" : "Turnover journal");
        public static string MCROptions => LanguageService.IsArmenian ? "Մագնիսական քարտ կարդացող սարքի պարամետրեր" : (LanguageService.IsRussian ? "Параметры ридера магнитных карт" : "Magnetic Card Reader Options");
        /// <summary>
        /// The Armenian branch has no space before the opening parenthesis. This does not change
        /// the result, since the conditional expression is parsed the same either way.
        /// </summary>
        public static string MergeDocumentsPayments => LanguageService.IsArmenian ? "Ստացված վճարումների բաշխում ըստ փաստաթղթերի խմբերի" :(LanguageService.IsRussian ? "Распределение полученных оплат по группам документов" : "Distribution of received payments by groups of documents");
        /// <summary>
        /// This property and `MergeWithFirstMatchedRow` on the next line are paired labels whose
        /// only difference is which row's quantity is added: the current row or the first matched
        /// row.
        /// </summary>
        public static string MergeWithCurrentRow => LanguageService.IsArmenian ? "ավելացնել ընթացիկ տողի քանակը" : (LanguageService.IsRussian ? "Добавить количество текущей строки" : "Add current row quantity");
        public static string MergeWithFirstMatchedRow => LanguageService.IsArmenian ? "ավելացնել առաջին տողի քանակը" : (LanguageService.IsRussian ? "Добавить количество первой строки" : "Add first row quantity");
        /// <summary>
        /// All three branches return the same literal, so the output is `(-)` whatever the
        /// language. The lookup still runs on each access.
        /// </summary>
        public static string Minus => LanguageService.IsArmenian ? "(-)" :( LanguageService.IsRussian ? "(-)" : "(-)");

        public static string MoreInfo => LanguageService.IsArmenian ? "Ավելին` " : (LanguageService.IsRussian ? "Дополнительно" : "More Info");
        /// <summary>
        /// `{0}` is the single argument. The English text uses escaped double quotes around the
        /// directory name and the value. Keep the `\"` escapes when editing, or the literal ends
        /// early and the file stops compiling.
        /// </summary>
        public static string MoreThanOneGoodWithSameName => LanguageService.IsArmenian ? "\"Ապրանքներ և ծառայություններ\" տեղեկատուում հայտնաբերվել է \"{0}\" անվանումով մեկից ավելի ապրանք" : (LanguageService.IsRussian ? "В справочнике «Товары и услуги» по наименованию \"{0}\" обнаружено больше одного товара" : "In \"Products and services\" directory has been found more than one product with the name \"{0}\".");
        /// <summary>
        /// This property and `MoreThanOneServiceWithSameName` on the next line share one template
        /// with `MoreThanOneGoodWithSameName` and differ only in the noun. Each takes one argument,
        /// `{0}`.
        /// </summary>
        public static string MoreThanOneRowWithSameName => LanguageService.IsArmenian ? "\"Ապրանքներ և ծառայություններ\" տեղեկատուում հայտնաբերվել է \"{0}\" անվանումով մեկից ավելի տող" : (LanguageService.IsRussian ? "В справочнике «Товары и услуги» по наименованию \"{0}\" обнаружено больше одной строки " : "In \"Products and services\" directory has been found more than one row with the name \"{0}\".");
        public static string MoreThanOneServiceWithSameName => LanguageService.IsArmenian ? "\"Ապրանքներ և ծառայություններ\" տեղեկատուում հայտնաբերվել է \"{0}\" անվանումով մեկից ավելի ծառայություն" : (LanguageService.IsRussian ? "В справочнике «Товары и услуги» по наименованию \"{0}\" обнаружено больше одной услуги" : "In \"Products and services\" directory has been found more than one service with the name \"{0}\".");
        /// <summary>
        /// Three positional arguments are used: `{0}` is the movement document's number, `{1}` the
        /// product and `{2}` the row, as the English text shows. The Russian wording puts the
        /// document number after the explanation, but the argument order stays the same.
        /// </summary>
        public static string MoveInRowNotExist => LanguageService.IsArmenian ? "Հայտնաբերվել է \"{0}\" համարով Ապրանքների տեղաշարժի ելքի տող` ապրանք-\"{1}\", տող-\"{2}\", որի համապատասխան մուտքի տողը բացակայում է" :	(LanguageService.IsRussian ? "Обнаружена строка отгрузки перемещения товара у которого отсутствует соответствующая строка поступления. Документ Перемещение товаров N - \"{0}\", товар - \"{1}\", строка  - \"{2}\"" : "Exit row of products movement \"{0}\" was detected  - product \"{1}\", row \"{2}\". Entrance row corresponding to it is missing");
        /// <summary>
        /// This is the mirror case of `MoveInRowNotExist`, with the same three arguments in the
        /// same order. Callers of both messages can share their argument-building code.
        /// </summary>
        public static string MoveOutRowNotExist => LanguageService.IsArmenian ? "Հայտնաբերվել է \"{0}\" համարով Ապրանքների տեղաշարժի մուտքի տող` ապրանք-\"{1}\", տող-\"{2}\", որի համապատասխան ելքի տողը բացակայում է" : (LanguageService.IsRussian ? "Обнаружена строка отгрузки перемещения товара у которого отсутствует соответствующая строка поступления. Документ Перемещение товаров N - \"{0}\", товар - \"{1}\", строка - \"{2}\"" : "Entrance row of products movement \"{0}\" was detected  - product \"{1}\", row \"{2}\". Exit row corresponding to it is missing");
        /// <summary>
        /// Two arguments fill the parenthesised range `{0} - {1}`.
        /// </summary>
        public static string MTAndServicesPrices => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների գներ ({0} - {1})" : (LanguageService.IsRussian ? "Цены товаров и услуг ({0} - {1})" : "Products and services prices ({0} - {1})");
        /// <summary>
        /// Four arguments are needed. `{0}` and `{1}` form the first pair before the parentheses,
        /// and `{2}` and `{3}` fill the price-type pair inside them. A `string.Format` call with
        /// fewer than four arguments throws a `FormatException`.
        /// </summary>
        public static string MTAndServicesPriceType => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների գներ {0} - {1} (Գնի տեսակ` {2} - {3})" : (LanguageService.IsRussian ? "Цены товаров и услуг {0} - {1} (Тип цены- {2} - {3})" : "Products and services prices {0} - {1} (Price type` {2} - {3})");
        /// <summary>
        /// One argument is appended after the dash. The English text has no space between the dash
        /// and `{0}`, unlike the other two languages.
        /// </summary>
        public static string MTAvailabilityRetail => LanguageService.IsArmenian ? "Ապրանքների մնացորդներ (Մանրածախ) - {0}" : (LanguageService.IsRussian ? "Остатки по товарам (розница) - {0}" : "Products Balance (Retail) -{0}");
        /// <summary>
        /// The arguments are positional, so translations may reorder them. The Russian text shows
        /// `{1}` before `{0}`, yet callers still pass them in the same order: `{0}` the product or
        /// service, `{1}` the unit of measure and `{2}` the barcode.
        /// </summary>
        public static string MTBarCodeForMTQntUnitExists => LanguageService.IsArmenian ? "\"{0}\" ապրանքի կամ ծառայության \"{1}\" չափման միավորով գրանցված է գծ. կոդ(\"{2}\"): Չ/մ-ն հեռացնելու համար անհրաժեշտ է հեռացնել այն:" : (LanguageService.IsRussian ? "С единицей измерения \"{1}\" у товара или услуги \"{0}\" существует штрих код (\"{2}\"). Для удаления ед. изм. необходимо это удалить" : "With \"{1}\" unit of measure of \"{0}\" product or service barcode exists (\"{2}\"). For deleting u/m, it must be deleted.");

        /// <summary>
        /// Two arguments are needed. Every branch ends with a trailing space, which stays in the
        /// formatted result.
        /// </summary>
        public static string MTBarCode => LanguageService.IsArmenian ? "Գծիկավոր կոդ, {0} - {1} " : (LanguageService.IsRussian ? "Штрихкод, {0} - {1} " : "Barcode, {0} - {1} ");
        public static string MTBillAllowDifferentStorages => LanguageService.IsArmenian ? "Բազմապահեստային ռեժիմ" : (LanguageService.IsRussian ? "Режим продажи с нескольких складов" : "Multiple Storage mode");
        public static string DisplayableCols => LanguageService.IsArmenian ? "Արտապատկերվող սյուներ" : (LanguageService.IsRussian ? "Отображаемые колонки" : "Displayed columns");
        public static string MTBillColsOptions => LanguageService.IsArmenian ? "Սյուների կարգավորում" : (LanguageService.IsRussian ? "Настройка колонок" : "Columns options");
        /// <summary>
        /// One argument, the sale number, fills `{0}`.
        /// </summary>
        public static string MTBillDeferd => LanguageService.IsArmenian ? "N {0} վաճառքը հետաձգված է" : (LanguageService.IsRussian ? "Документ продажи N {0} отложен" : "N {0} sale is put on hold");
        /// <summary>
        /// The Russian branch keeps a trailing space that the other languages lack. Code that
        /// compares this text exactly will see the difference.
        /// </summary>
        public static string MTBillFields => LanguageService.IsArmenian ? "Խմբագրվող" : (LanguageService.IsRussian ? "Редактируемые " : "Editable");
        public static string MTBillFieldsOptions => LanguageService.IsArmenian ? "Դաշտերի կարգավորում" : (LanguageService.IsRussian ? "Настройка полей" : "Fields options");
        public static string MTBillInfoPanel => LanguageService.IsArmenian ? "Ընթացիկ տողի վահանակ" : (LanguageService.IsRussian ? "Панель текущей строки продажи" : "Current row panel");
        public static string MTBillRecordAllEntries => LanguageService.IsArmenian ? "Գնորդի փոխհաշվարկներում արտացոլել վաճառքի և մարումների գումարները" : (LanguageService.IsRussian ? "Во взаиморасчетах партнеров отображать суммы продажи и гашения" : "Show the amounts of sales and payments in buyer's reports");
        public static string MTBillSimpleMode => LanguageService.IsArmenian ? "Կտրոնը օգտագործել պարզ ռեժիմով" : (LanguageService.IsRussian ? "Использовать упрощенную форму документа" : "Use bill in simple mode");
        public static string MTBillVisibileCols => LanguageService.IsArmenian ? "Ցուցադրվող" : (LanguageService.IsRussian ? "Отображаемые" : "Visible");
        public static string MTCheckPrintOptions => LanguageService.IsArmenian ? "Ապրանքային կտրոնի տպելու կարգավորումներ" : (LanguageService.IsRussian ? "Настройки печати товарного чека" : "Print options of product check");
        public static string MTCodeHasAlsoComplect => LanguageService.IsArmenian ? "Ուշադրություն, \"{0}\" ապրանքը հանդիսանում է նաև կոմպլեկտ:" : (LanguageService.IsRussian ? "Внимание, \"{0}\" товар также является комплектом." : "Attention, \"{0}\" product is a kit.");
        /// <summary>
        /// The Armenian and Russian texts end with a question asking whether to continue, so this
        /// text belongs in a yes/no prompt rather than a plain notice.
        /// </summary>
        public static string MTCodeRepeatedInList => LanguageService.IsArmenian ? "Ցուցակում \"{0}\" կոդով ապրանք գոյություն ունի, շարունակե՞լ" : (LanguageService.IsRussian ? "В списке код товара \"{0}\" повторяется, продолжить?" : "In the list, Item \"{0}\" exists, continue?");
        public static string MtCoefLong => LanguageService.IsArmenian ? "Հիմնական չ/մ-ի վերահաշվարկի գործակից" : (LanguageService.IsRussian ? "Коэффициент пересчета относительно основной единицы" : "Recalculation coefficient of main unit of measure");
        public static string MTCollationStatement => LanguageService.IsArmenian ? "ՆԱ-ների գույքագրման արդյունքների համեմատական տեղեկագիր (գ-12)" : (LanguageService.IsRussian ? "Сличительная ведомость результатов инвентаризации ТМЦ" : "Collation statement of products' stocktaking results (i-12)");
        public static string MTCollationStatementShort => LanguageService.IsArmenian ? "ՆԱ գույքագրման արդ. համեմատական տեղեկագիր (գ-12)" : (LanguageService.IsRussian ? "Сличительная ведомость инвентаризации ТМЦ" : "Collation statement of products' stocktaking results (i-12)");
        public static string MTComplect => LanguageService.IsArmenian ? "Կոմպլեկտի բաղադրամասեր, {0} - {1}" : (LanguageService.IsRussian ? "Комплектующие, {0} - {1}" : "Kit's components, {0} - {1}");
        public static string MTComplectation => LanguageService.IsArmenian ? "Կոմպլեկտի բաղադրամասեր" : (LanguageService.IsRussian ? "Комплектующие" : "Kit's components");
        public static string MTComplectPart => LanguageService.IsArmenian ? "Կոմպլեկտի բաղադրամաս" : (LanguageService.IsRussian ? "Комплектующая" : "Kit's components");
        /// <summary>
        /// Three arguments are needed: `{0}` the kit, `{1}` the internal system identifier and
        /// `{2}` the directory name.
        /// </summary>
        public static string MTComplectPartNotExist => LanguageService.IsArmenian ? "\"{0}\" կոմպլեկտի \"{1}\" ներքին սիստեմային բնութագրիչով բաղադրամասը բացակայում է \"{2}\" տեղեկատուից" : (LanguageService.IsRussian ? "Комплект \"{0}\" с внутренним системным идентификатором \"{1}\" отсутствует в справочнике \"{2}\"" : "The component of \"{0}\" kit with \"{1}\" inner system number(ISN) is missing from \"{2}\" directory");
        public static string MTComplectsParts => LanguageService.IsArmenian ? "Կոմպլեկտների բաղադրամասեր" : (LanguageService.IsRussian ? "Комплектующие" : "Kit's components");
        public static string MTCurrency => LanguageService.IsArmenian ? "Ապրանքների արժույթ" : (LanguageService.IsRussian ? "Валюта себестоимости управ. учета" : "Products currency");
        public static string MTEgineInavidMaterial => LanguageService.IsArmenian ? "\"{0}\" կոդով ապրանքը բացակայում է ապրանքների ցուցակում" : (LanguageService.IsRussian ? "Товар с кодом \"{0}\" отсутствует в списке товаров" : "Product with {0} code is missing from products list");
        /// <summary>
        /// Four arguments are needed: `{0}` the quantity, `{1}` the storage, `{2}` the product and
        /// `{3}` the date. The Armenian and English texts embed `\r\n` line breaks, while the
        /// Russian text stays on one line. The message therefore shows on three lines or one
        /// depending on the language.
        /// </summary>
        public static string MTEgineInavidNegativeQTY => LanguageService.IsArmenian ? "Բացասական քանակ {0} ' \r\nՊահեստ {1}, ապրանք {2},\r\nԱմսաթիվ {3}" : (LanguageService.IsRussian ? "Недостаточное количество {0} ' Склад {1}, Товар {2}, Дата {3}" : "Negative quantity {0} \r\nStorage {1}, Product {2}, \r\nDate {3}");
        public static string MTEgineInavidPartyMT => LanguageService.IsArmenian ? "Խմբաքանակի ապրանքի կոդը չի համապատասխանում ապրանքի կոդին" : (LanguageService.IsRussian ? "Код товара партии не соответствует коду товара" : "Batch product's code does not match to product's code");
        /// <summary>
        /// Five arguments are needed. A price is inserted at `{3}`, which moves the date to `{4}`
        /// compared with `MTEngineNegativeQTY`. Passing the four-argument set used for that
        /// property here throws a `FormatException`.
        /// </summary>
        public static string MTEgineNegativeQTYForPrice => LanguageService.IsArmenian ? "Բացասական քանակ {0} ՚ \r\nՊահեստ {1}, Ապրանք {2},\r\nԳին {3}, Ամսաթիվ {4}" : (LanguageService.IsRussian ? "Недостаточное количество {0} ՚ Склад {1}, Товар {2}, Цена {3}, Дата {4}" : "Negative quantity {0}, Storage {1}, Product {2}, Price {3}, Date {4}");
        public static string MTEngineNegativeQTY => LanguageService.IsArmenian ? "Բացասական քանակ {0} ՚ \r\nՊահեստ {1}, Ապրանք {2},\r\nԱմսաթիվ {3}" : (LanguageService.IsRussian ? "Недостаточное количество {0} ՚ Склад {1}, Товар {2}, Дата {3}" : "Negative quantity {0}, Storage {1}, Product {2}, Date {3}");
        public static string MTExistInMTList => LanguageService.IsArmenian ? "Անվանացուցակում \"{0}\" կոդով ապրանք գոյություն ունի, շարունակե՞լ" : (LanguageService.IsRussian ? "В списке существует товар с кодом \"{0}\", продолжить?" : "In the list already exists product with \"{0}\" code, do you want to continue?");
        public static string MTExpense => LanguageService.IsArmenian ? "Ապրանքի ելք" : (LanguageService.IsRussian ? "Списание товаров" : "Product's output");
        public static string MTExpenseAverage => LanguageService.IsArmenian ? "Միջին կշռված գնով" : (LanguageService.IsRussian ? "По среднему" : "In average price");
        /// <summary>
        /// The long and short forms of FIFO and LIFO below share their naming pattern. The short
        /// forms suit narrow places such as grid cells. The English long forms differ from their
        /// short forms by more than an expansion.
        /// </summary>
        public static string MTExpenseMethodFIFO => LanguageService.IsArmenian ? "ՖԻՖՈ (առաջինը մուտք, առաջինը ելք)" : (LanguageService.IsRussian ? "По ФИФО" : "Invariable FIFO");
        public static string MTExpenseMethodFIFOShort => LanguageService.IsArmenian ? "ՖԻՖՈ" : (LanguageService.IsRussian ? "ФИФО" : "FIFO");
        public static string MTExpenseMethodLIFO => LanguageService.IsArmenian ? "ԼԻՖՈ (վերջինը մուտք, առաջինը ելք)" : (LanguageService.IsRussian ? "По ЛИФО" : "Invariable LIFO");
        public static string MTExpenseMethodLIFOShort => LanguageService.IsArmenian ? "ԼԻՖՈ" : (LanguageService.IsRussian ? "ЛИФО" : "LIFO");
        /// <summary>
        /// There is no placeholder. Each language uses `\r\n` to split the heading sentence from
        /// the instruction, so the text should be shown in a control that renders line breaks.
        /// </summary>
        public static string MTFavoriteInstruction => LanguageService.IsArmenian ? "Ընտրյալների ցուցակը դատարկ է:\r\nՀաճախ վաճառվող ապրանքները և ծառայությունները ավելացվում են Ապրանքներ և ծառայություններ տեղեկատուի կամ Օգտագործողի ընթացիկ տողի վրայից բացվող կոնտեքստային ցանկից:" : (LanguageService.IsRussian ? "Список избранных пуст.\r\nЧасто продаваемые товары и услуги добавляются из контекстного меню справочника «Товары и услуги» или текущей строки Пользователя." : "The list of favorites is empty.\r\nFrequently sold goods and services are added from the context menu of the “Products and Services” directory or of the current line of the User.");
        public static string MTFavorites => LanguageService.IsArmenian ? "Ընտրյալ ապրանքներ և ծառայություններ" : (LanguageService.IsRussian ? "Избранные товары и услуги" : "Favorite products and services");
        public static string MTGpChildrenExist => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների այս խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր" : (LanguageService.IsRussian ? "Удаление данной группы товаров и услуг запрещено, так как она имеет подгруппы" : "This Products and services group cannot be deleted, because it has subgroups.");
        public static string MTGpChildrenExistWithCode => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների \"{0}\" խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր" : (LanguageService.IsRussian ? "Удаление группы товаров и услуг \"{0}\" запрещено, так как она имеет подгруппы" : "\"{0}\" products and services group cannot be deleted, because it has subgroups.");
        public static string MTGpDialogCaption => LanguageService.IsArmenian ? "Ապրանքի կամ ծառայության խումբ" : (LanguageService.IsRussian ? "Группа товара или услуги" : "Products and services group");
        public static string MTGpMTExist => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների այս խումբը չի թույլատրվում հեռացնել, քանի որ ապրանքների և ծառայությունների տեղեկատուի մեջ կան այս տիպի ապրանքներ կամ ծառայություններ" : (LanguageService.IsRussian ? "Удаление данной группы товаров и услуг запрещено, так как в справочнике товаров и услуг существуют товары или услуги данного типа" : "This Products and services group cannot be deleted, because in Products and services directories there are Products or services of this type.");
        public static string MTGpMTExistWithCode => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների \"{0}\" խումբը չի թույլատրվում հեռացնել, քանի որ ապրանքների և ծառայությունների տեղեկատուի մեջ կան \"{1}\" տիպի ապրանքներ կամ ծառայություններ" : (LanguageService.IsRussian ? "Удаление группы товаров и услуг \"{0}\" запрещено, так как в справочнике существуют товары и услуги типа \"{1}\"" : "\"{0}\" products and services group cannot be deleted, because in Products and services directory there are Products or services of type \"{1}\".");
        /// <summary>
        /// One argument, the group, is expected. The text tells the user to refresh and retry, so
        /// it suits the case where a row changed between being read and being deleted.
        /// </summary>
        public static string MTGpRowChangedWhenDeleted => LanguageService.IsArmenian ? "Ապրանքների և ծառայությունների \"{0}\" խումբը Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:" : (LanguageService.IsRussian ? "Группа товаров и услуг \"{0}\" была изменена во время вашего удаления. Обновите папку и повторите действие." : "\"{0}\" products and services group was changed during your deletion. Update the folder and retry the action.");
        public static string MTGroup => LanguageService.IsArmenian ? "Ապրանքների խումբ" : (LanguageService.IsRussian ? "Группа товаров" : "Product's group");
        /// <summary>
        /// `{0}` is the product code. The English and Armenian texts add that the operation is not
        /// allowed, so the message fits a blocking error rather than a warning.
        /// </summary>
        public static string MTHasNegativeQty => LanguageService.IsArmenian ? "\"{0}\" կոդով ապրանքն ունի բացասական առկայություն: Գործողությունը չի թույլատրվում:" : (LanguageService.IsRussian ? "Недостаточное количество товара с кодом \"{0}\". Действие запрещено" : "\"{0}\" product has negative availability. Operation is not allowed.");
        public static string MTHISalesIntegrity => LanguageService.IsArmenian ? "Վաճառքների և ապրանքների գործողությունների մատյանների ամբողջականության ստուգում" : (LanguageService.IsRussian ? "Проверка целостности реестра Продаж и Операций по движению товаров" : "Sales and products operations journals integrity checking");
        /// <summary>
        /// Two arguments are needed. The English and Armenian texts place `{1}` (the product code)
        /// before `{0}` (the document). The Russian text names the product code first as well.
        /// Callers must still pass the document first and the code second.
        /// </summary>
        public static string MTHISalesIntegrityBaseErr => LanguageService.IsArmenian ? "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի տողը բացակայում է վաճառքների մատյանից" : (LanguageService.IsRussian ? "Запись товара с кодом \"{1}\" из документа \"{0}\" отсутствует в Журнале продаж" : "Product with \"{1}\" code of \"{0}\" document is missing from Sales journal");
    }
}
