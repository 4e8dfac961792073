namespace QuataVik.SME.Trade.Common {
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
public static partial class Resources {

    /// <summary>
    ///   Looks up a localized string similar to Խմբային (էլ․ կշեռքներ, տերմինալներ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string GroupElScalesAndTerminals {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Խմբային (էլ․ կշեռքներ, տերմինալներ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Группа (эл. весы, терминалы)";
            }

            return "Group (el. scales, terminals)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Լրացուցիչ անվանում.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AdditionalCaption {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Լրացուցիչ անվանում";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Дополнительное наименование";
            }

            return "Additional caption";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Սենսորային Էկրան (Ընրյալներ) ռեժիմը չի գործում 1024 չափից փոքր էկրանների համար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TouchScreenWithFavoritesMinSizeMustBe1024 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Սենսորային Էկրան (Ընրյալներ) ռեժիմը չի գործում 1024 չափից փոքր էկրանների համար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Режим сенсорного экрана (Избранные) не работает на экранах размером менее 1024";
            }

            return "Touch screen (Favorites) mode does not work on screens smaller than 1024";
        }
    }

    /// <summary>
    ///   Looks up a localized string similar to Մուտքի հաշիվ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string InputAccount {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Մուտքի հաշիվ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "На счет";
            }

            return "Into account";
        }
    }

    /// <summary>
    ///   Looks up a localized string similar to Զեղչ և կանխավճար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string DiscountAndPrePayment {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Զեղչ և կանխավճար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Скидка и предоплата";
            }

            return "Discount and prepayment";
        }
    }
    
    public static string PrePaymentECRCheckNum {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կանխավճարի ՀԴՄԿ N";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Номер чека предоплаты ККМ";
            }

            return "Prepayment ECRC N";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Բոնուսը տպել որպես.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string PrintBonusAs {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Բոնուսը տպել որպես";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Бонус напечатать как";
            }

            return "Print bonus as";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to &quot;{0}&quot; Հատկության տեսակի &quot;{1}&quot; կոդով &quot;{2}&quot; արդեն գոյություն ունի.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AttributeWithCodeAlreadyExists {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "\"{0}\" Հատկության տեսակի \"{1}\" կոդով \"{2}\" արդեն գոյություն ունի";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "\"{2}\" типа свойства \"{0}\" с кодом \"{1}\" уже существует";
            }

            return "\"{2}\" of property type \"{0}\" with code \"{1}\" already exists";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Լրացուցիչ բնութագիր 1.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AdditionalDescription1 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Լրացուցիչ բնութագիր 1";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Дополнительная характеристика 1";
            }

            return "Additional specification 1";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Լրացուցիչ բնութագիր 2.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AdditionalDescription2 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Լրացուցիչ բնութագիր 2";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Дополнительная характеристика 2";
            }

            return "Additional specification 2";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Հատկության արժեք 1.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AttributeValue1 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Հատկության արժեք 1";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Значение свойства 1";
            }

            return "Property value 1";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Հատկության արժեք 2.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AttributeValue2 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Հատկության արժեք 2";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Значение свойства 2";
            }

            return "Property value 2";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Բոնուս (%).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string BonusPercent {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Բոնուս (%)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Бонус (%)";
            }

            return "Bonus (%)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Բոնուս (Միավոր).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string BonusPoint {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Բոնուս (Միավոր)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Бонус (Единица)";
            }

            return "Bonus (Unit)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ապրանքների ցուցակ (Առանց խմբաքանակների).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MTListWithoutParties {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ապրանքների ցուցակ (Առանց խմբաքանակների)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Список товаров (Без партий)";
            }

            return "Products list (Without batches)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ապրանքների ցուցակ (Բոլորը).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MTListWithAll {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ապրանքների ցուցակ (Բոլորը)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Список товаров (Все)";
            }

            return "Products list (All)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ապրանքների ցուցակ (Խմբաքանակ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MTPartyList {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ապրանքների ցուցակ (Խմբաքանակ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Список товаров (Партия)";
            }

            return "Products list (Batch)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Սեռ - անվանում.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string GenderName {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Սեռ - անվանում";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Пол - наименование";
            }

            return "Gender - Name";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 1.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode1 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 1";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 1";
            }

            return "Taxpayer’s ID 1";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 2.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode2 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 2";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 2";
            }

            return "Taxpayer’s ID 2";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 3.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode3 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 3";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 3";
            }

            return "Taxpayer’s ID 3";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 5.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode5 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 5";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 5";
            }

            return "Taxpayer’s ID 5";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 4.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode4 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 4";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 4";
            }

            return "Taxpayer’s ID 4";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 8.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode8 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 8";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 8";
            }

            return "Taxpayer’s ID 8";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 6.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode6 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 6";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 6";
            }

            return "Taxpayer’s ID 6";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀՎՀՀ 7.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TaxCode7 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀՎՀՀ 7";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "ИНН код 7";
            }

            return "Taxpayer’s ID 7";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Միավոր (կոդ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string UnitCode {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Միավոր (կոդ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Единица (код)";
            }

            return "Unit (code)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Գումար 1.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string Summa1 {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Գումար 1";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Сумма 1";
            }

            return "Amount 1";
        }
    }

    public static string PriceWithoutVAT {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Գին (Առանց ԱԱՀ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Цена (Без НДС)";
            }

            return "Price (without VAT)";
        }
    }
    
    public static string PriceWithVAT {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Գին (Ներառյալ ԱԱՀ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Цена (Включая НДС)";
            }

            return "Price (VAT included)";
        }
    }
    
    
    public static string SumWithoutVAT {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Գումար (Առանց ԱԱՀ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Сумма (Без НДС)";
            }

            return "Amout (without VAT)";
        }
    }




    public static string PriceWithCurrency {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Գին (արժույթով)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Цена (в валюте)";
            }

            return "Price (in currency)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Գումար (արժույթով).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string SumWithCurrency {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Գումար (արժույթով)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Сумма (в валюте)";
            }

            return "Amount (in currency)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Փաստաթղթի N (Գծիկավոր կոդ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string DocNumWithBarCode {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Փաստաթղթի N (Գծիկավոր կոդ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Номер док. (Штрихкод)";
            }

            return "Document N (barcode)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Անվանացուցակ (Հեռացված տողերով).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ItemListWithDeletedRows {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Անվանացուցակ (Հեռացված տողերով)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Список товаров и услуг (С удаленными строками)";
            }

            return "Items list (With deleted rows)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Անվանացուցակ (Խմբաքանակ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ItemListWithParty {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Անվանացուցակ (Խմբաքանակ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Список товаров и услуг (Партия)";
            }

            return "Items list (Batch)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Պայմանագիր (Ընդունող).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ContractReceiver {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Պայմանագիր (Ընդունող)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Договор (Перенести на)";
            }

            return "Contract (Receiver)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Կոմպլեկտ (Խմբաքանակ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ComplectWithParty {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կոմպլեկտ (Խմբաքանակ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Комплект (Партия)";
            }

            return "Kit (Batch)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to «{0}» փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի և բացասական մնացորդների համար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string DocOnlyForWholesaleStoreAndNegativeQty {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "\"{0}\" փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի և բացասական մնացորդների համար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Документ \"{0}\" можно создать только для оптового склада";
            }

            return "{0} document can be created only for wholesale storage";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to POS տերմինալի տրամադրման պայմանագրի արժույթը պետք է լինի ազգային արժույթով.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ContractCurrMustBeNCC {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "POS տերմինալի տրամադրման պայմանագրի արժույթը պետք է լինի ազգային արժույթով";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Валюта договора по предоставлению POS-терминала должна быть в национальной валюте";
            }

            return "The currency of the POS terminal provision contract must be in national currency.";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Փաստաթուղթը կարելի է ստեղծել միայն մանրածախ պահեստի համար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CreateDocOnlyForRetailStorage {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Փաստաթուղթը կարելի է ստեղծել միայն մանրածախ պահեստի համար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Документ можно создать только для розничного склада";
            }

            return "Document can be created only for retail storage";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի համար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CreateDocOnlyForWholesaleStore {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Փաստաթուղթը կարելի է ստեղծել միայն մեծածախ պահեստի համար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Документ можно создать только для оптового склада";
            }

            return "Document can be created only for wholesale storage";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Թույլ տալ տողը հեռացնել ամբողջությամբ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AllowDeleteFullRow {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Թույլ տալ տողը հեռացնել ամբողջությամբ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Разрешить удаление строки полностью";
            }

            return "Allow to delete row comletely";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Հիմնական մատակարար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MainSupplier {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Հիմնական մատակարար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Основной поставщик";
            }

            return "Main provider";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to ՀԴՄ(ՊՈՍ) տերմինալի դեպքում հնարավոր չէ տպել բոնուսը որպես կանխավճար.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CanNotPrintBonusAsPerPaymentWithECRPOS {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "ՀԴՄ(ՊՈՍ) տերմինալի դեպքում հնարավոր չէ տպել բոնուսը որպես կանխավճար";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Распечатать бонус в качестве предоплаты с помощью POS-терминала ККМ невозможно";
            }

            return "In case of ECR (POS) terminal, it is not possible to print bonus as a prepayment";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Վերադարձ գնորդից հնարավոր չէ ստեղծել բոնուսի կուտակում ունեցող վաճառքի հիման վրա։ Վերադարձ հնարավոր է կատարել միայն Վերադարձ (կտրոն) փաստաթղթի միջոցով.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ReturnToSupplierNotAllowedWithBonusAccumulation {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Վերադարձ գնորդից հնարավոր չէ ստեղծել բոնուսի կուտակում ունեցող վաճառքի հիման վրա։ Վերադարձ հնարավոր է կատարել միայն Վերադարձ (կտրոն) փաստաթղթի միջոցով";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Невозможно создать Возврат от покупателя на основе продажи с накоплением бонусов. Возврат возможен только документом Возврат (Чек).";
            }

            return "It is not possible to create a Return from a customer based on a sale with bonus accumulation. Return is possible only with a document Return (Bill).";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ապրանքների հաշվետվություններ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string GoodsReports {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ապրանքների հաշվետվություններ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Отчеты о товарах";
            }

            return "Goods Reports";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Վաճառքների հաշվետվություններ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string SalesReports {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Վաճառքների հաշվետվություններ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Отчеты о продажах";
            }

            return "Sales Reports";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to CAS CL ֆայլային փոխանակում (xml).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CasNew {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "CAS CL ֆայլային փոխանակում (xml)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "CAS CL обмен файлами (xml)";
            }

            return "CAS CL file exchange (xml)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to CAS CL ֆայլային փոխանակում (xls).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string Cas {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "CAS CL ֆայլային փոխանակում (xls)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "CAS CL обмен файлами (xls)";
            }

            return "CAS CL file exchange (xls)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Կշեռքի հետ կապի հաստատման սխալ:.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ConnectingToElScaleError {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կշեռքի հետ կապի հաստատման սխալ:";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Ошибка подключения с весами.";
            }

            return "Error connecting to scale.";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to DIGI SM ֆայլային փոխանակում (xml).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string Digi {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "DIGI SM ֆայլային փոխանակում (xml)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "DIGI SM обмен файлами(xml)";
            }

            return "DIGI SM file exchange (xml)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Մաքրել ցանկը արտահանումից առաջ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string EraseBeforeExporting {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Մաքրել ցանկը արտահանումից առաջ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Очистить список перед выгрузкой";
            }

            return "Clear list before export";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ներմուծել (էլ․ կշեռքից).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ImportFromElScale {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ներմուծել (էլ․ կշեռքից)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Импорт (эл. весы)";
            }

            return "Import (el. scale)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Massa-K RL (ուղիղ կապ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MassaK {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Massa-K RL (ուղիղ կապ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Massa-K RL (прямое подключение)";
            }

            return "Massa-K RL (direct connection)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Shtrih-Print ֆայլային փոխանակում (txt).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ShtrihPrint {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Shtrih-Print ֆայլային փոխանակում (txt)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Shtrih-Print обмен файлами (txt)";
            }

            return "Shtrih-Print file exchange (txt)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to TM-A ֆայլային փոխանակում (txt).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string TMA {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "TM-A ֆայլային փոխանակում (txt)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "TM-A обмен файлами (txt)";
            }

            return "TM-A file exchange  (txt)";
        }
    }

    /// <summary>
    ///   Looks up a localized string similar to Սարքավորման դրայվերը տեղադրված չէ: Միանալու համար անհրաժեշտ է տեղադրել դրայվերը (MASSA-K: Driver R v. 3.3.0), որը կարելի է ներբեռնել massa.ru կայքից կամ download.vendor.example հարթակից:.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MassakDeviceSettingsAreMissing {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Սարքավորման դրայվերը տեղադրված չէ: Միանալու համար անհրաժեշտ է տեղադրել դրայվերը (MASSA-K: Driver R v. 3.3.0), որը կարելի է ներբեռնել massa.ru կայքից կամ download.vendor.example հարթակից:";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Драйвер устройства не установлен. Для подключения необходимо установить драйвер (MASSA-K: Driver R v. 3.3.0), который можно скачать с сайта massa.ru или платформы download.vendor.example.";
            }

            return "The device driver is not installed. To connect, please install the required driver (MASSA-K Driver R v. 3.3.0). The driver can be downloaded from the website massa.ru or from the download.vendor.example platform.";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Կշեռք արտահանված ապրանքներ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ScaleExportedGoods {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կշեռք արտահանված ապրանքներ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Товары выгруженные на весы";
            }

            return "Products exported to scale";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Կշեռքի ապրանքներ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ItemsInElScale {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կշեռքի ապրանքներ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Товары на весах";
            }

            return "Scale products";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Դիտել կշեռքի ապրանքները.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ViewScaleItemList {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Դիտել կշեռքի ապրանքները";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Посмотреть товары на весах";
            }

            return "View scale products";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to {0} գծիկավոր կոդ դաշտի ֆորմատը հնարավոր չէ դարձնել թվային.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string BarCodeCanNotBeConvertedToString {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "{0} գծիկավոր կոդ դաշտի ֆորմատը հնարավոր չէ դարձնել թվային";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Формат поля штрих-кода {0} невозможно преобразовать в числовой";
            }

            return "{0} barcode field format cannot be converted to numeric";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to {0} կոդ դաշտի ֆորմատը հնարավոր չէ դարձնել թվային.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CodeCanNotBeConvertedToString {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "{0} կոդ դաշտի ֆորմատը հնարավոր չէ դարձնել թվային";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Формат поля кода {0} невозможно преобразовать в числовой";
            }

            return "{0} code field format cannot be converted to numeric";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to {0} PLU դաշտի ֆորմատը հնարավոր չէ դարձնել թվային.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string PLUCanNotBeConvertedToString {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "{0} PLU դաշտի ֆորմատը հնարավոր չէ դարձնել թվային";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Формат поля PLU {0} не может быть преобразован в числовой";
            }

            return "{0} PLU field format cannot be converted to numeric";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Նշված փաստաթղթի հիման վրա կա ստեղծված փաստաթուղթ, շարունակե՞լ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AlreadyDocBased {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Նշված փաստաթղթի հիման վրա կա ստեղծված փաստաթուղթ, շարունակե՞լ";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "На основании данного документа есть созданный документ. Продолжить?";
            }

            return "There is a document created based on this document, continue?";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ավելացնել նոր ապրանք.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AddNewMT {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ավելացնել նոր ապրանք";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Добавить новый товар";
            }

            return "Add new product";
        }
    }
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string Calcelled {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return " ";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Отмененные строки";
            }

            return " ";
        }
    }

    /// <summary>
    ///   Looks up a localized string similar to "Номера чека ККМ равно XXXXXXXX. Это означает, что была попытка распечатать Чек для данной реализации, но ККМ не возвратила порядковый номер чека. Необходимо проверить регистрацию Чека  реализации в ККМ. Для проверки распечатайте копию последнего чека или Z отчет.".
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ECRMessageForXXXXXXXX {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return " ";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Номера чека ККМ равно XXXXXXXX. Это означает, что была попытка распечатать Чек для данной реализации, но ККМ не возвратила порядковый номер чека. Необходимо проверить регистрацию Чека  реализации в ККМ. Для проверки распечатайте копию последнего чека или Z отчет.";
            }

            return " ";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to "Не экспортировано {0}, из которых без установленных цен ({1}), без внешнего кода ({2}), недостаточное количество ({3})".
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string WasNotExportedNotification {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return " ";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "\"Не экспортировано {0}, из которых без установленных цен ({1}), без внешнего кода ({2}), недостаточное количество ({3})\"";
            }

            return " ";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to "Экспортированы {0}, из которых с нулевым остатком {1}".
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ExportNotification {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return " ";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "\"Экспортированы {0} , из которых с нулевым остатком  {1} \"";
            }

            return " ";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Հեռացված՝  {0}.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string Removed {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Հեռացված՝  {0}";
            }

            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Удаленные {0}";
            }

            return "Deleted {0}";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ապրանքի ավելացման եղանակ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string GoodAddMethod {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ապրանքի ավելացման եղանակ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Метод добавления товара";
            }

            return "Method of adding a product";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Չափման միավորները փոփոխելու համար անհրաժեշտ է գրանցել այս տեղեկատուն.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string MustStoreGoodDocForAddUnits {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Չափման միավորները փոփոխելու համար անհրաժեշտ է գրանցել այս տեղեկատուն";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Для изменения единиц измерения необходимо зарегистрировать этот справочник";
            }

            return "To change units of measurement, you must register this directory";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Ապրանքի ավելացման պարզ եղանակ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string GoodAddSimpleMode {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Ապրանքի ավելացման պարզ եղանակ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Упрощенный метод добавления товара";
            }

            return "Simple method of adding a product";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Վերահաշվարկի գործակից.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string AltUnitCoeff {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Վերահաշվարկի գործակից";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Коэффициент пересчета";
            }

            return "Recalculation coefficient";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Տվյալների ուղարկում կշեռքին.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string SendingItemsToElScale {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Տվյալների ուղարկում կշեռքին";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Передача данных на весы";
            }

            return "Data transfer to scale";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to {0} ապրանքը {1} չափման միավորով գծիկավոր կոդ չունի.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string BarCodeWithUnitDoesNotExist {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "{0} ապրանքը {1} չափման միավորով գծիկավոր կոդ չունի";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Товар {0} не имеет штрих-кода с единицей измерения {1}";
            }

            return "Product {0} does not have a barcode with unit of measure {1}";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to CAS CL (ուղիղ կապ).
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CasDirectConnection {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "CAS CL (ուղիղ կապ)";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "CAS CL (прямое подключение)";
            }

            return "CAS CL (direct connection)";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Հնարավոր չէ ավելացնել {0} օֆլայն ռեժիմում.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CurrentOperationIsNotAvailableInOfflineMode {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Հնարավոր չէ ավելացնել {0} օֆլայն ռեժիմում";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Невозможно добавить {0} в офлайн режиме";
            }

            return "Unable to add {0} in offline mode";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Կոդը կշեռքում.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string CodeInScale {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կոդը կշեռքում";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Код на весах";
            }

            return "Code on scale";
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Կշեռքին միանալու սխալ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public static string ConnectionError {
        get {
            if (QuataVik.SME.Common.LanguageService.IsArmenian)
            {
                return "Կշեռքին միանալու սխալ";
            }
            if (QuataVik.SME.Common.LanguageService.IsRussian)
            {
                return "Ошибка подключения к терминалу";
            }

            return "Connection error";
        }
    }
}
}
