/*
 * Supplies interface and error texts as static read-only string properties, each choosing its
 * wording at the moment it is read. Every getter checks LanguageService.IsArmenian first, then
 * LanguageService.IsRussian, and otherwise falls through to the English text, so if both flags
 * reported true the Armenian text would win. Nothing is cached, so a language change made through
 * LanguageService shows on the next read, while a string a caller already holds stays in the old
 * language. Texts with {0}, {1} or {2} are composite format strings for callers to fill in, and
 * each language variant of one property uses the same placeholder indexes, so one call site works
 * in every language.
 */
using System.Resources;


namespace QuataVik.SME.Common

{
  public static partial class Resources
    {
        /// <summary>
        /// The Russian and default branches return the same text, so only the Armenian setting
        /// changes what this label shows; adding a Russian translation means editing just the
        /// middle return.
        /// </summary>
        public static string RefreshNavTreesCache
        {
            get
            {
                // Armenian is tested before Russian, and the first true check returns at once, so
                // reordering these two ifs would change the result only when both flags are true.
                if (LanguageService.IsArmenian)
                    return "Թարմացնել ուղղորդիչ ծառերի քեշը";
                if (LanguageService.IsRussian)
                    return "Refresh navigator trees' cache";
                return "Refresh navigator trees' cache";
            }
        }

