/*
 * Supplies user-interface text in Armenian, Russian and English through static read-only
 * properties of Resources, covering printing, waybills, grids, selection, import, backup and
 * search. Each getter checks LanguageService.IsArmenian first, then IsRussian, and falls back to
 * English when neither flag is set, so Armenian wins if both flags are true. Nothing is cached:
 * every property is expression-bodied, so each read checks the flags again and a language change
 * shows on the next read, while a string a caller already stored stays in the old language. Some
 * texts hold {0} and {1} placeholders and need arguments from string.Format or a similar call.
 */
using QuataVik.SME.Common.Services;

namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// Read this property each time the label is shown rather than keeping it in a field, because
    /// only a fresh read checks the LanguageService flags again and follows a language switch.
    /// </summary>
    public static string ShowLinesInPrintForms => LanguageService.IsArmenian
        ? "Բերել վանդակների եզրագծերը տպվող ձևում"
        : LanguageService.IsRussian
            ? "Выводить границы ячеек таблицы"
            : "Show gridlines in printable forms";

    /// <summary>
    /// ActivateWayBill and CloseWayBill form a pair of action labels, and WayBill gives the noun
    /// alone, so a caller can build a title from WayBill without repeating either action text.
    /// </summary>
    public static string ActivateWayBill => LanguageService.IsArmenian
        ? "Ակտիվացնել բեռնագիրը"
        : LanguageService.IsRussian
            ? "Активировать накладную"
            : "Activate Waybill";

    public static string CloseWayBill => LanguageService.IsArmenian
        ? "Ավարտել բեռնագիրը"
        : LanguageService.IsRussian
            ? "Закончить накладную"
            : "Close Waybill";

    public static string RSCreateInvoice => LanguageService.IsArmenian
        ? "Դուրս գրել Հ/Ա"
        : LanguageService.IsRussian
            ? "Выписать с/ф"
            : "Create invoice";

    /// <summary>
    /// All three branches return the same text, so the language flags never change this result; the
    /// nested conditional only gives it the same layout as the other properties.
    /// </summary>
    public static string RSGE => LanguageService.IsArmenian
        ? "RS.GE"
        : LanguageService.IsRussian
            ? "RS.GE"
            : "RS.GE";

    public static string RSSendInvoice => LanguageService.IsArmenian
        ? "Ուղարկել Հ/Ա գնորդին"
        : LanguageService.IsRussian
            ? "Отправить с/ф покупателю"
            : "Send invoice";

    public static string WayBill => LanguageService.IsArmenian
        ? "Բեռնագիր"
        : LanguageService.IsRussian
            ? "Накладная"
            : "Waybill";

    /// <summary>
    /// Returns a single short word with no spaces around it, so a caller that joins it with other
    /// text has to add the spacing itself in every language.
    /// </summary>
    public static string At => LanguageService.IsArmenian
        ? "առ"
        : LanguageService.IsRussian
            ? "для"
            : "at";

    public static string Copy => LanguageService.IsArmenian
        ? "Պատճենել"
        : LanguageService.IsRussian
            ? "Копировать"
            : "Copy";

    public static string Edit => LanguageService.IsArmenian
        ? "Խմբագրել"
        : LanguageService.IsRussian
            ? "Изменить"
            : "Edit";

    public static string NewAdd => LanguageService.IsArmenian
        ? "Ավելացնել"
        : LanguageService.IsRussian
            ? "Добавить"
            : "Add";

    public static string RowSelection => LanguageService.IsArmenian
        ? "Տողի ընտրություն"
        : LanguageService.IsRussian
            ? "Выбор строки"
            : "Row Selection";

    /// <summary>
    /// Holds no placeholder, so it can be shown as it is, unlike ValueIsNegativeWithName below,
    /// which needs one argument.
    /// </summary>
    public static string ValueDoesNotExistInTheList => LanguageService.IsArmenian
        ? "Արժեքը բացակայում է ցուցակից"
        : LanguageService.IsRussian
            ? "Значение отсутствует из списка"
            : "Value does not exist in the list";

    /// <summary>
    /// Format string with one argument, the field name, which \" puts in double quotes in all three
    /// languages; for example string.Format(ValueIsNegativeWithName, "Amount") in English gives
    /// "Amount" value is negative with the quotes kept. Calling string.Format with no argument
    /// throws FormatException, because index 0 then has nothing to fill it.
    /// </summary>
    public static string ValueIsNegativeWithName => LanguageService.IsArmenian
        ? "\"{0}\" դաշտի արժեքը բացասական է"
        : LanguageService.IsRussian
            ? "Значение поля \"{0}\" отрицательное"
            : "\"{0}\" value is negative";

    public static string View => LanguageService.IsArmenian
        ? "Դիտել"
        : LanguageService.IsRussian
            ? "Просмотр"
            : "View";

    public static string DiagramKind => LanguageService.IsArmenian
        ? "Դիագրամի տեսակ"
        : LanguageService.IsRussian
            ? "Вид диаграммы"
            : "Diagram kind";

    /// <summary>
    /// Takes one argument, the list name. The Armenian and Russian texts put {0} in double quotes
    /// and the English text does not, so with "Customers" English gives Customers list is empty,
    /// while Russian gives Список "Customers" пуст.
    /// </summary>
    public static string NamedListIsEpmty => LanguageService.IsArmenian
        ? "\"{0}\" ցուցակը դատարկ է"
        : LanguageService.IsRussian
            ? "Список \"{0}\" пуст"
            : "{0} list is empty";

    /// <summary>
    /// The same "{0}/{1}" pattern in every language; the two arguments print in the order given, so
    /// string.Format(StatusRows, 5, 120) gives "5/120", and swapping them gives "120/5".
    /// </summary>
    public static string StatusRows => LanguageService.IsArmenian
        ? "{0}/{1}"
        : LanguageService.IsRussian
            ? "{0}/{1}"
            : "{0}/{1}";

    public static string CaseSensitive => LanguageService.IsArmenian
        ? "Տարբերել տառաչափը"
        : LanguageService.IsRussian
            ? "С учетом регистра"
            : "Case sensitive";

    /// <summary>
    /// The English comparison-operator names are uppercase keywords such as BETWEEN and LIKE, while
    /// the Armenian and Russian texts are ordinary words. Code that checks a chosen label against a
    /// literal like "LIKE" therefore matches only in English, and operators are best told apart by
    /// something other than their displayed text.
    /// </summary>
    public static string CompareOpBetween => LanguageService.IsArmenian
        ? "Միջև"
        : LanguageService.IsRussian
            ? "Между"
            : "BETWEEN";

    public static string CompareOpEmpty => LanguageService.IsArmenian
        ? "Դատարկ"
        : LanguageService.IsRussian
            ? "Пусто"
            : "EMPTY";

    /// <summary>
    /// A plain message with no placeholder, so it cannot name the bad operator or value; a caller
    /// that wants to show them has to add that text itself.
    /// </summary>
    public static string CompareOpInvalidCondition => LanguageService.IsArmenian
        ? "Սխալ գործողություն կամ արժեք"
        : LanguageService.IsRussian
            ? "Неверное действие или значение"
            : "Invalid operation or parameter value";

    public static string CompareOpLike => LanguageService.IsArmenian
        ? "Ընդգրկում է"
        : LanguageService.IsRussian
            ? "Содержит"
            : "LIKE";

    public static string CompareOpNotEmpty => LanguageService.IsArmenian
        ? "Ոչ դատարկ"
        : LanguageService.IsRussian
            ? "Не пусто"
            : "NOT EMPTY";

    public static string CompareOpNotLike => LanguageService.IsArmenian
        ? "Չի ընդգրկում"
        : LanguageService.IsRussian
            ? "Не содержит"
            : "NOT LIKE";

    /// <summary>
    /// PreserveSelection, SelectByCondition and UnSelectByCondition are separate labels, so each
    /// can be placed on its own control; none of them holds a placeholder.
    /// </summary>
    public static string PreserveSelection => LanguageService.IsArmenian
        ? "Պահպանել նախկին նշումները"
        : LanguageService.IsRussian
            ? "Сохранить предварительно помеченные строки"
            : "Preserve previous selection";

    public static string SelectByCondition => LanguageService.IsArmenian
        ? "Նշել ըստ պայմանի"
        : LanguageService.IsRussian
            ? "Установить пометки по условию"
            : "Select by condition";

    public static string ClearWord => LanguageService.IsArmenian
        ? "Մաքրել"
        : LanguageService.IsRussian
            ? "Очистить"
            : "Clear";

    public static string UnSelectByCondition => LanguageService.IsArmenian
        ? "Հանել նշումն ըստ պայմանի"
        : LanguageService.IsRussian
            ? "Снять пометки по условию"
            : "Deselect by condition";

    public static string Close => LanguageService.IsArmenian
        ? "Փակել"
        : LanguageService.IsRussian
            ? "Закрыть"
            : "Close";

    /// <summary>
    /// DocumentGridMode is the caption, and DocumentGridModeDialog and DocumentGridModeRow are the
    /// two option texts that follow it; the Russian caption is shortened with a period, so it is
    /// shorter than a literal translation.
    /// </summary>
    public static string DocumentGridMode => LanguageService.IsArmenian
        ? "Ցուցակի ռեժիմ"
        : LanguageService.IsRussian
            ? "Режим редакт. списка"
            : "Grid mode";

    public static string DocumentGridModeDialog => LanguageService.IsArmenian
        ? "Դիալոգ"
        : LanguageService.IsRussian
            ? "Диалог"
            : "Dialog";

    public static string DocumentGridModeRow => LanguageService.IsArmenian
        ? "Տող"
        : LanguageService.IsRussian
            ? "Строка"
            : "Row";

    /// <summary>
    /// Full sentences ending in a period in each language and free of braces, so the text can also
    /// go through string.Format unchanged.
    /// </summary>
    public static string ErrorInSave => LanguageService.IsArmenian
        ? "Գրանցման սխալ: Լրացրեք պարտադիր դաշտերը և ստուգեք դաշտերում լրացված արժեքները:"
        : LanguageService.IsRussian
            ? "Ошибка при проведении. Заполните обязательные поля и проверьте корректность значений."
            : "Save failed. Check required fields and filled data.";

    /// <summary>
    /// In Armenian and Russian this text equals the one from Export further down; only in English
    /// do they differ, "Export to" against "Export", so the two labels look the same unless English
    /// is active.
    /// </summary>
    public static string ExportTo => LanguageService.IsArmenian
        ? "Արտահանել"
        : LanguageService.IsRussian
            ? "Экспорт"
            : "Export to";

    /// <summary>
    /// The product names Excel and Word stay in Latin script inside the Armenian and Russian texts
    /// as well.
    /// </summary>
    public static string ExportToExcel => LanguageService.IsArmenian
        ? "Արտահանել Excel"
        : LanguageService.IsRussian
            ? "Экспорт в Excel"
            : "Export to Excel";

    public static string ExportToWord => LanguageService.IsArmenian
        ? "Արտահանել Word"
        : LanguageService.IsRussian
            ? "Экспорт в Word"
            : "Export to Word";

    public static string Operations => LanguageService.IsArmenian
        ? "Գործողություններ"
        : LanguageService.IsRussian
            ? "Операции"
            : "Operations";

    public static string Print => LanguageService.IsArmenian
        ? "Տպել"
        : LanguageService.IsRussian
            ? "Печать"
            : "Print";

    /// <summary>
    /// A confirmation prompt with no placeholder, so it never names which window is closing.
    /// </summary>
    public static string QuestionWhenCloseWindow => LanguageService.IsArmenian
        ? "Հաստատեք պատուհանի փակելը"
        : LanguageService.IsRussian
            ? "Подтверждение закрытия окна"
            : "Confirm closing the window";

    public static string Reload => LanguageService.IsArmenian
        ? "Վերաբեռնել"
        : LanguageService.IsRussian
            ? "Перечитать"
            : "Reload";

    /// <summary>
    /// SaveAndClose and SaveAndNew use title-case English ("Save And Close"), while most
    /// neighbouring English labels capitalise only the first word.
    /// </summary>
    public static string SaveAndClose => LanguageService.IsArmenian
        ? "Հիշել և փակել"
        : LanguageService.IsRussian
            ? "Сохранить и закрыть"
            : "Save And Close";

    public static string SaveAndNew => LanguageService.IsArmenian
        ? "Հիշել և նոր"
        : LanguageService.IsRussian
            ? "Сохранить и создать"
            : "Save And New";

    public static string Color => LanguageService.IsArmenian
        ? "Գույն"
        : LanguageService.IsRussian
            ? "Цвет"
            : "Color";

    /// <summary>
    /// Deselect, Invert and SelectAll are the three whole-grid selection actions; Invert reads
    /// "Invert selection" in English though the property name is one word.
    /// </summary>
    public static string Deselect => LanguageService.IsArmenian
        ? "Հանել նշումը"
        : LanguageService.IsRussian
            ? "Снять пометки"
            : "Deselect";

    public static string Invert => LanguageService.IsArmenian
        ? "Հակառակ նշել"
        : LanguageService.IsRussian
            ? "Обратить выделение"
            : "Invert selection";

    public static string SelectAll => LanguageService.IsArmenian
        ? "Նշել բոլորը"
        : LanguageService.IsRussian
            ? "Выделить все"
            : "Select all";

    /// <summary>
    /// FitToPage in English is short, while the Armenian and Russian texts spell out fitting to the
    /// width of one page, so label widths differ a lot between languages.
    /// </summary>
    public static string FitToPage => LanguageService.IsArmenian
        ? "Տեղավորել մեկ էջի լայնքով"
        : LanguageService.IsRussian
            ? "Разместить на ширине одной страницы"
            : "Fit to page";

    /// <summary>
    /// The four margin labels are single side names (Bottom, Left, Right, Top) with no unit or
    /// value, so a caller has to supply the number and unit next to them.
    /// </summary>
    public static string MarginBottom => LanguageService.IsArmenian
        ? "Ստորին"
        : LanguageService.IsRussian
            ? "Нижнее"
            : "Bottom";

    public static string MarginLeft => LanguageService.IsArmenian
        ? "Ձախ"
        : LanguageService.IsRussian
            ? "Левое"
            : "Left";

    public static string MarginRight => LanguageService.IsArmenian
        ? "Աջ"
        : LanguageService.IsRussian
            ? "Правое"
            : "Right";

    public static string MarginTop => LanguageService.IsArmenian
        ? "Վերին"
        : LanguageService.IsRussian
            ? "Верхнее"
            : "Top";

    /// <summary>
    /// OptionPrintDate, OptionPrintHeader and OptionPrintPageNumbers are separate option labels;
    /// OptionPrintHeader reads "Print parameters values" in English even though its name says
    /// header.
    /// </summary>
    public static string OptionPrintDate => LanguageService.IsArmenian
        ? "Տպել ամսաթիվը"
        : LanguageService.IsRussian
            ? "Печать текущей даты"
            : "Print date";

    public static string OptionPrintHeader => LanguageService.IsArmenian
        ? "Տպել պարամետրերը"
        : LanguageService.IsRussian
            ? "Печать параметров"
            : "Print parameters values";

    public static string OptionPrintPageNumbers => LanguageService.IsArmenian
        ? "Տպել էջերի համարները"
        : LanguageService.IsRussian
            ? "Печать нумерации страниц"
            : "Print page numbers";

    /// <summary>
    /// PaperLandscape and PaperPortrait are the two option texts under the PaperOrientation
    /// caption, and PaperMargins captions the four margin labels above.
    /// </summary>
    public static string PaperLandscape => LanguageService.IsArmenian
        ? "Լայնքով"
        : LanguageService.IsRussian
            ? "Альбомная"
            : "Landscape";

    public static string PaperMargins => LanguageService.IsArmenian
        ? "Էջի սահմանները"
        : LanguageService.IsRussian
            ? "Поля страницы"
            : "Paper margins";

    public static string PaperOrientation => LanguageService.IsArmenian
        ? "Թղթի ուղղվածությունը"
        : LanguageService.IsRussian
            ? "Ориентация страницы"
            : "Paper օrientation";

    public static string PaperPortrait => LanguageService.IsArmenian
        ? "Երկայնքով"
        : LanguageService.IsRussian
            ? "Книжная"
            : "Portrait";

    public static string PrintEnablePageBreaks => LanguageService.IsArmenian
        ? "Հաշվի առնել Էջերի ընդհատումները"
        : LanguageService.IsRussian
            ? "Учитывать разрыв страниц"
            : "Enable page breaks";

    public static string PrintFilterCondition => LanguageService.IsArmenian
        ? "Տպել ֆիլտրման պայմանները"
        : LanguageService.IsRussian
            ? "Печать условий фильтрации"
            : "Print rows filter condition";

    /// <summary>
    /// PrintTitleAlways, PrintTitleDoNotPrint and PrintTitleIfOpen form a three-way choice; the
    /// property names say title while the English texts talk about printing, and the Russian IfOpen
    /// text speaks of parameters not being hidden.
    /// </summary>
    public static string PrintTitleAlways => LanguageService.IsArmenian
        ? "Տպել միշտ"
        : LanguageService.IsRussian
            ? "Печатать всегда"
            : "Print always";

    public static string PrintTitleDoNotPrint => LanguageService.IsArmenian
        ? "Չտպել"
        : LanguageService.IsRussian
            ? "Не печатать"
            : "Do not print";

    public static string PrintTitleIfOpen => LanguageService.IsArmenian
        ? "Տպել եթե երևում են"
        : LanguageService.IsRussian
            ? "Печатать если параметры не скрыты"
            : "Print if visible";

    public static string PreviewOptions => LanguageService.IsArmenian
        ? "Տպելու դրույթներ"
        : LanguageService.IsRussian
            ? "Настройка печати"
            : "Printing options";

    public static string ChangePassword => LanguageService.IsArmenian
        ? "Գաղտնաբառի փոփոխություն"
        : LanguageService.IsRussian
            ? "Изменение пароля"
            : "Change password";

    public static string ConfirmPassword => LanguageService.IsArmenian
        ? "Հաստատել գաղտնաբառը"
        : LanguageService.IsRussian
            ? "Подтверждение пароля"
            : "Confirm password";

    public static string NewPassword => LanguageService.IsArmenian
        ? "Նոր գաղտնաբառ"
        : LanguageService.IsRussian
            ? "Новый пароль"
            : "New password";

    public static string OldPassword => LanguageService.IsArmenian
        ? "Հին գաղտնաբառ"
        : LanguageService.IsRussian
            ? "Текущий пароль"
            : "Old password";

    /// <summary>
    /// Takes two arguments in order: the data version for {0} and the program version for {1}. For
    /// example string.Format(DBVersOlderThenExeVers, 7, 9) in English gives Your data version (7)
    /// is older than program version (9).
    /// </summary>
    public static string DBVersOlderThenExeVers => LanguageService.IsArmenian
        ? "Ձեր տվյալների տարբերակը ({0}) ավելի հին է քան համակարգի տարբերակը ({1})"
        : LanguageService.IsRussian
            ? "Версия ({0}) ваших данных более поздняя, чем версия ({1}) системы"
            : "Your data version ({0}) is older than program version ({1})";

    /// <summary>
    /// TheDatabaseIsCreating and TheDatabaseIsUpdating are progress texts with no placeholder; the
    /// Armenian and Russian updating texts speak of bringing the data in line with the current
    /// version, while English says only "Updating database".
    /// </summary>
    public static string TheDatabaseIsCreating => LanguageService.IsArmenian
        ? "Ստեղծվում է տվյալների պահոց"
        : LanguageService.IsRussian
            ? "Идет процесс создания базы данных"
            : "Creating database";

    public static string TheDatabaseIsUpdating => LanguageService.IsArmenian
        ? "Տվյալները համապատասխանեցվում են ընթացիկ տարբերակին"
        : LanguageService.IsRussian
            ? "Идет процесс соответствия данных текущей версии"
            : "Updating database";

    /// <summary>
    /// The operators sit at line ends here, but the conditional operator is right-associative, so
    /// this reads as IsArmenian ? Armenian : (IsRussian ? Russian : English), the same order of
    /// checks as the multi-line properties.
    /// </summary>
    public static string AllRows => LanguageService.IsArmenian ? "Բոլոր տողեր" :
        LanguageService.IsRussian ? "Все строки" :
        "All rows";

    public static string DocumentsImportMode => LanguageService.IsArmenian
        ? "Փաստաթղթերի ներմուծման եղանակ"
        : LanguageService.IsRussian
            ? "Способы импорта документов"
            : "Import documents";

    public static string File => LanguageService.IsArmenian ? "Ֆայլ" :
        LanguageService.IsRussian ? "Файл" :
        "File";

    public static string Import => LanguageService.IsArmenian ? "Ներմուծել" :
        LanguageService.IsRussian ? "Импорт" :
        "Import";

    /// <summary>
    /// Two arguments: {0} is the count of items loaded and {1} the count of errors, so
    /// string.Format(ImportCompletedWithErrors, 48, 2) in English gives Import completed.
    /// Successfully imported 48. Errors count 2.
    /// </summary>
    public static string ImportCompletedWithErrors => LanguageService.IsArmenian
        ? "Ներմուծումը ավարտված է: Բարեհաջող {0}: Սխալների քանակը {1}:"
        : LanguageService.IsRussian
            ? "Импорт данных завершена! Загружено {0}. Число ошибок {1}"
            : "Import completed. Successfully imported {0}. Errors count {1}.";

    public static string ImportDataType => LanguageService.IsArmenian
        ? "Ներմուծվող տվյալների տեսակ"
        : LanguageService.IsRussian
            ? "Вид импортируемых данных"
            : "Import data type";

    public static string Imported => LanguageService.IsArmenian
        ? "Ներմուծված է"
        : LanguageService.IsRussian
            ? "Импортирован"
            : "Imported";

    public static string ImportedData => LanguageService.IsArmenian
        ? "Ներմուծվող տվյալները"
        : LanguageService.IsRussian
            ? "Импортируемые данные"
            : "Imported data";

    /// <summary>
    /// Holds no placeholder, unlike ImportCompletedWithErrors, so the error count has to be shown
    /// next to it rather than inside it.
    /// </summary>
    public static string ImportErrorsCount => LanguageService.IsArmenian
        ? "Սխալների քանակ"
        : LanguageService.IsRussian
            ? "Число обнаруженных ошибок"
            : "Import errors count";

    public static string ImportProgress => LanguageService.IsArmenian
        ? "Ներմուծման առաջընթաց"
        : LanguageService.IsRussian
            ? "Прогресс импорта"
            : "ImportProgress";

    public static string ImportSuccessfullyCompleted => LanguageService.IsArmenian
        ? "Ներմուծումը բարեհաջող ավարտված է"
        : LanguageService.IsRussian
            ? "Загрузка данных завершена"
            : "Import successfully completed";

    /// <summary>
    /// LineInFile and PositionInRow are column-style labels with no placeholder, so the line number
    /// and position are shown next to them.
    /// </summary>
    public static string LineInFile => LanguageService.IsArmenian
        ? "Տող ֆայլում"
        : LanguageService.IsRussian
            ? "Строка в файле"
            : "Line in file";

    public static string NotProcessed => LanguageService.IsArmenian
        ? "Չմշակված"
        : LanguageService.IsRussian
            ? "Не обработан"
            : "Not processed";

    public static string Number => LanguageService.IsArmenian ? "Համար" :
        LanguageService.IsRussian ? "Номер" :
        "Number";

    public static string Open => LanguageService.IsArmenian ? "Բացել" :
        LanguageService.IsRussian ? "Открыть" :
        "Open";

    public static string Options => LanguageService.IsArmenian ? "Դրույթներ" :
        LanguageService.IsRussian ? "Настройки" :
        "Options";

    public static string PositionInRow => LanguageService.IsArmenian
        ? "Դիրք տողում"
        : LanguageService.IsRussian
            ? "Позиция в строке"
            : "Position in row";

    public static string PreserveState => LanguageService.IsArmenian
        ? "Պահպանել վիճակը"
        : LanguageService.IsRussian
            ? "Сохранить состояние"
            : "Preserve State";

    public static string Quantity => LanguageService.IsArmenian ? "Քանակ" :
        LanguageService.IsRussian ? "Количество" :
        "Quantity";

    /// <summary>
    /// RegistredMakeDraft and ReregisterAll are option texts; the property name keeps its own
    /// spelling, while the English text reads "Registered make draft".
    /// </summary>
    public static string RegistredMakeDraft => LanguageService.IsArmenian
        ? "Գրանցվածները դարձնել սևագիր"
        : LanguageService.IsRussian
            ? "Проведенные сделать черновыми"
            : "Registered make draft";

    public static string ReregisterAll => LanguageService.IsArmenian
        ? "Բոլորը վերագրանցել"
        : LanguageService.IsRussian
            ? "Все перезаписать"
            : "Reregister all";

    public static string SelectedRows => LanguageService.IsArmenian
        ? "Նշված տողեր"
        : LanguageService.IsRussian
            ? "Помеченные строки"
            : "Selected rows";

    public static string SelectWord => LanguageService.IsArmenian ? "Նշել" :
        LanguageService.IsRussian ? "Выделить" :
        "Select";

    public static string State => LanguageService.IsArmenian ? "Վիճակ" :
        LanguageService.IsRussian ? "Состояние" :
        "State";

    public static string Summarized => LanguageService.IsArmenian ? "Գումարային" :
        LanguageService.IsRussian ? "Суммарный" :
        "Summarized";

    /// <summary>
    /// The trailing "..." is three literal periods in every language, not a single ellipsis
    /// character.
    /// </summary>
    public static string ExecutingQuery => LanguageService.IsArmenian ? "Հարցման կատարում..." :
        LanguageService.IsRussian ? "Выполнение запроса..." :
        "Executing Query...";

    public static string StopWord => LanguageService.IsArmenian ? "Ընդհատել" :
        LanguageService.IsRussian ? "Прервать" :
        "Stop";

    /// <summary>
    /// BackupExport and BackupImport name the two directions of a backup transfer; Restore,
    /// RestoreInfo and the Restoring labels below cover the way back.
    /// </summary>
    public static string BackupExport => LanguageService.IsArmenian ? "Պահուստային պատճենի արտահանում" :
        LanguageService.IsRussian ? "Экспорт резервной копии" :
        "Backup file export";

    public static string BackupImport => LanguageService.IsArmenian ? "Պահուստային պատճենի ներմուծում" :
        LanguageService.IsRussian ? "Импорт резервной копии" :
        "Backup file import";
    public static string BackupInfo => LanguageService.IsArmenian
        ? "Ստեղծվում է տվյալների պահոցի պատճեն"
        : LanguageService.IsRussian
            ? "Создание копии базы данных"
            : "Creating database backup ...";

    /// <summary>
    /// BackupSuccessful and RestoreSuccessful are final status messages with no placeholder, so
    /// they cannot report file names or sizes.
    /// </summary>
    public static string BackupSuccessful => LanguageService.IsArmenian ? "Պատճենումն ավարտվեց բարեհաջող" :
        LanguageService.IsRussian ? "Копирование завершилось успешно" :
        "Backup completed successfully";

    public static string ConfirmBackUp => LanguageService.IsArmenian
        ? "Հաստատեք պահուստային պատճենի ստեղծումը"
        : LanguageService.IsRussian
            ? "Подтверждение создания резервной копии"
            : "Please confirm the creation of backup";

    /// <summary>
    /// CreatingArchive, CreatingBackup and ExtractingArchive are short step names; in Armenian and
    /// Russian each is one word, while English uses two.
    /// </summary>
    public static string CreatingArchive => LanguageService.IsArmenian ? "Սեղմում" :
        LanguageService.IsRussian ? "Сжатие" :
        "Creating archive";

    public static string CreatingBackup => LanguageService.IsArmenian ? "Պատճենում" :
        LanguageService.IsRussian ? "Копирование" :
        "Creating backup";

    public static string ExtractingArchive => LanguageService.IsArmenian ? "Ապասեղմում" :
        LanguageService.IsRussian ? "Распаковка" :
        "Extracting archive";

    public static string OptionAutoBackUpTab => LanguageService.IsArmenian
        ? "Ավտոպատճենում"
        : LanguageService.IsRussian
            ? "Автоматическое резервное копирование"
            : "Autobackup";

    public static string Restore => LanguageService.IsArmenian ? "Վերականգնել" :
        LanguageService.IsRussian ? "Восстановить" :
        "Restore";

    public static string RestoreInfo => LanguageService.IsArmenian
        ? "Վերականգնվում է տվյալների պահոցի պատճենը"
        : LanguageService.IsRussian
            ? "Восстанавливается копия базы данных"
            : "Restoring database";

    public static string RestoreSuccessful => LanguageService.IsArmenian ? "Վերականգնումն ավարտվեց բարեհաջող" :
        LanguageService.IsRussian ? "Восстановление прошло успешно" :
        "Restore completed successfully";

    public static string Restoring => LanguageService.IsArmenian ? "Վերականգնում" :
        LanguageService.IsRussian ? "Восстановление" :
        "Restoring";

    /// <summary>
    /// In Russian this gives the same text as Restoring above, "Восстановление", so the two labels
    /// look the same when Russian is active and differ only in Armenian and English.
    /// </summary>
    public static string DatabaseRestoring => LanguageService.IsArmenian ? "ՊՊ վերականգնում" :
        LanguageService.IsRussian ? "Восстановление" :
        "Database restoring";

    public static string DataView => LanguageService.IsArmenian ? "Տվյալներ" :
        LanguageService.IsRussian ? "Данные" :
        "Data";

    public static string Documents => LanguageService.IsArmenian ? "Փաստաթղթեր" :
        LanguageService.IsRussian ? "Документы" :
        "Documents";

    public static string Export => LanguageService.IsArmenian ? "Արտահանել" :
        LanguageService.IsRussian ? "Экспорт" :
        "Export";

    /// <summary>
    /// In English this gives "View", the same as the View property further up, while its Armenian
    /// and Russian texts differ from View's, so the two are told apart only outside English.
    /// </summary>
    public static string Face => LanguageService.IsArmenian ? "Տեսք" :
        LanguageService.IsRussian ? "Вид" :
        "View";

    public static string Find => LanguageService.IsArmenian ? "Փնտրել" :
        LanguageService.IsRussian ? "Поиск" :
        "Find";

    /// <summary>
    /// FindNext and FindPrevious differ only in direction; each is a whole label with no
    /// placeholder for the search text.
    /// </summary>
    public static string FindNext => LanguageService.IsArmenian ? "Փնտրել հաջորդը" :
        LanguageService.IsRussian ? "Найти далее" :
        "Find next";

    public static string FindPrevious => LanguageService.IsArmenian ? "Փնտրել նախորդը" :
        LanguageService.IsRussian ? "Найти предыдущее" :
        "Find previous";

    /// <summary>
    /// The slash is part of the text in all three languages, so the label shows both actions at
    /// once rather than being split into two entries.
    /// </summary>
    public static string FindSelect => LanguageService.IsArmenian ? "Փնտրել/Նշել" :
        LanguageService.IsRussian ? "Искать/Выделить" :
        "Find/Select";

    /// <summary>
    /// Returns the option text only; like CaseSensitive, it stores no setting and does no matching
    /// itself.
    /// </summary>
    public static string FindWholeWord => LanguageService.IsArmenian ? "Ամբողջ բառը" :
        LanguageService.IsRussian ? "Слово целиком" :
        "Whole word";
}
