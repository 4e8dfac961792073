namespace QuataVik.SME.Trade.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>


    public static partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to PLU code&apos;s length cannot exceed {0} symbols.
        /// </summary>
        public static string PLUCodeOutOfLengthErrorMessage {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "PLU կոդի երկարությունը չի կարող գերազանցել {0} նիշը" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Длина PLU кода не может превышать {0} символов" ;
                return "PLU code's length cannot exceed {0} symbols";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (+).
        /// </summary>
        public static string Plus {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "(+)" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "(+)" ;
                return "(+)";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        public static string Point {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Միավոր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Единица" ;
                return "Point";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point of sale (POS).
        /// </summary>
        public static string PointOfSalePOS {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Վաճառակետ (POS)" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Точка продаж (POS)" ;
                return "Point of sale";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer display.
        /// </summary>
        public static string PoleDisplay {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Հաճախորդի էկրան" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Дисплей покупателя" ;
                return "Customer display";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer display options.
        /// </summary>
        public static string PoleDisplayOptions {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Հաճախորդի էկրանի պարամետրեր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Параметры дисплея покупателя" ;
                return "Customer display options";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background.
        /// </summary>
        public static string PoleDisplayOptionsBackground {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Ֆոն" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Фон" ;
                return "Background";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header.
        /// </summary>
        public static string PoleDisplayOptionsHeader {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գլխագիր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Заглавный текст" ;
                return "Header";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitor.
        /// </summary>
        public static string PoleDisplayOptionsMonitor {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Մոնիտոր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Дисплей" ;
                return "Monitor";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Picture.
        /// </summary>
        public static string PoleDisplayOptionsPicture {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապրանքի նկար" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Изображение товара" ;
                return "Product Picture";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full regulations of user&apos;s Point of sale (POS) workplace are made from Document&apos;s Options.
        ///-  In General section you set default values - Storage, Cash, Currency, Seller
        ///-  In Sale (Bill) section you regulate the following options - Current row panel, Price type, Price rounding degree, Product and ECR checks, POS-terminal and hot keys of Commands.
        /// </summary>
        public static string POSOptionsInfoMessage {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Օգտագործողի Վաճառակետ (POS) աշխատատեղի լիարժեք կարգավորումը կատարվում է «Լրացուցիչ դրույթներ և իրավասություններ» պատուհանի ընթացիկ և հարակից էջերից:\r\n-  «Ընդհանուր» էջում նշվում են լռությամբ կիրառվող արժեքները` Պահեստ, Դրամարկղ, Արժույթ, Վաճառող\r\n-  «Վաճառք (Կտրոն)» էջից կարգավորվում են հետևյալ դրույթները` Հաճախորդի էկրանը, Գնի տեսակը, Գումարի կլորացման եղանակը, Ապրանքային և ՀԴՄ կտրոնները, POS-տերմինալը և Հրամանների արագ հասանելիության ստեղները" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Полноценная настройка пользователя рабочего места POS осуществляется из текущего и прилегающих страниц \"Настроек для документов\".\r\n-  На странице \"Общие\" указываются значения по умолчанию - Склад, Касса, Валюта, Продавец \r\n-  На странице Реализация (Чек) регулируются следующие настройки - Дисплей покупателя, Tип цены, Метод округления суммы, Tоварный чек и чек ККМ, POS-терминал и горячие клавиши Команд" ;
                return "Full regulations of user\'s Point of sale (POS) workplace are made from Document\'s Options.\r\n-  In General section you set default values - Storage, Cash, Currency, Seller\r\n-  In Sale (Bill) section you regulate the following options - Current row panel, Price type, Price rounding degree, Product and ECR checks, POS-terminal and hot keys of Commands";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to POS terminal.
        /// </summary>
        public static string POSTerminal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "POS-տերմինալ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "POS терминал" ;
                return "POS terminal";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to POS Terminal provision contract.
        /// </summary>
        public static string POSTerminalContract {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "POS-տերմինալի տրամադրման պայմանագիր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Договор по предоставлению POS-терминала" ;
                return "POS Terminal provision contract";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to POS Bank.
        /// </summary>
        public static string POSTerminalPart {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "POS-տերմինալը տրամադրող բանկ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Банк предоставляющий POS-терминал" ;
                return "POS Bank";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delayed bills.
        /// </summary>
        public static string Postponed {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Հետաձգված կտրոններ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Отложенные чеки" ;
                return "Delayed bills";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prefix.
        /// </summary>
        public static string Prefix {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Նախդիր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Префикс" ;
                return "Prefix";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment.
        /// </summary>
        public static string PrePayment {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխավճար" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Аванс" ;
                return "Prepayment";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment (Card).
        /// </summary>
        public static string PrepaymentByCard {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխավճարի մուտք (անկանխիկ)" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Аванс (Безналичные)" ;
                return "Prepayment (Card)";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment (Cash).
        /// </summary>
        public static string PrepaymentCash {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխավճարի մուտք (կանխիկ)" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Аванс (Наличные)" ;
                return "Prepayment (Cash)";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment return.
        /// </summary>
        public static string PrepaymentReturn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխավճարի վերադարձ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Возврат аванса" ;
                return "Prepayment return";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price in {0}.
        /// </summary>
        public static string PriceCurr {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գին {0}-ով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Цена в {0}" ;
                return "Price in {0}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exists price in given measurement unit.
        /// </summary>
        public static string PriceExistsQNT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գոյություն ունի տվյալ չափման միավորով գին" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Обнаружена цена в данной единице измерения" ;
                return "Exists price in given measurement unit";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is registered price (Pricelist-&quot;{2}&quot;, date-&quot;{3}&quot;) with {0} product&apos;s {1} unit of measure.  Firstly, delete that price.
        ///.
        /// </summary>
        public static string PriceForMTandQNTExists {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "{0} ապրանքի {1} չափման միավորով գրանցված է գին(գնացուցակ-\"{2}\", ամսաթիվ-\"{3}\"): Նախ հեռացրեք այդ գինը:" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "У товара {0} установлена цена для единицы измерения {1} (тип цены - \"{2}\", дата - \"{3}\"). Сначала удалите все существующие цены" ;
                return "There is registered price (Pricelist-\"{2}\", date-\"{3}\") with {0} product\'s {1} unit of measure.  Firstly, delete that price.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price must be greater than zero (product \&apos;{0}\&apos;).
        /// </summary>
        public static string PriceIsPositiveForMT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գինը պետք է մեծ լինի զրոյից (ապրանք \"{0}\")" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Сумма должна быть больше 0  (товар \"{0}\")" ;
                return "Price must be greater than zero (product \'{0}\')";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price in Pricelist.
        /// </summary>
        public static string PriceListCost {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնացուցակի գին" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Цена в прейскуранте" ;
                return "Price in Pricelist";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price in Pricelist (without VAT).
        /// </summary>
        public static string PriceListCostWithoutVAT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնացուցակի գին (Առանց ԱԱՀ)" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Цена в прейскуранте (без НДС)" ;
                return "Price in Pricelist (without VAT)";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price rounding degree.
        /// </summary>
        public static string PriceRoundDegree {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնի կլորացման աստիճան" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Точность округления" ;
                return "Price rounding degree";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formation of prices.
        /// </summary>
        public static string PricesFormation {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գների ձևավորում" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Формирование цен" ;
                return "Formation of prices";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter new prices.
        /// </summary>
        public static string PricesInputing {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Մուտքագրել նոր գներ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Ввести новые цены" ;
                return "Enter new prices";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No price has been changed during the operation.
        /// </summary>
        public static string PricesNotChange {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գործողության արդյունքում ոչ մի գին չի փոխվել" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "В результате действия ни одна цена не изменилась" ;
                return "No price has been changed during the operation";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price/Amount.
        /// </summary>
        public static string PriceSumma {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գին / Գումար" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Цена/Сумма" ;
                return "Price/Amount";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price in curr./Amount in curr..
        /// </summary>
        public static string PriceSummaCurr {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գին արտ. / Գումար արտ." ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Цена в валюте / Сумма в валюте" ;
                return "Price in curr./Amount in curr.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price type.
        /// </summary>
        public static string PriceType {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնի տեսակ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Тип цены" ;
                return "Price type";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} price type is used in &quot;{1}&quot; partner&apos;s &quot;{2}&quot; contract.
        /// </summary>
        public static string PriceTypeinContract {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" գնի տեսակը օգտագործված է \"{1}\" գործընկերոջ \"{2}\" պայմանագրում" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Тип цены \"{0}\" использован в договоре \"{1}\" партнера \"{2}\"" ;
                return "{0} price type is used in \"{1}\" partner\'s \"{2}\" contract";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print bonus as cash.
        /// </summary>
        public static string PrintBonusAsCash {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Բոնուսը տպել որպես կանխիկ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Бонус напечатать как Наличный" ;
                return "Print bonus as cash";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        public static string PrintCheck {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Печать" ;
                return "Print";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copies.
        /// </summary>
        public static string PrintCopies {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպաքան." ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Кол. копий" ;
                return "Copies";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print credit as cash.
        /// </summary>
        public static string PrintCreditAsCash {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապառիկը տպել որպես կանխիկ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Кредит напечатать как Наличный" ;
                return "Print credit as cash";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print credit as compensation.
        /// </summary>
        public static string PrintCreditAsCompensation {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապառիկը տպել որպես փոխհատուցում" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Кредит напечатать как Компенсация" ;
                return "Print credit as compensation";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print discount.
        /// </summary>
        public static string PrintDiscount {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել զեղչ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Печатать скидку" ;
                return "Print discount";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print cash in ECRC.
        /// </summary>
        public static string PrintECRCashIn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել կանխիկի մուտքի ՀԴՄԿ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Распечатать ПКО" ;
                return "Print cash in ECRC";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print cash out ECRC.
        /// </summary>
        public static string PrintECRCashOut {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել կանխիկի ելքի ՀԴՄԿ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Распечатать РКО" ;
                return "Print cash out ECRC";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print prepayment ECRC.
        /// </summary>
        public static string PrintECRPrepayment {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել կանխավճարի ՀԴՄԿ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Распечатать аванс" ;
                return "Print prepayment ECRC";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print prepaym. ret. ECRC.
        /// </summary>
        public static string PrintECRPrepaymentReturn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել կանխավճ. վրդ. ՀԴՄԿ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Распечатать возврат аванса" ;
                return "Print prepaym. ret. ECRC";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print for additional measurement unit.
        /// </summary>
        public static string PrintForAltUnit {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել լրացուցիչ չ/մ-ի համար" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Напечатать для дополнительной ед. изм." ;
                return "Print for additional measurement unit";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print ID Card.
        /// </summary>
        public static string PrintIDCard {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել նույնականացման քարտ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Напечатать Идентификационную карточку" ;
                return "Print ID Card";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print label.
        /// </summary>
        public static string PrintLabel {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել պիտակ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Напечатать этикетку" ;
                return "Print label";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print on check printer.
        /// </summary>
        public static string PrintOnCheckPrinter {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպել կտրոնի տպիչով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Печатать на чековом принтере" ;
                return "Print on check printer";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pr..
        /// </summary>
        public static string PrintShort {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Տպ․" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Печать" ;
                return "Pr.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Register draft documents.
        /// </summary>
        public static string ProcessUnprocessed {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գրանցել սևագիր փաստաթղթերը" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Проводить черновые документы" ;
                return "Register draft documents";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Producer cannot be deleted.
        /// </summary>
        public static string ProducerInMaterials {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" արտադրողին չի կարելի հեռացնել" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Удаление производителя \"{0}\" запрещено" ;
                return "{0} Producer cannot be deleted";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A batch exists with {0} producer.
        /// </summary>
        public static string ProducerInParties {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" արտադրողով գոյություն ունի խմբաքանակ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "По производителю \"{0}\" существует партия" ;
                return "A batch exists with {0} producer";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profit in AMD.
        /// </summary>
        public static string Profit {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Շահույթը դրամով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Прибыль в драмах" ;
                return "Profit in AMD";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profit in {0}.
        /// </summary>
        public static string ProfitCur {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Շահույթը {0}-ով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Прибыль в {0}" ;
                return "Profit in {0}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profit (%) in {0}.
        /// </summary>
        public static string ProfitPercentCur {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Շահույթը (%) {0}-ով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Прибыль (%) {0}" ;
                return "Profit (%) in {0}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AS-Trade.
        /// </summary>
        public static string ProgramName {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "ՀԾ-Առևտուր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "AS-Trade" ;
                return "AS-Trade";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string Properties {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Հատկություններ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Свойства" ;
                return "Properties";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties values.
        /// </summary>
        public static string PropertiesListsValues {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Հատկությունների արժեքներ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Значение свойств" ;
                return "Properties values";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For the property type &quot;{0}&quot; value &quot;{1}&quot; does not exist.
        /// </summary>
        public static string PropertyValueDoesNotExist {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" հատկության տեսակի համար \"{1}\" արժեք գոյություն չունի" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Для типа свойства \"{0}\" значение \"{1}\" не существует" ;
                return "For the property type \"{0}\" value \"{1}\" does not exist";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase documents.
        /// </summary>
        public static string PurchaseDocumentsJournal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնման փաստաթղթեր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Документы покупок" ;
                return "Purchase documents";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document&apos;s purchase price.
        /// </summary>
        public static string PurchasePrice {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Փաստաթղթում նշված ձեռքբերման գին" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Цена закупки указанной в документе" ;
                return "Document\'s purchase price";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchases.
        /// </summary>
        public static string Purchases {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնումներ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Покупки" ;
                return "Purchases";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit of measure.
        /// </summary>
        public static string QntUnit {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Չափման միավոր" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Единица измерения" ;
                return "Unit of measure";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting quantity.
        /// </summary>
        public static string QTYBegin {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Սկզբնական քանակ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Начальное количество" ;
                return "Starting quantity";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ending quantity.
        /// </summary>
        public static string QTYEnd {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերջնական քանակ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Конечное количество" ;
                return "Ending quantity";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Qnt. in.
        /// </summary>
        public static string QTYIn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Քանակ մուտք" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Количество прихода" ;
                return "Qnt. in";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Qty. -.
        /// </summary>
        public static string QtyMinus {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Քան. -" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Кол. -" ;
                return "Qty. -";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Qnt. out.
        /// </summary>
        public static string QTYOut {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Քանակ ելք" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Количество расхода" ;
                return "Qnt. out";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Qty. +.
        /// </summary>
        public static string QtyPlus {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Քան. +" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Кол. +" ;
                return "Qty. +";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U/M.
        /// </summary>
        public static string QU {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Չ/Մ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Ед. изм." ;
                return "U/M";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Qauntity/sum.
        /// </summary>
        public static string QuantityAndSum {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Քանակ/Գումար" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Количество/Сумма" ;
                return "Qauntity/sum";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity must be greater than zero (product &quot;{0}&quot; ).
        /// </summary>
        public static string QuantityIsPositiveForMT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Քանակը պետք է մեծ լինի զրոյից (ապրանք \"{0}\")" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Количество должно быть больше чем 0 (товар \"{0}\"))" ;
                return "Quantity must be greater than zero (product \"{0}\" )";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partners receivables exceeding the receivables limit in &quot;{0}&quot; contract. Confirm document registration..
        /// </summary>
        public static string ReceivablesConfirmExceed {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գործընկերոջ պարտքը գերազանցում է \"{0}\" պայմանագրի վրա նշված դեբիտորական պարտքի սահմանաչափը: Հաստատեք փաստաթղթի գրանցումը:" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Дебиторская задолженность партнера превышает лимит по договору \"{0}\". Подтвердите регистрацию документа" ;
                return "Partners receivables exceeding the receivables limit in \"{0}\" contract. Confirm document registration.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partners receivables exceeding the receivables limit in &quot;{0}&quot; contract .
        /// </summary>
        public static string ReceivablesExceedDenied {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գործընկերոջ պարտքը գերազանցում է \"{0}\" պայմանագրի վրա նշված դեբիտորական պարտքի սահմանաչափը" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Дебиторская задолженность партнера превышает лимит по договору \"{0}\"" ;
                return "Partners receivables exceeding the receivables limit in \"{0}\" contract ";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receivables limit.
        /// </summary>
        public static string ReceivablesLimit {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Դեբիտորական պարտքի սահմանաչափ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Лимит дебиторской задолженности" ;
                return "Receivables limit";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receivables limit cannot be selected if receivables control function is not enabled.
        /// </summary>
        public static string ReceivablesLimitMustBeZero {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Դեբիտորական պարտքի սահմանաչափ հնարավոր չէ նշել, եթե նշված չէ դեբիտորական պարտքի հսկողություն դրոշակը" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Лимит дебиторской задолженности не может быть выбран, если не включена функция управления дебиторской задолженности" ;
                return "Receivables limit cannot be selected if receivables control function is not enabled";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input order and received services journal.
        /// </summary>
        public static string ReceivedServicesJournal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "ՊՄՕ-ի և ստացված ծառայությունների մատյան" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Полученные услуги и приходные ордера" ;
                return "Input order and received services journal";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Received invoices journal.
        /// </summary>
        public static string ReceivedTaxInvoicesJournal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Ստացված հաշիվների մատյան" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Журнал полученных счетов" ;
                return "Received invoices journal";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receiver.
        /// </summary>
        public static string Receiver {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Ընդունող" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Перенести на" ;
                return "Receiver";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconciliation statements journal.
        /// </summary>
        public static string ReconciliationStatementsJournal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Փոխադարձ ակտերի մատյան" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Журнал актов о взаиморасчете" ;
                return "Reconciliation statements journal";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registration In Discount Server.
        /// </summary>
        public static string RecordInDiscountServer {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Գրանցում բոնուսային սերվերում" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Регистрация в бонусном сервере" ;
                return "Registration In Discount Server";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balance in AMD.
        /// </summary>
        public static string RemainsAMD {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Մնացորդ դրամով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Остаток в драмах" ;
                return "Balance in AMD";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balance in currency.
        /// </summary>
        public static string RemainsCur {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Մնացորդ արժույթով" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Остаток в валюте" ;
                return "Balance in currency";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account balance as of {0}.
        /// </summary>
        public static string RemainsforDate {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) return "Հաշիվների մնացորդներ {0} դրությամբ" ;
                if (QuataVik.SME.Common.LanguageService.IsRussian) return "Остатки по счетам на {0}" ;
                return "Account balance as of {0}";
            }
        }
    }
}
