namespace QuataVik.SME.Common;

/// <summary>
/// Localized resources.
/// </summary>
public static partial class Resources
{
    /// <summary>
    /// Gets the localized "User report template code is empty" message.
    /// </summary>
    public static string UserReportTemplateCodeEmpty => Tr(
        "User report template code is empty",
        "Код шаблона не указан в описании отчета",
        "Օգտագործողի հաշվետվության ձևանմուշի կոդը նշված չէ "
    );

    /// <summary>
    /// Gets the localized "User report template {0} is not found!" message.
    /// </summary>
    public static string UserReportTemplateNotFound => Tr(
        "User report template {0} is not found!",
        "Шаблон отчета  {0} отсутствует в списке шаблонов",
        "Օգտագործողի հաշվետվության ձևանմուշը  {0} բացակայում է ձևանմուշների ցանկում"
    );

    /// <summary>
    /// Gets the localized "There is no file attached to user report template {0} " message.
    /// </summary>
    public static string UserReportTemplateFileNotExist => Tr(
        "There is no file attached to user report template {0} ",
        "Шаблон отчета  {0} не содержит прикрепленного файла",
        "Օգտագործողի հաշվետվության ձևանմուշը  {0} չի պարունակում կցված ֆայլ"
    );

    /// <summary>
    /// Gets the localized "User reports templates" label.
    /// </summary>
    public static string UserReportTemplates => Tr(
        "User reports templates",
        "Шаблоны пользовательских отчетов",
        "Օգտագործողի հաշվետվությունների ձևանմուշներ"
    );

    /// <summary>
    /// Gets the localized "Personal explorers" label.
    /// </summary>
    public static string AWPDefinitions => Tr(
        "Personal explorers",
        "Личные навигаторы",
        "Անձնական ուղղորդիչներ"
    );

    /// <summary>
    /// Gets the localized "Confirm personal explorer "{0}" delete." message.
    /// </summary>
    public static string ConfAWPDel => Tr(
        "Confirm personal explorer \"{0}\" delete.",
        "Подтверждение удаления  личного навигатора \"{0}\"",
        "Հաստատեք \"{0}\" անձնական ուղղորդիչի հեռացնելը"
    );

    /// <summary>
    /// Gets the localized "System personal explorer deletion not allowed" message.
    /// </summary>
    public static string SystemAWPDefDeleteNotAllowed => Tr(
        "System personal explorer deletion not allowed",
        "Удаление системного личного навигатора запрещено",
        "Համակարգային անձնական ուղղորդիչի հեռացումը արգելված է:"
    );

    /// <summary>
    /// Gets the localized "User personal explorer" label.
    /// </summary>
    public static string UserAWP => Tr(
        "User personal explorer",
        "Личный навигатор пользователя",
        "Օգտագործողի ուղղորդիչ"
    );

    /// <summary>
    /// Gets the localized "Assign user personal explorer" label.
    /// </summary>
    public static string AssignUserAWPNavName => Tr(
        "Assign user personal explorer",
        "Прикрепить к пользователю личный навигатор",
        "Կապակցել օգտագործողի ուղղորդիչը"
    );

    /// <summary>
    /// Gets the localized "Company data" label.
    /// </summary>
    public static string CompanyData => Tr(
        "Company data",
        "Реквизиты организации",
        "Կազմակերպության տվյալներ"
    );

    /// <summary>
    /// Gets the localized "Database version" label.
    /// </summary>
    public static string DBVersion => Tr(
        "Database version",
        "Версия базы данных",
        "Տվյալների պահոցի տարբերակ"
    );

    /// <summary>
    /// Gets the localized "Request confirmation to close the window" label.
    /// </summary>
    public static string ConfirmWhenClosingWindow => Tr(
        "Request confirmation to close the window",
        "Запрашивать подтверждение при закрытии окна",
        "Պահանջել հաստատում պատուհանը փակելիս"
    );

    /// <summary>
    /// Gets the localized "Notification" label.
    /// </summary>
    public static string Notification => Tr(
        "Notification",
        "Уведомление",
        "Ծանուցում"
    );

    /// <summary>
    /// Gets the localized "Notifications" label.
    /// </summary>
    public static string Notifications => Tr(
        "Notifications",
        "Уведомления",
        "Ծանուցումներ"
    );

