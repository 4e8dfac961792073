/*
 * Mostly Russian display texts for the application, held as public string constants in one static
 * class: captions, menu labels, document states, date and number words, validation and error
 * messages. Because every member is const, the C# compiler copies each value into every assembly
 * that reads it, so an edited text reaches other assemblies only after they are rebuilt. Many
 * messages carry composite format items such as {0} and {1}, and the argument order is fixed by
 * the index, not by where the item sits in the sentence. The caller must pass at least as many
 * arguments as the highest index plus one, or string.Format throws FormatException.
 */
namespace QuataVik.SME.Common
{
    /// <summary>
    /// A static class with nothing but constants: it cannot be instantiated or inherited, and no
    /// initialisation code runs, so reading a member has no side effects and no required order.
    /// Members are reached through the type name, for example ConstantsRussian.Save. Several
    /// members hold identical text, for example Curr, Currency and CurrencyUnit all hold "Валюта".
    /// Each is still a separate constant, so editing one leaves the others unchanged.
    /// </summary>
    public static class ConstantsRussian
    {
        /// <summary>
        /// Holds the same word as IdentityProvider further down. The two are independent constants,
        /// so a wording change must be made in both places if they are to stay alike.
        /// </summary>
        public const string Authentication = "Идентификация";
        public const string Database = "База данных";
        public const string Details = "Подробно";
        /// <summary>
        /// Three-letter lowercase month abbreviations, with suffixes 01 to 12 in calendar order
        /// from January to December. A month number corresponds to the member whose suffix is that
        /// number written with two digits, so March (3) is DtocShortString03, "мар". The 05 entry
        /// "май" is the whole Russian word, because it is only three letters long.
        /// </summary>
        public const string DtocShortString01 = "янв";
        public const string DtocShortString02 = "фев";
        public const string DtocShortString03 = "мар";
        public const string DtocShortString04 = "апр";
        public const string DtocShortString05 = "май";
        public const string DtocShortString06 = "июн";
        public const string DtocShortString07 = "июл";
        public const string DtocShortString08 = "авг";
        public const string DtocShortString09 = "сен";
        public const string DtocShortString10 = "окт";
        public const string DtocShortString11 = "ноя";
        public const string DtocShortString12 = "дек";
        /// <summary>
        /// Full month names in the genitive case, the form Russian uses after a day number: day 5
        /// with month 3 reads "5 марта". The nominative set January to December near the end of the
        /// class gives "Март" instead, which suits a month shown on its own. Combining a day with
        /// the nominative form gives an ungrammatical date.
        /// </summary>
        public const string DtocString01 = "января";
        public const string DtocString02 = "февраля";
        public const string DtocString03 = "марта";
        public const string DtocString04 = "апреля";
        public const string DtocString05 = "мая";
        public const string DtocString06 = "июня";
        public const string DtocString07 = "июля";
        public const string DtocString08 = "августа";
        public const string DtocString09 = "сентября";
        public const string DtocString10 = "октября";
        public const string DtocString11 = "ноября";
        public const string DtocString12 = "декабря";
        /// <summary>
        /// The bare word "Ошибка" with no format item. It can serve as a caption or as a prefix
        /// without calling string.Format.
        /// </summary>
        public const string ErrorWord = "Ошибка";
        /// <summary>
        /// Counterpart of FieldIsEmpty, which takes the field name as {0}. This text has no format
        /// item, for use when no field name is at hand. If it is passed to string.Format with
        /// arguments anyway, the extra arguments are simply ignored.
        /// </summary>
        public const string FieldIsEmptyWithoutName = "Поле не заполнено";
        public const string Home = "Главная";
        public const string ParserErr = "Неверное описание";
        public const string Password = "Пароль";
        public const string Save = "Сохранить";
        public const string Send = "Отправить";
        public const string Server = "Сервер";
        /// <summary>
        /// No trailing space here, unlike WindowsAuthentication further down, which ends with one.
        /// An equality test between a stored caption and a trimmed or typed copy of that other
        /// value fails unless the space is kept.
        /// </summary>
        public const string SQLServerAuthentication = "Аутентификация SQL Server";
        public const string StocSeparatorDecimals = "";
        public const string StocSeparatorHundreds = "";
        public const string StocSeparatorTwoDigits = "";
        /// <summary>
        /// A single space placed between number words. With the units and tens entries below, 47
        /// comes out as StocString40, this separator and StocString07, giving "сорок семь".
        /// </summary>
        public const string StocSeparatorWords = " ";
        /// <summary>
        /// Holds the text "False", not a bool value. Turning it into a flag needs bool.Parse or
        /// bool.TryParse, which accept True or False in any letter case (with surrounding white
        /// space) and yield false here. Any other spelling makes bool.Parse throw FormatException.
        /// </summary>
        public const string StocShowOneHundredInTheMiddle = "False";
        /// <summary>
        /// Russian cardinal words from zero to twenty, one constant per value, each with a
        /// two-digit suffix. Values above twenty have no constant of their own and are built from a
        /// tens word and a units word. Only the masculine forms "один" and "два" are held here.
        /// </summary>
        public const string StocString00 = "ноль";
        public const string StocString01 = "один";
        public const string StocString02 = "два";
        public const string StocString03 = "три";
        public const string StocString04 = "четыре";
        public const string StocString05 = "пять";
        public const string StocString06 = "шесть";
        public const string StocString07 = "семь";
        public const string StocString08 = "восемь";
        public const string StocString09 = "девять";
        public const string StocString10 = "десять";
        public const string StocString11 = "одиннадцать";
        public const string StocString12 = "двенадцать";
        public const string StocString13 = "тринадцать";
        public const string StocString14 = "четырнадцать";
        public const string StocString15 = "пятнадцать";
        public const string StocString16 = "шестнадцать";
        public const string StocString17 = "семнадцать";
        public const string StocString18 = "восемнадцать";
        public const string StocString19 = "девятнадцать";
        /// <summary>
        /// Serves both as the word for 20 and as the tens word for 21 to 29, since no other tens
        /// entry covers the twenties. For example, 23 is this word, StocSeparatorWords and
        /// StocString03: "двадцать три".
        /// </summary>
        public const string StocString20 = "двадцать";
        /// <summary>
        /// Tens words for 30 through 90, each named by the value itself. A number's tens word is
        /// found by rounding it down to a multiple of ten: 86 takes the 80 entry "восемьдесят"
        /// followed by the 06 entry "шесть". Note that 40 is "сорок" and 90 is "девяносто", not
        /// regular compounds of a units word.
        /// </summary>
        public const string StocString30 = "тридцать";
        public const string StocString40 = "сорок";
        public const string StocString50 = "пятьдесят";
        public const string StocString60 = "шестьдесят";
        public const string StocString70 = "семьдесят";
        public const string StocString80 = "восемьдесят";
        public const string StocString90 = "девяносто";
        /// <summary>
        /// The word for exactly one hundred, "сто", in the singular nominative.
        /// </summary>
        public const string StocStringHundred = "сто";
        /// <summary>
        /// Scale words for 10^9, 10^6, 10^3 and 10^12, each in the singular nominative only. They
        /// are declared in alphabetical order of their names, not by size, so the member order
        /// cannot be used as a magnitude index.
        /// </summary>
        public const string StocStringMilliard = "миллиард";
        public const string StocStringMillion = "миллион";
        public const string StocStringThousand = "тысяча";
        public const string StocStringTrillion = "триллион";
        public const string UserName = "Пользователь";
        /// <summary>
        /// Uses the wording "Имя пользователя" (user name). UserName above holds only
        /// "Пользователь" (user), and UserNameWord further down holds the full phrase, so pick the
        /// constant by the meaning needed rather than by the similar names.
        /// </summary>
        public const string UserNameIsEmpty = "Имя пользователя не заполнено";
        public const string WindowsAuthentication = "Аутентификация Windows ";

        /// <summary>
        /// Short texts about failures to reach the database server or to open a database. None has
        /// a format item, so each can be shown as is.
        /// </summary>
        public const string SQLCheckNetworkConfiguration = "Проверить сетевые подключения";
        public const string SQLPasswordValidationFailed = "Неверный пароль";
        public const string SQLSpecifiedDatabaseNotFound = "Неверное имя БД";
        public const string SQLSpecifiedSQLServerNotFound = "Неправильно указано имя сервера";
        public const string SQLTryAgain = "Попробуйте еще раз";
        /// <summary>
        /// {0} is the database name and appears inside double quotes at the end. Formatting with
        /// "Sales" ends the text with База данных "Sales". The quotes are escaped as \" in the
        /// literal, so they appear once in the output.
        /// </summary>
        public const string ThisOperMustBeInExclusiveMode = "Выполнение данной операции возможно в монопольном режим. База данных \"{0}\".";

        // Frames
        public const string Cancel = "Отмена";
        /// <summary>
        /// These three start with a space and wrap a word in parentheses. Appending one directly to
        /// a title needs no separator: "Счет" followed by CaptionNew gives "Счет (Новый)".
        /// CaptionDelete further down has no leading space, so it behaves differently when appended
        /// the same way.
        /// </summary>
        public const string CaptionEdit = " (Редакция)";
        public const string CaptionNew = " (Новый)";
        public const string CaptionView = " (Просмотр)";
        /// <summary>
        /// The shortcut appears only as text inside the tooltip. This class defines no key binding,
        /// so the text and any real binding are kept in step by hand; SaveValuesTooltip and
        /// RefreshTooltip work the same way.
        /// </summary>
        public const string ClearValuesTooltip = "Очистить (Ctrl+D)";
        public const string Dates = "Даты";
        public const string Delete = "Удалить";
        /// <summary>
        /// Two parse-failure texts without format items. They say neither which field nor which
        /// value failed, unlike the FieldValue... messages, which take the field and value as
        /// arguments.
        /// </summary>
        public const string InvalidDate = "Неверная дата";
        public const string InvalidTime = "Неправильное время";
        public const string Name = "Наименование";
        public const string NextWord = "Следующий";
        public const string No = "Нет";
        /// <summary>
        /// The OK caption reads "Выполнить" (run), not a literal "OK". CalculateReport further down
        /// holds the same text as a separate constant.
        /// </summary>
        public const string Ok = "Выполнить";
        public const string SaveValuesTooltip = "Сохранить (Ctrl+S)";
        /// <summary>
        /// Ends with a trailing space after the key combination. Any text appended directly after
        /// it is therefore already separated, and trimming the value removes that separation.
        /// </summary>
        public const string SpecialDateHotKeyMsg = "Нажмите клавиши ALT+D чтобы выбрать дату из списка стандартных значений ";
        /// <summary>
        /// Has no format item. ValueIsNegativeWithName takes the field name as {0}, and
        /// FieldValueNegative takes both the field ({0}) and the value ({1}).
        /// </summary>
        public const string ValueIsNegative = "Значение поля отрицательное";
        public const string Comment = "Комментарий";
        /// <summary>
        /// {0} is the folder and {1} the file name, even though the file comes first in the
        /// sentence. Formatting with (@"C:\Data", "db.bak") gives Файл 'db.bak' в папке 'C:\Data'
        /// уже существует. Passing the arguments the other way round swaps file and folder in the
        /// message.
        /// </summary>
        public const string DatabaseExists = "Файл '{1}' в папке '{0}'  уже существует";
        public const string Databases = "Базы данных";
        /// <summary>
        /// The literal writes a backslash as \\ and a double quote as \", so the displayed list
        /// shows each character once: \ / : * ? " &lt; &gt; | and a final period.
        /// </summary>
        public const string ErrDBNameContainsDot = "Наименование базы данных не может содержать ни один из следующих символов-  \\ / : * ? \" < > | .";
        public const string ExitWord = "Выход";
        public const string InvalidDBName = "Имя базы данных может содержать только буквы латинского алфавита";
        /// <summary>
        /// Ends with a trailing space. Indexing further down holds the same text, space included,
        /// as a separate constant.
        /// </summary>
        public const string ReIndex = "Индексирование ";
        /// <summary>
        /// {0} is the code and {1} the kind of record, which is printed first. Formatting with
        /// ("USD", "Валюта") gives "Валюта" с кодом "USD" уже существует. ElemWithCodeAlreadyExists
        /// further down has exactly the same text and argument order.
        /// </summary>
        public const string RowWithCodeAlreadyExists = "\"{1}\" с кодом \"{0}\" уже существует";
        public const string CreateSPs = "Создаются SP";
        /// <summary>
        /// Both take one argument, {0}: a table name for IndexingTable and a database name for
        /// ReindexDatabase. The value is inserted unquoted at the end.
        /// </summary>
        public const string IndexingTable = "Индексация таблицы {0}";
        public const string ReindexDatabase = "Индексация базы данных {0}";
        public const string ReindexingFailed = "Произошла ошибка во время индексации";
        public const string ReindexingSuccesfully = "Индексирование прошло успешно.";
        /// <summary>
        /// Paired captions for leaving and entering exclusive (single-user) mode. They share the
        /// wording "монопольный режим" with ThisOperMustBeInExclusiveMode and DBLoginNotAllowed.
        /// </summary>
        public const string SetDBMultiUserMode = "Снять базу данных с монопольного режима";
        public const string SetDBSingleUserMode = "Перенести базу данных в монопольный режим";
        public const string Help = "Помощь";
        public const string Yes = "Да";
        public const string LoadedRows = "Загруженные строки";
        /// <summary>
        /// {0} is the database name, in quotes. AccessForUserToAllSubsystemsDenied near the end
        /// also names the user, taking the user as {0} and the database as {1}.
        /// </summary>
        public const string AccessToAllSubsystemsDenied = "Ваш вход во все подсистемы БД \"{0}\" запрещен";
        public const string IncorrectOldPassword = "Текущий пароль указан неверно";
        /// <summary>
        /// A retry prompt with no format item. SQLPasswordValidationFailed above and
        /// IncorrectOldPassword are shorter variants and also take no arguments.
        /// </summary>
        public const string PasswordIsIncorrect = "Неверный пароль, повторите попытку.";
        public const string PasswordNotConfirmed = "Новый пароль не подтвержден";
        /// <summary>
        /// {0} is the user name, inserted without quotes.
        /// </summary>
        public const string UserDoseNotExists = "Пользователь с именем {0} не существует, попробуйте еще раз.";
        public const string UsersAccessDenied = "Ваш вход в программу запрещен. Обратитесь к Вашему системному администратору.";
        /// <summary>
        /// {0} is the table and {1} the column, although the column is named first in the sentence.
        /// The arguments are ("Partners", "Name") for column Name of table Partners.
        /// </summary>
        public const string DeleteIncorrectSymbolsFromTable = "Удаление некорректных символов из колонки \"{1}\" таблицы \"{0}\"";
        public const string ErrNestedTrans = "Обнаружена вложенная транзакция";
        public const string AppLockBlocking = "Данный ресурс редактируется другим пользователем.";
        /// <summary>
        /// {0} is the field caption, shown in quotes. Formatting with "Код" gives Поле "Код" не
        /// заполнено.
        /// </summary>
        public const string FieldIsEmpty = "Поле \"{0}\" не заполнено";
        /// <summary>
        /// {0} is the field, {1} the offending value and {2} the maximum length. Formatting with
        /// ("Код", "ABCDEFGHIJK", 10) gives Длина значения "ABCDEFGHIJK" поля "Код" превышает 10. A
        /// number argument is formatted with the current culture.
        /// </summary>
        public const string FieldLengthExceeded = "Длина значения \"{1}\" поля \"{0}\" превышает {2}";
        /// <summary>
        /// Uses the same slots as FieldLengthExceeded: {0} is the field and {1} the value. There is
        /// no {2}, so only two arguments are needed.
        /// </summary>
        public const string FieldValueContainsTime = "Значение \"{1}\" поля \"{0}\" содержит час.";
        public const string FieldValueNegative = "Значение \"{1}\" поля \"{0}\" отрицательное.";
        /// <summary>
        /// {0} is the field, {1} the value and {2} the expected format text. The format is printed
        /// inside quotes here, whereas TableCellValueNotMatchFormat prints it unquoted.
        /// </summary>
        public const string FieldValueNotMatchFormat = "Значение \"{1}\" поля \"{0}\" не соответствует формату \"{2}\".";
        /// <summary>
        /// All TableCell... messages share one argument layout: {0} table, {1} row number, {2}
        /// field, {3} value, {4} limit or format. For example, (Товары, 3, Код, ABCDEFGHIJK, 10)
        /// gives a message about row 3 of "Товары". Keep the same order when adding a sibling
        /// message.
        /// </summary>
        public const string TableCellValueContainsTime = "Значение \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" содержит час";
        public const string TableCellValueExceeded = "Длина значения \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" превышает {4}";
        /// <summary>
        /// Has only three slots: {0} table, {1} row and {2} field. There is no value slot, so a
        /// caller that reuses the five-argument call of its siblings still works, because extra
        /// arguments are ignored.
        /// </summary>
        public const string TableCellValueIsEmpty = "Значение поля \"{2}\" строки {1} таблицы \"{0}\" не заполнено";
        public const string TableCellValueNegative = "Значение \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" отрицательное";
        public const string TableCellValueNotMatchFormat = "Значение \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" не соответствует формату {4}";
        /// <summary>
        /// For both XML messages, {0} is the line, {1} the position within the line and {2} the
        /// element or construct. The text prints the construct first, then the position, then the
        /// line, so the sentence order runs opposite to the argument order.
        /// </summary>
        public const string UnexpectedXMLConstruction = "Неожиданная XML структура \"{2}\". Позиция {1} строка {0}.";
        public const string UnknownImportXMLElement = "Неизвестный загружаемый XML элемент {2}. Позиция {1} строка {0}.";
        /// <summary>
        /// The required root name "Exchange" is written into the literal, not passed as an
        /// argument. Only {0} (line) and {1} (position) are used.
        /// </summary>
        public const string XMLRootElementMustBeExchange = "Корневой элемент импортируемого XML файла отличается от \"Exchange\". Позиция {1} строка {0}.";
        public const string SystemAdministrator = "Системный администратор";
        /// <summary>
        /// Two concurrency messages with no format item. Each asks the user to refresh the list and
        /// repeat the operation, so neither names the record involved.
        /// </summary>
        public const string RowChangedWhenDeleted = "Во время удаления записи, он был изменен другим пользователем. Обновите список и повторите операцию.";
        public const string RowChangedWhenEdited = "Во время редактирования записи, он был изменен другим пользователем. Обновите список и повторите операцию.";
        /// <summary>
        /// {0} is the user name that may not be deleted. UserCanntRemoveMyself has no argument,
        /// because the current user is implied.
        /// </summary>
        public const string UserCanntRemoveADMIN = "Удаление пользователя \"{0}\" запрещено";
        public const string UserCanntRemoveMyself = "Не возможно удалить текущего пользователя";
        /// <summary>
        /// {0} is the database name. CurrDBDel has no argument and covers the case where the
        /// database in use is the target.
        /// </summary>
        public const string ConfDBDel = "Подтверждение удаления базы данных \"{0}\"";
        public const string CurrDBDel = "Удаление текущей базы не разрешается";
        /// <summary>
        /// Same argument order as DatabaseExists: {0} is the folder and {1} the file, with the file
        /// printed first.
        /// </summary>
        public const string ErrFileIsntExists = "Файл '{1}' в папке '{0}'  не существует";
        public const string ErrOldSqlObjectsDll = "Версия файла Accountant.SqlObjects.dll на сервере устаревшая, необходимо обновить версию";
        public const string ErrRestoring2011Backup = "Не разрешается восстанавливать резервную копию AS-Accountant 2011 на базу данных системы AS-Accountant 6";
        public const string ErrRestoringMustExclusive = "Восстановление БД должно происходить в монопольном режиме";
        /// <summary>
        /// {0} is the table and {1} the column. The column appears first, in quotes, so this is an
        /// easy pair to swap by mistake.
        /// </summary>
        public const string CurrCodeExistenceInTableByField = "Запись с данной валютой в колонке \"{1}\" таблицы \"{0}\" существует.";
        public const string Currency = "Валюта";
        /// <summary>
        /// Each of these three takes a single {0}, the currency code or name, printed in quotes.
        /// </summary>
        public const string CurrHaveCurrExchange = "Курс валюты в \"{0}\" зарегистрирован";
        public const string WithCurrencyRemExist = "Есть остаток по валюте \"{0}\"";
        public const string CurrMTHiNotExist = "Валюта \"{0}\" отсутствует из справочника \"Валюты\"";
        /// <summary>
        /// Three wordings of "exchange rate": the full form, the plural and a short "Курс" for
        /// narrow headers.
        /// </summary>
        public const string ExchangeRate = "Курс валюты";
        public const string ExchangeRates = "Курсы валют";
        public const string ExchangeRateShort = "Курс";
        /// <summary>
        /// {0} is the parameter code, inserted without quotes.
        /// </summary>
        public const string ParameterNotFound = "Параметр с кодом {0} отсутствует в таблице параметров";
        /// <summary>
        /// {0} is the code, {1} the date and {2} the record kind, which is printed first. A
        /// DateTime passed as {1} is rendered by its default ToString under the current culture,
        /// time part included, unless the caller converts it to text first.
        /// </summary>
        public const string RowWithCodeAndDateAlreadyExists = "\"{2}\" с кодом \"{0}\" и датой \"{1}\" уже существует";

        /// <summary>
        /// A single word, "Неизвестный", in the masculine singular.
        /// </summary>
        public const string Unknown = "Неизвестный";

        public const string Bank = "Банк";
        /// <summary>
        /// Labels for printable templates. None take arguments, and PrintTemplate ("Печатные
        /// формы") is a plural despite its singular member name.
        /// </summary>
        public const string InnerPrintTemplate = "Внутренняя печатная форма";
        public const string NotDocumentTemplate = "Макет печатной формы не привязан к документу";
        public const string PrintTemplate = "Печатные формы";
        public const string PrintTemplateNotFound = "Печатная форма отсутствует в программе";
        public const string PrintTemplates = "Макеты печатных форм";
        public const string PrintTemplateType = "Вид макета печатной формы";

        /// <summary>
        /// Document state words shown as plain labels. DocImported holds the same text as Imported
        /// further down, and DeletedState ("Удаленный") differs from Deleted ("Удален") below, so
        /// choose by member name, not by the visible word.
        /// </summary>
        public const string Converted = "Конец конвертации";
        public const string Created = "Создан";
        public const string DeletedState = "Удаленный";
        public const string DocImported = "Импортирован";
        public const string Draft = "Черновик";
        public const string Edited = "Редактирован";
        public const string EditedCodeOfDirectories = "Код редактирован";
        public const string Processed = "Проведенный";
        public const string VersionUpgraded = "Версия изменилась";

        /// <summary>
        /// Short past-tense phrases naming actions on a document. None takes an argument.
        /// </summary>
        public const string DateChanged = "Дата изменена";
        public const string DayOrderNumberChanged = "Порядковый номер дня изменен";
        public const string Deleted = "Удален";
        public const string EntriesDeleted = "Транзакции удалены";
        public const string ExportedToBank = "Экспортирован в банк";
        public const string ExportedToXML = "Экспортирован в XML";
        public const string MadeDraft = "Сохранен как черновик";
        public const string MadeProcessed = "Проведен";
        public const string SystemEntriesGenerated = "Системные транзакции созданы";

        /// <summary>
        /// Names of relative date ranges. Current periods come in four variants (plain, Begin, End,
        /// ToDate), and previous periods in three (plain, Begin, End). These are texts only; this
        /// class performs no date arithmetic.
        /// </summary>
        public const string CurrentDate = "Текущая дата";
        public const string CurrentMonth = "Текущий месяц";
        public const string CurrentMonthBegin = "Начало текущего месяца";
        public const string CurrentMonthEnd = "Конец текущего месяца";
        public const string CurrentMonthToDate = "Текущий месяц до сегодняшнего дня";
        public const string CurrentQuarter = "Текущий квартал";
        public const string CurrentQuarterBegin = "Начало текущего квартала";
        public const string CurrentQuarterEnd = "Конец текущего квартала";
        public const string CurrentQuarterToDate = "Текущий квартал до сегодняшнего дня";
        public const string CurrentWeek = "Текущая неделя";
        public const string CurrentWeekBegin = "Начало текущей недели";
        public const string CurrentWeekEnd = "Конец текущей недели";
        public const string CurrentWeekToDate = "Текущая неделя до сегодняшнего дня";
        public const string CurrentYear = "Текущий год";
        public const string CurrentYearBegin = "Начало текущего года";
        public const string CurrentYearEnd = "Конец текущего года";
        public const string CurrentYearToDate = "Текущий год до сегодняшнего дня";
        public const string PreviousMonth = "Предыдущий месяц";
        public const string PreviousMonthBegin = "Начало предыдущего месяца";
        public const string PreviousMonthEnd = "Конец предыдущего месяца";
        public const string PreviousQuarter = "Предыдущий квартал";
        public const string PreviousQuarterBegin = "Начало предыдущего квартала";
        public const string PreviousQuarterEnd = "Конец предыдущего квартала";
        public const string PreviousWeek = "Предыдущая неделя";
        public const string PreviousWeekBegin = "Начало предыдущей недели";
        public const string PreviousWeekEnd = "Конец предыдущей недели";
        public const string PreviousYear = "Предыдущий год";
        public const string PreviousYearBegin = "Начало предыдущего года";
        public const string PreviousYearEnd = "Конец предыдущего года";
        /// <summary>
        /// Single-day names that complete the relative-period set above.
        /// </summary>
        public const string Today = "Сегодня";
        public const string Yesterday = "Вчера";

        /// <summary>
        /// {0} is a program name appended after "Напечатано программой". PrintedByAsSystemWebPage
        /// starts with a space, so it can follow this text directly.
        /// </summary>
        public const string PrintedByAsSystem = "Напечатано программой {0}";
        /// <summary>
        /// Three option labels about what a printout shows. None takes arguments.
        /// </summary>
        public const string ShowAsInfoInPrint = "Печать наименования AS программы";
        public const string ShowCompanyName = "Печать наименования организации";
        public const string ShowLinesInPrintForms = "Выводить границы ячеек таблицы";

        /// <summary>
        /// Captions for waybill and invoice actions. RSCreateInvoice uses "с/ф", the usual Russian
        /// abbreviation of "счет-фактура".
        /// </summary>
        public const string ActivateWayBill = "Активировать накладную";
        public const string CloseWayBill = "Закончить накладную";
        public const string RSCreateInvoice = "Выписать с/ф";
        public const string RSGE = "RS.GE";
        public const string RSSendInvoice = "Отправить с/ф покупателю";
        public const string WayBill = "Накладная";

        /// <summary>
        /// The single preposition "для". CurrExChngBase near the end holds the same word as an
        /// independent constant.
        /// </summary>
        public const string At = "для";
        public const string Copy = "Копировать";
        public const string Edit = "Изменить";
        public const string NewAdd = "Добавить";
        public const string RowSelection = "Выбор строки";
        public const string ValueDoesNotExistInTheList = "Значение отсутствует из списка";
        /// <summary>
        /// {0} is the field caption, in quotes. It fills the same role as ValueIsNegative but names
        /// the field.
        /// </summary>
        public const string ValueIsNegativeWithName = "Значение поля \"{0}\" отрицательное";
        public const string View = "Просмотр";

        #region // --   Buildings   --
        /// <summary>
        /// Three short texts: a chart-type caption, a message for an empty named list and a row
        /// counter.
        /// </summary>
        public const string DiagramKind = "Вид диаграммы";
        /// <summary>
        /// {0} is the list name, in quotes.
        /// </summary>
        public const string NamedListIsEpmty = "Список \"{0}\" пуст";
        /// <summary>
        /// A two-number status such as "selected/total": formatting with (5, 120) gives "5/120".
        /// The slash is a literal character.
        /// </summary>
        public const string StatusRows = "{0}/{1}";

        /// <summary>
        /// "С учетом регистра" means case-sensitive. IgnoreCase further down is its opposite, and
        /// Tar holds yet another wording of the case-sensitive option.
        /// </summary>
        public const string CaseSensitive = "С учетом регистра";
        /// <summary>
        /// Captions for filter operators. Between, Empty, Like and their negations each have their
        /// own constant, and CompareOpInvalidCondition is the matching error text.
        /// </summary>
        public const string CompareOpBetween = "Между";
        public const string CompareOpEmpty = "Пусто";
        public const string CompareOpInvalidCondition = "Неверное действие или значение";
        public const string CompareOpLike = "Содержит";
        public const string CompareOpNotEmpty = "Не пусто";
        public const string CompareOpNotLike = "Не содержит";
        /// <summary>
        /// Captions for marking rows by a condition. UnSelectByCondition in the Details region is
        /// the reverse action.
        /// </summary>
        public const string PreserveSelection = "Сохранить предварительно помеченные строки";
        public const string SelectByCondition = "Установить пометки по условию";
        #endregion

        #region // --   Details   --
        /// <summary>
        /// "Очистить" as a standalone verb. ClearValuesTooltip repeats the word with a shortcut
        /// attached.
        /// </summary>
        public const string ClearWord = "Очистить";
        public const string UnSelectByCondition = "Снять пометки по условию";
        #endregion

        #region // --   Document Window   --
        public const string Close = "Закрыть";
        /// <summary>
        /// "редакт." is the abbreviated form of "редактирования". The two choices that follow are
        /// the dialog and in-row editing modes.
        /// </summary>
        public const string DocumentGridMode = "Режим редакт. списка";
        public const string DocumentGridModeDialog = "Диалог";
        public const string DocumentGridModeRow = "Строка";
        /// <summary>
        /// A generic message given when saving a document fails. It names no field, so it points
        /// the user to all required fields.
        /// </summary>
        public const string ErrorInSave = "Ошибка при проведении. Заполните обязательные поля и проверьте корректность значений.";
        public const string ExportTo = "Экспорт";
        public const string ExportToExcel = "Экспорт в Excel";
        public const string ExportToWord = "Экспорт в Word";
        public const string Operations = "Операции";
        public const string Print = "Печать";
        /// <summary>
        /// The confirmation caption asked before a window closes. ConfirmWhenClosingWindow further
        /// down is the option label that switches this confirmation on or off.
        /// </summary>
        public const string QuestionWhenCloseWindow = "Подтверждение закрытия окна";
        public const string Reload = "Перечитать";
        /// <summary>
        /// Compound captions combining save with close or with creating a new record.
        /// </summary>
        public const string SaveAndClose = "Сохранить и закрыть";
        public const string SaveAndNew = "Сохранить и создать";
        #endregion

        #region // --   Common   --
        public const string Color = "Цвет";
        /// <summary>
        /// Selection captions. SelectAll and Invert act on selection, while Deselect removes marks.
        /// </summary>
        public const string Deselect = "Снять пометки";
        public const string Invert = "Обратить выделение";
        public const string SelectAll = "Выделить все";
        #endregion

        #region // --   Print Options   --
        /// <summary>
        /// Option label for shrinking a printout to one page width.
        /// </summary>
        public const string FitToPage = "Разместить на ширине одной страницы";
        /// <summary>
        /// Margin names are neuter adjectives ("Нижнее", "Левое") that agree with "поле". They read
        /// as complete labels only under the PaperMargins heading "Поля страницы".
        /// </summary>
        public const string MarginBottom = "Нижнее";
        public const string MarginLeft = "Левое";
        public const string MarginRight = "Правое";
        public const string MarginTop = "Верхнее";
        public const string OptionPrintDate = "Печать текущей даты";
        public const string OptionPrintHeader = "Печать параметров";
        public const string OptionPrintPageNumbers = "Печать нумерации страниц";
        /// <summary>
        /// Landscape and portrait names for the page orientation choice labelled PaperOrientation.
        /// </summary>
        public const string PaperLandscape = "Альбомная";
        public const string PaperMargins = "Поля страницы";
        public const string PaperOrientation = "Ориентация страницы";
        public const string PaperPortrait = "Книжная";
        public const string PrintEnablePageBreaks = "Учитывать разрыв страниц";
        public const string PrintFilterCondition = "Печать условий фильтрации";
        /// <summary>
        /// The three choices for printing the parameter header: always, never, or only when
        /// parameters are not hidden.
        /// </summary>
        public const string PrintTitleAlways = "Печатать всегда";
        public const string PrintTitleDoNotPrint = "Не печатать";
        public const string PrintTitleIfOpen = "Печатать если параметры не скрыты";
        public const string PreviewOptions = "Настройка печати";
        #endregion

