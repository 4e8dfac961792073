/*
 * Supplies user-interface and message text in three languages through static read-only string
 * properties. Each property picks its text on every read by asking LanguageService first whether
 * Armenian is active, then whether Russian is, and otherwise falling back to English. Nothing is
 * cached, so a change of those flags shows up on the next property read, while a string a caller
 * already fetched keeps its old language. Because Armenian is tested first, it wins if both flags
 * are ever true at once. Texts holding {0}, {1} or {2} are composite format strings for
 * string.Format, and every language variant of such a property uses the same indexes, so callers
 * pass one argument list whatever the language.
 */
namespace QuataVik.SME.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Label for the closing point of the prior year. The Armenian variant is returned with its
        /// trailing spaces intact, so any width, alignment or comparison that depends on the
        /// string's length sees them too.
        /// </summary>
        public static string EndOfLastYear
        {
            get
            {
                // Armenian is tested before Russian here, as in every getter of this class, so the
                // Russian flag is only consulted when IsArmenian is false.
                if (LanguageService.IsArmenian)
                    return
                        "Նախորդ տարվա վերջ         ";
                else
                {
                    // Reached only when IsArmenian is false; if IsRussian is false as well,
                    // control falls through to the English text, which is the result for any other
                    // language setting.
                    if (LanguageService.IsRussian)
                        return "Конец прошлого года";
                    else
                        return "End of last year";
                }
            }
        }
        /// <summary>
        /// Counterpart of EndOfLastYear for the year being reported on. Its Armenian text also ends
        /// in a run of spaces, which the caller receives unchanged, while the Russian and English
        /// texts have none.
        /// </summary>
        public static string EndOfYear
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Հաշվետու տարվա վերջ         ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Конец отчетного года";
                    else
                        return "End of reporting year";
                }
            }
        }
        /// <summary>
        /// Display name of the English language, itself localized: with the Armenian or Russian
        /// flag set, the caller gets that language's word for English, so the text cannot be used
        /// to identify the language by comparing against a fixed string.
        /// </summary>
        public static string English
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անգլերեն";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Английский";
                    else
                        return "English";
                }
            }
        }
        /// <summary>
        /// Message, without format slots, saying the AEB Home Bank system is not installed. The
        /// Armenian text wraps the name in escaped double quotes and the Russian one in guillemets,
        /// so the quote marks shown depend on the active language.
        /// </summary>
        public static string ErrAEBClientBankNotInstall
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"AEB Home Bank\" համակարգը տեղադրված չէ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Программа «AEB Home Bank» не установлена";
                    else
                        return "AEB Home Bank system not installed";
                }
            }
        }
        /// <summary>
        /// Plain message, with no format arguments, reporting that the document a record is based
        /// on has been deleted; it can be shown directly without string.Format.
        /// </summary>
        public static string ErrBaseDocDeletedState
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Հիմք փաստաթուղթը հեռացված է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Документ основания удален";
                    else
                        return "Base document is deleted";
                }
            }
        }
        /// <summary>
        /// Not-installed message for the client-bank system. The escaped \" sequences become
        /// literal double quotes around the system name in the Armenian and Russian texts; the
        /// English text prints the name without quotes.
        /// </summary>
        public static string ErrClientBankNotInstall
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"ՀԾ-ԿլիենտԲանկ\" համակարգը տեղադրված չէ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Система \"AS-КлиентБанк\" не установлена";
                    else
                        return "AS-ClentBank system is not installed";
                }
            }
        }
        /// <summary>
        /// Format string with two slots, {0} for the start of the working period and {1} for its
        /// end, printed in parentheses joined by a hyphen. For example
        /// string.Format(Resources.ErrDateIsNotInPeriod, "A", "B") with English active gives "The
        /// date is out of the working period (A - B)". Supplying fewer than two arguments makes
        /// string.Format throw a FormatException.
        /// </summary>
        public static string ErrDateIsNotInPeriod
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ամսաթիվը աշխատանքային ժամանակահատվածում չէ ({0} - {1})";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Дата находится за пределами рабочего периода ({0} - {1})";
                    else
                        return "The date is out of the working period ({0} - {1})";
                }
            }
        }
        /// <summary>
        /// Three-slot format string: {0} is the user name and {1} and {2} the bounds of that user's
        /// working period. With arguments ("u", "a", "b") the English text becomes: The date is not
        /// in "u" user's working period (a - b).
        /// </summary>
        public static string ErrDateNotInUserPeriod
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ամսաթիվը \"{0}\" օգտագործողի աշխատանքային ժամանակահատվածում չէ ({1} - {2})";
                else
                {
                    // The Russian sentence prints {1} - {2} before {0}; indexed placeholders allow
                    // that reordering, so the caller keeps the same argument order for all
                    // languages and string.Format still fills {1} from the second argument.
                    if (LanguageService.IsRussian)
                        return "Дата находится за пределами рабочего периода ({1} - {2})  для пользователя \"{0}\"";
                    else
                        return
                            "The date is not in \"{0}\" user's working period ({1} - {2})";
                }
            }
        }
        /// <summary>
        /// One slot, {0}, for the bank code, wrapped in literal quotes in every language. The
        /// message reports that an account already exists with that bank, so a caller passing the
        /// code "X" gets Exists an account in "X" bank in English.
        /// </summary>
        public static string ErrExistSettlAccByBank
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"{0}\" կոդով բանկով գոյություն ունի հաշվարկային հաշիվ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Обнаружен банковский счет по банку с кодом \"{0}\"";
                    else
                        return "Exists an account in \"{0}\" bank";
                }
            }
        }
        /// <summary>
        /// Plain message, no placeholders, stating that the demo mode's allowance for the number of
        /// databases has been used up.
        /// </summary>
        public static string ErrInvalidSNforDatabases
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ցուցադրական տարբերակում տվյալների պահոցների քանակը սպառված է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "В демо версии количество баз данных исчерпано";
                    else
                        return "Number of databases in Demo version expired.";
                }
            }
        }
        /// <summary>
        /// Same kind of demo-limit message as ErrInvalidSNforDatabases, about the number of
        /// documents instead of databases; it takes no format arguments either.
        /// </summary>
        public static string ErrInvalidSNforDocuments
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ցուցադրական տարբերակում փաստաթղթերի քանակը սպառված է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "В демо версии количество документов исчерпано";
                    else
                        return "Number of documents expired in Demo version.";
                }
            }
        }
        /// <summary>
        /// The Armenian branch and the final fallback return the same English sentence, so only the
        /// Russian flag changes what the caller sees; both flags are still evaluated on each read.
        /// </summary>
        public static string ErrorConnectionWithIB
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Error during connection with InternetBank";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "Ошибка при соединении с Интернет Банком";
                    else
                        return "Error during connection with InternetBank";
                }
            }
        }
        /// <summary>
        /// Command caption for matching a record to an existing document. The English fallback is
        /// the single word Matching, shorter than the Armenian and Russian phrases.
        /// </summary>
        public static string EstablishCorrespondenceToExistingDoc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համապատասխանեցնել փաստաթուղթ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Соответствовать документ";
                    else
                        return "Matching";
                }
            }
        }
        /// <summary>
        /// Two-slot format string, {0} the program version and {1} the key version. Armenian and
        /// English embed \r\n so the parenthesised versions start on a new line, while Russian
        /// stays on one line; with ("X", "Y") English gives the first sentence, a line break, then
        /// (Program version is X, key version is Y).
        /// </summary>
        public static string ExeAndKeyVersDifferent
        {
            get
            {
                // The Armenian text ends with a space after the closing parenthesis, and that
                // space remains in the string string.Format produces from it.
                if (LanguageService.IsArmenian)
                    return
                        "Համակարգի և բանալու տարբերակների անհամապատասխանություն:\r\n(Համակարգի տարբերակը {0}, բանալու տարբերակը {1}) ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Несоответствие версий программы и ключа. (Версия программы {0}, версия ключа {1})";
                    else
                        return
                            "Program and key versions are different.\r\n(Program version is {0}, key version is {1})";
                }
            }
        }
        /// <summary>
        /// {0} receives the program version and {1} the version of the user's data in all three
        /// texts; arguments ("X", "Y") give Program version (X) is older than Your data version (Y)
        /// in English.
        /// </summary>
        public static string ExeVersOlderThenDBVers
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Համակարգի տարբերակը ({0}) ավելի հին է քան Ձեր տվյալների տարբերակը ({1})";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "Версия ({0}) системы более устаревшая, чем версия ({1}) ваших данных";
                    else
                        return
                            "Program version ({0}) is older than Your data version ({1})";
                }
            }
        }

        /// <summary>
        /// Only one slot, {0}, for the program version; the web service's own version is not part
        /// of the text. Every variant puts the request to contact support on a second line through
        /// \r\n.
        /// </summary>
        public static string ExeVersNewerThenServiceVersion
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Համակարգի տարբերակը ({0}) ավելի նոր է, քան Web ծառայության տարբերակը։\r\nԽնդրում ենք զանգահարել սպասարկման կենտրոն։";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "Версия ({0}) системы новее, чем версия Web сервиса.\r\nПожалуйста, обратитесь в центр техподдержки.";
                    else
                        return
                            "Program version ({0}) is newer than Web service version.\r\nPlease contact support center.";
                }
            }
        }

        /// <summary>
        /// {0} holds the partner. Armenian and Russian surround it with literal double quotes,
        /// while the English text prints it bare, so ("P") yields There is a document with P
        /// partner.
        /// </summary>
        public static string ExistDocumentWithSpecifiedPartner
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"{0}\" գործընկերով գոյություն ունի փաստաթուղթ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "С партнером \"{0}\" существует документ";
                    else
                        return "There is a document with {0} partner";
                }
            }
        }
        /// <summary>
        /// Question text ending in a continue prompt, used when some selected rows already have an
        /// internal code matched; it takes no format arguments, so a caller can show it as is and
        /// read the user's yes or no.
        /// </summary>
        public static string ExistsRowsWithMapping
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Նշված տողերում կան տողեր, որոնց արդեն համապատասխանեցված է ներքին կոդ, շարունակե՞լ";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "В помеченных строках есть строки для которых уже указан внутренний код соответствия. Продолжить?";
                    else
                        return
                            "In selected rows there are rows with already matched internal code, continue?";
                }
            }
        }
        /// <summary>
        /// The opposite case to ExistsRowsWithMapping: the document's item list holds rows with no
        /// internal code matched. The text again ends with a continue question and has no
        /// placeholders.
        /// </summary>
        public static string ExistsRowsWithoutCodeMapping
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Փաստաթղթի անվանացուցակում գոյություն ունեն տողեր, որոնց համապատասխանեցված չէ ներքին կոդ, շարունակե՞լ";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "В списке документа существуют строки, у которых нет соответствия с внутренним кодом. продолжить ?";
                    else
                        return
                            "In items list of the document rows exist which are not matched with internal code, continue?";
                }
            }
        }

        /// <summary>
        /// Plain caption for expenses, with no placeholders.
        /// </summary>
        public static string Expenses
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ծախսեր";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Расходы";
                    else
                        return "Expenses";
                }
            }
        }
        /// <summary>
        /// Caption for exporting accounting documents as XML. Only the English text names
        /// e-invoicing; the Russian text speaks of settlement documents in XML format.
        /// </summary>
        public static string ExportAccDocToXML_For_e_Invoicing
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշիվ վավերագրերի XML արտահանում";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт расчетных документов в формате XML";
                    else
                        return "Export accounting document to XML for e-invoicing";
                }
            }
        }
        /// <summary>
        /// The Russian text ends with a trailing space and the English fallback ends with an
        /// ellipsis; both are returned exactly as written.
        /// </summary>
        public static string ExportData
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել տվյալներ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт данных ";
                    else
                        return "Export...";
                }
            }
        }
        /// <summary>
        /// Status word marking an item as exported, with no placeholders.
        /// </summary>
        public static string Exported
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանված է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспортирован";
                    else
                        return "Exported";
                }
            }
        }

        /// <summary>
        /// Caption for exporting a tax invoice in XML form; English again is the only variant
        /// mentioning e-invoicing.
        /// </summary>
        public static string ExportInvoiceToXML_For_e_Invoicing
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հարկային հաշվի արտահանում XML";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт налогового счета в XML формат";
                    else
                        return "Export invoice to XML for e-invoicing";
                }
            }
        }
        /// <summary>
        /// Caption for exporting move documents to XML; the Russian variant uses an abbreviation
        /// for the waybill document type.
        /// </summary>
        public static string ExportMTMovesToXml
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղաշարժի փաստաթղթերի XML արտահանում";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт ТТН в XML формат";
                    else
                        return "Export move documents to XML";
                }
            }
        }
        /// <summary>
        /// Singular caption for exporting one report; ExportReports below is the plural form.
        /// </summary>
        public static string ExportReport
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել հաշվետվությունը";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспортировать отчет";
                    else
                        return "Export report";
                }
            }
        }
        /// <summary>
        /// Plural counterpart of ExportReport, for exporting several reports.
        /// </summary>
        public static string ExportReports
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել հաշվետվությունները";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспортировать отчеты";
                    else
                        return "Export reports";
                }
            }
        }
        /// <summary>
        /// Caption naming the SWIFT MT103 message type. The English fallback omits the word SWIFT
        /// and says only Export to MT103.
        /// </summary>
        public static string ExportToSWIFT_MT103
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել SWIFT MT103";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт в формате SWIFT MT103";
                    else
                        return "Export to MT103";
                }
            }
        }
        /// <summary>
        /// Caption for exporting invoices to an XML file; the texts carry no placeholders.
        /// </summary>
        public static string ExportToXmlInvoices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հարկային հաշիվների XML արտահանում";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт счета-фактуры в XML файл";
                    else
                        return "Invoice export to XML";
                }
            }
        }

        /// <summary>
        /// Caption for exporting to XML in the layout of the internet bank; the Russian text names
        /// the system in Latin letters.
        /// </summary>
        public static string ExportXMLToIBankFormat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել XML ՀԾ-ԻնտերնետԲանկի ֆորմատով";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Экспорт в формате XML системы AS-InternetBank";
                    else
                        return "Export to XML in Internet Bank's format";
                }
            }
        }
        /// <summary>
        /// Caption for an expense or write-off specification; the Russian text ends with a trailing
        /// space that stays in the result.
        /// </summary>
        public static string ExpSpecification
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ելքի սպեցիֆիկացիա";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Спецификация списания ";
                    else
                        return "Expense specification";
                }
            }
        }

        /// <summary>
        /// Column-style caption for the amount spent, with no placeholders.
        /// </summary>
        public static string ExpSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ծախսվել է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Потрачено";
                    else
                        return "Expense sum";
                }
            }
        }

        /// <summary>
        /// Yes-or-no question text, without placeholders, asking whether to continue working with
        /// the demo version.
        /// </summary>
        public static string WantToWorkWithDemoVersion
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ցանկանու՞մ եք աշխատել ցուցադրական տարբերակով:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Хотите работать с демонстрационной версией?";
                    else
                        return "Do you want to work with Demo version?";
                }
            }
        }
        /// <summary>
        /// Message saying no changes were made, so the operation does not need to be recorded; it
        /// has no format slots.
        /// </summary>
        public static string OperationNotWritten
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ոչ մի փոփոխություն չի կատարվել, գործողությունը գրանցելու անհրաժեշտություն չկա:";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "Никаких изменений не произошло, нет необходимости в проведении операции.";
                    else
                        return
                            "No changes were made, there is no need for recording the operation.";
                }
            }
        }
        /// <summary>
        /// Short caption for a price in foreign currency; the Armenian and English texts are
        /// abbreviated with a trailing period.
        /// </summary>
        public static string FCPrice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գին արտարժ.";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Цена в валюте";
                    else
                        return "Price in curr.";
                }
            }
        }
        /// <summary>
        /// Short caption for an amount in foreign currency, abbreviated the same way as FCPrice in
        /// Armenian and English.
        /// </summary>
        public static string FCSumma
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գումար արտ.";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Сумма в валюте";
                    else
                        return "Amount in curr.";
                }
            }
        }
        /// <summary>
        /// {0} takes the field name, shown in literal quotes in every language; with ("Code")
        /// English gives "Code" field contains invalid symbol.
        /// </summary>
        public static string FieldContainInvalidSymbol
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"{0}\" դաշտում հայտնաբերվել է անթույլատրելի սիմվոլ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "В поле \"{0}\" найден недопустимый символ";
                    else
                        return "\"{0}\" field contains invalid symbol";
                }
            }
        }
        /// <summary>
        /// {0} is the field name and {1} the required length in characters; ("Code", 8) in English
        /// produces Length of the value in "Code" field must have 8 symbols.
        /// </summary>
        public static string FieldLengthMustBeEqualTo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"{0}\" դաշտի արժեքի երկարությունը պետք է լինի {1} նիշ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "\"{0}\" длина значения поля должна быть {1} символов";
                    else
                        return "Length of the value in \"{0}\" field must have {1} symbols";
                }
            }
        }
        /// <summary>
        /// {0} is the field name, quoted in every language; with ("Qty") English reads Value of
        /// "Qty" must be greater than zero.
        /// </summary>
        public static string FieldValueGraterZero
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"{0}\" դաշտի արժեքը պետք է լինի մեծ զրոյից";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Значение поля \"{0}\" должно быть больше нуля";
                    else
                        return "Value of \"{0}\" must be greater than zero";
                }
            }
        }
        /// <summary>
        /// Command caption for filling in codes, with no placeholders.
        /// </summary>
        public static string FillCodes
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղադրել կոդերը";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Поместить коды";
                    else
                        return "Fill codes";
                }
            }
        }
        /// <summary>
        /// Caption for surname, first name and patronymic. Its English fallback, Full name, is the
        /// same text FullCaption returns, so in English the two captions read alike.
        /// </summary>
        public static string FIO
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ազգանուն, անուն, հայրանուն";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Фамилия, имя, отчество";
                    else
                        return "Full name";
                }
            }
        }
        /// <summary>
        /// Settings caption for fonts and colors; the Armenian and Russian texts list colors first.
        /// </summary>
        public static string Fonts_And_Colors
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գույներ և տառատեսակներ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Цвета и шрифты";
                    else
                        return "Fonts and colors";
                }
            }
        }
        /// <summary>
        /// Singular caption for a formula; Formulas below is the plural form.
        /// </summary>
        public static string Formula
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բանաձև";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Формула";
                    else
                        return "Formula";
                }
            }
        }
        /// <summary>
        /// Plural counterpart of Formula.
        /// </summary>
        public static string Formulas
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բանաձևեր";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Формулы";
                    else
                        return "Formulas";
                }
            }
        }
        /// <summary>
        /// Caption for the full name of an entity; its English text is identical to FIO's English
        /// text.
        /// </summary>
        public static string FullCaption
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լրիվ անվանում";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Полное наименование";
                    else
                        return "Full name";
                }
            }
        }

        /// <summary>
        /// Caption for a full name taken from a directory, with no placeholders.
        /// </summary>
        public static string FullNameFromDirectory
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լրիվ անվանումը տեղեկատուից";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Полное наименование из справочника";
                    else
                        return "Full name from directory";
                }
            }
        }
        /// <summary>
        /// Caption for geographic coordinates.
        /// </summary>
        public static string GeoCoordinates
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Աշխարհագրական կոորդինատներ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Географические координаты";
                    else
                        return "Geographic coordinates";
                }
            }
        }
        /// <summary>
        /// Display name of the Georgian language, localized like English above: each flag yields
        /// that language's word for Georgian.
        /// </summary>
        public static string Georgian
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վրացերեն";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Грузинский";
                    else
                        return "Georgian";
                }
            }
        }

        /// <summary>
        /// Caption for a group's code.
        /// </summary>
        public static string GroupsCode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խմբի կոդ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Код группы";
                    else
                        return "Group's code";
                }
            }
        }
        /// <summary>
        /// Message about an empty GUID value; it carries no format slots.
        /// </summary>
        public static string GUIDisEmpty
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համակարգի սիստեմային համարի(GUID) դատարկ արժեք";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Пустое значения (GUID) глобального уникального идентификатора";
                    else
                        return "Empty value of system number(GUID)";
                }
            }
        }
        /// <summary>
        /// Header text for a bank account column or field.
        /// </summary>
        public static string HeaderAccountInBank
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշիվը բանկում";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Счет в банке";
                    else
                        return "Bank account";
                }
            }
        }


        /// <summary>
        /// Internet-bank message for a failure caused by the user's permissions; the English text
        /// ends with a trailing space kept in the result.
        /// </summary>
        public static string IBAccessDenied
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ձախողվեց օգտագործողի իրավասությունների հետ կապված սխալի պատճառով:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Сбой из-за ошибки связанной с полномочиями пользователя";
                    else
                        return "Failed due to insufficient user permissions related errors. ";
                }
            }
        }
        /// <summary>
        /// All three branches return the same English sentence, so the result does not depend on
        /// the language at all, even though both flags are still read on each access.
        /// </summary>
        public static string IBCodeInPayerAccNotValid
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "InternetBank code in payerAcc is unknown";
                else
                {
                    if (LanguageService.IsRussian)
                        return "InternetBank code in payerAcc is unknown";
                    else
                        return "InternetBank code in payerAcc is unknown";
                }
            }
        }
        /// <summary>
        /// Internet-bank message for a communication failure that asks the user to check the
        /// connection with the bank; no placeholders.
        /// </summary>
        public static string IBCommunicationErrors
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ձախողվեց կապի խնդիրների պատճառով: Ստուգեք կապը բանկի հետ:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Проблемы с соединением. Проверьте связь с банком.";
                    else
                        return "Failed due to communication errors. Check your connection with the bank.";
                }
            }
        }
        /// <summary>
        /// Message for a failed connection to the internet-banking service for an unknown reason.
        /// </summary>
        public static string IBConnectionFailedUnknownErrors
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Հնարավոր չէ կապ հաստատել Ինտերնետ Բանկինգ ծառայության հետ անհայտ սխալի պատճառով:";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "Не удается установить соединение с сервисом Интернет-Банкинга из-за неизвестной ошибки.";
                    else
                        return
                            "Could not connect to Internet Banking due to unknown errors.";
                }
            }
        }
        /// <summary>
        /// Caption for the credit account used when importing from the internet bank; IBDebetAcc
        /// below is its debit counterpart.
        /// </summary>
        public static string IBCreditAcc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ինտերնետ բանկից ներմուծման կրեդիտային հաշիվ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Кредитовый счет используемый пво время импорта из Интернет-банкинга";
                    else
                        return "Credit account for importing from Internet bank";
                }
            }
        }
        /// <summary>
        /// Debit-side counterpart of IBCreditAcc, for the account used when importing from the
        /// internet bank.
        /// </summary>
        public static string IBDebetAcc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ինտերնետ բանկից ներմուծման դեբետային հաշիվ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Дебетовый счет используемый во время импорта из Интернет-банкинга";
                    else
                        return "Debit account for importing from Internet bank";
                }
            }
        }
        /// <summary>
        /// Three-slot question: {0} is the settlement account and {1} and {2} the bounds of the
        /// period, asking whether to continue although transactions were already imported for them.
        /// The Russian text puts the period before the account, so the caller still passes the
        /// account first.
        /// </summary>
        public static string IBExistsImportedTransaction
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "\"{0}\" հաշվարկային հաշվով {1} - {2} ժամանակաշրջանի համար արդեն գոյություն ունեն ներմուծված բանկային գործառնություններ: Շարունակե՞լ:";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "За период {1} - {2}  по банковскому счету \"{0}\" уже существуют зарегистрированные операции. Продолжить?";
                    else
                        return
                            "For the settlement account \"{0}\" for the period {1} - {2} already imported transaction. Continue?";
                }
            }
        }
        /// <summary>
        /// Caption for processing imported transactions, with no placeholders.
        /// </summary>
        public static string IBImportedTransactionProcessing
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ներմուծված գործառնությունների մշակում";
                else
                {
                    if (LanguageService.IsRussian)
                        return
                            "Обработка импортированных операций";
                    else
                        return "Imported transaction processing";
                }
            }
        }
        /// <summary>
        /// Caption for the list of transactions imported from the internet bank.
        /// </summary>
        public static string IBImportedTransactions
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ԻնտերնետԲանկից ներմուծված գործառնություններ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Импортированные банк. операции";
                    else
                        return
                            "Transactions imported from InternetBank";
                }
            }
        }
        /// <summary>
        /// Command caption for importing transactions from the internet bank.
        /// </summary>
        public static string IBImportTransactions
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծել գործառնությունները ԻնտերնետԲանկից";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Импортировать операции из InternetBank";
                    else
                        return
                            "Import transactions from Internet bank";
                }
            }
        }
        /// <summary>
        /// Caption for the internet bank login form or window.
        /// </summary>
        public static string IBLogin
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մուտք ինտերնետ բանկ համակարգ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Вход в систему интернет банк";
                    else
                        return "Internet bank login";
                }
            }
        }
        /// <summary>
        /// Text for a login button; unlike its neighbours it has no IB prefix but follows the same
        /// three-way choice.
        /// </summary>
        public static string LoginButton
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մուտք";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Вход";
                    else
                        return "Login";
                }
            }
        }
        /// <summary>
        /// Login failure message for a wrong user name or password.
        /// </summary>
        public static string IBLoginFailedInvalidUsernamePassword
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողի անունը կամ գաղտնաբառը սխալ է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Неверное имя пользователя или пароль";
                    else
                        return "Invalid username or password.";
                }
            }
        }
        /// <summary>
        /// Login failure message telling the user the password has to be changed on the
        /// internet-banking website.
        /// </summary>
        public static string IBLoginFailedMustChangePassword
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Անհրաժեշտ է գաղտնաբառի փոփոխում Ինտերնետ Բանկինգ կայքէջից";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Необходимо сменить пароль из сайта Интернет-Банкинга";
                    else
                        return
                            "You are forced to change your password from Internet Banking website.";
                }
            }
        }
        /// <summary>
        /// Login failure message for a workstation that is not allowed; the texts speak of the
        /// workstation and not of an address.
        /// </summary>
        public static string IBLoginFailedUnallowableIPAddress
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Չթույլատրված աշխատատեղ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Не разрешенное рабочее место";
                    else
                        return
                            "Your workstation is not allowed.";
                }
            }
        }
        /// <summary>
        /// {0} takes the bank's name; with ("B") English reads You are not logged in to B.
        /// </summary>
        public static string IBNotLoggedIn
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Դուք միացված չեք {0} բանկին:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Вы не соединены с банком {0}";
                    else
                        return "You are not logged in to {0}.";
                }
            }
        }
        /// <summary>
        /// Message asking the user to log in again and repeat the operation; no placeholders.
        /// </summary>
        public static string IBRepeatOperationErrors
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Անհրաժեշտ է նորից մուտք գործել համակարգ: Խնդրում ենք կրկնել գործողությունը:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Необходимо снова войти в систему. Пожалуйста повторите операцию";
                    else
                        return
                            "You need to log in again. Please repeat the operation.";
                }
            }
        }
        /// <summary>
        /// Security failure message asking the user to check the date, time and time zone settings.
        /// </summary>
        public static string IBSecurityErrors
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ձախողվեց անվտանգության խնդիրների պատճառով:Ստուգեք ամսաթիվը,ժամը և ժամային գոտին:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Не удалось из-за проблем с безопасностью. Проверьте дату и время, а также часовой пояс.";
                    else
                        return
                            "Failed due to security errors. Check your date, time and time zone settings.";
                }
            }
        }
        /// <summary>
        /// Validation message for a single selected row whose settlement account and corresponding
        /// account must differ.
        /// </summary>
        public static string IBSelectedLineMustHaveDifferentAccAndCorrAcc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողի հաշվարկային հաշիվը և թղթակցող հաշիվը պետք է լինեն տարբեր:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Расчетный счет выбранной строки должен отличаться от корреспондентского счета";
                    else
                        return
                            "Selected row’s settlement account and corresponding account must be different.";
                }
            }
        }
        /// <summary>
        /// Validation message stating that at least one selected row already corresponds to a
        /// document.
        /// </summary>
        public static string IBSelectedLinesHaveCorrespondent
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերից առնվազն մեկը համապատասխանեցված է փաստաթղթին:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "По крайней мере одна из выбранных строк прошла соответствие с документом.";
                    else
                        return
                            "At least one of the selected rows corresponds to the document.";
                }
            }
        }
        /// <summary>
        /// Validation message for a pair of selected rows: one row's debit amount has to match the
        /// other's credit amount.
        /// </summary>
        public static string IBSelectedLinesHaveDiffentDbCrSummsNCC
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերից մեկի դեբետ դրամով դաշտի արժեքը պետք է համընկնի մյուսի կրեդիտ դրամով դաշտի արժեքի հետ:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Значение одной из выбранных дебетовых полей должно соответствовать значению одного кредитного поля";
                    else
                        return
                            "One of selected rows’ debit amount field must match another’s credit amount field.";
                }
            }
        }
        /// <summary>
        /// Pair-of-rows rule, as opposed to the single-row rule in
        /// IBSelectedLineMustHaveDifferentAccAndCorrAcc: one row's settlement account has to match
        /// the other row's corresponding account.
        /// </summary>
        public static string IBSelectedLinesHaveDifferentAccAndCorrAcc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերից մեկի հաշվարկային հաշիվը պետք է համընկնի մյուսի թղթակցող հաշվի հետ:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Расчетный счет одной из выбранных строк должен совпадать с корреспондентским счетом другой строки.";
                    else
                        return
                            "One of selected rows’ settlement account must match another’s corresponding account.";
                }
            }
        }
        /// <summary>
        /// Validation message for selected lines that do not share one date, judged by the Armenian
        /// and Russian texts; no placeholders.
        /// </summary>
        public static string IBSelectedLinesHaveDifferentDates
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերի ամսաթվերը տարբեր են:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Даты выбранных строк отличаются.";
                    else
                        return
                            "Selected lines have different rows.";
                }
            }
        }
        /// <summary>
        /// Validation message for selected rows whose document numbers differ.
        /// </summary>
        public static string IBSelectedLinesHaveDifferentDocNums
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերի փաստաթղթի համարները տարբեր են:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Номера документов выбранных строк разные";
                    else
                        return
                            "Selected rows’ document numbers are different.";
                }
            }
        }
        /// <summary>
        /// Validation message for selected lines whose settlement accounts differ.
        /// </summary>
        public static string IBSelectedLinesHaveDifferentSettlementAccounts
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերի հաշվարկային հաշիվները տարբեր են:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Банковские счета выбранных строк отличаются.";
                    else
                        return
                            "Selected lines have different settlement accounts.";
                }
            }
        }
        /// <summary>
        /// Validation message requiring the selected rows to be in different currencies.
        /// </summary>
        public static string IBSelectedLinesMustHaveDifferentCurr
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ընտրված տողերի արժույթները պետք է լինեն տարբեր:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Валюты выбранных строк должны быть разными";
                    else
                        return
                            "Selected rows’ currencies must be different.";
                }
            }
        }
        /// <summary>
        /// Message for a request that failed during processing, asking the user to check
        /// permissions; no placeholders.
        /// </summary>
        public static string IBServerError
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ձախողվեց անհայտ սխալի պատճառով:Ստուգեք օգտագործողի իրավասությունները կայքէջից:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Не удалось из-за неизвестной ошибки. Проверьте полномочия пользователя на веб-странице.";
                    else
                        return
                            "Failed during processing of the request. Check your permissions with the bank.";
                }
            }
        }
        /// <summary>
        /// Caption for the response value produced by a token device.
        /// </summary>
        public static string IBTokenResponse
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սարքի պատասխան";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Ответ устройства";
                    else
                        return "Token response";
                }
            }
        }
        /// <summary>
        /// Message for a token response that was entered but rejected as invalid.
        /// </summary>
        public static string IBTokenResponseInvalid
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Մուտքագրած սարքի պատասխանը սխալ է";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Ответ введенного устройства неправильный";
                    else
                        return
                            "Token response is invalid.";
                }
            }
        }
        /// <summary>
        /// Message for an import that found no transactions under the given conditions.
        /// </summary>
        public static string IBTransactionsToImportNotFound
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Նշված պայմաններով ներմուծման համար գործառնությունները բացակայում են:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Проводки импорта по указанным условиям отсутствуют.";
                    else
                        return
                            "Transactions to import not found";
                }
            }
        }

        /// <summary>
        /// Validation message requiring exactly two selected rows to build a currency conversion
        /// document.
        /// </summary>
        public static string IBTwoRowsMustBeSelected
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Արտարժույթի փոխանակում փաստաթուղթը ստեղծելու համար անհրաժեշտ է նշել երկու տող:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Для создания документа обмена валют необходимо выбрать две строки";
                    else
                        return
                            "For creating currency conversion document, You need to select two rows.";
                }
            }
        }

        /// <summary>
        /// {0} is the bank code derived from the payer's account number; ("X") gives The bank X
        /// specified in the payer account number is unknown.
        /// </summary>
        public static string IBUnknownBank
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Վճարողի հաշվեհամարով տրված {0} բանկի կոդն անհայտ է:";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Банковский код {0} заданный банковским счетом плательщика неизвестен.";
                    else
                        return
                            "The bank {0} specified in the payer account number is unknown.";
                }
            }
        }
        /// <summary>
        /// Like IBCodeInPayerAccNotValid, every branch returns the same English sentence, so the
        /// language flags do not change the result.
        /// </summary>
        public static string IBUserNoLoggedOn
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "User of InternetBank is not logged in";
                else
                {
                    if (LanguageService.IsRussian)
                        return "User of InternetBank is not logged in";
                    else
                        return "User of InternetBank is not logged in";
                }
            }
        }
        /// <summary>
        /// Caption for a list of payment documents; none of the three texts has placeholders.
        /// </summary>
        public static string IBXmlCaption
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթեր (Վճարում ՀՀ տարածքում)";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Документы (Платеж на территории Грузии)";
                    else
                        return "Documents (Payments inside RA)";
                }
            }
        }

        /// <summary>
        /// Caption for an ignore action or button.
        /// </summary>
        public static string Ignore
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անտեսել";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Игнорировать";
                    else
                        return "Ignore";
                }
            }
        }
        /// <summary>
        /// Caption for importing data; counterpart of ExportData.
        /// </summary>
        public static string ImportData
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծել տվյալներ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Импорт данных";
                    else
                        return "Import data";
                }
            }
        }
        /// <summary>
        /// {0} takes the number of imported classifier rows; with (12) English gives 12 CPA
        /// classifiers have been imported.
        /// </summary>
        public static string ImportedCPACodesCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return
                        "Ներմուծվել է {0} ԱԴԳՏ/ԱՏԳԱԱ դասակարգիչ";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Импортировано {0} строк ОКПД/ТНВЭД классификатора";
                    else
                        return "{0} CPA classifiers have been imported";
                }
            }
        }
        /// <summary>
        /// {0} takes the count of imported documents, placed at the end of the sentence in every
        /// language.
        /// </summary>
        public static string ImportedDocsCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծված փաստաթղթերի քանակը {0}";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Количество импортированных документов {0}";
                    else
                        return "Imported documents number {0}";
                }
            }
        }
        /// <summary>
        /// {0} takes the count of imported item rows, again at the end of the sentence in every
        /// language.
        /// </summary>
        public static string ImportedItemsCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծված տողերի քանակը {0}";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Количество импортированных строк {0}";
                    else
                        return "Imported items count {0}";
                }
            }
        }
        /// <summary>
        /// Caption for importing new parameters, with no placeholders.
        /// </summary>
        public static string ImportNewParameters
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նոր պարամետրերի ներմուծում";
                else
                {
                    if (LanguageService.IsRussian)
                        return "Импорт новых параметров";
                    else
                        return "Import new parameters";
                }
            }
        }
    } 
}
