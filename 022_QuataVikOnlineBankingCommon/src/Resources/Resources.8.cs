/*
 * Returns localized display labels for document fields, document types, registration types, credit
 * overpayment options, link kinds, service fee rate periods, message fields and merchant
 * categories. Each label method switches on a culture code: "hy-AM" gives Armenian, "ru-RU" gives
 * Russian, and any other value, including null or an empty string, gives the English default. Get
 * finds a label by name at run time through reflection. It builds the method name from a key and
 * invokes that method with the chosen language.
 */
using System;
using System.Reflection;

namespace QuataVik.OnlineBanking.Common.Resources
{
    internal static partial class Resources
    {
        /// <summary>
        /// Each method below declares its own language parameter, which hides this field inside
        /// that method, so the switches read only the argument passed in.
        /// </summary>
        private static string language = string.Empty;
        /// <summary>
        /// Get reaches this method with the key "Field_AswaContractDefaultAccount". Renaming the
        /// method changes that key, because Get only prefixes "Get" to the name it is given.
        /// </summary>
        internal static string GetField_AswaContractDefaultAccount(string language)
        {
            // The match is exact and case-sensitive, so "hy-am", "hy" or "ru" fall through to the
            // English default, "Compensation Account".
            switch (language)
            {
                case "hy-AM": return "Փոխհատուցման հաշվեհամար";
                case "ru-RU": return "Счет возмещения";
                default: return "Compensation Account";
            }
        }

