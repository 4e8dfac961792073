/*
 * Supplies the localized error messages and labels of the static partial Resources class as
 * read-only string properties, grouped into regions for errors, reference codes, document states,
 * log events, report periods and print macros. Each getter is expression-bodied, so it checks
 * LanguageService.IsArmenian and then LanguageService.IsRussian on every read and falls back to
 * English when neither is true. Nothing is cached, so a language switch shows on the next read.
 * Strings with numbered placeholders are composite format strings. The placeholder indices are
 * what callers must keep to: translations move placeholders around in the sentence, but each index
 * means the same thing in all three languages.
 */
#nullable disable
#pragma warning disable CA1416
using System.Runtime.Versioning;

namespace QuataVik.SME.Common;

public static partial class Resources
{
	#region Errors
	/// <summary>
	/// {0} is the table name and {1} the column name. The Russian text names the column before the
	/// table, but string.Format binds by index, so callers always pass the table first. For
	/// example, string.Format(DeleteIncorrectSymbolsFromTable, "Orders", "Name") gives, in English,
	/// Delete the incorrect symbols from "Name" column of "Orders" table.
	/// </summary>
	public static string DeleteIncorrectSymbolsFromTable => LanguageService.IsArmenian ? "\"{0}\" աղյուսակի \"{1}\" սյան ոչ կոռեկտ սիմվոլների հեռացում" : LanguageService.IsRussian ? "Удаление некорректных символов из колонки \"{1}\" таблицы \"{0}\"" : "Delete the incorrect symbols from \"{1}\" column of \"{0}\" table";
	/// <summary>
	/// Has no placeholders, so it can be shown as is. If it is passed through string.Format, the
	/// missing braces leave the text unchanged.
	/// </summary>
	public static string ErrNestedTrans => LanguageService.IsArmenian ? "Հայտնաբերվել է ներդրված տրանզակցիա" : LanguageService.IsRussian ? "Обнаружена вложенная транзакция" : "Nested transaction found";
	/// <summary>
	/// This message is the same for every resource. It does not name the resource or the user who
	/// holds it.
	/// </summary>
	public static string AppLockBlocking => LanguageService.IsArmenian ? "Տվյալ ռեսուրսը խմբագրվում է այլ օգտագործողի կողմից:" : LanguageService.IsRussian ? "Данный ресурс редактируется другим пользователем." : "The following resource is being edited by another user.";
	/// <summary>
	/// Takes one argument, the field name, which appears quoted in all three languages.
	/// </summary>
	public static string FieldIsEmpty => LanguageService.IsArmenian ? "\"{0}\" դաշտի արժեքը դատարկ է" : LanguageService.IsRussian ? "Поле \"{0}\" не заполнено" : "\"{0}\" field is empty.";
	/// <summary>
	/// Takes three arguments in a fixed order: field name {0}, offending value {1} and the maximum
	/// length {2}. For example, ("Code", "ABCDEFG", 5) reads The field "Code" has a value of
	/// "ABCDEFG", the length of which exceeds 5. Supplying fewer than three arguments makes
	/// string.Format throw FormatException.
	/// </summary>
	public static string FieldLengthExceeded => LanguageService.IsArmenian ? "\"{0}\" դաշտի \"{1}\" արժեքի երկարությունը գերազանցում է {2}-ը:" : LanguageService.IsRussian ? "Длина значения \"{1}\" поля \"{0}\" превышает {2}" : "The field \"{0}\" has a value of \"{1}\", the length of which exceeds {2}.";
	/// <summary>
	/// Uses the same {0} field and {1} value pair as the other field-level checks, so one call site
	/// can pick any of these messages and pass the same two arguments.
	/// </summary>
	public static string FieldValueContainsTime => LanguageService.IsArmenian ? "\"{0}\" դաշտի \"{1}\" արժեքը պարունակում է ժամ:" : LanguageService.IsRussian ? "Значение \"{1}\" поля \"{0}\" содержит час." : "\"{0}\" field value \"{1}\" contains a time";
	public static string FieldValueNegative => LanguageService.IsArmenian ? "\"{0}\" դաշտի \"{1}\" արժեքը բացասական է:" : LanguageService.IsRussian ? "Значение \"{1}\" поля \"{0}\" отрицательное." : "\"{0}\" field value \"{1}\" is negative";
	/// <summary>
	/// Adds a third argument {2}, the expected format. It is quoted in every language and is
	/// inserted as given, not interpreted.
	/// </summary>
	public static string FieldValueNotMatchFormat => LanguageService.IsArmenian ? "\"{0}\" դաշտի \"{1}\" արժեքը չի համապատասխանում \"{2}\" ֆորմատին:" : LanguageService.IsRussian ? "Значение \"{1}\" поля \"{0}\" не соответствует формату \"{2}\"." : "\"{0}\" field value \"{1}\" does not match the \"{2}\" format";
	public static string TableCellValueContainsTime => LanguageService.IsArmenian ? "\"{0}\" աղյուսակի {1} տողի \"{2}\" դաշտի \"{3}\" արժեքը պարունակում է ժամ:" : LanguageService.IsRussian ? "Значение \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" содержит час" : "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", which contains a time";
	/// <summary>
	/// Needs five arguments, with the length limit as {4}. It mirrors FieldLengthExceeded with the
	/// table name and line number placed in front.
	/// </summary>
	public static string TableCellValueExceeded => LanguageService.IsArmenian ? "\"{0}\" աղյուսակի {1} տողի \"{2}\" դաշտի \"{3}\" արժեքի երկարությունը գերազանցում է {4}-ը:" : LanguageService.IsRussian ? "Длина значения \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" превышает {4}" : "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", the length of which exceeds {4}";
	/// <summary>
	/// Uses only {0} to {2}, since an empty cell has no value to quote. Callers may still pass a
	/// fourth argument, because string.Format ignores unused extra arguments.
	/// </summary>
	public static string TableCellValueIsEmpty => LanguageService.IsArmenian ? "\"{0}\" աղյուսակի {1} տողի \"{2}\" դաշտի արժեքը դատարկ է" : LanguageService.IsRussian ? "Значение поля \"{2}\" строки {1} таблицы \"{0}\" не заполнено" : "The table \"{0}\" line {1} field \"{2}\" value is empty";
	public static string TableCellValueNegative => LanguageService.IsArmenian ? "\"{0}\" աղյուսակի {1} տողի \"{2}\" դաշտի \"{3}\" արժեքը բացասական է:" : LanguageService.IsRussian ? "Значение \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" отрицательное" : "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", which is negative";
	/// <summary>
	/// {4} is the format text. The Russian variant leaves {4} unquoted while the other two quote
	/// it, so the quoting must not be part of the argument.
	/// </summary>
	public static string TableCellValueNotMatchFormat => LanguageService.IsArmenian ? "\"{0}\" աղյուսակի {1} տողի \"{2}\" դաշտի \"{3}\" արժեքը չի համապատասխանում \"{4}\" ֆորմատին:" : LanguageService.IsRussian ? "Значение \"{3}\" поля \"{2}\" строки  {1} таблицы \"{0}\" не соответствует формату {4}" : "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", which does not match \"{4}\" format";
	/// <summary>
	/// {0} is the line and {1} the position in the XML input, and {2} is the construction found
	/// there. The Russian text lists position before line, but the indices keep that meaning.
	/// </summary>
	public static string UnexpectedXMLConstruction => LanguageService.IsArmenian ? "Անսպասելի XML կառուցվածք` \"{2}\": Տող {0} դիրք {1}:" : LanguageService.IsRussian ? "Неожиданная XML структура \"{2}\". Позиция {1} строка {0}." : "Unexpected XML construction \"{2}\". Line {0} position {1}.";
	/// <summary>
	/// Takes the same three arguments as UnexpectedXMLConstruction, so a parser can report either
	/// message from one set of line, position and element name values.
	/// </summary>
	public static string UnknownImportXMLElement => LanguageService.IsArmenian ? "Անհայտ ներմուծվող XML էլեմենտ` \"{2}\": Տող {0} դիրք {1}:" : LanguageService.IsRussian ? "Неизвестный загружаемый XML элемент {2}. Позиция {1} строка {0}." : "Unknown import element \"{2}\". Line {0} position {1}.";
	/// <summary>
	/// Uses only line {0} and position {1}. The expected root name Exchange is a literal in every
	/// language, so changing the accepted root element also means editing all three texts here.
	/// </summary>
	public static string XMLRootElementMustBeExchange => LanguageService.IsArmenian ? "Ներմուծվող XML ֆայլի արմատային էլեմենտը տարբերվում է \"Exchange\"-ից: Տող {0} դիրք {1}:" : LanguageService.IsRussian ? "Корневой элемент импортируемого XML файла отличается от \"Exchange\". Позиция {1} строка {0}." : "Import XML file root element must be \"Exchange\". Line {0} position {1}.";
	public static string SystemAdministrator => LanguageService.IsArmenian ? "Համակարգի ադմինիստրատոր" : LanguageService.IsRussian ? "Системный администратор" : "System administrator";
	/// <summary>
	/// Has no placeholders. The message tells the user to refresh and retry, so it is meant for the
	/// case where a delete finds the row already changed.
	/// </summary>
	public static string RowChangedWhenDeleted => LanguageService.IsArmenian ? "Այս տողը Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:" : LanguageService.IsRussian ? "Во время удаления записи, он был изменен другим пользователем. Обновите список и повторите операцию." : "This row has been changed by another user while being deleted by You. Refresh the journal and repeat the operation.";
	/// <summary>
	/// The edit-time counterpart of RowChangedWhenDeleted. The two differ only in the verb, so
	/// callers choose by which operation was interrupted.
	/// </summary>
	public static string RowChangedWhenEdited => LanguageService.IsArmenian ? "Այս տողը Ձեր կողմից խմբագրման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:" : LanguageService.IsRussian ? "Во время редактирования записи, он был изменен другим пользователем. Обновите список и повторите операцию." : "This row has been changed by another user while being edited by You. Refresh the journal and repeat the operation.";
	/// <summary>
	/// {0} is the user name of the account whose deletion is refused.
	/// </summary>
	public static string UserCanntRemoveADMIN => LanguageService.IsArmenian ? "\"{0}\" օգտագործողի հեռացնելն արգելված է" : LanguageService.IsRussian ? "Удаление пользователя \"{0}\" запрещено" : "Deleting user \"{0}\" is not allowed";
	/// <summary>
	/// Has no placeholder, because the user concerned is the current one.
	/// </summary>
	public static string UserCanntRemoveMyself => LanguageService.IsArmenian ? "Ընթացիկ օգտագործողին արգելվում է հեռացնել" : LanguageService.IsRussian ? "Не возможно удалить текущего пользователя" : "You cannot delete current user.";
	/// <summary>
	/// {0} is the database name shown in the confirmation request.
	/// </summary>
	public static string ConfDBDel => LanguageService.IsArmenian ? "Հաստատեք \"{0}\" պահոցի հեռացնելը" : LanguageService.IsRussian ? "Подтверждение удаления базы данных \"{0}\"" : "Confirm deleting database \"{0}\"";
	public static string CurrDBDel => LanguageService.IsArmenian ? "Ընթացիկ պահոցի հեռացնելն արգելվում է" : LanguageService.IsRussian ? "Удаление текущей базы не разрешается" : "Deleting current database is not allowed";
	/// <summary>
	/// {0} is the folder and {1} the file name. Unlike the other messages in this file, these are
	/// wrapped in single quotes. The Russian text also names the file before the folder.
	/// </summary>
	public static string ErrFileIsntExists => LanguageService.IsArmenian ? "'{0}' գրադարանում '{1}' ֆայլ գոյություն չունի:" : LanguageService.IsRussian ? "Файл '{1}' в папке '{0}'  не существует" : "In '{0}' library file '{1}' doesn't exist";
	public static string ErrOldSqlObjectsDll => LanguageService.IsArmenian ? "Սերվեր համակարգչի վրա գտնվող Accountant.SqlObjects.dll ֆայլի տարբերակը հին է, անհրաժեշտ է այն թարմացնել" : LanguageService.IsRussian ? "Версия файла Accountant.SqlObjects.dll на сервере устаревшая, необходимо обновить версию" : "The version of Accountant.SqlObjects.dll file on server computer is old, you need to update it";
	public static string ErrRestoring2011Backup => LanguageService.IsArmenian ? "ՀԾ-Հաշվապահ 6 համակարգի տվյալների պահոցի վրա չի թույլատրվում վերականգնել ՀԾ-Հաշվապահ 2011-ի պահուստային պատճեն" : LanguageService.IsRussian ? "Не разрешается восстанавливать резервную копию AS-Accountant 2011 на базу данных системы AS-Accountant 6" : "Restore backup from AS-Accountant 2011 to As-Accountant 6 is not allowed.";
	public static string ErrRestoringMustExclusive => LanguageService.IsArmenian ? "Վերականգնումը պետք է կատարվի մենաշնորհային ռեժիմով" : LanguageService.IsRussian ? "Восстановление БД должно происходить в монопольном режиме" : "Recovery must be done in exclusive mode";
	#endregion Errors

