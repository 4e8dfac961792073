/*
 * Supplies localized interface and error texts for partners, partner groups, supplier item lists,
 * batches, payments and PLU codes, as read-only static properties of a partial class. Each getter
 * checks LanguageService.IsArmenian first, then LanguageService.IsRussian, and otherwise falls
 * back to English. Armenian therefore wins if both flags are true, and because nothing is cached,
 * the choice is made again on every read. Many texts carry composite-format slots such as {0}, {1}
 * and {2} for the caller to fill. The slot number, not where a slot sits in a given translation,
 * decides which argument appears where. The class holds no fields and keeps no state of its own.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Trade.Common {
    public static partial class Resources {

        /// <summary>
        /// This is a plain label with no format slots, and the getter returns one of three string
        /// literals. Reading it again after the active language changes gives the new language's
        /// text, so callers that store the result keep the old wording until they read it again.
        /// </summary>
        public static string ParTAccRepCurNFC => LanguageService.IsArmenian
            ? "Ցույց տալ գումարները և դրամով և արժույթով"
            : LanguageService.IsRussian
                ? "Показать валютные суммы и экв. в драмах"
                : "Show amounts both in AMD and in currency";

        /// <summary>
        /// This is the group-deletion refusal with no placeholder, so it can be shown as is. The
        /// variant on the next property names the group and must be formatted first.
        /// </summary>
        public static string PartGpChildrenExist => LanguageService.IsArmenian
            ? "Գործընկերների այս խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր"
            : LanguageService.IsRussian
                ? "Удаление данной группы партнеров запрещено, так как она имеет подгруппы"
                : "Deleting this partner group is not allowed, it has subgroups";

        /// <summary>
        /// This text takes one argument in slot {0}, the group shown between escaped quotes. For
        /// example, with only IsRussian true and the argument G1, string.Format yields Удаление
        /// группы партнеров "G1" запрещено, так как она имеет подгруппы. Shown unformatted, the
        /// text would contain the literal {0}.
        /// </summary>
        public static string PartGpChildrenExistWithCode => LanguageService.IsArmenian
            ? "Գործընկերների \"{0}\" խումբը չի թույլատրվում հեռացնել, քանի որ այն ունի ենթախմբեր"
            : LanguageService.IsRussian
                ? "Удаление группы партнеров \"{0}\" запрещено, так как она имеет подгруппы"
                : "Deleting \"{0}\" partners group is not allowed, it has subgroups";

        /// <summary>
        /// The Armenian and Russian texts use slot {0} for a field name, but the English literal
        /// has no slot. Because string.Format ignores surplus arguments, passing one argument works
        /// for all three languages.
        /// </summary>
        public static string PartiesValuesChanged => LanguageService.IsArmenian
            ? "\"{0}\" դաշտի արժեքի փոփոխությունից հետո խմբաքանակների արժեքները դառնալու են \"Ավտոընտրություն\""
            : LanguageService.IsRussian ? "После редактирования поля \"{0}\" значения в колонке Партия для всех строк измениться на Автоподбор" : "Batches values changed";
        /// <summary>
        /// These are short fixed labels with no slots. Each read still goes through both language
        /// checks, exactly as the longer messages do.
        /// </summary>
        public static string PartnerCard => LanguageService.IsArmenian ? "Գործընկերոջ քարտ" : LanguageService.IsRussian ? "Карточка партнера" : "Partners card";
        public static string PartnerCode => LanguageService.IsArmenian ? "Գործընկերոջ կոդ" : LanguageService.IsRussian ? "Код партнера" : "Partner code";
        /// <summary>
        /// Slot {0} takes the partner code that was not found. The English text quotes the code,
        /// while the Armenian and Russian texts place it unquoted.
        /// </summary>
        public static string PartnerCodeIsNotExist => LanguageService.IsArmenian
            ? "{0} գործընկերոջ կոդը բացակայում է \"Գործընկերներ\" տեղեկատուից"
            : LanguageService.IsRussian ? "Код партнера {0} отсутствует в справочнике \"Партнеры\"" : "\"{0}\" code of partner is missing from \"Partners\" directory";
        /// <summary>
        /// This text needs two arguments, because {0} and {1} are joined by a dash. Formatting it
        /// with only one argument makes string.Format throw a FormatException, since index 1 has
        /// nothing to bind to.
        /// </summary>
        public static string PartnerContracts => LanguageService.IsArmenian ? "Պայմանագրեր, {0} - {1}" : LanguageService.IsRussian ? "Договора, {0} - {1}" : "Contracts, {0} - {1}";

        /// <summary>
        /// This is a heading with no format slots. Its English literal differs in wording from the
        /// other two, but each branch is still selected only by the language flags.
        /// </summary>
        public static string PartnerDataFromB2B => LanguageService.IsArmenian
            ? "Գործընկերոջ տվյալները b2b.quatavik հարթակում " : LanguageService.IsRussian ? "Данные партнера на b2b.quatavik " : "Partner's data from b2b.quatavik.am";

        /// <summary>
        /// In every language, slot {0} names the table and slot {1} names the field. The Russian
        /// sentence mentions {1} before {0}, which does not matter because arguments bind by index:
        /// callers pass the table first and the field second.
        /// </summary>
        public static string PartnerExistenceInTableByField =>
            LanguageService.IsArmenian ? "\"{0}\" աղյուսակում \"{1}\" դաշտով գոյություն ունի գրառում տրված գործընկերով:" :
            LanguageService.IsRussian ? "По данному партнеру существует запись с полем \"{1}\" в таблице \"{0}\"" : "Table {0} by field {1} contains row with specified partner.";

        /// <summary>
        /// This is the form without a partner argument. The next property adds the partner in slot
        /// {0}, and the two differ only in that slot.
        /// </summary>
        public static string PartnerExistenceInUserParamsTable => LanguageService.IsArmenian
            ? "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված գործընկերով:"
            : LanguageService.IsRussian ? "В настройках пользователя для документов обнаружена запись по данному партнеру" : "In Users documents options there is an entry with the given partner.";

        public static string PartnerExistenceInUserParamsTableWithCode => LanguageService.IsArmenian
            ? "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում \"{0}\" գործընկերով:"
            : LanguageService.IsRussian ? "В настройках пользователя для документов обнаружена запись по партнеру \"{0}\"." : "In Users' Documents options there is an entry with the \"{0}\" partner.";

        /// <summary>
        /// This one has no slots. The grouped variant, PartnerGroupExistsPartnerTypeWithCode,
        /// carries the group in {0} and the partner type in {1}.
        /// </summary>
        public static string PartnerExists => LanguageService.IsArmenian ? "Գոյություն ունի տվյալ տիպի գործընկեր" : LanguageService.IsRussian ? "Существует партнер данного типа" : "Exists partner of given type";
        public static string PartnerGroup => LanguageService.IsArmenian ? "Գործընկերոջ խումբ" : LanguageService.IsRussian ? "Группа партнера" : "Partner's group";
        /// <summary>
        /// This needs two arguments: {0} is the partner group and {1} is the partner type. All
        /// three translations keep that index order, so one argument list serves every language.
        /// </summary>
        public static string PartnerGroupExistsPartnerTypeWithCode => LanguageService.IsArmenian
            ? "Գործընկերների \"{0}\" խումբ: Գոյություն ունի \"{1}\" տիպի գործընկեր"
            : LanguageService.IsRussian ? "Группа партнеров \"{0}\": Существует партнер типа \"{1}\"" : "Partners' group \"{0}\": There is a partner of type \"{1}\"";

        /// <summary>
        /// The message covers a row changed by someone else while the current user was deleting it.
        /// It asks for a refresh and a retry, and slot {0} is the group being deleted.
        /// </summary>
        public static string PartnerGroupRowChangedWhenDeleted => LanguageService.IsArmenian
            ? "Գործընկերների \"{0}\" խումբ Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:"
            : LanguageService.IsRussian ? "Группа партнеров \"{0}\" была изменена во время вашего удаления. Обновите папку и повторите действие." : "\"{0}\" partners' group was changed during your deletion. Update the folder and retry the action.";

        /// <summary>
        /// Slot {0} takes the partner's internal system number. The Armenian and English texts
        /// quote it, but the Russian text quotes the directory name instead.
        /// </summary>
        public static string PartnerIDIsNotExist => LanguageService.IsArmenian
            ? "Գործընկերոջ ներքին սիստեմային բնութագրիչը \"{0}\" բացակայում է \"Գործընկերներ\" տեղեկատուից"
            : LanguageService.IsRussian ? "Партнер с внутренним системным идентификатором \"{0}\" отсутствует в справочнике Партнеры" : "\"{0}\" inner system number(ISN) of partner is missing from \"Partners\" directory";

        /// <summary>
        /// Two arguments are required, {0} and {1}, separated by a dash inside the parentheses. The
        /// service variant on the next line has the same shape.
        /// </summary>
        public static string PartnerMTDirectoryForMT => LanguageService.IsArmenian ? "Մատակարարի ապրանքացանկ (ապրանք {0} - {1})" : LanguageService.IsRussian ? "Товары поставщика (товар {0} - {1})" : "Suppliers products (product {0} - {1})";
        /// <summary>
        /// This has the same two-slot layout as the product variant above. The Armenian literal has
        /// a double space before {0}, and that space stays in the formatted result.
        /// </summary>
        public static string PartnerMTDirectoryForServ => LanguageService.IsArmenian ? "Մատակարարի ծառայություններ (ծառայություն  {0} - {1})" : LanguageService.IsRussian ? "Услуги поставщика (услуга {0} - {1})" : "Suppliers services (service {0} - {1})";

        public static string PartnerMTOptions =>
            LanguageService.IsArmenian ? "Մատակարարների արտաքին ապրանքացանկի հաշվառում" : LanguageService.IsRussian ? "Учет внешнего списка товаров поставщика" : "Suppliers external Items list accounting";

        public static string PartnerMTOrService => LanguageService.IsArmenian ? "Մատակարարի ապրանք կամ ծառայություն" : LanguageService.IsRussian ? "Товар или услуга поставщика" : "Supplier product or service";

        /// <summary>
        /// The properties from here on come in long and short pairs, such as PartnerOpJournal and
        /// PartnerOpJournalShort, or PartnerRemains and PartnerRemainsShort. These pairs have no
        /// slots.
        /// </summary>
        public static string PartnerOp => LanguageService.IsArmenian ? "Գործընկերների գործողություններ" : LanguageService.IsRussian ? "Операции по партнерам" : "Partners' operations";
        public static string PartnerOpJournal => LanguageService.IsArmenian ? "Գործընկերների գործողությունների մատյան" : LanguageService.IsRussian ? "Операции с партнерами" : "Partners operations journal";
        public static string PartnerOpJournalShort => LanguageService.IsArmenian ? "Գործողությունների մատյան" : LanguageService.IsRussian ? "Операции" : "Operations journal";
        public static string PartnerRem => LanguageService.IsArmenian ? "Պարտք" : LanguageService.IsRussian ? "Долг" : "Debt";
        public static string PartnerRemains => LanguageService.IsArmenian ? "Գործընկերների մնացորդներ" : LanguageService.IsRussian ? "Остатки по партнерам" : "Partners balances";
        public static string PartnerRemainsShort => LanguageService.IsArmenian ? "Մնացորդներ" : LanguageService.IsRussian ? "Остатки" : "Balances";
        public static string PartnerRemCorrection => LanguageService.IsArmenian ? "Գործընկերոջ պարտքի վերանայում" : LanguageService.IsRussian ? "Корректировка долга партнера" : "Revise partner debt";
        public static string PartnerRemGroupCorrection => LanguageService.IsArmenian ? "Գործընկերոջ պարտքի վերանայում (Խմբային)" : LanguageService.IsRussian ? "Корректировка долга партнера (групповая)" : "Revise partner debt (group)";
        public static string PartnerRemMove => LanguageService.IsArmenian ? "Գործընկերոջ պարտքի տեղափոխում" : LanguageService.IsRussian ? "Перенос задолженности партнера" : "Partner's debt movement";

        /// <summary>
        /// This is the partner-row counterpart of PartnerGroupRowChangedWhenDeleted and keeps the
        /// same wording pattern. Slot {0} is the partner whose row changed during deletion.
        /// </summary>
        public static string PartnerRowChangedWhenDeleted => LanguageService.IsArmenian
            ? "Գործընկերոջ \"{0}\" տողը Ձեր կողմից հեռացման ընթացքում փոփոխվել է ուրիշի կողմից: Թարմացրեք թղթապանակը և կրկնեք գործողությունը:"
            : LanguageService.IsRussian ? "Строка партнера \"{0}\" была изменена во время вашего удаления. Обновите папку и повторите действие." : "\"{0}\" partner's row was changed during your deletion. Update the folder and retry the action.";

        /// <summary>
        /// These are fixed directory and screen titles with no slots. The English texts are
        /// independent literals, not derived from the other languages.
        /// </summary>
        public static string PartnersAccountsInBank => LanguageService.IsArmenian ? "Գործընկերների հաշվարկային հաշիվներ" : LanguageService.IsRussian ? "Банковские счета партнеров" : "Partners settlement accounts";
        public static string PartnersCashesAccounts => LanguageService.IsArmenian ? "Գործընկերներ, Դրամարկղ/Բանկ" : LanguageService.IsRussian ? "Партнеры, Касса, Банк" : "Partners, Cashes, Banks";
        public static string PartnersDirectories => LanguageService.IsArmenian ? "Գործընկերների ենթատեղեկատուներ" : LanguageService.IsRussian ? "Подчиненные справочники (партнеры)" : "Partners subdirectories";
        public static string PartnerSepContract => LanguageService.IsArmenian ? "Գործընկեր/Պայմանագիր" : LanguageService.IsRussian ? "Партнер/Договор" : "Partner/Contract";
        public static string PartnerSepContractList => LanguageService.IsArmenian ? "Գործընկերներ/Պայմանագրեր" : LanguageService.IsRussian ? "Партнеры/Договора" : "Partners/Contracts";
        public static string PartnersGroupRevaluation => LanguageService.IsArmenian ? "Գործընկերների խմբային վերագնահատում" : LanguageService.IsRussian ? "Групповая переоценка остатков по партнерам" : "Partners group revaluation";
        /// <summary>
        /// This is the abbreviated form of PartnersGroupRevaluation on the line above. Each
        /// translation is shortened separately.
        /// </summary>
        public static string PartnersGroupRevaluationShort => LanguageService.IsArmenian ? "Գործ. խմբ. վերագն." : LanguageService.IsRussian ? "Груп. переоцен. партнер." : "Partners group reval.";

        /// <summary>
        /// These supplier directory titles have no slots. The Russian literal here is the same as
        /// the one returned by PartnersMTDirectory on the next line.
        /// </summary>
        public static string PartnersMTAndServices => LanguageService.IsArmenian ? "Մատակարարների ապրանքացանկեր" : LanguageService.IsRussian ? "Товары поставщиков" : "Suppliers products";
        public static string PartnersMTDirectory => LanguageService.IsArmenian ? "Մատակարարի ապրանքացանկ" : LanguageService.IsRussian ? "Товары поставщиков" : "Supplier Item list";
        public static string PartnersServicesDirectory => LanguageService.IsArmenian ? "Մատակարարների ծառայություններ" : LanguageService.IsRussian ? "Услуги поставщиков" : "Suppliers services";
        public static string PartnersTAccount => LanguageService.IsArmenian ? "Գործընկերների քարտ" : LanguageService.IsRussian ? "Карточка партнеров" : "Partners T-account";
        public static string PartnerTurn => LanguageService.IsArmenian ? "Գործընկերների շրջանառություն" : LanguageService.IsRussian ? "Обороты по партнерам" : "Partners turnover journal";
        public static string PartnerTurnShort => LanguageService.IsArmenian ? "Շրջանառություն" : LanguageService.IsRussian ? "Обороты" : "Turnover journal";
        /// <summary>
        /// Slot {0} is the partner and slot {1} is its group. The Russian sentence names {1} first,
        /// but binding is by index, so callers pass the partner first and then the group.
        /// </summary>
        public static string PartnerTypeNotExist => LanguageService.IsArmenian
            ? "\"{0}\" գործընկերոջ \"{1}\" խումբը բացակայում է \"Գործընկերների խմբեր\" տեղեկատուից"
            : LanguageService.IsRussian ? "Группа \"{1}\" партнера \"{0}\" отсутствует в справочнике \"Группы партнеров\"" : "\"{0}\" partners \"{1}\" group is missing from \"Partners groups\" directory";

        /// <summary>
        /// This fixed message has no slots and is returned when a lookup by name finds no
        /// organization.
        /// </summary>
        public static string PartnerWithNameDoesNotExistInB2B => LanguageService.IsArmenian
            ? "Մուտքագրված անվանումով կազմակերպություն չի հայտնաբերվել" : LanguageService.IsRussian ? "Организация с указанным наименованием не обнаружена" : "With imputed data no company has been found.";

        /// <summary>
        /// Slot {0} is the partner and slot {1} is the settlement account that is missing from its
        /// directory. The Russian text again reverses the order of mention but not the argument
        /// order.
        /// </summary>
        public static string PartSettlAccIntegrity => LanguageService.IsArmenian
            ? "\"{0}\" գործընկերոջ \"{1}\" հաշվարկային հաշիվը բացակայում է \"Գործընկերների հաշվարկային հաշիվներ\" տեղեկատուից"
            : LanguageService.IsRussian ? "Банковский счет \"{1}\" партнера \"{0}\" отсутствует в справочнике Банковские счета партнеров" : "\"{0}\" partners \"{1}\" settlement account is missing from \"Partners settlement accounts\" directory";

        /// <summary>
        /// This is an abbreviated label with no slots. Each language uses its own abbreviations.
        /// </summary>
        public static string PartStateRegister => LanguageService.IsArmenian ? "Ա/Ձ-ի պետ. գրանց. վկ. N" : LanguageService.IsRussian ? "Гос. рег. номер ИП" : "S/P state regist. N";
        /// <summary>
        /// This needs three arguments: {0} is the contract, {1} the currency and {2} the partner.
        /// The Russian text mentions them as {2}, {0}, {1}, and the Armenian and English as {0},
        /// {1}, {2}. With fewer than three arguments, string.Format throws a FormatException.
        /// </summary>
        public static string PartTurnOverWrong => LanguageService.IsArmenian
            ? "\"{0}\" պայմանագրի ընթացիկ մնացորդը \"{1}\" արտարժույթով և \"{2}\" գործընկերով հավասար չէ դեբետային շրջան. - կրեդիտային շրջան."
            : LanguageService.IsRussian ? "Конечный остаток не совпадает с разницей между дебетовым и кредитовым оборотами - партнер \"{2}\", договор \"{0}\", валюта \"{1}\""
                : "\"{0}\" contract current balance of \"{2}\" partner in \"{1}\" currency does not equal to debit turnover - credit turnover";

        /// <summary>
        /// These batch labels have no slots and are plain captions.
        /// </summary>
        public static string PartyDetailes => LanguageService.IsArmenian ? "Խմբաքանակի օգտագործվող հատկություններ" : LanguageService.IsRussian ? "Используемые свойства партии" : "Usable batch properties";
        /// <summary>
        /// Slot {0} is the batch, and the Armenian and Russian texts say that deletion is refused.
        /// The English literal shares its wording with PartyExistsOperationsForDraft below.
        /// </summary>
        public static string PartyExistsOperations => LanguageService.IsArmenian
            ? "{0} խմբաքանակով գոյություն ունեն գործողություններ, հեռացնելն արգելվում է"
            : LanguageService.IsRussian ? "Существуют операции с партией {0}, удаление запрещено" : "Exist operations with {0} batch";

        /// <summary>
        /// This is the same as PartyExistsOperations except that the Armenian and Russian texts
        /// refuse turning the document into a draft. It also takes the batch in {0}.
        /// </summary>
        public static string PartyExistsOperationsForDraft => LanguageService.IsArmenian
            ? "{0} խմբաքանակով գոյություն ունեն գործողություններ, սևագիր դարձնելն արգելվում է"
            : LanguageService.IsRussian ? "Существуют операции с партией {0}, сделать черновым запрещено" : "Exist operations with {0} batch";

        /// <summary>
        /// Slot {0} takes the batch document in which the product mismatch was found.
        /// </summary>
        public static string PartyMTIDinequality => LanguageService.IsArmenian
            ? "\"{0}\" խմբաքանակի փաստաթղթի մեջ ապրանքի անհամապատասխանություն"
            : LanguageService.IsRussian ? "Обнаружено несоответствие товара в документе партии \"{0}\"" : "Product's mismatch in \"{0}\" batch document";

        /// <summary>
        /// Slot {0} is the missing batch, and this is a single-argument text in every language.
        /// </summary>
        public static string PartyNotExist => LanguageService.IsArmenian ? "\"{0}\" խմբաքանակը բացակայում է:" : LanguageService.IsRussian ? "Партия \"{0}\" отсутствует." : "\"{0}\" batch not exists.";
        public static string PartyOptions => LanguageService.IsArmenian ? "Խմբաքանակի հատկություններ" : LanguageService.IsRussian ? "Свойства партий" : "Batch options";

        /// <summary>
        /// This is a prompt with no slots. It reads the same two flags as every other property.
        /// </summary>
        public static string PassMagneticCard => LanguageService.IsArmenian ? "Անցկացրեք օգտագործողի քարտը սարքի միջով" : LanguageService.IsRussian ? "Считайте карту при помощи считывателя карт" : "Swipe the card through the reader";
        /// <summary>
        /// Payment labels start here, and none of them have format slots. Several are short
        /// captions for buttons or printed forms.
        /// </summary>
        public static string PayByBonus => LanguageService.IsArmenian ? "Բոնուսով" : LanguageService.IsRussian ? "Бонус " : "With bonus";
        public static string Payer => LanguageService.IsArmenian ? "Ստացված է" : LanguageService.IsRussian ? "Оплачено" : "Received";
        public static string PaymentByBank => LanguageService.IsArmenian ? "Անկանխիկ մարում" : LanguageService.IsRussian ? "Оплата банковским счетом" : "Non-cash payment";
        public static string PaymentByBonus => LanguageService.IsArmenian ? "Բոնուսով մարում" : LanguageService.IsRussian ? "Оплата бонусом" : "Payment by bonus";
        public static string PaymentByCash => LanguageService.IsArmenian ? "Կանխիկ մարում" : LanguageService.IsRussian ? "Оплата наличными" : "Cash payment";
        public static string PaymentByPrePay => LanguageService.IsArmenian ? "Կանխավճարով մարում" : LanguageService.IsRussian ? "Оплата авансом" : "Prepayment";
        public static string PaymentFromCustomer => LanguageService.IsArmenian ? "Վճարում գնորդից" : LanguageService.IsRussian ? "Оплата от покупателя" : "Customer payment";
        /// <summary>
        /// Both of these are texts for printing, meant to sit next to each other.
        /// PaymentsLabelForPrint is the caption of the field whose content PaymentsForPrint names.
        /// </summary>
        public static string PaymentsForPrint => LanguageService.IsArmenian ? "Վճարումներ" : LanguageService.IsRussian ? "Оплаты" : "Payments";
        public static string PaymentShort => LanguageService.IsArmenian ? "վճար." : LanguageService.IsRussian ? "оплат." : "Paym.";
        public static string PaymentsLabelForPrint => LanguageService.IsArmenian ? "\"Վճարումներ\" դաշտի անվանում" : LanguageService.IsRussian ? "Наименование поля \"Выплаты\"" : "Label for \"Payments\" field";
        public static string PaySummLessTotalSumm => LanguageService.IsArmenian ? "Վճարումների գումարը փոքր է ընդհանուր գումարից" : LanguageService.IsRussian ? "Сумма платежей меньше общей суммы" : "Payables amount bigger than total amount";
        public static string PayWithPlasticCart => LanguageService.IsArmenian ? "Պլաստիկ քարտով վճարում" : LanguageService.IsRussian ? "Оплата платежной картой" : "Non-cash payment";
        public static string PercentCustomDuty => LanguageService.IsArmenian ? "Տոկոս / Մաքսատուրք" : LanguageService.IsRussian ? "Процент / Таможенная пошлина" : "Percent/Customs duty";
        /// <summary>
        /// Every branch returns "%", so the result never depends on the language. The flags are
        /// still read on each access.
        /// </summary>
        public static string PercentSymbol => LanguageService.IsArmenian ? "%" : LanguageService.IsRussian ? "%" : "%";
        public static string Picture => LanguageService.IsArmenian ? "Նկար" : LanguageService.IsRussian ? "Изображение" : "Picture";
        public static string PieceItemOptions => LanguageService.IsArmenian ? "Էլ. կշեռքում հատով հաշվառվող ապրանքի պարամետրեր" : LanguageService.IsRussian ? "Параметры для штучных товаров в эл. весах" : "Parameters for piece items on scales";
        /// <summary>
        /// The three non-cash captions, PlasticCart, PlasticCartPayment and
        /// PlasticCartPaymentDialog, all return "Non-cash" in English and differ only in the
        /// Armenian and Russian texts.
        /// </summary>
        public static string PlasticCart => LanguageService.IsArmenian ? "Պլաստիկ քարտ" : LanguageService.IsRussian ? "Платежная карта" : "Non-cash";
        public static string PlasticCartPayment => LanguageService.IsArmenian ? "Անկանխ." : LanguageService.IsRussian ? "Безналич." : "Non-cash";
        public static string PlasticCartPaymentDialog => LanguageService.IsArmenian ? "Անկանխիկ" : LanguageService.IsRussian ? "Безналичные" : "Non-cash";
        public static string PlasticCartTypes => LanguageService.IsArmenian ? "Պլաստիկ քարտերի տեսակներ" : LanguageService.IsRussian ? "Виды платежных карт" : "Plastic cards types";
        /// <summary>
        /// This needs two arguments: {0} is the PLU code and {1} is the product it is already
        /// assigned to. The slots keep the same order in all three languages.
        /// </summary>
        public static string PLUCodeAlreadyExist =>
            LanguageService.IsArmenian ? "\"{0}\" PLU կոդը վերագրված է \"{1}\" ապրանքին " : LanguageService.IsRussian ? "\"{0}\" PLU код присвоен \"{1}\" товару" : "\"{0}\" PLU code is assigned to \"{1}\" product";

        /// <summary>
        /// This is a caption with no slots, used for the PLU field of the electronic scale.
        /// </summary>
        public static string PLUCodeInElScale => LanguageService.IsArmenian ? "PLU կոդը էլ․ կշեռքում " : LanguageService.IsRussian ? "PLU код в эл. весах" : "PLU code in el. scale";

        /// <summary>
        /// This is only the message text. Any check that the PLU value is not negative happens
        /// wherever the text is used, not in this property.
        /// </summary>
        public static string PLUCodeNegetivValueErrorMessage => LanguageService.IsArmenian ? "PLU կոդը պետք է լինի ոչ բացասական թիվ" : LanguageService.IsRussian ? "PLU код не должен быть отрицательным" : "PLU code can not be negative";

    }
}
