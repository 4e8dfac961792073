/*
 * Maps a culture name to fixed display text in Armenian, Russian or English for online banking
 * screens: field labels, document and state names, prompts and a few messages with format
 * placeholders. Most methods switch on the string and return a literal for "hy-AM" or "ru-RU",
 * with English as the default branch. A handful ignore the argument or test only for Armenian. All
 * members are static, hold no shared state and have no side effects, so they can be called in any
 * order and from any thread. Adding a language therefore means adding a case to each method
 * separately.
 */
namespace QuataVik.OnlineBanking.Common.Resources;

internal static partial class Resources
{
    /// <summary>
    /// Returns the label text for a merchant's name. Matching uses exact, case-sensitive equality
    /// on the whole culture name. "hy-AM" and "ru-RU" get their own text, while "hy-am", "hy",
    /// "ru", an empty string or null all fall to the English default. A C# string switch with no
    /// matching case and no null case simply takes default and does not throw.
    /// </summary>
    internal static string GetField_MerchantTransaction_MerchantName(string language)
    {
        // Only the two listed cultures are tested here. Any culture not listed, such as "de-DE",
        // quietly shows English instead of failing.
        switch (language)
        {
            case "hy-AM":
                return "Սպասարկման կետի անվանում";
            case "ru-RU":
                return "Имя торгового эквайринга";
            default:
                return "Merchant Name";
        }
    }
    /// <summary>
    /// Uses the same three-way pattern as the merchant name label. The English default is also what
    /// every unlisted culture sees.
    /// </summary>
    internal static string GetField_MerchantTransaction_CardNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Քարտի համար";
            case "ru-RU":
                return "Номер карты";
            default:
                return "Card Number";
        }
    }
    internal static string GetField_MerchantTransaction_CardTypeName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Քարտի տիպ";
            case "ru-RU":
                return "Тип карты";
            default:
                return "Card Type";
        }
    }
    /// <summary>
    /// Each culture's text is an independent literal. Editing one translation leaves the other two
    /// untouched, so a wording change has to be made in each branch that needs it.
    /// </summary>
    internal static string GetField_MerchantTransaction_CardBelongingType(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Քարտի թողարկող";
            case "ru-RU":
                return "Эмитент карты";
            default:
                return "Card Belonging Type";
        }
    }
    /// <summary>
    /// All three branches return the same abbreviation "RRN", so the output is identical for any
    /// language value, null included. Because the switch keeps the same shape as its siblings, a
    /// translated text can go into one case without restructuring the method.
    /// </summary>
    internal static string GetField_MerchantTransaction_TransactionReferenceNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "RRN";
            case "ru-RU":
                return "RRN";
            default:
                return "RRN";
        }
    }
    /// <summary>
    /// Every text ends with a number abbreviation ("N", "№" or "No.") and no trailing space or
    /// colon. Any separator before the terminal value has to come from the code that joins them.
    /// </summary>
    internal static string GetField_MerchantTransaction_TerminalId(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տերմինալի N";
            case "ru-RU":
                return "Терминал №";
            default:
                return "Terminal No.";
        }
    }
    /// <summary>
    /// This label only names the authorization code. The code value itself never passes through
    /// this method.
    /// </summary>
    internal static string GetField_MerchantTransaction_AuthorizationCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ավտորիզացիոն կոդ";
            case "ru-RU":
                return "Код авторизации";
            default:
                return "Authorization Code";
        }
    }
    /// <summary>
    /// Returns a plural label (English "Merchants"), separate from the singular merchant-name label
    /// earlier in the file. Similar wording does not mean the two methods are interchangeable.
    /// </summary>
    internal static string GetField_MerchantIds(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սպասարկման կետեր";
            case "ru-RU":
                return "Торговые эквайринги";
            default:
                return "Merchants";
        }
    }
    /// <summary>
    /// Plural counterpart of the terminal-number label. It returns "Terminals" in English with no
    /// number sign.
    /// </summary>
    internal static string GetField_TerminalIds(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տերմինալներ";
            case "ru-RU":
                return "Терминалы";
            default:
                return "Terminals";
        }
    }
    internal static string GetField_Transactions(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Գործարքներ";
            case "ru-RU":
                return "Транзакции";
            default:
                return "Transactions";
        }
    }

    /// <summary>
    /// First of three texts for how transaction info is received: off, via push notification, or
    /// via SMS. Each option is a separate method, so a list of all choices must call all three with
    /// the same culture to stay in one language.
    /// </summary>
    internal static string GetReceiveTransactionInfoOff(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Չստանալ";
            case "ru-RU":
                return "Выкл.";
            default:
                return "Off";
        }
    }
    /// <summary>
    /// The word "Push" stays in Latin letters in all three cultures. Only the surrounding words are
    /// translated.
    /// </summary>
    internal static string GetReceiveTransactionInfoViaPushNotification(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստանալ Push տեղեկացումներով";
            case "ru-RU":
                return "Получать через Push уведомления";
            default:
                return "Receive via Push notification";
        }
    }
    internal static string GetReceiveTransactionInfoViaSms(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստանալ SMS-ով";
            case "ru-RU":
                return "Получать через SMS";
            default:
                return "Receive via SMS";
        }
    }

    /// <summary>
    /// Names an SMS language as seen in the interface culture, not in the SMS language itself. For
    /// example, a ru-RU user sees "Армянский" for the Armenian option, while an English or unknown
    /// culture sees "Armenian".
    /// </summary>
    internal static string GetSmsLanguageArmenian(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հայատառ";
            case "ru-RU":
                return "Армянский";
            default:
                return "Armenian";
        }
    }
    /// <summary>
    /// Option for Armenian written in Latin letters. It is distinct from the plain Armenian option
    /// above, so the two must not be merged.
    /// </summary>
    internal static string GetSmsLanguageArmenianLatinized(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հայերեն լատինատառ";
            case "ru-RU":
                return "Армянский, латинскими буквами";
            default:
                return "Armenian Latinized";
        }
    }
    /// <summary>
    /// Third SMS language option. With the two Armenian options it makes three texts a caller would
    /// list together.
    /// </summary>
    internal static string GetSmsLanguageEnglish(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անգլերեն";
            case "ru-RU":
                return "Английский";
            default:
                return "English";
        }
    }

    /// <summary>
    /// One of two SMS format options. This text is for messages that include the balance; the next
    /// method covers messages without it.
    /// </summary>
    internal static string GetSmsFormatWithBalance(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մնացորդով";
            case "ru-RU":
                return "С балансом";
            default:
                return "With balance";
        }
    }

    internal static string GetSmsFormatWithoutBalance(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Առանց մնացորդի";
            case "ru-RU":
                return "Без баланса";
            default:
                return "Without balance";
        }
    }

    /// <summary>
    /// These labels have generic wording (name, address, details). The same English text "Address"
    /// is also returned by the foreign payment address labels further down.
    /// </summary>
    internal static string GetField_AbonentName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անվանում";
            case "ru-RU":
                return "Наименование";
            default:
                return "Name";
        }
    }

    internal static string GetField_AbonentAddress(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հասցե";
            case "ru-RU":
                return "Адрес";
            default:
                return "Address";
        }
    }

    /// <summary>
    /// The English default "Debt to" reads as unfinished without a following value. The ru-RU text
    /// "Долг" stands alone, so anything appended after the label reads differently per culture.
    /// </summary>
    internal static string GetField_Debt(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Պարտք առ";
            case "ru-RU":
                return "Долг";
            default:
                return "Debt to";
        }
    }

    /// <summary>
    /// Returns a single-word label for a prepayment amount. It has no placeholder and nothing is
    /// appended.
    /// </summary>
    internal static string GetField_Prepayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կանխավճար";
            case "ru-RU":
                return "Предоплата";
            default:
                return "Prepayment";
        }
    }

    /// <summary>
    /// The English default keeps the word "Abonent" as written. It is the label shown beside the
    /// subscriber code.
    /// </summary>
    internal static string GetField_AbonentCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Բաժանորդ";
            case "ru-RU":
                return "Абонент";
            default:
                return "Abonent";
        }
    }

    /// <summary>
    /// Location label. The ru-RU text "Регион" and the English "Location" are separate literals
    /// chosen by the same switch rule.
    /// </summary>
    internal static string GetField_LocationCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տարածք";
            case "ru-RU":
                return "Регион";
            default:
                return "Location";
        }
    }

    internal static string GetField_ComDetails(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մանրամասներ";
            case "ru-RU":
                return "Детали";
            default:
                return "Details";
        }
    }

    /// <summary>
    /// Memorial order fields begin here. The "Base" label names the grounds of the order, not an
    /// account.
    /// </summary>
    internal static string GetField_MemorialOrder_Base(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հիմք";
            case "ru-RU":
                return "Основание";
            default:
                return "Base";
        }
    }

    /// <summary>
    /// The receiver account is labelled with the accounting side "Credit" rather than with the
    /// party. The payer account below is labelled "Debit" in the same way.
    /// </summary>
    internal static string GetField_MemorialOrder_ReceiverAccount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կրեդիտ";
            case "ru-RU":
                return "Кредит";
            default:
                return "Credit";
        }
    }

    /// <summary>
    /// The debit side pairs with the credit label above. A form showing both gets "Debit" and
    /// "Credit" rather than "Payer" and "Receiver".
    /// </summary>
    internal static string GetField_MemorialOrder_PayerAcc(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ";
            case "ru-RU":
                return "Дебет";
            default:
                return "Debit";
        }
    }

    internal static string GetField_MemorialOrder_PayerAddress(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի հասցե";
            case "ru-RU":
                return "Адрес плательщика";
            default:
                return "Payer Address";
        }
    }

    /// <summary>
    /// The hy-AM and ru-RU texts are abbreviated with a trailing period ("փաստ.", "удост."), while
    /// the English default is the short "Payer Id". Those periods are part of the returned text.
    /// </summary>
    internal static string GetField_MemorialOrder_PayerId(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարողի անձը հաստատող փաստ.";
            case "ru-RU":
                return "Док. удост. личность плательщика";
            default:
                return "Payer Id";
        }
    }

    /// <summary>
    /// A slash-joined label covers both the payer and the account name in one field. The receiver
    /// counterpart below uses the same form.
    /// </summary>
    internal static string GetField_MemorialOrder_PayerName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վճարող/Հաշվի անվանում";
            case "ru-RU":
                return "Плательщик/Наименование счета";
            default:
                return "Payer/Account Name";
        }
    }

    internal static string GetField_MemorialOrder_ReceiverAddress(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստացողի հասցե";
            case "ru-RU":
                return "Адрес получателя";
            default:
                return "Receiver Address";
        }
    }

    /// <summary>
    /// Mirrors the payer identity-document label, with the same abbreviations in hy-AM and ru-RU.
    /// </summary>
    internal static string GetField_MemorialOrder_ReceiverId(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստացողի անձը հաստատող փաստ.";
            case "ru-RU":
                return "Док. удост. личность получателя";
            default:
                return "Receiver Id";
        }
    }

    internal static string GetField_MemorialOrder_ReceiverName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստացող/Հաշվի անվանում";
            case "ru-RU":
                return "Получатель/Наименование счета";
            default:
                return "Receiver/Account Name";
        }
    }

    /// <summary>
    /// Returns display text for a document type. The same type yields three different strings
    /// depending on culture, so the result cannot serve as a lookup key or be parsed back into a
    /// type.
    /// </summary>
    internal static string GetDocumentTypeMemorialOrder(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հիշարար օրդեր";
            case "ru-RU":
                return "Мемориальный ордер";
            default:
                return "Memorial Order";
        }
    }

    /// <summary>
    /// Deposit application names follow. Each returns a single phrase with no placeholders.
    /// </summary>
    internal static string GetDocumentTypeDepositPartialReductionApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ավանդի մասնակի նվազեցում";
            case "ru-RU":
                return "Частичное снятие депозита";
            default:
                return "Deposit Partial Reduction";
        }
    }

    internal static string GetDocumentTypeDepositTerminationApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ավանդի դադարեցում";
            case "ru-RU":
                return "Расторжение договора";
            default:
                return "Deposit Termination";
        }
    }

    /// <summary>
    /// Returns the document type name for a file that can be signed. The signable file state and
    /// field labels later in the file use related wording.
    /// </summary>
    internal static string GetDocumentTypeSignableFileDocument(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրվող ֆայլ";
            case "ru-RU":
                return "Подписываемый файл";
            default:
                return "Signable File";
        }
    }

    /// <summary>
    /// Signature mode names start here. Only the fingerprint text is translated; the PIN and Face
    /// ID methods below return one fixed string.
    /// </summary>
    internal static string GetUserSignatureModeFingerprint(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մատնահետք";
            case "ru-RU":
                return "Отпечаток пальца";
            default:
                return "Fingerprint";
        }
    }

    /// <summary>
    /// Ignores its argument and returns "PIN" for every language value, null included.
    /// </summary>
    internal static string GetUserSignatureModePin(string language)
    {
        return "PIN";
    }

    /// <summary>
    /// Like the PIN method, it returns the same literal "Face ID" for any culture.
    /// </summary>
    internal static string GetUserSignatureModeFaceId(string language)
    {
        return "Face ID";
    }

    /// <summary>
    /// Short account label. The English default is the single word "Account".
    /// </summary>
    internal static string GetField_AccountNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաշիվ";
            case "ru-RU":
                return "Счет";
            default:
                return "Account";
        }
    }

    /// <summary>
    /// Two system type names, the credit platform and a custom application. Each is picked by the
    /// usual culture switch.
    /// </summary>
    internal static string GetSystemTypeCreditPlatform(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վարկային հարթակ";
            case "ru-RU":
                return "Кредитная платформа";
            default:
                return "Credit platform";
        }
    }

    internal static string GetSystemTypeCustomApplication(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սեփական համակարգ";
            case "ru-RU":
                return "Собственная система";
            default:
                return "Custom application";
        }
    }

    /// <summary>
    /// Three data update modes follow: disabled, remind and required. Each is an independent method
    /// using the same culture rule.
    /// </summary>
    internal static string GetDataUpdateTypeDisabled(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անջատված";
            case "ru-RU":
                return "Отключен";
            default:
                return "Disabled";
        }
    }

    internal static string GetDataUpdateTypeRemind(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հիշեցնել";
            case "ru-RU":
                return "Напоминать";
            default:
                return "Remind";
        }
    }

    internal static string GetDataUpdateTypeRequired(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Պարտադիր";
            case "ru-RU":
                return "Обязательный";
            default:
                return "Required";
        }
    }

    /// <summary>
    /// Signable file state names begin here with the new state. Every state has its own method, so
    /// a full state list means calling each of them.
    /// </summary>
    internal static string GetSignableFileStateNew(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նոր";
            case "ru-RU":
                return "Новый";
            default:
                return "New";
        }
    }

    /// <summary>
    /// There are two texts for the sent-to-client state. This one is worded for the client, who
    /// sees the file as "Signable". The next is worded for the bank operator, who sees it as "Sent
    /// to Client". The caller chooses the method by who is viewing, not by culture.
    /// </summary>
    internal static string GetSignableFileStateSentToClientForClient(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրվող է";
            case "ru-RU":
                return "Подписываемый";
            default:
                return "Signable";
        }
    }

    /// <summary>
    /// Operator-side wording of the state above. Same culture rule, different audience.
    /// </summary>
    internal static string GetSignableFileStateSentToClientForOperator(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ուղարկված է հաճախորդին";
            case "ru-RU":
                return "Отправлен клиенту";
            default:
                return "Sent to Client";
        }
    }

    /// <summary>
    /// State text for a file submitted for approval. The English default says "Sent for Approval"
    /// rather than naming the operator.
    /// </summary>
    internal static string GetSignableFileStateSentToOperator(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ուղարկված է հաստատման";
            case "ru-RU":
                return "Отправлен для утверждения";
            default:
                return "Sent for Approval";
        }
    }

    internal static string GetSignableFileStateApproved(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաստատված է";
            case "ru-RU":
                return "Утвержден";
            default:
                return "Approved";
        }
    }

    /// <summary>
    /// Rejection is split by who rejected. This method gives the bank-side text and the next one
    /// the client-side text. Both are terminal-looking states with separate labels.
    /// </summary>
    internal static string GetSignableFileStateRejectedByOperator(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մերժված է բանկի կողմից";
            case "ru-RU":
                return "Отклонен банком";
            default:
                return "Rejected by Bank";
        }
    }

    internal static string GetSignableFileStateRejectedByClient(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մերժված է հաճախորդի կողմից";
            case "ru-RU":
                return "Отклонен клиентом";
            default:
                return "Rejected by Client";
        }
    }

    /// <summary>
    /// The expired and problematic states close the state list. Each returns a single adjective per
    /// culture.
    /// </summary>
    internal static string GetSignableFileStateExpired(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ժամկետանց";
            case "ru-RU":
                return "Истекший";
            default:
                return "Expired";
        }
    }

    internal static string GetSignableFileStateProblematic(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Խնդրահարույց";
            case "ru-RU":
                return "Проблемный";
            default:
                return "Problematic";
        }
    }

    /// <summary>
    /// Signable file field labels start here. The English "File Name" is shown for the initial
    /// file's name.
    /// </summary>
    internal static string GetField_SignableFile_InitialFileName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ֆայլի անվանում";
            case "ru-RU":
                return "Имя файла";
            default:
                return "File Name";
        }
    }

    /// <summary>
    /// Signature detail labels: signer, sign date, then three validity labels for the signature,
    /// the time stamp and the certificate. Each returns only a caption, never the boolean result it
    /// sits next to.
    /// </summary>
    internal static string GetField_FileSignature_Identity(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրող";
            case "ru-RU":
                return "Подписавший";
            default:
                return "Signer";
        }
    }

    internal static string GetField_FileSignature_Date(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրության ամսաթիվ";
            case "ru-RU":
                return "Дата подписи";
            default:
                return "Sign Date";
        }
    }

    /// <summary>
    /// The validity captions are full sentences ("... is Valid") rather than nouns. Whatever yes/no
    /// value accompanies them is formatted elsewhere.
    /// </summary>
    internal static string GetField_FileSignature_SignatureIsValid(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրությունը վավեր է";
            case "ru-RU":
                return "Подпись действительна";
            default:
                return "Signature is Valid";
        }
    }

    internal static string GetField_FileSignature_TimeStampIsValid(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ժամանակի դրոշմը վավեր է";
            case "ru-RU":
                return "Временная метка действительна";
            default:
                return "Time Stamp is Valid";
        }
    }

    internal static string GetField_FileSignature_CertificateIsValid(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սերտիֆիկատը վավեր է";
            case "ru-RU":
                return "Сертификат верен";
            default:
                return "Certificate is Valid";
        }
    }

    /// <summary>
    /// Two upload date labels exist, one for the initial file and one for the signed file below.
    /// Their texts differ, so a form can show both.
    /// </summary>
    internal static string GetField_SignableFile_InitialUploadDate(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Վերբեռնման ամսաթիվ";
            case "ru-RU":
                return "Дата загрузки";
            default:
                return "Upload Date";
        }
    }

    internal static string GetField_SignableFile_SignedUploadDate(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրված ֆայլի վերբեռնման ամսաթիվ";
            case "ru-RU":
                return "Дата загрузки подписанного файла";
            default:
                return "Signed File Upload Date";
        }
    }

    /// <summary>
    /// Labels for the initial and signed file contents. They pair with the two upload date labels
    /// above.
    /// </summary>
    internal static string GetField_SignableFile_InitialContent(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սկզբնական ֆայլ";
            case "ru-RU":
                return "Изначальный файл";
            default:
                return "Initial File";
        }
    }

    internal static string GetField_SignableFile_SignedContent(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրված ֆայլ";
            case "ru-RU":
                return "Подписанный файл";
            default:
                return "Signed File";
        }
    }

    /// <summary>
    /// Description caption. It is the only translated member of its small group; the next two
    /// return fixed English text.
    /// </summary>
    internal static string GetField_AlrabexSignableFileType_Description(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Նկարագրություն";
            case "ru-RU":
                return "Описание";
            default:
                return "Description";
        }
    }

    /// <summary>
    /// Returns "Query Parameters" for every language value. No translated text exists.
    /// </summary>
    internal static string GetField_AlrabexSignableFileType_QueryParams(string language)
    {
        return "Query Parameters";
    }

    /// <summary>
    /// File type caption, translated for all three cultures.
    /// </summary>
    internal static string GetField_SignableFile_TypeId(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ֆայլի տեսակ";
            case "ru-RU":
                return "Тип файла";
            default:
                return "File Type";
        }
    }

    /// <summary>
    /// Returns "Class ID" regardless of the argument, like the query parameters label.
    /// </summary>
    internal static string GetField_AlrabexSignableFileType_ClassId(string language)
    {
        return "Class ID";
    }

    /// <summary>
    /// Prompts naming which identifier the user is asked to enter. These are full phrases rather
    /// than short field labels.
    /// </summary>
    internal static string GetBankQuestionAccount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ձեր բանկային հաշիվներից որևէ մեկի համարը";
            case "ru-RU":
                return "Один из ваших банковских счетов";
            default:
                return "One of your bank accounts";
        }
    }

    internal static string GetBankQuestionCreditAgreement(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ձեր վարկային պայմանագրերից որևէ մեկի համարը";
            case "ru-RU":
                return "Номер одного из ваших кредитных договоров";
            default:
                return "One of your credit agreement numbers";
        }
    }

    internal static string GetBankQuestionDepositAgreement(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ձեր ավանդի պայմանագրերից որևէ մեկի համարը";
            case "ru-RU":
                return "Номер одного из ваших депозитных договоров";
            default:
                return "One of your deposit agreement numbers";
        }
    }

    internal static string GetBankQuestionCard(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ձեր քարտերից որևէ մեկի համարը";
            case "ru-RU":
                return "Номер одного из ваших карт";
            default:
                return "Оne of your card numbers";
        }
    }

    internal static string GetBankQuestionSocialCard(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Սոցիալական քարտի համարը";
            case "ru-RU":
                return "Номер социальной карты";
            default:
                return "Social card number";
        }
    }

    /// <summary>
    /// The tax code prompt uses each culture's own abbreviation (ՀՎՀՀ, ИНН, TIN) instead of
    /// spelling out the term.
    /// </summary>
    internal static string GetBankQuestionTaxCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ՀՎՀՀ";
            case "ru-RU":
                return "ИНН";
            default:
                return "TIN";
        }
    }

    /// <summary>
    /// Returns a composite format string, not finished text. {0} is the minimum length and {1} the
    /// minimum digit count. For example, string.Format on the English text with 8 and 2 gives "The
    /// username should contain at least 8 character(s) including 2 numeric symbol(s)." Any literal
    /// brace added later would need doubling.
    /// </summary>
    internal static string GetUsernamePolicy(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մուտքանունը պետք է պարունակի առնվազն {0} նիշ, այդ թվում {1} թվային";
            case "ru-RU":
                return "Имя пользователя должно содержать не менее {0} символов, включая {1} цифры.";
            default:
                return "The username should contain at least {0} character(s) including {1} numeric symbol(s).";
        }
    }

    /// <summary>
    /// Single-placeholder variant with no digit requirement. With string.Format, passing two
    /// arguments still works because the extra one is ignored, but passing none throws a
    /// FormatException.
    /// </summary>
    internal static string GetUsernamePolicySimple(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մուտքանունը պետք է պարունակի առնվազն {0} նիշ";
            case "ru-RU":
                return "Имя пользователя должно содержать не менее {0} символов.";
            default:
                return "The username should contain at least {0} character(s).";
        }
    }

    /// <summary>
    /// Client code and client name labels. The name label's English default is "Client Name".
    /// </summary>
    internal static string GetField_ClientCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաճախորդի կոդ";
            case "ru-RU":
                return "Код клиента";
            default:
                return "Client Code";
        }
    }

    internal static string GetField_ClientName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հաճախորդի անվանում";
            case "ru-RU":
                return "Имя клиента";
            default:
                return "Client Name";
        }
    }

    /// <summary>
    /// Abbreviated with a period in hy-AM and ru-RU ("օգտ.", "Польз."), while the English default
    /// is spelled out as "Bank User".
    /// </summary>
    internal static string GetField_SignableFile_OperatorName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Բանկի օգտ.";
            case "ru-RU":
                return "Польз. банка";
            default:
                return "Bank User";
        }
    }

    /// <summary>
    /// Six interest payment period names follow: half-yearly, monthly, quarterly, at start of term,
    /// at end of term and yearly. Each is a separate method, so a list of all periods must call
    /// every one.
    /// </summary>
    internal static string GetInterestPayPeriodHalfYearly(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կիսամյակային";
            case "ru-RU":
                return "Полугодовой";
            default:
                return "HalfYearly";
        }
    }

    internal static string GetInterestPayPeriodMonthly(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ամսական";
            case "ru-RU":
                return "Ежемесячно";
            default:
                return "Monthly";
        }
    }

    internal static string GetInterestPayPeriodQuarterly(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Եռամսյակային";
            case "ru-RU":
                return "Квартальный";
            default:
                return "Quarterly";
        }
    }

    /// <summary>
    /// The two term-based periods are phrases rather than adjectives. They may be wider than the
    /// other period texts in the same list.
    /// </summary>
    internal static string GetInterestPayPeriodStartOfTerm(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ժամկետի սկզբում";
            case "ru-RU":
                return "В начале срока";
            default:
                return "At the start of the term";
        }
    }

    internal static string GetInterestPayPeriodEndOfTerm(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ժամկետի վերջում";
            case "ru-RU":
                return "В конце срока";
            default:
                return "At the end of the term";
        }
    }

    internal static string GetInterestPayPeriodYearly(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տարեկան";
            case "ru-RU":
                return "Ежегодный";
            default:
                return "Yearly";
        }
    }

    /// <summary>
    /// Caption for the rows of a multi-utility payment. The English default is "Utilities".
    /// </summary>
    internal static string GetField_MultipleCommunal_Rows(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ծառայություններ";
            case "ru-RU":
                return "Услуги";
            default:
                return "Utilities";
        }
    }
    /// <summary>
    /// Labels for credit repayment with an attached card: repayment type, contract name, full
    /// repayment, principal and card number.
    /// </summary>
    internal static string GetField_CreditRepaymentWithAttachedCard_RepaymentType(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մարման եղանակ";
            case "ru-RU":
                return "Тип погашения";
            default:
                return "Repayment Type";
        }
    }

    internal static string GetField_CreditRepaymentWithAttachedCard_Receiver(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Պայմանագրի անվանում";
            case "ru-RU":
                return "Название договора";
            default:
                return "Contract Name";
        }
    }

    internal static string GetField_CreditRepaymentWithAttachedCard_IsFullRepayment(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ամբողջական մարում";
            case "ru-RU":
                return "Полное погашение";
            default:
                return "Full Repayment";
        }
    }

    /// <summary>
    /// Tests only for "hy-AM" with == (value equality, null-safe). "hy-AM" gets the Armenian text,
    /// while "ru-RU", "en-US", "" or null all get "Principal". Unlike the switch-based siblings, no
    /// Russian text exists here.
    /// </summary>
    internal static string GetField_CreditRepaymentWithAttachedCard_OverpaymentPrincipal(string language)
    {
        return language == "hy-AM" ? "Մայր գումար" : "Principal";
    }

    /// <summary>
    /// Ends with a number abbreviation, like the terminal label. Any separator before the card
    /// value comes from the caller.
    /// </summary>
    internal static string GetField_CreditRepaymentWithAttachedCard_CardNumber(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Քարտ N";
            case "ru-RU":
                return "Карта №";
            default:
                return "Card No.";
        }
    }

    /// <summary>
    /// Payer and receiver address and country labels return identical texts. The same word appears
    /// for both sides, so the surrounding form must show which party a field belongs to.
    /// </summary>
    internal static string GetField_ForeignPaymentRus_PayerAddress(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հասցե";
            case "ru-RU":
                return "Адрес";
            default:
                return "Address";
        }
    }

    internal static string GetField_ForeignPaymentRus_PayerCity(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Քաղաք";
            case "ru-RU":
                return "Город";
            default:
                return "City";
        }
    }

    internal static string GetField_ForeignPaymentRus_PayerCountry(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Երկիր";
            case "ru-RU":
                return "Страна";
            default:
                return "Country";
        }
    }

    internal static string GetField_ForeignPaymentRus_ReceiverAddress(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Հասցե";
            case "ru-RU":
                return "Адрес";
            default:
                return "Address";
        }
    }

    internal static string GetField_ForeignPaymentRus_ReceiverCountry(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Երկիր";
            case "ru-RU":
                return "Страна";
            default:
                return "Country";
        }
    }

    /// <summary>
    /// INN and KPP are kept as the local abbreviations, transliterated into Armenian letters for
    /// hy-AM and prefixed with "Beneficiary" in English.
    /// </summary>
    internal static string GetField_ForeignPaymentRus_ReceiverINN(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շահառուի ԻՆՆ";
            case "ru-RU":
                return "ИНН получателя";
            default:
                return "Beneficiary INN";
        }
    }

    internal static string GetField_ForeignPaymentRus_ReceiverKPP(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Շահառուի ԿՊՊ";
            case "ru-RU":
                return "КПП получателя";
            default:
                return "Beneficiary KPP";
        }
    }

    /// <summary>
    /// The receiver bank and intermediary bank BIC labels return exactly the same strings, so they
    /// are indistinguishable by text alone.
    /// </summary>
    internal static string GetField_ForeignPaymentRus_ReceiverBankBIC(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ԲԻԿ";
            case "ru-RU":
                return "БИК";
            default:
                return "BIC";
        }
    }

    internal static string GetField_ForeignPaymentRus_IntermediaryBankBIC(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "ԲԻԿ";
            case "ru-RU":
                return "БИК";
            default:
                return "BIC";
        }
    }

    internal static string GetField_ForeignPaymentRus_AdditionalInfo(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տող 1";
            case "ru-RU":
                return "Строка 1";
            default:
                return "Line 1";
        }
    }

    internal static string GetField_ForeignPaymentRus_AdditionalInfo2(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տող 2";
            case "ru-RU":
                return "Строка 2";
            default:
                return "Line 2";
        }
    }

    internal static string GetField_ForeignPaymentRus_AdditionalInfo3(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տող 3";
            case "ru-RU":
                return "Строка 3";
            default:
                return "Line 3";
        }
    }

    internal static string GetField_ForeignPaymentRus_AdditionalInfo4(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տող 4";
            case "ru-RU":
                return "Строка 4";
            default:
                return "Line 4";
        }
    }

    internal static string GetField_ForeignPaymentRus_AdditionalInfo5(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տող 5";
            case "ru-RU":
                return "Строка 5";
            default:
                return "Line 5";
        }
    }

    internal static string GetField_ForeignPaymentRus_AdditionalInfo6(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Տող 6";
            case "ru-RU":
                return "Строка 6";
            default:
                return "Line 6";
        }
    }

    /// <summary>
    /// The texts from here to the fixed amount method describe ways an amount is derived from
    /// balances and turnovers; no calculation happens in this file. Most ru-RU and English texts
    /// end with a dot character that is part of the returned string, while the hy-AM texts do not.
    /// </summary>
    internal static string GetDebitAccountPositiveBalance(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ հաշվի դրական մնացորդ";
            case "ru-RU":
                return "Положительный остаток дебетового счета․";
            default:
                return "Debit account positive balance․";
        }
    }

    internal static string GetDebitAccountNegativeBalance(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ հաշվի բացասական մնացորդ";
            case "ru-RU":
                return "Отрицательный остаток дебетового счета․";
            default:
                return "Debit account negative balance․";
        }
    }

    internal static string GetCreditAccountPositiveBalance(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կրեդիտ հաշվի դրական մնացորդ";
            case "ru-RU":
                return "Положительный остаток кредитного счета․";
            default:
                return "Credit account positive balance․";
        }
    }

    internal static string GetCreditAccountNegativeBalance(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կրեդիտ հաշվի բացասական մնացորդ";
            case "ru-RU":
                return "Отрицательный остаток кредитного счета․";
            default:
                return "Credit account negative balance․";
        }
    }

    /// <summary>
    /// Describes taking the smaller of the positive balances, in words only.
    /// </summary>
    internal static string GetMinimumOfPositiveBalances(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դրական մնացորդներից փոքրագույնը";
            case "ru-RU":
                return "Минимальный из положительных остатков․";
            default:
                return "Minimum of positive balances․";
        }
    }

    internal static string GetCreditTurnoverOfDebitAccount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ հաշվի կրեդիտային շարժ";
            case "ru-RU":
                return "Кредитовый оборот по дебетовому счету․";
            default:
                return "Credit turnover of debit account․";
        }
    }

    /// <summary>
    /// Credit turnover minus debit turnover of the debit account. The mirror text, debit minus
    /// credit, is two methods below.
    /// </summary>
    internal static string GetCreditTurnoverOfDebitAccountMinusDebitTurnover(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ հաշվի կրեդիտային շարժ հանած դեբետային շարժ";
            case "ru-RU":
                return "Кредитовый оборот по дебетовому счету минус дебетовый оборот․";
            default:
                return "Credit turnover of debit account minus debit turnover․";
        }
    }

    internal static string GetDebitTurnoverOfDebitAccount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ հաշվի դեբետային շարժ";
            case "ru-RU":
                return "Дебетовый оборот по дебетовому счету․";
            default:
                return "Debit turnover of debit account․";
        }
    }

    /// <summary>
    /// This English text ends with an ordinary full stop.
    /// </summary>
    internal static string GetDebitTurnoverOfDebitAccountMinusCreditTurnover(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դեբետ հաշվի դեբետային շարժ հանած կրեդիտային շարժ";
            case "ru-RU":
                return "Дебетовый оборот по дебетовому счету минус кредитовый оборот.";
            default:
                return "Debit turnover of debit account minus credit turnover.";
        }
    }

    /// <summary>
    /// Describes a fixed amount as the basis. The debt amount text that follows is a separate
    /// option with its own method.
    /// </summary>
    internal static string GetFixedAmount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ֆիքսած գումար";
            case "ru-RU":
                return "Фиксированная сумма.";
            default:
                return "Fixed amount";
        }
    }
    internal static string GetDebtAmount(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Պարտքի գումար";
            case "ru-RU":
                return "Сумма долга";
            default:
                return "Debt amount";
        }
    }

    /// <summary>
    /// Utility, comments and attachment captions. The attachment label's English default is
    /// "Attachment", although it is returned by the file name method.
    /// </summary>
    internal static string GetField_UtilityCode(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ծառայություն";
            case "ru-RU":
                return "Услуга";
            default:
                return "Utility";
        }
    }

    internal static string GetField_Comments(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Մեկնաբանություն";
            case "ru-RU":
                return "Комментарии";
            default:
                return "Comments";
        }
    }

    internal static string GetField_FileName(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Կցված ֆայլ";
            case "ru-RU":
                return "Файл";
            default:
                return "Attachment";
        }
    }

    /// <summary>
    /// Document operation names start here: not set, created, edited, signed, and signed by a first
    /// or second rank signatory. "Not Set" is the text for an operation with no value.
    /// </summary>
    internal static string GetDocumentOperationNotSet(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Անորոշ է";
            case "ru-RU":
                return "Неизвестный";
            default:
                return "Not Set";
        }
    }

    internal static string GetDocumentOperationCreated(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստեղծվել է";
            case "ru-RU":
                return "Создан";
            default:
                return "Created";
        }
    }

    internal static string GetDocumentOperationEdited(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Խմբագրվել է";
            case "ru-RU":
                return "Редактирован";
            default:
                return "Edited";
        }
    }

    internal static string GetDocumentOperationSigned(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Ստորագրվել է";
            case "ru-RU":
                return "Подписан";
            default:
                return "Signed";
        }
    }

    /// <summary>
    /// The first and second rank signature texts differ only in the ordinal word, so a change to
    /// one phrasing usually needs the same change in the next method.
    /// </summary>
    internal static string GetDocumentOperationSignedByFirst(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դրվել է առաջին կարգի ստորագրություն";
            case "ru-RU":
                return "Поставлена подпись первого ранга";
            default:
                return "Signed by First Rank Signatory";
        }
    }

    internal static string GetDocumentOperationSignedBySecond(string language)
    {
        switch (language)
        {
            case "hy-AM":
                return "Դրվել է երկրորդ կարգի ստորագրություն";
            case "ru-RU":
                return "Поставлена подпись второго ранга";
            default:
                return "Signed by Second Rank Signatory";
        }
    }
}
