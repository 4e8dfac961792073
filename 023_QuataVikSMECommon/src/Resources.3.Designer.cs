namespace QuataVik.SME.Common {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Reflection.Emit;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Resources {
        /// <summary>
        /// Looks up a localized string similar to Потоварно (без кодов ОКПД/ТНВЭД).
        /// </summary>
        public static string PrintWithoutCPA {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապրանքային` առանց ԱԴԳՏ/ԱՏԳԱԱ կոդերի";
                if (LanguageService.IsRussian)
                    return "Потоварно (без кодов ОКПД/ТНВЭД)";
                return "By products` without CPA /CNFEA codes";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Апрель.
        /// </summary>
        public static string April {
            get {
                if (LanguageService.IsArmenian)
                    return "Ապրիլ";
                if (LanguageService.IsRussian)
                    return "Апрель";
                return "April";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Август.
        /// </summary>
        public static string August {
            get {
                if (LanguageService.IsArmenian)
                    return "Օգոստոս";
                if (LanguageService.IsRussian)
                    return "Август";
                return "August";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Декабрь.
        /// </summary>
        public static string December {
            get {
                if (LanguageService.IsArmenian)
                    return "Դեկտեմբեր";
                if (LanguageService.IsRussian)
                    return "Декабрь";
                return "December";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Февраль.
        /// </summary>
        public static string February {
            get {
                if (LanguageService.IsArmenian)
                    return "Փետրվար";
                if (LanguageService.IsRussian)
                    return "Февраль";
                return "February";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Январь.
        /// </summary>
        public static string January {
            get {
                if (LanguageService.IsArmenian)
                    return "Հունվար";
                if (LanguageService.IsRussian)
                    return "Январь";
                return "January";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Июль.
        /// </summary>
        public static string July {
            get {
                if (LanguageService.IsArmenian)
                    return "Հուլիս";
                if (LanguageService.IsRussian)
                    return "Июль";
                return "July";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Июнь.
        /// </summary>
        public static string June {
            get {
                if (LanguageService.IsArmenian)
                    return "Հունիս";
                if (LanguageService.IsRussian)
                    return "Июнь";
                return "June";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Март.
        /// </summary>
        public static string March {
            get {
                if (LanguageService.IsArmenian)
                    return "Մարտ";
                if (LanguageService.IsRussian)
                    return "Март";
                return "March";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Май.
        /// </summary>
        public static string May {
            get {
                if (LanguageService.IsArmenian)
                    return "Մայիս";
                if (LanguageService.IsRussian)
                    return "Май";
                return "May";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Ноябрь.
        /// </summary>
        public static string November {
            get {
                if (LanguageService.IsArmenian)
                    return "Նոյեմբեր";
                if (LanguageService.IsRussian)
                    return "Ноябрь";
                return "November";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Октябрь.
        /// </summary>
        public static string October {
            get {
                if (LanguageService.IsArmenian)
                    return "Հոկտեմբեր";
                if (LanguageService.IsRussian)
                    return "Октябрь";
                return "October";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Сентябрь.
        /// </summary>
        public static string September {
            get {
                if (LanguageService.IsArmenian)
                    return "Սեպտեմբեր";
                if (LanguageService.IsRussian)
                    return "Сентябрь";
                return "September";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Восстановление резервной копии базы &quot;{0}&quot; возможно только при работе с одноименной базой..
        /// </summary>
        public static string CantRestoreDBFrAnDB {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" տվյալների պահոցի վերականգնումը հնարավոր է կատարել միայն համանուն պահոցով աշխատելիս:";
                if (LanguageService.IsRussian)
                    return "Восстановление резервной копии базы \"{0}\" возможно только при работе с одноименной базой.";
                return "Restoring \"{0}\" database is possible only if working with database with the same name";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Номер почты.
        /// </summary>
        public static string PostalNum {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոստի N";
                if (LanguageService.IsRussian)
                    return "Номер почты";
                return "Postal N";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to ОКПД классификатор.
        /// </summary>
        public static string ADGTClassification {
            get {
                if (LanguageService.IsArmenian)
                    return "ԱԴԳՏ դասակարգիչ";
                if (LanguageService.IsRussian)
                    return "ОКПД классификатор";
                return "CPA classifier";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Категории.
        /// </summary>
        public static string Categories {
            get {
                if (LanguageService.IsArmenian)
                    return "Կատեգորիաներ";
                if (LanguageService.IsRussian)
                    return "Категории";
                return "Categories";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Проверить.
        /// </summary>
        public static string Test {
            get {
                if (LanguageService.IsArmenian)
                    return "Ստուգել";
                if (LanguageService.IsRussian)
                    return "Проверить";
                return "Test";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Полученные инвойсы.
        /// </summary>
        public static string ReceivedInvoicesForPayment {
            get {
                if (LanguageService.IsArmenian)
                    return "Ստացված փոխանցման հաշիվներ";
                if (LanguageService.IsRussian)
                    return "Полученные инвойсы";
                return "Received Transfer Invoices";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Начальный.
        /// </summary>
        public static string Proposed {
            get {
                if (LanguageService.IsArmenian)
                    return "Նախնական";
                if (LanguageService.IsRussian)
                    return "Начальный";
                return "Proposed";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Импортировать курсы валют ЦБ при входе в программу.
        /// </summary>
        public static string ImportExchangeRatesOnLogin {
            get {
                if (LanguageService.IsArmenian)
                    return "Համակարգ մուտք գործելիս ներմուծել ԿԲ-ի փոխարժեքները";
                if (LanguageService.IsRussian)
                    return "Импортировать курсы валют ЦБ при входе в программу";
                return "Import exchange rates on login";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to При импорте обнаружено несоответствие.
        /// </summary>
        public static string CBAImportExchangeRatesWarning {
            get {
                if (LanguageService.IsArmenian)
                    return "Ներմուծելիս գտնվել է անհամապատասխանություն";
                if (LanguageService.IsRussian)
                    return "При импорте обнаружено несоответствие";
                return "Import process has  found mismatch ";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Курсы валют ЦБ.
        /// </summary>
        public static string CBExchangeRatesShort {
            get {
                if (LanguageService.IsArmenian)
                    return "ԿԲ-ի արտարժույթի փոխարժեքներ";
                if (LanguageService.IsRussian)
                    return "Курсы валют ЦБ";
                return "CB currency exchange rates";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Импортировано успешно.
        /// </summary>
        public static string SuccessfullyImported {
            get {
                if (LanguageService.IsArmenian)
                    return "Բարեհաջող ներմուծված է";
                if (LanguageService.IsRussian)
                    return "Импортировано успешно";
                return "Successfully Imported";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Выписанные счета на перечисление.
        /// </summary>
        public static string SentInvoicesForPayment {
            get {
                if (LanguageService.IsArmenian)
                    return "Դուրս գրված փոխանցման հաշիվներ";
                if (LanguageService.IsRussian)
                    return "Выписанные счета на перечисление";
                return "Submitted Transfer Invoices";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Файлы вложены.
        /// </summary>
        public static string ExistAttachment {
            get {
                if (LanguageService.IsArmenian)
                    return "Կցված են ֆայլեր";
                if (LanguageService.IsRussian)
                    return "Файлы вложены";
                return "There are attached files";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Просмотр прикрепленных файлов.
        /// </summary>
        public static string ViewAttachments {
            get {
                if (LanguageService.IsArmenian)
                    return "Դիտել կցված ֆայլերը";
                if (LanguageService.IsRussian)
                    return "Просмотр прикрепленных файлов";
                return "Show attached files";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Прикрепленные файлы.
        /// </summary>
        public static string AttachedFiles {
            get {
                if (LanguageService.IsArmenian)
                    return "Կցված ֆայլեր";
                if (LanguageService.IsRussian)
                    return "Прикрепленные файлы";
                return "Attached files";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Приложенный к документу файл не обнаружен.
        /// </summary>
        public static string NoAttachmentsFound {
            get {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթին կից ֆայլեր չեն հայտնաբերվել";
                if (LanguageService.IsRussian)
                    return "Приложенный к документу файл не обнаружен";
                return "No attachment found for the document";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Включить прикрепления.
        /// </summary>
        public static string IncludeAttachments {
            get {
                if (LanguageService.IsArmenian)
                    return "Կցե՞լ տպման տեսք(եր)ը";
                if (LanguageService.IsRussian)
                    return "Включить прикрепления";
                return "Attach print templates(s)?";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Не отправлен.
        /// </summary>
        public static string NotSent {
            get {
                if (LanguageService.IsArmenian)
                    return "Ուղարկված չէ";
                if (LanguageService.IsRussian)
                    return "Не отправлен";
                return "Not sent";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Отправлен.
        /// </summary>
        public static string Pending {
            get {
                if (LanguageService.IsArmenian)
                    return "Ուղարկված";
                if (LanguageService.IsRussian)
                    return "Отправлен";
                return "Sent";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Получен.
        /// </summary>
        public static string Received {
            get {
                if (LanguageService.IsArmenian)
                    return "Ստացված";
                if (LanguageService.IsRussian)
                    return "Получен";
                return "Received";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Предыдущий.
        /// </summary>
        public static string Back {
            get {
                if (LanguageService.IsArmenian)
                    return "Նախորդ";
                if (LanguageService.IsRussian)
                    return "Предыдущий";
                return "Back";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Следующий.
        /// </summary>
        public static string NextWord2 {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաջորդ";
                if (LanguageService.IsRussian)
                    return "Следующий";
                return "Next";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Счет на оплату.
        /// </summary>
        public static string InvoiceForPay {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոխանցման հաշիվ";
                if (LanguageService.IsRussian)
                    return "Счет на оплату";
                return "Transfer Invoice";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Акт о взаиморасчете.
        /// </summary>
        public static string ReconciliationStatement {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոխադարձ հաշվարկների ստուգման ակտ";
                if (LanguageService.IsRussian)
                    return "Акт о взаиморасчете";
                return "Reconciliation statement";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Редактировать выделенные строки.
        /// </summary>
        public static string EditSelected {
            get {
                if (LanguageService.IsArmenian)
                    return "Խմբագրել նշվածները";
                if (LanguageService.IsRussian)
                    return "Редактировать выделенные строки";
                return "Edit selected";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Армэкономбанк ОАО.
        /// </summary>
        public static string Bank_AEB {
            get {
                if (LanguageService.IsArmenian)
                    return "ՀԱՅԷԿՈՆՈՄԲԱՆԿ";
                if (LanguageService.IsRussian)
                    return "Армэкономбанк ОАО";
                return "ARMECONOMBANK";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Ошибка импорта XML файла..
        /// </summary>
        public static string XmlSchemaValidationError {
            get {
                if (LanguageService.IsArmenian)
                    return "Սխալ XML ֆայլը ներմուծելիս:";
                if (LanguageService.IsRussian)
                    return "Ошибка импорта XML файла.";
                return "Error during XML file import.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Сравнить помеченные со справочником.
        /// </summary>
        public static string CompareSelectedWithMTDir {
            get {
                if (LanguageService.IsArmenian)
                    return "Համեմատել նշվածները տեղեկատուի հետ";
                if (LanguageService.IsRussian)
                    return "Сравнить помеченные со справочником";
                return "Compare selected with the directory";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Сравнить со справочником.
        /// </summary>
        public static string CompareWithMTDir {
            get {
                if (LanguageService.IsArmenian)
                    return "Համեմատել տեղեկատուի հետ";
                if (LanguageService.IsRussian)
                    return "Сравнить со справочником";
                return "Compare with the directory";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Согласно {0} счет-фактуре.
        /// </summary>
        public static string AccordanceWithInvoice {
            get {
                if (LanguageService.IsArmenian)
                    return "Համաձայն Հ/Ա {0}";
                if (LanguageService.IsRussian)
                    return "Согласно {0} счет-фактуре";
                return "According to {0} Invoice";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Нет дефицита.
        /// </summary>
        public static string DoesntExistDificit {
            get {
                if (LanguageService.IsArmenian)
                    return "Պակասորդներ չկան";
                if (LanguageService.IsRussian)
                    return "Нет дефицита";
                return "There are no deficits";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Невозможно выполнить операцию, так как в помеченных строках есть документ в состоянии черновика, в списке товаров которого  есть строка с нулевой суммой..
        /// </summary>
        public static string ExistsRowWithZeroAmountInSelection {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործողությունը չի թույլատրվում կատարել, քանի որ նշված տողերում կա սևագիր փաստաթուղթ, որի անվանացուցակում հայտնաբերվել է 0-ական գումարով տող:";
                if (LanguageService.IsRussian)
                    return "Невозможно выполнить операцию, так как в помеченных строках есть документ в состоянии черновика, в списке товаров которого  есть строка с нулевой суммой.";
                return "Operation is not allowed: in selected rows, draft document exists with 0-amount row.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Опубликовано на b2b.quatavik.
        /// </summary>
        public static string PublishedInB2B {
            get {
                if (LanguageService.IsArmenian)
                    return "Հրապարակվել է b2b.quatavik հարթակում";
                if (LanguageService.IsRussian)
                    return "Опубликовано на b2b.quatavik";
                return "Published in b2b.quatavik";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Комментарий документа.
        /// </summary>
        public static string DocComment {
            get {
                if (LanguageService.IsArmenian)
                    return "Փաստ. մեկնաբանություն";
                if (LanguageService.IsRussian)
                    return "Комментарий документа";
                return "Doc. comment";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Дата документа.
        /// </summary>
        public static string DocDateShort {
            get {
                if (LanguageService.IsArmenian)
                    return "Փաստ. ա/թ";
                if (LanguageService.IsRussian)
                    return "Дата документа";
                return "Doc. date";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to История документов.
        /// </summary>
        public static string DocumentsLog {
            get {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթերի պատմություն";
                if (LanguageService.IsRussian)
                    return "История документов";
                return "Documents history";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Период операций.
        /// </summary>
        public static string OperationDatePeriod {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործողության ժամանակահատված";
                if (LanguageService.IsRussian)
                    return "Период операций";
                return "Operation period";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Начало периода операций.
        /// </summary>
        public static string OperationDatePeriodBegin {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործողության ժամանակահատվածի սկիզբ";
                if (LanguageService.IsRussian)
                    return "Начало периода операций";
                return "Start of operation period";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Окончание периода операций.
        /// </summary>
        public static string OperationDatePeriodEnd {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործողության ժամանակահատվածի վերջ";
                if (LanguageService.IsRussian)
                    return "Окончание периода операций";
                return "End of operation period";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Настройка экспорта на RS.GE.
        /// </summary>
        public static string RSGEExportOptions {
            get {
                if (LanguageService.IsArmenian)
                    return "RS.GE արտահանման կարգավորումներ";
                if (LanguageService.IsRussian)
                    return "Настройка экспорта на RS.GE";
                return "RS.GE export options";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to НОВЫЙ.
        /// </summary>
        public static string NewWord {
            get {
                if (LanguageService.IsArmenian)
                    return "ՆՈՐ";
                if (LanguageService.IsRussian)
                    return "НОВЫЙ";
                return "NEW";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Преобразовать в XML.
        /// </summary>
        public static string ConvertToXML {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոխարկել XML-ի";
                if (LanguageService.IsRussian)
                    return "Преобразовать в XML";
                return "Convert to xml";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Включая % эко. налога.
        /// </summary>
        public static string EnvFeePercent {
            get {
                if (LanguageService.IsArmenian)
                    return "Այդ թվում բն. հրկ. (%)";
                if (LanguageService.IsRussian)
                    return "Включая % эко. налога";
                return "Env. fee (%)";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Включая сумму эко. налога.
        /// </summary>
        public static string EnvFeeSumma {
            get {
                if (LanguageService.IsArmenian)
                    return "Այդ թվում բն. հրկ. գումար";
                if (LanguageService.IsRussian)
                    return "Включая сумму эко. налога";
                return "Env. fee amount";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Плательщик экологического налога.
        /// </summary>
        public static string EnvironmentalFeePayer {
            get {
                if (LanguageService.IsArmenian)
                    return "Բնապահպանական հարկ վճարող";
                if (LanguageService.IsRussian)
                    return "Плательщик экологического налога";
                return "Environmental fees payer";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to % экологического налога.
        /// </summary>
        public static string EcoFeeRate {
            get {
                if (LanguageService.IsArmenian)
                    return "Բնապահպանական հարկի %";
                if (LanguageService.IsRussian)
                    return "% экологического налога";
                return "Environmental fee (%)";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Текущую строку.
        /// </summary>
        public static string CurrentRowMode {
            get {
                if (LanguageService.IsArmenian)
                    return "Ընթացիկ տողը";
                if (LanguageService.IsRussian)
                    return "Текущую строку";
                return "Current row";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Вставлять разделители страниц.
        /// </summary>
        public static string InsertPageBreaks {
            get {
                if (LanguageService.IsArmenian)
                    return "Սկսել նոր էջից";
                if (LanguageService.IsRussian)
                    return "Вставлять разделители страниц";
                return "Insert page breaks";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Помеченные строки.
        /// </summary>
        public static string SelectedRowsMode {
            get {
                if (LanguageService.IsArmenian)
                    return "Նշված տողերը";
                if (LanguageService.IsRussian)
                    return "Помеченные строки";
                return "Selected rows";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Существует партнер с кодом &quot;{1}&quot; и номером паспорта &quot;{0}&quot;, продолжить?.
        /// </summary>
        public static string DuplicatePassportNum {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" անձնագրի համարով գոյություն ունի \"{1}\" կոդով գործընկեր, շարունակե՞լ";
                if (LanguageService.IsRussian)
                    return "Существует партнер с кодом \"{1}\" и номером паспорта \"{0}\", продолжить?";
                return " \"{0}\" passport number is assigned to \"{1}\" partner, do you want to continue?";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Ошибоки.
        /// </summary>
        public static string ASerrWindow {
            get {
                if (LanguageService.IsArmenian)
                    return "Սխալներ";
                if (LanguageService.IsRussian)
                    return "Ошибоки";
                return "Errors";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Нет необходимости в редактировании полей.
        /// </summary>
        public static string NoFieldEditDemand {
            get {
                if (LanguageService.IsArmenian)
                    return "Ոչ մի դաշտի խմբագրում չի պահանջվել";
                if (LanguageService.IsRussian)
                    return "Нет необходимости в редактировании полей";
                return "No field editing has been demanded";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to &quot;{1}&quot; с кодом &quot;{0}&quot; не существует.
        /// </summary>
        public static string ElemWithCodeNotExists {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" կոդով \"{1}\" գոյություն չունի";
                if (LanguageService.IsRussian)
                    return "\"{1}\" с кодом \"{0}\" не существует";
                return "\"{1}\" with \"{0}\" code does not exist.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to &quot;{1}&quot; с уникальным номером &quot;{0}&quot; не существует.
        /// </summary>
        public static string ElemWithGUIDNotExists {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" ունիկալ համարով \"{1}\" գոյություն չունի";
                if (LanguageService.IsRussian)
                    return "\"{1}\" с уникальным номером \"{0}\" не существует";
                return "\"{1}\" with \"{0}\" id not exists.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to &quot;{1}&quot; с внутренним системным номером &quot;{0}&quot; уже существует.
        /// </summary>
        public static string ElemWithISNAlreadyExists {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" ներքին սիստեմային համարով \"{1}\" արդեն գոյություն ունի";
                if (LanguageService.IsRussian)
                    return "\"{1}\" с внутренним системным номером \"{0}\" уже существует";
                return "\"{1}\" with \"{0}\" inner system number(ISN) already exists.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to &quot;{1}&quot; с внутренней системном идентификатором &quot;{0}&quot; не существует.
        /// </summary>
        public static string ElemWithISNNotExists {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" ներքին սիստեմային բնութագրիչով \"{1}\" գոյություն չունի";
                if (LanguageService.IsRussian)
                    return "\"{1}\" с внутренней системном идентификатором \"{0}\" не существует";
                return "\"{1}\" with \"{0}\" inner system number(ISN) not exists.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to &quot;{1}&quot; с номером &quot;{0}&quot; не существует.
        /// </summary>
        public static string ElemWithNumNotExists {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" համարով \"{1}\" գոյություն չունի";
                if (LanguageService.IsRussian)
                    return "\"{1}\" с номером \"{0}\" не существует";
                return "\"{1}\" with \"{0}\" number not exists.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Создать Assembly.
        /// </summary>
        public static string MakeAssemblyFromExtensions {
            get {
                if (LanguageService.IsArmenian)
                    return "Ստեղծել Assembly";
                if (LanguageService.IsRussian)
                    return "Создать Assembly";
                return "Make Assembly";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Загрузить в память.
        /// </summary>
        public static string LoadAssembly {
            get {
                if (LanguageService.IsArmenian)
                    return "Բեռնել հիշողության մեջ";
                if (LanguageService.IsRussian)
                    return "Загрузить в память";
                return "Load assembly";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Показать исходный код.
        /// </summary>
        public static string ShowAssemblySourceCode {
            get {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ աղբյուր կոդը";
                if (LanguageService.IsRussian)
                    return "Показать исходный код";
                return "Show assembly source code";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Сохранить в базу данных.
        /// </summary>
        public static string StoreAssemblyIntoDB {
            get {
                if (LanguageService.IsArmenian)
                    return "Հիշել տվյալների պահոցում";
                if (LanguageService.IsRussian)
                    return "Сохранить в базу данных";
                return "Store assembly into database";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Конечный остаток.
        /// </summary>
        public static string EndRem {
            get {
                if (LanguageService.IsArmenian)
                    return "Վերջ. մնացորդ";
                if (LanguageService.IsRussian)
                    return "Конечный остаток";
                return "Closing balance";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Игнорировать взаиморасчетные счета.
        /// </summary>
        public static string Exclude {
            get {
                if (LanguageService.IsArmenian)
                    return "Բացառել հաշիվների միջև փոխմարումները";
                if (LanguageService.IsRussian)
                    return "Игнорировать взаиморасчетные счета";
                return "Exclude cross payments between accounts";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Начальный остаток.
        /// </summary>
        public static string InitRem {
            get {
                if (LanguageService.IsArmenian)
                    return "Սկզբ. մնացորդ";
                if (LanguageService.IsRussian)
                    return "Начальный остаток";
                return "Initial balance";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Наши расчеты.
        /// </summary>
        public static string OurCalculations {
            get {
                if (LanguageService.IsArmenian)
                    return "Մեր հաշվարկները";
                if (LanguageService.IsRussian)
                    return "Наши расчеты";
                return "Our calculations";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Расчеты партнеров.
        /// </summary>
        public static string PartnerCalculations {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործընկերոջ հաշվարկները";
                if (LanguageService.IsRussian)
                    return "Расчеты партнеров";
                return "Partner's calculations";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Взаиморасчетные счета.
        /// </summary>
        public static string ReconciliationAccounts {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոխհաշվարկի հաշիվներ";
                if (LanguageService.IsRussian)
                    return "Взаиморасчетные счета";
                return "Mutual settlements account";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Остаток кредит.
        /// </summary>
        public static string CRRem {
            get {
                if (LanguageService.IsArmenian)
                    return "Մնացորդ կրեդիտ";
                if (LanguageService.IsRussian)
                    return "Остаток кредит";
                return "Credit balance";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Остаток дебет.
        /// </summary>
        public static string DBRem {
            get {
                if (LanguageService.IsArmenian)
                    return "Մնացորդ դեբետ";
                if (LanguageService.IsRussian)
                    return "Остаток дебет";
                return "Debit balance";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Заполнить строки (предыдущие данные будут удалены).
        /// </summary>
        public static string RefreshCalcGrid {
            get {
                if (LanguageService.IsArmenian)
                    return "Լրացնե՞լ հաշվարկների տողերը (նախկին տվյալները կհեռացվեն)";
                if (LanguageService.IsRussian)
                    return "Заполнить строки (предыдущие данные будут удалены)";
                return "Fill calculations rows? (previous data will be deleted)";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to В журналах и отчетах показывать ИНН код партнеров.
        /// </summary>
        public static string ShowPartnerTaxCode {
            get {
                if (LanguageService.IsArmenian)
                    return "Մատյաններում և հաշվետվություններում ցույց տալ գործընկերոջ ՀՎՀՀ-ն";
                if (LanguageService.IsRussian)
                    return "В журналах и отчетах показывать ИНН код партнеров";
                return "Show Taxpayer’s ID of the Partner in journals and reports";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Серия-номер присвоить номеру документа.
        /// </summary>
        public static string AssignTaxInvNumToDocNum {
            get {
                if (LanguageService.IsArmenian)
                    return "Սերիա-համարը վերագրել փաստաթղթի համարին";
                if (LanguageService.IsRussian)
                    return "Серия-номер присвоить номеру документа";
                return "Assign serial number to document number";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Продолжить?.
        /// </summary>
        public static string AskContinue {
            get {
                if (LanguageService.IsArmenian)
                    return "Շարունակե՞լ";
                if (LanguageService.IsRussian)
                    return "Продолжить?";
                return "Do you want to continue?";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Применить ответ и к следующим.
        /// </summary>
        public static string RememberTheAnswer {
            get {
                if (LanguageService.IsArmenian)
                    return "Կիրառել պատասխանը նաև հաջորդների համար";
                if (LanguageService.IsRussian)
                    return "Применить ответ и к следующим";
                return "Also apply the answer to the following";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Вы пытаетесь обновиться на бета версию.
        /// </summary>
        public static string ChangingVersionIsBeta {
            get {
                if (LanguageService.IsArmenian)
                    return "Տարբերակը, որը պատրաստվում եք փոխել beta տարբերակ է: ";
                if (LanguageService.IsRussian)
                    return "Вы пытаетесь обновиться на бета версию";
                return "Version which you want to change is beta version.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Поле &quot;{0}&quot; только для чтения.
        /// </summary>
        public static string FieldIsReadOnly {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" դաշտը միայն կարդալու համար է";
                if (LanguageService.IsRussian)
                    return "Поле \"{0}\" только для чтения";
                return "\"{0}\" field is read only.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Считать необработанным.
        /// </summary>
        public static string MakeNotProcessed {
            get {
                if (LanguageService.IsArmenian)
                    return "Համարել չմշակված";
                if (LanguageService.IsRussian)
                    return "Считать необработанным";
                return "Make not processed";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Расширения пользователя.
        /// </summary>
        public static string ExtensionFields {
            get {
                if (LanguageService.IsArmenian)
                    return "Oգտագործողի նկարագրած դաշտեր";
                if (LanguageService.IsRussian)
                    return "Расширения пользователя";
                return "User extension fields";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Сгруппировать по столбцам.
        /// </summary>
        public static string GroupByColumns {
            get {
                if (LanguageService.IsArmenian)
                    return "Խմբավորել ըստ սյուների";
                if (LanguageService.IsRussian)
                    return "Сгруппировать по столбцам";
                return "Group by columns";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Средн..
        /// </summary>
        public static string GrpColGroupAvg {
            get {
                if (LanguageService.IsArmenian)
                    return "Միջ.";
                if (LanguageService.IsRussian)
                    return "Средн.";
                return "Avg";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Грп..
        /// </summary>
        public static string GrpColGroupBy {
            get {
                if (LanguageService.IsArmenian)
                    return "Խմբ.";
                if (LanguageService.IsRussian)
                    return "Грп.";
                return "Grp.";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Макс..
        /// </summary>
        public static string GrpColGroupMax {
            get {
                if (LanguageService.IsArmenian)
                    return "Մեծ.";
                if (LanguageService.IsRussian)
                    return "Макс.";
                return "Max";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Мин..
        /// </summary>
        public static string GrpColGroupMin {
            get {
                if (LanguageService.IsArmenian)
                    return "Փոքր.";
                if (LanguageService.IsRussian)
                    return "Мин.";
                return "Min";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Сумма.
        /// </summary>
        public static string GrpColGroupSum {
            get {
                if (LanguageService.IsArmenian)
                    return "Գում.";
                if (LanguageService.IsRussian)
                    return "Сумма";
                return "Sum";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Показывать кол-во строк в группе.
        /// </summary>
        public static string GrpDlgShowQTY {
            get {
                if (LanguageService.IsArmenian)
                    return "Բերել քանակները";
                if (LanguageService.IsRussian)
                    return "Показывать кол-во строк в группе";
                return "Show quantities";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Перетяните необходимые столбцы в правую область.
        /// </summary>
        public static string GrpDlgText {
            get {
                if (LanguageService.IsArmenian)
                    return "Մկնիկով քաշեք սյուները աջ տիրույթի մեջ";
                if (LanguageService.IsRussian)
                    return "Перетяните необходимые столбцы в правую область";
                return "Drag and drop columns to the right area";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to (Без НДС).
        /// </summary>
        public static string WithoutVAT {
            get {
                if (LanguageService.IsArmenian)
                    return "(Առանց ԱԱՀ)";
                if (LanguageService.IsRussian)
                    return "(Без НДС)";
                return "(Without VAT)";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to (Включая НДС).
        /// </summary>
        public static string WithVAT {
            get {
                if (LanguageService.IsArmenian)
                    return "(Ներառյալ ԱԱՀ)";
                if (LanguageService.IsRussian)
                    return "(Включая НДС)";
                return "(VAT included)";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Вставить.
        /// </summary>
        public static string Insert {
            get {
                if (LanguageService.IsArmenian)
                    return "Տեղադրել";
                if (LanguageService.IsRussian)
                    return "Вставить";
                return "Insert";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Количество строк в группе.
        /// </summary>
        public static string GrpQTY {
            get {
                if (LanguageService.IsArmenian)
                    return "Տողերի քանակ";
                if (LanguageService.IsRussian)
                    return "Количество строк в группе";
                return "Group count";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Показать количество строк в группе.
        /// </summary>
        public static string GrpShowQty {
            get {
                if (LanguageService.IsArmenian)
                    return "Բերել քանակները";
                if (LanguageService.IsRussian)
                    return "Показать количество строк в группе";
                return "Show group count";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Экспорт в DropBox.
        /// </summary>
        public static string ExportToDropBox {
            get {
                if (LanguageService.IsArmenian)
                    return "Արտահանել DropBox";
                if (LanguageService.IsRussian)
                    return "Экспорт в DropBox";
                return "Export to DropBox";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Импорт из DropBox-а.
        /// </summary>
        public static string ImportFromDropBox {
            get {
                if (LanguageService.IsArmenian)
                    return "Ներմուծել DropBox-ից";
                if (LanguageService.IsRussian)
                    return "Импорт из DropBox-а";
                return "Import fromDropBox";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Файлы DropBox-а.
        /// </summary>
        public static string FilesFromDropBox {
            get {
                if (LanguageService.IsArmenian)
                    return "DropBox-ի ֆայլերը";
                if (LanguageService.IsRussian)
                    return "Файлы DropBox-а";
                return "DropBox files";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Резервное автокопирование .
        /// </summary>
        public static string AutoBackUp {
            get {
                if (LanguageService.IsArmenian)
                    return "Ավտոմատ պահուստային պատճեն";
                if (LanguageService.IsRussian)
                    return "Резервное автокопирование ";
                return "Auto backup";
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Резервное копирование БД {0} завершено.
        /// </summary>
        public static string BackUpCompleted {
            get {
                if (LanguageService.IsArmenian)
                    return "{0}-ի պահուստային պատճենումն ավարտված է";
                if (LanguageService.IsRussian)
                    return "Резервное копирование БД {0} завершено";
                return "Backup of the {0} is completed";
            }
        }
    }
}