        #region // --   User Login   --
        public const string ChangePassword = "Изменение пароля";
        public const string ConfirmPassword = "Подтверждение пароля";
        /// <summary>
        /// {0} is the data version and {1} the program version. ExeVersOlderThenDBVers further down
        /// uses the reverse order, with the program as {0} and the data as {1}, so swapping the two
        /// constants without swapping arguments reverses the meaning.
        /// </summary>
        public const string DBVersOlderThenExeVers = "Версия ({0}) ваших данных более поздняя, чем версия ({1}) системы";
        public const string NewPassword = "Новый пароль";
        public const string OldPassword = "Текущий пароль";
        /// <summary>
        /// Progress texts for creating a database and for bringing its data up to the current
        /// version.
        /// </summary>
        public const string TheDatabaseIsCreating = "Идет процесс создания базы данных";
        public const string TheDatabaseIsUpdating = "Идет процесс соответствия данных текущей версии";
        #endregion

        #region // --   Processes   --
        public const string AllRows = "Все строки";
        public const string DocumentsImportMode = "Способы импорта документов";
        public const string File = "Файл";
        public const string Import = "Импорт";
        /// <summary>
        /// {0} is the number of loaded items and {1} the number of errors. Formatting with (120, 3)
        /// gives "... Загружено 120. Число ошибок 3".
        /// </summary>
        public const string ImportCompletedWithErrors = "Импорт данных завершена! Загружено {0}. Число ошибок {1}";
        public const string ImportDataType = "Вид импортируемых данных";
        /// <summary>
        /// Same text as DocImported among the document states. Both exist as separate constants.
        /// </summary>
        public const string Imported = "Импортирован";
        public const string ImportedData = "Импортируемые данные";
        public const string ImportErrorsCount = "Число обнаруженных ошибок";
        public const string ImportProgress = "Прогресс импорта";
        public const string ImportSuccessfullyCompleted = "Загрузка данных завершена";
        /// <summary>
        /// Column captions for the file line and the position within a line where an import error
        /// was found.
        /// </summary>
        public const string LineInFile = "Строка в файле";
        public const string NotProcessed = "Не обработан";
        public const string Number = "Номер";
        public const string Open = "Открыть";
        public const string Options = "Настройки";
        public const string PositionInRow = "Позиция в строке";
        public const string PreserveState = "Сохранить состояние";
        public const string Quantity = "Количество";
        /// <summary>
        /// Captions for import modes: turning processed documents back into drafts, or overwriting
        /// everything.
        /// </summary>
        public const string RegistredMakeDraft = "Проведенные сделать черновыми";
        public const string ReregisterAll = "Все перезаписать";
        public const string SelectedRows = "Помеченные строки";
        public const string SelectWord = "Выделить";
        public const string State = "Состояние";
        public const string Summarized = "Суммарный";
        #endregion

        #region // --   Process ModalUI   --
        /// <summary>
        /// Ends with three period characters, not a single ellipsis character, so its length counts
        /// each dot.
        /// </summary>
        public const string ExecutingQuery = "Выполнение запроса...";
        public const string StopWord = "Прервать";
        #endregion

        #region Database Ribbon Manager
        /// <summary>
        /// Labels for backup export and import and the progress and result texts around them. None
        /// take arguments.
        /// </summary>
        public const string BackupExport = "Экспорт резервной копии";
        public const string BackupImport = "Импорт резервной копии";
        public const string BackupInfo = "Создание копии базы данных";
        public const string BackupSuccessful = "Копирование завершилось успешно";
        public const string ConfirmBackUp = "Подтверждение создания резервной копии";
        /// <summary>
        /// Stage names for the archive and backup steps: compressing, copying and extracting.
        /// </summary>
        public const string CreatingArchive = "Сжатие";
        public const string CreatingBackup = "Копирование";
        public const string ExtractingArchive = "Распаковка";
        public const string OptionAutoBackUpTab = "Автоматическое резервное копирование";
        public const string Restore = "Восстановить";
        public const string RestoreInfo = "Восстанавливается копия базы данных";
        public const string RestoreSuccessful = "Восстановление прошло успешно";
        public const string Restoring = "Восстановление";
        #endregion

        #region // --   View Data Window   --
        /// <summary>
        /// The same word as Restoring in the backup group, kept as a separate constant.
        /// </summary>
        public const string DatabaseRestoring = "Восстановление";
        public const string DataView = "Данные";
        public const string Documents = "Документы";
        public const string Export = "Экспорт";
        public const string Face = "Вид";
        public const string Find = "Поиск";
        public const string FindNext = "Найти далее";
        public const string FindPrevious = "Найти предыдущее";
        public const string FindSelect = "Искать/Выделить";
        public const string FindWholeWord = "Слово целиком";
        public const string IgnoreCase = "Без учета регистра";
        public const string Records = "Записи";
        /// <summary>
        /// Aggregate names (average, comment, count, sum) used as report labels. GridSummary...
        /// further down repeats some of them in the same words.
        /// </summary>
        public const string RepAvg = "Среднее";
        public const string RepComment = "Комментарий";
        public const string RepCount = "Количество";
        public const string RepSum = "Сумма";
        public const string SearchUp = "Вверх";
        /// <summary>
        /// {0} is the number of marked rows, inserted before "строк". Formatting with 7 gives
        /// "Помечено 7 строк".
        /// </summary>
        public const string StatusSelectedRows = "Помечено {0} строк";
        #endregion

        #region ListTable
        public const string All = "Все";
        public const string Column = "Колонка";
        /// <summary>
        /// A pair for copying an entire report: the command caption and the confirmation shown
        /// afterwards.
        /// </summary>
        public const string CopiedAll = "Весь отчет скопирован";
        public const string CopyAll = "Скопировать все";
        /// <summary>
        /// Entry-kind labels: a manually edited entry and a system draft.
        /// </summary>
        public const string EntriesManual = "Отредактированный";
        public const string EntriesSystemAndDraft = "Системный черновик";
        /// <summary>
        /// Ends with "Путь файла" with no colon, whereas GroupExportOk further down ends with a
        /// colon. Text appended after each one therefore needs different separators.
        /// </summary>
        public const string ExportOk = "Успешный экспорт файла. Путь файла";
        public const string FileExport = "Экспорт файла";
        public const string Filtering = "Фильтр";
        public const string FolderView = "Просмотреть папку";
        public const string Grouping = "Группировка";
        /// <summary>
        /// Despite the member name, the text says "Поиск завершен" (search finished).
        /// </summary>
        public const string NoFound = "Поиск завершен";
        public const string OnlyNotSelected = "Не помеченные";
        public const string OnlySelected = "Помеченные";
        public const string Operation = "Операция";
        /// <summary>
        /// A warning with no argument. It starts with "Внимание!", the same text held by Warning
        /// elsewhere.
        /// </summary>
        public const string PrintSelectedRows = "Внимание! Печатная форма создана для выделенных строк. Она может содержать неполные данные.";
        public const string Refresh = "Обновить";
        public const string RefreshAll = "Обновить все";
        public const string ReportDetails = "Параметры";
        public const string SelectColumns = "Выбрать колонки";
        public const string ShowDocumentLog = "История документа";
        public const string ShowSubTotals = "Итоги по группам";
        public const string SummarySelectedRowsSum = "Сумма помеченных строк";
        public const string Value = "Значение";
        /// <summary>
        /// Abbreviated aggregate names for narrow footers. GridSummary... below hold the full
        /// words.
        /// </summary>
        public const string SummaryAvg = "Cред.";
        public const string SummaryCnt = "Кол-во";
        public const string SummaryMax = "Макс.";
        public const string SummaryMin = "Мин.";

        /// <summary>
        /// A title for a list of errors collected while previewing a print form.
        /// </summary>
        public const string PreviewErrorsReportTitle = "Ошибки во время просмотра печатной формы";

        public const string ReportView = "Просмотр отчета";
        public const string DateWord = "Дата";
        public const string Period = "Период";
        public const string FilterCondition = "Условие фильтра";
        /// <summary>
        /// Full-word aggregate names. GridSummaryAvg and GridSummaryCount match RepAvg and RepCount
        /// in text.
        /// </summary>
        public const string GridSummaryAvg = "Среднее";
        public const string GridSummaryCount = "Количество";
        public const string GridSummaryMax = "Максимум";
        public const string GridSummaryMin = "Минимум";
        public const string SelectingWord = "Выделить";
        #endregion

        // db error messages
        public const string Total = "Итого";
        /// <summary>
        /// A short failure text for restore operations, with no argument.
        /// </summary>
        public const string RestoreError = "Ошибка при восстановлении";
        /// <summary>
        /// A yes/no question offering an emergency mode to restore a backup when the database
        /// cannot be opened. The caption for that mode is EmergencyMode.
        /// </summary>
        public const string ActivateEmergencyMode = "БД недоступна или повреждена. Желаете ли войти в аварийном режиме для восстановления резервной копии?";
        public const string CapsLockIsOn = "Caps Lock включен";
        public const string EmergencyMode = "Аварийный режим";
        public const string Login = "Начало работы";
        /// <summary>
        /// Has no argument and directs the user to an administrator. Compare ActivateEmergencyMode,
        /// which offers recovery instead.
        /// </summary>
        public const string MsgDatabaseIsCorrupted = "БД недоступна. Обратитесь к администратору системы.";

        // Database Ribbon Manager errors 
        public const string CreateDatabase = "Создание базы данных";
        /// <summary>
        /// {0} is the database name, in quotes. The last character is a dot-like character, not an
        /// ASCII full stop, so a test such as EndsWith(".") returns false.
        /// </summary>
        public const string DatabaseAlreadyExists = "БД с именем \"{0}\" уже существует․";

        // сurrency table 
        public const string Code = "Код";
        /// <summary>
        /// {0} is the record name, in quotes, inside a deletion confirmation.
        /// </summary>
        public const string ConfRecordDel = "Подтверждение удаления записи \"{0}\"";
        /// <summary>
        /// Curr, Currency and CurrencyUnit all hold "Валюта". Currencies is the plural heading.
        /// </summary>
        public const string Curr = "Валюта";
        public const string Currencies = "Валюты";
        public const string CurrencyUnit = "Валюта";
        public const string SmallChange = "Монета";
        /// <summary>
        /// {0} is a code whose deletion is refused, printed in quotes.
        /// </summary>
        public const string UserCanntRemoveAMD = "Удаление кода \"{0}\" запрещено";

        /// <summary>
        /// A period caption with begin and end labels. The same pattern is repeated for creation,
        /// removal and operation dates further down.
        /// </summary>
        public const string DatePeriod = "Период";
        public const string DatePeriodBegin = "Начало периода";
        public const string DatePeriodEnd = "Конец периода";
        /// <summary>
        /// {0} is the code that was found not to be a currency, inserted unquoted.
        /// </summary>
        public const string RvlAMDisntCurrency = "Код {0} не валюта";
        /// <summary>
        /// Two near-identical messages about a start date later than an end date. They differ only
        /// in wording ("больше" vs "не может быть больше").
        /// </summary>
        public const string ValidateWrongPeriod = "Дата начала периода больше даты конца периода";
        public const string WrongDatePeriod = "Дата начала периода не может быть больше даты конца периода";

        /// <summary>
        /// Singular and plural captions for document types.
        /// </summary>
        public const string DocumentType = "Вид документа";
        public const string DocumentTypes = "Виды документов";
        public const string EditPrintTemplate = "Редактирование печатной формы";
        public const string ExploreFileFolder = "Открыть папку файла";
        public const string ExportFile = "Экспорт в файл";
        public const string ExportFileSelection = "Выбор экспортируемого файла";
        /// <summary>
        /// Both take the file name as {0}. FileDoesNotExistWithoutName further down is the variant
        /// with no argument.
        /// </summary>
        public const string FileAlreadyExists = "Файл \"{0}\" существует.";
        public const string FileDoesNotExist = "Файл \"{0}\" не существует.";
        public const string ImportFile = "Импорт файла";
        public const string ImportFileSelection = "Выбор импортируемого файла";
        public const string InvalidFileFormat = "Неожиданный формат файла";
        public const string SystemTemplateDeleteNotAllowed = "Удаление системной формы запрещено";
        public const string TemplateEnabled = "Активный";
        public const string TypeWord = "Вид";

        /// <summary>
        /// The same text as Workstation a few lines below; the two are separate constants.
        /// </summary>
        public const string CompName = "Рабочая станция (Компьютер)";
        public const string ConnectionID = "Номер соединения";
        public const string ConnWindow = "Окно";
        public const string DatabaseConnections = "Подключения к БД";
        public const string DocumentISN = "Внутренний системный номер документа";
        /// <summary>
        /// {0} identifies the document whose history is shown in the caption.
        /// </summary>
        public const string DocumentLogCaption = "История документа {0}";

        public const string ItemList = "Список товаров и услуг";
        public const string LastCommand = "Последняя команда";

        public const string NameOfDirectories = "Имя справочника";
        /// <summary>
        /// The full phrase "Имя пользователя". UserName near the top holds only "Пользователь".
        /// </summary>
        public const string UserNameWord = "Имя пользователя";
        public const string Workstation = "Рабочая станция (Компьютер)";

        public const string Banks = "Банки";
        /// <summary>
        /// Captions that keep the Latin abbreviations IBAN and SWIFT unchanged inside the Russian
        /// text.
        /// </summary>
        public const string IBANCODE = "IBAN код";

        /// <summary>
        /// "г.", the abbreviation Russian writing places after a year number in a date.
        /// </summary>
        public const string DtocShortYear = "г.";

        #region RS

        /// <summary>
        /// Caption for the invoice command group. Reports is the heading that follows it.
        /// </summary>
        public const string RibbonRSInvoiceCaption = "Счет-фактура";
        public const string Reports = "Отчеты";

        #endregion

        /// <summary>
        /// Reports a lost link to the database server with no argument. The name of the server
        /// appears in quotes as fixed text.
        /// </summary>
        public const string SQLServerCommunicationFail = "Связь с \"SQL Server\" разорвана";
        /// <summary>
        /// {0} is the file path or name. The WithoutName variant that follows has the same text
        /// with no file name, for when none is known.
        /// </summary>
        public const string ApplicationCannotAccessTheFile = "Ошибка при открытии файла {0}. Возможно он уже открыт или используется другой программой.";
        public const string ApplicationCannotAccessTheFileWithoutName = "Ошибка при открытии файла. Возможно он уже открыт или используется другой программой.";
        public const string Image = "Изображение";
        public const string Images = "Изображения";
        public const string NoImage = "Изображение отсутствует";
        /// <summary>
        /// Captions for editing many rows at once: the command, then the new and old values shown
        /// side by side.
        /// </summary>
        public const string GroupEditing = "Групповое редактирование";
        public const string NewValue = "Новое значение";
        public const string OldValue = "Старое (текущее) значение";

        public const string Buyer = "Покупатель";

        /// <summary>
        /// Caption for importing exchange rates over the internet, with the message shown when
        /// nothing matched the conditions.
        /// </summary>
        public const string CBAImportExchangeRates = "Импорт курсов валют из Интернета (веб-сервис ЦБ)";
        public const string ExchangeRatesToImportNotFound = "Курсы валют для импорта с данными условиями отсутствуют.";
        public const string Extended = "Расширенный";
        public const string IBEndpointNotFound = "Не удалось из-за недоступности сервера.";

        /// <summary>
        /// Ends with a trailing space after "ИНН код", so a value appended directly is already
        /// separated.
        /// </summary>
        public const string OptionsTaxCode = "ИНН код ";

        public const string Summa = "Сумма";
        public const string SupplierName = "Наименование поставщика";
        public const string SupplierTaxCode = "ИНН код поставщика";
        public const string TaxInvoiceSeries = "Серия налогового счета";

        /// <summary>
        /// Each of the three takes {0}, the name of the remote service. They cover a broken link, a
        /// timeout and an unexpected error.
        /// </summary>
        public const string CommunicationFail = "Разрыв соединения с сервисом {0}";
        public const string ServiceCallTimeOut = "Период запроса к сервису {0} истек.";
        public const string ServiceCallUnexpectedError = "Неожиданная ошибка при вызове сервиса {0}.";
        public const string ExciseSumm = "Сумма акциза";
        public const string IPAddress = "IP-адрес";
        /// <summary>
        /// A yes/no question asking to register the document first and then continue.
        /// </summary>
        public const string SaveAndContinue = "Для данной операции документ должен быть зарегистрирован. Регистрировать и продолжить?";
        public const string ScalePercent = "Процент начального размера";

        public const string FileNew = "Новый файл";
        public const string FileSaveAs = "Сохранить как...";
        /// <summary>
        /// {0} is attached directly after "таблиц" with no space, so any separating space or
        /// punctuation must come from the argument itself.
        /// </summary>
        public const string SpreadSheetMode = "Отчеты выводить в виде эл. таблиц{0}";
        public const string NewSpreadSheet = "Новая эл. таблица";
        public const string SpreadSheet = "Электронная таблица";
        public const string OpenSpreadSheet = "Открыть эл. таблицу";
        public const string AccessDenied = "Для данной операции недостаточно прав доступа";
        /// <summary>
        /// The pipe character is ordinary text. It has no meaning in composite formatting outside a
        /// format item.
        /// </summary>
        public const string ExpandCollapseNodes = "Открыть | Закрыть";
        public const string RestoreCloudConnection = "Восстановить подключение к облачным сервисам";
        public const string ExportToXML = "Экспорт в XML-файл";

        /// <summary>
        /// Captions for saving, loading and resetting a report layout.
        /// </summary>
        public const string LayoutClear = "Восстановить представление по умолчанию";
        /// <summary>
        /// {0} is the layout name that already exists, inserted unquoted.
        /// </summary>
        public const string LayoutDuplicate = "Вид отчета с именем {0} уже существует";
        public const string LayoutEditLoad = "Изменить/Выбрать";
        public const string LayoutLoad = "Выбрать представление";
        public const string LayoutTitle = "Настройка представления";

        public const string PrintedByAsSystemWebPage = " (Quatavik - www.quatavik.example)";

        /// <summary>
        /// Update-check texts. ThereAreUpdatesAvailable and InstallUpdateQ both warn that the
        /// program closes during the update and ask for confirmation.
        /// </summary>
        public const string ErrorWhileCheckingForUpdates = "Во время проверки обновлений произошла ошибка";
        public const string CheckForUpdates = "Проверка обновлений";
        public const string NoUpdatesAreFound = "Обновлений не обнаружено";
        public const string UpdateServerNotFound = "Веб-страница обновлений недоступна";
        public const string ForUpdateMustUpdateKey = "Для получения обновления необходимо обновить версию ключа.";
        public const string InstallUpdateQ = "Во время обновления программа закрывается. Начать обновления?";
        public const string ThereAreUpdatesAvailable = "Найдены обновления. Во время обновления программа закрывается. Начать обновления?";
        public const string UpdateAvailable = "Доступно новое обновление программы";
        public const string LayoutRestoreDefault = "Представление по умолчанию";
        /// <summary>
        /// {0} is the database, {1} its version and {2} the program version. Formatting with
        /// ("Main", "8.1", "8.2") names the database first and then both versions in brackets.
        /// </summary>
        public const string DifferentProgramAndDBVersions = "Не допускается индексация БД \"{0}\": версия ({1}) последней отличается от версии  ({2}) системы.";

        public const string SWIFTCODE = "SWIFT код";
        /// <summary>
        /// Ends with a trailing space. CardView further down has the same "Реж. просмотра - "
        /// prefix but no trailing space.
        /// </summary>
        public const string TreeView = "Реж. просмотра - Древовидный ";
        public const string Week = "Неделя";
        public const string Weekly = "Неделям";

        //ListControlBuilder
        public const string BankCode = "Код банка";
        /// <summary>
        /// Captions for changing a directory code: the command, the new and old code fields, and
        /// the error when the two are equal.
        /// </summary>
        public const string EditCodeOfDirectories = "Редактировать код";
        public const string NewCode = "Новый код";
        public const string NewCodeEqualToOldCode = "Новый код равен текущему коду";
        public const string OldCode = "Старый (текущий) код";

        // common error messages
        public const string CodeNotExistDir = "\"{0}\" код отсутствует в справочнике \"{1}\"";
        /// <summary>
        /// Tree-integrity messages without arguments: a node set as its own parent, deleting a
        /// parent that still has children, and depth beyond what can be represented.
        /// </summary>
        public const string ErrChildasParent = "Значение родительского узла совпадает со значением узла";
        public const string ErrDeleteChildrenExist = "Удаление родительского узла запрещено";
        public const string NodeNotExistTree = "Узел \"{0}\" отсутствует в дереве \"{1}\"";
        public const string ValidateDepthLevIsLimit = "Невозможно обеспечить глубину уровней такой степени";

        // parameter
        public const string MenuItemNotAllowedForUser = "Команда списка \"{1}\" недоступно пользователю {0}";

        // Tree
        public const string Aborting = "Прерывается";
        /// <summary>
        /// Field captions for a tree definition's name and code lengths. The range errors below
        /// report violations of these lengths.
        /// </summary>
        public const string CaptionLen = "Длина наименования";
        /// <summary>
        /// {0} is the code and {1} the directory. The message says the code is not a last-level
        /// node.
        /// </summary>
        public const string CodeIsNorLeaf = "Код \"{0}\" в справочнике \"{1}\" узел не последнего уровня.";
        public const string CodeLen = "Длина кода";
        /// <summary>
        /// {1} is the extension and {0} the group, which is printed last. Formatting with ("Sales",
        /// "Extra") confirms deleting extension "Extra" of group "Sales".
        /// </summary>
        public const string ConfDataViewDel = "Подтверждение удаления расширения формы просмотра \"{1}\" группы \"{0}\"";
        /// <summary>
        /// These data-item messages quote the name with single quotes, while most of the class uses
        /// double quotes. The quote style is literal text, so it changes only by editing the
        /// string.
        /// </summary>
        public const string DataItemHasMultipleDefinitions = "Элемент данных '{0}' описан многократно.";
        public const string DataItemNotExists = "Элемент данных с именем '{0}' не существует";
        public const string DataItemNotForUI = "Расчетный элемент данных \"{0}\"  не может быть применен в интерфейсе";
        public const string DataViewDefinition = "Форма просмотра";
        public const string DataViewsExtensions = "Расширения форм просмотров";
        public const string DocumentBased = "Содержит документы";
        public const string Group = "Группа";
        public const string GroupName = "Наименование группы";
        public const string HasExtension = "Расширение";
        /// <summary>
        /// {0} is the column name, in quotes.
        /// </summary>
        public const string InvalidColumnName = "Имя \"{0}\" неверной колонки.";
        public const string InvalidIdentifier = "Неверный идентификатор {0}";
        /// <summary>
        /// {0} is the rejected text, inside single quotes.
        /// </summary>
        public const string InvalidIntegerExpression = "Неверное целое число - '{0}'.";
        /// <summary>
        /// {0} is the field and {1} to {2} the allowed range. Formatting with ("Сумма", 1, 18) ends
        /// with "диапазона 1 - 18.".
        /// </summary>
        public const string InvalidNumberLength = "Длина числового поля '{0}' выходит за пределы диапазона {1} - {2}.";
        public const string InvalidNumberPrecision = "Точность числового поля '{0}'  выходит за пределы диапазона {1} - {2}.";
        /// <summary>
        /// {0} is the field, {1} the length and {2} the precision. The precision is printed before
        /// the field, so argument order and word order differ.
        /// </summary>
        public const string InvalidNumberPrecisionForLength = "Точность {2} числового поля '{0}' не соответствует длине  {1}.";
        /// <summary>
        /// String and tree field length errors all use {0} for the name and {1} and {2} for the
        /// range. Some of them end with a space before the final period, which is part of the
        /// literal.
        /// </summary>
        public const string InvalidStringLength = "Длина поля \"{0}\" типа строка превышает интервал {1} - {2} .";
        public const string InvalidTreeCaptionLength = "Длина поля Наименование дерева \"{0}\" превышает интервал {1} - {2} .";
        public const string InvalidTreeCodeLength = "Длина поля Код дерева \"{0}\" выходит за пределы диапазона {1} - {2} .";
        public const string Multilevel = "Многоуровневый";
        /// <summary>
        /// {0} is the parent node, in quotes. The message reports open child nodes under it.
        /// </summary>
        public const string NodeHasOpenChilds = "Имеются открытые узлы подчиненные родительскому узлу \"{0}\"";
        public const string NodeName = "Наименование узла";
        public const string PrefixBased = "Префиксное";
        /// <summary>
        /// "Defined more than once" messages. StringHasMultipleDefinitions,
        /// TreeHasMultipleDefinitions and ConstantHasMultipleDefinitions each quote {0} with single
        /// quotes.
        /// </summary>
        public const string StringHasMultipleDefinitions = "Строка '{0}' описана многократно";
        public const string StringResourceNotFound = "Текстовый ресурс с идентификатором {0} не найден";
        public const string System = "Системный";
        public const string TreeDefs = "Деревья";
        public const string TreeHasMultipleDefinitions = "Дерево '{0}' описано многократно";
        public const string TreeNode = "Узел дерева";
        public const string TreeNotExists = "Дерево '{0}' не существует";
        public const string Closed = "Закрыто";
        public const string CodeNextNumbers = "Порядковый номер кода";
        public const string ConstantHasMultipleDefinitions = "Константа '{0}' описана многократно.";
        public const string Opened = "Открыто";
        public const string Parent = "Родитель";
        /// <summary>
        /// {0} is the child and {1} the closed parent. The parent is printed first.
        /// </summary>
        public const string ParentNodeIsClosed = "Родительский узел \"{1}\" для \"{0}\" закрыт";


        /// <summary>
        /// {0} names the directory item whose history is shown.
        /// </summary>
        public const string DirectoryItemLogCaption = "История {0}";
        public const string Disable = "Деактивировать";
        public const string Enable = "Активировать";

        public const string DynamicValuesCalculated = "Динамические расчеты";

        /// <summary>
        /// Short Russian weekday names, numbered 1 for Monday through 7 for Sunday.
        /// System.DayOfWeek numbers Sunday as 0, so DayOfWeek.Monday (1) matches suffix 1 but
        /// Sunday must be mapped to suffix 7, not 0.
        /// </summary>
        public const string DayOfWeekShortString1 = "Пн";
        public const string DayOfWeekShortString2 = "Вт";
        public const string DayOfWeekShortString3 = "Ср";
        public const string DayOfWeekShortString4 = "Чт";
        public const string DayOfWeekShortString5 = "Пт";
        public const string DayOfWeekShortString6 = "Сб";
        public const string DayOfWeekShortString7 = "Вс";
        /// <summary>
        /// Full weekday names numbered like the short ones above, Monday 1 to Sunday 7, all in the
        /// nominative case and capitalised.
        /// </summary>
        public const string DayOfWeekString1 = "Понедельник";
        public const string DayOfWeekString2 = "Вторник";
        public const string DayOfWeekString3 = "Среда";
        public const string DayOfWeekString4 = "Четверг";
        public const string DayOfWeekString5 = "Пятница";
        public const string DayOfWeekString6 = "Суббота";
        public const string DayOfWeekString7 = "Воскресенье";
        /// <summary>
        /// The heading for the weekday set, "Дни недели".
        /// </summary>
        public const string DaysOfWeek = "Дни недели";
        /// <summary>
        /// {0} is the node code and {1} the directory, both in quotes.
        /// </summary>
        public const string TreeNodeIsClosed = "Узел с кодом \"{0}\" для справочника \"{1}\" закрыт";
        /// <summary>
        /// {0} is the field, {1} the value and {2} the directory. Formatting with ("Склад", "S9",
        /// "Склады") says value "S9" of field "Склад" is missing from "Склады".
        /// </summary>
        public const string ValueDoesNotExistInTheListWithName = "Значение \"{1}\" поля \"{0}\" отсутствует в справочнике \"{2}\"";

        /// <summary>
        /// {0} is the parent node, in quotes. This is the tree counterpart of RowChangedWhenEdited.
        /// </summary>
        public const string ParentNodeRowChangedWhenEdited = "Во время редактирования  родительского узла \"{0}\", он был изменен другим пользователем. Обновите список и повторите операцию.";

        //import templates

        public const string ExtensionsSuccessfullyImported = "Импорт расширений прошел успешно.";
        public const string ImportExtensions = "Импорт расширений";
        /// <summary>
        /// {0} is the prefix tree, {1} the node code and {2} the parent code. The node code comes
        /// first in the sentence.
        /// </summary>
        public const string ErrPrefixChildParent = "Код узла \"{1}\" префиксного дерева \"{0}\" не соответствует коду родительского узла \"{2}\"";
        public const string RSCorrectInvoice = "Корректировка счет-фактуры";
        public const string ErrNumberOfDigitsBeforeDecimalPart = "Количество символов перед запятой не может быть больше 9-и.";
        public const string Files = "Файлы";
        public const string Links = "Ссылки";
        /// <summary>
        /// {0} is appended after "Прикрепления" in a caption. It can be a count or a name, since
        /// the text only places it there.
        /// </summary>
        public const string Attachments = "Прикрепления {0}";
        public const string Description = "Описание";
        public const string Link = "Ссылка";
        public const string SizeKB = "Size(KB)";
        /// <summary>
        /// {0} is the kind of object edited by another user, in quotes.
        /// </summary>
        public const string ObjectChangedWhenEdited = "Данный \"{0}\" в процессе вашего редактирования был изменен другим пользователем. Необходимо перечитать его и повторить действие.";
        /// <summary>
        /// {0} is the name and {1} the kind, which is printed first. This mirrors
        /// RowWithCodeAlreadyExists, with a name in place of a code.
        /// </summary>
        public const string ObjectWithNameAlreadyExists = "\"{1}\" с наименованием \"{0}\" уже существует";
        public const string InvalidLink = "Неверный адрес ссылки {0}";

        /// <summary>
        /// {0} names what was being edited in groups, in quotes in the caption.
        /// </summary>
        public const string GroupEditingErrorsCaption = "Ошибки при групповом редактировании - \"{0}\"";

        public const string AdjustGeoCoordinatesUsingMap = "Указать географические координаты на карте";
        public const string Map = "Карта";
        /// <summary>
        /// {0} is the field, {1} the value and {2} the list of forbidden characters.
        /// </summary>
        public const string FieldValueContainsIncorrectSymbols = "Значение \"{1}\" поля \"{0}\" содержит  один из следующих символов` \"{2}\"";

        //Options
        public const string AutoWidthColumns = "Автоширина";
        /// <summary>
        /// Interface option labels for column width, a two-line header, colour scheme and font.
        /// </summary>
        public const string ShowHeaderIn2Lines = "2 строки в заголовке";
        public const string Themes = "Цветовая схема";
        public const string Fonts_Interface = "Шрифт интерфейса";
        public const string ChangeFont = "Изменить шрифт";

        //analysis
        public const string AnalysisCaption = "Анализ";
        public const string BestSellers = "Самые продаваемые товары";
        /// <summary>
        /// {0} is the number of top items, inside parentheses: formatting with 10 gives "(Первые
        /// 10)".
        /// </summary>
        public const string BestSellersTopCount = "(Первые {0})";
        public const string ChartsBy = "График по";
        public const string CompareFeature = "Показатель сравнения";
        public const string DashBoardWnd1 = "Панель мониторинга руководителя";
        /// <summary>
        /// Dayly, Monthly, Weekly and Yearly hold dative plurals ("Дням", "Месяцам"), which read
        /// correctly only after a word such as ChartsBy "График по".
        /// </summary>
        public const string Dayly = "Дням";
        public const string Income = "Доходы";
        /// <summary>
        /// The maximum in each of these three messages is literal text, not a format item, so a
        /// different maximum requires editing the string itself.
        /// </summary>
        public const string InvalidDaysCount = "Число дней превышает максимально позволенное значение - 31";
        public const string InvalidMonthsCount = "Число месяцев превышает максимально позволенное значение - 36";
        public const string InvalidWeeksCount = "Число недель превышает максимально позволенное значение - 36";
        public const string Monthly = "Месяцам";
        /// <summary>
        /// Profit captions. ProfitPercentByCost and ProfitPercentBySale further down add the base
        /// of the percentage.
        /// </summary>
        public const string ProfitPercent = "Прибыль (%)";
        public const string ProfitWord = "Прибыль";
        public const string Top = "Первые";
        public const string Year = "Год";
        public const string Yearly = "Годам";