        /// <summary>
        /// The Russian and default branches return identical text, so a Russian session shows the
        /// English wording until that middle return is changed.
        /// </summary>
        public static string RefreshParametersCache
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թարմացնել պարամետրերի քեշը";
                if (LanguageService.IsRussian)
                    return "Refresh parameter's cache";	
				return "Refresh parameter's cache";
            }
        }

        /// <summary>
        /// The key combination is only part of the text and nothing here binds it to a command, so
        /// if the shortcut changes elsewhere, all three returned strings need the same edit.
        /// </summary>
        public static string RefreshTooltip
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թարմացնել (Ctrl+R)";
                if (LanguageService.IsRussian)
                    return "Refresh (Ctrl+R)";
                return "Refresh (Ctrl+R)";
            }
        }

        /// <summary>
        /// Same three-way choice as the neighbouring cache labels; the Russian and default branches
        /// share the English wording.
        /// </summary>
        public static string RefreshTreeElementsCache
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թարմացնել ծառերի էլեմենտների քեշը";
                if (LanguageService.IsRussian)
                    return "Refresh tree elements' cache";
                return "Refresh tree elements' cache";
            }
        }

        /// <summary>
        /// The shortest of the cache labels; it differs from RefreshTreeElementsCache and
        /// RefreshNavTreesCache only in its text, since every getter here follows the same check
        /// order.
        /// </summary>
        public static string RefreshTreesCache
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թարմացնել ծառերի քեշը";
                if (LanguageService.IsRussian)
                    return "Refresh trees' cache";
                return "Refresh trees' cache";
            }
		}

        /// <summary>
        /// Only the Armenian branch differs; Russian and default both return the English phrase.
        /// </summary>
        public static string ChangeDocumentState
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փոխել փաստաթղթի վիճակը";
                if (LanguageService.IsRussian)
                    return "Change document state";
                return "Change document state";
			}
		}

		/// <summary>
		/// Each of the three branches returns different wording, so a test that compares against
		/// this value has to set the language first or it will see another text.
		/// </summary>
		public static string ProgramNotSupported
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ծրագիրը սպասարկման մեջ չէ";
                if (LanguageService.IsRussian)
                    return "Программа не поддерживается";
                return "Program is not supported";
            }
		}

		/// <summary>
		/// A name rather than a sentence: Russian and default return the same Latin-script form,
		/// and only the Armenian setting switches to the Armenian form.
		/// </summary>
		public static string ProgramNameTrade
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀԾ-Առևտուր";
                if (LanguageService.IsRussian)
                    return "AS-Trade";
                return "AS-Trade";
            }
		}

        /// <summary>
        /// Option label; all three branches are distinct translations, so any change to its meaning
        /// needs all three edited together.
        /// </summary>
        public static string UseWindowsOSNotifications
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործել Windows ՕՀ-ի ծանուցումները";
                if (LanguageService.IsRussian)
                    return "Использовать уведомления ОС Windows";
                return "Use Windows OS notifications";
            }
		}

		/// <summary>
		/// The Armenian text uses an abbreviation for date, which keeps it as short as the Russian
		/// and English labels for narrow column headers.
		/// </summary>
		public static string SupplyDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մատակարարման ա/թ";
                if (LanguageService.IsRussian)
                    return "Дата поставки";
                return "Supply date";
            }
		}

		public static string CorrectionInvoice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ճշգրտող հաշիվ";
                if (LanguageService.IsRussian)
                    return "Корректировочный счет";
                return "Correction invoice";
            }
		}

		/// <summary>
		/// Returns a short status word in each language; the property name and the text differ, so
		/// search for the name, not the text, when tracing where it is shown.
		/// </summary>
		public static string InvalidationTypeName
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Կարգավիճակ";
                if (LanguageService.IsRussian)
                    return "Статус";
                return "State";
            }
		}

		public static string InvFormFromSupplier
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մատակարարի անունից";
                if (LanguageService.IsRussian)
                    return "От имени поставщика";
                return "InvFormFromSupplier";
            }
		}

		/// <summary>
		/// All three branches are distinct translations; the Armenian and Russian texts name the
		/// invoice form, while the English text says procedure.
		/// </summary>
		public static string InvoiceProcedureName
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվի ձևը";
                if (LanguageService.IsRussian)
                    return "Форма счета";
                return "Invoice procedure";
            }
		}

		public static string SignDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստորագրման ա/թ";
                if (LanguageService.IsRussian)
                    return "Дата подписи";
                return "Sign date";
            }
		}

		public static string SupportContract
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սպասարկման պայմանագիր";
                if (LanguageService.IsRussian)
                    return "Договор на сопровождение";
                return "Support contract";
            }
		}

		/// <summary>
		/// Past-tense counterpart of SupportContractExpiresDays and SupportContractExpiresToday;
		/// nothing here checks a date, so the caller decides which of the three messages applies.
		/// </summary>
		public static string SupportContractExpired
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սպասարկման պայմանագրի ժամկետը լրացել է";
                if (LanguageService.IsRussian)
                    return "Договор на сопровождение истек";
                return "Support contract expired";
            }
		}

		/// <summary>
		/// Composite format text with one argument, the day count. For example, string.Format with
		/// this text and 5 in English yields "Support contract expires in 5 days"; the same
		/// argument fills {0} in the Armenian and Russian variants.
		/// </summary>
		public static string SupportContractExpiresDays
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սպասարկման պայմանագրի ժամկետը լրանում է {0} օրից";
                if (LanguageService.IsRussian)
                    return "Срок действия договора на сопровождение истекает через {0} дн.";
                return "Support contract expires in {0} days";
            }
		}

		/// <summary>
		/// Has no placeholder, unlike SupportContractExpiresDays, so it can be shown without
		/// string.Format; choosing it for the same-day case is left to the caller.
		/// </summary>
		public static string SupportContractExpiresToday
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սպասարկման պայմանագրի ժամկետը լրանում է այսօր";
                if (LanguageService.IsRussian)
                    return "Срок действия договора на сопровождение истекает сегодня";
                return "Support contract expires today";
            }
		}

		/// <summary>
		/// Long option label; the three branches are separate translations that must be kept in
		/// step when the wording changes.
		/// </summary>
		public static string CheckActualnessDateForReports
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվետվությունները կանչելիս ստուգել ձևավորման և հավաստիության ամսաթվերը";
                if (LanguageService.IsRussian)
                    return "При выводе отчетов проверять даты формирования и надежности";
                return "Check the dates of formation and reliability when creating reports";
            }
		}

		/// <summary>
		/// The section name is quoted with guillemets in Armenian and Russian and with escaped
		/// double quotes in English, so the English string contains literal quote characters.
		/// </summary>
		public static string ShowQuickStartCenter
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ «Արագ մեկնարկ» բաժինը";
                if (LanguageService.IsRussian)
                    return "Показать раздел «Быстрый запуск»";
                return "Show \"Quick Start\" section";
            }
		}

        /// <summary>
        /// The escaped quotes put literal double quotes around the argument. For example,
        /// formatting with "INV" gives: All corresponding numbers of "INV" value are busy, followed
        /// by the request to change the "Document number" parameter. A literal brace added to this
        /// or any other format text here would have to be doubled ({{ or }}) or string.Format would
        /// reject it.
        /// </summary>
        public static string CorrespondNumsAreBusyChangeValue
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" արժեքին համապատասխան բոլոր հերթական համարները զբաղված են: Փոխել \"Փաստաթղթի համար\" պարամետրի արժեքը";
                if (LanguageService.IsRussian)
                    return "All corresponding numbers of \"{0}\" value are busy. Change \"Document number\" parameter value";
                return "All corresponding numbers of \"{0}\" value are busy. Change \"Document number\" parameter value";
            }
        }

        public static string FileFormat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ֆայլի ֆորմատ";
                if (LanguageService.IsRussian)
                    return "File format";
                return "File format";
            }
		}

		/// <summary>
		/// Only the Armenian branch differs; Russian and default share the English sentence about
		/// server space.
		/// </summary>
		public static string BackupNoEnoughSpace
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սերվերի(Server) վրա պատճենման գործողություն կատարելու համար բավականաչափ տեղ չկա";
                if (LanguageService.IsRussian)
                    return "Not enough free space on server for performing backup operation";
                return "Not enough free space on server for performing backup operation";
            }
		}

		/// <summary>
		/// The Russian and default texts begin with a space character, which is part of the
		/// returned value and will appear if the text is concatenated after other words.
		/// </summary>
		public static string CommunicationLinkFailure
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցանցային կապի խզում: Կապվեք ցանցի ադմինիստրատորի հետ";
                if (LanguageService.IsRussian)
                    return " The network Connection released. Contact with Network Administrator";
                return " The network Connection released. Contact with Network Administrator";
            }
		}

		/// <summary>
		/// Short error caption with no placeholder, so it cannot name the field; callers that need
		/// the field name must add it themselves.
		/// </summary>
		public static string DuplicateField
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ունիկալ դաշտի կրկնություն";
                if (LanguageService.IsRussian)
                    return "Duplicate unique field";
                return "Duplicate unique field";
            }
		}

		/// <summary>
		/// Only the Armenian text is a separate translation; Russian and default return the English
		/// caption.
		/// </summary>
		public static string InvalidDateTimeFormat
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ամսաթիվ դաշտի սխալ ձևաչափ";
                if (LanguageService.IsRussian)
                    return "Invalid datetime format";
                return "Invalid datetime format";
            }
		}

		/// <summary>
		/// One argument fills {0}. For example, formatting with 42 in English yields "Repetition of
		/// 42 ISN"; the Armenian variant places the same argument before the ISN mention.
		/// </summary>
		public static string InvalidExistsISN
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համակարգի սիստեմային {0} համարի(ISN) կրկնություն";
                if (LanguageService.IsRussian)
                    return "Repetition of {0} ISN";
                return "Repetition of {0} ISN";
            }
		}

		/// <summary>
		/// No placeholder, so the message does not name the login; all three branches are distinct
		/// translations.
		/// </summary>
		public static string InvalidLoginExists
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Այսպիսի անունով օգտագործող(USER) արդեն գոյություն ունի";
                if (LanguageService.IsRussian)
                    return "Такой пользователь уже существует";
                return "Such a user already exists";
            }
		}

		/// <summary>
		/// The Armenian text ends with the Armenian full stop, and the English and Russian texts
		/// end with a period, so callers should not add their own closing punctuation.
		/// </summary>
		public static string PasswordValidationFailed
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Գաղտնաբառը չի բավարարում ընդունված քաղաքականությանը:";
                if (LanguageService.IsRussian)
                    return "Password validation failed.";
                return "Password validation failed.";
			}
		}

		/// <summary>
		/// All three branches return different wording here, with the Russian text differing in
		/// meaning from the default, so code or tests comparing this text must know which language
		/// is active.
		/// </summary>
		public static string ResourceIsBusy
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ռեսուրսը զբաղված է";
                if (LanguageService.IsRussian)
                    return "Time out";
                return "Resource is busy";
            }
		}

		/// <summary>
		/// Only the Armenian branch differs; Russian and default return the same English sentence.
		/// </summary>
		public static string SQLOperationCanceled
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "SQL Server-ի կողմից գործողությունը դադարեցվել է` հավանաբար ծանրաբեռնվածության պատճառով";
                if (LanguageService.IsRussian)
                    return "Operation canceled by SQL Server probably due to the load";
                return "Operation canceled by SQL Server probably due to the load";
            }
		}

		/// <summary>
		/// Returned as fixed text without a placeholder, so the server name is not part of the
		/// message.
		/// </summary>
		public static string SQLServerConnectionFailure
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "SQL Server-ը գոյություն չունի կամ server-ին հասանելիություն չկա";
                if (LanguageService.IsRussian)
                    return "SQL Server does not exist or access denied";
                return "SQL Server does not exist or access denied";
            }
		}

		/// <summary>
		/// One argument fills the SQLState slot. For example, formatting with "abc" in English
		/// yields "SQL Unidentified error  (SQLState = abc)", keeping the two spaces before the
		/// parenthesis that are part of the literal.
		/// </summary>
		public static string SQLUndefinedError
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "SQL Անհայտ սխալ  (SQLState = {0})";
                if (LanguageService.IsRussian)
                    return "SQL Unidentified error  (SQLState = {0})";
                return "SQL Unidentified error  (SQLState = {0})";
            }
		}

		/// <summary>
		/// The embedded \r\n splits each variant into two lines, the first stating the timeout and
		/// the second suggesting what to change; a single-line control would not show the second
		/// line as a separate line.
		/// </summary>
		public static string TimeoutExpiredExceptionMessage
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հարցման կատարմանը հատկացված ժամանակը սպառվել է (Timeout expired) մինչև հարցման ամբողջական կատարումը:\r\nՓոխեք հարցման պարամետրերը կամ կատարման հատկացված ժամանակը, կամ փորձեք ավելի ուշ:";
                if (LanguageService.IsRussian)
                    return "Timeout expired until the complete execution of the query.\r\nChange query parameters or allocated execution time or try later";
                return "Timeout expired until the complete execution of the query.\r\nChange query parameters or allocated execution time or try later";
            }
		}

		/// <summary>
		/// Column caption; all three branches are distinct translations of the base invoice series
		/// and number.
		/// </summary>
		public static string BaseInvoiceNumber
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հիմք սերիա և համար";
                if (LanguageService.IsRussian)
                    return "Основание серия-номер";
                return "Base serial number";
            }
		}

		public static string BaseSubmissionDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հիմք դուրս գրման ա/թ";
                if (LanguageService.IsRussian)
                    return "Основание дата выписки";
                return "Base submission date";
            }
		}

		/// <summary>
		/// The Armenian text abbreviates the word for excise tax, and ExciseRate uses the same
		/// abbreviation, so edits to one are usually needed in the other.
		/// </summary>
		public static string Excise
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ակց. հարկի գումարը";
                if (LanguageService.IsRussian)
                    return "Сумма акциза";
                return "Excise";
            }
		}

		public static string ExciseRate
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Ակց. հարկի դրույքաչափը";
                if (LanguageService.IsRussian)
                    return "Ставка акциза";
                return "Excise rate";
			}
		}

		public static string UnitFromDirectory
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներքին միավոր";
                if (LanguageService.IsRussian)
                    return "Внутренняя единица";
                return "Internal unit";
            }
		}

        /// <summary>
        /// Label for a timeout setting given in seconds; the unit appears only in the text, so
        /// nothing here converts or checks the value.
        /// </summary>
        public static string QueryTimeout
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Հարցման կատարման առավելագույն ժամանակ (վայրկյան)";
                if (LanguageService.IsRussian)
                    return "Максимальное время ожидания выполнения запроса (в секундах)";
                return "Maximal query time (in seconds)";
			}
		}

        /// <summary>
        /// Counterpart of QueryTimeout for reports; both texts state seconds as the unit, so the
        /// two settings read alike in the interface.
        /// </summary>
        public static string ReportQueryTimeout
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Հաշվետվության հարցման կատարման առավելագույն ժամանակ (վայրկյան)";
                if (LanguageService.IsRussian)
                    return "Максимальное время ожидания выполнения запроса формирования отчета (в секундах)";
                return "Maximal query time (in seconds) for reports";
			}
		}

		/// <summary>
		/// The Russian text is plural while the Armenian and English texts are singular, so the
		/// same label reads slightly differently across languages.
		/// </summary>
		public static string ReceivedTaxInvoice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստացված հաշիվ";
                if (LanguageService.IsRussian)
                    return "Полученные счета";
                return "Received invoice";
            }
		}

		public static string SettlementDocument
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվարկային փաստաթուղթ";
                if (LanguageService.IsRussian)
                    return "Расчетный документ";
                return "Settlement document";
            }
		}

		public static string Article
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտիկուլ";
                if (LanguageService.IsRussian)
                    return "Артикул";
                return "Article";
            }
		}

		/// <summary>
		/// A proper name: Russian and default return the Latin-script form and only Armenian
		/// returns a transliteration.
		/// </summary>
		public static string Wildberries
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վայլդբերիզ";
                if (LanguageService.IsRussian)
                    return "Wildberries";
                return "Wildberries";
            }
		}

		/// <summary>
		/// One argument fills the count. For example, formatting with 7 in English yields "Count of
		/// not assigned documents 7"; the number comes last in all three variants.
		/// </summary>
		public static string NotAssignedDocCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Չվերագրված փաստաթղթերի քանակը {0}";
                if (LanguageService.IsRussian)
                    return "Количество не присвоенных документов {0}";
                return "Count of not assigned documents {0}";
            }
		}

		public static string ReceivedTaxInvImport
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստացված հաշիվների ներմուծում";
                if (LanguageService.IsRussian)
                    return "Импорт полученных счетов";
                return "Import received invoices";
            }
		}

		public static string NoImportedInv
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ոչ մի հաշիվ չի ներմուծվել";
                if (LanguageService.IsRussian)
                    return "Не импортированно ни одного счета";
                return "No Invoices have been imported";
            }
		}

		/// <summary>
		/// Only the Armenian text differs; Russian and default return the English caption.
		/// </summary>
		public static string TimeMrsUnit
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ժամանակի չափման միավոր";
                if (LanguageService.IsRussian)
                    return "Time measurement unit";
                return "Time measurement unit";
            }
		}

		/// <summary>
		/// The Armenian text is plural while the Russian and English texts are singular.
		/// </summary>
		public static string OnlineStores
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութներ";
                if (LanguageService.IsRussian)
                    return "Онлайн-магазин";
                return "Online store";
            }
		}

		public static string DocAdditionalOptions
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լրացուցիչ դրույթներ և իրավասություններ";
                if (LanguageService.IsRussian)
                    return "Дополнительные настройки и права";
                return "Additional options and permissions";
            }
		}

		public static string ExternalBarCode
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտաքին գծիկավոր կոդ";
                if (LanguageService.IsRussian)
                    return "Внешний штрихкод";
                return "External barcode";
            }
		}

		/// <summary>
		/// The parenthesised list is only text; it shows the kinds of codes accepted, and nothing
		/// here parses or checks them.
		/// </summary>
		public static string ExternalCodeExtended
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտաքին կոդ (Արտիկուլ, Արտիկուլ/չափ, ...)";
                if (LanguageService.IsRussian)
                    return "Внешний штрихкод (Артикул, Артикул/размер, ...)";
                return "External code (Article, Article/size, ...)";
            }
		}

		public static string WasNotImported
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Չի ներմուծվել";
                if (LanguageService.IsRussian)
                    return "Не импортировано";
                return "Not imported";
            }
		}

		public static string ExportErrors
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանման սխալներ";
                if (LanguageService.IsRussian)
                    return "Ошибки экспорта";
                return "Export errors";
            }
		}

		/// <summary>
		/// One argument, the user name, is quoted by the escaped double quotes. It comes first in
		/// the Armenian and English texts and last in the Russian text, but in each case {0}
		/// receives the same argument.
		/// </summary>
		public static string UserAdditionalOptions
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" օգտագործողի լրացուցիչ դրույթներ";
                if (LanguageService.IsRussian)
                    return "Дополнительные настройки пользователя \"{0}\"";
                return "\"{0}\" user additional options";
            }
		}

		/// <summary>
		/// Two arguments: {0} is the currency and {1} the limit date text. For example, formatting
		/// with "USD" and "D" in English yields: The exchange rate of "USD" currency is missing up
		/// to "D" date included. Argument order stays the same in all three variants.
		/// </summary>
		public static string ErrEmptyCurrExchangeWithParams
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" արտարժույթի փոխարժեքը մինչև \"{1}\" ամսաթիվը ներառյալ բացակայում է";
                if (LanguageService.IsRussian)
                    return "Курс валюты \"{0}\" до даты \"{1}\" включительно отсутствует";
                return "The exchange rate of \"{0}\" currency is missing up to \"{1}\" date included";
            }
		}

		/// <summary>
		/// Russian and default return identical text, so only Armenian changes this caption.
		/// </summary>
		public static string Parameter
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պարամետր";
                if (LanguageService.IsRussian)
                    return "Parameter";
				return "Parameter";
            }
		}

		public static string UserAccess
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողի հասանելիություն";
                if (LanguageService.IsRussian)
                    return "Доступ пользователя";
				return "User access";
            }
		}

		public static string UserParameter
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողի պարամետր";
                if (LanguageService.IsRussian)
                    return "Параметры пользователя";
				return "User parameter";
            }
		}

		/// <summary>
		/// Button-style caption; the Russian text spells the action out in full while the Armenian
		/// and English texts are short.
		/// </summary>
		public static string PrintECRCheckAndNew
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տպել և նոր";
                if (LanguageService.IsRussian)
                    return "Напечатать и создать новый чек";
				return "Print and New";
            }
		}

		/// <summary>
		/// Only the Armenian text is translated; Russian and default share the English
		/// confirmation.
		/// </summary>
		public static string ConfSelDocProc
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք նշված փաստաթղթերի գրանցելը";
                if (LanguageService.IsRussian)
                    return "Confirm recording of the selected documents";
                return "Confirm recording of the selected documents";
            }
		}

		/// <summary>
		/// Shows the expected order of day, month and year as words; nothing here drives parsing,
		/// so a change to the real input format needs this text changed separately.
		/// </summary>
		public static string DateFormat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "օր/ամիս/տարի";
                if (LanguageService.IsRussian)
                    return "день/месяц/год";
                return "day/month/year";
            }
		}

		/// <summary>
		/// The year limit appears only inside the texts; this property enforces nothing, so a
		/// change to the limit in validation code must be copied into all three strings.
		/// </summary>
		public static string InvalidYear
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տարեթիվը չի կարող փոքր լինել 1900-ից";
                if (LanguageService.IsRussian)
                    return "Дата не может быть меньше 1900-го.";
                return "The date cannot be less than 1900.";
            }
		}

		/// <summary>
		/// Two arguments: {0} the success count and {1} the error count. For example, formatting
		/// with 12 and 3 in English yields "Export complete. Successfully 12. Number of errors 3."
		/// </summary>
		public static string ExportCompletedWithErrors
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Արտահանումն ավարտված է: Բարեհաջող {0}: Սխալների քանակը {1}:";
                if (LanguageService.IsRussian)
                    return "Экспорт завершен. Успешно {0}. Количество ошибок {1}.";
                return "Export complete. Successfully {0}. Number of errors {1}.";
            }
		}

		public static string ImportCompletedSuccessfully
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Ներմուծումն ավարտվեց բարեհաջող";
                if (LanguageService.IsRussian)
                    return "Импорт успешно завершен";
                return "Import completed successfully";
            }
		}

		public static string PriceTypeIsNotSelected
		{
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գնի տեսակ նշված չէ";
                if (LanguageService.IsRussian)
                    return "Тип цены не указан";
                return "Price type is not specified";
            }
		}

		public static string Order
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Պատվեր";
                if (LanguageService.IsRussian)
                    return "Заказ";
				return "Order";
			}
		}

		/// <summary>
		/// One argument, the directory name, shown inside literal double quotes. For example,
		/// formatting with "Units" gives Confirm deleting of "Units" directory.
		/// </summary>
		public static string ConfDirDel
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք \"{0}\" տեղեկատուի հեռացնելը";
                if (LanguageService.IsRussian)
                    return "Confirm deleting of \"{0}\" directory";
                return "Confirm deleting of \"{0}\" directory";
            }
		}

		/// <summary>
		/// {0} is the directory name and {1} its code. The Armenian text places {1} before {0}, but
		/// the indexes decide which argument goes where, so callers pass (name, code) for every
		/// language. For example, ("Units", "01") gives Confirm deleting of "Units" directory with
		/// "01" code.
		/// </summary>
		public static string ConfDirDelWithCode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք \"{1}\" կոդով \"{0}\" տեղեկատուի հեռացնելը";
                if (LanguageService.IsRussian)
                    return "Confirm deleting of \"{0}\" directory with \"{1}\" code";
                return "Confirm deleting of \"{0}\" directory with \"{1}\" code";
            }
		}

		public static string Errors
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Սխալներ";
                if (LanguageService.IsRussian)
                    return "Ошибки";
				return "Errors";
			}
		}

		/// <summary>
		/// {0} is the passport number and {1} the partner code; the Russian text puts {1} first,
		/// and the default text begins with a space. Unlike DuplicateSocCardNum, none of these
		/// variants asks a question.
		/// </summary>
		public static string DuplicatePassportNumWithoutAsk
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" անձնագրի համարով գոյություն ունի \"{1}\" կոդով գործընկեր";
                if (LanguageService.IsRussian)
                    return "Существует партнер с кодом \"{1}\" и номером паспорта \"{0}\"";
                return " \"{0}\" passport number is assigned to \"{1}\" partner";
            }
		}

		/// <summary>
		/// Same argument layout as DuplicatePassportNumWithoutAsk: {0} the tax code, {1} the
		/// partner code, Russian naming the code first, default starting with a space.
		/// </summary>
		public static string DuplicateTaxCodeWithoutAsk
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" ՀՎՀՀ-ով գոյություն ունի \"{1}\" կոդով գործընկեր";
                if (LanguageService.IsRussian)
                    return "Существует партнер с кодом \"{1}\" и ИНН \"{0}\"";
                return " \"{0}\" TaxCode is assigned to \"{1}\" partner";
            }
		}

		/// <summary>
		/// Fixed message with no placeholder, so it does not name the accounts involved.
		/// </summary>
		public static string BelongToSameBankAccount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նշված հաշիվները պետք է պատկանեն նույն բանկին";
                if (LanguageService.IsRussian)
                    return "Указанные счета должны принадлежать одному и тому же банку";
                return "The indicated accounts must belong to the same bank";
            }
		}

		public static string BankStatement
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվի քաղվածք";
                if (LanguageService.IsRussian)
                    return "Bank statement";
                return "Bank statement";
            }
		}

		/// <summary>
		/// Russian and default return the same English text; DebitNCC below follows the same
		/// pattern, so the two are usually changed together.
		/// </summary>
		public static string CreditNCC
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Կրեդիտ դրամով";
                if (LanguageService.IsRussian)
                    return "Credit in Dram";
                return "Credit in Dram";
            }
		}

		public static string DebitNCC
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դեբետ դրամով";
                if (LanguageService.IsRussian)
                    return "Debit in Dram";
                return "Debit in Dram";
            }
		}

		/// <summary>
		/// The Armenian text abbreviates its words to keep the label short; Russian and default
		/// share the English wording.
		/// </summary>
		public static string ShowDailyRemTurn
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ մնաց./շարժը օրվա վերջում";
                if (LanguageService.IsRussian)
                    return "Show daily rems/turns";
                return "Show daily rems/turns";
            }
		}

		/// <summary>
		/// One argument, a currency name or code, shown in literal double quotes. For example,
		/// formatting with "AMD" in English yields Show in "AMD".
		/// </summary>
		public static string ShowInNCC
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ համարժեքները \"{0}\"-ով";
                if (LanguageService.IsRussian)
                    return "Show in \"{0}\"";
                return "Show in \"{0}\"";
            }
		}

		/// <summary>
		/// {0} is the user name and {1} the database name, in that order in all three variants,
		/// each wrapped in literal double quotes.
		/// </summary>
		public static string AccessForUserToAllSubsystemsDenied
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" օգտագործողի մուտքը \"{1}\" տվյալների պահոցի բոլոր ենթահամակարգեր արգելված է:";
                if (LanguageService.IsRussian)
                    return "Вход пользователя \"{0}\" в подсистемы базы данных \"{1}\" запрещен.";
                return "\"{0}\" user's access to all subsystems of \"{1}\" database is denied.";
            }
		}

		public static string AccAvailableBalance
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հասանելի մնացորդ";
                if (LanguageService.IsRussian)
                    return "Доступный остаток ";
                return "Available balance";
            }
		}

		public static string AccBalance
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մնացորդ";
                if (LanguageService.IsRussian)
                    return "Остаток";
                return "Balance";
            }
		}

		public static string AccountsBalance
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշիվների մնացորդներ";
                if (LanguageService.IsRussian)
                    return "Остатки по банковским счетам";
                return "Accounts' balance";
            }
		}

		/// <summary>
		/// Fixed message with no placeholder; all three branches are distinct translations.
		/// </summary>
		public static string CBSameDebitAndCreditAcc
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Վճարողի և ստացողի հաշվարկային հաշիվները համընկնում են";
                if (LanguageService.IsRussian)
                    return "Банковские счета плательщика и получателя совпадают";
                return "Payer's and receiver's bank accounts are the same";
			}
		}

		/// <summary>
		/// Three arguments: {0} the document kind, {1} its number and {2} the date. For example,
		/// ("Invoice", "15", "D") in English gives "Invoice N 15, Date D". A DateTime passed as {2}
		/// is turned into text by string.Format using the current culture, since no format
		/// specifier is given.
		/// </summary>
		public static string DocDescrWithDate
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "{0} N {1}, ա/թ. {2}";
                if (LanguageService.IsRussian)
                    return "{0} N {1}, дата {2}";
                return "{0} N {1}, Date {2}";
			}
		}

		/// <summary>
		/// All three branches return the same text, so the language checks never change the result
		/// here; it is DocDescrWithDate without the date part.
		/// </summary>
		public static string DocDescr
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "{0} N {1}";
                if (LanguageService.IsRussian)
                    return "{0} N {1}";
                return "{0} N {1}";
			}
		}

		/// <summary>
		/// The Russian text is a shortened form, while the Armenian and English texts spell out
		/// internet bank in full.
		/// </summary>
		public static string IBTransactions
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ինտերնետ բանկի գործառնություններ";
                if (LanguageService.IsRussian)
                    return "Банк. операции";
                return "Internet bank transactions";
            }
		}

		public static string Automatically
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ավտոմատ";
                if (LanguageService.IsRussian)
                    return "Автоматически";
                return "Automatically";
            }
		}

		public static string DistributionType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բաշխման ձև";
                if (LanguageService.IsRussian)
                    return "Вид распределения";
                return "Distribution type";
            }
		}

		public static string Manually
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ձեռքով";
                if (LanguageService.IsRussian)
                    return "Ручной";
                return "Manually";
            }
		}

		/// <summary>
		/// One argument, the account number, in literal double quotes; only the Armenian text
		/// differs from the English.
		/// </summary>
		public static string CouldNotLoginToIBWithAccount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" հաշվեհամարով ինտերնետ բանկ չեք կարող մուտք գործել ";
                if (LanguageService.IsRussian)
                    return "Couldn't login to internet bank with \"{0}\" account";
                return "Couldn't login to internet bank with \"{0}\" account";
            }
		}

		public static string ExportedXMLToIBankFormat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանվել է XML ՀԾ-ԻնտերնետԲանկի ֆորմատով";
                if (LanguageService.IsRussian)
                    return "Экспортирован в формате XML системы AS-InternetBank";
                return "Exported to XML in Internet Bank's format";
            }
		}

		/// <summary>
		/// One argument fills the count. For example, formatting with 4 in English yields "Not
		/// imported items count 4"; the count is last in all three variants.
		/// </summary>
		public static string NotImportedItemsCount
		{
			get
			{
                if (LanguageService.IsArmenian)
                    return "Չներմուծված տողերի քանակը {0}";
                if (LanguageService.IsRussian)
                    return "Количество незагруженных строк {0}";
                return "Not imported items count {0}";
            }
		}

		public static string WgNoInform
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տվյալներ չկան";
                if (LanguageService.IsRussian)
                    return "Нет данных";
                return "No data";
            }
		}

		/// <summary>
		/// {0} is the social card number and {1} the partner code. Unlike the WithoutAsk texts,
		/// every variant ends with a question, so it suits a yes/no prompt rather than a plain
		/// error.
		/// </summary>
		public static string DuplicateSocCardNum
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" հանրային ծառայությունների համարանիշով գոյություն ունի \"{1}\" կոդով գործընկեր, շարունակե՞լ";
                if (LanguageService.IsRussian)
                    return "Существует партнер с кодом \"{1}\" с социальной картой \"{0}\", продолжить?";
                return "There is a partner with code \"{1}\" with social card \"{0}\", continue?";
            }
		}

		/// <summary>
		/// One argument, the character limit. For example, formatting with 10 in English yields
		/// "Social card number cannot exceed 10 characters."; the limit itself is not checked here.
		/// </summary>
		public static string SocCardLengthIsLonger
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հանրային ծառայությունների համարանիշը չի կարող գերազանցել {0} նիշը:";
                if (LanguageService.IsRussian)
                    return "Номер социальной карты не может быть больше {0} символов.";
                return "Social card number cannot exceed {0} characters.";
            }
		}

		public static string Curres
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արժույթներ";
                if (LanguageService.IsRussian)
                    return "Валюты";
                return "Currencies";
            }
		}

		/// <summary>
		/// Column caption; all three branches are distinct translations, the Russian one
		/// abbreviated.
		/// </summary>
		public static string LicensePlate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պետհամարանիշ";
                if (LanguageService.IsRussian)
                    return "Гос номер";
                return "License plate";
            }
		}

		/// <summary>
		/// The English text is a single word while the Armenian and Russian texts are longer
		/// phrases; all three are chosen by the same check order as every other property here.
		/// </summary>
		public static string MotorVehicle
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ավտոտրանսպորտային միջոց";
                if (LanguageService.IsRussian)
                    return "Транспортное средство";
                return "Vehicle";
            }
		}
    }
}
