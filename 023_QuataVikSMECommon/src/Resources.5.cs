/*
 * Supplies user-facing text in Armenian, Russian or English for one part of the partial Resources
 * class. It covers service-call errors, update checks, layout and spreadsheet commands, directory
 * and tree validation messages, and weekday names. Every property checks
 * LanguageService.IsArmenian first and LanguageService.IsRussian second, and falls back to English
 * when neither is true, so Armenian wins if both flags are set. Each getter is expression-bodied,
 * so the flags are read on every access and a language switch shows up on the next read without
 * any reload. Many strings hold composite-format placeholders such as {0} and {1}, and the index,
 * not the position in the sentence, decides which argument lands where.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// {0} is the service name; all three languages use only that one index, so a single argument
    /// fills every variant. Caching this value in a static field would freeze it in whatever
    /// language was active when it was first read.
    /// </summary>
    public static string CommunicationFail => LanguageService.IsArmenian
        ? "{0} սերվիսի հետ կապը խզվել է:"
        : LanguageService.IsRussian ? "Разрыв соединения с сервисом {0}" : "Communication with {0} service failed.";

    /// <summary>
    /// Same single-argument shape as CommunicationFail, with {0} as the service name. Callers can
    /// swap between the failure, timeout and unexpected-error texts without changing their
    /// arguments.
    /// </summary>
    public static string ServiceCallTimeOut => LanguageService.IsArmenian
        ? "{0} սերվիսին հարցման ժամանակը սպառվել է:"
        : LanguageService.IsRussian ? "Период запроса к сервису {0} истек." : "{0} service call timed out.";

    /// <summary>
    /// Third member of the service-call error set. It takes one {0} argument like the other two, so
    /// the same formatting call works whichever of the three is picked.
    /// </summary>
    public static string ServiceCallUnexpectedError => LanguageService.IsArmenian
        ? "Անսպասելի սխալ {0} սերվիսի կանչի ժամանակ:"
        : LanguageService.IsRussian ? "Неожиданная ошибка при вызове сервиса {0}." : "Unexpected error occurred during call to {0} service.";

    /// <summary>
    /// Plain labels with no placeholders. They can be shown as-is without a formatting call.
    /// </summary>
    public static string ExciseSumm => LanguageService.IsArmenian ? "Ակցիզային գումար" : LanguageService.IsRussian ? "Сумма акциза" : "Excise amount";
    public static string IPAddress => LanguageService.IsArmenian ? "IP հասցե" : LanguageService.IsRussian ? "IP-адрес" : "IP Address";

    /// <summary>
    /// Worded as a yes/no question in every language. The prompt says the document must be saved
    /// (registered) before the operation can continue.
    /// </summary>
    public static string SaveAndContinue => LanguageService.IsArmenian
        ? "Տվյալ գործողությունը կատարելու համար փաստաթուղթը պետք է գրանցված լինի: Գրանցե՞լ և շարունակե՞լ:"
        : LanguageService.IsRussian
            ? "Для данной операции документ должен быть зарегистрирован. Регистрировать и продолжить?"
            : "To continue operation the document must be saved. Do you want to save it?";

    /// <summary>
    /// Caption for a scaling percentage. The number itself is not part of the string.
    /// </summary>
    public static string ScalePercent => LanguageService.IsArmenian ? "Սկզբնական չափսի տոկոս" : LanguageService.IsRussian ? "Процент начального размера" : "Scale to % of original size";
    public static string FileNew => LanguageService.IsArmenian ? "Նոր ֆայլ" : LanguageService.IsRussian ? "Новый файл" : "New File";
    public static string FileSaveAs => LanguageService.IsArmenian ? "Հիշել որպես..." : LanguageService.IsRussian ? "Сохранить как..." : "Save as...";

    /// <summary>
    /// The placeholder sits in a different spot per language: mid-sentence and wrapped in spaces in
    /// Armenian, but glued straight onto the last word in Russian and English. Any spacing the
    /// inserted text needs in those two languages must come from the argument itself.
    /// </summary>
    public static string SpreadSheetMode => LanguageService.IsArmenian
        ? "Բերել հաշվետվությունները էլեկտրոնային {0} աղյուսակի տեսքով"
        : LanguageService.IsRussian ? "Отчеты выводить в виде эл. таблиц{0}" : "Show reports in a Spreadsheet mode{0}";

    public static string NewSpreadSheet => LanguageService.IsArmenian ? "Նոր էլ. աղյուսակ" : LanguageService.IsRussian ? "Новая эл. таблица" : "New Spreadsheet";
    public static string SpreadSheet => LanguageService.IsArmenian ? "Էլեկտրոնային աղյուսակ" : LanguageService.IsRussian ? "Электронная таблица" : "SpreadSheet";
    public static string OpenSpreadSheet => LanguageService.IsArmenian ? "Բացել էլ. աղյուսակ" : LanguageService.IsRussian ? "Открыть эл. таблицу" : "Open Spreadsheet";
    /// <summary>
    /// The Armenian and Russian texts say the user lacks permission for this operation, while the
    /// English one is the shorter "Access denied".
    /// </summary>
    public static string AccessDenied => LanguageService.IsArmenian ? "Այս գործողությունը կատարելու իրավասություն չունեք" : LanguageService.IsRussian ? "Для данной операции недостаточно прав доступа" : "Access denied";

    /// <summary>
    /// A single caption holds both actions, separated by a pipe with spaces on each side, in all
    /// three languages.
    /// </summary>
    public static string ExpandCollapseNodes => LanguageService.IsArmenian ? "Բացել | Փակել" : LanguageService.IsRussian ? "Открыть | Закрыть" : "Expand | Collapse";

    public static string RestoreCloudConnection => LanguageService.IsArmenian ? "Վերականգնել կապը դեպի ամպային ծառայություններ" : LanguageService.IsRussian ? "Восстановить подключение к облачным сервисам" : "Restore connection to cloud services";

    public static string ExportToXML => LanguageService.IsArmenian ? "Արտահանել XML" : LanguageService.IsRussian ? "Экспорт в XML-файл" : "Export to XML";

    public static string LayoutClear => LanguageService.IsArmenian ? "Վերականգնել նախնական տեսքը" : LanguageService.IsRussian ? "Восстановить представление по умолчанию" : "Restore default layout";
    /// <summary>
    /// {0} is the layout name that is already taken. Only the English text goes on to ask for
    /// another name.
    /// </summary>
    public static string LayoutDuplicate => LanguageService.IsArmenian ? "{0} անունով հաշվետվության տեսք արդեն գոյություն ունի" : LanguageService.IsRussian ? "Вид отчета с именем {0} уже существует" : "Report layout {0} already exists. Choose another name.";
    public static string LayoutEditLoad => LanguageService.IsArmenian ? "Խմբագրել/Բեռնել" : LanguageService.IsRussian ? "Изменить/Выбрать" : "Edit/Load";
    public static string LayoutLoad => LanguageService.IsArmenian ? "Բեռնել" : LanguageService.IsRussian ? "Выбрать представление" : "Load";
    public static string LayoutTitle => LanguageService.IsArmenian ? "Հաշվետվության տեսք" : LanguageService.IsRussian ? "Настройка представления" : "Report layout";
    /// <summary>
    /// All three branches return the same text, so the language flags have no effect on the result.
    /// The leading space lets the text be appended directly after other content without adding a
    /// separator.
    /// </summary>
    public static string PrintedByAsSystemWebPage => LanguageService.IsArmenian ? " (Orbital Ledger - www.orbital-ledger.example)" : LanguageService.IsRussian ? " (Orbital Ledger - www.orbital-ledger.example)" : " (Orbital Ledger - www.orbital-ledger.example)";

    /// <summary>
    /// The update-related strings from here to UpdateAvailable have no placeholders.
    /// </summary>
    public static string ErrorWhileCheckingForUpdates => LanguageService.IsArmenian ? "Թարմացումների ստուգման ժամանակ տեղի ունեցավ սխալ" : LanguageService.IsRussian ? "Во время проверки обновлений произошла ошибка" : "Error while checking for updates";
    public static string CheckForUpdates => LanguageService.IsArmenian ? "Ստուգել թարմացումները" : LanguageService.IsRussian ? "Проверка обновлений" : "Check for updates";
    public static string NoUpdatesAreFound => LanguageService.IsArmenian ? "Թարմացումներ չեն հայտնաբերվել" : LanguageService.IsRussian ? "Обновлений не обнаружено" : "No updates are found";
    public static string UpdateServerNotFound => LanguageService.IsArmenian ? "Թարմացումների կայքը հասանելի չէ" : LanguageService.IsRussian ? "Веб-страница обновлений недоступна" : "The update server not found";
    public static string ForUpdateMustUpdateKey => LanguageService.IsArmenian ? "Թարմացումները ստանալու համար անհրաժեշտ է թարմացնել բանալու տարբերակը:" : LanguageService.IsRussian ? "Для получения обновления необходимо обновить версию ключа." : "For getting update you must update key version";
    /// <summary>
    /// This prompt warns that the program closes during installation and then asks for
    /// confirmation.
    /// </summary>
    public static string InstallUpdateQ => LanguageService.IsArmenian ? "Թարմացումների տեղադրման ժամանակ համակարգը կփակվի: Տեղադրե՞լ թարմացումները:" : LanguageService.IsRussian ? "Во время обновления программа закрывается. Начать обновления?" : "When installing the update, the program will be closed. Install Updates?";
    /// <summary>
    /// Repeats the warning and question of InstallUpdateQ, preceded by a statement that updates
    /// were found.
    /// </summary>
    public static string ThereAreUpdatesAvailable => LanguageService.IsArmenian ? "Գտնված են թարմացումներ: Թարմացումների տեղադրման ժամանակ համակարգը կփակվի: Տեղադրե՞լ թարմացումները:" : LanguageService.IsRussian ? "Найдены обновления. Во время обновления программа закрывается. Начать обновления?" : "Updates are available. When installing the update, the program will be closed. Install Updates?";
    public static string UpdateAvailable => LanguageService.IsArmenian ? "Հասանելի է համակարգի թարմացումը" : LanguageService.IsRussian ? "Доступно новое обновление программы" : "Update available";

    /// <summary>
    /// The English text is identical to LayoutClear's English text, but the Armenian and Russian
    /// texts differ from it. A lookup by English text cannot tell the two apart.
    /// </summary>
    public static string LayoutRestoreDefault => LanguageService.IsArmenian ? "Սկզբնական տեսք" : LanguageService.IsRussian ? "Представление по умолчанию" : "Restore default layout";

    /// <summary>
    /// Takes three arguments: {0} is the database name, {1} the database version and {2} the system
    /// version. For example, passing "Main", "5" and "6" yields an English message naming database
    /// "Main" with version (5) against system version (6).
    /// </summary>
    public static string DifferentProgramAndDBVersions => LanguageService.IsArmenian
        ? "Չի թույլատրվում ինդեքսավորել \"{0}\" տվյալների պահոցը. վերջինիս տարբերակը ({1}) տարբերվում է համակարգի տարբերակից ({2}):"
        : LanguageService.IsRussian
            ? "Не допускается индексация БД \"{0}\": версия ({1}) последней отличается от версии  ({2}) системы."
            : "Indexing not allowed for database \"{0}\". Database version ({1}) is differs from system version ({2}):";

    public static string SWIFTCODE => LanguageService.IsArmenian ? "SWIFT կոդ" : LanguageService.IsRussian ? "SWIFT код" : "SWIFT code";

    /// <summary>
    /// The Russian text ends with a trailing space that the other two do not have.
    /// </summary>
    public static string TreeView => LanguageService.IsArmenian ? "Ծառատիպ տեսք" : LanguageService.IsRussian ? "Реж. просмотра - Древовидный " : "Tree-View";
    public static string Week => LanguageService.IsArmenian ? "Շաբաթ" : LanguageService.IsRussian ? "Неделя" : "Week";
    /// <summary>
    /// Holds a form that fits after a word such as "by" in Armenian and Russian, while the English
    /// text stands alone as "Weekly".
    /// </summary>
    public static string Weekly => LanguageService.IsArmenian ? "Շաբաթների" : LanguageService.IsRussian ? "Неделям" : "Weekly";
    public static string BankCode => LanguageService.IsArmenian ? "Բանկի կոդ" : LanguageService.IsRussian ? "Код банка" : "Bank's code";
    public static string EditCodeOfDirectories => LanguageService.IsArmenian ? "Խմբագրել կոդը" : LanguageService.IsRussian ? "Редактировать код" : "Edit code";
    public static string NewCode => LanguageService.IsArmenian ? "Նոր կոդ" : LanguageService.IsRussian ? "Новый код" : "New code";
    /// <summary>
    /// A message for when an edited code equals the old one. Pair it with OldCode and NewCode from
    /// the same edit form.
    /// </summary>
    public static string NewCodeEqualToOldCode => LanguageService.IsArmenian ? "Նոր կոդը հավասար է հին կոդին" : LanguageService.IsRussian ? "Новый код равен текущему коду" : "New code equal to old code";
    public static string OldCode => LanguageService.IsArmenian ? "Հին կոդ" : LanguageService.IsRussian ? "Старый (текущий) код" : "Old code";
    /// <summary>
    /// {0} is the code and {1} the directory name, in the same order in all three languages.
    /// </summary>
    public static string CodeNotExistDir => LanguageService.IsArmenian ? "\"{0}\" կոդը բացակայում է \"{1}\" տեղեկատուից" : LanguageService.IsRussian ? "\"{0}\" код отсутствует в справочнике \"{1}\"" : "\"{0}\" code is missing from \"{1}\" directory";
    /// <summary>
    /// Validation messages for tree nodes. ErrChildasParent covers a node set as its own parent,
    /// and ErrDeleteChildrenExist covers deleting a node that has children.
    /// </summary>
    public static string ErrChildasParent => LanguageService.IsArmenian ? "Հանգույցը չի կարող ինքն իր կուտակիչը լինել" : LanguageService.IsRussian ? "Значение родительского узла совпадает со значением узла" : "Node cannot be as parent of itself";
    public static string ErrDeleteChildrenExist => LanguageService.IsArmenian ? "Կուտակիչ հանգույցը չի թույլատրվում հեռացնել" : LanguageService.IsRussian ? "Удаление родительского узла запрещено" : "Parent node cannot be deleted";
    /// <summary>
    /// {0} is the node and {1} the tree. This matches the argument order used by CodeNotExistDir.
    /// </summary>
    public static string NodeNotExistTree => LanguageService.IsArmenian ? "\"{0}\" հանգույցը բացակայում է \"{1}\" ծառից" : LanguageService.IsRussian ? "Узел \"{0}\" отсутствует в дереве \"{1}\"" : "\"{0}\" node is missing from \"{1}\" tree";
    public static string ValidateDepthLevIsLimit => LanguageService.IsArmenian ? "Այդ աստիճան մակարդակների խորությունը հնարավոր չէ ապահովել" : LanguageService.IsRussian ? "Невозможно обеспечить глубину уровней такой степени" : "It is impossible to provide that level depth";
    /// <summary>
    /// {0} is the user and {1} the menu item. The Russian sentence places {1} before {0}, which
    /// works because composite formatting picks arguments by index, so callers pass the user first
    /// in every language.
    /// </summary>
    public static string MenuItemNotAllowedForUser => LanguageService.IsArmenian ? "{0} օգտագործողին \"{1}\" ցանկի կետը հասանելի չէ" : LanguageService.IsRussian ? "Команда списка \"{1}\" недоступно пользователю {0}" : "For {0} user \"{1}\" menu item is not available";
    public static string Aborting => LanguageService.IsArmenian ? "Ընդհատվում է" : LanguageService.IsRussian ? "Прерывается" : "Aborting";
    public static string CaptionLen => LanguageService.IsArmenian ? "Անվանման երկարություն" : LanguageService.IsRussian ? "Длина наименования" : "Caption length";
    /// <summary>
    /// {0} is the code and {1} the directory, as in CodeNotExistDir. The message reports a node
    /// that is not at the last level.
    /// </summary>
    public static string CodeIsNorLeaf => LanguageService.IsArmenian ? "\"{0}\" կոդով հանգույցը \"{1}\" տեղեկատուում վերջին մակարդակի չէ:" : LanguageService.IsRussian ? "Код \"{0}\" в справочнике \"{1}\" узел не последнего уровня." : "The node with \"{0}\" code is not leaf node from \"{1}\" directory.";
    public static string CodeLen => LanguageService.IsArmenian ? "Կոդի երկարություն" : LanguageService.IsRussian ? "Длина кода" : "Code length";
    /// <summary>
    /// {0} is the group and {1} the data view. The English and Russian texts name {1} before {0},
    /// but callers still pass the group first.
    /// </summary>
    public static string ConfDataViewDel => LanguageService.IsArmenian ? "Հաստատեք \"{0}\" խմբի \"{1}\" դիտելու ձևի հեռացնելը" : LanguageService.IsRussian ? "Подтверждение удаления расширения формы просмотра \"{1}\" группы \"{0}\"" : "Confirm data view \"{1}\" group \"{0}\" delete.";
    /// <summary>
    /// The "not unique" and "not found" messages for data items, strings, trees and constants each
    /// take one {0} name argument.
    /// </summary>
    public static string DataItemHasMultipleDefinitions => LanguageService.IsArmenian ? "'{0}' տվյալի տարրը նկարագրված է բազմակի անգամ:" : LanguageService.IsRussian ? "Элемент данных '{0}' описан многократно." : "Data item '{0}' has multiple definitions.";
    public static string DataItemNotExists => LanguageService.IsArmenian ? "'{0}' անունով տվյալի տարրը գոյություն չունի:" : LanguageService.IsRussian ? "Элемент данных с именем '{0}' не существует" : "The data item named '{0}' does not exist.";
    /// <summary>
    /// A calculated data item named in {0} cannot be used in the user interface.
    /// </summary>
    public static string DataItemNotForUI => LanguageService.IsArmenian ? "'{0}' անունով տվյալի տարրը հաշվարկվող է և հետևաբար չի կարող օգտագործվել ինտերֆեյսում:" : LanguageService.IsRussian ? "Расчетный элемент данных \"{0}\"  не может быть применен в интерфейсе" : "Data item '{0}' es calculated and therefore can not be used for user interface.";
    public static string DataViewDefinition => LanguageService.IsArmenian ? "Դիտելու ձև" : LanguageService.IsRussian ? "Форма просмотра" : "Data view";
    public static string DataViewsExtensions => LanguageService.IsArmenian ? "Դիտելու ձևերի ընդլայնումներ" : LanguageService.IsRussian ? "Расширения форм просмотров" : "Data views extensions";
    public static string DocumentBased => LanguageService.IsArmenian ? "Պարունակում է փաստաթղթեր" : LanguageService.IsRussian ? "Содержит документы" : "Document based";
    public static string Group => LanguageService.IsArmenian ? "Խումբ" : LanguageService.IsRussian ? "Группа" : "Group";
    public static string GroupName => LanguageService.IsArmenian ? "Խմբի անվանում" : LanguageService.IsRussian ? "Наименование группы" : "Group name";
    public static string HasExtension => LanguageService.IsArmenian ? "Ընդլայնում" : LanguageService.IsRussian ? "Расширение" : "Extension";
    /// <summary>
    /// The Invalid… messages take the offending name or value as {0}. The range-based ones that
    /// follow add bounds as {1} and {2}.
    /// </summary>
    public static string InvalidColumnName => LanguageService.IsArmenian ? "Սխալ սյան անուն \"{0}\":" : LanguageService.IsRussian ? "Имя \"{0}\" неверной колонки." : "Invalid column name \"{0}\".";
    public static string InvalidIdentifier => LanguageService.IsArmenian ? "Սխալ իդենտիֆիկատոր` {0}" : LanguageService.IsRussian ? "Неверный идентификатор {0}" : "Invalid Identifier - {0}";
    public static string InvalidIntegerExpression => LanguageService.IsArmenian ? "Սխալ ամբողջ թիվ` - '{0}':" : LanguageService.IsRussian ? "Неверное целое число - '{0}'." : "Invalid integer expression - '{0}'.";
    /// <summary>
    /// {0} is the field name, {1} the lower bound and {2} the upper bound. The English sentence
    /// puts the name last, but the argument order stays the same; for example, arguments "Qty", 1
    /// and 18 give "between 1 and 18, number name Qty".
    /// </summary>
    public static string InvalidNumberLength => LanguageService.IsArmenian ? "'{0}' թվային դաշտի երկարությունը դուրս է {1} - {2} միջակայքից:" : LanguageService.IsRussian ? "Длина числового поля '{0}' выходит за пределы диапазона {1} - {2}." : "Number data item length must be between {1} and {2}, number name {0}.";
    public static string InvalidNumberPrecision => LanguageService.IsArmenian ? "'{0}' թվային դաշտի ճշգրտությունը դուրս է {1} - {2} միջակայքից:" : LanguageService.IsRussian ? "Точность числового поля '{0}'  выходит за пределы диапазона {1} - {2}." : "Number data item precision must be between {1} and {2}, number name {0}.";
    /// <summary>
    /// Here {1} is the length and {2} the precision that do not match each other, unlike the two
    /// messages above, where {1} and {2} are the bounds of a range.
    /// </summary>
    public static string InvalidNumberPrecisionForLength => LanguageService.IsArmenian ? "'{0}' թվային դաշտի {2} ճշգրտությունը չի համապատասխանում {1} երկարությանը:" : LanguageService.IsRussian ? "Точность {2} числового поля '{0}' не соответствует длине  {1}." : "For number data item inconsistent length {1} and precision {2} values , number name {0}.";
    /// <summary>
    /// The string-length and tree caption/code length messages follow InvalidNumberLength's order:
    /// name, then lower and upper bound.
    /// </summary>
    public static string InvalidStringLength => LanguageService.IsArmenian ? "'{0}' տողային դաշտի երկարությունը դուրս է {1} - {2} միջակայքից:" : LanguageService.IsRussian ? "Длина поля \"{0}\" типа строка превышает интервал {1} - {2} ." : "String data item length must be between {1} and {2}, string name {0}.";
    public static string InvalidTreeCaptionLength => LanguageService.IsArmenian ? "'{0}' ծառում անվանման երկարությունը դուրս է {1} - {2} միջակայքից:" : LanguageService.IsRussian ? "Длина поля Наименование дерева \"{0}\" превышает интервал {1} - {2} ." : "Tree caption length must be between {1} and {2}, tree name {0}.";
    public static string InvalidTreeCodeLength => LanguageService.IsArmenian ? "'{0}' ծառում կոդի երկարությունը դուրս է {1} - {2} միջակայքից:" : LanguageService.IsRussian ? "Длина поля Код дерева \"{0}\" выходит за пределы диапазона {1} - {2} ." : "Tree code length must be between {1} and {2}, tree name {0}.";
    public static string Multilevel => LanguageService.IsArmenian ? "Ծառատիպ" : LanguageService.IsRussian ? "Многоуровневый" : "Multilevel";
    /// <summary>
    /// {0} is the parent node that still has open children. The message fits a close operation that
    /// must be refused while any child is open.
    /// </summary>
    public static string NodeHasOpenChilds => LanguageService.IsArmenian ? "\"{0}\" հանգույցը ունի բաց զավակ հանգույց(ներ)" : LanguageService.IsRussian ? "Имеются открытые узлы подчиненные родительскому узлу \"{0}\"" : "\"{0}\" node has open child node(s)";
    public static string NodeName => LanguageService.IsArmenian ? "Հանգույցի անվանում" : LanguageService.IsRussian ? "Наименование узла" : "Node name";
    public static string PrefixBased => LanguageService.IsArmenian ? "Նախածանցային" : LanguageService.IsRussian ? "Префиксное" : "Prefix based";
    public static string StringHasMultipleDefinitions => LanguageService.IsArmenian ? "'{0}' տողը նկարագրված է բազմակի անգամ:" : LanguageService.IsRussian ? "Строка '{0}' описана многократно" : "String '{0}' has multiple definitions.";
    /// <summary>
    /// {0} is the resource identifier that could not be found. The English text wraps it in
    /// typographic quotes rather than plain apostrophes.
    /// </summary>
    public static string StringResourceNotFound => LanguageService.IsArmenian ? "'{0}' իդենտիֆիկատորով տողային ռեսուրսը գոյություն չունի" : LanguageService.IsRussian ? "Текстовый ресурс с идентификатором {0} не найден" : "String resource with ‘{0}’ id is not found";
    public static string System => LanguageService.IsArmenian ? "Համակարգային" : LanguageService.IsRussian ? "Системный" : "System";
    /// <summary>
    /// The English text "Accessory directories" and the Russian text "Trees" label the same thing.
    /// </summary>
    public static string TreeDefs => LanguageService.IsArmenian ? "Օժանդակ տեղեկատուներ" : LanguageService.IsRussian ? "Деревья" : "Accessory directories";
    public static string TreeHasMultipleDefinitions => LanguageService.IsArmenian ? "'{0}' ծառը նկարագրված է բազմակի անգամ:" : LanguageService.IsRussian ? "Дерево '{0}' описано многократно" : "Tree '{0}' has multiple definitions.";
    public static string TreeNode => LanguageService.IsArmenian ? "Ծառի հանգույց" : LanguageService.IsRussian ? "Узел дерева" : "Treenode";
    public static string TreeNotExists => LanguageService.IsArmenian ? "'{0}' ծառը գոյություն չունի:" : LanguageService.IsRussian ? "Дерево '{0}' не существует" : "The tree '{0}' does not exist.";
    /// <summary>
    /// Closed and Opened pair up as node or item states.
    /// </summary>
    public static string Closed => LanguageService.IsArmenian ? "Փակված" : LanguageService.IsRussian ? "Закрыто" : "Closed";
    public static string CodeNextNumbers => LanguageService.IsArmenian ? "Կոդի հերթական համար" : LanguageService.IsRussian ? "Порядковый номер кода" : "Next number of code";
    public static string ConstantHasMultipleDefinitions => LanguageService.IsArmenian ? "'{0}' կոնստանտը նկարագրված է բազմակի անգամ:" : LanguageService.IsRussian ? "Константа '{0}' описана многократно." : "Constant '{0}' has multiple definitions.";
    public static string Opened => LanguageService.IsArmenian ? "Բացվել է" : LanguageService.IsRussian ? "Открыто" : "Opened";
    public static string Parent => LanguageService.IsArmenian ? "Կուտակիչ" : LanguageService.IsRussian ? "Родитель" : "Parent";
    /// <summary>
    /// {0} is the node and {1} its closed parent. The Armenian and Russian texts place {1} next to
    /// the word for the parent node.
    /// </summary>
    public static string ParentNodeIsClosed => LanguageService.IsArmenian ? "\"{0}\"-ի \"{1}\" կուտակիչ հանգույցը փակ է" : LanguageService.IsRussian ? "Родительский узел \"{1}\" для \"{0}\" закрыт" : "\"{0}\" \"{1}\" parent node is closed";
    /// <summary>
    /// {0} is the name of the item whose log is shown. In English it goes before "log", and in
    /// Russian it goes after the word for history.
    /// </summary>
    public static string DirectoryItemLogCaption => LanguageService.IsArmenian ? "{0} պատմություն" : LanguageService.IsRussian ? "История {0}" : "{0} log";
    /// <summary>
    /// Disable and Enable are paired actions for switching an item between passive and active.
    /// </summary>
    public static string Disable => LanguageService.IsArmenian ? "Դարձնել պասիվ" : LanguageService.IsRussian ? "Деактивировать" : "Disable";
    public static string Enable => LanguageService.IsArmenian ? "Դարձնել ակտիվ" : LanguageService.IsRussian ? "Активировать" : "Enable";
    public static string DynamicValuesCalculated => LanguageService.IsArmenian ? "Դինամիկ հաշվարկներ" : LanguageService.IsRussian ? "Динамические расчеты" : "Dynamic calculations";

    /// <summary>
    /// Numbering starts with Monday as 1 and ends with Sunday as 7. In .NET's DayOfWeek, Monday is
    /// 1 but Sunday is 0, so a DayOfWeek value needs mapping, with Sunday (0) becoming 7, before it
    /// picks one of these names.
    /// </summary>
    public static string DayOfWeekShortString1 => LanguageService.IsArmenian ? "Երկ" : LanguageService.IsRussian ? "Пн" : "Mon";
    public static string DayOfWeekShortString2 => LanguageService.IsArmenian ? "Երք" : LanguageService.IsRussian ? "Вт" : "Tue";
    public static string DayOfWeekShortString3 => LanguageService.IsArmenian ? "Չրք" : LanguageService.IsRussian ? "Ср" : "Wed";
    public static string DayOfWeekShortString4 => LanguageService.IsArmenian ? "Հնգ" : LanguageService.IsRussian ? "Чт" : "Thu";
    public static string DayOfWeekShortString5 => LanguageService.IsArmenian ? "Ուբ" : LanguageService.IsRussian ? "Пт" : "Fri";
    public static string DayOfWeekShortString6 => LanguageService.IsArmenian ? "Շբթ" : LanguageService.IsRussian ? "Сб" : "Sat";
    public static string DayOfWeekShortString7 => LanguageService.IsArmenian ? "Կիր" : LanguageService.IsRussian ? "Вс" : "Sun";

    /// <summary>
    /// Full weekday names use the same Monday-first numbering as the short forms above.
    /// DayOfWeekString1 and DayOfWeekShortString1 both name Monday.
    /// </summary>
    public static string DayOfWeekString1 => LanguageService.IsArmenian ? "Երկուշաբթի" : LanguageService.IsRussian ? "Понедельник" : "Monday";
    public static string DayOfWeekString2 => LanguageService.IsArmenian ? "Երեքշաբթի" : LanguageService.IsRussian ? "Вторник" : "Tuesday";
    public static string DayOfWeekString3 => LanguageService.IsArmenian ? "Չորեքշաբթի" : LanguageService.IsRussian ? "Среда" : "Wednesday";
    public static string DayOfWeekString4 => LanguageService.IsArmenian ? "Հինգշաբթի" : LanguageService.IsRussian ? "Четверг" : "Thursday";
}