        public const string DocumentsExtensions = "Расширения документов";
        /// <summary>
        /// Refusal texts for deleting system-supplied definitions. Each takes no argument.
        /// </summary>
        public const string SystemDataViewDefDeleteNotAllowed = "Удаление системного расширения формы просмотра запрещено";
        public const string SystemTreeDefDeleteNotAllowed = "Удаление системного описания дерева запрещено";
        public const string DefaultForBaseView = "Форма просмотра по умолчанию в группе";
        /// <summary>
        /// Paired captions for switching the default view on and off.
        /// </summary>
        public const string SetDefaultOff = "Отключить по умолчанию";
        public const string SetDefaultOn = "Установить по умолчанию";
        public const string Extensions = "Расширения";


        //User report
        public const string ConfUserReportDel = "Подтверждение удаления пользовательского отчета \"{0}\"";
        /// <summary>
        /// Captions for user report definitions: the data source and its name.
        /// </summary>
        public const string DataSource = "Источник данных";
        public const string DataSourceName = "Наименование источника данных";
        public const string SystemUserReportDefDeleteNotAllowed = "Удаление системного пользовательского отчета запрещено";
        public const string UserReportsDefinitions = "Пользовательские отчеты";
        /// <summary>
        /// Ordering captions. Up holds the same word as SearchUp ("Вверх").
        /// </summary>
        public const string Down = "Вниз";
        public const string CalculateReport = "Выполнить";
        public const string Up = "Вверх";

        public const string CorrectWayBill = "Корректировка накладной";

        /// <summary>
        /// The creation-date counterpart of the DatePeriod group.
        /// </summary>
        public const string CreationDatePeriod = "Период создания";
        public const string CreationDatePeriodBegin = "Начало периода создания";
        public const string CreationDatePeriodEnd = "Конец периода создания";

        /// <summary>
        /// The removal-date counterpart of the DatePeriod group.
        /// </summary>
        public const string RemovalDatePeriod = "Период удаления";
        public const string RemovalDatePeriodBegin = "Начало периода удаления";
        public const string RemovalDatePeriodEnd = "Конец периода удаления";

        // GridControl
        public const string ExpandLevel = "Открыть по уровням";
        /// <summary>
        /// {0} is the level number, followed by "-й". Formatting with 3 gives "Открыть 3-й
        /// уровень", two spaces included.
        /// </summary>
        public const string ExpandToLevel = "Открыть {0}-й  уровень";
        public const string DeleteSelected = "Удалить выделенные строки";


        /// <summary>
        /// The first of a long group about comparing data with and publishing data to the online
        /// portal named in these texts.
        /// </summary>
        public const string Matched = "Соответствует";
        /// <summary>
        /// {0} is the item found to differ, in quotes.
        /// </summary>
        public const string b2bProductComparisonNotEqual = "\"{0}\" отличается.";
        public const string b2bSystem = "b2b.quatavik ";
        public const string CompareWithB2B = "Сравнить с b2b.quatavik";
        public const string PublishToB2B = "Опубликовать на b2b.quatavik";
        public const string Compare = "Сравнение";
        public const string DataStoredInB2B = "Данные записанные на b2b.quatavik";
        public const string ImportFromB2B = "Импортировать из b2b.quatavik";
        public const string ImportFromB2BCompleted = "Данные благополучно импортированы из b2b.quatavik";
        public const string SendDataTob2b = "Отправить данные на b2b.quatavik ";
        public const string AddPartnersFromB2B = "Добавить партнеров";
        public const string LoadPartnerFromName = "Заполнить данные партнера из b2b.quatavik по наименованию";
        public const string LoadPartnerFromTIN = "Заполнить данные партнера из b2b.quatavik по ИНН коду";

        public const string LogCommentImportedFromB2B = "Импортировано из b2b.quatavik";
        public const string PartnerDataFromB2B = "Данные партнера в портале b2b.quatavik";
        /// <summary>
        /// {0} is the taxpayer number, in quotes.
        /// </summary>
        public const string PartnerNotExistInB2B = "Партнер с ИНН \"{0}\" отсутствует в b2b.quatavik";
        public const string PartnerWithNameDoesNotExistInB2B = "Организация с указанным наименованием не найдена";
        /// <summary>
        /// {0} is the order number, inserted without quotes.
        /// </summary>
        public const string ReceivedPOTaxCodeIncorrect = "ИНН код поставщика в Заказе поставщику с номером {0} отличается от ИНН кода в настройках организации";
        /// <summary>
        /// Two send-by-email labels. AlsoSendByMail further down holds the same text as
        /// SendByEmail.
        /// </summary>
        public const string SendByEmail = "Отправить по эл. почте";
        public const string Sendedbyb2b = "Отправлено на b2b.quatavik";
        public const string SendedbyEMail = "Отправлен по эл. почте";
        public const string SettlementAccountsStoredInB2B = "Расчетные счета зарегистрированные на b2b.quatavik";
        public const string ViewOrganizationFromB2B = "Просмотр ИНН кода в портале b2b.quatavik";
        public const string OrganizationDataOnB2B = "Данные организации на b2b.quatavik";
        public const string b2bPartnerComparisonPartlNotFoundInB2B = "Партнер не найден в списке организаций на b2b.quatavik";
        /// <summary>
        /// Toggles for showing closed items and rows that match on both sides.
        /// </summary>
        public const string ShowClosed = "Показать закрытые";
        public const string ShowEqualRows = "Показать одинаковые строки";
        public const string OpenPOJournal = "Открыть журнал данных заказов?";
        public const string Fraction = "Дробный";
        public const string CompareSelectedWithB2B = "Сравнить помеченные с b2b.quatavik";
        public const string Logout = "Завершение работы";

        /// <summary>
        /// Ribbon and navigation captions such as favourites, explorer and home page.
        /// </summary>
        public const string RibbonPageFavorites = "Избранные";
        public const string QuataVikHomePage = "QuataVik веб страница";
        public const string QuatavikOnline = "Northwind Labs Online";
        public const string Explorer = "Навигатор";
        /// <summary>
        /// "Фильтр." and "фильтр." here are abbreviations, so the phrases read as short labels.
        /// </summary>
        public const string FilterSelected = "Фильтр. помеченные";
        public const string HomePanel = "Главная страница";
        public const string KnowledgeBase = "База знаний";
        public const string ShowDialog = "Изменить параметры";
        public const string ShowFilterRow = "Показать строку для фильтр.";
        public const string TempSmall = "Скачать файлы с сайта";
        public const string YouTube = "Учебные видеоролики";

        public const string AddToFavorites = "Добавить в избранное";
        public const string Calculator = "Калькулятор";
        public const string ClearSortShort = "Очистить сортировку";
        /// <summary>
        /// History caption. DocumentsLog and DirectoriesLog further down are the more specific
        /// forms.
        /// </summary>
        public const string History = "История";
        public const string PrintPreview = "Просмотр печатной формы";
        public const string RemoveFromFavorites = "Удалить из избранного";
        /// <summary>
        /// Closes all windows. CloseAllWnds further down is the matching question with a question
        /// mark.
        /// </summary>
        public const string RibbonCloseAllWnds = "Закрыть все";
        public const string RibbonPageWindows = "Окна";
        public const string Tools = "Инструменты";
        public const string ViewTrans = "Просмотр операций";

        public const string ApricotSoftwareHomePage = "Orchard Systems Web страница";
        public const string ApricotSoftwareOnline = "Orchard Systems Online";

        /// <summary>
        /// Full labels for the report period bounds. BeginOfPeriodShort and EndOfPeriodShort are
        /// abbreviated versions.
        /// </summary>
        public const string BeginOfPeriod = "Начало отчетного периода";
        /// <summary>
        /// The same text as ConfirmCloseAndExit further down; the two are independent constants.
        /// </summary>
        public const string ConfirmLogout = "Есть открытые окна. Подтвердите выход из системы.";
        public const string EndOfPeriod = "Конец отчетного периода";
        public const string ExpandGroups = "Раскрыть все группы";

        /// <summary>
        /// Texts about supplier orders that cannot be sent because the supplier is missing.
        /// </summary>
        public const string EmptySupplier = "Поставщик не указан";
        public const string ForSend = "Готов к отправке";
        public const string NoLinesINPO = "Количество строк в списке равно 0";
        public const string ExistPOWithEmptySupplier = "Обнаружен заказ в котором не указан поставщик, который не подлежит отправке.";
        public const string POStateChanged = "Изменение состояния документа Заказ поставщику ";
        /// <summary>
        /// Two order-comment values for items that must be ordered and items that must not.
        /// </summary>
        public const string OrderCommentMustOrder = "Необходимо сделать заказ";
        public const string OrderCommentNotForOrder = "Не подлежит заказу";

        /// <summary>
        /// A data-source caption naming the central database.
        /// </summary>
        public const string Source = "Источник (Центральная БД)";
        /// <summary>
        /// A yes/no question that ends with a question mark.
        /// </summary>
        public const string CloseAllWnds = "Закрыть все окна?";
        public const string Windows = "Окна";

        /// <summary>
        /// Abbreviated period-bound labels, "Нач." and "Кон.", for narrow headers.
        /// </summary>
        public const string BeginOfPeriodShort = "Нач. периода";
        /// <summary>
        /// Has no trailing space, unlike TreeView, which shares the same prefix.
        /// </summary>
        public const string CardView = "Реж. просмотра - Карточный";
        /// <summary>
        /// Grid context commands for clearing the filter, grouping and sort.
        /// </summary>
        public const string ClearFilter = "Очистить фильтр";
        public const string ClearGrouping = "Разгруппировать";
        /// <summary>
        /// The same text as ClearSortShort above.
        /// </summary>
        public const string ClearSort = "Очистить сортировку";
        public const string CollapseGroups = "Свернуть все группы";
        public const string Colors = "Цвета";
        public const string EndOfPeriodShort = "Кон. периода";
        public const string Filter = "Фильтр";
        public const string Paste = "Вставить";
        public const string ReportExportExcel = "Отчет MS Excel";
        public const string SelectMarked = "Выделить отмеченные";
        public const string SelectRow = "Выделить";
        public const string ShowDetails = "Показать параметры";
        public const string ViewDetails = "Открыть в новом окне";

        public const string ConfirmCloseAndExit = "Есть открытые окна. Подтвердите выход из системы.";
        public const string ConfirmExit = "Вы хотите выйти из программы?";
        /// <summary>
        /// {0} is the column name inside «» guillemets. Guillemets need no escaping in a C#
        /// literal, unlike the \" quotes used elsewhere.
        /// </summary>
        public const string ColumnAlreadyExists = "Колонка с наименованием «{0}» уже существует";

        /// <summary>
        /// Main and Default both hold "Основной".
        /// </summary>
        public const string Main = "Основной";
        public const string Numbers = "Номера";
        public const string ResponsiblePersons = "Ответственные лица";

        /// <summary>
        /// Connection state captions and commands, in two pairs: connect with connected, disconnect
        /// with disconnected.
        /// </summary>
        public const string Connect = "Установить соединение";
        public const string Connected = "Соединение установлено";
        public const string DemoVersion = "Демонстрационная версия";
        public const string Disconnect = "Разорвать связь";
        public const string Disconnected = "Связь разорвана";
        public const string ProductNumber = "Серийный номер";

        public const string AdditionalInfo = "Дополнительная информация";
        /// <summary>
        /// {0} is the count and {1} the kind of item in quotes. Formatting with (4, "Товары") asks
        /// to confirm deleting 4 marked "Товары".
        /// </summary>
        public const string ApproveDelete = "Подтвердить удаление {0} отмеченных \"{1}\"";
        /// <summary>
        /// {0} is the bar code, placed at the very start of the message.
        /// </summary>
        public const string BarCodeRepeated = "{0} штрихкод повторяется";
        public const string BarCodes = "Штрихкоды";
        public const string Category = "Категория";
        public const string Confirm = "Подтвердить";
        public const string Confirmed = "Подтверждено";
        /// <summary>
        /// The slash is literal text joining two classifier abbreviations.
        /// </summary>
        public const string CPACodeShort = "ОКПД/ТНВЭД";
        public const string CPACodeForServices = "ТНВЭД код для услуг";
        public const string CreationDate = "Дата создания";
        /// <summary>
        /// The same text as Buyer; the two are separate constants.
        /// </summary>
        public const string Customer = "Покупатель";
        public const string CustomerName = "Наименование покупателя";
        public const string Delivery = "Доставка";
        public const string DeliveryDate = "Дата поставки";
        public const string DiscountedPrice = "Цена со скидкой";
        public const string DiscountPercent = "Процент скидки";
        /// <summary>
        /// "Номер док." is abbreviated. DocNumberShort further down uses "№ док.".
        /// </summary>
        public const string DocNumber = "Номер док.";
        public const string BiometricPassport = "Biometric passport";
        public const string BirthCert = "Birth certificate";
        public const string IdCard = "Id card";
        public const string IdentityDoc = "Identification document";
        public const string RAPassport = "RA Passport";
        public const string ResidenceCard = "Residence card";
        public const string ConventionalTravelDoc = "Conventional travel doc";
        public const string ForeignPassportWork = "Foreign passport with the right to work in RA";
        public const string ForeignPassport = "Foreign passport";
        public const string Default = "Основной";
        public const string FullName = "Полное наименование";
        /// <summary>
        /// Part of the VAT-mode labels. WithVAT and WithoutVAT further down wrap similar words in
        /// parentheses.
        /// </summary>
        public const string IncludedVAT = "Включая НДС";
        public const string IsService = "Является услугой";
        public const string IsAvailableOnPatverSite = "Доступен на сайте patver.quatavik.example";
        public const string LastModifyDate = "Дата последнего изменения";
        public const string LegalAddresses = "Юридический адрес";
        public const string ManageB2BProductsAndServices = "Товары и услуги в портале b2b.quatavik";
        public const string MeasureUnit = "Единица измерения";
        public const string MeasureUnits = "Единицы измерения";
        public const string Mediator = "Посредник";
        public const string ModifiedDate = "Дата изменения";
        public const string NotReceived = "Не получен";
        public const string Passport = "Паспорт";
        public const string Price = "Цена";
        public const string Process = "Обработка";
        public const string Product = "Товар";
        public const string Products = "Товары";
        /// <summary>
        /// PurchaseOrder holds just "Заказ". SalesOrder and DocMTPurchaseOrder spell out the buyer
        /// and supplier sides.
        /// </summary>
        public const string PurchaseOrder = "Заказ";
        /// <summary>
        /// The same text as Cancel ("Отмена") but a separate constant. Rejected is its
        /// past-participle state form.
        /// </summary>
        public const string Reject = "Отмена";
        public const string Rejected = "Отменен";
        public const string SalesOrder = "Заказ покупателя";
        public const string SettlementAccount = "Банковский счет";
        public const string Supplier = "Поставщик";
        /// <summary>
        /// "Общая сумма". Summa and RepSum hold just "Сумма".
        /// </summary>
        public const string TotalSum = "Общая сумма";
        public const string Undefined = "Не определено";
        public const string Orders = "Заказы";

        public const string UserReportTemplate = "Шаблон пользовательского отчета";
        /// <summary>
        /// Has no argument. UserReportTemplateFileNotExist and UserReportTemplateNotFound take the
        /// template code as {0}.
        /// </summary>
        public const string UserReportTemplateCodeEmpty = "Код шаблона не указан в описании отчета";
        /// <summary>
        /// Each takes {0}, the template name or code, after two spaces.
        /// </summary>
        public const string UserReportTemplateFileNotExist = "Шаблон отчета  {0} не содержит прикрепленного файла";
        public const string UserReportTemplateNotFound = "Шаблон отчета  {0} отсутствует в списке шаблонов";
        public const string UserReportTemplates = "Шаблоны пользовательских отчетов";
        /// <summary>
        /// Captions for personal navigator definitions and assigning them to users.
        /// </summary>
        public const string AWPDefinitions = "Личные навигаторы";
        /// <summary>
        /// {0} is the navigator name, in quotes.
        /// </summary>
        public const string ConfAWPDel = "Подтверждение удаления  личного навигатора \"{0}\"";
        public const string SystemAWPDefDeleteNotAllowed = "Удаление системного личного навигатора запрещено";
        public const string UserAWP = "Личный навигатор пользователя";
        public const string AssignUserAWPNavName = "Прикрепить к пользователю личный навигатор";
        public const string CompanyData = "Реквизиты организации";
        public const string DBVersion = "Версия базы данных";
        /// <summary>
        /// The option label for the closing confirmation whose caption is QuestionWhenCloseWindow.
        /// </summary>
        public const string ConfirmWhenClosingWindow = "Запрашивать подтверждение при закрытии окна";
        public const string Notification = "Уведомление";
        public const string Notifications = "Уведомления";
        public const string Company = "Организация";
        public const string Backup = "Резервная копия";
        public const string Backups = "Резервные копии";
        /// <summary>
        /// Ends with "каждые" (every), and OptionAutoBackUpDay holds "дней" (days). With a number
        /// between them the two read as one phrase, for example "каждые 7 дней".
        /// </summary>
        public const string OptionAutoBackUp = "Резервное автокопирование каждые";
        public const string OptionAutoBackUpDay = "дней";
        public const string OptionAutoBackUpPrompt = "Запрашивать подтверждение при создании резервной копии";

        public const string User = "Пользователь";
        public const string UserProperties = "Свойства пользователя";

        /// <summary>
        /// {0} is the workstation date and {1} the server date. The embedded \r\n starts the server
        /// part on a new line.
        /// </summary>
        public const string LocalDateNotEqServerDate = "Текущая дата рабочей станции (ПК) {0}, \r\nа дата Сервера БД {1}";
        public const string Warning = "Внимание!";
        /// <summary>
        /// {0} is the tree name in single quotes, and {1} to {2} the allowed length range.
        /// </summary>
        public const string InvalidTreeNameLength = "Неверное Имя дерева - '{0}'։ Длина имени выходит за пределы диапазона {1} - {2}.";
        /// <summary>
        /// {0} is the report name, in single quotes.
        /// </summary>
        public const string UserReportDoesNotExist = "В системе отсутствует отчет пользователя '{0}'";
        public const string DocumentsNumbers = "Нумерация документов";
        public const string DropDown = "Сравнить со справочником";

        /// <summary>
        /// {0} is the maximum size, in quotes. The unit is whatever text the caller passes.
        /// </summary>
        public const string PictureSizeExceededMaximumQuota = "Размер изображения превышает максимальное значение \"{0}\"";
        public const string Apply = "Применить";
        /// <summary>
        /// Ends with a trailing space. VATType further down has the same words without it.
        /// </summary>
        public const string VATCalculationType = "Тип расчета НДС ";

        /// <summary>
        /// From here the members follow a roughly alphabetical order of their names, so a new
        /// member can be placed by name; a few entries sit outside that order.
        /// </summary>
        public const string ACBAClientBank = "ACBA-КлиентБанк";
        public const string ACBAClientBankNotInstall = "Программа ACBA-КлиентБанк не установлена";
        public const string AccInBankIntegrity = "Проверка целостности справочника Банковские счета";
        public const string Account = "Счет";
        public const string AccountInBank = "Банковские счета";
        /// <summary>
        /// Paired inventory labels: "бух." marks the accounting-record values and "факт." the
        /// actually counted ones, each for quantity, sum and price.
        /// </summary>
        public const string AccQTY = "Кол-во бух.";
        public const string AccSumm = "Сумма бух.";
        public const string AccValue = "Цена бух.";
        public const string ActualQTY = "Кол-во факт.";
        public const string ActualSumm = "Сумма факт.";
        public const string ActualValue = "Цена факт.";
        public const string AddAndMap = "Добавить и сопоставить";
        /// <summary>
        /// {0} is the name of the partner added.
        /// </summary>
        public const string AddedPartnersCount = "Добавлен партнер {0}";
        public const string AdditionalBusAddrList = "Дополнительные адреса";
        public const string AdditionalData = "Дополнительная информация";
        public const string AddNewCodes = "Добавить новые коды";
        public const string AddPartner = "Добавить партнера";
        public const string AddPartners = "Введите данные Ваших партнеров";
        public const string Address = "Адрес";
        public const string Addresses = "Адреса";
        /// <summary>
        /// Option labels for the text shown in place of the address field name.
        /// </summary>
        public const string AddressLabel = "Наименование поля Адрес";
        public const string AddSettlementAccounts = "Введите Ваши банковские счета";
        /// <summary>
        /// Has no argument. It states that administrators are not subject to access settings.
        /// </summary>
        public const string AdminHaveAllAllow = "Администратор имеет все права доступа";
        public const string AdministrativeTools = "Инструменты администратора";
        public const string AEBClientBank = "AEB Home Bank ";
        public const string Allower = "Разрешил";
        public const string AllowListEdit = "Разрешить изменение списка";
        /// <summary>
        /// A yes/no question asked when a document already has a document created from it.
        /// </summary>
        public const string AlreadyDocBased = "На основании данного документа уже существует документ, продолжить?";
        public const string AlsoSendByMail = "Отправить по эл. почте";
        public const string Armenian = "Армянский";
        public const string ArmenianBut = "-";
        public const string ArmSwissBank = "Армсвисбанк ЗАО";
        public const string ASECRCheckItemCode = "Код товара напечатать как";
        public const string ASECRCheckItemName = "Наименование товара напечатать как";
        public const string ASECRCheckNamesHeader = "Версии";
        public const string Assigned = "Присвоен";
        /// <summary>
        /// {0} is the number of documents that received a number.
        /// </summary>
        public const string AssignedDocCount = "Количество присвоенных документов {0}";
        public const string AssignMTOrServCode = "Сопоставить с внутренним кодом";
        public const string AssignServCode = "Соответствие с внутренней услугой";
        public const string AssignTaxInvNums = "Присвоение серии и номера налоговой счет-фактуре";
        public const string AutoCreatePurchase = "Автоматическое создание инвойса";
        /// <summary>
        /// AutoSelect and AutoSelection hold the same word.
        /// </summary>
        public const string AutoSelect = "Автоподбор";
        public const string AutoSelection = "Автоподбор";
        public const string Availability = "Наличие";
        public const string BackupPath = "Каталог размещения резервных копий";
        public const string Bank_Ameria = "Ameriabank";
        public const string Bank_AraratBank = "AraratBank";
        public const string Bank_AreximBank = "Bank_AreximBank";
        public const string Bank_Fentevex = "FENTEVEX Bank";
        public const string Bank_ArmDevBank = "Bank_ArmDevBank";
        public const string Bank_ArmEconomBank = "ArmEconomBank";
        public const string Bank_ArmSwissBank = "ArmSwissBank";
        public const string Bank_ArdshinBank = "ArdshinBank";
        public const string Bank_BTA = "Bank_BTA";
        public const string Bank_Byblos = "Byblos Bank Armenia";
        public const string Bank_Converse = "Converse Bank";
        public const string Bank_Demo = "Примерный Банк";
        public const string Bank_Alronor = "Evocabank";
        public const string BarCode = "Штрихкод";
        /// <summary>
        /// The same text as Reason further down ("Основание").
        /// </summary>
        public const string Base = "Основание";
        public const string BaseDoc = "Документ основания";
        /// <summary>
        /// Ends with a trailing space after the period.
        /// </summary>
        public const string BaseDocDateValidate = "Дата документа не может быть раньше, чем дата документа основания. ";
        public const string BaseDocIsDraft = "Документ основания черновой";
        public const string BaseDocNotExist = "Документа основания не существует";
        public const string BoughtServices = "Полученные услуги";
        public const string BoughtServicesShort = "Получ. услуги";
        public const string BreakCorrespondenceToDoc = "Разорвать соответствие";
        public const string Brief = "Сокращение";
        /// <summary>
        /// Four commands for changing a document's order number within its day: the nearest free
        /// number in either direction, or the very start or end.
        /// </summary>
        public const string BringOneStepToDayBegin = "Ближайший свободный номер (поиск в начало дня)";
        public const string BringOneStepToDayEnd = "Ближайший свободный номер (поиск в конец дня)";
        public const string BringToDayBegin = "Переместить в начало дня";
        public const string BringToDayEnd = "Переместить в конец дня";
        public const string BusinessAddress = "Адрес места деятельности";
        /// <summary>
        /// Ends with a trailing space, and its singular-looking text differs from BusinessAddress
        /// just above.
        /// </summary>
        public const string BusinessAddresses = "Фактический адрес ";
        public const string ButtonLoad = "Заполнить";
        public const string ByDiffParties = "Детализировать по партиям";

        public const string Calculation = "Расчет";
        public const string CantFindDongle = "Ключ не найден";
        /// <summary>
        /// Unlike CaptionEdit, CaptionNew and CaptionView, this has no leading space, so appending
        /// it to a title joins the parenthesis directly to the last word.
        /// </summary>
        public const string CaptionDelete = "(Удалить)";
        public const string Cash = "Касса";
        public const string CashBankReport = "Денежные средства";
        public const string CashDeskExistenceInUserParamsTable = "В настройках пользователя для документов обнаружена запись по данной кассе.";
        public const string Cashes = "Кассы";
        public const string CashesIntegrity = "Проверка целостности справочника Кассы";
        public const string Cashier = "Кассир";
        /// <summary>
        /// Cash order names with their two-letter abbreviations, "ПКО" for incoming and "РКО" for
        /// outgoing.
        /// </summary>
        public const string CashInputOrder = "Приходный кассовый ордер";
        public const string CashInputOrderVS = "ПКО";
        public const string CashOutputOrder = "Расходный кассовый ордер";
        public const string CashOutputOrderVS = "РКО";
        /// <summary>
        /// Payment-order validation messages. Most start with the document name in escaped quotes
        /// and take no argument.
        /// </summary>
        public const string CBAmountIsZero = "\"Платежное поручение\" сумма равна нулю";
        public const string CBAmountNotRounded = "Денежная сумма должна быть округлена до одного знака после запятой";
        public const string CBDocInsideRA = "Платежи на территории РА (входящие)";
        public const string CBDocOutsideRA = "Платежи вне территории РА (входящие)";
        public const string CBDocTypeNotSupported = "Неправильный тип документа";
        public const string CBErrDocNummore6symbols = "Длина номера документа \"Платежного поручения\" превышает 6 символов";
        public const string CBErrInvalidBank = "\"Платежное поручение\" неверное значение кода банка получателя";
        public const string CBErrRepeatDateAndDocNum = "\"Платежное поручение\" повторение номера и даты документа";
        public const string CBExportErrorsCaption = "Ошибки экспорта в банк";
        public const string CBFieldContainInvalidSymbol = "\"Платежное поручение\" в одном из полей обнаружен недопустимый символ";
        public const string CBInvalidFieldValue = "В одном из полей «Платежного поручения» найдено неправильное значение";
        public const string CBInvalidPayerAccount = "\"Платежное поручение\" счет плательщика неверный";
        public const string CBInvalidPaymentCurr = "\"Платежное поручение\" валюта не соответствует валюте расчетного счета";
        public const string CBInvalidReceiverAccKey = "\"Платежное поручение\" неправильный ключ счета получателя";
        public const string CBRequiredFieldEmpty = "\"Платежное поручение\" один из обязательных полей не заполнен";
        /// <summary>
        /// {0} is the system name that is not activated, in quotes.
        /// </summary>
        public const string CBSystemIsntActivate = "Система \"{0}\" не активирована";
        /// <summary>
        /// Labels for the chief accountant's full name and post.
        /// </summary>
        public const string ChAccFIO = "ФИО главного бухгалтера";
        public const string AccountantPost = "Должность главного бухгалтера";
        /// <summary>
        /// Three post titles numbered 1 to 3. ManagerPost1 to ManagerPost3 further down follow the
        /// same numbering for the manager.
        /// </summary>
        public const string ChAccPost1 = "Главный бухгалтер";
        public const string ChAccPost2 = "Финансовый директор";
        public const string ChAccPost3 = "Заместитель главного бухгалтера";
        public const string Change = "Изменить";
        public const string ChangeDocumentOrderNumber = "Изменить порядковый номер дня";
        public const string ChangeRequestCompleted = "Данные благополучно отправлены";
        /// <summary>
        /// {0} is the version being switched to, in quotes at the start.
        /// </summary>
        public const string ChangingDBVersion = "\"{0}\" версия системы изменяется";
        public const string CheckDBIntegrity = "Проверка целостности структуры базы данных";
        public const string CheckDocsIntegrity = "Проверка целостности Документов";
        /// <summary>
        /// Integrity-check step names without arguments.
        /// </summary>
        public const string CheckEntriesIntegrity = "Проверка целостности реестра Операции (Партнеры, Касса, Банк)";
        public const string CheckPartnerIntegrity = "Проверка целостности справочника Партнеры";
        public const string City = "Город, поселение, село";
        public const string ClientBank = "AS-ClientBank";
        public const string ClosingYearFinish = "Архивация завершилась благополучно";
        public const string CodeEmpty = "Поле кода пустое";
        public const string CodeInitvalue = "Первоначальное значение кода";
        public const string Coefficient = "Коэффициент";
        public const string ComfirmDiscountChange = "Подтвердите изменение процента скидки";
        /// <summary>
        /// Labels for commission head and member names and posts. Numbered variants for a first and
        /// second member appear near the end.
        /// </summary>
        public const string CommissionHeadName = "ФИО председателя комиссии";
        public const string CommissionHeadPosition = "Должность председателя комиссии";
        public const string CommissionMemberName = "ФИО члена комиссии";
        public const string CommissionMemberPosition = "Должность члена комиссии";
        public const string CommissionMembers = "Члены комиссии";
        public const string CommonSummaCur = "Общая сумма в валюте";
        public const string Commune = "Район";
        public const string CompanyInformation = "Введите данные Вашей организации";
        public const string CompanyName = "Наименование организации";
        public const string Complect = "Комплект";
        public const string ComplectQty = "Количество комплекта";
        public const string Complects = "Комплекты";
        public const string CompressedSize = "Размер сжатого файла (байт)";
        /// <summary>
        /// Confirmation texts for breaking the link between rows and a document, singular and
        /// plural.
        /// </summary>
        public const string ConfBreakCorrespondence = "Подтвердите разрыв соответствия строки";
        public const string ConfBreakCorrespondenceSel = "Подтвердите разрыв соответствия указанных строк.";
        /// <summary>
        /// {0} is the document description, in quotes.
        /// </summary>
        public const string ConfDocDel = "Подтвердите удаление документа \"{0}\"";
        public const string ConfDocDraft = "Вы уверены, что хотите сделать данный документ \"{0}\" черновым?";
        /// <summary>
        /// {0} is the document description. The text warns that full deletion cannot be undone.
        /// </summary>
        public const string ConfDocFullDelete = "Подтвердите полное удаление документа \"{0}\". Документ будет безвозвратно утерян. Продолжить?";
        public const string ConfirmBckpDel = "Вы хотите удалить копию?";
        public const string ConfirmDeleteSelectedRows = "Удалить помеченные строчки?";
        public const string ConfirmRestore = "Восстановить резервную копию?";
        public const string ConfirmSelectedDocsDelete = "Подтвердите удаление указанных документов.";
        public const string ConfirmSelectedRowsDelete = "Подтвердите удаление помеченных строк";
        public const string ConfProcDrDoc = "Подтвердите проведение документа \"{0}\"";
        public const string ConfProcSelDrDoc = "Подтвердите проведение указанных документов";
        public const string ConfSelDocDraft = "Вы уверены, что хотите сделать указанные документы черновыми?";
        /// <summary>
        /// {0} is the number of documents. Embedded \r\n breaks put the warning on three lines.
        /// </summary>
        public const string ConfSelDocFullDelete = "Внимание!!!\r\nВы пытаетесь полностью удалить указанные документы.\r\nУказанные {0} документы будут безвозвратно утеряны. Продолжить?";
        public const string Contacts = "Контакты";
        public const string Contract = "Договор";
        public const string ContractDate = "Дата договора";
        public const string Contracts = "Договоры партнеров";
        public const string ConvertDB = "Конвертировать";
        public const string ConvertedDBName = "Имя конвертированной базы";
        public const string ConverterLog = "История конвертации";
        public const string CorrAcc = "Корр. счет";
        public const string CorrName = "Наименование корреспондентского счета";
        /// <summary>
        /// VAT-mode labels: VAT included, without VAT, with VAT and zero rate.
        /// </summary>
        public const string CostWithInVAT = "НДС в том числе";
        public const string CostWithoutVAT = "Без НДС";
        public const string CostWithVAT = "С НДС";
        public const string CostZeroVAT = "Нулевая ставка НДС";
        public const string Countries = "Страны";
        public const string Country = "Страна";
        public const string CPAClassification = "ОКПД/ТНВЭД классификатор";
        public const string CPAClassifications = "ОКПД и ТНВЭД классификаторы";
        public const string Create = "Создать";
        public const string CreateBackup = "Создать резервную копию";
        public const string CreateBasedOnDoc = "Создать на основании...";
        public const string CreatedDocs = "Созданные документы";
        public const string CreatedDocsCount = "Кол-во созданных документов";
        public const string CreateDoc = "Создать документ";
        /// <summary>
        /// {0} is placed after the dash and describes the archiving run.
        /// </summary>
        public const string CreatedOnClosingOfYear = "Создан в результате \"Архивации\"- {0}";
        public const string CreatePurchaseOrder = "Создать заказ поставщику";
        public const string CreatingSPs = "Создание процедур, сохраненных на сервере ";
        /// <summary>
        /// Labels for the date and number of a power of attorney.
        /// </summary>
        public const string CredentialDate = "Дата доверенности";
        public const string CredentialNumber = "Номер доверенности";
        public const string Credit = "Кредит";
        public const string CreditorRems = "Кредиторские задолженности";
        /// <summary>
        /// Credit and debit currency column captions.
        /// </summary>
        public const string CurrCr = "Кредит валюта";
        public const string CurrDb = "Дебет валюта";
        public const string CurrencyCode = "Код валюты";
        public const string CurrencyName = "Наименование валюты";
        public const string Current = "Текущий";
        public const string CurrShort = "Вал.";
        public const string DatabaseAlreadyExistsContinue = "База данных с этим наименованием уже существует. Продолжить?";
        public const string DatabaseConverter = "Конвертор данных";
        /// <summary>
        /// Conversion texts: finished and started take the database name as {0}, and
        /// DatabaseCreated does too.
        /// </summary>
        public const string DatabaseConvertionFinished = "Конвертация \"{0}\" базы благополучно завершилась";
        public const string DatabaseConvertionStarted = "Начало конвертация базы \"{0}\" ";
        public const string DatabaseCreated = "Создание базы \"{0}\"";
        public const string DatabaseNotConnected = "Связь с базой данных не установлена";
        public const string DatabaseSystemInfo = "Системные данные";
        public const string DataIntegrityChecking = "Проверка целостности данных";
        public const string DataStoredInDB = "Данные в регистрированной БД";
        public const string DateInWords = "Дата прописью";
        public const string DateShort = "Дата";
        public const string Day = "день";
        /// <summary>
        /// {0} is the order number and {1} the date.
        /// </summary>
        public const string DayOrderNumberAssignedAnotherDocument = "п/н {0} передано другому документу датой {1}";
        public const string Days = "Количество дней";
        public const string DbCrRems = "Дебиторские и кредиторские задолженности";
        /// <summary>
        /// {0} is the database whose data will be replaced. The text ends with a question.
        /// </summary>
        public const string DBCurDataRemove = "Текущие данные базы данных \"{0}\" будут удалены. Продолжить восстановление?";
        public const string DBLoginNotAllowed = "База данных в монопольном режиме";
        /// <summary>
        /// {0} is the database name, in quotes.
        /// </summary>
        public const string DbNotExists = "Базы \"{0}\" не существует";
        public const string Debit = "Дебет";
        public const string DebitorRems = "Дебиторские задолженности";
        /// <summary>
        /// Texts for decoding formulas before calculations, with the success and failure results.
        /// </summary>
        public const string DecodeFormulas = "Для проведения расчетов необходимо подтвердить декодирование формул";
        public const string DecodeTitle = "Декодирование формул";
        public const string DecodingError = "Ошибка при декодировании. Отредактируйте формулы с ошибками и произведите повторный расчет.";
        public const string DecodingOK = "Раскодирование формулы благополучно завершилось";
        public const string DefaultCashDeskCaption = "Основная касса";
        /// <summary>
        /// Deficit labels for quantity and value.
        /// </summary>
        public const string DeficitQty = "Недостача (кол-во)";
        public const string DeficitValue = "Недостача (сумма)";
        public const string DegreeOfRound = "Точность округления";
        /// <summary>
        /// A delete-all command with its question form.
        /// </summary>
        public const string DeleteAllRows = "Удалить все строки";
        public const string ConfirmDeleteAllRows = "Удалить все строки?";
        public const string DeletedDocumentsJournal = "Журнал удаленных документов";
        public const string DeleteIncorrectSymbols = "Подтвердите удаление некорректных символов";
        public const string Demand = "По требованию";
        public const string Directories = "Справочники";
        public const string DistributionBase = "База распределения";
        public const string DistributionBases = "Базы распределения";
        /// <summary>
        /// Short document names for the cash orders.
        /// </summary>
        public const string DocCashInShort = "Прих. кассовый ордер";
        public const string DocCashOutShort = "Расх. кассовый ордер";
        public const string DocChanged = "Во время редактирования документа, он был изменен другим пользователем.";
        public const string DefaultValues = "Значения по умолчанию";
        public const string DocInvoiceRetail = "Реализация (Розница)";
        public const string DocInvoiceRetailShort = "Реализ. (Розн.)";

