/*
 * Supplies user-facing texts for the trade module as read-only static properties, and each
 * property picks an Armenian, a Russian or an English string. Every getter is expression-bodied,
 * so it reads the language flags again on each access and caches nothing. A text read after the
 * language changes comes back in the new language, but a string a caller already stored keeps the
 * old one. Armenian is tested first and Russian second, so Armenian wins if both flags are true,
 * and English is used when neither is. Some texts hold indexed placeholders such as {0}, which
 * stay literal until a caller formats them.
 */
using System;
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Label for keyboard-driven input mode. The next property is its touch-screen counterpart,
        /// which also shows favorites.
        /// </summary>
        public static string KeyboardMode =>
            LanguageService.IsArmenian ? "Ստեղնաշարային" :
            LanguageService.IsRussian ? "Клавиатурный" :
            "Keyboard";
        /// <summary>
        /// Touch-screen mode label in which favorites are named in parentheses in all three
        /// languages.
        /// </summary>
        public static string TouchScreenWithFavoritesMode =>
            LanguageService.IsArmenian ? "Սենսորային էկրան (Ընտրյալներ)" :
            LanguageService.IsRussian ? "Сенсорный экран (Избранные)" :
            "Touch screen (Favorites)";
        /// <summary>
        /// Message refusing deletion of a row. It has no placeholders, so it can be shown as is.
        /// </summary>
        public static string YouCanNotRemoveThisRow =>
            LanguageService.IsArmenian ? "Դուք չեք կարող հեռացնել այս տողը" :
            LanguageService.IsRussian ? "Вы не можете удалить эту строку" :
            "You cannot delete this line";
        /// <summary>
        /// Validation text asking that at least one of two price-type fields be filled. Both field
        /// names appear in every language, so the same check can show any of them.
        /// </summary>
        public static string AtLeastOneShouldBeSelected =>
            LanguageService.IsArmenian ? "Վաճառքի գնի տեսակ կամ զեղչի գնի տեսակ դաշտերից առնվազն մեկը պետք է նշված լինի" :
            LanguageService.IsRussian ? "Необходимо указать хотя бы одно из полей Тип цены продажи или Тип цены со скидкой" :
            "At least one of the fields of Sales Price Type or Discount Price Type must be specified";
        /// <summary>
        /// Message requiring that all listed products belong to one store. It names no store and
        /// takes no arguments.
        /// </summary>
        public static string CanNotBelongToTheSameStore =>
            LanguageService.IsArmenian ? "Նշված ապրանքները պետք է պատկանեն միևնույն խանութին" :
            LanguageService.IsRussian ? "Перечисленные товары должны принадлежать одному и тому же магазину" :
            "The listed products must belong to the same store";
        /// <summary>
        /// Heading for a list of errors from a price import. It pairs with ImportPrices below,
        /// which labels the action itself.
        /// </summary>
        public static string ErrorsDuringImportPrices =>
            LanguageService.IsArmenian ? "Գների ներմուծման սխալներ" :
            LanguageService.IsRussian ? "Ошибки при загрузке цен" :
            "Price import errors";
        public static string ImportPrices =>
            LanguageService.IsArmenian ? "Ներմուծել գները" :
            LanguageService.IsRussian ? "Загружать цены" :
            "Import prices";
        /// <summary>
        /// Label for searching by internal code. It is plain text with no format arguments.
        /// </summary>
        public static string InnerCodeSearch =>
            LanguageService.IsArmenian ? "Ներքին կոդի որոնում" :
            LanguageService.IsRussian ? "Поиск внутреннего кода" :
            "Internal code search";
        /// <summary>
        /// Setting label whose wording maps Yes to placing favorite groups at the start of the list
        /// and No to placing them at the end. This ties the text to a yes/no option, and all three
        /// languages keep that mapping.
        /// </summary>
        public static string InFavoritesFirtsGroups =>
            LanguageService.IsArmenian ? "Ընտրյալ ապրանքների խմբերը ցույց տալ ցանկի սկզբում` «Այո», վերջում` «Ոչ»" :
            LanguageService.IsRussian ? "Показывать группы избранных товаров в списке: в начале (Да), в конце (Нет)" :
            "Show favorite product groups in the list: at the beginning (Yes), at the end (No)";
        /// <summary>
        /// Option label whose wording limits quantity recalculation, when the final amount is
        /// edited, to weighted goods.
        /// </summary>
        public static string RecalcQty =>
            LanguageService.IsArmenian ? "Վերջնական գումարը խմբագրելիս վերահաշվարկել քանակը (գործում է քաշային ապրանքի դեպքում)" :
            LanguageService.IsRussian ? "Пересчитать количество при редактировании конечной суммы (применяется для весового товара)" :
            "Recalculate quantity when editing the final amount (applicable to weighted goods)";

        /// <summary>
        /// Export counterpart of ImportPrices. The same verb pattern is reused below for balances
        /// and products.
        /// </summary>
        public static string ExportPrices =>
            LanguageService.IsArmenian ? "Արտահանել գները" :
            LanguageService.IsRussian ? "Выгружать цены" :
            "Export prices";
        /// <summary>
        /// Placeholders: {0} is the currency of the imported price, {1} the price type and {2} that
        /// price type's currency. The Russian text names {2} before {1}, but the indices stay
        /// fixed, so callers pass one argument order for every language. For example, the arguments
        /// ("USD", "Retail", "AMD") give the English "The currency "USD" of the import price is
        /// different from the currency "AMD" of the price type "Retail"".
        /// </summary>
        public static string ImportPriceDifferentCurrency =>
            LanguageService.IsArmenian ? "Ներմուծվող գնի \"{0}\" արժույթը տարբեր է \"{1}\" Գնի տեսակի \"{2}\" արժույթից" :
            LanguageService.IsRussian ? "Валюта \"{0}\" цены импорта  отличается от валюты \"{2}\" типа цены \"{1}\" " :
            "The currency \"{0}\" of the import price is different from the currency \"{2}\" of the price type \"{1}\"";
        /// <summary>
        /// Four placeholders, the same in every language: {0} product or service, {1} date, {2}
        /// price type and {3} measurement unit. How the date looks depends on what the caller
        /// passes for {1}.
        /// </summary>
        public static string PriceNotFound =>
            LanguageService.IsArmenian ? "\"{0}\" ապրանքի կամ ծառայության համար \"{1}\" ամսաթվով, \"{2}\" գնի տեսակով, \"{3}\" չափման միավորով գին չի հայտնաբերվել" :
            LanguageService.IsRussian ? "Цена на товар или услугу \"{0}\" с датой \"{1}\", типом цены \"{2}\", единицей измерения \"{3}\" не найдена." :
            "The price of the product or service \"{0}\" with the date \"{1}\", price type \"{2}\", measurement unit \"{3}\" is not found.";
        /// <summary>
        /// Short title for a currency mismatch on a price type. ImportPriceDifferentCurrency above
        /// gives the detailed message with its arguments.
        /// </summary>
        public static string CurrencyMismatch =>
            LanguageService.IsArmenian ? "Գնի տեսակի արժույթի անհամապատասխանություն" :
            LanguageService.IsRussian ? "Несоответствие валюты типа цены" :
            "Price type currency mismatch";
        /// <summary>
        /// Action label for adding the selected products to a user's favorites.
        /// SelectedMaterialsAddToSelectedUser confirms that action.
        /// </summary>
        public static string AddMTFavToUser => 
            LanguageService.IsArmenian ? "Ավելացնել օգտագործողի ընտրյալ ապրանքներին" :
            LanguageService.IsRussian ? "Добавить в избранные товары пользователя" :
            "Add to user's favorite products";
        /// <summary>
        /// Confirmation after selected products are added to a segment. It names no segment and
        /// takes no arguments.
        /// </summary>
        public static string SelectedMaterialsAddToSegment => 
            LanguageService.IsArmenian ? "Նշված ապրանքները ավելացվեցին սեգմենտին" :
            LanguageService.IsRussian ? "Указанные товары добавлены в сегмент." :
            "The specified products have been added to segment.";
        /// <summary>
        /// {0} is the user's name. The escaped quotes print as literal quotation marks around it.
        /// </summary>
        public static string SelectedMaterialsAddToSelectedUser => 
            LanguageService.IsArmenian ? "Նշված ապրանքները ավելացվեցին \"{0}\" օգտագործողի ընտրյալներին" :
            LanguageService.IsRussian ? "Указанные товары добавлены в избранные пользователя \"{0}\"." :
            "The specified products have been added to the favorites of \"{0}\" user.";
        /// <summary>
        /// Group-related labels begin here. This one titles a list, and the next two title settings
        /// screens.
        /// </summary>
        public static string GroupList => 
            LanguageService.IsArmenian ? "Խմբերի ցանկ" :
            LanguageService.IsRussian ? "Список групп" :
            "Group list";
        public static string GroupsSettings => 
            LanguageService.IsArmenian ? "Խմբերի կարգավորում" :
            LanguageService.IsRussian ? "Настройка групп" :
            "Group settings";
        public static string GroupsViewSettings => 
            LanguageService.IsArmenian ? "Խմբերի ցուցադրման կարգավորում" :
            LanguageService.IsRussian ? "Настройка отображения групп" :
            "Group display settings";
        /// <summary>
        /// Explanatory sentence on grouping favorite products. Unlike most labels here, it ends
        /// with a period.
        /// </summary>
        public static string SelectedMTCanBeGroupedByGroup => 
            LanguageService.IsArmenian ? "Ընտրյալ ապրանքները հնարավոր է խմբավորել ըստ խմբերի:" :
            LanguageService.IsRussian ? "Избранные товары можно группировать по группам." :
            "Favorite products can be grouped into groups.";
        /// <summary>
        /// Option label allowing the height of the favorite-products card to be changed.
        /// </summary>
        public static string AllowChangeCardViewSize => 
            LanguageService.IsArmenian ? "Թույլ տալ փոխել ընտրյալ ապրանքների քարտի բարձրությունը" :
            LanguageService.IsRussian ? "Разрешить изменения высоты карточки избранных товаров" :
            "Allow to change the height of the favorite products card";
        /// <summary>
        /// Option label for showing barcodes in the product selection list.
        /// </summary>
        public static string ShowBarCodeInGoodsSelectList => 
            LanguageService.IsArmenian ? "Ցույց տալ գծ. կոդը ապրանքների ընտրման ցուցակում" :
            LanguageService.IsRussian ? "Показывать штрихкод в списке подбора товаров" :
            "Show barcode in product selection list";

        /// <summary>
        /// Label for internal storage, separate from StorageInStore further down, which names
        /// storage on the online-store side.
        /// </summary>
        public static string InnerStorage =>  
            LanguageService.IsArmenian ? "Ներիքն պահեստ" :
            LanguageService.IsRussian ? "Внутренний склад" :
            "Internal storage";
        public static string ExportRemains => 
            LanguageService.IsArmenian ? "Արտահանել մնացորդները" :
            LanguageService.IsRussian ? "Выгружать остатки" :
            "Export balances";
        /// <summary>
        /// Error heading for balance export. It pairs with ExportRemains above.
        /// </summary>
        public static string ExportRemainsErrors => 
                LanguageService.IsArmenian ? "Մնացորդների արտահանման սխալներ" :
                LanguageService.IsRussian ? "Ошибки при выгрузке остатков" :
                "Errors during export of balances";


        /// <summary>
        /// Action label for opening the current product in the online store.
        /// </summary>
        public static string OpenItemInStore => 
            LanguageService.IsArmenian ? "Բացել ապրանքը օնլայն խանութում" :
            LanguageService.IsRussian ? "Открыть товар в онлайн-магазине" :
            "Open product in online store";
        /// <summary>
        /// Short text for an empty buyer-card field on the point-of-sale screen.
        /// </summary>
        public static string POSCardNumber_NullText => 
            LanguageService.IsArmenian ? "Գնորդի քարտ" :
            LanguageService.IsRussian ? "Карта покупателя" :
            "Buyer card";
        /// <summary>
        /// Empty-field text for the product entry. Its Armenian and Russian strings match those of
        /// POSGoodRowDetail_NullText word for word.
        /// </summary>
        public static string POSGoodName_NullText => 
            LanguageService.IsArmenian ? "Ավելացրեք ապրանքը սկաներով կամ տեղեկատուից" :
            LanguageService.IsRussian ? "Добавьте товар сканером или из справочника" :
            "Add product. There are no products in list";
        /// <summary>
        /// {0} is the user's name. This is the counterpart of SelectedMaterialsAddToSelectedUser,
        /// shown when those products are already among the user's favorites.
        /// </summary>
        public static string SelectedMaterialsAlreadyExists => 
            LanguageService.IsArmenian ? "Նշված ապրանքներն արդեն գոյություն ունեն \"{0}\" օգտագործողի ընտրյալներում" :
            LanguageService.IsRussian ? "Указанные товары уже есть в избранных у пользователя \"{0}\"" :
            "The specified products are already in the favorites of user \"{0}\".";
        /// <summary>
        /// Label for the storage assigned on the online-store side.
        /// </summary>
        public static string StorageInStore => 
            LanguageService.IsArmenian ? "Պահեստը օնլայն խանութում" :
            LanguageService.IsRussian ? "Склад в онлайн-магазине" :
            "Srorage in online-store";
        /// <summary>
        /// {0} is the store name. The message reports that a transaction is registered with that
        /// store.
        /// </summary>
        public static string ActionsAreRecordedWithTheStore => 
            LanguageService.IsArmenian ? "\"{0}\" խանութով գրանցված է գործողություն" :
            LanguageService.IsRussian ? "В магазине \"{0}\" зарегистрирована операция." :
            "The store \"{0}\" has a registered transaction.";


        /// <summary>
        /// Fixed message forbidding removal of one named platform. The platform name is built into
        /// every language rather than passed as an argument.
        /// </summary>
        public static string CantRemoveB2B => 
            LanguageService.IsArmenian ? "b2b.quatavik հարթակի հեռացումն արգելված է" :
            LanguageService.IsRussian ? "Удаление платформы b2b.quatavik запрещено" :
            "Removing the b2b.quatavik platform is prohibited";
        /// <summary>
        /// Online-store labels begin here, covering documents, partner, order prefix and order
        /// import.
        /// </summary>
        public static string OnlineStoreDocs => 
            LanguageService.IsArmenian ? "Օնլայն խանութի փաստաթղթեր" :
            LanguageService.IsRussian ? "Документы онлайн-магазина" :
            "Online store documents";
        public static string OnlineStorePartner => 
            LanguageService.IsArmenian ? "Օնլայն խանութ (գործընկեր)" :
            LanguageService.IsRussian ? "Онлайн-магазин (партнер)" :
            "Online store  (partner)";
        /// <summary>
        /// Label for the prefix put before store order numbers.
        /// </summary>
        public static string OrderPrefix => 
            LanguageService.IsArmenian ? "Խանութի պատվերի համարի նախդիր" :
            LanguageService.IsRussian ? "Префикс номера заказа магазина" :
            "Store order number prefix";
        public static string OrdersBill => 
            LanguageService.IsArmenian ? "Պատվերներ (Վաճառք)" :
            LanguageService.IsRussian ? "Заказы (Реализация)" :
            "Orders (Sale)";
        /// <summary>
        /// Action label limited to new orders, next to ImportOrders, which has no such limit.
        /// </summary>
        public static string ImportNewOrders => 
            LanguageService.IsArmenian ? "Ներմուծել նոր պատվերները" :
            LanguageService.IsRussian ? "Импорт новых заказов" :
            "Import new orders";
        public static string ImportOrders => 
            LanguageService.IsArmenian ? "Ներմուծել պատվերները" :
            LanguageService.IsRussian ? "Импорт заказов" :
            "Import orders";
        /// <summary>
        /// Error heading for order import, matching ExportRemainsErrors in form.
        /// </summary>
        public static string ImportOrdersErrors => 
            LanguageService.IsArmenian ? "Պատվերնեի ներմուծման սխալներ" :
            LanguageService.IsRussian ? "Ошибки во время импорта заказов" :
            "Errors while importing orders";
        /// <summary>
        /// Label for the online store's order identifier. Each language uses its own abbreviation
        /// for the store.
        /// </summary>
        public static string OnlineStoreOrderID => 
            LanguageService.IsArmenian ? "ՕԽ պատվերի նույնացուցիչ" :
            LanguageService.IsRussian ? "Идентификатор заказа OM" :
            "OS order ISN";
        public static string UpdateStatus => 
             LanguageService.IsArmenian ? "Թարմացնել վիճակը" :
             LanguageService.IsRussian ? "Обновить статус" :
             "Update state";
        /// <summary>
        /// Completion message for a matching step. It takes no arguments.
        /// </summary>
        public static string MatchingIsCompleted => 
            LanguageService.IsArmenian ? "Համապատասխանեցումն ավարտված է" :
            LanguageService.IsRussian ? "Сопоставление завершено" :
            "Matching completed";
        /// <summary>
        /// Message shown when the user has no default cash desk set.
        /// </summary>
        public static string DefaultCashIsEmpty => 
            LanguageService.IsArmenian ? "Օգտագործողի լռությամբ դրամարկղը նշված չէ" :
            LanguageService.IsRussian ? "Касса пользователя не указана" :
            "User's default cash desk is not specified";
        /// <summary>
        /// Message stating that the Storage field is empty in the online-store settings.
        /// </summary>
        public static string OnlineStoreStorageIsMissing => 
            LanguageService.IsArmenian ? "Օնլայն խանութի կարգավորումներում պահեստ դաշտը նշված չէ" :
            LanguageService.IsRussian ? "В настройках онлайн-магазина поле Склад не указано" :
            "In the online store settings, Storage field is not specified";
        /// <summary>
        /// Phrased as a question in all three languages, ending with "?", so it reads as a
        /// confirmation prompt.
        /// </summary>
        public static string UpdateOrdersStatusesQuestion => 
            LanguageService.IsArmenian ? "Թարմացնե՞լ պատվերների կարգավիճակները" :
            LanguageService.IsRussian ? "Обновить статусы заказов?" :
            "Update orders status?";
        /// <summary>
        /// {0} is the order number. Unlike most placeholders here, it is not wrapped in quotes.
        /// </summary>
        public static string OnlineOrderExistsWithID => 
            LanguageService.IsArmenian ? "{0} համարով Օնյալն խանութի պատվեր գոյություն ունի" :
            LanguageService.IsRussian ? "По номеру {0} существует заказ Онлайн-магазина" :
            "Online store order number {0} exists";
        public static string UpdateCompletedSuccessfully => 
            LanguageService.IsArmenian ? "Թարմացումը բարեհաջող կատարվեց" :
            LanguageService.IsRussian ? "Обновление успешно завершено" :
            "Update completed successfully";
        /// <summary>
        /// Section titles for online-store integration and its settings.
        /// </summary>
        public static string OnlineStoresIntegration => 
            LanguageService.IsArmenian ? "Օնլայն խանութների համակցում" :
            LanguageService.IsRussian ? "Интеграция онлайн-магазинов" :
            "Online stores integration";
        public static string OnlineStoresSettings => 
            LanguageService.IsArmenian ? "Օնլայն խանութների կարգավորումներ" :
            LanguageService.IsRussian ? "Настройки онлайн-магазинов" :
            "Online stores settings";


        /// <summary>
        /// Permission message about selling every row at a 100% discount. The percent sign is
        /// literal text, not a placeholder.
        /// </summary>
        public static string UserCanNotSellWith100PercentDiscount =>
            LanguageService.IsArmenian ? "Օգտագործողը իրավասու չէ բոլոր տողերը վաճառել 100% զեղչով" :
            LanguageService.IsRussian ? "Пользователь не имеет права продавать все строки со 100%-ой скидкой" :
            "The user does not have permission to sell all rows at a 100% discount";


        /// <summary>
        /// Validation pair with DifferentCurrAccounts below: one requires the input and output
        /// accounts to differ, the other requires them to share a currency.
        /// </summary>
        public static string SameAccounts => 
            LanguageService.IsArmenian ? "Մուտքի և ելքի հաշիվները պետք է լինեն տարբեր" :
            LanguageService.IsRussian ? "Счета ввода и вывода должны различаться" :
            "Input and output accounts must be different";
        /// <summary>
        /// Label for the account funds leave, used with the input/output account checks.
        /// </summary>
        public static string OutputAccount => 
            LanguageService.IsArmenian ? "Ելքի հաշիվ" :
            LanguageService.IsRussian ? "Из счета" :
            "From account";
        /// <summary>
        /// Empty-field text for a row-detail entry. Its English wording differs from
        /// POSGoodName_NullText, while the other two languages match it.
        /// </summary>
        public static string POSGoodRowDetail_NullText => 
            LanguageService.IsArmenian ? "Ավելացրեք ապրանքը սկաներով կամ տեղեկատուից" :
            LanguageService.IsRussian ? "Добавьте товар сканером или из справочника" :
            "Add a product using a scanner or items list";
        /// <summary>
        /// Placeholders: {0} date, {1} sale and {2} product code. The Russian text reads them as
        /// {2}, {1}, {0}, but callers pass one order for all languages. With ("01.02", "S-5",
        /// "A10"), the English reads "Product A10 of S-5 sale by date 01.02 was not imported or
        /// matched".
        /// </summary>
        public static string TheItemIsNotImportedOrMatched => 
            LanguageService.IsArmenian ? "{0} ամսաթվով {1} վաճառքի {2} կոդով ապրանքը ներմուծված կամ համապատասխանեցված չէ" :
            LanguageService.IsRussian ? "Товар с кодом {2} продажи  {1} на дату {0} не был импортирован или сопоставлен" :
            "Product {2} of {1} sale by date {0} was not imported or matched";
        /// <summary>
        /// {0} is the segment name, shown in quotes, that could not be found in the Segments
        /// directory.
        /// </summary>
        public static string NotInSegment =>
            LanguageService.IsArmenian ? "\"{0}\" սեգմենտը բացակայում է \"Սեգմենտներ\" տեղեկատուից" :
            LanguageService.IsRussian ? "Сегмент \"{0}\" отсутствует в справочнике \"Сегменты\"" :
            "\"{0}\" segment is missing from \"Segments\" directory";
        /// <summary>
        /// Title for changing the base and alternative units of measure.
        /// </summary>
        public static string ChangeUnit =>
            LanguageService.IsArmenian ? "Հիմնական և լրացուցիչ չ/մ փոփոխություն" :
            LanguageService.IsRussian ? "Изменение основной и допалнительной ед. изм." :
            "Change of base and alternative UoM";
        public static string DifferentCurrAccounts => 
            LanguageService.IsArmenian ? "Մուտքի և ելքի հաշիվները չեն կարող ունենալ տարբեր արժույթներ" :
            LanguageService.IsRussian ? "Приходные и расходные счета не могут иметь разные валюты" :
            "Input and output accounts cannot have different currencies";
        /// <summary>
        /// {0} is the discount group name that could not be found in the discount-groups directory.
        /// It has the same shape as NotInSegment.
        /// </summary>
        public static string NotInDiscountGroups =>
            LanguageService.IsArmenian ? "\"{0}\" զեղչի խումբը բացակայում է \"Զեղչերի խմբեր\" տեղեկատուից" :
            LanguageService.IsRussian ? "Группа скидок \"{0}\" отсутствует в справочнике \"Группы скидок\"" :
            "\"{0}\" discount group is missing from \"Doscounts groups\" directory";
        /// <summary>
        /// Three labels for allocated amounts. The next two give the amount in local currency
        /// without and with VAT, while this one gives it with VAT in the foreign currency.
        /// </summary>
        public static string DistributedCurrSumma => 
            LanguageService.IsArmenian ? "Բաշխված գումար ԱԱՀ-ով արժույթով" :
            LanguageService.IsRussian ? "Распределенная сумма с НДС в валюте" :
            "Allocated amount with VAT in currency";
        public static string DistributedSumma => 
            LanguageService.IsArmenian ? "Բաշխված գումար առանց ԱԱՀ դրամով" :
            LanguageService.IsRussian ? "Распределенная сумма без НДС в драмах" :
            "Allocated amount without VAT in dram";
        public static string DistributedVATSumma => 
            LanguageService.IsArmenian ? "Բաշխված գումար ԱԱՀ-ով դրամով" :
            LanguageService.IsRussian ? "Распределенная сумма с НДС в драмах" :
            "Allocated amount with VAT in dram";
        /// <summary>
        /// Action label for importing data from an accounting system, paired with the heading
        /// DataImportFromASAccountant.
        /// </summary>
        public static string ImportDataFromASAccountant => 
            LanguageService.IsArmenian ? "Ներմուծել տվյալներ ՀԾ-Հաշվապահից" :
            LanguageService.IsRussian ? "Импорт данных из AS-Accountant" :
            "Import data from AS-Accountant";
        public static string DataImportFromASAccountant => 
            LanguageService.IsArmenian ? "Տվյալների ներմուծում ՀԾ-Հաշվապահ համակարգից" :
            LanguageService.IsRussian ? "Импорт данных из программы AS-Accountant" :
            "Data import from AS-Accountant";
        /// <summary>
        /// Validation message requiring either a product or a barcode to be filled in.
        /// </summary>
        public static string CodeOrBarCodeMustBeFIlled => 
            LanguageService.IsArmenian ? "Ապրանքը կամ գծիկավոր կոդը պետք է լրացված լինի" :
            LanguageService.IsRussian ? "Товар или штрих-код должен быть заполнен" :
            "Product or bar code must be filled";

        /// <summary>
        /// Non-cash payment message. It and the next text differ only in the bitness they
        /// recommend, and each asks for the opposite pairing of device-software and program bitness
        /// to the other.
        /// </summary>
        public static string Requiredx32ClientForArcus2 =>
            LanguageService.IsArmenian ? "Անկանխիկ մարումը ARCUS 2 POS-ի միջոցով հնարավոր չէ կատարել: Անհրաժեշտ է տեղադրել ARCUS 2-ի 64-բիթ տարբերակը կամ օգտագործել համակարգի 32-բիթ տարբերակը:" :
            LanguageService.IsRussian ? "Безналичная оплата не может быть произведена через ARCUS 2 POS. Необходимо установить 64-битную версию ARCUS 2 или использовать 32-битную версию программы." :
            "Non-Cash payment cannot be made through ARCUS 2 POS. It is necessary to install the 64-bit version of ARCUS 2 or use the 32-bit version of the program.";
        /// <summary>
        /// Mirror of the previous message, recommending the other device-software bitness and the
        /// other program bitness.
        /// </summary>
        public static string Requiredx64ClientForArcus2 =>
            LanguageService.IsArmenian ? "Անկանխիկ մարումը ARCUS 2 POS-ի միջոցով հնարավոր չէ կատարել: Անհրաժեշտ է տեղադրել ARCUS 2-ի 32-բիթ տարբերակը կամ օգտագործել համակարգի 64-բիթ տարբերակը:" :
            LanguageService.IsRussian ? "Безналичная оплата не может быть произведена через ARCUS 2 POS. Необходимо установить 32-битную версию ARCUS 2 или использовать 64-битную версию программы." :
            "Non-Cash payment cannot be made through ARCUS 2 POS. It is necessary to install the 32-bit version of ARCUS 2 or use the 64-bit version of the program.";
            
        /// <summary>
        /// Short title for a contract currency mismatch, formed like CurrencyMismatch above.
        /// </summary>
        public static string ContractCurrencyMismatch =>
            LanguageService.IsArmenian ? "Պայմանագրի արժույթի անհամապատասխանություն" :
            LanguageService.IsRussian ? "Несоответствие валюты контракта" :
            "Contract Currency Mismatch";
            
        /// <summary>
        /// Device labels begin here, for selecting and describing offline scales and terminals.
        /// </summary>
        public static string DeviceType =>
            LanguageService.IsArmenian ? "Սարքի տեսակ" :
            LanguageService.IsRussian ? "Тип устройства" :
            "Device type";
        /// <summary>
        /// The "(Off-line)" suffix stays in Latin letters in all three languages.
        /// </summary>
        public static string ElScale =>
            LanguageService.IsArmenian ? "Էլ. կշեռք (Off-line)" :
            LanguageService.IsRussian ? "Эл. весы (Off-line)" :
            "El. scale (Off-line)";
        public static string Terminal =>
            LanguageService.IsArmenian ? "Տերմինալ (Off-line)" :
            LanguageService.IsRussian ? "Терминал (Off-line)" :
            "Terminal (Off-line)";
        /// <summary>
        /// Label for the device model or brand.
        /// </summary>
        public static string DeviceModel =>
            LanguageService.IsArmenian ? "Սարքի մակնիշ" :
            LanguageService.IsRussian ? "Марка устройства" :
            "Device brand";
        public static string FileToExport =>
            LanguageService.IsArmenian ? "Արտահանման ֆայլ" :
            LanguageService.IsRussian ? "Файл экспорта" :
            "Export file";
        public static string Device =>
            LanguageService.IsArmenian ? "Սարքավորում" :
            LanguageService.IsRussian ? "Оборудование" :
            "Device";
        /// <summary>
        /// Combined section title covering offline scales and terminals.
        /// </summary>
        public static string ElScalesAndTerminals =>
            LanguageService.IsArmenian ? "Էլ․ կշեռքներ, տերմինալներ (Off-line)" :
            LanguageService.IsRussian ? "Эл. весы, терминалы (Off-line)" :
            "El. scales, terminals (Off-line)";
        /// <summary>
        /// The Armenian text is abbreviated, while the Russian and English spell it out.
        /// </summary>
        public static string ExportDate =>
            LanguageService.IsArmenian ? "Արտահ․ ա/թ" :
            LanguageService.IsRussian ? "Дата экспорта" :
            "Export date";
        /// <summary>
        /// Export action for scales and terminals. ExportProducts below labels product export on
        /// its own.
        /// </summary>
        public static string ExportForElScaleAndTerminal =>
            LanguageService.IsArmenian ? "Արտահանել (էլ․ կշեռք, տերմինալ)" :
            LanguageService.IsRussian ? "Выгрузить (эл. весы, терминалы)" :
            "Export (el. scale, terminal)";
        public static string ExportProducts =>
            LanguageService.IsArmenian ? "Արտահանել ապրանքները" :
            LanguageService.IsRussian ? "Выгрузить товары" :
            "Export products";
    }
}
