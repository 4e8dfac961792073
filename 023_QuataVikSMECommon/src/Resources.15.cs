/*
 * Supplies user-interface text in Armenian, Russian and English through static read-only string
 * properties that share no state. Each getter asks LanguageService whether Armenian is active,
 * then whether Russian is, and otherwise returns English, so Armenian wins if both flags report
 * true. Nothing is cached: LanguageService is queried on every read, so text fetched after a
 * language switch follows the new setting, while strings callers already stored keep the old
 * language. Some texts carry positional placeholders from {0} to {2} for callers to fill with
 * string.Format, and each index means the same argument in every language even where the word
 * order differs.
 */
using QuataVik.SME.Common.Data;
using System.Linq;

namespace QuataVik.SME.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Text for editing a description. Like every property here, it is a computed getter with
        /// no backing field, so each read returns the text for whatever language LanguageService
        /// reports at that moment.
        /// </summary>
        public static string ChangeDescription
        {
            get {
                // Armenian is tested first. If LanguageService ever reported Armenian and Russian
                // together, this branch would win and the Russian text would never be reached.
                if (LanguageService.IsArmenian)
                    return "Խմբագրման նկարագրություն";
                if (LanguageService.IsRussian)
                    return "Редактировать описание";
                // Fallback for any state where neither the Armenian nor the Russian flag is set,
                // so English is the default for every other language.
                return "Edit description";
            }
        }

        /// <summary>
        /// Template with one placeholder {0} in single quotes. For example,
        /// string.Format(Resources.CopyValue, "A-17") yields "Copy 'A-17'" in English and
        /// "Копировать: 'A-17'" in Russian. If no argument is supplied, string.Format throws a
        /// FormatException.
        /// </summary>
        public static string CopyValue
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Պատճենել: '{0}'";
                if (LanguageService.IsRussian)
                    return "Копировать: '{0}'";
                return "Copy '{0}'";
            }
        }

        /// <summary>
        /// Template with three placeholders: {0} is the field, {1} the value and {2} the thing that
        /// already exists. With the arguments ("Code", "A1", "Item"), the English result is
        /// "\"Item\" for \"Code\" field with \"A1\" value already exists". Fewer than three
        /// arguments makes string.Format throw.
        /// </summary>
        public static string FieldWithValueAlreadyExists
        {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" դաշտի \"{1}\" արժեքով \"{2}\" արդեն գոյություն ունի";
                // The Russian wording names {1} before {0}, but the indexes still point to the
                // same arguments. Callers therefore pass a single argument order for all
                // languages.
                if (LanguageService.IsRussian)
                    return "Значение \"{1}\" поля \"{0}\" в \"{2}\" уже существует";
                return "\"{2}\" for \"{0}\" field with \"{1}\" value already exists";
            }
        }

        /// <summary>
        /// One placeholder, {0}, for the field name. For example, formatting with "Code" gives
        /// "Next number of \"Code\" field".
        /// </summary>
        public static string FieldNextNumbers
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\" դաշտի հերթական համար";
                if (LanguageService.IsRussian)
                    return "Порядковый номер \"{0}\" поля";
                return "Next number of \"{0}\" field";
            }
        }

        /// <summary>
        /// Label for the ECR code. The Armenian and Russian texts use their own abbreviations for
        /// the same device, so code that searches for "ECR" in the text only matches in English.
        /// </summary>
        public static string CodeForECR
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Կոդ ՀԴՄ-ի համար";
                if (LanguageService.IsRussian)
                    return "Код ККМ";
                return "ECR code";
            }
        }
        /// <summary>
        /// Label for the ECR name. It follows the same three-language pattern as CodeForECR, with
        /// no placeholders.
        /// </summary>
        public static string NameForECR
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Անվանում ՀԴՄ-ի համար";
                if (LanguageService.IsRussian)
                    return "Наименование ККМ";
                return "ECR name";
            }
        }
        /// <summary>
        /// Prompt asking the user to confirm that a license is revoked. It contains only the
        /// question, with no placeholder for which license.
        /// </summary>
        public static string ConfirmLicenseRevocation
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք լիցենզիայի չեղարկումը";
                if (LanguageService.IsRussian)
                    return "Подтвердите отзыв лицензии";
                return "Confirm license revocation";
            }
        }
        /// <summary>
        /// Caption for the date of the last renewal. It returns only the label; the date value
        /// itself is not formatted here.
        /// </summary>
        public static string LastRenew
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Վերջին թարմացման ամսաթիվ";
                if (LanguageService.IsRussian)
                    return "Дата последнего обновления";
                return "Last renew date";
            }
        }
        /// <summary>
        /// Single-word caption for a license.
        /// </summary>
        public static string License
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լիցենզիա";
                if (LanguageService.IsRussian)
                    return "Лицензия";
                return "License";
            }
        }
        /// <summary>
        /// Caption for the list of online licenses.
        /// </summary>
        public static string OnlineLicenses
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Առցանց լիցենզիաներ";
                if (LanguageService.IsRussian)
                    return "Онлайн лицензии";
                return "Online licenses";
            }
        }
        /// <summary>
        /// Caption for the processes attached to a license. The Armenian text speaks of programs
        /// where Russian and English say processes.
        /// </summary>
        public static string ProcessesAttachedToTheLicense
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լիցենզիային կցված ծրագրերը";
                if (LanguageService.IsRussian)
                    return "Процессы, прикрепленные к лицензии";
                return "Processes attached to the license";
            }
        }
        /// <summary>
        /// Column-style caption for a process identifier.
        /// </summary>
        public static string ProcessId
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Պրոցեսի id";
                if (LanguageService.IsRussian)
                    return "Id процесса";
                return "Process id";
            }
        }
        /// <summary>
        /// Caption for the count of registered processes. The number is not part of the text and
        /// carries no placeholder.
        /// </summary>
        public static string RegisteredProcessesCount
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Գրանցված ծրագրերի քանակը";
                if (LanguageService.IsRussian)
                    return "Количество зарегистрированных процессов";
                return "Registered processes count";
            }
        }
        /// <summary>
        /// Single-word caption for a terminal.
        /// </summary>
        public static string Terminal
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Տերմինալ";
                if (LanguageService.IsRussian)
                    return "Терминал";
                return "Terminal";
            }
        }
        /// <summary>
        /// Action text for viewing the processes attached to a license, phrased as a command rather
        /// than a caption.
        /// </summary>
        public static string ViewProcessesAttachedToTheLicense
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Դիտել լիցենզիային կցված ծրագրերը";
                if (LanguageService.IsRussian)
                    return "Показать процессы, прикрепленные к лицензии";
                return "View processes attached to the license";
            }
        }
        /// <summary>
        /// Message saying that a license cannot be revoked. All three texts end with sentence
        /// punctuation, so callers should not append another full stop.
        /// </summary>
        public static string LicenseCannotBeRevoked
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լիցենզիան չի կարող չեղարկվել:";
                if (LanguageService.IsRussian)
                    return "Лицензия не может быть отозвана.";
                return "The license cannot be revoked.";
            }
        }
        /// <summary>
        /// Heading "Status" for the Partnerb2bStatus group. The Partnerb2bStatus properties that
        /// follow supply the labels for the individual status values.
        /// </summary>
        public static string Partnerb2bStatus
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Կարգավիճակ";
                if (LanguageService.IsRussian)
                    return "Статус";
                return "Status";
            }
        }
        /// <summary>
        /// Status label for an active entity.
        /// </summary>
        public static string Partnerb2bStatusActive
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Գործող";
                if (LanguageService.IsRussian)
                    return "Действующее";
                return "Active";
            }
        }
        /// <summary>
        /// Status label for a bankrupt entity.
        /// </summary>
        public static string Partnerb2bStatusBankrupt
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Սնանկ";
                if (LanguageService.IsRussian)
                    return "Банкрот";
                return "Bankrupt";
            }
        }
        /// <summary>
        /// Status label for an entity in proceedings under threat of bankruptcy, kept separate from
        /// the completed Bankrupt state above.
        /// </summary>
        public static string Partnerb2bStatusBankrupting
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Սնանկության վտանգի վարույթում գտնվող";
                if (LanguageService.IsRussian)
                    return "В судебном процессе под угрозой банкротства";
                return "Under the process of threat of bankruptcy ";
            }
        }
        /// <summary>
        /// Status label worded for a deceased person rather than a company.
        /// </summary>
        public static string Partnerb2bStatusDead
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Մահացած";
                if (LanguageService.IsRussian)
                    return "Умерший";
                return "Dead";
            }
        }
        /// <summary>
        /// Status label for removal from the register.
        /// </summary>
        public static string Partnerb2bStatusExclusionFromRegister
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Հաշվառումից հանված";
                if (LanguageService.IsRussian)
                    return "Исключение из регистра";
                return "Exclusion from register";
            }
        }
        /// <summary>
        /// Status label for liquidation. Three related labels follow that separate liquidation by
        /// affiliation, liquidation by merger and liquidation still in progress.
        /// </summary>
        public static string Partnerb2bStatusLiquidated
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լուծարված";
                if (LanguageService.IsRussian)
                    return "Ликвидировано";
                return "Liquidated ";
            }
        }
        /// <summary>
        /// Status label for liquidation by joining another entity.
        /// </summary>
        public static string Partnerb2bStatusLiquidatedAffiliated
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լուծարված-միավորված";
                if (LanguageService.IsRussian)
                    return "Ликвидировано путем присоединения";
                return "Liquidated-affiliated";
            }
        }
        /// <summary>
        /// Status label for liquidation by merger.
        /// </summary>
        public static string Partnerb2bStatusLiquidatedMerged
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լուծարված-միաձուլված";
                if (LanguageService.IsRussian)
                    return "Ликвидировано путем слияния";
                return "Liquidated-merged";
            }
        }
        /// <summary>
        /// Status label for liquidation that is still in progress, as opposed to the completed
        /// liquidation labels above.
        /// </summary>
        public static string Partnerb2bStatusLiquidating
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Լուծարման գործընթացում";
                if (LanguageService.IsRussian)
                    return "В процессе ликвидации";
                return "In the process of liquidation";
            }
        }
        /// <summary>
        /// Status label for a recently registered entity.
        /// </summary>
        public static string Partnerb2bStatusNewRegistered
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Նոր գրանցված";
                if (LanguageService.IsRussian)
                    return "Недавно зарегистририванное";
                return "Recently registered";
            }
        }
        /// <summary>
        /// Status label for when no record was found, so it describes the outcome of a lookup
        /// rather than a legal state.
        /// </summary>
        public static string Partnerb2bStatusNotFound
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Չի հայտնաբերվել";
                if (LanguageService.IsRussian)
                    return "Не найдено";
                return "Not found";
            }
        }
        /// <summary>
        /// Status label for a registration provided by mistake.
        /// </summary>
        public static string Partnerb2bStatusProvidedByMistake
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Սխալմամբ տրամադրված";
                if (LanguageService.IsRussian)
                    return "Предоставлено по ошибке";
                return "Provided by mistake";
            }
        }
        /// <summary>
        /// Status label for a reorganized entity.
        /// </summary>
        public static string Partnerb2bStatusReorganized
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Վերակազմավորված";
                if (LanguageService.IsRussian)
                    return "Реорганизовано";
                return "Reorganized";
            }
        }
        /// <summary>
        /// Status label for a spin-off.
        /// </summary>
        public static string Partnerb2bStatusSpinOff
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Առանձնացված";
                if (LanguageService.IsRussian)
                    return "Выделение";
                return "Spin-off";
            }
        }
        /// <summary>
        /// Status label for a temporarily inactive entity. The English text capitalizes both words,
        /// unlike most other status labels.
        /// </summary>
        public static string Partnerb2bStatusTmpInactive
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Ժամանակավոր դադարեցված";
                if (LanguageService.IsRussian)
                    return "Временно недействующее";
                return "Temporarily Inactive";
            }
        }
        /// <summary>
        /// Caption asking the user to choose which fields are remembered.
        /// </summary>
        public static string SelectFieldsToSave
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Ընտրել հիշվող դաշտերը";
                if (LanguageService.IsRussian)
                    return "Выберите поля для сохранения";
                return "Select fields to save";
            }
        }
        /// <summary>
        /// Template with {0} for the dialog name, for example "Fields to save for \"Invoice\"". The
        /// Russian text has two spaces before the opening quote.
        /// </summary>
        public static string FieldsToSaveForDialog
        {
            get {
                if (LanguageService.IsArmenian)
                    return "\"{0}\"-ի հիշվող դաշտերը";
                if (LanguageService.IsRussian)
                    return "Поля для сохранения  \"{0}\"";
                return "Fields to save for \"{0}\"";
            }
        }
        /// <summary>
        /// Long explanation built only by joining string literals with +, so each branch returns
        /// one fixed string. The XXXXXXXX inside it is literal text rather than a placeholder, and
        /// the text contains no braces, so passing it through string.Format leaves it unchanged.
        /// </summary>
        public static string ECRMessageForXXXXXXXX
        {
            get
            {
                // The Armenian text ends by telling the user to print the last receipt or a Z
                // report, as the other two languages do.
                if (LanguageService.IsArmenian)
                    return "ՀԴՄ կտրոնի N-ը դաշտում նշված է XXXXXXXX արժեք: Սա նշանակում է, որ " +
                        "նախկինում փորձ է կատարվել տպել տվյալ վաճառքի կտրոնը, սակայն ՀԴՄ-ից " +
                        "չի վերադարձվել հերթական համարը: Անհրաժեշտ է ստուգել տվյալ վաճառքի " +
                        "համապատասխան կտրոնի գրանցում ՀԴՄ-ում: Ստուգման համար Տպեք վերջին կտրոնը կամ Z Հաշվետվությունը։";
                if (LanguageService.IsRussian)
                    return "Номера чека ККМ равно XXXXXXXX. Это означает, что была попытка распечатать Чек для данной " +
                        "реализации, но ККМ не возвратила порядковый номер чека. Необходимо проверить регистрацию Чека " +
                        " реализации в ККМ. Для проверки распечатайте копию последнего чека или Z отчет.";
                return "ECR Check N is XXXXXXXX. This means that there was an attempt to print the Check for " +
                        "this sale, but ECR machine did not return serial number of Check. You must check the " +
                        "registration of the Sale Check in ECR machine. To check, print a copy of the last check or Z report.";
            }
        }
        /// <summary>
        /// Message shown when the user has no available database. The Armenian text has no final
        /// full stop, while the other two do.
        /// </summary>
        public static string NoDatabasesAvailable
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Ձեզ համար հասանելի տվյալների պահոց չի հայտնաբերվել";
                if (LanguageService.IsRussian)
                    return "Доступная для вас база данных не найдена.";
                return "The database available for you was not found.";
            }
        }
        /// <summary>
        /// Caption for choosing a database. The Armenian and Russian texts use short abbreviations
        /// for "database".
        /// </summary>
        public static string SelectDatabase
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Ընտրել ՏՊ";
                if (LanguageService.IsRussian)
                    return "Выбрать БД";
                return "Select database";
            }
        }
        /// <summary>
        /// Caption for the permission to edit the check number. It pairs in meaning with
        /// ChangeECRCheckNum below, which names the editing action itself.
        /// </summary>
        public static string AllowChangeECRCheckNum
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Թույլ տալ խմբագրել կտրոնի N-ը";
                if (LanguageService.IsRussian)
                    return "Разрешить редактировать N чека ККМ";
                return "Allow editing check N";
            }
        }
        /// <summary>
        /// Action caption for editing the ECR check number.
        /// </summary>
        public static string ChangeECRCheckNum
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Խմբագրել ՀԴՄ կտրոնի N-ը";
                if (LanguageService.IsRussian)
                    return "Редактировать N чека ККМ";
                return "Edit ECR check N";
            }
        }
        /// <summary>
        /// Caption for an internal number.
        /// </summary>
        public static string InnerNumber
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Ներքին համար";
                if (LanguageService.IsRussian)
                    return "Внутренний номер";
                return "Inner number";
            }
        }
        /// <summary>
        /// Message for a repeated internal number or code. The texts say "number" in Armenian and
        /// "code" in Russian and English.
        /// </summary>
        public static string InnerUserIdDuplicate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ներքին համարի կրկնություն";
                if (LanguageService.IsRussian)
                    return "Повторение внутреннего кода";
                return "Inner code repetition";
            }
        }
        /// <summary>
        /// Caption for a user token. The Armenian text keeps the word Token in Latin letters.
        /// </summary>
        public static string UserToken
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողի Token";
                if (LanguageService.IsRussian)
                    return "Токен пользователя";
                return "User token";
            }
        }
        /// <summary>
        /// Template with {0} for the payment amount. The Armenian text ends with a carriage return
        /// and line feed, which the Russian and English texts lack, so the Armenian result carries
        /// a trailing line break.
        /// </summary>
        public static string ClientPayConfirm
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խնդրում ենք հաստատել {0} դրամի գումարի վճարումը\r\n";
                if (LanguageService.IsRussian)
                    return "Пожалуйста, подтвердите оплату {0} лари";
                return "Please, confirm payment {0} lari";
            }
        }
        /// <summary>
        /// Text telling the operator to wait for the client's confirmation. It has no placeholder;
        /// WaitClientPay1 below carries the amount.
        /// </summary>
        public static string WaitClientPay
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սպասել, մինչև հաճախորդը հաստատի";
                if (LanguageService.IsRussian)
                    return "Подождите подтверждение клиента";
                return "Wait until client accepts";
            }
        }
        /// <summary>
        /// Companion text to WaitClientPay, with {0} for the amount being paid. For example,
        /// formatting with 150 gives "150 payment in lari" in English.
        /// </summary>
        public static string WaitClientPay1
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "{0} դրամ գումարի վճարումը";
                if (LanguageService.IsRussian)
                    return "Оплата {0} лари";
                return "{0} payment in lari";
            }
        }
        /// <summary>
        /// Message for finding more than one payment request. Together with NoPaymentRequest it
        /// covers the two outcomes other than exactly one.
        /// </summary>
        public static string ExistMorePaymentRequest
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հայտնաբերվել են մեկից ավելի վճարման հայտեր";
                if (LanguageService.IsRussian)
                    return "Найдено более одного платежного поручения";
                return "There are more than one payment orders";
            }
        }
        /// <summary>
        /// Message for finding no payment request at all.
        /// </summary>
        public static string NoPaymentRequest
        {
            get {
                if (LanguageService.IsArmenian)
                    return "Չի հայնտաբերվել ոչ մի վճարման հայտ";
                if (LanguageService.IsRussian)
                    return "Запрос на оплату не найден";
                return "No payment requests were found";
            }
        }
        /// <summary>
        /// Caption for the date of the last backup. Like LastRenew, it holds only the label.
        /// </summary>
        public static string LastBackupDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Վերջին պահուստային պատճենման ամսաթիվ";
                if (LanguageService.IsRussian)
                    return "Дата последнего резервного копирования";
                return "Last backup date";
            }
        }
        /// <summary>
        /// Caption for an error message field. The Armenian text has a double space between its two
        /// words.
        /// </summary>
        public static string ErrorMessage
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Սխալի  հաղորդագրություն";
                if (LanguageService.IsRussian)
                    return "Сообщение об ошибке";
                return "Error message";
            }
        }
        /// <summary>
        /// Caption for the older style of the quick-filter row.
        /// </summary>
        public static string AutoFilterRowOldStyle
        {
             get
            {
                if (LanguageService.IsArmenian)
                    return "Արագ ֆիլտրման տողի հին եղանակ";
                if (LanguageService.IsRussian)
                    return "Старый способ быстрой фильтрации";
                return "Fast filtering old way";
            }
        }
        /// <summary>
        /// Caption for the identity provider.
        /// </summary>
        public static string IdentityProvider
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ինքնությունը հաստատող";
                if (LanguageService.IsRussian)
                    return "Идентификация";
                return "Identity provider";
            }
        }
        /// <summary>
        /// Caption for choosing the database at sign-in.
        /// </summary>
        public static string ShowDBSelection
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընտրել ՏՊ-ն մուտք գործելիս";
                if (LanguageService.IsRussian)
                    return "Выбрать БД при входе";
                return "Select DB on logging in";
            }
        }
        /// <summary>
        /// Caption for the date a request was opened. The Armenian text uses an abbreviation for
        /// "date".
        /// </summary>
        public static string RequestCreationDate
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հայտի բացման ա/թ";
                if (LanguageService.IsRussian)
                    return "Открытие запроса";
                return "Request opening date";
            }
        }
        /// <summary>
        /// Caption for the list of user requests.
        /// </summary>
        public static string UsersRequests
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողների հայտեր";
                if (LanguageService.IsRussian)
                    return "Пользовательские запросы";
                return "User's requests";
            }
        }
        /// <summary>
        /// Caption for the database administrator flag. The Armenian text means "chief
        /// administrator".
        /// </summary>
        public static string IsDbAdmin
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գլխավոր ադմինիստրատոր";
                if (LanguageService.IsRussian)
                    return "Администратор БД";
                return "Is DB admin";
            }
        }
        /// <summary>
        /// Caption for a demo-database request. The Russian text contains an embedded line break,
        /// while the English text is just "Demo database", so the caption's length and line count
        /// vary strongly by language.
        /// </summary>
        public static string ForDemoDatabase
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ուղարկել ցուցադրական տվյալների պահոցի ստեղծման հայտ";
                if (LanguageService.IsRussian)
                    return "Отправить заявку на предоставление доступа к демонстрационной \r\nбазе данных";
                return "Demo database";
            }
        }
        /// <summary>
        /// Caption for sending a request. The Armenian text ends with an ellipsis.
        /// </summary>
        public static string SendRequest
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դուք կարող եք ուղարկել ...";
                if (LanguageService.IsRussian)
                    return "Отправить запрос";
                return "Send request";
            }
        }
        /// <summary>
        /// Caption for a request for an existing database. The Armenian text is a full phrase about
        /// joining it, while Russian and English are short labels.
        /// </summary>
        public static string ForExistingDatabase
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունեցող տվյալների պահոցին միանալու հայտ";
                if (LanguageService.IsRussian)
                    return "Текущая база данных";
                return "Existing database";
            }
        }
        /// <summary>
        /// Title for the demo-database request.
        /// </summary>
        public static string RequestDemoDatabase
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ցուցադրական տվյաների պահոցի հայտ";
                if (LanguageService.IsRussian)
                    return "Заявка на демонстрационную базу данных";
                return "Request demo database";
            }
        }
        public static string RequestDemoDatabaseInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օրինակ ընկերության կողմից հայտը մշակելուց հետո Ձեր էլ. հասցեին ({0}) կուղարկվի տեղեկացման նամակ ";
                if (LanguageService.IsRussian)
                    return "После обработки заявки на {0} адрес электронной почты будет отправлено подтверждение.";
                return "After processing request confirmation email will be sent on {0}.";
            }
        }
        /// <summary>
        /// Title for the existing-database request. Only the Armenian text adds a parenthesized
        /// instruction to enter the key number, so its length differs greatly from the other two.
        /// </summary>
        public static string RequestExistingDatabase
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Գոյություն ունեցող տվյալների պահոցին միանալու հայտ: (Նշեք էլ. բանալու համարը, որի տվյալների հետ աշխատելու իրավունքն եք ցանկանում ստանալ)";
                if (LanguageService.IsRussian)
                    return "Запрос на текущую базу данных";
                return "Request existing database";
            }
        }
        public static string RequestExistingDatabaseInfo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "\"{0}\"({1})-ի էլ. բանալու ադմինստրատորի կողմից հայտը մշակելուց հետո Ձեր էլ. հասցեին ({2} ) կուղարկվի տեղեկացման նամակ։";
                if (LanguageService.IsRussian)
                    return "После обработки заявки администратором \"{0}\"({1}) будет отправлено подтверждение на {2} адрес электронной почты.";
                return "After processing request by administrator \"{0}\"({1}) confirmation email will be sent on {2}.";
            }
        }
        /// <summary>
        /// Title for the directory of companies.
        /// </summary>
        public static string ArmNkrCompanies
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հայաստանի կազմակերպություններ";
                if (LanguageService.IsRussian)
                    return "Организации и ИП Армении";
                return "Companies of Armenia";
            }
        }
        /// <summary>
        /// Description for the company directory. The platform name appears as fixed text in all
        /// three languages, with no placeholder.
        /// </summary>
        public static string ArmNkrCompaniesDescription
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "b2b.example հարթակում հավաքագրված են Հայաստանի գրեթե բոլոր կազմակերպությունների վերաբերյալ մանրամասն տվյալներ:";
                if (LanguageService.IsRussian)
                    return "На платформе b2b.example доступны подробные сведения практически по всем организациям Армении.";
                return "Data of almost all companies from Armenia are available in b2b.example platform.";
            }
        }
        /// <summary>
        /// Title for the household and food products directory.
        /// </summary>
        public static string EconomicalAndFoodProducts
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տնտեսական և մթերային ապրանքներ";
                if (LanguageService.IsRussian)
                    return "Хозяйственные товары и продукты";
                return "Household goods and products";
            }
        }
        /// <summary>
        /// Description of the products directory. The product count of more than 80,000 is a fixed
        /// literal in every language, so changing it means editing all three branches.
        /// </summary>
        public static string EconomicalAndFoodProductsDescription
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղեկատուն պարունակում է 80,000-ից ավելի տնտեսական և մթերային ապրանքների մասին տվյալներ` անվանում, գծ. կոդ, ԱՏԳԱԱ կոդ և այլն:";
                if (LanguageService.IsRussian)
                    return "Справочник содержит данные более 80 000 продуктов и хоз. товаров: наименование, штрихкод, код  ТН ВЭД и т. д.";
                return "The directory contains data about more than 80,000 household and food products – names, barcodes, FEA CN classifier codes etc.";
            }
        }
        /// <summary>
        /// Description of the pharmacy products directory, with a fixed count of more than 9,000.
        /// Only the English text begins with "Currently".
        /// </summary>
        public static string PharmacyProductsDescription
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղեկատուն պարունակում է 9,000-ից ավելի դեղատան ապրանքների մասին տվյալներ` անվանում, EAN ֆորմատով գծիկավոր կոդ, ԱՏԳԱԱ դասակարգչով կոդ և այլն:";
                if (LanguageService.IsRussian)
                    return "Справочник содержит данные более 9 000 аптечных товаров: наименование, штрихкод, код  ТН ВЭД и т. д.";
                return "Currently the directory contains data about more than 9,000 pharmacy products – names, barcodes in EAN format, FEA CN classifier codes etc.";
            }
        }
        /// <summary>
        /// Title for the work calendar. The English text is just "Calendar".
        /// </summary>
        public static string WorkCalendar
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Աշխատանքային օրացույց";
                if (LanguageService.IsRussian)
                    return "Рабочий календарь";
                return "Calendar";
            }
        }
        /// <summary>
        /// Description of the calendar service. The English text uses the abbreviation RA.
        /// </summary>
        public static string WorkCalendarDescription
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ծառայությունը տրամադրում է ՀՀ-ում նշվող տոների, հիշատակի և ոչ աշխատանքային օրերի վերաբերյալ տեղեկություն:";
                if (LanguageService.IsRussian)
                    return "Сервис предоставляет информацию о нац. праздниках, памятных и нерабочих днях, отмечаемых в Армении.";
                return "The service provides information about holidays, memorial days and non-working days of RA.";
            }
        }
        /// <summary>
        /// Heading for information services.
        /// </summary>
        public static string InformationServices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տեղեկատվական ծառայություններ";
                if (LanguageService.IsRussian)
                    return "Справочные сервисы";
                return "Information services";
            }
        }
        /// <summary>
        /// Heading for edge services.
        /// </summary>
        public static string EdgeServices
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Եզրային ծառայություններ";
                if (LanguageService.IsRussian)
                    return "Пограничные сервисы";
                return "Edge services";
            }
        }
        /// <summary>
        /// Text for cloud mode. It starts in lower case in every language, unlike CloudVersion at
        /// the end, so it is a fragment rather than a capitalized caption.
        /// </summary>
        public static string CloudMode
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "ամպային տարբերակ";
                if (LanguageService.IsRussian)
                    return "облачная версия";
                return "cloud mode";
            }
        }
        /// <summary>
        /// Caption for choosing a cloud database.
        /// </summary>
        public static string SelectCloudDB
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընտրել ամպային ՏՊ";
                if (LanguageService.IsRussian)
                    return "Выбрать облачную БД";
                return "Select cloud DB";
            }
        }
        /// <summary>
        /// Caption for the kind of grouping view.
        /// </summary>
        public static string GroupingView
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Խմբավորման տեսակ";
                if (LanguageService.IsRussian)
                    return "Вид группировки";
                return "Grouping view";
            }
        }
        /// <summary>
        /// Command text for exporting to PDF.
        /// </summary>
        public static string ExportToPDF
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Արտահանել PDF";
                if (LanguageService.IsRussian)
                    return "Экспорт в PDF";
                return "Export to PDF";
            }
        }
        /// <summary>
        /// Caption for the name of a data view form.
        /// </summary>
        public static string DataViewCaption
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Դիտելու ձևի անվանում";
                if (LanguageService.IsRussian)
                    return "Наимемоние формы просмотра";
                return "Data view name";
            }
        }
        /// <summary>
        /// Caption for report layouts.
        /// </summary>
        public static string DataViewLayouts
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվետվության տեսքեր";
                if (LanguageService.IsRussian)
                    return "Представления отчетов";
                return "Report layouts";
            }
        }
        /// <summary>
        /// Confirmation text for deleting a report layout. English asks a question, while Armenian
        /// and Russian are phrased as a request to confirm, so the punctuation differs by language.
        /// </summary>
        public static string ConfirmLayoutDelete
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաստատեք hաշվետվության տեսքի հեռացումը";
                if (LanguageService.IsRussian)
                    return "Подтвердите удаление представления.";
                return "Are you sure you want to delete the report layout ?";
            }
        }
        /// <summary>
        /// Caption for the name of a report layout.
        /// </summary>
        public static string LayoutName
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հաշվետվության տեսքի անվանում";
                if (LanguageService.IsRussian)
                    return "Наименование представления";
                return "Report layout name";
            }
        }
        /// <summary>
        /// Message explaining that a row can only be moved after the column layout and the row
        /// filter are cleared. Only the text lives here; the check that blocks the move is not part
        /// of this property.
        /// </summary>
        public static string NotAllowRowMoveInSortedGrid
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ընթացիկ տողի դիրքը փոխելու համար անհրաժետ է մաքրել սյուներով դասավորությունը և տողերի ֆիլտրումը:";
                if (LanguageService.IsRussian)
                    return "Чтобы изменить положение текущей строки, необходимо очистить расположение столбцов и фильтр строк.";
                return "In order to change the position of the current line You should clear the column layout and filter of the rows.";
            }
        }
        /// <summary>
        /// Message saying that card and bonus payments together must be less than the total. Only
        /// the wording is defined here; the comparison that triggers it is not.
        /// </summary>
        public static string PaymentsPLCardAndBonusGreaterThanTotal
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Անկանխիկ և բոնուսով մարումների գումարը պետք է  փոքր լինեն ընդհանուր գումարից";
                if (LanguageService.IsRussian)
                    return "Общая сумма безналичных и бонусных выплат должна быть меньше общей суммы";
                return "The total amount of payments by plastic card and bonus must be less than the total amount";
            }
        }
        /// <summary>
        /// Template with {0} for the key serial, for example "12345 key serial not found". The
        /// Armenian and Russian texts put the key in different positions, but the index is the
        /// same.
        /// </summary>
        public static string KeyNumberNotFound
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "{0} բանալին չի գտնվել";
                if (LanguageService.IsRussian)
                    return "Ключ {0} не найден";
                return "{0} key serial not found";
            }
        }
        /// <summary>
        /// Caption for an SQL query. The Russian and English branches return identical text.
        /// </summary>
        public static string SQLQuery
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "SQL հարցում";
                if (LanguageService.IsRussian)
                    return "SQL query";
                return "SQL query";
            }
        }
        /// <summary>
        /// Caption for the b2b export status. Unlike the other properties, its name starts in lower
        /// case, so references must use that exact spelling.
        /// </summary>
        public static string b2bExportState
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "b2b արտահանման վիճակ";
                if (LanguageService.IsRussian)
                    return "b2b статус экспорта";
                return "b2b export status";
            }

        }
        /// <summary>
        /// Value label for a database kept in the cloud. Together with LocalDatabaseType it gives
        /// the two values shown under the DatabaseType caption.
        /// </summary>
        public static string CloudDatabaseType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ամպային";
                if (LanguageService.IsRussian)
                    return "В облаке";
                return "Cloud";
            }
        }
        /// <summary>
        /// Caption for the database type. The Russian text means "database located", not "type".
        /// </summary>
        public static string DatabaseType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Տվյալների պահոցի տեսակ";
                if (LanguageService.IsRussian)
                    return "База данных расположена";
                return "Database type";
            }
        }
        /// <summary>
        /// Value label for a local database, the counterpart of CloudDatabaseType.
        /// </summary>
        public static string LocalDatabaseType
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լոկալ";
                if (LanguageService.IsRussian)
                    return "Локально";
                return "Local";
            }
        }
        /// <summary>
        /// Caption for the option to remember the user at sign-in.
        /// </summary>
        public static string SaveUser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հիշել օգտագործողին";
                if (LanguageService.IsRussian)
                    return "Запомнить пользователя";
                return "Save user account";
            }
        }
        /// <summary>
        /// Message saying that SQL Server is not configured. The Armenian text keeps the product
        /// name in Latin letters.
        /// </summary>
        public static string SQLServerNotConfigured
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "SQL Server-ը կոնֆիգուրացված չի";
                if (LanguageService.IsRussian)
                    return "SQL Server не настроен";
                return "SQL Server not configured";
            }
        }
        /// <summary>
        /// Title for the cloud demo database request.
        /// </summary>
        public static string CloudDBRequest
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ամպային ցուցադրական ՏՊ-ի հայտ";
                if (LanguageService.IsRussian)
                    return "Заявка на демо БД";
                return "Cloud Demo DB request";
            }
        }
        /// <summary>
        /// Caption for the list of keys available to the user.
        /// </summary>
        public static string AvailableKeys
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Հասանելի բանալիներ";
                if (LanguageService.IsRussian)
                    return "Доступные ключи";
                return "Available keys";
            }
        }
        /// <summary>
        /// Question offering the demo version once all licenses are taken. The Armenian and Russian
        /// texts split it over two lines with an embedded line break, while the English text stays
        /// on one line.
        /// </summary>
        public static string ConfirmTransitionToDemo
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Լիցենզիաների քանակը սպառվել է:\r\nՑանկանու՞մ եք աշխատել ցուցադրական տարբերակով:";
                if (LanguageService.IsRussian)
                    return "Все лицензии ключа в данное время уже заняты.\r\nХотите успользовать демонстрационную версию?";
                return "All licenses are in use. Do you want to use the demo version?";
            }
        }
        /// <summary>
        /// Command text for signing in as a different user.
        /// </summary>
        public static string AnotherUser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Մուտք գործել այլ օգտագործողով";
                if (LanguageService.IsRussian)
                    return "Войти от имени другого пользователя";
                return "Sign in with a different user";
            }
        }
        /// <summary>
        /// Message saying that no server is named in the configuration file.
        /// </summary>
        public static string ServerNotConfigurated
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Կոնֆիգուրացիոն ֆայլում սերվերը նշված չէ";
                if (LanguageService.IsRussian)
                    return "Сервер не указан в конфигурационном файле.";
                return "The server is not specified in the configuration file.";
            }
        }
        /// <summary>
        /// Message shown when the user has no available key. It has no placeholder, unlike
        /// KeyNumberNotFound, which names a specific key.
        /// </summary>
        public static string NoAvailableKeys
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Օգտագործողը չունի հասանելի բանալի:";
                if (LanguageService.IsRussian)
                    return "Пользователь не имеет доступных ключей.";
                return "The user has no keys available.";
            }
        }
        /// <summary>
        /// Capitalized caption for the cloud version, the standalone counterpart of the lower-case
        /// CloudMode text.
        /// </summary>
        public static string CloudVersion
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ամպային տարբերակ";
                if (LanguageService.IsRussian)
                    return "Облачная версия";
                return "Cloud version";
            }
        }
        /// <summary>
        /// Command text for adding a web service user. The Armenian and Russian texts keep "Web" in
        /// Latin letters.
        /// </summary>
        public static string AddWebServiceUser
        {
            get
            {
                if (LanguageService.IsArmenian)
                    return "Ավելացնել Web Service-ի օգտագործող";
                if (LanguageService.IsRussian)
                    return "Добавить пользователя Web сервис";
                return "Add web service user";
            }
        }
    }
}
