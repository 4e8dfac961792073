namespace QuataVik.SME.Trade.Common {
    /// <summary>
    ///   A strongly-typed class for looking up localized strings.
    /// </summary>
    public static partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode length is greater than {0} ({1}).
        /// </summary>
        public static string ErrBarCodeLen {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Գծիկավոր կոդի երկարությունը մեծ է {0}-ից ({1})";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Длина штрихкода превышает {0} ({1})";
                }
                return "Barcode length is greater than {0} ({1})";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Barcode Prefix For Non WeightItem.
        /// </summary>
        public static string ErrBarcodePrefixForNonWeightItem {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ոչ քաշային ապրանքի գծ. կոդը չի թույլատրվում սկսել քաշային ապրանքի նախդիրով";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Штрихкод штучного товара не может начинаться префиксом для штрихкода весового товара";
                }
                return "Error Barcode Prefix For Non WeightItem";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash amount is greater than total amount.
        /// </summary>
        public static string ErrCashGreaterTotal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Կանխիկ գումարը մեծ է ընդհանուր գումարից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Наличная сумма превышает итоговую сумму";
                }
                return "Cash amount is greater than total amount";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group cannot be as subgroup of itself.
        /// </summary>
        public static string ErrChildasParent {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Խումբը չի կարող ինքն իր ենթախումբը լինել";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Группа не может быть сама для себя подгруппой";
                }
                return "Group cannot be as subgroup of itself";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} contract is missing from  &quot;{1} partners contracts&quot; directory.
        /// </summary>
        public static string ErrContractNotExists {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" պայմանագիրը բացակայում է \"{1} գործընկերոջ պայմանագրեր\" տեղեկատուից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Договор \"{0}\" отсутствует в справочнике \"Договоры партнера {1}\"";
                }
                return "{0} contract is missing from  \"{1} partners contracts\" directory";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contracts currencies must be same.
        /// </summary>
        public static string ErrContractsWithDiffCurr {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Պայմանագրերի արժույթները պետք է լինեն նույնը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Валюты договоров не совпадают";
                }
                return "Contracts currencies must be same";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sale credit amount should be smaller than total amount.
        /// </summary>
        public static string ErrCreditSummaField {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապառիկ գումարը պետք է փոքր լինի ընդհանուր գումարից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Сумма кредита не должна превосходить итоговую сумму";
                }
                return "Sale credit amount should be smaller than total amount";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Return from Customer document cannot be created based on sale rows with different currencies.
        /// </summary>
        public static string ErrDifferentCurrNotAllowedForMTReturn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձ գնորդից փաստաթուղթը հնարավոր չէ ստեղծել տարբեր արժույթներով վաճառքի տողերի հիման վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ Возврат от покупателя невозможно создать на основе строк продаж с разными валютами";
                }
                return "Return from Customer document cannot be created based on sale rows with different currencies.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Return from customer document cannot be created based on sales rows with different VAT types.
        /// </summary>
        public static string ErrDifferentVATTypeNotAllowedForMTReturn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձ գնորդից փաստաթուղթը հնարավոր չէ ստեղծել տարբեր ԱԱՀ-ի հաշվարկի ձևերով վաճառքի տողերի հիման վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ Возврат от покупателя невозможно создать на основе строк продаж с разными типами расчета НДС";
                }
                return "Return from customer document cannot be created based on sales rows with different VAT types.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table key value repetition {0}.
        /// </summary>
        public static string ErrDuplicateUniqueKey {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Աղյուսակում բանալի հանդիսացող արժեքի կրկնություն \r\n{0}";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Совпадение значения {0} являющегося ключом таблицы";
                }
                return "Table key value repetition {0}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency exchange rate is missing up to selected date included.
        /// </summary>
        public static string ErrEmptyCurrExchange {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Արտարժույթի փոխարժեքը մինչև նշված ամսաթիվը ներառյալ բացակայում է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Курс валюты до указанной даты включительно отсутствует";
                }
                return "Currency exchange rate is missing up to selected date included";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be negative.
        /// </summary>
        public static string ErrFieldCantBeNegative {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0}ը չի կարող լինել բացասական";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "{0} не может быть отрицательным";
                }
                return "{0} cannot be negative";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} should be greater than zero.
        /// </summary>
        public static string ErrFieldIsGtZero {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0}ը պետք է մեծ լինի զրոյից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "{0} должен быть больше нуля";
                }
                return "{0} should be greater than zero";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error For Export To Scale Must Be Set Unit.
        /// </summary>
        public static string ErrForExportToScaleMustBeSetUnit {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Արտահանման համար անհրաժեշտ է դրույթներում նշել քաշային ապրանքի չափման միավորը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Для экспорта в настройках необходимо указать единицу измерения весового товара";
                }
                return "Error For Export To Scale Must Be Set Unit";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length of next barcode must have {0} characters.
        /// </summary>
        public static string ErrInternalBarcodeLength {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հերթական գծիկավոր կոդի երկարությունը պետք է լինի {0} նիշ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Штрихкод должен содержать {0} символов";
                }
                return "Length of next barcode must have {0} characters";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The length of barcode cannot be longer than {0}.
        /// </summary>
        public static string ErrInternalBarcodeLenMax {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հերթական գծիկավոր կոդ դաշտի երկարությունը չի կարող լինել մեծ {0}-ից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Длина поля штрихкода не может быть больше чем {0}";
                }
                return "The length of barcode cannot be longer than {0}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The length of barcode cannot be shorter than {0}.
        /// </summary>
        public static string ErrInternalBarcodeLenMin {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հերթական գծիկավոր կոդ դաշտի երկարությունը չի կարող լինել փոքր {0}-ից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Длина поля штрихкода не может быть меньше чем {0}";
                }
                return "The length of barcode cannot be shorter than {0}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value in the next barcode filed must be numerical.
        /// </summary>
        public static string ErrInternalBarcodeNumeric {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հերթական գծիկավոր կոդ դաշտի արժեքը պետք է լինի թվային";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Штрихкод должен содержать только цифровые  значение";
                }
                return "Value in the next barcode filed must be numerical";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode prefixes of products accounted by weight and unit must be different.
        /// </summary>
        public static string ErrInternalWeightBarcodesPrefix {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Քաշային և հատով հաշվառվող ապրանքների գծիկավոր կոդերի նախդիրները պետք է լինեն տարբեր";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Префикс штрихкода весового товара и  префикс штрихкода штучного товаров не должны совпадать";
                }
                return "Barcode prefixes of products accounted by weight and unit must be different.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Return from Customer document can only be created with based on sales rows.
        /// </summary>
        public static string ErrInvalidBaseDocTypeForMTReturn {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձ գնորդից փաստաթուղթը հնարավոր է ստեղծել միայն վաճառքի տողերի հիման վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ Возврат от покупателя можно создать только на основе строк продаж";
                }
                return "Return from Customer document can only be created with based on sales rows.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product&apos;s code length is more than {0} ({1}).
        /// </summary>
        public static string ErrMTCodeLen {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքի կոդի երկարությունը մեծ է {0}-ից ({1})";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Длина кода товара превышает {0} ({1})";
                }
                return "Product's code length is more than {0} ({1})";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product&apos;s actual quantity cannot be negative number.
        /// </summary>
        public static string ErrNegativeQuantity {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքի փաստացի քանակը չի կարող լինել բացասական թիվ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Фактическое количество товара не может быть отрицательным числом";
                }
                return "Product's actual quantity cannot be negative number";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product&apos;s quantity cannot be negative number.
        /// </summary>
        public static string ErrNegOrZeroQuantity {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքի քանակը չի կարող լինել ոչ դրական թիվ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Количество товара не может быть не положительным числом";
                }
                return "Product's quantity cannot be negative number";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; product or service has more than one barcode. Editing barcode is not allowed.
        /// </summary>
        public static string ErrorMTBarCodeEdition {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" կոդով ապրանքը կամ ծառայությունը ունի մեկից ավելի գծիկավոր կոդ, գծ. կոդի խմբագրում հնարավոր չէ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Товар или услуга \"{0}\" имеет больше одного штрухкода. Редактирование штрихкода невозможна";
                }
                return "\"{0}\" product or service has more than one barcode. Editing barcode is not allowed.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For importing products list, output storage should be mentioned.
        /// </summary>
        public static string ErrorOutStorageFromFile {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների ցուցակ ներմուծելիս անհրաժեշտ է նշել ելքի պահեստը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "При импорте списка товаров необходимо указать склад расхода";
                }
                return "For importing products list, output storage should be mentioned.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For importing products list, storage should be retail type.
        /// </summary>
        public static string ErrorRetailStorageFromFile {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների ցուցակ ներմուծելիս անհրաժեշտ է նշել մանրածախ տեսակի պահեստ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "При импорте списка товаров необходимо указать склад розничного типа";
                }
                return "For importing products list, storage should be retail type.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is service Barcode.
        /// </summary>
        public static string ErrorServiceBarCode {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} ծառայության գծիկավոր կոդ է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "{0} является штрихкодом услуги";
                }
                return "{0} is service Barcode";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For using scanner You should choose wholesale storage.
        /// </summary>
        public static string ErrorStorage {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Սկաներով աշխատելու համար անհրաժեշտ է նշել մեծածախ տեսակի պահեստ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Для работы со сканером необходимо указывать склад оптового типа";
                }
                return "For using scanner You should choose wholesale storage.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For importing products list, storage should be wholesale type.
        /// </summary>
        public static string ErrorStorageFromFile {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ապրանքների ցուցակ ներմուծելիս անհրաժեշտ է նշել մեծածախ տեսակի պահեստ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "При импорте списка товаров необходимо указывать склад оптового типа";
                }
                return "For importing products list, storage should be wholesale type.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; document&apos;s registration error - {1}.
        /// </summary>
        public static string ErrorStoringDocument {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" փաստաթղթի գրանցման սխալ` {1}";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Ошибка записи документа \"{0}\" - {1}";
                }
                return "\"{0}\" document's registration error - {1}";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For using scanner You should choose output storage.
        /// </summary>
        public static string ErrOutStorageScaner {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Սկաներով աշխատելու համար անհրաժեշտ է նշել ելքի պահեստը";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Для работы со сканером необходимо указывать склад расхода";
                }
                return "For using scanner You should choose output storage.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partners and their contracts are the same.
        /// </summary>
        public static string ErrPartnerContractsAreTheSame {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Գործընկերները և նրանց պայմանագրերը համընկնում են";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Партнеры и их договора совпадают";
                }
                return "Partners and their contracts are the same";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The partner with &apos;{0}&apos; code is not customer.
        /// </summary>
        public static string ErrPartnerNotCustomer
        {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "'{0}' կոդով գործընկերը գնորդ  չէ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Партнер '{0}' не покупатель";
                }
                return "The partner with '{0}' code is not customer";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The partner with &apos;{0}&apos; code is not supplier.
        /// </summary>
        public static string ErrPartnerNotSupplier {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "'{0}' կոդով գործընկերը մատակարար չէ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Партнер '{0}' не поставщик";
                }
                return "The partner with '{0}' code is not supplier";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prepayment redemption amount is greater than total amount.
        /// </summary>
        public static string ErrPrePaymentSumGreaterTotal {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Կանխավճարի մարման գումարը մեծ է ընդհանուր գումարից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Сумма зачета аванса больше итоговой суммы";
                }
                return "Prepayment redemption amount is greater than total amount";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price list with different price types can be created by exporting to MS Excel.
        /// </summary>
        public static string ErrPriceListPttelOutPut {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Մի քանի գների տեսակներով գնացուցակ կարելի է ստանալ MS Excel արտահանելով";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Прайс-лист по нескольким типам цен можно получить экспортом в MS Excel";
                }
                return "Price list with different price types can be created by exporting to MS Excel";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure &quot;Print Spooler&quot; service is started.
        /// </summary>
        public static string ErrPrintSpoolerStopped {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Համոզվեք, որ \"Print Spooler\" ծառայությունն աշխատում է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Убедитесь, что сервис \"Print Spooler\" работает";
                }
                return "Make sure \"Print Spooler\" service is started";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity of returned product ({0} - {1}) cannot exceed the quantity in the base document.
        /// </summary>
        public static string ErrQTYCannotBeMore {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Վերադարձվող ապրանքի ({0} - {1}) քանակը չի կարող գերազանցել հիմք-փաստաթղթում եղած քանակը:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Количество возвращаемого товара ({0} - {1}) не может превышать количество в документе основания";
                }
                return "Quantity of returned product ({0} - {1}) cannot exceed the quantity in the base document.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For using scanner You should choose retail storage.
        /// </summary>
        public static string ErrRetailStorageScaner {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Սկաներով աշխատելու համար անհրաժեշտ է նշել մանրածախ տեսակի պահեստ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Для работы со сканером необходимо указывать склад розничного типа";
                }
                return "For using scanner You should choose retail storage.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error WeightItem BarCode Length.
        /// </summary>
        public static string ErrWeightItemBarCodeLen {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Քաշային ապրանքի գծ. կոդի երկարությունը տարբերվում է դրույթներում նշված արժեքից";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Длина штрихкода весового товара отличается от значения указанной в настройках";
                }
                return "Error WeightItem BarCode Length";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong row format.
        /// </summary>
        public static string ErrWrongLineFormat {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տողի ֆորմատը սխալ է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Формат строки неверный";
                }
                return "Wrong row format";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Archive must be made in exclusive mode.
        /// </summary>
        public static string ErrYearClosMustExclusive {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Արխիվացումը պետք է կատարվի մենաշնորհային ռեժիմով";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Архивация должна проводиться в монопольном режиме";
                }
                return "Archive must be made in exclusive mode";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occured during data exchange.
        /// </summary>
        public static string ExchangeCertainProblem {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տվյալների փոխանակման ժամանակ տեղի ունեցավ սխալ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Произошла ошибка во время обмена данных";
                }
                return "An error occured during data exchange";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data exchange completed successfully.
        /// </summary>
        public static string ExchangeSuccessfulEnd {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տվյալների փոխանակումը անցավ բարեհաջող";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Обмен данными прошел успешно";
                }
                return "Data exchange completed successfully";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bank document with {0} bank code exists.
        /// </summary>
        public static string ExistBankDocWithSpecifiedCode {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" հաշվարկային հաշվի կոդով գոյություն ունի բանկային տիպի փաստաթուղթ:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "С кодом банковского счета \"{0}\" существует документ банковского типа";
                }
                return "Bank document with {0} bank code exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cash document with {0} cash desk exists.
        /// </summary>
        public static string ExistCashDocWithSpecifiedCode {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" դրամարկղի կոդով գոյություն ունի դրամարկղային փաստաթուղթ:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "С кодом кассы \"{0}\" существует кассовый документ";
                }
                return "Cash document with {0} cash desk exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exist child document for the chosen base document.
        /// </summary>
        public static string ExistDocByBaseISN {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Ընտրված փաստաթղթի հիման վրա ստեղծված է դուստր փաստաթուղթ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "На основании выбранного документа создан подчиненный документ";
                }
                return "Exist child document for the chosen base document";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document with {0} employee exists.
        /// </summary>
        public static string ExistDocumentWithSpecifiedEmployee {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" աշխատակցով գոյություն ունի փաստաթուղթ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "С сотрудником \"{0}\" существует документ";
                }
                return "Document with {0} employee exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document with {0} product or service exists.
        /// </summary>
        public static string ExistDocumentWithSpecifiedMaterial {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" ապրանքով կամ ծառայությունով գոյություն ունի փաստաթուղթ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "С товаром или услугой \"{0}\" существует документ";
                }
                return "Document with {0} product or service exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invoice with {0} serial and number already exists ({1}).
        /// </summary>
        public static string ExistInvoiceWithSN {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} սերիայով և համարով հաշիվ ապրանքագիր գոյություն ունի ({1})";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ Счет-Фактура с серия-номером {0} существует ({1})";
                }
                return "Invoice with {0} serial and number already exists ({1})";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product movement with serial number {0} exists ({1}).
        /// </summary>
        public static string ExistMTMoveWithSN {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} սերիայով և համարով ՆԱ տեղաշարժ փաստաթուղթ գոյություն ունի ({1})";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Документ Перемещение товаров с серия-номером {0} существует ({1})";
                }
                return "Product movement with serial number {0} exists ({1})";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is an open cashier shift with &quot;{0}&quot; cashdesk.
        /// </summary>
        public static string ExistOpenCashierShiftWithCashdesk {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" դրամարկղով արդեն կա բաց հերթափոխ:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Для текущей кассы существует открытая смена {0}.";
                }
                return "There is an open cashier shift with \"{0}\" cashdesk.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exist operations with specified cashier shift.
        /// </summary>
        public static string ExistOperWithCashierShift {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Հերթափոխի հետ կապված կան գործողություններ:Հեռացնելն արգելվում է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Существуют связанные со сменой операции. Удаление невозможно";
                }
                return "Exist operations with specified cashier shift";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For selected partner products for supply exists.
        /// </summary>
        public static string ExistPartMTForPartner {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Տրված գործընկերով գոյություն ունեն մատակարարման ապրանքներ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "По данному партнеру существуют товары поставки";
                }
                return "For selected partner products for supply exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; partner has products for supply.
        /// </summary>
        public static string ExistPartMTForPartnerWithCode {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" գործընկերով գոյություն ունեն մատակարարման ապրանքներ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "По {0} партнеру существуют товары поставки";
                }
                return "\"{0}\" partner has products for supply";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; has negative balance &quot;{1}&quot;.
        /// </summary>
        public static string ExistPasiveRem {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" մնացորդը {1} բացասական է";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "\"{0}\" остаток {1} отрицательный";
                }
                return "\"{0}\" has negative balance \"{1}\"";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are delayed docs. You are not allowed to close cashier shift.
        /// </summary>
        public static string ExistPostponedSaleDocs {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Կան հետաձգված փաստաթղթեր: Հերթափոխը չի թույլատրվում փակել";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Имеются отложенные документы. Закрытие кассовой смены запрещено.";
                }
                return "There are delayed docs. You are not allowed to close cashier shift";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Price exists with {0} price type.
        /// </summary>
        public static string ExistPriceWithPriceType {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" գնի տեսակով սահմանված է գին";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "По типу цены \"{0}\" установлена цена";
                }
                return "Price exists with {0} price type";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Archivation on {0} cannot be made, because after that date document &quot;{1}&quot; exists which is based on document registered before archivation date.
        /// </summary>
        public static string ExistsDocBasedBeforeClosingDate {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} ամսաթվով արխիվացում հնարավոր չէ կատարել, քանի որ այդ ամսաթվից հետո գոյություն ունի \"{1}\" փաստաթուղթ, որը հիմնված է արխիվացման ամսաթվից առաջ գրանցված փաստաթղթի վրա";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Не возможно выполнить архивацию датой {0}, так как после этой даты существует \"{1}\" документ, который основывается на документа, созданный до архивации";
                }
                return "Archivation on {0} cannot be made, because after that date document \"{1}\" exists which is based on document registered before archivation date.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation is not allowed, because values of document’s base serial number and submission date are empty.
        /// </summary>
        public static string ExistsMTRetWithOutBaseInvNumber {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Գործողությունը չի թույլատրվում կատարել, քանի որ փաստաթղթի հիմք սերիա, համար  և դուրսգրման ա/թ դաշտերի արժեքները լրացված չեն";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Не разрешается выполнить операцию, так как не заполнены поля серия, номер и дата выписки документа основания";
                }
                return "Operation is not allowed, because values of document’s base serial number and submission date are empty";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation is not allowed: in document’s item list row with 0 amount exists.
        /// </summary>
        public static string ExistsRowWithZeroAmount {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Գործողությունը չի թույլատրվում կատարել, քանի որ փաստաթղթի անվանացուցակում հայտնաբերվել է 0-ական գումարով տող:";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Не разрешается выполнить операцию, так как в списке товаров документа обнаружены строки с 0-ой суммой";
                }
                return "Operation is not allowed: in document’s item list row with 0 amount exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {1} type of document with {0} product or service exists.
        /// </summary>
        public static string ExistTypeOfDocumentWithSpecifiedMaterial {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "\"{0}\" ապրանքով կամ ծառայությունով գոյություն ունի \"{1}\" տեսակի փաստաթուղթ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "С товаром или услугой \"{0}\" существует документ типа \"{1}\"";
                }
                return "{1} type of document with {0} product or service exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For the supplier {0} product &apos;s {1} measurement unit {2} exists.
        /// </summary>
        public static string ExistUnitForPartnerAndMT {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} մատակարարի {1} կոդով ապրանքի {2} չ/մ գոյություն ունի";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "У товара {1} поставщика {0} существует единица измерения  {2} ";
                }
                return "For the supplier {0} product 's {1} measurement unit {2} exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For the supplier {0} service &apos;s {1} measurement unit {2} exists.
        /// </summary>
        public static string ExistUnitForPartnerAndService {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} մատակարարի {1} կոդով ծառայության {2} չ/մ գոյություն ունի";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "У услуги {1} поставщика {0} существует единица измерения  {2}";
                }
                return "For the supplier {0} service 's {1} measurement unit {2} exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier’s {0} Item {1} exists.
        /// </summary>
        public static string ExitMTForPartner {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} մատակարարի {1} կոդով ապրանք գոյություն ունի";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Товар {1} поставщика {0} существует";
                }
                return "Supplier’s {0} Item {1} exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier’s {0} Service {1} exists.
        /// </summary>
        public static string ExitServiceForPartner {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "{0} մատակարարի {1} կոդով ծառայություն գոյություն ունի";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Услуга {1} поставщика {0} существует";
                }
                return "Supplier’s {0} Service {1} exists";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exported to b2b.quatavik DS.
        /// </summary>
        public static string ExportedToDiscountServer {
            get {
                if (QuataVik.SME.Common.LanguageService.IsArmenian) {
                    return "Արտահանված է b2b.quatavik ԲՍ";
                }
                if (QuataVik.SME.Common.LanguageService.IsRussian) {
                    return "Экспортировано в b2b.quatavik БС";
                }
                return "Exported to b2b.quatavik DS";
            }
        }
    }
}
