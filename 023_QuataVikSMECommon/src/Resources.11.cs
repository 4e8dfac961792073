/*
 * Supplies user-interface text in Armenian, Russian or English through static read-only properties
 * of the partial Resources class. Each property is an expression-bodied getter that tests
 * LanguageService.IsArmenian first, then LanguageService.IsRussian, and falls back to English when
 * neither is true. Because the test runs on every read, the text follows whatever the language
 * flags say at that moment, and nothing is cached here. Some values are composite format strings
 * with {0} or {1} placeholders for callers to fill through string.Format. Every language branch of
 * such a string carries the same placeholders, so one argument list works for all three languages.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// The "N" is literal text, not a format placeholder, so string.Format leaves it as it is. If
    /// IsArmenian and IsRussian were both true, the Armenian branch would win, because it is tested
    /// first.
    /// </summary>
    public static string PageN =>
        LanguageService.IsArmenian ? "էջի N" :
        LanguageService.IsRussian  ? "N страницы" :
        "page N";
    /// <summary>
    /// The getter runs again on every read, so a change of the language flags shows up on the next
    /// access. Copying this value into a static field would freeze it in the language that was
    /// active when the copy was made.
    /// </summary>
    public static string Stockkeeper =>
        LanguageService.IsArmenian ? "Պահեստապետ" :
        LanguageService.IsRussian  ? "Заведующий складом" :
        "Stockkeeper";
    /// <summary>
    /// This is a plain label with no placeholders. When neither flag is set, the English text is
    /// returned.
    /// </summary>
    public static string ParticipateCEIP =>
        LanguageService.IsArmenian ? "Մասնակցել հաճախորդների փորձի բարելավման ծրագրին" :
        LanguageService.IsRussian  ? "Участие в программе повышения лояльности клиента" :
        "Participate customer experience improvement program";
    public static string Partner =>
        LanguageService.IsArmenian ? "Գործընկեր" :
        LanguageService.IsRussian  ? "Партнер" :
        "Partner";
    /// <summary>
    /// This is the singular form, paired with PartnerAccountsInBank just below. Callers choose
    /// between them; neither property looks at how many accounts there are.
    /// </summary>
    public static string PartnerAccountInBank =>
        LanguageService.IsArmenian ? "Գործընկերոջ հաշվարկային հաշիվ" :
        LanguageService.IsRussian  ? "Банковский счет партнера" :
        "Partner's settlement account";
    public static string PartnerAccountsInBank =>
        LanguageService.IsArmenian ? "Գործընկերոջ հաշվարկային հաշիվներ" :
        LanguageService.IsRussian  ? "Банковские счета партнера" :
        "Partner's settlement accounts";
    /// <summary>
    /// Together with ExternalName and ExternalUnit, this labels a partner-side value shown next to
    /// the matching internal one. Each of the three is a separate property, so all three are
    /// re-evaluated on every access.
    /// </summary>
    public static string ExternalCode =>
        LanguageService.IsArmenian ? "Արտաքին կոդ" :
        LanguageService.IsRussian  ? "Внешний код" :
        "External code";
    /// <summary>
    /// This is a two-argument format string. For example, string.Format(PartnerMTDirectory, "A",
    /// "B") gives "Supplier products (A - B)" in English. All three branches use {0} before {1}, so
    /// the same argument order fits every language. Passing only one argument makes string.Format
    /// throw a FormatException.
    /// </summary>
    public static string PartnerMTDirectory =>
        LanguageService.IsArmenian ? "Մատակարարի ապրանքացանկ ({0} - {1})" :
        LanguageService.IsRussian  ? "Товары поставщика ({0} - {1})" :
        "Supplier products ({0} - {1})";
    public static string ExternalName =>
        LanguageService.IsArmenian ? "Արտաքին անվանում" :
        LanguageService.IsRussian  ? "Внешнее наименование" :
        "External name";
    /// <summary>
    /// In Armenian and English the unit label is an abbreviation, while the Russian branch spells
    /// it out more fully.
    /// </summary>
    public static string ExternalUnit =>
        LanguageService.IsArmenian ? "Արտաքին չ/մ" :
        LanguageService.IsRussian  ? "Внешняя ед. измерения" :
        "External u/m";
    public static string PartnerName =>
        LanguageService.IsArmenian ? "Գործընկերոջ անվանում" :
        LanguageService.IsRussian  ? "Наименование партнера" :
        "Partner name";
    public static string Partners =>
        LanguageService.IsArmenian ? "Գործընկերներ" :
        LanguageService.IsRussian  ? "Партнеры" :
        "Partners";
    public static string PartnersGroup =>
        LanguageService.IsArmenian ? "Գործընկերների խումբ" :
        LanguageService.IsRussian  ? "Группа партнеров" :
        "Partners group";
    public static string PartnersGroups =>
        LanguageService.IsArmenian ? "Գործընկերների խմբեր" :
        LanguageService.IsRussian  ? "Группы партнеров" :
        "Partners groups";
    public static string PartnersReports =>
        LanguageService.IsArmenian ? "Գործընկերների հաշվետվություններ" :
        LanguageService.IsRussian  ? "Отчеты по партнерам" :
        "Partners reports";
    /// <summary>
    /// This is only the message text. The property does no validation itself and returns the text
    /// whether or not any tax code is actually empty.
    /// </summary>
    public static string PartnerTaxCodeEmpty =>
        LanguageService.IsArmenian ? "Գործընկերոջ ՀՎՀՀ-ն լրացված չէ" :
        LanguageService.IsRussian  ? "ИНН код партнера не заполнен" :
        "Partner Taxpayer ID is empty";
    /// <summary>
    /// The name Party stands as it is. The English fallback reads "Batch", and PartySelected below
    /// follows the same wording.
    /// </summary>
    public static string Party =>
        LanguageService.IsArmenian ? "Խմբաքանակ" : 
        LanguageService.IsRussian  ? "Партия"    : 
        "Batch";
    public static string PartySelected =>
        LanguageService.IsArmenian ? "Ընտրված է խմբաքանակ" : 
        LanguageService.IsRussian  ? "Выбрана партия"     : 
        "Batch selected";
    public static string PassportNum =>
        LanguageService.IsArmenian ? "Անձնագրի համար" : 
        LanguageService.IsRussian  ? "Номер паспорта" : 
        "Passport N";
    /// <summary>
    /// This confirmation text warns that the operation cannot be undone. The property only supplies
    /// the wording; asking the user and acting on the answer happen elsewhere.
    /// </summary>
    public static string PasteValues =>
        LanguageService.IsArmenian ? "Հաստատեք  արժեքների տեղադրումը բանաձևերի փոխարեն: Բանաձևերը կհեռացվեն առանց վերականգնելու հնարավորության:" : 
        LanguageService.IsRussian  ? "Подтвердите замену формул на значения. После замены формулы на возвращенное ей значение эту формулу восстановить невозможно." : 
        "Do you want to paste values instead of formulas? Formulas will be lost permanently.";
   
    /// <summary>
    /// This property has extra spaces before its arrow and after its strings. Those spaces are
    /// outside the literals, so they do not affect the returned text.
    /// </summary>
    public static string DatabasePath  =>
        LanguageService.IsArmenian ? "Տվյալների պահոցի ճանապարհ"         : 
        LanguageService.IsRussian  ? "Каталог размещения базы данных"   : 
        "Database path";
    public static string PayerBankCode =>
        LanguageService.IsArmenian ? "Վճարողի բանկի կոդը" : 
        LanguageService.IsRussian  ? "Код банка плательщика" : 
        "Payer bank code";
    public static string PayerBankName =>
        LanguageService.IsArmenian ? "Վճարողի բանկի անվանումը" : 
        LanguageService.IsRussian  ? "Наименование банка плательщика" : 
        "Payer bank name";
    /// <summary>
    /// The Armenian value ends with a space inside the literal, while the Russian and English
    /// values do not. Any exact comparison with, or concatenation to, this text therefore gives
    /// different results depending on the active language.
    /// </summary>
    public static string PayerBut =>
        LanguageService.IsArmenian ? "Վճարող " : 
        LanguageService.IsRussian  ? "Принято от" : 
        "Payer";
    public static string PayerName =>
        LanguageService.IsArmenian ? "Վճարողի անվանումը" : 
        LanguageService.IsRussian  ? "Имя плательщика" : 
        "Payer name";
    public static string PayerSettlAcc =>
        LanguageService.IsArmenian ? "Վճարողի հաշվ.N" : 
        LanguageService.IsRussian  ? "Счет плательщика" : 
        "Payer account";
    public static string PayerTaxCode =>
        LanguageService.IsArmenian ? "Վճարողի ՀՎՀՀ" : 
        LanguageService.IsRussian  ? "ИНН плательщика" : 
        "Payer tax code";
    /// <summary>
    /// As with PayerBut, the Armenian literal here carries a trailing space that the other two
    /// branches lack.
    /// </summary>
    public static string PaymentAim =>
        LanguageService.IsArmenian ? "Վճարման նպատակ " : 
        LanguageService.IsRussian  ? "Назначение платежа" : 
        "Payment aim";
    public static string PaymentMainAim =>
        LanguageService.IsArmenian ? "Վճարման հիմնական նպատակ" : 
        LanguageService.IsRussian  ? "Основное назначение платежа" : 
        "Payment main aim";
    public static string PaymentOrder =>
        LanguageService.IsArmenian ? "Վճարման հանձնարարագիր" : 
        LanguageService.IsRussian  ? "Платежное поручение" : 
        "Payment order";
    public static string PaymentOrders =>
        LanguageService.IsArmenian ? "Վճարման հանձնարարագրեր" : 
        LanguageService.IsRussian  ? "Платежные поручения" : 
        "Payment orders";
    /// <summary>
    /// This is the short form of PaymentOrder, kept as a separate property so callers can pick the
    /// abbreviation or the full title.
    /// </summary>
    public static string PaymentOrderVS =>
        LanguageService.IsArmenian ? "ՎՀ" : 
        LanguageService.IsRussian  ? "Пл. пор." : 
        "PO";
    public static string PaymentsTypes =>
        LanguageService.IsArmenian ? "Վճարումների տեսակներ" : 
        LanguageService.IsRussian  ? "Виды платежей" : 
        "Payments types";
    public static string Percent =>
        LanguageService.IsArmenian ? "Տոկոս" : 
        LanguageService.IsRussian  ? "Процент" : 
        "Percent";
    /// <summary>
    /// This is the message text for a percent above one hundred. As worded, exactly 100 is still
    /// allowed and 100.5 is not. The property itself checks no value.
    /// </summary>
    public static string PercentLessHundred =>
        LanguageService.IsArmenian ? "Տոկոսը հարյուրից մեծ լինել չի կարող" : 
        LanguageService.IsRussian  ? "Процент не может быть больше ста" : 
        "Percent can't be greater than hundred";
    public static string PhoneNumber =>
        LanguageService.IsArmenian ? "Հեռախոսահամար" : 
        LanguageService.IsRussian  ? "Номер телефона" : 
        "Phone number";
    /// <summary>
    /// The English literal ends with a space, so its length and exact-match behaviour differ from
    /// the other two branches.
    /// </summary>
    public static string POForming =>
        LanguageService.IsArmenian ? "Պատվերների ձևավորում" : 
        LanguageService.IsRussian  ? "Оформление заказа" : 
        "Forming orders ";
    public static string Position =>
        LanguageService.IsArmenian ? "Պաշտոն" : 
        LanguageService.IsRussian  ? "Должность" : 
        "Position";
    public static string Positions =>
        LanguageService.IsArmenian ? "Պաշտոններ" : 
        LanguageService.IsRussian  ? "Должности" : 
        "Positions";
    public static string Accuracy =>
        LanguageService.IsArmenian ? "Ճշտություն" : 
        LanguageService.IsRussian  ? "Точность" : 
        "Accuracy";
    /// <summary>
    /// This is a plain label selected by the same Armenian, then Russian, then English order as
    /// every other property here.
    /// </summary>
    public static string Preview =>
        LanguageService.IsArmenian ? "Տպելու ձևը" : 
        LanguageService.IsRussian  ? "Форма печати" : 
        "Print preview";
    public static string PriceList =>
        LanguageService.IsArmenian ? "Գնացուցակ" : 
        LanguageService.IsRussian  ? "Прайс-лист" : 
        "Price list";
    /// <summary>
    /// This is the singular label, paired with the plural PriceListTypes below. The two are
    /// independent properties with no shared state.
    /// </summary>
    public static string PriceListType =>
        LanguageService.IsArmenian ? "Գնի տեսակ" : 
        LanguageService.IsRussian  ? "Тип цены" : 
        "Pricelist type";
    public static string PriceListTypes =>
        LanguageService.IsArmenian ? "Գների տեսակներ" : 
        LanguageService.IsRussian  ? "Типы цен" : 
        "Pricelist types";
    public static string Prices =>
        LanguageService.IsArmenian ? "Գներ" : 
        LanguageService.IsRussian  ? "Цены" : 
        "Prices";
    public static string PrintECRCheck =>
        LanguageService.IsArmenian ? "ՀԴՄ կտրոնի տպում" : 
        LanguageService.IsRussian  ? "Печать чека ККМ" : 
        "Print ECR check";
    /// <summary>
    /// This is the abbreviated counterpart of PrintECRCheck, for places where the full phrase would
    /// be too long.
    /// </summary>
    public static string ECRC =>
        LanguageService.IsArmenian ? "ՀԴՄԿ" : 
        LanguageService.IsRussian  ? "Чек ККМ" : 
        "ECRC";
    public static string PrintImmediately =>
        LanguageService.IsArmenian ? "Տպել անմիջապես" : 
        LanguageService.IsRussian  ? "Напечатать сразу" : 
        "Print Immediately";
    public static string Producer =>
        LanguageService.IsArmenian ? "Արտադրող" : 
        LanguageService.IsRussian  ? "Производитель" : 
        "Producer";
    public static string Producers =>
        LanguageService.IsArmenian ? "Արտադրողներ" : 
        LanguageService.IsRussian  ? "Производители" : 
        "Producers";
    /// <summary>
    /// The text is returned fresh on each access, like all properties here, so a window title built
    /// from it once will not change if the language is switched later.
    /// </summary>
    public static string PurchaseOrderDocsJournal =>
        LanguageService.IsArmenian ? "Տրված պատվերների մատյան" : 
        LanguageService.IsRussian  ? "Журнал заказов поставщикам" : 
        "Sent orders journal";
    public static string QuickStartCentre =>
        LanguageService.IsArmenian ? "Արագ մեկնարկ" : 
        LanguageService.IsRussian  ? "Быстрый запуск" : 
        "Quick Start";
    public static string Reason =>
        LanguageService.IsArmenian ? "Պատճառ" : 
        LanguageService.IsRussian  ? "Основание" : 
        "Reason";
    public static string ReceiverBankCode =>
        LanguageService.IsArmenian ? "Ստացողի բանկի կոդը" : 
        LanguageService.IsRussian  ? "Код банка получателя" : 
        "Receiver bank code";
    public static string ReceiverBankName =>
        LanguageService.IsArmenian ? "Ստացողի բանկի անվանումը" : 
        LanguageService.IsRussian  ? "Наименование банка получателя" : 
        "Receiver bank name";
    /// <summary>
    /// The Russian branch of this property matches ReceiverName's subject, but all three branches
    /// are plain labels without placeholders.
    /// </summary>
    public static string ReceiverBut =>
        LanguageService.IsArmenian ? "Ստացող" : 
        LanguageService.IsRussian  ? "Получатель" : 
        "Receiver";
    public static string ReceiverFullName =>
        LanguageService.IsArmenian ? "Ստացողի լրիվ անվանումը" : 
        LanguageService.IsRussian  ? "Полное имя получателя" : 
        "Receiver full name";
    public static string ReceiverName =>
        LanguageService.IsArmenian ? "Ստացողի անվանումը" : 
        LanguageService.IsRussian  ? "Имя получателя" : 
        "Receiver name";
    public static string ReceiverSettlAcc =>
        LanguageService.IsArmenian ? "Ստացողի հաշիվը" : 
        LanguageService.IsRussian  ? "Счет получателя" : 
        "Receiver account";
    public static string ReceiverTaxCode =>
        LanguageService.IsArmenian ? "Ստացողի ՀՎՀՀ" : 
        LanguageService.IsRussian  ? "ИНН получателя" : 
        "Receiver tax code";
    /// <summary>
    /// This is a separate property from ReceiverBut even though both have the same English fallback
    /// text. Callers pick one by name, not by its value.
    /// </summary>
    public static string RecTO  =>
        LanguageService.IsArmenian ? "Տրամադրել" : 
        LanguageService.IsRussian  ? "Выдать" : 
        "Receiver";
    /// <summary>
    /// This is a yes-or-no confirmation about replacing existing rows. As with the other prompts,
    /// the property supplies text only and removes nothing.
    /// </summary>
    public static string RefreshComplectGrid =>
        LanguageService.IsArmenian ? "Լրացնե՞լ կոմպլեկտի բաղադրամասերը (նախկին տվյալները կհեռացվեն)" : 
        LanguageService.IsRussian  ? "Заполнить комплектующие? (предыдущие данные будут удалены)" : 
        "Do you want to fill in the kit's components? (the previous data will be deleted)";
    public static string Region =>
        LanguageService.IsArmenian ? "Մարզ" : 
        LanguageService.IsRussian  ? "Регион" : 
        "Region";
    public static string Regions =>
        LanguageService.IsArmenian ? "Մարզեր" : 
        LanguageService.IsRussian  ? "Регионы" : 
        "Regions";
    public static string ReportCurr =>
        LanguageService.IsArmenian ? "Հաշվետվության արժույթ" : 
        LanguageService.IsRussian  ? "Валюта отчета" : 
        "Report currency";
    /// <summary>
    /// The Armenian literal is padded with several trailing spaces inside the quotes, so its
    /// returned length is greater than the visible words. The Russian and English branches have no
    /// padding.
    /// </summary>
    public static string ReportPeriod =>
        LanguageService.IsArmenian ? "Հաշվետու ժամանակաշրջան      " : 
        LanguageService.IsRussian  ? "Отчетный период" : 
        "Reporting period";
    /// <summary>
    /// This takes one argument. For example, string.Format(RemInEndDay, "X") gives "Balance at the
    /// end of X " in English, with a trailing space, and "Остаток на конец дня - X" in Russian.
    /// Where {0} sits in the sentence differs between languages, which is why this is a format
    /// string rather than text joined to a value.
    /// </summary>
    public static string RemInEndDay =>   
        LanguageService.IsArmenian ? "Մնացորդը {0} օրվա վերջում" : 
        LanguageService.IsRussian  ? "Остаток на конец дня - {0}" : 
        "Balance at the end of {0} ";
    /// <summary>
    /// This is the start-of-day counterpart of RemInEndDay. It has the same single {0} argument and
    /// the same trailing space in the English branch.
    /// </summary>
    public static string RemInStartDay => 
        LanguageService.IsArmenian ? "Մնացորդը {0} օրվա սկզբում" : 
        LanguageService.IsRussian  ? "Остаток на начало дня - {0}" : 
        "Balance at the beginning of {0} ";
    public static string TheTurn =>
        LanguageService.IsArmenian ? "Շրջանառությունը" : 
        LanguageService.IsRussian  ? "Оборот" : 
        "The turnover";
    /// <summary>
    /// The label states that the unit is seconds in all three languages. Whatever value the user
    /// enters next to it is read and used elsewhere.
    /// </summary>
    public static string RepQueryTimeOut =>
        LanguageService.IsArmenian ? "Հաշվետվության հարցման կատարման առավելագույն ժամանակ (վայրկյան)" : 
        LanguageService.IsRussian  ? "Максимальное время ожидания выполнения запроса формирования отчета (в секундах)" : 
        "Maximal query time (in seconds) for reports";
    public static string Respons =>
        LanguageService.IsArmenian ? "Ընդունեց" : 
        LanguageService.IsRussian  ? "Принял" : 
        "Accepted";
    /// <summary>
    /// This takes one argument, a name substituted for {0}. For example,
    /// string.Format(RestoreAccdMasterDB, "X") gives "Do you want to restore X?" in English.
    /// </summary>
    public static string RestoreAccdMasterDB  =>
        LanguageService.IsArmenian ? "Վերականգնե՞լ {0} պահոցի պահուստային պատճենը" : 
        LanguageService.IsRussian  ? "Восстановить резервную копию базы {0}?" : 
        "Do you want to restore {0}?";
    public static string Revaluation =>
        LanguageService.IsArmenian ? "Վերագնահատում" : 
        LanguageService.IsRussian  ? "Переоценка валютных средств" : 
        "Revaluation";
    public static string Revaluations =>
        LanguageService.IsArmenian ? "Վերագնահատումներ" : 
        LanguageService.IsRussian  ? "Переоценки валютных средств" : 
        "Revaluations";
    /// <summary>
    /// The Armenian literal has spaces on both sides, the English one has a leading space, and the
    /// Russian one has none. A caller that concatenates this with a number therefore gets different
    /// spacing in each language, for example "5 line" in English but "5строка" in Russian.
    /// </summary>
    public static string Row =>
        LanguageService.IsArmenian ? " տող " : 
        LanguageService.IsRussian  ? "строка" : 
        " line";
    public static string RowCount =>
        LanguageService.IsArmenian ? "Տողերի քանակ" : 
        LanguageService.IsRussian  ? "Количество строк" : 
        "Row count";
    public static string RowCountInWords =>
        LanguageService.IsArmenian ? "Տողերի քանակը բառերով" : 
        LanguageService.IsRussian  ? "Количество строк прописью" : 
        "Row count In Words";
    public static string RowN =>
        LanguageService.IsArmenian ? "Տողի N" : 
        LanguageService.IsRussian  ? "N строки" : 
        "line N";
    /// <summary>
    /// This is the short column heading for a row number, distinct from RowN, which uses the word
    /// form.
    /// </summary>
    public static string RowNumber =>
        LanguageService.IsArmenian ? "Հ/Հ" : 
        LanguageService.IsRussian  ? "П/Н" : 
        "Row N";
    public static string RowsOfDifferentTypesAreSelected =>
        LanguageService.IsArmenian ? "Տվյալ գործողությունը հնարավոր է կատարել միայն նույն տեսակի նշված տողերի համար" : 
        LanguageService.IsRussian  ? "Данную операцию возможно выполнить только для отмеченных строк одинакового типа" : 
        "This operation can be done only for selected rows of the same type.";
    /// <summary>
    /// This names the Russian language in whichever language is currently active. It is a label for
    /// choosing the language, not a test of it.
    /// </summary>
    public static string Russian =>
        LanguageService.IsArmenian ? "Ռուսերեն" : 
        LanguageService.IsRussian  ? "Русский" : "Russian";

    /// <summary>
    /// RussianCent, RussianRub and RussianRubShort are currency word pieces, likely combined with
    /// amounts elsewhere. Each one follows the same three-way language choice on every read.
    /// </summary>
    public static string RussianCent =>
        LanguageService.IsArmenian ? "կոպեկ" : 
        LanguageService.IsRussian  ? "коп." : "coin";
    public static string RussianRub =>
        LanguageService.IsArmenian ? "Ռուսական ռուբլի" : 
        LanguageService.IsRussian  ? "Российский рубль" : "Russian rouble";
    public static string RussianRubShort =>
        LanguageService.IsArmenian ? "ռուբլի" : 
        LanguageService.IsRussian  ? "руб." : "rouble";
    public static string SaleDocuments =>
        LanguageService.IsArmenian ? "Վաճառքի փաստաթղթեր" : 
        LanguageService.IsRussian  ? "Документы продаж" : 
        "Sale documents";
    public static string Sales =>
        LanguageService.IsArmenian ? "Վաճառքներ" : 
        LanguageService.IsRussian  ? "Продажи" : 
        "Sales";
    public static string SaveAs =>
        LanguageService.IsArmenian ? "Հիշել որպես" : 
        LanguageService.IsRussian  ? "Сохранить как" : 
        "Save as";
    public static string SearchingHardwareKey =>
        LanguageService.IsArmenian ? "Բանալու փնտրում" : 
        LanguageService.IsRussian  ? "Поиск ключа защиты" : 
        "Searching the hardware key";
    public static string SearchOptions =>
        LanguageService.IsArmenian ? "Կոդը լրացնելիս հաշվի առնել" : 
        LanguageService.IsRussian  ? "При заполнении кода убедитесь" : 
        "Search options";
    public static string SectionShort =>
        LanguageService.IsArmenian ? "Բաժին" : 
        LanguageService.IsRussian  ? "Раздел" : 
        "Department";
    public static string SelectColumn =>
        LanguageService.IsArmenian ? "Սյուների նշում" : 
        LanguageService.IsRussian  ? "Выбор колонок" : 
        "Column's selection";
    /// <summary>
    /// {0} takes a count of selected documents. For example,
    /// string.Format(SelectedAccDocsNotForExportToXML, 3) gives "None of the 3 selected accounting
    /// documents can be exported to XML" in English.
    /// </summary>
    public static string SelectedAccDocsNotForExportToXML =>
        LanguageService.IsArmenian ? "Նշված {0} հաշիվ վավերագրերից ոչ մեկը արտահանման ենթակա չէ" : 
        LanguageService.IsRussian  ? "Из {0} помеченных расчетных документов ни один не подлежит экспорту" : 
        "None of the {0} selected accounting documents can be exported to XML";
    /// <summary>
    /// This takes one {0} argument like the neighbouring export messages. In the English branch the
    /// count comes after "selected", while in the other two it comes before the noun.
    /// </summary>
    public static string SelectedDocsNotForSending =>
        LanguageService.IsArmenian ? "Նշված {0} փաստաթղթերից ոչ մեկն ուղարկման ենթակա չէ" : 
        LanguageService.IsRussian  ? "Из {0} помеченных документов ни один не подлежит отправке" : 
        "None of the selected {0} documents are for sending";
    public static string SelectedInvoicesNotForExportToXML =>
        LanguageService.IsArmenian ? "Նշված {0} հարկային հաշիվներից ոչ մեկը արտահանման ենթակա չէ" : 
        LanguageService.IsRussian  ? "Ни одна из {0} выбранных счет-фактур не может быть экспортирована в XML" : 
        "None of the {0} selected invoices can be exported to XML";
    public static string SelectedMTMovesNotForExport =>
        LanguageService.IsArmenian ? "Նշված {0} տեղաշարժի փաստաթղթերից ոչ մեկը արտահանման ենթակա չէ" : 
        LanguageService.IsRussian  ? "Из {0} помеченных документов перемещения ни один не подлежит экспорту" : 
        "None of the {0} selected move documents can be exported to XML";
    /// <summary>
    /// This takes no argument, unlike the neighbouring "selected" messages, so calling
    /// string.Format with a count would leave the text unchanged.
    /// </summary>
    public static string SelectedPartnersTaxCodesEmpty =>
        LanguageService.IsArmenian ? "Նշված գործընկերներից ոչ մեկի ՀՎՀՀ-ն լրացված չէ" : 
        LanguageService.IsRussian  ? "Среди помеченных партнеров есть такой партнер, чей ИНН код не заполнен" : 
        "Selected partners taxpayer IDs are empty";
    public static string SelfCost =>
        LanguageService.IsArmenian ? "Ինքնարժեք" : 
        LanguageService.IsRussian  ? "Себестоимость" : 
        "Cost";
    public static string SerialNumIsNotSame =>
        LanguageService.IsArmenian ? "Սերիա համարը նույնը չէ" : 
        LanguageService.IsRussian  ? "Серия-номер не совпадают" :
        "Serial and  number is not the same";
    /// <summary>
    /// The {0} placeholder starts the sentence in all three branches. The caller supplies the
    /// serial and number text as that single argument.
    /// </summary>
    public static string SerialNumMTTaxInvoice =>
        LanguageService.IsArmenian ? "{0} սերիան և համարը ապրանքների մատակարարման հարկային հաշվի համար է" : 
        LanguageService.IsRussian  ? "{0} серия-номер для налогового счета поставки товаров" : 
        "{0} serial and number are for products' invoice";
    /// <summary>
    /// The {0} placeholder comes first in the Armenian and English branches but in the middle of
    /// the Russian one. A format string handles this without needing different code for each
    /// language.
    /// </summary>
    public static string SerialNumServiceTaxInv =>
        LanguageService.IsArmenian ? "{0} սերիան և համարը ծառայությունների մատուցման հարկային հաշվի համար է" : 
        LanguageService.IsRussian  ? "серия и номер {0} для счет-фактуры доставляемых товаров" : 
        "{0} serial and number are for services' invoice";
    public static string SerialNum_NotAssignReason =>
        LanguageService.IsArmenian ? "Սերիա և համար / Չվերագրման պատճառ" : 
        LanguageService.IsRussian  ? "Серия-номер / Причина из-за чего значение не присвоено " : 
        "Serial and Number / Reason of not assigning";
    public static string SerialNum_Reason =>
        LanguageService.IsArmenian ? "Սերիա և համար / Պատճառ" : 
        LanguageService.IsRussian  ? "Серия-номер / Причина" : 
        "Serial and Number / Reason";
    public static string Service =>
        LanguageService.IsArmenian ? "Ծառայություն" : 
        LanguageService.IsRussian  ? "Услуга" : 
        "Service";
    public static string Services =>
        LanguageService.IsArmenian ? "Ծառայություններ" : 
        LanguageService.IsRussian  ? "Услуги" : 
        "Services";
    /// <summary>
    /// This and SetDocProcess below are opposite document actions; each property supplies only its
    /// label.
    /// </summary>
    public static string SetDocDraft =>
        LanguageService.IsArmenian ? "Դարձնել սևագիր" : 
        LanguageService.IsRussian  ? "Сделать черновым" : 
        "Make draft";
    public static string SetDocProcess =>
        LanguageService.IsArmenian ? "Գրանցել" : 
        LanguageService.IsRussian  ? "Провести" :
        "Record";
    public static string SettlementAccounts =>
        LanguageService.IsArmenian ? "Հաշվարկային հաշիվներ" : 
        LanguageService.IsRussian  ? "Банковские счета" : 
        "Settlement accounts";

    /// <summary>
    /// This is a plain label with no placeholders, chosen by the same flag order as the rest of the
    /// class.
    /// </summary>
    public static string SettlementAccountsStoredInDB =>
        LanguageService.IsArmenian ? "Հաշվարկային հաշիվները գրանցված ՏՊ-ում" : 
        LanguageService.IsRussian  ? "Банковский счет зарегистрирован в базе данных" : 
        "Settlement accounts registered in DB";
    
    public static string ShippingMethod =>
        LanguageService.IsArmenian ? "Ապր. առաքման եղանակը" : 
        LanguageService.IsRussian  ? "Способ доставки товаров" : 
        "Shipping method";
    public static string ShowAll =>
        LanguageService.IsArmenian ? "Ցույց տալ բոլորը" : 
        LanguageService.IsRussian  ? "Показать все" : 
        "Show all";
    public static string ShowNames =>
        LanguageService.IsArmenian ? "Ցույց տալ անվանումները" : 
        LanguageService.IsRussian  ? "Показать названия" : 
        "Show names";
    public static string ShowZeroRows =>
        LanguageService.IsArmenian ? "Ցույց տալ զրոյական տողերը" : 
        LanguageService.IsRussian  ? "Показать нулевые строки" : 
        "Show zero rows";
    /// <summary>
    /// The Armenian literal ends with a space inside the quotes; the Russian and English branches
    /// do not.
    /// </summary>
    public static string ShowParties =>
        LanguageService.IsArmenian ? "Ցույց տալ խմբաքանակները " : 
        LanguageService.IsRussian  ? "Детализировать по партиям" : 
        "Show batches";
    public static string ShowPartners =>
        LanguageService.IsArmenian ? "Ցույց տալ գործընկերներին" : 
        LanguageService.IsRussian  ? "Показать данные по партнерам" : 
        "Show the partners";

    /// <summary>
    /// This is the last property in this part of the class. Like all the others, it is recomputed
    /// on every access and holds no state.
    /// </summary>
    public static string Signed =>
        LanguageService.IsArmenian ? "Ստորագրված է" : 
        LanguageService.IsRussian  ? "Подписан" : "Signed";
}