	#region Reference Code

	#region Errors

	/// <summary>
	/// {0} is the table and {1} the field holding the currency code. The Armenian and Russian texts
	/// quote both names, while the English text inserts them bare.
	/// </summary>
	public static string CurrCodeExistenceInTableByField => LanguageService.IsArmenian ? "\"{0}\" աղյուսակում \"{1}\" դաշտով գոյություն ունի գրառում տրված արտարժույթով:" : LanguageService.IsRussian ? "Запись с данной валютой в колонке \"{1}\" таблицы \"{0}\" существует." : "Table {0} by field {1} contains row with specified currency code.";
	public static string Currency => LanguageService.IsArmenian ? "Արտարժույթ" : LanguageService.IsRussian ? "Валюта" : "Currency";
	/// <summary>
	/// {0} is the currency, reported when exchange rates are defined for it.
	/// </summary>
	public static string CurrHaveCurrExchange => LanguageService.IsArmenian ? "\"{0}\" արտարժույթով սահմանված է փոխարժեք" : LanguageService.IsRussian ? "Курс валюты в \"{0}\" зарегистрирован" : "There is exchange rate for \"{0}\" currency";
	/// <summary>
	/// Takes the same single currency argument as CurrHaveCurrExchange, so the currency checks can
	/// share one call shape.
	/// </summary>
	public static string WithCurrencyRemExist => LanguageService.IsArmenian ? "\"{0}\" արտարժույթով կա մնացորդ" : LanguageService.IsRussian ? "Есть остаток по валюте \"{0}\"" : "There is balance by \"{0}\" currency";
	/// <summary>
	/// {0} is the currency code that was not found in the currencies directory. The directory name
	/// itself is fixed text in each language.
	/// </summary>
	public static string CurrMTHiNotExist => LanguageService.IsArmenian ? "\"{0}\" արտարժույթը բացակայում է \"Արտարժույթներ\" տեղեկատուից" : LanguageService.IsRussian ? "Валюта \"{0}\" отсутствует из справочника \"Валюты\"" : "\"{0}\" currency is missing from \"Currencies\" directory";
	/// <summary>
	/// ExchangeRate, ExchangeRates and ExchangeRateShort are three lengths of the same label. In
	/// Armenian and Russian, only the short one drops the currency qualifier.
	/// </summary>
	public static string ExchangeRate => LanguageService.IsArmenian ? "Արտարժույթի փոխարժեք" : LanguageService.IsRussian ? "Курс валюты" : "Currency exchange rate";
	public static string ExchangeRates => LanguageService.IsArmenian ? "Արտարժույթի փոխարժեքներ" : LanguageService.IsRussian ? "Курсы валют" : "Currency exchange rates";
	public static string ExchangeRateShort => LanguageService.IsArmenian ? "Փոխարժեք" : LanguageService.IsRussian ? "Курс" : "Exchange rate";
	/// <summary>
	/// {0} is the parameter code. It is not quoted in any language, so a numeric argument formats
	/// with the current culture's number formatting.
	/// </summary>
	public static string ParameterNotFound => LanguageService.IsArmenian ? "{0} կոդով պարամետրը բացակայում է պարամետրերի աղյուսակում" : LanguageService.IsRussian ? "Параметр с кодом {0} отсутствует в таблице параметров" : "Parameter with number {0} does not exist in the table of parameters";
	/// <summary>
	/// {0} is the code, {1} the date and {2} the kind of record, in English and Armenian order. The
	/// Russian text puts {2} first. For example, ("USD", "01.02", "Currency exchange rate") reads
	/// "Currency exchange rate" with "USD" code and "01.02" date already exists.
	/// </summary>
	public static string RowWithCodeAndDateAlreadyExists => LanguageService.IsArmenian ? "\"{0}\" կոդով և \"{1}\" ամսաթվով \"{2}\" արդեն գոյություն ունի:" : LanguageService.IsRussian ? "\"{2}\" с кодом \"{0}\" и датой \"{1}\" уже существует" : "\"{2}\" with \"{0}\" code and \"{1}\" date already exists.";
	#endregion Errors
	/// <summary>
	/// Plain labels from here on have no placeholders and can be assigned straight to captions.
	/// </summary>
	public static string Unknown => LanguageService.IsArmenian ? "Անհայտ" : LanguageService.IsRussian ? "Неизвестный" : "Unknown";
	public static string Bank => LanguageService.IsArmenian ? "Բանկ" : LanguageService.IsRussian ? "Банк" : "Bank";
	/// <summary>
	/// InnerPrintTemplate, PrintTemplate, PrintTemplates and PrintTemplateType are related labels.
	/// The Russian PrintTemplate is plural in form although the English one is singular.
	/// </summary>
	public static string InnerPrintTemplate => LanguageService.IsArmenian ? "Ներքին տպելու ձևանմուշ" : LanguageService.IsRussian ? "Внутренняя печатная форма" : "Inner print template";
	public static string NotDocumentTemplate => LanguageService.IsArmenian ? "Ձևանմուշը կապված չէ փաստաթղթին" : LanguageService.IsRussian ? "Макет печатной формы не привязан к документу" : "Template not attached to document";
	public static string PrintTemplate => LanguageService.IsArmenian ? "Տպելու ձևանմուշ" : LanguageService.IsRussian ? "Печатные формы" : "Print Template";
	/// <summary>
	/// Has no placeholders, so it does not name the missing print form.
	/// </summary>
	public static string PrintTemplateNotFound => LanguageService.IsArmenian ? "Տպելու ձևը բացակայում է համակարգում" : LanguageService.IsRussian ? "Печатная форма отсутствует в программе" : "Print template is not found!";
	public static string PrintTemplates => LanguageService.IsArmenian ? "Տպելու ձևանմուշներ" : LanguageService.IsRussian ? "Макеты печатных форм" : "Print Templates";
	public static string PrintTemplateType => LanguageService.IsArmenian ? "Ձևանմուշի տեսակ" : LanguageService.IsRussian ? "Вид макета печатной формы" : "Template type";
	#endregion Reference Code