    /// <summary>
    /// Gets the localized "Company" label.
    /// </summary>
    public static string Company => Tr(
        "Company",
        "Организация",
        "Կազմակերպություն"
    );

    /// <summary>
    /// Gets the localized "Backup" label.
    /// </summary>
    public static string Backup => Tr(
        "Backup",
        "Резервная копия",
        "Պահուստային պատճեն"
    );

    /// <summary>
    /// Gets the localized "Backups" label.
    /// </summary>
    public static string Backups => Tr(
        "Backups",
        "Резервные копии",
        "Պահուստային պատճեններ"
    );

    /// <summary>
    /// Gets the localized "Create autobackup each" label.
    /// </summary>
    public static string OptionAutoBackUp => Tr(
        "Create autobackup each",
        "Резервное автокопирование каждые",
        "Ավտոմատ ստեղծել պահուստային պատճեն յուր."
    );

    /// <summary>
    /// Gets the localized "days" label.
    /// </summary>
    public static string OptionAutoBackUpDay => Tr(
        "days",
        "дней",
        "օրը մեկ"
    );

    /// <summary>
    /// Gets the localized "Request confirmation for creating autobackup" label.
    /// </summary>
    public static string OptionAutoBackUpPrompt => Tr(
        "Request confirmation for creating autobackup",
        "Запрашивать подтверждение при создании резервной копии",
        "Պահանջել հաստատում պահուստային պատճեն ստեղծելուց առաջ"
    );

    /// <summary>
    /// Gets the localized "User" label.
    /// </summary>
    public static string User => Tr(
        "User",
        "Пользователь",
        "Oգտագործող"
    );

    /// <summary>
    /// Gets the localized "User properties" label.
    /// </summary>
    public static string UserProperties => Tr(
        "User properties",
        "Свойства пользователя",
        "Oգտագործողի հատկություններ"
    );

    /// <summary>
    /// Gets the localized "Computer local date is {0}, \r\nbut DB Server date {1}" message.
    /// </summary>
    public static string LocalDateNotEqServerDate => Tr(
        "Computer local date is {0}, \r\nbut DB Server date {1}",
        "Текущая дата рабочей станции (ПК) {0}, \r\nа дата Сервера БД {1}",
        "Համակարգչի ընթացիկ ամսաթիվն է {0}, \r\nիսկ տվյալների սերվերինը {1}"
    );

    /// <summary>
    /// Gets the localized "Warning!" label.
    /// </summary>
    public static string Warning => Tr(
        "Warning!",
        "Внимание!",
        "Զգուշացում!"
    );

    /// <summary>
    /// Gets the localized "Tree name length must be between {1} and {2}, tree name {0}." message.
    /// </summary>
    public static string InvalidTreeNameLength => Tr(
        "Tree name length must be between {1} and {2}, tree name {0}.",
        "Неверное Имя дерева - '{0}'։ Длина имени выходит за пределы диапазона {1} - {2}.",
        "Սխալ ծառի անուն՝ '{0}'։ Ծառի անվան երկարությունը դուրս է {1} - {2} միջակայքից:"
    );

    /// <summary>
    /// Gets the localized "User report '{0}' does not exist." message.
    /// </summary>
    public static string UserReportDoesNotExist => Tr(
        "User report '{0}' does not exist.",
        "В системе отсутствует отчет пользователя '{0}'",
        "'{0}' անունով օգտագործողի հաշվետվությունը  բացակայում է համակարգում։"
    );

    /// <summary>
    /// Gets the localized "Documents' numbers" label.
    /// </summary>
    public static string DocumentsNumbers => Tr(
        "Documents' numbers",
        "Нумерация документов",
        "Փաստաթղթերի համարներ"
    );

    /// <summary>
    /// Gets the localized "Drop down" label.
    /// </summary>
    public static string DropDown => Tr(
        "Drop down",
        "Сравнить со справочником",
        "Ընտրման ցուցակ"
    );

    /// <summary>
    /// Gets the localized "Size of picture exceeded maximum quota \"{0}\"" message.
    /// </summary>
    public static string PictureSizeExceededMaximumQuota => Tr(
        "Size of picture exceeded maximum quota \"{0}\"",
        "Размер изображения превышает максимальное значение \"{0}\"",
        "Նկարի չափսը գերազանցում է մաքսիմալ արժեքը \"{0}\""
    );

