/*
 * Supplies user-facing text for trade features, each as a read-only static property of the partial
 * Resources class. The texts cover online-shop balance sync logging, buyer registration, printing,
 * point-of-sale and sales totals, discounts, storage captions, module descriptions and quantity
 * checks. Every getter picks one of three literals at the moment it is read: Armenian if
 * LanguageService.IsArmenian is true, otherwise Russian if LanguageService.IsRussian is true,
 * otherwise English. Nothing is cached, so the next read after a language change returns the new
 * language. Several texts hold indexed composite-format slots such as {0} and {1}, which
 * string.Format fills; a literal brace added to such a text would have to be doubled.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Log text for calculating product balances from the database. The single {0} slot takes
        /// the result, so formatting it with "OK" gives "Calculation of product balances from
        /// database , result (OK)" in English.
        /// </summary>
        public static string CalcNewRemsFromDB
        {
            get
            {
                // Armenian is tested before Russian, so if both flags were true the Armenian text
                // would be returned. English is the fallback when neither flag is set. Every
                // branch is a string literal, so the getter never returns null; the same order
                // holds for every property below.
                return LanguageService.IsArmenian
                    ? "Ապրանքների մնացորդների հաշվարկ տվյալների պահոցից, արդյունք({0})"
                    : LanguageService.IsRussian
                        ? "Расчет остатков продуктов из базы данных, результат ({0})"
                        : "Calculation of product balances from database , result ({0})";
            }
        }

        /// <summary>
        /// Log text for comparing current balances with the goods sent by the latest
        /// synchronization. It has the same "result ({0})" tail as the other sync entries, so
        /// callers pass one argument.
        /// </summary>
        public static string LastProductsRemsStateComparison
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Վերջին համաժամանակեցման արդյունքում ուղարկված ապրանքների հետ համեմատում, արդյունք({0})"
                    : LanguageService.IsRussian
                        ? "Сравнение с товарами, отправленными в результате последней синхронизации, результат ({0})"
                        : "Comparison with goods sent as a result of recent synchronization, result ({0})";
            }
        }

        /// <summary>
        /// Log text for fetching the goods sent by the last synchronization. {0} carries the
        /// result. Only the wording differs from LastProductsRemsStateComparison, so choose between
        /// them by the step being logged.
        /// </summary>
        public static string LastProductsRemsSynchronizationStateCalled
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Վերջին համաժամանակեցման արդյունքում ուղարկված ապրանքների կանչ, արդյունք({0})"
                    : LanguageService.IsRussian
                        ? "Вызов товаров, отправленных в результате последней синхронизации, результат ({0})"
                        : "Call of products sent as a result of the last synchronization, result ({0})";
            }
        }

        /// <summary>
        /// The word "Hidden" stays untranslated inside the Armenian and Russian texts. {0} receives
        /// the result of editing hidden products in the cloud.
        /// </summary>
        public static string OnlineShopMakingHiddens
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Hidden ապրանքների խմբագրում ամպում, արդյունք({0})"
                    : LanguageService.IsRussian
                        ? "Редактирование hidden продуктов в облаке, результат ({0})"
                        : "Hidden products editing in the cloud, result ({0})";
            }
        }

        /// <summary>
        /// No placeholder, so it can be shown or logged as it is. Its text marks the end of balance
        /// synchronization and matches OnlineShopSyncStart except for the start/end word.
        /// </summary>
        public static string OnlineShopSyncEnd
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ապրանքների մնացորդների համաժամանակեցման ավարտ"
                    : LanguageService.IsRussian
                        ? " Конец синхронизации остатков продуктов"
                        : "End of products balances synchronization";
            }
        }

        /// <summary>
        /// No placeholder. Its text marks the start of balance synchronization, the counterpart of
        /// OnlineShopSyncEnd.
        /// </summary>
        public static string OnlineShopSyncStart
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ապրանքների մնացորդների համաժամանակեցման սկիզբ"
                    : LanguageService.IsRussian
                        ? "Начало синхронизации остатков продуктов"
                        : "Start of products balances synchronization";
            }
        }

        /// <summary>
        /// Short label that keeps "Timer" untranslated in the Armenian and Russian texts. Next to
        /// OnlineShopUserActivity, it tells timer-driven activity apart from user-driven activity.
        /// </summary>
        public static string OnlineShopTimerActivity
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Timer-ի ակտիվություն"
                    : LanguageService.IsRussian
                        ? "Активность Timer-а"
                        : "Timer activity";
            }
        }

        /// <summary>
        /// {0} receives the result of moving synchronized balances to the cloud. It follows the
        /// same "result ({0})" pattern as the other sync log entries.
        /// </summary>
        public static string SyncronizedProductsSendingToCloud
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Համաժամանակեցված ապրանքների մնացորդների տեղափոխում դեպի ամպ, արդյունք({0})"
                    : LanguageService.IsRussian
                        ? "Перенос синхронизированных остатков продуктов в облако, результат ({0})"
                        : "Transfer of synchronized products balances to the cloud, result ({0})";
            }
        }

        /// <summary>
        /// Label without placeholder, the user-side counterpart of OnlineShopTimerActivity.
        /// </summary>
        public static string OnlineShopUserActivity
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Օգտագործողի ակտիվություն"
                    : LanguageService.IsRussian
                        ? "Активность пользователя"
                        : "User activity";
            }
        }

        /// <summary>
        /// {0} receives the result of filtering product balances.
        /// </summary>
        public static string OnlineShopProductsFiltering
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ապրանքների մնացորդների ֆիլտրում, արդյունք({0})"
                    : LanguageService.IsRussian
                        ? "Фильтрация остатков продуктов, результат ({0})"
                        : "Filtering of product balances, result ({0})";
            }
        }
        
        /// <summary>
        /// Option caption with no placeholder. AllowToAddNewBuyerWithNotRegisteredBuyerCard below
        /// words a narrower permission that applies when an unregistered card is entered.
        /// </summary>
        public static string AllowToRegisterNewBuyer
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Թույլ տալ նոր գնորդի ավելացում"
                    : LanguageService.IsRussian
                        ? "Разрешить добавление нового покупателя"
                        : "Allow to add new buyer";
            }
        }

        /// <summary>
        /// Plain caption with no placeholder.
        /// </summary>
        public static string NewBuyer
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Նոր գնորդ"
                    : LanguageService.IsRussian
                        ? "Новый покупатель"
                        : "New buyer";
            }
        }

        /// <summary>
        /// States the validation rule that at least one of buyer name, phone number or email must
        /// be filled. The text does not name the empty field, so no argument is needed.
        /// </summary>
        public static string OneOfTheFieldsMustBeFilledIn
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Լրացրեք գնորդի անվանում, հեռախոսահամար կամ էլ. փոստ դաշտերից մեկը"
                    : LanguageService.IsRussian
                        ? "Заполните имя покупателя, номер телефона или эл. почту"
                        : "One of these fields must be filled in: buyer's name, phone number or email";
            }
        }

        /// <summary>
        /// Duplicate-phone message with no placeholder, so the conflicting number is not shown in
        /// it.
        /// </summary>
        public static string PartnerWithCurrentPhoneNumberExists
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Նշված հեռախոսահամարով գնորդ արդեն գոյություն ունի"
                    : LanguageService.IsRussian
                        ? "Покупатель с указанным номером телефона уже существует"
                        : "There is already a buyer with the mentioned phone number";
            }
        }
        
        /// <summary>
        /// {0} is the document name. In English it sits between "Print" and "document", so
        /// "Invoice" gives "Print Invoice document"; in Russian it comes after the word for
        /// document.
        /// </summary>
        public static string PrintDoc
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Տպել {0} փաստաթուղթը"
                    : LanguageService.IsRussian
                        ? "Распечатать документ {0}"
                        : "Print {0} document";
            }
        }


        /// <summary>
        /// {0} is the user and {1} the document. Indexed slots let each language order them freely:
        /// English gives "Print template for Invoice document is not selected in options for Admin
        /// user." for ("Admin", "Invoice"), while the Russian text names {1} before {0}.
        /// </summary>
        public static string PrintTemplateIsMissing
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "{0} օգտագործողի համար {1} փաստաթղթի տպելու ձևանմուշը  դրույթներում նշված չէ։"
                    : LanguageService.IsRussian
                        ? "Печатная форма для документа {1} не указана в настройках пользователя {0}."
                        : "Print template for {1} document is not selected in options for {0} user.";
            }
        }
        
        /// <summary>
        /// Action caption for filling rows with the latest cost price. It takes no argument.
        /// </summary>
        public static string FillLatestCostPrices
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Լրացնել վերջին ինքնարժեքով"
                    : LanguageService.IsRussian
                        ? "Заполнить по последней себестоимости"
                        : "Fill last cost price";
            }
        }

        /// <summary>
        /// Two sentences: the shift is closed, and the sales window has to be reloaded. No argument
        /// is needed.
        /// </summary>
        public static string ShiftAlreadyClosed
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Տվյալ հերթափոխը փակված է։ Անհրաժեշտ է վերաբեռնել վաճառքի պատուհանը։"
                    : LanguageService.IsRussian
                        ? "Смена закрыта. Необходимо перезагрузить окно продаж."
                        : "This shift is closed. You should reload the sales window.";
            }
        }

        /// <summary>
        /// {0} is the field caption, shown inside escaped double quotes, and {1} is the bound. For
        /// example, ("Code", 20) gives: The value of "Code" field must be less than 20.
        /// </summary>
        public static string FieldValueMustBeLessThanParameter
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "\"{0}\" դաշտի արժեքը պետք է փոքր լինի {1} -ից"
                    : LanguageService.IsRussian
                        ? "Значение поля \"{0}\" должно быть меньше {1} символов"
                        : "The value of \"{0}\" field must be less than {1}";
            }
        }

        /// <summary>
        /// {0} is the field caption, quoted the same way as in FieldValueMustBeLessThanParameter.
        /// </summary>
        public static string FieldMustBeNumeric
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "\"{0}\" դաշտի արժեքը պետք է լինի թվային"
                    : LanguageService.IsRussian
                        ? "Значение поля \"{0}\" должно быть числовым"
                        : "The value of \"{0}\" field must be numeric";
            }
        }

        /// <summary>
        /// Option caption for adding a new buyer when an unregistered card is entered. It has no
        /// placeholder.
        /// </summary>
        public static string AllowToAddNewBuyerWithNotRegisteredBuyerCard
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Թույլ տալ չգրանցված քարտ մուտքագրելիս նոր գնորդի ավելացում"
                    : LanguageService.IsRussian
                        ? "Разрешить добавление нового покупателя при вводе незарегистрированной карты"
                        : "Allow to add a new buyer when entering an unregistered card";
            }
        }

        /// <summary>
        /// Confirmation prompt in which {0} is the card code. A code of 1234 gives "Confirm to add
        /// a new buyer (card code 1234)".
        /// </summary>
        public static string AcceptToAddNewBuyerWithCardCode
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Հաստատել նոր գնորդի ավելացումը (քարտի կոդ {0})"
                    : LanguageService.IsRussian
                        ? "Подтвердить добавление нового покупателя  (код карты {0})"
                        : "Confirm to add a new buyer (card code {0})";
            }
        }

        /// <summary>
        /// Abbreviated in all three languages, with trailing periods marking the cut, to fit narrow
        /// captions.
        /// </summary>
        public static string BonusAddShort
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Բոն. ավելացում"
                    : LanguageService.IsRussian
                        ? "Зачисл. на бонус"
                        : "Add. to bonus";
            }
        }

        /// <summary>
        /// Abbreviated POS-terminal label. The POS prefix stays in Latin letters in every language.
        /// </summary>
        public static string POS_N
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "POS-տերմ."
                    : LanguageService.IsRussian
                        ? "POS-терм."
                        : "POS-term.";
            }
        }

        /// <summary>
        /// Option caption. The Armenian text speaks of a price column in product selection lists,
        /// while the other two speak of a product list with prices.
        /// </summary>
        public static string ShowGoodsListWithPrices
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ցույց տալ գին սյունը ապրանքների ընտրման ցուցակներում"
                    : LanguageService.IsRussian
                        ? "Показать список продуктов с ценами"
                        : "Show product list with prices";
            }
        }

        /// <summary>
        /// States the rule that a group partner-debt revision document can be created only when the
        /// selected partners have contracts in one and the same currency.
        /// </summary>
        public static string AccRemNotSameCurr
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Գործընկերոջ պարտքի վերանայում (Խմբային) փաստաթուղթը հնարավոր է ստեղծել միայն նույն արժույթով պայմանագիր ունեցող գործընկերներ նշված լինելու դեպքում"
                    : LanguageService.IsRussian
                        ? "Документ Корректировка долга партнера (групповая) можно создать только в том случае, если указаны партнеры с контрактом в одной и той же валюте"
                        : "Document Revise partner debt (group) can only be created when partners with the same currency contract are selected";
            }
        }

        /// <summary>
        /// Option caption for showing the cash on hand in the cash desk.
        /// </summary>
        public static string ShowCashDeskAmount
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ցույց տալ դրամարկղում առկա կանխիկ գումարը"
                    : LanguageService.IsRussian
                        ? "Показать наличные деньги в кассе"
                        : "Display cash balance";
            }
        }

        /// <summary>
        /// Caption that pairs with FiscalIncomeVAT. The same amount-and-VAT pairing repeats below
        /// for TotalReturn and TotalSale.
        /// </summary>
        public static string FiscalIncome
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ֆիսկալ հասույթ"
                    : LanguageService.IsRussian
                        ? "Фискальный доход"
                        : "Fiscal revenue";
            }
        }

        /// <summary>
        /// VAT caption for the fiscal revenue amount.
        /// </summary>
        public static string FiscalIncomeVAT
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ֆիսկալ հասույթի ԱԱՀ"
                    : LanguageService.IsRussian
                        ? "НДС на фискальный доход"
                        : "Fiscal revenue VAT";
            }
        }

        /// <summary>
        /// Return total caption. Its VAT pair is TotalReturnVAT.
        /// </summary>
        public static string TotalReturn
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ընդամենը վերադարձ"
                    : LanguageService.IsRussian
                        ? "Общий возврат"
                        : "Total returns";
            }
        }

        /// <summary>
        /// The Armenian and English texts are abbreviated here, while the Russian one is written
        /// out in full.
        /// </summary>
        public static string TotalReturnVAT
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ընդամենը վեր. ԱԱՀ"
                    : LanguageService.IsRussian
                        ? "НДС общего возврата"
                        : "Total ret. VAT";
            }
        }

        /// <summary>
        /// Sales total caption. Its VAT pair is TotalSaleVAT.
        /// </summary>
        public static string TotalSale
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ընդամենը վաճառք"
                    : LanguageService.IsRussian
                        ? "Общая продажа"
                        : "Total sales";
            }
        }

        /// <summary>
        /// The Armenian text is abbreviated, like TotalReturnVAT; the English and Russian texts are
        /// written out.
        /// </summary>
        public static string TotalSaleVAT
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ընդամենը վաճ. ԱԱՀ"
                    : LanguageService.IsRussian
                        ? "НДС общей продажи"
                        : "Total sales VAT";
            }
        }

        /// <summary>
        /// Abbreviated in all three languages. It labels the part of an amount paid by using a
        /// prepayment.
        /// </summary>
        public static string WithUsingPrePaymentSumm
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Այդ թվ. կանխավճ․ oգտ․"
                    : LanguageService.IsRussian
                        ? "В том чис. с испол. пред."
                        : "Incl. the use of prep.";
            }
        }

        /// <summary>
        /// Short caption for a prepayment return, abbreviated with a trailing period.
        /// </summary>
        public static string PrePaymentReturnShort
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Կանխավճարի վեր․"
                    : LanguageService.IsRussian
                        ? "Возв. предоплаты"
                        : "Prepayment ret.";
            }
        }

        /// <summary>
        /// As worded, non-cash, credit and bonus payments together must be less than the total. For
        /// example, 6000 non-cash plus 4000 bonus on a 10000 total does not meet it, because 10000
        /// is not less than 10000.
        /// </summary>
        public static string SummMustBeGreater
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Անկանխիկ, ապառիկ և բոնուսով մարումների հանրագումարը պետք է փոքր լինի ընդամենը գումարից"
                    : LanguageService.IsRussian
                        ? "Общая сумма безналичных, кредитных и бонусных выплат должна быть меньше общей суммы"
                        : "The total amount of non-cash, credit and bonus payments must be less than the total amount";
            }
        }

        /// <summary>
        /// Title for product operations grouped by batch. WithoutParty below uses the same batch
        /// term.
        /// </summary>
        public static string GoodsOperationJournalByParty
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ապրանքների գործողություններ ըստ խմբաքանակի"
                    : LanguageService.IsRussian
                        ? "Операции товаров по партиям"
                        : "Products operations by batches";
            }
        }

        /// <summary>
        /// Parenthesized one-letter marker (Կ, П or P by language), short enough to add next to an
        /// amount or name to flag a prepayment.
        /// </summary>
        public static string PrePaymentSymbol
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "(Կ)"
                    : LanguageService.IsRussian
                        ? "(П)"
                        : "(P)";
            }
        }

        /// <summary>
        /// Caption for the birthday discount reason. It takes no argument.
        /// </summary>
        public static string BirthDayDiscount
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ծննդյան օրվա առթիվ"
                    : LanguageService.IsRussian
                        ? "По случаю дня рождения"
                        : "On the occasion of a birthday";
            }
        }


        /// <summary>
        /// Caption for a number of days after the birthday. With BeforBDay it labels the days on
        /// each side of the birthday.
        /// </summary>
        public static string AfterBDay
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Կիրառել ծնունդից հետո (օր)"
                    : LanguageService.IsRussian
                        ? "Применить после дня рождения (день)"
                        : "Apply after birthday (day)";
            }
        }

        /// <summary>
        /// Caption for the number of days before the birthday. It mirrors AfterBDay.
        /// </summary>
        public static string BeforBDay
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Կիրառել մինչև ծնունդը (օր)"
                    : LanguageService.IsRussian
                        ? "Применить до дня рождения (день)"
                        : "Apply before birthday (day)";
            }
        }
        /// <summary>
        /// Caption for the corresponding storage. CorrStorageCaption is the version that speaks of
        /// its name.
        /// </summary>
        public static string CorrStorage
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Թղթակցող պահեստ"
                    : LanguageService.IsRussian
                        ? "Корреспондирующий склад"
                        : "Corresponding storage";
            }
        }
        /// <summary>
        /// Column caption for the parent's name.
        /// </summary>
        public static string ParentCaption
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Կուտակիչի անվանում"
                    : LanguageService.IsRussian
                        ? "Наименование родителя"
                        : "Parent name";
            }
        }
        /// <summary>
        /// Caption for the retail sale price, with the qualifier in parentheses in every language.
        /// </summary>
        public static string SalePriceRetail
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Վաճառքի գին(Մանրածախ)"
                    : LanguageService.IsRussian
                        ? "Цена продажи (Розничная)"
                        : "Sale price (Retail)";
            }
        }
        /// <summary>
        /// Name-column counterpart of CorrStorage.
        /// </summary>
        public static string CorrStorageCaption
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Թղթակցող պահեստի անվանում"
                    : LanguageService.IsRussian
                        ? "Наименование корреспондирующего склада"
                        : "Corresponding storage name";
            }
        }
        /// <summary>
        /// Message stating that the storages of the selected rows must all be of one type. The
        /// English and Russian texts end with a period; the Armenian one does not.
        /// </summary>
        public static string NotTheSameTypeOfStorages
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Նշված տողերի պահեստները պետք է լինեն նույն տիպի"
                    : LanguageService.IsRussian
                        ? "Склады этих строк должны быть одного типа."
                        : "The warehouses of these lines must be of the same type.";
            }
        }
        /// <summary>
        /// {0} is the minimum number of characters and {1} is extra text added after the sentence.
        /// In Armenian the two are separated by a colon, in the other languages by a period.
        /// </summary>
        public static string WrongMinLengthOfBarCode
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Գծիկավոր կոդի երկարությունը պետք է լինի նվազագույնը {0} նիշ : {1}"
                    : LanguageService.IsRussian
                        ? "Длина штрих-кода должна быть не менее {0} символов. {1}"
                        : "Barcode length must be at least {0}  characters. {1}";
            }
        }
        /// <summary>
        /// Action caption for opening the documents journal.
        /// </summary>
        public static string ShowDocumentsJournal
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Բացել փաստաթղթերի մատյանը"
                    : LanguageService.IsRussian
                        ? "Открыть журнал документов"
                        : "Open the documents journal";
            }
        }
        /// <summary>
        /// {0} identifies the document that was created from the selected document.
        /// </summary>
        public static string ExistChildDocByBaseISN
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ընտրված փաստաթղթի հիման վրա ստեղծված է փաստաթուղթ ({0})"
                    : LanguageService.IsRussian
                        ? "На основе выбранного документа создан документ ({0})"
                        : "A document was created based on the selected document ({0})";
            }
        }
        /// <summary>
        /// {0} is an interval in minutes. The value 5 gives "Autoupdate selection lists of goods
        /// every 5 minutes".
        /// </summary>
        public static string GoodsCacheRefreshByTimer
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ավտոմատ թարմացնել ապրանքների ընտրման ցուցակները յուրաքանչյուր {0} րոպեն մեկ"
                    : LanguageService.IsRussian
                        ? "Обновлять автоматически списки подбора товаров каждые {0} минут"
                        : "Autoupdate selection lists of goods every {0} minutes";
            }
        }
        /// <summary>
        /// Caption for working without batches.
        /// </summary>
        public static string WithoutParty
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Առանց խմբաքանակների"
                    : LanguageService.IsRussian
                        ? "Без партий"
                        : "Without batches";
            }
        }
        /// <summary>
        /// Caption for the storages that balances are taken from.
        /// </summary>
        public static string RemainsStorages
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Մնացորդների պահեստներ"
                    : LanguageService.IsRussian
                        ? "Склады остатков"
                        : "Balances storages";
            }
        }
        /// <summary>
        /// Long caption for distributing a quantity. The English text keeps the abbreviation FEFO,
        /// while the Armenian and Russian texts write out distribution by expiry date.
        /// </summary>
        public static string FEFODistibuteLong
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Քանակը բաշխել ըստ Օգտագործման ժամկետի"
                    : LanguageService.IsRussian
                        ? "Распределить количество по Срокам годности"
                        : "Distribute the quantity by FEFO";
            }
        }
        /// <summary>
        /// First of a run of one-line module descriptions with no placeholders, covering admin
        /// tools, analysis, B2B, cash and bank, point of sale, purchases, sales, storage and
        /// e-invoicing. This one covers databases, backups, users and permissions.
        /// </summary>
        public static string AdminToolsText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Տվյալների պահոցների, պահուստային պատճենների և օգտագործողների իրավասությունների ղեկավարում"
                    : LanguageService.IsRussian
                        ? "Управление базами данных, резервными копиями, пользователями и правами"
                        : "Management of databases, backups, users and their  permissions";
            }
        }
        /// <summary>
        /// Module description for analytics: graphs and charts, ABC analysis and best-selling
        /// products.
        /// </summary>
        public static string AnalysisText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Վերլուծական գրաֆիկներ և դիագրամներ, ABC վերլուծություն, լավագույն վաճառվող ապրանքներ"
                    : LanguageService.IsRussian
                        ? "Аналитические графики и диаграммы, ABC-анализ, самые продаваемые товары"
                        : "Analytical graphs and charts, ABC-analysis, best selling products";
            }
        }
        /// <summary>
        /// Module description for information services and exchange of electronic documents.
        /// </summary>
        public static string B2BText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Տեղեկատվական ծառայություններ և էլ. փաստաթղթերի փոխանակման հարթակ"
                    : LanguageService.IsRussian
                        ? "Информационные сервисы и платформа для обмена эл. документами"
                        : "Informative services and el. documents exchange platform";
            }
        }
        /// <summary>
        /// Module description for cash and non-cash funds. It names an internet-bank system as the
        /// data-exchange partner.
        /// </summary>
        public static string CashBankText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Դրամական միջոցների մուտքագրում և ելքագրում, տվյալների փոխանակում ՀԾ-ԻնտերնետԲանկի հետ"
                    : LanguageService.IsRussian
                        ? "Учет наличных и безналичных денежных средств, обмен данными с системой AS-InternetBank"
                        : "Accounting of cash and non-cash funds, data exchange with AS-Internet Bank";
            }
        }
        /// <summary>
        /// Module description for the cashier's quick-service window and shift handling.
        /// </summary>
        public static string PointOfSaleText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Հաճախորդների արագ սպասարկման պատուհան, հերթափոխերի հետ աշխատանք"
                    : LanguageService.IsRussian
                        ? "Рабочее место кассира для быстрого обслуживания клиентов, работа со сменами"
                        : "Point of sale for quick customer service, work with shifts";
            }
        }
        /// <summary>
        /// Module description for procurement, returns, cost accounting and vendor settlements.
        /// </summary>
        public static string PurchasesText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ապրանքների ձեռքբերում և վերադարձ, ինքնարժեքի ձևավորում, մատակարարների հետ փոխհաշվարկներ"
                    : LanguageService.IsRussian
                        ? "Закупка и возврат товаров, учет себестоимости, взаиморасчеты с поставщиками"
                        : "Procurement and return of goods, cost accounting, settlements with vendors";
            }
        }
        /// <summary>
        /// Module description for wholesale and retail sales, discounts, bonuses and settlements
        /// with clients.
        /// </summary>
        public static string SaleText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Մանրամեծածախ վաճառք և վերադարձ, զեղչերի և բոնուսների հաշվարկ, գնորդների հետ փոխհաշվարկներ"
                    : LanguageService.IsRussian
                        ? "Оптовая и розничная продажа и возврат, расчет скидок и бонусов, взаиморасчеты с покупателями"
                        : "Wholesale and retail sales and returns, calculation of discounts and bonuses, settlements with clients";
            }
        }
        /// <summary>
        /// Module description for movement, stocktaking, write-off and kitting of goods.
        /// </summary>
        public static string StorageText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ապրանքների տեղաշարժ, գույքագրում և դուրս գրում, հավաքածուների կոմպլեկտավորում"
                    : LanguageService.IsRussian
                        ? "Перемещение, инвентаризация и списание товаров, сборка комплектов"
                        : "Movement, stocktaking and write off of goods, kitting";
            }
        }
        /// <summary>
        /// Last module description, for exporting, importing and viewing tax documents online.
        /// </summary>
        public static string EInvoicingText
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Հարկային փաստաթղթերի արտահանում, ներմուծում և օնլայն դիտում"
                    : LanguageService.IsRussian
                        ? "Экспорт, импорт и онлайн просмотр эл. налоговых документов"
                        : "Tax invoices export, import and online view";
            }
        }
        /// <summary>
        /// Describes the documents found by a consistency check: return bills that carry a discount
        /// percent but whose discount did not reach the sales analysis. It has no placeholder.
        /// </summary>
        public static string MTBillReturnIntegrity
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Վերադարձ (Կտրոն) փաստաթղթեր, որոնցում նշված է զեղչի տոկոս, բայց Վաճառքների վերլուծությունում այն չի արտացոլվել"
                    : LanguageService.IsRussian
                        ? "Документы Возврата (Чек), в которых указан процент скидки, но сумма скидки не была отражена в Анализе продаж."
                        : "Return (Bill) documents, where there are discounts, but that were not reflected in the Sales analysis";
            }
        }
        /// <summary>
        /// Singular form for the product Code column only. ActivateLinksForCodeColumns below covers
        /// both product and partner code columns.
        /// </summary>
        public static string ActivateLinksForCodeColumn
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Կոդ սյան համար ակտիվացնել հղումները"
                    : LanguageService.IsRussian
                        ? "Включить ссылки для колонки Код товара"
                        : "Enable links for product Code";
            }
        }
        /// <summary>
        /// Plural counterpart of ActivateLinksForCodeColumn, covering both product and partner Code
        /// columns.
        /// </summary>
        public static string ActivateLinksForCodeColumns
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Կոդ սյուների համար ակտիվացնել հղումները"
                    : LanguageService.IsRussian
                        ? "Включить ссылки для колонок Код товара и партнера"
                        : "Enable links for product and partner Code";
            }
        }
        /// <summary>
        /// {0} is a currency. This text and ProfitPercentCurBySale differ only in whether profit
        /// percent is measured against cost or against sale.
        /// </summary>
        public static string ProfitPercentCurByCost
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Շահույթը ինքնարժեք. (%) {0}-ով"
                    : LanguageService.IsRussian
                        ? "Прибыль от стоимости (%) в {0}"
                        : "Profit (%) by cost in {0}";
            }
        }
        /// <summary>
        /// {0} is the currency, placed the same way as in ProfitPercentCurByCost.
        /// </summary>
        public static string ProfitPercentCurBySale
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Շահույթը վաճառք. (%) {0}-ով"
                    : LanguageService.IsRussian
                        ? "Прибыль от продажи (%) в {0}"
                        : "Profit (%) by sale in {0}";
            }
        }
        /// <summary>
        /// {0} is the discount type name, shown in escaped quotes. The text states that this type
        /// may be set only on a Sale (Bill) document.
        /// </summary>
        public static string GiftOnlyForMTBill
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "\"{0}\" տեսակի զեղչ կարելի է սահմանել միայն Վաճառք (Կտրոն) փաստաթղթի համար"
                    : LanguageService.IsRussian
                        ? "Скидка типа \"{0}\" может назначаться только для документа Продажа (Чек)"
                        : "You could define discount type \"{0}\" only for Sale (Bill)";
            }
        }
        /// <summary>
        /// States the rule that the accumulated-sales-amount condition applies only when a partner
        /// is specified. The Armenian and English texts quote the condition name; the Russian one
        /// does not.
        /// </summary>
        public static string DiscountAccumulativeCondition
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "\"Կուտակված վաճառքների գումար\" պայմանը գործում է միայն գործընկեր նշելու դեպքում"
                    : LanguageService.IsRussian
                        ? "Условие Сумма накопленных продаж действует только если выбран партнер"
                        : "\"Accumulated sales amount\" condition is valid only if the partner is mentioned";
            }
        }
        /// <summary>
        /// Caption for checking actual quantities. It takes no argument.
        /// </summary>
        public static string ActualQuantitiesCheck
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Փաստացի քանակների ստուգում"
                    : LanguageService.IsRussian
                        ? "Проверка фактического количества"
                        : "Check the actual quantities";
            }
        }
        /// <summary>
        /// Filter caption for showing only the rows that differ.
        /// </summary>
        public static string ShowOnlyVariations
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ցույց տալ միայն շեղումները"
                    : LanguageService.IsRussian
                        ? "Отображать только расхождения"
                        : "Show only variations";
            }
        }
        /// <summary>
        /// Explains why a row cannot be removed: it is present in the document. It takes no
        /// argument.
        /// </summary>
        public static string RowIsInDocument
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Տողը չի կարելի հեռացնել, այն առկա է փաստաթղթում"
                    : LanguageService.IsRussian
                        ? "Строку удалить нельзя, т.к. она присутствует в документе."
                        : "The row cannot be removed, it is in the document";
            }
        }
        /// <summary>
        /// Yes/no confirmation asking whether to finish without moving the variations into a
        /// document. It is worded as a question in every language.
        /// </summary>
        public static string QuantitiesCheckCloseConfirmation
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Ավարտե՞լ գույքագրումը առանց շեղումները փաստաթուղթ տեղափոխելու"
                    : LanguageService.IsRussian
                        ? "Завершить проверку без переноса расхождений в документ?"
                        : "Complete the inventory without moving the variations to a document?";
            }
        }
        /// <summary>
        /// The embedded carriage-return/line-feed pair puts the question on its own line under the
        /// statement that discrepancies were found.
        /// </summary>
        public static string CorrectVariations
        {
            get
            {
                return LanguageService.IsArmenian
                    ? "Հայտնաբերվել Է փաստաթղթի և ստուգված քանակների անհամապատասխանություն:\r\nԿատարե՞լ շեղումների ճշգրտում"
                    : LanguageService.IsRussian
                        ? "Обнаружены расхождения между количеством в документе и результатом проверки.\r\nПринять расхождения?"
                        : "Discrepancies in the document and verified quantities were found.\r\nCorrect deviations?";
            }
        }
    }
}