	#region State Code
	/// <summary>
	/// The State Code labels name the states a document can be in.
	/// </summary>
	public static string Converted => LanguageService.IsArmenian ? "Փոխարկվել է" : LanguageService.IsRussian ? "Конец конвертации" : "Converted";
	public static string Created => LanguageService.IsArmenian ? "Ստեղծվել է" : LanguageService.IsRussian ? "Создан" : "Created";
	/// <summary>
	/// DeletedState and the log entry Deleted share the English text Deleted but differ in Armenian
	/// and Russian, where one is a state name and the other a past-tense event. Pick the property
	/// by region, not by its English text.
	/// </summary>
	public static string DeletedState => LanguageService.IsArmenian ? "Հեռացված" : LanguageService.IsRussian ? "Удаленный" : "Deleted";
	public static string DocImported => LanguageService.IsArmenian ? "Ներմուծվել է" : LanguageService.IsRussian ? "Импортирован" : "Imported";
	public static string Draft => LanguageService.IsArmenian ? "Սևագիր" : LanguageService.IsRussian ? "Черновик" : "Draft";
	public static string Edited => LanguageService.IsArmenian ? "Խմբագրվել է" : LanguageService.IsRussian ? "Редактирован" : "Edited";
	public static string EditedCodeOfDirectories => LanguageService.IsArmenian ? "Կոդը խմբագրվել է" : LanguageService.IsRussian ? "Код редактирован" : "Code is edited";
	/// <summary>
	/// The property is named Processed but its English text is Recorded, while MadeProcessed in the
	/// log region reads Processed. Search by property name, not by the displayed English word.
	/// </summary>
	public static string Processed => LanguageService.IsArmenian ? "Գրանցված" : LanguageService.IsRussian ? "Проведенный" : "Recorded";
	/// <summary>
	/// The last state label. It has no placeholders.
	/// </summary>
	public static string VersionUpgraded => LanguageService.IsArmenian ? "Տարբերակը փոխվել է" : LanguageService.IsRussian ? "Версия изменилась" : "Version upgraded";
	#endregion State Code

