/*
 * Supplies the trade module's interface strings as read-only static properties that pick their
 * text at the moment they are read. Every getter asks LanguageService whether the current language
 * is Armenian, then whether it is Russian, and otherwise returns English, so English also answers
 * for any language not flagged as either. Nothing is cached: after a language switch the next read
 * returns the new text, but a caller that stored an earlier result keeps the old wording. A few
 * values are composite format strings or halves of one sentence, and callers must supply arguments
 * or pair the parts as each property describes.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common
{
    /// <summary>
    /// Торговая часть - Строки интерфейса
    /// </summary>
    public static partial class Resources
    {
        /// <summary>
        /// Caption for how many gift items are involved. It is a fixed literal in each language
        /// with no placeholders, so it can be shown without formatting.
        /// </summary>
        public static string GiftQuantity
        {
            // The getter has no state and no side effects. Reading the property twice under the
            // same language always yields the same literal.
            get
            {
                // Armenian is tested before Russian. If LanguageService ever reported both flags
                // as set, the Armenian text would win, and every getter below keeps this same
                // precedence.
                if (LanguageService.IsArmenian)
                    return "Նվերի քանակ";
                if (LanguageService.IsRussian)
                    return "Количество подарков";
                // Reached when neither flag is set. This makes English the fallback both for
                // English itself and for any other language LanguageService does not mark as
                // Armenian or Russian.
                return "Quantity of gift";
            }
        }

        /// <summary>
        /// Prompt to fill in the buyer's phone number. It is plain text with no format arguments.
        /// </summary>
        public static string FillCustomerPhone
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լրացնել գնորդի հեռախոսահամարը";
                if (LanguageService.IsRussian)
                    return "Заполнить номер телефона покупателя";
                return "Fill in the buyer's phone number";
            }
        }

        /// <summary>
        /// Caption for the kind of creation being chosen. The getter does no formatting; it only
        /// selects one of three literals.
        /// </summary>
        public static string CreateType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստեղծվելու տեսակ";
                if (LanguageService.IsRussian)
                    return "Тип создания";
                return "Creation type";
            }
        }

        /// <summary>
        /// Caption for an additional specification field. All three variants are single phrases
        /// without trailing punctuation, so they fit a field label.
        /// </summary>
        public static string AdditionalDescription
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լրացուցիչ բնութագիր";
                if (LanguageService.IsRussian)
                    return "Дополнительная характеристика";
                return "Additional specification";
            }
        }

        /// <summary>
        /// Caption for a name field whose content is in English. The parenthesised language
        /// describes the field's content, not the interface, so an Armenian or Russian interface
        /// still says "(English)".
        /// </summary>
        public static string MTNameEn
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անվանում (անգլերեն)";
                if (LanguageService.IsRussian)
                    return "Наименование (английский)";
                return "Name (English)";
            }
        }

        /// <summary>
        /// Counterpart of MTNameEn for the Russian-language name. The English branch reads "Name
        /// (Russian)" even when the whole interface is English.
        /// </summary>
        public static string MTNameRu
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անվանում (ռուսերեն)";
                if (LanguageService.IsRussian)
                    return "Наименование (русский)";
                return "Name (Russian)";
            }
        }

        /// <summary>
        /// Short caption for an online store. The longer store phrases further down are separate
        /// literals and are not built by concatenating this value.
        /// </summary>
        public static string OnlineShop
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութ";
                if (LanguageService.IsRussian)
                    return "Онлайн-магазин";
                return "Online store";
            }
        }

        /// <summary>
        /// Caption for a single gift. The items GiftSet and SelectGift below return their own
        /// literals rather than composing this one.
        /// </summary>
        public static string Gift
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նվեր";
                // The explicit else after the Russian test gives the same result as the plain
                // fall-through returns used elsewhere. English is returned whenever both checks
                // fail.
                if (LanguageService.IsRussian)
                    return "Подарок";
                else
                    return "Gift";
            }

        }

        /// <summary>
        /// Every language variant already includes the surrounding parentheses. A caller appending
        /// it to another caption must not add brackets of its own, or they would appear twice.
        /// </summary>
        public static string DiscountByGiftSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "(ապրանքի գնի չափով զեղչ)";
                if (LanguageService.IsRussian)
                    return "(скидка по цене товара)";
                return "(discount amount by product's price)";
            }
        }

        /// <summary>
        /// Caption for the name given to a discount, as opposed to its amount or price.
        /// </summary>
        public static string DiscountCaption
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զեղչի անվանում";
                if (LanguageService.IsRussian)
                    return "Название скидки";
                return "Discount name";
            }
        }

        /// <summary>
        /// Describes a negated segment: the discount covers every product except the products in
        /// the chosen segment. Each variant is a full sentence with its own closing punctuation, so
        /// it is shown on its own rather than joined to another label.
        /// </summary>
        public static string SegmentNegationInformation
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զեղչը կիրառվում է բոլոր ապրանքների վրա, բացի նշված սեգմենտի ապրանքներից:";
                if (LanguageService.IsRussian)
                    return "Скидка распространяется на все товары, кроме указанных в сегменте.";
                return "The discount applies to all products except those specified in the segment.";
            }
        }

        /// <summary>
        /// Warning that some settings have no effect while coupons are used in simple mode. It is a
        /// complete sentence with no placeholders.
        /// </summary>
        public static string SimpleModeSettingsInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ուշադրություն: Կտրոնի օգտագործման պարզ ռեժիմի դեպքում որոշ կարգավորումներ անտեսվում են:";
                if (LanguageService.IsRussian)
                    return "Внимание! Во время использования чека в упрощенном режиме некоторые настройки игнорируются.";
                return "Attention! When using coupon in simple mode some setting are ignored.";
            }
        }

        /// <summary>
        /// Caption for the discounted price exactly as stated in a document.
        /// </summary>
        public static string DocDiscountPrice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Փաստաթղթում նշված զեղչված գին";
                if (LanguageService.IsRussian)
                    return "Цена со скидкой указанная в документе";
                return "Discount price of document";
            }
        }

        /// <summary>
        /// Option text for including rows whose value is zero. The digit 0 in the Armenian and
        /// English texts is literal text, not a format placeholder, so no argument is expected.
        /// </summary>
        public static string ShowAlsoZeroRows
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցույց տալ նաև 0 պարունակող տողերը";
                if (LanguageService.IsRussian)
                    return "Показать также строки равные нулю";
                return "Show also rows containing 0";
            }
        }

        /// <summary>
        /// Parenthesised in every language, like DiscountByGiftSumm, so it reads as a suffix that
        /// qualifies another caption by supplier.
        /// </summary>
        public static string BySuppliers
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "(ըստ մատակարարների)";
                if (LanguageService.IsRussian)
                    return "(по поставщикам)";
                return "(by suppliers)";
            }
        }

        /// <summary>
        /// Caption for a set made up of several gifts, in contrast to the single Gift caption.
        /// </summary>
        public static string GiftSet
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Նվերների կոմպլեկտ";
                if (LanguageService.IsRussian)
                    return "Комплект подарков";
                return "Gift set";
            }
        }

        /// <summary>
        /// Prompt to pick exactly one gift out of several offered.
        /// </summary>
        public static string SelectGift
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընտրել նվերներից մեկը";
                if (LanguageService.IsRussian)
                    return "Выбрать один из подарков";
                return "Choose one of the gifts";
            }
        }

        /// <summary>
        /// Composite format string with two arguments: {0} is the partner card number and {1} the
        /// currency, as the English text shows. The Russian text mentions {1} before {0}, so
        /// callers must pass the arguments by index, number first and currency second, in every
        /// language. For card 12345 with currency XYZ, the English result is: "XYZ" currency of
        /// partner card with number "12345" is not allowed.
        /// </summary>
        public static string CardCurrCodeIsInvalid
        {
            get
            {
                // The escaped quotes become literal double quotes around each inserted value once
                // the string is formatted.
                if (LanguageService.IsArmenian)
                    return "Գործընկերոջ \"{0}\" համարով քարտի \"{1}\" արժույթն անթույլատրելի է";
                if (LanguageService.IsRussian)
                    return "Валюта \"{1}\"  карты партнера с номером \"{0}\" не разрешается";
                return "\"{1}\" currency of partner card with number \"{0}\" is not allowed";
            }
        }

        /// <summary>
        /// Toggle caption for switching the export on.
        /// </summary>
        public static string EnableExport
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միացնել արտահանումը";
                if (LanguageService.IsRussian)
                    return "Включить экспорт";
                return "Activate export";
            }
        }

        /// <summary>
        /// First half of an interval phrase. The number of minutes goes between this text and
        /// PerMinute, e.g. "Export every" + 15 + "minutes" in English.
        /// </summary>
        public static string ExportInterval
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել յուր.";
                if (LanguageService.IsRussian)
                    return "Экспортировать каждые";
                return "Export every";
            }
        }

        /// <summary>
        /// Title for publishing the online store's goods and balances. PublishOnlineShopsRemains
        /// below returns the same phrase without the store part.
        /// </summary>
        public static string OnlineShopsProductsPublishing
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութի ապրանքների և մնացորդների հրապարակում";
                if (LanguageService.IsRussian)
                    return "Экспорт товаров и остатков онлайн-магазина";
                return "Uploading goods and balances of online store";
            }
        }

        /// <summary>
        /// Caption naming the storage that holds the balances.
        /// </summary>
        public static string RemainsStorage
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մնացորդների պահեստ";
                if (LanguageService.IsRussian)
                    return "Склад остатков";
                return "Balances storage";
            }
        }

        /// <summary>
        /// Closing word of the export interval phrase. It carries no count and no placeholder, so
        /// the number must be placed before it separately.
        /// </summary>
        public static string PerMinute
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "րոպեն մեկ";
                if (LanguageService.IsRussian)
                    return "минут";
                return "minutes";
            }
        }

        /// <summary>
        /// Caption for the device currently connected.
        /// </summary>
        public static string PluggedDevice
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Միացված սարք";
                if (LanguageService.IsRussian)
                    return "Подключенное устройство";
                return "Connected device";
            }
        }

        /// <summary>
        /// The abbreviation POS stays untranslated in all three variants; only the word for
        /// terminals changes.
        /// </summary>
        public static string POSTerminals
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "POS-տերմինալներ";
                if (LanguageService.IsRussian)
                    return "POS-терминалы";
                return "POS terminals";
            }
        }

        /// <summary>
        /// {0} receives the number of created documents. The Russian and English texts cover both
        /// singular and plural with bracketed endings instead of choosing a form by count, so one
        /// format string serves 1 and 5 alike, e.g. 3 gives "3 document(s) was/were created".
        /// </summary>
        public static string CreatedDocCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ստեղծվեց {0} փաստաթուղթ";
                if (LanguageService.IsRussian)
                    return "Создан(о) {0} документ(ов)";
                return "{0} document(s) was/were created";
            }
        }

        /// <summary>
        /// Caption for a delivery address.
        /// </summary>
        public static string SupplyAddress
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մատակարարման հասցե";
                if (LanguageService.IsRussian)
                    return "Адрес доставки";
                return "Delivery address";
            }
        }

        /// <summary>
        /// Heading for the API access settings, covering keys and secret codes together.
        /// </summary>
        public static string APIKeysAndSecrets
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "API հասանելիություն (բանալիներ և գաղտնի կոդեր)";
                if (LanguageService.IsRussian)
                    return "Доступы к API (ключи и секретные коды)";
                return "API key and secrets ";
            }
        }

        /// <summary>
        /// Shorter form of OnlineShopsProductsPublishing, without naming the store.
        /// </summary>
        public static string PublishOnlineShopsRemains
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապրանքների և մնացորդների հրապարակում";
                if (LanguageService.IsRussian)
                    return "Экспорт товаров и остатков";
                return "Uploading goods and balances";
            }
        }

        /// <summary>
        /// Heading for the settings that govern publishing, called export in the Russian text and
        /// upload in the English.
        /// </summary>
        public static string PublishSettings
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հրապարակման կարգավորումներ";
                if (LanguageService.IsRussian)
                    return "Настройка экспорта";
                return "Upload settings";
            }
        }

        /// <summary>
        /// Start of a validity period. ExpiredDate returns the matching end caption.
        /// </summary>
        public static string AcceptedDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վավեր է սկսած";
                if (LanguageService.IsRussian)
                    return "Действует с";
                return "Valid since";
            }
        }

        /// <summary>
        /// AppID, AppKey, AppName and AppSecret label the fields describing an external application
        /// that connects through the API. This one is the application's identifier.
        /// </summary>
        public static string AppID
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտաքին ծրագրի ID";
                if (LanguageService.IsRussian)
                    return "ID внешнего приложения";
                return "External application ID";
            }
        }

        /// <summary>
        /// Caption for the external application's API key, kept separate from the secret returned
        /// by AppSecret.
        /// </summary>
        public static string AppKey
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտաքին ծրագրի API բանալի";
                if (LanguageService.IsRussian)
                    return "API ключ внешнего приложения";
                return "External application API key";
            }
        }

        /// <summary>
        /// Caption for the external application's display name.
        /// </summary>
        public static string AppName
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտաքին ծրագրի անվանում";
                if (LanguageService.IsRussian)
                    return "Наименования внешнего приложения";
                return "External application name";
            }
        }

        /// <summary>
        /// Caption for the secret code paired with the App ID.
        /// </summary>
        public static string AppSecret
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "API գաղտնի կոդ";
                if (LanguageService.IsRussian)
                    return "API секретный код";
                return "API secret";
            }
        }

        /// <summary>
        /// End of the validity period that begins at AcceptedDate.
        /// </summary>
        public static string ExpiredDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վավեր է մինչև";
                if (LanguageService.IsRussian)
                    return "Годен до";
                return "Valid before";
            }
        }

        /// <summary>
        /// Action caption for producing a fresh secret code, used next to the AppSecret field.
        /// </summary>
        public static string GenerateNewAppSecret
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գեներ. նոր գաղտնի կոդ";
                if (LanguageService.IsRussian)
                    return "Сгенерировать секретный код";
                return "Generate a new secret code";
            }
        }

        /// <summary>
        /// Tells the user to send the App ID and secret shown below to the external application.
        /// The Armenian and Russian texts keep the English terms App ID and Secret Key in
        /// parentheses, so those labels match whatever is displayed beside them.
        /// </summary>
        public static string MessageForAPIConnection
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "API-ին միանալու համար անհրաժեշտ է արտաքին ծրագրին ուղարկել ստորև նշված նույնացուցիչը (App ID) և գաղտնի կոդը (Secret Key):";
                if (LanguageService.IsRussian)
                    return "Для подключения к API внешнему приложению необходимо отправить нижеследующий идентификатор (App ID) и секретный код (Secret Key). ";
                return "To connect to the API, you need to send the following App ID and Secret Code to the external application.";
            }
        }

        /// <summary>
        /// Caption for the permission to read balances. The Russian variant also mentions goods.
        /// </summary>
        public static string ProductRead
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մնացորդները կարդալու իրավասություն";
                if (LanguageService.IsRussian)
                    return "Разрешить обращения к товарам и остаткам";
                return "Permission to read the balances";
            }
        }

        /// <summary>
        /// Option to export actual balance figures. FullAccess and LimitedAccess further down offer
        /// the same contrast between real figures and in-stock/out-of-stock flags.
        /// </summary>
        public static string ExportRealRemains
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել իրական մնացորդները";
                if (LanguageService.IsRussian)
                    return "Экспортировать реальные остатки";
                return "Export real balances";
            }
        }

        /// <summary>
        /// Tells the user that synchronization needs the matching settings to be filled in first.
        /// </summary>
        public static string MessageForSyncSettings
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համաժամանակեցման համար անհրաժեշտ է դրույթներում տալ համապատասխան կարգավորումները:";
                if (LanguageService.IsRussian)
                    return "Для экспорта товаров и остатков необходимо указать соответствующие настройки.";
                return "For synchronization You should give the appropriate settings in Options.";
            }
        }

        /// <summary>
        /// {0} is the count of goods that have no sale price, e.g. 7 gives "Number of goods which
        /// do not have specified prices: 7".
        /// </summary>
        public static string NotDeclaredPricesCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Չհայտարարված գներով ապրանքների քանակը ` {0}";
                if (LanguageService.IsRussian)
                    return "Количество товаров для которых не указаны цены продаж: {0}";
                return "Number of goods which do not have specified prices: {0}";
            }
        }

        /// <summary>
        /// {0} takes the count of uploaded goods. The English text uses a dash before the number
        /// where the others use a colon-like mark; this changes only the display.
        /// </summary>
        public static string PublishedProductsCount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հրապարակված ապրանքների քանակը ` {0}";
                if (LanguageService.IsRussian)
                    return "Количество экспортированных товаров: {0}";
                return "Uploaded goods quantity - {0}";
            }
        }

        /// <summary>
        /// Message shown when there are no product lines to synchronize.
        /// </summary>
        public static string RowsNotFoundForSynhronization
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համաժամանակեցման ապրանքների տողեր չեն հայտնաբերվել:";
                if (LanguageService.IsRussian)
                    return "Товары для синхронизации не обнаружены.  ";
                return "No product / service lines were found for synchronization.";
            }
        }

        /// <summary>
        /// Caption for the server that hosts the online store.
        /// </summary>
        public static string OnlineShopServer
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութի սերվեր";
                if (LanguageService.IsRussian)
                    return "Сервер онлайн-магазина";
                return "Online store server";
            }
        }

        /// <summary>
        /// Caption for the balances held for the online store.
        /// </summary>
        public static string OnlineShopRemains
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օնլայն խանութի մնացորդներ";
                if (LanguageService.IsRussian)
                    return "Остатки онлайн-магазина";
                return "Online store balances";
            }
        }

        /// <summary>
        /// Status text for rows left out of an export. Together with Exported it forms a pair of
        /// values for the same status.
        /// </summary>
        public static string WasNotExported
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Չի արտահանվել";
                if (LanguageService.IsRussian)
                    return "Не экспортированы";
                return "Not exported";
            }
        }

        /// <summary>
        /// Status text for rows that were exported successfully.
        /// </summary>
        public static string Exported
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանվել է";
                if (LanguageService.IsRussian)
                    return "Экспортированы";
                return "Exported";
            }
        }

        /// <summary>
        /// Singular heading for one export outcome. ExportResults below is the plural form.
        /// </summary>
        public static string ExportResult
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանման արդյունք";
                if (LanguageService.IsRussian)
                    return "Результат экспорта";
                return "Export result";
            }
        }

        /// <summary>
        /// Plural heading for a list of export outcomes.
        /// </summary>
        public static string ExportResults
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանման արդյունքներ";
                if (LanguageService.IsRussian)
                    return "Результаты экспорта";
                return "Export results";
            }
        }

        /// <summary>
        /// Two sentences: the bonus card is cancelled, and an active card must be chosen before a
        /// bonus can be calculated.
        /// </summary>
        public static string BonusCardIsCanceled
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բոնուսային քարտը կասեցված է: Բոնուս հաշվարկելու համար անհրաժեշտ է նշել ակտիվ բոնուսային քարտ:";
                if (LanguageService.IsRussian)
                    return "Бонусная карта аннулирована. Для расчета бонуса нужно указать активную бонусную карту. ";
                return "The bonus card has been canceled. You should choose an active bonus card to calculate the bonus.";
            }
        }

        /// <summary>
        /// Caption for an amount paid in cash.
        /// </summary>
        public static string CashSumma
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Առձեռն գումար";
                if (LanguageService.IsRussian)
                    return "Наличные";
                else
                    return "Cash";
            }
        }

        /// <summary>
        /// Caption for a classification code. Each language uses its own abbreviation for it rather
        /// than a shared one.
        /// </summary>
        public static string CPACode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ԱՏԳ կոդ";
                if (LanguageService.IsRussian)
                    return "ВЭД код";
                else
                    return "CPA code";
            }
        }

        /// <summary>
        /// Registration number of the cash register (ECR) that issued a return receipt.
        /// ECRetCheckNum gives the receipt's own number, so together the two captions identify that
        /// receipt.
        /// </summary>
        public static string ECRetCheckCrn
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վերադարձ. կտրոնի ՀԴՄ-ի գրանցման համար";
                if (LanguageService.IsRussian)
                    return "Регистрационный номер ККМ возвр. чека";
                else
                    return "ECR registration number of Return check";
            }
        }

        /// <summary>
        /// Number of the return receipt itself, paired with ECRetCheckCrn.
        /// </summary>
        public static string ECRetCheckNum
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վերադարձ. կտրոնի համար";
                if (LanguageService.IsRussian)
                    return "Номер возвр. чека";
                else
                    return "Return check number";
            }
        }

        /// <summary>
        /// All three branches return the same text, so the result does not depend on the language.
        /// The checks still run but change nothing.
        /// </summary>
        public static string JSON
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "JSON";
                if (LanguageService.IsRussian)
                    return "JSON";
                else
                    return "JSON";
            }
        }

        /// <summary>
        /// Caption for an amount that covers only part of a total.
        /// </summary>
        public static string PartSumm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մասնակի գումար";
                if (LanguageService.IsRussian)
                    return "Частичная сумма";
                else
                    return "Partial amount";
            }
        }

        /// <summary>
        /// Caption for a discount spread in proportion across lines.
        /// </summary>
        public static string ProportionallyDiscount
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Համամասնորեն զեղչ";
                if (LanguageService.IsRussian)
                    return "Пропорциональная скидка";
                else
                    return "Proportional discount";
            }
        }

        /// <summary>
        /// Caption that covers both the date and the time of registration in one label.
        /// </summary>
        public static string RegistrDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գրանցման ա/թ և ժամ";
                if (LanguageService.IsRussian)
                    return "Дата и время регистрации";
                else
                    return "Registration date and time";
            }
        }

        /// <summary>
        /// Caption for line identifiers.
        /// </summary>
        public static string RowID
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տողերի ID";
                if (LanguageService.IsRussian)
                    return "ID линий";
                else
                    return "Lines ID";
            }
        }

        /// <summary>
        /// Section captions: number, VAT and taxation mode. The English variants shorten the word
        /// to "Dep.", while the Armenian and Russian ones spell it out.
        /// </summary>
        public static string SectionNum
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բաժնի համար";
                if (LanguageService.IsRussian)
                    return "Номер раздела";
                else
                    return "Dep. ID";
            }
        }

        /// <summary>
        /// VAT caption for a section, next to SectionNum and SectionVatInv.
        /// </summary>
        public static string SectionVAT
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բաժնի ԱԱՀ";
                if (LanguageService.IsRussian)
                    return "НДС раздела";
                else
                    return "VAT of dep.";
            }
        }

        /// <summary>
        /// Caption for the taxation mode applied to a section.
        /// </summary>
        public static string SectionVatInv
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բաժնի հարկման ռեժիմ";
                if (LanguageService.IsRussian)
                    return "Режим налогообложения раздела";
                else
                    return "Dep. taxation mode";
            }
        }

        /// <summary>
        /// Pairs with TotalWithVat; the two captions differ only in whether VAT is included.
        /// </summary>
        public static string TotalWithoutVat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընդամենը գումար առանց ԱԱՀ";
                if (LanguageService.IsRussian)
                    return "Общая сумма без НДС";
                else
                    return "Total amount without VAT";
            }
        }

        /// <summary>
        /// Total including VAT, the counterpart of TotalWithoutVat.
        /// </summary>
        public static string TotalWithVat
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընդամենը գումար ԱԱՀ-ով";
                if (LanguageService.IsRussian)
                    return "Общая сумма с НДС";
                else
                    return "Total amount with VAT";
            }
        }

        /// <summary>
        /// Caption for the part of a prepayment that has already been applied.
        /// </summary>
        public static string UsedPrePayment
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործված կանխավճար";
                if (LanguageService.IsRussian)
                    return "Использованный аванс";
                return "Used prepayment";
            }
        }

        /// <summary>
        /// Action caption for opening the cash-register receipt.
        /// </summary>
        public static string ViewECRCheck
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դիտել ՀԴՄ կտրոնը";
                if (LanguageService.IsRussian)
                    return "Посмотреть кассовый чек";
                else
                    return "View ECR check";
            }
        }

        /// <summary>
        /// Heading for the API accessibility choice. DenyAccess, FullAccess and LimitedAccess below
        /// are the options offered under it.
        /// </summary>
        public static string APIAccess
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "API  հասանելիության";
                if (LanguageService.IsRussian)
                    return "API доступ";
                return "API  accessibility";
            }
        }

        /// <summary>
        /// Option that gives an external application no access.
        /// </summary>
        public static string DenyAccess
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Չտրամադրել";
                if (LanguageService.IsRussian)
                    return "Не предоставлять";
                return "Do not provide";
            }
        }

        /// <summary>
        /// Problem label shown when an item's external code is empty.
        /// </summary>
        public static string EmptyExtCode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտաքին կոդը դատարկ է ";
                if (LanguageService.IsRussian)
                    return "Внешний код пуст";
                return "External code is empty";
            }
        }

        /// <summary>
        /// Problem label for items that have no prices set.
        /// </summary>
        public static string EmptyPrices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Չհայտարարված գներ";
                if (LanguageService.IsRussian)
                    return "Цены не установлены";
                return "Prices are not set";
            }
        }

        /// <summary>
        /// Option that exposes actual balance figures.
        /// </summary>
        public static string FullAccess
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տրամադրել իրական մնացորդները";
                if (LanguageService.IsRussian)
                    return "Предоставлять реальные остатки";
                return "Provide real balances";
            }
        }

        /// <summary>
        /// Option that exposes only an in-stock or out-of-stock state. The English variant escapes
        /// its quotes so that they appear literally in the text.
        /// </summary>
        public static string LimitedAccess
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տրամադրել առկա է/առկա չէ տարբերակով";
                if (LanguageService.IsRussian)
                    return "Предоставлять с вариантом есть в наличии/нет в наличии";
                return "Provide with \"in stock\"/\"out of stock\" variations";
            }
        }

        /// <summary>
        /// Problem label for a quantity below zero.
        /// </summary>
        public static string NegativeQnt
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բացասական քանակ";
                if (LanguageService.IsRussian)
                    return "Недостаточное количество";
                return "Negative quantity";
            }
        }

        /// <summary>
        /// Problem label for a quantity equal to zero. It sits beside NegativeQnt so the two cases
        /// are reported separately.
        /// </summary>
        public static string ZeroQnt
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Զրոյական քանակ";
                if (LanguageService.IsRussian)
                    return "Нулевое количество";
                return "Zero quantity";
            }
        }

        /// <summary>
        /// Notice that a change to the automatic export of balances takes effect only after the
        /// program is started again.
        /// </summary>
        public static string EnableExportChgInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ապրանքների մնացորդների ավտոմատ հրապարակման փոփոխությունը կկատարվի համակարգի հաջորդ աշխատեցնելու ժամանակ:";
                if (LanguageService.IsRussian)
                    return "Чтобы изменение настроек автоматического экспорта остатков товаров вступило в силу, необходимо перезапустить программу";
                return "Goods balances automate uploading options change will be affected after next program run!";
            }
        }

        /// <summary>
        /// {0} receives the offending characters as one string, e.g. a value of #% gives "Invalid
        /// characters: #%".
        /// </summary>
        public static string InvalidCharacters
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անթույլատրելի սիմվոլներն են ` {0}";
                if (LanguageService.IsRussian)
                    return "Недопустимые символы {0}";
                return "Invalid characters: {0}";
            }
        }

        /// <summary>
        /// Caption for a point of sale.
        /// </summary>
        public static string PointOfSale
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վաճառակետ";
                if (LanguageService.IsRussian)
                    return "Точка продаж ";
                return "Point of sale";
            }
        }

        /// <summary>
        /// Bonus card rejected because the sale date falls outside its validity period.
        /// BonusCardIsNotValidForBSUser below is the broader variant.
        /// </summary>
        public static string BonusCardIsNotValid
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բոնուսային քարտը վավեր չէ (վաճառքի ամսաթիվը դուրս է վավերականության ժամանակահատվածից)։";
                if (LanguageService.IsRussian)
                    return "Бонусная карта недействительна (дата продажи вне периода действия).";
                return "The bonus card is not valid (sale date is out of validation period).";
            }
        }

        /// <summary>
        /// Caption for editing without checks, the fast variant.
        /// </summary>
        public static string MTEditQuick
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խմբագրում առանց ստուգումների (արագ տարբերակ)";
                if (LanguageService.IsRussian)
                    return "Редактирование без проверок (быстрая версия)";
                return "Edit without check (fast version)";
            }
        }

        /// <summary>
        /// Broader version of BonusCardIsNotValid: it also covers a card whose validity start is
        /// not set.
        /// </summary>
        public static string BonusCardIsNotValidForBSUser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Բոնուսային քարտը վավեր չէ (քարտի վավերականության ժամկետի սկիզբը նշված չէ կամ վաճառքի ամսաթիվը դուրս է վավերականության ժամանակահատվածից)։";
                if (LanguageService.IsRussian)
                    return "Бонусная карта недействительна (начало срока действия карты не указано или дата продажи вне периода действия).";
                return "The bonus card is not valid  (beginning of the card validation period is not specified or sale date is out of validation period).";
            }
        }

        /// <summary>
        /// First half of a sentence describing what the QR image holds. QRImageContains2 completes
        /// it and starts in lowercase, so the two parts are meant to be joined in this order.
        /// </summary>
        public static string QRImageContains1
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պատկերը պարունակում է";
                if (LanguageService.IsRussian)
                    return "Изображение содержит";
                return "Image contains";
            }
        }

        /// <summary>
        /// Second half, naming the external application ID and secret encoded in the image.
        /// </summary>
        public static string QRImageContains2
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "արտաքին ծրագրի ID և գաղտնի կոդ";
                if (LanguageService.IsRussian)
                    return "ID внешнего приложения и секретный код";
                return "external application ID and secret";
            }
        }

        /// <summary>
        /// First half of the scan instruction. The split point differs by language: the Armenian
        /// first half already names the mobile app, while Russian and English name it only in the
        /// second half. For that reason the two halves must always be shown together and in order.
        /// </summary>
        public static string ScanQRForMobileApp1
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սկանավորեք QR կոդը մոբայլ հավելվածի";
                if (LanguageService.IsRussian)
                    return "Отсканируйте QR-код";
                return "Scan the QR code";
            }
        }

        /// <summary>
        /// Completes ScanQRForMobileApp1. On its own it is not a full phrase in any of the three
        /// languages.
        /// </summary>
        public static string ScanQRForMobileApp2
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "հետ կապ հաստատելու համար";
                if (LanguageService.IsRussian)
                    return "для подключения к мобильному приложению";
                return "to connect to the mobile app";
            }
        }

        /// <summary>
        /// Option text for showing only the main fields when adding or editing a buyer.
        /// </summary>
        public static string UseBuyerAddOrEditQuickMode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գնորդ ավելացնելուց կամ խմբագրելուց ցուցադրել հիմնական դաշտերը";
                if (LanguageService.IsRussian)
                    return "Показывать основные поля при добавлении или редактировании покупателя";
                return "Show mane fields when adding or editing a buyer";
            }
        }
    }
}