    /// <summary>
    /// Gets the localized "Apply" label.
    /// </summary>
    public static string Apply => Tr(
        "Apply",
        "Применить",
        "Կիրառել"
    );

    /// <summary>
    /// Gets the localized "VAT calculation type" label.
    /// </summary>
    public static string VATCalculationType => Tr(
        "VAT calculation type",
        "Тип расчета НДС ",
        "ԱԱՀ-ի հաշվարկի ձև"
    );

    /// <summary>
    /// Gets the localized "ACBA-ClientBank" label.
    /// </summary>
    public static string ACBAClientBank => Tr(
        "ACBA-ClientBank",
        "ACBA-КлиентБанк",
        "«ԱԿԲԱ-ԿլիենտԲանկ»"
    );

    /// <summary>
    /// Gets the localized "The ACBA-ClientBank system is not installed" message.
    /// </summary>
    public static string ACBAClientBankNotInstall => Tr(
        "The ACBA-ClientBank system is not installed",
        "Программа ACBA-КлиентБанк не установлена",
        "«ԱԿԲԱ-ԿլիենտԲանկ» համակարգը տեղադրված չէ"
    );

    /// <summary>
    /// Gets the localized "Accounts' integrity checking" label.
    /// </summary>
    public static string AccInBankIntegrity => Tr(
        "Accounts' integrity checking",
        "Проверка целостности справочника Банковские счета",
        "Հաշվարկային հաշիվների ամբողջականության ստուգում"
    );

    /// <summary>
    /// Gets the localized "Account" label.
    /// </summary>
    public static string Account => Tr(
        "Account",
        "Счет",
        "Հաշիվ"
    );

    /// <summary>
    /// Gets the localized "Settlement accounts" label.
    /// </summary>
    public static string AccountInBank => Tr(
        "Settlement accounts",
        "Банковские счета",
        "Հաշվարկային հաշիվներ բանկում"
    );

    /// <summary>
    /// Gets the localized "Registered quantity" label.
    /// </summary>
    public static string AccQTY => Tr(
        "Registered quantity",
        "Кол-во бух.",
        "Հաշվ.քանակ"
    );

    /// <summary>
    /// Gets the localized "Registered amount" label.
    /// </summary>
    public static string AccSumm => Tr(
        "Registered amount",
        "Сумма бух.",
        "Հաշվ.գումար"
    );

    /// <summary>
    /// Gets the localized "Registered cost" label.
    /// </summary>
    public static string AccValue => Tr(
        "Registered cost",
        "Цена бух.",
        "Հաշվ.արժեք"
    );

    /// <summary>
    /// Gets the localized "Actual quantity" label.
    /// </summary>
    public static string ActualQTY => Tr(
        "Actual quantity",
        "Кол-во факт.",
        "Փաստ.քանակ"
    );

    /// <summary>
    /// Gets the localized "Actual amount" label.
    /// </summary>
    public static string ActualSumm => Tr(
        "Actual amount",
        "Сумма факт.",
        "Փաստ.գումար"
    );

    /// <summary>
    /// Gets the localized "Actual value" label.
    /// </summary>
    public static string ActualValue => Tr(
        "Actual value",
        "Цена факт.",
        "Փաստ.արժեք"
    );

    /// <summary>
    /// Gets the localized "Add and match" label.
    /// </summary>
    public static string AddAndMap => Tr(
        "Add and match",
        "Добавить и сопоставить",
        "Ավելացնել և համապատասխանեցնել"
    );

    /// <summary>
    /// Gets the localized "Partner {0} has been added" message.
    /// </summary>
    public static string AddedPartnersCount => Tr(
        "Partner {0} has been added",
        "Добавлен партнер {0}",
        "Ավելացվել է {0} գործընկեր"
    );

    /// <summary>
    /// Gets the localized "Additional addresses" label.
    /// </summary>
    public static string AdditionalBusAddrList => Tr(
        "Additional addresses",
        "Дополнительные адреса",
        "Լրացուցիչ հասցեներ"
    );

    /// <summary>
    /// Gets the localized "Additional data" label.
    /// </summary>
    public static string AdditionalData => Tr(
        "Additional data",
        "Дополнительная информация",
        "Լրացուցիչ տվյալներ"
    );

