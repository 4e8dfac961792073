/*
 * Supplies user-facing text in three languages through static read-only properties on a partial
 * class whose other members live alongside it. Each getter first asks LanguageService whether
 * Armenian is active, then whether Russian is, and otherwise falls through to English, so the
 * English literal is the default for any other language setting. Because Armenian is tested first,
 * it wins if both flags were ever true at once. Several values are composite format templates with
 * numbered placeholders for a caller to fill, for instance with string.Format. The placeholder
 * numbers must stay aligned across all three branches, because callers pass one argument list
 * whatever the language.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// The language flags are read on every access and nothing is cached in this class, so a caller
    /// that stores the returned string keeps the text of whichever language was active when it read
    /// it.
    /// </summary>
    public static string ExpirationDate
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ժամկետի ավարտ";
            if (LanguageService.IsRussian)
                return "Действует до";
            return "Expiration date";
        }
    }

    /// <summary>
    /// A plain label with no placeholders, so it can be shown as is without formatting.
    /// </summary>
    public static string RenewalAmount
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Երկարացման գումար";
            if (LanguageService.IsRussian)
                return "Сумма подписки";
            return "Renewal amount";
        }
    }

    public static string WithdrawnFromAccountingHMK
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաշվառումից հանված ՀՄԿ";
            if (LanguageService.IsRussian)
                return "Հաշվառումից հանված ՀՄԿ";
            return "Հաշվառումից հանված ՀՄԿ";
        }
    }

    /// <summary>
    /// Драм
    /// </summary>
    public static string DramWordSmallLetter
    {
        // The word is lower-case in all three languages, so it reads as part of a sentence after
        // an amount rather than as a heading.
        get
        {
            if (LanguageService.IsArmenian)
                return "դրամ";
            if (LanguageService.IsRussian)
                return "драм";
            return "dram";
        }
    }

    public static string ShowAlsoClosed
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ցույց տալ նաև փակվածները";
            if (LanguageService.IsRussian)
                return "Show also closed";
            return "Show also closed";
        }
    }

    /// <summary>
    /// Состояние синхронизации
    /// </summary>
    public static string SyncState
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Համաժամանակեցման վիճակ";
            if (LanguageService.IsRussian)
                return "Состояние синхронизации";
            return "Synchronize state";
        }
    }

    /// <summary>
    /// Тип сделки
    /// </summary>
    public static string DealType
    {
        // DealType, DealTypes and DealTypeName are separate keys, so a singular column header, a
        // plural list title and a name field can each carry their own wording.
        get
        {
            if (LanguageService.IsArmenian)
                return "Գործարքի տեսակ";
            if (LanguageService.IsRussian)
                return "Тип сделки";
            return "Deal type";
        }
    }

    /// <summary>
    /// Типы сделки
    /// </summary>
    public static string DealTypes
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գործարքի տեսակներ";
            if (LanguageService.IsRussian)
                return "Типы сделки";
            return "Deal types";
        }
    }

    /// <summary>
    /// Название типа сделки
    /// </summary>
    public static string DealTypeName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գործարքի տեսակի անվանում";
            if (LanguageService.IsRussian)
                return "Название типа сделки";
            return "Deal type name";
        }
    }

    /// <summary>
    /// Неверный PIN код, повторите попытку.
    /// </summary>
    public static string PINIsIncorrect
    {
        // This is the first of a set of PIN texts, running through NewPINCode, that covers
        // entering, confirming and changing a code; only the two message texts in the set end with
        // a full stop or colon.
        get
        {
            if (LanguageService.IsArmenian)
                return "PIN կոդը սխալ է, փորձեք ևս մեկ անգամ:";
            if (LanguageService.IsRussian)
                return "Неверный PIN код, повторите попытку.";
            return "PIN code is incorrect, try again.";
        }
    }

    /// <summary>
    /// Подтвердить PIN код
    /// </summary>
    public static string ConfirmPINCode
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատել PIN կոդը";
            if (LanguageService.IsRussian)
                return "Подтвердить PIN код";
            return "Confirm PIN code";
        }
    }

    /// <summary>
    /// PIN-коды не совпадают
    /// </summary>
    public static string PINCodesNotMatched
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "PIN կոդերը նույնը չեն";
            if (LanguageService.IsRussian)
                return "PIN-коды не совпадают";
            return "PIN codes are not the same";
        }
    }

    /// <summary>
    /// Изменение PIN-кода
    /// </summary>
    public static string ChangePinCode
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "PIN կոդի փոփոխություն";
            if (LanguageService.IsRussian)
                return "Изменение PIN-кода";
            return "Change PIN code";
        }
    }

    /// <summary>
    /// Текущий PIN код
    /// </summary>
    public static string OldPINCode
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հին PIN կոդ";
            if (LanguageService.IsRussian)
                return "Текущий PIN код";
            return "Old PIN code";
        }
    }

    /// <summary>
    /// Новый PIN код
    /// </summary>
    public static string NewPINCode
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Նոր PIN կոդ";
            if (LanguageService.IsRussian)
                return "Новый PIN код";
            return "New PIN code";
        }
    }

    public static string IsNotNumeric
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Մուտքագրված արժեքը թվային չէ"; // Entered value is not numerical
            if (LanguageService.IsRussian)
                return "Внесенное значение не является цифровым"; // Entered value is not numerical
            return "Entered value is not numerical";
        }
    }

    /// <summary>
    /// Документ не синхронизирован успешно
    /// </summary>
    public static string DocumentIsNotSynchronizedSuccessfully
    {
        // Although the key speaks of synchronization, all three texts report an error while
        // sending the document, so the user sees a message about sending.
        get
        {
            if (LanguageService.IsArmenian)
                return "Փաստաթուղթն ուղարկելիս տեղի ունեցավ սխալ";
            if (LanguageService.IsRussian)
                return "Произошла ошибка при отправке документа";
            return "An error occurred while sending the document";
        }
    }

    /// <summary>
    /// The key says payment details, but in Russian and English the texts read as data for a
    /// transfer, and that is the wording callers get.
    /// </summary>
    public static string PaymentDetails
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոխանցման տվյալներ";
            if (LanguageService.IsRussian)
                return "Данные для передачи";
            return "Data for transfer";
        }
    }

    /// <summary>
    /// Чтобы открыть навигатор, нажмите на эту ссылку или используйте комбинацию CTRL+F11
    /// </summary>
    public static string ExpolorerTag
    {
        // The key combination is written into each of the three literals, so changing the shortcut
        // means editing every branch.
        get
        {
            if (LanguageService.IsArmenian)
                return "Ուղղորդիչը բացելու համար սեղմեք այս հղման վրա կամ CTRL+F11 ստեղների զույգը";
            if (LanguageService.IsRussian)
                return "Чтобы открыть навигатор, нажмите на эту ссылку или используйте комбинацию CTRL+F11.";
            return "To open the explorer, click this link or press the CTRL+F11 key combination.";
        }
    }

    /// <summary>
    /// Чтобы открыть домашнюю страницу, нажмите на эту ссылку или клавишу F11.
    /// </summary>
    public static string HomePanelTag
    {
        // Same pattern as the navigator hint, with the single key named inside each literal rather
        // than passed in.
        get
        {
            if (LanguageService.IsArmenian)
                return "Գլխավոր էջը բացելու համար սեղմեք այս հղման վրա կամ ստեղնաշարից F11 ստեղնը";
            if (LanguageService.IsRussian)
                return "Чтобы открыть домашнюю страницу, нажмите на эту ссылку или клавишу F11.";
            return "To open the home page, click this link or press the F11 key.";
        }
    }

    /// <summary>
    /// Формат для регистрации действий пользователей в журнале событий. Изменено поле
    /// </summary>
    public static string FieldEdited
    {
        // Log template in which {0} reads as the field, and {1} and {2} are joined by an arrow in
        // old-to-new order. For example, formatting with "Price", "10" and "12" yields ("Price",
        // "10" -> "12"). The layout does not depend on language, so the three branches return
        // identical text.
        get
        {
            if (LanguageService.IsArmenian)
                return "(\"{0}\", \"{1}\" -> \"{2}\")";
            if (LanguageService.IsRussian)
                return "(\"{0}\", \"{1}\" -> \"{2}\")";
            return "(\"{0}\", \"{1}\" -> \"{2}\")";
        }
    }

    /// <summary>
    /// Формат для регистрации действий пользователей в журнале событий. Изменен список строк
    /// </summary>
    public static string ListEdited
    {
        // One placeholder for the list name; formatting with "Items" gives "Items" list has been
        // edited in English, with the quotes included in the literal.
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" ցուցակը խմբագրվել է";
            if (LanguageService.IsRussian)
                return "\"{0}\" list has been edited";
            return "\"{0}\" list has been edited";
        }
    }

    public static string EmployeeName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Աշխատակցի անվանում";
            if (LanguageService.IsRussian)
                return "Наименование сотрудника";
            return "Employee name";
        }
    }

    public static string Desktop
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Windows ծրագիր";
            if (LanguageService.IsRussian)
                return "Windows приложения";
            return "Desktop";
        }
    }

    /// <summary>
    /// Differs from Desktop only by the literal "(7)" suffix in each language; the parentheses hold
    /// fixed text, not a placeholder.
    /// </summary>
    public static string Desktop7
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Windows ծրագիր (7)";
            if (LanguageService.IsRussian)
                return "Windows приложения (7)";
            return "Desktop (7)";
        }
    }

    /// <summary>
    /// Every branch returns the same symbol, so it can be used like the other localized texts
    /// without any special case.
    /// </summary>
    public static string PercentSymbol
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "%";
            if (LanguageService.IsRussian)
                return "%";
            return "%";
        }
    }

    public static string ImportedFromOfflineMode
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ներմուծված է օֆլայն ռեժիմից";
            if (LanguageService.IsRussian)
                return "Импортировано из офлайн-режима.";
            return "Imported from offline";
        }
    }

    public static string OfflineECRChecksJournal
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ՀԴՄ կտրոններ (Օֆլայն)";
            if (LanguageService.IsRussian)
                return "Чеки ККМ (Офлайн)";
            return "ECR checks journal (Offline)";
        }
    }

    /// <summary>
    /// Сообщение
    /// "Значение столбца "{0}" повторяется в таблице "{1}", строки {2}, {3}"
    /// </summary>
    public static string ColNumRepeatedInTable
    {
        // Four placeholders: {0} the column name, {1} the table name, and {2} and {3} the two row
        // numbers holding the repeated value. For example, "Code", "Items", 3 and 7 give "Code"
        // column value repeated in "Items" table, rows 3, 7. Every branch uses the same numbering.
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" սյան արժեքը \"{1}\" աղյուսակում կրկնվում է, տողեր {2}, {3}";
            if (LanguageService.IsRussian)
                return "Значение столбца \"{0}\" повторяется в таблице \"{1}\", строки {2}, {3}";
            return "\"{0}\" column value repeated in \"{1}\" table, rows {2}, {3}";
        }
    }

    /// <summary>
    /// Three placeholders: {0} the grid name, {1} and {2} the row numbers. Unlike
    /// ColNumRepeatedInTable no column is named, so the message concerns whole rows. For example,
    /// "Lines", 2 and 5 give There are repeated rows in "Lines" grid. Rows 2 and 5.
    /// </summary>
    public static string RowsRepeatedInGrid
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" աղյուսակում տողի կրկնություն, տողեր {1}, {2}";
            if (LanguageService.IsRussian)
                return "В таблице \"{0}\" есть повторяющиеся строки. Строки {1} и {2}";
            return "There are repeated rows in \"{0}\" grid. Rows {1} and {2}";
        }
    }

    public static string SendSelected
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ուղարկել նշվածները";
            if (LanguageService.IsRussian)
                return "Отправить выбранные";
            return "Send selected";
        }
    }

    /// <summary>
    /// Each language's currency wording is fixed inside the literal; there is no placeholder for a
    /// currency code.
    /// </summary>
    public static string SumNCC
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գումար ԱԴՄ-ով";
            if (LanguageService.IsRussian)
                return "Сумма в НДЕ";
            return "Sum in AMD";
        }
    }

    /// <summary>
    /// AutoSaved and AutoSave further down are separate keys, but their Russian texts are the same
    /// word, so under Russian the two labels look identical.
    /// </summary>
    public static string AutoSaved
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ավտոմատ պահպանված";
            if (LanguageService.IsRussian)
                return "Автосохранение";
            return "AutoSaved";
        }
    }

    public static string Sent
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ուղարկվել է";
            if (LanguageService.IsRussian)
                return "Отправлено";
            return "Sent";
        }
    }

    public static string RefreshCPACodes
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԴԳՏ և ԱՏԳԱԱ կոդերի թարմացում";
            if (LanguageService.IsRussian)
                return "Обновление классификаторов ОКПД и ТНВЭД";
            return "CPA classifiers update";
        }
    }

    public static string AutoSave
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ավտոպահպանում";
            if (LanguageService.IsRussian)
                return "Автосохранение";
            return "Autosave";
        }
    }

    /// <summary>
    /// Unit word for an interval value; it carries no placeholder, so the caller places the number
    /// beside it.
    /// </summary>
    public static string AutoSaveInterval
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "վայրկյանը մեկ";
            if (LanguageService.IsRussian)
                return "секунд";
            return "second";
        }
    }

    /// <summary>
    /// Joins a caption with its hot key in parentheses; for example, "Save" and "Ctrl+S" give Save
    /// (Ctrl+S) in every language.
    /// </summary>
    public static string CaptionWithHotKey
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} ({1})";
            if (LanguageService.IsRussian)
                return "{0} ({1})";
            return "{0} ({1})";
        }
    }

    /// <summary>
    /// Hours: day
    /// </summary>
    public static string ContractDay
    {
        // A short day unit; the Russian form is an abbreviation that already ends in a dot.
        get
        {
            if (LanguageService.IsArmenian)
                return "օր";
            if (LanguageService.IsRussian)
                return "дн.";
            return "day";
        }
    }

    public static string SpecialTaxSystem
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հարկման հատուկ համակարգ";
            if (LanguageService.IsRussian)
                return "Специальный налоговый режим";
            return "Special taxation system";
        }
    }

    /// <summary>
    /// This is one of a run of tax-category labels that ends at VatNonPayers. VatZeroRate writes
    /// its rate as literal text rather than using PercentSymbol or a placeholder.
    /// </summary>
    public static string ExcludedFromVAT
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԱՀ-ով հարկման օբյեկտ չհամարվող";
            if (LanguageService.IsRussian)
                return "Не облагаемые по НДС";
            return "Not subject to VAT";
        }
    }

    public static string ExportEAEUAir
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԵՏՄ օդային տրանսպորտով արտահանում";
            if (LanguageService.IsRussian)
                return "Экспорт воздушным транспортом ЕЭЗ";
            return "Export by EEA air transport";
        }
    }

    public static string VatExempt
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԱՀ-ից ազատված";
            if (LanguageService.IsRussian)
                return "Освобожден от НДС";
            return "VAT exempt";
        }
    }

    public static string VatExport
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Արտահանում";
            if (LanguageService.IsRussian)
                return "Экспорт";
            return "Export";
        }
    }

    public static string VatZeroRate
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԱՀ-ի 0% դրույքաչափով հարկվող";
            if (LanguageService.IsRussian)
                return "Облагаемая по ставке 0% НДС";
            return "Taxable at 0% VAT rate";
        }
    }

    public static string VatNonPayers
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԱՀ չվճարողներ";
            if (LanguageService.IsRussian)
                return "Неплательщики НДС";
            return "Non-VAT taxpayers";
        }
    }

    /// <summary>
    /// Online and Offline form a pair of short status words; the offline journal and import texts
    /// above spell the same word inside their own literals rather than reusing these properties.
    /// </summary>
    public static string Online
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Օնլայն";
            if (LanguageService.IsRussian)
                return "Онлайн";
            return "Online";
        }
    }

    public static string Offline
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Օֆլայն";
            if (LanguageService.IsRussian)
                return "Офлайн";
            return "Offline";
        }
    }

    /// <summary>
    /// {0} is the user and {1} the path. The Armenian sentence mentions the path first and so
    /// writes {1} before {0}, but callers pass the user before the path in every language.
    /// </summary>
    public static string NoAccessToPath
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{1}\" ճանապարհը \"{0}\" օգտագործողին հասանելի չէ"; // The path \"{1}\" is not available to the user \"{0}\"
            if (LanguageService.IsRussian)
                return "\"{0}\" user has no access to \"{1}\" path";
            return "\"{0}\" user has no access to \"{1}\" path";
        }
    }
    /// <summary>
    /// One placeholder for the path. The WithoutName variants below drop it so they can be shown
    /// when no path is at hand.
    /// </summary>
    public static string IncorrectFileDirectoryPath
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" ֆայլի ճանապարհը սխալ է կամ հասանելի չէ";
            if (LanguageService.IsRussian)
                return "\"{0}\" file directory path is incorrect or not supported";
            return "\"{0}\" file directory path is incorrect or not supported";
        }
    }
    public static string IncorrectFileDirectoryPathWithoutName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ֆայլի ճանապարհը սխալ է կամ հասանելի չէ";
            if (LanguageService.IsRussian)
                return "File directory path is incorrect or not supported";
            return "File directory path is incorrect or not supported";
        }
    }
    /// <summary>
    /// Despite its name, this text still has a {0} placeholder for the user; only the path is left
    /// out, so a caller must still supply one argument.
    /// </summary>
    public static string NoAccessToPathWithoutName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ճանապարհը \"{0}\" օգտագործողին հասանելի չէ"; // The path is not available to the user \"{0}\"
            if (LanguageService.IsRussian)
                return "\"{0}\" user has no access to path";
            return "\"{0}\" user has no access to path";
        }
    }
    /// <summary>
    /// Has no placeholder, so formatting it with arguments returns it unchanged.
    /// </summary>
    public static string FileDoesNotExistWithoutName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ֆայլը գոյություն չունի:";
            if (LanguageService.IsRussian)
                return "Файл не существует.";
            return "File does not exist.";
        }
    }
    public static string InvalidState
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Սխալ վիճակ";
            if (LanguageService.IsRussian)
                return "Неверное состояние";
            return "Invalid state";
        }
    }

    /// <summary>
    /// The Armenian and Russian texts span several lines through embedded CR-LF pairs, with a blank
    /// line after an upper-case heading, while the English text is a single line. Whatever displays
    /// this value must allow several lines for the first two.
    /// </summary>
    public static string CloudServicesUnavailable
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ՍԵՐՎԵՐԻ ՀԵՏ ԿԱՊԻ ԽԶՈՒՄ\r\n\r\nԱմպային ծառայությունները անհասանելի են:\r\nՍտուգեք ձեր ցանցային կապը:";
            if (LanguageService.IsRussian)
                return "ПОТЕРЯНО СОЕДИНЕНИЕ С СЕРВЕРОМ\r\n \r\nНа данный момент облачные сервисы недоступны.\r\nПроверьте сетевое соединение.";
            return "Cloud services are unavailable";
        }

    }
    public static string AdditionalCaption
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Լրացուցիչ անվանում";
            if (LanguageService.IsRussian)
                return "Дополнительное наименование";
            return "Additional caption";
        }
    }

    /// <summary>
    /// {0} is the source document's number and {1} the created document. English writes {1} before
    /// {0} while Armenian and Russian keep {0} first, but the argument order is the same for all.
    /// For example, 15 and "Invoice" give There is a "Invoice" document based on document by "15"
    /// number.
    /// </summary>
    public static string DocHasChildDoc
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" համարով փաստաթղթի հիման վրա կա ստեղծված \"{1}\" փաստաթուղթ"; // Based on document with the number "{0}" exists created "{1}" document
            if (LanguageService.IsRussian)
                return "На основе документа с номером \"{0}\" создан документ \"{1}\"";
            return "There is a \"{1}\" document based on document by \"{0}\" number";
        }
    }
    public static string ECRMacAddress
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ՀԴՄ MAC հասցե";
            if (LanguageService.IsRussian)
                return "MAC адрес ККМ";
            return "ECR MAC address";
        }
    }
    /// <summary>
    /// The key speaks of finding devices, but in Russian and English the texts read as device
    /// identification.
    /// </summary>
    public static string FindingDevices
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Սարքերի հայտնաբերում";
            if (LanguageService.IsRussian)
                return "Идентификация устройств";
            return "Device identification";
        }
    }

    public static string MacAddress
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "MAC հասցե";
            if (LanguageService.IsRussian)
                return "MAC адрес";
            return "MAC address";
        }
    }

    public static string SearchECR
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փնտրել ՀԴՄ-ն";
            if (LanguageService.IsRussian)
                return "Поиск ККМ";
            return "Find ECR";
        }
    }

    public static string UpdateIP
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Թարմացնել IP-ն";
            if (LanguageService.IsRussian)
                return "Обновить IP";
            return "Update IP";
        }
    }
    public static string NoOpenTransaction
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Բաց տրանզակցիա գոյություն չունի";
            if (LanguageService.IsRussian)
                return "Нет открытой транзакции";
            return "There is no active transaction";
        }
    }

    /// <summary>
    /// InB2B and InDB are short fragments that start lower-case in Russian and English, so they
    /// read as the tail of a longer phrase rather than standing alone.
    /// </summary>
    public static string InB2B
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "b2b-ում";
            if (LanguageService.IsRussian)
                return "в b2b";
            return "in b2b";
        }
    }

    public static string InDB
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ՏՊ-ում";
            if (LanguageService.IsRussian)
                return "в БД";
            return "in DB";
        }
    }

    /// <summary>
    /// The part before the colon is identical in every language, and only the text after it is
    /// translated.
    /// </summary>
    public static string ProductsCheckWithB2B
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "b2b.quatavik: Ապրանքների ստուգում";
            if (LanguageService.IsRussian)
                return "b2b.quatavik: Проверка товаров";
            return "b2b.quatavik: Products inspection";
        }
    }

    /// <summary>
    /// A short connective word with no placeholder; the caller places it between the parts it
    /// joins.
    /// </summary>
    public static string CurrExChngBase
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "առ";
            if (LanguageService.IsRussian)
                return "для";
            return "at";
        }
    }
    public static string OnlineReportsTemplates
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Առցանց հաշվետվությունների ձևանմուշներ";
            if (LanguageService.IsRussian)
                return "Шаблоны онлайн-отчетов";
            return "Online reports templates";
        }
    }
    /// <summary>
    /// The effective date is written into each of the three literals in that language's own date
    /// style, so a new date means editing all three branches.
    /// </summary>
    public static string PriceChangeInformation
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ՏԵՂԵԿԱՑՈՒՄ: 01/07/25-ից փոփոխվում է գործող գնացուցակը։";
            if (LanguageService.IsRussian)
                return "ВНИМАНИЕ: Текущий прайс-лист меняется с 01.07.25.";
            return "NOTICE: The current price list is changing from 01/07/25.";
        }
    }
    /// <summary>
    /// The amounts are part of the literal text, not placeholders, and each language groups the
    /// digits in its own way. The embedded CR-LF splits the message over two lines.
    /// </summary>
    public static string ExpectedContractPriceTrade
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ամսական բաժանորդագրության վճարը կկազմի 12,900 դրամ, լրացուցիչ \r\nաշխատատեղի վճարը` 5,000 դրամ:";
            if (LanguageService.IsRussian)
                return "Ежемесячная абонентская плата составит 12 900 драмов,с дополнительной\r\nплатой за рабочее место \u200B\u200Bв размере 5 000 драмов.";
            return "The monthly subscription fee will be 12,900 AMD,\r\ncost of each additional license is 5 000 AMD.";
        }
    }

    /// <summary>
    /// Same kind of notice as ExpectedContractPriceTrade, but with a single fixed amount and no
    /// line break.
    /// </summary>
    public static string ExpectedContractPriceStore
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ամսական բաժանորդագրության վճարը կկազմի 7,000 դրամ:";
            if (LanguageService.IsRussian)
                return "Ежемесячная абонентская плата составит 7000 драмов.";
            return "The monthly subscription fee will be 7,000 AMD.";
        }
    }
    public static string More
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ավելին";
            if (LanguageService.IsRussian)
                return "Еще";
            return "More";
        }
    }

    public static string MerchantAccountNotExist
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ընտրված հաշվի համար սպասարկման կետեր գոյություն չունեն";
            if (LanguageService.IsRussian)
                return "Для указанного аккаунта нет торговых эквайрингов.";
            return "There are no merchants for the specified account.";
        }
    }

    /// <summary>
    /// One placeholder for the list name, following the same form as ListEdited.
    /// </summary>
    public static string NamedListHasErrors
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" ցուցակում առկա են սխալներ";
            if (LanguageService.IsRussian)
                return "There are errors in \"{0}\" list";
            return "There are errors in \"{0}\" list";
        }
    }

    public static string SelectFolder
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ընտրել թղթապանակը";
            if (LanguageService.IsRussian)
                return "Выбрать папку";
            return "Select folder";
        }
    }

    public static string TaxInvoice
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հարկային հաշիվ";
            if (LanguageService.IsRussian)
                return "Налоговый счет";
            return "Tax invoice";
        }
    }

    /// <summary>
    /// The Armenian text speaks of amount values, while the other two speak of price; both describe
    /// a count of digits after the decimal point.
    /// </summary>
    public static string PrecisionDigitsCount
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գումարային արժեքների ստորակետից հետո նիշերի քանակ";
            if (LanguageService.IsRussian)
                return "Price precision digits count";
            return "Price precision digits count";
        }
    }

    /// <summary>
    /// Each delivery period has a label for the whole range plus Begin and End labels, so a from–to
    /// filter can title the range and each of its bounds.
    /// </summary>
    public static string SupplyDatePeriod
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Մատակարարման ժամանակահատված";
            if (LanguageService.IsRussian)
                return "Delivery period";
            return "Delivery period";
        }
    }

    public static string SupplyDatePeriodBegin
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Մատակարարման ժամանակահատվածի սկիզբ";
            if (LanguageService.IsRussian)
                return "Delivery period begin";
            return "Delivery period begin";
        }
    }

    public static string SupplyDatePeriodEnd
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Մատակարարման ժամանակահատվածի վերջ";
            if (LanguageService.IsRussian)
                return "Delivery period end";
            return "Delivery period end";
        }
    }

    /// <summary>
    /// The issue-period keys follow the same pattern, with a whole-range label plus a Begin and an
    /// End label, even though the keys call it submission.
    /// </summary>
    public static string SubmissionDatePeriodBegin
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դուրս գրման ժամանակահատվածի սկիզբ";
            if (LanguageService.IsRussian)
                return "Issued date begin";
            return "Issued date begin";
        }
    }

    public static string SubmissionDatePeriod
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դուրս գրման ժամանակահատված";
            if (LanguageService.IsRussian)
                return "Issued period";
            return "Issued period";
        }
    }

    public static string SubmissionDatePeriodEnd
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դուրս գրման ժամանակահատվածի վերջ";
            if (LanguageService.IsRussian)
                return "Issued date end";
            return "Issued date end";
        }
    }

    public static string Types
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Տեսակներ";
            if (LanguageService.IsRussian)
                return "Тип";
            return "Type";
        }
    }

    /// <summary>
    /// A long advisory text. The embedded CR-LF breaks it into two lines at a different point in
    /// each language, and the file types are listed inside the literal itself.
    /// </summary>
    public static string XMLExportBanErrorMessage
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հարմարավետության և անվտանգության նկատառումներից ելնելով՝ խորհուրդ է տրվում  վճարումների ֆայլային (txt, xml, csv) \r\nարտահանման և ներմուծման փոխարեն օգտվել ՀԾ-ԻնտերնետԲանկ համակարգի հետ աշխատանքի ուղիղ միացումից։";
            if (LanguageService.IsRussian)
                return "Для удобства и безопасности вместо файлового (txt, xml, csv) экспорта и импорта платежей рекомендуется \r\nиспользовать прямое подключение работы с системой AS-InternetBank.";
            return
                "For convenience and security, it is recommended to use a direct connection to the AS-InternetBank system instead of exporting \r\nand importing payments via a file (txt, xml, csv).";
        }
    }

    public static string AllowPaymentsXmlExport
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Թույլ տալ վճարումների XML արտահանումը";
            if (LanguageService.IsRussian)
                return "Разрешить экспорт платежей в формате XML";
            return "Allow XML export of payments";
        }
    }

    /// <summary>
    /// There are only two branches, so when Russian is active the English fallback is returned. {0}
    /// is the minimum version supplied by the caller.
    /// </summary>
    public static string SQLServerVersionMustNotBeLessThan
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"SQL server\"-ի տարբերակը պետք է {0}-ից ցածր չլինի";
            return "The version of SQL server must not be less than {0}";
        }
    }

    /// <summary>
    /// {0} names the item, and the message denies both viewing and editing it.
    /// </summary>
    public static string DontHavePermissionToViewEditPO
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" դիտելու, խմբագրելու իրավասություն չունեք";
            if (LanguageService.IsRussian)
                return "Нет прав доступа на просмотр, на редактирование \"{0}\"";
            return "You don't have permission to view / edit \"{0}\"";
        }
    }

    /// <summary>
    /// The Armenian text speaks of calling the item, while the Russian and English ones speak of
    /// viewing it; all take the item's name in {0}.
    /// </summary>
    public static string DontHavePermissionToExecuteData
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" կանչելու իրավասություն չունեք";
            if (LanguageService.IsRussian)
                return "Нет прав доступа на просмотр \"{0}\"";
            return "You don't have permission to view \"{0}\"";
        }
    }

    /// <summary>
    /// The key abbreviates account type, but the English text says invoice type, and that is what
    /// English users see.
    /// </summary>
    public static string AccType
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաշվի տեսակ";
            if (LanguageService.IsRussian)
                return "Вид счета";
            return "Invoice type";
        }
    }

    public static string ShowCorrectionDocSummsAsNegatives
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ճշգրտող հաշիվների գումարները ցույց տալ բացասական";
            if (LanguageService.IsRussian)
                return "Показывать суммы корректировочных счетов негативными";
            return "Show correction invoices amount as negative";
        }
    }

    /// <summary>
    /// A display name returned for a bank key; the Russian and English branches share one literal.
    /// </summary>
    public static string Bank_Demo777
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կարբի բանկ";
            if (LanguageService.IsRussian)
                return "Karbi Bank";
            return "Karbi Bank";
        }
    }

    public static string Bank_Demo888
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հատիս բանկ";
            if (LanguageService.IsRussian)
                return "Hatis Bank";
            return "Hatis Bank";
        }
    }

    public static string ShowSynthAccRemains
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ցույց տալ հաշվապահական հաշիվների մնացորդները";
            if (LanguageService.IsRussian)
                return "Показать остатки бух. ";
            return "Show synthetic account remains";
        }
    }

    /// <summary>
    /// {0} is a caption, and {1} and {2} are the start and end of a period separated by a spaced
    /// dash. For example, "Sales", "Jan" and "Mar" give Sales Jan - Mar.
    /// </summary>
    public static string CaptionInPeriod
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "{0} {1} - {2} ";
            if (LanguageService.IsRussian)
                return "{0} {1} - {2}";
            return "{0} {1} - {2}";
        }
    }

    public static string XMLExportNotSupported
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "XML արտահանումը նախատեսված չէ";
            if (LanguageService.IsRussian)
                return "Экспорт XML не предусмотрен";
            return "No XML export intended";
        }
    }

    public static string InternetBanking
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԻնտերնետԲանկինգ";
            if (LanguageService.IsRussian)
                return "ИнтернетБанкинг";
            return "InternetBanking";
        }
    }

    /// <summary>
    /// The message itself names differing elevation levels of the two programs as the likely cause
    /// of the load failure. The Russian and English literals are split onto the line after the
    /// return keyword.
    /// </summary>
    public static string DifferentPrivilegeOutlook
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Outlook-ը բեռնել չհաջողվեց, հավանաբար ծրագիրը և Outlook-ը բացված են տարբեր արտոնության մակարդակներով:";
            if (LanguageService.IsRussian)
                return
                    "Не удалось загрузить Outlook, вероятно, потому, что программа и Outlook открыты с разными уровнями защиты.";
            return
                "Outlook failed to load, probably because the program and Outlook are opened with different elevations.";
        }
    }

    /// <summary>
    /// {0} is the bank name, placed just before the word for bank in every language.
    /// </summary>
    public static string ConnectionToIBanks
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԻնտերնետԲանկինգ։ Միացում {0} բանկի հետ";
            if (LanguageService.IsRussian)
                return "AS-InternetBank. Связь с {0} банком.";
            return "AS-InternetBank. Connection with {0} Bank";
        }
    }

    /// <summary>
    /// Has no placeholder. The prefix before the separator is written differently in each language,
    /// so it is not shared with ConnectionToIBanks.
    /// </summary>
    public static string IBConnectionNotAvailable
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԻնտերնետԲանկինգ։ Միացում չկա";
            if (LanguageService.IsRussian)
                return "AS-Internet Bank. Нет связи.";
            return "AS-Internet Bank. No connection";
        }
    }


}
