namespace QuataVik.SME.Trade.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Resources {
        
        /// <summary>
        ///   Returns the localized string corresponding to Document's currency is different from settlement account currency.
        /// </summary>
        public static string DocCurrDifferSettAccCurr {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Փաստաթղթի արժույթը տարբերվում է հաշվարկային հաշվի արժույթից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Валюта документа не совпадает с валютой банковского счета";
                }
                return "Document's currency is different from settlement account currency";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Date, doc. N.
        /// </summary>
        public static string DocDateNum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ա/թ, փաստ. N";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Дата, номер док.";
                }
                return "Date, doc. N";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Information.
        /// </summary>
        public static string DocInfo {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տեղեկություն";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Информация";
                }
                return "Information";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Sale (Invoice).
        /// </summary>
        public static string DocInvoice {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վաճառք (Հաշիվ-Ապրանքագիր)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Реализация (Счет-Фактура)";
                }
                return "Sale (Invoice)";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Sale (Bill).
        /// </summary>
        public static string DocMTBill {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վաճառք (Կտրոն)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Реализация (Чек)";
                }
                return "Sale (Bill)";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Product kitting.
        /// </summary>
        public static string DocMTComplectation {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Կոմպլեկտավորում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Комплектация";
                }
                return "Product kitting";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Kitting.
        /// </summary>
        public static string DocMTComplectationShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Կոմպլեկտավորում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Комплектация";
                }
                return "Kitting";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Importing foreign products.
        /// </summary>
        public static string DocMTIncomeImport {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Պահեստի մուտքի օրդեր (Ներմուծում)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Поступление товаров (Импорт)";
                }
                return "Importing foreign products";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Imp. foreign products.
        /// </summary>
        public static string DocMTIncomeImportShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ներմուծում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Импорт";
                }
                return "Imp. foreign products";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products balances input.
        /// </summary>
        public static string DocMTIncomeRem {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների մնացորդների մուտք";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Ввод остатков товаров";
                }
                return "Products balances input";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Storage input order (Retail).
        /// </summary>
        public static string DocMTIncomeRetail {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Պահեստի մուտքի օրդեր (Մանրածախ)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Поступление товаров (Розница)";
                }
                return "Storage input order (Retail)";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products stocktaking.
        /// </summary>
        public static string DocMTInventory {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների գույքագրում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Инвентаризация товаров";
                }
                return "Products stocktaking";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products stocktaking (Retail).
        /// </summary>
        public static string DocMTInventoryRetail {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների գույքագրում (Մանրածախ)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Инвентаризация товаров (розница)";
                }
                return "Products stocktaking (Retail)";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products stocktaking.
        /// </summary>
        public static string DocMTInventoryShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների գույքագրում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Инвентаризация товаров";
                }
                return "Products stocktaking";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products movement.
        /// </summary>
        public static string DocMTMove {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների տեղաշարժ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Перемещение товаров";
                }
                return "Products movement";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products movement.
        /// </summary>
        public static string DocMTMoveShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների տեղաշարժ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Перемещение товаров";
                }
                return "Products movement";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Return from customer.
        /// </summary>
        public static string DocMTReturnFromCustomer {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձ գնորդից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Возврат от покупателя";
                }
                return "Return from customer";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Return to supplier.
        /// </summary>
        public static string DocMTReturnToSupplier {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձ մատակարարին";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Возврат поставщику";
                }
                return "Return to supplier";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products revaluation (Retail).
        /// </summary>
        public static string DocMTRevaluationRetail {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների վերագնահատում (Մանրածախ)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Переоценка товаров (розница)";
                }
                return "Products revaluation (Retail)";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products stocktaking.
        /// </summary>
        public static string DocMTStockTaking {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների գույքագրում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Инвентаризация товаров";
                }
                return "Products stocktaking";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Products stocktaking.
        /// </summary>
        public static string DocMTStockTakingShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՆԱ գույքագրում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Инвентаризация ТМЦ";
                }
                return "Products stocktaking";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Sale (Bill) serial number.
        /// </summary>
        public static string DocNextMTBillNumber {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վաճառք (Կտրոն) հերթական համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Порядковый номер Реализации (Чек)";
                }
                return "Sale (Bill) serial number";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to {0} document can be created only for retail storage.
        /// </summary>
        public static string DocOnlyForRetailStorage {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" փաստաթուղթը կարելի է ստեղծել միայն մանրածախ պահեստի համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ \"{0}\" можно создать только для розничного склада";
                }
                return "{0} document can be created only for retail storage";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to {0} document can be created only for wholesale storage.
        /// </summary>
        public static string DocOnlyForWholesaleStore {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ \"{0}\" можно создать только для оптового склада";
                }
                return "{0} document can be created only for wholesale storage";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Owner changed.
        /// </summary>
        public static string DocOwnerChanged {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հեղինակը փոփոխվել է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Автор изменен";
                }
                return "Owner changed";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Changed documents number: {0}.
        /// </summary>
        public static string DocOwnerChangedCount {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Փոփոխված փաստաթղթերի քանակը` {0}";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Количество измененных документов - {0}";
                }
                return "Changed documents number: {0}";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Document sum rounding degree.
        /// </summary>
        public static string DocRoundDegree {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Փաստաթղթի գումարի կլորացման աստիճան";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Степень округления документа";
                }
                return "Document sum rounding degree";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Document date.
        /// </summary>
        public static string DocumentDate {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Փաստաթղթի ամսաթիվ ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Дата документа";
                }
                return "Document date";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to VAT Included.
        /// </summary>
        public static string DocumentsInvoiceVATIn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԱԱՀ-ն այդ թվում՝";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Включая НДС-";
                }
                return "VAT Included";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Total.
        /// </summary>
        public static string DocumentsTotal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ընդամենը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Всего";
                }
                return "Total";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Document sum.
        /// </summary>
        public static string DocumentSum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Փաստաթղթի գումար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Сумма документа";
                }
                return "Document sum";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ՀՀ դրամ.
        /// </summary>
        public static string Dram {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՀՀ դրամ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "драм";
                }
                return "dram";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Duplicate row exists in products list {0}.
        /// </summary>
        public static string DuplicateInMTList {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների ցուցակում գոյություն ունի կրկնվող տող {0}";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "В списке товаров существует повторная строка {0}";
                }
                return "Duplicate row exists in products list {0}";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to N базового чека ККМ.
        /// </summary>
        public static string ECRBaseCheckNum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հիմք ՀԴՄ կտրոնի N";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "N базового чека ККМ";
                }
                return "Base ECR check N";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Cashier - all.
        /// </summary>
        public static string ECRCashier {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Գանձապահ - բոլորը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Кассир - все";
                }
                return "Cashier - all";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Print ECR check for bonus.
        /// </summary>
        public static string ECRCheckPrintForBonus {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տպել ՀԴՄԿ բոնուսի համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Распечатать ККМ чек для бонуса";
                }
                return "Print ECR check for bonus";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Print ECR check for credit.
        /// </summary>
        public static string ECRCheckPrintForCredit {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տպել ՀԴՄԿ ապառիկի համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Распечатать ККМ чек для кредита";
                }
                return "Print ECR check for credit";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ECR check items list.
        /// </summary>
        public static string ECRChecksListJournal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՀԴՄ կտրոնների ապրանքացանկ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Список товаров ККМ чеков";
                }
                return "ECR check items list";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Z report.
        /// </summary>
        public static string ECRCrnReport {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Z հաշվետվություն";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Z отчет";
                }
                return "Z report";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to RN.
        /// </summary>
        public static string ECRCrnShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԳՀ:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "ЗН:";
                }
                return "RN";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ՀԴՄ բաժին.
        /// </summary>
        public static string ECRDep {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՀԴՄ բաժին";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Секция ККМ";
                }
                return "ECR department";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Որից ԱԱՀ.
        /// </summary>
        public static string ECRDepVATSumLabel {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Որից ԱԱՀ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Որից ԱԱՀ";
                }
                return "Որից ԱԱՀ";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Department without VAT.
        /// </summary>
        public static string ECRDepWithOutVAT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԱԱՀ-ով չհարկվող ՀԴՄ բաժին";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Секция ККМ не облагаемая НДС";
                }
                return "Department without VAT";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ԱԱՀ-ով չհարկվող ՀԴՄ բաժինը լրացված չէ.
        /// </summary>
        public static string ECRDepWithOutVATNotSet {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԱԱՀ-ով չհարկվող ՀԴՄ բաժինը լրացված չէ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Секция ККМ не облагаемая НДС не заполнена";
                }
                return "The department without VAT not set";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Department with VAT.
        /// </summary>
        public static string ECRDepWithVAT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԱԱՀ-ով հարկվող ՀԴՄ բաժին";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Секция ККМ облагаемая НДС";
                }
                return "Department with VAT";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ԱԱՀ-ով հարկվող ՀԴՄ բաժինը լրացված չէ.
        /// </summary>
        public static string ECRDepWithVATNotSet {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԱԱՀ-ով հարկվող ՀԴՄ բաժինը լրացված չէ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Секция ККМ облагаемая НДС не заполнена";
                }
                return "The department with VAT not set";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ԿՏՐՈՆԸ ՉԻ ՇԱՀԵԼ.
        /// </summary>
        public static string ECRNotWinMessage {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԿՏՐՈՆԸ ՉԻ ՇԱՀԵԼ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "ԿՏՐՈՆԸ ՉԻ ՇԱՀԵԼ";
                }
                return "ԿՏՐՈՆԸ ՉԻ ՇԱՀԵԼ";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Գործարքներ.
        /// </summary>
        public static string ECROpeations {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Գործարքներ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Операции";
                }
                return "Operations";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ՀԴՄ-ի POS-տերմինալ.
        /// </summary>
        public static string ECRPOS {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՀԴՄ-ի POS-տերմինալ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "ККМ POS-терминал";
                }
                return "ECR POS-terminal";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to N чека возврата ККМ.
        /// </summary>
        public static string ECRReturnCheckNum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձի ՀԴՄ կտրոնի N";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "N чека возврата ККМ";
                }
                return "Return ECR Check N";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Процентная на товар.
        /// </summary>
        public static string ECRRowDiscountTypePercent {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "%-ային ապրանքի մեկ միավորի վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Процентная на товар";
                }
                return "On one unit of product with %";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Суммарная на товар.
        /// </summary>
        public static string ECRRowDiscountTypePrice {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Դրամային ապրանքի մեկ միավորի վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Суммарная на товар";
                }
                return "On one unit of product with AMD";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Суммарная на общее количество товара.
        /// </summary>
        public static string ECRRowDiscountTypeTotal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Դրամային ապրանքի ընդհանուր քանակի վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Суммарная на общее количество товара";
                }
                return "On total amount of products with AMD";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ՀԴՄ սարքի համար.
        /// </summary>
        public static string ECRSN {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՀԴՄ սարքի համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Номер ККМ";
                }
                return "ECR serial number";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ՍՀ.
        /// </summary>
        public static string ECRSNShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ՍՀ:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "СН:";
                }
                return "SN";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to ԴՈՒՔ ՇԱՀԵԼ ԵՔ.
        /// </summary>
        public static string ECRWinMessage {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "ԴՈՒՔ ՇԱՀԵԼ ԵՔ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "ԴՈՒՔ ՇԱՀԵԼ ԵՔ";
                }
                return "ԴՈՒՔ ՇԱՀԵԼ ԵՔ";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Շահել է / Չի շահել.
        /// </summary>
        public static string ECRWin_NotWin_MessageFieldName {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Շահել է / Չի շահել";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Выиграл / Не выиграл";
                }
                return "Wօn / Not Wօn";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Էլ. կշեռքի պարամետրեր.
        /// </summary>
        public static string ElScaleOptions {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Էլ. կշեռքի պարամետրեր";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Настройки эл. весов";
                }
                return "El. scale options";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Աշխատակցի ID քարտ.
        /// </summary>
        public static string EmplIDCardTemplateName {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Աշխատակցի ID քարտ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "ID карта сотрудника";
                }
                return "Employee ID card";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված աշխատակցով:.
        /// </summary>
        public static string EmployeeExistenceInUserParamsTable {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված աշխատակցով:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "В настройках пользователя для документов обнаружена запись по данному сотруднику";
                }
                return "In Users documents options there is an entry with the given Seller.";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Աշխատակցի ներքին սիստեմային բնութագրիչը "{0}" բացակայում է "Աշխատակիցներ" տեղեկատուից.
        /// </summary>
        public static string EmployeeIDNotExist {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Աշխատակցի ներքին սիստեմային բնութագրիչը \"{0}\" բացակայում է \"Աշխատակիցներ\" տեղեկատուից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Сотрудник с внутренним системным идентификатором \"{0}\" отсутствует в справочнике Сотрудники.";
                }
                return "\"{0}\" inner system number(ISN) of employee is missing from \"Employees\" directory";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to "{0}" աշխատակիցը վաճառող չէ:.
        /// </summary>
        public static string EmployeeIsNotSaleConsultant {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" աշխատակիցը վաճառող չէ:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Сотрудник '{0}' не продавец";
                }
                return "\"{0}\" Employee is not a seller.";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to "{0}" employee is missing from "Employees" directory.
        /// </summary>
        public static string EmployeeNotExist {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" տաբելային համարով աշխատակիցը բացակայում է \"Աշխատակիցներ\" տեղեկատուից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Сотрудник с табельным номером \"{0}\" отсутствует в справочнике Сотрудники";
                }
                return "\"{0}\" employee is missing from \"Employees\" directory";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Փաստաթղթերի մատյանի fBASEISN սյան գոյություն չունեցող արժեքների մաքրում.
        /// </summary>
        public static string EmptyDocumentsBaseISN {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Փաստաթղթերի մատյանի fBASEISN սյան գոյություն չունեցող արժեքների մաքրում";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Удаление не существующие значения из колонки fBASEISN журнал документов";
                }
                return "Clearing of not existing values in fBASEISN column of Documents Journal.";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Չհաջողվեց մաքրել փաստաթղթերի մատյանի fBASEISN սյան գոյություն չունեցող արժեքները.
        /// </summary>
        public static string EmptyDocumentsBaseISNError {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Չհաջողվեց մաքրել փաստաթղթերի մատյանի fBASEISN սյան գոյություն չունեցող արժեքները";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Не удалось удалить не существующие значения из колонки fBASEISN журнал документов ";
                }
                return "Failed to clear not existing values in fBASEISN column of Documents Journal.";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Խմբաքանակների ցուցակը դատարկ է` պահեստ {0}, ապրանք {1},  քանակ - {2}.
        /// </summary>
        public static string EmptyPartiesList {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Խմբաքանակների ցուցակը դատարկ է` պահեստ {0}, ապրանք {1},  քանակ - {2}";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Список партий пуст: склад - {0}, товар - {1}, количество - {2}";
                }
                return "Batches list is empty: storage {0}, product {1} and quantity - {2}";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Վաճառքի ժամանակ օգտագործել փոխարինվող ապրանքներ.
        /// </summary>
        public static string EnableSubstituteItems {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վաճառքի ժամանակ օգտագործել փոխարինվող ապրանքներ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "При продаже применять замены товаров";
                }
                return "Use substitute items during sales";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Վերջնական մնացորդ(գերածախսը).
        /// </summary>
        public static string EndRem {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերջնական մնացորդ(գերածախսը)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Конечный остаток (перерасход)";
                }
                return "Ending balance";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Վերջնական մնացորդ դրամով.
        /// </summary>
        public static string EndRemainsAMD {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերջնական մնացորդ դրամով";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Конечный остаток в драмах";
                }
                return "Ending balance in AMD";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Վերջնական մնացորդ արժույթով.
        /// </summary>
        public static string EndRemainsCur {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերջնական մնացորդ արժույթով";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Конечный остаток в валюте";
                }
                return "Ending balance in currency";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Վերջնական գումարը պետք է լինի մեծ սկզբնական գումարից.
        /// </summary>
        public static string EndSumGreaterThanBeginSum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերջնական գումարը պետք է լինի մեծ սկզբնական գումարից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Конечная сумма должна быть большой первоначальной суммы";
                }
                return "Final amount must be greater than initial amount";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Վերջն. գումար (AMD).
        /// </summary>
        public static string EndSumma {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերջն. գումար (AMD)";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Конечная сумма (GEL)";
                }
                return "Final amount (AMD)";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Մուտքագրեք ապրանքների մնացորդները.
        /// </summary>
        public static string EnterGoodsRemains {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Մուտքագրեք ապրանքների մնացորդները";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Введите начальные остатки товаров";
                }
                return "Enter products balances";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Մուտքագրեք գործընկերների սկզբնական մնացորդները.
        /// </summary>
        public static string EnterPartAccBalance {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Մուտքագրեք գործընկերների սկզբնական մնացորդները";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Введите начальные остатки партнеров";
                }
                return "Enter opening balances for partners";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Մուտքագրեք Ձեր դրամարկղերը.
        /// </summary>
        public static string EnterYourCashes {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Մուտքագրեք Ձեր դրամարկղերը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Введите кассы Вашей организации";
                }
                return "Enter your cash desks";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Պարամետր.
        /// </summary>
        public static string EntPatternEditCParam {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Պարամետր";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Параметр";
                }
                return "Parameter";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Տողի համար.
        /// </summary>
        public static string EntPatternEditCRowNum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տողի համար";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Номер строки";
                }
                return "Row number";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to "{0}" ամսաթվով ըստ`
        ///տեսակ "{1}",
        ///հաշիվ/պայմանագիր "{2}",
        ///գործընկեր "{3}",
        ///արժույթ "{4}"
        ///գրանցված "{5}" գործառնության փաստաթուղթը բացակայում է.
        /// </summary>
        public static string EntrExitsDocumentNotEx {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" ամսաթվով ըստ`\r\nտեսակ \"{1}\",\r\nհաշիվ/պայմանագիր \"{2}\",\r\nգործընկեր \"{3}\",\r\nարժույթ \"{4}\"\r\nգրանցված \"{5}\" գործառնության փաստաթուղթը բացակայում է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ \"{0}\" числа, вида \"{1}\", по счету/договору \"{2}\", партнеру \"{3}\", валюте \"{4}\", проводке \"{5}\" не найден";
                }
                return "\"{5}\" document by which was recorded transaction by: \r\ntype \"{1}\",\r\naccount/contract \"{2}\",\r\npartner\"{3}\",\r\ncurrency code \"{4}\" \r\non \"{0}\" is missing.";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Մաքրել վճ..
        /// </summary>
        public static string ErasePayments {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Մաքրել վճ.";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Очистить оплаты";
                }
                return "Remove payments";
            }
        }
        
        /// <summary>
        ///   Returns the localized string corresponding to Հավաստիության ամսաթիվը կարելի է տեղափոխել միայն մենաշնորհային ռեժիմում:.
        /// </summary>
        public static string ErrActualnessDateMustExclusive {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հավաստիության ամսաթիվը կարելի է տեղափոխել միայն մենաշնորհային ռեժիմում:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Перенос даты актуальности может выполняться только в монопольном режиме.";
                }
                return "Reliability date could be transfered only in single user mode";
            }
        }

        /// <summary>
        ///   Returns the localized string corresponding to При безналичной оплате (платежной картой) необходимо указать Банк (партнера) предоставляющий POS-терминал.
        /// </summary>
        public static string ErrBankAquaringPart {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Անկանխիկ գումարի առկայության դեպքում \"POS բանկ\" գործընկերը պետք է լրացված լինի";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "При безналичной оплате (платежной картой) необходимо указать Банк (партнера) предоставляющий POS-терминал";
                }
                return "In case of noncash amount \"POS Bank\" partner should be filled.";
            }
        }
    }
}
