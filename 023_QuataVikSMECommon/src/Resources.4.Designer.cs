namespace QuataVik.SME.Common {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public static partial class Resources {
        public static string CreatePurchaseOrderDoc => LanguageService.IsArmenian ? "Ստեղծել Պատվեր մատակարարին"
            : LanguageService.IsRussian ? "Create purchase order" : "Create purchase order";

        public static string CreateReconcilationDoc => LanguageService.IsArmenian ? "Ստեղծել Փոխադ. ստուգման ակտ"
            : LanguageService.IsRussian ? "Create reconciliation document" : "Create reconciliation document";
         
        public static string ViewSupplierMT => LanguageService.IsArmenian ? "Դիտել Գործընկերոջ ապրանքացանկը"
            : LanguageService.IsRussian ? "Показать товары поставщика" : "View supplier's MT";

        public static string LastXDays => LanguageService.IsArmenian ? "Վերջին {0} օրը"
            : LanguageService.IsRussian ? "Последние {0} дней" : "Last {0} days";

        public static string PartnerStatisticUpdatedFromb2b => LanguageService.IsArmenian ? "Կատարվեց գործընկերների տվյալների թարմացում b2b.quatavik համակարգից"
            : LanguageService.IsRussian ? "Partners' data was updated from b2b.quatavik" : "Partners' data was updated from b2b.quatavik";

        public static string PartnerStatisticFromb2b => LanguageService.IsArmenian ? "Գործընկերների տվյալների թարմացում b2b.quatavik համակարգից"
            : LanguageService.IsRussian ? "Update partners' data from b2b.quatavik" : "Update partners' data from b2b.quatavik";

        public static string WebSite => LanguageService.IsArmenian ? "Կայք"
            : LanguageService.IsRussian ? "Веб-сайт" : "Website";

        public static string AttachPdfFile => LanguageService.IsArmenian ? "Կցել Pdf ֆայլ"
            : LanguageService.IsRussian ? "Прикрепить Pdf файл" : "Attach Pdf file";

        public static string OrganizationDataOnB2BNotExist => LanguageService.IsArmenian ? "Կազմակերպության տվյալները b2b.quatavik հարթակում բացակայում են"
            : LanguageService.IsRussian ? "Данные организации отсутствуют в b2b.quatavik" : "Organization data is not found on b2b.quatavik";

        public static string DotPicInfoMessage => LanguageService.IsArmenian ? "Գործընկերը հրապարակել է ապրանքացանկ b2b.quatavik-ում"
            : LanguageService.IsRussian ? "Партнер опубликовал товары на b2b.quatavik" : "Partner published his products on b2b.quatavik";

        public static string SupplierPartnerDataView => LanguageService.IsArmenian ? "Ապրանքացանկ հրապարակած գործընկերների տեղեկատու"
            : LanguageService.IsRussian ? "Справочник Партнеры-поставщики" : "Partners/Suppliers";

        public static string DeleteAttachmentFile => LanguageService.IsArmenian ? "Հեռացնել կցված ֆայլը"
            : LanguageService.IsRussian ? "Удалить прикрепленный файл" : "Delete attachment file";

        public static string B2BMTList => LanguageService.IsArmenian ? "Մատակարարներ b2b.quatavik"
            : LanguageService.IsRussian ? "Поставщики b2b.quatavik" : "Suppliers b2b.quatavik";

        public static string MaterialList => LanguageService.IsArmenian ? "ապրանքացանկ"
            : LanguageService.IsRussian ? "Товары" : "Materials";

        public static string Organization => LanguageService.IsArmenian ? "կազմակերպություն"
            : LanguageService.IsRussian ? "Организация" : "Organization";

        public static string SupplierLowerCase => LanguageService.IsArmenian ? "մատակարար"
            : LanguageService.IsRussian ? "поставщик" : "supplier";

        public static string WatchVideo => LanguageService.IsArmenian ? "Դիտել հոլովակը"
            : LanguageService.IsRussian ? "Смотрите видно" : "Watch video";

        public static string News => LanguageService.IsArmenian ? "Նորություններ"
            : LanguageService.IsRussian ? "Новости" : "News";

        public static string EditAttachmentFile => LanguageService.IsArmenian ? "Խմբագրել կցված ֆայլը"
            : LanguageService.IsRussian ? "Редактировать прикрепленный файл" : "Edit attachment file";

        public static string Signatories => LanguageService.IsArmenian ? "Ստորագրողներ"
            : LanguageService.IsRussian ? "Подписанты" : "Signers";

        public static string ExportCaptionInterpretation => LanguageService.IsArmenian ? "Որպես տողի անվանում արտահանել"
            : LanguageService.IsRussian ? "Экспорт как наименование строки" : "Export as row's name";

        public static string ASNews => LanguageService.IsArmenian ? "Կոնտոսո նորություններ"
            : LanguageService.IsRussian ? "Новости QuataVik" : "QuataVik news";

        public static string ForSignedSendingMustSelectCert => LanguageService.IsArmenian ? "Ստորագրված ուղարկելու համար պետք է ընտրել սերտիֆիկատ"
            : LanguageService.IsRussian ? "Чтобы отправить это как подписанное, необходимо выбрать сертификат" : "To send this signed, you must select a certificate";

        public static string DocDateNotCurrent => LanguageService.IsArmenian ? "Փաստաթղթի ամսաթիվը տարբերվում է ընթացիկ ամսաթվից"
            : LanguageService.IsRussian ? "Дата документа отличается от текущей даты" : "Document date differs from the current date";

        public static string QRCode => LanguageService.IsArmenian ? "QR կոդ"
            : LanguageService.IsRussian ? "QR код" : "QR code";

        public static string CheckQRPayment => LanguageService.IsArmenian ? "ՎՀ Վճարման ստուգում"
            : LanguageService.IsRussian ? "ПС: Проверка платежа" : "PS։ Payment verification";

        public static string EasyPay => LanguageService.IsArmenian ? "EasyPay (Իզի Փեյ)"
            : LanguageService.IsRussian ? "EasyPay " : "EasyPay ";

        public static string Idram => LanguageService.IsArmenian ? "Idram (Իդրամ)"
            : LanguageService.IsRussian ? "Idram" : "Idram";

        public static string InecoPay => LanguageService.IsArmenian ? "InecoPay (Ինեկո Փեյ)"
            : LanguageService.IsRussian ? "InecoPay " : "InecoPay ";

        public static string PayX => LanguageService.IsArmenian ? "PayX (ՓեյԷքս)"
            : LanguageService.IsRussian ? "PayX " : "PayX ";

        public static string PaymentSystems => LanguageService.IsArmenian ? "Վճարային համակարգեր"
            : LanguageService.IsRussian ? "Платежные системы" : "Payment Systems";

        public static string ScanAndPay => LanguageService.IsArmenian ? "Սկանավորեք և վճարեք"
            : LanguageService.IsRussian ? "Сканируете и оплатите" : "Scan and Pay";

        public static string ActivatePaymentSystems => LanguageService.IsArmenian ? "Օգտագործել վճարային համակարգերը"
            : LanguageService.IsRussian ? "Использовать платежные системы" : "Use payment systems";

        public static string PaymentId => LanguageService.IsArmenian ? "Վճարման N"
            : LanguageService.IsRussian ? "Оплата N" : "Payment N";

        public static string IsPaid => LanguageService.IsArmenian ? "ՎՀ։ Վճարված է"
            : LanguageService.IsRussian ? "ПС: Оплачено" : "PS։ Paid";

        public static string PaymentSystemQuickSelection => LanguageService.IsArmenian ? "Վճարային համակարգի արագ ընտրություն"
            : LanguageService.IsRussian ? "Быстрый подбор платежной системы" : "Quick selection of payment system";

        public static string QRPaymentID => LanguageService.IsArmenian ? "ՎՀ: Վճարման համար"
            : LanguageService.IsRussian ? "ПС: Номер оплаты" : "PS։ Payment number";

        public static string PaymentSystem => LanguageService.IsArmenian ? "Վճարային համակարգ"
            : LanguageService.IsRussian ? "Платежная система" : "Payment system";

        public static string PaymentIsInProcess => LanguageService.IsArmenian ? "Կատարվում է վճարում"
            : LanguageService.IsRussian ? "Производится оплата" : "Processing payment";

        public static string PaymentQR => LanguageService.IsArmenian ? "{0} QR կոդ"
            : LanguageService.IsRussian ? "{0} QR код" : "{0} QR code";

        public static string ErrNonCashSumField => LanguageService.IsArmenian ? "Անկանխիկ գումարը պետք է փոքր լինի ընդհանուր գումարից"
            : LanguageService.IsRussian ? "Сумма безналичной оплаты не должна превосходить итоговую сумму" : "Noncash amount should be smaller than total amount.";

        public static string WebPage => LanguageService.IsArmenian ? "Վեբ-կայք"
            : LanguageService.IsRussian ? "Веб-сайт" : "Website";

        public static string Telcell => LanguageService.IsArmenian ? "Telcell (Թել-Սել)"
            : LanguageService.IsRussian ? "Telcell" : "Telcell";

        public static string PaymentSystemIsNotConfigured => LanguageService.IsArmenian ? "Վճարային համակարգի կարգավորումները տրված չեն"
            : LanguageService.IsRussian ? "Платежная систма не настроена" : "Payment system configuration is not given";

        public static string SellerScans => LanguageService.IsArmenian ? "Սկանավորում է վաճառողը"
            : LanguageService.IsRussian ? "Сканирует продавец" : "Seller scans";

        public static string Pay => LanguageService.IsArmenian ? "Վճարեք"
            : LanguageService.IsRussian ? "Оплатить" : "Pay";
        
        public static string Scan => LanguageService.IsArmenian ? "Սկանավորեք"
            : LanguageService.IsRussian ? "Сканируйте" : "Scan";
        
        public static string Token => LanguageService.IsArmenian ? "Token"
            : LanguageService.IsRussian ? "Токен " : "Token";
        
        public static string KeyNumberShort => LanguageService.IsArmenian ? "Բանալու #"
            : LanguageService.IsRussian ? "# ключа" : "Key #";

        public static string FillProductInfoFromb2bByBarCode => LanguageService.IsArmenian ? "Լրացնել ապրանքի տվյալները գծիկավոր կոդի հիման վրա b2b.quatavik հարթակից"
            : LanguageService.IsRussian ? "Заполните данные товара из b2b.quatavik используя штрихкод" : "Fill product’s data based on the barcode from b2b.quatavik";
        
        public static string FillProductInfoFromb2bByEAN => LanguageService.IsArmenian ? "Լրացնել ապրանքի տվյալները EAN գծ. կոդի հիման վրա b2b.quatavik-ի \"ԱՊՐԱՆՔՆԵՐԻ ՄԻԱՍՆԱԿԱՆ ՏԵՂԵԿԱՏՈՒ\"-ից:"
            : LanguageService.IsRussian ? "Заполните данные товара из \"Единого справочника товаров\" b2b.quatavik используя штрихкод EAN" : "Fill product's data based on the EAN barcode from b2b.quatavik \"Unified Product Catalog\".";
        
        public static string FillProductInfoFromb2bByName => LanguageService.IsArmenian ? "Լրացնել ապրանքի տվյալները անվանման հիման վրա b2b.quatavik հարթակից"
            : LanguageService.IsRussian ? "Заполните данные товара из b2b.quatavik используя имя" : "Fill product’s data based on the name from b2b.quatavik";

        public static string ProductWithBarCodeDoesNotExistInB2B => LanguageService.IsArmenian ? "Մուտքագրված գծիկավոր կոդով ապրանք չի հայտնաբերվել"
            : LanguageService.IsRussian ? "Не найден товар с таким штрихкодом" : "There was no product with this barcode";
        
        public static string ProductWithNameDoesNotExistInB2B => LanguageService.IsArmenian ? "Մուտքագրված անվանումով ապրանք չի հայտնաբերվել"
            : LanguageService.IsRussian ? "Не найден товар с таким названием " : "There was no product with this name";
        
        public static string KeyNotInSupport => LanguageService.IsArmenian ? "Բանալին սպասարկման մեջ չէ!"
            : LanguageService.IsRussian ? "Ключ не обслуживается!" : "Key is not supported!";
        
        public static string FindeInUnitedProducts => LanguageService.IsArmenian ? "Ապրանք չի հայտնաբերվել: Փնտրե՞լ b2b.quatavik-ի \"ԱՊՐԱՆՔՆԵՐԻ ՄԻԱՍՆԱԿԱՆ ՏԵՂԵԿԱՏՈՒ\"-ում:"
            : LanguageService.IsRussian ? "Товар не найден. Продолжить поиск в «Едином справочнике товаров»?" : "Product is not found. Continue to search at \"Unified Product Catalog\"?";
        
        public static string ProductDataFromB2B => LanguageService.IsArmenian ? "Ապրանքի տվյալները  b2b.quatavik հարթակում "
            : LanguageService.IsRussian ? "Данные товара на b2b.quatavik" : "Product data at b2b.quatavik";
        
        public static string ProductNotExistInB2B => LanguageService.IsArmenian ? "\"{0}\" գծ կոդով ապրանքը բացակայում է  b2b.quatavik հարթակում"
            : LanguageService.IsRussian ? "Товар с штрихкодом \"{0}\" не найден в b2b.quatavik" : "Product with \"{0}\" barcode is not found at b2b.quatavik";

        public static string QuantityUnitShort => LanguageService.IsArmenian ? "Չ/մ"
            : LanguageService.IsRussian ? "ед." : "Unit";
        
        public static string ViewGoodFromB2B => LanguageService.IsArmenian ? "Դիտել գծ. կոդի տվյալները b2b.quatavik հարթակում"
            : LanguageService.IsRussian ? "Посмотреть данные штрихкода на b2b.quatavik" : "View barcode data at b2b.quatavik";

        public static string Piece => LanguageService.IsArmenian ? "Հատ"
            : LanguageService.IsRussian ? "Штука" : "Piece";

        public static string Weight => LanguageService.IsArmenian ? "Կիլոգրամ"
            : LanguageService.IsRussian ? "Килограм" : "Kilo";

        public static string CloudUnitedroductsCatalog => LanguageService.IsArmenian ? "b2b.quatavik հարթակի \"ԱՊՐԱՆՔՆԵՐԻ ՄԻԱՍՆԱԿԱՆ ՏԵՂԵԿԱՏՈՒՆ\" պարունակում է 100000-ից ավելի մթերային, տնտեսական և դեղատան ապրանքների մասին տեղեկատվություն: b2b.quatavik հարթակից հնարավոր է խմբային եղանակով ներմուծել ապրանքների տվյալները {0} համակարգ:"
            : LanguageService.IsRussian ? "\"Единый Справочник Товаров\" b2b.quatavik\u00A0содержит данные более 100000 продуктовых, хозяйственных и аптечных товаров. Из платформы\u00A0b2b.quatavik\u00A0можно импортировать список выбранных товаров в программу {0}. "
            : "b2b.quatavik \"Unified product Catalog\" contains data about more than 100000 grocery, household and pharmacy products. You can easily import products from b2b.quatavik to {0} system.";
       
        public static string FirstChunkFromUnitedProducts => LanguageService.IsArmenian ? "Ցանկում ցուցադրված են առաջին 250 տողերը"
            : LanguageService.IsRussian ? "Список содержит первые 250 имен" : "List contains the first 250 names";
       
        public static string ImportedFromUnitedProducts => LanguageService.IsArmenian ? "Ներմուծված է միասնական տեղեկատուից"
            : LanguageService.IsRussian ? "Импортирован из единого справочника" : "Imported from Unified Catalog";
        
        public static string ImportedFromUnitedProductsCount => LanguageService.IsArmenian ? "Միասնական տեղեկատուից ներմուծվեց {0} նոր ապրանք"
            : LanguageService.IsRussian ? "{0} новые товары были импортированы из Единого справочника" : "{0} new products were imported from the Unified Catalog";
        
        public static string ImportFromUnitedProducts => LanguageService.IsArmenian ? "Ներմուծել միասնական տեղեկատուից"
            : LanguageService.IsRussian ? "Импорт из единого справочника" : "Import from Unified Catalog";
        
        public static string ProductImportFromb2b => LanguageService.IsArmenian ? "b2b.quatavik: Ապրանքների ներմուծում"
            : LanguageService.IsRussian ? "b2b.quatavik: Импорт товаров" : "b2b.quatavik: Import Products";

        public static string IsWeight => LanguageService.IsArmenian ? "Քաշային"
            : LanguageService.IsRussian ? "Весовой" : "Weight";
        
        public static string EnterProductName => LanguageService.IsArmenian ? "Մուտքագրեք ապրանքի անվանումը"
            : LanguageService.IsRussian ? "Введите наименование продукта" : "Enter the product name";
        
        public static string UnitedProductsDirectory => LanguageService.IsArmenian ? "Ապրանքների միասնական տեղեկատու (b2b.quatavik)"
            : LanguageService.IsRussian ? "Единый справочник товаров (b2b.quatavik)" : "Unified Product Catalog (b2b.quatavik)";

        public static string CNFEA => LanguageService.IsArmenian ? "ԱՏԳԱԱ"
            : LanguageService.IsRussian ? "ТНВЭД" : "CNFEA";
        
        public static string CPA => LanguageService.IsArmenian ? "ԱԴԳՏ"
            : LanguageService.IsRussian ? "ОКПД" : "CPA";
        
        public static string Classifiers => LanguageService.IsArmenian ? "Դասակարգիչներ"
            : LanguageService.IsRussian ? "Классификаторы" : "Classifiers";

        public static string AttentionDisconectFromDropBox => LanguageService.IsArmenian ? "Ուշադրություն! Անջատվելով Dropbox ամպային պահոցից` բոլոր պահոցների պահուստային պատճենների արտահանումները կդադարեցվեն"
            : LanguageService.IsRussian ? "Внимание! При отключении от Dropbox-а будут приостановлены экспорты всех резервных копий" : "Attention! After disabling Dropbox upload of all backups will be stopped";

        public static string IsRefunded => LanguageService.IsArmenian ? "ՎՀ։ Վերադարձված է"
            : LanguageService.IsRussian ? "ПС. Возвращено" : "PS։ Refunded";
       
        public static string PaymentSystemsEnum => LanguageService.IsArmenian ? "(PayX, Idram, Telcell, …)"
            : LanguageService.IsRussian ? "(PayX, Idram, Telcell, …)" : "(PayX, Idram, Telcell, …)";
        
        public static string BaseDocDate => LanguageService.IsArmenian ? "Հիմք փաստաթղթի Ա/Թ"
            : LanguageService.IsRussian ? "Дата документа основания" : "Base document date";
       
        public static string BaseDocNum => LanguageService.IsArmenian ? "Հիմք փաստաթղթի համար"
            : LanguageService.IsRussian ? "Номер документа основания" : "Base document number";
        
        public static string Sphere => LanguageService.IsArmenian ? "Ոլորտ"
            : LanguageService.IsRussian ? "Сфера" : "Field";

        public static string Spheres => LanguageService.IsArmenian ? "Ոլորտներ"
            : LanguageService.IsRussian ? "Сферы" : "Fields";

        public static string AddBarCodeAndGetGoodsDataFromB2b => LanguageService.IsArmenian ? "Մուտքագրեք գծ. կոդը և ստացեք ապրանքի տվյալները b2b.quatavik հարթակից:"
            : LanguageService.IsRussian ? "Введите шрихкод и импортируйте данные товара из b2b.quatavik." : "Enter the barcode and get product data from b2b.quatavik";
        
        public static string AddNewMT => LanguageService.IsArmenian ? "Ավելացնել նոր ապրանք"
            : LanguageService.IsRussian ? "Добавить новый товар" : "Add new product";
        
        public static string DontShowNextTimeThisWindow => LanguageService.IsArmenian ? "Այլևս չցուցադրել այս պատուհանը"
            : LanguageService.IsRussian ? "Больше не показывать это окно" : "Don't show this window again";
        
        public static string FillBarCode => LanguageService.IsArmenian ? "Կարդացեք սկաներով կամ մուտքագրեք ապրանքի գծիկավոր կոդը"
            : LanguageService.IsRussian ? "Отсканируйте или введите штрихкод товара" : "Scan or enter the product's barcode";

        public static string HouseholdAndGrocery => LanguageService.IsArmenian ? "Մթերային և տնտեսական"
            : LanguageService.IsRussian ? "Продуктовые и хозяйственные" : "Household and Grocery products";
        
        public static string NothingWasFound => LanguageService.IsArmenian ? "Չի հայտնաբերվել"
            : LanguageService.IsRussian ? "Не обнаружено" : "Not found";
        
        public static string Unitedb2bCloudGoodsCatalog => LanguageService.IsArmenian ? "Ապրանքների միասնական տեղեկատու"
            : LanguageService.IsRussian ? "Единый справочник товаров" : "Unified Product Catalog";
        
        public static string Unitedb2bCloudGoodsCatalogText => LanguageService.IsArmenian ? "Կոնտոսո ընկերությունը զբաղվում է Հայաստանում շրջանառվող ապրանքների միասնական տեղեկատուի ձևավորմամբ: Տեղեկատուն պարունակում է 100000-ից ավելի մթերային, տնտեսական և դեղատան ապրանքների մասին հիմնական տեղեկատվություն` Անվանում, Գծիկավոր կոդ, ԱՏԳԱԱ, Չափման միավոր, ԱԱՀ և այլն: {0} համակարգ մուտքագրելով միայն գծիկավոր կոդը, հնարավոր է ապրանքի մանրամասն տվյալներն ավտոմատ ստանալ b2b.quatavik հարթակից:"
            : LanguageService.IsRussian ? "Компания Quatavik занимаеться формированием \"Единого справочника товаров\" обращающиеся в Армении. Справочник содержит основные даннные более 100000 продуктовых, хозяйсвенных и аптечных товаров, такие как: наименование, штрихкод, единица измерения, код ТНВЭД, ставка НДС и т.д. Ввoдя только штрихкод в программе {0}, можно автоматически загрузить подробную информацию о продукте с b2b.quatavik."
            : "Contoso forms a unified catalog of consumer products of domestic market. Catalog contains more than 100000 grocery, household and pharmacy products data, such as name, barcode, unit, VAT info etc. By just entering the barcode, you can automatically download detailed product data from b2b.quatavik to {0} system.";
        
        public static string PharmacyProducts => LanguageService.IsArmenian ? "Դեղատան ապրանքներ"
            : LanguageService.IsRussian ? "Аптечные товары" : "Pharmacy products";
        
        public static string CashIncome => LanguageService.IsArmenian ? "մուտք"
            : LanguageService.IsRussian ? "Внесение" : "input";
        
        public static string ofCash => LanguageService.IsArmenian ? "Կանխիկի"
            : LanguageService.IsRussian ? "Деньги:" : "Cash";
        
        public static string CashExit => LanguageService.IsArmenian ? "ելք"
            : LanguageService.IsRussian ? "Выемка" : "exit";

        public static string VersionChangeToX => LanguageService.IsArmenian ? "Անցում {0} տարբերակի"
            : LanguageService.IsRussian ? "Смена версии на {0}" : "Change version to {0}";

        public static string NotEnoughMemoryInComputer => LanguageService.IsArmenian ? "Համակարգչի օպերատիվ հիշողությունը չի բավարարում գործողությունն իրականացնելու համար"
            : LanguageService.IsRussian ? "В компьютере недостаточно памяти(ОЗУ) для выполнения операции" : "There is not enough memory(RAM) in computer for doing operation";
        
        public static string ECRPrintTemplate => LanguageService.IsArmenian ? "Կտրոնի ձևանմուշի տպում"
            : LanguageService.IsRussian ? "Печать 0-ого чека ККМ" : "Print ECR template";

        public static string ExecutionsCount => LanguageService.IsArmenian ? "Հարցումների քանակ"
            : LanguageService.IsRussian ? "Количество запросов" : "Executions count";
        
        public static string LastExecutionTime => LanguageService.IsArmenian ? "Վերջին կատարման ժամանակ"
            : LanguageService.IsRussian ? "Время последнего вызова" : "Last execution time";
    }
}
