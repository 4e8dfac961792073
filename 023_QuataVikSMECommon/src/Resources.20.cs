/*
 * Supplies user-facing text in Armenian, Russian or English through read-only static properties of
 * the Resources class. Each getter is an expression body that is evaluated on every read. It
 * checks LanguageService.IsArmenian first, then LanguageService.IsRussian, and otherwise returns
 * English, so a language switch affects the next read without any reload. Nothing is cached or
 * stored here. Properties that contain numbered placeholders such as {0} are templates: the caller
 * passes them to string.Format with arguments in the documented order.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
	/// <summary>
	/// Because the Armenian test comes first in the conditional chain, Armenian text wins if both
	/// IsArmenian and IsRussian are true, and English is returned only when both flags are false;
	/// every property below follows this same order.
	/// </summary>
	public static string InvalidVATType => LanguageService.IsArmenian ? "ԱԱՀ-ի տեսակը սխալ է" : LanguageService.IsRussian ? "Неверный тип расчета НДС " : "Vat type is invalid";

	public static string FontSize => LanguageService.IsArmenian ? "Տառաչափ" : LanguageService.IsRussian ? "Размер шрифта" : "Font size";

	/// <summary>
	/// Template with one placeholder, {0}, for the IP address being checked; for example,
	/// string.Format(PingECRIPNotOK, ip) with ip set to "x" yields "Connection verification failure
	/// with IP address x" in English, and calling string.Format without an argument throws
	/// FormatException.
	/// </summary>
	public static string PingECRIPNotOK => LanguageService.IsArmenian ? "{0} IP հասցեի հետ կապի ստուգման խափանում" : LanguageService.IsRussian ? "Не удалось проверить соединения с IP-адресом {0}" : "Connection verification failure with IP address {0}";

	/// <summary>
	/// Counterpart of PingECRIPNotOK with the same single {0} placeholder, so a caller can format
	/// either outcome with the same IP argument.
	/// </summary>
	public static string PingECRIPOK => LanguageService.IsArmenian ? "{0} IP հասցեի հետ կապի ստուգումն անցավ բարեհաջող:" : LanguageService.IsRussian ? "Проверка соединения с IP-адресом {0} прошла успешно" : "Connection test with IP address {0} was successful";

	/// <summary>
	/// Worded as an action with a leading verb ("View ..."), while ECROpersAndDeps below carries
	/// the same subject as a plain caption.
	/// </summary>
	public static string ViewECROpersAndDeps => LanguageService.IsArmenian ? "Դիտել ՀԴՄ օպերատորները և բաժինները" : LanguageService.IsRussian ? "Просмотр операторов и секций ККМ" : "View ECR cashiers and departments";

	public static string Departments => LanguageService.IsArmenian ? "Բաժիններ" : LanguageService.IsRussian ? "Секции" : "Departments";

	public static string Operators => LanguageService.IsArmenian ? "Օպերատորներ" : LanguageService.IsRussian ? "Операторы" : "Operators";

	public static string ECROpersAndDeps => LanguageService.IsArmenian ? "ՀԴՄ օպերատորները և բաժինները" : LanguageService.IsRussian ? "Операторы и секции ККМ" : "ECR cashiers and departments";

	public static string ECRAvailableDepartments => LanguageService.IsArmenian ? "Հասանելի բաժիններ" : LanguageService.IsRussian ? "Доступные секции" : "Available departments";

	/// <summary>
	/// Heading for the taxation type column; the ECRDepType* properties below supply the individual
	/// values shown under it.
	/// </summary>
	public static string ECRDepartmentType => LanguageService.IsArmenian ? "Հարկման տեսակ" : LanguageService.IsRussian ? "Вид налогообложения" : "Taxation type";

	public static string CloseMSExcel => LanguageService.IsArmenian ? "Թարմացումը տեղադրելուց առաջ անհրաժեշտ է փակել MS Excel ծրագրերը" : LanguageService.IsRussian ? "Перед установкой обновления необходимо закрыть MS Excel" : "Before installing the update, you must close MS Excel";

	/// <summary>
	/// The Armenian and Russian forms of several taxation type labels are abbreviated with a
	/// trailing period, so their lengths differ noticeably from the English ones; none of these
	/// labels take placeholders.
	/// </summary>
	public static string ECRDepTypeFamily => LanguageService.IsArmenian ? "Ընտանեկան ձեռն." : LanguageService.IsRussian ? "Семейный бизнес" : "Family business";

	public static string ECRDepTypeFixed => LanguageService.IsArmenian ? "Հաստատգ. վճար" : LanguageService.IsRussian ? "Фиксированный сбор" : "Fixed fee";

	public static string ECRDepTypeMicro => LanguageService.IsArmenian ? "Միկրո․ ձեռն." : LanguageService.IsRussian ? "Микропредпр." : "Microenterprise";

	public static string ECRDepTypePatent => LanguageService.IsArmenian ? "Արտոն. վճար" : LanguageService.IsRussian ? "Патентный сбор" : "Patent fee";

	public static string ECRDepTypeTurnOver => LanguageService.IsArmenian ? "Շրջ. հարկ" : LanguageService.IsRussian ? "Налог с реализации" : "Turnover tax";

	public static string ECRDepTypeWithOutVAT => LanguageService.IsArmenian ? "ԱԱՀ-ով չհարկվող" : LanguageService.IsRussian ? "Освобожден от НДС" : "Exempt from VAT";

	public static string ECRDepTypeWithVAT => LanguageService.IsArmenian ? "ԱԱՀ-ով հարկվող" : LanguageService.IsRussian ? "Облагаемый НДС" : "Taxable with VAT";

	/// <summary>
	/// The {0} placeholder sits inside parentheses and receives the program version; for example,
	/// an argument "v" yields "Program version (v) is old. Need update".
	/// </summary>
	public static string ExeVersOldNeedUpdate => LanguageService.IsArmenian ? "Համակարգի տարբերակը ({0}) հին է: Անհրաժեշտ է թարմացնել" : LanguageService.IsRussian ? "Версия ({0}) системы устаревшая. Нужно обновить" : "Program version ({0}) is old. Need update";

	public static string OtherDirectories => LanguageService.IsArmenian ? "Այլ տեղեկատուներ" : LanguageService.IsRussian ? "Прочие справочники" : "Other directories";

	public static string ImportExportSources => LanguageService.IsArmenian ? "Ներմուծման և արտահանման աղբյուրներ" : LanguageService.IsRussian ? "Источники импорта и экспорта" : "Import and Export Sources";

	public static string DeletingIncorrectSymbols => LanguageService.IsArmenian ? "Ոչ կոռեկտ սիմվոլների հեռացում" : LanguageService.IsRussian ? "Удаление некорректных символов" : "Deleting the incorrect symbols";

	public static string Indexing => LanguageService.IsArmenian ? "Ինդեքսավորում" : LanguageService.IsRussian ? "Индексирование " : "Indexing";

	/// <summary>
	/// The same four-placeholder template is returned for all three languages, so the language
	/// flags have no effect here; arguments "A", "B", "C", "D" give "A B - C [D]". Square brackets
	/// are literal text, and only braces would need doubling to appear literally.
	/// </summary>
	public static string DirectoryHistoryItemCaption => LanguageService.IsArmenian ? "{0} {1} - {2} [{3}]" : LanguageService.IsRussian ? "{0} {1} - {2} [{3}]" : "{0} {1} - {2} [{3}]";

	/// <summary>
	/// These database state messages take no placeholders and can be shown or thrown as they are.
	/// </summary>
	public static string CantChangeDbState => LanguageService.IsArmenian ? "Տվյալների պահոցի վիճակը հնարավոր չէ փոխել" : LanguageService.IsRussian ? "Can't change database state" : "Can't change database state";

	public static string DatabaseIsBlocked => LanguageService.IsArmenian ? "Տվյալների պահոցն արգելափակված է" : LanguageService.IsRussian ? "Database is blocked" : "Database is blocked";

	public static string DatabaseNameReserved => LanguageService.IsArmenian ? "Տվյալների պահոցի անունը ռեզերվացված է" : LanguageService.IsRussian ? "Database name is reserved" : "Database name is reserved";

	public static string DatabaseIsDeleted => LanguageService.IsArmenian ? "Տվյալների պահոցը հեռացվել է" : LanguageService.IsRussian ? "Database is deleted" : "Database is deleted";

	public static string UpdateLastStage => LanguageService.IsArmenian ? "Թարմացման վերջին փուլ" : LanguageService.IsRussian ? "Последний этап обновления" : "Update last stage";

	/// <summary>
	/// Two placeholders: {0} receives the version and {1} the change number, in the same positions
	/// in every language; arguments "5" and "12" give "5 version change by 12 number execution
	/// failed".
	/// </summary>
	public static string VersionChangeFuncFailed => LanguageService.IsArmenian ? "{0} տարբերակի {1} համարի փոփոխության ժամանակ առաջացել է սխալ" : LanguageService.IsRussian ? "{0} version change by {1} number execution failed" : "{0} version change by {1} number execution failed";

	/// <summary>
	/// The escaped \" sequences produce literal double quotes around the {0} key name, so an
	/// argument K appears as "K" in the final text.
	/// </summary>
	public static string SMKeyIsDisabled => LanguageService.IsArmenian ? "\"{0}\" ամպային բանալին ապաակտիվացված է: Խնդրում ենք զանգահարել 010 000000 հեռախոսահամարով։" : LanguageService.IsRussian ? "Облачный ключ \"{0}\" деактивирован. Позвоните по номеру 010 000000․" : "The cloud key \"{0}\" is deactivated. Please call 010 000000․";

	public static string ProgramNameCabinet => LanguageService.IsArmenian ? "ACS Կաբինետ" : LanguageService.IsRussian ? "ACS Cabinet" : "ACS Cabinet";

	public static string Serial => LanguageService.IsArmenian ? "Սերիա" : LanguageService.IsRussian ? "Серия" : "Serial";

	public static string BaseSerial => LanguageService.IsArmenian ? "Հիմք սերիա" : LanguageService.IsRussian ? "Основание серия" : "Base serial";

	/// <summary>
	/// {0} and {1} receive the start and end of the period, in that order; the text ends with a
	/// question, so it reads as a yes/no prompt rather than an error.
	/// </summary>
	public static string ExistsExchangeRates => LanguageService.IsArmenian ? "{0} - {1} ժամանակաշրջանի համար արդեն գոյություն ունեն արտարժույթի փոխարժեքներ : Շարունակե՞լ:" : LanguageService.IsRussian ? "Курсы валют за период {0} - {1} уже зарегистрированы. Продолжить? " : "For the specified period {0} - {1} exchange rates  already exist. Continue?";

	public static string AboutSystem => LanguageService.IsArmenian ? "Համակարգի մասին" : LanguageService.IsRussian ? "О системе" : "About system";

	public static string DBVersionUpgrade => LanguageService.IsArmenian ? "Տվյալների պահոցի տարբերակի թարմացում" : LanguageService.IsRussian ? "Database version upgrate" : "Database version upgrate";

	public static string VersionUpgrade => LanguageService.IsArmenian ? "Տարբերակի թարմացում" : LanguageService.IsRussian ? "Version upgrate" : "Version upgrate";

	/// <summary>
	/// Label for a setting; it takes no arguments and only describes the option.
	/// </summary>
	public static string KeepUICacheUpToDate => LanguageService.IsArmenian ? "Տեղեկատուների լոկալ տվյալները պահել ակտուալ" : LanguageService.IsRussian ? "Поддерживать локальные данные в актуальном состоянии" : "Keep directory cache data up to date";

	public static string Creator => LanguageService.IsArmenian ? "Ստեղծող" : LanguageService.IsRussian ? "Creator" : "Creator";

	public static string LastModifier => LanguageService.IsArmenian ? "Վերջին խմբագրող" : LanguageService.IsRussian ? "Last modifier" : "Last modifier";

	public static string QuataVikAddress => LanguageService.IsArmenian ? "ՀՀ, ք. Օրինակ, Նմուշի փ. 10։ Հեռ. +374 (10) 000000" : LanguageService.IsRussian ? "РА, г. Образцово, ул. Примерная 10. Тел. +374 (10) 000000" : "10 Sample str., Sampletown, RA. Tel. +374 (10) 000000";

	public static string OldUIDisabled => LanguageService.IsArmenian ? "Հին UI-ը անհասանելի է" : LanguageService.IsRussian ? "Старый UI недоступен" : "Old UI is not available";

	public static string IBTokenCodeResponseInvalid => LanguageService.IsArmenian ? "Մուտքագրված կոդը սխալ է" : LanguageService.IsRussian ? "Введенный код неправильный" : "Token response is invalid.";

	/// <summary>
	/// Message text for the case where no filter type has been set; no placeholders.
	/// </summary>
	public static string AbsenceOfMultiFilterType => LanguageService.IsArmenian ? "Ֆիլտրի տիպը սահմանված չէ" : LanguageService.IsRussian ? "Filter's type is undefined" : "Filter's type is undefined";

	/// <summary>
	/// In C# source '\\' is an escaped backslash, so the resulting message contains a single
	/// backslash character between the quotes.
	/// </summary>
	public static string TreeEndsWithSlashExceptionMessage => LanguageService.IsArmenian ? "Ծառի ճանապարհի վերջում '\\' սիմվոլի լինել կամ չլինելու հայտանիշը անհրաժեշտ է ֆունկցիային տալ որպես պարամետր" : LanguageService.IsRussian ? "The existence of '\\' symbol at the end of tree's path must be given to the function as a parameter" : "The existence of '\\' symbol at the end of tree's path must be given to the function as a parameter";

	public static string TreeNameIsNotSpecifiedExceptionMessage => LanguageService.IsArmenian ? "Ծառի անունը նշված չէ" : LanguageService.IsRussian ? "The tree name is not specified" : "The tree name is not specified";

	/// <summary>
	/// The filter operator captions start here and run through StartsWith, with validation messages
	/// such as EndDateMissingMessage mixed in; the operator captions take no arguments.
	/// </summary>
	public static string AnyOf => LanguageService.IsArmenian ? "Նշված արժեքներից մեկը" : LanguageService.IsRussian ? "Is any of" : "Is any of";

	public static string Between => LanguageService.IsArmenian ? "Պատկանում է միջակայքին" : LanguageService.IsRussian ? "Is between" : "Is between";

	/// <summary>
	/// The English and Russian branches return the single word "IsBlank", while NotBlank below uses
	/// spaced words; callers comparing captions as text must match each exact spelling.
	/// </summary>
	public static string Blank => LanguageService.IsArmenian ? "Դատարկ" : LanguageService.IsRussian ? "IsBlank" : "IsBlank";

	public static string Contains => LanguageService.IsArmenian ? "Պարունակում է" : LanguageService.IsRussian ? "Contains" : "Contains";

	public static string DoesNotContain => LanguageService.IsArmenian ? "Չի պարունակում" : LanguageService.IsRussian ? "Does not contain" : "Does not contain";

	/// <summary>
	/// Pairs with StartDateMissingMessage further down; each names the one missing bound of a date
	/// range.
	/// </summary>
	public static string EndDateMissingMessage => LanguageService.IsArmenian ? "Նշեք ավարտի ամսաթիվը՝ ժամկետների միջակայքը լրացնելու համար" : LanguageService.IsRussian ? "Specify the end date to complete the date range." : "Specify the end date to complete the date range.";

	public static string EndsWith => LanguageService.IsArmenian ? "Վերջավորություն է" : LanguageService.IsRussian ? "Ends with" : "Ends with";

	public static string Greater => LanguageService.IsArmenian ? "Մեծ է" : LanguageService.IsRussian ? "Is greater than" : "Is greater than";

	public static string GreaterOrEqual => LanguageService.IsArmenian ? "Մեծ կամ հավասար է" : LanguageService.IsRussian ? "Is greater than or equal to" : "Is greater than or equal to";

	public static string IsEqual => LanguageService.IsArmenian ? "Հավասար է" : LanguageService.IsRussian ? "Is equal" : "Is equal";

	public static string Less => LanguageService.IsArmenian ? "Փոքր է" : LanguageService.IsRussian ? "Is less than" : "Is less than";

	public static string LessOrEqual => LanguageService.IsArmenian ? "Փոքր կամ հավասար է" : LanguageService.IsRussian ? "Is less than or equal to" : "Is less than or equal to";

	public static string Like => LanguageService.IsArmenian ? "Նման է" : LanguageService.IsRussian ? "Is like" : "Is like";

	/// <summary>
	/// One placeholder, {0}, receives the parameter name; IsRequired, IsBlank and IsNotBlank appear
	/// as literal words and are not placeholders.
	/// </summary>
	public static string MultiFilterIsRequiredConflictError => LanguageService.IsArmenian ? "'{0}' պարամետրի IsRequired դաշտին հնարավոր չէ վերագրել true, քանի որ թույլատրելի ֆիլտրի տիպերը պարունակում են IsBlank կամ IsNotBlank" : LanguageService.IsRussian ? "Cannot set IsRequired to true for the parameter '{0}' because its FilterTyp includes IsBlank or IsNotBlank" : "Cannot set IsRequired to true for the parameter '{0}' because its FilterTyp includes IsBlank or IsNotBlank";

	/// <summary>
	/// The «» marks in the Armenian text and the escaped \" marks in the other two are literal
	/// quote characters, not format syntax.
	/// </summary>
	public static string MultiSelectAndTreeTypesIncompatible => LanguageService.IsArmenian ? "Հնարավոր չէ օգտագործել ֆիլտրի «IsTree» և «IsMultiSelectTree» տիպերը միաժամանակ։" : LanguageService.IsRussian ? "It isn't possible to use \"IsTree\" and \"IsMultiSelectTree\" filter types together․" : "It isn't possible to use \"IsTree\" and \"IsMultiSelectTree\" filter types together․";

	public static string NoneOf => LanguageService.IsArmenian ? "Նշված արժեքներից ոչ մեկը" : LanguageService.IsRussian ? "Is none of" : "Is none of";

	public static string NotBetween => LanguageService.IsArmenian ? "Չի պատկանում միջակայքին" : LanguageService.IsRussian ? "Is not between" : "Is not between";

	public static string NotBlank => LanguageService.IsArmenian ? "Ոչ դատարկ" : LanguageService.IsRussian ? "Is not blank" : "Is not blank";

	public static string NotEndsWith => LanguageService.IsArmenian ? "Վերջավորություն չէ" : LanguageService.IsRussian ? "Does not ends with" : "Does not ends with";

	public static string NotEqual => LanguageService.IsArmenian ? "Հավասար չէ" : LanguageService.IsRussian ? "Is not equal" : "Is not equal";

	public static string NotLike => LanguageService.IsArmenian ? "Նման չէ" : LanguageService.IsRussian ? "Is not like" : "Is not like";

	public static string NotStartsWith => LanguageService.IsArmenian ? "Նախդիր չէ" : LanguageService.IsRussian ? "Does not starts with" : "Does not starts with";

	public static string StartDateMissingMessage => LanguageService.IsArmenian ? "Նշեք սկզբի ամսաթիվը՝ ժամկետների միջակայքը լրացնելու համար" : LanguageService.IsRussian ? "Specify the start date to complete the date range." : "Specify the start date to complete the date range.";

	public static string StartsWith => LanguageService.IsArmenian ? "Նախդիր է" : LanguageService.IsRussian ? "Starts with" : "Starts with";

	public static string TreeViewFlat => LanguageService.IsArmenian ? "Ծառի հանգույց" : LanguageService.IsRussian ? "Node of tree" : "Node of tree";

	/// <summary>
	/// Generic message with no placeholders, so it cannot say which filter types were rejected.
	/// </summary>
	public static string UnsupportedFilterTypesMessage => LanguageService.IsArmenian ? "Մեկ կամ մի քանի նշված ֆիլտրերի տեսակներ չեն աջակցվում:" : LanguageService.IsRussian ? "One or more specified filter types are not supported." : "One or more specified filter types are not supported.";

	/// <summary>
	/// Three placeholders in caller order value, parameter, data source. Positional indices let the
	/// Armenian text start with {2} while callers keep one argument order: "abc", "Start", "S"
	/// yields "The value abc given to the Start parameter of S data source can't be converted to
	/// TimeSpan type." in English, and the Armenian text begins with S.
	/// </summary>
	public static string InvalidConvertParameterToTimeSpan => LanguageService.IsArmenian ? "{2} տվյալների աղբյուրի {1} պարամետրին տրվող {0} արժեքը հնարավոր չէ բերել TimeSpan տիպի։" : LanguageService.IsRussian ? "The value {0} given to the {1} parameter of {2} data source can't be converted to TimeSpan type." : "The value {0} given to the {1} parameter of {2} data source can't be converted to TimeSpan type.";

	public static string HotKey => LanguageService.IsArmenian ? "Արագ հասանելիության ստեղն" : LanguageService.IsRussian ? "Горячая клавиша" : "Hot key";

	public static string FontSizesAndColors => LanguageService.IsArmenian ? "Գույներ և տառաչափեր" : LanguageService.IsRussian ? "Цвета и размер шрифтов" : "Font size and colors";

	/// <summary>
	/// Program name captions; the Armenian names differ in script and wording from the English and
	/// Russian ones, which are identical to each other.
	/// </summary>
	public static string ProgramNameSalesManagement => LanguageService.IsArmenian ? "ՀԾ-Վաճառքների Կառավարում" : LanguageService.IsRussian ? "AS-Sales Management" : "AS-Sales Management";

	public static string ProgramNameAccountant => LanguageService.IsArmenian ? "ՀԾ-Հաշվապահ" : LanguageService.IsRussian ? "AS-Accountant" : "AS-Accountant";

	/// <summary>
	/// All three branches return the same English text, so this message does not change with the
	/// language flags.
	/// </summary>
	public static string NotSupportSeveralKeys => LanguageService.IsArmenian ? "Not support several keys case" : LanguageService.IsRussian ? "Not support several keys case" : "Not support several keys case";

	public static string StoreImagesLocal => LanguageService.IsArmenian ? "Նկարները պահել լոկալ թղթապանակում" : LanguageService.IsRussian ? "Store images into local folder" : "Store images into local folder";

	/// <summary>
	/// Action label for disconnecting from cloud services; LoginOffline and
	/// LoginModeSelectionPrompt below belong to the same offline flow.
	/// </summary>
	public static string CloseCloudConnection => LanguageService.IsArmenian ? "Խզել կապը դեպի ամպային ծառայություններ" : LanguageService.IsRussian ? "Отключиться от облачных сервисов" : "Disconnect from cloud services";

	public static string LoginOffline => LanguageService.IsArmenian ? "Օֆլայն աշխատանքի սկիզբ" : LanguageService.IsRussian ? "Начало офлайн работы" : "Offline login";

	public static string DownloadFile => LanguageService.IsArmenian ? "Ֆայլի բեռնում" : LanguageService.IsRussian ? "Загрузка файла" : "Download file";

	/// <summary>
	/// Message for an operation attempted while the connection is down; it takes no arguments.
	/// </summary>
	public static string InvalidOperationForBrokenConnection => LanguageService.IsArmenian ? "Գործողությունն անհնար է օֆլայն ռեժիմում" : LanguageService.IsRussian ? "Операция невозможна при разованном соединении." : "Operation is not possible if the connection is broken.";

	/// <summary>
	/// {0} is placed at the end of the sentence and receives whatever the caller appends after
	/// "Need update"; there are no other placeholders.
	/// </summary>
	public static string DbVersOldNeedUpdate => LanguageService.IsArmenian ? "Տվյալների պահոցի տարբերակը հին է: Անհրաժեշտ է թարմացնել {0}" : LanguageService.IsRussian ? "Версия базы данных устаревшая. Нужно обновить {0}" : "Database version is old. Need update {0}";

	/// <summary>
	/// Variant of DbVersOldNeedUpdate whose English and Armenian texts add that the update must be
	/// done from the back office; it also has one {0} placeholder.
	/// </summary>
	public static string DbVersOldNeedUpdateFromBackoffice => LanguageService.IsArmenian ? "Տվյալների պահոցի տարբերակը հին է: Անհրաժեշտ է գրասենյակից թարմացնել {0}" : LanguageService.IsRussian ? "Версия базы данных устаревшая. Нужно обновить {0}" : "Database version is old. Need update {0} from backoffice";

	/// <summary>
	/// Ends with a question, so the text fits a yes/no choice between waiting for cloud services
	/// and continuing offline.
	/// </summary>
	public static string LoginModeSelectionPrompt => LanguageService.IsArmenian ? "Ամպային ծառայություններն անհասանելի են։ Մուտք գործե՞լ օֆլայն ռեժիմով։" : LanguageService.IsRussian ? "Облачные сервисы недоступны. Войти через офлайн-режим?" : "Cloud services are unavailable. Go offline?";

	public static string PINCode => LanguageService.IsArmenian ? "PIN կոդ" : LanguageService.IsRussian ? "ПИН код" : "PIN code";

	public static string Sending => LanguageService.IsArmenian ? "Ուղարկում" : LanguageService.IsRussian ? "Отправка" : "Dispatch";

	/// <summary>
	/// The Russian text names a background color, while the Armenian and English texts just say
	/// "Color".
	/// </summary>
	public static string RepColor => LanguageService.IsArmenian ? "Գույն" : LanguageService.IsRussian ? "Цвет фона" : "Color";

	public static string ViewProductFromB2B => LanguageService.IsArmenian ? "Դիտել գծ. կոդի տվյալները  b2b.quatavik հարթակում" : LanguageService.IsRussian ? "View product bar codes data from b2b.quatavik" : "View product bar codes data from b2b.quatavik";

	public static string ImportPartnersMTFromB2b => LanguageService.IsArmenian ? "Ապրանքացանկի ներմուծում b2b.quatavik.am-ից" : LanguageService.IsRussian ? "Импорт списка товаров из b2b.quatavik.am" : "Importing a product list from b2b.quatavik.am";

	/// <summary>
	/// {0} sits in parentheses and receives an identifier of the document already created from the
	/// selected one.
	/// </summary>
	public static string ExistChildDocByBaseISN => LanguageService.IsArmenian ? "Ընտրված փաստաթղթի հիման վրա կա ստեղծված փաստաթուղթ ({0})" : LanguageService.IsRussian ? "На основе выбранного документа создан документ ({0})" : "A document was created based on the selected document ({0})";

	public static string IsBlocked => LanguageService.IsArmenian ? "Արգելափակված է" : LanguageService.IsRussian ? "Заблокировано" : "Blocked";

	public static string ErrorInLoadData => LanguageService.IsArmenian ? "Տվյալների բեռնման ժամանակ առաջացել է սխալ" : LanguageService.IsRussian ? "Произошла ошибка при загрузки данных" : "Error occurred in data loading";

	public static string LoadData => LanguageService.IsArmenian ? "Տվյալների բեռնում" : LanguageService.IsRussian ? "Loading data" : "Loading data";

	/// <summary>
	/// Title for the subscription notice; SubscriptionExpire, ExpandSubscription and
	/// PaySubsciptionInAdvance below are body sentences that all end with a period and can be
	/// joined in sequence.
	/// </summary>
	public static string SubscriptionRenewalNotice => LanguageService.IsArmenian ? "Բաժանորդագրության երկարացման ծանուցում" : LanguageService.IsRussian ? "Уведомление об продлении подписки" : "Subscription Renewal Notice";

	public static string SubscriptionExpire => LanguageService.IsArmenian ? "Ձեր բաժանորդագրության ժամկետը շուտով լրանում է։" : LanguageService.IsRussian ? "Срок действия вашей подписки скоро истечет" : "Your subscription is about to expire.";

	public static string ExpandSubscription => LanguageService.IsArmenian ? "Ծրագրից անխափան օգտվելու համար անհրաժեշտ է երկարացնել բաժանորդագրությունը։" : LanguageService.IsRussian ? "Чтобы использовать программу без перерыва, необходимо продлить подписку." : "In order to use the program without interruption, it is necessary to extend the subscription.";

	public static string PaySubsciptionInAdvance => LanguageService.IsArmenian ? "Խորհուրդ է տրվում նախապես վճարել ամսական բաժանորդագրության գումարը։" : LanguageService.IsRussian ? "Рекомендуем оплатить ежемесячную подписку заранее." : "It is recommended to pay the monthly subscription amount in advance.";

	/// <summary>
	/// Action labels for the payment steps offered with the subscription notice; neither takes
	/// arguments.
	/// </summary>
	public static string CreatePayOrder => LanguageService.IsArmenian ? "Պատրաստել Վճարման հանձնարարական" : LanguageService.IsRussian ? "Создать Платежное поручение" : "Create Payment order";

	public static string GetRekvizits => LanguageService.IsArmenian ? "Ստանալ վճարման ռեկվիզիտները" : LanguageService.IsRussian ? "Получить реквизиты для платежа" : "Get payment details";

	/// <summary>
	/// A lowercase word with no placeholder and no trailing punctuation (the Russian form is
	/// abbreviated), so any count or surrounding text must be concatenated by the caller.
	/// </summary>
	public static string Remain => LanguageService.IsArmenian ? "մնացել է" : LanguageService.IsRussian ? "ост." : "left";
}
