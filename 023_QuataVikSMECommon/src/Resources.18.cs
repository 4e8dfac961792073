/*
 * Supplies the user-interface and error texts of the shared Resources class, with one read-only
 * static property per message. Each getter is an expression-bodied chain of conditional operators
 * that asks LanguageService on every read. The Armenian text is chosen when IsArmenian is true,
 * otherwise the Russian text when IsRussian is true, otherwise the last text in the chain. Nothing
 * is cached, so a change of the current language shows up the next time a property is read, while
 * a string a caller has already stored keeps its old language. Many texts carry composite-format
 * placeholders such as {0} and {1}, which the caller fills in.
 */
using System.Resources;

namespace QuataVik.SME.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// IsArmenian is tested before IsRussian, so if both flags were true the Armenian text
        /// would win; every property below uses the same order. Here the Russian and fallback
        /// branches return the same text.
        /// </summary>
        public static string ASEmployee =>
            LanguageService.IsArmenian ? "ՔԽ աշխատակից" :
        LanguageService.IsRussian ? "QX employee" : "QX employee";

        /// <summary>
        /// The value ends with two spaces, and the fallback text also starts with one, so trimming
        /// it would change the spacing of any text built from it.
        /// </summary>
        public static string MobileVersion =>
            LanguageService.IsArmenian ? "Մոբայլ տարբերակ  " :
            LanguageService.IsRussian ? "Мобильная версия  " : " Mobile version  ";
        /// <summary>
        /// Spaced like MobileVersion, with two trailing spaces in every branch and a leading space
        /// in the fallback text, so the two labels come out alike.
        /// </summary>
        public static string WebVersion =>
            LanguageService.IsArmenian ? "Վեբ տարբերակ  " :
            LanguageService.IsRussian ? "Веб версия  " : " Web version  ";
        /// <summary>
        /// The returned text already includes its parentheses, so anything that joins it to another
        /// label should not add its own.
        /// </summary>
        public static string DirectConnectionWEB =>
            LanguageService.IsArmenian ? "(ուղիղ կապ)" :
            LanguageService.IsRussian ? "(прямая связь)" : "(direct connection)";
        /// <summary>
        /// The Russian branch embeds \r\n pairs and so yields a three-line message, while the
        /// Armenian branch is a single line; a control showing this text must allow line breaks to
        /// display the Russian form as written.
        /// </summary>
        public static string EInvoiceWebVersionWarning =>
            LanguageService.IsArmenian ? "e-invoicing-ի նոր վեբ տարբերակը գտնվում է վրիպազերծման և հղկման փուլում։ Կարող են լինել ծրագրային և տեխնիկական խնդիրներ։ Խնդրում ենք լրացուցիչ ստուգել արտահանված տվյալների ճշտությունը։" :
            LanguageService.IsRussian ? "Новая веб версия e-invoicing находится в стадии отладки и доработки.\r\nПри обмене данными могут возникнуть программные и технические проблемы.\r\nПожалуйста, дополнительно проверяйте точность экспортированных данных."
                                      : "e-invoicing-ի նոր վեբ տարբերակը գտնվում է վրիպազերծման և հղկման փուլում։ Կարող են լինել ծրագրային և տեխնիկական խնդիրներ։ Խնդրում ենք լրացուցիչ ստուգել արտահանված տվյալների ճշտությունը։";
        /// <summary>
        /// The {0} placeholder sits inside escaped double quotes, so formatting with a tax code of
        /// 01234567 gives: Connected with Tax Code "01234567". Dispose connection.
        /// </summary>
        public static string TaxServiceShowTaxCodeAndDispose =>
            LanguageService.IsArmenian ? "Միացված է \"{0}\" ՀՎՀՀ-ով։ Անջատել միացումը" :
            LanguageService.IsRussian ? "Подключен с ИНН кодом \"{0}\"․ Отключить" : "Connected with Tax Code \"{0}\". Dispose connection";
        public static string MarkingCodes =>
            LanguageService.IsArmenian ? "Դրոշմավորման կոդեր" :
            LanguageService.IsRussian ? "Коды маркировки" : "Marking codes";
        /// <summary>
        /// Decreasing and Increasing form a pair of direction labels with no arguments, and in both
        /// the Russian and fallback branches return the same text.
        /// </summary>
        public static string Decreasing =>
            LanguageService.IsArmenian ? "Նվազեցում" :
            LanguageService.IsRussian ? "Decreasing" : "Decreasing";
        public static string Increasing =>
            LanguageService.IsArmenian ? "Ավելացում" :
            LanguageService.IsRussian ? "Increasing" : "Increasing";
        /// <summary>
        /// Takes one argument, the unsupported type. In the fallback text {0} leads the sentence,
        /// so 42 gives "42 directory type not supported", while the Armenian and Russian texts
        /// place it after a dash.
        /// </summary>
        public static string DirectoryTypeNotSupported =>
            LanguageService.IsArmenian ? "Տեղեկատուի սխալ տեսակ - {0}" :
            LanguageService.IsRussian ? "Неправильный тип справочника - {0}" : "{0} directory type not supported";
        /// <summary>
        /// Same shape as DirectoryTypeNotSupported, with {0} being the document type: leading in
        /// the fallback text, after the dash elsewhere.
        /// </summary>
        public static string DocTypeNotSupported =>
            LanguageService.IsArmenian ? "Փաստաթղթի սխալ տեսակ - {0}" :
            LanguageService.IsRussian ? "Неправильный тип документа- {0}" : "{0} document type not supported";
        /// <summary>
        /// TaxInvDocGoods, TaxInvDocService and TaxInvExcise are fixed titles with no placeholders,
        /// one for each kind of tax invoice.
        /// </summary>
        public static string TaxInvDocGoods =>
            LanguageService.IsArmenian ? "Ապրանքների մատակարարման հարկային հաշիվ" :
            LanguageService.IsRussian ? "Налоговая счет-фактура на поставку товаров" : "Tax invoice for the supply of goods";
        public static string TaxInvDocService =>
            LanguageService.IsArmenian ? "Ծառայությունների մատուցման, աշխատանքների կատարման հարկային հաշիվ" :
            LanguageService.IsRussian ? "Налоговая счет-фактура за оказание услуг, выполнение работ" : "Tax invoice for the provision of services, performance of work";
        public static string TaxInvExcise =>
            LanguageService.IsArmenian ? "Ակցիզային հարկով հարկվող ապրանքների հարկային հաշիվ" :
            LanguageService.IsRussian ? "Налоговая счет-фактура на товары, облагаемые акцизом" : "Tax invoice for excise goods";

        /// <summary>
        /// The placeholders appear in different orders per language. The fallback text prints {1}
        /// before {0}, so ("a.cs", "b.cs") gives: File b.cs to be specified for file a.cs does not
        /// exist. Callers must pass arguments by meaning, not by the order the words appear in.
        /// </summary>
        public static string CsSourceFileDoesNotExist =>
            LanguageService.IsArmenian ? "{0} ֆայլի համար նախատեսված {1} ֆայլը գոյություն չունի" :
            LanguageService.IsRussian ? "{0} ֆայլի համար նախատեսված {1} ֆայլը գոյություն չունի" : "File {1} to be specified for file {0} does not exist";
        /// <summary>
        /// Two lines separated by \r\n, with {0} being the file name in the second line; X.cs gives
        /// "The X.cs file is a customer-specific solution." below the first line.
        /// </summary>
        public static string CustomerIsEmpty =>
            LanguageService.IsArmenian ? "«Պատվիրատու» սյան արժեքը դատարկ է։\r\n{0} անունով ֆայլը պատվիրատուի յուրահատուկ լուծում է։" :
            LanguageService.IsRussian ? "«Պատվիրատու» սյան արժեքը դատարկ է։\r\n{0} անունով ֆայլը պատվիրատուի յուրահատուկ լուծում է։"
                                      : "The value of the \"Customer\" column is empty.\r\nThe {0} file is a customer-specific solution.";

        public static string CheckPhysicalIntegrity =>
            LanguageService.IsArmenian ? "Ֆիզիկական կառուցվածքի ստուգում" :
            LanguageService.IsRussian ? "Проверка целостности физической структуры" : "Physical integrity checking";

        /// <summary>
        /// The four DontHavePermissionTo...PO texts share one shape: a single {0} in escaped quotes
        /// naming the object. With Order, for example, this one yields: You don't have permission
        /// to create "Order".
        /// </summary>
        public static string DontHavePermissionToCreatePO =>
            LanguageService.IsArmenian ? "\"{0}\" ստեղծելու իրավասություն չունեք" :
            LanguageService.IsRussian ? "Нет прав доступа на создание \"{0}\"" : "You don't have permission to create \"{0}\"";
        public static string DontHavePermissionToDeletePO =>
            LanguageService.IsArmenian ? "\"{0}\" հեռացնելու իրավասություն չունեք" :
            LanguageService.IsRussian ? "Нет прав доступа на удаление \"{0}\"" : "You don't have permission to delete \"{0}\"";
        public static string DontHavePermissionToEditPO =>
            LanguageService.IsArmenian ? "\"{0}\" խմբագրելու իրավասություն չունեք" :
            LanguageService.IsRussian ? "Нет прав доступа на редактирование \"{0}\"" : "You don't have permission to edit \"{0}\"";
        public static string DontHavePermissionToViewPO =>
            LanguageService.IsArmenian ? "\"{0}\" դիտելու իրավասություն չունեք" :
            LanguageService.IsRussian ? "Нет прав доступа на просмотр \"{0}\"" : "You don't have permission to view \"{0}\"";

        /// <summary>
        /// {0} is the row code and appears in quotes; the Russian text ends with a period, while
        /// the other two do not.
        /// </summary>
        public static string ItemTypeNotService =>
            LanguageService.IsArmenian ? "\"{0}\" կոդով տողի տեսակը ծառայություն չէ" :
            LanguageService.IsRussian ? "Тип строки с кодом \"{0}\" не является услугой." : "Row type with code \"{0}\" is not a service";
        /// <summary>
        /// {0} receives the document shown in quotes. The text states the rule being reported: a
        /// document total should equal the sum of its line amounts.
        /// </summary>
        public static string TotalSummIntegrityErr =>
            LanguageService.IsArmenian ? "\"{0}\" փաստաթղթի ընդհանուր գումարի անհամապատասխանեցում տողերի գումարների հանրագումարի հետ" :
            LanguageService.IsRussian ? "Итого по документу \"{0}\" не соответствует сумме сумм строк" : "Total for document \"{0}\" mismatched with sum of line amounts";
        /// <summary>
        /// A bare phrase with no placeholder, so any exception detail has to be appended separately
        /// rather than formatted in.
        /// </summary>
        public static string UnhandledExceptionWord =>
            LanguageService.IsArmenian ? "Չմշակված սխալ" :
            LanguageService.IsRussian ? "Unhandled exception" : "Unhandled exception";
        public static string RowISN =>
            LanguageService.IsArmenian ? "Տողի նույնացուցիչ" :
            LanguageService.IsRussian ? "Идентификатор строки" : "Row ID";

        public static string DeleteErrors =>
            LanguageService.IsArmenian ? "Հեռացման սխալներ" :
            LanguageService.IsRussian ? "Delete errors" : "Delete errors";

        public static string DirectoryType =>
            LanguageService.IsArmenian ? "Տեղեկատուի տեսակ" :
            LanguageService.IsRussian ? "Тип справочника" : "Directory type";
        public static string DirectoriesLog =>
            LanguageService.IsArmenian ? "Տեղեկատուների պատմություն" :
            LanguageService.IsRussian ? "История соравочников" : "Directories history";
        /// <summary>
        /// {0} is the partner and {1} the account, both in quotes; ("Alpha", "1234") gives the
        /// fallback text: "Alpha" partner already has "1234" account.
        /// </summary>
        public static string PartHaveSettlAcc =>
            LanguageService.IsArmenian ? "\"{0}\" գործընկերն ունի \"{1}\" հաշվարկային հաշիվ" :
            LanguageService.IsRussian ? "У партнера \"{0}\" имеется банковский счет \"{1}\"" : "\"{0}\" partner already has \"{1}\" account";

        /// <summary>
        /// {0} names the data view. It leads the sentence in the fallback and Russian texts and
        /// follows the dash in the Armenian text.
        /// </summary>
        public static string DataViewNotSupported =>
            LanguageService.IsArmenian ? "Թղթապանակի սխալ տեսակ - {0}" :
            LanguageService.IsRussian ? "{0} data view not supported" : "{0} data view not supported";

        /// <summary>
        /// Takes three arguments: {0} is the field name, {1} the lower bound and {2} the upper
        /// bound. The Armenian and Russian texts keep that order, but the fallback text moves {0}
        /// to the end, so ("Qty", 1, 100) gives: Number data item value must be between 1 and 100,
        /// number name Qty. Passing only two arguments to string.Format throws FormatException
        /// because {2} has no value.
        /// </summary>
        public static string InvalidNumberInRange =>
            LanguageService.IsArmenian ? "'{0}' թվային դաշտի արժեքը դուրս է {1} - {2} միջակայքից:" :
            LanguageService.IsRussian ? "Значение числового поля '{0}' выходит за пределы диапазона {1} - {2}."
                                      : "Number data item value must be between {1} and {2}, number name {0}.";

        /// <summary>
        /// Ends with a colon and holds no placeholder, so the conflicting parameter names must be
        /// joined after it rather than formatted into it.
        /// </summary>
        public static string IncompatibleParameters =>
            LanguageService.IsArmenian ? "Պարամետրերը չեն կարող միաժամանակ լրացված լինել`" :
            LanguageService.IsRussian ? "Параметры не могут быть заполнены одновременно:" : "Parameters cannot be filled at the same time:";

        public static string TaxesAndRates =>
            LanguageService.IsArmenian ? "Հարկեր և դրույքաչափեր" :
            LanguageService.IsRussian ? "Налоги и ставки" : "Taxes and rates";
        public static string VATTypeRetail =>
            LanguageService.IsArmenian ? "ԱԱՀ-ի տեսակ մանրածախ" :
            LanguageService.IsRussian ? "Тип НДС (розничная)" : "VAT Type (Retail)";
        /// <summary>
        /// {0} and {1} are the minimum and maximum lengths and {2} is the code; (20, 40, "X1")
        /// gives: The length of the marking code must be minimum 20 and maximum 40. Code "X1".
        /// </summary>
        public static string WrongMarkingFormat =>
            LanguageService.IsArmenian ? "Դրոշմավորման կոդի երկարությունը պետք է լինի նվազագույն {0} և առավելագույն {1}: Կոդ \"{2}\"" :
            LanguageService.IsRussian ? "Длина маркировочного кода должна быть минимум {0} и максимум {1}. Код \"{2}\""
                                      : "The length of the marking code must be minimum {0} and maximum {1}. Code \"{2}\"";

        /// <summary>
        /// InvalidDPFetchId, DPNotFetchable and DPResultFetched each take a fetch identifier as
        /// {0}. The fallback texts show it in parentheses, and the Armenian texts show it after a
        /// label.
        /// </summary>
        public static string InvalidDPFetchId =>
            LanguageService.IsArmenian ? "Տվյալների աղբյուրի սխալ բեռնման համար (fetchId)  {0}" :
            LanguageService.IsRussian ? "Invalid data provider fetchID ({0})" : "Invalid data provider fetchID ({0})";

        public static string DPNotFetchable =>
            LanguageService.IsArmenian ? "Տվյալների աղբյուրի արդյունքը հնարավոր չէ բեռնել (fetchId - {0})" :
            LanguageService.IsRussian ? "Data source result is not fetchable ({0})" : "Data source result is not fetchable ({0})";

        /// <summary>
        /// Differs from DPNotFetchable: this message reports a result that has already been read
        /// completely, while the other reports a result that cannot be read at all.
        /// </summary>
        public static string DPResultFetched =>
            LanguageService.IsArmenian ? "Տվյալների աղբյուրի արդյունքն արդեն ամբողջությամբ բեռնված է (fetchId - {0})" :
            LanguageService.IsRussian ? "Data source result already completely fetched ({0})" : "Data source result already completely fetched ({0})";
        /// <summary>
        /// Abort is a bare verb and AbortQuery the phrase for stopping a running query; neither
        /// takes an argument, unlike DataViewProgressCanceled below.
        /// </summary>
        public static string Abort =>
            LanguageService.IsArmenian ? "Ընդհատել" :
            LanguageService.IsRussian ? "Abort" : "Abort";

        /// <summary>
        /// No placeholder names the bank, so the message is the same whichever bank is selected.
        /// </summary>
        public static string ActionNotSupported =>
            LanguageService.IsArmenian ? "Գործողությունը հասանելի չէ ընտրված բանկի համար" :
            LanguageService.IsRussian ? "Данная операция недоступна для выбранного банка." : "The operation is not available for the selected bank";

        public static string AbortQuery =>
            LanguageService.IsArmenian ? "Հարցման ընդհատում" :
            LanguageService.IsRussian ? "Aborting query" : "Aborting query";

        /// <summary>
        /// {0} is the data source name, and it comes first in the sentence in every language.
        /// </summary>
        public static string DataViewProgressCanceled =>
            LanguageService.IsArmenian ? "{0} տվյալների աղբյուրի հարցման ընդհատում։" :
            LanguageService.IsRussian ? "{0} data source query has been aborted." : "{0} data source query has been aborted.";

        public static string Execute =>
            LanguageService.IsArmenian ? "Կատարել" :
            LanguageService.IsRussian ? "Execute" : "Execute";

        /// <summary>
        /// Execute, ExecuteAction and ExecuteDialog are imperative phrases, while ExecuteQuery and
        /// ExecutionProcess are noun phrases; none of them takes arguments.
        /// </summary>
        public static string ExecuteAction =>
            LanguageService.IsArmenian ? "Կատարել գործողությունը" :
            LanguageService.IsRussian ? "Execute action" : "Execute action";
        public static string ExecuteDialog =>
            LanguageService.IsArmenian ? "Կատարել դիալոգը" :
            LanguageService.IsRussian ? "Execute dialog" : "Execute dialog";
        public static string ExecuteQuery =>
            LanguageService.IsArmenian ? "Հարցման կատարում" :
            LanguageService.IsRussian ? "Query execution" : "Query execution";
        public static string ExecutionProcess =>
            LanguageService.IsArmenian ? "Կատարման ընթացք" :
            LanguageService.IsRussian ? "Execution process" : "Execution process";

        public static string InQueue =>
            LanguageService.IsArmenian ? "Հերթի մեջ" :
            LanguageService.IsRussian ? "In queue" : "In queue";

        public static string PrepareDataView =>
            LanguageService.IsArmenian ? "Դիտելու ձևի ձևավավորում" :
            LanguageService.IsRussian ? "Preparing a data view" : "Preparing a data view";

        public static string ProcessingData =>
            LanguageService.IsArmenian ? "Տվյալների մշակում" :
            LanguageService.IsRussian ? "Processing data" : "Processing data";

        public static string ProcessingMode =>
            LanguageService.IsArmenian ? "Կատարման ռեժիմ" :
            LanguageService.IsRussian ? "Processing Mode" : "Processing Mode";

        public static string ProcessingQuantity =>
            LanguageService.IsArmenian ? "Մշակվող քանակ" :
            LanguageService.IsRussian ? "Quantity" : "Quantity";

        /// <summary>
        /// ProcessingMode and ProcMode return the same Armenian text but different fallback texts,
        /// so swapping one for the other changes only the non-Armenian output.
        /// </summary>
        public static string ProcMode =>
            LanguageService.IsArmenian ? "Կատարման ռեժիմ" :
            LanguageService.IsRussian ? "Running mode" : "Running mode";

        /// <summary>
        /// {0} is the code already present and {1} the code rejected after it, yet {1} is printed
        /// first. With (5, 3) the fallback reads: It is not possible to add the 3 code after the 5
        /// code, followed by the rule that progress phase codes must be added in ascending order.
        /// </summary>
        public static string ProgressIdExceptionMessage =>
            LanguageService.IsArmenian ? "Հնարավոր չէ  {0} կոդից հետո ավելացնել {1} կոդը, քանի որ պրոգրեսի փուլերի կոդերը պետք է ավելացվեն աճման կարգով" :
            LanguageService.IsRussian ? "It is not possible to add the {1} code after the {0} code, as the progress phase codes must be added in ascending order"
                                      : "It is not possible to add the {1} code after the {0} code, as the progress phase codes must be added in ascending order";

        /// <summary>
        /// The reserved ids 0 and 1 are written into the text itself, and there is no placeholder,
        /// so the string needs no formatting.
        /// </summary>
        public static string ProgressIdInvalidMessage =>
            LanguageService.IsArmenian ? "Հնարավոր չէ օգտագործել 0 և 1 համարի պրոգրեսի կոդերը, քանի որ դրանք օգտագործվում են համակարգի կողմից" :
            LanguageService.IsRussian ? "0 and 1 progress ids cannot be used because they are used by the system"
                                      : "0 and 1 progress ids cannot be used because they are used by the system";
        /// <summary>
        /// {0} is the row limit; 50 gives: The number of dynamically added rows in the progress
        /// window exceeds 50.
        /// </summary>
        public static string ProgressMaxCountExeptionMessage =>
            LanguageService.IsArmenian ? "Պրոգրեսի պատուհանում դինամիկ ավելացվող տողերի քանակը գերազանցում է {0}-ը" :
            LanguageService.IsRussian ? "The number of dynamically added rows in the progress window exceeds {0}"
                                      : "The number of dynamically added rows in the progress window exceeds {0}";
        /// <summary>
        /// The Armenian and Russian texts speak of loading data in the service and the fallback
        /// text speaks of rows loaded, but none of them takes a count.
        /// </summary>
        public static string RowsLoadedInService =>
            LanguageService.IsArmenian ? "Տվյալների բեռնում սերվիսում" :
            LanguageService.IsRussian ? "Загрузка данных в сервисе" : "Rows loaded in service";
        public static string Nob2bService =>
            LanguageService.IsArmenian ? "Ամպային ծառայությունը չի գործում սպասարկումից դուրս" :
            LanguageService.IsRussian ? "Облачный сервис не доступен без действующего договора" : "Cloud service is not available without an active contract";
        public static string KeyboardLanguageForMarkingScanShouldBeEnglish =>
            LanguageService.IsArmenian ? "Դրոշմանիշ սկանավորելիս ստեղնաշարի լեզուն պետք է լինի անգլերեն" :
            LanguageService.IsRussian ? "При сканировании маркировки язык клавиатуры должен быть английский." : "Keyboard language for marking scan should be English";

        /// <summary>
        /// Two arguments printed side by side with a single space, {0} then {1}; ("Report", "X")
        /// gives the fallback text: An error occurred while executing Report X.
        /// </summary>
        public static string DprError =>
            LanguageService.IsArmenian ? "{0} {1} կատարման ժամանակ առաջացել է սխալ" :
            LanguageService.IsRussian ? "An error occurred while executing {0} {1}" : "An error occurred while executing {0} {1}";
        /// <summary>
        /// {0} is the job identifier and is shown in parentheses in every branch.
        /// </summary>
        public static string InvalidJob =>
            LanguageService.IsArmenian ? "Սխալ առաջադրանք ({0})" :
            LanguageService.IsRussian ? "Invalid job ({0})" : "Invalid job ({0})";
        public static string Job =>
            LanguageService.IsArmenian ? "Առաջադրանք" :
            LanguageService.IsRussian ? "Job" : "Job";
        /// <summary>
        /// {0} is the name of the user who cancelled the job.
        /// </summary>
        public static string JobCanceledByUser =>
            LanguageService.IsArmenian ? "Առաջադրանքը ընդհատվել է {0} օգտագործողի կողմից" :
            LanguageService.IsRussian ? "Job canceled by user {0}" : "Job canceled by user {0}";
        public static string JobCount =>
            LanguageService.IsArmenian ? "Առաջադրանքների քանակ" :
            LanguageService.IsRussian ? "Job's count" : "Job's count";
        /// <summary>
        /// Unlike InvalidJob, this message has no placeholder, so the code that was looked up does
        /// not appear in it.
        /// </summary>
        public static string JobDoesNotExist =>
            LanguageService.IsArmenian ? "Նշված կոդով առաջադրանք գոյություն չունի" :
            LanguageService.IsRussian ? "There is no job with given code" : "There is no job with given code";
        /// <summary>
        /// JobDuplicateException takes the element as {0}, while JobElementAlreadyExists below
        /// takes a priority value; the argument passed must match the message chosen.
        /// </summary>
        public static string JobDuplicateException =>
            LanguageService.IsArmenian ? "{0} առաջադրանքի տարր արդեն գոյություն ունի" :
            LanguageService.IsRussian ? "A task item {0} already exists" : "A task item {0} already exists";
        public static string JobElem =>
            LanguageService.IsArmenian ? "Առաջադրանքի տարր" :
            LanguageService.IsRussian ? "Job element" : "Job element";
        public static string JobElementAlreadyExists =>
            LanguageService.IsArmenian ? "{0} առաջնայնությամբ տարր արդեն գոյություն ունի" :
            LanguageService.IsRussian ? "An element with {0} priority already exists" : "An element with {0} priority already exists";
        /// <summary>
        /// Named JobGroup, but every branch returns text for a job template.
        /// </summary>
        public static string JobGroup =>
            LanguageService.IsArmenian ? "Առաջադրանքի ձևանմուշ" :
            LanguageService.IsRussian ? "Job template" : "Job template";
        public static string JobId =>
            LanguageService.IsArmenian ? "Առաջադրանքի Id" :
            LanguageService.IsRussian ? "Job's Id" : "Job's Id";
        public static string JobName =>
            LanguageService.IsArmenian ? "Առաջադրանքի անվանումը" :
            LanguageService.IsRussian ? "Job Name" : "Job Name";
        /// <summary>
        /// {0} is the job that has not completed, for example Job 7 not completed.
        /// </summary>
        public static string JobNotComplete =>
            LanguageService.IsArmenian ? "{0} առաջադրանքը ավարտված չէ" :
            LanguageService.IsRussian ? "Job {0} not completed" : "Job {0} not completed";
        public static string Jobs =>
            LanguageService.IsArmenian ? "Առաջադրանքներ" :
            LanguageService.IsRussian ? "Jobs" : "Jobs";
        public static string JobsAdm =>
            LanguageService.IsArmenian ? "Ադմինիստրատիվ առաջադրանքներ" :
            LanguageService.IsRussian ? "Administrative Jobs" : "Administrative Jobs";
        public static string NotSentExecuting =>
            LanguageService.IsArmenian ? "Օբյեկտն ուղղարկված չէ կատարման" :
            LanguageService.IsRussian ? "The object is not sent for execution" : "The object is not sent for execution";
        /// <summary>
        /// The Armenian text embeds the English word Report in parentheses, while the other
        /// branches return only Report.
        /// </summary>
        public static string ReportCaption =>
            LanguageService.IsArmenian ? "Տեղեկանքի(Report)" :
            LanguageService.IsRussian ? "Report" : "Report";
        /// <summary>
        /// {0} is the scanned mark and {1} the product code, both in quotes; ("M1", "P7") gives:
        /// "M1" mark is not product's mark with "P7" code.
        /// </summary>
        public static string MarkIsWrong =>
            LanguageService.IsArmenian ? "\"{0}\" դրոշմանիշը չի հանդիսանում \"{1}\" կոդով ապրանքի դրոշմանիշ" :
            LanguageService.IsRussian ? "\"{0}\" mark is not product's mark with \"{1}\" code" : "\"{0}\" mark is not product's mark with \"{1}\" code";

        public static string OpenMarkingWindow =>
            LanguageService.IsArmenian ? "Բացել դրոշմավորման պատուհանը" :
            LanguageService.IsRussian ? "Открыть окно маркировки" : "Open marking window";

        /// <summary>
        /// RemovedDocsCount, RemovedDirsCount and RemovedRowsCount each take a count as {0}, and
        /// the noun stays in one form; 12 gives Removed 12 documents.
        /// </summary>
        public static string RemovedDocsCount =>
            LanguageService.IsArmenian ? "Հեռացվել է {0} փաստաթուղթ" :
            LanguageService.IsRussian ? "Removed {0} documents" : "Removed {0} documents";
        public static string RemovingDocuments =>
            LanguageService.IsArmenian ? "Փաստաթղթերի հեռացում" :
            LanguageService.IsRussian ? "Removing documents" : "Removing documents";
        public static string RemovingDirectories =>
            LanguageService.IsArmenian ? "Տեղեկատուների հեռացում" :
            LanguageService.IsRussian ? "Удаление справочников" : "Removing directories";
        public static string RemovedDirsCount =>
            LanguageService.IsArmenian ? "Հեռացվել է {0} տեղեկատու" :
            LanguageService.IsRussian ? "Removed {0} directories" : "Removed {0} directories";
        public static string RemovedRowsCount =>
            LanguageService.IsArmenian ? "Հեռացվել է {0} տող" :
            LanguageService.IsRussian ? "Удалено {0} строк" : "Removed {0} rows";
        public static string MarkingNotActive =>
            LanguageService.IsArmenian ? "Ապրանքների դրոշմավորումը միացված չէ" :
            LanguageService.IsRussian ? "Маркировка товаров не включена" : "Product marking is not activated";
        public static string EditingDirectories =>
            LanguageService.IsArmenian ? "Տեղեկատուների խմբագրում" :
            LanguageService.IsRussian ? "Редактирование справочников" : "Editing directories";
        public static string EditingDocuments =>
            LanguageService.IsArmenian ? "Փաստաթղթերի խմբագրում" :
            LanguageService.IsRussian ? "Editing documents" : "Editing documents";
        /// <summary>
        /// EditErrors and SendErrors, like DeleteErrors above, are fixed headings without
        /// placeholders.
        /// </summary>
        public static string EditErrors =>
            LanguageService.IsArmenian ? "Խմբագրման սխալներ" :
            LanguageService.IsRussian ? "Editing errors" : "Editing errors";
        public static string SendErrors =>
            LanguageService.IsArmenian ? "Ուղարկման սխալներ" :
            LanguageService.IsRussian ? "Sending errors" : "Sending errors";

        /// <summary>
        /// One text covers two conditions, the code being absent or the code not being subject to
        /// marking, so the message does not tell which of the two occurred.
        /// </summary>
        public static string CPAEmptyOrNotMarkable =>
            LanguageService.IsArmenian ? "ԱՏԳԱԱ-ն նշված չէ կամ դրոշմավորվող չէ" :
            LanguageService.IsRussian ? "ТНВЭД не указан или не подлежит маркировке"
                                      : "FEA CN is not specified or not markable";
        public static string UseDarkTheme =>
            LanguageService.IsArmenian ? "Մուգ գունային թեմա" :
            LanguageService.IsRussian ? "Темная тема" : "Dark theme";
        /// <summary>
        /// ChildDoc, LinkedDoc, Linkes and ParentDoc label the relationships between documents and
        /// take no arguments.
        /// </summary>
        public static string ChildDoc =>
            LanguageService.IsArmenian ? "Դուստր փաստաթղթեր" :
            LanguageService.IsRussian ? "Подчиненные документы" : "Child document";
        public static string LinkedDoc =>
            LanguageService.IsArmenian ? "Կապակցված փաստաթղթեր" :
            LanguageService.IsRussian ? "Связанные документы" : "Related documents";
        public static string Linkes =>
            LanguageService.IsArmenian ? "Կապեր" :
            LanguageService.IsRussian ? "Связи" : "Relationships";
        public static string ParentDoc =>
            LanguageService.IsArmenian ? "Ծնող փաստաթուղթ" :
            LanguageService.IsRussian ? "Документ основание" : "Parent document";
        public static string DocOwner =>
            LanguageService.IsArmenian ? "Հեղինակ" :
            LanguageService.IsRussian ? "Автор" : "Owner";
        /// <summary>
        /// Has no placeholders: it states the rule that a document's registration time must not
        /// come before that of its base document, without naming either document.
        /// </summary>
        public static string BaseDocTimeValidate =>
            LanguageService.IsArmenian ? "Փաստաթղթի գրանցման ժամանակը չի կարող լինել ավելի փոքր քան հիմք-փաստաթղթի գրանցման ժամանակը" :
            LanguageService.IsRussian ? "Время регистрации документа не может быть раньше, чем время регистрации документа основания." :
                        "Document registration time cannot be earlier than the base document registration time.";
        /// <summary>
        /// {0} is the document number and {1} its name. The Armenian text gives {0} first, while
        /// the Russian and fallback texts give {1} first, so (15, "Invoice") yields: The document
        /// date is earlier than the document date of "Invoice" number 15.
        /// </summary>
        public static string DocDateIsLessThanSelectedDoc =>
            LanguageService.IsArmenian ? "Փաստաթղթի ամսաթիվը փոքր է {0} համարով \"{1}\" փաստաթղթի ամսաթվից" :
            LanguageService.IsRussian ? "Дата документа раньше даты документа \"{1}\" номер {0}."
                                      : "The document date is earlier than the document date of \"{1}\" number {0}.";
        /// <summary>
        /// RefreshCacheInService and RefreshName are fixed action captions with no arguments; in
        /// both, the Russian branch returns the fallback text.
        /// </summary>
        public static string RefreshCacheInService =>
            LanguageService.IsArmenian ? "Թարմացնել քեշը սերվիսում" :
            LanguageService.IsRussian ? "Refresh cache in service" : "Refresh cache in service";
        public static string RefreshName =>
            LanguageService.IsArmenian ? "Թարմացնել անվանումը" :
            LanguageService.IsRussian ? "Refresh name" : "Refresh name";
    }
}