    /// <summary>
    /// Gets the localized "Add new codes" label.
    /// </summary>
    public static string AddNewCodes => Tr(
        "Add new codes",
        "Добавить новые коды",
        "Ավելացնել նոր կոդեր"
    );

    /// <summary>
    /// Gets the localized "Add partner" label.
    /// </summary>
    public static string AddPartner => Tr(
        "Add partner",
        "Добавить партнера",
        "Ավելացնել որպես գործընկեր"
    );

    /// <summary>
    /// Gets the localized "Add information about your business partners" label.
    /// </summary>
    public static string AddPartners => Tr(
        "Add information about your business partners",
        "Введите данные Ваших партнеров",
        "Մուտքագրեք տեղեկություն Ձեր գործընկերների մասին"
    );

    /// <summary>
    /// Gets the localized "Address" label.
    /// </summary>
    public static string Address => Tr(
        "Address",
        "Адрес",
        "Հասցե"
    );

    /// <summary>
    /// Gets the localized "Addresses" label.
    /// </summary>
    public static string Addresses => Tr(
        "Addresses",
        "Адреса",
        "Հասցեներ"
    );

    /// <summary>
    /// Gets the localized "Label for address" label.
    /// </summary>
    public static string AddressLabel => Tr(
        "Label for address",
        "Наименование поля Адрес",
        "\"Հասցե\" դաշտի անվանում"
    );

    /// <summary>
    /// Gets the localized "Add your settlements accounts" label.
    /// </summary>
    public static string AddSettlementAccounts => Tr(
        "Add your settlements accounts",
        "Введите Ваши банковские счета",
        "Մուտքագրեք Ձեր հաշվարկային հաշիվները բանկում"
    );

    /// <summary>
    /// Gets the localized "Administrator has all the permissions" label.
    /// </summary>
    public static string AdminHaveAllAllow => Tr(
        "Administrator has all the permissions",
        "Администратор имеет все права доступа",
        "Ադմինիստրատորն ունի բոլոր իրավասությունները"
    );

    /// <summary>
    /// Gets the localized "Administrative tools" label.
    /// </summary>
    public static string AdministrativeTools => Tr(
        "Administrative tools",
        "Инструменты администратора",
        "Ադմինիստրատորի գործիքներ"
    );

    /// <summary>
    /// Gets the localized "AEB Home Bank" label.
    /// </summary>
    public static string AEBClientBank => Tr(
        "AEB Home Bank",
        "AEB Home Bank ",
        "AEB Home Bank "
    );

    /// <summary>
    /// Gets the localized "Allowed" label.
    /// </summary>
    public static string Allower => Tr(
        "Allowed",
        "Разрешил",
        "Թույլատրեց"
    );

    /// <summary>
    /// Gets the localized "Allow edit list" label.
    /// </summary>
    public static string AllowListEdit => Tr(
        "Allow edit list",
        "Разрешить изменение списка",
        "Թույլատրել ցուցակի խմբագրումը"
    );

    /// <summary>
    /// Gets the localized "There are already documents based on this one. Continue?" message.
    /// </summary>
    public static string AlreadyDocBased => Tr(
        "There are already documents based on this one. Continue?",
        "На основании данного документа уже существует документ, продолжить?",
        "Նշված փաստաթղթի հիման վրա կա ստեղծված փաստաթուղթ, շարունակե՞լ"
    );

    /// <summary>
    /// Gets the localized "Send by Email" label.
    /// </summary>
    public static string AlsoSendByMail => Tr(
        "Send by Email",
        "Отправить по эл. почте",
        "Ուղարկել Էլ. փոստով"
    );

    /// <summary>
    /// Gets the localized "Armenian" label.
    /// </summary>
    public static string Armenian => Tr(
        "Armenian",
        "Армянский",
        "Հայերեն"
    );

    /// <summary>
    /// Gets the localized ":" label.
    /// </summary>
    public static string ArmenianBut => Tr(
        ":",
        "-",
        "՝ "
    );

    /// <summary>
    /// Gets the localized "ArmSwissBank CJSC" label.
    /// </summary>
    public static string ArmSwissBank => Tr(
        "ArmSwissBank CJSC",
        "Армсвисбанк ЗАО",
        "Արմսվիսբանկ ՓԲԸ"
    );