        /// <summary>
        /// Short document names for invoices and stock documents.
        /// </summary>
        public const string DocInvoiceShort = "С/Ф";
        public const string DocIsDeleted = "Документ удален";
        public const string DocMTExpense = "Списание товаров";
        public const string DocMTExpenseShort = "Расход со склада";
        public const string DocMTIncome = "Поступление товаров";
        public const string DocMTIncomeShort = "Поступление товар.";
        public const string DocMTOverheadExpenses = "Распределение дополнительных расходов";
        public const string DocMTOverheadExpShort = "Дополнительные затраты";
        /// <summary>
        /// "Заказ поставщику" (supplier order). PurchaseOrder elsewhere holds only "Заказ".
        /// </summary>
        public const string DocMTPurchaseOrder = "Заказ поставщику";
        /// <summary>
        /// Labels for the next sequence numbers of incoming and outgoing cash orders and documents
        /// in general.
        /// </summary>
        public const string DocNextCashInNumbers = "Порядковый номер ПКО";
        public const string DocNextCashOutNumbers = "Порядковый номер РКО";
        public const string DocNextNumbers = "Порядковый номер документа";
        public const string DocNotForSending = "Документ не подлежит отправке";
        public const string DocNumberShort = "№ док.";
        public const string DocOptions = "Дополнительные настройки пользователя ";
        public const string DocPayOrdShort = "Плат. поруч.";
        /// <summary>
        /// {0} is the date and {1} the repeated order number, which appears first.
        /// </summary>
        public const string DocsOrderNumberNotUnique = "Повтор порядкового номера дня \"{1}\" документов \"{0}\" числа";
        /// <summary>
        /// {0} is the internal document identifier, in quotes.
        /// </summary>
        public const string DocumentISNNotExist = "Документ с внутренним системным идентификатором \"{0}\" отсутствует в Журнале документов.";
        public const string DocumentsInvoiceItogo = "Всего";
        public const string DocumentsInvoiceVAT = "% НДС";
        public const string DocumentsJournal = "Журнал документов";
        public const string DocumentState = "Статус документа";
        public const string DocumentStates = "Статусы документов";
        public const string DocumentsTotalLabel = "Наименование поля «Общая сумма» ";
        /// <summary>
        /// Captions for the current, next and previous document when changing a day order number.
        /// </summary>
        public const string DocumentThatDayOrderNumberToBeChanged = "Текущий документ";
        public const string DocumentWithISNExists = "Существует документ с внутренним системным идентификатором \"{0}\"";
        public const string DocumentWithNextDayOrderNumber = "Следующий документ";
        public const string DocumentWithPreviousDayOrderNumber = "Предыдущий документ";
        public const string DontShowNextTime = "Больше не показывать";
        public const string DraftOrProcessed = "Проведенный или черновой";
        /// <summary>
        /// {0} is the taxpayer number and {1} the partner code, which appears first. The text ends
        /// with a question.
        /// </summary>
        public const string DuplicateTaxCode = "Существует партнер с кодом \"{1}\" и ИНН \"{0}\", продолжить?";
        /// <summary>
        /// {0} is the serial number of the received document.
        /// </summary>
        public const string DuplicateReceivedTaxInv = "Документ с серия-номером {0}  уже существует";
        /// <summary>
        /// Cash register labels: receipt, receipt number, print options and journal.
        /// </summary>
        public const string ECRCheck = "Чек ККМ";
        public const string ECRCheckNum = "Номер чека ККМ";
        public const string ECRCheckOptions = "Настройки печати чека ККМ  ";
        public const string ECRChecksJournal = "Чеки ККМ";
        public const string ECRCrn = "Регистрационный номер ККМ";
        /// <summary>
        /// Has no argument. Two \r\n breaks split it into three lines: the problem, what to check
        /// and the need to log in again.
        /// </summary>
        public const string ECRInitFailed = "ККМ настройки не заданы:\r\nПроверьте настройки ККМ подключенного к вашему пользователю.\r\nПосле изменений необходимо выйти и снова войти в систему.";
        public const string ECROperator = "Оператор ККМ";
        public const string ECROperatorPassword = "Пароль оператора ККМ";
        public const string ECRPrintLastCheckDuplicate = "Печать копии последнего чека ККМ";
        public const string ECRPrintMode = "Режим печати ККМ";
        public const string ECRPrintModes = "Режимы печати ККМ";
        public const string ECRReturnCheck = "Чек возврата";
        /// <summary>
        /// Labels for editing user access to navigator items and operations.
        /// </summary>
        public const string EditAccessMenuList = "Настройка прав пользователя в навигаторе";
        public const string EditUserAccessOper = "Вкл./Откл. доступность операций по изменению";
        public const string EditUserAccessView = "Вкл./Откл. доступность команды";
        public const string EInvoicing = "e-invoicing";
        public const string ElSupportSystem = "Средство эл. обслуживания";
        public const string ElSupportSystems = "Средства эл. обслуживания";
        public const string Email = "Электронная почта";
        public const string EMailShort = "Эл. почта";
        public const string Employee = "Сотрудник";
        public const string Employees = "Сотрудники";
        public const string EmptyComplect = "Комплект не заполнен";
        /// <summary>
        /// Formula encoding caption and success text, matching the decode pair.
        /// </summary>
        public const string EncodeTitle = "Кодирование формул";
        public const string EncodingOK = "Кодирование формул благополучно завершилось";
        public const string EndOfLastYear = "Конец прошлого года";
        public const string EndOfYear = "Конец отчетного года";
        public const string English = "Английский";
        public const string ErrAEBClientBankNotInstall = "Программа «AEB Home Bank» не установлена";
        public const string ErrBaseDocDeletedState = "Документ основания удален";
        public const string ErrClientBankNotInstall = "Система \"AS-КлиентБанк\" не установлена";
        /// <summary>
        /// {0} and {1} are the period bounds. ErrDateNotInUserPeriod, which follows, shifts the
        /// bounds to {1} and {2} and uses {0} for the user.
        /// </summary>
        public const string ErrDateIsNotInPeriod = "Дата находится за пределами рабочего периода ({0} - {1})";
        public const string ErrDateNotInUserPeriod = "Дата находится за пределами рабочего периода ({1} - {2})  для пользователя \"{0}\"";
        /// <summary>
        /// {0} is the bank code, in quotes.
        /// </summary>
        public const string ErrExistSettlAccByBank = "Обнаружен банковский счет по банку с кодом \"{0}\"";
        /// <summary>
        /// Demo-limit messages without arguments.
        /// </summary>
        public const string ErrInvalidSNforDatabases = "В демо версии количество баз данных исчерпано";
        public const string ErrInvalidSNforDocuments = "В демо версии количество документов исчерпано";
        public const string ErrorConnectionWithIB = "Ошибка при соединении с Интернет Банком";
        public const string EstablishCorrespondenceToExistingDoc = "Соответствовать документ";
        /// <summary>
        /// {0} is the program version and {1} the key version, both inside the parentheses.
        /// </summary>
        public const string ExeAndKeyVersDifferent = "Несоответствие версий программы и ключа. (Версия программы {0}, версия ключа {1})";
        /// <summary>
        /// {0} is the program version and {1} the data version, the reverse of
        /// DBVersOlderThenExeVers.
        /// </summary>
        public const string ExeVersOlderThenDBVers = "Версия ({0}) системы более устаревшая, чем версия ({1}) ваших данных";
        /// <summary>
        /// {0} is the program version. The \r\n puts the request to contact support on a second
        /// line.
        /// </summary>
        public const string ExeVersNewerThenServiceVersion = "Версия ({0}) системы новее, чем версия Web сервиса.\r\nПожалуйста, обратитесь в центр техподдержки.";
        /// <summary>
        /// {0} is the partner, in quotes.
        /// </summary>
        public const string ExistDocumentWithSpecifiedPartner = "С партнером \"{0}\" существует документ";
        /// <summary>
        /// Both are yes/no questions about rows with or without an internal code mapping.
        /// </summary>
        public const string ExistsRowsWithMapping = "В помеченных строках есть строки для которых уже указан внутренний код соответствия. Продолжить?";
        public const string ExistsRowsWithoutCodeMapping = "В списке документа существуют строки, у которых нет соответствия с внутренним кодом. продолжить ?";
        public const string Expenses = "Расходы";
        public const string ExportAccDocToXML_For_e_Invoicing = "Экспорт расчетных документов в формате XML";
        public const string ExportData = "Экспорт данных ";
        public const string Exported = "Экспортирован";
        public const string ExportInvoiceToXML_For_e_Invoicing = "Экспорт налогового счета в XML формат";
        public const string ExportMTMovesToXml = "Экспорт ТТН в XML формат";
        public const string ExportReport = "Экспортировать отчет";
        public const string ExportReports = "Экспортировать отчеты";
        public const string ExportToSWIFT_MT103 = "Экспорт в формате SWIFT MT103";
        public const string ExportToXmlInvoices = "Экспорт счета-фактуры в XML файл";
        public const string ExportXMLToIBankFormat = "Экспорт в формате XML системы AS-InternetBank";
        public const string ExpSpecification = "Спецификация списания ";
        public const string ExpSumm = "Потрачено";
        public const string WantToWorkWithDemoVersion = "Хотите работать с демонстрационной версией?";
        public const string OperationNotWritten = "Никаких изменений не произошло, нет необходимости в проведении операции.";

        /// <summary>
        /// Price and sum labels in foreign currency.
        /// </summary>
        public const string FCPrice = "Цена в валюте";
        public const string FCSumma = "Сумма в валюте";
        /// <summary>
        /// {0} is the field caption, in quotes.
        /// </summary>
        public const string FieldContainInvalidSymbol = "В поле \"{0}\" найден недопустимый символ";
        /// <summary>
        /// {0} is the field and {1} the required length: ("Код", 8) gives "Код" длина значения поля
        /// должна быть 8 символов.
        /// </summary>
        public const string FieldLengthMustBeEqualTo = "\"{0}\" длина значения поля должна быть {1} символов";
        /// <summary>
        /// {0} is the field caption, in quotes.
        /// </summary>
        public const string FieldValueGraterZero = "Значение поля \"{0}\" должно быть больше нуля";
        public const string FillCodes = "Поместить коды";
        public const string FIO = "Фамилия, имя, отчество";
        public const string Fonts_And_Colors = "Цвета и шрифты";
        public const string Formula = "Формула";
        public const string Formulas = "Формулы";
        public const string FullCaption = "Полное наименование";
        public const string FullNameFromDirectory = "Полное наименование из справочника";
        public const string GeoCoordinates = "Географические координаты";
        public const string Georgian = "Грузинский";
        public const string GroupsCode = "Код группы";
        /// <summary>
        /// Identifier errors for an empty or invalid global unique identifier.
        /// </summary>
        public const string GUIDisEmpty = "Пустое значения (GUID) глобального уникального идентификатора";
        public const string HeaderAccountInBank = "Счет в банке";
        public const string IBAccessDenied = "Сбой из-за ошибки связанной с полномочиями пользователя";
        public const string IBCodeInPayerAccNotValid = "InternetBank code in payerAcc is unknown";
        public const string IBCommunicationErrors = "Проблемы с соединением. Проверьте связь с банком.";
        public const string IBConnectionFailedUnknownErrors = "Не удается установить соединение с сервисом Интернет-Банкинга из-за неизвестной ошибки.";
        public const string IBCreditAcc = "Кредитовый счет используемый пво время импорта из Интернет-банкинга";
        public const string IBDebetAcc = "Дебетовый счет используемый во время импорта из Интернет-банкинга";
        /// <summary>
        /// {0} is the bank account, and {1} and {2} the period bounds, which are printed first.
        /// </summary>
        public const string IBExistsImportedTransaction = "За период {1} - {2}  по банковскому счету \"{0}\" уже существуют зарегистрированные операции. Продолжить?";
        public const string IBImportedTransactionProcessing = "Обработка импортированных операций";
        public const string IBImportedTransactions = "Импортированные банк. операции";
        public const string IBImportTransactions = "Импортировать операции из InternetBank";
        public const string IBLogin = "Вход в систему интернет банк";
        public const string LoginButton = "Вход";
        public const string IBLoginFailedInvalidUsernamePassword = "Неверное имя пользователя или пароль";
        public const string IBLoginFailedMustChangePassword = "Необходимо сменить пароль из сайта Интернет-Банкинга";
        public const string IBLoginFailedUnallowableIPAddress = "Не разрешенное рабочее место";
        /// <summary>
        /// {0} is the bank name, inserted before a trailing space and nothing else.
        /// </summary>
        public const string IBNotLoggedIn = "Вы не соединены с банком {0}";
        public const string IBRepeatOperationErrors = "Необходимо снова войти в систему. Пожалуйста повторите операцию";
        public const string IBSecurityErrors = "Не удалось из-за проблем с безопасностью. Проверьте дату и время, а также часовой пояс.";
        public const string IBSelectedLineMustHaveDifferentAccAndCorrAcc = "Расчетный счет выбранной строки должен отличаться от корреспондентского счета";
        public const string IBSelectedLinesHaveCorrespondent = "По крайней мере одна из выбранных строк прошла соответствие с документом.";
        /// <summary>
        /// Conditions checked when pairing imported bank rows; each message has no arguments.
        /// </summary>
        public const string IBSelectedLinesHaveDiffentDbCrSummsNCC = "Значение одной из выбранных дебетовых полей должно соответствовать значению одного кредитного поля";
        public const string IBSelectedLinesHaveDifferentAccAndCorrAcc = "Расчетный счет одной из выбранных строк должен совпадать с корреспондентским счетом другой строки.";
        public const string IBSelectedLinesHaveDifferentDates = "Даты выбранных строк отличаются.";
        public const string IBSelectedLinesHaveDifferentDocNums = "Номера документов выбранных строк разные";
        public const string IBSelectedLinesHaveDifferentSettlementAccounts = "Банковские счета выбранных строк отличаются.";
        public const string IBSelectedLinesMustHaveDifferentCurr = "Валюты выбранных строк должны быть разными";
        public const string IBServerError = "Не удалось из-за неизвестной ошибки. Проверьте полномочия пользователя на веб-странице.";
        public const string IBTokenResponse = "Ответ устройства";
        public const string IBTokenResponseInvalid = "Ответ введенного устройства неправильный";
        public const string IBTransactionsToImportNotFound = "Проводки импорта по указанным условиям отсутствуют.";
        /// <summary>
        /// The requirement that exactly two rows be chosen for a currency exchange document.
        /// </summary>
        public const string IBTwoRowsMustBeSelected = "Для создания документа обмена валют необходимо выбрать две строки";
        /// <summary>
        /// {0} is the bank code, inserted unquoted.
        /// </summary>
        public const string IBUnknownBank = "Банковский код {0} заданный банковским счетом плательщика неизвестен.";
        public const string IBUserNoLoggedOn = "User of InternetBank is not logged in";
        public const string IBXmlCaption = "Документы (Платеж на территории Грузии)";
        public const string Ignore = "Игнорировать";
        public const string ImportData = "Импорт данных";
        /// <summary>
        /// Counts of imported classifier rows, documents and lines, each taking the number as {0}.
        /// </summary>
        public const string ImportedCPACodesCount = "Импортировано {0} строк ОКПД/ТНВЭД классификатора";
        public const string ImportedDocsCount = "Количество импортированных документов {0}";
        public const string ImportedItemsCount = "Количество импортированных строк {0}";
        public const string ImportNewParameters = "Импорт новых параметров";
        public const string ImportPartsFromXML = "Импорт данных партнера из XML";
        public const string ImportReceivedOrders = "Импорт полученных заказов";
        public const string ImportSuccessful = "Данные благополучно импортированы";
        public const string ImportTemplates = "Импорт печатных форм";
        public const string IncomeDate = "Дата поступления";
        public const string IncomeDateShort = "Дата прихода";
        public const string IncomeDoc = "Документ прихода";
        public const string InternalCode = "Внутренний код";
        public const string InternalExternalUnitsDiff = "Внутренняя е/и отличается от внешней е/и";
        public const string InternalName = "Внутреннее наименование";
        public const string InternalUnit = "Внутренняя ед. измерения";
        public const string InternetBank = "AS-InternetBank";
        /// <summary>
        /// {0} is the field and {1} the value, which is printed first.
        /// </summary>
        public const string InvaildFieldValue = "Неправильное значение \"{1}\" поля \"{0}\"";
        public const string InvalidComplectMt = "Комплект не может быть включен в список собственных комплектующих";
        public const string InvalidDatabaseName = "Неверное наименование базы";
        public const string InvalidDocISN = "Документ отсутствует в базе данных";
        public const string InvalidGUID = "Системный номер системы (GUID) неверный";
        /// <summary>
        /// {0} is the table name, in quotes.
        /// </summary>
        public const string InvalidTableName = "Неправильное имя таблицы \"{0}\"";
        public const string InvalidWorkingPeriod = "Указан неверный рабочий период";
        /// <summary>
        /// Invoice form labels for filing on the taxpayer's behalf and for the special form.
        /// </summary>
        public const string InvFormFromTaxPayer = "От имени налогоплательщика";
        public const string InvFormSpecial = "Специальный";
        public const string Invoice = "Счет-фактура";
        public const string InvoicecShort = "Счет-фактура (отображ. коды)";
        public const string InvoiceDateShort = "Дата приобретения";
        public const string InvoiceNumberShort = "Номер док. приобретения";
        public const string Journals = "Журналы";
        /// <summary>
        /// The time left appears as literal text, not a format item.
        /// </summary>
        public const string KeyWasLost = "До завершения работы программы осталось 2 минуты. Необходимо завершить работу и закрыть программу.";
        public const string Phone = "Телефон";
        public const string LastChange = "Последнее изменение";
        public const string LastValidDate = "Дата последнего обновления";
        public const string Latitude = "Широта";
        /// <summary>
        /// The range in the text matches the standard range of latitude in degrees.
        /// </summary>
        public const string LatitudeMustBeInRange = "Географическая ширина должна быть в диапазоне от -90 до 90";
        public const string LegalName = "Юридическое наименование";
        public const string LegalStatus = "Организационно-правовая форма";
        /// <summary>
        /// Lowercase "строка", so it reads naturally inside a phrase. At the start of a sentence it
        /// needs capitalising.
        /// </summary>
        public const string Line = "строка";
        public const string List = "Список";
        public const string LocalHelpPort = "Порт для локальной помощи";
        public const string Location = "Населенный пункт";
        public const string Locations = "Населенные пункты";
        public const string LoginAgain = "Пожалуйста еще раз войдите в систему";
        public const string LongAddress = "Улица, дом/здание, квартира";
        public const string Longitude = "Долгота";
        /// <summary>
        /// The range in the text matches the standard range of longitude in degrees.
        /// </summary>
        public const string LongitudeMustBeInRange = "Географическая долгота должна быть в диапазоне от -180 до 180";
        public const string Machine = "Авт/Контейнер";
        public const string ManagerFIO = "ФИО руководителя";
        public const string ManagerPost = "Должность руководителя";
        /// <summary>
        /// Manager post titles numbered 1 to 3, matching the numbering of ChAccPost1 to ChAccPost3.
        /// </summary>
        public const string ManagerPost1 = "Директор";
        public const string ManagerPost2 = "Председатель";
        public const string ManagerPost3 = "Исполнительный директор";
        public const string MapComment = "Укажите на карте адрес Вашей организации. Географические координаты вместе с основными реквизитами будут отправлены на b2b.quatavik.example.";
        public const string MapCommentNew = "Компания Quatavik осуществляет картографию организаций Армении (магазинов и офисов) которые периодически оформляют заказы поставки. Данные Вашей организации указанные на карте будут доступны поставщикам, зарегистрированным на портале b2b.quatavik.example.";
        /// <summary>
        /// {0} is the number of matched documents.
        /// </summary>
        public const string MatchedDocCount = "Количество документов соответствия {0}";
        /// <summary>
        /// Labels for maximum and minimum quantities. MinQtys is the plural heading.
        /// </summary>
        public const string MaxQty = "Максимальное количество (max)";
        public const string MediatorLicenseDate = "Дата доверенности";
        public const string MinQty = "Минимальное количество (min)";
        public const string MinQtys = "Минимальные количества";
        public const string MobilePhone = "Сотовый телефон";
        public const string Month = "Месяц";
        public const string Months = "Месяцы";
        public const string MTCheck = "Товарный чек";
        public const string MtCurCost = "Учетная цена";
        public const string MTExpenseMethod = "Метод списания";
        public const string MTExpMethods = "Методы списания";
        /// <summary>
        /// {0} is the number of exported transfer documents.
        /// </summary>
        public const string MTMoveExportedCount = "Экспортировано {0} документа перемещения";
        public const string MTMoveNotForExport = "Указанный документ перемещения не подлежит экспорту";
        public const string NewPrice = "Новая цена ";
        /// <summary>
        /// {0} is the unit name, after a dash.
        /// </summary>
        public const string MTTAccCaptionUnit = "Единица измерения - {0}";
        public const string MTTAccSalePrice = "Цена продажи";
        public const string MustBeSaveDocBeforePrintECRCheck = "Перед печатью ККМ чека необходимо зарегистрировать документ";
        public const string NameFromDirectory = "Наименование из справочника";
        public const string NewDocuments = "Новые документы";
        /// <summary>
        /// {0} is the bank account, in quotes.
        /// </summary>
        public const string NoBankingMode = "Не указано средство электронного обслуживания банковского счета \"{0}\"";
        public const string NoConnectionWithIB = "Нет соединения с интернет банком";
        public const string NoDataForImport = "Никакие данные не были импортированы";
        public const string NoInvoiceInXML = "Указанный XML файл не содержит документа Налоговый счет";
        public const string NoMTMoveDocInXML = "Указанный XML файл не содержит документа Перемещение товаров";
        public const string NoPOInXML = "Указанный XML файл не содержит документа Заказ поставщику";
        public const string NotAccDoc = "Указанный документ не является расчетным документом";
        /// <summary>
        /// {0} is the number of documents not imported.
        /// </summary>
        public const string NotImportedDocsCount = "Количество не импортированных документов {0}";
        public const string NotInvoiceDoc = "Указанный документ не является налоговым счетом";
        /// <summary>
        /// {0} is the tax invoice number, inserted unquoted.
        /// </summary>
        public const string NotReceivedTaxInvoice = "ИНН код покупателя в Налоговом счете с номером {0} отличается от ИНН кода в настройках организации";
        public const string NotSigned = "Не подписано";
        public const string OlapExpDone = "Экспорт завершился благополучно";
        public const string OneMustBeAdmin = "Вход в базу необходимо разрешить хотя бы для одного администратора";
        public const string OpenCompareWindow = "Открыть окно сравнения";
        public const string OpenCorrespondentDoc = "Открыть синхронизированный документ";
        public const string OpenGoogleMap = "Открыть Google карту";
        public const string OptionCashierFIO = "ФИО кассира";
        public const string Document = "Документ";
        public const string OptionGroupReRecord = "Групповая перезапись документов";
        public const string OptionsChange = "Изменения настроек";
        /// <summary>
        /// Says a restart is needed for colour or font changes. LangChgInfo further down gives the
        /// same advice for language changes.
        /// </summary>
        public const string OptionsChgInfo = "Чтобы изменение цветовой схемы или шрифта вступило в силу, необходимо перезапустить программу.";
        public const string General = "Общие";
        public const string OptionsLang = "Язык интерфейса";
        public const string Manager = "Руководитель";
        public const string Additional = "Прочее";
        public const string OptionsStateRegister = "Гос. рег. номер";
        public const string OptionsVAT = "НДС";
        public const string OptionWorkPeriod = "Рабочий период";
        /// <summary>
        /// "п/н дня" abbreviates the day's order number.
        /// </summary>
        public const string OrderNumber = "п/н дня";
        public const string OrderQty = "Количество заказа";
        public const string OrganizationData = "Реквизиты организации";
        public const string Other = "Прочие";
        public const string OverHeadExpCoeff = "Коэфф. распределения доп. расходов";
        public const string OverheadExpType = "Вид приобретения дополнительного расхода";
        /// <summary>
        /// Lowercase "страница", like Line and Row.
        /// </summary>
        public const string Page = "страница";
        public const string PageN = "N страницы";
        public const string Stockkeeper = "Заведующий складом";
        public const string ParticipateCEIP = "Участие в программе повышения лояльности клиента";
        public const string Partner = "Партнер";
        public const string PartnerAccountInBank = "Банковский счет партнера";
        public const string PartnerAccountsInBank = "Банковские счета партнера";
        public const string ExternalCode = "Внешний код";
        /// <summary>
        /// {0} and {1} appear inside the parentheses, separated by a dash.
        /// </summary>
        public const string PartnerMTDirectory = "Товары поставщика ({0} - {1})";
        public const string ExternalName = "Внешнее наименование";
        public const string ExternalUnit = "Внешняя ед. измерения";
        public const string PartnerName = "Наименование партнера";
        public const string Partners = "Партнеры";
        public const string PartnersGroup = "Группа партнеров";
        public const string PartnersGroups = "Группы партнеров";
        public const string PartnersReports = "Отчеты по партнерам";
        public const string PartnerTaxCodeEmpty = "ИНН код партнера не заполнен";
        public const string Party = "Партия";
        public const string PartySelected = "Выбрана партия";
        public const string PassportNum = "Номер паспорта";
        /// <summary>
        /// Has no argument. It warns that replacing formulas with values cannot be reversed.
        /// </summary>
        public const string PasteValues = "Подтвердите замену формул на значения. После замены формулы на возвращенное ей значение эту формулу восстановить невозможно.";
        public const string DatabasePath = "Каталог размещения базы данных";
        public const string PayerBankCode = "Код банка плательщика";
        public const string PayerBankName = "Наименование банка плательщика";
        public const string PayerBut = "Принято от";
        public const string PayerName = "Имя плательщика";
        public const string PayerSettlAcc = "Счет плательщика";
        public const string PayerTaxCode = "ИНН плательщика";
        public const string PaymentAim = "Назначение платежа";
        public const string PaymentMainAim = "Основное назначение платежа";
        public const string PaymentOrder = "Платежное поручение";
        public const string PaymentOrders = "Платежные поручения";
        public const string PaymentOrderVS = "Пл. пор.";
        public const string PaymentsTypes = "Виды платежей";
        public const string Percent = "Процент";
        /// <summary>
        /// A validation text for a percentage above one hundred.
        /// </summary>
        public const string PercentLessHundred = "Процент не может быть больше ста";
        public const string PhoneNumber = "Номер телефона";
        public const string POForming = "Оформление заказа";
        public const string Position = "Должность";
        public const string Positions = "Должности";
        public const string Accuracy = "Точность";
        public const string Preview = "Форма печати";
        public const string PriceList = "Прайс-лист";
        public const string PriceListType = "Тип цены";
        public const string PriceListTypes = "Типы цен";
        public const string Prices = "Цены";
        public const string PrintECRCheck = "Печать чека ККМ";
        public const string ECRC = "Чек ККМ";
        public const string PrintImmediately = "Напечатать сразу";
        public const string Producer = "Производитель";
        public const string Producers = "Производители";
        public const string PurchaseOrderDocsJournal = "Журнал заказов поставщикам";
        public const string QuickStartCentre = "Быстрый запуск";
        public const string Reason = "Основание";

