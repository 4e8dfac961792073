/*
 * Supplies localized display text for document operation outcomes, signing-queue states,
 * periodicity templates, statement balances and many form-field captions. Every method takes a
 * culture name and switches on it with ordinal, case-sensitive string equality. Only the exact
 * values "hy-AM" and "ru-RU" select the Armenian or Russian text; any other value, including null,
 * an empty string, "ru" or "hy-am", falls through to the English default. No method keeps state,
 * reads configuration or calls another, so they can be called in any order, and each call returns
 * one of three string literals. A few texts are composite-format templates with {0} and {1} that
 * the caller fills, so every language variant of a template keeps the same placeholder indexes.
 */
namespace QuataVik.OnlineBanking.Common.Resources
{
    internal static partial class Resources
    {
        /// <summary>
        /// Text for a document that received the third-rank signature. The English wording names
        /// the signatory, while the other two texts name the signature itself.
        /// </summary>
        internal static string GetDocumentOperationSignedByThird(string language)
        {
            // A C# switch on a string compares with string equality, which is ordinal and
            // case-sensitive. A null argument matches no case label, so null reaches the default
            // branch instead of throwing.
            switch (language)
            {
                // The label must be the full culture name with its region. A neutral "hy" or a
                // differently cased "HY-am" does not match and gets the English text.
                case "hy-AM":
                    return "Դրվել է երրորդ կարգի ստորագրություն";
                // Russian is matched only as "ru-RU". Other Russian region codes such as "ru-KZ"
                // fall through to the English text.
                case "ru-RU":
                    return "Поставлена подпись третьего ранга";
                // The default branch is the fallback for every unlisted culture, so a caller
                // passing "en-US", "de-DE" or any unknown code sees this English text.
                default:
                    return "Signed by Third Rank Signatory";
            }
        }

        /// <summary>
        /// Operation label for a document passed to the bank. It is a fixed literal with no
        /// placeholders, so callers can show the result without string.Format.
        /// </summary>
        internal static string GetDocumentOperationSent(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ուղարկվել է բանկ";
                case "ru-RU":
                    return "Отправлен в банк";
                default:
                    return "Sent to Bank";
            }
        }