    /// <summary>
    /// Gets the localized "As item code print" label.
    /// </summary>
    public static string ASECRCheckItemCode => Tr(
        "As item code print",
        "Код товара напечатать как",
        "Որպես տողի կոդ տպել"
    );

    /// <summary>
    /// Gets the localized "As item name print" label.
    /// </summary>
    public static string ASECRCheckItemName => Tr(
        "As item name print",
        "Наименование товара напечатать как",
        "Որպես տողի անվանում տպել"
    );

    /// <summary>
    /// Gets the localized "Options" label.
    /// </summary>
    public static string ASECRCheckNamesHeader => Tr(
        "Options",
        "Версии",
        "Տարբերակներ"
    );

    /// <summary>
    /// Gets the localized "Assigned" label.
    /// </summary>
    public static string Assigned => Tr(
        "Assigned",
        "Присвоен",
        "Վերագրվել է"
    );

    /// <summary>
    /// Gets the localized "Count of assigned documents {0}" message.
    /// </summary>
    public static string AssignedDocCount => Tr(
        "Count of assigned documents {0}",
        "Количество присвоенных документов {0}",
        "Վերագրված փաստաթղթերի քանակը {0}"
    );

    /// <summary>
    /// Gets the localized "Assign to internal code" label.
    /// </summary>
    public static string AssignMTOrServCode => Tr(
        "Assign to internal code",
        "Сопоставить с внутренним кодом",
        "Համապատասխանեցնել ներքին կոդին"
    );

    /// <summary>
    /// Gets the localized "Assign to internal service" label.
    /// </summary>
    public static string AssignServCode => Tr(
        "Assign to internal service",
        "Соответствие с внутренней услугой",
        "Համապատասխանեցնել ներքին ծառայությանը"
    );

    /// <summary>
    /// Gets the localized "Assignment of taxinvoices' series and numbers" label.
    /// </summary>
    public static string AssignTaxInvNums => Tr(
        "Assignment of taxinvoices' series and numbers",
        "Присвоение серии и номера налоговой счет-фактуре",
        "Հաշիվների սերիա-համարների վերագրում"
    );

    /// <summary>
    /// Gets the localized "Automatically create orders" label.
    /// </summary>
    public static string AutoCreatePurchase => Tr(
        "Automatically create orders",
        "Автоматическое создание инвойса",
        "Պատվերի ավտոմատ ստեղծում"
    );

    /// <summary>
    /// Gets the localized "Autoselect" label.
    /// </summary>
    public static string AutoSelect => Tr(
        "Autoselect",
        "Автоподбор",
        "Ընտրել ավտոմատ"
    );

    /// <summary>
    /// Gets the localized "Autoselection" label.
    /// </summary>
    public static string AutoSelection => Tr(
        "Autoselection",
        "Автоподбор",
        "Ավտոընտրություն"
    );

    /// <summary>
    /// Gets the localized "Availability" label.
    /// </summary>
    public static string Availability => Tr(
        "Availability",
        "Наличие",
        "Առկայություն"
    );

    /// <summary>
    /// Gets the localized "Backup path" label.
    /// </summary>
    public static string BackupPath => Tr(
        "Backup path",
        "Каталог размещения резервных копий",
        "Պահուստային պատճենների ճանապարհ"
    );

    /// <summary>
    /// Gets the localized "Ameriabank" label.
    /// </summary>
    public static string Bank_Ameria => Tr(
        "Ameriabank",
        "Ameriabank",
        "Ամերիաբանկ"
    );

    /// <summary>
    /// Gets the localized "AraratBank" label.
    /// </summary>
    public static string Bank_AraratBank => Tr(
        "AraratBank",
        "AraratBank",
        "Արարատբանկ"
    );

    /// <summary>
    /// Gets the localized "Arexim Bank" label.
    /// </summary>
    public static string Bank_AreximBank => Tr(
        "Arexim Bank",
        "Bank_AreximBank",
        "Առէքսիմբանկ"
    );

    /// <summary>
    /// Gets the localized "FENTEVEX Bank" label.
    /// </summary>
    public static string Bank_Fentevex => Tr(
        "FENTEVEX Bank",
        "FENTEVEX Bank",
        "ԱՄԻՕ բանկ"
    );

