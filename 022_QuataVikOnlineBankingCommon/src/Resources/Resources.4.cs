/*
 * Maps a language code to display text for account types, card statuses and brands, identity
 * document types, transaction directions and types, payment form field labels, foreign payment
 * charge options, push notification statuses and credit options. Most getters take one language
 * argument and switch on it with exact, case-sensitive string matching. "hy-AM" selects Armenian
 * and "ru-RU" selects Russian. Anything else falls through to English, including null, an empty
 * string, "hy", "ru-ru" or "en-US". Some getters ignore the argument and always return one fixed
 * text, and one getter tells only Armenian apart from everything else. The methods share no state,
 * need no call order and return only string literals, so repeated calls with the same argument
 * give the same text.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Resources
{
    internal static partial class Resources
    {
        /// <summary>
        /// Display name for the settlement account type. The switch compares by ordinal string
        /// equality, so "ru-RU" gets the Russian text. "RU-RU", "ru" and null all reach the default
        /// arm and get "Settlement Account".
        /// </summary>
        internal static string GetAccountTypeSettlement(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվարկային հաշիվ";
                case "ru-RU": return "Расчетный счет";
                // The default arm is the only fallback here and in every sibling getter. Any
                // culture without its own case label sees English, so adding a language means
                // adding a case to each getter that should translate.
                default: return "Settlement Account";
            }
        }

        /// <summary>
        /// Card account type name. It uses the same three-way switch, so a language added elsewhere
        /// but not here shows English for this entry only.
        /// </summary>
        internal static string GetAccountTypeCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտային հաշիվ";
                case "ru-RU": return "Карточный счет";
                default: return "Card Account";
            }
        }

        /// <summary>
        /// Name for an account type that is neither settlement nor card. The method takes no
        /// account data, only the language, so it cannot classify anything itself; the caller picks
        /// which of the three getters to call.
        /// </summary>
        internal static string GetAccountTypeOther(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Այլ հաշիվ";
                case "ru-RU": return "Другой счет";
                default: return "Other Account";
            }
        }

        /// <summary>
        /// Label for a receiver field whose text, in all three languages, names both an account and
        /// a card joined by a slash. The slash is literal text inside each translation.
        /// </summary>
        internal static string GetField_ReceiverId(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շահառուի հաշվիվ/Շահառուի քարտ";
                case "ru-RU": return "Счет получателя/Карта получателя";
                default: return "Beneficiary Account/Beneficiary Card";
            }
        }

        /// <summary>
        /// Label for an attached file field. The wording is one fixed phrase per language.
        /// </summary>
        internal static string GetField_Attachment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կցված ֆայլ";
                case "ru-RU": return "Прикрепленный файл";
                default: return "Attached File";
            }
        }

        /// <summary>
        /// Card status texts are spread over five separate getters, one per status, and nothing
        /// here converts between them. For example, GetCardStatusExpired("hy-AM") returns the
        /// Armenian text, while GetCardStatusExpired("de-DE") returns "Expired".
        /// </summary>
        internal static string GetCardStatusActive(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ակտիվ";
                case "ru-RU": return "Активный";
                default: return "Active";
            }
        }

        internal static string GetCardStatusBlocked(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բլոկավորված";
                case "ru-RU": return "Заблокированный";
                default: return "Blocked";
            }
        }

        /// <summary>
        /// The bank-blocked text is longer than the plain blocked text in every language, so the
        /// two statuses read differently on screen.
        /// </summary>
        internal static string GetCardStatusBlockedByBank(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բլոկավորված բանկի կողմից";
                case "ru-RU": return "Заблокирован банком";
                default: return "Blocked by bank";
            }
        }

        internal static string GetCardStatusExpired(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ժամկետանց";
                case "ru-RU": return "Просроченный";
                default: return "Expired";
            }
        }

        /// <summary>
        /// Unlike the other status getters, which return a single adjective, this one returns a
        /// whole phrase saying the card is not activated.
        /// </summary>
        internal static string GetCardStatusInactive(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտն ակտիվացված չէ";
                case "ru-RU": return "Карта не активирована";
                default: return "Card is not activated";
            }
        }

        /// <summary>
        /// Card brand names are returned unchanged for every language. The parameter is accepted
        /// but never read, which keeps the signature identical to the localized getters. A call
        /// with null and a call with "ru-RU" return the same literal.
        /// </summary>
        internal static string GetCardTypeVisa(string language) { return "Visa"; }

        internal static string GetCardTypeMasterCard(string language) { return "MasterCard"; }

        /// <summary>
        /// Like each brand getter, this returns exactly the method-name suffix with its
        /// capitalization. Changing the literal alters the text shown in every language at once.
        /// </summary>
        internal static string GetCardTypeArCa(string language) { return "ArCa"; }

        internal static string GetCardTypeAmex(string language) { return "Amex"; }

        internal static string GetCardTypeDinersClub(string language) { return "DinersClub"; }

        internal static string GetCardTypeUnionPay(string language) { return "UnionPay"; }

        /// <summary>
        /// Returns the mixed-case form spelled as in the method name, not an all-capitals form.
        /// </summary>
        internal static string GetCardTypeJcb(string language) { return "Jcb"; }

        internal static string GetCardTypeDiscoverCard(string language) { return "DiscoverCard"; }

        internal static string GetCardTypeMaestro(string language) { return "Maestro"; }

        internal static string GetCardTypeMir(string language) { return "Mir"; }

        /// <summary>
        /// Label for the card number field of an attached-card payment. Its texts say "attached
        /// card" and do not mention a number.
        /// </summary>
        internal static string GetField_AttachedCardPayment_CardNumber(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կցված քարտ";
                case "ru-RU": return "Прикрепленная карта";
                default: return "Attached Card";
            }
        }

        /// <summary>
        /// Label for the attached-card identifier field. The texts are the plain word for card,
        /// shorter than the card number label above, so the two fields still differ on screen.
        /// </summary>
        internal static string GetField_AttachedCardPayment_AttachedCardId(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտ";
                case "ru-RU": return "Карта";
                default: return "Card";
            }
        }
        
        /// <summary>
        /// Label for the account type selector of an account-opening application.
        /// </summary>
        internal static string GetField_OpenAccountApplication_AccountTypeId(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվի տիպ";
                case "ru-RU": return "Тип счета";
                default: return "Account Type";
            }
        }

        /// <summary>
        /// Exchange rate field label, a plain noun phrase in each language.
        /// </summary>
        internal static string GetField_Rate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փոխարժեք";
                case "ru-RU": return "Курс обмена";
                default: return "Exchange Rate";
            }
        }

        /// <summary>
        /// The three currency conversion labels use debit and credit terms. The payer account is
        /// the debit account, the amount is the debit amount and the receiver account is the credit
        /// account; for example, the Russian payer account label is "Счет дебет".
        /// </summary>
        internal static string GetField_CurrencyConversion_PayerAcc(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշիվ դեբետ";
                case "ru-RU": return "Счет дебет";
                default: return "Debit Account";
            }
        }

        internal static string GetField_CurrencyConversion_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Դեբետ գումար";
                case "ru-RU": return "Сумма дебет";
                default: return "Debit Amount";
            }
        }

        internal static string GetField_CurrencyConversion_ReceiverAcc(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշիվ կրեդիտ";
                case "ru-RU": return "Счет кредит";
                default: return "Credit Account";
            }
        }

        /// <summary>
        /// Its text is the credit counterpart of the debit amount label above. It carries no
        /// CurrencyConversion prefix in its name.
        /// </summary>
        internal static string GetField_AmountCredit(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կրեդիտ գումար";
                case "ru-RU": return "Сумма кредит";
                default: return "Credit Amount";
            }
        }

        /// <summary>
        /// Label for an option to apply the bank's current rate. It is written as an imperative in
        /// each language.
        /// </summary>
        internal static string GetField_UseBankRate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կիրառել բանկի ընթացիկ փոխարժեքը";
                case "ru-RU": return "Применить текущий курс банка";
                default: return "Apply The Bank's Current Rate";
            }
        }

        /// <summary>
        /// Identity document type names start here and run through the travel document getter, one
        /// getter per type. Several carry the RA prefix in English and Russian, and the Armenian
        /// texts use their own equivalent.
        /// </summary>
        internal static string GetIdentificationDocumentTypeBirthCertificate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ծննդյան վկայական";
                case "ru-RU": return "Свидетельство о рождении";
                default: return "Birth certificate";
            }
        }

        internal static string GetIdentificationDocumentTypeForeignPassport(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օտարերկրյա անձնագիր";
                case "ru-RU": return "Заграничный паспорт";
                default: return "Foreign passport";
            }
        }

        internal static string GetIdentificationDocumentTypeInternationallyRecognizedIdentityDocuments(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անձը հաստատող միջազգայնորեն ճանաչված փաստաթղթեր";
                case "ru-RU": return "Международно признанные документы, удостоверяющие личность";
                default: return "Internationally recognized identity documents";
            }
        }

        internal static string GetIdentificationDocumentTypeMilitaryCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Զինվորական գրքույկ";
                case "ru-RU": return "Военный билет";
                default: return "Military card";
            }
        }

        /// <summary>
        /// The English text is the same word that GetAccountTransactionTypeMiscellaneous returns.
        /// The Russian texts differ ("Другое" here, "Прочее" there), so merging the two getters
        /// would change Russian output.
        /// </summary>
        internal static string GetIdentificationDocumentTypeOther(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Այլ";
                case "ru-RU": return "Другое";
                default: return "Other";
            }
        }

        /// <summary>
        /// The biometric and non-biometric passport getters differ only by the negating prefix in
        /// each language.
        /// </summary>
        internal static string GetIdentificationDocumentTypeRABiometricPassport(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՀ բիոմետրիկ անձնագիր";
                case "ru-RU": return "Биометрический паспорт РА";
                default: return "Biometric Passport of RA";
            }
        }

        internal static string GetIdentificationDocumentTypeRAIDCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՀ նույնականացման քարտ";
                case "ru-RU": return "Идентификационная карта РА";
                default: return "RA ID Card";
            }
        }

        internal static string GetIdentificationDocumentTypeRANonBiometricPassport(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՀ ոչ բիոմետրիկ անձնագիր";
                case "ru-RU": return "Небиометрический паспорт РА";
                default: return "Non-Biometric Passport of RA";
            }
        }

        /// <summary>
        /// The Armenian text adds a clause saying the certificate is only for returning, so this
        /// entry's length varies most across languages.
        /// </summary>
        internal static string GetIdentificationDocumentTypeRAReturnCertificate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերադարձի վկայական՝ միայն ՀՀ վերադառնալու համար";
                case "ru-RU": return "Сертификат на возвращение в РА";
                default: return "Return certificate to RA";
            }
        }

        internal static string GetIdentificationDocumentTypeRASpecialPassport(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՀ հատուկ անձնագիր";
                case "ru-RU": return "Специальный паспорт РА";
                default: return "RA special passport";
            }
        }

        internal static string GetIdentificationDocumentTypeRefugeeCertificate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փախստականի վկայական";
                case "ru-RU": return "Свидетельство беженца";
                default: return "Refugee certificate";
            }
        }

        internal static string GetIdentificationDocumentTypeResidenceCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կացության վկայական";
                case "ru-RU": return "Вид на жительство";
                default: return "Residence card";
            }
        }

        internal static string GetIdentificationDocumentTypeTemporaryAsylumCertificate(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ժամանակավոր ապաստանի վկայական";
                case "ru-RU": return "Временное свидетельство о предоставлении убежища";
                default: return "Temporary asylum certificate";
            }
        }

        /// <summary>
        /// The longest document name here. In every language it names the police body that issues
        /// the document.
        /// </summary>
        internal static string GetIdentificationDocumentTypeTemporaryIdentityDocument(string language)
        {
            switch (language)
            {
                case "hy-AM": return "ՀՀ Ոստիկանության կողմից ժամանակավորապեu տրվող անձը հաստատող փաստաթուղթ";
                case "ru-RU": return "Временное удостоверение личности, выданное Полицией РА";
                default: return "Temporary identity document given by RA Police";
            }
        }

        /// <summary>
        /// The temporary residence card is a separate type from the residence card getter above.
        /// Each language adds its own word for temporary.
        /// </summary>
        internal static string GetIdentificationDocumentTypeTemporaryResidenceCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ժամանակավոր կացության քարտ";
                case "ru-RU": return "Временный вид на жительство";
                default: return "Temporary residence card";
            }
        }

        internal static string GetIdentificationDocumentTypeTravelDocument(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ճամփորդական փաստաթուղթ";
                case "ru-RU": return "Проездной документ";
                default: return "Travel document";
            }
        }

        /// <summary>
        /// Credit and debit direction labels. In each language the two getters return different
        /// words, so the directions never render alike.
        /// </summary>
        internal static string GetTransactionDirection_Credit(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կրեդիտային";
                case "ru-RU": return "Кредит";
                default: return "Credit";
            }
        }

        internal static string GetTransactionDirection_Debit(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Դեբետային";
                case "ru-RU": return "Дебет";
                default: return "Debit";
            }
        }

        internal static string GetField_ForeignPayment_PayerAddress(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 2";
                case "ru-RU": return "Строка 2";
                default: return "Line 2";
            }
        }

        internal static string GetField_ForeignPayment_PayerCity(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 3";
                case "ru-RU": return "Строка 3";
                default: return "Line 3";
            }
        }

        internal static string GetField_ForeignPayment_PayerCountry(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 4";
                case "ru-RU": return "Строка 4";
                default: return "Line 4";
            }
        }

        internal static string GetField_ForeignPayment_PayerName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 1";
                case "ru-RU": return "Строка 1";
                default: return "Line 1";
            }
        }

        /// <summary>
        /// Label for the payer detail choice. English says "Payer Option", while Armenian and
        /// Russian say payer details.
        /// </summary>
        internal static string GetField_ForeignPayment_PayerOption(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վճարողի տվյալներ";
                case "ru-RU": return "Детали плательщика";
                default: return "Payer Option";
            }
        }

        /// <summary>
        /// Reference number label. Each language uses its own number sign: "N" in Armenian, "№" in
        /// Russian and "No." in English.
        /// </summary>
        internal static string GetField_ForeignPayment_ReferenceNo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հղում N";
                case "ru-RU": return "Ссылка №";
                default: return "Reference No.";
            }
        }

        /// <summary>
        /// Label for agreeing to go ahead with a transfer even if the commission changes.
        /// </summary>
        internal static string GetField_IgnoreCommissionChange(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կատարել փոխանցումը միջնորդավճարի փոփոխության դեպքում";
                case "ru-RU": return "Совершить перевод несмотря на изменение комиссии";
                default: return "Make the transfer despite the commission change";
            }
        }

        /// <summary>
        /// Label for including the sender bank's charges in the payment amount.
        /// </summary>
        internal static string GetField_IsSelfCharged(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ուղարկող բանկի գանձումը ներառել փոխանցվող գումարում";
                case "ru-RU": return "Включить комиссию банка-отправителя в переводимую сумму";
                default: return "Include charges of sender bank in payment amount";
            }
        }

        /// <summary>
        /// Charges field label. It is a single noun in each language.
        /// </summary>
        internal static string GetField_Charges(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Գանձում";
                case "ru-RU": return "Расходы";
                default: return "Charges";
            }
        }

        internal static string GetField_ForeignPayment_AdditionalInfo(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 1";
                case "ru-RU": return "Строка 1";
                default: return "Line 1";
            }
        }

        internal static string GetField_ForeignPayment_AdditionalInfo2(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 2";
                case "ru-RU": return "Строка 2";
                default: return "Line 2";
            }
        }

        internal static string GetField_ForeignPayment_AdditionalInfo3(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 3";
                case "ru-RU": return "Строка 3";
                default: return "Line 3";
            }
        }

        internal static string GetField_ForeignPayment_AdditionalInfo4(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 4";
                case "ru-RU": return "Строка 4";
                default: return "Line 4";
            }
        }

        internal static string GetField_ForeignPayment_AdditionalInfo5(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 5";
                case "ru-RU": return "Строка 5";
                default: return "Line 5";
            }
        }

        internal static string GetField_ForeignPayment_AdditionalInfo6(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տող 6";
                case "ru-RU": return "Строка 6";
                default: return "Line 6";
            }
        }

        /// <summary>
        /// Receiving country and receiver residence country are separate labels with different
        /// texts in all three languages.
        /// </summary>
        internal static string GetField_ReceivingCountryCode(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացման երկիր";
                case "ru-RU": return "Страна получения";
                default: return "Receiving country";
            }
        }

        internal static string GetField_ReceiverResidenceCountry(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացողի ռեզիդենտության երկիր";
                case "ru-RU": return "Страна резидентства получателя";
                default: return "Receiver Residence Country";
            }
        }

        /// <summary>
        /// English and Armenian say receiver here, while the LocalPayment and MultiplePayment
        /// variants below say beneficiary. All three getters return the same Russian text.
        /// </summary>
        internal static string GetField_ReceiverLegalStatus(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ստացողի իրավաբանական կարգավիճակ";
                case "ru-RU": return "Юридический статус получателя";
                default: return "Receiver Legal Status";
            }
        }

        /// <summary>
        /// Returns exactly the same three texts as the MultiplePayment variant that follows.
        /// </summary>
        internal static string GetField_LocalPayment_ReceiverLegalStatus(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շահառուի իրավաբանական կարգավիճակ";
                case "ru-RU": return "Юридический статус получателя";
                default: return "Beneficiary Legal Status";
            }
        }

        internal static string GetField_MultiplePayment_ReceiverLegalStatus(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Շահառուի իրավաբանական կարգավիճակ";
                case "ru-RU": return "Юридический статус получателя";
                default: return "Beneficiary Legal Status";
            }
        }

        internal static string GetField_TransferPurpose(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փոխանցման նպատակ";
                case "ru-RU": return "Цель перевода";
                default: return "Transfer Purpose";
            }
        }

        /// <summary>
        /// The intermediary bank, receiver bank and payer bank groups return short generic words
        /// (address, city, country, bank account, name, code) with no bank role in the text. Each
        /// getter holds its own copy, so a wording change must be made in every group for them to
        /// stay alike.
        /// </summary>
        internal static string GetField_IntermediaryBankAddress(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հասցե";
                case "ru-RU": return "Адрес";
                default: return "Address";
            }
        }

        internal static string GetField_IntermediaryBankCity(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քաղաք";
                case "ru-RU": return "Город";
                default: return "City";
            }
        }

        internal static string GetField_IntermediaryBankCountry(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Երկիր";
                case "ru-RU": return "Страна";
                default: return "Country";
            }
        }

        /// <summary>
        /// The ID field is labeled as a bank account, not an identifier, in all three languages.
        /// </summary>
        internal static string GetField_IntermediaryBankID(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բանկի հաշիվ";
                case "ru-RU": return "Счет Банка";
                default: return "Bank Account";
            }
        }

        internal static string GetField_IntermediaryBankName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անվանում";
                case "ru-RU": return "Название";
                default: return "Name";
            }
        }

        internal static string GetField_IntermediaryBankSwift(string language)
        {
            switch (language)
            {
                case "hy-AM": return "SWIFT կոդ";
                case "ru-RU": return "SWIFT код";
                default: return "SWIFT code";
            }
        }

        /// <summary>
        /// For the receiver address, Armenian and Russian give the bare word while English adds
        /// "Beneficiary". The receiver country getter below does the same, and the receiver city
        /// getter has no prefix in any language.
        /// </summary>
        internal static string GetField_ReceiverAddress(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հասցե";
                case "ru-RU": return "Адрес";
                default: return "Beneficiary Address";
            }
        }

        internal static string GetField_ReceiverBankAddress(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հասցե";
                case "ru-RU": return "Адрес";
                default: return "Address";
            }
        }

        internal static string GetField_ReceiverBankCity(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քաղաք";
                case "ru-RU": return "Город";
                default: return "City";
            }
        }

        internal static string GetField_ReceiverBankCountry(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Երկիր";
                case "ru-RU": return "Страна";
                default: return "Country";
            }
        }

        internal static string GetField_ReceiverBankID(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բանկի հաշիվ";
                case "ru-RU": return "Счет Банка";
                default: return "Bank Account";
            }
        }

        internal static string GetField_ReceiverBankName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անվանում";
                case "ru-RU": return "Название";
                default: return "Name";
            }
        }

        internal static string GetField_ReceiverBankSwift(string language)
        {
            switch (language)
            {
                case "hy-AM": return "SWIFT կոդ";
                case "ru-RU": return "SWIFT код";
                default: return "SWIFT code";
            }
        }

        /// <summary>
        /// Account label for the foreign payment receiver. It is the bare word for account in each
        /// language.
        /// </summary>
        internal static string GetField_ForeignPayment_ReceiverAcc(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշիվ";
                case "ru-RU": return "Счет";
                default: return "Account";
            }
        }

        internal static string GetField_ReceiverCity(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քաղաք";
                case "ru-RU": return "Город";
                default: return "City";
            }
        }

        internal static string GetField_ReceiverCountry(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Երկիր";
                case "ru-RU": return "Страна";
                default: return "Beneficiary Country";
            }
        }

        /// <summary>
        /// Payer bank group. It has the same words as the two bank groups above, with the
        /// differences noted below.
        /// </summary>
        internal static string GetField_PayerBankCity(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քաղաք";
                case "ru-RU": return "Город";
                default: return "City";
            }
        }

        internal static string GetField_PayerBankCountry(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Երկիր";
                case "ru-RU": return "Страна";
                default: return "Country";
            }
        }

        /// <summary>
        /// The Russian text writes "банка" in lowercase, while the intermediary and receiver bank
        /// getters capitalize it. The three returned strings therefore differ by one letter.
        /// </summary>
        internal static string GetField_PayerBankID(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Բանկի հաշիվ";
                case "ru-RU": return "Счет банка";
                default: return "Bank Account";
            }
        }

        internal static string GetField_PayerBankName(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անվանում";
                case "ru-RU": return "Название";
                default: return "Name";
            }
        }

        internal static string GetField_PayerBankAddress(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հասցե";
                case "ru-RU": return "Адрес";
                default: return "Address";
            }
        }

        /// <summary>
        /// The English text capitalizes "Code", while the intermediary and receiver bank code
        /// getters return "SWIFT code". A case-sensitive text comparison would treat them as
        /// different.
        /// </summary>
        internal static string GetField_PayerBankSwift(string language)
        {
            switch (language)
            {
                case "hy-AM": return "SWIFT կոդ";
                case "ru-RU": return "SWIFT код";
                default: return "SWIFT Code";
            }
        }

        /// <summary>
        /// Charge option descriptions. Each text starts with its code and a colon, so the code is
        /// visible in every language. BEN states that intermediary and correspondent bank costs are
        /// taken from the transferred amount.
        /// </summary>
        internal static string GetChargesBEN(string language)
        {
            switch (language)
            {
                case "hy-AM": return "BEN: Թղթակից և բոլոր միջնորդ բանկերի ծախսերը գանձվում են փոխանցվող գումարից";
                case "ru-RU": return "BEN: Все расходы банков-посредников и корреспондентов взимаются с суммы перевода";
                default: return "BEN: All costs of intermediary and correspondent banks are charged from the transferred amount";
            }
        }

        /// <summary>
        /// Returns a composite format string with a {0} placeholder that String.Format fills; shown
        /// raw, the braces appear literally. For example, String.Format(GetChargesOUR("en-US"),
        /// "X") gives "OUR: The payer bears only the costs of X and the correspondent bank". In
        /// Armenian and Russian a case ending follows {0} directly, so the inserted value is
        /// immediately followed by that suffix.
        /// </summary>
        internal static string GetChargesOUR(string language)
        {
            switch (language)
            {
                case "hy-AM": return "OUR: Վճարողը կրում է միայն {0}ի և թղթակից բանկի ծախսերը";
                case "ru-RU": return "OUR: Плательщик несет только расходы {0}а и банка-корреспондента";
                default: return "OUR: The payer bears only the costs of {0} and the correspondent bank";
            }
        }

        /// <summary>
        /// OURG has the payer bear every cost, intermediary banks included. The text has no
        /// placeholder, unlike OUR.
        /// </summary>
        internal static string GetChargesOURG(string language)
        {
            switch (language)
            {
                case "hy-AM": return "OURG: Վճարողը կրում է բոլոր ծախսերը` ներառյալ միջնորդ բանկերի ծախսերը";
                case "ru-RU": return "OURG: Плательщик несет все расходы, в том числе расходы банков-посредников";
                default: return "OURG: The payer bears all costs, including those of the intermediary banks";
            }
        }

        /// <summary>
        /// SHA splits costs by side: the payer covers the sender side and the beneficiary covers
        /// the receiver side.
        /// </summary>
        internal static string GetChargesSHA(string language)
        {
            switch (language)
            {
                case "hy-AM": return "SHA: Ուղարկող կողմի ծախսերը հոգում է վճարողը, ստացող կողմի ծախսերը հոգում է շահառուն";
                case "ru-RU": return "SHA: Расходы отправляющей стороны оплачивает плательщик,расходы получающей стороны оплачивает получатель";
                default: return "SHA: Charges on the Sender's side are borne by the Payer,charges on the Receiver's side are borne by Beneficiary";
            }
        }

        /// <summary>
        /// Labels for the two payer detail choices, option F and the default option chosen by the
        /// bank.
        /// </summary>
        internal static string GetField_OptionF(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օգտագործել վճարողի տվյալների F տարբերակը";
                case "ru-RU": return "Использовать опцию F для деталей плательщика";
                default: return "Use option F for payer details";
            }
        }

        internal static string GetField_DefaultOption(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Լռելյայն տարբերակը` որոշված բանկի կողմից";
                case "ru-RU": return "Опция по умолчанию, утвержденная банком";
                default: return "Default option chosen by the bank";
            }
        }

        /// <summary>
        /// Name and address code labels are English only. Every getter from here through the
        /// national identity number ignores the language and returns one literal.
        /// </summary>
        internal static string GetNameAndAddressCodesAdditionalInformation(string language)
        {
            return "Additional Information";
        }

        internal static string GetNameAndAddressCodesAddress(string language)
        {
            return "Address Line";
        }

        internal static string GetNameAndAddressCodesBirthDate(string language)
        {
            return "Date of Birth";
        }

        internal static string GetNameAndAddressCodesBirthPlace(string language)
        {
            return "Place of Birth";
        }

        internal static string GetNameAndAddressCodesCountryTown(string language)
        {
            return "Country and Town";
        }

        internal static string GetNameAndAddressCodesCustomerIdentificationNumber(string language)
        {
            return "Customer Identification Number";
        }

        /// <summary>
        /// Unlike its siblings, which are short field names, this one returns a full phrase about
        /// the ordering customer.
        /// </summary>
        internal static string GetNameAndAddressCodesName(string language)
        {
            return "Name of the ordering customer";
        }

        internal static string GetNameAndAddressCodesNationalIdentityNumber(string language)
        {
            return "National Identity Number";
        }

        /// <summary>
        /// Commission account label. The same Russian word for commission also appears in the
        /// commission transaction type below.
        /// </summary>
        internal static string GetField_ChargeAcc(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Միջնորդավճարի հաշիվ";
                case "ru-RU": return "Счет комиссии";
                default: return "Commission Account";
            }
        }

        /// <summary>
        /// These two loan type names are returned in English whatever the language.
        /// </summary>
        internal static string GetAlronorMobileLoanType_Action(string language) { return "Action"; }

        internal static string GetAlronorMobileLoanType_Overdraft(string language) { return "Overdraft"; }

        /// <summary>
        /// Push notification status labels. The Russian text for enabled is the same word as the
        /// Russian active card status.
        /// </summary>
        internal static string GetPushStatusIsEnabled(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Միացված է";
                case "ru-RU": return "Активный";
                default: return "Enabled";
            }
        }

        internal static string GetPushStatusIsDisabled(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Անջատված է";
                case "ru-RU": return "Деактивирован";
                default: return "Disabled";
            }
        }

        /// <summary>
        /// The inactive text differs from the disabled text in every language, so the two statuses
        /// stay apart.
        /// </summary>
        internal static string GetPushStatusIsInactive(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Ակտիվ չէ";
                case "ru-RU": return "Неактивный";
                default: return "Inactive";
            }
        }

        /// <summary>
        /// Has only two outcomes because it uses a plain equality test instead of a switch with a
        /// Russian case. "hy-AM" gets Armenian, and every other value gets English, including
        /// "ru-RU" and null, since string == compares values and is false for null. For example,
        /// GetPushStatusIsTurnedOff("ru-RU") returns "Disabled (by admin)". The parenthetical sets
        /// it apart from the plain disabled status.
        /// </summary>
        internal static string GetPushStatusIsTurnedOff(string language)
        {
            return language == "hy-AM"
                            ? "Անջատված է (ադմինի կողմից)"
                            : "Disabled (by admin)";
        }

        /// <summary>
        /// Account transaction type labels, one getter per type from here through balance
        /// adjustment.
        /// </summary>
        internal static string GetAccountTransactionTypeTransfer(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Փոխանցում";
                case "ru-RU": return "Перевод";
                default: return "Transfer";
            }
        }
        /// <summary>
        /// The miscellaneous type is shown with the word for other in each language.
        /// </summary>
        internal static string GetAccountTransactionTypeMiscellaneous(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Այլ";
                case "ru-RU": return "Прочее";
                default: return "Other";
            }
        }
        internal static string GetAccountTransactionTypeRepayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մարում";
                case "ru-RU": return "Погашение";
                default: return "Repayment";
            }
        }
        internal static string GetAccountTransactionTypeRevaluation(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Վերագնահատում";
                case "ru-RU": return "Переоценка";
                default: return "Revaluation";
            }
        }
        internal static string GetAccountTransactionTypeInterestCalculation(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսի հաշվարկում";
                case "ru-RU": return "Начисление процентов";
                default: return "Interest Calculation";
            }
        }
        internal static string GetAccountTransactionTypeInterestCapitalization(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսի կապիտալացում";
                case "ru-RU": return "Капитализация процентов";
                default: return "Interest Capitalization";
            }
        }
        internal static string GetAccountTransactionTypeCurrencyExchange(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Արտարժույթի փոխանակում";
                case "ru-RU": return "Конвертация валюты";
                default: return "Currency Exchange";
            }
        }
        /// <summary>
        /// Armenian and English pair provisioning and de-provisioning with a slash, while the
        /// Russian text is a single word.
        /// </summary>
        internal static string GetAccountTransactionTypeProvision(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պահուստավորում/Ապապահուստավորում";
                case "ru-RU": return "Резервирование";
                default: return "Provision/De-provision";
            }
        }
        internal static string GetAccountTransactionTypeCommission(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Միջնորդավճար";
                case "ru-RU": return "Комиссия";
                default: return "Commission";
            }
        }
        /// <summary>
        /// Each WithCurrencyExchange variant adds an exchange phrase to its base label: commission,
        /// penalty, interest and overdraft. In Russian the first three use "с конвертацией", while
        /// the overdraft variant uses "с обменом валюты".
        /// </summary>
        internal static string GetAccountTransactionTypeCommissionWithCurrencyExchange(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Միջնորդավճար արտարժույթի փոխանակումով";
                case "ru-RU": return "Комиссия с конвертацией";
                default: return "Commission With Currency Exchange";
            }
        }
        internal static string GetAccountTransactionTypePenalty(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տույժ";
                case "ru-RU": return "Штраф";
                default: return "Penalty";
            }
        }
        internal static string GetAccountTransactionTypePenaltyWithCurrencyExchange(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տույժ արտարժույթի փոխանակումով";
                case "ru-RU": return "Штраф с конвертацией";
                default: return "Penalty With Currency Exchange";
            }
        }
        internal static string GetAccountTransactionTypeInterest(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսագումար";
                case "ru-RU": return "Проценты";
                default: return "Interest";
            }
        }
        internal static string GetAccountTransactionTypeInterestWithCurrencyExchange(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Տոկոսագումար արտարժույթի փոխանակումով";
                case "ru-RU": return "Проценты с конвертацией";
                default: return "Interest With Currency Exchange";
            }
        }
        /// <summary>
        /// The three overdraft labels name both disbursement and repayment, although the method
        /// names mention only repayment. The two variants below add other-account and
        /// currency-exchange phrases to the same base.
        /// </summary>
        internal static string GetAccountTransactionTypeOverdraftRepayment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օվերդրաֆտի տրամադրում/մարում";
                case "ru-RU": return "Выдача/Погашение овердрафта";
                default: return "Overdraft Disbursement/Repayment";
            }
        }
        internal static string GetAccountTransactionTypeOverdraftRepaymentWithOtherAccount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օվերդրաֆտի տրամադրում/մարում այլ հաշվով";
                case "ru-RU": return "Выдача/Погашение овердрафта другим счетом";
                default: return "Overdraft Disbursement/Repayment With Other Account";
            }
        }
        internal static string GetAccountTransactionTypeOverdraftRepaymentWithCurrencyExchange(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Օվերդրաֆտի տրամադրում/մարում արտարժույթի փոխանակումով";
                case "ru-RU": return "Выдача/Погашение овердрафта с обменом валюты";
                default: return "Overdraft Disbursement/Repayment With Currency Exchange";
            }
        }
        /// <summary>
        /// Balance adjustment label. It is the last of the transaction type getters.
        /// </summary>
        internal static string GetAccountTransactionTypeBalanceAdjustment(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մնացորդի ճշտում";
                case "ru-RU": return "Регулировка баланса";
                default: return "Balance Adjustment";
            }
        }

        /// <summary>
        /// Credit receive method labels. The Cash getter returns an in-branch text, not the word
        /// cash, in all three languages.
        /// </summary>
        internal static string GetCreditReceiveMethodCash(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Մասնաճյուղում";
                case "ru-RU": return "В филиале";
                default: return "In Branch";
            }
        }

        internal static string GetCreditReceiveMethodWithCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Քարտով";
                case "ru-RU": return "С картой";
                default: return "With Card";
            }
        }

        internal static string GetCreditReceiveMethodWithAccount(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Հաշվով";
                case "ru-RU": return "С аккаунтом";
                default: return "With Account";
            }
        }

        /// <summary>
        /// The attached-card method is kept separate from the plain card method above. Each
        /// language adds its word for attached.
        /// </summary>
        internal static string GetCreditReceiveMethodWithAttachedCard(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Կցված քարտով";
                case "ru-RU": return " С прикреплённой картой";
                default: return "With Attached Card";
            }
        }

        /// <summary>
        /// Credit file type labels. The Contract getter returns the word for agreement, and the
        /// Arbitrage getter below returns arbitration agreement.
        /// </summary>
        internal static string GetOpenCreditFileTypeContract(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Պայմանագիր";
                case "ru-RU": return "Соглашение";
                default: return "Agreement";
            }
        }

        internal static string GetOpenCreditFileTypeArbitrage(string language)
        {
            switch (language)
            {
                case "hy-AM": return "Արբիտրաժային համաձայնագիր";
                case "ru-RU": return "Арбитражное соглашение";
                default: return "Arbitration agreement";
            }
        }
    }
}
