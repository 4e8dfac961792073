/*
 * Supplies user-facing interface texts in Armenian, Russian and English, each exposed as a static
 * read-only string property. Every getter declares three compile-time constant literals and picks
 * one by reading the IsArmenian and IsRussian flags imported from LanguageService, so the language
 * is chosen at each read rather than once. Armenian is tested first, Russian second, and English
 * is returned whenever neither flag is set. The class keeps no state of its own. Some texts are
 * string.Format templates with numbered placeholders, some are prefixes meant to have more text
 * appended, and a few carry an embedded CRLF line break.
 */
using static QuataVik.SME.Common.LanguageService;

namespace QuataVik.SME.Common;

public static partial class Resources
{
    /// <summary>
    /// Caption for an invalid-document error. Like every getter here, it reads the language flags
    /// on each access, so a language switch made while the program runs shows up on the next read
    /// with nothing to refresh or reset in this class.
    /// </summary>
    public static string CBInvalidDocPasses
    {
        get
        {
            // The three values are const literals, so the runtime interns them. Each read returns
            // the same string instance instead of allocating a new one, and comparing two reads
            // with == is cheap.
            const string armenian = "Սխալ փաստաթուղթ";
            const string russian = "Неверный документ";
            const string english = "Wrong document";
            // IsArmenian is checked before IsRussian, so Armenian wins if both flags are true.
            // When neither flag is true the English text is returned, which makes English the
            // fallback for any other language setting.
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Validation message for a currency mismatch between two accounts. The Armenian and Russian
    /// texts speak of the payer's and the payee's settlement accounts, while the English text
    /// speaks of debit and credit currencies; the sense is the same, but the wording is not a
    /// literal match.
    /// </summary>
    public static string ValidDbCrCurrs
    {
        get
        {
            const string armenian = "Վճարողի և ստացողի հաշվարկային հաշիվների արժույթները տարբերվում են";
            const string russian = "Валюты банковских счетов плательщика и получателя отличаются";
            const string english = "Debit and Credit currencies do not match";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Plural caption for a group of statuses; the three properties after it hold the names of
    /// single statuses. The Russian text is singular, while the other two are plural.
    /// </summary>
    public static string LegalStatuses
    {
        get
        {
            const string armenian = "Իրավաբանական կարգավիճակներ";
            const string russian = "Юридический статус";
            const string english = "Legal statuses";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Status name for a legal entity, paired with FizPerson and PrivateEntity as the other two
    /// status names.
    /// </summary>
    public static string LegalEntity
    {
        get
        {
            const string armenian = "Իրավաբանական անձ";
            const string russian = "Юридическое лицо";
            const string english = "Legal Entity";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Natural-person status. The property name stays as written, while all three texts name a
    /// natural person.
    /// </summary>
    public static string FizPerson
    {
        get
        {
            const string armenian = "Ֆիզիկական անձ";
            const string russian = "Физическое лицо";
            const string english = "Natural Person";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Status name for an individual entrepreneur; the English text calls it a private
    /// entrepreneur.
    /// </summary>
    public static string PrivateEntity
    {
        get
        {
            const string armenian = "Անհատ ձեռներեց";
            const string russian = "Предприниматель";
            const string english = "Private Entrepreneur";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for the residency choice; Resident and NotResident below supply the two values shown
    /// under it.
    /// </summary>
    public static string Residency
    {
        get
        {
            const string armenian = "Ռեզիդենտություն";
            const string russian = "Резидентность";
            const string english = "Residence";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string Resident
    {
        get
        {
            const string armenian = "Ռեզիդենտ";
            const string russian = "Резидент";
            const string english = "Resident";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// The negative form is two words in Armenian, one word in Russian and hyphenated in English.
    /// Code that tests a displayed status must therefore compare it with this property's current
    /// value, never with one fixed literal.
    /// </summary>
    public static string NotResident
    {
        get
        {
            const string armenian = "Ոչ ռեզիդենտ";
            const string russian = "Нерезидент";
            const string english = "Non-Resident";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Plural caption for a list of identity-document kinds.
    /// </summary>
    public static string IDDocTypes
    {
        get
        {
            const string armenian = "Անձը հաստատող փաստաթղթի տեսակներ";
            const string russian = "Документы, удостоверяющие личность";
            const string english = "ID document types";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string DeathCertificate
    {
        get
        {
            const string armenian = "Մահվան վկայական";
            const string russian = "Свидетельство о смерти";
            const string english = "";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Label for a device's model name, shown next to the OperatingSystem label below.
    /// </summary>
    public static string DeviceModel
    {
        get
        {
            const string armenian = "Սարքի մոդել";
            const string russian = "Модель оборудования";
            const string english = "Device model";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Inside this class the simple name OperatingSystem resolves to this string property rather
    /// than to System.OperatingSystem. Code added here that needs the platform type has to qualify
    /// it with System.
    /// </summary>
    public static string OperatingSystem
    {
        get
        {
            const string armenian = "Օպերացիոն համակարգ";
            const string russian = "Операционная система";
            const string english = "Operating system";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// The displayed word is a plain "Cancel" in every language; the payment context exists only in
    /// the property name, so the label fits any button.
    /// </summary>
    public static string CancelPayment
    {
        get
        {
            const string armenian = "Չեղարկել";
            const string russian = "Отмена";
            const string english = "Cancel";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Like CancelPayment, the text is a bare verb ("Sign") with no mention of payments.
    /// </summary>
    public static string SignPayment
    {
        get
        {
            const string armenian = "Ստորագրել";
            const string russian = "Подписать";
            const string english = "Sign";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Short prompt for picking a bank.
    /// </summary>
    public static string ChooseBank
    {
        get
        {
            const string armenian = "Ընտրել բանկը";
            const string russian = "Выбрать банк";
            const string english = "Select bank";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// In Russian and English the text ends with a colon, so a list of banks can follow directly.
    /// The Armenian text has no trailing colon, so the three end differently.
    /// </summary>
    public static string DirectlyAccessibleBanks
    {
        get
        {
            const string armenian = "Հետևյալ բանկերի հետ հնարավոր է ՀԾ համակարգերից ուղիղ աշխատանք";
            const string russian = "Прямая работа из АС систем возможна со следующими банками:";
            const string english = "Direct work from AS systems is possible with the following banks:";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Informational sentence about working with several banks at once. Only the Russian version
    /// opens with a capitalised label and stresses a word in capitals; the other two are plain
    /// sentences.
    /// </summary>
    public static string IBInfoMessage
    {
        get
        {
            const string armenian = "ՀԾ համակարգերից հնարավոր է միաժամանակ աշխատել մի քանի բանկերի հետ։";
            const string russian = "МУЛЬТИБАНКИНГ - Из систем AS возможна одновременная работа с РАЗНЫМИ банками.";
            const string english = "From the AS system, it is possible to work simultaneously with different banks․";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for a list of providing banks. The Russian and English texts name the
    /// AS-InternetBank service, while the Armenian text describes direct integration instead.
    /// </summary>
    public static string InternetBankProviderBanks
    {
        get
        {
            const string armenian = "Ուղիղ համակցում տրամադրող բանկեր";
            const string russian = "Банки, предоставляющие AS-InternetBank";
            const string english = "Banks providing AS-InternetBank";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Headline sentence inviting the user to work with a bank directly from the system.
    /// </summary>
    public static string DirectBankingFromQuataVik
    {
        get
        {
            const string armenian = "Աշխատեք Ձեր բանկի հետ անմիջապես ՀԾ համակարգից";
            const string russian = "Работайте с вашим банком напрямую из системы AS";
            const string english = "Work with your bank directly from the AS system";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for exporting a payment order. WGPaymentExport below is the matching caption for
    /// salary payments.
    /// </summary>
    public static string PayOrderExport
    {
        get
        {
            const string armenian = "Վճարման հանձնարարագրի արտահանում";
            const string russian = "Экспорт Платежного поручения";
            const string english = "Payment order export";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Export caption for salary payments.
    /// </summary>
    public static string WGPaymentExport
    {
        get
        {
            const string armenian = "Աշխատավարձի վճարումների արտահանում";
            const string russian = "Экспорт зарплатных выплат";
            const string english = "Export of salary payments";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Describes online viewing of statements and balances. It pairs with
    /// ImportAndProcessTransactions below as a second feature line.
    /// </summary>
    public static string ViewStatementsAndBalances
    {
        get
        {
            const string armenian = "Քաղվածքի և մնացորդների օնլայն դիտում";
            const string russian = "Онлайн просмотр выписки и остатков";
            const string english = "Online view of statements and balances";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Feature line covering statement import and automatic transaction processing.
    /// </summary>
    public static string ImportAndProcessTransactions
    {
        get
        {
            const string armenian = "Քաղվածքի ներմուծում և գործարքների ավտոմատ մշակում";
            const string russian = "Импорт выписки и автоматическая обработка транзакций";
            const string english = "Import statement and automatic processing of transactions";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Format template with one placeholder for a bank name. In English,
    /// string.Format(IntegrationWithBankIsNotAvailable, "X") yields "Integration with X bank is not
    /// possible at the moment.". Calling it without an argument throws a FormatException, and a
    /// null argument leaves the slot empty.
    /// </summary>
    public static string IntegrationWithBankIsNotAvailable
    {
        get
        {
            const string armenian = "{0} բանկի հետ այս պահին համակցում հնարավոր չէ";
            const string russian = "Интеграция с {0} банком в данный момент невозможна.";
            const string english = "Integration with {0} bank is not possible at the moment.";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Two-sentence-style notice split by a hard CRLF. Every language breaks the line at the same
    /// point in its sense, so a label showing it always wraps there whatever its width.
    /// </summary>
    public static string ManageBankTransactionsDirectlyFromQuataVik
    {
        get
        {
            // The \r\n is part of the constant. Trimming or joining these lines would change where
            // the text wraps in every place it is shown.
            const string armenian =
                "Դուք կարող եք արտահանել և ստորագրել փոխանցումները, ինչպես նաև ներմուծել\r\nքաղվածքներն անմիջապես ՀԾ-Հաշվապահ համակարգից։";
            const string russian =
                "Вы можете экспортировать и подписывать переводы, а также импортировать\r\nвыписки напрямую из системы AS-Accountant.";
            const string english =
                "You can export and sign transfers, as well as import\r\nstatements directly from the AS-Accountant system.";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for opening the list of online licences.
    /// </summary>
    public static string ShowOnlineLicenses
    {
        get
        {
            const string armenian = "Դիտել առցանց լիցենզիաները";
            const string russian = "Просмотр онлайн-лицензий";
            const string english = "View online licenses";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }


    /// <summary>
    /// Message for a document that cannot be cancelled; it pairs with the deletion messages that
    /// follow.
    /// </summary>
    public static string PayDocCantBeCanceled
    {
        get
        {
            const string armenian = "Փաստաթուղթը ենթակա չէ չեղարկման";
            const string russian = "Документ не подлежит аннулированию";
            const string english = "Document cannot be canceled";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Plural form of the deletion refusal. PayDocCantBeRemoved below is the singular form, and the
    /// two names differ by a single letter, so the caller has to pick the one that matches the
    /// number of documents.
    /// </summary>
    public static string PayDocsCantBeRemoved
    {
        get
        {
            const string armenian = "Փաստաթղթերը ենթակա չեն հեռացման";
            const string russian = "Документы удалению не подлежат";
            const string english = "Documents cannot be deleted";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Singular deletion refusal, the counterpart of PayDocsCantBeRemoved.
    /// </summary>
    public static string PayDocCantBeRemoved
    {
        get
        {
            const string armenian = "Փաստաթուղթը ենթակա չէ հեռացման";
            const string russian = "Документ удалению не подлежат";
            const string english = "Document cannot be deleted";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Worded as a yes/no question in all three languages, so it fits a confirmation prompt where
    /// the user decides whether to go on after the document has already reached the bank.
    /// </summary>
    public static string DocumentAlreadySentToBank
    {
        get
        {
            const string armenian = "Փաստաթուղթն արդեն ուղարկվել է բանկ: Շարունակե՞լ:";
            const string russian = "Документ уже отправлен в банк. Хотите продолжить?";
            const string english = "The document has been sent to the bank. Do You want to continue? ";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Action label for sending a document to the bank.
    /// </summary>
    public static string SendToBank
    {
        get
        {
            const string armenian = "Ուղարկել բանկ";
            const string russian = "Отправить в банк";
            const string english = "Send to bank";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Status word for an active connection; IBDisconnected below is its opposite, and the two are
    /// meant to be shown in the same place.
    /// </summary>
    public static string IBConnected
    {
        get
        {
            const string armenian = "Միացված է";
            const string russian = "Подключен";
            const string english = "Connected";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Status word for a closed connection.
    /// </summary>
    public static string IBDisconnected
    {
        get
        {
            const string armenian = "Անջատված է";
            const string russian = "Отключен";
            const string english = "Disconnected";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Prefix rather than a full sentence: each version ends with a separator and a trailing space.
    /// In English, EInvoicingError + "timeout" gives "e-invoicing error: timeout", so the caller
    /// appends the detail directly, without adding its own space.
    /// </summary>
    public static string EInvoicingError
    {
        get
        {
            const string armenian = "e-invoicing սխալ․ ";
            const string russian = "Ошибка e-invoicing: ";
            const string english = "e-invoicing error: ";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Status text for a document removed from the bank side.
    /// </summary>
    public static string RemovedFromBank
    {
        get
        {
            const string armenian = "Հեռացվել է բանկից";
            const string russian = "Удалено из банка";
            const string english = "Removed from bank";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Export caption for an XML format that includes passport data. The Armenian and Russian texts
    /// name AS-InternetBank, while the English text says Internet Bank.
    /// </summary>
    public static string ExportXMLPassPayToIBankFormat
    {
        get
        {
            const string armenian = "Արտահանել XML անձնագրային տվյալներով ՀԾ-ԻնտերնետԲանկի ֆորմատով";
            const string russian = "Экспорт в XML с паспортными данными в формате AS-InternetBank";
            const string english = "Export to XML in Internet Bank’s format with passport data";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption built as "accounts - Partner", with a hyphen separating the general term from the
    /// partner qualifier in every language.
    /// </summary>
    public static string ReconciliationAccountsForPartners
    {
        get
        {
            const string armenian = "Փոխհաշվարկի հաշիվներ - Գործընկեր";
            const string russian = "Счета взаиморасчетов - Партнер";
            const string english = "Mutual settlement accounts - Partner";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Two-part column caption with the parts separated by a slash.
    /// </summary>
    public static string CodeName
    {
        get
        {
            const string armenian = "Կոդ/Անվանում";
            const string russian = "Код/Наименование";
            const string english = "Code/Name";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// CommissionMemberName1 and CommissionMemberName2 differ only in the trailing digit, as do the
    /// two position captions after them. Each pair labels the fields for the first and second
    /// committee member.
    /// </summary>
    public static string CommissionMemberName1
    {
        get
        {
            const string armenian = "Հանձնաժողովի անդամի Ա.Ա.Հ. 1";
            const string russian = "ФИО члена комиссии 1";
            const string english = "Committee member name 1";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string CommissionMemberName2
    {
        get
        {
            const string armenian = "Հանձնաժողովի անդամի Ա.Ա.Հ. 2";
            const string russian = "ФИО члена комиссии 2";
            const string english = "Committee member name 2";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string CommissionMemberPosition1
    {
        get
        {
            const string armenian = "Հանձնաժողովի անդամի պաշտոն 1";
            const string russian = "Должность члена комиссии 1";
            const string english = "Committee member position 1";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Position caption for the second committee member, the partner of CommissionMemberPosition1.
    /// </summary>
    public static string CommissionMemberPosition2
    {
        get
        {
            const string armenian = "Հանձնաժողովի անդամի պաշտոն 2";
            const string russian = "Должность члена комиссии 2";
            const string english = "Committee member position 2";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for a price stated in a foreign currency.
    /// </summary>
    public static string CurrPrice
    {
        get
        {
            const string armenian = "Գին արժույթով";
            const string russian = "Цена в валюте";
            const string english = "Price in currency";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// One of four "in words" balance captions that form a two-by-two set: start or end balance,
    /// each in plain form or with a Curr suffix for the currency amount. The Armenian texts use
    /// abbreviations that end with a period-like mark.
    /// </summary>
    public static string EndRemInWords
    {
        get
        {
            const string armenian = "Վերջ․ մնացորդ բառերով";
            const string russian = "Конечный остаток прописью";
            const string english = "Closing balance in words";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Closing balance in words, for the currency amount.
    /// </summary>
    public static string EndRemInWordsCurr
    {
        get
        {
            const string armenian = "Վերջ․ մնացորդ արժույթով բառերով";
            const string russian = "Конечный остаток в валюте прописью";
            const string english = "Closing balance in currency in words";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Opening balance in words, plain form.
    /// </summary>
    public static string StartRemInWords
    {
        get
        {
            const string armenian = "Սկզբ. մնացորդ բառերով";
            const string russian = "Начальный остаток прописью";
            const string english = "Initial balance in words";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Opening balance in words, currency form; it completes the set of four.
    /// </summary>
    public static string StartRemInWordsCurr
    {
        get
        {
            const string armenian = "Սկզբ. մնացորդ արժույթով բառերով";
            const string russian = "Начальный остаток в валюте прописью";
            const string english = "Initial balance in currency in words";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// The four VAT total captions form another two-by-two set. One axis is "(VAT)" versus "with
    /// VAT", the other is the plain amount versus the Curr-suffixed currency amount.
    /// </summary>
    public static string TotalSumCurrVAT
    {
        get
        {
            const string armenian = "Ընդհանուր գումար (ԱԱՀ) արժույթով";
            const string russian = "Общая сумма (НДС) в валюте";
            const string english = "Total Amount (VAT) in currency";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Total with VAT, expressed in currency.
    /// </summary>
    public static string TotalSumCurrWithVAT
    {
        get
        {
            const string armenian = "Ընդհանուր գումար ԱԱՀ-ով արժույթով";
            const string russian = "Общая сумма  с НДС в валюте";
            const string english = "Total Amount with VAT in currency";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Plain-amount counterpart of TotalSumCurrVAT.
    /// </summary>
    public static string TotalSumVAT
    {
        get
        {
            const string armenian = "Ընդհանուր գումար (ԱԱՀ)";
            const string russian = "Общая сумма (НДС)";
            const string english = "Total Amount (VAT)";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Plain-amount counterpart of TotalSumCurrWithVAT.
    /// </summary>
    public static string TotalSumWithVAT
    {
        get
        {
            const string armenian = "Ընդհանուր գումար ԱԱՀ-ով";
            const string russian = "Общая сумма  с НДС";
            const string english = "Total Amount with VAT";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Variance expressed in words. The Curr variant below adds "in currency", following the same
    /// naming pattern as the balance captions.
    /// </summary>
    public static string VarianceSummInWords
    {
        get
        {
            const string armenian = "Շեղում բառերով";
            const string russian = "Отклонение прописью";
            const string english = "Variance in words";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Currency form of the variance-in-words caption.
    /// </summary>
    public static string VarianceSummInWordsCurr
    {
        get
        {
            const string armenian = "Շեղում արժույթով բառերով";
            const string russian = "Отклонение в валюте прописью";
            const string english = "Variance in currency in words";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for sending documents created offline.
    /// </summary>
    public static string OfflineDocsSending
    {
        get
        {
            const string armenian = "Օֆլայն փաստաթղթերի ուղարկում";
            const string russian = "Отправка офлайн-документов";
            const string english = "Sending offline documents";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Retention-period label whose unit, days, is written in the text itself in every language, so
    /// any value shown next to it is read as a day count.
    /// </summary>
    public static string OfflineDocumentsKeepDaysCount
    {
        get
        {
            const string armenian = "Օֆլայն փաստաթղթերի պահպանման ժամկետ (օր)";
            const string russian = "Срок хранения документов в офлайн режиме (день)";
            const string english = "Offline document retention period (days)";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Success message; WorkCompletedWithErrors below is the failure counterpart.
    /// </summary>
    public static string WorkCompletedSuccess
    {
        get
        {
            const string armenian = "Աշխատանքի բարեհաջող ավարտ";
            const string russian = "Успешное завершение работы";
            const string english = "The work completed successfully";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Contains a CRLF, and in Russian and English it ends with a colon with no trailing space. In
    /// English, appending "File not found" yields "Work completed.\r\nErrors:File not found", so a
    /// caller that wants spacing or a further line break has to add it itself.
    /// </summary>
    public static string WorkCompletedWithErrors
    {
        get
        {
            const string armenian = "Աշխատանքի ավարտ:\r\nԱռկա են սխալներ";
            const string russian = "Окончание работы.\r\nОшибки:";
            const string english = "Work completed.\r\nErrors:";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Notice that the 32-bit build of the program is required.
    /// </summary>
    public static string Requiredx32VersionOfProgram
    {
        get
        {
            const string armenian = "Անհրաժեշտ է օգտագործել համակարգի 32-բիթ տարբերակը";
            const string russian = "Требуется 32-битная версия программы";
            const string english = "A 32-bit version of the program is required.";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for choosing how a check is performed. CheckOnlyAsking, NoCheck and StrictCheck hold
    /// the displayed option texts.
    /// </summary>
    public static string CheckMode
    {
        get
        {
            const string armenian = "Ստուգման եղանակ";
            const string russian = "Метод проверки";
            const string english = "Check method";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// The displayed text is "Warn" (or its translation); the property name is kept as written.
    /// </summary>
    public static string CheckOnlyAsking
    {
        get
        {
            const string armenian = "Զգուշացնել";
            const string russian = "Предупреждать";
            const string english = "Warn";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Template whose {0} is directly followed by the next word with no space in all three
    /// languages, so the argument must bring its own separator. In English,
    /// string.Format(EInvoicingClassifierCheckLevel, "\r\n") gives "e-invoicing export classifier
    /// \r\ncheck level", while an empty argument gives "e-invoicing export classifier check level"
    /// on one line.
    /// </summary>
    public static string EInvoicingClassifierCheckLevel
    {
        get
        {
            const string armenian = "ԱՏԳԱԱ դասակարգչի ստուգում {0}e-invoicing արտահանելիս";
            const string russian = "Проверка классификатора ТНВЭД {0}при экспорте в e-Invoicing";
            const string english = "e-invoicing export classifier {0}check level";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Option text for skipping the check, one of the three check-mode options.
    /// </summary>
    public static string NoCheck
    {
        get
        {
            const string armenian = "Չստուգել";
            const string russian = "Не проверять";
            const string english = "Do not check";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Option text for the strict check level.
    /// </summary>
    public static string StrictCheck
    {
        get
        {
            const string armenian = "Ստուգել խիստ";
            const string russian = "Проверять строго";
            const string english = "Check strictly";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Message for an incorrect settlement account.
    /// </summary>
    public static string SettlAccountNotExist
    {
        get
        {
            const string armenian = "Հաշվարկային հաշիվը սխալ է";
            const string russian = "Неверный расчетный счет";
            const string english = "Incorrect settlement account";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for a count of marks.
    /// </summary>
    public static string MarksCount
    {
        get
        {
            const string armenian = "Դրոշմանիշերի քանակ";
            const string russian = "Количество маркировок";
            const string english = "Number of marks";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Label for a verification number.
    /// </summary>
    public static string VerificationNumber
    {
        get
        {
            const string armenian = "Ստուգիչ համար";
            const string russian = "Проверочный номер";
            const string english = "Verification number";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Template that wraps {0} in escaped double quotes. In English,
    /// string.Format(ParamValuesByUsers, "Rounding") gives "\"Rounding\" parameter values by
    /// users", so the caller passes the bare parameter name without quotes.
    /// </summary>
    public static string ParamValuesByUsers
    {
        get
        {
            const string armenian = "\"{0}\" պարամետրի արժեքները` ըստ օգտագործողների ";
            const string russian = "Значения параметров \"{0}\" по пользователям";
            const string english = "\"{0}\" parameter values by users";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Column or field caption for a default value.
    /// </summary>
    public static string DefaultValue
    {
        get
        {
            const string armenian = "Լռելյայն արժեք";
            const string russian = "Значение по умолчанию";
            const string english = "Default value";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Notice that a setting takes effect only on the next start of the program; the Russian and
    /// English texts end with an exclamation mark.
    /// </summary>
    public static string ChangeAffectAfterNextRun
    {
        get
        {
            const string armenian = "Փոփոխությունը կկատարվի համակարգի հաջորդ աշխատանքի (վերագործարկման) ժամանակ";
            const string russian = "Изменения вступят в силу после следующего запуска программы!";
            const string english = "Change will affect after next program run!";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string TreeDef
    {
        get
        {
            const string armenian = "Օժանդակ տեղեկատու";
            const string russian = "Дерево";
            const string english = "Accessory directory";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string FinMobile
    {
        get
        {
            const string armenian = "ՖինՄոբայլ";
            const string russian = "FinMobile";
            const string english = "FinMobile";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Template with two placeholders that keep the same order, {0} then {1}, in all three
    /// languages. In English, string.Format(VersionChangeFromXToY, "A", "B") gives "Version change
    /// from A to B", so callers pass the old value first and the new one second.
    /// </summary>
    public static string VersionChangeFromXToY
    {
        get
        {
            const string armenian = "Անցում {0} տարբերակից {1} տարբերակի";
            const string russian = "Переход с версии {0} на {1}";
            const string english = "Version change from {0} to {1}";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string WrongPrintTemplate
    {
        get
        {
            const string armenian = "\"{0}\" փաստաթղթի \"{1}\" տպելու ձևանմուշը բացակայում է համակարգում";
            const string russian = "\"{0}\" փաստաթղթի \"{1}\" տպելու ձևանմուշը բացակայում է համակարգում";
            const string english = "\"{0}\" փաստաթղթի \"{1}\" տպելու ձևանմուշը բացակայում է համակարգում";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for a name field that holds the English form of a name.
    /// </summary>
    public static string NameEn
    {
        get
        {
            const string armenian = "Անվանում (անգլերեն)";
            const string russian = "Наименование (английский)";
            const string english = "Name (english)";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// The property names use "Unbound", while every displayed text speaks of calculated columns.
    /// UnboundColumn below is the singular form and WorkWithUnboundColumns the related action
    /// caption.
    /// </summary>
    public static string UnboundColumns
    {
        get
        {
            const string armenian = "Հաշվարկվող սյուներ";
            const string russian = "Вычисляемые столбцы";
            const string english = "Calculated columns";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string WorkWithUnboundColumns
    {
        get
        {
            const string armenian = "Հաշվարկվող սյուների հետ աշխատանք";
            const string russian = "Работа с вычисляемыми столбцами";
            const string english = "Work with calculated columns";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for where a column is shown: the text states that it goes after the column the user
    /// picks.
    /// </summary>
    public static string ShowPosition
    {
        get
        {
            const string armenian = "Ցուցադրման դիրք (նշված սյունից հետո)";
            const string russian = "Позиция отображения (после указанного столбца)";
            const string english = "Display position (after the specified column)";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Type-name caption for numeric values, listed alongside Boolean, String, DateTime and
    /// DateTimeWithHours as the choices of value type.
    /// </summary>
    public static string NumberWord
    {
        get
        {
            const string armenian = "Թվային";
            const string russian = "Число";
            const string english = "Number";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Inside this class the simple name Boolean resolves to this property, not to System.Boolean.
    /// The keyword bool is unaffected.
    /// </summary>
    public static string Boolean
    {
        get
        {
            const string armenian = "Բուլյան (այո/ոչ)";
            const string russian = "Булевое значение (да/нет)";
            const string english = "Boolean (yes/no)";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Inside this class the simple name String means this property, so String.Format or
    /// String.Empty written here would not compile; the lowercase keyword string, as used in every
    /// declaration in this class, still refers to System.String.
    /// </summary>
    public static string String
    {
        get
        {
            const string armenian = "Տեքստային";
            const string russian = "Строка";
            const string english = "String";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Singular of UnboundColumns.
    /// </summary>
    public static string UnboundColumn
    {
        get
        {
            const string armenian = "Հաշվարկվող սյուն";
            const string russian = "Вычисляемый столбец";
            const string english = "Calculated column";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }


    /// <summary>
    /// This property hides System.DateTime for unqualified use inside this class, so date code
    /// added here has to write System.DateTime. The text names a date-only value type;
    /// DateTimeWithHours below adds the time.
    /// </summary>
    public static string DateTime
    {
        get
        {
            const string armenian = "Ամսաթվային";
            const string russian = "Дата";
            const string english = "Date";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string Names
    {
        get
        {
            const string armenian = "Անվանումներ";
            const string russian = "Наименования";
            const string english = "Names";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Date-with-time variant of the DateTime type caption.
    /// </summary>
    public static string DateTimeWithHours
    {
        get
        {
            const string armenian = "Ամսաթվային (ժամով)";
            const string russian = "Дата (со временем)";
            const string english = "Date (with time)";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Paired with Internal below as two opposite option texts.
    /// </summary>
    public static string External
    {
        get
        {
            const string armenian = "Արտաքին";
            const string russian = "Внешний";
            const string english = "External";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    public static string Internal
    {
        get
        {
            const string armenian = "Ներքին";
            const string russian = "Внутренний";
            const string english = "Internal";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Short marker beginning with '#'. The Russian and English values are identical, so only the
    /// Armenian flag changes what this getter returns.
    /// </summary>
    public static string UnboundErrorObjectValue
    {
        get
        {
            const string armenian = "#Սխալ";
            const string russian = "#Err";
            const string english = "#Err";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Language-neutral join template: the three constants are equal, so the flags never change the
    /// result. string.Format(ColumnNameWithParts, "Amount", "AMD") gives "Amount - AMD".
    /// </summary>
    public static string ColumnNameWithParts
    {
        get
        {
            const string armenian = "{0} - {1}";
            const string russian = "{0} - {1}";
            const string english = "{0} - {1}";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Confirmation question that quotes the operation name through {0}. In English,
    /// string.Format(PerformՕperationQuestion, "Delete") gives "Perform operation \"Delete\" ?".
    /// </summary>
    public static string PerformՕperationQuestion
    {
        get
        {
            const string armenian = "Կատարե՞լ \"{0}\" գործողությունը";
            const string russian = "Выполнить операцию \"{0}\"?";
            const string english = "Perform operation \"{0}\" ?";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Confirmation question whose {0} is shown inside quotes after the tax-code label. In English,
    /// string.Format(DisconnectEInvoicingSystem, "123") ends with "Tax code - \"123\"".
    /// </summary>
    public static string DisconnectEInvoicingSystem
    {
        get
        {
            const string armenian = "Անջատե՞լ կապը e-invoicing համակարգի հետ. ՀՎՀՀ - \"{0}\"";
            const string russian = "Отключиться от системы e-invoicing? ИНН - \"{0}\"";
            const string english = "Disconnect e-invoicing system ? Tax code - \"{0}\"";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Template with one quoted placeholder for the name of a grouping column that is not
    /// displayed.
    /// </summary>
    public static string ColumnNotFound
    {
        get
        {
            const string armenian = " Խմբավորման \"{0}\" սյունը ցուցադրված չէ";
            const string russian = "Столбец группировки \"{0}\" не отображается.";
            const string english = "Grouping column \"{0}\" is not displayed.";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Instruction to scan a QR code and install the mobile app.
    /// </summary>
    public static string ScanQRAandInstallMobileApp
    {
        get
        {
            const string armenian = "Սկանավորեք QR կոդը և տեղադրեք մոբայլ հավելվածը:";
            const string russian = "Сканируйте QR-код и установите мобильное приложение.";
            const string english = "Scan the QR code and install the mobile app.";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Caption for the archiving feature. The properties that follow it label the fields, progress
    /// messages and actions of that feature.
    /// </summary>
    public static string Archive
    {
        get
        {
            const string armenian = "Արխիվացում";
            const string russian = "Архивация";
            const string english = "Archive";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// The first and second database each have a name caption and a comment caption, giving four
    /// labels in all. The English texts for the second database use the possessive form, while
    /// those for the first do not.
    /// </summary>
    public static string ArchivationFirstDBName
    {
        get
        {
            const string armenian = "Առաջին ՏՊ-ի անվանում";
            const string russian = "Наименование 1-ой БД";
            const string english = "First database name";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Comment caption for the first database.
    /// </summary>
    public static string ArchivationFirstDBComment
    {
        get
        {
            const string armenian = "Առաջին ՏՊ-ի մեկնաբանություն";
            const string russian = "Комментарий 1-ой БД";
            const string english = "First database comment";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Comment caption for the second database.
    /// </summary>
    public static string ArchivationSecondDBComment
    {
        get
        {
            const string armenian = "Երկրորդ ՏՊ-ի մեկնաբանություն";
            const string russian = "Комментарий 2-ой БД";
            const string english = "Second database’s comment";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Name caption for the second database.
    /// </summary>
    public static string ArchivationSecondDBName
    {
        get
        {
            const string armenian = "Երկրորդ ՏՊ-ի անվանում";
            const string russian = "Наименование 2-ой БД";
            const string english = "Second database’s name";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Heading for the archiving results.
    /// </summary>
    public static string ArchivationResults
    {
        get
        {
            const string armenian = "Արխիվացման արդյունքներ";
            const string russian = "Результаты архивации БД";
            const string english = "Archivation results";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Progress message shown when archiving starts.
    /// </summary>
    public static string ArchivationStart
    {
        get
        {
            const string armenian = "Արխիվացման սկիզբ";
            const string russian = "Начало архивации БД";
            const string english = "Archivation start";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Final message for a successful archiving run.
    /// </summary>
    public static string ArchivationSuccessful
    {
        get
        {
            const string armenian = "Արխիվացումն անցավ բարեհաջող";
            const string russian = "Архивация базы прошла успешно";
            const string english = "Archivation successfully completed";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Progress template whose {0} is the database name, shown inside quotes. In English,
    /// string.Format(ArchivationDBCreation, "Archive1") gives "Creating database \"Archive1\"".
    /// </summary>
    public static string ArchivationDBCreation
    {
        get
        {
            const string armenian = "\"{0}\" տվյալների պահոցի ստեղծում";
            const string russian = "Создание базы данных \"{0}\"";
            const string english = "Creating database \"{0}\"";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Action caption for creating the first database; CreateSecondDb below is the matching caption
    /// for the second one.
    /// </summary>
    public static string CreateFirstDb
    {
        get
        {
            const string armenian = "Ստեղծել առաջին ՏՊ-ն";
            const string russian = "Создать первый БД";
            const string english = "Create first DB";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }

    /// <summary>
    /// Action caption for creating the second database.
    /// </summary>
    public static string CreateSecondDb
    {
        get
        {
            const string armenian = "Ստեղծել երկրորդ ՏՊ-ն";
            const string russian = "Создать второй БД";
            const string english = "Create second DB";
            return IsArmenian ? armenian : (IsRussian ? russian : english);
        }
    }
}