	#region Log Code
	/// <summary>
	/// The Log Code labels name events recorded against a document rather than its current state.
	/// None of them take arguments.
	/// </summary>
	public static string DateChanged => LanguageService.IsArmenian ? "Ամսաթիվը փոփոխվել է" : LanguageService.IsRussian ? "Дата изменена" : "Date changed";
	public static string DayOrderNumberChanged => LanguageService.IsArmenian ? "Օրվա հ/հ-ը փոփոխվել է" : LanguageService.IsRussian ? "Порядковый номер дня изменен" : "Day order number changed";
	public static string Deleted => LanguageService.IsArmenian ? "Հեռացվել է" : LanguageService.IsRussian ? "Удален" : "Deleted";
	/// <summary>
	/// EntriesDeleted and SystemEntriesGenerated say transactions in English and Russian, while the
	/// property names say entries.
	/// </summary>
	public static string EntriesDeleted => LanguageService.IsArmenian ? "Գործառնությունները հեռացվել են" : LanguageService.IsRussian ? "Транзакции удалены" : "Transactions deleted";
	public static string ExportedToBank => LanguageService.IsArmenian ? "Ուղարկվել է բանկ" : LanguageService.IsRussian ? "Экспортирован в банк" : "Exported to bank";
	public static string ExportedToXML => LanguageService.IsArmenian ? "Արտահանվել է XML" : LanguageService.IsRussian ? "Экспортирован в XML" : "Exported to XML";
	/// <summary>
	/// MadeDraft and MadeProcessed are the log events for moving into the Draft and Processed
	/// states listed above.
	/// </summary>
	public static string MadeDraft => LanguageService.IsArmenian ? "Դարձվել է սևագիր" : LanguageService.IsRussian ? "Сохранен как черновик" : "Made draft";
	public static string MadeProcessed => LanguageService.IsArmenian ? "Գրանցվել է" : LanguageService.IsRussian ? "Проведен" : "Processed";
	/// <summary>
	/// The last log-event label.
	/// </summary>
	public static string SystemEntriesGenerated => LanguageService.IsArmenian ? "Համակարգային գործառնությունները ստեղծվել են" : LanguageService.IsRussian ? "Системные транзакции созданы" : "System transactions are generated";
	#endregion Log Code