        /// <summary>
        /// Operation label for a document sent back for editing. The culture must match exactly, so
        /// "RU-ru" or "ru" yields the English "Sent to edit".
        /// </summary>
        internal static string GetDocumentOperationSentToEdit(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ուղարկվել է խմբագրման";
                case "ru-RU":
                    return "Отправлен на редактирование";
                default:
                    return "Sent to edit";
            }
        }

        /// <summary>
        /// Operation label for a document the bank has carried out. Like every method here, it
        /// returns a string literal, which C# interns, so no new string is built per call.
        /// </summary>
        internal static string GetDocumentOperationConfirmed(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կատարվել է բանկի կողմից";
                case "ru-RU":
                    return "Исполнен банком";
                default:
                    return "Confirmed by Bank";
            }
        }

        /// <summary>
        /// Operation label for a document the bank refused. Each outcome method holds its own
        /// literals, so editing this text does not alter the confirmed or canceled labels.
        /// </summary>
        internal static string GetDocumentOperationRefused(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մերժվել է բանկի կողմից";
                case "ru-RU":
                    return "Отклонен банком";
                default:
                    return "Refused by Bank";
            }
        }

        /// <summary>
        /// Operation label for a canceled document. Unlike the bank outcomes above, it names no
        /// actor, and its English text also serves every unrecognized culture.
        /// </summary>
        internal static string GetDocumentOperationCanceled(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Չեղարկվել է";
                case "ru-RU":
                    return "Отменен";
                default:
                    return "Canceled";
            }
        }

        /// <summary>
        /// Operation label for an approved commission change. None of the three branches has a
        /// placeholder, so the commission amount cannot be inserted into this text.
        /// </summary>
        internal static string GetDocumentOperationConfirmedCommissionChange(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաստատվել է միջնորդավճարի փոփոխությունը";
                case "ru-RU":
                    return "Одобрено изменение комиссии";
                default:
                    return "Confirmed commission change";
            }
        }

        /// <summary>
        /// Operation label for a document put forward for group signing. The sign-queue status
        /// methods further down describe the queue and its rows with separate literals.
        /// </summary>
        internal static string GetDocumentOperationSignatureQueued(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Դրվել է խմբային ստորագրության";
                case "ru-RU":
                    return "Вынесен на групповую подпись";
                default:
                    return "Putted for group signature";
            }
        }

        /// <summary>
        /// Operation label for a failed signature. The sign-queue row failure status returns
        /// different wording, so swapping one method for the other changes the text shown in all
        /// three languages.
        /// </summary>
        internal static string GetDocumentOperationSignatureFailed(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստորագրությունը ձախողվել է";
                case "ru-RU":
                    return "Не удалось подписать";
                default:
                    return "Signature failed";
            }
        }

        /// <summary>
        /// Operation label for an ignored signature. The row-level ignored status further down
        /// drops the word for signature in every language.
        /// </summary>
        internal static string GetDocumentOperationSignatureIgnored(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստորագրությունը բաց է թողնվել";
                case "ru-RU":
                    return "Подпись проигнорирована";
                default:
                    return "Signature ignored";
            }
        }

        /// <summary>
        /// Caption for the credit currency field. Field captions in this class carry the Field_
        /// prefix in their method names, while operation, status and value texts do not.
        /// </summary>
        internal static string GetField_CurrencyCredit(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կրեդիտ արժույթ";
                case "ru-RU":
                    return "Валюта кредит";
                default:
                    return "Credit Currency";
            }
        }

        /// <summary>
        /// Caption for the field named AbonentID. All three texts are the generic word for
        /// identifier and make no mention of the abonent.
        /// </summary>
        internal static string GetField_AbonentID(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Որոշիչ";
                case "ru-RU":
                    return "Идентификатор";
                default:
                    return "Identifier";
            }
        }

        /// <summary>
        /// Caption for the abonent type field. Unlike the identifier caption, its Russian and
        /// English texts keep the word Abonent.
        /// </summary>
        internal static string GetField_AbonentType(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Բաժանորդի տեսակ";
                case "ru-RU":
                    return "Тип Абонента";
                default:
                    return "Abonent Type";
            }
        }

        /// <summary>
        /// Caption for the account type field, returned from the same three-way switch with English
        /// as the fallback.
        /// </summary>
        internal static string GetField_AccountType(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաշվի տեսակը";
                case "ru-RU":
                    return "Тип счета";
                default:
                    return "Account type";
            }
        }

        /// <summary>
        /// Caption for the field named Goal. It is a single word in each of the three languages.
        /// </summary>
        internal static string GetField_Goal(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Նպատակ";
                case "ru-RU":
                    return "Цель";
                default:
                    return "Goal";
            }
        }

        /// <summary>
        /// Caption for the card design field. It differs from GetField_CardDesignId, which returns
        /// only the word for design, without the word for card.
        /// </summary>
        internal static string GetField_CardDesign(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Քարտի տեսք";
                case "ru-RU":
                    return "Дизайн карты";
                default:
                    return "Card Design";
            }
        }

        /// <summary>
        /// Caption for the card type identifier field. The text names the card type and does not
        /// mention an identifier.
        /// </summary>
        internal static string GetField_CardTypeId(string language)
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
        /// Caption for the card design identifier field. Its literals are separate from those of
        /// GetField_CardDesign, so editing one caption leaves the other unchanged.
        /// </summary>
        internal static string GetField_CardDesignId(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տեսք";
                case "ru-RU":
                    return "Дизайн";
                default:
                    return "Design";
            }
        }

        /// <summary>
        /// Label for the garbage-collection value of the tax property type. With the land and
        /// water-transport methods below, it forms the set of GetTaxPropertyType texts in this
        /// class.
        /// </summary>
        internal static string GetTaxPropertyTypeGarbageCollection(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Աղբահանության վճարում";
                case "ru-RU":
                    return "Оплата за вывоз мусора";
                default:
                    return "Garbage Collection Payment";
            }
        }

        /// <summary>
        /// Label for the land value of the tax property type. It is one short word in all three
        /// languages.
        /// </summary>
        internal static string GetTaxPropertyTypeLand(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հող";
                case "ru-RU":
                    return "Земля";
                default:
                    return "Land";
            }
        }

        /// <summary>
        /// Label for the water-transport value of the tax property type. The English text is used
        /// for every culture except "hy-AM" and "ru-RU".
        /// </summary>
        internal static string GetTaxPropertyTypeWaterTransport(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ջրային տրանսպորտ";
                case "ru-RU":
                    return "Водный транспорт";
                default:
                    return "Water Transport";
            }
        }

        /// <summary>
        /// Caption for the road police violation task identifier. The English text keeps the
        /// field's own wording, while the Armenian text is considerably longer.
        /// </summary>
        internal static string GetField_RoadPolicePayment_ViolationTaskId(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ոստիկանության վարչական տուգանքի ներքին համար";
                case "ru-RU":
                    return "Внутренний номер штрафа";
                default:
                    return "Violation Task ID";
            }
        }

        /// <summary>
        /// Template for a periodicity in days with one placeholder.
        /// string.Format(GetPeriodicityDays("en-US"), 5) gives "5 day(s)", and the Russian template
        /// gives "5 день(ей)" from the same argument.
        /// </summary>
        internal static string GetPeriodicityDays(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "{0} օր";
                case "ru-RU":
                    // The Russian template also starts with {0}, so all three variants can be
                    // formatted with the same single-argument list.
                    return "{0} день(ей)";
                default:
                    return "{0} day(s)";
            }
        }

        /// <summary>
        /// Template for a periodicity in months. Formatting it with 3 yields "3 month(s)" in
        /// English and "3 ամիս" in Armenian; the count is at index {0} in every branch.
        /// </summary>
        internal static string GetPeriodicityMonths(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "{0} ամիս";
                case "ru-RU":
                    return "{0} месяц(ев)";
                default:
                    return "{0} month(s)";
            }
        }

        /// <summary>
        /// Template with months at {0} and days at {1}. Formatting it with 2 and 15 gives "2
        /// month(s) 15 day(s)". Passing only one argument to string.Format throws a
        /// FormatException, because {1} then has no value.
        /// </summary>
        internal static string GetPeriodicityMonthsDays(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    // The index order is the same in every branch, so swapping the caller's
                    // arguments swaps months and days alike in all three languages.
                    return "{0} ամիս {1} օր";
                case "ru-RU":
                    return "{0} месяц(ев) {1} день(ей)";
                default:
                    return "{0} month(s) {1} day(s)";
            }
        }

        /// <summary>
        /// Text for a sign-queue row in the new state. It returns the same three literals as the
        /// row started state and the queue created state, so all three read as pending.
        /// </summary>
        internal static string GetDocumentSignQueueRowStatusNew(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Սպասվում է";
                case "ru-RU":
                    return "В ожидании";
                default:
                    return "Pending";
            }
        }

        /// <summary>
        /// Text for a sign-queue row in the started state. It is identical in every language to
        /// GetDocumentSignQueueRowStatusNew, so a new row and a started row cannot be told apart by
        /// this text alone.
        /// </summary>
        internal static string GetDocumentSignQueueRowStatusStarted(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Սպասվում է";
                case "ru-RU":
                    return "В ожидании";
                default:
                    return "Pending";
            }
        }

        /// <summary>
        /// Text for a signed sign-queue row. The wording carries no signer name or rank.
        /// </summary>
        internal static string GetDocumentSignQueueRowStatusSigned(string language)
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
        /// Text for a sign-queue row whose signing failed. The English and Russian texts match
        /// GetDocumentSignQueueStatusFailed; the Armenian text differs.
        /// </summary>
        internal static string GetDocumentSignQueueRowStatusSignFailed(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ձախողվել է";
                case "ru-RU":
                    return "Не удалось";
                default:
                    return "Failed";
            }
        }

        /// <summary>
        /// Text for an ignored sign-queue row. The queue-level statuses in this class have no
        /// ignored counterpart; only rows have one.
        /// </summary>
        internal static string GetDocumentSignQueueRowStatusIgnored(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Բաց է թողնվել";
                case "ru-RU":
                    return "Проигнорирован";
                default:
                    return "Ignored";
            }
        }

        /// <summary>
        /// Text for a sign queue in the created state. It shares the pending literals with the new
        /// and started row methods rather than having its own wording.
        /// </summary>
        internal static string GetDocumentSignQueueStatusCreated(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Սպասվում է";
                case "ru-RU":
                    return "В ожидании";
                default:
                    return "Pending";
            }
        }

        /// <summary>
        /// Text for a sign queue being processed. Unlike the started row status, which reads as
        /// pending, the started queue status has its own in-process wording.
        /// </summary>
        internal static string GetDocumentSignQueueStatusStarted(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մշակվում է";
                case "ru-RU":
                    return "в процессе";
                default:
                    return "In Process";
            }
        }

        /// <summary>
        /// Text for a sign queue that succeeded. The English word is completed rather than
        /// succeeded, and the row statuses here offer signed where a succeeded text would be.
        /// </summary>
        internal static string GetDocumentSignQueueStatusSucceeded(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կատարված է";
                case "ru-RU":
                    return "Завершен";
                default:
                    return "Completed";
            }
        }

        /// <summary>
        /// Text for a failed sign queue. In English and Russian its literals equal those of the row
        /// failure status, so both read the same in those languages.
        /// </summary>
        internal static string GetDocumentSignQueueStatusFailed(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ձախողված է";
                case "ru-RU":
                    return "Не удалось";
                default:
                    return "Failed";
            }
        }

        /// <summary>
        /// Caption for the deposit application flag that says whether the term can be extended. It
        /// is an adjective or a short phrase, not a question.
        /// </summary>
        internal static string GetField_OpenDepositApplication_IsDepositTermExtendable(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Երկարաձգվող";
                case "ru-RU":
                    return "С возможностью продления";
                default:
                    return "Extendable";
            }
        }

        /// <summary>
        /// Caption for the flag that says whether a deposit is capitalizable. It is one adjective
        /// in each language.
        /// </summary>
        internal static string GetField_OpenDepositApplication_IsDepositCapitalizable(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կապիտալացվող";
                case "ru-RU":
                    return "Капитализируемый";
                default:
                    return "Capitalizable";
            }
        }

        /// <summary>
        /// Caption for the deposit opening date. Its Armenian text uses the abbreviation ա/թ, which
        /// the maturity date and last update date captions also use.
        /// </summary>
        internal static string GetField_OpenDepositApplication_Date(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ներդրման ա/թ";
                case "ru-RU":
                    return "Дата открытия";
                default:
                    return "Opening Date";
            }
        }

        /// <summary>
        /// Caption for the deposit term when no unit is given. The days and months variants below
        /// add the unit in brackets.
        /// </summary>
        internal static string GetField_OpenDepositApplication_Duration(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ներդրման տևողություն";
                case "ru-RU":
                    return "Длительность вклада";
                default:
                    return "Deposit Term";
            }
        }

        /// <summary>
        /// Caption for the deposit term in days. The Russian unit is abbreviated "дн.", while the
        /// English text spells out days.
        /// </summary>
        internal static string GetField_OpenDepositApplication_DurationDays(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ներդրման տևողություն (օր)";
                case "ru-RU":
                    return "Длительность вклада (дн.)";
                default:
                    return "Deposit Term (days)";
            }
        }

        /// <summary>
        /// Caption for the deposit term in months. It follows the days caption's pattern, with the
        /// Russian unit abbreviated "мес.".
        /// </summary>
        internal static string GetField_OpenDepositApplication_DurationMonths(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ներդրման տևողություն (ամիս)";
                case "ru-RU":
                    return "Длительность вклада (мес.)";
                default:
                    return "Deposit Term (months)";
            }
        }

        /// <summary>
        /// Caption for the deposit maturity date. It is a plain label with no placeholder, unlike
        /// the balance templates further down that take a value at {0}.
        /// </summary>
        internal static string GetField_OpenDepositApplication_MaturityDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մարման ա/թ";
                case "ru-RU":
                    return "Дата погашения";
                default:
                    return "Maturity Date";
            }
        }

        /// <summary>
        /// Caption for the deposit template code. All three texts name the deposit type rather than
        /// a code.
        /// </summary>
        internal static string GetField_DepositTemplateCode(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ավանդատեսակ";
                case "ru-RU":
                    return "Тип депозита";
                default:
                    return "Deposit Type";
            }
        }

        /// <summary>
        /// Caption for the deposit template name. It returns the same literals as
        /// GetField_TaxPayerName, but each method holds its own copy, so they can be changed
        /// independently.
        /// </summary>
        internal static string GetField_DepositTemplateName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անվանում";
                case "ru-RU":
                    return "Название";
                default:
                    return "Name";
            }
        }

        /// <summary>
        /// Caption for the fixed rate field. Every text is the general term for interest rate,
        /// without a word for fixed.
        /// </summary>
        internal static string GetField_FixedRate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տոկոսադրույք";
                case "ru-RU":
                    return "Процентная ставка";
                default:
                    return "Interest Rate";
            }
        }

        /// <summary>
        /// Caption for the account that receives interest payments. The English and Russian texts
        /// both describe interest payout.
        /// </summary>
        internal static string GetField_PercentAccount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տոկոսագումարի ստացման հաշիվ";
                case "ru-RU":
                    return "Счет выплаты процентов";
                default:
                    return "Interest Payment Account";
            }
        }

        /// <summary>
        /// Caption for the field named TaxAmount. It is a single word in each language, with
        /// English as the fallback.
        /// </summary>
        internal static string GetField_TaxAmount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մնացորդ";
                case "ru-RU":
                    return "Баланс";
                default:
                    return "Balance";
            }
        }

        /// <summary>
        /// Caption for a general information field. It is one noun per language.
        /// </summary>
        internal static string GetField_Info(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տեղեկություն";
                case "ru-RU":
                    return "Информация";
                default:
                    return "Information";
            }
        }

        /// <summary>
        /// Caption for the last update date. Like the deposit date captions, its Armenian text uses
        /// the ա/թ abbreviation.
        /// </summary>
        internal static string GetField_LastUpdateDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Թարմացման ա/թ";
                case "ru-RU":
                    return "Дата обновления";
                default:
                    return "Update Date";
            }
        }

        /// <summary>
        /// Caption for the field named Year. It is one word in each language.
        /// </summary>
        internal static string GetField_Year(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տարեթիվ";
                case "ru-RU":
                    return "Дата";
                default:
                    return "Year";
            }
        }

        /// <summary>
        /// Caption for the tax debt identifier. It returns the same property-tax-code literals as
        /// GetField_PropertyTaxCode, with each method holding its own copy.
        /// </summary>
        internal static string GetField_TaxDebtId(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքահարկի կոդ";
                case "ru-RU":
                    return "Код налога на имущество";
                default:
                    return "Property Tax Code";
            }
        }

        /// <summary>
        /// Caption for the joint-ownership flag. It is a single adjective in each language.
        /// </summary>
        internal static string GetField_IsJoint(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Համատեղ";
                case "ru-RU":
                    return "Совместный";
                default:
                    return "Joint";
            }
        }

        /// <summary>
        /// Caption for the property owner. It is the plain word for owner, without qualification.
        /// </summary>
        internal static string GetField_PropertyOwner(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Սեփականատեր";
                case "ru-RU":
                    return "Владелец";
                default:
                    return "Owner";
            }
        }

        /// <summary>
        /// Caption for the field named BankAccount. All three texts describe the receiver's account
        /// number.
        /// </summary>
        internal static string GetField_BankAccount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացողի հաշվեհամար";
                case "ru-RU":
                    return "Номер счета получателя";
                default:
                    return "Receiver account number";
            }
        }

        /// <summary>
        /// Caption for the rows of a property tax payment. The real-estate and vehicle row captions
        /// below return exactly the same literals.
        /// </summary>
        internal static string GetField_PropertyTaxPayment_Rows(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքահարկերի ցուցակ";
                case "ru-RU":
                    return "Список налогов на имущество";
                default:
                    return "Property Taxes List";
            }
        }

        /// <summary>
        /// Caption for real-estate tax payment rows. It matches the property and vehicle row
        /// captions but is a separate method, so its text can be reworded alone.
        /// </summary>
        internal static string GetField_RealEstateTaxPayment_Rows(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքահարկերի ցուցակ";
                case "ru-RU":
                    return "Список налогов на имущество";
                default:
                    return "Property Taxes List";
            }
        }

        /// <summary>
        /// Caption for vehicle tax payment rows. It is the third method that returns the property
        /// taxes list literals.
        /// </summary>
        internal static string GetField_VehicleTaxPayment_Rows(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքահարկերի ցուցակ";
                case "ru-RU":
                    return "Список налогов на имущество";
                default:
                    return "Property Taxes List";
            }
        }

        /// <summary>
        /// Caption for the period of a property tax debt. It is one word per language and has no
        /// placeholder for the period itself.
        /// </summary>
        internal static string GetField_PropertyTaxDebtPeriod(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "ժամանակահատված";
                case "ru-RU":
                    return "Период";
                default:
                    return "Period";
            }
        }

        /// <summary>
        /// Caption for the legal status of a property tax owner. It is two words in each language.
        /// </summary>
        internal static string GetField_PropertyTaxOwnerLegalStatus(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Իրավաբանական կարգավիճակ";
                case "ru-RU":
                    return "Юридический статус";
                default:
                    return "Legal Status";
            }
        }

        /// <summary>
        /// Caption for the property type field. It differs from GetField_TaxPropertyType, which
        /// returns only the word for type.
        /// </summary>
        internal static string GetField_PropertyType(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքի տեսակ";
                case "ru-RU":
                    return "Тип имущества";
                default:
                    return "Property Type";
            }
        }

        /// <summary>
        /// Caption for the method used to search for a property. The text names the search method
        /// but lists none of the methods.
        /// </summary>
        internal static string GetField_PropertySearchMethod(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքի փնտրման եղանակ";
                case "ru-RU":
                    return "Метод поиска собственности";
                default:
                    return "Property Search Method";
            }
        }

        /// <summary>
        /// Caption for a vehicle licence plate number, with short labels in all three languages.
        /// </summary>
        internal static string GetField_VehicleLicensePlateNumber(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Համարանիշ";
                case "ru-RU":
                    return "Госномерной знак";
                default:
                    return "Plate Number";
            }
        }

        /// <summary>
        /// Caption for the vehicle registration certificate number. Each of the three branches
        /// phrases the document differently.
        /// </summary>
        internal static string GetField_VehicleRegistrationCertificateNumber(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տեխնիկական անձնագիր";
                case "ru-RU":
                    return "Свидетельство о регистрации";
                default:
                    return "Registration Number";
            }
        }

        /// <summary>
        /// Caption for the property tax code. It has the same literals as GetField_TaxDebtId.
        /// </summary>
        internal static string GetField_PropertyTaxCode(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքահարկի կոդ";
                case "ru-RU":
                    return "Код налога на имущество";
                default:
                    return "Property Tax Code";
            }
        }

        /// <summary>
        /// Caption for an ownership share. It is one noun per language, with no percent sign or
        /// placeholder for the share value.
        /// </summary>
        internal static string GetField_Share(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մասնաբաժին";
                case "ru-RU":
                    return "Доля";
                default:
                    return "Share";
            }
        }

        /// <summary>
        /// Caption for an overpaid amount. It is a single noun in each language.
        /// </summary>
        internal static string GetField_Overpay(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գերավճար";
                case "ru-RU":
                    return "Переплата";
                default:
                    return "Overpay";
            }
        }

        /// <summary>
        /// Caption for the tax payment type field. The debt and fine labels that follow are the
        /// only tax payment type values in this class.
        /// </summary>
        internal static string GetField_TaxPaymentType(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տեսակ";
                case "ru-RU":
                    return "Тип";
                default:
                    return "Type";
            }
        }

        /// <summary>
        /// Label for the debt value of a tax payment type. It has no placeholder for the amount
        /// owed.
        /// </summary>
        internal static string GetTaxPaymentTypeDebt(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պարտք";
                case "ru-RU":
                    return "Долг";
                default:
                    return "Debt";
            }
        }

        /// <summary>
        /// Label for the fine value of a tax payment type. Its Armenian and Russian literals equal
        /// those of GetField_CompulsoryEnforcementPayment_ChargeAmount, while the English texts
        /// differ.
        /// </summary>
        internal static string GetTaxPaymentTypeFine(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տույժ";
                case "ru-RU":
                    return "Штраф";
                default:
                    return "Fine";
            }
        }

        /// <summary>
        /// Caption for the flag that says whether a deposit can be topped up. It sits outside the
        /// OpenDepositApplication group of method names, which hold the other deposit flags.
        /// </summary>
        internal static string GetField_IsDepositReplenishable(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Համալրվող";
                case "ru-RU":
                    return "Пополняемый";
                default:
                    return "Replenishable";
            }
        }

        /// <summary>
        /// Caption for the identification document number in a compulsory enforcement payment. All
        /// three texts name the document, not the number.
        /// </summary>
        internal static string GetField_CompulsoryEnforcementPayment_IdentificationDocumentNumber(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անձը հաստատող փաստաթուղթ";
                case "ru-RU":
                    return "Документ, удостоверяющий личность";
                default:
                    return "Identification document";
            }
        }

        /// <summary>
        /// Caption for the debtor in a compulsory enforcement payment. It is one word per language.
        /// </summary>
        internal static string GetField_CompulsoryEnforcementPayment_DebtorName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պարտապան";
                case "ru-RU":
                    return "Должник";
                default:
                    return "Debtor";
            }
        }

        /// <summary>
        /// Caption for the plaintiff in a compulsory enforcement payment. It is one word per
        /// language, like the debtor caption.
        /// </summary>
        internal static string GetField_CompulsoryEnforcementPayment_PlaintiffName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հայցվոր";
                case "ru-RU":
                    return "Истец";
                default:
                    return "Plaintiff";
            }
        }

        /// <summary>
        /// Caption for the requested amount. The text carries no currency and no placeholder.
        /// </summary>
        internal static string GetField_CompulsoryEnforcementPayment_RequestedAmount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հայցվող գումար";
                case "ru-RU":
                    return "Запрошенная сумма";
                default:
                    return "Requested Amount";
            }
        }

        /// <summary>
        /// Caption for the charge amount of a compulsory enforcement payment. Only the English
        /// branch mentions an amount.
        /// </summary>
        internal static string GetField_CompulsoryEnforcementPayment_ChargeAmount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տույժ";
                case "ru-RU":
                    return "Штраф";
                default:
                    return "Charge Amount";
            }
        }

        /// <summary>
        /// Caption for the receiver's contact data. Each text names both a phone number and an
        /// email, separated by a slash.
        /// </summary>
        internal static string GetField_ReceiverContactData(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացողի հեռախոս/Էլ. փոստ";
                case "ru-RU":
                    return "Номер телефона получателя/эл. адрес";
                default:
                    return "Receiver Phone Number/ Email";
            }
        }

        /// <summary>
        /// Caption for the receiver in a contact transfer. The text is the receiver's name.
        /// </summary>
        internal static string GetField_ContactTransfer_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացողի անվանում";
                case "ru-RU":
                    return "Название получателя";
                default:
                    return "Receiver Name";
            }
        }

        /// <summary>
        /// Caption for the receiver's bank in a contact transfer. It is two words in each language.
        /// </summary>
        internal static string GetField_ContactTransfer_ReceiverBank(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացողի բանկ";
                case "ru-RU":
                    return "Банк получателя";
                default:
                    return "Receiver Bank";
            }
        }

        /// <summary>
        /// Caption for tax payment rows. Its literals are identical to those of
        /// GetField_GarbageCollectionPayment_Rows.
        /// </summary>
        internal static string GetField_TaxPayment_Rows(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պարտքերի ցուցակ";
                case "ru-RU":
                    return "Список долгов";
                default:
                    return "Debts list";
            }
        }

        /// <summary>
        /// Caption for garbage-collection payment rows. It shares wording with the tax payment
        /// rows, not with the property tax row captions, which name taxes instead of debts.
        /// </summary>
        internal static string GetField_GarbageCollectionPayment_Rows(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պարտքերի ցուցակ";
                case "ru-RU":
                    return "Список долгов";
                default:
                    return "Debts list";
            }
        }

        /// <summary>
        /// Caption for the tax property type field. It returns the same literals as
        /// GetField_TaxPaymentType, and each method holds its own copy.
        /// </summary>
        internal static string GetField_TaxPropertyType(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տեսակ";
                case "ru-RU":
                    return "Тип";
                default:
                    return "Type";
            }
        }

        /// <summary>
        /// Caption for the identifier of a taxed property. It is three words in English.
        /// </summary>
        internal static string GetField_TaxPropertyId(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գույքի հաշվառման համար";
                case "ru-RU":
                    return "Идентификационный номер недвижимости";
                default:
                    return "Property Identification Number";
            }
        }

        /// <summary>
        /// Caption for the taxpayer's name. It has the same literals as the deposit template name
        /// caption, held separately.
        /// </summary>
        internal static string GetField_TaxPayerName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անվանում";
                case "ru-RU":
                    return "Название";
                default:
                    return "Name";
            }
        }

        /// <summary>
        /// Caption for the taxpayer's address. It is one word per language.
        /// </summary>
        internal static string GetField_TaxPayerAddress(string language)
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
        /// Caption for the total amount of a tax payment. It is identical in all three languages to
        /// GetField_GarbageCollectionPayment_Amount.
        /// </summary>
        internal static string GetField_TaxPayment_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր գումար";
                case "ru-RU":
                    return "Общая сумма";
                default:
                    return "Total amount";
            }
        }

        /// <summary>
        /// Caption for the total of a garbage-collection payment. It repeats the tax payment amount
        /// wording in a method of its own.
        /// </summary>
        internal static string GetField_GarbageCollectionPayment_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր գումար";
                case "ru-RU":
                    return "Общая сумма";
                default:
                    return "Total amount";
            }
        }

        /// <summary>
        /// Caption for the receiver's mobile number in a cash-out by phone.
        /// </summary>
        internal static string GetField_CashOutByPhone_ReceiverMobileNumber(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացողի հեռախոսահամար";
                case "ru-RU":
                    return "Мобильный номер получателя";
                default:
                    return "Receiver Phone Number";
            }
        }

        /// <summary>
        /// Caption for the payer account in a cash-out by phone. The text drops the word payer and
        /// shows only account.
        /// </summary>
        internal static string GetField_CashOutByPhone_PayerAcc(string language)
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
        /// Caption for the amount to be withdrawn in a cash-out by phone. All three texts describe
        /// a cash withdrawal.
        /// </summary>
        internal static string GetField_CashOutByPhone_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կանխիկացվող գումար";
                case "ru-RU":
                    return "Сумма вывода наличных";
                default:
                    return "Withdrawal Amount";
            }
        }

        /// <summary>
        /// Caption for the withdrawal code of a cash-out by phone. It is a label only and holds no
        /// code value.
        /// </summary>
        internal static string GetField_CashOutByPhone_WithdrawalCode(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կանխիկացման կոդ";
                case "ru-RU":
                    return "Код выдачи";
                default:
                    return "Withdrawal Code";
            }
        }

        /// <summary>
        /// Caption for when a cash-out by phone stops being valid. It is phrased as active until
        /// rather than as an expiration date.
        /// </summary>
        internal static string GetField_CashOutByPhone_ExpirationDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ակտիվ է մինչև";
                case "ru-RU":
                    return "Активно до";
                default:
                    return "Active Until";
            }
        }

        /// <summary>
        /// Caption for the payer's name in a bond purchase application.
        /// </summary>
        internal static string GetField_PurchaseBondApplication_PayerName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Վճարողի անվանում";
                case "ru-RU":
                    return "Название плательщика";
                default:
                    return "Payer Name";
            }
        }

        /// <summary>
        /// Caption for the payer's bank in a bond purchase application.
        /// </summary>
        internal static string GetField_PurchaseBondApplication_PayerBank(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Վճարողի բանկ";
                case "ru-RU":
                    return "Банк плательщика";
                default:
                    return "Payer Bank";
            }
        }

        /// <summary>
        /// Caption for the bond issuance number in a bond purchase application.
        /// </summary>
        internal static string GetField_PurchaseBondApplication_IssuanceNumber(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Թողարկման համար";
                case "ru-RU":
                    return "Номер выпуска";
                default:
                    return "Issuance Number";
            }
        }

        /// <summary>
        /// Caption for the number of bonds in the application. All three texts say quantity.
        /// </summary>
        internal static string GetField_PurchaseBondApplication_BondsCount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Քանակ";
                case "ru-RU":
                    return "Количество";
                default:
                    return "Quantity";
            }
        }

        /// <summary>
        /// Caption for the token number of a merchant transaction. All three texts keep the two
        /// wallet brand names untranslated and add only the word for number.
        /// </summary>
        internal static string GetField_MerchantTransaction_TokenPan(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Apple Pay/Google Pay համար";
                case "ru-RU":
                    return "Номер Apple Pay/Google Pay";
                default:
                    return "Apple Pay/Google Pay Number";
            }
        }

        /// <summary>
        /// Template for the closing balance, with the caller's value at {0}. Formatting it with "X"
        /// gives "Closing Balance on X".
        /// </summary>
        internal static string GetField_ClosingBalance(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    // The Armenian suffix "-ով" is joined directly to {0} with no space, so the
                    // value and the suffix read as one word.
                    return "Վերջնական մնացորդ {0}-ով";
                case "ru-RU":
                    return "Конечный остаток на {0}";
                default:
                    return "Closing Balance on {0}";
            }
        }

        /// <summary>
        /// Caption for the end of the statement period. It has no placeholder, unlike
        /// GetField_ClosingBalance.
        /// </summary>
        internal static string GetField_ClosingBalanceDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ժամանակահատվածի վերջ";
                case "ru-RU":
                    return "Конец периода";
                default:
                    return "End of Period";
            }
        }

        /// <summary>
        /// Template for the opening balance, with one placeholder at {0}. It is built the same way
        /// as the closing balance template, so both take exactly one argument.
        /// </summary>
        internal static string GetField_OpeningBalance(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Սկզբնական մնացորդ {0}-ով";
                case "ru-RU":
                    return "Начальный остаток на {0}";
                default:
                    return "Opening Balance on {0}";
            }
        }

        /// <summary>
        /// Caption for the start of the statement period, the counterpart of the end-of-period
        /// caption.
        /// </summary>
        internal static string GetField_OpeningBalanceDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ժամանակահատվածի սկիզբ";
                case "ru-RU":
                    return "Начала периода";
                default:
                    return "Start of Period";
            }
        }

        /// <summary>
        /// Caption for total credit turnover in an account statement. The AMD variant below adds
        /// the currency code in brackets.
        /// </summary>
        internal static string GetField_AccountStatement_CreditTurnover(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր շարժ կրեդիտով";
                case "ru-RU":
                    return "Оборот по кредиту";
                default:
                    return "Credit Turnover";
            }
        }

        /// <summary>
        /// Caption for credit turnover in AMD, the ISO 4217 code for the Armenian dram. The code
        /// stays in Latin letters in all three languages.
        /// </summary>
        internal static string GetField_AccountStatement_CreditTurnoverAMD(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր շարժ կրեդիտով (AMD)";
                case "ru-RU":
                    return "Оборот по кредиту (AMD)";
                default:
                    return "Credit Turnover (AMD)";
            }
        }

        /// <summary>
        /// Caption for total debit turnover in an account statement. It mirrors the credit turnover
        /// caption.
        /// </summary>
        internal static string GetField_AccountStatement_DebitTurnover(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր շարժ դեբետով";
                case "ru-RU":
                    return "Оборот по дебету";
                default:
                    return "Debit Turnover";
            }
        }

        /// <summary>
        /// Caption for debit turnover in AMD. The bracketed code is part of each literal, so the
        /// caller does not append it.
        /// </summary>
        internal static string GetField_AccountStatement_DebitTurnoverAMD(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր շարժ դեբետով (AMD)";
                case "ru-RU":
                    return "Оборот по дебету (AMD)";
                default:
                    return "Debit Turnover (AMD)";
            }
        }

        /// <summary>
        /// Template for the opening balance in AMD, with the caller's value at {0}. Formatting it
        /// with "X" gives "Opening Balance on X (AMD)". This class has no matching closing-balance
        /// AMD template.
        /// </summary>
        internal static string GetField_AccountStatement_OpeningBalanceAMD(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    // As in the plain template, "-ով" follows {0} directly, and the currency code
                    // comes after it.
                    return "Սկզբնական մնացորդ {0}-ով (AMD)";
                case "ru-RU":
                    return "Начальный остаток на {0} (AMD)";
                default:
                    return "Opening Balance on {0} (AMD)";
            }
        }

        /// <summary>
        /// Caption for the date of a cash withdrawal application.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_WithdrawalDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կանխիկացման ամսաթիվ";
                case "ru-RU":
                    return "Дата обналичивания";
                default:
                    return "Withdrawal Date";
            }
        }

        /// <summary>
        /// Caption for the branch where the cash is withdrawn.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_BranchName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կանխիկացման մասնաճյուղ";
                case "ru-RU":
                    return "Филиал обналичивания";
                default:
                    return "Withdrawal Branch";
            }
        }

        /// <summary>
        /// Caption for the flag that says whether the receiver is another person. It is phrased as
        /// a statement rather than a question.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_IsReceiverAnotherClient(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացողն այլ անձ է";
                case "ru-RU":
                    return "Получатель другой клиент";
                default:
                    return "Receiver is another client";
            }
        }

        /// <summary>
        /// Caption for the receiver's first name. The method name says only Receiver, while the
        /// text is the word for name; the surname caption follows.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անուն";
                case "ru-RU":
                    return "Имя";
                default:
                    return "Name";
            }
        }

        /// <summary>
        /// Caption for the receiver's surname in a cash withdrawal application.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_ReceiverLastName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ազգանուն";
                case "ru-RU":
                    return "Фамилия";
                default:
                    return "Surname";
            }
        }

        /// <summary>
        /// Caption for the receiver's identity document number. The texts cover both a passport and
        /// an ID card.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_ReceiverPassportNum(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անձնագիր/Նույնականացման քարտ";
                case "ru-RU":
                    return "Номер идентификационного документа";
                default:
                    return "Passport/ID Card Number";
            }
        }

        /// <summary>
        /// Caption for the authority that issued the receiver's document.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_ReceiverPassportAuthority(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ում կողմից";
                case "ru-RU":
                    return "Орган, выдавший документ";
                default:
                    return "Authority";
            }
        }

        /// <summary>
        /// Caption for the type of the receiver's identity document. The English and Russian texts
        /// match GetField_TaxPaymentType, but the Armenian text uses a different word.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_ReceiverIdentificationDocumentType(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տիպ";
                case "ru-RU":
                    return "Тип";
                default:
                    return "Type";
            }
        }

        /// <summary>
        /// Caption for the issue date of the receiver's document.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_ReceiverPassportDateOfIssue(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տրվել է";
                case "ru-RU":
                    return "Дата выдачи";
                default:
                    return "Date of Issue";
            }
        }

        /// <summary>
        /// Caption for the expiry date of the receiver's document.
        /// </summary>
        internal static string GetField_CashWithdrawalApplication_ReceiverPassportExpirationDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Վավեր է մինչև";
                case "ru-RU":
                    return "Дата окончания срока";
                default:
                    return "Date of Expiry";
            }
        }

        /// <summary>
        /// Caption for additional information attached to a foreign transfer.
        /// </summary>
        internal static string GetField_ForeignPayment_TransferAdditionalInfo(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Փոխանցման լրացուցիչ ինֆորմացիա";
                case "ru-RU":
                    return "Дополнительная информация о переводе";
                default:
                    return "Transfer Additional Information";
            }
        }

        /// <summary>
        /// Caption for the amount expressed in the receiving currency of a foreign payment. It
        /// pairs with the receiving currency caption below.
        /// </summary>
        internal static string GetField_ForeignPayment_ReceivingAmount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գումարը ստացման արժույթով";
                case "ru-RU":
                    return "Сумма в валюте получения";
                default:
                    return "Amount in Receiving Currency";
            }
        }

        /// <summary>
        /// Caption for the receiving currency of a foreign payment.
        /// </summary>
        internal static string GetField_ForeignPayment_ReceivingCurrency(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ստացման արժույթ";
                case "ru-RU":
                    return "Валюта получения";
                default:
                    return "Receiving Currency";
            }
        }

        /// <summary>
        /// Caption for a document's name.
        /// </summary>
        internal static string GetField_DocumentName(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Փաստաթղթի անվանում";
                case "ru-RU":
                    return "Название документа";
                default:
                    return "Document Name";
            }
        }

        /// <summary>
        /// Label for the security provider refresh type that uses an otp. The Russian and English
        /// texts keep the abbreviation.
        /// </summary>
        internal static string GetSecurityProviderRefreshTypeWithOtp(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անվտանգության սարքի կոդով";
                case "ru-RU":
                    return "С ОТП";
                default:
                    return "With otp";
            }
        }

        /// <summary>
        /// Label for the security provider refresh type that uses biometric verification. It and
        /// the otp label are the only refresh type texts in this class.
        /// </summary>
        internal static string GetSecurityProviderRefreshTypeWithBiometric(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կենսաչափական ստուգմամբ";
                case "ru-RU":
                    return "С биометрической проверкой";
                default:
                    return "With biometric verification";
            }
        }

        /// <summary>
        /// Caption for a third party's passport or tax code. Each text joins the two options with a
        /// slash.
        /// </summary>
        internal static string GetField_ThirdPartyPassportOrTaxCode(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անձնագիր/ՀՎՀՀ";
                case "ru-RU":
                    return "Паспорт/ИНН";
                default:
                    return "Passport/TIN";
            }
        }

        /// <summary>
        /// Caption for how a vehicle is used.
        /// </summary>
        internal static string GetField_VehicleUseTypeId(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Շահագործման եղանակ";
                case "ru-RU":
                    return "Тип использования";
                default:
                    return "Usage Type";
            }
        }

        /// <summary>
        /// Caption for the start date of an insurance contract.
        /// </summary>
        internal static string GetField_InsuranceStartDate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պայմանագրի սկիզբ";
                case "ru-RU":
                    return "Дата начала контракта";
                default:
                    return "Contract Start Date";
            }
        }

        /// <summary>
        /// Caption for the duration of an insurance contract. No unit is included, unlike the
        /// deposit term captions.
        /// </summary>
        internal static string GetField_InsuranceDuration(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պայմանագրի տևողություն";
                case "ru-RU":
                    return "Срок действия контракта";
                default:
                    return "Contract Duration";
            }
        }

        /// <summary>
        /// Caption for the field named AswaContractMobile. The texts are a generic phone number
        /// label and do not mention a contract.
        /// </summary>
        internal static string GetField_AswaContractMobile(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հեռախոսահամար";
                case "ru-RU":
                    return "Номер телефона";
                default:
                    return "Phone Number";
            }
        }

        /// <summary>
        /// Caption for the field named AswaContractEmail. The Armenian and Russian texts use the
        /// abbreviated form for electronic mail.
        /// </summary>
        internal static string GetField_AswaContractEmail(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Էլ. փոստ";
                case "ru-RU":
                    return "Эл. почта";
                default:
                    return "Email";
            }
        }
    }
}