        public const string ReceiverBankCode = "Код банка получателя";
        public const string ReceiverBankName = "Наименование банка получателя";
        public const string ReceiverBut = "Получатель";
        public const string ReceiverFullName = "Полное имя получателя";
        public const string ReceiverName = "Имя получателя";
        public const string ReceiverSettlAcc = "Счет получателя";
        public const string ReceiverTaxCode = "ИНН получателя";
        public const string RecTO = "Выдать";
        public const string RefreshComplectGrid = "Заполнить комплектующие? (предыдущие данные будут удалены)";
        public const string Region = "Регион";
        public const string Regions = "Регионы";
        public const string ReportCurr = "Валюта отчета";
        public const string ReportPeriod = "Отчетный период";
        /// <summary>
        /// {0} is the balance, placed after a dash. RemInStartDay, which follows, is the
        /// start-of-day counterpart.
        /// </summary>
        public const string RemInEndDay = "Остаток на конец дня - {0}";
        public const string RemInStartDay = "Остаток на начало дня - {0}";
        public const string TheTurn = "Оборот";
        public const string RepQueryTimeOut = "Максимальное время ожидания выполнения запроса формирования отчета (в секундах)";
        public const string Respons = "Принял";
        /// <summary>
        /// {0} is the database name in a restore question.
        /// </summary>
        public const string RestoreAccdMasterDB = "Восстановить резервную копию базы {0}?";
        public const string Revaluation = "Переоценка валютных средств";
        public const string Revaluations = "Переоценки валютных средств";
        /// <summary>
        /// The same lowercase "строка" as Line; the two are separate constants.
        /// </summary>
        public const string Row = "строка";
        public const string RowCount = "Количество строк";
        public const string RowCountInWords = "Количество строк прописью";
        public const string RowN = "N строки";
        /// <summary>
        /// "П/Н", the uppercase abbreviation for a sequence number column.
        /// </summary>
        public const string RowNumber = "П/Н";
        public const string RowsOfDifferentTypesAreSelected = "Данную операцию возможно выполнить только для отмеченных строк одинакового типа";
        public const string Russian = "Русский";
        /// <summary>
        /// The Russian ruble with its short forms "руб." and "коп.".
        /// </summary>
        public const string RussianCent = "коп.";
        public const string RussianRub = "Российский рубль";
        public const string RussianRubShort = "руб.";
        public const string SaleDocuments = "Документы продаж";
        public const string Sales = "Продажи";
        public const string SaveAs = "Сохранить как";
        public const string SearchingHardwareKey = "Поиск ключа защиты";
        public const string SearchOptions = "При заполнении кода убедитесь";
        public const string SectionShort = "Раздел";
        public const string SelectColumn = "Выбор колонок";
        /// <summary>
        /// Each of these four takes {0}, the number of marked items of which none qualifies.
        /// </summary>
        public const string SelectedAccDocsNotForExportToXML = "Из {0} помеченных расчетных документов ни один не подлежит экспорту";
        public const string SelectedDocsNotForSending = "Из {0} помеченных документов ни один не подлежит отправке";
        public const string SelectedInvoicesNotForExportToXML = "Ни одна из {0} выбранных счет-фактур не может быть экспортирована в XML";
        public const string SelectedMTMovesNotForExport = "Из {0} помеченных документов перемещения ни один не подлежит экспорту";
        public const string SelectedPartnersTaxCodesEmpty = "Среди помеченных партнеров есть такой партнер, чей ИНН код не заполнен";
        public const string SelfCost = "Себестоимость";
        public const string SerialNumIsNotSame = "Серия-номер совпадают";
        /// <summary>
        /// {0} is a serial number inserted at the start of the first text and after "номер" in the
        /// second.
        /// </summary>
        public const string SerialNumMTTaxInvoice = "{0} серия-номер для налогового счета поставки товаров";
        public const string SerialNumServiceTaxInv = "серия и номер {0} для счет-фактуры доставляемых товаров";
        public const string SerialNum_NotAssignReason = "Серия-номер / Причина из-за чего значение не присвоено ";
        public const string SerialNum_Reason = "Серия-номер / Причина";
        public const string Service = "Услуга";
        public const string Services = "Услуги";
        public const string SetDocDraft = "Сделать черновым";
        public const string SetDocProcess = "Провести";
        public const string SettlementAccounts = "Банковские счета";
        public const string SettlementAccountsStoredInDB = "Банковский счет зарегистрирован в базе данных";
        public const string ShippingMethod = "Способ доставки товаров";
        public const string ShowAll = "Показать все";
        public const string ShowNames = "Показать названия";
        public const string ShowZeroRows = "Показать нулевые строки";
        public const string ShowParties = "Детализировать по партиям";
        public const string ShowPartners = "Показать данные по партнерам";
        public const string Signed = "Подписан";
        public const string Simple = "Простой";
        public const string Size = "Размер";

        public const string SOFullName = "Полное наименование";
        public const string SOUnit = "Единица измерения";
        public const string SpecifyCorrespondentDocumentAttributes = "Укажите свойства синхронизированного документа";
        public const string Standart = "Стандарт";
        public const string StandartComment = "Выражение";
        public const string StandartComments = "Выражения";
        public const string Storage = "Склад";
        public const string Storages = "Склады";
        public const string Street = "Улица";
        public const string SubmissionDate = "От";
        public const string SubSystem = "Подсистема";
        public const string SumCur = "Сумма в валюте";
        public const string SummaInWords = "Сумма прописью";
        public const string SummaInWordsCur = "Сумма в валюте прописью";
        public const string SUMMAOut = "/Сум. расход";
        public const string SummaVAT = "Сумма НДС";
        public const string SummCur = "Сумма в валюте";
        public const string SupBookN = "N книги регистрации отправителя";
        public const string SupBookNPageNRowN = "N строки, N страницы, N книги регистрации отправителя";
        public const string Suppliers = "Поставщики";
        /// <summary>
        /// Surplus labels for quantity and value, matching the deficit pair.
        /// </summary>
        public const string SurplusQty = "Излишек (кол-во)";
        public const string SurplusValue = "Излишек (сумма)";
        /// <summary>
        /// A case-sensitivity option label. CaseSensitive holds a different wording of the same
        /// idea.
        /// </summary>
        public const string Tar = "Учитывать регистр";
        public const string TarePrice = "Стоимость контейнера множ. Исп.";
        public const string TaxCodeSeparated = "ID разбитый на символы";
        public const string TaxCodeStateRegNumPassport = "Значения полей \"ID\", \"Гос. рег. номер\" и \"Паспорт\"";
        public const string TaxCodeStateRegNumPassportLabel = "Наименования полей \"ID\", \"Гос. рег. номер\" и \"Паспорт\"";
        /// <summary>
        /// {0} is the identifier of the exported tax invoice.
        /// </summary>
        public const string TaxInvExportedCount = "Экспортирован налоговый счет {0}";
        public const string TaxInvExportFormElectronic = "Электронный";
        public const string TaxInvExportFormPaper = "Бумажный";
        public const string TaxInvNumAlreadyAssigned = "Серия и номер уже присвоены документу";
        public const string TaxInvoiceDateShort = "Дата выписки";
        public const string TaxInvoiceExportForm = "Метод выписки";
        public const string TaxInvoiceSerialsAndNum = "Серия и номер налогового счета";
        public const string TaxInvoiceSerialsAndNums = "Серии и номера налоговых счетов";
        public const string TaxSerialNumber = "Серия и номер";
        public const string TaxInvoicesForm = "Форма налогового счета";
        public const string TaxAccType = "Вид налогового счета";
        public const string TaxAccountOfGoods = "Н. Счет доставки товаров";
        public const string TaxAccountOfServices = "С/Ф услуги";
        /// <summary>
        /// {0} is the serial and number; both messages place it unquoted.
        /// </summary>
        public const string TaxSNAnuled = "Серия-номер {0} является недействительным";
        public const string TaxSNNotForElectronicInv = "Регистрация электронного налогового счета с серией и номером {0} запрещена";
        public const string TCPPort = "Порт";
        public const string TeamViewerNotInstalled = "Программа дистанционного обслуживания не установлена";
        public const string Templates = "Формы отчетов";
        public const string Time = "Время";
        public const string TotalAccQuantity = "Общее количество по данным бухгалтерского учета";
        public const string TotalAccValue = "Общая сумма по данным бухгалтерского учета";
        public const string TotalActualQuantity = "Общее количество по фактическим данным";
        public const string TotalActualQuantityInWords = "Общее количество по фактическим данным прописью";
        public const string TotalActualValue = "Общая сумма по фактическим данным";
        public const string TotalActualValueInWords = "Общая сумма по фактическим данным прописью";
        public const string TotalCost = "Общая стоимость";
        /// <summary>
        /// Deficit and surplus totals for quantity and value.
        /// </summary>
        public const string TotalDeficitQuantity = "Итого недостача (кол-во)";
        public const string TotalDeficitValue = "Итого недостача (сумма)";
        public const string TotalQty = "Общее количество";
        public const string TotalSurplusQuantity = "Итого излишек (кол-во)";
        public const string TotalSurplusValue = "Итого излишек (сумма)";
        public const string TotalVolumeInLiter = "Общий объем в литрах";
        public const string TransferringDocGridsToSpecTables = "Перемещение списков документов в специальные таблицы";
        public const string TransportationDocumentsJournal = "Журнал документов перемещения";
        public const string TransportationMethod = "Метод переноса";
        public const string Trust = "Доверенность";
        public const string TurnOver = "Оборот";
        public const string Type = "Вид";
        public const string UnallocSpace = "Свободное место в базе";
        public const string UnCompressedSize = "Размер исходного файла (байт)";
        public const string Unit = "Единица";
        public const string UnnecessaryMakeThisOperation = "Нет необходимости совершать данную операцию";
        public const string UnrecognizableFileFormat = "Неопознанный формат файла";
        public const string UseLocalHelp = "Использовать локальную систему помощи";
        public const string UserAccessEditDbLabel = "Доступ пользователей к подсистемам";
        /// <summary>
        /// {0} is the user whose access rights are shown.
        /// </summary>
        public const string UserAccessHeader = "Полномочия {0}";
        public const string UserAccessMenu = "Разделы и команды навигатора";
        public const string UserAccessOper = "Доступность операций по изменению данных ";
        public const string UserAccessView = "Доступность команды ";
        public const string UserAdminCanntBeLocked = "Администратору нельзя запретить вход в программу";
        public const string UserDescription = "Описание пользователя";
        /// <summary>
        /// {0} is the user whose document settings are shown.
        /// </summary>
        public const string UserDocOptions = "Настройки {0} для документов";
        public const string UserIsAdmin = "Администратор ";
        public const string UserLoginEnable = "Вход в программу разрешен";
        public const string Users = "Пользователи";
        public const string ValidateAllocation = "Необходимо, чтобы как минимум одна строка была указана для распределения";
        public const string ValidateAmountGTZero = "Сумма должна быть больше нуля";
        public const string ValidateEmptyCode = "Код не заполнен";
        public const string ValidateEmptyDate = "Дата не заполнена";
        public const string ValidateEmptyStorage = "Поле \"Склад\" не заполнено";
        /// <summary>
        /// {0} is the currency code, inserted unquoted.
        /// </summary>
        public const string ValidateEntriesRowInvalidCurrCode = "Неверный код валюты {0}";
        public const string ValidEmptyCash = "Касса не заполнена";
        public const string ValidEmptyExpenseStorage = "Склад расхода не заполнен";
        public const string VarianceQty = "Отклонение";
        public const string VATPercent = "% НДС";
        public const string VATType = "Тип расчета НДС";
        public const string VATTypes = "Типы расчета НДС";
        public const string Version = "версия";
        /// <summary>
        /// "целых", the word placed after the whole part when a decimal number is read aloud in
        /// Russian, as in "три целых".
        /// </summary>
        public const string WholeWord = "целых";
        public const string WorkPeriodShort = "Р.П.";

        public const string CalculateActiveSheet = "Вычислить активный лист";
        public const string CalculateAllSheets = "Вычислить все листы";
        public const string Specification = "Характеристика";

        public const string EncodeFormulas = "Подтвердите кодирование формул, для перемещения файла";

        public const string Contents = "Содержание";
        public const string ADGGAAClassification = "ТНВЭД классификатор";
        public const string LangChgInfo = "Чтобы изменение рабочего языка вступило в силу, необходимо перезапустить программу";
        public const string Output = "Расход";
        /// <summary>
        /// Lowercase "минут", meant to follow a number.
        /// </summary>
        public const string minutes = "минут";
        public const string CPACaption = "Наименование ОКПД/ТНВЭД классификатора";
        public const string PrintWithCPA = "Потоварно (с кодами ОКПД/ТНВЭД)";
        public const string PrintWithoutCPA = "Потоварно (без кодов ОКПД/ТНВЭД)";

        /// <summary>
        /// Nominative month names, declared in alphabetical order of the English member names, not
        /// in calendar order. Index-based code cannot rely on their position; the genitive Dtoc...
        /// set is the one numbered by month.
        /// </summary>
        public const string April = "Апрель";
        public const string August = "Август";
        public const string December = "Декабрь";
        public const string February = "Февраль";
        public const string January = "Январь";
        public const string July = "Июль";
        public const string June = "Июнь";
        public const string March = "Март";
        public const string May = "Май";
        public const string November = "Ноябрь";
        public const string October = "Октябрь";
        public const string September = "Сентябрь";
        /// <summary>
        /// {0} is the database named in the backup. The text says it can be restored only into a
        /// database of that name.
        /// </summary>
        public const string CantRestoreDBFrAnDB = "Восстановление резервной копии базы \"{0}\" возможно только при работе с одноименной базой.";
        public const string PostalNum = "Номер почты";
        public const string ADGTClassification = "ОКПД классификатор";
        public const string Categories = "Категории";
        public const string Test = "Проверить";
        public const string ReceivedInvoicesForPayment = "Полученные инвойсы";
        /// <summary>
        /// "Начальный" is used as a label for the proposed state.
        /// </summary>
        public const string Proposed = "Начальный";
        public const string ImportExchangeRatesOnLogin = "Импортировать курсы валют ЦБ при входе в программу";
        public const string CBAImportExchangeRatesWarning = "При импорте обнаружено несоответствие";
        public const string CBExchangeRatesShort = "Курсы валют ЦБ";
        public const string SuccessfullyImported = "Импортировано успешно";
        public const string SentInvoicesForPayment = "Выписанные счета на перечисление";
        public const string ExistAttachment = "Файлы вложены";
        public const string ViewAttachments = "Просмотр прикрепленных файлов";
        public const string AttachedFiles = "Прикрепленные файлы";
        public const string NoAttachmentsFound = "Приложенный к документу файл не обнаружен";
        public const string IncludeAttachments = "Включить прикрепления";
        /// <summary>
        /// Sending-state labels; Pending reads "Отправлен" (sent).
        /// </summary>
        public const string NotSent = "Не отправлен";
        public const string Pending = "Отправлен";
        public const string Received = "Получен";
        /// <summary>
        /// NextWord2 holds the same text as NextWord near the top.
        /// </summary>
        public const string Back = "Предыдущий";
        public const string NextWord2 = "Следующий";
        public const string InvoiceForPay = "Счет на оплату";
        public const string ReconciliationStatement = "Акт о взаиморасчете";
        public const string EditSelected = "Редактировать выделенные строки";
        public const string Bank_AEB = "Армэкономбанк ОАО";
        public const string XmlSchemaValidationError = "Ошибка импорта XML файла.";
        public const string CompareSelectedWithMTDir = "Сравнить помеченные со справочником";
        public const string CompareWithMTDir = "Сравнить со справочником";
        /// <summary>
        /// {0} is the invoice description. AccordanceWithInvoices further down is the plural form.
        /// </summary>
        public const string AccordanceWithInvoice = "Согласно {0} счет-фактуре";
        public const string DoesntExistDificit = "Нет дефицита";
        public const string ExistsRowWithZeroAmountInSelection = "Невозможно выполнить операцию, так как в помеченных строках есть документ в состоянии черновика, в списке товаров которого  есть строка с нулевой суммой.";
        public const string PublishedInB2B = "Опубликовано на b2b.quatavik";
        public const string DocComment = "Комментарий документа";
        public const string DocDateShort = "Дата документа";
        public const string DocumentsLog = "История документов";
        /// <summary>
        /// The operation-date counterpart of the DatePeriod group.
        /// </summary>
        public const string OperationDatePeriod = "Период операций";
        public const string OperationDatePeriodBegin = "Начало периода операций";
        public const string OperationDatePeriodEnd = "Окончание периода операций";
        public const string RSGEExportOptions = "Настройка экспорта на RS.GE";
        public const string NewWord = "НОВЫЙ";

        public const string ConvertToXML = "Преобразовать в XML";
        public const string EnvFeePercent = "Включая % эко. налога";
        public const string EnvFeeSumma = "Включая сумму эко. налога";
        public const string EnvironmentalFeePayer = "Плательщик экологического налога";
        public const string EcoFeeRate = "% экологического налога";
        public const string CurrentRowMode = "Текущую строку";
        public const string InsertPageBreaks = "Вставлять разделители страниц";
        public const string SelectedRowsMode = "Помеченные строки";

        public const string DuplicatePassportNum = "Существует партнер с кодом \"{1}\" и номером паспорта \"{0}\", продолжить?";
        public const string ASerrWindow = "Ошибоки";
        public const string NoFieldEditDemand = "Нет необходимости в редактировании полей";

        /// <summary>
        /// Lookup failures that share one layout: {0} is the key (code, identifier or number) and
        /// {1} the kind of record, which is printed first.
        /// </summary>
        public const string ElemWithCodeNotExists = "\"{1}\" с кодом \"{0}\" не существует";
        public const string ElemWithGUIDNotExists = "\"{1}\" с уникальным номером \"{0}\" не существует";
        public const string ElemWithISNAlreadyExists = "\"{1}\" с внутренним системным номером \"{0}\" уже существует";
        public const string ElemWithISNNotExists = "\"{1}\" с внутренней системном идентификатором \"{0}\" не существует";
        public const string ElemWithNumNotExists = "\"{1}\" с номером \"{0}\" не существует";

        //ExtensionsDialog
        public const string MakeAssemblyFromExtensions = "Создать Assembly";
        public const string LoadAssembly = "Загрузить в память";
        public const string ShowAssemblySourceCode = "Показать исходный код";
        public const string StoreAssemblyIntoDB = "Сохранить в базу данных";

        // PartnerBalance
        public const string EndRem = "Конечный остаток";
        /// <summary>
        /// Partner balance labels for excluding and listing the reconciliation accounts.
        /// </summary>
        public const string Exclude = "Игнорировать взаиморасчетные счета";
        public const string InitRem = "Начальный остаток";
        public const string OurCalculations = "Наши расчеты";
        public const string PartnerCalculations = "Расчеты партнеров";
        public const string ReconciliationAccounts = "Взаиморасчетные счета";
        public const string CRRem = "Остаток кредит";
        public const string DBRem = "Остаток дебет";
        public const string RefreshCalcGrid = "Заполнить строки (предыдущие данные будут удалены)";
        public const string ShowPartnerTaxCode = "В журналах и отчетах показывать ИНН код партнеров";
        public const string AssignTaxInvNumToDocNum = "Серия-номер присвоить номеру документа";
        /// <summary>
        /// Two generic prompt parts: a short continue question and an option to reuse the answer
        /// for later items.
        /// </summary>
        public const string AskContinue = "Продолжить?";
        public const string RememberTheAnswer = "Применить ответ и к следующим";
        public const string ChangingVersionIsBeta = "Вы пытаетесь обновиться на бета версию";
        /// <summary>
        /// {0} is the field caption, in quotes.
        /// </summary>
        public const string FieldIsReadOnly = "Поле \"{0}\" только для чтения";
        public const string MakeNotProcessed = "Считать необработанным";

        //Extension
        public const string ExtensionFields = "Расширения пользователя";

        // Grid
        public const string GroupByColumns = "Сгруппировать по столбцам";
        /// <summary>
        /// Abbreviated group-column captions for average, group by, maximum, minimum and sum.
        /// </summary>
        public const string GrpColGroupAvg = "Средн.";
        public const string GrpColGroupBy = "Грп.";
        public const string GrpColGroupMax = "Макс.";
        public const string GrpColGroupMin = "Мин.";
        public const string GrpColGroupSum = "Сумма";
        public const string GrpDlgShowQTY = "Показывать кол-во строк в группе";
        public const string GrpDlgText = "Перетяните необходимые столбцы в правую область";

        // parts in document grid
        public const string WithoutVAT = "(Без НДС)";
        /// <summary>
        /// VAT labels wrapped in parentheses, with no leading space.
        /// </summary>
        public const string WithVAT = "(Включая НДС)";
        public const string Insert = "Вставить";

        public const string GrpQTY = "Количество строк в группе";
        public const string GrpShowQty = "Показать количество строк в группе";

        public const string ExportToDropBox = "Экспорт в DropBox";
        public const string ImportFromDropBox = "Импорт из DropBox-а";
        public const string FilesFromDropBox = "Файлы DropBox-а";
        public const string AutoBackUp = "Резервное автокопирование ";
        /// <summary>
        /// {0} is the database name in both backup result messages.
        /// </summary>
        public const string BackUpCompleted = "Резервное копирование БД {0} завершено";
        public const string BackUpError = "При резервном копировании БД {0} произошла ошибка";
        public const string BackupIsNotYetComplete = "Резервное копирование еще не завершено";
        public const string ConnectToDropbox = "Соединение с Dropbox";
        public const string DisConnectFromDropbox = "Отсоединиться от облачного хранилища Dropbox";
        public const string OnlineBackups = "Сохранение резервных копий онлайн";
        public const string OptionOnlineBackUpExportDropbox = "При сохранении резервной копии автоматически экспортировать на Dropbox";
        /// <summary>
        /// {0} is the cloud storage user name.
        /// </summary>
        public const string DropboxUser = "Пользователь Dropbox {0}";

        // PartnersMTImport
        public const string ExistInvoiceForPayWithEmptyBuyer = "Обнаружен счет на оплату в котором не указан покупатель, который не подлежит отправке.";
        public const string ExistInvoiceWithEmptyBuyer = "Обнаружена счет-фактура в котором не указан покупатель, который не подлежит отправке.";
        public const string ForActionMustSaveDoc = "Для выполнения операции нужно сохранить документ. Хотите сохранить?";
        public const string CreateMTIncome = "Создать поступление товаров";
        /// <summary>
        /// {1} is the partner name and {0} the code, which is printed last.
        /// </summary>
        public const string AddedNewPartner = "Добавлен новый партнер {1} с кодом {0}";
        /// <summary>
        /// {0} is the number of items added to the supplier's list.
        /// </summary>
        public const string AddedRowsInPartnersMT = "В товары поставщика добавлено {0} ТМЦ";

        //Query
        public const string AvailableColumns = "Доступно";
        public const string Columns = "Колонки";
        public const string Reset = "По умолчанию";
        public const string ShowColumns = "Показать";

        public const string GroupPanel = "Панель группировки";
        public const string BuyerName = "Имя покупателя";
        public const string BuyerTaxCode = "ИНН покупателя";

        /// <summary>
        /// {0} names the buyer or supplier respectively.
        /// </summary>
        public const string FromBuyer = "От покупателя {0}";
        public const string FromSupplier = "От поставщика {0}";

        //Send Invoice For Pay
        public const string SendInvoiceForPayMailBody = "Посмотрите печатные формы вложенных инвойсов в Pdf формате. {0}";
        /// <summary>
        /// Both mail subjects hold "Инвойс(ы)", a singular-or-plural form in one word.
        /// </summary>
        public const string SendInvoiceForPayMailSubject = "Инвойс(ы)";

        //Send Invoice
        public const string SendInvoiceMailBody = "К письму прилагаются XML файлы налоговых счетов-фактур в формате b2b.quatavik для обмена данными, а также Pdf файлы для печати. Счет-фактуры можно импортировать в программы AS-Accountant 9 или AS-Trade 9. {0}";
        public const string SendInvoiceMailSubject = "Инвойс(ы)";

        //Send Purchase Order
        public const string SendPurchaseOrderMailSubject = "Ордер(ы) закупок";

        //Send Invoices For Pay And PDF
        public const string SendInvoicePDFMailBody = "Посмотрите печатные формы вложенных инвойсов в Pdf формате. {0}";

        /// <summary>
        /// {0} is the element name inside «» guillemets.
        /// </summary>
        public const string VisibilityControlledBySystem = "Видимость «{0}» контролируется системой";
        public const string ManageDataViewSettings = "Управление формой просмотра";

        public const string Fonts = "Шрифты";

        public const string LocalBackups = "Локальные резервные копии";
        public const string OptionLocalBackUpExportPath = "При сохранении резервной копии автоматически экспортировать в указанную папку";
        public const string SelectLocalDefaultBackupPath = "Выберите путь по умолчанию для резервных копий";

        //Views
        public const string EditViewSetting = "Редактор формы просмотра";
        public const string Sorting = "Сортировка";
        /// <summary>
        /// {0} is the view name that already exists.
        /// </summary>
        public const string DataViewNameDuplicate = "Форма просмотра с именем {0} уже существует";
        public const string Ascending = "По возрастанию";
        public const string Descending = "По убыванию";
        /// <summary>
        /// First-level and following sort captions, "Сортировать по" then "Далее по".
        /// </summary>
        public const string SortBy1 = "Сортировать по";
        public const string SortBy2 = "Далее по";
        public const string NotSelected = "Не выбрано";

        /// <summary>
        /// First-level grouping caption. GroupBy2, the next one, is its then-by partner.
        /// </summary>
        public const string GroupBy1 = "Группировать по";
        public const string GroupBy2 = "Потом по"; // Then by
        public const string GroupLevel = "Уровень";

        public const string Calendar = "Календарь";
        /// <summary>
        /// {0} is appended after a space at the end of the label.
        /// </summary>
        public const string FilterPopupModeExcel = "Фильтр дат в стиле Excel {0}";

        public const string PriceVAT = "НДС единицы";
        public const string ConfirmCurDateChange = "Подтвердить изменение текущей даты";
        public const string FIOShort = "Ф.И.О.";
        public const string ListOfRowsCount = "Количество строк списка";
        public const string IBImportedTransactionsShort = "Операции, импортированные в ИБ";
        public const string InvalidLicense = "Недействительная лицензия";

        public const string ShowPrePaymentChecks = "Показать чеки на аванс ";
        public const string DownloadingLicense = "Загрузка лицензии";
        public const string ProgramVersionDoesNotMatchKey = "Несоответствие версий программы и ключа.";
        public const string ProgramVersionDoesNotMatchLicense = "Несоответствие версий программы и лицензии.";
        public const string LargeData = "(большие данные)";
        public const string ShowASInfo = "Показать наименование AS программы";

        public const string AccordanceWithInvoices = "Согласно {0} счет-фактурам";
        /// <summary>
        /// {0} is the field, {1} the value and {2} the precision limit, in the same order as
        /// FieldLengthExceeded.
        /// </summary>
        public const string FieldPrecisionExceeded = "Точность значения \"{1}\" поля \"{0}\" превышает {2}";
        public const string MixedPayForbidden = "Смешенная оплата не возможна";
        public const string AllowEditCodeOfDirectories = "Разрешить редактирование кода справочников";
        public const string Settings = "Настройки";
        /// <summary>
        /// {0} is the register's error text, appended after the colon.
        /// </summary>
        public const string ECRError = "Ошибка ККМ: {0}";
        public const string ShowStatisticInfo = "Показать статистические данные";

        public const string DeficitSumm = "Общая сумма убытков";
        public const string MTColStList = "Список слич. ведом.";
        /// <summary>
        /// Variants that spell amounts out in English, marked in their Russian labels.
        /// </summary>
        public const string RowCountInWordsEng = "Количество строк словами (английский)";
        public const string SurplusSumm = "Избыток";
        public const string TotalActualQuantityInWordsEng = "Общее количество по фактическим данным прописью (на английском)";
        public const string TotalActualValueInWordsEng = "Общая сумма по фактическим данным прописью (на английском)";
        public const string TotalDeficitSumm = "Сумма нехватки";
        public const string TotalSurplusSumm = "Сумма избытка";
        public const string CannotCloseCurrentConnection = "Невозможно закрыть текущее соединение";
        /// <summary>
        /// {0} is the taxpayer number, in quotes.
        /// </summary>
        public const string PartnerWithTINNotExist = "Партнер с ИНН \"{0}\" отсутствует из справочника";

        public const string JumpTo = "Перейти в журнал док.";
        public const string ExportedXMLPassPayToIBankFormat = "Экспорт в XML с паспортными данными в формате AS-InternetBank";

        #region ShowDBInFilterPopup
        public const string FilterByCurrentValue = "Фильтровать по значению";
        /// <summary>
        /// {0} is the column and {1} the value in single quotes: ("Склад", "S1") gives Фильтр:
        /// Склад 'S1'.
        /// </summary>
        public const string FilterBy = "Фильтр: {0} '{1}'";
        #endregion

        public const string IncludeDebugInfo = "Включить отладочную информацию";

        public const string Warnings = "Предупреждения";
        /// <summary>
        /// {0} is the number of imported rows and {1} the number of updated rows.
        /// </summary>
        public const string ImportedOrUpdated = "Импорт: количество строк - {0}. Обновление: количество строк - {1}.";
        public const string ImportBanksFromB2B = "Импорт банков из b2b.quatavik";
        public const string StorageName = "Название склада";
        /// <summary>
        /// Both take the user name as {0}.
        /// </summary>
        public const string AccessToStoragesDenied = "Для пользователя \"{0}\" нет доступных складов";
        public const string CannotCopyAdminUserAccessInfo = "Пользователь \"{0}\" является администратором. Копирование прав администратора запрещено";
        public const string CopyUserAccessInfo = "Копировать права и настройки";

        public const string ETLExported = "Отправлено";
        public const string ETLState = "Статус обмена";
        public const string ETLStates = "Статусы обмена";
        public const string ForETLExport = "Подлежит";
        public const string NotForETLExport = "Не подлежит";
        public const string ChangeETLState = "Изменение статуса обмена";
        /// <summary>
        /// {0} is the old state and {1} the new one: (A, B) gives "(A -&gt; B)".
        /// </summary>
        public const string ETLStateChange = "Изменение статуса обмена ({0} -> {1})";
        public const string DlgExtTabbedUINotImplemented = "В диалоговом окне расширения не выполнились";
        public const string CopyFromSpecifiedUser = "Копировать с определенного пользователя";
        public const string CopyUserAccessInformationMessage = "Операция будет выполнена для выбранных пользователей";
        public const string AuthenticateWithDropbox = "Аутентификация через DropBox";
        public const string WaitingResponseFromBrowser = "Ожидается ответ от Web браузера.";
        public const string SqlObjectsVersionError = "Проблема резервирования";
        public const string SqlObjectsVersionErrorMsg = "При создании резервной копии базы данных произошла ошибка. Для устранения данной ошибки обратитесь в отделение обсуживания.";
        public const string DBParticipateInETL = "База данных участвует в процессе обмена данных";
        public const string ETLExportDefaultValue = "В статусе отправки укажите \"Для отправки\"";
        public const string Check = "Проверить";
        public const string HardwareKey = "ключ";
        public const string Published = "Опубликовано";