	#region Period Code
	/// <summary>
	/// The Period Code labels only name date ranges. Nothing here computes the dates they stand
	/// for.
	/// </summary>
	public static string CurrentDate => LanguageService.IsArmenian ? "Ընթացիկ ամսաթիվ" : LanguageService.IsRussian ? "Текущая дата" : "Current date";
	public static string CurrentMonth => LanguageService.IsArmenian ? "Ընթացիկ ամիս" : LanguageService.IsRussian ? "Текущий месяц" : "This month";
	public static string CurrentMonthBegin => LanguageService.IsArmenian ? "Ընթացիկ ամսվա սկիզբ" : LanguageService.IsRussian ? "Начало текущего месяца" : "Begin of this month";
	public static string CurrentMonthEnd => LanguageService.IsArmenian ? "Ընթացիկ ամսվա վերջ" : LanguageService.IsRussian ? "Конец текущего месяца" : "End of this month";
	/// <summary>
	/// The ToDate variants name a period from its start up to today, as opposed to the whole period
	/// or just its begin or end point.
	/// </summary>
	public static string CurrentMonthToDate => LanguageService.IsArmenian ? "Ընթացիկ ամիս մինչ այսօր" : LanguageService.IsRussian ? "Текущий месяц до сегодняшнего дня" : "This month-to-date";
	public static string CurrentQuarter => LanguageService.IsArmenian ? "Ընթացիկ եռամսյակ" : LanguageService.IsRussian ? "Текущий квартал" : "This quarter";
	public static string CurrentQuarterBegin => LanguageService.IsArmenian ? "Ընթացիկ եռամսյակի սկիզբ" : LanguageService.IsRussian ? "Начало текущего квартала" : "Begin of this quarter";
	public static string CurrentQuarterEnd => LanguageService.IsArmenian ? "Ընթացիկ եռամսյակի վերջ" : LanguageService.IsRussian ? "Конец текущего квартала" : "End of this quarter";
	public static string CurrentQuarterToDate => LanguageService.IsArmenian ? "Ընթացիկ եռամսյակ մինչ այսօր" : LanguageService.IsRussian ? "Текущий квартал до сегодняшнего дня" : "This quarter-to-date";
	/// <summary>
	/// The week group follows the same pattern as the month and quarter groups: the whole period,
	/// then Begin, End and ToDate variants.
	/// </summary>
	public static string CurrentWeek => LanguageService.IsArmenian ? "Ընթացիկ շաբաթ" : LanguageService.IsRussian ? "Текущая неделя" : "This week";
	public static string CurrentWeekBegin => LanguageService.IsArmenian ? "Ընթացիկ շաբաթվա սկիզբ" : LanguageService.IsRussian ? "Начало текущей недели" : "Begin of this week";
	public static string CurrentWeekEnd => LanguageService.IsArmenian ? "Ընթացիկ շաբաթվա վերջ" : LanguageService.IsRussian ? "Конец текущей недели" : "End of this week";
	public static string CurrentWeekToDate => LanguageService.IsArmenian ? "Ընթացիկ շաբաթ մինչ այսօր" : LanguageService.IsRussian ? "Текущая неделя до сегодняшнего дня" : "This week-to-date";
	/// <summary>
	/// The year group uses the same pattern. The Previous groups that follow drop the ToDate
	/// variant, because a past period is already complete.
	/// </summary>
	public static string CurrentYear => LanguageService.IsArmenian ? "Ընթացիկ տարի" : LanguageService.IsRussian ? "Текущий год" : "This year";
	public static string CurrentYearBegin => LanguageService.IsArmenian ? "Ընթացիկ տարվա սկիզբ" : LanguageService.IsRussian ? "Начало текущего года" : "Begin of this year";
	public static string CurrentYearEnd => LanguageService.IsArmenian ? "Ընթացիկ տարվա վերջ" : LanguageService.IsRussian ? "Конец текущего года" : "End of this year";
	public static string CurrentYearToDate => LanguageService.IsArmenian ? "Ընթացիկ տարի մինչ այսօր" : LanguageService.IsRussian ? "Текущий год до сегодняшнего дня" : "This year-to-date";
	/// <summary>
	/// Previous labels name the period immediately before the current one of the same kind.
	/// </summary>
	public static string PreviousMonth => LanguageService.IsArmenian ? "Նախորդ ամիս" : LanguageService.IsRussian ? "Предыдущий месяц" : "Last month";
	public static string PreviousMonthBegin => LanguageService.IsArmenian ? "Նախորդ ամսվա սկիզբ" : LanguageService.IsRussian ? "Начало предыдущего месяца" : "Begin of last month";
	public static string PreviousMonthEnd => LanguageService.IsArmenian ? "Նախորդ ամսվա վերջ" : LanguageService.IsRussian ? "Конец предыдущего месяца" : "End of last month";
	public static string PreviousQuarter => LanguageService.IsArmenian ? "Նախորդ եռամսյակ" : LanguageService.IsRussian ? "Предыдущий квартал" : "Last quarter";
	public static string PreviousQuarterBegin => LanguageService.IsArmenian ? "Նախորդ եռամսյակի սկիզբ" : LanguageService.IsRussian ? "Начало предыдущего квартала" : "Begin of last quarter";
	public static string PreviousQuarterEnd => LanguageService.IsArmenian ? "Նախորդ եռամսյակի վերջ" : LanguageService.IsRussian ? "Конец предыдущего квартала" : "End of last quarter";
	public static string PreviousWeek => LanguageService.IsArmenian ? "Նախորդ շաբաթ" : LanguageService.IsRussian ? "Предыдущая неделя" : "Last week";
	public static string PreviousWeekBegin => LanguageService.IsArmenian ? "Նախորդ շաբաթվա սկիզբ" : LanguageService.IsRussian ? "Начало предыдущей недели" : "Begin of last week";
	public static string PreviousWeekEnd => LanguageService.IsArmenian ? "Նախորդ շաբաթվա վերջ" : LanguageService.IsRussian ? "Конец предыдущей недели" : "End of last week";
	public static string PreviousYear => LanguageService.IsArmenian ? "Նախորդ տարի" : LanguageService.IsRussian ? "Предыдущий год" : "Last year";
	public static string PreviousYearBegin => LanguageService.IsArmenian ? "Նախորդ տարվա սկիզբ" : LanguageService.IsRussian ? "Начало предыдущего года" : "Begin of last year";
	public static string PreviousYearEnd => LanguageService.IsArmenian ? "Նախորդ տարվա վերջ" : LanguageService.IsRussian ? "Конец предыдущего года" : "End of last year";
	/// <summary>
	/// Today and Yesterday are single-day entries and have no Begin or End variants.
	/// </summary>
	public static string Today => LanguageService.IsArmenian ? "Այսօր" : LanguageService.IsRussian ? "Сегодня" : "Today";
	public static string Yesterday => LanguageService.IsArmenian ? "Երեկ" : LanguageService.IsRussian ? "Вчера" : "Yesterday";

	#endregion Period Code

	#region Macro Code
	/// <summary>
	/// {0} is the system name printed in the footer text.
	/// </summary>
	public static string PrintedByAsSystem => LanguageService.IsArmenian ? "Տպված է {0} համակարգով" : LanguageService.IsRussian ? "Напечатано программой {0}" : "Printed by {0} system";
	/// <summary>
	/// ShowAsInfoInPrint and ShowCompanyName are option captions with no placeholders. They label
	/// whether the system name and company name are printed.
	/// </summary>
	public static string ShowAsInfoInPrint => LanguageService.IsArmenian ? "Տպել ՀԾ համակարգի անվանումը" : LanguageService.IsRussian ? "Печать наименования AS программы" : "Print AS-system name";
	public static string ShowCompanyName => LanguageService.IsArmenian ? "Տպել կազմակերպության անվանումը" : LanguageService.IsRussian ? "Печать наименования организации" : "Print company name";
	#endregion Macro Code
}
