/*
 * Returns localized texts, such as labels, captions, confirmation prompts and error messages, each
 * from a read-only static property of the static Resources class. Every getter asks
 * LanguageService when it is read: IsArmenian is tested first, then IsRussian, and English is
 * returned when neither is set. Nothing is cached, so a property read after the language changes
 * gives the new language, while a string a caller has already stored keeps the old one. A few
 * texts hold a {0} placeholder and are complete only after composite formatting with an argument.
 * The properties hold no state beyond their string literals.
 */
namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// Short label for the cash desk. For example, with IsArmenian and IsRussian both false, both
    /// tests fail and the getter yields "Cash".
    /// </summary>
    public static string Cash
    {
        get
        {
            // The Armenian test comes before the Russian one in every getter here. So if both
            // flags were ever true at once, the Armenian text would be returned.
            if (LanguageService.IsArmenian)
                return "Դրամարկղ";

            // The conditional operator puts the Russian test and the English fallback into one
            // return. English therefore needs no flag of its own and is the result whenever
            // neither flag is set.
            return LanguageService.IsRussian ? "Касса" : "Cash";
        }
    }

    /// <summary>
    /// Report caption for cash and bank balances. The three literals are independent, so editing
    /// one language leaves the other two unchanged.
    /// </summary>
    public static string CashBankReport
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դրամական միջոցներ";

            return LanguageService.IsRussian ? "Денежные средства" : "Cash/Bank remainders";
        }
    }

    /// <summary>
    /// Says a user's document settings hold an entry for the given cash desk. The text has no
    /// placeholder, so it does not name the desk; a caller wanting to show the desk must add it
    /// separately.
    /// </summary>
    public static string CashDeskExistenceInUserParamsTable
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Օգտագործողների փաստաթղթի դրույթներում գոյություն ունի գրառում տրված դրամարկղով:";

            return LanguageService.IsRussian ?
                "В настройках пользователя для документов обнаружена запись по данной кассе." :
                "In Users documents options there is an entry with the given cash desk.";
        }
    }

    /// <summary>
    /// Plural form of Cash, naming the set of cash desks rather than one desk.
    /// </summary>
    public static string Cashes
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դրամարկղեր";

            return LanguageService.IsRussian ?
                "Кассы" :
                "Cash desks";
        }
    }

    /// <summary>
    /// Title for a consistency check over the cash-desk records. It belongs with the other
    /// integrity-check titles, CheckDBIntegrity, CheckDocsIntegrity, CheckEntriesIntegrity and
    /// CheckPartnerIntegrity.
    /// </summary>
    public static string CashesIntegrity
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դրամարկղերի ամբողջականության ստուգում";

            return LanguageService.IsRussian ?
                "Проверка целостности справочника Кассы" :
                "Cash desk's integrity checking";
        }
    }

    /// <summary>
    /// Role label for the person who works the cash desk. It is plain text with no formatting.
    /// </summary>
    public static string Cashier
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գանձապահ";

            return LanguageService.IsRussian ?
                "Кассир" :
                "Cashier";
        }
    }

    /// <summary>
    /// Full name of the incoming cash order. CashInputOrderVS returns its abbreviation, so renaming
    /// the document means changing both properties in all three languages.
    /// </summary>
    public static string CashInputOrder
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դրամարկղի մուտքի օրդեր";

            return LanguageService.IsRussian ?
                "Приходный кассовый ордер" :
                "Cash input order";
        }
    }

    /// <summary>
    /// Initials of the CashInputOrder text in each language; for example, the English "CIO" takes
    /// the first letters of "Cash input order". It makes the same three-way language choice as the
    /// full name.
    /// </summary>
    public static string CashInputOrderVS
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԴՄՕ";

            return LanguageService.IsRussian ?
            "ПКО" :
            "CIO";
        }
    }

    /// <summary>
    /// Full name of the outgoing cash order, paired with CashOutputOrderVS in the same way as the
    /// input-order pair above.
    /// </summary>
    public static string CashOutputOrder
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դրամարկղի ելքի օրդեր";

            return LanguageService.IsRussian ?
                "Расходный кассовый ордер" :
                "Cash output order";
        }
    }

    /// <summary>
    /// Initials of CashOutputOrder. "COO" takes the first letters of "Cash output order", mirroring
    /// "CIO" for the input order.
    /// </summary>
    public static string CashOutputOrderVS
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԴԵՕ";

            return LanguageService.IsRussian ?
                "РКО" :
            "COO";
        }
    }

    /// <summary>
    /// Validation message for a payment order whose amount is zero. The escaped \" sequences put
    /// literal double-quote characters around the document name in the returned string.
    /// </summary>
    public static string CBAmountIsZero
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" գումարը զրո է";

            return LanguageService.IsRussian ?
                "\"Платежное поручение\" сумма равна нулю" :
            "\"Payment order\" amount is zero";
        }
    }

    /// <summary>
    /// Says a money amount must be rounded to one digit after the decimal point. That precision is
    /// written into the words of all three languages, so changing it means editing each literal.
    /// </summary>
    public static string CBAmountNotRounded
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Դրամային գումարը պետք է լինի կլորացված ստորակետից հետո մեկ նիշի ճշտությամբ";

            return LanguageService.IsRussian ?
                "Денежная сумма должна быть округлена до одного знака после запятой" :
                "Amount in AMD must be rounded to 1 digit after decimal.";
        }
    }

    /// <summary>
    /// Caption for incoming payments inside RA. CBDocOutsideRA is the matching caption for payments
    /// outside it, and both are marked as incoming.
    /// </summary>
    public static string CBDocInsideRA
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Վճարումներ ՀՀ տարածքում (մուտքային)";

            return LanguageService.IsRussian ?
                "Платежи на территории РА (входящие)" :
                "Payments inside RA (Incoming)";
        }
    }

    /// <summary>
    /// Counterpart of CBDocInsideRA; the two differ in each language only in the inside/outside
    /// wording.
    /// </summary>
    public static string CBDocOutsideRA
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Վճարումներ ՀՀ տարածքից դուրս (մուտքային)";

            return LanguageService.IsRussian ?
            "Платежи вне территории РА (входящие)" :
                "Payments outside RA (Incoming)";
        }
    }

    /// <summary>
    /// General message for a wrong document type. Unlike most of the CB messages, it does not name
    /// the payment order.
    /// </summary>
    public static string CBDocTypeNotSupported
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փաստաթղթի սխալ տեսակ";

            return LanguageService.IsRussian ?
                "Неправильный тип документа" :
            "Wrong type of document";
        }
    }

    /// <summary>
    /// States a document-number length limit of 6 symbols. The 6 is literal text in each language,
    /// so the message does not follow any limit value held elsewhere.
    /// </summary>
    public static string CBErrDocNummore6symbols
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" փաստաթղթի համարը 6 նիշից երկար է";

            return LanguageService.IsRussian ?
            "Длина номера документа \"Платежного поручения\" превышает 6 символов" :
            "\"Payment order\" document number is longer than 6 symbols";
        }
    }

    /// <summary>
    /// Message for a receiver bank code with a wrong value. It has no placeholder, so it does not
    /// say which code was given.
    /// </summary>
    public static string CBErrInvalidBank
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" ստացողի բանկի կոդի սխալ արժեք";

            return LanguageService.IsRussian ?
                "\"Платежное поручение\" неверное значение кода банка получателя" :
                "\"Payment order\", wrong code value of receiver bank";
        }
    }

    /// <summary>
    /// Message for a payment order that repeats both the number and the date of another one. The
    /// wording is about the pair of number and date together.
    /// </summary>
    public static string CBErrRepeatDateAndDocNum
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" փաստաթղթի համարի և ամսաթվի կրկնություն";

            return LanguageService.IsRussian ?
            "\"Платежное поручение\" повторение номера и даты документа" :
            "Duplicate number and date of \"Payment order\" document";
        }
    }

    /// <summary>
    /// Heading for errors met while exporting to a bank. The CB validation messages around it are
    /// texts of the same kind.
    /// </summary>
    public static string CBExportErrorsCaption
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Բանկ արտահանման սխալներ";

            return LanguageService.IsRussian ?
                "Ошибки экспорта в банк" :
                "Errors in exporting to bank";
        }
    }

    /// <summary>
    /// Message for an invalid character in some payment-order field. It names neither the field nor
    /// the character.
    /// </summary>
    public static string CBFieldContainInvalidSymbol
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" դաշտերից մեկում հայտնաբերվել է անթույլատրելի սիմվոլ";

            return LanguageService.IsRussian ?
                "\"Платежное поручение\" в одном из полей обнаружен недопустимый символ" :
                "One of the fields of \"Payment Order\" document contains an invalid symbol";
        }
    }

    /// <summary>
    /// Counterpart of CBFieldContainInvalidSymbol for a wrong value rather than a wrong character.
    /// It also does not identify the field.
    /// </summary>
    public static string CBInvalidFieldValue
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" դաշտերից մեկում հայտնաբերվել է սխալ արժեք";

            return LanguageService.IsRussian ?
            "В одном из полей «Платежного поручения» найдено неправильное значение" :
            "Invalid data in one of the Payment Order document's fields.";
        }
    }

    /// <summary>
    /// Message for an incorrect payer account on a payment order.
    /// </summary>
    public static string CBInvalidPayerAccount
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" վճարողի հաշիվը սխալ է";

            return LanguageService.IsRussian ?
            "\"Платежное поручение\" счет плательщика неверный" :
            "\"Payment order\" payer's account is incorrect";
        }
    }

    /// <summary>
    /// Message for a payment-order currency that does not match the currency of the settlement
    /// account.
    /// </summary>
    public static string CBInvalidPaymentCurr
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" արժույթը չի համապատասխանում հաշվարկային հաշվի արժույթին ";

            return LanguageService.IsRussian ?
            "\"Платежное поручение\" валюта не соответствует валюте расчетного счета" :
            "\"Payment order\" currency does not match with settlement account currency";
        }
    }

    /// <summary>
    /// Message for an incorrect key in the receiver's account on a payment order.
    /// </summary>
    public static string CBInvalidReceiverAccKey
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" ստացողի հաշվի բանալին սխալ է";

            return LanguageService.IsRussian ?
            "\"Платежное поручение\" неправильный ключ счета получателя" :
            "\"Payment Order\" receiver account key is incorrect";
        }
    }

    /// <summary>
    /// Message for a required payment-order field left empty. Like the other field messages, it
    /// does not identify which field.
    /// </summary>
    public static string CBRequiredFieldEmpty
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Վճարման հանձնարարագիր\" պարտադիր լրացվող դաշտերից մեկը լրացված չէ";

            return LanguageService.IsRussian ?
            "\"Платежное поручение\" один из обязательных полей не заполнен" :
            "One of required fields of \"Payment Order\" document is empty";
        }
    }

    /// <summary>
    /// Needs formatting: {0} stands for the system's name and sits in quotes in all three texts.
    /// For example, string.Format(CBSystemIsntActivate, x) yields x inside the quotes. A literal
    /// brace added to these texts would have to be doubled, or string.Format throws
    /// FormatException.
    /// </summary>
    public static string CBSystemIsntActivate
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"{0}\" համակարգը ակտիվացված չէ";

            return LanguageService.IsRussian ?
                "Система \"{0}\" не активирована" :
                "\"{0}\" system is not activated";
        }
    }

    /// <summary>
    /// Label for the accountant's name field. AccountantPost below is the matching label for the
    /// position.
    /// </summary>
    public static string ChAccFIO
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաշվապահի Ա.Ա.Հ.";

            return LanguageService.IsRussian ?
                "ФИО главного бухгалтера" :
                "Accountant first name, last name";
        }
    }

    /// <summary>
    /// Label for the accountant's position. ChAccPost1 to ChAccPost3 give three titles that such a
    /// position can hold.
    /// </summary>
    public static string AccountantPost
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաշվապահի պաշտոն";

            return LanguageService.IsRussian ?
                "Должность главного бухгалтера" : "Accountant position";
        }
    }

    /// <summary>
    /// First of three numbered position titles. The number in each name is the only order the code
    /// gives them.
    /// </summary>
    public static string ChAccPost1
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գլխավոր հաշվապահ";

            return LanguageService.IsRussian ?
                "Главный бухгалтер" :
            "Chief accountant";
        }
    }

    /// <summary>
    /// Second numbered position title, a financial director. It is independent of the other two.
    /// </summary>
    public static string ChAccPost2
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ֆինանսական տնօրեն";

            return LanguageService.IsRussian ?
                "Финансовый директор" :
            "Financial director";
        }
    }

    /// <summary>
    /// Third numbered position title, a deputy chief accountant.
    /// </summary>
    public static string ChAccPost3
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գլխավոր հաշվապահի տեղակալ";

            return LanguageService.IsRussian ?
                "Заместитель главного бухгалтера" :
            "Deputy chief accountant";
        }
    }

    /// <summary>
    /// General verb for a change command, with no object named.
    /// </summary>
    public static string Change
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոխել";

            return LanguageService.IsRussian ?
                "Изменить" :
            "Change";
        }
    }

    /// <summary>
    /// Caption for changing a document's order number within its day.
    /// </summary>
    public static string ChangeDocumentOrderNumber
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոխել օրվա հերթական համարը";

            return LanguageService.IsRussian ?
                "Изменить порядковый номер дня" :
            "Change day order number";
        }
    }

    /// <summary>
    /// Success notice after data is sent. It carries no detail of what was sent or where it went.
    /// </summary>
    public static string ChangeRequestCompleted
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Տվյալները բարեհաջող ուղարկվեցին";

            return LanguageService.IsRussian ?
                "Данные благополучно отправлены" :
                "The data was sent successfully";
        }
    }

    /// <summary>
    /// Needs formatting: {0} holds a version text and is quoted in every language. Without
    /// string.Format, the braces themselves remain in the returned text.
    /// </summary>
    public static string ChangingDBVersion
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոփոխվում է համակարգի տարբերակը \"{0}\"";

            return LanguageService.IsRussian ?
            "\"{0}\" версия системы изменяется" :
            "Changing database version \"{0}\"";
        }
    }

    /// <summary>
    /// Title of the check on the database structure, one of the integrity-check titles.
    /// </summary>
    public static string CheckDBIntegrity
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Տվյալների պահոցի ամբողջականության ստուգում";

            return LanguageService.IsRussian ?
            "Проверка целостности структуры базы данных" :
            "Database integrity checking";
        }
    }

    /// <summary>
    /// Title of the integrity check over documents.
    /// </summary>
    public static string CheckDocsIntegrity
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փաստաթղթերի ամբողջականության ստուգում";

            return LanguageService.IsRussian ?
            "Проверка целостности Документов" :
            "Documents integrity checking";
        }
    }

    /// <summary>
    /// Title of the integrity check over transactions.
    /// </summary>
    public static string CheckEntriesIntegrity
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գործառնությունների ամբողջականության ստուգում";

            return LanguageService.IsRussian ?
            "Проверка целостности реестра Операции (Партнеры, Касса, Банк)" :
            "Transactions integrity checking";
        }
    }

    /// <summary>
    /// Title of the integrity check over the partners directory; the directory name appears quoted.
    /// </summary>
    public static string CheckPartnerIntegrity
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Գործընկերներ\" տեղեկատուի ամբողջականության ստուգում";

            return LanguageService.IsRussian ?
            "Проверка целостности справочника Партнеры" :
            "\"Partners\" directory's integrity checking";
        }
    }

    /// <summary>
    /// Label for a settlement field, covering city, town and village in one text.
    /// </summary>
    public static string City
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Քաղաք, ավան, գյուղ";

            return LanguageService.IsRussian ?
                "Город, поселение, село" :
                "City, village";
        }
    }

    /// <summary>
    /// Both non-Armenian branches give the same text, so the IsRussian test does not change the
    /// result here. Only the Armenian flag selects a different string.
    /// </summary>
    public static string ClientBank
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ՀԾ-ԿլիենտԲանկ";

            return LanguageService.IsRussian ?
                "AS-ClientBank" :
                "AS-ClientBank";
        }
    }

    /// <summary>
    /// Success notice after the archive operation. CreatedOnClosingOfYear names the same operation.
    /// </summary>
    public static string ClosingYearFinish
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "\"Արխիվացում\" գործողությունն ավարտվեց բարեհաջող";

            return LanguageService.IsRussian ?
            "Архивация завершилась благополучно" :
            "\"Archive\" operation is successfully completed";
        }
    }

    /// <summary>
    /// Message for an empty code field.
    /// </summary>
    public static string CodeEmpty
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կոդ դաշտը դատարկ է";

            return LanguageService.IsRussian ?
                "Поле кода пустое" :
                "Code field is empty";
        }
    }

    /// <summary>
    /// Label for a code's initial value.
    /// </summary>
    public static string CodeInitvalue
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կոդի սկզբ. արժեք";

            return LanguageService.IsRussian ?
                "Первоначальное значение кода" :
                "Initial value of the code";
        }
    }

    /// <summary>
    /// Plain label for a coefficient, with no number in it.
    /// </summary>
    public static string Coefficient
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Գործակից";

            return LanguageService.IsRussian ?
                "Коэффициент" :
                "Coefficient";
        }
    }

    /// <summary>
    /// Asks the user to confirm a change of the discount percent. With no placeholder, the new
    /// percent is not part of the text.
    /// </summary>
    public static string ComfirmDiscountChange
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք զեղչի տոկոսի փոփոխությունը";

            return LanguageService.IsRussian ?
            "Подтвердите изменение процента скидки" :
            "Confirm discount change";
        }
    }

    /// <summary>
    /// First of five commission labels: the head's name and position, a member's name and position,
    /// and the members caption. None of them has a placeholder.
    /// </summary>
    public static string CommissionHeadName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հանձնաժողովի նախագահի Ա.Ա.Հ.";

            return LanguageService.IsRussian ?
            "ФИО председателя комиссии" :
            "Committee president name";
        }
    }

    public static string CommissionHeadPosition
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հանձնաժողովի նախագահի պաշտոն";

            return LanguageService.IsRussian ?
            "Должность председателя комиссии" :
            "Committee president position";
        }
    }

    public static string CommissionMemberName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հանձնաժողովի անդամի Ա.Ա.Հ.";

            return LanguageService.IsRussian ?
                "ФИО члена комиссии" : "Committee member name";
        }
    }

    public static string CommissionMemberPosition
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հանձնաժողովի անդամի պաշտոն";

            return LanguageService.IsRussian ?
                "Должность члена комиссии" :
                "Committee member position";
        }
    }

    public static string CommissionMembers
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հանձնաժողովի անդամներ";

            return LanguageService.IsRussian ?
                "Члены комиссии" : "Committee members";
        }
    }

    /// <summary>
    /// Label for a total amount expressed in currency.
    /// </summary>
    public static string CommonSummaCur
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ընդհանուր գումար արտարժույթով";

            return LanguageService.IsRussian ?
                "Общая сумма в валюте" :
                "Total amount in currency";
        }
    }

    /// <summary>
    /// Label for a community-level administrative unit.
    /// </summary>
    public static string Commune
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Համայնք";

            return LanguageService.IsRussian ? "Район" : "Community";
        }
    }

    /// <summary>
    /// Prompt asking the user to enter their organization's details. CompanyName is the label for
    /// one of those details.
    /// </summary>
    public static string CompanyInformation
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Մուտքագրեք Ձեր կազմակերպության տվյալները";

            return LanguageService.IsRussian ?
                                "Введите данные Вашей организации" :
            "Add your company information";
        }
    }

    /// <summary>
    /// Label for the organization's name.
    /// </summary>
    public static string CompanyName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կազմակերպության անվանումը";

            return LanguageService.IsRussian ?
                                "Наименование организации" :
            "Company name";
        }
    }

    /// <summary>
    /// Singular label for a kit. ComplectQty and Complects give its quantity and plural forms.
    /// </summary>
    public static string Complect
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կոմպլեկտ";

            return LanguageService.IsRussian ?
                                "Комплект" :
            "Kit";
        }
    }

    public static string ComplectQty
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կոմպլեկտի քանակ";

            return LanguageService.IsRussian ?
                                "Количество комплекта" :
            "Kit's quantity";
        }
    }

    public static string Complects
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կոմպլեկտներ";

            return LanguageService.IsRussian ?
                "Комплекты" :
            "Kits";
        }
    }

    /// <summary>
    /// Column label that gives the unit as bytes in every language. A value shown beside it should
    /// therefore be a byte count.
    /// </summary>
    public static string CompressedSize
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Սեղմված չափը (բայթ)";

            return LanguageService.IsRussian ?
                "Размер сжатого файла (байт)" :
                "Zipped size (byte)";
        }
    }

    /// <summary>
    /// Confirmation for undoing the match of one row. ConfBreakCorrespondenceSel is the wording for
    /// several selected rows.
    /// </summary>
    public static string ConfBreakCorrespondence
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք տողի համապատասխանության խզումը:";

            return LanguageService.IsRussian ?
                "Подтвердите разрыв соответствия строки" :
            "Confirm undo matching";
        }
    }

    public static string ConfBreakCorrespondenceSel
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք նշված տողերի համապատասխանության խզումը:";

            return LanguageService.IsRussian ?
                "Подтвердите разрыв соответствия указанных строк." :
            "Confirm undo matching for selected rows";
        }
    }

    /// <summary>
    /// {0} is placed inside quotes in each language. For example, string.Format(ConfDocDel,
    /// "Invoice 5") gives a prompt with Invoice 5 quoted.
    /// </summary>
    public static string ConfDocDel
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք \"{0}\" փաստաթղթի հեռացնելը";

            return LanguageService.IsRussian ?
            "Подтвердите удаление документа \"{0}\"" :
            "Confirm deleting of \"{0}\" document ";
        }
    }

    /// <summary>
    /// Formatted like ConfDocDel, with the document name quoted at {0}; the Russian text is worded
    /// as a question.
    /// </summary>
    public static string ConfDocDraft
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք \"{0}\" փաստաթղթի սևագիր դարձնելը";

            return LanguageService.IsRussian ?
            "Вы уверены, что хотите сделать данный документ \"{0}\" черновым?" :
            "Confirm making draft of \"{0}\" document ";
        }
    }

    /// <summary>
    /// Formatted with the document name quoted at {0}, the same as ConfDocDel.
    /// </summary>
    public static string ConfDocFullDelete
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք \"{0}\" փաստաթղթի ամբողջովին հեռացնելը: Փաստաթուղթը անվերադարձ կկորի: Շարունակե՞լ:";

            // The English text is two constant pieces joined with +, which form one string with a
            // CR LF break before the question. The Armenian and Russian texts stay on one line.
            return LanguageService.IsRussian ?
                "Подтвердите полное удаление документа \"{0}\". Документ будет безвозвратно утерян. Продолжить?" :
            "Confirm full deleting document \"{0}\". Document will be lost permanently." +
            "\r\nDo you want to continue?";
        }
    }

    /// <summary>
    /// Yes/no question about deleting a backup copy. ConfirmRestore asks the same about restoring
    /// one.
    /// </summary>
    public static string ConfirmBckpDel
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հեռացնե՞լ պատճենը";

            return LanguageService.IsRussian ?
                "Вы хотите удалить копию?" :
                "Delete backup?";
        }
    }

    /// <summary>
    /// Asks whether to delete all selected rows. ConfirmSelectedRowsDelete is a second wording of
    /// the same request.
    /// </summary>
    public static string ConfirmDeleteSelectedRows
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հեռացնե՞լ բոլոր նշված տողերը:";

            return LanguageService.IsRussian ?
                "Удалить помеченные строчки?" :
                "Delete all selected rows?";
        }
    }

    public static string ConfirmRestore
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Վերականգնե՞լ պատճենը";

            return LanguageService.IsRussian ?
                "Восстановить резервную копию?" :
                "Restore backup?";
        }
    }

    /// <summary>
    /// Confirmation for deleting the selected documents. It states no count of documents.
    /// </summary>
    public static string ConfirmSelectedDocsDelete
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատել նշված փաստաթղթերի հեռացումը";

            return LanguageService.IsRussian ?
                "Подтвердите удаление указанных документов." :
                "Confirm deleting of selected documents";
        }
    }

    public static string ConfirmSelectedRowsDelete
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատել նշված տողերի հեռացումը";

            return LanguageService.IsRussian ?
                "Подтвердите удаление помеченных строк" :
                "Confirm deleting selected rows";
        }
    }

    /// <summary>
    /// Formatted like ConfDocDel, with {0} quoted for the document about to be recorded.
    /// </summary>
    public static string ConfProcDrDoc
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք \"{0}\" փաստաթղթի գրանցելը";

            return LanguageService.IsRussian ?
                "Подтвердите проведение документа \"{0}\"" :
                "Confirm recording \"{0}\" document";
        }
    }

    /// <summary>
    /// Multi-document form of ConfProcDrDoc. With no placeholder, it does not say how many
    /// documents are affected.
    /// </summary>
    public static string ConfProcSelDrDoc
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք նշված փաստաթղթերի գրանցելը";

            return LanguageService.IsRussian ?
                "Подтвердите проведение указанных документов" :
                "Confirm recording selected documents";
        }
    }

    /// <summary>
    /// Multi-document form of ConfDocDraft, likewise without a count.
    /// </summary>
    public static string ConfSelDocDraft
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Հաստատեք նշված փաստաթղթերի սևագիր դարձնելը";

            return LanguageService.IsRussian ?
            "Вы уверены, что хотите сделать указанные документы черновыми?" :
            "Confirm making draft of the selected documents";
        }
    }

    /// <summary>
    /// Three-line warning with CR LF breaks in all three languages. {0} comes right before the
    /// words for the selected documents, so a count fits there. For example,
    /// string.Format(ConfSelDocFullDelete, 3) gives "...the 3 selected documents..." in English.
    /// </summary>
    public static string ConfSelDocFullDelete
    {
        get
        {
            // The + joins constant strings, so the Armenian warning is built as one string value
            // with its line breaks in place.
            if (LanguageService.IsArmenian)
                return "ՈՒՇԱԴՐՈՒԹՅՈՒՆ ! ! !\r\n" +
                    "Դուք փորձում եք ամբողջովին հեռացնել նշված փաստաթղթերը:\r\n" +
                    "Նշված {0} փաստաթղթերը անվերադարձ կկորեն: Շարունակե՞լ:";

            return LanguageService.IsRussian ?
                "Внимание!!!\r\n" +
                "Вы пытаетесь полностью удалить указанные документы.\r\n" +
                "Указанные {0} документы будут безвозвратно утеряны. Продолжить?" :
                "ATTENTION ! ! ! \r\n" +
                "After full deleting the selected documents will be lost permanently.\r\n" +
                "Confirm full deleting the {0} selected documents. Do you want to continue?";
        }
    }

    public static string Contacts
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կոնտակտներ";

            return LanguageService.IsRussian ?
                                "Контакты" :
            "Contacts";
        }
    }

    /// <summary>
    /// Label for a contract. ContractDate and Contracts give its date label and its plural caption.
    /// </summary>
    public static string Contract
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Պայմանագիր";

            return LanguageService.IsRussian ?
                "Договор" :
                "Contract";
        }
    }

    public static string ContractDate
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Պայմանագրի ամսաթիվը";

            return LanguageService.IsRussian ?
                "Дата договора" :
                "Contract date";
        }
    }

    public static string Contracts
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Պայմանագրեր";

            return LanguageService.IsRussian ?
                "Договоры партнеров" :
                "Contracts";
        }
    }

    /// <summary>
    /// Command text for converting a database. ConvertedDBName and ConverterLog label the result's
    /// name and the conversion log.
    /// </summary>
    public static string ConvertDB
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոխարկել";

            return LanguageService.IsRussian ?
                "Конвертировать" :
            "Convert";
        }
    }

    public static string ConvertedDBName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոխարկված պահոցի անուն";

            return LanguageService.IsRussian ?
                "Имя конвертированной базы" :
                "Converted Database Name";
        }
    }

    public static string ConverterLog
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Փոխարկման պատմություն";

            return LanguageService.IsRussian ?
            "История конвертации" :
            "Convert Log";
        }
    }

    /// <summary>
    /// Label for a correspondent account. CorrName is the label for that account's name.
    /// </summary>
    public static string CorrAcc
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Թղթակցող հաշիվ";

            return LanguageService.IsRussian ?
            "Корр. счет" :
            "Corr. account";
        }
    }

    public static string CorrName
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Թղթակցող հաշվի անվանում";

            return LanguageService.IsRussian ?
            "Наименование корреспондентского счета" :
            "Corr. name";
        }
    }

    /// <summary>
    /// First of four VAT labels: VAT included, without VAT, with VAT, and a zero rate. Each is
    /// plain text with no figures in it.
    /// </summary>
    public static string CostWithInVAT
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԱՀ-ն այդ թվում";

            return LanguageService.IsRussian ?
                "НДС в том числе" :
                "Including VAT";
        }
    }

    public static string CostWithoutVAT
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Առանց ԱԱՀ";

            return LanguageService.IsRussian ?
                "Без НДС" :
                "Without VAT";
        }
    }

    public static string CostWithVAT
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԱՀ-ով";

            return LanguageService.IsRussian ?
                "С НДС" :
                "With VAT";
        }
    }

    public static string CostZeroVAT
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Զրոյական ԱԱՀ";

            return LanguageService.IsRussian ?
                "Нулевая ставка НДС" :
            "Zero VAT";
        }
    }

    /// <summary>
    /// Plural label for countries; Country below is the singular.
    /// </summary>
    public static string Countries
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Երկրներ";

            return LanguageService.IsRussian ?
                "Страны" :
            "Countries";
        }
    }

    public static string Country
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Երկիր";

            return LanguageService.IsRussian ?
                "Страна" :
            "Country";
        }
    }

    /// <summary>
    /// Label for the product classifier. CPAClassifications is the plural form naming both
    /// classifiers.
    /// </summary>
    public static string CPAClassification
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԴԳՏ/ԱՏԳԱԱ դասակարգիչ";

            return LanguageService.IsRussian ?
                "ОКПД/ТНВЭД классификатор" :
            "CPA classifier";
        }
    }

    public static string CPAClassifications
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "ԱԴԳՏ և ԱՏԳԱԱ դասակարգիչներ";

            return LanguageService.IsRussian ?
                "ОКПД и ТНВЭД классификаторы" :
                "CPA classifiers";
        }
    }

    /// <summary>
    /// General verb for create commands. The Create... properties that follow each add what is
    /// being created.
    /// </summary>
    public static string Create
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծել";

            return LanguageService.IsRussian ?
                                "Создать" : "Create";
        }
    }

    /// <summary>
    /// Command text for making a backup copy. ConfirmRestore and ConfirmBckpDel are the prompts for
    /// using and removing one.
    /// </summary>
    public static string CreateBackup
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծել պահուստային պատճեն";

            return LanguageService.IsRussian ?
                "Создать резервную копию" :
            "Create backup";
        }
    }

    /// <summary>
    /// Text for creating a document from an existing one. It ends in an ellipsis in every language.
    /// </summary>
    public static string CreateBasedOnDoc
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծել փաստաթղթի հիման վրա...";

            return LanguageService.IsRussian ?
                "Создать на основании..." :
            "Create based on ...";
        }
    }

    /// <summary>
    /// Caption for a list of documents that were created.
    /// </summary>
    public static string CreatedDocs
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծված փաստաթղթեր";

            return LanguageService.IsRussian ?
                "Созданные документы" :
            "Created documents";
        }
    }

    /// <summary>
    /// Count label. It names the quantity but holds no number itself.
    /// </summary>
    public static string CreatedDocsCount
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծված փաստաթղթերի քանակ";

            return LanguageService.IsRussian ?
                "Кол-во созданных документов" :
            "Number of created documents";
        }
    }

    public static string CreateDoc
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծել փաստաթուղթ";

            return LanguageService.IsRussian ?
                "Создать документ" :
                "Create document";
        }
    }

    /// <summary>
    /// {0} follows the archive operation's name, after a backquote, a hyphen or a colon depending
    /// on the language. In all three, string.Format(CreatedOnClosingOfYear, x) puts x at the end of
    /// the text.
    /// </summary>
    public static string CreatedOnClosingOfYear
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծված է «Արխիվացում» գործողությամբ` {0}";

            return LanguageService.IsRussian ?
                "Создан в результате \"Архивации\"- {0}" :
                "Created by “Archivation” operation: {0}";
        }
    }

    /// <summary>
    /// Command text for creating an order to a supplier.
    /// </summary>
    public static string CreatePurchaseOrder
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծել պատվեր մատակարարին";

            return LanguageService.IsRussian ?
                "Создать заказ поставщику" :
            "Create order";
        }
    }

    /// <summary>
    /// Progress text shown while stored procedures are being created on the server.
    /// </summary>
    public static string CreatingSPs
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Ստեղծվում են սերվերի վրա հիշված պրոցեդուրաները";

            return LanguageService.IsRussian ?
            "Создание процедур, сохраненных на сервере " :
            "Creating stored procedures";
        }
    }

    /// <summary>
    /// Label for a credential's date. CredentialNumber is the label for its number.
    /// </summary>
    public static string CredentialDate
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Լիազորագրի ամսաթիվ";

            return LanguageService.IsRussian ?
                "Дата доверенности" :
                "Credential date";
        }
    }

    public static string CredentialNumber
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Լիազորագրի համար";

            return LanguageService.IsRussian ?
                "Номер доверенности" :
                "Credential number";
        }
    }

    /// <summary>
    /// Accounting label for credit.
    /// </summary>
    public static string Credit
    {
        get
        {
            if (LanguageService.IsArmenian)
                return "Կրեդիտ";

            return LanguageService.IsRussian ?
                "Кредит" :
                "Credit";
        }
    }
}
