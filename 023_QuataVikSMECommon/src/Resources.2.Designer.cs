namespace QuataVik.SME.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Resources {
        /// <summary>
        ///   Looks up a localized string similar to Creditor&apos;s remainder.
        /// </summary>
        public static string CreditorRems {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Creditor's remainder";
                    }
                    return "Кредиторские задолженности";
                }
                return "Կրեդիտորների պարտքեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Credit curr.
        /// </summary>
        public static string CurrCr {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Credit curr.";
                    }
                    return "Кредит валюта";
                }
                return "Կրեդիտ արժ.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debit curr.
        /// </summary>
        public static string CurrDb {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Debit curr.";
                    }
                    return "Дебет валюта";
                }
                return "Դեբետ արժ.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency ISO code.
        /// </summary>
        public static string CurrencyCode {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Currency ISO code";
                    }
                    return "Код валюты";
                }
                return "Արժույթի կոդը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency name.
        /// </summary>
        public static string CurrencyName {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Currency name";
                    }
                    return "Наименование валюты";
                }
                return "Արժույթի անվանումը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current.
        /// </summary>
        public static string Current {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Current";
                    }
                    return "Текущий";
                }
                return "Ընթացիկ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curr..
        /// </summary>
        public static string CurrShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Curr.";
                    }
                    return "Вал.";
                }
                return "Արժ.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database with this name already exists. Continue?.
        /// </summary>
        public static string DatabaseAlreadyExistsContinue {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Database with this name already exists. Continue?";
                    }
                    return "База данных с этим наименованием уже существует. Продолжить?";
                }
                return "Այս անունով տվյալների պահոց արդեն գոյություն ունի: Շարունակե՞լ:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database converter.
        /// </summary>
        public static string DatabaseConverter {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Database converter";
                    }
                    return "Конвертор данных";
                }
                return "Տվյալների փոխարկիչ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversion of database &quot;{0}&quot; is successfully finished.
        /// </summary>
        public static string DatabaseConvertionFinished {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Conversion of database \"{0}\" is successfully finished";
                    }
                    return "Конвертация \"{0}\" базы благополучно завершилась";
                }
                return "\"{0}\" պահոցի փոխարկումը բարեհաջող ավարտված է";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversion of database &quot;{0}&quot; is started.
        /// </summary>
        public static string DatabaseConvertionStarted {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Conversion of database \"{0}\" is started";
                    }
                    return "Начало конвертация базы \"{0}\" ";
                }
                return "\"{0}\" պահոցի փոխարկման սկիզբ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database &quot;{0}&quot; created.
        /// </summary>
        public static string DatabaseCreated {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Database \"{0}\" created";
                    }
                    return "Создание базы \"{0}\"";
                }
                return "\"{0}\" պահոցի ստեղծում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database connection not established.
        /// </summary>
        public static string DatabaseNotConnected {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Database connection not established";
                    }
                    return "Связь с базой данных не установлена";
                }
                return "Տվյալների պահոցի հետ կապը հաստատված չէ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System information.
        /// </summary>
        public static string DatabaseSystemInfo {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "System information";
                    }
                    return "Системные данные";
                }
                return "Համակարգային տվյալներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data integrity checking.
        /// </summary>
        public static string DataIntegrityChecking {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Data integrity checking";
                    }
                    return "Проверка целостности данных";
                }
                return "Տվյալների ամբողջականության ստուգում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data registered in DB.
        /// </summary>
        public static string DataStoredInDB {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Data registered in DB";
                    }
                    return "Данные в регистрированной БД";
                }
                return "Տվյալները գրանցված ՏՊ-ում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date in words.
        /// </summary>
        public static string DateInWords {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Date in words";
                    }
                    return "Дата прописью";
                }
                return "Ամսաթիվը բառերով";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string DateShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Date";
                    }
                    return "Дата";
                }
                return "ա/թ.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to day.
        /// </summary>
        public static string Day {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "day";
                    }
                    return "день";
                }
                return "օր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - order number on {1} date already assigned  another document.
        /// </summary>
        public static string DayOrderNumberAssignedAnotherDocument {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "{0} - order number on {1} date already assigned  another document";
                    }
                    return "п/н {0} передано другому документу датой {1}";
                }
                return "{0} - հ/հ-ն  {1} ամսաթվով տրված է ուրիշ փաստաթղթին";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of days.
        /// </summary>
        public static string Days {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Number of days";
                    }
                    return "Количество дней";
                }
                return "Օրերի քանակը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receivable and payable remainders.
        /// </summary>
        public static string DbCrRems {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Receivable and payable remainders";
                    }
                    return "Дебиторские и кредиторские задолженности";
                }
                return "Դեբիտորական և կրեդիտորական պարտքեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The current data of &quot;{0}&quot; database will be deleted. Continue restoring?.
        /// </summary>
        public static string DBCurDataRemove {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "The current data of \"{0}\" database will be deleted. Continue restoring?";
                    }
                    return "Текущие данные базы данных \"{0}\" будут удалены. Продолжить восстановление?";
                }
                return "\"{0}\" տվյալների պահոցի ընթացիկ տվյալները կհեռացվեն: Շարունակե՞լ վերականգնումը:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database is in exclusive mode.
        /// </summary>
        public static string DBLoginNotAllowed {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Database is in exclusive mode";
                    }
                    return "База данных в монопольном режиме";
                }
                return "Տվյալի պահոցը մենաշնորհային ռեժիմում է:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database {0} does not exist..
        /// </summary>
        public static string DbNotExists {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "The database {0} does not exist.";
                    }
                    return "Базы \"{0}\" не существует";
                }
                return "{0} պահոցը գոյություն չունի:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debit.
        /// </summary>
        public static string Debit {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Debit";
                    }
                    return "Дебет";
                }
                return "Դեբետ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Debtor&apos;s remainder.
        /// </summary>
        public static string DebitorRems {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Debtor's remainder";
                    }
                    return "Дебиторские задолженности";
                }
                return "Դեբիտորների պարտքեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm formulas decoding to synchronize with current AddIn..
        /// </summary>
        public static string DecodeFormulas {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Confirm formulas decoding to synchronize with current AddIn.";
                    }
                    return "Для проведения расчетов необходимо подтвердить декодирование формул";
                }
                return "Հաստատեք բանաձևերի ապակոդավորումը հաշվարկ կատարելու համար";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formulas decoding.
        /// </summary>
        public static string DecodeTitle {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Formulas decoding";
                    }
                    return "Декодирование формул";
                }
                return "Բանաձևերի ապակոդավորում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Correct invalid formulas and try again.
        /// </summary>
        public static string DecodingError {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Correct invalid formulas and try again";
                    }
                    return "Ошибка при декодировании. Отредактируйте формулы с ошибками и произведите повторный расчет.";
                }
                return "Սխալ ապակոդավորման ժամանակ: Ուղղեք սխալներ պարունակող բանաձևերը և փորձեք կրկին: ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decoding is successfully completed!.
        /// </summary>
        public static string DecodingOK {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Decoding is successfully completed!";
                    }
                    return "Раскодирование формулы благополучно завершилось";
                }
                return "Բանաձևերի ապակոդավորումը բարեհաջող ավարտվեց";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default cash desk.
        /// </summary>
        public static string DefaultCashDeskCaption {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Default cash desk";
                    }
                    return "Основная касса";
                }
                return "Հիմնական դրամարկղ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deficit quantity.
        /// </summary>
        public static string DeficitQty {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Deficit quantity";
                    }
                    return "Недостача (кол-во)";
                }
                return "Պակասորդ քանակ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deficit value.
        /// </summary>
        public static string DeficitValue {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Deficit value";
                    }
                    return "Недостача (сумма)";
                }
                return "Պակասորդ արժեք";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rounding degree.
        /// </summary>
        public static string DegreeOfRound {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Rounding degree";
                    }
                    return "Точность округления";
                }
                return "Կլորացման աստիճան";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete all rows.
        /// </summary>
        public static string DeleteAllRows {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Delete all rows";
                    }
                    return "Удалить все строки";
                }
                return "Հեռացնել բոլոր տողերը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete all rows?.
        /// </summary>
        public static string ConfirmDeleteAllRows {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Delete all rows?";
                    }
                    return "Удалить все строки?";
                }
                return "Հեռացնե՞լ բոլոր տողերը:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted documents journal.
        /// </summary>
        public static string DeletedDocumentsJournal {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Deleted documents journal";
                    }
                    return "Журнал удаленных документов";
                }
                return "Հեռացված փաստաթղթերի մատյան";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete the incorrect symbols?.
        /// </summary>
        public static string DeleteIncorrectSymbols {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Delete the incorrect symbols?";
                    }
                    return "Подтвердите удаление некорректных символов";
                }
                return "Հեռացնե՞լ ոչ կոռեկտ սիմվոլները:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requested.
        /// </summary>
        public static string Demand {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Requested";
                    }
                    return "По требованию";
                }
                return "Պահանջել է";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directories.
        /// </summary>
        public static string Directories {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Directories";
                    }
                    return "Справочники";
                }
                return "Տեղեկատուներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribution base.
        /// </summary>
        public static string DistributionBase {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Distribution base";
                    }
                    return "База распределения";
                }
                return "Բաշխման հիմք";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distribution bases.
        /// </summary>
        public static string DistributionBases {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Distribution bases";
                    }
                    return "Базы распределения";
                }
                return "Բաշխման հիմքեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input order.
        /// </summary>
        public static string DocCashInShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Input order";
                    }
                    return "Прих. кассовый ордер";
                }
                return "Մուտքի Օրդեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output order.
        /// </summary>
        public static string DocCashOutShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Output order";
                    }
                    return "Расх. кассовый ордер";
                }
                return "Ելքի Օրդեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document has been changed by another user while being edited by You.
        /// </summary>
        public static string DocChanged {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "The document has been changed by another user while being edited by You";
                    }
                    return "Во время редактирования документа, он был изменен другим пользователем.";
                }
                return "Փաստաթուղթը Ձեր կողմից խմբագրման ընթացքում փոփոխվել է ուրիշի կողմից";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default values.
        /// </summary>
        public static string DefaultValues {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Default values";
                    }
                    return "Значения по умолчанию";
                }
                return "Լռությամբ արժեքներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retail Sale.
        /// </summary>
        public static string DocInvoiceRetail {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Retail Sale";
                    }
                    return "Реализация (Розница)";
                }
                return "Վաճառք (Մանրածախ)";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retail Sale .
        /// </summary>
        public static string DocInvoiceRetailShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Retail Sale ";
                    }
                    return "Реализ. (Розн.)";
                }
                return "Վաճառք մանր.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invoice.
        /// </summary>
        public static string DocInvoiceShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Invoice";
                    }
                    return "С/Ф";
                }
                return "Հաշիվ-Ապրանք.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document is deleted.
        /// </summary>
        public static string DocIsDeleted {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document is deleted";
                    }
                    return "Документ удален";
                }
                return "Փաստաթուղթը հեռացված է";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage output order.
        /// </summary>
        public static string DocMTExpense {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Storage output order";
                    }
                    return "Списание товаров";
                }
                return "Պահեստի ելքի օրդեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage output.
        /// </summary>
        public static string DocMTExpenseShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Storage output";
                    }
                    return "Расход со склада";
                }
                return "Պահեստի ելք";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage input order.
        /// </summary>
        public static string DocMTIncome {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Storage input order";
                    }
                    return "Поступление товаров";
                }
                return "Պահեստի մուտքի օրդեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage input.
        /// </summary>
        public static string DocMTIncomeShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Storage input";
                    }
                    return "Поступление товар.";
                }
                return "Պահեստի մուտք";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allocation of overhead expenses.
        /// </summary>
        public static string DocMTOverheadExpenses {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Allocation of overhead expenses";
                    }
                    return "Распределение дополнительных расходов";
                }
                return "Հավելյալ ծախսերի բաշխում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overhead expenses.
        /// </summary>
        public static string DocMTOverheadExpShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Overhead expenses";
                    }
                    return "Дополнительные затраты";
                }
                return "Հավելյալ ծախսեր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order to supplier.
        /// </summary>
        public static string DocMTPurchaseOrder {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Order to supplier";
                    }
                    return "Заказ поставщику";
                }
                return "Պատվեր մատակարարին";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next number of cash input order.
        /// </summary>
        public static string DocNextCashInNumbers {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Next number of cash Input order";
                    }
                    return "Порядковый номер ПКО";
                }
                return "ԴՄՕ-ի հերթական համար";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next number of cash output order.
        /// </summary>
        public static string DocNextCashOutNumbers {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Next number of cash output order";
                    }
                    return "Порядковый номер РКО";
                }
                return "ԴԵՕ-ի հերթական համար";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next number of document.
        /// </summary>
        public static string DocNextNumbers {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Next number of document";
                    }
                    return "Порядковый номер документа";
                }
                return "Փաստաթղթի հերթական համար";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document is not for sending.
        /// </summary>
        public static string DocNotForSending {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document is not for sending";
                    }
                    return "Документ не подлежит отправке";
                }
                return "Փաստաթուղթն ուղարկման ենթակա չէ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doc. N.
        /// </summary>
        public static string DocNumberShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Doc. N";
                    }
                    return "№ док.";
                }
                return "Փաստ. N";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document&apos;s options.
        /// </summary>
        public static string DocOptions {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document's options";
                    }
                    return "Дополнительные настройки пользователя ";
                }
                return "Փաստաթղթերի դրույթներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paym. ord..
        /// </summary>
        public static string DocPayOrdShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Paym. ord.";
                    }
                    return "Плат. поруч.";
                }
                return "Վճար. Հանձ.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents&apos; &quot;{1}&quot; successive number&apos;s &quot;{1}&quot; document&apos;s with the date &quot;{0}&quot;  repeat of day&apos;s ordinal number.
        /// </summary>
        public static string DocsOrderNumberNotUnique {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Documents\' \"{1}\" successive number\'s \"{1}\" document\'s with the date \"{0}\"  repeat of day\'s ordinal number";
                    }
                    return "Повтор порядкового номера дня \"{1}\" документов \"{0}\" числа";
                }
                return "\"{0}\" ամսաթվով փաստաթղթերի \"{1}\" օրվա հերթական համարի կրկնություն";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The &quot;{0}&quot; inner system number(ISN) of document is missing from Documents journal..
        /// </summary>
        public static string DocumentISNNotExist {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "The \"{0}\" inner system number(ISN) of document is missing from Documents journal.";
                    }
                    return "Документ с внутренним системным идентификатором \"{0}\" отсутствует в Журнале документов.";
                }
                return "Փաստաթղթի \"{0}\" ներքին սիստեմային բնութագրիչը բացակայում է Փաստաթղթերի մատյանից:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total:.
        /// </summary>
        public static string DocumentsInvoiceItogo {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Total:";
                    }
                    return "Всего";
                }
                return "Ընդամենը՝";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to % VAT.
        /// </summary>
        public static string DocumentsInvoiceVAT {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "% VAT";
                    }
                    return "% НДС";
                }
                return "% ԱԱՀ՝";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents journal.
        /// </summary>
        public static string DocumentsJournal {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Documents journal";
                    }
                    return "Журнал документов";
                }
                return "Փաստաթղթերի մատյան";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document state.
        /// </summary>
        public static string DocumentState {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document state";
                    }
                    return "Статус документа";
                }
                return "Փաստաթղթի վիճակ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document states.
        /// </summary>
        public static string DocumentStates {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document states";
                    }
                    return "Статусы документов";
                }
                return "Փաստաթղթերի վիճակներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label for documents total.
        /// </summary>
        public static string DocumentsTotalLabel {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Label for documents total";
                    }
                    return "Наименование поля «Общая сумма» ";
                }
                return "\"Ընդհանուր գումար\" դաշտի անվանում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current document.
        /// </summary>
        public static string DocumentThatDayOrderNumberToBeChanged {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Current document";
                    }
                    return "Текущий документ";
                }
                return "Ընթացիկ փաստաթուղթը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document with ISN {0} exists.
        /// </summary>
        public static string DocumentWithISNExists {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document with ISN {0} exists";
                    }
                    return "Существует документ с внутренним системным идентификатором \"{0}\"";
                }
                return "{0} ներքին սիստեմային բնութագրիչով փաստաթուղթ գոյություն ունի";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next document.
        /// </summary>
        public static string DocumentWithNextDayOrderNumber {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Next document";
                    }
                    return "Следующий документ";
                }
                return "Հաջորդ փաստաթուղթը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Previous document.
        /// </summary>
        public static string DocumentWithPreviousDayOrderNumber {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Previous document";
                    }
                    return "Предыдущий документ";
                }
                return "Նախորդ փաստաթուղթը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t show this again.
        /// </summary>
        public static string DontShowNextTime {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Don't show this again";
                    }
                    return "Больше не показывать";
                }
                return "Այլևս չցուցադրել";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Draft or processed.
        /// </summary>
        public static string DraftOrProcessed {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Draft or processed";
                    }
                    return "Проведенный или черновой";
                }
                return "Գրանցված կամ սևագիր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  &quot;{0}&quot; TaxCode is assigned to &quot;{1}&quot; partner, do you want to continue?.
        /// </summary>
        public static string DuplicateTaxCode {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return " \"{0}\" TaxCode is assigned to \"{1}\" partner, do you want to continue?";
                    }
                    return "Существует партнер с кодом \"{1}\" и ИНН \"{0}\", продолжить?";
                }
                return "\"{0}\" ՀՎՀՀ-ով գոյություն ունի \"{1}\" կոդով գործընկեր, շարունակե՞լ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document with the {0} serial number exists..
        /// </summary>
        public static string DuplicateReceivedTaxInv {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Document with the {0} serial number exists.";
                    }
                    return "Документ с серия-номером {0}  уже существует";
                }
                return "{0} սերիա-համարով փաստաթուղթ գոյություն ունի";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR check.
        /// </summary>
        public static string ECRCheck {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR check";
                    }
                    return "Чек ККМ";
                }
                return "ՀԴՄ կտրոն";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR check num.
        /// </summary>
        public static string ECRCheckNum {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR check num";
                    }
                    return "Номер чека ККМ";
                }
                return "ՀԴՄ կտրոնի N";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR check options.
        /// </summary>
        public static string ECRCheckOptions {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR check options";
                    }
                    return "Настройки печати чека ККМ  ";
                }
                return "ՀԴՄ կտրոնի կարգավորում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR checks journal.
        /// </summary>
        public static string ECRChecksJournal {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR checks journal";
                    }
                    return "Чеки ККМ";
                }
                return "ՀԴՄ կտրոններ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR registration N.
        /// </summary>
        public static string ECRCrn {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR registration N";
                    }
                    return "Регистрационный номер ККМ";
                }
                return "ՀԴՄ գրանցման N";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR configuration is not given. 
        ///Check Your user&apos;s ECR options. 
        ///After changes You should exit and then enter to system..
        /// </summary>
        public static string ECRInitFailed {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR configuration is not given. \r\nCheck Your user\'s ECR options. \r\nAfter changes You should exit and then enter to system.";
                    }
                    return "ККМ настройки не заданы:\r\nПроверьте настройки ККМ подключенного к вашему пользователю.\r\nПосле изменений необходимо выйти и снова войти в систему.";
                }
                return "ՀԴՄ-ի կարգավորումները տրված չեն:\r\nՍտուգեք Ձեր օգտագործողին կցված դրամարկղի ՀԴՄ կարգավորումները:\r\nՓոփոխությունից հետո անհրաժեշտ է դուրս գալ և նորից մուտք գործել համակարգ:";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR operator.
        /// </summary>
        public static string ECROperator {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR operator";
                    }
                    return "Оператор ККМ";
                }
                return "ՀԴՄ օպերատոր";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR operator password.
        /// </summary>
        public static string ECROperatorPassword {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR operator password";
                    }
                    return "Пароль оператора ККМ";
                }
                return "ՀԴՄ օպերատորի գաղտնաբառ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print last ECR receipt.
        /// </summary>
        public static string ECRPrintLastCheckDuplicate {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Print last ECR receipt";
                    }
                    return "Печать копии последнего чека ККМ";
                }
                return "Վերջին կտրոնի կրկնօրինակի տպում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR print mode.
        /// </summary>
        public static string ECRPrintMode {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR print mode";
                    }
                    return "Режим печати ККМ";
                }
                return "ՀԴՄ տպման ռեժիմ ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR print modes.
        /// </summary>
        public static string ECRPrintModes {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR print modes";
                    }
                    return "Режимы печати ККМ";
                }
                return "ՀԴՄ տպման ռեժիմներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECR return check.
        /// </summary>
        public static string ECRReturnCheck {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "ECR return check";
                    }
                    return "Чек возврата";
                }
                return "Վերադարձի կտրոն";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User permissions.
        /// </summary>
        public static string EditAccessMenuList {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "User permissions";
                    }
                    return "Настройка прав пользователя в навигаторе";
                }
                return "Օգտագործողի իրավասություններ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change folder operation property (Visible/Invisible).
        /// </summary>
        public static string EditUserAccessOper {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Change folder operation property (Visible/Invisible)";
                    }
                    return "Вкл./Откл. доступность операций по изменению";
                }
                return "Փոխել գործողությունների հասանելիությունը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change menu item property (Enabled/Disabled).
        /// </summary>
        public static string EditUserAccessView {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Change menu item property (Enabled/Disabled)";
                    }
                    return "Вкл./Откл. доступность команды";
                }
                return "Փոխել ցանկի կետի հասանելիությունը";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e-invoicing.
        /// </summary>
        public static string EInvoicing {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "e-invoicing";
                    }
                    return "e-invoicing";
                }
                return "e-invoicing";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e-Service System.
        /// </summary>
        public static string ElSupportSystem {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "e-Service System";
                    }
                    return "Средство эл. обслуживания";
                }
                return "Էլ. սպասարկման միջոց";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e-Service Systems.
        /// </summary>
        public static string ElSupportSystems {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "e-Service Systems";
                    }
                    return "Средства эл. обслуживания";
                }
                return "Էլ. սպասարկման միջոցներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail address.
        /// </summary>
        public static string Email {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "E-mail address";
                    }
                    return "Электронная почта";
                }
                return "Էլեկտրոնային փոստ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-mail.
        /// </summary>
        public static string EMailShort {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "E-Mail";
                    }
                    return "Эл. почта";
                }
                return "Էլ. փոստ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employee.
        /// </summary>
        public static string Employee {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Employee";
                    }
                    return "Сотрудник";
                }
                return "Աշխատակից";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Employees.
        /// </summary>
        public static string Employees {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Employees";
                    }
                    return "Сотрудники";
                }
                return "Աշխատակիցներ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The kit is empty.
        /// </summary>
        public static string EmptyComplect {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "The kit is empty";
                    }
                    return "Комплект не заполнен";
                }
                return "Կոմպլեկտը լրացված չէ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formulas encoding.
        /// </summary>
        public static string EncodeTitle {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Formulas encoding";
                    }
                    return "Кодирование формул";
                }
                return "Բանաձևերի կոդավորում";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encoding is successfully completed!.
        /// </summary>
        public static string EncodingOK {
            get {
                if (!LanguageService.IsArmenian) {
                    if (!LanguageService.IsRussian) {
                        return "Encoding is successfully completed!";
                    }
                    return "Кодирование формул благополучно завершилось";
                }
                return "Բանաձևերի կոդավորումը բարեհաջող ավարտվեց";
            }
        }
    }
}
