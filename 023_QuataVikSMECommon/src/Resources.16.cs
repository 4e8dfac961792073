/*
 * Supplies user-interface text in Armenian, Russian or English through static read-only
 * properties. Each is an expression-bodied getter that checks LanguageService.IsArmenian, then
 * LanguageService.IsRussian, on every read, and falls back to English when neither is set. Nothing
 * is cached, so a change of language shows on the next read of any property. Armenian is tested
 * first, so if both flags were true the Armenian text would win. Entries holding {0}, {1} or {2}
 * are composite format templates that callers fill with string.Format or a similar API; the rest
 * are shown as they stand.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// The line break after the Armenian branch is only layout: the nested conditional is one
    /// expression, and the operator is right-associative, so it reads as IsArmenian ? a :
    /// (IsRussian ? r : e).
    /// </summary>
    public static string AttachCloudUser => LanguageService.IsArmenian ? "Կցել ամպի օգտագործողին" :
        LanguageService.IsRussian ? "Прикрепить пользователя облака" : "Attach cloud user";
    public static string CloudUser => LanguageService.IsArmenian ? "Ամպի օգտագործող" : LanguageService.IsRussian ? "Пользователь облака" : "Cloud user";
    /// <summary>
    /// Counterpart of AttachCloudUser as an action caption. The prompt before a detach is the
    /// separate ConfirmCloudUserDetach entry, which also names the user.
    /// </summary>
    public static string DetachCloudUser => LanguageService.IsArmenian ? "Անջատել ամպի օգտագործողին" :
                                          LanguageService.IsRussian ? "Открепить пользователя облака" : "Detach cloud user";
    /// <summary>
    /// The words Web Service stay in Latin letters in the Armenian and Russian texts, so only the
    /// surrounding words change with the language.
    /// </summary>
    public static string WebServiceUser => LanguageService.IsArmenian ? "Web Service-ի օգտագործող" :
                                          LanguageService.IsRussian ? "Пользователь Web сервис" : "Web service user";
    /// <summary>
    /// One argument, the cloud user, set in single quotes. In composite formatting only braces are
    /// special and quotes are literal, so string.Format(CloudUserAlreadyAttached, "user1") gives
    /// The 'user1' cloud user is already attached.
    /// </summary>
    public static string CloudUserAlreadyAttached => LanguageService.IsArmenian ? "'{0}' ամպի օգտագործողը արդեն կցված է:" :
        LanguageService.IsRussian ? "Пользователь облака {0}' уже прикреплен." : "The '{0}' cloud user is already attached.";
    /// <summary>
    /// Has no placeholder and is shown as is. CloudUserWithEmailNotExists, which follows, is the
    /// text for an email that was given but matched no cloud user.
    /// </summary>
    public static string CloudUserEMailIsEmpty => LanguageService.IsArmenian ? "Ամպի օգտագործողի էլ. փոստը նշված չէ։" :
        LanguageService.IsRussian ? "Не задана электронная почта пользователя облака." : "Cloud user email is not specified.";
    /// <summary>
    /// {0} takes the email address that was searched for, and it appears in single quotes in all
    /// three languages.
    /// </summary>
    public static string CloudUserWithEmailNotExists => LanguageService.IsArmenian ? "'{0}' էլ. փոստով ամպի օգտագործող գոյություն չունի:" :
        LanguageService.IsRussian ? "Пользователь облака с  электронной почтой '{0}' отсутствует." : "Cloud user with '{0}' email not exists.";
    /// <summary>
    /// Takes one argument, the cloud user to be detached, which appears in single quotes in every
    /// language.
    /// </summary>
    public static string ConfirmCloudUserDetach => LanguageService.IsArmenian ? "Հաստատել '{0}' ամպի օգտագործողի անջատելը" :
        LanguageService.IsRussian ? "Подвердите открепление пользователя облака '{0}'" : "Confirm '{0}' cloud user detach.";
    /// <summary>
    /// Two arguments in a fixed order: {0} is the key and {1} the workstation limit. For example,
    /// string.Format(OnlineLicensesForKey, "K1", 5) gives Online licenses: key K1, workstations
    /// limit 5. OnlineLicensesForSpecifiedKey is the one-argument form without the limit.
    /// </summary>
    public static string OnlineLicensesForKey => LanguageService.IsArmenian ? "Առցանց լիցենզիաներ՝ բանալի {0}, աշխատակայանների սահման {1}" :
        LanguageService.IsRussian ? "Онлайн лицензии: ключ {0}, лимит рабочих станций {1}" : "Online licenses: key {0}, workstations limit {1}";
    /// <summary>
    /// Caption for the same limit that OnlineLicensesForKey puts in {1}. WSLimit, further down, is
    /// a separate entry with its own wording.
    /// </summary>
    public static string WorkstationsLimit => LanguageService.IsArmenian ? "Աշխատակայանների սահման" :
                                          LanguageService.IsRussian ? "Лимит рабочих станций" : "Workstations limit";
    /// <summary>
    /// Despite the Is prefix this returns a string, not a bool. It is a caption, so using it as a
    /// condition will not compile.
    /// </summary>
    public static string IsAvailable => LanguageService.IsArmenian ? "Հասանելի է" : LanguageService.IsRussian ? "Есть доступ" : "Is available";
    /// <summary>
    /// Pairs with EmptyCustomerId: this text is for a database linked to a different customer, and
    /// the other is for a database linked to no customer at all.
    /// </summary>
    public static string InvalidCustomerId => LanguageService.IsArmenian ? "Տվյալների պահոցը կապված է այլ հաճախորդի հետ" :
                                                LanguageService.IsRussian ? "База данных связана с другим клиентом․" : "The database is linked to another customer․";
    /// <summary>
    /// The argument order is the same in every language: {0} is the tree name, {1} the minimum and
    /// {2} the maximum, even though the English text places the name last. For example,
    /// string.Format(InvalidTreeSpecLength, "Goods", 1, 20) gives Tree spec field length must be
    /// between 1 and 20, tree name Goods. The escaped \" puts literal double quotes around the name
    /// in the Russian text.
    /// </summary>
    public static string InvalidTreeSpecLength => LanguageService.IsArmenian ? "'{0}' ծառում լրացուցիչ դաշտի երկարությունը դուրս է {1} - {2} միջակայքից:" :
    LanguageService.IsRussian ? "Длина Специального поля дерева \"{0}\" превышает интервал {1} - {2} ." : "Tree spec field length must be between {1} and {2}, tree name {0}.";
    /// <summary>
    /// Caption for the additional field. SpecLen is the caption for its length, the value whose
    /// bounds InvalidTreeSpecLength reports.
    /// </summary>
    public static string SpecField => LanguageService.IsArmenian ? "Լրացուցիչ դաշտ" : LanguageService.IsRussian ? "Специальное поле" : "Additional field";
    public static string SpecLen => LanguageService.IsArmenian ? "Լրացուցիչ դաշտի երկարություն" :
                                          LanguageService.IsRussian ? "Длина специального поля" : "Spec field length";
    /// <summary>
    /// Plain text with no placeholders. The title entry that follows is the heading of the same
    /// completion notice, and this is its body.
    /// </summary>
    public static string QuatavikB2CLoginMessageSuccess => LanguageService.IsArmenian ? "Նույնականացումն ավարտված է: Կարող եք վերադառնալ ծրագիր և փակել վեբ-բրաուզերի այս ներդիրը:" :
                                                            LanguageService.IsRussian ? "Аутентификация завершена. Вы можете вернуться назад в приложение. Свободно закройте данную вкладку веб-браузера." : "Authentication complete. You can return to the application. Feel free to close this browser tab.";
    public static string QuatavikB2CLoginTitleSuccess => LanguageService.IsArmenian ? "Նույնականացումն ավարտված է" :
        LanguageService.IsRussian ? "Аутентификация завершена" : "Authentication complete";
    public static string LoginName => LanguageService.IsArmenian ? "Մուտքանուն" : LanguageService.IsRussian ? "Логин" : "Login";
    public static string EmptyCustomerId => LanguageService.IsArmenian ? "Տվյալների պահոցը կապված չէ ոչ մի հաճախորդի հետ" :
                                                LanguageService.IsRussian ? "База данных не связана ни с одним клиентом" : "Database is not connected to any customer";
    /// <summary>
    /// Has no placeholder. MustLogin, further down, is the longer request to select a database and
    /// log in.
    /// </summary>
    public static string DatabaseNotSelected => LanguageService.IsArmenian ? "Տվյալների պահոցը ընտրված չէ" :
    LanguageService.IsRussian ? "База данных не выбрана" : "Database is not selected";
    /// <summary>
    /// In this entry and several e-invoicing entries below, the Russian and English branches return
    /// the same text, so only the Armenian choice changes the output.
    /// </summary>
    public static string EInvoicingDraft => LanguageService.IsArmenian ? "Սևագիր" : LanguageService.IsRussian ? "Draft" : "Draft";
    /// <summary>
    /// Unlike EInvoicingDraft, this entry has a distinct text in all three languages.
    /// </summary>
    public static string EInvoicingDraftInvoice => LanguageService.IsArmenian ? "Սևագիր հարկային հաշիվ" :
        LanguageService.IsRussian ? "Черновой налоговый счет" : "Draft tax invoice";
    public static string EInvoicingReceived => LanguageService.IsArmenian ? "Ստացված" : LanguageService.IsRussian ? "Received" : "Received";
    /// <summary>
    /// The property is named Submitted, but its Russian and English text reads Issued.
    /// EInvoicingReceivedOrSubmitted joins the two labels with a slash in the order issued, then
    /// received.
    /// </summary>
    public static string EInvoicingSubmitted => LanguageService.IsArmenian ? "Դուրս գրված" : LanguageService.IsRussian ? "Issued" : "Issued";
    public static string EInvoicingReceivedOrSubmitted => LanguageService.IsArmenian ? "Դուրս գրված/Ստացված" : LanguageService.IsRussian ? "Issued/Received" : "Issued/Received";
    /// <summary>
    /// TaxAccDocs and TaxInvoices are two document-kind captions. The export captions below use the
    /// same two kinds, together with move documents.
    /// </summary>
    public static string TaxAccDocs => LanguageService.IsArmenian ? "Հաշիվ վավերագրեր" : LanguageService.IsRussian ? "Расчетный документ" : "Accounting documents";
    public static string TaxInvoices => LanguageService.IsArmenian ? "Հարկային հաշիվներ" : LanguageService.IsRussian ? "Налоговые счета" : "Tax Invoices";
    /// <summary>
    /// The Armenian, Russian and English texts each name the assignment of series together with
    /// numbers, as a single operation.
    /// </summary>
    public static string AssignSeriaNumber => LanguageService.IsArmenian ? "Սերիա-համարների վերագրում" :
                                            LanguageService.IsRussian ? "Присвоение серии и номера" : "Assignment of series and numbers";
    public static string OnlineRequests => LanguageService.IsArmenian ? "Օնլայն հարցումներ" : LanguageService.IsRussian ? "Online requests" : "Online requests";
    /// <summary>
    /// Has no placeholder, so it carries no detail of the failure; any such detail has to be shown
    /// by the caller next to it.
    /// </summary>
    public static string EInvDisconnected => LanguageService.IsArmenian ? "e-invoicing համակարգի հետ կապի խափանում" :
    LanguageService.IsRussian ? "Сбой связи с системой e-invoicing" : "e-invoicing system communication failure";
    /// <summary>
    /// These status captions for e-invoicing documents are fixed strings. Turning a status value
    /// into one of them is done by whatever code reads these properties; no mapping happens here.
    /// </summary>
    public static string EinvStatusConfirmAgain => LanguageService.IsArmenian ? "Ենթակա է կրկին վավերացման" : LanguageService.IsRussian ? "Подлежит повторному заверению" : "Subject to reconfirmation";
    public static string EinvStatusConfirmed => LanguageService.IsArmenian ? "Կրկին վավերացված" : LanguageService.IsRussian ? "Повторно заверенный" : "Reconfirmed";
    public static string EinvStatusDeleted => LanguageService.IsArmenian ? "Հեռացված" : LanguageService.IsRussian ? "Удаленный" : "Deleted";
    public static string EinvStatusForConfirm => LanguageService.IsArmenian ? "Ենթակա է հաստատման" : LanguageService.IsRussian ? "Подлежит подтверждению" : "Subject to approval";
    public static string EinvStatusSigned => LanguageService.IsArmenian ? "Հաստատված է գնորդի կողմից" : LanguageService.IsRussian ? "Подтверждено покупателем" : "Approved by the customer";
    public static string EinvStatusSignedAgain => LanguageService.IsArmenian ? "Ենթակա է կրկին հաստատման" :
        LanguageService.IsRussian ? "Подлежит повторному подтверждению" : "Subject to reapproval";
    /// <summary>
    /// Only the English fallback is wrapped onto the next line, and the wrapping does not change
    /// the value.
    /// </summary>
    public static string ExportAccDocs => LanguageService.IsArmenian ? "Հաշիվ վավերագրերի արտահանում" : LanguageService.IsRussian ? "Экспорт расчетных документов" :
        "Export of accounting documents";
    /// <summary>
    /// The export captions come in two forms: the Export of ... entries name an operation, while
    /// the ExportToEInv... entries are imperative commands for the same three document kinds.
    /// </summary>
    public static string ExportAccDocToEInv => LanguageService.IsArmenian ? "Հաշիվ վավերագրերի արտահանում e-invoicing" :
                LanguageService.IsRussian ? "Экспорт расчетных документов в e-invoicing" : "Export of accounting documents to e-invoicing";
    /// <summary>
    /// The name says Dos, but the text names no document kind, only the e-invoicing target.
    /// </summary>
    public static string ExportDosToEInvoicing => LanguageService.IsArmenian ? "Արտահանել e-invoicing" : LanguageService.IsRussian ? "Экспорт в e-invoicing" : "Export to e-invoicing";
    public static string ExportInvoices => LanguageService.IsArmenian ? "Հարկային հաշվների արտահանում" :
                        LanguageService.IsRussian ? "Экспорт налоговых счетов" : "Export of tax invoices";
    public static string ExportInvoiceToEInv => LanguageService.IsArmenian ? "Հարկային հաշվի արտահանում e-invoicing" :
                LanguageService.IsRussian ? "Экспорт налоговых счетов e-invoicing" : "Export of tax invoices to e-invoicing";
    /// <summary>
    /// In the Russian text, move documents are named by the abbreviation ТТН, while the Armenian
    /// and English texts spell them out.
    /// </summary>
    public static string ExportMTMovesToEInv => LanguageService.IsArmenian ? "Տեղաշարժի փաստաթղթերի արտահանում e-invoicing" :
                                   LanguageService.IsRussian ? "Экспорт ТТН в e-invoicing" : "Export of move documents to e-invoicing";
    public static string ExportToEInvAccDocs => LanguageService.IsArmenian ? "Հաշիվ վավերագրերը արտահանել e-invoicing" : LanguageService.IsRussian ? "Экспортировать расчетные документы в e-invoicing" : "Export accounting documents to e-invoicing";
    public static string ExportToEInvMTMoves => LanguageService.IsArmenian ? "Տեղաշարժի փաստաթղթերը արտահանել e-invoicing" : LanguageService.IsRussian ? "Экспортировать ТТН в e-invoicing" : "Export move documents to e-invoicing";
    public static string ExportToEInvTaxInv => LanguageService.IsArmenian ? "Հարկային հաշիվները արտահանել e-invoicing" :
        LanguageService.IsRussian ? "Экспортировать налоговые счета в  e-invoicing" : "Export tax invoices to e-invoicing";
    /// <summary>
    /// The parentheses are part of the text and there is no leading space, so a caller appending it
    /// to another label adds any separator itself.
    /// </summary>
    public static string DirrectConnection => LanguageService.IsArmenian ? "(ուղիղ կապ)" :
        LanguageService.IsRussian ? "(прямая связь)" : "(direct connection)";
    /// <summary>
    /// WorkWithReceivedDocs and WorkWithSubmittedDocs follow the same received/issued split as the
    /// e-invoicing labels above.
    /// </summary>
    public static string WorkWithReceivedDocs => LanguageService.IsArmenian ? "Աշխատանք ստացված փաստաթղթերի հետ" :
        LanguageService.IsRussian ? "Работа с полученными документами" : "Work with received documents";
    public static string WorkWithSubmittedDocs => LanguageService.IsArmenian ? "Աշխատանք դուրս գրված փաստաթղթերի հետ" :
        LanguageService.IsRussian ? "Работа с выписанными документами" : "Work with issued documents";
    /// <summary>
    /// Keeps the abbreviation XML in Latin letters in all three languages.
    /// </summary>
    public static string XMLFile => LanguageService.IsArmenian ? "XML ֆայլ" : LanguageService.IsRussian ? "XML файл" : "XML file";
    public static string SubmitedInvoice => LanguageService.IsArmenian ? "Դուրս գրված հաշիվ" : LanguageService.IsRussian ? "Выписанный счет" : "Issued invoices";
    /// <summary>
    /// MakeUserOperation is the action caption, and UserOperations is the caption for the list
    /// those operations belong to.
    /// </summary>
    public static string MakeUserOperation => LanguageService.IsArmenian ? "Կատարել օգտագործողի գործողությունը" :
                            LanguageService.IsRussian ? "Выполнить пользовательскую операцию" : "Make user operation";
    public static string UserOperations => LanguageService.IsArmenian ? "Օգտագործողի գործողություններ" :
                                                LanguageService.IsRussian ? "Пользовательские операции" : "User operations";
    /// <summary>
    /// The text differs from the property name: every language gives a phrase for work assistants.
    /// </summary>
    public static string HelperCentre => LanguageService.IsArmenian ? "Աշխատանքի օգնականներ" : LanguageService.IsRussian ? "Помощники по работе" : "Work assistants";
    /// <summary>
    /// Phrased as a question in all three languages, for a yes/no prompt.
    /// </summary>
    public static string AskUpdateSystem => LanguageService.IsArmenian ? "Թարմացնե՞լ համակարգը" : LanguageService.IsRussian ? "Обновить систему?" : "Update the system?";
    /// <summary>
    /// The expression spans three lines, one per language, and this is only layout.
    /// </summary>
    public static string MustLogin => LanguageService.IsArmenian ? "Խնդրում ենք ընտրել տվյալների պահոցը և մուտք գործել համակարգ" :
                                LanguageService.IsRussian ? "Пожалуйста, выберите базу данных и войдите в программу" :
                                "Please select the database and log in to the system";
    public static string CloudBenefits => LanguageService.IsArmenian ? "Ամպային տարբերակով աշխատանքի առավելությունները" :
                                                LanguageService.IsRussian ? "Преимущества работы в облачной версии" : "Advantages of working with cloud version";
    /// <summary>
    /// The property name is used as it stands; the text is an action caption for marking something
    /// to move to the cloud.
    /// </summary>
    public static string AddFroMoveToCloud => LanguageService.IsArmenian ? "Ավելացնել ամպ տեղափոխելու համար" : LanguageService.IsRussian ? "Добавить для перемещения в облако" : "Add to move to cloud";
    /// <summary>
    /// Ends with a question offering the cloud version, so it suits a yes/no dialog.
    /// TryConnectToLocalServer is the short caption for the connection step.
    /// </summary>
    public static string FailedConnectToLocalServer => LanguageService.IsArmenian ? "Չի հաջողվում միանալ լոկալ սերվերին: Ցանկանու՞մ եք անցնել ամպային տարբերակին:" :
                                LanguageService.IsRussian ? "Не удалось подключиться к локальному серверу. Хотите перейти на облачную версию?" :
                                "Failed to connect to local server. Do you want to switch to the cloud version?";
    public static string TryConnectToLocalServer => LanguageService.IsArmenian ? "Միացում լոկալ սերվերին" : LanguageService.IsRussian ? "Подключение к локальному серверу" : "Local server connection";
    /// <summary>
    /// OnlineView and RemoteSupport are menu-style captions. The wording differs between languages:
    /// the Russian texts read as online viewing and remote access.
    /// </summary>
    public static string OnlineView => LanguageService.IsArmenian ? "Օնլայն աշխատանք" : LanguageService.IsRussian ? "Онлайн-просмотр" : "Online work";
    public static string RemoteSupport => LanguageService.IsArmenian ? "Հեռահար սպասարկում" : LanguageService.IsRussian ? "Удаленный доступ" : "Remote Support";
    /// <summary>
    /// The Armenian and English texts name the sizes of several databases, while the Russian text
    /// uses the singular.
    /// </summary>
    public static string ShowDatabasesSizes => LanguageService.IsArmenian ? "Ցույց տալ տվյալների պահոցների չափերը" :
                                        LanguageService.IsRussian ? "Показать размеры базы данных" : "Show databases sizes";
    /// <summary>
    /// A whole-sentence message for an action that needs a registered document. DocIsNotProcessed,
    /// below, is the shorter form of the same condition.
    /// </summary>
    public static string ForActionDocMustBeRegistered => LanguageService.IsArmenian ? "Տվյալ գործողությունը կատարելու համար փաստաթուղթը պետք է գրանցված լինի:" :
        LanguageService.IsRussian ? "Для выполнения этого действия документ должен быть зарегистрирован." : "The document must be registered to perform this action.";
    /// <summary>
    /// ChooseAKey, ClearKey and KeyWasNotFound cover choosing a key, clearing it, and the case
    /// where no key is found.
    /// </summary>
    public static string ChooseAKey => LanguageService.IsArmenian ? "Ընտրել բանալի ․․․" : LanguageService.IsRussian ? "Выбрать ключ ․․․" : "Choose a key ․․․";
    public static string ClearKey => LanguageService.IsArmenian ? "Մաքրել բանալին" : LanguageService.IsRussian ? "Очистить ключ" : "Empty the key";
    public static string KeyWasNotFound => LanguageService.IsArmenian ? "Բանալի չի հայտնաբերվել" : LanguageService.IsRussian ? "Ключ не обнаружен" : "No key found";
    /// <summary>
    /// ContractEndDate, KeyCode and WSLimit are captions for the details of a key: its contract
    /// end, its number and its number of users or licenses.
    /// </summary>
    public static string ContractEndDate => LanguageService.IsArmenian ? "Պայմանագրի ավարտ" : LanguageService.IsRussian ? "Истечение срока контракта" : "Expiration of contract";
    public static string KeyCode => LanguageService.IsArmenian ? "Բանալու կոդ" : LanguageService.IsRussian ? "Номер ключа" : "Key number";
    public static string WSLimit => LanguageService.IsArmenian ? "Աշխատատեղերի քանակ" : LanguageService.IsRussian ? "Количество лицензий" : "Nuber of users";
    /// <summary>
    /// In the Armenian and Russian texts, \r\n splits the message onto two lines, while the English
    /// text is one line with a space. All three end by offering the demo version.
    /// </summary>
    public static string KeyDoesNotHaveLicense => LanguageService.IsArmenian ? "Նշված բանալու համար լիցենզիաների քանակը սպառվել է:\r\nՑանկանու՞մ եք աշխատել ցուցադրական տարբերակով:" :
        LanguageService.IsRussian ? "Все лицензии данного ключа используются.\r\nХотите работать в демонстрационной версии?" :
                                    "All licenses of this key are in use. Do you want to use the demo version?";
    /// <summary>
    /// ExecuteOnServer and ExecuteSQLQuery are captions for running work on the server and running
    /// a query.
    /// </summary>
    public static string ExecuteOnServer => LanguageService.IsArmenian ? "Կատարում սերվիսում" : LanguageService.IsRussian ? "Выполнение на сервере" : "Execute on server";
    public static string ExecuteSQLQuery => LanguageService.IsArmenian ? "Հարցման կատարում" : LanguageService.IsRussian ? "Выполнение запроса" : "Execute SQL query";
    /// <summary>
    /// RowsLoaded, RowsProcessed and RowsStored have no count placeholder, so a progress display
    /// adds any number itself. In Armenian and Russian they read as stage names rather than row
    /// counts.
    /// </summary>
    public static string RowsLoaded => LanguageService.IsArmenian ? "Տվյալների բեռնում" : LanguageService.IsRussian ? "Импорт данных" : "Rows loaded";
    public static string RowsProcessed => LanguageService.IsArmenian ? "Տվյալների մշակում" : LanguageService.IsRussian ? "Обработка данных" : "Rows processed";
    public static string RowsStored => LanguageService.IsArmenian ? "Տվյալների պահպանում" : LanguageService.IsRussian ? "Сохранение данных" : "Rows stored";
    /// <summary>
    /// The X and Z report letters and the slash between them are the same in every language.
    /// </summary>
    public static string PrintECRXZReport => LanguageService.IsArmenian ? "Տպել ՀԴՄ X / Z հաշվետվություն" : LanguageService.IsRussian ? "Печатать отчеты X / Z ККМ" : "Print ECR X / Z report";
    /// <summary>
    /// These captions only name two ratios, one relative to cost and one relative to sale; no
    /// calculation is done here. The Armenian and Russian texts carry a (%) sign, and the English
    /// texts spell out percent.
    /// </summary>
    public static string ProfitPercentByCost => LanguageService.IsArmenian ? "Վաճառքի արդյունավետություն (%)" : LanguageService.IsRussian ? "Прибыль от стоимости (%)" : "Profit percent by cost";
    public static string ProfitPercentBySale => LanguageService.IsArmenian ? "Վաճառքի շահութաբերություն (%)" : LanguageService.IsRussian ? "Прибыль от продажи (%)" : "Profit percent by sale";
    public static string Client => LanguageService.IsArmenian ? "Պատվիրատու" : LanguageService.IsRussian ? "Клиент" : "Client";
    /// <summary>
    /// {0} is shown in parentheses. For example, string.Format(CurrentWorkingApps, 3) gives Current
    /// connections (3) in English.
    /// </summary>
    public static string CurrentWorkingApps => LanguageService.IsArmenian ? "Գործող ծրագրեր ({0})" : LanguageService.IsRussian ? "Текущие подключения ({0})" : "Current connections ({0})";
    public static string DataBaseName => LanguageService.IsArmenian ? "ՏՊ-ի անվանում" : LanguageService.IsRussian ? "Наименование базы" : "DB Name";
    /// <summary>
    /// The one-argument form of OnlineLicensesForKey: {0} is the key, and there is no limit value.
    /// </summary>
    public static string OnlineLicensesForSpecifiedKey => LanguageService.IsArmenian ? "Առցանց լիցենզիաներ՝ բանալի {0}" :
                                                           LanguageService.IsRussian ? "Онлайн лицензии - ключ {0}" : "Online licenses - key {0}";
    public static string RenewDate => LanguageService.IsArmenian ? "Թարմացման ամսաթիվ" : LanguageService.IsRussian ? "Дата обновления" : "Update date";
    /// <summary>
    /// DocIsNotDraft pairs with EInvoicingDraft above. DocIsNotProcessed reads not registered in
    /// every language, whatever its name says.
    /// </summary>
    public static string DocIsNotDraft => LanguageService.IsArmenian ? "Փաստաթուղթը սևագիր չէ" : LanguageService.IsRussian ? "Документ не черновой" : "The document is not draft";
    public static string DocIsNotProcessed => LanguageService.IsArmenian ? "Փաստաթուղթը գրանցված չէ" : LanguageService.IsRussian ? "Документ не зарегистрирован" : "The document is not registered";
    /// <summary>
    /// Each branch wraps {0}, the cloud key, in escaped double quotes. The condition and the three
    /// strings form one expression, even though the colons begin the continuation lines. All three
    /// versions end by offering the demo version.
    /// </summary>
    public static string KeyIsDisabled => LanguageService.IsArmenian ?
        "\"{0}\" ամպային բանալին ապաակտիվացված է: Ամպային ծառայություններից օգտվելու համար անհրաժեշտ է վերակնքել սպասարկման պայմանագիրը: Ցանկանու՞մ եք մուտք գործել ցուցադրական տարբերակով"
        : LanguageService.IsRussian ? "Облачный ключ \"{0}\" деактивирован. Для использования облачных сервисов, вам необходимо продлить контракт на обслуживание. Войти в режиме демо-версии?"
            : "The cloud key \"{0}\" is deactivated. Please renew the service contract to continue using cloud services. Do you want to work with Demo version?";
    /// <summary>
    /// Has no placeholder, so the message does not name the documents in foreign currency; it only
    /// asks whether to export them in the equivalent currency.
    /// </summary>
    public static string ConfirmExportInNCC => LanguageService.IsArmenian ? "Ցանկում գոյություն ունեն արտարժույթով փաստաթղթեր: Ցանկանու՞մ եք արտահանել նշված փաստաթղթերը համարժեք դրամով:" :
                                                    LanguageService.IsRussian ? "There are documents in foreign currency in the list. Do you want to export the mentioned documents in equivalent currency?" :
                                                 "There are documents in foreign currency in the list. Do you want to export the mentioned documents in equivalent currency?";
    /// <summary>
    /// CloudDBCreateRequest is the caption for the request, and CloudDBCreateRequestSuccess is the
    /// message after it is created.
    /// </summary>
    public static string CloudDBCreateRequest => LanguageService.IsArmenian ? "Ամպային ՏՊ-ների ստեղծման հայտ" : LanguageService.IsRussian ? "Запрос на создание облачных БД" : "Application for creating Cloud Dbs";
    public static string CloudDBCreateRequestSuccess => LanguageService.IsArmenian ? "Ամպային ՏՊ-ների հայտը ստեղծվեց բարեհաջող" : LanguageService.IsRussian ? "Запрос на создание облачных БД успешно создан" : "Application for creating Cloud Dbs is created successfully";
    /// <summary>
    /// Caption for an option that allows editing from the History panel.
    /// NotPermissionEditHistoryPanelRow is the refusal text when that right is missing. The Russian
    /// texts quote the panel name with «», while the others use escaped double quotes.
    /// </summary>
    public static string AllowOpFromHistoryPanel => LanguageService.IsArmenian ? "Թույլ տալ խմբագրել \"Պատմություն\" վահանակից փաստաթղթերը և տեղեկատուները" :
                                LanguageService.IsRussian ? "Разрешить редактирование документов и справочников из панели «История»" :
                                "Allow to edit documents and directories from \"History\" panel";
    public static string NotPermissionEditHistoryPanelRow => LanguageService.IsArmenian ? "\"Պատմություն\" վահանակից փաստաթղթերը և տեղեկատուները խմբագրելու իրավասությունը բացակայում է" :
                                LanguageService.IsRussian ? "Отсутствует право на редактирование документов и справочников из панели «История» " :
                                "There is no authority to edit documents or directories from \"History\" panel";
    /// <summary>
    /// The name speaks of view access, and the text says that every item of the list is
    /// unavailable.
    /// </summary>
    public static string DontExistUserViewAccess => LanguageService.IsArmenian ? "Ցանկի բոլոր կետերն անհասանելի են" : LanguageService.IsRussian ? "Все пункты списка недоступны" : "All menu items are unavailable";
    /// <summary>
    /// This entry and the next one are the same notice with only the system name changed; which of
    /// the two is shown is not decided here.
    /// </summary>
    public static string AgreeWithTermsAndConditionsAcc => LanguageService.IsArmenian ? "ՀԾ-Հաշվապահ համակարգն օգտագործելիս Դուք համաձայնվում եք հրապարակային օֆերտայի պայմաններին:" :
        LanguageService.IsRussian ? "Используя программу AS-Accountant, Вы соглашаетесь с условиями договора-оферты." : "By using AS-Accounting system you agree to terms and conditions of General offer.";
    public static string AgreeWithTermsAndConditionsTrade => LanguageService.IsArmenian ? "ՀԾ-Առևտուր համակարգն օգտագործելիս Դուք համաձայնվում եք հրապարակային օֆերտայի պայմաններին:" :
        LanguageService.IsRussian ? "Используя программу AS-Trade, Вы соглашаетесь с условиями договора-оферты." : "By using AS-Trade system you agree to terms and conditions of General offer.";
    public static string CloudDB => LanguageService.IsArmenian ? "Ամպային ՏՊ" : LanguageService.IsRussian ? "Облачная БД" : "Cloud DB";
    /// <summary>
    /// Deficit, Match and Surplus are captions for a shortfall, an exact agreement and an excess.
    /// No comparison is done here.
    /// </summary>
    public static string Deficit => LanguageService.IsArmenian ? "Պակասորդ" : LanguageService.IsRussian ? "Недостача" : "Deficit";
    public static string Match => LanguageService.IsArmenian ? "Համընկնում" : LanguageService.IsRussian ? "Сопоставление" : "Match";
    public static string Surplus => LanguageService.IsArmenian ? "Ավելցուկ" : LanguageService.IsRussian ? "Излишек" : "Surplus";
    /// <summary>
    /// This entry and the next cover printing a receipt from a base document. This one is for when
    /// no base document is given, and the next is for when the chosen base document has no printed
    /// receipt.
    /// </summary>
    public static string BaseDocNeedsForECRC => LanguageService.IsArmenian ? "ՀԴՄԿ տպելու համար անհրաժեշտ է նշել հիմք փաստաթուղթ" :
                            LanguageService.IsRussian ? "Для печати чека ККМ необходимо указать документ основание" :
                            "You must select base document in order to print ECRC";
    /// <summary>
    /// Has no placeholder, so the base document is not named in the message.
    /// </summary>
    public static string ValidateEmptyECRNumForBaseDoc => LanguageService.IsArmenian ? "Նշված հիմք փաստաթղթի համար ՀԴՄ կտրոն տպված չէ" :
                                                    LanguageService.IsRussian ? "Для указанного документа основания чек ККМ не распечатан" :
                                                    "The ERC receipt is not printed for the mentioned document.";
}
