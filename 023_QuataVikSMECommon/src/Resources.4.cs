/*
 * Supplies user-visible texts in Armenian, Russian and English as read-only static string
 * properties of Resources. Each getter chooses its language at the moment it is read. Every getter
 * checks LanguageService.IsArmenian first and only then LanguageService.IsRussian, so English is
 * returned when neither flag is set, and Armenian wins if both are. Nothing is cached, so a
 * language change shows up on the next read of any property. Some texts carry a {0} placeholder
 * that callers must fill with composite formatting, such as string.Format, before display.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    #region Colmuns 
    /// <summary>
    /// The expression body runs again on every access. For example, with IsArmenian false and
    /// IsRussian true it returns the Russian text, and with both false it returns "Ignore case".
    /// Every property below uses the same nested conditional, so adding a language means adding
    /// another branch to each one.
    /// </summary>
    public static string IgnoreCase => LanguageService.IsArmenian ? "Անտեսել տառաչափը" : (LanguageService.IsRussian ? "Без учета регистра" : "Ignore case");
    #endregion

    public static string Records => LanguageService.IsArmenian ? "Գրառումներ" : (LanguageService.IsRussian ? "Записи" : "Records");
    /// <summary>
    /// RepAvg and GridSummaryAvg further down return the same Russian and English text but
    /// different Armenian text, so editing one does not change the other.
    /// </summary>
    public static string RepAvg => LanguageService.IsArmenian ? "Միջին" : (LanguageService.IsRussian ? "Среднее" : "Average");
    public static string RepComment => LanguageService.IsArmenian ? "Մեկնաբանություն" : (LanguageService.IsRussian ? "Комментарий" : "Comment");
    public static string RepCount => LanguageService.IsArmenian ? "Քանակ" : (LanguageService.IsRussian ? "Количество" : "Count");
    /// <summary>
    /// RepSum shares its Armenian and Russian text with Summa at the end of the class. The English
    /// differs: "Sum" here and "Amount" in Summa.
    /// </summary>
    public static string RepSum => LanguageService.IsArmenian ? "Գումար" : (LanguageService.IsRussian ? "Сумма" : "Sum");
    /// <summary>
    /// Only the English text names the search. The Armenian and Russian forms give just the
    /// direction.
    /// </summary>
    public static string SearchUp => LanguageService.IsArmenian ? "Վերև" : (LanguageService.IsRussian ? "Вверх" : "Search Up");

    #region Captions 2

    /// <summary>
    /// {0} takes the row count. In English, string.Format(StatusSelectedRows, 3) yields "Selected 3
    /// rows", and the Russian form puts the number in the same middle position.
    /// </summary>
    public static string StatusSelectedRows => LanguageService.IsArmenian ? "Նշված է {0} տող" : (LanguageService.IsRussian ? "Помечено {0} строк" : "Selected {0} rows");
    public static string All => LanguageService.IsArmenian ? "Բոլորը" : (LanguageService.IsRussian ? "Все" : "All");
    public static string Column => LanguageService.IsArmenian ? "Սյուն" : (LanguageService.IsRussian ? "Колонка" : "Column");
    /// <summary>
    /// The wording of CopiedAll, in the past tense, pairs with the CopyAll command caption that
    /// follows it.
    /// </summary>
    public static string CopiedAll => LanguageService.IsArmenian ? "Ամբողջ հաշվետվությունը պատճենված է" : (LanguageService.IsRussian ? "Весь отчет скопирован" : "The whole report is copied");
    public static string CopyAll => LanguageService.IsArmenian ? "Պատճենել ամբողջը" : (LanguageService.IsRussian ? "Скопировать все" : "Copy All");
    public static string EntriesManual => LanguageService.IsArmenian ? "Խմբագրված" : (LanguageService.IsRussian ? "Отредактированный" : "Edited");
    public static string EntriesSystemAndDraft => LanguageService.IsArmenian ? "Համակարգային սևագիր" : (LanguageService.IsRussian ? "Системный черновик" : "System draft");
    /// <summary>
    /// ExportOk has no {0} placeholder, unlike FileAlreadyExists in the next region. Each
    /// language's text stops where a location would follow, so any path has to be joined on by the
    /// caller. None of the three forms ends with a trailing space.
    /// </summary>
    public static string ExportOk => LanguageService.IsArmenian ? "Ֆայլը բարեհաջող արտահանված է: Ֆայլի ճանապարհը`" : (LanguageService.IsRussian ? "Успешный экспорт файла. Путь файла" : "File export succeeded! File location is");
    public static string FileExport => LanguageService.IsArmenian ? "Ֆայլի արտահանում" : (LanguageService.IsRussian ? "Экспорт файла" : "File export");
    public static string Filtering => LanguageService.IsArmenian ? "Ֆիլտրել" : (LanguageService.IsRussian ? "Фильтр" : "Filtering");
    public static string FolderView => LanguageService.IsArmenian ? "Դիտել թղթապանակը" : (LanguageService.IsRussian ? "Просмотреть папку" : "View folder");
    public static string Grouping => LanguageService.IsArmenian ? "Խմբավորել" : (LanguageService.IsRussian ? "Группировка" : "Grouping");
    /// <summary>
    /// In English, NoFound also says that no more records were found. The Armenian and Russian
    /// forms only say that the search has ended.
    /// </summary>
    public static string NoFound => LanguageService.IsArmenian ? "Փնտրումն ավարտված է" : (LanguageService.IsRussian ? "Поиск завершен" : "End of search! No more records found");
    public static string OnlyNotSelected => LanguageService.IsArmenian ? "Չնշվածները" : (LanguageService.IsRussian ? "Не помеченные" : "Not selected");
    public static string OnlySelected => LanguageService.IsArmenian ? "Նշվածները" : (LanguageService.IsRussian ? "Помеченные" : "Selected");
    public static string Operation => LanguageService.IsArmenian ? "Գործողություն" : (LanguageService.IsRussian ? "Операция" : "Operation");
    /// <summary>
    /// PrintSelectedRows is a full warning sentence in every language rather than a short caption.
    /// </summary>
    public static string PrintSelectedRows => LanguageService.IsArmenian ? "Ուշադրություն! Տպելու ձևը կազմվել է նշված տողերի համար: Այն կարող է պարունակել ոչ ամբողջական տվյալներ:" : (LanguageService.IsRussian ? "Внимание! Печатная форма создана для выделенных строк. Она может содержать неполные данные." : "Warning! The printing form is generated for selected rows. It may contain incomplete data.");
    public static string Refresh => LanguageService.IsArmenian ? "Թարմացնել" : (LanguageService.IsRussian ? "Обновить" : "Refresh");
    public static string RefreshAll => LanguageService.IsArmenian ? "Թարմացնել բոլորը" : (LanguageService.IsRussian ? "Обновить все" : "Refresh all");
    public static string ReportDetails => LanguageService.IsArmenian ? "Պարամետրեր" : (LanguageService.IsRussian ? "Параметры" : "Parameters");
    public static string SelectColumns => LanguageService.IsArmenian ? "Ընտրել սյուները" : (LanguageService.IsRussian ? "Выбрать колонки" : "Select columns");
    public static string ShowDocumentLog => LanguageService.IsArmenian ? "Փաստաթղթի պատմություն" : (LanguageService.IsRussian ? "История документа" : "Document log");
    public static string ShowSubTotals => LanguageService.IsArmenian ? "Ենթագումարներ" : (LanguageService.IsRussian ? "Итоги по группам" : "Subtotals");
    /// <summary>
    /// SummarySelectedRowsSum describes a total taken over the marked rows only. Unlike
    /// StatusSelectedRows, it carries no placeholder.
    /// </summary>
    public static string SummarySelectedRowsSum => LanguageService.IsArmenian ? "Նշված տողերի գումար" : (LanguageService.IsRussian ? "Сумма помеченных строк" : "Selected rows sum");
    public static string Value => LanguageService.IsArmenian ? "Արժեք" : (LanguageService.IsRussian ? "Значение" : "Value");

    /// <summary>
    /// SummaryAvg through SummaryMin are abbreviated counterparts of GridSummaryAvg through
    /// GridSummaryMin further down. For counting, the English short form says "Qty." while the full
    /// form says "Count".
    /// </summary>
    public static string SummaryAvg => LanguageService.IsArmenian ? "Միջ." : (LanguageService.IsRussian ? "Cред." : "Avg");
    public static string SummaryCnt => LanguageService.IsArmenian ? "Քան." : (LanguageService.IsRussian ? "Кол-во" : "Qty.");
    public static string SummaryMax => LanguageService.IsArmenian ? "Մաքս." : (LanguageService.IsRussian ? "Макс." : "Max");
    public static string SummaryMin => LanguageService.IsArmenian ? "Մին." : (LanguageService.IsRussian ? "Мин." : "Min");
    #endregion

    public static string PreviewErrorsReportTitle => LanguageService.IsArmenian ? "Տպվող ձևը դիտելիս առաջացած սխալներ" : (LanguageService.IsRussian ? "Ошибки во время просмотра печатной формы" : "Preview errors report title");
    public static string ReportView => LanguageService.IsArmenian ? "Դիտել հաշվետվությունը" : (LanguageService.IsRussian ? "Просмотр отчета" : "View report");
   
    public static string DateWord => LanguageService.IsArmenian ? "Ամսաթիվ" : (LanguageService.IsRussian ? "Дата" : "Date");
    /// <summary>
    /// The Armenian text of Period starts with a lowercase letter, while DatePeriod in the next
    /// region capitalises it. The Russian and English texts are identical between the two.
    /// </summary>
    public static string Period => LanguageService.IsArmenian ? "ժամանակահատված" : (LanguageService.IsRussian ? "Период" : "Period");
    public static string FilterCondition => LanguageService.IsArmenian ? "Ֆիլտրի պայման" : (LanguageService.IsRussian ? "Условие фильтра" : "Filter condition");
    public static string GridSummaryAvg => LanguageService.IsArmenian ? "Միջինը" : (LanguageService.IsRussian ? "Среднее" : "Average");
    public static string GridSummaryCount => LanguageService.IsArmenian ? "Քանակը" : (LanguageService.IsRussian ? "Количество" : "Count");
    public static string GridSummaryMax => LanguageService.IsArmenian ? "Մաքսիմումը" : (LanguageService.IsRussian ? "Максимум" : "Maximum");
    public static string GridSummaryMin => LanguageService.IsArmenian ? "Մինիմումը" : (LanguageService.IsRussian ? "Минимум" : "Minimum");
    public static string SelectingWord => LanguageService.IsArmenian ? "Նշել" : (LanguageService.IsRussian ? "Выделить" : "Selecting");
    /// <summary>
    /// Total returns a single word in every language, with no placeholder.
    /// </summary>
    public static string Total => LanguageService.IsArmenian ? "Ընդամենը" : (LanguageService.IsRussian ? "Итого" : "Total");

    public static string RestoreError => LanguageService.IsArmenian ? "Վերականգնման սխալ" : (LanguageService.IsRussian ? "Ошибка при восстановлении" : "Recovery error");
    /// <summary>
    /// ActivateEmergencyMode is phrased as a yes/no question. The Armenian and Russian forms also
    /// mention restoring a backup copy, which the English form leaves out.
    /// </summary>
    public static string ActivateEmergencyMode => LanguageService.IsArmenian ? "Տվյալների բազան անհասանելի է կամ վնասված է: Ցանկանում եք մուտք գործել վթարային ռեժիմով պահուստային պատճենը վերականգնելու համար?" : (LanguageService.IsRussian ? "БД недоступна или повреждена. Желаете ли войти в аварийном режиме для восстановления резервной копии?" : "Database is not available or corrupted. Do you want to login in emergency mode?");
    /// <summary>
    /// The key name "Caps Lock" stays in Latin letters in all three languages.
    /// </summary>
    public static string CapsLockIsOn => LanguageService.IsArmenian ? "Caps Lock -ը միացված է" : (LanguageService.IsRussian ? "Caps Lock включен" : "Caps Lock is pressed");
    public static string EmergencyMode => LanguageService.IsArmenian ? "Վթարային ռեժիմ" : (LanguageService.IsRussian ? "Аварийный режим" : "Emergency mode");
    public static string Login => LanguageService.IsArmenian ? "Աշխատանքի սկիզբ" : (LanguageService.IsRussian ? "Начало работы" : "Login");
    /// <summary>
    /// MsgDatabaseIsCorrupted asks no question, unlike ActivateEmergencyMode. It ends by referring
    /// the user to the system administrator.
    /// </summary>
    public static string MsgDatabaseIsCorrupted => LanguageService.IsArmenian ? "Տվյալների բազան անհասանելի է: Դիմեք համակարգի ադմինիստրատորին:" : (LanguageService.IsRussian ? "БД недоступна. Обратитесь к администратору системы." : "Database is not available or damaged. Contact with the system administrator.");
    public static string CreateDatabase => LanguageService.IsArmenian ? "Ստեղծել տվյալների պահոց" : (LanguageService.IsRussian ? "Создание базы данных" : "Create database");
    /// <summary>
    /// The escaped \" sequences put literal double quotes into the result. For a database named
    /// Main, string.Format in English gives: Database with "Main" name already exists.
    /// </summary>
    public static string DatabaseAlreadyExists => LanguageService.IsArmenian ? "\"{0}\" անունով տվյալների պահոց արդեն գոյություն ունի։" : (LanguageService.IsRussian ? "БД с именем \"{0}\" уже существует․" : "Database with \"{0}\" name already exists.");

    #region Captions 3
    public static string Code => LanguageService.IsArmenian ? "Կոդ" : (LanguageService.IsRussian ? "Код" : "Code");
    /// <summary>
    /// {0} is the record shown inside the quotes. The placeholder sits in the middle of the
    /// sentence in every language.
    /// </summary>
    public static string ConfRecordDel => LanguageService.IsArmenian ? "Հաստատեք \"{0}\" գրառման հեռացնելը" : (LanguageService.IsRussian ? "Подтверждение удаления записи \"{0}\"" : "Confirm deleting record \"{0}\"");
    public static string Curr => LanguageService.IsArmenian ? "Արժույթ" : (LanguageService.IsRussian ? "Валюта" : "Currency");
    public static string Currencies => LanguageService.IsArmenian ? "Արտարժույթներ" : (LanguageService.IsRussian ? "Валюты" : "Currencies");
    /// <summary>
    /// CurrencyUnit returns the same Russian word as Curr, so the two differ only in Armenian and
    /// English.
    /// </summary>
    public static string CurrencyUnit => LanguageService.IsArmenian ? "Դրամ" : (LanguageService.IsRussian ? "Валюта" : "Currency unit");
    public static string SmallChange => LanguageService.IsArmenian ? "Մանրադրամ" : (LanguageService.IsRussian ? "Монета" : "Small change");
    /// <summary>
    /// The $ interpolation wraps the whole conditional as a single hole, so the result equals
    /// whichever inner literal is chosen. The "{0}" inside those ordinary literals is not an
    /// interpolation hole, so it survives as a format placeholder. In English, formatting with the
    /// code XYZ gives "Deleting XYZ code is not allowed". Only the Russian form quotes the code.
    /// </summary>
    public static string UserCanntRemoveAMD => $"{(LanguageService.IsArmenian ? "{0} կոդի հեռացնելն արգելված է" : (LanguageService.IsRussian ? "Удаление кода \"{0}\" запрещено" : "Deleting {0} code is not allowed"))}";
    public static string DatePeriod => LanguageService.IsArmenian ? "Ժամանակահատված" : (LanguageService.IsRussian ? "Период" : "Period");
    public static string DatePeriodBegin => LanguageService.IsArmenian ? "Ժամանակահատվածի սկիզբ" : (LanguageService.IsRussian ? "Начало периода" : "Period begin");
    public static string DatePeriodEnd => LanguageService.IsArmenian ? "Ժամանակահատվածի վերջ" : (LanguageService.IsRussian ? "Конец периода" : "Period end");
    /// <summary>
    /// {0} takes the code being rejected, and it comes first in the Armenian and English forms.
    /// </summary>
    public static string RvlAMDisntCurrency => LanguageService.IsArmenian ? "{0} կոդը արտարժույթ չէ" : (LanguageService.IsRussian ? "Код {0} не валюта" : "{0} code is not currency");
    /// <summary>
    /// ValidateWrongPeriod and WrongDatePeriod return the same English sentence but different
    /// Armenian and Russian wording, so each must be edited separately.
    /// </summary>
    public static string ValidateWrongPeriod => LanguageService.IsArmenian ? "Ժամանակաշրջանի սկզբի ամսաթիվը մեծ է վերջի ամսաթվից" : (LanguageService.IsRussian ? "Дата начала периода больше даты конца периода" : "Beginning date of period is greater than final date");
    public static string WrongDatePeriod => LanguageService.IsArmenian ? "Ժամանակահատվածի սկզբի ամսաթիվը մեծ է վերջի ամսաթվից" : (LanguageService.IsRussian ? "Дата начала периода не может быть больше даты конца периода" : "Beginning date of period is greater than final date");
    /// <summary>
    /// DocumentType and DocumentTypes are the singular and plural labels.
    /// </summary>
    public static string DocumentType => LanguageService.IsArmenian ? "Փաստաթղթի տեսակ" : (LanguageService.IsRussian ? "Вид документа" : "Document type");
    public static string DocumentTypes => LanguageService.IsArmenian ? "Փաստաթղթերի տեսակներ" : (LanguageService.IsRussian ? "Виды документов" : "Document types");
    public static string EditPrintTemplate => LanguageService.IsArmenian ? "Խմբագրել տպելու ձևանմուշը" : (LanguageService.IsRussian ? "Редактирование печатной формы" : "Edit print template");
    public static string ExploreFileFolder => LanguageService.IsArmenian ? "Բացել ֆայլի թղթապանակը" : (LanguageService.IsRussian ? "Открыть папку файла" : "Explore file folder");
    public static string ExportFile => LanguageService.IsArmenian ? "Արտահանել ֆայլը" : (LanguageService.IsRussian ? "Экспорт в файл" : "Export file");
    public static string ExportFileSelection => LanguageService.IsArmenian ? "Արտահանվող ֆայլի ընտրություն" : (LanguageService.IsRussian ? "Выбор экспортируемого файла" : "Selection of exported file");
    /// <summary>
    /// {0} takes the file name. FileAlreadyExists quotes it in every language. In FileDoesNotExist,
    /// the English form puts the name unquoted at the start, while Armenian and Russian quote it.
    /// </summary>
    public static string FileAlreadyExists => LanguageService.IsArmenian ? "\"{0}\" ֆայլը գոյություն ունի:" : (LanguageService.IsRussian ? "Файл \"{0}\" существует." : "File \"{0}\" exists.");
    public static string FileDoesNotExist => LanguageService.IsArmenian ? "\"{0}\" ֆայլը գոյություն չունի:" : (LanguageService.IsRussian ? "Файл \"{0}\" не существует." : "{0} file does not exist.");
    public static string ImportFile => LanguageService.IsArmenian ? "Ներմուծել ֆայլը" : (LanguageService.IsRussian ? "Импорт файла" : "Import file");
    public static string ImportFileSelection => LanguageService.IsArmenian ? "Ներմուծվող ֆայլի ընտրություն" : (LanguageService.IsRussian ? "Выбор импортируемого файла" : "Selection of imported file");
    /// <summary>
    /// InvalidFileFormat carries no placeholder, so it does not say which file was rejected.
    /// </summary>
    public static string InvalidFileFormat => LanguageService.IsArmenian ? "Անսպասելի ֆայլի ֆորմատ" : (LanguageService.IsRussian ? "Неожиданный формат файла" : "Invalid file format");
    public static string SystemTemplateDeleteNotAllowed => LanguageService.IsArmenian ? "Համակարգային ձևանմուշի հեռացումը արգելված է:" : (LanguageService.IsRussian ? "Удаление системной формы запрещено" : "System template deletion not allowed");
    public static string TemplateEnabled => LanguageService.IsArmenian ? "Ակտիվ է" : (LanguageService.IsRussian ? "Активный" : "Enabled");
    public static string TypeWord => LanguageService.IsArmenian ? "Տեսակ" : (LanguageService.IsRussian ? "Вид" : "Type");

    /// <summary>
    /// CompName and Workstation return the same Russian text but different Armenian and English
    /// texts. Among the labels from here to DtocShortYear, only DocumentLogCaption takes a {0}
    /// argument.
    /// </summary>
    public static string CompName => LanguageService.IsArmenian ? "Աշխատանքային կայան" : (LanguageService.IsRussian ? "Рабочая станция (Компьютер)" : "Workstation");
    public static string ConnectionID => LanguageService.IsArmenian ? "Միացման համար" : (LanguageService.IsRussian ? "Номер соединения" : "Connection ID");
    public static string ConnWindow => LanguageService.IsArmenian ? "Պատուհան" : (LanguageService.IsRussian ? "Окно" : "Window");
    public static string DatabaseConnections => LanguageService.IsArmenian ? "Միացումներ տվյալների պահոցի հետ" : (LanguageService.IsRussian ? "Подключения к БД" : "Connections with database");
    /// <summary>
    /// "ISN" appears literally in the Armenian and English texts. The Russian text spells the
    /// phrase out without the abbreviation.
    /// </summary>
    public static string DocumentISN => LanguageService.IsArmenian ? "Փաստաթղթի ներքին սիստեմային համար (ISN)" : (LanguageService.IsRussian ? "Внутренний системный номер документа" : "Inner system number (ISN) of document");
    /// <summary>
    /// The placeholder moves with the language. With the argument 15, English gives "15 document
    /// log" and Russian gives "История документа 15". A format string handles this where simple
    /// concatenation would not.
    /// </summary>
    public static string DocumentLogCaption => LanguageService.IsArmenian ? "{0} փաստաթղթի պատմություն" : (LanguageService.IsRussian ? "История документа {0}" : "{0} document log");
    public static string ItemList => LanguageService.IsArmenian ? "Անվանացուցակ" : (LanguageService.IsRussian ? "Список товаров и услуг" : "Items list");
    public static string LastCommand => LanguageService.IsArmenian ? "Վերջին հրաման" : (LanguageService.IsRussian ? "Последняя команда" : "Last command");
    public static string NameOfDirectories => LanguageService.IsArmenian ? "Տեղեկատուի անվանում" : (LanguageService.IsRussian ? "Имя справочника" : "Name of directories");
    public static string UserNameWord => LanguageService.IsArmenian ? "Օգտագործողի անուն" : (LanguageService.IsRussian ? "Имя пользователя" : "User name");
    public static string Workstation => LanguageService.IsArmenian ? "Կայան" : (LanguageService.IsRussian ? "Рабочая станция (Компьютер)" : "Station");
    public static string Banks => LanguageService.IsArmenian ? "Բանկեր" : (LanguageService.IsRussian ? "Банки" : "Banks");
    public static string IBANCODE => LanguageService.IsArmenian ? "IBAN-ի կոդ" : (LanguageService.IsRussian ? "IBAN код" : "IBAN Code");
    /// <summary>
    /// The Armenian and Russian branches return a short year abbreviation. The English branch
    /// returns a single space rather than an empty string, so the result is never empty.
    /// </summary>
    public static string DtocShortYear => LanguageService.IsArmenian ? "թ." : (LanguageService.IsRussian ? "г." : " ");

    public static string RibbonRSInvoiceCaption => LanguageService.IsArmenian ? "Հաշիվ-Ապրանքագիր" : (LanguageService.IsRussian ? "Счет-фактура" : "Invoice");
    public static string Reports => LanguageService.IsArmenian ? "Հաշվետվություններ" : (LanguageService.IsRussian ? "Отчеты" : "Reports");

    
    #endregion

    /// <summary>
    /// Only the Russian text wraps the product name in literal double quotes, through escaped \"
    /// sequences.
    /// </summary>
    public static string SQLServerCommunicationFail => LanguageService.IsArmenian ? "SQL Server-ի հետ կապը խզվել է:" : (LanguageService.IsRussian ? "Связь с \"SQL Server\" разорвана" : "Communication with SQL Server failed.");
    /// <summary>
    /// ApplicationCannotAccessTheFile takes the file name as {0}.
    /// ApplicationCannotAccessTheFileWithoutName, next, is the same message with no placeholder and
    /// can be shown as it stands.
    /// </summary>
    public static string ApplicationCannotAccessTheFile => LanguageService.IsArmenian ? "Սխալ {0} ֆայլը բացելիս: Հնարավոր է այն արդեն բացված է կամ օգտագործվում է ուրիշ ծրագրի կողմից:" : (LanguageService.IsRussian ? "Ошибка при открытии файла {0}. Возможно он уже открыт или используется другой программой." : "Error opening {0} file. File is in use.");
    public static string ApplicationCannotAccessTheFileWithoutName => LanguageService.IsArmenian ? "Սխալ ֆայլը բացելիս: Հնարավոր է այն արդեն բացված է կամ օգտագործվում է ուրիշ ծրագրի կողմից:" : (LanguageService.IsRussian ? "Ошибка при открытии файла. Возможно он уже открыт или используется другой программой." : "Error opening file. File is in use.");

    /// <summary>
    /// Image, Images and NoImage carry no placeholders. NoImage is a full phrase rather than a bare
    /// noun.
    /// </summary>
    public static string Image => LanguageService.IsArmenian ? "Նկար" : (LanguageService.IsRussian ? "Изображение" : "Image");
    public static string Images => LanguageService.IsArmenian ? "Նկարներ" : (LanguageService.IsRussian ? "Изображения" : "Images");
    public static string NoImage => LanguageService.IsArmenian ? "Նկարը բացակայում է" : (LanguageService.IsRussian ? "Изображение отсутствует" : "No image");

    #region Captions 4
    /// <summary>
    /// These labels describe editing several rows at once. OldValue's Russian text adds a
    /// parenthesised word that the other languages do not have.
    /// </summary>
    public static string GroupEditing => LanguageService.IsArmenian ? "Խմբային խմբագրում" : (LanguageService.IsRussian ? "Групповое редактирование" : "Edit selection rows");
    public static string NewValue => LanguageService.IsArmenian ? "Նոր արժեք" : (LanguageService.IsRussian ? "Новое значение" : "New value");
    public static string OldValue => LanguageService.IsArmenian ? "Հին արժեք" : (LanguageService.IsRussian ? "Старое (текущее) значение" : "Old value");
    /// <summary>
    /// Buyer returns "Customer" in English.
    /// </summary>
    public static string Buyer => LanguageService.IsArmenian ? "Գնորդ" : (LanguageService.IsRussian ? "Покупатель" : "Customer");
    #endregion

    /// <summary>
    /// The Russian text of CBAImportExchangeRates refers to a web service, while the Armenian and
    /// English texts refer to a site.
    /// </summary>
    public static string CBAImportExchangeRates => LanguageService.IsArmenian ? "Ներմուծել արտարժույթի փոխարժեքները ԿԲ կայքից" : (LanguageService.IsRussian ? "Импорт курсов валют из Интернета (веб-сервис ЦБ)" : "Import exchange rates from CB site");
    public static string ExchangeRatesToImportNotFound => LanguageService.IsArmenian ? "Նշված պայմաններով ներմուծման համար արտարժույթի փոխարժեքները բացակայում են:" : (LanguageService.IsRussian ? "Курсы валют для импорта с данными условиями отсутствуют." : "Exchange rates to import not found.");
    public static string Extended => LanguageService.IsArmenian ? "Ընդլայնված" : (LanguageService.IsRussian ? "Расширенный" : "Extended");
    /// <summary>
    /// IBEndpointNotFound names neither the operation nor the server. It states only that the
    /// attempt failed because the remote server was unreachable.
    /// </summary>
    public static string IBEndpointNotFound => LanguageService.IsArmenian ? "Ձախողվեց սերվերի անհասանելիության պատճառով:" : (LanguageService.IsRussian ? "Не удалось из-за недоступности сервера." : "Failed due to remote server unreachability.");

    /// <summary>
    /// The Armenian and Russian texts of OptionsTaxCode are abbreviations. The English text spells
    /// out the term.
    /// </summary>
    public static string OptionsTaxCode => LanguageService.IsArmenian ? "ՀՎՀՀ" : (LanguageService.IsRussian ? "ИНН код " : "Taxpayer’s ID");

    /// <summary>
    /// Summa matches RepSum in Armenian and Russian but returns "Amount" in English.
    /// </summary>
    public static string Summa => LanguageService.IsArmenian ? "Գումար" : (LanguageService.IsRussian ? "Сумма" : "Amount");
    public static string SupplierName => LanguageService.IsArmenian ? "Մատակարարի անվանում" : (LanguageService.IsRussian ? "Наименование поставщика" : "Supplier name");
    /// <summary>
    /// SupplierTaxCode reuses the same tax-code abbreviation as OptionsTaxCode in Armenian and
    /// Russian, with the supplier named in front of it.
    /// </summary>
    public static string SupplierTaxCode => LanguageService.IsArmenian ? "Մատակարարի ՀՎՀՀ" : (LanguageService.IsRussian ? "ИНН код поставщика" : "Supplier tax code");
    /// <summary>
    /// TaxInvoiceSeries returns "Invoice serial" in English. The other two languages mention the
    /// tax invoice explicitly.
    /// </summary>
    public static string TaxInvoiceSeries => LanguageService.IsArmenian ? "Հարկային հաշվի սերիա" : (LanguageService.IsRussian ? "Серия налогового счета" : "Invoice serial");

}