        /// <summary>
        /// Get key is "Field_InsuranceCompanyId". Any culture other than the two listed, for
        /// example "en-US", returns "Insurance Company".
        /// </summary>
        internal static string GetField_InsuranceCompanyId(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ապահովագրական ընկերություն";
                case "ru-RU": return "Страховая компания";
                default: return "Insurance Company";
            }
        }
        /// <summary>
        /// Get key is "Field_AlrabexSignableFileType_OperatorRoles", following the
        /// Field_&lt;Type&gt;_&lt;Property&gt; pattern used for field labels.
        /// </summary>
        internal static string GetField_AlrabexSignableFileType_OperatorRoles(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օպերատորի դերեր";
                case "ru-RU": return "Роли оператора";
                default: return "Operator Roles";
            }
        }

        /// <summary>
        /// Only a default branch exists, so every language, Armenian and Russian included, gets
        /// this English sentence.
        /// </summary>
        internal static string GetWorkerInstanceStatusRunning(string language)
        {
            switch (language)
            {
                default: return "The instance is currently running and active.";
            }
        }

        /// <summary>
        /// Like the other worker instance status texts, this has only the English default, so
        /// Get("WorkerInstanceStatusStoppedUnexpectedly", "ru-RU") still returns the English
        /// sentence.
        /// </summary>
        internal static string GetWorkerInstanceStatusStoppedUnexpectedly(string language)
        {
            switch (language)
            {
                default: return "The instance is assumed to have stopped unexpectedly. This status is determined by a monitoring worker if no new iteration has started after a long delay.";
            }
        }

        /// <summary>
        /// The result is the same for any language argument, because the switch has only its
        /// default branch.
        /// </summary>
        internal static string GetWorkerInstanceStatusStoppedGracefully(string language)
        {
            switch (language)
            {
                default: return "The instance was stopped gracefully with a StopDate recorded.";
            }
        }

        /// <summary>
        /// The language parameter does not change the result, but it keeps the single string
        /// parameter that Get passes to every label method.
        /// </summary>
        internal static string GetWorkerInstanceStatusUnknown(string language)
        {
            switch (language)
            {
                default: return "The instance was found without a StopDate during startup, which means it was not properly shut down and is now marked as unknown.";
            }
        }

        /// <summary>
        /// Get key is "DocumentTypeCreditLineDisbursementApplication". Document type keys carry no
        /// "Field_" prefix, unlike the field labels.
        /// </summary>
        internal static string GetDocumentTypeCreditLineDisbursementApplication(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկային գծի տրամադրում";
                case "ru-RU": return "Предоставление кредитной линии";
                default: return "Provision of a credit line";
            }
        }

        #region Field
        /// <summary>
        /// Get("Field_AdvancedLocalPayment_CreditPaymentType", "ru-RU") reaches this method and
        /// returns "Тип оплаты кредита".
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_CreditPaymentType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի վճարման տեսակ";
                case "ru-RU": return "Тип оплаты кредита";
                default: return "Credit Payment Type";
            }
        }

        /// <summary>
        /// Six message lines have separate methods. The first key ends in "AdditionalInfo" with no
        /// digit, and the next five end in "AdditionalInfo2" through "AdditionalInfo6".
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_AdditionalInfo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաղորդագրություն (տող 1)";
                case "ru-RU": return "Сообщение (строка 1)";
                default: return "Message (line 1)";
            }
        }
        /// <summary>
        /// Second message line; each language puts the line number inside the parentheses of the
        /// label.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_AdditionalInfo2(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաղորդագրություն (տող 2)";
                case "ru-RU": return "Сообщение (строка 2)";
                default: return "Message (line 2)";
            }
        }
        /// <summary>
        /// Third message line, with the same text as the others apart from its line number.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_AdditionalInfo3(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաղորդագրություն (տող 3)";
                case "ru-RU": return "Сообщение (строка 3)";
                default: return "Message (line 3)";
            }
        }
        /// <summary>
        /// Fourth message line, reached with the key "Field_AdvancedLocalPayment_AdditionalInfo4".
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_AdditionalInfo4(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաղորդագրություն (տող 4)";
                case "ru-RU": return "Сообщение (строка 4)";
                default: return "Message (line 4)";
            }
        }
        /// <summary>
        /// Fifth message line, with the same three-language pattern.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_AdditionalInfo5(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաղորդագրություն (տող 5)";
                case "ru-RU": return "Сообщение (строка 5)";
                default: return "Message (line 5)";
            }
        }
        /// <summary>
        /// Last numbered message line; a key such as "Field_AdvancedLocalPayment_AdditionalInfo7"
        /// matches no method, and Get then returns an empty string.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_AdditionalInfo6(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաղորդագրություն (տող 6)";
                case "ru-RU": return "Сообщение (строка 6)";
                default: return "Message (line 6)";
            }
        }
        /// <summary>
        /// Get key is "Field_AdvancedLocalPayment_CreditContractOwner"; the language strings come
        /// back exactly as written here.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_CreditContractOwner(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկառուի անվանում";
                case "ru-RU": return "Имя заемщика";
                default: return "Creditor name";
            }
        }
        /// <summary>
        /// "Credit code" here uses a lower-case "code", while
        /// Field_FriendCreditRepayment_ContractCreditCode below returns "Credit Code" in English.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_CreditCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի կոդ";
                case "ru-RU": return "Код кредита";
                default: return "Credit code";
            }
        }
        /// <summary>
        /// Get key is "Field_AdvancedLocalPayment_PaymentMethod".
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_PaymentMethod(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վճարման եղանակ";
                case "ru-RU": return "Способ платежа";
                default: return "Payment method";
            }
        }

        /// <summary>
        /// Label for the receiver's legal status in all three languages.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverLegalState(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Իրավաբանական կարգավիճակ";
                case "ru-RU": return "Юридический статус";
                default: return "Legal status";
            }
        }
        /// <summary>
        /// Returns a short tax identification number abbreviation, a different one for each
        /// language.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverTaxCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՎՀՀ";
                case "ru-RU": return "ИНН";
                default: return "TIN";
            }
        }
        /// <summary>
        /// The Armenian label names two alternative identifiers separated by a slash, while the
        /// Russian and English labels name only the social card number.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverSocialCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սոց. քարտի N/ՀԾՀ";
                case "ru-RU": return "Социальная карта №";
                default: return "Social Card No.";
            }
        }
        /// <summary>
        /// Get key is "Field_AdvancedLocalPayment_ReceiverPassportType".
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverPassportType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անձնագրի տեսակ";
                case "ru-RU": return "Тип паспорта";
                default: return "Passport Type";
            }
        }
        /// <summary>
        /// ReceiverPassportNo and ReceiverPassportNumber return the same Armenian and Russian text
        /// but differ in English: "Passport Data" here, "Beneficiary Passport No." in the next
        /// method.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverPassportNo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անձնագրի տվյալներ";
                case "ru-RU": return "Паспортные данные";
                default: return "Passport Data";
            }
        }
        /// <summary>
        /// Keyed separately from ReceiverPassportNo, so a "ru-RU" caller sees the same label for
        /// both, while an English caller sees different ones.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverPassportNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անձնագրի տվյալներ";
                case "ru-RU": return "Паспортные данные";
                default: return "Beneficiary Passport No.";
            }
        }
        /// <summary>
        /// PayerAuthorizedPerson returns the same three strings; with two methods, each field key
        /// resolves through Get on its own.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverAuthorizedPerson(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Լիազորված անձ";
                case "ru-RU": return "Уполномоченное лицо";
                default: return "Authorized Person";
            }
        }
        /// <summary>
        /// Get key is "Field_AdvancedLocalPayment_PayerAuthorizedPerson"; its text is identical to
        /// the receiver's version above.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_PayerAuthorizedPerson(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Լիազորված անձ";
                case "ru-RU": return "Уполномоченное лицо";
                default: return "Authorized Person";
            }
        }
        /// <summary>
        /// Get key is "Field_AdvancedLocalPayment_ReceiverBankName".
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverBankName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացող բանկ";
                case "ru-RU": return "Банк получатель";
                default: return "Receiver bank";
            }
        }
        /// <summary>
        /// Payer and receiver additional info return identical text in all three languages.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_PayerAdditionalInfo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Լրացուցիչ տվյալներ";
                case "ru-RU": return "Прочие данные";
                default: return "Other Information";
            }
        }
        /// <summary>
        /// Get key is "Field_AdvancedLocalPayment_ReceiverAdditionalInfo"; its output matches
        /// PayerAdditionalInfo above.
        /// </summary>
        internal static string GetField_AdvancedLocalPayment_ReceiverAdditionalInfo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Լրացուցիչ տվյալներ";
                case "ru-RU": return "Прочие данные";
                default: return "Other Information";
            }
        }
        /// <summary>
        /// Although it sits in the Field region, this is a document type label, reached with the
        /// key "DocumentTypeQrPayment".
        /// </summary>
        internal static string GetDocumentTypeQrPayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "QR վճարում";
                case "ru-RU": return "QR-платёж";
                default: return "QR Payment";
            }
        }
        #endregion Field

        #region Registration Type
        /// <summary>
        /// Registration type keys start with "RegistrationType", so
        /// Get("RegistrationTypeNewClient", "hy-AM") returns the Armenian label here.
        /// </summary>
        internal static string GetRegistrationTypeNewClient(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Նոր հաճախորդ";
                case "ru-RU": return "Новый клиент";
                default: return "New Client";
            }
        }
        /// <summary>
        /// Get key is "RegistrationTypeExistingClient".
        /// </summary>
        internal static string GetRegistrationTypeExistingClient(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաճախորդ";
                case "ru-RU": return "Существующий клиент";
                default: return "Existing Client";
            }
        }
        #endregion

        #region CreditOverpaymentType Description

        /// <summary>
        /// Short names of the four overpayment options. Each has a matching method ending in
        /// "Description" below, for example UpcomingAmounts and UpcomingAmountsDescription.
        /// </summary>
        internal static string GetCreditOverpaymentTypeUpcomingAmounts(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Առաջիկա գումարները";
                case "ru-RU": return "Ближайшие суммы";
                default: return "Upcoming amounts";
            }
        }

        /// <summary>
        /// Get key is "CreditOverpaymentTypeLastAmounts"; its long text is in
        /// CreditOverpaymentTypeLastAmountsDescription.
        /// </summary>
        internal static string GetCreditOverpaymentTypeLastAmounts(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերջին գումարները";
                case "ru-RU": return "Последние суммы";
                default: return "Last amounts";
            }
        }

        /// <summary>
        /// Short name for the option that combines the upcoming-first and last-first orders
        /// described further down.
        /// </summary>
        internal static string GetCreditOverpaymentTypeUpcomingAmountThenLast(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Առաջիկա գումարը, հետո վերջինը";
                case "ru-RU": return "Сначала ближайшая сумма, затем последняя";
                default: return "Upcoming amount, then last";
            }
        }
        /// <summary>
        /// Short name for redistribution; its sentence is in
        /// CreditOverpaymentTypeWithScheduleRedistributionDescription.
        /// </summary>
        internal static string GetCreditOverpaymentTypeWithScheduleRedistribution(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գրաֆիկի վերաբաշխումով";
                case "ru-RU": return "С перераспределением графика";
                default: return "With schedule redistribution";
            }
        }

        /// <summary>
        /// A description key is the short-name key plus "Description", so
        /// Get("CreditOverpaymentTypeUpcomingAmountsDescription") returns this sentence.
        /// </summary>
        internal static string GetCreditOverpaymentTypeUpcomingAmountsDescription(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մարումը կուղղվի առաջիկա մարման ամսաթվերի մայր գումարների վճարմանը՝ ըստ գրաֆիկի հերթականության";
                case "ru-RU": return "Погашение будет направлено на уплату основной суммы по ближайшим датам погашения в порядке, предусмотренном графиком";
                default: return "The repayment will be directed toward the principal amounts of the upcoming repayment dates, according to the schedule order";
            }
        }

        /// <summary>
        /// Describes repayment applied in reverse schedule order, starting from the principal of
        /// the last repayment date.
        /// </summary>
        internal static string GetCreditOverpaymentTypeLastAmountsDescription(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մարումը կկատարվի հակառակ ուղղությամբ՝ սկսած վերջին մարման ամսաթվին նախատեսված մայր գումարից";
                case "ru-RU": return "Погашение будет осуществлено в обратном порядке, начиная с основной суммы, предусмотренной по последней дате погашения";
                default: return "The repayment will be applied in reverse order, starting from the principal amount scheduled for the last repayment date";
            }

        }

        /// <summary>
        /// Describes a two-step order: first the upcoming date's principal, then reverse order from
        /// the last date.
        /// </summary>
        internal static string GetCreditOverpaymentTypeUpcomingAmountThenLastDescription(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Նախ կմարվի առաջիկա վճարման ամսաթվին վճարվելիք մայր գումարը, ապա հակառակ հերթականությամբ՝ սկսած վերջին մարման ամսաթվին նախատեսված մայր գումարից";
                case "ru-RU": return "Сначала будет погашена основная сумма, подлежащая уплате по ближайшей дате погашения, затем в обратном порядке, начиная с основной суммы по последней дате погашения";
                default: return "First, the principal amount due on the upcoming repayment date will be paid, then in reverse order starting from the principal amount scheduled for the last repayment date";
            }
        }

        /// <summary>
        /// Describes recalculating the whole schedule from the new remaining principal rather than
        /// paying particular dates.
        /// </summary>
        internal static string GetCreditOverpaymentTypeWithScheduleRedistributionDescription(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վաղաժամկետ մարման դեպքում կկատարվի ամբողջ գրաֆիկի վերանայում՝ ըստ մայր գումարի նոր մնացորդի";
                case "ru-RU": return "В случае досрочного погашения будет выполнен пересмотр всего графика на основе нового остатка основной суммы";
                default: return "In the case of early repayment, the entire schedule will be reviewed based on the new remaining principal amount";
            }
        }

        #endregion CreditOverpaymentType Description

        #region Link Description

        /// <summary>
        /// Link labels use the keys "LinkUrl", "LinkDocumentType" and "LinkModule".
        /// </summary>
        internal static string GetLinkUrl(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հասցե (URL)";
                case "ru-RU": return "Адрес (URL)";
                default: return "Address (URL)";
            }
        }

        /// <summary>
        /// Get key is "LinkDocumentType".
        /// </summary>
        internal static string GetLinkDocumentType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փաստաթուղթ";
                case "ru-RU": return "Документ";
                default: return "Document";
            }
        }

        /// <summary>
        /// In every language the module link is labelled as a page.
        /// </summary>
        internal static string GetLinkModule(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Էջ";
                case "ru-RU": return "Страница";
                default: return "Page";
            }
        }

        #endregion Link Description

        #region Field Description
        /// <summary>
        /// QrPayment field; the merchant name is labelled as the receiver in all three languages.
        /// </summary>
        internal static string GetField_QrPayment_MerchantName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացող";
                case "ru-RU": return "Получатель";
                default: return "Receiver";
            }
        }

        /// <summary>
        /// Each language keeps the Latin abbreviation RRN in parentheses next to its translated
        /// label.
        /// </summary>
        internal static string GetField_QrPayment_ExternalCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարքի համար (RRN)";
                case "ru-RU": return "Номер транзакции (RRN)";
                default: return "Transaction Number (RRN)";
            }
        }

        /// <summary>
        /// Get key is "Field_OverpaymentType", with no document segment between "Field_" and the
        /// property name.
        /// </summary>
        internal static string GetField_OverpaymentType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկի մայր գումարի վաղաժամկետ մարման տեսակ";
                case "ru-RU": return "Вид досрочного погашения основного долга по кредиту.";
                default: return "Type of Early Repayment of Loan Principal.";
            }
        }

        #endregion Field Description

        /// <summary>
        /// FriendCreditRepayment labels follow the key pattern
        /// Field_FriendCreditRepayment_&lt;Property&gt;, for example
        /// "Field_FriendCreditRepayment_PayerBank".
        /// </summary>
        internal static string GetField_FriendCreditRepayment_PayerBank(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վճարողի բանկ";
                case "ru-RU": return "Банк плательщика";
                default: return "Remitter Bank";
            }
        }

        /// <summary>
        /// Get key is "Field_FriendCreditRepayment_FriendCreditSearchType".
        /// </summary>
        internal static string GetField_FriendCreditRepayment_FriendCreditSearchType(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Որոնման տեսակ";
                case "ru-RU": return "Тип поиска";
                default: return "Search Type";
            }
        }

        /// <summary>
        /// Get key is "Field_FriendCreditRepayment_ContractNumber".
        /// </summary>
        internal static string GetField_FriendCreditRepayment_ContractNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պայմանագրի N";
                case "ru-RU": return "Договор №";
                default: return "Contract No.";
            }
        }

        /// <summary>
        /// Same English text as the AdvancedLocalPayment credit code label apart from the capital
        /// C, but its own Armenian wording.
        /// </summary>
        internal static string GetField_FriendCreditRepayment_ContractCreditCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վարկային կոդ";
                case "ru-RU": return "Кредитный код";
                default: return "Credit Code";
            }
        }

        /// <summary>
        /// Unlike the AdvancedLocalPayment passport labels, this one names a passport number in all
        /// three languages.
        /// </summary>
        internal static string GetField_FriendCreditRepayment_PassportNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անձնագրի համար";
                case "ru-RU": return "Номер паспорта";
                default: return "Passport No.";
            }
        }

        /// <summary>
        /// Get key is "Field_FriendCreditRepayment_ContractDetails"; the label reads simply as
        /// information.
        /// </summary>
        internal static string GetField_FriendCreditRepayment_ContractDetails(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տեղեկատվություն";
                case "ru-RU": return "Информация";
                default: return "Information";
            }
        }

        /// <summary>
        /// Get key is "Field_FriendCreditRepayment_BankPartner".
        /// </summary>
        internal static string GetField_FriendCreditRepayment_BankPartner(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բանկի գործընկեր";
                case "ru-RU": return "Партнер банка";
                default: return "Bank Partner";
            }
        }

        /// <summary>
        /// The receiver contact data field is labelled as a phone number in every language.
        /// </summary>
        internal static string GetField_ArCaPayTransfer_ReceiverContactData(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացողի հեռախոսահամար";
                case "ru-RU": return "Номер телефона получателя";
                default: return "Receiver Phone Number";
            }
        }

        /// <summary>
        /// Get key is "Field_ArCaPayTransfer_Receiver".
        /// </summary>
        internal static string GetField_ArCaPayTransfer_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացողի անվանում";
                case "ru-RU": return "Название получателя";
                default: return "Receiver Name";
            }
        }

        /// <summary>
        /// The key refers to an ArCa code, but the label shown in every language is simply the
        /// receiver bank.
        /// </summary>
        internal static string GetField_ArCaPayTransfer_ReceiverBankArCaCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացողի բանկ";
                case "ru-RU": return "Банк получателя";
                default: return "Receiver Bank";
            }
        }

        /// <summary>
        /// Get key is "Field_AgreementStatement_OverviewBondStatement".
        /// </summary>
        internal static string GetField_AgreementStatement_OverviewBondStatement(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պարտատոմսի քաղվածք";
                case "ru-RU": return "Выписка по облигации";
                default: return "Bond Statement";
            }
        }

        #region Service Fee Rate Divisor Category Description
        /// <summary>
        /// Rate period descriptions; the keys are "ServiceFeeRateDivisorCategoryDescription_" plus
        /// Daily, Weekly, Monthly or Yearly.
        /// </summary>
        internal static string GetServiceFeeRateDivisorCategoryDescription_Daily(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օրական սպասարկման տոկոսադրույք";
                case "ru-RU": return "Ежедневная процентная ставка обслуживания.";
                default: return "Daily service fee rate.";
            }
        }

        /// <summary>
        /// Weekly variant; the Russian and English texts end with a period, the Armenian text does
        /// not.
        /// </summary>
        internal static string GetServiceFeeRateDivisorCategoryDescription_Weekly(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շաբաթական սպասարկման տոկոսադրույք";
                case "ru-RU": return "Еженедельная процентная ставка обслуживания.";
                default: return "Weekly service fee rate.";
            }
        }

        /// <summary>
        /// Get key is "ServiceFeeRateDivisorCategoryDescription_Monthly".
        /// </summary>
        internal static string GetServiceFeeRateDivisorCategoryDescription_Monthly(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ամսական սպասարկման տոկոսադրույք";
                case "ru-RU": return "Ежемесячная процентная ставка обслуживания.";
                default: return "Monthly service fee rate.";
            }
        }

        /// <summary>
        /// Get key is "ServiceFeeRateDivisorCategoryDescription_Yearly".
        /// </summary>
        internal static string GetServiceFeeRateDivisorCategoryDescription_Yearly(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տարեկան սպասարկման տոկոսադրույք";
                case "ru-RU": return "Ежегодная процентная ставка обслуживания.";
                default: return "Yearly service fee rate.";
            }
        }

        #endregion Service Fee Rate Divisor Category Description

        #region Field
        /// <summary>
        /// The receiver of a compulsory enforcement payment is labelled as a department in all
        /// three languages.
        /// </summary>
        internal static string GetField_CompulsoryEnforcementPayment_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բաժանմունք";
                case "ru-RU": return "Отделение";
                default: return "Department";
            }
        }
        #endregion

        #region Message
        /// <summary>
        /// Message labels use the keys "Field_Message_Subject" and "Field_Message_Body".
        /// </summary>
        internal static string GetField_Message_Subject(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Թեմա";
                case "ru-RU": return "Тема";
                default: return "Subject";
            }
        }

        /// <summary>
        /// Get key is "Field_Message_Body".
        /// </summary>
        internal static string GetField_Message_Body(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պարունակություն";
                case "ru-RU": return "Содержание";
                default: return "Body";
            }
        }
        #endregion Message

        /// <summary>
        /// Merchant category labels come in two sets: long names such as EatingPlacesAndRestaurants
        /// and short names such as Restaurant. Each long name that has a short counterpart returns
        /// the same strings, except the general store pair.
        /// </summary>
        internal static string GetMerchantCategoryCodeEatingPlacesAndRestaurants(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ռեստորան";
                case "ru-RU": return "Ресторан";
                default: return "Restaurant";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeSupermarket further down.
        /// </summary>
        internal static string GetMerchantCategoryCodeGroceryStoresAndSupermarkets(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սուպերմարկետ";
                case "ru-RU": return "Супермаркет";
                default: return "Supermarket";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeHotel.
        /// </summary>
        internal static string GetMerchantCategoryCodeLodgingHotelsMotelsResorts(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հյուրանոց";
                case "ru-RU": return "Отель";
                default: return "Hotel";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeCafeFastFood.
        /// </summary>
        internal static string GetMerchantCategoryCodeFastFoodRestaurants(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սրճարան / Արագ սնունդ";
                case "ru-RU": return "Кафе / Фастфуд";
                default: return "Café / Fast Food";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeFoodStore.
        /// </summary>
        internal static string GetMerchantCategoryCodeMiscellaneousFoodStores(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սննդի խանութ";
                case "ru-RU": return "Продуктовый магазин";
                default: return "Food Store";
            }
        }

        /// <summary>
        /// FamilyClothingStores, MensAndWomensClothingStores and ClothingStore return identical
        /// strings in all three languages.
        /// </summary>
        internal static string GetMerchantCategoryCodeFamilyClothingStores(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հագուստի խանութ";
                case "ru-RU": return "Магазин одежды";
                default: return "Clothing Store";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeTravelAgency.
        /// </summary>
        internal static string GetMerchantCategoryCodeTravelAgenciesAndTourOperators(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տուրիստական գործակալություն";
                case "ru-RU": return "Туристическое агентство";
                default: return "Travel Agency";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeBuildingMaterialsStore.
        /// </summary>
        internal static string GetMerchantCategoryCodeLumberAndBuildingMaterialsStores(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շինանյութի խանութ";
                case "ru-RU": return "Магазин стройматериалов";
                default: return "Building Materials Store";
            }
        }

        /// <summary>
        /// Differs from MerchantCategoryCodeGeneralStore only in Russian: this one returns a plural
        /// phrase, that one "Универсальный магазин".
        /// </summary>
        internal static string GetMerchantCategoryCodeMiscellaneousGeneralMerchandise(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Խառը ապրանքների խանութ";
                case "ru-RU": return "Различные универсальные магазины";
                default: return "General Store";
            }
        }

        internal static string GetMerchantCategoryCodeMensAndWomensClothingStores(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հագուստի խանութ";
                case "ru-RU": return "Магазин одежды";
                default: return "Clothing Store";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeJewelryStore.
        /// </summary>
        internal static string GetMerchantCategoryCodeJewelryStores(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Զարդերի խանութ";
                case "ru-RU": return "Ювелирный магазин";
                default: return "Jewelry Store";
            }
        }

        /// <summary>
        /// Same output as MerchantCategoryCodeService; the Armenian label is longer than the
        /// one-word Russian and English labels.
        /// </summary>
        internal static string GetMerchantCategoryCodeBusinessServicesNotElsewhereClassified(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարար ծառայություններ";
                case "ru-RU": return "Услуга";
                default: return "Service";
            }
        }

        /// <summary>
        /// Airlines has no short-name counterpart in this set; its key is
        /// "MerchantCategoryCodeAirlines".
        /// </summary>
        internal static string GetMerchantCategoryCodeAirlines(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ավիաընկերություններ";
                case "ru-RU": return "Авиакомпании";
                default: return "Airlines";
            }
        }

        /// <summary>
        /// Get key is "MerchantCategoryCodeCarRental".
        /// </summary>
        internal static string GetMerchantCategoryCodeCarRental(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մեքենաների վարձույթ";
                case "ru-RU": return "Аренда автомобилей";
                default: return "Car Rental";
            }
        }

        internal static string GetMerchantCategoryCodeTaxisAndLimousines(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տաքսի և լիմուզիններ";
                case "ru-RU": return "Такси и лимузины";
                default: return "Taxis and Limousines";
            }
        }

        /// <summary>
        /// The English label shortens the category name to "Fuel Dispensers".
        /// </summary>
        internal static string GetMerchantCategoryCodeAutomatedFuelDispensers(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վառելիքի կայաններ";
                case "ru-RU": return "Автоматические топливные заправки";
                default: return "Fuel Dispensers";
            }
        }

        internal static string GetMerchantCategoryCodeServiceStations(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սպասարկման կայաններ";
                case "ru-RU": return "Станции обслуживания";
                default: return "Service Stations";
            }
        }

        /// <summary>
        /// Get key is "MerchantCategoryCodeDoctors"; the label also covers medical services.
        /// </summary>
        internal static string GetMerchantCategoryCodeDoctors(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բժիշկներ և բժշկական ծառայություններ";
                case "ru-RU": return "Врачи и медицинские услуги";
                default: return "Doctors and Medical Services";
            }
        }

        internal static string GetMerchantCategoryCodeDentists(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ատամնաբույժներ և օրթոդոնտներ";
                case "ru-RU": return "Стоматологи и ортодонты";
                default: return "Dentists and Orthodontists";
            }
        }

        /// <summary>
        /// Get key is "MerchantCategoryCodeHospitals".
        /// </summary>
        internal static string GetMerchantCategoryCodeHospitals(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հիվանդանոցներ";
                case "ru-RU": return "Больницы";
                default: return "Hospitals";
            }
        }

        /// <summary>
        /// Start of the short-name set; each method matches a long-name method above except
        /// ApparelAndAccessoriesStore and Other.
        /// </summary>
        internal static string GetMerchantCategoryCodeFoodStore(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սննդի խանութ";
                case "ru-RU": return "Продуктовый магазин";
                default: return "Food Store";
            }
        }

        internal static string GetMerchantCategoryCodeClothingStore(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հագուստի խանութ";
                case "ru-RU": return "Магазин одежды";
                default: return "Clothing Store";
            }
        }

        internal static string GetMerchantCategoryCodeTravelAgency(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տուրիստական գործակալություն";
                case "ru-RU": return "Туристическое агентство";
                default: return "Travel Agency";
            }
        }

        internal static string GetMerchantCategoryCodeBuildingMaterialsStore(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շինանյութի խանութ";
                case "ru-RU": return "Магазин стройматериалов";
                default: return "Building Materials Store";
            }
        }

        internal static string GetMerchantCategoryCodeGeneralStore(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Խառը ապրանքների խանութ";
                case "ru-RU": return "Универсальный магазин";
                default: return "General Store";
            }
        }

        /// <summary>
        /// No long-name method returns this text; it is the only label that uses an ampersand in
        /// English.
        /// </summary>
        internal static string GetMerchantCategoryCodeApparelAndAccessoriesStore(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հագուստ և աքսեսուարներ";
                case "ru-RU": return "Одежда и аксессуары";
                default: return "Apparel & Accessories Store";
            }
        }

        internal static string GetMerchantCategoryCodeJewelryStore(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Զարդերի խանութ";
                case "ru-RU": return "Ювелирный магазин";
                default: return "Jewelry Store";
            }
        }

        internal static string GetMerchantCategoryCodeService(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գործարար ծառայություններ";
                case "ru-RU": return "Услуга";
                default: return "Service";
            }
        }

        internal static string GetMerchantCategoryCodeRestaurant(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ռեստորան";
                case "ru-RU": return "Ресторан";
                default: return "Restaurant";
            }
        }

        internal static string GetMerchantCategoryCodeSupermarket(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սուպերմարկետ";
                case "ru-RU": return "Супермаркет";
                default: return "Supermarket";
            }
        }

        internal static string GetMerchantCategoryCodeHotel(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հյուրանոց";
                case "ru-RU": return "Отель";
                default: return "Hotel";
            }
        }

        internal static string GetMerchantCategoryCodeCafeFastFood(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Սրճարան / Արագ սնունդ";
                case "ru-RU": return "Кафе / Фастфуд";
                default: return "Café / Fast Food";
            }
        }

        /// <summary>
        /// Generic label that has no long-name counterpart; its key is "MerchantCategoryCodeOther".
        /// </summary>
        internal static string GetMerchantCategoryCodeOther(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Այլ";
                case "ru-RU": return "Другое";
                default: return "Other";
            }
        }

        /// <summary>
        /// Takes a key without the "Get" prefix, for example Get("LinkModule", "ru-RU") returns
        /// "Страница". Labels without their own Armenian or Russian text come back in English.
        /// </summary>
        internal static string Get(string resourceName, string language = null)
        {
            // A null or empty language falls back to the class's Language member before any label
            // method runs.
            if (string.IsNullOrEmpty(language))
            {
                language = Language;
            }

            // "Get" plus the key gives the method name, so "MerchantCategoryCodeHotel" becomes
            // GetMerchantCategoryCodeHotel. NonPublic is needed because every label method here is
            // internal, and the name match is case-sensitive.
            MethodInfo methodInfo = typeof(Resources)
                .GetMethod("Get" + resourceName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

            // An unknown or misspelled key yields an empty string instead of throwing.
            if (methodInfo == null)
            {
                return string.Empty;
            }

            // The label methods are static, so the target is null. The language goes in as the one
            // string argument each label method takes, and the returned object is cast back to
            // string.
            return (string)methodInfo.Invoke(null, [language]);
        }
    }
}