    /// <summary>
    /// Gets the localized "Armenian Development Bank" label.
    /// </summary>
    public static string Bank_ArmDevBank => Tr(
        "Armenian Development Bank",
        "Bank_ArmDevBank",
        "Զարգացման Հայկական Բանկ"
    );

    /// <summary>
    /// Gets the localized "ArmEconomBank" label.
    /// </summary>
    public static string Bank_ArmEconomBank => Tr(
        "ArmEconomBank",
        "ArmEconomBank",
        "Հայէկոնոմբանկ"
    );

    /// <summary>
    /// Gets the localized "ArmSwissBank" label.
    /// </summary>
    public static string Bank_ArmSwissBank => Tr(
        "ArmSwissBank",
        "ArmSwissBank",
        "Արմսվիսբանկ"
    );

    /// <summary>
    /// Gets the localized "ArdshinBank" label.
    /// </summary>
    public static string Bank_ArdshinBank => Tr(
        "ArdshinBank",
        "ArdshinBank",
        "Արդշինբանկ"
    );

    /// <summary>
    /// Gets the localized "BTA Bank" label.
    /// </summary>
    public static string Bank_BTA => Tr(
        "BTA Bank",
        "Bank_BTA",
        "ԲՏԱ Բանկ"
    );

    /// <summary>
    /// Gets the localized "Byblos Bank Armenia" label.
    /// </summary>
    public static string Bank_Byblos => Tr(
        "Byblos Bank Armenia",
        "Byblos Bank Armenia",
        "Բիբլոս Բանկ Արմենիա"
    );

    /// <summary>
    /// Gets the localized "Converse Bank" label.
    /// </summary>
    public static string Bank_Converse => Tr(
        "Converse Bank",
        "Converse Bank",
        "Կոնվերս Բանկ"
    );

    /// <summary>
    /// Gets the localized "Demo Bank" label.
    /// </summary>
    public static string Bank_Demo => Tr(
        "Demo Bank",
        "Примерный Банк",
        "Օրինակելի Բանկ"
    );

    /// <summary>
    /// Gets the localized "Evocabank" label.
    /// </summary>
    public static string Bank_Alronor => Tr(
        "Evocabank",
        "Evocabank",
        "Էվոկաբանկ"
    );

    /// <summary>
    /// Gets the localized "Barcode" label.
    /// </summary>
    public static string BarCode => Tr(
        "Barcode",
        "Штрихкод",
        "Գծիկավոր կոդ"
    );

    /// <summary>
    /// Gets the localized "Base" label.
    /// </summary>
    public static string Base => Tr(
        "Base",
        "Основание",
        "Հիմքը"
    );

    /// <summary>
    /// Gets the localized "Base document" label.
    /// </summary>
    public static string BaseDoc => Tr(
        "Base document",
        "Документ основания",
        "Հիմք փաստաթուղթ"
    );

    /// <summary>
    /// Gets the localized "Document date cannot be earlier than the base document date." message.
    /// </summary>
    public static string BaseDocDateValidate => Tr(
        "Document date cannot be earlier than the base document date.",
        "Дата документа не может быть раньше, чем дата документа основания. ",
        "Փաստաթղթի ամսաթիվը չի կարող լինել ավելի փոքր քան հիմք-փաստաթղթի ամսաթիվը"
    );

    /// <summary>
    /// Gets the localized "Base document is draft" label.
    /// </summary>
    public static string BaseDocIsDraft => Tr(
        "Base document is draft",
        "Документ основания черновой",
        "Հիմք փաստաթուղթը սևագիր է"
    );

    /// <summary>
    /// Gets the localized "Base document does not exist" message.
    /// </summary>
    public static string BaseDocNotExist => Tr(
        "Base document does not exist",
        "Документа основания не существует",
        "Հիմք փաստաթուղթը գոյություն չունի"
    );

    /// <summary>
    /// Gets the localized "Received services" label.
    /// </summary>
    public static string BoughtServices => Tr(
        "Received services",
        "Полученные услуги",
        "Ստացված ծառայություններ"
    );

    /// <summary>
    /// Gets the localized "Received services" label.
    /// </summary>
    public static string BoughtServicesShort => Tr(
        "Received services",
        "Получ. услуги",
        "Ստացված ծառայ."
    );

    /// <summary>
    /// Gets the localized "Undo matching" label.
    /// </summary>
    public static string BreakCorrespondenceToDoc => Tr(
        "Undo matching",
        "Разорвать соответствие",
        "Խզել համապատասխանությունը"
    );

