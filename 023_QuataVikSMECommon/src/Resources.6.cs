/*
 * Supplies the interface and message texts for day names, tree and directory errors, attachments,
 * grid options, sales analysis, extensions, user reports, date periods and the b2b platform. Each
 * one is a static read-only property that picks one of three literal strings. Every getter tests
 * LanguageService.IsArmenian first and LanguageService.IsRussian second, and falls back to English
 * when neither is set. Armenian therefore wins if both flags were ever true. No state is kept here
 * and no call order is needed, but the choice is made on every read, so a string fetched once and
 * stored keeps the language that was current then. Texts containing {0}, {1} or {2} are composite
 * format templates whose arguments the caller supplies.
 */
namespace QuataVik.SME.Common
{
  public static partial class Resources
  {
    /// <summary>
    /// Suffixes 5, 6 and 7 are Friday, Saturday and Sunday, which is a Monday-first count. It does
    /// not line up with System.DayOfWeek, where Friday is 5 and Saturday is 6 but Sunday is 0.
    /// </summary>
    public static string DayOfWeekString5 => LanguageService.IsArmenian ? "Ուրբաթ" : LanguageService.IsRussian ? "Пятница" : "Friday";
    public static string DayOfWeekString6 => LanguageService.IsArmenian ? "Շաբաթ" : LanguageService.IsRussian ? "Суббота" : "Saturday";
    public static string DayOfWeekString7 => LanguageService.IsArmenian ? "Կիրակի" : LanguageService.IsRussian ? "Воскресенье" : "Sunday";
    public static string DaysOfWeek => LanguageService.IsArmenian ? "Շաբաթվա օրեր" : LanguageService.IsRussian ? "Дни недели" : "Days of a week";
    /// <summary>
    /// {0} takes the node code and {1} the directory name, with the same meaning in every language,
    /// so one argument order serves all three. The \" escapes put literal quotation marks around
    /// each inserted value, here and in the other quoted messages.
    /// </summary>
    public static string TreeNodeIsClosed => LanguageService.IsArmenian ? "\"{0}\" կոդով հանգույցը \"{1}\" տեղեկատուում փակ է:" : LanguageService.IsRussian ? "Узел с кодом \"{0}\" для справочника \"{1}\" закрыт" : "The node with \"{0}\" code is closed from \"{1}\" directory.";
    /// <summary>
    /// The Russian sentence mentions {1}, the value, before {0}, the field. Indices rather than
    /// word order bind the arguments, so callers still pass field, value, directory. Example:
    /// ("Unit", "kg", "Units") gives "\"Unit\" field value \"kg\" does not exist in the \"Units\"
    /// directory".
    /// </summary>
    public static string ValueDoesNotExistInTheListWithName => LanguageService.IsArmenian ? "\"{0}\" դաշտի \"{1}\" արժեքը բացակայում է \"{2}\" տեղեկատուից" : LanguageService.IsRussian ? "Значение \"{1}\" поля \"{0}\" отсутствует в справочнике \"{2}\"" : "\"{0}\" field value \"{1}\" does not exist in the \"{2}\" directory";
    /// <summary>
    /// {0} is the parent node's name or code, inserted in quotes. The Armenian and Russian texts
    /// also tell the user to refresh the list and repeat the operation.
    /// </summary>
    public static string ParentNodeRowChangedWhenEdited => LanguageService.IsArmenian ? "\"{0}\" կուտակիչ հանգույցը Ձեր կողմից խմբագրման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:" : LanguageService.IsRussian ? "Во время редактирования  родительского узла \"{0}\", он был изменен другим пользователем. Обновите список и повторите операцию." : "\"{0}\" parent node has been changed by another user while being edited by You";
    /// <summary>
    /// ImportExtensions is the action caption and ExtensionsSuccessfullyImported the matching
    /// confirmation text; neither takes arguments.
    /// </summary>
    public static string ExtensionsSuccessfullyImported => LanguageService.IsArmenian ? "Ընդլայնումները ներմուծվեցին բարեհաջող:" : LanguageService.IsRussian ? "Импорт расширений прошел успешно." : "Extensions successfully imported.";
    public static string ImportExtensions => LanguageService.IsArmenian ? "Ներմուծել ընդլայնումներ" : LanguageService.IsRussian ? "Импорт расширений" : "Import extensions";
    /// <summary>
    /// Arguments are tree name {0}, child code {1} and parent code {2}. The Russian text lists them
    /// in another order, but the indices keep their meaning. Example: ("Accounts", "52", "61")
    /// gives "\"Accounts\" tree are prefix based. \"52\" code does not match the parent code
    /// \"61\"".
    /// </summary>
    public static string ErrPrefixChildParent => LanguageService.IsArmenian ? "\"{0}\" տեղեկատուն նախածանցային է, \"{1}\" կոդը չի համապատասխանում \"{2}\" կուտակիչ կոդին" : LanguageService.IsRussian ? "Код узла \"{1}\" префиксного дерева \"{0}\" не соответствует коду родительского узла \"{2}\"" : "\"{0}\" tree are prefix based. \"{1}\" code does not match the parent code \"{2}\"";
    public static string RSCorrectInvoice => LanguageService.IsArmenian ? "Ճշգրտել Հ/Ա" : LanguageService.IsRussian ? "Корректировка счет-фактуры" : "Correct invoice";
    /// <summary>
    /// The limit 9 is literal text in all three translations, not a placeholder, so a different
    /// limit means editing each string by hand.
    /// </summary>
    public static string ErrNumberOfDigitsBeforeDecimalPart => LanguageService.IsArmenian ? "Ստորակետից առաջ նիշերի քանակը չի կարող գերազանցել 9-ը" : LanguageService.IsRussian ? "Количество символов перед запятой не может быть больше 9-и." : "Number of characters before comma cannot exceed 9";
    public static string Files => LanguageService.IsArmenian ? "Ֆայլեր" : LanguageService.IsRussian ? "Файлы" : "Files";
    public static string Links => LanguageService.IsArmenian ? "Հղումներ" : LanguageService.IsRussian ? "Ссылки" : "Links";
    /// <summary>
    /// {0} is appended after the word, so formatting with 3 gives "Attachments 3" in English.
    /// </summary>
    public static string Attachments => LanguageService.IsArmenian ? "Կցված {0}" : LanguageService.IsRussian ? "Прикрепления {0}" : "Attachments {0}";
    public static string Description => LanguageService.IsArmenian ? "Նկարագրություն" : LanguageService.IsRussian ? "Описание" : "Description";
    public static string Link => LanguageService.IsArmenian ? "Հղում" : LanguageService.IsRussian ? "Ссылка" : "Link";
    public static string SizeKB => LanguageService.IsArmenian ? "Չափը(KB)" : LanguageService.IsRussian ? "Size(KB)" : "Size(KB)";
    /// <summary>
    /// {0} names the kind of object that was edited. Formatting with "invoice" gives "This
    /// \"invoice\" has been changed by another user…" followed by the reload instruction.
    /// </summary>
    public static string ObjectChangedWhenEdited => LanguageService.IsArmenian ? "Այս \"{0}\"-ը Ձեր կողմից խմբագրման ընթացքում փոփոխվել է ուրիշի կողմից: Վերաբեռնեք այն և կրկնեք գործողությունը:" : LanguageService.IsRussian ? "Данный \"{0}\" в процессе вашего редактирования был изменен другим пользователем. Необходимо перечитать его и повторить действие." : "This \"{0}\" has been changed by another user while being edited by You. Reload the object and repeat the operation.";
    /// <summary>
    /// Here {0} is the name and {1} the object kind, although {1} comes first in the English
    /// sentence. Example: ("Main", "Warehouse") gives "\"Warehouse\" with \"Main\" name already
    /// exists."
    /// </summary>
    public static string ObjectWithNameAlreadyExists => LanguageService.IsArmenian ? "\"{0}\" անունով \"{1}\" արդեն գոյություն ունի" : LanguageService.IsRussian ? "\"{1}\" с наименованием \"{0}\" уже существует" : "\"{1}\" with \"{0}\" name already exists.";
    /// <summary>
    /// {0} receives the rejected link text itself.
    /// </summary>
    public static string InvalidLink => LanguageService.IsArmenian ? "Սխալ հղման հասցե` {0}" : LanguageService.IsRussian ? "Неверный адрес ссылки {0}" : "Invalid link - {0}";
    /// <summary>
    /// {0} is inserted into the caption; English places it first and the other two languages place
    /// it last.
    /// </summary>
    public static string GroupEditingErrorsCaption => LanguageService.IsArmenian ? "Խմբային խմբագրման սխալներ` \"{0}\"" : LanguageService.IsRussian ? "Ошибки при групповом редактировании - \"{0}\"" : "\"{0}\" group editing errors";
    public static string AdjustGeoCoordinatesUsingMap => LanguageService.IsArmenian ? "Ճշտել աշխարհագրական կոորդինատները քարտեզով" : LanguageService.IsRussian ? "Указать географические координаты на карте" : "Adjust geo coordinates using map";
    public static string Map => LanguageService.IsArmenian ? "Քարտեզ" : LanguageService.IsRussian ? "Карта" : "Map";
    /// <summary>
    /// {0} is the field, {1} the offending value and {2} the set of disallowed characters, which is
    /// shown as one quoted string rather than one argument per character.
    /// </summary>
    public static string FieldValueContainsIncorrectSymbols => LanguageService.IsArmenian ? "\"{0}\" դաշտի \"{1}\" արժեքը պարունակում է հետևյալ սիմվոլներից մեկը` \"{2}\"" : LanguageService.IsRussian ? "Значение \"{1}\" поля \"{0}\" содержит  один из следующих символов` \"{2}\"" : "\"{0}\" field value \"{1}\" contains following characters: \"{2}\"";
    /// <summary>
    /// The captions from here through ChangeFont set grid layout and appearance options; none of
    /// them takes arguments.
    /// </summary>
    public static string AutoWidthColumns => LanguageService.IsArmenian ? "Ավտոլայնք" : LanguageService.IsRussian ? "Автоширина" : "Auto Width Columns";
    public static string ShowHeaderIn2Lines => LanguageService.IsArmenian ? "Վերնագիրը 2 տողով" : LanguageService.IsRussian ? "2 строки в заголовке" : "2 Lines in Header";
    public static string Themes => LanguageService.IsArmenian ? "Գունային թեմա" : LanguageService.IsRussian ? "Цветовая схема" : "Colors themes";
    public static string Fonts_Interface => LanguageService.IsArmenian ? "Համակարգի տառատեսակը" : LanguageService.IsRussian ? "Шрифт интерфейса" : "Fonts of program interface";
    public static string ChangeFont => LanguageService.IsArmenian ? "Փոխել տառատեսակը" : LanguageService.IsRussian ? "Изменить шрифт" : "Change font";
    public static string AnalysisCaption => LanguageService.IsArmenian ? "Վերլուծություն" : LanguageService.IsRussian ? "Анализ" : "Analysis";
    public static string BestSellers => LanguageService.IsArmenian ? "Լավագույն վաճառվող ապրանքներ" : LanguageService.IsRussian ? "Самые продаваемые товары" : "Bestsellers products";
    /// <summary>
    /// Formatting with 10 yields "(Top 10)", a parenthesised suffix that fits after the BestSellers
    /// caption.
    /// </summary>
    public static string BestSellersTopCount => LanguageService.IsArmenian ? "(առաջին {0}-ը )" : LanguageService.IsRussian ? "(Первые {0})" : "(Top {0})";
    public static string ChartsBy => LanguageService.IsArmenian ? "Դիագրամն ըստ" : LanguageService.IsRussian ? "График по" : "Chart by";
    public static string CompareFeature => LanguageService.IsArmenian ? "Համեմատման ցուցանիշ" : LanguageService.IsRussian ? "Показатель сравнения" : "Result to compare";
    public static string DashBoardWnd1 => LanguageService.IsArmenian ? "Կառավարման վահանակ" : LanguageService.IsRussian ? "Панель мониторинга руководителя" : "Management dashboard";
    /// <summary>
    /// Dayly, Monthly and Yearly hold only the grouping word. In Russian these are dative forms
    /// that read on after ChartsBy, so "График по" followed by "Дням" forms one phrase.
    /// </summary>
    public static string Dayly => LanguageService.IsArmenian ? "Օրերի" : LanguageService.IsRussian ? "Дням" : "Days";
    public static string Income => LanguageService.IsArmenian ? "Եկամուտ" : LanguageService.IsRussian ? "Доходы" : "Income";
    /// <summary>
    /// The maxima of 31 days, 36 weeks and 36 months are written into this message and the next
    /// two. None of them has a placeholder, so changing a limit means editing every translation.
    /// </summary>
    public static string InvalidDaysCount => LanguageService.IsArmenian ? "Օրերի քանակը գերազանցում է թույլատրելի արժեքը` 31" : LanguageService.IsRussian ? "Число дней превышает максимально позволенное значение - 31" : "Days count exceeds the maximum value -31";
    public static string InvalidMonthsCount => LanguageService.IsArmenian ? "Ամիսների քանակը գերազանցում է թույլատրելի արժեքը` 36" : LanguageService.IsRussian ? "Число месяцев превышает максимально позволенное значение - 36" : "Months count exceeds the maximum value -36";
    public static string InvalidWeeksCount => LanguageService.IsArmenian ? "Շաբաթների քանակը գերազանցում է թույլատրելի արժեքը` 36" : LanguageService.IsRussian ? "Число недель превышает максимально позволенное значение - 36" : "Weeks count exceeds the maximum value -36";
    public static string Monthly => LanguageService.IsArmenian ? "Ամիսների" : LanguageService.IsRussian ? "Месяцам" : "Months";
    /// <summary>
    /// ProfitPercent already carries the percent sign in its text, while ProfitWord is the bare
    /// word.
    /// </summary>
    public static string ProfitPercent => LanguageService.IsArmenian ? "Շահույթը (%)" : LanguageService.IsRussian ? "Прибыль (%)" : "Profit (%)";
    public static string ProfitWord => LanguageService.IsArmenian ? "Շահույթ" : LanguageService.IsRussian ? "Прибыль" : "Profit";
    /// <summary>
    /// Top is the bare word; BestSellersTopCount has its own {0} for the count.
    /// </summary>
    public static string Top => LanguageService.IsArmenian ? "Լավագույն" : LanguageService.IsRussian ? "Первые" : "Top";
    public static string Year => LanguageService.IsArmenian ? "Տարի" : LanguageService.IsRussian ? "Год" : "Year";
    public static string Yearly => LanguageService.IsArmenian ? "Տարիների" : LanguageService.IsRussian ? "Годам" : "Years";
    public static string DocumentsExtensions => LanguageService.IsArmenian ? "Փաստաթղթերի ընդլայնումներ" : LanguageService.IsRussian ? "Расширения документов" : "Documents extensions";
    /// <summary>
    /// This message, SystemTreeDefDeleteNotAllowed and SystemUserReportDefDeleteNotAllowed are
    /// fixed refusals for deleting system-defined items, and none takes arguments.
    /// </summary>
    public static string SystemDataViewDefDeleteNotAllowed => LanguageService.IsArmenian ? "Համակարգային դիտելու ձևի ընդլայնման հեռացումը արգելված է:" : LanguageService.IsRussian ? "Удаление системного расширения формы просмотра запрещено" : "System data view extension deletion not allowed";
    public static string SystemTreeDefDeleteNotAllowed => LanguageService.IsArmenian ? "Համակարգային ծառի հեռացումը արգելված է:" : LanguageService.IsRussian ? "Удаление системного описания дерева запрещено" : "System tree deletion not allowed";
    /// <summary>
    /// DefaultForBaseView, SetDefaultOff and SetDefaultOn are the three texts for a view's
    /// default-in-group flag: a label plus its two actions.
    /// </summary>
    public static string DefaultForBaseView => LanguageService.IsArmenian ? "Լռելյայն դիտելու ձև խմբում" : LanguageService.IsRussian ? "Форма просмотра по умолчанию в группе" : "Default for group";
    public static string SetDefaultOff => LanguageService.IsArmenian ? "Հանել լռելյայնությունը" : LanguageService.IsRussian ? "Отключить по умолчанию" : "Set default off";
    public static string SetDefaultOn => LanguageService.IsArmenian ? "Դարձնել լռելյայն" : LanguageService.IsRussian ? "Установить по умолчанию" : "Set default";
    public static string Extensions => LanguageService.IsArmenian ? "Ընդլայնումներ" : LanguageService.IsRussian ? "Расширения" : "Extensions";
    /// <summary>
    /// {0} is the user report's name, placed in quotes.
    /// </summary>
    public static string ConfUserReportDel => LanguageService.IsArmenian ? "Հաստատեք \"{0}\" օգտագործողի հաշվետվության հեռացնելը" : LanguageService.IsRussian ? "Подтверждение удаления пользовательского отчета \"{0}\"" : "Confirm user report \"{0}\" delete.";
    public static string DataSource => LanguageService.IsArmenian ? "Տվյալների աղբյուր" : LanguageService.IsRussian ? "Источник данных" : "Data source";
    public static string DataSourceName => LanguageService.IsArmenian ? "Տվյալների աղբյուրի անվանում" : LanguageService.IsRussian ? "Наименование источника данных" : "Data source name";
    public static string SystemUserReportDefDeleteNotAllowed => LanguageService.IsArmenian ? "Համակարգային օգտագործողի հաշվետվության հեռացումը արգելված է:" : LanguageService.IsRussian ? "Удаление системного пользовательского отчета запрещено" : "System user report deletion not allowed";
    public static string UserReportsDefinitions => LanguageService.IsArmenian ? "Օգտագործողի հաշվետվություններ" : LanguageService.IsRussian ? "Пользовательские отчеты" : "User reports";
    /// <summary>
    /// Down and Up are plain direction captions without placeholders.
    /// </summary>
    public static string Down => LanguageService.IsArmenian ? "Ներքև" : LanguageService.IsRussian ? "Вниз" : "Down";
    public static string CalculateReport => LanguageService.IsArmenian ? "Կատարել" : LanguageService.IsRussian ? "Выполнить" : "Execute";
    public static string Up => LanguageService.IsArmenian ? "Վերև" : LanguageService.IsRussian ? "Вверх" : "Up";
    public static string CorrectWayBill => LanguageService.IsArmenian ? "Ճշգրտել բեռնագիրը" : LanguageService.IsRussian ? "Корректировка накладной" : "Correct WayBill";
    /// <summary>
    /// Each period has a caption plus Begin and End texts for its two bounds, and the removal
    /// period below follows the same three-part pattern.
    /// </summary>
    public static string CreationDatePeriod => LanguageService.IsArmenian ? "Ստեղծման ժամանակահատված" : LanguageService.IsRussian ? "Период создания" : "Creation period";
    public static string CreationDatePeriodBegin => LanguageService.IsArmenian ? "Ստեղծման ժամանակահատվածի սկիզբ" : LanguageService.IsRussian ? "Начало периода создания" : "Creation period begin";
    public static string CreationDatePeriodEnd => LanguageService.IsArmenian ? "Ստեղծման ժամանակահատվածի վերջ" : LanguageService.IsRussian ? "Конец периода создания" : "Creation period end";
    public static string RemovalDatePeriod => LanguageService.IsArmenian ? "Հեռացման ժամանակահատված" : LanguageService.IsRussian ? "Период удаления" : "Removal period";
    public static string RemovalDatePeriodBegin => LanguageService.IsArmenian ? "Հեռացման ժամանակահատվածի սկիզբ" : LanguageService.IsRussian ? "Начало периода удаления" : "Removal period begin";
    public static string RemovalDatePeriodEnd => LanguageService.IsArmenian ? "Հեռացման ժամանակահատվածի վերջ" : LanguageService.IsRussian ? "Конец периода удаления" : "Removal period end";
    /// <summary>
    /// ExpandLevel has no placeholder; the numbered form is ExpandToLevel.
    /// </summary>
    public static string ExpandLevel => LanguageService.IsArmenian ? "Բացել մակարդակներով" : LanguageService.IsRussian ? "Открыть по уровням" : "Expand by grouping level";
    /// <summary>
    /// {0} is the level number. The Russian text adds an ordinal ending after the placeholder, so 2
    /// gives "Открыть 2-й  уровень".
    /// </summary>
    public static string ExpandToLevel => LanguageService.IsArmenian ? "Բացել {0} մակարդակը" : LanguageService.IsRussian ? "Открыть {0}-й  уровень" : "Expand level {0}";
    public static string DeleteSelected => LanguageService.IsArmenian ? "Հեռացնել նշվածները" : LanguageService.IsRussian ? "Удалить выделенные строки" : "Delete selected";
    public static string Matched => LanguageService.IsArmenian ? "Համընկնում է" : LanguageService.IsRussian ? "Соответствует" : "Matched";
    /// <summary>
    /// {0} is the name of the compared item that differs. For example, "Price" gives "\"Price\" is
    /// different." in English.
    /// </summary>
    public static string b2bProductComparisonNotEqual => LanguageService.IsArmenian ? "\"{0}\"-ը տարբեր է։" : LanguageService.IsRussian ? "\"{0}\" отличается." : "\"{0}\" is different.";
    /// <summary>
    /// Every b2b-related text from here on embeds the platform's host name literally, so renaming
    /// the platform means editing each translation of each entry.
    /// </summary>
    public static string b2bSystem => LanguageService.IsArmenian ? "b2b.quatavik հարթակ" : LanguageService.IsRussian ? "b2b.quatavik " : "b2b.quatavik";
    public static string CompareWithB2B => LanguageService.IsArmenian ? "Համեմատել b2b.quatavik հարթակի հետ" : LanguageService.IsRussian ? "Сравнить с b2b.quatavik" : "Compare with  b2b.quatavik";
    public static string PublishToB2B => LanguageService.IsArmenian ? "Հրապարակել b2b.quatavik հարթակում" : LanguageService.IsRussian ? "Опубликовать на b2b.quatavik" : "Publish to b2b.quatavik";
    public static string Compare => LanguageService.IsArmenian ? "Համեմատել" : LanguageService.IsRussian ? "Сравнение" : "Compare";
    public static string DataStoredInB2B => LanguageService.IsArmenian ? "Տվյալները գրանցված  b2b.quatavik հարթակում" : LanguageService.IsRussian ? "Данные записанные на b2b.quatavik" : "Data registered in b2b.quatavik";
    public static string ImportFromB2B => LanguageService.IsArmenian ? "Ներմուծել b2b.quatavik հարթակից" : LanguageService.IsRussian ? "Импортировать из b2b.quatavik" : "Import from b2b.quatavik";
    public static string ImportFromB2BCompleted => LanguageService.IsArmenian ? "Տվյալները բարեհաջող ներմուծվեցին b2b.quatavik հարթակից" : LanguageService.IsRussian ? "Данные благополучно импортированы из b2b.quatavik" : "The data import from b2b.quatavik successfully completed.";
    /// <summary>
    /// SendDataTob2b and SendByEmail are action captions; Sendedbyb2b and SendedbyEMail below are
    /// their past-tense status texts.
    /// </summary>
    public static string SendDataTob2b => LanguageService.IsArmenian ? "Ուղարկել տվյալները b2b.quatavik հարթակ" : LanguageService.IsRussian ? "Отправить данные на b2b.quatavik " : "Send data to b2b.quatavik";
    public static string AddPartnersFromB2B => LanguageService.IsArmenian ? "Ավելացնել գործընկերներ" : LanguageService.IsRussian ? "Добавить партнеров" : "Add partner";
    /// <summary>
    /// The two lookup texts, by name here and by taxpayer ID next, have not-found counterparts.
    /// PartnerNotExistInB2B takes the taxpayer ID as {0}, while PartnerWithNameDoesNotExistInB2B
    /// takes no argument.
    /// </summary>
    public static string LoadPartnerFromName => LanguageService.IsArmenian ? "Լրացնել գործընկերոջ տվյալները անվանման հիման վրա b2b.quatavik հարթակից" : LanguageService.IsRussian ? "Заполнить данные партнера из b2b.quatavik по наименованию" : "Fill partner’s data based on the name from b2b.quatavik";
    public static string LoadPartnerFromTIN => LanguageService.IsArmenian ? "Լրացնել գործընկերոջ տվյալները ՀՎՀՀ-ի հիման վրա b2b.quatavik հարթակից" : LanguageService.IsRussian ? "Заполнить данные партнера из b2b.quatavik по ИНН коду" : "Fill partner’s data based on Taxpayer’s ID from b2b.quatavik";
    public static string LogCommentImportedFromB2B => LanguageService.IsArmenian ? "Ներմուծված է b2b.quatavik հարթակից" : LanguageService.IsRussian ? "Импортировано из b2b.quatavik" : "Imported from b2b.quatavik";
    public static string PartnerDataFromB2B => LanguageService.IsArmenian ? "Գործընկերոջ տվյալները  b2b.quatavik հարթակում " : LanguageService.IsRussian ? "Данные партнера в портале b2b.quatavik" : "Partner's data from b2b.quatavik";
    public static string PartnerNotExistInB2B => LanguageService.IsArmenian ? "\"{0}\" ՀՎՀՀ-ով գործընկերը բացակայում է  b2b.quatavik հարթակում" : LanguageService.IsRussian ? "Партнер с ИНН \"{0}\" отсутствует в b2b.quatavik" : "Partner with \"{0}\" Taxpayer ID is missing in b2b.quatavik";
    public static string PartnerWithNameDoesNotExistInB2B => LanguageService.IsArmenian ? "Մուտքագրված անվանումով կազմակերպություն չի հայտնաբերվել" : LanguageService.IsRussian ? "Организация с указанным наименованием не найдена" : "With imputed data no company has been found";
    /// <summary>
    /// {0} is the number of the order-to-supplier document whose supplier taxpayer ID differs from
    /// the one in the options.
    /// </summary>
    public static string ReceivedPOTaxCodeIncorrect => LanguageService.IsArmenian ? "{0} համարով պատվեր մատակարարին փաստաթղթի մատակարարի ՀՎՀՀ-ն տարբեր է դրույթներում նշված ՀՎՀՀ-ից" : LanguageService.IsRussian ? "ИНН код поставщика в Заказе поставщику с номером {0} отличается от ИНН кода в настройках организации" : "Taxpayer ID in Order to supplier document {0} is different from Taxpayer ID in Options";
    public static string SendByEmail => LanguageService.IsArmenian ? "Ուղարկել էլ. փոստով" : LanguageService.IsRussian ? "Отправить по эл. почте" : "Send by Email";
    public static string Sendedbyb2b => LanguageService.IsArmenian ? "Ուղարկված է b2b.quatavik հարթակ" : LanguageService.IsRussian ? "Отправлено на b2b.quatavik" : "Sent to b2b.quatavik";
    public static string SendedbyEMail => LanguageService.IsArmenian ? "Ուղարկված է էլ. փոստով" : LanguageService.IsRussian ? "Отправлен по эл. почте" : "Sent by Email";
    public static string SettlementAccountsStoredInB2B => LanguageService.IsArmenian ? "Հաշվարկային հաշիվները գրանցված  b2b.quatavik հարթակում" : LanguageService.IsRussian ? "Расчетные счета зарегистрированные на b2b.quatavik" : "Settlement accounts registered in b2b.quatavik";
    public static string ViewOrganizationFromB2B => LanguageService.IsArmenian ? "Դիտել ՀՎՀՀ-ի տվյալները  b2b.quatavik հարթակում" : LanguageService.IsRussian ? "Просмотр ИНН кода в портале b2b.quatavik" : "View ogranization data by TaxCode from b2b.quatavik";
    public static string OrganizationDataOnB2B => LanguageService.IsArmenian ? "Կազմակերպության տվյալները b2b.quatavik հարթակում" : LanguageService.IsRussian ? "Данные организации на b2b.quatavik" : "Organization data on b2b.quatavik";
    public static string b2bPartnerComparisonPartlNotFoundInB2B => LanguageService.IsArmenian ? "Գործընկերը գտնված չէ b2b.quatavik հարթակի կազմակերպությունների ցուցակում" : LanguageService.IsRussian ? "Партнер не найден в списке организаций на b2b.quatavik" : "Partner is not found in companies list of b2b.quatavik";
    /// <summary>
    /// ShowClosed and ShowEqualRows are toggle captions and take no arguments.
    /// </summary>
    public static string ShowClosed => LanguageService.IsArmenian ? "Ցույց տալ փակվածները" : LanguageService.IsRussian ? "Показать закрытые" : "Show closed";
    public static string ShowEqualRows => LanguageService.IsArmenian ? "Ցույց տալ համարժեք տողերը" : LanguageService.IsRussian ? "Показать одинаковые строки" : "Show equal rows";
    public static string OpenPOJournal => LanguageService.IsArmenian ? "Բացե՞լ տրված պատվերների մատյանը" : LanguageService.IsRussian ? "Открыть журнал данных заказов?" : "Open Orders journal";
    public static string Fraction => LanguageService.IsArmenian ? "Կոտորակային մաս" : LanguageService.IsRussian ? "Дробный" : "Fractional part";
    /// <summary>
    /// The wording matches CompareWithB2B but refers to the marked rows only.
    /// </summary>
    public static string CompareSelectedWithB2B => LanguageService.IsArmenian ? "Համեմատել նշվածները b2b.quatavik հարթակի հետ" : LanguageService.IsRussian ? "Сравнить помеченные с b2b.quatavik" : "Compare selected with b2b.quatavik";
  }
}
