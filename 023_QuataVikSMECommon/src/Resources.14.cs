/*
 * Returns the user-interface text for the current language, with one read-only static string
 * property per phrase in the partial Resources class. Each getter checks
 * LanguageService.IsArmenian first and LanguageService.IsRussian second on every read. It returns
 * the Armenian text, the Russian text, or the English text when both flags are false. No value is
 * cached, so when the language flags change, the next read of any property gives the new language
 * without re-creating anything. Text that holds indexed placeholders such as {0} is a composite
 * format string: callers fill it with string.Format and pass at least as many arguments as the
 * highest index plus one.
 */
using System;

namespace QuataVik.SME.Common
{
    public static partial class Resources
    {
        /// <summary>
        /// Title for the backup problem whose body text is SqlObjectsVersionErrorMsg below.
        /// IsRussian is read only when IsArmenian is false, so if both flags were true the Armenian
        /// text would win here and in every other property.
        /// </summary>
        public static string SqlObjectsVersionError        { get { return (LanguageService.IsArmenian) ? "Պահուստային պատճենի խնդիր"                                  : ((LanguageService.IsRussian) ? "Проблема резервирования"                                                  : "Backup problem"); } }
        /// <summary>
        /// Body text for the same backup problem. It has no placeholders, so callers can show it as
        /// returned, without formatting. In all three languages it sends the user to the support
        /// line and offers no retry step.
        /// </summary>
        public static string SqlObjectsVersionErrorMsg     { get { return (LanguageService.IsArmenian) ? "Հայտնաբերվել է խնդիր ՏՊ-ի պահուստային պատճենման հետ: Կարգավորելու համար խնդրում ենք կապվել սպասարկման բաժնի հետ:"  : ((LanguageService.IsRussian) ? "При создании резервной копии базы данных произошла ошибка. Для устранения данной ошибки обратитесь в отделение обсуживания."           : "A problem occurred while backing up the database. In order to fix the problem please contact the hot line."); } }
        /// <summary>
        /// Label saying that the database takes part in data exchange. Because this is a computed
        /// property and not a constant, the text follows the language flags at the moment it is
        /// read, so a caption set from it once keeps the old language until it is read again.
        /// </summary>
        public static string DBParticipateInETL            { get { return (LanguageService.IsArmenian) ? "ՏՊ մասնակցում է տվյալների փոխանակման գործընթացում"                                      : ((LanguageService.IsRussian) ? "База данных участвует в процессе обмена данных"                                           : "Database participates in data exchange process"); } }
        /// <summary>
        /// The quoted status name uses escaped double quotes in the Russian and English texts but
        /// guillemets in the Armenian text. Any code that looks for the quoted status inside the
        /// returned string must allow for both delimiter styles.
        /// </summary>
        public static string ETLExportDefaultValue         { get { return (LanguageService.IsArmenian) ? "Փոխանակման վիճակը նշել «Ենթակա է ուղարկման»"                                                : ((LanguageService.IsRussian) ? "В статусе отправки укажите \"Для отправки\""                                              : "Set the exchange status as \"Ready to send\""); } }
        /// <summary>
        /// The English word is the fallback whenever both language flags are false, so any language
        /// state other than Armenian or Russian gets this English verb.
        /// </summary>
        public static string Check                         { get { return (LanguageService.IsArmenian) ? "Ստուգել"                                                                        : ((LanguageService.IsRussian) ? "Проверить"                                                                                : "Check"); } }
        /// <summary>
        /// Lower-case word for a key, separate from the capitalized Key property further down. The
        /// two differ only in the case of the first letter, and they differ that way in all three
        /// languages, so choose by where the word lands in a sentence.
        /// </summary>
        public static string HardwareKey                   { get { return (LanguageService.IsArmenian) ? "բանալի"                                                                         : ((LanguageService.IsRussian) ? "ключ"                                                                                     : "key"); } }
        /// <summary>
        /// Past-tense label for something already published. Compare the bare verb Publish and the
        /// PublishGoods and PublishServices captions at the end of the class.
        /// </summary>
        public static string Published                     { get { return (LanguageService.IsArmenian) ? "Հրապարակված է"                                                                 : ((LanguageService.IsRussian) ? "Опубликовано"                                                                             : "Published"); } }
        /// <summary>
        /// Caption text with no placeholders, ready to display. Its wording differs from
        /// UpdateSystem on the next line, which is the action label.
        /// </summary>
        public static string UpdateInformation             { get { return (LanguageService.IsArmenian) ? "Թարմացման մասին"                                                               : ((LanguageService.IsRussian) ? "Информация об обновлении"                                                                 : "Update information"); } }
        public static string UpdateSystem                  { get { return (LanguageService.IsArmenian) ? "Թարմացնել համակարգը"                                                          : ((LanguageService.IsRussian) ? "Обновить систему"                                                                         : "Update system"); } }
        /// <summary>
        /// Capitalized word for version. It takes no argument, so a version number must be joined
        /// to it by the caller, for example "Version" + " " + "4.2" in English.
        /// </summary>
        public static string VersionCapital                { get { return (LanguageService.IsArmenian) ? "Տարբերակ"                                                                       : ((LanguageService.IsRussian) ? "Версия"                                                                                   : "Version"); } }
        public static string Download                      { get { return (LanguageService.IsArmenian) ? "Բեռնել"                                                                         : ((LanguageService.IsRussian) ? "Загрузить"                                                                                : "Download"); } }
        /// <summary>
        /// Needs one argument, the version. For example, string.Format(UpdateDescriptionNotFound,
        /// "4.2") in English gives "Description of update for version 4.2 not found". Calling
        /// string.Format with no arguments throws FormatException. The Armenian text puts the
        /// version at the start of the sentence; the other two put it mid-sentence.
        /// </summary>
        public static string UpdateDescriptionNotFound     { get { return (LanguageService.IsArmenian) ? "{0} տարբերակի թարմացման նկարագրությունը գտնված չէ"                             : ((LanguageService.IsRussian) ? "Описание обновления для версии {0} не найдено"                                            : "Description of update for version {0} not found"); } }
        public static string Downloaded                    { get { return (LanguageService.IsArmenian) ? "Բեռնված է "                                                                     : ((LanguageService.IsRussian) ? "Загружено"                                                                                : "Downloaded"); } }
        /// <summary>
        /// Has no placeholder, so the message carries no detail about the failure. A caller that
        /// wants to show the underlying error must append that text separately.
        /// </summary>
        public static string DownloadError                 { get { return (LanguageService.IsArmenian) ? "Բեռնման ժամանակ տեղի ունեցել սխալ"                                             : ((LanguageService.IsRussian) ? "При загрузке произошла ошибка"                                                            : "An error occurred while downloading"); } }
        public static string Install                       { get { return (LanguageService.IsArmenian) ? "Տեղադրել"                                                                        : ((LanguageService.IsRussian) ? "Установить"                                                                               : "Install"); } }
        /// <summary>
        /// Status sentence with no placeholders, returned ready to show once an update can be
        /// installed. The separate Install property holds the matching action verb.
        /// </summary>
        public static string ReadyToInstallUpdate          { get { return (LanguageService.IsArmenian) ? "Թարմացումը պատրաստ է տեղադրմանը"                                                : ((LanguageService.IsRussian) ? "Обновление готово к установке"                                                            : "The update is ready for installation"); } }
        /// <summary>
        /// The lower-case token acs appears unchanged in all three languages, so only the words
        /// around it are translated.
        /// </summary>
        public static string CheckOnlineServices           { get { return (LanguageService.IsArmenian) ? "Ստուգել acs կապը"                                                               : ((LanguageService.IsRussian) ? "Проверка acs соединений"                                                                  : "Check acs connections"); } }
        /// <summary>
        /// Capitalized counterpart of HardwareKey. It returns the same word with an upper-case
        /// first letter in each language.
        /// </summary>
        public static string Key                           { get { return (LanguageService.IsArmenian) ? "Բանալի"                                                                         : ((LanguageService.IsRussian) ? "Ключ"                                                                                     : "Key"); } }
        /// <summary>
        /// REST stays in Latin letters inside the Armenian and Russian texts, so only the word for
        /// services changes with the language.
        /// </summary>
        public static string RESTServices                  { get { return (LanguageService.IsArmenian) ? "REST ծառայություններ"                                                           : ((LanguageService.IsRussian) ? "REST сервисы"                                                                             : "REST services"); } }
        /// <summary>
        /// Caption for version updates, with no placeholders. It is a plain noun phrase in every
        /// language.
        /// </summary>
        public static string VersionsUpdates               { get { return (LanguageService.IsArmenian) ? "Տարբերակների թարմացում"                                                        : ((LanguageService.IsRussian) ? "Обновления версий"                                                                        : "Versions updates"); } }
        /// <summary>
        /// Built like RESTServices: WCF is left in Latin letters in every language, and only the
        /// following noun is translated.
        /// </summary>
        public static string WCFServices                   { get { return (LanguageService.IsArmenian) ? "WCF ծառայություններ"                                                            : ((LanguageService.IsRussian) ? "WCF сервисы"                                                                              : "WCF services"); } }
        /// <summary>
        /// Caption for cloud services, alongside the REST and WCF service captions above. It has no
        /// abbreviation to keep, so all of its words are translated.
        /// </summary>
        public static string CloudServices                 { get { return (LanguageService.IsArmenian) ? "Ամպային ծառայություններ"                                                        : ((LanguageService.IsRussian) ? "Облачные сервисы"                                                                         : "Cloud services"); } }
        /// <summary>
        /// The Armenian and Russian texts use the local cash-register abbreviations that the ECR
        /// property returns on its own, while English uses ECR. Changing the ECR property does not
        /// change this caption, because each string is a separate literal.
        /// </summary>
        public static string PrintECRReport                { get { return (LanguageService.IsArmenian) ? "Տպել ՀԴՄ հաշվետվություն"                                                        : ((LanguageService.IsRussian) ? "Печатать отчеты ККМ "                                                                     : "Print ECR reports"); } }
        /// <summary>
        /// Single noun for report. No formatting is needed, and no related property shares the
        /// literal.
        /// </summary>
        public static string Report                        { get { return (LanguageService.IsArmenian) ? "Հաշվետվություն"                                                                 : ((LanguageService.IsRussian) ? "Отчет"                                                                                    : "Report"); } }
        /// <summary>
        /// The getter returns the word Operation in English even though the property is named
        /// Transaction. Match captions against the returned text, not the property name.
        /// </summary>
        public static string Transaction                   { get { return (LanguageService.IsArmenian) ? "Գործարք"                                                                        : ((LanguageService.IsRussian) ? "Проводка"                                                                                 : "Operation"); } }
        /// <summary>
        /// CashSum and PlCardSum on the next line form a pair of payment-kind labels, cash and
        /// non-cash. Neither includes an amount, so any sum is shown beside the label and not
        /// inside it.
        /// </summary>
        public static string CashSum                       { get { return (LanguageService.IsArmenian) ? "Կանխիկ"                                                                         : ((LanguageService.IsRussian) ? "Наличные"                                                                                 : "Cash"); } }
        /// <summary>
        /// The Russian non-cash label is an abbreviation whose trailing period is part of the
        /// returned text. Code that compares or trims captions sees that period.
        /// </summary>
        public static string PlCardSum                     { get { return (LanguageService.IsArmenian) ? "Անկանխիկ"                                                                       : ((LanguageService.IsRussian) ? "Безнал."                                                                                  : "Non-cash"); } }
        /// <summary>
        /// Every language holds a CR LF pair (\r\n), so the text splits into two lines: the first
        /// says the upgrade is running and the second points to the support center. Controls that
        /// ignore line breaks show both sentences joined.
        /// </summary>
        public static string DBIsBeingUpgraded             { get { return (LanguageService.IsArmenian) ? "Կատարվում է տվյալների պահոցի տարբերակի թարմացում։\r\nԽնդրում ենք զանգահարել սպասարկման կենտրոն։"                   : ((LanguageService.IsRussian) ? "Идет обновление версии базы данных.\r\nПожалуйста, обратитесь в центр техподдержки."                    : "Database version is being upgraded.\r\nPlease contact support center."); } }
        /// <summary>
        /// Option caption for applying a discount automatically during a sale. It has no
        /// placeholders, so it is shown as returned.
        /// </summary>
        public static string AutoCalcDiscount              { get { return (LanguageService.IsArmenian) ? "Վաճառքը գրանցելիս զեղչել ավտոմատ"                                               : ((LanguageService.IsRussian) ? "Расчитывать скидку при регистрации продажи"                                              : "Automatically calculate discount while selling"); } }
        /// <summary>
        /// Validation text with no placeholders, so it reports the condition without the figures.
        /// Showing a shortfall, such as a total of 100 against payments of 80, would need those
        /// numbers formatted into separate text.
        /// </summary>
        public static string PaymentsSmallerThanTotal      { get { return (LanguageService.IsArmenian) ? "Մարման գումարը փոքր է ընդհանուր գումարից"                                        : ((LanguageService.IsRussian) ? "Сумма оплаты меньше общей суммы"                                                         : "Payment amount is less than total sum"); } }
        /// <summary>
        /// Confirmation with no placeholders. It states that a discount was applied but not how
        /// much.
        /// </summary>
        public static string DiscountCalculated            { get { return (LanguageService.IsArmenian) ? "Զեղչի հաշվարկը կատարված է"                                                       : ((LanguageService.IsRussian) ? "Сделана скидка"                                                                           : "Discount is calculated"); } }
        /// <summary>
        /// Despite the property name, the returned text says only that something was copied to the
        /// buffer, not what was copied, so the wording fits any copy action.
        /// </summary>
        public static string KeyNumCopedToBufer            { get { return (LanguageService.IsArmenian) ? "Պատճենված է բուֆերի մեջ"                                                         : ((LanguageService.IsRussian) ? "Скопировано в буфер"                                                                     : "Copied to buffer"); } }
        /// <summary>
        /// The text tells the user that stopping is deferred: the process ends at its next step,
        /// not at once. The message by itself does not stop anything.
        /// </summary>
        public static string CancellingProcessMsg          { get { return (LanguageService.IsArmenian) ? "Գործընթացը կընդհատվի հաջորդ քայլին"                                             : ((LanguageService.IsRussian) ? "При следующем действии процесс будет прерван"                                             : "On next action the process will stop"); } }
        /// <summary>
        /// The platform name in parentheses is written identically in all three languages,
        /// including the spaces inside the parentheses. Only the word for external caption is
        /// translated.
        /// </summary>
        public static string ExternalBankCaption           { get { return (LanguageService.IsArmenian) ? "Արտաքին անվանում ( b2b.quatavik )"                                                : ((LanguageService.IsRussian) ? "Внешнее наименование ( b2b.quatavik )"                                                    : "External caption ( b2b.quatavik )"); } }
        /// <summary>
        /// One conditional expression runs over three source lines. The Russian and English
        /// branches continue on the two lines below, so any edit must keep the closing parentheses
        /// and the semicolon on the last of them. None of the three texts has a placeholder.
        /// </summary>
        public static string ImportBankInfoFromb2bLongText { get { return (LanguageService.IsArmenian) ? "Ներմուծեք նոր բացված բանկերի և մասնաճյուղերի տվյալները, ինչպես նաև թարմացրեք գործող բանկերի և մասնաճյուղերի անվանումները` օգտվելով b2b.quatavik հարթակում հրապարակված թարմ տեղեկությունից:"
                                                                                                                                       : ((LanguageService.IsRussian) ? "Загрузите список недавно открытых банков и филиалов, также обновите наименование действующих, используя актуальные данные публикуемые на портале b2b.quatavik. "
                                                                                                                                        : "Import the data of new banks and branches, as well as update the names of existing banks and branches using b2b.quatavik's up to date information"); } }
        /// <summary>
        /// Counterpart of ExternalBankCaption. This internal caption has no platform name in
        /// parentheses.
        /// </summary>
        public static string InternalBankCaption           { get { return (LanguageService.IsArmenian) ? "Ներքին անվանում"                                                                 : ((LanguageService.IsRussian) ? "Внутреннее наименование"                                                                 : "Internal caption"); } }
        /// <summary>
        /// Success notice with no placeholders. Each branch names the platform the bank directory
        /// was updated from, written literally, so changing that name means editing all three
        /// branches.
        /// </summary>
        public static string UpdateB2bBankInfoWasSuccessfull { get { return (LanguageService.IsArmenian) ? "Բանկեր տեղեկատուի թարմացումը b2b.quatavik հարթակից կատարվեց բարեհաջող"       : ((LanguageService.IsRussian) ? "Обновление справочника Банки с b2b.quatavik выполнено успешно"                            : "Bank directory was successfully updated from b2b.quatavik.example"); } }
        /// <summary>
        /// Field caption for birth date. The value format is not part of this text and is applied
        /// wherever the date is shown.
        /// </summary>
        public static string DateOfBirth                   { get { return (LanguageService.IsArmenian) ? "Ծննդյան ամսաթիվ"                                                                 : ((LanguageService.IsRussian) ? "Дата рождения"                                                                            : "Birth date"); } }
        /// <summary>
        /// Field caption; SexFemale and SexMale below are its two option labels. The English
        /// caption returns the word Gender, so go by the returned text when matching it.
        /// </summary>
        public static string Sex                           { get { return (LanguageService.IsArmenian) ? "Սեռ"                                                                            : ((LanguageService.IsRussian) ? "Пол"                                                                                      : "Gender"); } }
        /// <summary>
        /// Option label under the Sex caption, with no placeholders. It returns the adjective form
        /// in Armenian and Russian.
        /// </summary>
        public static string SexFemale                     { get { return (LanguageService.IsArmenian) ? "Իգական"                                                                        : ((LanguageService.IsRussian) ? "Женский"                                                                                  : "Female"); } }
        /// <summary>
        /// Second option label under the Sex caption, built the same way as SexFemale.
        /// </summary>
        public static string SexMale                       { get { return (LanguageService.IsArmenian) ? "Արական"                                                                         : ((LanguageService.IsRussian) ? "Мужской"                                                                                  : "Male"); } }
        /// <summary>
        /// Needs one argument, the script name, which all three languages wrap in double quotes.
        /// For example, string.Format(ConfUserScriptDel, "Nightly") in English gives Confirm user
        /// script "Nightly" delete.
        /// </summary>
        public static string ConfUserScriptDel             { get { return (LanguageService.IsArmenian) ? "Հաստատեք \"{0}\" օգտագործողի script-ի հեռացնելը"                               : ((LanguageService.IsRussian) ? "Подтвердите удаление пользовательского скрипта \"{0}\"."                                  : "Confirm user script \"{0}\" delete."); } }
        /// <summary>
        /// Needs one argument, the script name. The Armenian and English texts put it in single
        /// quotes and the Russian text in escaped double quotes, so the quoting style in output
        /// depends on the language.
        /// </summary>
        public static string UserScriptDoesNotExist        { get { return (LanguageService.IsArmenian) ? "'{0}' անունով օգտագործողի script-ը  բացակայում է համակարգում։"                    : ((LanguageService.IsRussian) ? "Пользовательский скрипт с именем \"{0}\" отсутствует."                                    : "User script '{0}' does not exist."); } }
        /// <summary>
        /// Plural caption for the user scripts list. It has no placeholders and pairs with the two
        /// messages above that each take a script name.
        /// </summary>
        public static string UserScriptsDefinitions         { get { return (LanguageService.IsArmenian) ? "Օգտագործողի script-եր"                                                          : ((LanguageService.IsRussian) ? "Пользовательские скрипты"                                                                 : "User scripts"); } }
        /// <summary>
        /// Caption for a comment attached to an edit. It has no placeholder, so the comment text
        /// itself is shown separately.
        /// </summary>
        public static string StateChangeComment            { get { return (LanguageService.IsArmenian) ? "Մշակման մեկնաբանություն"                                                        : ((LanguageService.IsRussian) ? "Комментарий редактирования"                                                              : "Edit comment"); } }
        /// <summary>
        /// The Russian text uses the percent sign where the Armenian and English texts spell out
        /// the word, so the symbol appears only in Russian output.
        /// </summary>
        public static string ExportDiscount                { get { return (LanguageService.IsArmenian) ? "Արտահանել զեղչի տոկոսը"                                                         : ((LanguageService.IsRussian) ? "Экспорт % скидки"                                                                        : "Export discount percent"); } }
        /// <summary>
        /// Action caption for copying the filter condition. FilterString on the next line is the
        /// field caption for the same condition.
        /// </summary>
        public static string CopyFilterString              { get { return (LanguageService.IsArmenian) ? "Պատճենել ֆիլտրման պայմանը"                                                       : ((LanguageService.IsRussian) ? "Скопировать фильтр"                                                                      : "Copy filter string"); } }
        public static string FilterString                  { get { return (LanguageService.IsArmenian) ? "Ֆիլտրման պայման"                                                                 : ((LanguageService.IsRussian) ? "Фильтр"                                                                                  : "Filter"); } }
        /// <summary>
        /// Needs four arguments, {0} to {3}. Placeholders are found by index, not by position, so
        /// the Russian text can mention {1} before {0} while English mentions {0} first. With
        /// ("Tea", "Web access", "Image", "Category"), English gives For "Tea" product in the case
        /// "Web access", the "Image" and "Category" fields are required. Fewer than four arguments
        /// throws FormatException.
        /// </summary>
        public static string IsWebAccessCheckedWhenCategoryImageFieldsAreRequired { get { return (LanguageService.IsArmenian) ? "\"{0}\" ապրանքի \"{1}\" նշելու դեպքում \"{2}\" և \"{3}\" դաշտերը պարտադիր են" : ((LanguageService.IsRussian) ? "При выделении \"{1}\" товара \"{0}\" строки  \"{2}\" и \"{3}\" обязательны" : "For \"{0}\" product in the case \"{1}\", the \"{2}\" and \"{3}\" fields are required"); } }
        /// <summary>
        /// Action caption with no placeholders. ConnectionEstablished and ConnectionFailed below
        /// are the outcome messages that take the server name.
        /// </summary>
        public static string CheckConnection                { get { return (LanguageService.IsArmenian) ? "Ստուգել կապը"                                                                        : ((LanguageService.IsRussian) ? "Проверить подключение"                                                                   : "Check connection"); } }
        /// <summary>
        /// Action caption with no placeholder. The target server is not part of the text and must
        /// be shown separately.
        /// </summary>
        public static string MoveDBToAnotherServer          { get { return (LanguageService.IsArmenian) ? "Տեղափոխել ՏՊ-ն այլ սերվեր"                                                   : ((LanguageService.IsRussian) ? "Перенести БД на другой сервер"                                                           : "Move DB to another server"); } }
        /// <summary>
        /// Needs one argument, the server name, which each language wraps in double quotes. For
        /// example, string.Format(ConnectionEstablished, "SRV01") in English gives Connection to
        /// the "SRV01" server was successfully established.
        /// </summary>
        public static string ConnectionEstablished          { get { return (LanguageService.IsArmenian) ? "Կապը \"{0}\" սերվերի հետ բարեհաջող հաստատվեց"                                    : ((LanguageService.IsRussian) ? "Соединение с \"{0}\" сервером успешно установлено"                                        : "Connection to the \"{0}\" server was successfully established"); } }
        /// <summary>
        /// Takes the same single argument as ConnectionEstablished, so one server-name value can be
        /// passed to whichever message matches the outcome.
        /// </summary>
        public static string ConnectionFailed               { get { return (LanguageService.IsArmenian) ? "Կապը \"{0}\" սերվերի հետ չհաջողվեց հաստատել"                                       : ((LanguageService.IsRussian) ? "Не удалось установить соединение с \"{0}\" сервером"                                      : "Failed to establish connection to the \"{0}\" server"); } }
        /// <summary>
        /// The one placeholder is quoted as a single unit, so a list of several field names must be
        /// joined into one string first. For example, passing "Code, Name" in English gives Only
        /// one field from "Code, Name" can be not empty.
        /// </summary>
        public static string OnlyOneFieldFromListCanBeNotEmpty { get { return (LanguageService.IsArmenian) ? "\"{0}\" դաշտերից միայն մեկը կարելի է լրացնել։"                         : ((LanguageService.IsRussian) ? "Только одно поле из \"{0}\" можно заполнить."                                             : "Only one field from \"{0}\" can be not empty."); } }
        /// <summary>
        /// Plural caption for servers. It has no placeholder and needs no formatting.
        /// </summary>
        public static string Servers                        { get { return (LanguageService.IsArmenian) ? "Սերվերներ"                                                                          : ((LanguageService.IsRussian) ? "Серверы"                                                                                  : "Servers"); } }
        /// <summary>
        /// Prompt text for choosing a signing certificate. SelectCertificate on the next line is
        /// the shorter action caption.
        /// </summary>
        public static string CertForDigiSign                { get { return (LanguageService.IsArmenian) ? "Ընտրել սերտիֆիկատը էլեկտրոնային ստորագրության համար"                              : ((LanguageService.IsRussian) ? "Выберите сертификат для цифровой подписи"                                                : "Select the certificate for digital signature"); } }
        public static string SelectCertificate              { get { return (LanguageService.IsArmenian) ? "Ընտրել սերտիֆիկատը"                                                                  : ((LanguageService.IsRussian) ? "Выбрать сертификат"                                                                       : "Select Certificate"); } }
        /// <summary>
        /// Short failure message with no placeholder. CertificateDoseNotExist further down is the
        /// formatted message that names the key.
        /// </summary>
        public static string CertificateError               { get { return (LanguageService.IsArmenian) ? "Չհաջողվեց ստորագրել։"                                                                : ((LanguageService.IsRussian) ? "Подписание не выполнено"                                                                  : "Signing failеd"); } }
        /// <summary>
        /// Statement with no placeholders. The new document's number or name is not included, so
        /// callers must add it themselves if needed.
        /// </summary>
        public static string DocHasBeenCreated              { get { return (LanguageService.IsArmenian) ? "Ստեղծված է փաստաթուղթ"                                                               : ((LanguageService.IsRussian) ? "Создан документ"                                                                          : "Document has been created"); } }
        /// <summary>
        /// PartnerInnerCode and PartnerInnerName on the next line are captions for a partner's
        /// inner code and inner name.
        /// </summary>
        public static string PartnerInnerCode               { get { return (LanguageService.IsArmenian) ? "Գործընկերոջ ներքին կոդ"                                                             : ((LanguageService.IsRussian) ? "Внутренний код партнера"                                                                 : "Partner inner code"); } }
        public static string PartnerInnerName               { get { return (LanguageService.IsArmenian) ? "Գործընկերոջ ներքին անվանում"                                                         : ((LanguageService.IsRussian) ? "Внутреннее наименование партнера"                                                        : "Partner inner name"); } }
        /// <summary>
        /// Needs one argument, the database name. It follows the word database in Russian and
        /// English and sits mid-sentence in Armenian, but a single argument is enough in every
        /// case.
        /// </summary>
        public static string BackupAndDBOnDiffServers       { get { return (LanguageService.IsArmenian) ? "Նշված պահուստային պատճենը և {0} տվյալների պահոցը գտնվում են տարբեր սերվերների վրա"    : ((LanguageService.IsRussian) ? "Отмеченная резервная копия и база данных {0} находятся на разных серверах"                : "Selected backup and database {0} are on different servers"); } }
        /// <summary>
        /// The input file caption and OutputFile on the next line both spell the PDF format in
        /// Latin letters in every language. Only the words for input and output change.
        /// </summary>
        public static string InputFile                      { get { return (LanguageService.IsArmenian) ? "Մուտքային Pdf ֆայլ"                                                                 : ((LanguageService.IsRussian) ? "Входной  Pdf файл"                                                                        : "Input Pdf file"); } }
        public static string OutputFile                     { get { return (LanguageService.IsArmenian) ? "Ելքային Pdf ֆայլ"                                                                  : ((LanguageService.IsRussian) ? "Выходной Pdf файл"                                                                        : "Output Pdf file"); } }
        /// <summary>
        /// LTV stays untranslated in all three languages; only the verb around it changes.
        /// </summary>
        public static string UseLTV                         { get { return (LanguageService.IsArmenian) ? "Կիրառել LTV-ն"                                                                      : ((LanguageService.IsRussian) ? "Использовать LTV"                                                                         : "Use LTV"); } }
        /// <summary>
        /// Caption for signing with an ID card. The Russian and English texts write IDCard as one
        /// Latin word, while the Armenian text translates it.
        /// </summary>
        public static string SignUsingIdCard                { get { return (LanguageService.IsArmenian) ? "Ստորագրել նույնականացման քարտի միջոցով"                                              : ((LanguageService.IsRussian) ? "Подписание с использованием IDCard"                                                      : "Signing using IDCard"); } }
        /// <summary>
        /// Plural caption for report templates, with no placeholders.
        /// </summary>
        public static string ReportsTemplates               { get { return (LanguageService.IsArmenian) ? "Հաշվետվությունների ձևանմուշներ"                                                      : ((LanguageService.IsRussian) ? "Шаблоны отчетов"                                                                          : "Reports templates"); } }
        public static string ReconciliationStatements       { get { return (LanguageService.IsArmenian) ? "Փոխադարձ հաշվարկների ստուգման ակտեր"                                               : ((LanguageService.IsRussian) ? "Акт о взаиморасчете"                                                                      : "Reconciliation statements"); } }
        /// <summary>
        /// The organization name inside the chat caption stays in Latin script in every language,
        /// as does LiveChat in the Armenian and English texts. Only the surrounding words are
        /// translated.
        /// </summary>
        public static string ApricotSoftwareLiveChat        { get { return (LanguageService.IsArmenian) ? "Quince Labs-ի LiveChat-ը"                                                          : ((LanguageService.IsRussian) ? "Онлайн чат Quince Labs"                                                                   : "Quince Labs LiveChat"); } }
        /// <summary>
        /// Built like the chat caption above, with a different fixed organization name. Neither
        /// caption takes arguments.
        /// </summary>
        public static string QuataVikLiveChat                { get { return (LanguageService.IsArmenian) ? "Orbis Apps-ի LiveChat-ը"                                                           : ((LanguageService.IsRussian) ? "Онлайн чат Orbis Apps"                                                                    : "Orbis Apps LiveChat"); } }
        /// <summary>
        /// The Russian text shortens one word with a period, and that period is part of the
        /// returned string.
        /// </summary>
        public static string PrintExpenseJustifyingCheck    { get { return (LanguageService.IsArmenian) ? "Տպել ծախս հիմնավորող ՀԴՄԿ"                                                          : ((LanguageService.IsRussian) ? "Печать чека ККМ подтвер. расходы"                                                        : "Print expense confirming check"); } }
        /// <summary>
        /// Status label with no placeholders, returned as is for any inactive state.
        /// </summary>
        public static string NotActive                      { get { return (LanguageService.IsArmenian) ? "Չի գործում"                                                                          : ((LanguageService.IsRussian) ? "Не действует"                                                                             : "Not active"); } }
        /// <summary>
        /// Message for the case where the operations list is empty and the balances are zero. The
        /// Armenian text writes the zero as the digit 0, while the Russian and English texts use
        /// words.
        /// </summary>
        public static string DeedsAndRems                   { get { return (LanguageService.IsArmenian) ? "Գործողությունների ցուցակը դատարկ է, և մնացորդները 0 են։"                               : ((LanguageService.IsRussian) ? "Список операций пуст и остатки также нулевые"                                             : "Operations list is empty and there are no remains"); } }
        /// <summary>
        /// Caption for the same operations list that DeedsAndRems above reports as empty.
        /// </summary>
        public static string DeedsList                      { get { return (LanguageService.IsArmenian) ? "Գործողությունների ցուցակ"                                                           : ((LanguageService.IsRussian) ? "Список операций"                                                                          : "Operations list"); } }
        /// <summary>
        /// Progress label with no placeholder. The number it mentions is not inserted into the
        /// text.
        /// </summary>
        public static string PrintingAndGettingNumber       { get { return (LanguageService.IsArmenian) ? "Տպում և համարի ստացում"                                                              : ((LanguageService.IsRussian) ? "Печать и получение номера"                                                               : "Printing and getting the number"); } }
        /// <summary>
        /// Connecting and Disconnecting on the next line are paired state labels. Neither carries
        /// an endpoint name.
        /// </summary>
        public static string Connecting                     { get { return (LanguageService.IsArmenian) ? "Կապի հաստատում"                                                                      : ((LanguageService.IsRussian) ? "Соединение"                                                                               : "Connecting"); } }
        public static string Disconnecting                  { get { return (LanguageService.IsArmenian) ? "Կապի խզում"                                                                          : ((LanguageService.IsRussian) ? "Разъединение"                                                                             : "Disconnecting"); } }
        /// <summary>
        /// OperatorLogin and OperatorLogout on the next line are paired texts. The Russian forms
        /// are past-tense statements, while the Armenian and English forms are noun phrases.
        /// </summary>
        public static string OperatorLogin                  { get { return (LanguageService.IsArmenian) ? "Օպերատորի մուտք"                                                                      : ((LanguageService.IsRussian) ? "Оператор зашел"                                                                             : "Operator log in"); } }
        public static string OperatorLogout                 { get { return (LanguageService.IsArmenian) ? "Օպերատորի ելք"                                                                       : ((LanguageService.IsRussian) ? "Оператор вышел"                                                                            : "Operator log out"); } }
        /// <summary>
        /// Caption for showing print progress. Only the Russian text mentions the cash-register
        /// receipt explicitly.
        /// </summary>
        public static string ShowPrintTrackingWindow        { get { return (LanguageService.IsArmenian) ? "Ցույց տալ տպելու գործընթացը"                                                        : ((LanguageService.IsRussian) ? "Показать процесс печати чека ККМ"                                                          : "Show print's tracking"); } }
        /// <summary>
        /// The bare abbreviation for the cash register in each language. The same Armenian and
        /// Russian abbreviations also appear inside other captions as separate literals, so
        /// changing this one does not change them.
        /// </summary>
        public static string ECR                            { get { return (LanguageService.IsArmenian) ? "ՀԴՄ"                                                                                : ((LanguageService.IsRussian) ? "ККМ"                                                                                        : "ECR"); } }
        /// <summary>
        /// Needs one argument, the key identifier. For example, with "A1" the value follows the
        /// word key in English and Russian but starts the Armenian sentence.
        /// </summary>
        public static string CertificateDoseNotExist        { get { return (LanguageService.IsArmenian) ? "{0} բանալիի համար սերտիֆիկատը գոյություն չունի"                                     : ((LanguageService.IsRussian) ? "Сертификат для ключа {0} не найден"                                                        : "Certificate for key {0} dose no exist"); } }
        /// <summary>
        /// All three branches return the same text, so the result does not depend on the language
        /// flags.
        /// </summary>
        public static string Quatavik                        { get { return (LanguageService.IsArmenian) ? "Orbis Apps"                                                                          : ((LanguageService.IsRussian) ? "Orbis Apps"                                                                               : "Orbis Apps"); } }
        /// <summary>
        /// Like the property above, this returns one identical organization name from all three
        /// branches, regardless of language.
        /// </summary>
        public static string ApricotSoft                    { get { return (LanguageService.IsArmenian) ? "Quince Labs"                                                                         : ((LanguageService.IsRussian) ? "Quince Labs"                                                                              : "Quince Labs"); } }
        /// <summary>
        /// The trailing ellipsis is part of the returned text in every language, so it shows up as
        /// written wherever the caption is used.
        /// </summary>
        public static string FileaAllSaveAs                 { get { return (LanguageService.IsArmenian) ? "Հիշել բոլորը որպես..."                                                               : ((LanguageService.IsRussian) ? "Сохранить все как..."                                                                   : "Save all as..."); } }
        /// <summary>
        /// Generic success message with no placeholders. It does not name the operation that
        /// succeeded.
        /// </summary>
        public static string OperationSucceeded             { get { return (LanguageService.IsArmenian) ? "Գործողությունը բարեհաջող ավարտվեց"                                                  : ((LanguageService.IsRussian) ? "Операция успешно завершена"                                                              : "Operation succeeded"); } }
        /// <summary>
        /// Caption for moving to a directory. The Armenian and Russian texts describe a transition,
        /// while English uses the word Move.
        /// </summary>
        public static string JumpToDirectory                { get { return (LanguageService.IsArmenian) ? "Անցում տեղեկատու"                                                                    : ((LanguageService.IsRussian) ? "Переход в справочник"                                                                    : "Move to directory"); } }
        /// <summary>
        /// The returned text is specifically screen resolution in all three languages, which is
        /// narrower than the property name.
        /// </summary>
        public static string Resolution                     { get { return (LanguageService.IsArmenian) ? "Էկրանի կետայնություն"                                                               : ((LanguageService.IsRussian) ? "Разрешение экрана"                                                                                           : "Screen resolution"); } }
        /// <summary>
        /// Caption for viewing details, with no placeholders.
        /// </summary>
        public static string ViewMoreDetails                { get { return (LanguageService.IsArmenian) ? "Դիտել մանրամասները"                                                                  : ((LanguageService.IsRussian) ? "Просмотр деталей"                                                                        : "View details"); } }
        /// <summary>
        /// StorageAndShop and StoragesAndShops on the next line put the shop term in parentheses
        /// after the storage term, one in the singular and one in the plural.
        /// </summary>
        public static string StorageAndShop                 { get { return (LanguageService.IsArmenian) ? "Պահեստ (Խանութ)"                                                                    : ((LanguageService.IsRussian) ? "Склад (Магазин)"                                                                         : "Storage (Shop)"); } }
        public static string StoragesAndShops               { get { return (LanguageService.IsArmenian) ? "Պահեստներ (Խանութներ)"                                                               : ((LanguageService.IsRussian) ? "Склады (Магазины)"                                                                        : "Storage (Shops)"); } }
        /// <summary>
        /// Combined caption for products and services, with no placeholders.
        /// </summary>
        public static string ProductsAndServices            { get { return (LanguageService.IsArmenian) ? "Ապրանքներ և ծառայություններ"                                                        : ((LanguageService.IsRussian) ? "Товары и услуги"                                                                         : "Products and Service"); } }
        /// <summary>
        /// Docking captions for two edges. Only bottom and right are defined here, and each returns
        /// a short imperative phrase.
        /// </summary>
        public static string DockToBottom                   { get { return (LanguageService.IsArmenian) ? "Ամրացնել ներքևը"                                                                    : ((LanguageService.IsRussian) ? "Закрепить снизу"                                                                        : "Dock to Bottom"); } }
        public static string DockToRight                    { get { return (LanguageService.IsArmenian) ? "Ամրացնել աջից"                                                                      : ((LanguageService.IsRussian) ? "Закрепить справа"                                                                        : "Dock to Right"); } }
        /// <summary>
        /// The slash between login and logout is part of the text in every language.
        /// </summary>
        public static string UsersLoginHistory              { get { return (LanguageService.IsArmenian) ? "Օգտագործողների մուտքի/ելքի պատմություն"                                            : ((LanguageService.IsRussian) ? "История входов/выходов пользователей"                                                    : "Users login/logout history"); } }
        /// <summary>
        /// Caption for editing published goods. It relates to the Published and Publish properties
        /// in this class by wording only.
        /// </summary>
        public static string EditpublishedGoods             { get { return (LanguageService.IsArmenian) ? "Հրապարակված ապրանքների խմբագրում"                                                    : ((LanguageService.IsRussian) ? "Редактирования опубликованных товаров"                                                    : "Edit published products"); } }
        /// <summary>
        /// Caption for the organizations map. MappedOrganizationsDescription on the next line is
        /// its long description.
        /// </summary>
        public static string MappedOrganizations            { get { return (LanguageService.IsArmenian) ? "Քարտեզագրված կազմակերպություններ"                                                   : ((LanguageService.IsRussian) ? "Карта организаций"                                                                        : "Organizations Map"); } }
        /// <summary>
        /// A single long description with no placeholders. All three branches stay on one source
        /// line, so the line has to be edited as a whole.
        /// </summary>
        public static string MappedOrganizationsDescription { get { return (LanguageService.IsArmenian) ? "Հայաստանում ապրանքներ պատվիրողների (խանութներ, գրասենյակներ) վերաբերյալ տվյալներ` գտնվելու վայր, զբաղեցրած տարածք, գործունեության ոլորտ և այլն:" : ((LanguageService.IsRussian) ? "На карте указана информация о месте расположения, виде деятельности и других данных заказчиков товаров (магазинов, офисов) Армении." : "Data about buyers (shops, offices) in Armenia, their location, occupied space, activity field etc."); } }
        /// <summary>
        /// The platform host name is written literally inside each branch. The Armenian text is
        /// shorter than the Russian and English texts, which also say the information becomes
        /// available in the programs.
        /// </summary>
        public static string PartnersMTAndServicesDescription { get { return (LanguageService.IsArmenian) ? "Մատակարարները հնարավորություն ունեն հրապարակել իրենց ապրանքացանկերը b2b.quatavik հարթակում:" : ((LanguageService.IsRussian) ? "Поставщики имеют возможность опубликовать свои товары на площадке b2b.quatavik, сделав информацию о них доступными в программах Quatavik." : "Suppliers have the opportunity to publish their products on b2b.quatavik, making the information available in Quatavik programs."); } }
        /// <summary>
        /// Caption in which the platform host name stays in Latin letters in all three languages,
        /// followed by the translated word for platform.
        /// </summary>
        public static string PatverHartak                   { get { return (LanguageService.IsArmenian) ? "patver.quatavik հարթակ"                                                              : ((LanguageService.IsRussian) ? "patver.quatavik онлайн площадка"                                                          : "patver.quatavik platform"); } }
        /// <summary>
        /// The full host name is written literally in all three branches, so renaming the host
        /// means editing each of them. There are no placeholders.
        /// </summary>
        public static string PatverHartakDescription        { get { return (LanguageService.IsArmenian) ? "Կազմակերպությունները, գրանցվելով patver.quatavik.example կայքում, կարող են օրվա ցանկացած ժամին պատվիրել մատակարարների ներկայացրած ապրանքները:" : ((LanguageService.IsRussian) ? "Зарегистрировавшись на сайте patver.quatavik.example, покупатели в любое время дня могут оформить заказ поставщикам." : "By signing up to patver.quatavik.example, customers can order products from suppliers at any time of the day."); } }
        /// <summary>
        /// PublishGoods and PublishServices on the next line are the section captions for
        /// publishing goods and services. Publish below is the bare action verb.
        /// </summary>
        public static string PublishGoods                   { get { return (LanguageService.IsArmenian) ? "Ապրանքացանկի հրապարակում"                                                          : ((LanguageService.IsRussian) ? "Публикация товаров"                                                                      : "Publish products"); } }
        public static string PublishServices                { get { return (LanguageService.IsArmenian) ? "Ծառայությունների հրապարակում"                                                        : ((LanguageService.IsRussian) ? "Публикация услуг"                                                                        : "Publish services"); } }
        /// <summary>
        /// The bare imperative verb, separate from the past-tense Published label near the top of
        /// the class.
        /// </summary>
        public static string Publish                        { get { return (LanguageService.IsArmenian) ? "Հրապարակել"                                                                          : ((LanguageService.IsRussian) ? "Опубликовать"                                                                             : "Publish"); } }
    }
}
