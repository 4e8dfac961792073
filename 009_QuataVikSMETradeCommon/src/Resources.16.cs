/*
 * Supplies interface labels, prompts and error messages in Armenian, Russian or English through
 * read-only static properties. Every getter tests LanguageService.IsArmenian first, then
 * LanguageService.IsRussian, and otherwise returns English. So Armenian wins if both flags are
 * true, and any other language state falls through to English. Nothing is cached: each read runs
 * the tests again, so text read after a language switch follows the new setting, while text a
 * caller has already stored keeps the old language. Several texts carry composite-format
 * placeholders such as {0} and {1}, which string.Format fills from the caller's arguments.
 */
using QuataVik.SME.Common;


namespace QuataVik.SME.Trade.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Plain label with no placeholders, so it can be shown exactly as returned. The Armenian
        /// and Russian versions are abbreviated with a trailing period, while the English one is
        /// short words without abbreviation marks.
        /// </summary>
        public static string AQCheck
        {
            get
            {
                // The order of these tests decides the result. A state where IsArmenian is true
                // never reaches the IsRussian test, and the final else covers every remaining
                // state. So the getter returns a non-null literal in every case, never an empty
                // string.
                if (LanguageService.IsArmenian)
                    return "Քան. ստուգում";
                else if (LanguageService.IsRussian)
                    return "Пров. количество";
                else
                    return "Check Qty";
            }
        }
       
        /// <summary>
        /// Two placeholders: by the Armenian and English wording, {0} is the grouped document's
        /// name and {1} the kind of source documents. For example, string.Format with X and Y gives
        /// the English text Grouped X document can only be created on the basis of "Y" documents.
        /// Supplying fewer than two arguments makes string.Format throw FormatException.
        /// </summary>
        public static string ErrDifferentDocTypeNotAllowedForDocuments
        {
            get
            {
                // Escaped backslash-quotes put literal double quotes into the returned text. The
                // branches do not quote the same placeholders: Russian quotes only {0}, and
                // English quotes only {1}.
                if (LanguageService.IsArmenian)
                    return "\"{0}\" փաստաթուղթը խմբային եղանակով կարող է ստեղծվել միայն \"{1}\" փաստաթղթերի հիման վրա:";
                else if (LanguageService.IsRussian)
                    return "Сводный документ \"{0}\" можно создать только на основе документов {1}:" ;
                else
                    return "Grouped {0} document can only be created on the basis of \"{1}\" documents.";
            }
        }

        /// <summary>
        /// The only placeholder is {0}, the document's name, so one format argument is enough.
        /// string.Format ignores any extra arguments.
        /// </summary>
        public static string ErrDifferentContractTypeNotAllowedForDocument
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" փաստաթուղթը չի կարող ստեղծվել տարբեր պայմանագրեր ունեցող տողերի հիման վրա";
                else if (LanguageService.IsRussian)
                    return "Документ \"{0}\" невозможно создать на основе строк с разными договорами" ;
                else
                    return "\"{0}\" document cannot be created on the basis of lines with different contracts";
            }
        }

        /// <summary>
        /// Fixed text with no braces, so passing it through string.Format returns it unchanged,
        /// whatever arguments are given.
        /// </summary>
        public static string ErrDraftStateDocNotAllowedForMTIncomeCashOut
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ԴԵՕ փաստաթուղթ չի կարող ստեղծվել սևագիր փաստաթղթերի հիման վրա";
                else if (LanguageService.IsRussian)
                    return "Документ РКО невозможно создать на основе черновых документы" ;
                else
                    return "CashOut document cannot be created on the basis of draft documents.";
            }
        }
                
      
        /// <summary>
        /// By all three texts, {0} is the automatic refresh interval in minutes. With an argument
        /// of 5, the English branch yields Automatically update lists of partner and contracts
        /// every 5 minute. The unit word is literal text and does not change with the number.
        /// </summary>
        public static string PartContractsCacheRefreshByTimer
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ավտոմատ թարմացնել գործընկերների և պայմանագրերի ընտրման ցուցակները յուրաքանչյուր {0} րոպեն մեկ";
                else if (LanguageService.IsRussian)
                    return "Обновлять автоматически списки подбора партнеров и договоров каждые {0} минут" ;
                else
                    return "Automatically update lists of partner and contracts every {0} minute";
            }
        }

        /// <summary>
        /// Label for a refresh choice covering both products and partners. The two properties after
        /// it cover each list on its own.
        /// </summary>
        public static string RefreshLsits
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապրանքների և գործ. ցուցակներ";
                else if (LanguageService.IsRussian)
                    return "Список товаров и партнеров" ;
                else
                    return "Products and partners lists";
            }
        }

        /// <summary>
        /// Unlike most texts here, this one and RefreshPartners start with a lower-case letter in
        /// all three languages. Callers that show them on their own get an uncapitalised first
        /// word.
        /// </summary>
        public static string RefreshMT
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ապրան. ցուցակը";
                else if (LanguageService.IsRussian)
                    return "список товаров" ;
                else
                    return "products list";
            }
        }

        /// <summary>
        /// Same shape as RefreshMT: a lower-case phrase in every branch that names the partners
        /// list only.
        /// </summary>
        public static string RefreshPartners
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "գործընկ. ցուցակը";
                else if (LanguageService.IsRussian)
                    return "список партнеров" ;
                else
                    return "partners list";
            }
        }        
        
        /// <summary>
        /// Each branch ends with a literal percent sign. In composite formatting, % outside braces
        /// is ordinary text, so it survives string.Format unchanged.
        /// </summary>
        public static string VariancePercent
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Շեղմ. %";
                else if (LanguageService.IsRussian)
                    return "Откл. %" ;
                else
                    return "Dev. %";
            }
        }

        /// <summary>
        /// The escaped quotes make the returned text contain literal double quotes around the
        /// column title in each language.
        /// </summary>
        public static string ShowLastPurchasePrices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ \"Վերջին ձեռքբերման գին\" սյունը";
                else if (LanguageService.IsRussian)
                    return "Показывать колонку \"Цена последней закупки\"" ;
                else
                    return "Show \"Last Purchase Price\" column";
            }
        }

        /// <summary>
        /// Label for a history view over directories. Directory, below, returns text about
        /// directory types rather than a single directory, so pick between them by the returned
        /// text, not the property name.
        /// </summary>
        public static string DirectoriesLog
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղեկատուների պատմություն";
                else if (LanguageService.IsRussian)
                    return "История справочников" ;
                else
                    return "History of directories";
            }
        }

        /// <summary>
        /// Despite the singular name, every branch returns a phrase meaning types of directories.
        /// </summary>
        public static string Directory
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղեկատուների տեսակներ";
                else if (LanguageService.IsRussian)
                    return "Типы справочников" ;
                else
                    return "Types of directories";
            }
        }

        /// <summary>
        /// The English branch ends with a space after the last word, and that space is part of the
        /// returned string. The Armenian and Russian branches have no trailing space.
        /// </summary>
        public static string RetailAccounting
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պահեստում ապրանքների մնացորդների հաշվառում մանրածախ գներով";
                else if (LanguageService.IsRussian)
                    return "Учет остатков товаров по розничным ценам" ;
                else
                    return "Products' accounting by retail prices in storage ";
            }
        }

        /// <summary>
        /// Quotes the RetailAccounting setting by name inside escaped quotes. The Armenian and
        /// Russian quoted parts match RetailAccounting's text word for word, but the English quoted
        /// part is worded differently from RetailAccounting's English label. Editing one of these
        /// properties does not change the other.
        /// </summary>
        public static string RetailAccountingDeactivateErr
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"Պահեստում ապրանքների մնացորդների հաշվառում մանրածախ գներով\" դրոշակը հնարավոր չէ ապաակտիվացնել, քանի որ պահոցում կիրառվում է մանրածախ հաշվառում:";
                else if (LanguageService.IsRussian)
                    return "Флажок \"Учет остатков товаров по розничным ценам\" невозможно деактивировать, так как в БД используется розничный учет." ;
                else
                    return "The flag \"Accounting of products by retail prices\" cannot be deactivated, because there is accounting data by retail prices.";
            }
        }

        /// <summary>
        /// Option label with a parenthesised qualifier in each language and no placeholders. The
        /// parentheses are literal text.
        /// </summary>
        public static string CashOutOpTypeByPlCard
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պլաստիկ քարտին վերադարձ (անկանխ. կանխ. ՀԴՄ կտրոնի տպում)";
                else if (LanguageService.IsRussian)
                    return "Возврат на пластиковую карту (печать чека ККМ на безнал. аванс)" ;
                else
                    return "Return to the plastic card (Print ECR receipt - return of non-cash prepayment)";
            }
        }

        /// <summary>
        /// Permission text with no placeholders. Armenian and Russian name a product receipt, while
        /// English calls it a Sales Bill.
        /// </summary>
        public static string AllowPrintMTCheck
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թույլ տալ տպել ապրանքային կտրոն";
                else if (LanguageService.IsRussian)
                    return "Разрешить напечатать товарный чек" ;
                else
                    return "Allow to print Sales Bill";
            }
        }

        /// <summary>
        /// Pairs with UpdateLatestPurchasePrices below: this text limits the action to the current
        /// row, while that one names no row.
        /// </summary>
        public static string UpdateCurrentRowLatestPurchasePrices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թարմացնել ընթացիկ տողի վերջին ձեռքբերման գինը";
                else if (LanguageService.IsRussian)
                    return "Обновить цену последней закупки для текущей строки" ;
                else
                    return "Update the last purchase price of the current row";
            }
        }

        /// <summary>
        /// Text for updating last purchase prices without a row qualifier. It is the broader
        /// counterpart of UpdateCurrentRowLatestPurchasePrices.
        /// </summary>
        public static string UpdateLatestPurchasePrices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թարմացնել վերջին ձեռքբերման գները";
                else if (LanguageService.IsRussian)
                    return "Обновить цену последней закупки";
                else
                    return "Update last purchase prices";
            }
        }

        /// <summary>
        /// Hint text that names the Enter, F8 and F9 keys in every language. The Russian branch
        /// leaves out the Code and Name button words that the other two include. Any change to the
        /// keys it mentions has to be made in all three branches.
        /// </summary>
        public static string BarCodeNameAndCodeInputNullText
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մուտքագրեք գծ․ կոդը և սեղմեք Enter կամ ապրանքի կոդը և Կոդ (F8) կոճակը կամ ապր. անվանումը և Անվ. (F9) կոճակը";
                else if (LanguageService.IsRussian)
                    return "Введите штрих код и нажмите на Enter, или код товара и нажмите (F8), или наименование товара и нажмите (F9)" ;
                else 
                    return "Input barcode and press Enter or product code and Code (F8) button or product name and Name (F9) button";
            }
        }
        
        /// <summary>
        /// Caption for discount scheduling by day and hour. No placeholders.
        /// </summary>
        public static string DiscountDaysHours
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զեղչի օրեր և ժամեր";
                else if (LanguageService.IsRussian)
                    return "Дни и часы скидок" ;
                else
                    return "Discount days and hours";
            }
        }
        
        /// <summary>
        /// {0} is the day the message refers to. The text says the start time is later than the end
        /// time, so it fits a check where start exceeds end for that day. With an argument of 3,
        /// the English branch yields Beginning time is greater than final time, day 3.
        /// </summary>
        public static string WrongTimePeriod
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկզբի ժամը մեծ է ավարտի ժամից, օր` {0}";
                else if (LanguageService.IsRussian)
                    return "Время начала больше, чем время окончания, день {0}" ;
                else
                    return "Beginning time is greater than final time, day {0}";
            }
        }

        /// <summary>
        /// {0} is the name of the discount condition, quoted with escaped quotes. The text ties
        /// that condition to the Sale (Bill) document only.
        /// </summary>
        public static string ConditionOnlyForMTBill
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" պայմանով զեղչ կարելի է սահմանել միայն Վաճառք (Կտրոն) փաստաթղթի համար";
                else if (LanguageService.IsRussian)
                    return "Условие \"{0}\" может назначаться только для документа Продажа (Чек)" ;
                else
                    return "You could define discount condition \"{0}\" only for Sale (Bill)";
            }
        }

        /// <summary>
        /// Permission label with no placeholders. The English text reads as an action rather than a
        /// permission, unlike the Armenian and Russian texts.
        /// </summary>
        public static string AllowShowAvailability
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թույլ տալ տեսնել առկայությունը";
                else if (LanguageService.IsRussian)
                    return "Разрешить просмотр остатков";
                else
                    return "Display stock availability";
            }
        }
        
        /// <summary>
        /// Journal title with no placeholders. It uses the abbreviations ՀՄ, ОС and FA in the three
        /// languages.
        /// </summary>
        public static string FATransportationDocuments
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀՄ տեղափոխման փաստաթղթերի մատյան";
                else if (LanguageService.IsRussian)
                    return "Журнал документов по перемещению ОС";
                else
                    return "FA transportation documents journal";
            }
        }

        /// <summary>
        /// Journal title. Its English text names sales invoices, and its Russian text names issued
        /// invoices.
        /// </summary>
        public static string WriteOffTaxInvoicesJournal
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դուրս գրված հաշիվների մատյան";
                else if (LanguageService.IsRussian)
                    return "Журнал выписанных счетов";
                else
                    return "Sales invoices journal";
            }
        }

        /// <summary>
        /// Caption with no placeholders for choosing where imported data comes from.
        /// </summary>
        public static string ImportSorce
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներմուծման աղբյուր";
                else if (LanguageService.IsRussian)
                    return "Источник импорта";
                else
                    return "Source of import";
            }
        }

        /// <summary>
        /// Validation message with no placeholders. It reports only that the document type is
        /// missing, not which document.
        /// </summary>
        public static string DocTypeNotSpecified
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթի տեսակը նշված չէ";
                else if (LanguageService.IsRussian)
                    return "Тип документа не указан";
                else
                    return "Document type is not specified";
            }
        }

        /// <summary>
        /// Period caption for issue dates. Its English text, Issued period, is shorter than the
        /// Armenian and Russian versions.
        /// </summary>
        public static string SubmissionDatePeriod
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դուրս գրման ժամանակահատված";
                else if (LanguageService.IsRussian)
                    return "Период списания";
                else
                    return "Issued period";
            }
        }
        
        /// <summary>
        /// Period caption for delivery or supply dates. It pairs with SubmissionDatePeriod as a
        /// second date-range label.
        /// </summary>
        public static string SupplyDatePeriod
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մատակարարման ժամանակահատված";
                else if (LanguageService.IsRussian)
                    return "Пеиод доставки";
                else
                    return "Delivery period";
            }
        }

        /// <summary>
        /// Lower-case phrase in all three branches, so it reads as a fragment rather than a
        /// stand-alone caption.
        /// </summary>
        public static string WithImage
            {
                get
                {
                    if (LanguageService.IsArmenian)
                        return "նկարով";
                    else if (LanguageService.IsRussian)
                        return "с изображением";
                    else
                        return "with image";
                }
            }
        /// <summary>
        /// Capitalised label with no placeholders, identical in shape to the neighbouring getters.
        /// </summary>
        public static string OldVersion
            {
                get
                {
                    if (LanguageService.IsArmenian)
                        return "Հին տարբերակ";
                    else if (LanguageService.IsRussian)
                        return "Старая версия";
                    else
                        return "Old version";
                }
            }
        /// <summary>
        /// Setting label saying that a taxpayer identification number is optional. The
        /// abbreviations differ by language: ՀՎՀՀ, ИНН and TIN.
        /// </summary>
        public static string TaxCodeIsNotRequired
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀՎՀՀ ունենալը պարտադիր չէ";
                else if (LanguageService.IsRussian)
                    return "Не обязательно иметь ИНН";
                else
                    return "TIN is not required";
            }
        }
        /// <summary>
        /// Message with no placeholders that compares two customer fields and points the user to
        /// the Return (Bill) document instead.
        /// </summary>
        public static string DifferentPrepaymentPartner
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գնորդ և Կանխավճարի մարման գնորդ դաշտերը տարբերվում են: Անհրաժեշտ է օգտագործել Վերադարձ (Կտրոն) փաստաթուղթը";
                else if (LanguageService.IsRussian)
                    return "Покупатель и Покупатель зачет аванса различаются. Необходимо использовать документ Возврат (Чек)";
                else
                    return "Customer and Customer prepayment redemption are different. You must use the document Return (Bill)";
            }
        }
        /// <summary>
        /// No placeholders, so neither prepayment amount being compared appears in the message. A
        /// caller that wants the figures shown has to add them itself.
        /// </summary>
        public static string ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վերադարձվող կանխավճարի գումարը մեծ է հիմք փաստաթղթի կանխավճարի գումարից";
                else if (LanguageService.IsRussian)
                    return "Сумма возврата аванса больше суммы аванса документа основания";
                else
                    return "Returning prepayment amount is greater than prepayment amount in base document";
            }
        }
        /// <summary>
        /// {0} is the product type that was not found. The Armenian branch places {0} after the
        /// words for the product, and the other two place it after the words Product type.
        /// </summary>
        public static string TypeDoesNotExist
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապրանքի համար {0} տեսակ գոյություն չունի";
                else if (LanguageService.IsRussian)
                    return "Тип продукта {0} не существует";
                else
                    return "Product type {0} does not exist";
            }
        }
        /// <summary>
        /// Fixed message with no placeholders, tying the retail storage case to the Sales (Invoice)
        /// document.
        /// </summary>
        public static string CanNotCreateDocWithRetailStorage
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մանրածախ պահեստի դեպքում հնարավոր չէ ստեղծել Վաճառք (Հաշիվ-Ապրանքագիր) փաստաթուղթ";
                else if (LanguageService.IsRussian)
                    return "В случае с розничным складом создание документа Продажи (Счет-фактура) невозможно";
                else
                    return "In the case of a retail storage, it is impossible to create a Sales (Invoice) document";
            }
        }
        /// <summary>
        /// Worded as a yes/no question ending in Continue?, so the text suits a confirmation prompt
        /// rather than a plain error.
        /// </summary>
        public static string PartnerBelongToPartGroup
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունեն տվյալ գործընկերոջ խմբին պատկանող գործընկերներ: Շարունակե՞լ:";
                else if (LanguageService.IsRussian)
                    return "Есть партнеры, принадлежащие к данной группе партнеров. Продолжить?";
                else
                    return "There are partners belonging to this group of partners. Continue?";
            }
        }
        /// <summary>
        /// Same question form as PartnerBelongToPartGroup, but about goods or services in a group.
        /// </summary>
        public static string ProductBelongToGroup
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունեն տվյալ խմբին պատկանող ապրանքներ կամ ծառայություններ: Շարունակե՞լ:";
                else if (LanguageService.IsRussian)
                    return "Есть товары или услуги, принадлежащие к этой группе. Продолжить?";
                else
                    return "There are goods or services belonging to this group. Continue?";
            }
        }
        /// <summary>
        /// Its English text is identical to AvgPrice's English text, while the Armenian and Russian
        /// texts differ between the two.
        /// </summary>
        public static string SalesAveragePrice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վաճառքների միջին գին";
                else if (LanguageService.IsRussian)
                    return "Средняя цена продаж";
                else
                    return "Average Sales Price";
            }
        }
        /// <summary>
        /// Same English text as SalesAveragePrice. Only the Armenian and Russian branches tell the
        /// two properties apart, using the singular sale instead of the plural sales.
        /// </summary>
        public static string AvgPrice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վաճառքի միջին գին";
                else if (LanguageService.IsRussian)
                    return "Средняя цена продажи";
                else
                    return "Average Sales Price";
            }
        }
        /// <summary>
        /// Caption with no placeholders for how average prices are formed.
        /// </summary>
        public static string AvgPricesFormation
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միջին գնի ձևավորում";
                else if (LanguageService.IsRussian)
                    return "Формирование средней цены";
                else
                    return "Average price formation";
            }
        }
        /// <summary>
        /// Label with no placeholders. The returned English text is exactly as written here.
        /// </summary>
        public static string AvgPriceType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միջին գնի տեսակ";
                else if (LanguageService.IsRussian)
                    return "Тип средней цены";
                else
                    return "Type of avarage price";
            }
        }
        /// <summary>
        /// Label for choosing the kind of discounted price. No placeholders.
        /// </summary>
        public static string DicountPriceType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զեղչված գնի տեսակ";
                else if (LanguageService.IsRussian)
                    return "Тип скидочной цены";
                else
                    return "Discount price type";
            }
        }
        /// <summary>
        /// Message with no placeholders about totals that do not match.
        /// </summary>
        public static string InconsistencyInTotal
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընդհանուր գումարների անհամապատասխանություն";
                else if (LanguageService.IsRussian)
                    return "Несоответствие общих сумм";
                else
                    return "Total amounts discrepancy";
            }
        }
        /// <summary>
        /// The returned text speaks of applying an external module in every language, not of a
        /// script.
        /// </summary>
        public static string UseScriptInDiscount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Կիրառել արտաքին մոդուլ";
                else if (LanguageService.IsRussian)
                    return "Применить внешний модуль";
                else
                    return "Apply external module";
            }
        }
        /// <summary>
        /// Caption for an integrity check that compares amounts in document lists with the products
        /// operations journal. No placeholders.
        /// </summary>
        public static string MTSummIntegrityCheck
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթերի ցուցակների և ապրանքների գործողությունների մատյանի գումարների ամբողջականության ստուգում";
                else if (LanguageService.IsRussian)
                    return "Проверка целостности сумм списков документов и журнала операций товаров";
                else
                    return "Checking the integrity of the amounts of document lists and the products operations journal";
            }
        }
        /// <summary>
        /// By the Armenian and English wording, {0} is the document and {1} the product code. The
        /// Russian text names {1} before {0}, but the indices still bind to the same arguments, so
        /// callers pass the document first in every language. For example, D7 and 101 give English
        /// text naming good with code "101" of document "D7".
        /// </summary>
        public static string MTSummIntegrityErr
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" փաստաթղթի \"{1}\" կոդով ապրանքի ընդհանուր գումարի անհամապատասխանություն փաստաթղթի ցուցակում և գործողությունների մատյանում";
                else if (LanguageService.IsRussian)
                    return "Несоответствие общей суммы товара кодом \"{1}\" документа \"{0}\" в списке документа и в журнале действий"; 
                else
                    return "Discrepancy between the total amount of good with code \"{1}\" of document \"{0}\" in the document list and in the operations journal";
            }
        }
        /// <summary>
        /// Two placeholders joined by a dash with spaces, plus a trailing space in every branch.
        /// For example, arguments A and B give Barcodes, A - B with the trailing space kept.
        /// </summary>
        public static string MTBarCodes
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գծիկավոր կոդեր, {0} - {1} ";
                else if (LanguageService.IsRussian)
                    return "Штрихкоды, {0} - {1} ";
                else
                    return "Barcodes, {0} - {1} ";
            }
        }

        /// <summary>
        /// {0} is the kitting document's identifier. The Armenian branch does not name the document
        /// kind, while Russian and English do.
        /// </summary>
        public static string ComplectationsWithServices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "{0} փաստաթուղթը պարունակում է ծառայության տող";
                else if (LanguageService.IsRussian)
                    return "Документ комплектации {0} содержит строку услуги";
                else
                    return "Kitting document {0} contains a service row";
            }
        }

        /// <summary>
        /// Option label with no placeholders for proportional distribution.
        /// </summary>
        public static string IsDistrInProportion
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բաշխել համամասնորեն";
                else if (LanguageService.IsRussian)
                    return "Распределить пропорционально";
                else
                    return "Distribute proportionately";
            }
        }

        /// <summary>
        /// By the Armenian wording, {0} is the partner and {1} the contract. Russian and English
        /// mention {1} first, but arguments are still passed partner first, then contract.
        /// </summary>
        public static string ContractCurrNotSame
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" գործընկերոջ \"{1}\" պայմանագրի արժույթը սխալ է նշված";
                else if (LanguageService.IsRussian)
                    return "Валюта контракта \"{1}\" партнера \"{0}\" указано неверно";
                else
                    return "The currency of \"{1}\" contract  of \"{0}\" partner is incorrect";
            }
        }

        /// <summary>
        /// Plain label with no placeholder. InitialPriceWirhCurr below is the variant that takes
        /// one argument.
        /// </summary>
        public static string InitialPrice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկզբնական գին";
                else if (LanguageService.IsRussian)
                    return "Начальная цена";
                else
                    return "Original price";
            }
        }

        /// <summary>
        /// {0} is the value that follows with in the English text. The Armenian branch attaches a
        /// suffix straight after {0} with no space, so the argument is joined to it directly.
        /// </summary>
        public static string InitialPriceWirhCurr
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկզբնական գին {0}-ով";
                else if (LanguageService.IsRussian)
                    return "Начальная цена с {0}";
                else
                    return "Original price with {0}";
            }
        }

        /// <summary>
        /// Plain label with no placeholder. InitialSummWirhCurr below is the one-argument variant.
        /// </summary>
        public static string InitialSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկզբնական գումար";
                else if (LanguageService.IsRussian)
                    return "Начальная сумма";
                else
                    return "Original amount";
            }
        }

        /// <summary>
        /// Same shape as InitialPriceWirhCurr, with one placeholder {0}. The Russian branch has two
        /// spaces before {0}, and they stay in the result.
        /// </summary>
        public static string InitialSummWirhCurr
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկզբնական գումար {0}-ով";
                else if (LanguageService.IsRussian)
                    return "Начальная сумма с  {0}";
                else
                    return "Original amount with {0}";
            }
        }

        /// <summary>
        /// Card status message. All three branches end with sentence punctuation.
        /// </summary>
        public static string CardIsCanceled
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Քարտը կասեցված է:";
                else if (LanguageService.IsRussian)
                    return "Карта аннулирована.";
                else
                    return "The card has been canceled.";
            }
        }

        /// <summary>
        /// Explains the invalid card by the sale date falling outside the card's validity period.
        /// No placeholders, so the dates are not shown.
        /// </summary>
        public static string CardIsNotValid
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Քարտը վավեր չէ (վաճառքի ամսաթիվը դուրս է վավերականության ժամանակահատվածից)։";
                else if (LanguageService.IsRussian)
                    return "Карта недействительна (дата продажи вне периода действия).";
                else
                    return "The card is not valid (sale date is out of validation period).";
            }
        }

        /// <summary>
        /// Label with no placeholders.
        /// </summary>
        public static string ReportType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվետվության տեսակ";
                else if (LanguageService.IsRussian)
                    return "Тип отчёта";
                else
                    return "Report type";
            }
        }

        /// <summary>
        /// The zero is literal text, not a placeholder, so it appears as 0 whatever the caller
        /// passes.
        /// </summary>
        public static string ReturnByPrePaySumMustBeZero
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վերադարձի դեպքում կանխավճարի գումարը պետք է լինի 0";
                else if (LanguageService.IsRussian)
                    return "В случае возврата сумма предоплаты должна быть 0";
                else
                    return "In case of return, the prepayment amount should be 0";
            }
        }

        /// <summary>
        /// Option text for one identity document kind. Its parenthesis names the holder's
        /// citizenship in each language.
        /// </summary>
        public static string RussianPassport
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օտարերկրյա անձնագիր (ՌԴ քաղաքացի)";
                else if (LanguageService.IsRussian)
                    return "Паспорт иностранного гражданина (гражданин РФ)";
                else
                    return "Passport issued by foreign country (RF citizen)";
            }
        }
        /// <summary>
        /// Caption for the identity document kind field. The Russian text leaves out the word type.
        /// </summary>
        public static string IDDocType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անձը հաստատող փաստաթղթի տեսակ";
                else if (LanguageService.IsRussian)
                    return "Документ, удостоверяющий личность";
                else
                    return "ID document type";
            }
        }

        /// <summary>
        /// Capitalised stand-alone label. The Wirh properties above put a with-phrase after an
        /// argument instead.
        /// </summary>
        public static string WithCurrency
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արժույթով";
                else if (LanguageService.IsRussian)
                    return "В валюте";
                else
                    return "In currency";
            }
        }

        /// <summary>
        /// Label with no placeholders.
        /// </summary>
        public static string TerminalCode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տերմինալի կոդ";
                else if (LanguageService.IsRussian)
                    return "Код терминала";
                else
                    return "Terminal code";
            }
        }

        /// <summary>
        /// The Russian and English branches return the same text, so only the IsArmenian test
        /// changes the result here.
        /// </summary>
        public static string ProgramNameStart
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀԾ-Խանութ";
                else if (LanguageService.IsRussian)
                    return "AS-Shop";
                else
                    return "AS-Shop";
            }
        }

        /// <summary>
        /// The text stops mid-phrase and has no placeholder. string.Format adds nothing to it, and
        /// whatever completes the sentence is not supplied by this property.
        /// </summary>
        public static string TrialModeTimeEndDay
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անվճար ժամանակահատվածի ավարտին մնացել է";
                else if (LanguageService.IsRussian)
                    return "Ваш бесплатный пробный период заканчивается";
                else
                    return "Your free trial will expire in";
            }
        }

        /// <summary>
        /// The Russian and English branches end with a period, and the Armenian one does not.
        /// </summary>
        public static string TrialModeTimeEnded
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անվճար ժամանակահատվածը ավարտվել է";
                else if (LanguageService.IsRussian)
                    return "Ваш бесплатный пробный период закончился.";
                else
                    return "Your free trial has expired.";
            }
        }

        /// <summary>
        /// Setting label about checking that a product's marking matches its barcode. No
        /// placeholders.
        /// </summary>
        public static string CheckMarkingAndBarCode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստուգել դրոշմանիշի և գծիկավոր կոդի համապատասխանությունը";
                else if (LanguageService.IsRussian)
                    return "Проверять соответствие маркировки и штрихкода";
                else
                    return "Check compliance of products marking and barcode";
            }
        }

        /// <summary>
        /// Prompt label with no placeholders.
        /// </summary>
        public static string ChooseOnlineStore
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընտրել օնլայն խանութը";
                else if (LanguageService.IsRussian)
                    return "Выбрать онлайн-магазин";
                else
                    return "Choose online store";
            }
        }

        /// <summary>
        /// Uses the same abbreviations as ProgramNameStart: ՀԾ in Armenian and AS otherwise. A
        /// change to the program's short name means editing this text, UnitInTrade and
        /// ProgramNameStart together.
        /// </summary>
        public static string CodeInTrade
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀԾ կոդ";
                else if (LanguageService.IsRussian)
                    return "AS код";
                else
                    return "AS code";
            }
        }

        /// <summary>
        /// Caption with no placeholders. The Russian text is singular while the English one is
        /// plural.
        /// </summary>
        public static string Connections
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միացումներ";
                else if (LanguageService.IsRussian)
                    return "Подключение";
                else
                    return "Connections";
            }
        }

        /// <summary>
        /// Caption for importing an online store's product list. No placeholders.
        /// </summary>
        public static string ImportGoodsFromOnlineStores
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութի ապրանքացանկի ներմուծում";
                else if (LanguageService.IsRussian)
                    return "Загрузка списка товаров онлайн-магазина";
                else
                    return "Import online store product list";
            }
        }

        /// <summary>
        /// The English and Russian texts say connection settings, matching the Connections
        /// caption's wording.
        /// </summary>
        public static string IntegrationSettings
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համակցման կարգավորումներ";
                else if (LanguageService.IsRussian)
                    return "Настройки подключения";
                else
                    return "Connection settings";
            }
        }

        /// <summary>
        /// Action label. MatchWith below is the by-variant, meant to be followed by a criterion.
        /// </summary>
        public static string Match
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համապատասխանեցնել";
                else if (LanguageService.IsRussian)
                    return "Сопоставить";
                else
                    return "Match";
            }
        }

        /// <summary>
        /// Ends with a preposition in every branch, so the text needs something placed after it to
        /// read as a full phrase.
        /// </summary>
        public static string MatchWith
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համաատասխանեցնել ըստ";
                else if (LanguageService.IsRussian)
                    return "Сопоставить по";
                else
                    return "Match by";
            }
        }

        /// <summary>
        /// The Armenian and English texts speak of product lists, and the Russian one of products
        /// of one store.
        /// </summary>
        public static string OnlineStoresGoods
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութների ապրանքացանկեր";
                else if (LanguageService.IsRussian)
                    return "Товары онлайн-магазина";
                else
                    return "Online store product list";
            }
        }

        /// <summary>
        /// Label with no placeholders.
        /// </summary>
        public static string ProductsAndBalances
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապրանքներ և մնացորդներ";
                else if (LanguageService.IsRussian)
                    return "Товары и остатки";
                else
                    return "Products and balances";
            }
        }

        /// <summary>
        /// The same word in all three languages, transliterated in Armenian and Russian.
        /// </summary>
        public static string Token
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Թոկեն";
                else if (LanguageService.IsRussian)
                    return "Токен";
                else
                    return "Token";
            }
        }

        /// <summary>
        /// Combines the program's short name with a unit-of-measure abbreviation. Like CodeInTrade,
        /// it uses ՀԾ in Armenian and AS otherwise.
        /// </summary>
        public static string UnitInTrade
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ՀԾ չ/մ";
                else if (LanguageService.IsRussian)
                    return "AS ед. изм.";
                else
                    return "AS m/u";
            }
        }

        /// <summary>
        /// Singular counterpart of OnlineStoresGoods, naming one online store product.
        /// </summary>
        public static string OnlineStoreGood
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութի ապրանք";
                else if (LanguageService.IsRussian)
                    return "Товар онлайн-магазина";
                else
                    return "Online store product";
            }
        }
        /// <summary>
        /// Caption with no placeholders. It is singular in every language although the property
        /// name is plural.
        /// </summary>
        public static string EditDiscounts
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զեղչի խմբագրում";
                else if (LanguageService.IsRussian)
                    return "Редактирование скидки";
                else
                    return "Discount editing";
            }
        }
    }
}