        // Updater
        public const string UpdateInformation = "Информация об обновлении";
        public const string UpdateSystem = "Обновить систему";
        public const string VersionCapital = "Версия";
        public const string Download = "Загрузить";
        /// <summary>
        /// {0} is the version whose update notes were not found.
        /// </summary>
        public const string UpdateDescriptionNotFound = "Описание обновления для версии {0} не найдено";
        public const string Downloaded = "Загружено";
        public const string DownloadError = "При загрузке произошла ошибка";
        public const string Install = "Установить";
        public const string ReadyToInstallUpdate = "Обновление готово к установке";

        public const string CheckOnlineServices = "Проверка acs соединений";
        public const string Key = "Ключ";
        public const string RESTServices = "REST сервисы";
        public const string VersionsUpdates = "Обновления версий";
        public const string WCFServices = "WCF сервисы";
        public const string CloudServices = "Облачные сервисы";
        public const string PrintECRReport = "Печатать отчеты ККМ ";

        public const string Report = "Отчет";
        public const string Transaction = "Проводка";

        public const string CashSum = "Наличные";
        public const string PlCardSum = "Безнал.";

        /// <summary>
        /// The \r\n puts the request to contact support on a second line.
        /// </summary>
        public const string DBIsBeingUpgraded = "Идет обновление версии базы данных.\r\nПожалуйста, обратитесь в центр техподдержки.";

        public const string AutoCalcDiscount = "Расчитывать скидку при регистрации продажи";
        public const string PaymentsSmallerThanTotal = "Сумма оплаты меньше общей суммы";
        public const string DiscountCalculated = "Сделана скидка";
        public const string KeyNumCopedToBufer = "Скопировано в буфер";
        public const string CancellingProcessMsg = "При следующем действии процесс будет прерван";
        public const string ExternalBankCaption = "Внешнее наименование ( b2b.quatavik )";
        public const string ImportBankInfoFromb2bLongText = "Загрузите список недавно открытых банков и филиалов, также обновите наименование действующих, используя актуальные данные публикуемые на портале b2b.quatavik. ";

        public const string InternalBankCaption = "Внутреннее наименование";

        public const string UpdateB2bBankInfoWasSuccessfull = "Обновление справочника Банки с b2b.quatavik выполнено успешно";
        public const string DateOfBirth = "Дата рождения";
        public const string Sex = "Пол";
        public const string SexFemale = "Женский";
        public const string SexMale = "Мужской";
        /// <summary>
        /// Both take the script name as {0}, in quotes.
        /// </summary>
        public const string ConfUserScriptDel = "Подтвердите удаление пользовательского скрипта \"{0}\".";
        public const string UserScriptDoesNotExist = "Пользовательский скрипт с именем \"{0}\" отсутствует.";
        public const string UserScriptsDefinitions = "Пользовательские скрипты";
        public const string StateChangeComment = "Комментарий редактирования";

        public const string ExportDiscount = "Экспорт % скидки";
        public const string CopyFilterString = "Скопировать фильтр";
        public const string FilterString = "Фильтр";

        /// <summary>
        /// {1} is the checked option, {0} the product and {2} and {3} the two required fields. The
        /// option is printed first.
        /// </summary>
        public const string IsWebAccessCheckedWhenCategoryImageFieldsAreRequired = "При выделении \"{1}\" товара \"{0}\" строки  \"{2}\" и \"{3}\" обязательны";

        public const string CheckConnection = "Проверить подключение";
        public const string MoveDBToAnotherServer = "Перенести БД на другой сервер";
        /// <summary>
        /// Each takes the server name as {0}, in quotes.
        /// </summary>
        public const string ConnectionEstablished = "Соединение с \"{0}\" сервером успешно установлено";
        public const string ConnectionFailed = "Не удалось установить соединение с \"{0}\" сервером";
        public const string OnlyOneFieldFromListCanBeNotEmpty = "Только одно поле из \"{0}\" можно заполнить.";

        public const string Servers = "Серверы";
        public const string CertForDigiSign = "Выберите сертификат для цифровой подписи";
        public const string SelectCertificate = "Выбрать сертификат";
        public const string CertificateError = "Подписание не выполнено";
        public const string DocHasBeenCreated = "Создан документ";

        public const string PartnerInnerCode = "Внутренний код партнера";
        public const string PartnerInnerName = "Внутреннее наименование партнера";
        /// <summary>
        /// {0} is the database name.
        /// </summary>
        public const string BackupAndDBOnDiffServers = "Отмеченная резервная копия и база данных {0} находятся на разных серверах";
        public const string InputFile = "Входной  Pdf файл";
        public const string OutputFile = "Выходной Pdf файл";
        public const string UseLTV = "Использовать LTV";
        public const string SignUsingIdCard = "Подписание с использованием IDCard";
        public const string ReportsTemplates = "Шаблоны отчетов";

        public const string ReconciliationStatements = "Акт о взаиморасчете";
        public const string ApricotSoftwareLiveChat = "Онлайн чат Orchard Systems";
        public const string QuataVikLiveChat = "Онлайн чат Northwind Labs";
        public const string PrintExpenseJustifyingCheck = "Печать чека ККМ подтвер. расходы";
        public const string NotActive = "Не действует";
        public const string DeedsAndRems = "Список операций пуст и остатки также нулевые";
        public const string DeedsList = "Список операций";
        public const string PrintingAndGettingNumber = "Печать и получение номера";
        public const string Connecting = "Соединение";
        public const string Disconnecting = "Разъединение";
        public const string OperatorLogin = "Оператор зашел";
        public const string OperatorLogout = "Оператор вышел";
        public const string ShowPrintTrackingWindow = "Показать процесс печати чека ККМ";
        public const string ECR = "ККМ";

        /// <summary>
        /// {0} is the key for which no certificate was found.
        /// </summary>
        public const string CertificateDoseNotExist = "Сертификат для ключа {0} не найден";
        public const string Quatavik = "Northwind Labs";
        public const string ApricotSoft = "Orchard Systems";
        public const string FileaAllSaveAs = "Сохранить все как...";

        public const string OperationSucceeded = "Операция успешно завершена";
        public const string JumpToDirectory = "Переход в справочник";
        public const string Resolution = "Разрешение экрана";
        public const string ViewMoreDetails = "Просмотр деталей";
        public const string StorageAndShop = "Склад (Магазин)";
        public const string StoragesAndShops = "Склады (Магазины)";
        public const string ProductsAndServices = "Товары и услуги";
        public const string DockToBottom = "Закрепить снизу";
        public const string DockToRight = "Закрепить справа";
        public const string UsersLoginHistory = "История входов/выходов пользователей";

        public const string EditpublishedGoods = "Редактирования опубликованных товаров";
        public const string MappedOrganizations = "Карта организаций";

        public const string MappedOrganizationsDescription = "На карте указана информация о месте расположения, виде деятельности и других данных заказчиков товаров (магазинов, офисов) Армении.";
        public const string PartnersMTAndServicesDescription = "Поставщики имеют возможность опубликовать свои товары на площадке b2b.quatavik, сделав информацию о них доступными в программах Quatavik.";
        public const string PatverHartak = "patver.quatavik онлайн площадка";
        public const string PatverHartakDescription = "Зарегистрировавшись на сайте patver.quatavik.example, покупатели в любое время дня могут оформить заказ поставщикам.";
        public const string PublishGoods = "Публикация товаров";
        public const string PublishServices = "Публикация услуг";
        public const string Publish = "Опубликовать";

        public const string CreatePurchaseOrderDoc = "Create purchase order";
        public const string CreateReconcilationDoc = "Create reconciliation document";
        public const string ViewSupplierMT = "Показать товары поставщика";
        /// <summary>
        /// {0} is the number of days: 30 gives "Последние 30 дней".
        /// </summary>
        public const string LastXDays = "Последние {0} дней";
        public const string PartnerStatisticUpdatedFromb2b = "Partners' data was updated from b2b.quatavik";
        public const string PartnerStatisticFromb2b = "Update partners' data from b2b.quatavik";
        public const string WebSite = "Веб-сайт";
        public const string AttachPdfFile = "Прикрепить Pdf файл";
        public const string OrganizationDataOnB2BNotExist = "Данные организации отсутствуют в b2b.quatavik";
        public const string DotPicInfoMessage = "Партнер опубликовал товары на b2b.quatavik";
        public const string SupplierPartnerDataView = "Справочник Партнеры-поставщики";
        public const string DeleteAttachmentFile = "Удалить прикрепленный файл";
        public const string B2BMTList = "Поставщики b2b.quatavik";
        public const string MaterialList = "Товары";
        public const string Organization = "Организация";
        public const string SupplierLowerCase = "поставщик";
        public const string WatchVideo = "Смотрите видно";
        public const string News = "Новости";
        public const string EditAttachmentFile = "Редактировать прикрепленный файл";
        public const string Signatories = "Подписанты";
        public const string ExportCaptionInterpretation = "Экспорт как наименование строки";
        public const string ASNews = "Новости QuataVik";

        public const string ForSignedSendingMustSelectCert = "Чтобы отправить это как подписанное, необходимо выбрать сертификат";

        public const string DocDateNotCurrent = "Дата документа отличается от текущей даты";
        public const string QRCode = "QR код";
        public const string CheckQRPayment = "ПС: Проверка платежа";
        public const string EasyPay = "EasyPay ";
        public const string Idram = "Idram";
        public const string InecoPay = "InecoPay ";
        public const string PayX = "PayX ";
        public const string PaymentSystems = "Платежные системы";
        public const string ScanAndPay = "Сканируете и оплатите";
        public const string ActivatePaymentSystems = "Использовать платежные системы";
        public const string PaymentId = "Оплата N";
        public const string IsPaid = "ПС: Оплачено";
        public const string PaymentSystemQuickSelection = "Быстрый подбор платежной системы";
        public const string QRPaymentID = "ПС: Номер оплаты";
        public const string PaymentSystem = "Платежная система";
        public const string PaymentIsInProcess = "Производится оплата";
        /// <summary>
        /// {0} is the payment system name, placed before "QR код".
        /// </summary>
        public const string PaymentQR = "{0} QR код";
        public const string ErrNonCashSumField = "Сумма безналичной оплаты не должна превосходить итоговую сумму";
        public const string WebPage = "Веб-сайт";
        public const string Telcell = "Telcell";
        public const string PaymentSystemIsNotConfigured = "Платежная систма не настроена";
        public const string SellerScans = "Сканирует продавец";
        public const string Pay = "Оплатить";
        public const string Scan = "Сканируйте";
        public const string Token = "Токен ";
        /// <summary>
        /// The "#" is ordinary text here. It has meaning in composite formatting only inside a
        /// numeric format specifier such as {0:#,##0}.
        /// </summary>
        public const string KeyNumberShort = "# ключа";
        public const string FillProductInfoFromb2bByBarCode = "Заполните данные товара из b2b.quatavik используя штрихкод";
        public const string FillProductInfoFromb2bByEAN = "Заполните данные товара из \"Единого справочника товаров\" b2b.quatavik используя штрихкод EAN";
        public const string FillProductInfoFromb2bByName = "Заполните данные товара из b2b.quatavik используя имя";
        public const string ProductWithBarCodeDoesNotExistInB2B = "Не найден товар с таким штрихкодом";
        public const string ProductWithNameDoesNotExistInB2B = "Не найден товар с таким названием ";
        public const string KeyNotInSupport = "Ключ не обслуживается!";
        public const string FindeInUnitedProducts = "Товар не найден. Продолжить поиск в «Едином справочнике товаров»?";
        public const string ProductDataFromB2B = "Данные товара на b2b.quatavik";
        public const string ProductNotExistInB2B = "Товар с штрихкодом \"{0}\" не найден в b2b.quatavik";
        public const string QuantityUnitShort = "ед.";
        public const string ViewGoodFromB2B = "Посмотреть данные штрихкода на b2b.quatavik";
        public const string Piece = "Штука";
        public const string Weight = "Килограм";
        public const string CloudUnitedroductsCatalog = "\"Единый Справочник Товаров\" b2b.quatavik\u00A0содержит данные более 100000 продуктовых, хозяйственных и аптечных товаров. Из платформы\u00A0b2b.quatavik\u00A0можно импортировать список выбранных товаров в программу {0}. ";
        public const string FirstChunkFromUnitedProducts = "Список содержит первые 250 имен";
        public const string ImportedFromUnitedProducts = "Импортирован из единого справочника";
        /// <summary>
        /// {0} is the number of products imported.
        /// </summary>
        public const string ImportedFromUnitedProductsCount = "{0} новые товары были импортированы из Единого справочника";
        public const string ImportFromUnitedProducts = "Импорт из единого справочника";
        public const string ProductImportFromb2b = "b2b.quatavik: Импорт товаров";
        public const string IsWeight = "Весовой";
        public const string EnterProductName = "Введите наименование продукта";
        public const string UnitedProductsDirectory = "Единый справочник товаров (b2b.quatavik)";
        public const string CNFEA = "ТНВЭД";
        public const string CPA = "ОКПД";
        public const string Classifiers = "Классификаторы";
        public const string AttentionDisconectFromDropBox = "Внимание! При отключении от Dropbox-а будут приостановлены экспорты всех резервных копий";
        public const string IsRefunded = "ПС. Возвращено";
        public const string PaymentSystemsEnum = "(PayX, Idram, Telcell, …)";
        public const string BaseDocDate = "Дата документа основания";
        public const string BaseDocNum = "Номер документа основания";
        public const string Sphere = "Сфера";
        public const string Spheres = "Сферы";
        public const string AddBarCodeAndGetGoodsDataFromB2b = "Введите шрихкод и импортируйте данные товара из b2b.quatavik.";
        public const string AddNewMT = "Добавить новый товар";
        public const string DontShowNextTimeThisWindow = "Больше не показывать это окно";
        public const string FillBarCode = "Отсканируйте или введите штрихкод товара";
        public const string HouseholdAndGrocery = "Продуктовые и хозяйственные";
        public const string NothingWasFound = "Не обнаружено";
        public const string Unitedb2bCloudGoodsCatalog = "Единый справочник товаров";
        /// <summary>
        /// {0} is the program name, near the end of the text.
        /// </summary>
        public const string Unitedb2bCloudGoodsCatalogText = "Компания Quatavik занимаеться формированием \"Единого справочника товаров\" обращающиеся в Армении. Справочник содержит основные даннные более 100000 продуктовых, хозяйсвенных и аптечных товаров, такие как: наименование, штрихкод, единица измерения, код ТНВЭД, ставка НДС и т.д. Ввoдя только штрихкод в программе {0}, можно автоматически загрузить подробную информацию о продукте с b2b.quatavik.";
        public const string PharmacyProducts = "Аптечные товары";

        public const string CashIncome = "Внесение";
        public const string ofCash = "Деньги:";
        public const string CashExit = "Выемка";
        /// <summary>
        /// {0} is the target version.
        /// </summary>
        public const string VersionChangeToX = "Смена версии на {0}";
        public const string NotEnoughMemoryInComputer = "В компьютере недостаточно памяти(ОЗУ) для выполнения операции";
        public const string ECRPrintTemplate = "Печать 0-ого чека ККМ";
        public const string ExecutionsCount = "Количество запросов";
        public const string LastExecutionTime = "Время последнего вызова";
        public const string ChangeDescription = "Редактировать описание";

        /// <summary>
        /// {0} is the value to copy, inside single quotes after a colon.
        /// </summary>
        public const string CopyValue = "Копировать: '{0}'";
        /// <summary>
        /// {0} is the field, {1} the value and {2} the place where it already exists.
        /// </summary>
        public const string FieldWithValueAlreadyExists = "Значение \"{1}\" поля \"{0}\" в \"{2}\" уже существует";
        /// <summary>
        /// {0} is the field name, in quotes.
        /// </summary>
        public const string FieldNextNumbers = "Порядковый номер \"{0}\" поля";
        public const string CodeForECR = "Код ККМ";
        public const string NameForECR = "Наименование ККМ";

        public const string ConfirmLicenseRevocation = "Подтвердите отзыв лицензии";
        public const string LastRenew = "Дата последнего обновления";
        public const string License = "Лицензия";
        public const string OnlineLicenses = "Онлайн лицензии";
        public const string ProcessesAttachedToTheLicense = "Процессы, прикрепленные к лицензии";
        public const string ProcessId = "Id процесса";
        public const string RegisteredProcessesCount = "Количество зарегистрированных процессов";
        public const string Terminal = "Терминал";
        public const string ViewProcessesAttachedToTheLicense = "Показать процессы, прикрепленные к лицензии";
        public const string LicenseCannotBeRevoked = "Лицензия не может быть отозвана.";

        /// <summary>
        /// Registry status values for a partner; none takes an argument.
        /// </summary>
        public const string Partnerb2bStatus = "Статус";
        public const string Partnerb2bStatusActive = "Действующее";
        public const string Partnerb2bStatusBankrupt = "Банкрот";
        public const string Partnerb2bStatusBankrupting = "В судебном процессе под угрозой банкротства";
        public const string Partnerb2bStatusDead = "Умерший";
        public const string Partnerb2bStatusExclusionFromRegister = "Исключение из регистра";
        public const string Partnerb2bStatusLiquidated = "Ликвидировано";
        public const string Partnerb2bStatusLiquidatedAffiliated = "Ликвидировано путем присоединения";
        public const string Partnerb2bStatusLiquidatedMerged = "Ликвидировано путем слияния";
        public const string Partnerb2bStatusLiquidating = "В процессе ликвидации";
        public const string Partnerb2bStatusNewRegistered = "Недавно зарегистририванное";
        public const string Partnerb2bStatusNotFound = "Не найдено";
        public const string Partnerb2bStatusProvidedByMistake = "Предоставлено по ошибке";
        public const string Partnerb2bStatusReorganized = "Реорганизовано";
        public const string Partnerb2bStatusSpinOff = "Выделение";
        public const string Partnerb2bStatusTmpInactive = "Временно недействующее";

        public const string SelectFieldsToSave = "Выберите поля для сохранения";
        /// <summary>
        /// {0} is the dialog name, in quotes.
        /// </summary>
        public const string FieldsToSaveForDialog = "Поля для сохранения  \"{0}\"";

        public const string ECRMessageForXXXXXXXX = "Номера чека ККМ равно XXXXXXXX. Это означает, что была попытка распечатать Чек для данной реализации, но ККМ не возвратила порядковый номер чека. Необходимо проверить регистрацию Чека  реализации в ККМ. Для проверки распечатайте копию последнего чека или Z отчет.";

        public const string NoDatabasesAvailable = "Доступная для вас база данных не найдена.";
        public const string SelectDatabase = "Выбрать БД";
        public const string AllowChangeECRCheckNum = "Разрешить редактировать N чека ККМ";
        public const string ChangeECRCheckNum = "Редактировать N чека ККМ";

        public const string InnerNumber = "Внутренний номер";
        public const string InnerUserIdDuplicate = "Повторение внутреннего кода";
        public const string UserToken = "Токен пользователя";
        /// <summary>
        /// Both take the amount as {0}, followed by the currency word "лари".
        /// </summary>
        public const string ClientPayConfirm = "Пожалуйста, подтвердите оплату {0} лари";
        public const string WaitClientPay = "Подождите подтверждение клиента";
        public const string WaitClientPay1 = "Оплата {0} лари";
        public const string ExistMorePaymentRequest = "Найдено более одного платежного поручения";
        public const string NoPaymentRequest = "Запрос на оплату не найден";

        public const string LastBackupDate = "Дата последнего резервного копирования";
        public const string ErrorMessage = "Сообщение об ошибке";
        public const string AutoFilterRowOldStyle = "Старый способ быстрой фильтрации";

        public const string IdentityProvider = "Идентификация";
        public const string ShowDBSelection = "Выбрать БД при входе";
        public const string RequestCreationDate = "Открытие запроса";
        public const string UsersRequests = "Пользовательские запросы";
        public const string IsDbAdmin = "Администратор БД";
        public const string ForDemoDatabase = "Отправить заявку на предоставление доступа к демонстрационной \r\nбазе данных";
        public const string SendRequest = "Отправить запрос";
        public const string ForExistingDatabase = "Текущая база данных";
        public const string RequestDemoDatabase = "Заявка на демонстрационную базу данных";
        /// <summary>
        /// {0} is inserted before "адрес электронной почты" and stands for the address that
        /// receives the confirmation.
        /// </summary>
        public const string RequestDemoDatabaseInfo = "После обработки заявки на {0} адрес электронной почты будет отправлено подтверждение.";
        public const string RequestExistingDatabase = "Запрос на текущую базу данных";
        /// <summary>
        /// {0} is the administrator in quotes, {1} follows in parentheses and {2} is the address
        /// that receives the confirmation.
        /// </summary>
        public const string RequestExistingDatabaseInfo = "После обработки заявки администратором \"{0}\"({1}) будет отправлено подтверждение на {2} адрес электронной почты.";

        public const string ArmNkrCompanies = "Организации и ИП Армении";

        public const string ArmNkrCompaniesDescription = "На платформе b2b.quatavik доступны подробные сведения практически по всем организациям Армении.";
        public const string EconomicalAndFoodProducts = "Хозяйственные товары и продукты";

        public const string EconomicalAndFoodProductsDescription = "Справочник содержит данные более 80 000 продуктов и хоз. товаров: наименование, штрихкод, код  ТН ВЭД и т. д.";
        public const string PharmacyProductsDescription = "Справочник содержит данные более 9 000 аптечных товаров: наименование, штрихкод, код  ТН ВЭД и т. д.";
        public const string WorkCalendar = "Рабочий календарь";

        public const string WorkCalendarDescription = "Сервис предоставляет информацию о нац. праздниках, памятных и нерабочих днях, отмечаемых в Армении.";
        public const string InformationServices = "Справочные сервисы";
        public const string EdgeServices = "Пограничные сервисы";
        public const string CloudMode = "облачная версия";
        public const string SelectCloudDB = "Выбрать облачную БД";

        public const string GroupingView = "Вид группировки";
        public const string ExportToPDF = "Экспорт в PDF";
        public const string DataViewCaption = "Наимемоние формы просмотра";
        public const string DataViewLayouts = "Представления отчетов";
        public const string ConfirmLayoutDelete = "Подтвердите удаление представления.";
        public const string LayoutName = "Наименование представления";

        public const string NotAllowRowMoveInSortedGrid = "Чтобы изменить положение текущей строки, необходимо очистить расположение столбцов и фильтр строк.";

        public const string PaymentsPLCardAndBonusGreaterThanTotal = "Общая сумма безналичных и бонусных выплат должна быть меньше общей суммы";
        public const string KeyNumberNotFound = "Ключ {0} не найден";
        public const string SQLQuery = "SQL query";
        public const string b2bExportState = "b2b статус экспорта";
        public const string CloudDatabaseType = "В облаке";
        public const string DatabaseType = "База данных расположена";
        public const string LocalDatabaseType = "Локально";
        public const string SaveUser = "Запомнить пользователя";
        public const string SQLServerNotConfigured = "SQL Server не настроен";
        public const string CloudDBRequest = "Заявка на демо БД";
        public const string AvailableKeys = "Доступные ключи";
        /// <summary>
        /// The \r\n puts the offer of the demo version on a second line.
        /// </summary>
        public const string ConfirmTransitionToDemo = "Все лицензии ключа в данное время уже заняты.\r\nХотите успользовать демонстрационную версию?";
        public const string AnotherUser = "Войти от имени другого пользователя";
        public const string ServerNotConfigurated = "Сервер не указан в конфигурационном файле.";
        public const string NoAvailableKeys = "Пользователь не имеет доступных ключей.";
        public const string CloudVersion = "Облачная версия";

        //AdditionLinks
        public const string AddWebServiceUser = "Добавить пользователя Web сервис";
        public const string AttachCloudUser = "Прикрепить пользователя облака";
        public const string CloudUser = "Пользователь облака";
        public const string DetachCloudUser = "Открепить пользователя облака";
        public const string WebServiceUser = "Пользователь Web сервис";
        /// <summary>
        /// All four cloud-user texts use {0} for the cloud user or email.
        /// </summary>
        public const string CloudUserAlreadyAttached = "Пользователь облака {0}' уже прикреплен.";
        public const string CloudUserEMailIsEmpty = "Не задана электронная почта пользователя облака.";
        public const string CloudUserWithEmailNotExists = "Пользователь облака с  электронной почтой '{0}' отсутствует.";
        public const string ConfirmCloudUserDetach = "Подвердите открепление пользователя облака '{0}'";

        /// <summary>
        /// {0} is the key and {1} the workstation limit.
        /// </summary>
        public const string OnlineLicensesForKey = "Онлайн лицензии: ключ {0}, лимит рабочих станций {1}";

        public const string WorkstationsLimit = "Лимит рабочих станций";
        public const string IsAvailable = "Есть доступ";
        public const string InvalidCustomerId = "База данных связана с другим клиентом․";
        /// <summary>
        /// {0} is the tree, and {1} and {2} the allowed length range of its special field.
        /// </summary>
        public const string InvalidTreeSpecLength = "Длина Специального поля дерева \"{0}\" превышает интервал {1} - {2} .";
        public const string SpecField = "Специальное поле";
        public const string SpecLen = "Длина специального поля";

        public const string QuatavikB2CLoginMessageSuccess = "Аутентификация завершена. Вы можете вернуться назад в приложение. Свободно закройте данную вкладку веб-браузера.";
        public const string QuatavikB2CLoginTitleSuccess = "Аутентификация завершена";
        public const string LoginName = "Логин";
        public const string EmptyCustomerId = "База данных не связана ни с одним клиентом";
        public const string DatabaseNotSelected = "База данных не выбрана";

        public const string EInvoicingDraft = "Draft";
        public const string EInvoicingDraftInvoice = "Черновой налоговый счет";
        public const string EInvoicingReceived = "Received";
        public const string EInvoicingSubmitted = "Issued";
        public const string EInvoicingReceivedOrSubmitted = "Issued/Received";
        public const string TaxAccDocs = "Расчетный документ";
        public const string TaxInvoices = "Налоговые счета";

        //Assign Serial Number
        public const string AssignSeriaNumber = "Присвоение серии и номера";
        //Online requests
        public const string OnlineRequests = "Online requests";
        public const string EInvDisconnected = "Сбой связи с системой e-invoicing";

        /// <summary>
        /// Status labels for electronic invoices; none takes arguments.
        /// </summary>
        public const string EinvStatusConfirmAgain = "Подлежит повторному заверению";
        public const string EinvStatusConfirmed = "Повторно заверенный";
        public const string EinvStatusDeleted = "Удаленный";
        public const string EinvStatusForConfirm = "Подлежит подтверждению";
        public const string EinvStatusSigned = "Подтверждено покупателем";
        public const string EinvStatusSignedAgain = "Подлежит повторному подтверждению";
        public const string ExportAccDocs = "Экспорт расчетных документов";
        public const string ExportAccDocToEInv = "Экспорт расчетных документов в e-invoicing";
        public const string ExportDosToEInvoicing = "Экспорт в e-invoicing";
        public const string ExportInvoices = "Экспорт налоговых счетов";
        public const string ExportInvoiceToEInv = "Экспорт налоговых счетов e-invoicing";
        public const string ExportMTMovesToEInv = "Экспорт ТТН в e-invoicing";
        public const string ExportToEInvAccDocs = "Экспортировать расчетные документы в e-invoicing";
        public const string ExportToEInvMTMoves = "Экспортировать ТТН в e-invoicing";
        public const string ExportToEInvTaxInv = "Экспортировать налоговые счета в  e-invoicing";
        public const string DirrectConnection = "(прямая связь)";
        public const string WorkWithReceivedDocs = "Работа с полученными документами";
        public const string WorkWithSubmittedDocs = "Работа с выписанными документами";
        public const string XMLFile = "XML файл";
        public const string SubmitedInvoice = "Выписанный счет";
        public const string MakeUserOperation = "Выполнить пользовательскую операцию";
        public const string UserOperations = "Пользовательские операции";
        public const string HelperCentre = "Помощники по работе";
        public const string AskUpdateSystem = "Обновить систему?";
        public const string MustLogin = "Пожалуйста, выберите базу данных и войдите в программу";
        public const string CloudBenefits = "Преимущества работы в облачной версии";
        public const string AddFroMoveToCloud = "Добавить для перемещения в облако";
        public const string FailedConnectToLocalServer = "Не удалось подключиться к локальному серверу. Хотите перейти на облачную версию?";
        public const string TryConnectToLocalServer = "Подключение к локальному серверу";
        public const string OnlineView = "Онлайн-просмотр";
        public const string RemoteSupport = "Удаленный доступ";
        public const string ShowDatabasesSizes = "Показать размеры базы данных";
        public const string ForActionDocMustBeRegistered = "Для выполнения этого действия документ должен быть зарегистрирован.";
        public const string ChooseAKey = "Выбрать ключ ․․․";
        public const string ClearKey = "Очистить ключ";
        public const string KeyWasNotFound = "Ключ не обнаружен";
        public const string ContractEndDate = "Истечение срока контракта";
        public const string KeyCode = "Номер ключа";
        public const string WSLimit = "Количество лицензий";
        /// <summary>
        /// The \r\n breaks the text into a statement and a question on separate lines.
        /// </summary>
        public const string KeyDoesNotHaveLicense = "Все лицензии данного ключа используются.\r\nХотите работать в демонстрационной версии?";
        public const string ExecuteOnServer = "Выполнение на сервере";
        public const string ExecuteSQLQuery = "Выполнение запроса";
        public const string RowsLoaded = "Импорт данных";
        public const string RowsProcessed = "Обработка данных";
        public const string RowsStored = "Сохранение данных";
        public const string PrintECRXZReport = "Печатать отчеты X / Z ККМ";
        public const string ProfitPercentByCost = "Прибыль от стоимости (%)";
        public const string ProfitPercentBySale = "Прибыль от продажи (%)";
        public const string Client = "Клиент";
        /// <summary>
        /// {0} is the number of current connections, inside parentheses.
        /// </summary>
        public const string CurrentWorkingApps = "Текущие подключения ({0})";
        public const string DataBaseName = "Наименование базы";
        public const string OnlineLicensesForSpecifiedKey = "Онлайн лицензии - ключ {0}";
        public const string RenewDate = "Дата обновления";

        public const string DocIsNotDraft = "Документ не черновой";
        public const string DocIsNotProcessed = "Документ не зарегистрирован";

        /// <summary>
        /// One constant whose literal starts on the next line; {0} is the key identifier, in
        /// quotes.
        /// </summary>
        public const string KeyIsDisabled =
            "Облачный ключ \"{0}\" деактивирован. Для использования облачных сервисов, вам необходимо продлить контракт на обслуживание. Войти в режиме демо-версии?";

        public const string ConfirmExportInNCC =
            "There are documents in foreign currency in the list. Do you want to export the mentioned documents in equivalent currency?";

        public const string CloudDBCreateRequest = "Запрос на создание облачных БД";
        public const string CloudDBCreateRequestSuccess = "Запрос на создание облачных БД успешно создан";

        public const string AllowOpFromHistoryPanel = "Разрешить редактирование документов и справочников из панели «История»";
        public const string NotPermissionEditHistoryPanelRow = "Отсутствует право на редактирование документов и справочников из панели «История» ";
        public const string DontExistUserViewAccess = "Все пункты списка недоступны";