    /// <summary>
    /// Gets the localized "Abbreviation" label.
    /// </summary>
    public static string Brief => Tr(
        "Abbreviation",
        "Сокращение",
        "Հապավում"
    );

    /// <summary>
    /// Gets the localized "Bring document 1 step to day begin" label.
    /// </summary>
    public static string BringOneStepToDayBegin => Tr(
        "Bring document 1 step to day begin",
        "Ближайший свободный номер (поиск в начало дня)",
        "Մոտակա ազատ համար դեպի օրվա սկիզբ"
    );

    /// <summary>
    /// Gets the localized "Bring document 1 step to day end" label.
    /// </summary>
    public static string BringOneStepToDayEnd => Tr(
        "Bring document 1 step to day end",
        "Ближайший свободный номер (поиск в конец дня)",
        "Մոտակա ազատ համար դեպի օրվա վերջ"
    );

    /// <summary>
    /// Gets the localized "Bring document to day begin" label.
    /// </summary>
    public static string BringToDayBegin => Tr(
        "Bring document to day begin",
        "Переместить в начало дня",
        "Տեղափոխել օրվա սկիզբ"
    );

    /// <summary>
    /// Gets the localized "Bring document to day end" label.
    /// </summary>
    public static string BringToDayEnd => Tr(
        "Bring document to day end",
        "Переместить в конец дня",
        "Տեղափոխել օրվա վերջ"
    );

    /// <summary>
    /// Gets the localized "Business address" label.
    /// </summary>
    public static string BusinessAddress => Tr(
        "Business address",
        "Адрес места деятельности",
        "Գործունեության հասցե"
    );

    /// <summary>
    /// Gets the localized "Bus. address" label.
    /// </summary>
    public static string BusinessAddresses => Tr(
        "Bus. address",
        "Фактический адрес ",
        "Գործ. հասցե"
    );

    /// <summary>
    /// Gets the localized "Load" label.
    /// </summary>
    public static string ButtonLoad => Tr(
        "Load",
        "Заполнить",
        "Լրացնել"
    );

    /// <summary>
    /// Gets the localized "By different batches" label.
    /// </summary>
    public static string ByDiffParties => Tr(
        "By different batches",
        "Детализировать по партиям",
        "Ըստ տարբեր խմբաքանակների"
    );

    /// <summary>
    /// Gets the localized "Calculation" label.
    /// </summary>
    public static string Calculation => Tr(
        "Calculation",
        "Расчет",
        "Հաշվարկ"
    );

    /// <summary>
    /// Gets the localized "Can't find the dongle Retry." message.
    /// </summary>
    public static string CantFindDongle => Tr(
        "Can't find the dongle Retry.",
        "Ключ не найден",
        "Չի հաջողվում գտնել բանալին: "
    );

    /// <summary>
    /// Gets the localized "(Delete)" message.
    /// </summary>
    public static string CaptionDelete => Tr(
        " (Delete)",
        "(Удалить)",
        " (Հեռացնել)"
    );

    /// <summary>
    /// Picks one of the three texts for the language currently chosen. The parameters are
    /// positional in the order English, Russian, Armenian, and every property above passes its
    /// texts in that order. Passing them in a different order compiles without error but shows the
    /// wrong language on screen. The method never formats the text. Placeholders such as {0}, {1}
    /// and {2} come back as they are, so the caller must fill them, for example with string.Format.
    /// In InvalidTreeNameLength the English text uses {1} and {2} before {0}, so the caller must
    /// still pass the tree name as the first argument. Each property is an expression body, so this
    /// method runs again on every read. A language switch shows up on the next read of any
    /// property. A caller that stores the returned string keeps the old language. The method does
    /// not check for null or empty texts and returns whichever argument it picks unchanged.
    /// </summary>
    private static string Tr(string enUs, string ruRU, string hyAM)
    {
        // Armenian is checked first, so it wins if both language flags are set at the same time.
        if (LanguageService.IsArmenian) return hyAM;
        // Russian is used only when Armenian is not the chosen language.
        if (LanguageService.IsRussian) return ruRU;
        // English is the fallback for any language other than Armenian or Russian, including when
        // neither flag is set.
        return enUs;
    }
}
