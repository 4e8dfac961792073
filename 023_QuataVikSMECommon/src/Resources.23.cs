
/*
 * Supplies localized user-interface text. Each read-only static property returns an Armenian,
 * Russian or English string, chosen at the moment it is read. The choice comes from two
 * LanguageService flags tested in a fixed order: IsArmenian first, then IsRussian, with English as
 * the fallback when neither is set. Nothing is cached, so the class holds no state of its own and
 * a language change takes effect on the next property read. Several strings carry composite-format
 * placeholders such as {0}, which callers fill with string.Format.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
	/// <summary>
	/// Each property uses the same nested conditional. If IsArmenian is true, the Armenian literal
	/// is returned and IsRussian is never read. Otherwise IsRussian selects Russian, and false on
	/// both selects English, so with both flags true the result is Armenian. Callers that store the
	/// returned string keep the old language after a switch. They must read the property again to
	/// get the new text.
	/// </summary>
	public static string MarkingStatus => LanguageService.IsArmenian ? "Ծածկագրի կարգավիճակ" : (LanguageService.IsRussian ? "Статус маркировки " : "Marking status");

	/// <summary>
	/// This label and NewBackUpMode form a pair describing two backup modes. By their text, the old
	/// mode only restores copies made earlier, while the new mode both creates and restores copies.
	/// </summary>
	public static string OldBackUpMode => LanguageService.IsArmenian ? "Հին (նախկինում ստեղծված պատճենները վերականգնելու համար)" : (LanguageService.IsRussian ? "Старый (для восстановления ранее созданных копий)" : "Old (to restore previously created copies)");

	public static string NewBackUpMode => LanguageService.IsArmenian ? "Նոր (պատճեններ ստեղծելու և վերականգնելու համար)" : (LanguageService.IsRussian ? "Новый (для создания и восстановления копий)" : "New (for creating and restoring copies)");

	/// <summary>
	/// {0} receives the size limit in megabytes. For example,
	/// string.Format(Resources.DatabaseSizeLimitInDemo, 500) puts 500 before "MB" in every branch.
	/// Calling string.Format with no argument throws FormatException, and showing the raw string
	/// displays the literal {0}.
	/// </summary>
	public static string DatabaseSizeLimitInDemo => LanguageService.IsArmenian ? "Ցուցադրական տարբերակում տվյալների պահոցի չափը չպետք է գերազանցի {0} MB" : (LanguageService.IsRussian ? "Database size should be less then {0} MB in Demo version." : "Database size should be less then {0} MB in Demo version.");

	public static string DemoTimeExpired => LanguageService.IsArmenian ? "Ցուցադրական տարբերակի ժամկետը լրացել է" : (LanguageService.IsRussian ? "Demo version time expired" : "Demo version time expired");

	public static string InconsistencyInTotal => LanguageService.IsArmenian ? "Ընդհանուր գումարների անհամապատասխանություն" : (LanguageService.IsRussian ? "Несоответствие общих сумм" : "Inconsistency in Total amounts");

	public static string Directory => LanguageService.IsArmenian ? "Տեղեկատու" : (LanguageService.IsRussian ? "Справочник" : "Directory");

	public static string IsRequired => LanguageService.IsArmenian ? "Պարտադիր" : (LanguageService.IsRussian ? "Is required" : "Is required");

	public static string TaxRegime => LanguageService.IsArmenian ? "Հարկման ռեժիմ" : (LanguageService.IsRussian ? "Tax regime" : "Tax regime");

	public static string TaxRegimeStart => LanguageService.IsArmenian ? "Հարկման ռեժիմի սկիզբ" : (LanguageService.IsRussian ? "Tax regime start date" : "Tax regime start date");

	public static string FinalUse => LanguageService.IsArmenian ? "Վերջնական սպառում" : (LanguageService.IsRussian ? "Final use" : "Final use");

	/// <summary>
	/// EInvoicingCancelled through CanceleApproveDate label cancelled invoicing documents: a status
	/// word, two list titles and two date captions. CancelledDate is the date a cancellation was
	/// confirmed or rejected. CanceleApproveDate is the date of the cancellation itself.
	/// </summary>
	public static string EInvoicingCancelled => LanguageService.IsArmenian ? "Չեղյալ" : (LanguageService.IsRussian ? "Аннулированный" : "Cancelled");

	public static string EInvoicingCancelledAccDocs => LanguageService.IsArmenian ? "Չեղյալ հաշիվ վավերագրեր" : (LanguageService.IsRussian ? "Аннулированные расчетные документы" : "Cancelled accounting documents");

	public static string EInvoicingCancelledInvoices => LanguageService.IsArmenian ? "Չեղյալ հարկային հաշիվներ" : (LanguageService.IsRussian ? "Аннулированные налоговые накладные" : "Cancelled tax invoices");

	public static string CancelledDate => LanguageService.IsArmenian ? "Չեղարկումը հաստատելու/մերժելու ա/թ" : (LanguageService.IsRussian ? "Дата подтверждения/отклонения аннулирования" : "Date of confirmation/rejection of cancellation");

	public static string CanceleApproveDate => LanguageService.IsArmenian ? "Չեղյալ ճանաչման ա/թ" : (LanguageService.IsRussian ? "Дата анулирования" : "Cancellation date");

	/// <summary>
	/// NewForAddedFeature and UpdatedFeature are short lowercase tags. The Armenian and Russian
	/// forms of UpdatedFeature are abbreviations ending in a period.
	/// </summary>
	public static string NewForAddedFeature => LanguageService.IsArmenian ? "նոր" : (LanguageService.IsRussian ? "новый" : "new");

	public static string UpdatedFeature => LanguageService.IsArmenian ? "փոփոխ." : (LanguageService.IsRussian ? "обновл." : "updated");

	public static string TaxDocType => LanguageService.IsArmenian ? "Հաշվարկային փաստաթղթի տեսակ" : (LanguageService.IsRussian ? "Tax document type" : "Tax document type");

	public static string TaxDocTypes => LanguageService.IsArmenian ? "Հաշվարկային փաստաթղթի տեսակներ" : (LanguageService.IsRussian ? "" : "Tax document types");

	public static string ASWarningWindow => LanguageService.IsArmenian ? "Զգուշացումներ" : (LanguageService.IsRussian ? "Warnings" : "Warnings");

	/// <summary>
	/// This string and MarkingsAreExportedXML report which channel carried a marking-code export: a
	/// direct connection or an XML file.
	/// </summary>
	public static string MarkingsAreExportedDirectConnection => LanguageService.IsArmenian ? "Դրոշմավորման ծածկագրերն արտահանված են ուղիղ կապով" : (LanguageService.IsRussian ? "Коды маркировки экспортированы прямой связью" : "Markings are exported through direct connection");

	public static string MarkingsAreExportedXML => LanguageService.IsArmenian ? "Դրոշմավորման ծածկագրերն արտահանված են XML ֆայլով" : (LanguageService.IsRussian ? "Коды маркировки экспортированы при помощи XML файла" : "Markings are exported through XML");

	/// <summary>
	/// The caption carries the unit MB in all three languages, so any number shown with it reads as
	/// megabytes.
	/// </summary>
	public static string DBSize => LanguageService.IsArmenian ? "Պահոցի չափը (MB)" : (LanguageService.IsRussian ? "Размер базы (MB)" : "Database size (MB)");

	public static string ApiKeys => LanguageService.IsArmenian ? "REST API բանալիներ" : (LanguageService.IsRussian ? "REST API Keys" : "REST API Keys");

	public static string ApiKey => LanguageService.IsArmenian ? "API բանալի" : (LanguageService.IsRussian ? "API Key" : "API Key");

	/// <summary>
	/// The literal embeds \r\n, a carriage return plus line feed, so the message splits into two
	/// lines wherever the display honors line breaks. The second line tells the user the key is
	/// shown only once and must be copied before the window is closed.
	/// </summary>
	public static string MessageForAPIConnection => LanguageService.IsArmenian ? "API-ին միանալու համար անհրաժեշտ է արտաքին ծրագրին ուղարկել ստորև նշված գաղտնի բանալին (API Key):\r\nԳեներացնելուց հետո այն այլևս հնարավոր չէ տեսնել, խնդրում ենք պատճենել և պահպանել այն պատուհանը փակելուց առաջ:" : (LanguageService.IsRussian ? "To connect to the API, you need to send the following API Key to the external application.\r\nThis API key will only be shown once. Please copy and save it before closing the window." : "To connect to the API, you need to send the following API Key to the external application.\r\nThis API Key will only be shown once. Please copy and save it before closing the window.");

	/// <summary>
	/// This button caption goes with ApiKeys, ApiKey and MessageForAPIConnection above. Together
	/// they label the screen that produces a new key and shows it a single time.
	/// </summary>
	public static string GenerateNewApiKey => LanguageService.IsArmenian ? "Գեներ. նոր գաղտնի բանալի" : (LanguageService.IsRussian ? "Сгенерировать секретный ключ" : "Generate a new API Key");

	public static string Integrations => LanguageService.IsArmenian ? "Համակցումներ" : (LanguageService.IsRussian ? "Integrations" : "Integrations");

	public static string OperationNotSucceededTryAgain => LanguageService.IsArmenian ? "Գործողությունը չի հաջողվել։ Փորձեք ավելի ուշ" : (LanguageService.IsRussian ? "Операция не удалась. Пожалуйста, попробуйте позже." : "The operation failed. Please try again later.");

	public static string ViewNodes => LanguageService.IsArmenian ? "Դիտել տողերը" : (LanguageService.IsRussian ? "Посмотреть узлы" : "View rows");

	/// <summary>
	/// The three "caption's Id" labels here, plus SpecFieldCaptionId, name identifier fields for
	/// the captions of nodes, node codes and additional fields.
	/// </summary>
	public static string NodeCaptionId => LanguageService.IsArmenian ? "Հանգույցի անվանման Id" : (LanguageService.IsRussian ? "Идентификатор имени узла" : "Node's caption's Id");

	public static string CaptionId => LanguageService.IsArmenian ? "Անվանման Id" : (LanguageService.IsRussian ? "Идентификатор имени" : "Caption's Id");

	public static string CodeCaptionId => LanguageService.IsArmenian ? "Հանգույցի կոդի անվանման Id" : (LanguageService.IsRussian ? "Идентификатор наименования кода узла" : "Node's code's caption's Id");

	public static string SpecFieldCaptionId => LanguageService.IsArmenian ? "Լրացուցիչ դաշտի անվանման Id" : (LanguageService.IsRussian ? "Additional field caption's Id" : "Additional field caption's Id");

	/// <summary>
	/// {0} takes the earlier value that the new one is compared against. With a previous value of
	/// 10, the English text ends with: previous "10" value. The \" escapes put literal double
	/// quotes around the inserted value in every language.
	/// </summary>
	public static string NewValueMustBeGreaterThanOld => LanguageService.IsArmenian ? "Դաշտի արժեքը չպետք է լինի փոքր նախկին \"{0}\" արժեքից։" : (LanguageService.IsRussian ? "Значение поля не должно быть меньше предыдущего \"{0}\" значения." : " Value must not be smaller than the previous \"{0}\" value.");

	/// <summary>
	/// NewRegistered through InRiskOfBankruptcy label registration states, such as active,
	/// bankrupt, dissolved, merged, temporarily suspended or removed from accounting.
	/// </summary>
	public static string NewRegistered => LanguageService.IsArmenian ? "Նոր գրանցված" : (LanguageService.IsRussian ? "New registered" : "New registered");

	public static string Active => LanguageService.IsArmenian ? "Գործող" : (LanguageService.IsRussian ? "Active" : "Active");

	public static string Bankrupt => LanguageService.IsArmenian ? "Սնանկ" : (LanguageService.IsRussian ? "Bankrupt" : "Bankrupt");

	public static string Dissolved => LanguageService.IsArmenian ? "Լուծարված" : (LanguageService.IsRussian ? "Dissolved" : "Dissolved");

	public static string Died => LanguageService.IsArmenian ? "Մահացած" : (LanguageService.IsRussian ? "Died" : "Died");

	public static string IncorrectlyProvided => LanguageService.IsArmenian ? "Սխալմամբ տրամադրված" : (LanguageService.IsRussian ? "Incorrectly provided" : "Incorrectly provided");

	public static string DissolvedMerged => LanguageService.IsArmenian ? "Լուծարված-միաձուլված" : (LanguageService.IsRussian ? "Dissolved merged" : "Dissolved merged");

	public static string DissolvedUnited => LanguageService.IsArmenian ? "Լուծարված-միավորված" : (LanguageService.IsRussian ? "Dissolved united" : "Dissolved united");

	public static string TimedSuspended => LanguageService.IsArmenian ? "Ժամանակավոր դադարեցված" : (LanguageService.IsRussian ? "Timed suspended" : "Timed suspended");

	public static string DissolvedProcess => LanguageService.IsArmenian ? "Լուծարման գործընթացում" : (LanguageService.IsRussian ? "Dissolved process" : "Dissolved process");

	public static string ExtractedFromAccounting => LanguageService.IsArmenian ? "Հաշվառումից հանված" : (LanguageService.IsRussian ? "Extracted from accounting" : "Extracted from accounting");

	public static string InRiskOfBankruptcy => LanguageService.IsArmenian ? "Սնանկության վտանգի վարույթում գտնվող" : (LanguageService.IsRussian ? "In risk of bankruptcy" : "In risk of bankruptcy");

	public static string MobileLimit => LanguageService.IsArmenian ? "Շարժական սարքերի սահման" : (LanguageService.IsRussian ? "Mobile devices limit" : "Mobile devices limit");

	/// <summary>
	/// Extension through DocumentExtension caption an extension designer. They cover pages, groups
	/// and fields, and per-field options such as alignment, mobile visibility, value copying, date
	/// and number formats, tree selection and add buttons.
	/// </summary>
	public static string Extension => LanguageService.IsArmenian ? "Ընդլայնում" : (LanguageService.IsRussian ? "Расширения" : "Extension");

	public static string Pages => LanguageService.IsArmenian ? "Էջեր" : (LanguageService.IsRussian ? "Страницы" : "Pages");

	public static string Groups => LanguageService.IsArmenian ? "Խմբեր" : (LanguageService.IsRussian ? "Группы" : "Groups");

	public static string Fields => LanguageService.IsArmenian ? "Դաշտեր" : (LanguageService.IsRussian ? "Поля" : "Fields");

	public static string IsCollapsible => LanguageService.IsArmenian ? "Հնարավոր է փակել" : (LanguageService.IsRussian ? "Можно закрыть" : "Is collapsible");

	public static string IsClosed => LanguageService.IsArmenian ? "Փակ է" : (LanguageService.IsRussian ? "Закрыт" : "Is closed");

	public static string EditAttributes => LanguageService.IsArmenian ? "Խմբագրել հատկությունները" : (LanguageService.IsRussian ? "Редактировать свойства" : "Edit attributes");

	public static string HorizontalAlignment => LanguageService.IsArmenian ? "Հորիզոնական դիրքը" : (LanguageService.IsRussian ? "Горизонтальное положение" : "Horizontal alignment");

	public static string ShowInMobile => LanguageService.IsArmenian ? "Ցույց տալ մոբայլում" : (LanguageService.IsRussian ? "Показать на мобильном" : "Show in mobile");

	public static string FieldTypes => LanguageService.IsArmenian ? "Տիպեր" : (LanguageService.IsRussian ? "Типы поля" : "Field types");

	/// <summary>
	/// {0} receives the name of the field type whose attributes are being edited. Each language
	/// places it mid-sentence at its own position, and the single index serves all three.
	/// </summary>
	public static string EditFieldTypeAttributes => LanguageService.IsArmenian ? "Խմբագրել {0} տիպի դաշտի հատկությունները" : (LanguageService.IsRussian ? "Редактировать свойства поля типа {0}" : "Edit {0} type's attributes");

	public static string SaveValueOnCopy => LanguageService.IsArmenian ? "Պատճենվող դաշտ" : (LanguageService.IsRussian ? "Запомнить значение при копировании" : "Copy value");

	public static string ValidatorName => LanguageService.IsArmenian ? "Վալիդատորի անվանում" : (LanguageService.IsRussian ? "Имя валидатора" : "Validator's name");

	public static string UseLongDate => LanguageService.IsArmenian ? "Օգտագործել ամսաթվի երկար ֆորմատը" : (LanguageService.IsRussian ? "Использовать длинный формат даты" : "Use long date");

	public static string Length => LanguageService.IsArmenian ? "Երկարություն" : (LanguageService.IsRussian ? "Длина" : "Length");

	public static string AllowNegativeNumbers => LanguageService.IsArmenian ? "Թույլատրել բացասական արժեքներ" : (LanguageService.IsRussian ? "Разрешить отрицательные значения" : "Allow negative numbers");

	public static string UseCurrencyFormat => LanguageService.IsArmenian ? "Օգտագործեք արժույթի ձևաչափը" : (LanguageService.IsRussian ? "Использовать формат валюты" : "Use currency format");

	public static string ShowInLeftSide => LanguageService.IsArmenian ? "Ցուցադրել ձախ մասում" : (LanguageService.IsRussian ? "Показать слева" : "Show in left side");

	public static string AddTrailingSpaces => LanguageService.IsArmenian ? "Ավելացնել բացատներ վերջում" : (LanguageService.IsRussian ? "Добавить пробелы в конце" : "Add Trailing Spaces");

	public static string ShowSeconds => LanguageService.IsArmenian ? "Ցուցադրել վայրկյանները" : (LanguageService.IsRussian ? "Показать секунды" : "Show Seconds");

	public static string TreeName => LanguageService.IsArmenian ? "Ծառի անուն" : (LanguageService.IsRussian ? "Название дерева" : "Tree's name");

	public static string OnlyLeafs => LanguageService.IsArmenian ? "Միայն վերջին մակարդակը" : (LanguageService.IsRussian ? "Только листья" : "Only leafs");

	public static string AllowAdditionButtons => LanguageService.IsArmenian ? "Թույլատրել ավելացման /խմբագրման կոճակները" : (LanguageService.IsRussian ? "Разрешить кнопки добавления" : "Allow Addition Buttons");

	public static string DocumentExtension => LanguageService.IsArmenian ? "Փաստաթղթի ընդլայնում" : (LanguageService.IsRussian ? "Расширение документа" : "Document's extension");

	/// <summary>
	/// UserResources, UserResource, NameArm and ResourcesCaption label a user-maintained list of
	/// text resources. NameArm captions the Armenian name column.
	/// </summary>
	public static string UserResources => LanguageService.IsArmenian ? "Օգտագործողի տեքստային ռեսուրսներ" : (LanguageService.IsRussian ? "Пользовательские ресурсы" : "User's text resources");

	public static string UserResource => LanguageService.IsArmenian ? "Օգտագործողի տեքստային ռեսուրս" : (LanguageService.IsRussian ? "Пользовательский ресурс" : "User's text resource");

	public static string NameArm => LanguageService.IsArmenian ? "Անվանում (հայերեն)" : (LanguageService.IsRussian ? "Наименование (армянский)" : "Name (armenian)");

	public static string ResourcesCaption => LanguageService.IsArmenian ? "Ռեսուրսներ" : (LanguageService.IsRussian ? "Ресурсы" : "Resources");

	public static string MustRelogin => LanguageService.IsArmenian ? "Անհրաժեշտ է կրկին մուտք գործել ծրագիր" : (LanguageService.IsRussian ? "You need to log in to the app again" : "You need to log in to the app again");

	/// <summary>
	/// DropDownTypes through FileDialog name the kinds of selection controls a field can use: a
	/// drop-down with a comment, a multi-select drop-down and a file dialog.
	/// </summary>
	public static string DropDownTypes => LanguageService.IsArmenian ? "Ընտրման ցուցակի տիպեր" : (LanguageService.IsRussian ? "Тип раскрывающегося списка" : "Drop downs' types");

	public static string DropDownComment => LanguageService.IsArmenian ? "Մեկնաբանությամբ ընտրման ցուցակ" : (LanguageService.IsRussian ? "Аннотированный список выбора" : "Drop down comment");

	public static string MultiSelectDropDown => LanguageService.IsArmenian ? "Բազմակի ընտրման ցուցակ" : (LanguageService.IsRussian ? "Список множественного выбора" : "Multi select drop down");

	public static string FileDialog => LanguageService.IsArmenian ? "Ֆայլի դիալոգ" : (LanguageService.IsRussian ? "Диалоговое окно файла" : "File's dialog");

	/// <summary>
	/// {0} is the table name. In the Armenian branch, a suffix is attached directly after {0} with
	/// no space between them, so the argument should be a bare name without trailing spaces.
	/// </summary>
	public static string GridHasRowsWithEmptyCode => LanguageService.IsArmenian ? "{0}ի աղյուսակում առկա են դատարկ կոդով կամ անվանումով տողեր" : (LanguageService.IsRussian ? "Таблица {0} содержит столбцы с пустым кодом или именем." : "There are rows with empty code value in {0} tables");

	public static string HideCaption => LanguageService.IsArmenian ? "Չցուցադրել անվանումը" : (LanguageService.IsRussian ? "Закрыть заголовок" : "Hide caption");

	public static string StoreValue => LanguageService.IsArmenian ? "Հիշել արժեքը" : (LanguageService.IsRussian ? "Запомнить значение" : "Save value");

	/// <summary>
	/// There are three placeholders: {0} table, {1} code, {2} row. The Russian and English wording
	/// mentions row {2} first, then code {1}, then table {0}. Callers still pass the arguments in
	/// index order, because string.Format places each by its index. For example, "Goods", "A1", 3
	/// yields "...in row 3 with code A1 in table Goods..." in English.
	/// </summary>
	public static string DocExtensionFieldTypeNotConfigured => LanguageService.IsArmenian ? "{0}ի աղյուսակի {1} կոդով {2} տողի  \"Տիպ\" սյան հատկությունները լրացված չեն։" : (LanguageService.IsRussian ? "Свойства столбца \"Тип\" в строке {2} с кодом {1} в таблице {0} не заполнены." : "The properties of the \"Type\" column in row {2} with code {1} in table {0} are not populated.");

	/// <summary>
	/// There are five placeholders, {0} through {4}: the table lacking the value, the source table,
	/// the row, the column and the value itself. A string.Format call with fewer than five
	/// arguments throws FormatException, because index 4 has nothing to match. Extra arguments are
	/// ignored.
	/// </summary>
	public static string ValueNotExistsInGrid => LanguageService.IsArmenian ? "{0} աղյուսակում առկա չէ {1}ի աղյուսակի {2} տողի {3} սյան նշված {4} արժեքը" : (LanguageService.IsRussian ? "Указанное значение {4} в строке {2} столбца {3} таблицы {1} отсутствует в таблице {0}." : "The specified value {4} in row {2} of column {3} of table {1} does not exist in table {0}.");

	public static string DeleteExtension => LanguageService.IsArmenian ? "Հեռացնել ընդլայնումը" : (LanguageService.IsRussian ? "Удалить расширение" : "Delete extension");

	/// <summary>
	/// DocumentDoesNotHaveEMarks through ExportEMarkCodes cover the marking-code export action: its
	/// caption, the message for an empty list and the success message.
	/// </summary>
	public static string DocumentDoesNotHaveEMarks => LanguageService.IsArmenian ? "Արտահանվող դրոշմավորման ծածկագրերի ցանկը դատարկ է" : (LanguageService.IsRussian ? "Список экспортируемых кодов маркировки пуст" : "The list of exported markings is empty");

	public static string EMarkCodesExported => LanguageService.IsArmenian ? "Դրոշմավորման ծածկագրերն արտահանված են" : (LanguageService.IsRussian ? "Коды маркировки экспортированы" : "Markings are exported");

	public static string ExportEMarkCodes => LanguageService.IsArmenian ? "Արտահանել դրոշմավորման ծածկագրերը" : (LanguageService.IsRussian ? "Экспортировать коды маркировки" : "Export marking code");

	/// <summary>
	/// {0} takes the number of errors. With 3, the English branch produces "Errors count 3".
	/// </summary>
	public static string ErrorsCount => LanguageService.IsArmenian ? "Սխալների քանակ {0}" : (LanguageService.IsRussian ? "Число ошибок {0}" : "Errors count {0}");

	/// <summary>
	/// The caption states the unit as seconds, so an entered value of 30 means one check every
	/// thirty seconds.
	/// </summary>
	public static string CheckFrequencyInSeconds => LanguageService.IsArmenian ? "Ստուգման հաճախականություն վայրկյաններով" : (LanguageService.IsRussian ? "Check frequency in seconds" : "Check frequency in seconds");

	/// <summary>
	/// This edit caption and CreateUserDefinedFields are a pair of labels for additional fields:
	/// one for defining them, one for editing them.
	/// </summary>
	public static string EditUserDefinedFields => LanguageService.IsArmenian ? "Խմբագրել լրացուցիչ դաշտերը" : (LanguageService.IsRussian ? "Редактировать пользовательских полей" : "Edit additional fields");

	public static string CreateUserDefinedFields => LanguageService.IsArmenian ? "Նկարագրել լրացուցիչ դաշտեր" : (LanguageService.IsRussian ? "Create additional fields" : "Create additional fields");

	public static string OptionsDevices => LanguageService.IsArmenian ? "Սարքավորումներ" : (LanguageService.IsRussian ? "Оборудование" : "Devices");

	/// <summary>
	/// These two captions name the two export routes for marking codes: writing an XML file, or
	/// sending the codes to a tax system.
	/// </summary>
	public static string EMarksExportAsXML => LanguageService.IsArmenian ? "Դրոշմավորման ծածկագրերի XML արտահանում" : (LanguageService.IsRussian ? "Экспорт кодов маркировки в формате XML" : "XML export of marking codes");

	public static string EMarksExportToEInvoicing => LanguageService.IsArmenian ? "Դրոշմավորման ծածկագրերի արտահանում հարկային ծրագիր" : (LanguageService.IsRussian ? "Экспорт кодов маркировки в налоговую программу" : "Exporting marking codes to a tax system");

	public static string DocNotFoundInEInvoicing => LanguageService.IsArmenian ? "Փաստաթուղթը e-invoicing համակարգում չի գտնվել" : (LanguageService.IsRussian ? "Документ не найден в системе e-Invoicing" : "The document was not found in the e-invoicing system");

	public static string ScannerOptions => LanguageService.IsArmenian ? "Սկաների պարամետրեր" : (LanguageService.IsRussian ? "Параметры сканера штрихкода" : "Scanner options");

	public static string RefreshBanks => LanguageService.IsArmenian ? "Բանկեր տեղեկատուի թարմացում" : (LanguageService.IsRussian ? "Обновление справочника Банки" : "Bank directory update");

	/// <summary>
	/// DialogValuesGroups through ValuesGroupName label named groups of values stored for a filter
	/// window. They are shown in plural and singular forms, along with the window's name and the
	/// group's name.
	/// </summary>
	public static string DialogValuesGroups => LanguageService.IsArmenian ? "Ֆիլտրման պատուհանի արժեքների խմբեր" : (LanguageService.IsRussian ? "Dialog's values' groups" : "Dialog's values' groups");

	public static string DialogValuesGroup => LanguageService.IsArmenian ? "Ֆիլտրման պատուհանի արժեքների խումբ" : (LanguageService.IsRussian ? "Dialog's values' group" : "Dialog's values' group");

	public static string DialogName => LanguageService.IsArmenian ? "Ֆիլտրման պատուհանի անվանում" : (LanguageService.IsRussian ? "Dialog's name" : "Dialog's name");

	public static string ValuesGroupName => LanguageService.IsArmenian ? "Արժեքների խմբի անվանում" : (LanguageService.IsRussian ? "Values' group's name" : "Values' group's name");

	/// <summary>
	/// {0} is the barcode that matched no product. It opens the Armenian sentence but closes the
	/// English one, and one index covers both word orders.
	/// </summary>
	public static string ErrBarCodeNotExist => LanguageService.IsArmenian ? "{0} գծիկավոր կոդով ապրանք գոյություն չունի" : (LanguageService.IsRussian ? "Товар со штрихкодом {0} не существует" : "Product does not exist with {0} bar code");

	public static string SearchByBarcode => LanguageService.IsArmenian ? "Փնտրել գծ. կոդով" : (LanguageService.IsRussian ? "Поиск по штрихкоду" : "Search by barcode");

	/// <summary>
	/// This is a shortened variant of SearchByBarcode, with an abbreviated literal in each
	/// language.
	/// </summary>
	public static string SearchByBarCodeShort => LanguageService.IsArmenian ? "Փն. գծ. կոդ" : (LanguageService.IsRussian ? "Поиск (ШК)" : "Find BarCode");
}
