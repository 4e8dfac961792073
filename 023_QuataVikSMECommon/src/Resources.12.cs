/*
 * Supplies user-interface text as static string properties, each returning Armenian, Russian or
 * English wording. Every property is expression-bodied, so each read asks LanguageService again
 * and nothing is cached. The result follows whatever IsArmenian and IsRussian report at that
 * moment. The checks run in a fixed order: IsArmenian is tested first, so Armenian wins if both
 * flags are true, and English is returned only when both are false. A few entries carry a {0}
 * composite-format placeholder that the caller fills through string.Format.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// Worked case: with IsArmenian false and IsRussian true, the outer conditional takes its else
    /// branch and the inner one takes its true branch, so the Russian word is returned. With both
    /// flags false, the innermost fallback, the English text, is returned. Every property below
    /// uses this same two-level shape, so a new entry needs all three literals in this order to
    /// behave alike.
    /// </summary>
    public static string Simple => LanguageService.IsArmenian ? "Պարզ" : (LanguageService.IsRussian ? "Простой" : "Simple");

    public static string Size => LanguageService.IsArmenian ? "Չափ" : (LanguageService.IsRussian ? "Размер" : "Size");

    public static string SOFullName => LanguageService.IsArmenian ? "Լրիվ անվանումը" : (LanguageService.IsRussian ? "Полное наименование" : "Full name");

    public static string SOUnit => LanguageService.IsArmenian ? "Չափման միավորը" : (LanguageService.IsRussian ? "Единица измерения" : "Unit");

    public static string SpecifyCorrespondentDocumentAttributes => LanguageService.IsArmenian ? "Նշեք համապատասխանեցվող փաստաթղթի հատկանիշները" : (LanguageService.IsRussian ? "Укажите свойства синхронизированного документа" : "Specify the attributes  of the correspondent document");

    public static string Standart => LanguageService.IsArmenian ? "Ստանդարտ" : (LanguageService.IsRussian ? "Стандарт" : "Standard");

    public static string StandartComment => LanguageService.IsArmenian ? "Արտահայտություն" : (LanguageService.IsRussian ? "Выражение" : "Expression");

    public static string StandartComments => LanguageService.IsArmenian ? "Արտահայտություններ" : (LanguageService.IsRussian ? "Выражения" : "Expressions");

    public static string Storage => LanguageService.IsArmenian ? "Պահեստ" : (LanguageService.IsRussian ? "Склад" : "Storage");

    public static string Storages => LanguageService.IsArmenian ? "Պահեստներ" : (LanguageService.IsRussian ? "Склады" : "Storages");

    public static string Street => LanguageService.IsArmenian ? "Փողոց" : (LanguageService.IsRussian ? "Улица" : "Street");

    public static string SubmissionDate => LanguageService.IsArmenian ? "Դուրս գրման ամսաթիվ" : (LanguageService.IsRussian ? "От" : "Submission date");

    public static string SubSystem => LanguageService.IsArmenian ? "Ենթահամակարգ" : (LanguageService.IsRussian ? "Подсистема" : "Subsystem");

    /// <summary>
    /// SumCur differs from SummCur below by one letter in its name. Both return the same Russian
    /// text but different Armenian and English wording, so choose between them by name rather than
    /// by what a Russian screen shows.
    /// </summary>
    public static string SumCur => LanguageService.IsArmenian ? "Գումար արժ." : (LanguageService.IsRussian ? "Сумма в валюте" : "Amount in curr.");

    public static string SummaInWords => LanguageService.IsArmenian ? "Գումարը բառերով" : (LanguageService.IsRussian ? "Сумма прописью" : "Amount in words:");

    public static string SummaInWordsCur => LanguageService.IsArmenian ? "Գումարը արժույթով բառերով" : (LanguageService.IsRussian ? "Сумма в валюте прописью" : "Amount in words in foreign currency");

    /// <summary>
    /// All three variants begin with a '/' character, and that slash is part of the returned value.
    /// Code that concatenates this label gets the slash as is, and anything that trims or reformats
    /// it must keep that first character.
    /// </summary>
    public static string SUMMAOut => LanguageService.IsArmenian ? "/Գում. ելք" : (LanguageService.IsRussian ? "/Сум. расход" : "/Sum out");

    public static string SummaVAT => LanguageService.IsArmenian ? "Գումար ԱԱՀ" : (LanguageService.IsRussian ? "Сумма НДС" : "VAT amount");

    public static string SummCur => LanguageService.IsArmenian ? "Գումարը արժույթով" : (LanguageService.IsRussian ? "Сумма в валюте" : "Amount in foreign currency");

    public static string SupBookN => LanguageService.IsArmenian ? "Առաքողի գրանցման գրքի N" : (LanguageService.IsRussian ? "N книги регистрации отправителя" : "Distributor entries book N");

    public static string SupBookNPageNRowN => LanguageService.IsArmenian ? "Առաքողի գրանցման գրքի N, էջի N, տողի N" : (LanguageService.IsRussian ? "N строки, N страницы, N книги регистрации отправителя" : "SupBookNPageNRowN");

    public static string Suppliers => LanguageService.IsArmenian ? "Մատակարարներ" : (LanguageService.IsRussian ? "Поставщики" : "Suppliers");

    public static string SurplusQty => LanguageService.IsArmenian ? "Ավելցուկ քանակ" : (LanguageService.IsRussian ? "Излишек (кол-во)" : "Surplus quantity");

    public static string SurplusValue => LanguageService.IsArmenian ? "Ավելցուկ արժեք" : (LanguageService.IsRussian ? "Излишек (сумма)" : "Surplus value");

    public static string Tar => LanguageService.IsArmenian ? "Մ=փ" : (LanguageService.IsRussian ? "Учитывать регистр" : "Match case");

    public static string TarePrice => LanguageService.IsArmenian ? "Բազմ. օգտ. տարայի արժեքը" : (LanguageService.IsRussian ? "Стоимость контейнера множ. Исп." : "Tare price");

    public static string TaxCodeSeparated => LanguageService.IsArmenian ? "ՀՎՀՀ բաժանված սիմվոլների" : (LanguageService.IsRussian ? "ID разбитый на символы" : "Tax code separated  by symbols");

    /// <summary>
    /// The quotation marks inside the Armenian and Russian texts are escaped with backslashes in
    /// the literal, so the returned string holds plain double quotes around each field name. The
    /// English fallback contains no quotes at all.
    /// </summary>
    public static string TaxCodeStateRegNumPassport => LanguageService.IsArmenian ? "\"ՀՎՀՀ\" ,\" Պետ. ռեգ. գր. համար\"  և \"Անձնագիր\" դաշտերի արժեք" : (LanguageService.IsRussian ? "Значения полей \"ID\", \"Гос. рег. номер\" и \"Паспорт\"" : "TaxCode StateRegister Number  and Passport");

    /// <summary>
    /// Pairs with TaxCodeStateRegNumPassport above: that entry names the field values, and this one
    /// names the field labels. Both use the same escaped-quote layout in Armenian and Russian, so
    /// an edit to one usually calls for a matching edit to the other.
    /// </summary>
    public static string TaxCodeStateRegNumPassportLabel => LanguageService.IsArmenian ? "\"ՀՎՀՀ\" ,\" Պետ. ռեգ. գր. համար\"  և \"Անձնագիր\" դաշտերի անվանում" : (LanguageService.IsRussian ? "Наименования полей \"ID\", \"Гос. рег. номер\" и \"Паспорт\"" : "Label for TaxCode, StateRegister Number and Passport");

    /// <summary>
    /// This is a composite-format template. For example,
    /// string.Format(Resources.TaxInvExportedCount, 3) in English yields "3 invoice(s) were
    /// exported". Reading the property alone returns the braces unchanged. Calling string.Format
    /// with no argument throws FormatException, because index 0 would have nothing to bind.
    /// </summary>
    public static string TaxInvExportedCount => LanguageService.IsArmenian ? "Արտահանվել է {0} հարկային հաշիվ" : (LanguageService.IsRussian ? "Экспортирован налоговый счет {0}" : "{0} invoice(s) were exported");

    /// <summary>
    /// TaxInvExportFormElectronic and TaxInvExportFormPaper form a pair of alternatives. Keep their
    /// three languages aligned when editing either one, otherwise a user would see mismatched
    /// choices in one language.
    /// </summary>
    public static string TaxInvExportFormElectronic => LanguageService.IsArmenian ? "էլեկտրոնային" : (LanguageService.IsRussian ? "Электронный" : "Electronic");

    public static string TaxInvExportFormPaper => LanguageService.IsArmenian ? "Թղթային" : (LanguageService.IsRussian ? "Бумажный" : "Paper");

    public static string TaxInvNumAlreadyAssigned => LanguageService.IsArmenian ? "Փաստաթղթին սերիա և համար արդեն վերագրված է" : (LanguageService.IsRussian ? "Серия и номер уже присвоены документу" : "Document serial number is already assigned");

    public static string TaxInvoiceDateShort => LanguageService.IsArmenian ? "Դուրս գրման ա/թ" : (LanguageService.IsRussian ? "Дата выписки" : "Disposal date");

    public static string TaxInvoiceExportForm => LanguageService.IsArmenian ? "Դուրս գրման եղանակ" : (LanguageService.IsRussian ? "Метод выписки" : "Electronic/Paper");

    public static string TaxInvoiceSerialsAndNum => LanguageService.IsArmenian ? "Հարկային հաշվի սերիա-համար" : (LanguageService.IsRussian ? "Серия и номер налогового счета" : "Invoice serial and number");

    public static string TaxInvoiceSerialsAndNums => LanguageService.IsArmenian ? "Հարկային հաշիվների սերիա-համարներ" : (LanguageService.IsRussian ? "Серии и номера налоговых счетов" : "Invoice serials and numbers");

    public static string TaxSerialNumber => LanguageService.IsArmenian ? "Սերիա և համար" : (LanguageService.IsRussian ? "Серия и номер" : "Tax serial number");

    public static string TaxInvoicesForm => LanguageService.IsArmenian ? "Հարկային հաշվի ձև" : (LanguageService.IsRussian ? "Форма налогового счета" : "TaxInvoicesForm");

    public static string TaxAccType => LanguageService.IsArmenian ? "Հարկային հաշվի տեսակ" : (LanguageService.IsRussian ? "Вид налогового счета" : "Tax account type");

    public static string TaxAccountOfGoods => LanguageService.IsArmenian ? "Ապրանքների մատակարարման Հ/Հ" : (LanguageService.IsRussian ? "Н. Счет доставки товаров" : "Tax account of products");

    public static string TaxAccountOfServices => LanguageService.IsArmenian ? "Ծառայությունների մատուցման Հ/Հ" : (LanguageService.IsRussian ? "С/Ф услуги" : "Tax account of services");

    /// <summary>
    /// The text expects one argument at index 0. For example, string.Format(Resources.TaxSNAnuled,
    /// "AB123") in English gives "AB123 serial and number are marked as invalid". The Armenian text
    /// opens with the placeholder, while the Russian one places it after a hyphenated noun, so each
    /// language positions the argument on its own.
    /// </summary>
    public static string TaxSNAnuled => LanguageService.IsArmenian ? "{0} սերիա-համարը նշված է անվավեր" : (LanguageService.IsRussian ? "Серия-номер {0} является недействительным" : "{0} serial and number are marked as invalid");

    /// <summary>
    /// This entry also takes exactly one argument at index 0. The English text already ends with a
    /// period, so a caller appending punctuation would double it in English only.
    /// </summary>
    public static string TaxSNNotForElectronicInv => LanguageService.IsArmenian ? "{0} սերիայով և համարով էլեկտրոնային հարկային հաշիվ չի կարելի գրանցել" : (LanguageService.IsRussian ? "Регистрация электронного налогового счета с серией и номером {0} запрещена" : "An e-invoice with {0} serial and number cannot be created.");

    public static string TCPPort => LanguageService.IsArmenian ? "Պորտ" : (LanguageService.IsRussian ? "Порт" : "Port");

    public static string TeamViewerNotInstalled => LanguageService.IsArmenian ? "Հեռահար սպասարկման ծրագիրը տեղադրված չէ" : (LanguageService.IsRussian ? "Программа дистанционного обслуживания не установлена" : "Program is not installed");

    public static string Templates => LanguageService.IsArmenian ? "Հաշվետվության ձևեր" : (LanguageService.IsRussian ? "Формы отчетов" : "Report forms");

    public static string Time => LanguageService.IsArmenian ? "Ժամ" : (LanguageService.IsRussian ? "Время" : "Time");

    public static string TotalAccQuantity => LanguageService.IsArmenian ? "Հաշվապահական հաշվառման  տվյալներով ընդհանուր քանակը" : (LanguageService.IsRussian ? "Общее количество по данным бухгалтерского учета" : "Total Acc quantity");

    public static string TotalAccValue => LanguageService.IsArmenian ? "Հաշվապահական հաշվառման  տվյալներով ընդհանուր արժեքը" : (LanguageService.IsRussian ? "Общая сумма по данным бухгалтерского учета" : "Total Acc value");

    public static string TotalActualQuantity => LanguageService.IsArmenian ? "Փաստացի առկայության ընդհանուր քանակը" : (LanguageService.IsRussian ? "Общее количество по фактическим данным" : "Total actual quantity");

    public static string TotalActualQuantityInWords => LanguageService.IsArmenian ? "Փաստացի առկայության ընդհանուր քանակը բառերով" : (LanguageService.IsRussian ? "Общее количество по фактическим данным прописью" : "Total actual quantity in words");

    public static string TotalActualValue => LanguageService.IsArmenian ? "Փաստացի առկայության ընդհանուր արժեքը" : (LanguageService.IsRussian ? "Общая сумма по фактическим данным" : "Total actual value");

    public static string TotalActualValueInWords => LanguageService.IsArmenian ? "Փաստացի առկայության ընդհանուր արժեքը բառերով" : (LanguageService.IsRussian ? "Общая сумма по фактическим данным прописью" : "Total actual value in words");

    public static string TotalCost => LanguageService.IsArmenian ? "Ընդհանուր արժեք" : (LanguageService.IsRussian ? "Общая стоимость" : "Total amount of cost");

    public static string TotalDeficitQuantity => LanguageService.IsArmenian ? "Ընդհանուր պակասորդ քանակ" : (LanguageService.IsRussian ? "Итого недостача (кол-во)" : "Total deficit quantity");

    public static string TotalDeficitValue => LanguageService.IsArmenian ? "Ընդհանուր պակասորդ արժեք" : (LanguageService.IsRussian ? "Итого недостача (сумма)" : "Total deficit value");

    public static string TotalQty => LanguageService.IsArmenian ? "Ընդհանուր քանակ" : (LanguageService.IsRussian ? "Общее количество" : "Total quantity");

    public static string TotalSurplusQuantity => LanguageService.IsArmenian ? "Ընդհանուր ավելցուկ քանակ" : (LanguageService.IsRussian ? "Итого излишек (кол-во)" : "Total surplus quantity");

    public static string TotalSurplusValue => LanguageService.IsArmenian ? "Ընդհանուր ավելցուկ արժեք" : (LanguageService.IsRussian ? "Итого излишек (сумма)" : "Total surplus value");

    public static string TotalVolumeInLiter => LanguageService.IsArmenian ? "Ընդհանուր ծավալը լիտրերով" : (LanguageService.IsRussian ? "Общий объем в литрах" : "Total volume in liter");

    public static string TransferringDocGridsToSpecTables => LanguageService.IsArmenian ? "Փաստաթղթերի ցուցակների տեղափոխում դեպի հատուկ աղյուսակներ" : (LanguageService.IsRussian ? "Перемещение списков документов в специальные таблицы" : "Transferring documents grids to specific tables");

    public static string TransportationDocumentsJournal => LanguageService.IsArmenian ? "Տեղափոխման փաստաթղթերի մատյան" : (LanguageService.IsRussian ? "Журнал документов перемещения" : "Transportation documents journal");

    public static string TransportationMethod => LanguageService.IsArmenian ? "Տեղափոխման եղանակ" : (LanguageService.IsRussian ? "Метод переноса" : "Transportation method");

    public static string Trust => LanguageService.IsArmenian ? "Լիազորագիր" : (LanguageService.IsRussian ? "Доверенность" : "Letter of attorney");

    public static string TurnOver => LanguageService.IsArmenian ? "Շրջանառություն" : (LanguageService.IsRussian ? "Оборот" : "Turnover");

    /// <summary>
    /// Inside Resources, an unqualified Type now binds to this string property, because member
    /// lookup comes before imported namespaces. Any code added to the class that needs System.Type
    /// must therefore write it fully qualified.
    /// </summary>
    public static string Type => LanguageService.IsArmenian ? "Տիպ" : (LanguageService.IsRussian ? "Вид" : "Type");

    public static string UnallocSpace => LanguageService.IsArmenian ? "Ազատ տարածություն" : (LanguageService.IsRussian ? "Свободное место в базе" : "Unallocated space");

    public static string UnCompressedSize => LanguageService.IsArmenian ? "Չսեղմված չափը (բայթ)" : (LanguageService.IsRussian ? "Размер исходного файла (байт)" : "Size (byte)");

    public static string Unit => LanguageService.IsArmenian ? "Միավոր" : (LanguageService.IsRussian ? "Единица" : "Unit");

    public static string UnnecessaryMakeThisOperation => LanguageService.IsArmenian ? "Տվյալ գործողությունը կատարելու անհրաժեշտություն չկա:" : (LanguageService.IsRussian ? "Нет необходимости совершать данную операцию" : "To make this operation unnecessary");

    public static string UnrecognizableFileFormat => LanguageService.IsArmenian ? "Անճանաչելի ֆայլի ֆորմատ" : (LanguageService.IsRussian ? "Неопознанный формат файла" : "Unrecognizable file format");

    public static string UseLocalHelp => LanguageService.IsArmenian ? "Օգտագործել լոկալ օգնության համակարգը" : (LanguageService.IsRussian ? "Использовать локальную систему помощи" : "Use local help");

    public static string UserAccessEditDbLabel => LanguageService.IsArmenian ? "Ենթահամակարգերի հասանելիություններն ըստ օգտագործողների" : (LanguageService.IsRussian ? "Доступ пользователей к подсистемам" : "Accessibility of users by subsystems");

    /// <summary>
    /// One argument fills {0}. For example, string.Format(Resources.UserAccessHeader, "admin") in
    /// English gives "admin user permissions". The Russian text puts the argument after the noun,
    /// and the English and Armenian texts put it first.
    /// </summary>
    public static string UserAccessHeader => LanguageService.IsArmenian ? "{0} օգտագործողի իրավասությունները" : (LanguageService.IsRussian ? "Полномочия {0}" : "{0} user permissions");

    public static string UserAccessMenu => LanguageService.IsArmenian ? "Աշխատանքային ցանկի կետեր" : (LanguageService.IsRussian ? "Разделы и команды навигатора" : "Menus");

    public static string UserAccessOper => LanguageService.IsArmenian ? "Գործողությունների հասանելիություն" : (LanguageService.IsRussian ? "Доступность операций по изменению данных " : "Operations of folder Visible/Invisible");

    public static string UserAccessView => LanguageService.IsArmenian ? "Ցանկի կետի հասանելիություն" : (LanguageService.IsRussian ? "Доступность команды " : "Menu item Enabled/Disabled");

    public static string UserAdminCanntBeLocked => LanguageService.IsArmenian ? "Ադմինիստրատոր օգտագործողին չի կարելի արգելել մուտքը համակարգ" : (LanguageService.IsRussian ? "Администратору нельзя запретить вход в программу" : "Access of administrator to system cannot be denied");

    public static string UserDescription => LanguageService.IsArmenian ? "Օգտագործողի նկարագրություն" : (LanguageService.IsRussian ? "Описание пользователя" : "User description");

    /// <summary>
    /// This entry combines escaped quotes with the {0} placeholder. In Armenian and English the
    /// substituted value therefore appears inside double quotes, while the Russian text leaves it
    /// unquoted.
    /// </summary>
    public static string UserDocOptions => LanguageService.IsArmenian ? "\"{0}\" օգտագործողի փաստաթղթի դրույթները" : (LanguageService.IsRussian ? "Настройки {0} для документов" : "\"{0}\" User documents options");

    public static string UserIsAdmin => LanguageService.IsArmenian ? "Ադմինիստրատոր է" : (LanguageService.IsRussian ? "Администратор " : "Administrator");

    public static string UserLoginEnable => LanguageService.IsArmenian ? "Մուտքը թույլատրված է" : (LanguageService.IsRussian ? "Вход в программу разрешен" : "Access allowed");

    public static string Users => LanguageService.IsArmenian ? "Օգտագործողներ" : (LanguageService.IsRussian ? "Пользователи" : "Users");

    /// <summary>
    /// None of the Validate and ValidEmpty messages from here on contains a placeholder, except
    /// ValidateEntriesRowInvalidCurrCode. The others can be shown directly, without string.Format.
    /// </summary>
    public static string ValidateAllocation => LanguageService.IsArmenian ? "Անհրաժեշտ է, որ բաշխման համար նշված լինի առնվազն մեկ տող" : (LanguageService.IsRussian ? "Необходимо, чтобы как минимум одна строка была указана для распределения" : "At least one row must be checked for allocation");

    public static string ValidateAmountGTZero => LanguageService.IsArmenian ? "Գումարը պետք է մեծ լինի զրոյից" : (LanguageService.IsRussian ? "Сумма должна быть больше нуля" : "The amount must be greater than zero");

    public static string ValidateEmptyCode => LanguageService.IsArmenian ? "Կոդը լրացված չէ" : (LanguageService.IsRussian ? "Код не заполнен" : "The code is empty");

    public static string ValidateEmptyDate => LanguageService.IsArmenian ? "Ամսաթիվը լրացված չէ" : (LanguageService.IsRussian ? "Дата не заполнена" : "Date is empty");

    public static string ValidateEmptyStorage => LanguageService.IsArmenian ? "Պահեստը լրացված չէ" : (LanguageService.IsRussian ? "Поле \"Склад\" не заполнено" : "Storage is empty");

    /// <summary>
    /// One argument fills {0}. For example, "XYZ" in English gives "Invalid currency XYZ !", with
    /// the space and exclamation mark kept after the substituted code.
    /// </summary>
    public static string ValidateEntriesRowInvalidCurrCode => LanguageService.IsArmenian ? "Սխալ արժույթի կոդ {0}" : (LanguageService.IsRussian ? "Неверный код валюты {0}" : "Invalid currency {0} !");

    public static string ValidEmptyCash => LanguageService.IsArmenian ? "Դրամարկղը լրացված չէ" : (LanguageService.IsRussian ? "Касса не заполнена" : "Cash is empty");

    public static string ValidEmptyExpenseStorage => LanguageService.IsArmenian ? "Ելքի պահեստը լրացված չէ" : (LanguageService.IsRussian ? "Склад расхода не заполнен" : "Expense storage is empty");

    public static string VarianceQty => LanguageService.IsArmenian ? "Շեղում" : (LanguageService.IsRussian ? "Отклонение" : "Variance");

    public static string VATPercent => LanguageService.IsArmenian ? "ԱԱՀ-ի %" : (LanguageService.IsRussian ? "% НДС" : "VAT percent");

    public static string VATType => LanguageService.IsArmenian ? "ԱԱՀ-ի տեսակ" : (LanguageService.IsRussian ? "Тип расчета НДС" : "VAT type");

    public static string VATTypes => LanguageService.IsArmenian ? "ԱԱՀ-ի տեսակներ" : (LanguageService.IsRussian ? "Типы расчета НДС" : "VAT types");

    /// <summary>
    /// The value is lowercase in all three languages, so any capitalization, such as at the start
    /// of a sentence, is left to the code that builds text around it.
    /// </summary>
    public static string Version => LanguageService.IsArmenian ? "տարբերակ" : (LanguageService.IsRussian ? "версия" : "version");

    public static string WholeWord => LanguageService.IsArmenian ? "ամբողջ" : (LanguageService.IsRussian ? "целых" : "whole");

    public static string WorkPeriodShort => LanguageService.IsArmenian ? "Ա.ժ." : (LanguageService.IsRussian ? "Р.П." : "W.P.");

    public static string CalculateActiveSheet => LanguageService.IsArmenian ? "Հաշվարկել ակտիվ էջը" : (LanguageService.IsRussian ? "Вычислить активный лист" : "Calculate active sheet");

    public static string CalculateAllSheets => LanguageService.IsArmenian ? "Հաշվարկել բոլոր էջերը" : (LanguageService.IsRussian ? "Вычислить все листы" : "Calculate all sheets");

    public static string Specification => LanguageService.IsArmenian ? "Բնութագիր" : (LanguageService.IsRussian ? "Характеристика" : "Specification");

    public static string EncodeFormulas => LanguageService.IsArmenian ? "Հաստատեք բանաձևերի կոդավորումը ֆայլը տեղափոխելու համար" : (LanguageService.IsRussian ? "Подтвердите кодирование формул, для перемещения файла" : "Confirm formulas encoding to move file to another location.");

    public static string Contents => LanguageService.IsArmenian ? "Բովանդակություն" : (LanguageService.IsRussian ? "Содержание" : "Contents");

    public static string ADGGAAClassification => LanguageService.IsArmenian ? "ԱՏԳԱԱ դասակարգիչ" : (LanguageService.IsRussian ? "ТНВЭД классификатор" : "CNFEA classifier");

    /// <summary>
    /// Like every getter here, this one consults LanguageService on each read, even though its
    /// wording speaks of a restart. Whether the flags themselves change while the program runs is
    /// decided inside LanguageService, not by this property.
    /// </summary>
    public static string LangChgInfo => LanguageService.IsArmenian ? "Աշխատանքային լեզվի փոփոխությունը կկատարվի համակարգի հաջորդ աշխատեցնելու ժամանակ" : (LanguageService.IsRussian ? "Чтобы изменение рабочего языка вступило в силу, необходимо перезапустить программу" : "Working language change will affect after next program run!");

    public static string Output => LanguageService.IsArmenian ? "Ելք" : (LanguageService.IsRussian ? "Расход" : "Output");

    /// <summary>
    /// The member name starts with a lowercase letter, unlike the PascalCase names around it.
    /// Because C# names are case-sensitive, callers must write Resources.minutes exactly.
    /// </summary>
    public static string minutes => LanguageService.IsArmenian ? "րոպե" : (LanguageService.IsRussian ? "минут" : "minutes");

    public static string CPACaption => LanguageService.IsArmenian ? "ԱԴԳՏ/ԱՏԳԱԱ դասակարգչի անվանում" : (LanguageService.IsRussian ? "Наименование ОКПД/ТНВЭД классификатора" : "CPA /CNFEA classifier name");

    /// <summary>
    /// The Armenian and English texts use a literal grave accent (`) after the first word, while
    /// the Russian text uses parentheses instead. The accent is ordinary string content, not an
    /// escape, since C# string literals give it no special meaning.
    /// </summary>
    public static string PrintWithCPA => LanguageService.IsArmenian ? "Ապրանքային` ԱԴԳՏ/ԱՏԳԱԱ կոդերով" : (LanguageService.IsRussian ? "Потоварно (с кодами ОКПД/ТНВЭД)" : "By products` with CPA /CNFEA codes");
}