        public const string AgreeWithTermsAndConditionsAcc = "Используя программу AS-Accountant, Вы соглашаетесь с условиями договора-оферты.";
        public const string AgreeWithTermsAndConditionsTrade = "Используя программу AS-Trade, Вы соглашаетесь с условиями договора-оферты.";

        public const string CloudDB = "Облачная БД";
        public const string Deficit = "Недостача";
        public const string Match = "Сопоставление";
        public const string Surplus = "Излишек";
        public const string BaseDocNeedsForECRC = "Для печати чека ККМ необходимо указать документ основание";
        public const string ValidateEmptyECRNumForBaseDoc = "Для указанного документа основания чек ККМ не распечатан";

        /// <summary>
        /// Each takes the document kind as {0}, in quotes.
        /// </summary>
        public const string ErrDifferentCurrNotAllowedForDocument = "\"{0}\" не может быть создан на основании строк с разными валютами.";
        public const string ErrDifferentPartNotAllowedForDocument = "\"{0}\" не может быть создан на основании строк с разными партнерами.";
        public const string PayOnlyNonCash = "Оплата должна производиться в безналичной форме";
        public const string CashLimit = "Лимит наличных";
        public const string CashLimits = "Лимиты наличных";
        public const string CashLimitSumm = "300.000 драм";
        public const string NoLimit = "Лимит не применяется";
        public const string WholeSummNonCash = "0 драм (все платежи только безналичными)";
        public const string ApplicationType = "Тип программы";
        public const string MobileApp = "Мобильное приложение";
        public const string WebClient = "Веб-клиент";
        public const string BasedOnDocExists = "На основании документа создан документ";
        public const string DiscountNotCalculated = "Расчет скидки не сделан";
        public const string PaymentByBank = "Оплата безналичными";
        public const string PaymentByCash = "Оплата наличными";
        public const string PaymentByPrePay = "Оплата авансом";
        public const string ShowPayments = "Показать оплаты";
        public const string DoneFromWebServices = "Сделано из WebSevice-а";
        public const string ShowOutSumNegative = "Показывать суммы расходов негативными";
        /// <summary>
        /// Ends with a colon, so the path can follow after a space.
        /// </summary>
        public const string GroupExportOk = "Файлы успешно экспортированы. Путь к файлу:";
        public const string GroupExport = "Экспорт отмеченных";
        public const string SQLServerVersion = "Версия SQL Server";
        public const string EInvoicingDraftAccDocs = "Черновые расчетные документы";
        public const string EInvoicingDraftInvoices = "Черновые налоговые счета";
        public const string EInvoicingReceivedAccDocs = "Полученные расчетные документы";
        public const string EInvoicingReceivedInvoices = "Полученные налоговые счета";
        public const string EInvoicingSubmittedAccDocs = "Выписанные расчетные документы";
        public const string EInvoicingSubmittedInvoices = "Выписанные налоговые счета";
        public const string AssignAccDocTransportationInvNums = "Присвоение серии и номера документов перемещения";
        public const string ErrorCreatingRegKeyInCurrentUser = "Ошибка при создании ключа реестра для текущего пользователя";
        public const string ErrorCreatingRegKeyInLocalMachine = "Ошибка при создании ключа реестра на локальном компьютере";
        public const string ImportFiles = "Файлы импорта";
        /// <summary>
        /// {0} is the path, in quotes at the start.
        /// </summary>
        public const string IncorrectDirectoryPath = "\"{0}\" путь неверен или недоступен";
        public const string RegisterExcelAddin = "Зарегистрировать надстройку в Excel";
        public const string RunPrilaLoristrator = "Необходимо запустить программу от имени администратора";
        public const string NameRU = "Наименование (русский)";
        public const string ShowRussianNames = "Наименование плана счетов показывать на русском";
        public const string PrePayOnlyNonCash = "Предоплата должна быть безналичной";
        public const string CopyAsXMLTemplate = "Копировать как XML-шаблон";
        public const string NoAvailableDBForUser = "У пользователя нет доступных баз данных";
        public const string SyncECR = "Синхронизация ККМ";
        public const string SyncCompleted = "Синхронизация завершена";
        public const string ErrPrePaymentSumField = "Сумма аванса не должна превосходить итоговую сумму";
        public const string TaxAccountWithExcise = "Налоговый счет облагаемый акцизным налогом";
        public const string ExportToTaxProgram = "Экспорт в налоговую программу";
        public const string EInvCanceled = "Отменен";
        public const string EInvInvalid = "Недействителен";
        public const string EInvTypeLeasing = "Акт приема-передачи лизинга";
        public const string EInvTypeVatRerutn = "Счет возврата НДС";
        public const string EInvWaitForInvalidAcceptance = "Во время отмены";
        public const string InvFormJoinCaseMng = "От имени совместного куратора";
        public const string InvFormPrincipal = "От имени цедента (Принципала)";
        public const string MobiDram = "MobiDram";
        public const string CardPayment = "Card Payment";
        public const string FastShift = "Fast Shift";
        public const string StakProcessing = "Stak Processing";
        public const string TeamPay = "TeamPay";
        public const string AccDocExportEEU = "Расчетный счет для экспорт в ЕАЭС";
        public const string AccDocGoods = "Расчетный счет на поставку товаров";
        public const string AccDocServices = "Расчетный счет за оказания услуг, выполнении работ";
        public const string AccDocTraceableG = "Накладная на перемещение товаров подлежащей отсрочки";
        public const string AccDocTransportation = "Накладная на перемещение товаров";
        public const string AgreeWithTermsAndConditionsSalesManagement = "By using AS-Sales Management system you agree to terms and conditions of General offer.";
        public const string Marking = "Маркировка";
        public const string UseMarking = "Маркировка товаров";
        public const string Add = "Добавить";
        public const string Complete = "Полный";
        public const string GreaterMarkingListCount = "Количество в списке маркировки больше, чем количество в строке";
        public const string GreaterThanCountInRow = "Больше, чем количество в строке";
        public const string InComplete = "Неполный";
        public const string Markable = "Маркируется";
        public const string NeedToFill = "Необходимо заполнить";
        public const string NotMarkable = "Не подлежит маркировке";
        public const string ValueIsInList = "Значение присутствует в списке";
        public const string CodesCountExceedsItemsQuantity = "Количество введенных кодов превышает количество товара в в документе. Количество товаров будет обновлено.";
        /// <summary>
        /// Each item uses the custom format #,##0: group separators and no decimals. Formatting
        /// with (1234, 16, 1250) under the invariant culture gives 1,234, 16 and 1,250; under ru-RU
        /// the separator is a non-breaking space, as in "1 234". A fraction is rounded.
        /// </summary>
        public const string MarkingSelectWindowQuantityInfo = "Введено: {0:#,##0} (осталось: {1:#,##0}) Количество товара: {2:#,##0}";
        public const string ChooseWord = "Выбрать";
        public const string AmountByPriceType = "Сумма по типу цены";
        public const string PriceByPriceType = "Цена по типу цены";
        public const string CompressedSizeMB = "Размер сжатого файла (MB)";
        public const string SizeMB = "Размер исходного файла (MB)";
        public const string ECRSettings = "Настройки ККМ ";
        public const string ISN = "System number (ISN)";
        public const string MarkableFrom = "Маркируется от";
        public const string ECRIPAddress = "IP-адрес ККМ";
        public const string ECRCheckConnection = "Проверка соед.";
        public const string ECRCompIP = "IP-адрес торгов. системы";
        public const string ECRDep = "Секция ККМ";
        public const string ECRMode = "Модель ККМ";
        public const string ECRModelAISINO = "Aisino A90";
        public const string ECRModelCASTLES = "CASTLES Vega 3000";
        public const string ECRModelINGENICO = "Ingenico Move/3500";
        public const string ECRModelMITAC = "MITAC MF2351";
        public const string ECRModelNEWLAND = "Newland SP930";
        public const string ECRModelPAX = "PAX S900";
        public const string ECRModelPAYMOB = "PAYMOB A90";
        public const string ECROperatorPass = "Пароль оператора ККМ";
        public const string ECRPassword = "Пароль ККМ";
        public const string ECRPort = "Порт ККМ";
        public const string ECRPrintTestCheck = "Распечатать тестовый чек ККМ";
        public const string TextForTelegramSupport = "Группа для тех. поддержки облачной версии";
        public const string RemoteConnectionSupport = "Дистанционное подключение к компьютеру для поддержки";
        public const string Support = "Поддержка";
        /// <summary>
        /// {0} is the bar code, in quotes.
        /// </summary>
        public const string ProductWithBarCodeDoesNotExist = "Товар со штрихкодом \"{0}\" не найден.";
        public const string Restored = "Восстановлено";
        public const string ASEmployee = "AS employee";
        public const string MobileVersion = "Мобильная версия  ";
        public const string WebVersion = "Веб версия  ";
        public const string DirectConnectionWEB = "(прямая связь)";
        public const string EInvoiceWebVersionWarning = "Новая веб версия e-invoicing находится в стадии отладки и доработки.\r\nПри обмене данными могут возникнуть программные и технические проблемы.\r\nПожалуйста, дополнительно проверяйте точность экспортированных данных.";
        /// <summary>
        /// {0} is the taxpayer number. The text then offers disconnection.
        /// </summary>
        public const string TaxServiceShowTaxCodeAndDispose = "Подключен с ИНН кодом \"{0}\"․ Отключить";
        public const string MarkingCodes = "Коды маркировки";
        public const string Decreasing = "Decreasing";
        public const string Increasing = "Increasing";
        /// <summary>
        /// Each takes the unsupported type as {0}.
        /// </summary>
        public const string DirectoryTypeNotSupported = "Неправильный тип справочника - {0}";
        public const string DocTypeNotSupported = "Неправильный тип документа- {0}";
        public const string TaxInvDocGoods = "Налоговая счет-фактура на поставку товаров";
        public const string TaxInvDocService = "Налоговая счет-фактура за оказание услуг, выполнение работ";
        public const string TaxInvExcise = "Налоговая счет-фактура на товары, облагаемые акцизом";
        public const string CsSourceFileDoesNotExist = "{0} ֆայլի համար նախատեսված {1} ֆայլը գոյություն չունի";
        public const string CustomerIsEmpty = "«Պատվիրատու» սյան արժեքը դատարկ է։\r\n{0} անունով ֆայլը պատվիրատուի յուրահատուկ լուծում է։";
        public const string CheckPhysicalIntegrity = "Проверка целостности физической структуры";
        /// <summary>
        /// The four permission messages all take the object kind as {0}, in quotes.
        /// </summary>
        public const string DontHavePermissionToCreatePO = "Нет прав доступа на создание \"{0}\"";
        public const string DontHavePermissionToDeletePO = "Нет прав доступа на удаление \"{0}\"";
        public const string DontHavePermissionToEditPO = "Нет прав доступа на редактирование \"{0}\"";
        public const string DontHavePermissionToViewPO = "Нет прав доступа на просмотр \"{0}\"";
        public const string ItemTypeNotService = "Тип строки с кодом \"{0}\" не является услугой.";
        /// <summary>
        /// {0} is the document. The text says its total differs from the sum of its rows.
        /// </summary>
        public const string TotalSummIntegrityErr = "Итого по документу \"{0}\" не соответствует сумме сумм строк";
        public const string UnhandledExceptionWord = "Unhandled exception";
        public const string RowISN = "Идентификатор строки";
        public const string DeleteErrors = "Delete errors";
        public const string DirectoryType = "Тип справочника";
        public const string DirectoriesLog = "История соравочников";
        /// <summary>
        /// {0} is the partner and {1} the bank account.
        /// </summary>
        public const string PartHaveSettlAcc = "У партнера \"{0}\" имеется банковский счет \"{1}\"";
        public const string DataViewNotSupported = "{0} data view not supported";
        /// <summary>
        /// {0} is the field, and {1} and {2} the allowed value range, in the same layout as
        /// InvalidNumberLength.
        /// </summary>
        public const string InvalidNumberInRange = "Значение числового поля '{0}' выходит за пределы диапазона {1} - {2}.";
        /// <summary>
        /// Ends with a colon, so the conflicting parameter names can follow.
        /// </summary>
        public const string IncompatibleParameters = "Параметры не могут быть заполнены одновременно:";
        public const string TaxesAndRates = "Налоги и ставки";
        public const string VATTypeRetail = "Тип НДС (розничная)";
        /// <summary>
        /// {0} is the minimum length, {1} the maximum and {2} the code: (10, 20, "ABC") gives a
        /// message ending with Код "ABC".
        /// </summary>
        public const string WrongMarkingFormat = "Длина маркировочного кода должна быть минимум {0} и максимум {1}. Код \"{2}\"";
        /// <summary>
        /// Each of these data-provider texts takes an identifier as {0}, in parentheses.
        /// </summary>
        public const string InvalidDPFetchId = "Invalid data provider fetchID ({0})";
        public const string DPNotFetchable = "Data source result is not fetchable ({0})";
        public const string DPResultFetched = "Data source result already completely fetched ({0})";
        public const string Abort = "Abort";
        public const string ActionNotSupported = "Данная операция недоступна для выбранного банка.";
        public const string AbortQuery = "Aborting query";
        public const string DataViewProgressCanceled = "{0} data source query has been aborted.";
        public const string Execute = "Execute";
        public const string ExecuteAction = "Execute action";
        public const string ExecuteDialog = "Execute dialog";
        public const string ExecuteQuery = "Query execution";
        public const string ExecutionProcess = "Execution process";
        public const string InQueue = "In queue";
        public const string ProcessingData = "Processing data";
        public const string PrepareDataView = "Preparing a data view";
        public const string ProcessingMode = "Processing Mode";
        public const string ProcessingQuantity = "Quantity";
        public const string ProcMode = "Running mode";
        /// <summary>
        /// {0} is the earlier phase code and {1} the code being added. Phase codes must be added in
        /// ascending order.
        /// </summary>
        public const string ProgressIdExceptionMessage = "It is not possible to add the {1} code after the {0} code, as the progress phase codes must be added in ascending order";
        public const string ProgressIdInvalidMessage = "0 and 1 progress ids cannot be used because they are used by the system";
        /// <summary>
        /// {0} is the maximum number of rows in the progress window.
        /// </summary>
        public const string ProgressMaxCountExeptionMessage = "The number of dynamically added rows in the progress window exceeds {0}";
        public const string RowsLoadedInService = "Загрузка данных в сервисе";
        public const string Nob2bService = "Облачный сервис не доступен без действующего договора";
        public const string KeyboardLanguageForMarkingScanShouldBeEnglish = "При сканировании маркировки язык клавиатуры должен быть английский.";
        /// <summary>
        /// {0} and {1} are joined by a space after "executing".
        /// </summary>
        public const string DprError = "An error occurred while executing {0} {1}";
        public const string InvalidJob = "Invalid job ({0})";
        public const string Job = "Job";
        /// <summary>
        /// The job messages take one argument: the user, the item, the priority or the job,
        /// depending on the message.
        /// </summary>
        public const string JobCanceledByUser = "Job canceled by user {0}";
        public const string JobCount = "Job's count";
        public const string JobDoesNotExist = "There is no job with given code";
        public const string JobDuplicateException = "A task item {0} already exists";
        public const string JobElem = "Job element";
        public const string JobElementAlreadyExists = "An element with {0} priority already exists";
        public const string JobGroup = "Job template";
        public const string JobId = "Job's Id";
        public const string JobName = "Job Name";
        public const string JobNotComplete = "Job {0} not completed";
        public const string Jobs = "Jobs";
        public const string JobsAdm = "Administrative Jobs";
        public const string NotSentExecuting = "The object is not sent for execution";
        public const string ReportCaption = "Report";
        /// <summary>
        /// {0} is the mark and {1} the product code.
        /// </summary>
        public const string MarkIsWrong = "\"{0}\" mark is not product's mark with \"{1}\" code";
        public const string OpenMarkingWindow = "Открыть окно маркировки";
        /// <summary>
        /// {0} is the number of items removed, in this text and in its two siblings below.
        /// </summary>
        public const string RemovedDocsCount = "Removed {0} documents";
        public const string RemovingDocuments = "Removing documents";
        public const string RemovingDirectories = "Удаление справочников";
        public const string RemovedDirsCount = "Removed {0} directories";
        public const string RemovedRowsCount = "Удалено {0} строк";
        public const string MarkingNotActive = "Маркировка товаров не включена";
        public const string EditingDirectories = "Редактирование справочников";
        public const string EditingDocuments = "Editing documents";
        public const string EditErrors = "Editing errors";
        public const string SendErrors = "Sending errors";
        public const string CPAEmptyOrNotMarkable = "ТНВЭД не указан или не подлежит маркировке";
        public const string UseDarkTheme = "Темная тема";
        public const string ChildDoc = "Подчиненные документы";
        public const string LinkedDoc = "Связанные документы";
        public const string Linkes = "Связи";
        public const string ParentDoc = "Документ основание";
        public const string DocOwner = "Автор";
        public const string BaseDocTimeValidate = "Время регистрации документа не может быть раньше, чем время регистрации документа основания.";
        /// <summary>
        /// {0} is the other document's number and {1} its name, which is printed first.
        /// </summary>
        public const string DocDateIsLessThanSelectedDoc = "Дата документа раньше даты документа \"{1}\" номер {0}.";
        public const string RefreshCacheInService = "Refresh cache in service";
        public const string RefreshName = "Refresh name";
        public const string RefreshNavTreesCache = "Refresh navigator trees' cache";
        public const string RefreshParametersCache = "Refresh parameter's cache";
        /// <summary>
        /// Another tooltip with its shortcut written as text.
        /// </summary>
        public const string RefreshTooltip = "Refresh (Ctrl+R)";
        public const string RefreshTreeElementsCache = "Refresh tree elements' cache";
        public const string RefreshTreesCache = "Refresh trees' cache";
        public const string ChangeDocumentState = "Change document state";
        public const string ProgramNotSupported = "Программа не поддерживается";
        public const string ProgramNameTrade = "AS-Trade";
        public const string UseWindowsOSNotifications = "Использовать уведомления ОС Windows";
        public const string SupplyDate = "Дата поставки";
        public const string CorrectionInvoice = "Корректировочный счет";
        public const string InvalidationTypeName = "Статус";
        public const string InvFormFromSupplier = "От имени поставщика";
        public const string InvoiceProcedureName = "Форма счета";
        public const string SignDate = "Дата подписи";
        public const string SupportContract = "Договор на сопровождение";
        public const string SupportContractExpired = "Договор на сопровождение истек";
        /// <summary>
        /// {0} is the number of days left, before "дн.".
        /// </summary>
        public const string SupportContractExpiresDays = "Срок действия договора на сопровождение истекает через {0} дн.";
        public const string SupportContractExpiresToday = "Срок действия договора на сопровождение истекает сегодня";
        public const string CheckActualnessDateForReports = "При выводе отчетов проверять даты формирования и надежности";
        public const string ShowQuickStartCenter = "Показать раздел «Быстрый запуск»";
        /// <summary>
        /// {0} is the value whose numbers are all taken, in quotes.
        /// </summary>
        public const string CorrespondNumsAreBusyChangeValue = "All corresponding numbers of \"{0}\" value are busy. Change \"Document number\" parameter value";
        public const string FileFormat = "File format";
        public const string BackupNoEnoughSpace = "Not enough free space on server for performing backup operation";
        public const string CommunicationLinkFailure = " The network Connection released. Contact with Network Administrator";
        public const string DuplicateField = "Duplicate unique field";
        public const string InvalidDateTimeFormat = "Invalid datetime format";
        /// <summary>
        /// {0} is the repeated identifier.
        /// </summary>
        public const string InvalidExistsISN = "Repetition of {0} ISN";
        public const string InvalidLoginExists = "Такой пользователь уже существует";
        public const string PasswordValidationFailed = "Password validation failed.";
        public const string ResourceIsBusy = "Time out";
        public const string SQLOperationCanceled = "Operation canceled by SQL Server probably due to the load";
        public const string SQLServerConnectionFailure = "SQL Server does not exist or access denied";
        /// <summary>
        /// {0} is placed after "SQLState = " inside the parentheses.
        /// </summary>
        public const string SQLUndefinedError = "SQL Unidentified error  (SQLState = {0})";
        /// <summary>
        /// The \r\n puts the advice on a second line.
        /// </summary>
        public const string TimeoutExpiredExceptionMessage = "Timeout expired until the complete execution of the query.\r\nChange query parameters or allocated execution time or try later";
        public const string BaseInvoiceNumber = "Основание серия-номер";
        public const string BaseSubmissionDate = "Основание дата выписки";
        public const string Excise = "Сумма акциза";
        public const string ExciseRate = "Ставка акциза";
        public const string UnitFromDirectory = "Внутренняя единица";
        public const string QueryTimeout = "Максимальное время ожидания выполнения запроса (в секундах)";
        public const string ReportQueryTimeout = "Максимальное время ожидания выполнения запроса формирования отчета (в секундах)";
        public const string ReceivedTaxInvoice = "Полученные счета";
        public const string SettlementDocument = "Расчетный документ";
        public const string Article = "Артикул";
        public const string Wildberries = "Wildberries";
        public const string NotAssignedDocCount = "Количество не присвоенных документов {0}";
        public const string ReceivedTaxInvImport = "Импорт полученных счетов";
        public const string NoImportedInv = "Не импортированно ни одного счета";
        public const string TimeMrsUnit = "Time measurement unit";
        public const string OnlineStores = "Онлайн-магазин";
        public const string DocAdditionalOptions = "Дополнительные настройки и права";
        public const string ExternalBarCode = "Внешний штрихкод";
        public const string ExternalCodeExtended = "Внешний штрихкод (Артикул, Артикул/размер, ...)";
        public const string WasNotImported = "Не импортировано";
        public const string ExportErrors = "Ошибки экспорта";
        /// <summary>
        /// {0} is the user name, in quotes.
        /// </summary>
        public const string UserAdditionalOptions = "Дополнительные настройки пользователя \"{0}\"";
        /// <summary>
        /// {0} is the currency and {1} the date. A DateTime is rendered by its culture default,
        /// time included, unless formatted first.
        /// </summary>
        public const string ErrEmptyCurrExchangeWithParams = "Курс валюты \"{0}\" до даты \"{1}\" включительно отсутствует";
        public const string Parameter = "Parameter";
        public const string UserAccess = "Доступ пользователя";
        public const string UserParameter = "Параметры пользователя";
        public const string PrintECRCheckAndNew = "Напечатать и создать новый чек";
        public const string ConfSelDocProc = "Confirm recording of the selected documents";
        /// <summary>
        /// A human-readable day/month/year order hint, not a .NET custom format string such as
        /// "dd/MM/yyyy". DayMonthFormat near the end is the same kind of hint.
        /// </summary>
        public const string DateFormat = "день/месяц/год";
        public const string InvalidYear = "Дата не может быть меньше 1900-го.";
        /// <summary>
        /// {0} is the number of successes and {1} the number of errors.
        /// </summary>
        public const string ExportCompletedWithErrors = "Экспорт завершен. Успешно {0}. Количество ошибок {1}.";
        public const string ImportCompletedSuccessfully = "Импорт успешно завершен";
        public const string PriceTypeIsNotSelected = "Тип цены не указан";
        public const string Order = "Заказ";
        /// <summary>
        /// {0} is the directory. The second form adds the code as {1}.
        /// </summary>
        public const string ConfDirDel = "Confirm deleting of \"{0}\" directory";
        public const string ConfDirDelWithCode = "Confirm deleting of \"{0}\" directory with \"{1}\" code";
        public const string Errors = "Ошибки";
        /// <summary>
        /// The same layout as DuplicatePassportNum and DuplicateTaxCode, {0} the number and {1} the
        /// code, but without the trailing question.
        /// </summary>
        public const string DuplicatePassportNumWithoutAsk = "Существует партнер с кодом \"{1}\" и номером паспорта \"{0}\"";
        public const string DuplicateTaxCodeWithoutAsk = "Существует партнер с кодом \"{1}\" и ИНН \"{0}\"";
        public const string BelongToSameBankAccount = "Указанные счета должны принадлежать одному и тому же банку";
        public const string BankStatement = "Bank statement";
        public const string CreditNCC = "Credit in Dram";
        public const string DebitNCC = "Debit in Dram";
        public const string ShowDailyRemTurn = "Show daily rems/turns";
        /// <summary>
        /// {0} is a currency name, in quotes.
        /// </summary>
        public const string ShowInNCC = "Show in \"{0}\"";
        /// <summary>
        /// {0} is the user and {1} the database, both in quotes.
        /// </summary>
        public const string AccessForUserToAllSubsystemsDenied = "Вход пользователя \"{0}\" в подсистемы базы данных \"{1}\" запрещен.";
        public const string AccAvailableBalance = "Доступный остаток ";
        public const string AccBalance = "Остаток";
        public const string AccountsBalance = "Остатки по банковским счетам";
        public const string CBSameDebitAndCreditAcc = "Банковские счета плательщика и получателя совпадают";
        /// <summary>
        /// {0} is the document kind, {1} its number and {2} the date. ("Счет", 15, d) gives "Счет N
        /// 15, дата " followed by d; DocDescr drops the date.
        /// </summary>
        public const string DocDescrWithDate = "{0} N {1}, дата {2}";
        public const string DocDescr = "{0} N {1}";
        public const string IBTransactions = "Банк. операции";
        public const string Automatically = "Автоматически";
        public const string DistributionType = "Вид распределения";
        public const string Manually = "Ручной";
        public const string CouldNotLoginToIBWithAccount = "Couldn't login to internet bank with \"{0}\" account";
        public const string ExportedXMLToIBankFormat = "Экспортирован в формате XML системы AS-InternetBank";
        public const string NotImportedItemsCount = "Количество незагруженных строк {0}";
        public const string WgNoInform = "Нет данных";
        /// <summary>
        /// {0} is the social card number and {1} the partner code. The text ends with a question.
        /// </summary>
        public const string DuplicateSocCardNum = "Существует партнер с кодом \"{1}\" с социальной картой \"{0}\", продолжить?";
        public const string SocCardLengthIsLonger = "Номер социальной карты не может быть больше {0} символов.";
        public const string Curres = "Валюты";
        public const string LicensePlate = "Гос номер";
        public const string MotorVehicle = "Транспортное средство";
        public const string InvalidVATType = "Неверный тип расчета НДС ";
        public const string FontSize = "Размер шрифта";
        /// <summary>
        /// Both take the IP address as {0}.
        /// </summary>
        public const string PingECRIPNotOK = "Не удалось проверить соединения с IP-адресом {0}";
        public const string PingECRIPOK = "Проверка соединения с IP-адресом {0} прошла успешно";
        public const string ViewECROpersAndDeps = "Просмотр операторов и секций ККМ";
        public const string Departments = "Секции";
        public const string Operators = "Операторы";
        public const string ECROpersAndDeps = "Операторы и секции ККМ";
        public const string ECRAvailableDepartments = "Доступные секции";
        public const string ECRDepartmentType = "Вид налогообложения";
        public const string CloseMSExcel = "Перед установкой обновления необходимо закрыть MS Excel";
        /// <summary>
        /// Tax-regime names for register departments; none takes an argument.
        /// </summary>
        public const string ECRDepTypeFamily = "Семейный бизнес";
        public const string ECRDepTypeFixed = "Фиксированный сбор";
        public const string ECRDepTypeMicro = "Микропредпр.";
        public const string ECRDepTypePatent = "Патентный сбор";
        public const string ECRDepTypeTurnOver = "Налог с реализации";
        public const string ECRDepTypeWithOutVAT = "Освобожден от НДС";
        public const string ECRDepTypeWithVAT = "Облагаемый НДС";
        public const string ExeVersOldNeedUpdate = "Версия ({0}) системы устаревшая. Нужно обновить";
        public const string OtherDirectories = "Прочие справочники";
        public const string ImportExportSources = "Источники импорта и экспорта";
        public const string DeletingIncorrectSymbols = "Удаление некорректных символов";
        public const string Indexing = "Индексирование ";
        /// <summary>
        /// Four slots: {0} and {1} separated by a space, {2} after a dash, and {3} in square
        /// brackets, as in "A B - C [D]".
        /// </summary>
        public const string DirectoryHistoryItemCaption = "{0} {1} - {2} [{3}]";
        public const string CantChangeDbState = "Can't change database state";
        public const string DatabaseIsBlocked = "Database is blocked";
        public const string DatabaseNameReserved = "Database name is reserved";
        public const string DatabaseIsDeleted = "Database is deleted";
        public const string UpdateLastStage = "Последний этап обновления";
        /// <summary>
        /// {0} is the version and {1} the step number.
        /// </summary>
        public const string VersionChangeFuncFailed = "{0} version change by {1} number execution failed";
        public const string SMKeyIsDisabled = "Облачный ключ \"{0}\" деактивирован. Позвоните по номеру 000 000000․";
        public const string ProgramNameCabinet = "ACS Cabinet";
        public const string Serial = "Серия";
        public const string BaseSerial = "Основание серия";
        /// <summary>
        /// {0} and {1} are the period bounds. The text ends with a trailing space after the
        /// question mark.
        /// </summary>
        public const string ExistsExchangeRates = "Курсы валют за период {0} - {1} уже зарегистрированы. Продолжить? ";
        public const string AboutSystem = "О системе";
        public const string DBVersionUpgrade = "Database version upgrate";
        public const string VersionUpgrade = "Version upgrate";
        public const string KeepUICacheUpToDate = "Поддерживать локальные данные в актуальном состоянии";
        public const string Creator = "Creator";
        public const string LastModifier = "Last modifier";
        public const string QuataVikAddress = "г. Образцовый, ул. Примерная 1. Тел. +000 (00) 000000";
        public const string OldUIDisabled = "Старый UI недоступен";
        public const string IBTokenCodeResponseInvalid = "Введенный код неправильный";
        public const string AbsenceOfMultiFilterType = "Filter's type is undefined";
        public const string TreeEndsWithSlashExceptionMessage = "The existence of '\\' symbol at the end of tree's path must be given to the function as a parameter";
        public const string TreeNameIsNotSpecifiedExceptionMessage = "The tree name is not specified";
        /// <summary>
        /// Filter-operator captions, mostly paired with a negated form such as Contains and
        /// DoesNotContain, Between and NotBetween.
        /// </summary>
        public const string AnyOf = "Is any of";
        public const string Between = "Is between";
        public const string Blank = "IsBlank";
        public const string Contains = "Contains";
        public const string DoesNotContain = "Does not contain";
        public const string EndDateMissingMessage = "Specify the end date to complete the date range.";
        public const string EndsWith = "Ends with";
        public const string Greater = "Is greater than";
        public const string GreaterOrEqual = "Is greater than or equal to";
        public const string IsEqual = "Is equal";
        public const string Less = "Is less than";
        public const string LessOrEqual = "Is less than or equal to";
        public const string Like = "Is like";
        /// <summary>
        /// {0} is the parameter name, in single quotes.
        /// </summary>
        public const string MultiFilterIsRequiredConflictError = "Cannot set IsRequired to true for the parameter '{0}' because its FilterTyp includes IsBlank or IsNotBlank";
        public const string MultiSelectAndTreeTypesIncompatible = "It isn't possible to use \"IsTree\" and \"IsMultiSelectTree\" filter types together․";
        public const string NoneOf = "Is none of";
        public const string NotBetween = "Is not between";
        public const string NotBlank = "Is not blank";
        public const string NotEndsWith = "Does not ends with";
        public const string NotEqual = "Is not equal";
        public const string NotLike = "Is not like";
        public const string NotStartsWith = "Does not starts with";
        public const string StartDateMissingMessage = "Specify the start date to complete the date range.";
        public const string StartsWith = "Starts with";
        public const string TreeViewFlat = "Node of tree";
        public const string UnsupportedFilterTypesMessage = "One or more specified filter types are not supported.";
        /// <summary>
        /// {0} is the value, {1} the parameter and {2} the data source.
        /// </summary>
        public const string InvalidConvertParameterToTimeSpan = "The value {0} given to the {1} parameter of {2} data source can't be converted to TimeSpan type.";
        public const string HotKey = "Горячая клавиша";
        public const string FontSizesAndColors = "Цвета и размер шрифтов";
        public const string ProgramNameSalesManagement = "AS-Sales Management";
        public const string ProgramNameAccountant = "AS-Accountant";
        public const string NotSupportSeveralKeys = "Not support several keys case";
        public const string StoreImagesLocal = "Store images into local folder";
        public const string CloseCloudConnection = "Отключиться от облачных сервисов";
        public const string LoginOffline = "Начало офлайн работы";
        public const string DownloadFile = "Загрузка файла";
        public const string InvalidOperationForBrokenConnection = "Операция невозможна при разованном соединении.";
        /// <summary>
        /// Both hold identical text with {0} at the end.
        /// </summary>
        public const string DbVersOldNeedUpdate = "Версия базы данных устаревшая. Нужно обновить {0}";
        public const string DbVersOldNeedUpdateFromBackoffice = "Версия базы данных устаревшая. Нужно обновить {0}";
        public const string LoginModeSelectionPrompt = "Облачные сервисы недоступны. Войти через офлайн-режим?";
        public const string PINCode = "ПИН код";
        public const string Sending = "Отправка";
        public const string RepColor = "Цвет фона";
        public const string ViewProductFromB2B = "View product bar codes data from b2b.quatavik";
        public const string ImportPartnersMTFromB2b = "Импорт списка товаров из b2b.quatavik.example";
        public const string ArithmeticOverflowMessage = "Нарушение предела числового значения в формуле формирования цены.";
        /// <summary>
        /// {0} is the created document, in parentheses.
        /// </summary>
        public const string ExistChildDocByBaseISN = "На основе выбранного документа создан документ ({0})";
        public const string IsBlocked = "Заблокировано";
        public const string ErrorInLoadData = "Произошла ошибка при загрузки данных";
        public const string LoadData = "Loading data";
        public const string SubscriptionRenewalNotice = "Уведомление об продлении подписки";
        public const string SubscriptionExpire = "Срок действия вашей подписки скоро истечет";
        public const string ExpandSubscription = "Чтобы использовать программу без перерыва, необходимо продлить подписку.";
        public const string PaySubsciptionInAdvance = "Рекомендуем оплатить ежемесячную подписку заранее.";
        public const string CreatePayOrder = "Создать Платежное поручение";
        public const string GetRekvizits = "Получить реквизиты для платежа";
        public const string Remain = "ост.";
        public const string ExpirationDate = "Действует до";
        public const string RenewalAmount = "Сумма подписки";
        public const string WithdrawnFromAccountingHMK = "Հաշվառումից հանված ՀՄԿ";
        public const string DramWordSmallLetter = "драм";
        public const string ShowAlsoClosed = "Show also closed";
        public const string SyncState = "Состояние синхронизации";
        public const string DealType = "Тип сделки";
        public const string DealTypes = "Типы сделки";
        public const string DealTypeName = "Название типа сделки";
        public const string PINIsIncorrect = "Неверный PIN код, повторите попытку.";
        public const string ConfirmPINCode = "Подтвердить PIN код";
        public const string PINCodesNotMatched = "PIN-коды не совпадают";
        public const string ChangePinCode = "Изменение PIN-кода";
        public const string OldPINCode = "Текущий PIN код";
        public const string NewPINCode = "Новый PIN код";
        public const string IsNotNumeric = "Внесенное значение не является цифровым";
        public const string DocumentIsNotSynchronizedSuccessfully = "Произошла ошибка при отправке документа";
        public const string PaymentDetails = "Данные для передачи";
        public const string ExpolorerTag = "Чтобы открыть навигатор, нажмите на эту ссылку или используйте комбинацию CTRL+F11.";
        public const string HomePanelTag = "Чтобы открыть домашнюю страницу, нажмите на эту ссылку или клавишу F11.";
        /// <summary>
        /// {0} is the field, {1} the old value and {2} the new one: ("Цена", "10", "12") gives
        /// ("Цена", "10" -&gt; "12").
        /// </summary>
        public const string FieldEdited = "(\"{0}\", \"{1}\" -> \"{2}\")";
        public const string ListEdited = "\"{0}\" list has been edited";
        public const string EmployeeName = "Наименование сотрудника";
        public const string Desktop = "Windows приложения";
        public const string Desktop7 = "Windows приложения (7)";
        /// <summary>
        /// Only the percent sign as text. Appended to a number, 15 reads "15%".
        /// </summary>
        public const string PercentSymbol = "%";
        public const string ImportedFromOfflineMode = "Импортировано из офлайн-режима.";
        public const string OfflineECRChecksJournal = "Чеки ККМ (Офлайн)";
        /// <summary>
        /// {0} is the column, {1} the table, and {2} and {3} the two rows where the value repeats.
        /// </summary>
        public const string ColNumRepeatedInTable = "Значение столбца \"{0}\" повторяется в таблице \"{1}\", строки {2}, {3}";
        public const string RowsRepeatedInGrid = "В таблице \"{0}\" есть повторяющиеся строки. Строки {1} и {2}";
        public const string SendSelected = "Отправить выбранные";
        public const string SumNCC = "Сумма в НДЕ";
        public const string AutoSaved = "Автосохранение";
        public const string Sent = "Отправлено";
        public const string RefreshCPACodes = "Обновление классификаторов ОКПД и ТНВЭД";
        public const string AutoSave = "Автосохранение";
        /// <summary>
        /// "секунд", meant to follow a number of seconds.
        /// </summary>
        public const string AutoSaveInterval = "секунд";
        /// <summary>
        /// {0} is the caption and {1} the key: ("Сохранить", "Ctrl+S") gives "Сохранить (Ctrl+S)".
        /// </summary>
        public const string CaptionWithHotKey = "{0} ({1})";
        public const string ContractDay = "дн.";
        public const string SpecialTaxSystem = "Специальный налоговый режим";
        public const string ExcludedFromVAT = "Не облагаемые по НДС";
        public const string ExportEAEUAir = "Экспорт воздушным транспортом ЕЭЗ";
        public const string VatExempt = "Освобожден от НДС";
        public const string VatExport = "Экспорт";
        public const string VatZeroRate = "Облагаемая по ставке 0% НДС";
        public const string VatNonPayers = "Неплательщики НДС";
        public const string Online = "Онлайн";
        public const string Offline = "Офлайн";
        /// <summary>
        /// {0} is the user and {1} the path. The WithoutName variants below still use {0} where one
        /// appears.
        /// </summary>
        public const string NoAccessToPath = "\"{0}\" user has no access to \"{1}\" path";
        public const string IncorrectFileDirectoryPath = "\"{0}\" file directory path is incorrect or not supported";
        public const string IncorrectFileDirectoryPathWithoutName = "File directory path is incorrect or not supported";
        public const string NoAccessToPathWithoutName = "\"{0}\" user has no access to path";
        public const string FileDoesNotExistWithoutName = "Файл не существует.";
        public const string InvalidState = "Неверное состояние";
        /// <summary>
        /// The \r\n breaks place the heading, a line with a single space, and two further sentences
        /// on separate lines.
        /// </summary>
        public const string CloudServicesUnavailable = "ПОТЕРЯНО СОЕДИНЕНИЕ С СЕРВЕРОМ\r\n \r\nНа данный момент облачные сервисы недоступны.\r\nПроверьте сетевое соединение.";
        public const string AdditionalCaption = "Дополнительное наименование";
        /// <summary>
        /// {0} is the base document's number and {1} the created document.
        /// </summary>
        public const string DocHasChildDoc = "На основе документа с номером \"{0}\" создан документ \"{1}\"";
        public const string ECRMacAddress = "MAC адрес ККМ";
        public const string FindingDevices = "Идентификация устройств";
        public const string MacAddress = "MAC адрес";
        public const string SearchECR = "Поиск ККМ";
        public const string UpdateIP = "Обновить IP";
        public const string NoOpenTransaction = "Нет открытой транзакции";
        public const string InB2B = "в b2b";
        public const string InDB = "в БД";
        public const string ProductsCheckWithB2B = "b2b.quatavik: Проверка товаров";
        public const string CurrExChngBase = "для";
        public const string OnlineReportsTemplates = "Шаблоны онлайн-отчетов";
        public const string PriceChangeInformation = "ВНИМАНИЕ: Текущий прайс-лист меняется с 01.07.25.";
        public const string ExpectedContractPriceTrade = "Ежемесячная абонентская плата составит 12 900 драмов,с дополнительной\r\nплатой за рабочее место \u200B\u200Bв размере 5 000 драмов.";
        public const string ExpectedContractPriceStore = "Ежемесячная абонентская плата составит 7000 драмов.";
        public const string More = "Еще";
        public const string MerchantAccountNotExist = "Для указанного аккаунта нет торговых эквайрингов.";
        public const string NamedListHasErrors = "There are errors in \"{0}\" list";
        public const string SelectFolder = "Выбрать папку";
        public const string TaxInvoice = "Налоговый счет";
        public const string PrecisionDigitsCount = "Price precision digits count";
        public const string SupplyDatePeriod = "Delivery period";
        public const string SupplyDatePeriodBegin = "Delivery period begin";
        public const string SupplyDatePeriodEnd = "Delivery period end";
        public const string SubmissionDatePeriodBegin = "Issued date begin";
        public const string SubmissionDatePeriod = "Issued period";
        public const string SubmissionDatePeriodEnd = "Issued date end";
        public const string Types = "Тип";
        public const string XMLExportBanErrorMessage = "Для удобства и безопасности вместо файлового (txt, xml, csv) экспорта и импорта платежей рекомендуется \r\nиспользовать прямое подключение работы с системой AS-InternetBank.";
        public const string AllowPaymentsXmlExport = "Разрешить экспорт платежей в формате XML";
        public const string SQLServerVersionMustNotBeLessThan = "The version of SQL server must not be less than {0}";
        public const string DontHavePermissionToViewEditPO = "Нет прав доступа на просмотр, на редактирование \"{0}\"";
        public const string DontHavePermissionToExecuteData = "Нет прав доступа на просмотр \"{0}\"";
        public const string AccType = "Вид счета";
        public const string ShowCorrectionDocSummsAsNegatives = "Показывать суммы корректировочных счетов негативными";
        public const string Bank_Demo777 = "Karbi Bank";
        public const string Bank_Demo888 = "Hatis Bank";
        public const string ShowSynthAccRemains = "Показать остатки бух. ";
        /// <summary>
        /// {0} and {1} separated by a space, then {2} after a dash: for example a caption with a
        /// period start and end.
        /// </summary>
        public const string CaptionInPeriod = "{0} {1} - {2}";
        public const string XMLExportNotSupported = "Экспорт XML не предусмотрен";
        public const string InternetBanking = "ИнтернетБанкинг";
        public const string DifferentPrivilegeOutlook = "Не удалось загрузить Outlook, вероятно, потому, что программа и Outlook открыты с разными уровнями защиты.";
        public const string ConnectionToIBanks = "AS-InternetBank. Связь с {0} банком.";
        public const string IBConnectionNotAvailable = "AS-Internet Bank. Нет связи.";
        public const string CBInvalidDocPasses = "Неверный документ";
        public const string ValidDbCrCurrs = "Валюты банковских счетов плательщика и получателя отличаются";
        public const string LegalStatuses = "Юридический статус";
        public const string LegalEntity = "Юридическое лицо";
        public const string FizPerson = "Физическое лицо";
        public const string PrivateEntity = "Предприниматель";
        public const string Residency = "Резидентность";
        public const string Resident = "Резидент";
        public const string NotResident = "Нерезидент";
        public const string IDDocTypes = "Документы, удостоверяющие личность";
        public const string DeathCertificate = "Свидетельство о смерти";
        public const string DeviceModel = "Модель оборудования";
        public const string OperatingSystem = "Операционная система";
        public const string CancelPayment = "Отмена";
        public const string SignPayment = "Подписать";
        public const string ChooseBank = "Выбрать банк";
        public const string DirectlyAccessibleBanks = "Прямая работа из АС систем возможна со следующими банками:";
        public const string IBInfoMessage = "МУЛЬТИБАНКИНГ - Из систем AS возможна одновременная работа с РАЗНЫМИ банками.";
        public const string InternetBankProviderBanks = "Банки, предоставляющие AS-InternetBank";
        public const string DirectBankingFromQuataVik = "Работайте с вашим банком напрямую из системы AS";
        public const string PayOrderExport = "Экспорт Платежного поручения";
        public const string WGPaymentExport = "Экспорт зарплатных выплат";
        public const string ViewStatementsAndBalances = "Онлайн просмотр выписки и остатков";
        public const string ImportAndProcessTransactions = "Импорт выписки и автоматическая обработка транзакций";
        public const string IntegrationWithBankIsNotAvailable = "Интеграция с {0} банком в данный момент невозможна.";
        public const string ManageBankTransactionsDirectlyFromQuataVik = "Вы можете экспортировать и подписывать переводы, а также импортировать\r\nвыписки напрямую из системы AS-Accountant.";
        public const string ShowOnlineLicenses = "Просмотр онлайн-лицензий";
        public const string PayDocCantBeCanceled = "Документ не подлежит аннулированию";
        public const string PayDocsCantBeRemoved = "Документы удалению не подлежат";
        public const string PayDocCantBeRemoved = "Документ удалению не подлежат";
        public const string DocumentAlreadySentToBank = "Документ уже отправлен в банк. Хотите продолжить?";
        public const string SendToBank = "Отправить в банк";
        public const string IBConnected = "Подключен";
        public const string IBDisconnected = "Отключен";
        public const string EInvoicingError = "Ошибка e-invoicing: ";
        public const string RemovedFromBank = "Удалено из банка";
        public const string ExportXMLPassPayToIBankFormat = "Экспорт в XML с паспортными данными в формате AS-InternetBank";
        public const string ReconciliationAccountsForPartners = "Счета взаиморасчетов - Партнер";
        public const string CodeName = "Код/Наименование";
        public const string CommissionMemberName1 = "ФИО члена комиссии 1";
        public const string CommissionMemberName2 = "ФИО члена комиссии 2";
        public const string CommissionMemberPosition1 = "Должность члена комиссии 1";
        public const string CommissionMemberPosition2 = "Должность члена комиссии 2";
        public const string CurrPrice = "Цена в валюте";
        public const string EndRemInWords = "Конечный остаток прописью";
        public const string EndRemInWordsCurr = "Конечный остаток в валюте прописью";
        public const string StartRemInWords = "Начальный остаток прописью";
        public const string StartRemInWordsCurr = "Начальный остаток в валюте прописью";
        public const string TotalSumCurrVAT = "Общая сумма (НДС) в валюте";
        public const string TotalSumCurrWithVAT = "Общая сумма  с НДС в валюте";
        public const string TotalSumVAT = "Общая сумма (НДС)";
        public const string TotalSumWithVAT = "Общая сумма  с НДС";
        public const string VarianceSummInWords = "Отклонение прописью";
        public const string VarianceSummInWordsCurr = "Отклонение в валюте прописью";
        public const string OfflineDocsSending = "Отправка офлайн-документов";
        public const string OfflineDocumentsKeepDaysCount = "Срок хранения документов в офлайн режиме (день)";
        public const string WorkCompletedSuccess = "Успешное завершение работы";
        public const string WorkCompletedWithErrors = "Окончание работы.\r\nОшибки:";
        public const string Requiredx32VersionOfProgram = "Требуется 32-битная версия программы";
        public const string CheckMode = "Метод проверки";
        public const string CheckOnlyAsking = "Предупреждать";
        /// <summary>
        /// {0} is placed directly before "при" with no space, so any separating space has to come
        /// from the argument.
        /// </summary>
        public const string EInvoicingClassifierCheckLevel = "Проверка классификатора ТНВЭД {0}при экспорте в e-Invoicing";
        public const string NoCheck = "Не проверять";
        public const string StrictCheck = "Проверять строго";
        public const string SettlAccountNotExist = "Неверный расчетный счет";
        public const string MarksCount = "Количество маркировок";
        public const string VerificationNumber = "Проверочный номер";
        /// <summary>
        /// {0} is the parameter name, in quotes.
        /// </summary>
        public const string ParamValuesByUsers = "Значения параметров \"{0}\" по пользователям";
        public const string DefaultValue = "Значение по умолчанию";
        public const string ChangeAffectAfterNextRun = "Изменения вступят в силу после следующего запуска программы!";
        public const string TreeDef = "Дерево";
        public const string FinMobile = "FinMobile";
        /// <summary>
        /// {0} is the old version and {1} the new one.
        /// </summary>
        public const string VersionChangeFromXToY = "Переход с версии {0} на {1}";
        public const string WrongPrintTemplate = "\"{0}\" փաստաթղթի \"{1}\" տպելու ձևանմուշը բացակայում է համակարգում";
        public const string NameEn = "Наименование (английский)";
        public const string UnboundColumns = "Вычисляемые столбцы";
        public const string WorkWithUnboundColumns = "Работа с вычисляемыми столбцами";
        public const string ShowPosition = "Позиция отображения (после указанного столбца)";
        public const string NumberWord = "Число";
        public const string Boolean = "Булевое значение (да/нет)";
        public const string String = "Строка";
        public const string UnboundColumn = "Вычисляемый столбец";
        public const string DateTime = "Дата";
        public const string Names = "Наименования";
        public const string DateTimeWithHours = "Дата (со временем)";
        public const string External = "Внешний";
        public const string Internal = "Внутренний";
        /// <summary>
        /// A fixed marker text for a computed column value that failed.
        /// </summary>
        public const string UnboundErrorObjectValue = "#Err";
        /// <summary>
        /// {0} and {1} joined by a spaced dash.
        /// </summary>
        public const string ColumnNameWithParts = "{0} - {1}";
        /// <summary>
        /// The "Օ" in this identifier is not the Latin letter O. C# accepts any Unicode letter in a
        /// name, so a reference typed with a Latin O names no member and fails to compile. Copy the
        /// name instead of retyping it.
        /// </summary>
        public const string PerformՕperationQuestion = "Выполнить операцию \"{0}\"?";
        public const string DisconnectEInvoicingSystem = "Отключиться от системы e-invoicing? ИНН - \"{0}\"";
        public const string ColumnNotFound = "Столбец группировки \"{0}\" не отображается.";
        public const string ScanQRAandInstallMobileApp = "Сканируйте QR-код и установите мобильное приложение.";
        public const string Archive = "Архивация";
        /// <summary>
        /// Labels for the two databases that archiving creates, with its start, result and success
        /// texts.
        /// </summary>
        public const string ArchivationFirstDBName = "Наименование 1-ой БД";
        public const string ArchivationFirstDBComment = "Комментарий 1-ой БД";
        public const string ArchivationSecondDBComment = "Комментарий 2-ой БД";
        public const string ArchivationSecondDBName = "Наименование 2-ой БД";
        public const string ArchivationResults = "Результаты архивации БД";
        public const string ArchivationStart = "Начало архивации БД";
        public const string ArchivationSuccessful = "Архивация базы прошла успешно";
        public const string ArchivationDBCreation = "Создание базы данных \"{0}\"";
        public const string CreateFirstDb = "Создать первый БД";
        public const string CreateSecondDb = "Создать второй БД";
        public const string MarkingStatus = "Статус маркировки ";
        public const string OldBackUpMode = "Старый (для восстановления ранее созданных копий)";
        public const string NewBackUpMode = "Новый (для создания и восстановления копий)";
        public const string DatabaseSizeLimitInDemo = "Database size should be less then {0} MB in Demo version.";
        public const string DemoTimeExpired = "Demo version time expired";
        public const string InconsistencyInTotal = "Несоответствие общих сумм";
        public const string Directory = "Справочник";
        public const string IsRequired = "Is required";
        public const string TaxRegime = "Tax regime";
        public const string TaxRegimeStart = "Tax regime start date";
        public const string FinalUse = "Final use";
        public const string EInvoicingCancelled = "Аннулированный";
        public const string EInvoicingCancelledAccDocs = "Аннулированные расчетные документы";
        public const string EInvoicingCancelledInvoices = "Аннулированные налоговые накладные";
        public const string CancelledDate = "Дата подтверждения/отклонения аннулирования";
        public const string CanceleApproveDate = "Дата анулирования";
        public const string NewForAddedFeature = "новый";
        public const string UpdatedFeature = "обновл.";
        public const string TaxDocType = "Tax document type";
        public const string TaxDocTypes = "";
        public const string ASWarningWindow = "Warnings";
        public const string MarkingsAreExportedDirectConnection = "Коды маркировки экспортированы прямой связью";
        public const string MarkingsAreExportedXML = "Коды маркировки экспортированы при помощи XML файла";
        public const string DBSize = "Размер базы (MB)";
        public const string ApiKeys = "REST API Keys";
        public const string ApiKey = "API Key";
        public const string MessageForAPIConnection = "To connect to the API, you need to send the following API Key to the external application.\r\nThis API key will only be shown once. Please copy and save it before closing the window.";
        public const string GenerateNewApiKey = "Сгенерировать секретный ключ";
        public const string Integrations = "Integrations";
        public const string OperationNotSucceededTryAgain = "Операция не удалась. Пожалуйста, попробуйте позже.";
        public const string ViewNodes = "Посмотреть узлы";
        public const string NodeCaptionId = "Идентификатор имени узла";
        public const string CaptionId = "Идентификатор имени";
        public const string CodeCaptionId = "Идентификатор наименования кода узла";
        public const string SpecFieldCaptionId = "Additional field caption's Id";
        /// <summary>
        /// {0} is the previous value, in quotes.
        /// </summary>
        public const string NewValueMustBeGreaterThanOld = "Значение поля не должно быть меньше предыдущего \"{0}\" значения.";
        public const string NewRegistered = "New registered";
        public const string Active = "Active";
        public const string Bankrupt = "Bankrupt";
        public const string Dissolved = "Dissolved";
        public const string Died = "Died";
        public const string IncorrectlyProvided = "Incorrectly provided";
        public const string DissolvedMerged = "Dissolved merged";
        public const string DissolvedUnited = "Dissolved united";
        public const string TimedSuspended = "Timed suspended";
        public const string DissolvedProcess = "Dissolved process";
        public const string ExtractedFromAccounting = "Extracted from accounting";
        public const string InRiskOfBankruptcy = "In risk of bankruptcy";
        public const string MobileLimit = "Mobile devices limit";
        public const string Extension = "Расширения";
        public const string Pages = "Страницы";
        public const string Groups = "Группы";
        public const string Fields = "Поля";
        public const string IsCollapsible = "Можно закрыть";
        public const string IsClosed = "Закрыт";
        public const string EditAttributes = "Редактировать свойства";
        public const string HorizontalAlignment = "Горизонтальное положение";
        public const string ShowInMobile = "Показать на мобильном";
        public const string FieldTypes = "Типы поля";
        /// <summary>
        /// {0} is the field type.
        /// </summary>
        public const string EditFieldTypeAttributes = "Редактировать свойства поля типа {0}";
        public const string SaveValueOnCopy = "Запомнить значение при копировании";
        public const string ValidatorName = "Имя валидатора";
        public const string UseLongDate = "Использовать длинный формат даты";
        public const string Length = "Длина";
        public const string AllowNegativeNumbers = "Разрешить отрицательные значения";
        public const string UseCurrencyFormat = "Использовать формат валюты";
        public const string ShowInLeftSide = "Показать слева";
        public const string AddTrailingSpaces = "Добавить пробелы в конце";
        public const string ShowSeconds = "Показать секунды";
        public const string TreeName = "Название дерева";
        public const string OnlyLeafs = "Только листья";
        public const string AllowAdditionButtons = "Разрешить кнопки добавления";
        public const string DocumentExtension = "Расширение документа";
        public const string UserResources = "Пользовательские ресурсы";
        public const string UserResource = "Пользовательский ресурс";
        public const string NameArm = "Наименование (армянский)";
        public const string ResourcesCaption = "Ресурсы";
        public const string MustRelogin = "You need to log in to the app again";
        public const string DropDownTypes = "Тип раскрывающегося списка";
        public const string DropDownComment = "Аннотированный список выбора";
        public const string MultiSelectDropDown = "Список множественного выбора";
        public const string FileDialog = "Диалоговое окно файла";
        public const string GridHasRowsWithEmptyCode = "Таблица {0} содержит столбцы с пустым кодом или именем.";
        public const string HideCaption = "Закрыть заголовок";
        public const string StoreValue = "Запомнить значение";
        /// <summary>
        /// {0} is the table, {1} the code and {2} the row, which is printed first.
        /// </summary>
        public const string DocExtensionFieldTypeNotConfigured = "Свойства столбца \"Тип\" в строке {2} с кодом {1} в таблице {0} не заполнены.";
        /// <summary>
        /// {0} is the lookup table, {1} the source table, {2} the row, {3} the column and {4} the
        /// value. The value is printed first and {0} last.
        /// </summary>
        public const string ValueNotExistsInGrid = "Указанное значение {4} в строке {2} столбца {3} таблицы {1} отсутствует в таблице {0}.";
        public const string DeleteExtension = "Удалить расширение";
        public const string DocumentDoesNotHaveEMarks = "Список экспортируемых кодов маркировки пуст";
        public const string EMarkCodesExported = "Коды маркировки экспортированы";
        public const string ExportEMarkCodes = "Экспортировать коды маркировки";
        public const string ErrorsCount = "Число ошибок {0}";
        public const string CheckFrequencyInSeconds = "Check frequency in seconds";
        public const string EditUserDefinedFields = "Редактировать пользовательских полей";
        public const string CreateUserDefinedFields = "Create additional fields";
        public const string OptionsDevices = "Оборудование";
        public const string EMarksExportAsXML = "Экспорт кодов маркировки в формате XML";
        public const string EMarksExportToEInvoicing = "Экспорт кодов маркировки в налоговую программу";
        public const string DocNotFoundInEInvoicing = "Документ не найден в системе e-Invoicing";
        public const string ScannerOptions = "Параметры сканера штрихкода";
        public const string RefreshBanks = "Обновление справочника Банки";
        public const string DialogValuesGroups = "Dialog's values' groups";
        public const string DialogValuesGroup = "Dialog's values' group";
        public const string DialogName = "Dialog's name";
        public const string ValuesGroupName = "Values' group's name";
        public const string ErrBarCodeNotExist = "Товар со штрихкодом {0} не существует";
        public const string SearchByBarcode = "Поиск по штрихкоду";
        public const string SearchByBarCodeShort = "Поиск (ШК)";
        /// <summary>
        /// The run of spaces separates the caption from the key name F2 inside one string. Trimming
        /// or collapsing white space joins them.
        /// </summary>
        public const string SearchByBarcodeContextMenu = "Поиск по штрихкоду                                      F2";
        public const string ExceptSelectedUsers = "Кроме";
        public const string ClassifierCheckLevel = "Проверка классификатора ТНВЭД ";
        public const string ConfExtDel = "Подтверждение удаления расширение";
        public const string DocumentExtensionExist = "Расширение документа уже существует";
        public const string InvalidBackup = "Выбранная резервная копия не соответствует текущей системе";
        public const string ClosingProperty = "Closing property";
        /// <summary>
        /// The same text and argument order as RowWithCodeAlreadyExists.
        /// </summary>
        public const string ElemWithCodeAlreadyExists = "\"{1}\" с кодом \"{0}\" уже существует";
        public const string ViewToXML = "Просмотр XML";
        public const string DirectoryExtension = "Расширение справочника";
        public const string DirectoryExtensionExist = "Расширение справочника  уже существует";
        public const string DirectoriesExtensions = "Расширения справочников";
        public const string SystemFields = "System fields";
        public const string DirectoryCaptionId = "Directory caption id";
        public const string EditingWindowCaptionId = "Editing window caption id";
        public const string ParentGroup = "Parent group";
        public const string IsNotConnected = "Не связано";
        public const string InternetBankNewProtocol = "ИнтернетБанк (новый)";
        public const string BankConnectionModes = "Метод подключения к банку";
        public const string ConnectionMode = "Метод подключения";
        public const string FieldNotExistInDirectory = "\"{0}\" field doesn't exist in the directory";
        public const string ClosedDescription = "Closed directories does not shown in drop downs";
        public const string ExecutionProcessInside = "Execution process";
        public const string ClosedNotShowInDropDown = "Closed (Not show in drop downs)";
        public const string SelectedLinesHaveDifferentDocTypes = "Тип  документов выбранных строк разные";
        public const string InternetBankWithoutAS = "ИнтернетБанк";
        public const string IBConnectionModeNotSpecified = "Способ подключения к банку \"{0}\" не указан.";
        public const string PublicApi = "Public API";
        public const string QuataVikIntegration = "QuataVik Integration API";
        public const string ImportMethods = "Способы импорта";
        /// <summary>
        /// {0} is the database version. The \r\n puts the requirement on a second line.
        /// </summary>
        public const string DbVersOldNeedOldUI = "Database version \"{0}\" is old.\r\nNeed old UI version for login";
        public const string LoginNotAllowedInBeta = "Login not allowed with beta files";
        public const string IsOpened = "Открыто";
        public const string Loading = "Загрузка...";
        public const string Checks = "Чекы";
        public const string OtherPayment = "Другие оплаты";
        public const string ConfirmDocumentDelete = "Confirm deleting of document(s)";
        /// <summary>
        /// {0} is the field name. The \r\n separates the warning from the question.
        /// </summary>
        public const string ConfUDFieldDeleteDelete = "Confirm deleting \"{0}\" field. Field values will be lost permanently.\r\nDo you want to continue?";
        public const string SpecFields = "Специальное поле";
        public const string UDFieldsCreationExplantation = "Специальное поле";
        public const string FieldMustBeEmpty = "\"{0}\" field must be empty.";
        public const string UDFieldsChangeInfo = "Close and reopen program to correctly apply additional fields changes";
        public const string EditedFeature = "Обновленный";
        public const string AutoBackupOptions = "Настройки резервного автокопирования";
        public const string Periodicity = "Периодичность";
        public const string Daily = "Ежедневный";
        public const string PeriodicityMonthly = "Ежемесячный";
        public const string Annual = "Ежегодный";
        /// <summary>
        /// A human-readable day/month order hint, like DateFormat.
        /// </summary>
        public const string DayMonthFormat = "день/месяц";
        public const string CountOfLastCopies = "Количество последних копий";
        public const string BackupOnExistedLogin = "Создать копию только при наличии входа в программу";
        public const string RestoreDefaultValues = "Restore default values";
        /// <summary>
        /// {0} is the number of daily copies kept.
        /// </summary>
        public const string DailyBackupsDescription = "{0} ежедневный";
        public const string MonthlyBackupsDescription = "{0} месяцев, созданных в {1} день месяца";
        /// <summary>
        /// {0} is the count, {2} the day and {1} the month, so {2} comes before {1}: (3, 6, 15)
        /// gives "3 ежегодный, созданный в 15 день 6 месяца". MonthlyBackupsDescription above uses
        /// {0} count and {1} day.
        /// </summary>
        public const string AnnualBackupsDescription = "{0} ежегодный, созданный в {2} день {1} месяца";
        public const string CreateOnExistedLoginDescription = "создать резервные копии только в те дни, когда пользователи входили в систему.";
        /// <summary>
        /// {0} is the number of selected databases. The \r\n puts the note about defaults on a
        /// second line.
        /// </summary>
        public const string DifferentBackupPolicies = "Изменение будет применено к выделенным {0} базам данных.\r\nОтображаются значения по умолчанию";
        public const string ShowAutoBackupOptions = "Показать настройки резервного автокопирования";
        public const string AdminHaveAccessForWork = "Only administrator has permission to do this work";
        /// <summary>
        /// {0} is the program name, in quotes.
        /// </summary>
        public const string CloseOtherRunningApplications = "Открыто более одного экземпляра программы \"{0}\". Перед установкой обновления необходимо закрыть все остальные экземпляры.";
        /// <summary>
        /// The last member. New texts can be appended after it or placed by name in the
        /// alphabetical runs above.
        /// </summary>
        public const string LegalEntityPE = "Юридическое лицо / ИП";
    }
}
