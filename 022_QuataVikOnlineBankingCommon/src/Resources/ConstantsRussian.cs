/*
 * Holds the Russian display text for an online-banking application as compile-time string
 * constants in one internal static class. The constants are grouped by region into field labels,
 * enum-like value names, statement headings, number words and message templates. There are no
 * methods and no state; every member is a const string, so the compiler copies each value into
 * every place that uses it and nothing is computed at run time. A few values carry
 * composite-format placeholders such as {0} and {1} and read correctly only after formatting. Many
 * differently named members share identical text, so editing one leaves the others unchanged.
 */
namespace QuataVik.OnlineBanking.Common.Resources
{
    /// <summary>
    /// Only code in this assembly, or in one granted access through InternalsVisibleTo, can
    /// reference the class, because it is internal. The members are const, so a callsite keeps the
    /// text it was compiled with, and an edit here shows up only after the code that uses it is
    /// rebuilt.
    /// </summary>
    internal static class ConstantsRussian
    {
        /// <summary>
        /// The Field_ prefix marks label text for a document field, and the rest of the name says
        /// which field. Similar names do not promise identical text: Field_PayerAcc and
        /// Field_AccountNumber below both read "Счет", while Field_Account_Number adds "№".
        /// </summary>
        public const string Field_Date = "Дата";
        public const string Field_Id = "Идентификатор";
        public const string Field_PayerAcc = "Счет";
        public const string Field_PayerName = "Название плательщика";
        public const string Field_ContractNo = "Договор №";
        /// <summary>
        /// The text means "contract name", not a person or party. Field_CreditRepayment_Receiver
        /// and Field_CreditRepaymentWithAttachedCard_Receiver carry exactly the same words.
        /// Field_DepositAttraction_Receiver uses the noun "контракта" instead.
        /// </summary>
        public const string Field_Receiver = "Название договора";
        /// <summary>
        /// This label heads an amount written out in words, the kind of output the Sequence words
        /// further down can be put together into. Field_CommissionAmountInWords,
        /// Field_OverpaymentPrincipalInWords and Field_OverpaymentFeeInWords are the matching
        /// labels for other amounts.
        /// </summary>
        public const string Field_AmountInWords = "Сумма прописью";
        public const string Field_Details = "Детали";
        public const string Field_Account_Number = "Счет №";
        public const string Field_Currency = "Валюта";
        public const string Field_Amount = "Сумма";
        /// <summary>
        /// The same text also appears in Field_ThirdPartyPassportNo, Field_ThirdPartyPassportNumber
        /// and the AdvancedLocalPayment receiver passport fields. A form that shows several of them
        /// together gets labels that read the same.
        /// </summary>
        public const string Field_ReceiverPassportNumber = "Паспортные данные";
        public const string Field_DepositAttraction_Receiver = "Название контракта";
        /// <summary>
        /// These two texts equal SectionTitleBeneficiaryBank and SectionTitlePayerBank further
        /// down, so a field label and a section heading look the same on screen. Each constant
        /// still has to be edited separately.
        /// </summary>
        public const string Field_ReceiverBank = "Банк получателя";
        public const string Field_PayerBank = "Банк плательщика";

        #region Sequence
        /// <summary>
        /// These are number words in nominative form: units and teens from zero to nineteen, the
        /// tens from twenty to ninety, one hundred, and the scale words. In Russian, 47 is spoken
        /// as Forty then Seven, "сорок семь", and 1000 as One then Thousand, "одна тысяча".
        /// </summary>
        public const string Zero = "ноль";
        /// <summary>
        /// One and Two use the feminine forms "одна" and "две", which agree in Russian with
        /// feminine nouns such as "тысяча". The masculine forms "один" and "два" are not among
        /// these constants.
        /// </summary>
        public const string One = "одна";
        public const string Two = "две";
        public const string Three = "три";
        public const string Four = "четыре";
        public const string Five = "пять";
        public const string Six = "шесть";
        public const string Seven = "семь";
        public const string Eight = "восемь";
        public const string Nine = "девять";
        public const string Ten = "десять";
        public const string Eleven = "одиннадцать";
        public const string Twelve = "двенадцать";
        public const string Thirteen = "тринадцать";
        public const string Fourteen = "четырнадцать";
        public const string Fifteen = "пятнадцать";
        public const string Sixteen = "шестнадцать";
        public const string Seventeen = "семнадцать";
        public const string Eighteen = "восемнадцать";
        public const string Nineteen = "девятнадцать";
        /// <summary>
        /// Each tens word stands alone and is combined with a unit word by writing them side by
        /// side. For example, 93 is Ninety then Three, "девяносто три". The numbers eleven to
        /// nineteen have their own single words above and are not built this way.
        /// </summary>
        public const string Twenty = "двадцать";
        public const string Thirty = "тридцать";
        public const string Forty = "сорок";
        public const string Fifty = "пятьдесят";
        public const string Sixty = "шестьдесят";
        public const string Seventy = "семьдесят";
        public const string Eighty = "восемьдесят";
        public const string Ninety = "девяносто";
        /// <summary>
        /// Hundred holds only the word for one hundred, "сто". It is not a multiplier form, so
        /// phrases for 200 and above are not spelled by any constant in this region.
        /// </summary>
        public const string Hundred = "сто";
        /// <summary>
        /// The scale words are singular nominative forms. Milliard is 10^9 and Trillion is 10^12 in
        /// Russian usage, so no constant here names 10^9 as "trillion". Thousand is feminine, which
        /// matches the feminine One and Two above.
        /// </summary>
        public const string Thousand = "тысяча";
        public const string Million = "миллион";
        public const string Milliard = "миллиард";
        public const string Trillion = "триллион";
        #endregion

        #region DocumentStates
        /// <summary>
        /// These are the display names of document states. DocumentStateConfirmed reads "Исполнен",
        /// meaning executed. DocumentStateSent and DocumentStateNotSet match DocumentOperationSent
        /// and DocumentOperationNotSet word for word. DocumentStateRefused omits the "банком" that
        /// DocumentOperationRefused adds.
        /// </summary>
        public const string DocumentStateCanceled = "Отменен";
        public const string DocumentStateConfirmed = "Исполнен";
        public const string DocumentStateEditable = "Редактируемый";
        public const string DocumentStateAccepted = "Принятый";
        /// <summary>
        /// "В процессе" is also the text of RateSuggestionStateGroupInProcess. A lookup from
        /// displayed text back to a constant therefore cannot tell which of the two it came from.
        /// </summary>
        public const string DocumentStateInProcessBank = "В процессе";
        public const string DocumentStateNotSet = "Неизвестный";
        public const string DocumentStateReady = "Готов";
        public const string DocumentStateReadyToBeSent = "Готов к отправке";
        public const string DocumentStateRefused = "Отклонен";
        public const string DocumentStateSent = "Отправлен в банк";
        public const string DocumentStateInProcessOnline = "В онлайн обработке";
        public const string DocumentStateTemplate = "Шаблон";
        /// <summary>
        /// "Подписываемый" is also used by SignableFileStateSentToClientForClient and, in the same
        /// spelling, by nothing else in this region. It is a present passive participle, meaning
        /// "being signed".
        /// </summary>
        public const string DocumentStatePartiallySigned = "Подписываемый";
        public const string DocumentStateClientSignature = "Подпись клиента";
        #endregion

        #region SystemTypes
        /// <summary>
        /// These are labels for the kinds of system that can originate an action. SystemTypeAll
        /// shares its text with ClientStatusAll. SystemTypeOther shares "Другое" with
        /// IdentificationDocumentTypeOther and MerchantCategoryCodeOther. Two more system types sit
        /// in the separate SystemType region further down.
        /// </summary>
        public const string SystemTypeImportService = "Сервис импорта";
        public const string SystemTypeMobileSite = "Мобильный сайт";
        public const string SystemTypeWebSite = "Веб-сайт";
        public const string SystemTypeMobileApplication = "Мобильное приложение";
        public const string SystemTypeAdminWebSite = "Администратор";
        public const string SystemTypeWorkerService = "Система";
        public const string SystemTypeWeb = "Веб";
        public const string SystemTypeAll = "Общее";
        public const string SystemTypeOther = "Другое";
        #endregion

        public const string Field_AdditionalInfo = "Сообщение (строка 1)";
        public const string Field_AdditionalInfo2 = "Сообщение (строка 2)";
        public const string Field_AdditionalInfo3 = "Сообщение (строка 3)";
        public const string Field_AdditionalInfo4 = "Сообщение (строка 4)";
        public const string Field_AdditionalInfo5 = "Сообщение (строка 5)";
        public const string Field_AdditionalInfo6 = "Сообщение (строка 6)";

        /// <summary>
        /// The text reads "region code", not a tax-authority name. The neighbouring
        /// Field_IsThirdParty label reads "another client's data" and introduces the ThirdParty
        /// fields that follow.
        /// </summary>
        public const string Field_TaxAuthorityCode = "Код региона";
        public const string Field_IsThirdParty = "Данные другого клиента";
        public const string Field_ReportCode = "Код отчетности";

        /// <summary>
        /// The pairs AddInfo/AdditionalInfo, AuthPerson/AuthorizedPerson and
        /// PassportNo/PassportNumber each share one text. If both names of a pair can reach the
        /// same screen, the user sees the same label twice.
        /// </summary>
        public const string Field_ThirdPartyAddInfo = "Прочие данные";
        public const string Field_ThirdPartyAdditionalInfo = "Прочие данные";
        public const string Field_ThirdPartyAddress = "Адрес";
        public const string Field_ThirdPartyAuthPerson = "Уполномоченное лицо";
        public const string Field_ThirdPartyAuthorizedPerson = "Уполномоченное лицо";
        public const string Field_ThirdPartyLegalState = "Юридический статус";
        public const string Field_ThirdPartyPassportNo = "Паспортные данные";
        public const string Field_ThirdPartyPassportNumber = "Паспортные данные";
        public const string Field_ThirdPartyResidenceType = "Резидентность";
        public const string Field_ThirdPartyName = "Название";
        public const string Field_ThirdPartySocialCard = "Социальная карта №";
        /// <summary>
        /// "ИНН" is the label for a tax code. The same three letters appear in Field_TaxCode,
        /// Field_AccountStatement_TaxCode, Field_CardStatement_TaxCode, BankQuestionTaxCode and
        /// Field_AdvancedLocalPayment_ReceiverTaxCode.
        /// </summary>
        public const string Field_ThirdPartyTaxCode = "ИНН";
        public const string Field_ThirdPartyPassportType = "Тип паспорта";

        public const string Field_IsUrgentTransfer = "Срочный перевод";

        /// <summary>
        /// Section headings that group the bank fields. The bank name, address, city and country
        /// labels in the ForeignPayment region are generic words, so the heading above them is what
        /// tells payer bank from beneficiary bank.
        /// </summary>
        public const string SectionTitlePayerBank = "Банк плательщика";
        public const string SectionTitleBeneficiaryBank = "Банк получателя";

        /// <summary>
        /// These payer fields match the ThirdParty fields above but add "плательщика" (of the
        /// payer) to the text. Field_PayerPassportNo and Field_PayerPassportNumber carry identical
        /// text.
        /// </summary>
        public const string Field_ReceiverAcc = "Счет получателя";
        public const string Field_TaxCode = "ИНН";
        public const string Field_SocialCard = "Социальная карта №";
        public const string Field_PayerLegalState = "Юридический статус плательщика";
        public const string Field_PayerPassportNo = "Паспортные данные плательщика";
        public const string Field_PayerPassportNumber = "Паспортные данные плательщика";
        public const string Field_PayerPassportType = "Тип паспорта плательщика";
        public const string Field_PayerResidenceType = "Резидентность плательщика";

        /// <summary>
        /// A commission label with its in-words counterpart, following the same pairing as
        /// Field_Amount and Field_AmountInWords.
        /// </summary>
        public const string Field_CommissionAmount = "Комиссия";
        public const string Field_CommissionAmountInWords = "Комиссия прописью";

        #region Passport Types


        /// <summary>
        /// There are three passport-type labels here. The much longer list under
        /// IdentificationDocumentType is a separate set, and none of its texts equals one of these
        /// three.
        /// </summary>
        public const string PassportDeathCertificate = "Свидетельство о смерти";
        public const string PassportForeign = "Выдан иностранным государством";
        public const string PassportRA = "Выдан в РА";
        #endregion

        #region ClientStatus
        /// <summary>
        /// These are client legal statuses: legal entity, natural person and entrepreneur.
        /// ReceiverLegalStatusLegal below merges the legal-entity and entrepreneur cases into a
        /// single label.
        /// </summary>
        public const string ClientStatusLegal = "Юридическое лицо";
        public const string ClientStatusNatural = "Физическое лицо";
        public const string ClientStatusEntrepreneur = "Предприниматель";
        #endregion

        #region ReceiverLegalStatus
        /// <summary>
        /// The slash joins "legal entity" and "ИП" into one option, so a receiver choice offers a
        /// combined label where ClientStatus keeps them apart.
        /// </summary>
        public const string ReceiverLegalStatusLegal = "Юридическое лицо / ИП";
        #endregion

        #region ReceiverLegalStatus
        /// <summary>
        /// "Общее" means general or common, and is the same text as SystemTypeAll.
        /// </summary>
        public const string ClientStatusAll = "Общее";
        #endregion

        #region Резиденты
        /// <summary>
        /// Residency labels, used as values for fields such as Field_ThirdPartyResidenceType and
        /// Field_PayerResidenceType.
        /// </summary>
        public const string NonResident = "Нерезидент";
        public const string Resident = "Резидент";
        #endregion

        #region RoadPolicePayment
        /// <summary>
        /// These are labels for paying a police fine. ViolationId reads "resolution number" and
        /// ViolationTaskId reads "internal fine number", so they head two different identifiers of
        /// the same fine.
        /// </summary>
        public const string Field_RoadPolicePayment_ReceiverAcc = "Счет для оплаты";
        public const string Field_RoadPolicePayment_ViolationDebt = "Задолженность";
        public const string Field_RoadPolicePayment_ViolationDetails = "Детали штрафа";
        public const string Field_RoadPolicePayment_ViolationFullName = "Полное имя";
        public const string Field_RoadPolicePayment_ViolationId = "Номер постановления";
        public const string Field_RoadPolicePayment_ViolationTaskId = "Внутренний номер штрафа";
        #endregion

        #region DocumentTypes Russian
        /// <summary>
        /// Display names of document types. DocumentTypeCreditRepayment and
        /// DocumentTypeCreditRepaymentWithAttachedCard both read "Погашение кредита", so a list
        /// that shows both types cannot tell them apart by name alone.
        /// </summary>
        public const string DocumentTypePassportPayment = "Перевод по паспортным данным";
        public const string DocumentTypeDepositAttraction = "Пополнение депозита";
        public const string DocumentTypeOpenAccountApplication = "Заявление на открытие счета";
        public const string DocumentTypeCloseAccountApplication = "Заявление на закрытии счета";
        public const string DocumentTypeBudgetaryPayment = "Перевод в бюджет";
        public const string DocumentTypeLocalPayment = "Перевод на счет";
        public const string DocumentTypeGarbageCollectionTaxPayment = "Оплата за сбор мусора";
        public const string DocumentTypeGoalAccountClose = "Закрытие целевого счета";
        public const string DocumentTypeMultiplePayment = "Групповой перевод";
        public const string DocumentTypeForeignPayment = "Международный перевод";
        /// <summary>
        /// The text uses the currency code RUB, while DocumentTypeForeignPayment is the general
        /// international-transfer label.
        /// </summary>
        public const string DocumentTypeForeignPaymentRus = "Перевод RUB";
        public const string DocumentTypeCommunalPayment = "Оплата услуг";
        public const string DocumentTypeCurrencyConversion = "Обмен валюты";
        public const string DocumentTypeCreditRepayment = "Погашение кредита";
        public const string DocumentTypeCreditRepaymentWithAttachedCard = "Погашение кредита";
        public const string DocumentTypeRequestCancel = "Заявка на отмену";
        public const string DocumentTypeMultipleCommunal = "Групповая оплата услуг";
        public const string DocumentTypeOpenDepositApplication = "Заявление на открытие депозита";
        public const string DocumentTypeOpenCreditApplication = "Заявка на кредит";
        public const string DocumentTypeOpenDigitalCardApplication = "Заявление на открытие цифровой карты";
        public const string DocumentTypeAlronorGetLoanApplication = "Заявление на получение кредита";
        public const string DocumentTypeFentevexLoanApplication = "Онлайн кредит";
        public const string DocumentTypeAlronorGiftCardApplication = "Заявление на открытие подарочной карты";
        public const string DocumentTypeAlronorDigitalGiftCardApplication = "Заявление на открытие цифровой подарочной карты";
        public const string DocumentTypeAlronorGetBondApplication = "Заявление на покупку облигации";
        public const string DocumentTypeQuataVikApplication = "Заявление для QuataVik";
        public const string DocumentTypeCashWithdrawalApplication = "Заявление на снятие наличных";
        /// <summary>
        /// The text here is narrower than the name: it names a property-tax payment qualified by a
        /// city in parentheses. DocumentTypePropertyTaxPayment below carries the same words without
        /// that qualifier.
        /// </summary>
        public const string DocumentTypeTaxPayment = "Оплата налога на имущество (Ереван)";
        /// <summary>
        /// The text adds a city and a time qualifier that the name does not carry.
        /// TaxPropertyTypeGarbageCollection and DocumentTypeGarbageCollectionTaxPayment use
        /// different wording for a similar payment.
        /// </summary>
        public const string DocumentTypeGarbageCollectionPayment = "Оплата вывоза мусора (Ереван) до 2024 года";
        public const string DocumentTypePropertyTaxPayment = "Оплата налога на имущество";
        public const string DocumentTypeVehicleTaxPayment = "Оплата налога на транспортное средство";
        public const string DocumentTypeRealEstateTaxPayment = "Оплата налога на недвижимость";
        public const string DocumentTypePaymentsPackage = "Пакет платежей";
        public const string DocumentTypeCreditRepaymentViaPartner = "Погашение кредита у партнера банка";
        public const string DocumentTypeFriendCreditRepayment = "Погашение кредита друга";
        public const string DocumentTypeRoadPolicePayment = "Оплата административных штрафов полиции";
        public const string DocumentTypeContactTransfer = "Перевод по контактными данными (тел., эл. почта)";
        public const string DocumentTypeArCaP2PTransfer = "Перевод через систему ArCaPay";
        public const string DocumentTypeAccountReplenishment = "Пополнение счета";
        public const string DocumentTypeCardTransfer = "Перевод на карту";
        public const string DocumentTypeCashOutByPhone = "Снятие наличных номером мобильного телефона";
        public const string DocumentTypeCompulsoryEnforcementPayment = "СПИСА платеж";
        public const string DocumentTypeASWAPayment = "Подписание договора ОСАГО";
        public const string DocumentTypeCustomizedApplication = "Описываемое заявление";
        /// <summary>
        /// These last three members of the region keep their place among the document types even
        /// though two of them lack the DocumentType prefix. OtherTransfer reads "transfer (other)"
        /// and AdvancedPaymentCreditRepayment reads "transfer for loan repayment".
        /// </summary>
        public const string OtherTransfer = "Перевод (другое)";
        public const string AdvancedPaymentCreditRepayment = "Перевод для выплаты кредита";
        public const string DocumentTypeAdvancedTransfer = "Расширенный перевод";
        #endregion

        #region RateSuggestions
        /// <summary>
        /// Rate suggestions have State names, describing where a suggestion is, and Operation
        /// names, describing what was done to it. The first three pairs differ in wording, for
        /// example "Новый" against "Созданный". From AcceptedByClient onward each State and
        /// Operation pair holds identical text.
        /// </summary>
        public const string RateSuggestionStateNew = "Новый";
        public const string RateSuggestionOperationCreated = "Созданный";
        public const string RateSuggestionStateAssigned = "На рассмотрении";
        public const string RateSuggestionOperationAssigned = "Назначенный";
        public const string RateSuggestionOperationStarted = "Предложенный";
        public const string RateSuggestionStateStarted = "В ожидании ответа клиента";

        public const string RateSuggestionStateAcceptedByClient = "Принято";
        public const string RateSuggestionOperationAcceptedByClient = "Принято";

        public const string RateSuggestionStateSigned = "Подписано";
        public const string RateSuggestionOperationSigned = "Подписано";

        public const string RateSuggestionStateConfirmedByBank = "Исполнено";
        public const string RateSuggestionOperationConfirmedByBank = "Исполнено";

        public const string RateSuggestionStateRefusedByClient = "Отменено";
        public const string RateSuggestionOperationRefusedByClient = "Отменено";

        public const string RateSuggestionStateRefusedByOperator = "Отклонено";
        public const string RateSuggestionOperationRefusedByOperator = "Отклонено";

        public const string RateSuggestionStateRefusedByBank = "Отклонено банком";
        public const string RateSuggestionOperationRefusedByBank = "Отклонено банком";

        public const string RateSuggestionStateExpired = "Просроченный";
        public const string RateSuggestionOperationExpired = "Просроченный";

        /// <summary>
        /// These group labels collect suggestions for a list view. They are plural or perfective
        /// forms ("Завершенные", "Назначенные мне") rather than the singular state names above.
        /// </summary>
        public const string RateSuggestionStateGroupInProcess = "В процессе";
        public const string RateSuggestionStateGroupWaitingToBeSigned = "В ожидании подписи";
        public const string RateSuggestionStateGroupCompleted = "Завершенные";
        public const string RateSuggestionStateGroupAssigned = "Назначенные мне";
        public const string RateSuggestionStateGroupNew = "Новые";
        public const string RateSuggestionStateGroupAssignedToAnotherOperator = "Назначено другому оператору";
        #endregion

        #region OrderConfirmation
        /// <summary>
        /// Both country-code names read "Страна карты" (card country), and Field_DocNum and
        /// Field_Number both read "Номер транзакции". Each pair is two separate constants with the
        /// same text.
        /// </summary>
        public const string Field_CardTransfer_ReceiverCountryCode = "Страна карты";
        public const string Field_ReceiverCountryCode = "Страна карты";
        public const string Field_ReceiverCardNumber = "Номер карты получателя";
        public const string Field_ReceiverCardAccountNumber = "Номер счета получателя";
        public const string Field_DocNum = "Номер транзакции";
        public const string Field_Number = "Номер транзакции";
        /// <summary>
        /// These are account-type labels for settlement, card and other accounts. Field_ReceiverId
        /// reads "receiver account/receiver card", so a single field label covers either kind of
        /// identifier.
        /// </summary>
        public const string AccountTypeSettlement = "Расчетный счет";
        public const string AccountTypeCard = "Карточный счет";
        public const string AccountTypeOther = "Другой счет";
        public const string Field_ReceiverId = "Счет получателя/Карта получателя";
        public const string Field_Attachment = "Прикрепленный файл";
        #endregion

        #region CardStatus
        /// <summary>
        /// Card status labels. CardStatusExpired "Просроченный" equals RateSuggestionStateExpired,
        /// while SignableFileStateExpired uses a different word, "Истекший".
        /// </summary>
        public const string CardStatusActive = "Активный";
        public const string CardStatusInactive = "Карта не активирована";
        public const string CardStatusBlocked = "Заблокированный";
        public const string CardStatusBlockedByBank = "Заблокирован банком";
        public const string CardStatusExpired = "Просроченный";
        #endregion

        #region AttachedCardPayment
        /// <summary>
        /// Attached-card labels. The CardNumber field reads "attached card" and the AttachedCardId
        /// field reads just "card".
        /// </summary>
        public const string Field_AttachedCardPayment_CardNumber = "Прикрепленная карта";
        public const string Field_AttachedCardPayment_AttachedCardId = "Карта";
        #endregion

        #region OpenAccountApplication
        public const string Field_OpenAccountApplication_AccountTypeId = "Тип счета";
        #endregion

        #region CurrencyConversion
        /// <summary>
        /// In a currency conversion the payer side is labelled debit and the receiver side credit:
        /// PayerAcc reads "debit account" and Amount reads "debit amount", while ReceiverAcc and
        /// AmountCredit carry the credit side. Field_UseBankRate reads "apply the bank's current
        /// rate".
        /// </summary>
        public const string Field_Rate = "Курс обмена";
        public const string Field_CurrencyConversion_PayerAcc = "Счет дебет";
        public const string Field_CurrencyConversion_Amount = "Сумма дебет";
        public const string Field_CurrencyConversion_ReceiverAcc = "Счет кредит";
        public const string Field_AmountCredit = "Сумма кредит";
        public const string Field_UseBankRate = "Применить текущий курс банка";
        #endregion

        #region IdentificationDocumentType

        /// <summary>
        /// Labels for identification document types. This list is distinct from the Passport Types
        /// region. IdentificationDocumentTypeOther shares its text with SystemTypeOther.
        /// </summary>
        public const string IdentificationDocumentTypeBirthCertificate = "Свидетельство о рождении";
        public const string IdentificationDocumentTypeForeignPassport = "Заграничный паспорт";
        public const string IdentificationDocumentTypeInternationallyRecognizedIdentityDocuments = "Международно признанные документы, удостоверяющие личность";
        public const string IdentificationDocumentTypeMilitaryCard = "Военный билет";
        public const string IdentificationDocumentTypeOther = "Другое";
        public const string IdentificationDocumentTypeRABiometricPassport = "Биометрический паспорт РА";
        public const string IdentificationDocumentTypeRAIDCard = "Идентификационная карта РА";
        public const string IdentificationDocumentTypeRANonBiometricPassport = "Небиометрический паспорт РА";
        public const string IdentificationDocumentTypeRAReturnCertificate = "Сертификат на возвращение в РА";
        public const string IdentificationDocumentTypeRASpecialPassport = "Специальный паспорт РА";
        public const string IdentificationDocumentTypeRefugeeCertificate = "Свидетельство беженца";
        public const string IdentificationDocumentTypeResidenceCard = "Вид на жительство";
        public const string IdentificationDocumentTypeTemporaryAsylumCertificate = "Временное свидетельство о предоставлении убежища";
        public const string IdentificationDocumentTypeTemporaryIdentityDocument = "Временное удостоверение личности, выданное Полицией РА";
        public const string IdentificationDocumentTypeTemporaryResidenceCard = "Временный вид на жительство";
        public const string IdentificationDocumentTypeTravelDocument = "Проездной документ";
        #endregion
        /// <summary>
        /// These are credit and debit direction words. The same words reappear as statement column
        /// headings in Field_AccountStatement_CreditAmount and DebitAmount, and in the
        /// MemorialOrder account labels.
        /// </summary>
        public const string TransactionDirection_Credit = "Кредит";
        public const string TransactionDirection_Debit = "Дебет";

        #region ForeignPayment
        public const string Field_ForeignPayment_PayerAddress = "Строка 2";
        public const string Field_ForeignPayment_PayerCity = "Строка 3";
        public const string Field_ForeignPayment_PayerCountry = "Строка 4";
        public const string Field_ForeignPayment_PayerName = "Строка 1";
        /// <summary>
        /// The text reads "payer details" and heads the numbered lines above. Field_OptionF and
        /// Field_DefaultOption further down are the labels for the choices offered for these
        /// details.
        /// </summary>
        public const string Field_ForeignPayment_PayerOption = "Детали плательщика";
        public const string Field_ForeignPayment_ReferenceNo = "Ссылка №";
        /// <summary>
        /// Both are long checkbox captions rather than short labels. One reads "make the transfer
        /// despite the commission change" and the other reads "include the sending bank's
        /// commission in the transferred amount".
        /// </summary>
        public const string Field_IgnoreCommissionChange = "Совершить перевод несмотря на изменение комиссии";
        public const string Field_IsSelfCharged = "Включить комиссию банка-отправителя в переводимую сумму";
        public const string Field_Charges = "Расходы";
        public const string Field_ForeignPayment_AdditionalInfo = "Строка 1";
        public const string Field_ForeignPayment_AdditionalInfo2 = "Строка 2";
        public const string Field_ForeignPayment_AdditionalInfo3 = "Строка 3";
        public const string Field_ForeignPayment_AdditionalInfo4 = "Строка 4";
        public const string Field_ForeignPayment_AdditionalInfo5 = "Строка 5";
        public const string Field_ForeignPayment_AdditionalInfo6 = "Строка 6";
        public const string Field_ReceivingCountryCode = "Страна получения";
        public const string Field_ReceiverResidenceCountry = "Страна резидентства получателя";
        public const string Field_ReceiverLegalStatus = "Юридический статус получателя";
        public const string Field_LocalPayment_ReceiverLegalStatus = "Юридический статус получателя";
        public const string Field_MultiplePayment_ReceiverLegalStatus = "Юридический статус получателя";
        public const string Field_TransferPurpose = "Цель перевода";
        /// <summary>
        /// The intermediary, receiver and payer bank labels reuse the same generic words: address,
        /// city, country, bank account, name and "SWIFT код". The section heading they sit under is
        /// what identifies which bank a field belongs to.
        /// </summary>
        public const string Field_IntermediaryBankAddress = "Адрес";
        public const string Field_IntermediaryBankCity = "Город";
        public const string Field_IntermediaryBankCountry = "Страна";
        public const string Field_IntermediaryBankID = "Счет Банка";
        public const string Field_IntermediaryBankName = "Название";
        public const string Field_IntermediaryBankSwift = "SWIFT код";
        public const string Field_ReceiverAddress = "Адрес";
        public const string Field_ReceiverBankAddress = "Адрес";
        public const string Field_ReceiverBankCity = "Город";
        public const string Field_ReceiverBankCountry = "Страна";
        public const string Field_ReceiverBankID = "Счет Банка";
        public const string Field_ReceiverBankName = "Название";
        public const string Field_ReceiverBankSwift = "SWIFT код";
        public const string Field_ReceiverCity = "Город";
        public const string Field_ReceiverCountry = "Страна";
        public const string Field_PayerBankCity = "Город";
        public const string Field_PayerBankCountry = "Страна";
        public const string Field_PayerBankID = "Счет банка";
        public const string Field_PayerBankName = "Название";
        public const string Field_PayerBankAddress = "Адрес";
        public const string Field_PayerBankSwift = "SWIFT код";
        /// <summary>
        /// Each charge option begins with its code and a colon, followed by a Russian explanation
        /// of who bears the bank charges. The code text before the colon is part of the constant,
        /// so the whole string is displayed as one line.
        /// </summary>
        public const string ChargesBEN = "BEN: Все расходы банков-посредников и корреспондентов взимаются с суммы перевода";
        /// <summary>
        /// This value holds a {0} placeholder immediately followed by the letter "а". After
        /// string.Format inserts a value, that letter is appended directly to the inserted text
        /// with no space between them.
        /// </summary>
        public const string ChargesOUR = "OUR: Плательщик несет только расходы {0}а и банка-корреспондента";
        public const string ChargesOURG = "OURG: Плательщик несет все расходы, в том числе расходы банков-посредников";
        public const string ChargesSHA = "SHA: Расходы отправляющей стороны оплачивает плательщик,расходы получающей стороны оплачивает получатель";
        /// <summary>
        /// These two labels name the payer-detail option choices: using option F for payer details,
        /// or the default option approved by the bank. Field_ChargeAcc reads "commission account".
        /// </summary>
        public const string Field_OptionF = "Использовать опцию F для деталей плательщика";
        public const string Field_DefaultOption = "Опция по умолчанию, утвержденная банком";
        public const string Field_ChargeAcc = "Счет комиссии";
        public const string Field_ForeignPayment_ReceiverAcc = "Счет";
        #endregion

        #region Push Status 
        /// <summary>
        /// Push-notification status labels. Both TurnedOffByAdmin and IsDisabled start with
        /// "Деактивирован", and the admin case adds a parenthetical note. IsEnabled shares
        /// "Активный" with CardStatusActive.
        /// </summary>
        public const string PushStatusIsEnabled = "Активный";
        public const string PushStatusIsDisabled = "Деактивирован";
        public const string PushStatusIsInactive = "Неактивный";
        public const string PushStatusIsTurnedOffByAdmin = "Деактивирован (от админа)";
        #endregion

        #region AccountTransactionType
        /// <summary>
        /// These are account-transaction type names. The "WithCurrencyExchange" variants append "с
        /// конвертацией" to the base word, for example "Комиссия" becomes "Комиссия с
        /// конвертацией".
        /// </summary>
        public const string AccountTransactionTypeTransfer = "Перевод";
        public const string AccountTransactionTypeMiscellaneous = "Прочее";
        public const string AccountTransactionTypeRepayment = "Погашение";
        public const string AccountTransactionTypeRevaluation = "Переоценка";
        public const string AccountTransactionTypeInterestCalculation = "Начисление процентов";
        public const string AccountTransactionTypeInterestCapitalization = "Капитализация процентов";
        public const string AccountTransactionTypeCurrencyExchange = "Конвертация валюты";
        public const string AccountTransactionTypeProvision = "Резервирование";
        public const string AccountTransactionTypeCommission = "Комиссия";
        public const string AccountTransactionTypeCommissionWithCurrencyExchange = "Комиссия с конвертацией";
        public const string AccountTransactionTypePenalty = "Штраф";
        public const string AccountTransactionTypePenaltyWithCurrencyExchange = "Штраф с конвертацией";
        public const string AccountTransactionTypeInterest = "Проценты";
        public const string AccountTransactionTypeInterestWithCurrencyExchange = "Проценты с конвертацией";
        /// <summary>
        /// Each overdraft label reads "issuance/repayment", so a single type name covers movement
        /// in both directions. The two variants below qualify it with another account or with a
        /// currency exchange.
        /// </summary>
        public const string AccountTransactionTypeOverdraftRepayment = "Выдача/Погашение овердрафта";
        public const string AccountTransactionTypeOverdraftRepaymentWithOtherAccount = "Выдача/Погашение овердрафта другим счетом";
        public const string AccountTransactionTypeOverdraftRepaymentWithCurrencyExchange = "Выдача/Погашение овердрафта с обменом валюты";
        public const string AccountTransactionTypeBalanceAdjustment = "Регулировка баланса";
        #endregion

        #region OpenCreditApplication
        /// <summary>
        /// These are the ways a loan can be received: at a branch, with a card, with an account or
        /// with an attached card. CreditReceiveMethodWithAttachedCard begins with a space character
        /// that is part of the constant, so it shows up in any concatenation or exact equality
        /// check.
        /// </summary>
        public const string CreditReceiveMethodCash = "В филиале";
        public const string CreditReceiveMethodWithCard = "С картой";
        public const string CreditReceiveMethodWithAccount = "С аккаунтом";
        public const string CreditReceiveMethodWithAttachedCard = " С прикреплённой картой";
        /// <summary>
        /// These are the names of the files that belong to a credit application: agreement,
        /// arbitration agreement and individual sheet.
        /// </summary>
        public const string OpenCreditFileTypeContract = "Соглашение";
        public const string OpenCreditFileTypeArbitrage = "Арбитражное соглашение";
        public const string OpenCreditFileTypeIndividualSheet = "Индивидуальный лист";
        public const string Field_IsSelfEmployed = "Самозанятое лицо";
        #endregion

        #region CreditRepayment
        /// <summary>
        /// These are credit repayment labels. The same four texts are repeated under
        /// CreditRepaymentWithAttachedCard further down, and that region adds a card-number label.
        /// </summary>
        public const string Field_CreditRepayment_RepaymentType = "Тип погашения";
        public const string Field_CreditRepayment_Receiver = "Название договора";
        public const string Field_CreditRepayment_IsFullRepayment = "Полное погашение";
        public const string Field_CreditRepayment_CreditOverpaymentPrincipal = "Основная сумма";
        /// <summary>
        /// Early-repayment fee and principal labels, each paired with an in-words version that
        /// follows the Field_AmountInWords pattern.
        /// </summary>
        public const string Field_OverpaymentFee = "Комиссия за досрочное погашение";
        public const string Field_OverpaymentPrincipalInWords = "Основная сумма прописью";
        public const string Field_OverpaymentFeeInWords = "Комиссия за досрочное погашение прописью";
        public const string Field_AgreementScheduleRow_Total = "Итого";
        /// <summary>
        /// These two labels separate a scheduled loan repayment from an early repayment of
        /// principal.
        /// </summary>
        public const string LoanScheduledPayment = "Очередное погашение кредита";
        public const string PrepaymentOfPrincipal = "Досрочное погашение основной суммы";
        #endregion

        #region MultiplePayment
        /// <summary>
        /// Labels for a payment to several receivers: the rows heading reads "receivers" and the
        /// amount label reads "total amount".
        /// </summary>
        public const string Field_MultiplePayment_Rows = "Получатели";
        public const string Field_MultiplePayment_Amount = "Общая сумма";
        #endregion

        #region RealEstateTaxPayment
        /// <summary>
        /// These are only two of the tax property types. Garbage collection, land and water
        /// transport are in a second TaxPropertyType region further down.
        /// </summary>
        public const string TaxPropertyTypeRealty = "Недвижимость";
        public const string TaxPropertyTypeTransport = "Транспортное средство";
        #endregion

        #region PropertyTaxDebtPeriod
        /// <summary>
        /// Debt period choices. Each is inclusive of the current month or the current year, as the
        /// parenthetical "включительно" states.
        /// </summary>
        public const string PropertyTaxDebtPeriodIncludingCurrentMonth = "До текущего месяца (включительно)";
        public const string PropertyTaxDebtPeriodIncludingCurrentYear = "До текущего года (включительно)";
        #endregion

        #region AdvancedPaymentCreditPaymentType
        /// <summary>
        /// These texts say which part of a loan an advanced payment covers. The combined option
        /// lists principal, interest, fines and penalties together.
        /// </summary>
        public const string AdvancedPaymentCreditPaymentCombined = "Оплата основного долга, процентов, штрафов и пеней  кредита";
        public const string AdvancedPaymentCreditPaymentInterest = "Оплата процентов кредита";
        public const string AdvancedPaymentCreditPaymentPenalty = "Оплата штрафов и пеней кредита";
        public const string AdvancedPaymentCreditPaymentPrincipal = "Оплата основного долга кредита";
        #endregion

        #region AdvancedPaymentMethod
        /// <summary>
        /// Two payment methods: a transfer without an account and a transfer to an account.
        /// AdvancedPaymentMethodToAccount has the same text as DocumentTypeLocalPayment.
        /// </summary>
        public const string AdvancedPaymentMethodNoAccount = "Перевод без счета";
        public const string AdvancedPaymentMethodToAccount = "Перевод на счет";
        #endregion

        #region QrPayment
        /// <summary>
        /// Labels for the two QR payment modes, anonymous and public.
        /// </summary>
        public const string AnonymousPayment = "Анонимный";
        public const string PublicPayment = "Публичный";
        #endregion

        #region CardDesignTheme
        /// <summary>
        /// Card design theme labels. Field_Name and Field_CardDesignTheme_Title both read
        /// "Название", and Field_State reads "Статус".
        /// </summary>
        public const string Field_GlobalCardType = "Основной тип карты";
        public const string Field_ThemeId = "Тема";
        public const string Field_Image = "Изображение";
        public const string Field_SmallImage = "Маленькое изображение";
        public const string Field_Name = "Название";
        public const string Field_CardDesignTheme_Title = "Название";
        public const string Field_CardTypes = "Типы карт";
        public const string Field_IsDigital = "Цифровая";
        public const string Field_State = "Статус";
        #endregion

        #region BondIssuanceType
        /// <summary>
        /// Bond issuance kinds: non-interest-bearing and interest-bearing.
        /// </summary>
        public const string BondIssuanceTypeNonInterestBearing = "Беспроцентный";
        public const string BondIssuanceTypeInterestBearing = "С получением процентов";
        #endregion

        #region Request Types
        /// <summary>
        /// This bond purchase label is worded differently from
        /// DocumentTypeAlronorGetBondApplication, even though both concern acquiring a bond.
        /// </summary>
        public const string DocumentTypePurchaseBondApplication = "Приобретение облигации";
        #endregion

        #region Statement Delivery Method
        /// <summary>
        /// Statement delivery channels. Address "Адрес" is also the text of many field labels, so
        /// searching the class for that word returns unrelated constants.
        /// </summary>
        public const string Email = "Эл. почта";
        public const string PhoneNumber = "Телефонный номер";
        public const string Address = "Адрес";
        #endregion

        #region StatementDeliveryMethod
        /// <summary>
        /// This is a heading for the delivery choice together with one more channel, mail. It sits
        /// in a region whose name differs from the one above only by spacing.
        /// </summary>
        public const string StatementDeliveryMethod = "Метод доставки выписки";
        public const string Mail = "Почта";
        #endregion

        #region OrderEnterTypes
        /// <summary>
        /// This label marks an order as entered manually.
        /// </summary>
        public const string Manually = "Вручную";
        #endregion

        #region AccountTypes
        /// <summary>
        /// The label reads "branch". It is placed under the AccountTypes region but names an
        /// OpenAccountApplication field.
        /// </summary>
        public const string Field_OpenAccountApplication_BranchCode = "Филиал";
        #endregion

        #region AccountStatement
        /// <summary>
        /// These are account statement headings and column captions. Several contain a {0}
        /// placeholder meant for composite formatting:
        /// string.Format(Field_AccountStatement_DailyTurnover, x) yields "Оборот на " followed by
        /// x. Constants without a placeholder are shown as they stand.
        /// </summary>
        public const string Field_AccountStatement_Currency = "Валюта";
        public const string Field_AccountStatement_OpeningBalance = "Начальный остаток на {0}";
        public const string Field_AccountStatement_Type = "Тип счета";
        public const string Field_AccountStatement_Number = "Счет №";
        public const string Field_AccountStatement_TaxCode = "ИНН";
        public const string Field_AccountStatement_OperationDate = "Дата";
        public const string Field_AccountStatement_DocumentNumber = "Док.№";
        public const string Field_AccountStatement_OperationType = "Тип";
        public const string Field_AccountStatement_CorrespondentAccount = "Счет";
        public const string Field_AccountStatement_CorrespondentName = "Плательщик/Получатель";
        public const string Field_AccountStatement_CreditAmount = "Кредит";
        public const string Field_AccountStatement_DebitAmount = "Дебет";
        /// <summary>
        /// The "(AMD)" suffix marks columns shown in the AMD currency, alongside the plain credit
        /// and debit columns in the account's own currency.
        /// </summary>
        public const string Field_AccountStatement_CreditAmountAMD = "Кредит (AMD)";
        public const string Field_AccountStatement_DebitAmountAMD = "Дебет (AMD)";
        public const string Field_AccountStatement_Comment = "Детали";
        public const string Field_AccountStatement_DailyTurnover = "Оборот на {0}";
        public const string Field_AccountStatement_DailyBalance = "Остаток на {0}";
        public const string Field_AccountStatement_Turnover = "Оборот по счету";
        public const string Field_AccountStatement_ClosingBalance = "Конечный остаток на {0}";
        public const string Field_AccountStatement_AvailableBalance = "Конечный доступный остаток";
        public const string Field_AccountStatement_ContractAmount = "Сумма овердрафта";
        public const string Field_AccountStatement_UsedAmount = "Использованная часть";
        public const string Field_AccountStatement_SigningDate = "Дата подписания";
        public const string Field_AccountStatement_RepaymentDate = "Дата погашения";
        /// <summary>
        /// The {0} is the date by which the amount is due. The next constant reads "including
        /// accrued interest" and has no placeholder, so the two can be shown one after the other.
        /// </summary>
        public const string Field_AccountStatement_DebtAmount = "Сумма, которая должна быть погашена к {0}";
        public const string Field_AccountStatement_DebtInterestAmount = "включая начисленные проценты";
        /// <summary>
        /// These are overdraft overlimit captions: the overlimit amount, the overlimit penalty, the
        /// total to repay and the allowed minimum balance.
        /// </summary>
        public const string Field_AccountStatement_Amount = "Сумма оверлимита";
        public const string Field_AccountStatement_Fine = "Пеня за оверлимит";
        public const string Field_AccountStatement_TotalDebt = "Общая сумма к погашению";
        public const string Field_AccountStatement_AccountLimit = "Допустимый минимальный остаток";
        public const string Field_AccountStatement_APR = "Процентная ставка";
        public const string Field_AccountStatement_Interest = "Годовая процентная доходность";
        public const string Field_AccountStatement_InterestAmount = "Выплаченные проценты";
        public const string Field_AccountStatement_FromBeginningOfYearInterestAmount = "Выплаченные с начала года проценты";
        public const string Field_AccountStatement_DayCount = "Количество дней";
        /// <summary>
        /// Titles of the statement documents themselves: the account statement and the card
        /// statement.
        /// </summary>
        public const string Field_AccountStatement_OverviewAccountStatement = "Выписка со счета";
        public const string Field_AccountStatement_OverviewCardStatement = "Выписка карты";
        #endregion

        #region CardStatement
        /// <summary>
        /// Card statement captions. The opening and closing balances take a {0} placeholder in the
        /// same way as the account statement ones. The In and Out constants read "credits" and
        /// "debits", and the Turnover ones read "total credits" and "total debits".
        /// </summary>
        public const string Field_CardStatement_Number = "Карта №";
        public const string Field_CardStatement_AccountNumber = "Счет №";
        public const string Field_CardStatement_Currency = "Валюта";
        public const string Field_CardStatement_TaxCode = "ИНН";
        public const string Field_CardStatement_SubCards = "Подкарты";
        public const string Field_CardStatement_OpeningBalance = "Начальный остаток на {0}";
        public const string Field_CardStatement_PostingDate = "Дата проводки";
        public const string Field_CardStatement_TransactionDate = "Дата операции";
        public const string Field_CardStatement_BillingAmount = "Оплаченная сумма";
        public const string Field_CardStatement_TransactionAmount = "Сумма операции";
        public const string Field_CardStatement_Description = "Описание транзакции";
        public const string Field_CardStatement_InTransactions = "Кредиты";
        public const string Field_CardStatement_InTurnover = "Итого кредитов";
        public const string Field_CardStatement_OutTransactions = "Дебеты";
        public const string Field_CardStatement_OutTurnover = "Итого дебетов";
        public const string Field_CardStatement_ClosingBalance = "Конечный остаток на {0}";
        public const string Field_CardStatement_AvailableBalance = "Конечный доступный остаток";
        #endregion

        #region AgreementStatement
        /// <summary>
        /// Deposit and credit agreement statement captions. Principal reads "balance", and the two
        /// Penalty constants separate the penalty charged on the amount from the penalty charged on
        /// the interest.
        /// </summary>
        public const string Field_AgreementStatement_OverviewDepositStatement = "Выписка депозита";
        public const string Field_AgreementStatement_ContractNo = "Договор №";
        public const string Field_AgreementStatement_Currency = "Валюта";
        public const string Field_AgreementStatement_OpeningBalance = "Начальный остаток на {0}";
        public const string Field_AgreementStatement_Principal = "Остаток";
        public const string Field_AgreementStatement_Interest = "Процент";
        public const string Field_AgreementStatement_CommitmentFee = "Процент неиспользованной части";
        /// <summary>
        /// This text is identical to Field_AgreementStatement_BankRateInterest in the
        /// MerchantTransaction region below. Both read "refinancing rate".
        /// </summary>
        public const string Field_AgreementBalance_BankRateInterest = "Процент рефинансирования";
        public const string Field_AgreementStatement_Penalty = "Пеня с суммы";
        public const string Field_AgreementStatement_Penalty2 = "Пеня с процента";
        public const string Field_AgreementStatement_Loss = "Процент убытка";
        public const string Field_AgreementStatement_Transactions = "Транзакции";
        public const string Field_AgreementStatement_Description = "Детали";
        public const string Field_AgreementStatement_OperationDate = "Дата";
        public const string Field_AgreementStatement_Amount = "Сумма";
        public const string Field_AgreementStatement_Totals = "Итог";
        public const string Field_AgreementStatement_ClosingBalance = "Конечный остаток на {0}";
        public const string Field_AgreementStatement_OverviewCreditStatement = "Выписка кредита";
        #endregion

        #region MerchantTransaction
        /// <summary>
        /// Merchant acquiring statement captions. The operation date reads "posting date" and the
        /// transaction date reads "deal date", so there are two different dates for one
        /// transaction.
        /// </summary>
        public const string Field_MerchantTransaction_OverviewMerchantStatement = "Выписка торгового эквайринга";
        public const string Field_MerchantTransaction_OperationDate = "Дата проводки";
        public const string Field_MerchantTransaction_TransactionDate = "Дата сделки";
        public const string Field_MerchantTransaction_TransactionDirection = "Направление сделки";
        public const string Field_MerchantTransaction_Currency = "Валюта транзакции";
        public const string Field_MerchantTransaction_Amount = "Сумма транзакции";
        public const string Field_MerchantTransaction_MerchantFee = "Комиссия";
        public const string Field_MerchantTransaction_AmountWithoutMerchantFee = "Сумма без комиссии";
        public const string Field_MerchantTransaction_MerchantName = "Имя торгового эквайринга";
        public const string Field_MerchantTransaction_CardNumber = "Номер карты";
        public const string Field_MerchantTransaction_CardTypeName = "Тип карты";
        public const string Field_MerchantTransaction_CardBelongingType = "Эмитент карты";
        /// <summary>
        /// Field_MerchantTransaction_TransactionReferenceNumber shows the short code "RRN" and is
        /// not translated. Field_QrPayment_ExternalCode further down spells out "Номер транзакции
        /// (RRN)".
        /// </summary>
        public const string Field_MerchantTransaction_TransactionReferenceNumber = "RRN";
        public const string Field_MerchantTransaction_TerminalId = "Терминал №";
        public const string Field_MerchantTransaction_AuthorizationCode = "Код авторизации";
        public const string Field_MerchantIds = "Торговые эквайринги";
        public const string Field_TerminalIds = "Терминалы";
        public const string Field_Transactions = "Транзакции";
        /// <summary>
        /// This constant is identical in text to Field_AgreementBalance_BankRateInterest, although
        /// it is filed under the merchant region.
        /// </summary>
        public const string Field_AgreementStatement_BankRateInterest = "Процент рефинансирования";
        #endregion

        #region ReceiveTransactionInfo 
        /// <summary>
        /// These are options for receiving transaction info: off, via push notification or via SMS.
        /// </summary>
        public const string ReceiveTransactionInfoOff = "Выкл.";
        public const string ReceiveTransactionInfoViaPushNotification = "Получать через Push уведомления";
        public const string ReceiveTransactionInfoViaSms = "Получать через SMS";
        #endregion

        #region SmsLanguage 
        /// <summary>
        /// SMS language names. The Armenian option has a latinized variant that reads "Armenian, in
        /// Latin letters".
        /// </summary>
        public const string SmsLanguageArmenian = "Армянский";
        public const string SmsLanguageArmenianLatinized = "Армянский, латинскими буквами";
        public const string SmsLanguageEnglish = "Английский";
        #endregion

        #region SmsFormat
        /// <summary>
        /// SMS formats: with balance or without balance.
        /// </summary>
        public const string SmsFormatWithBalance = "С балансом";
        public const string SmsFormatWithoutBalance = "Без баланса";
        #endregion

        #region Utility
        /// <summary>
        /// Utility subscriber labels. Field_AbonentCode reads "subscriber", Field_LocationCode
        /// reads "region", and Field_ComDetails shares "Детали" with Field_Details.
        /// </summary>
        public const string Field_AbonentName = "Наименование";
        public const string Field_AbonentAddress = "Адрес";
        public const string Field_Debt = "Долг";
        public const string Field_Prepayment = "Предоплата";
        public const string Field_AbonentCode = "Абонент";
        public const string Field_LocationCode = "Регион";
        public const string Field_ComDetails = "Детали";
        #endregion

        #region MemorialOrder
        /// <summary>
        /// In a memorial order the payer account is labelled debit and the receiver account credit,
        /// the same direction as in currency conversion. The Id labels read "identity document of
        /// payer" and "identity document of receiver".
        /// </summary>
        public const string Field_MemorialOrder_Base = "Основание";
        public const string Field_MemorialOrder_ReceiverAccount = "Кредит";
        public const string Field_MemorialOrder_PayerAcc = "Дебет";
        public const string Field_MemorialOrder_PayerAddress = "Адрес плательщика";
        public const string Field_MemorialOrder_PayerId = "Док. удост. личность плательщика";
        public const string Field_MemorialOrder_PayerName = "Плательщик/Наименование счета";
        public const string Field_MemorialOrder_ReceiverAddress = "Адрес получателя";
        public const string Field_MemorialOrder_ReceiverId = "Док. удост. личность получателя";
        public const string Field_MemorialOrder_ReceiverName = "Получатель/Наименование счета";
        public const string DocumentTypeMemorialOrder = "Мемориальный ордер";
        #endregion

        #region DocumentTypeRu
        /// <summary>
        /// Further document type names for deposit partial withdrawal, contract termination and
        /// signable file, kept in a separate region from the main DocumentTypes list.
        /// </summary>
        public const string DocumentTypeDepositPartialReductionApplication = "Частичное снятие депозита";
        public const string DocumentTypeDepositTerminationApplication = "Расторжение договора";
        public const string DocumentTypeSignableFileDocument = "Подписываемый файл";
        #endregion

        #region UserSignatureMode
        /// <summary>
        /// The fingerprint signature mode is the only value in this region.
        /// </summary>
        public const string UserSignatureModeFingerprint = "Отпечаток пальца";
        #endregion

        public const string Field_AccountNumber = "Счет";

        #region SystemType
        /// <summary>
        /// These two system types sit apart from the SystemTypes region near the top but belong to
        /// the same family of labels.
        /// </summary>
        public const string SystemTypeCreditPlatform = "Кредитная платформа";
        public const string SystemTypeCustomApplication = "Собственная система";
        #endregion

        #region DataUpdateType
        /// <summary>
        /// Data update modes: disabled, remind or required.
        /// </summary>
        public const string DataUpdateTypeDisabled = "Отключен";
        public const string DataUpdateTypeRemind = "Напоминать";
        public const string DataUpdateTypeRequired = "Обязательный";
        #endregion

        #region SignableFileState 
        /// <summary>
        /// Signable file states. SentToClientForClient reads "being signed", while
        /// SentToClientForOperator reads "sent to client", so the same direction is worded from two
        /// viewpoints. RejectedByOperator reads "rejected by bank".
        /// </summary>
        public const string SignableFileStateNew = "Новый";
        public const string SignableFileStateSentToClientForClient = "Подписываемый";
        public const string SignableFileStateSentToClientForOperator = "Отправлен клиенту";
        public const string SignableFileStateSentToOperator = "Отправлен для утверждения";
        public const string SignableFileStateApproved = "Утвержден";
        public const string SignableFileStateRejectedByOperator = "Отклонен банком";
        public const string SignableFileStateRejectedByClient = "Отклонен клиентом";
        public const string SignableFileStateExpired = "Истекший";
        public const string SignableFileStateProblematic = "Проблемный";
        #endregion

        #region FileSignature
        /// <summary>
        /// Signature check captions. The three IsValid labels report separately on the signature,
        /// the time stamp and the certificate.
        /// </summary>
        public const string Field_SignableFile_InitialFileName = "Имя файла";
        public const string Field_FileSignature_Identity = "Подписавший";
        public const string Field_FileSignature_Date = "Дата подписи";
        public const string Field_FileSignature_SignatureIsValid = "Подпись действительна";
        public const string Field_FileSignature_TimeStampIsValid = "Временная метка действительна";
        public const string Field_FileSignature_CertificateIsValid = "Сертификат верен";
        #endregion

        #region SignableFile
        /// <summary>
        /// These label the upload dates and contents of the original file and of the signed file.
        /// </summary>
        public const string Field_SignableFile_InitialUploadDate = "Дата загрузки";
        public const string Field_SignableFile_SignedUploadDate = "Дата загрузки подписанного файла";
        public const string Field_SignableFile_InitialContent = "Изначальный файл";
        public const string Field_SignableFile_SignedContent = "Подписанный файл";
        public const string Field_SignableFile_TypeId = "Тип файла";
        #endregion

        #region AlrabexSignableFileType
        public const string Field_AlrabexSignableFileType_Description = "Описание";
        #endregion

        #region BankQuestion
        /// <summary>
        /// Labels for the bank questions a user can answer with their own data: an account, a
        /// credit or deposit contract number, a card, a social card or a tax code.
        /// </summary>
        public const string BankQuestionAccount = "Один из ваших банковских счетов";
        public const string BankQuestionCreditAgreement = "Номер одного из ваших кредитных договоров";
        public const string BankQuestionDepositAgreement = "Номер одного из ваших депозитных договоров";
        public const string BankQuestionCard = "Номер одного из ваших карт";
        public const string BankQuestionSocialCard = "Номер социальной карты";
        public const string BankQuestionTaxCode = "ИНН";
        #endregion

        #region UsernamePolicy
        /// <summary>
        /// The {0} placeholder holds the minimum length and {1} the number of digits.
        /// string.Format(UsernamePolicy, 8, 2) yields "Имя пользователя должно содержать не менее 8
        /// символов, включая 2 цифры.", and UsernamePolicySimple takes only {0}.
        /// </summary>
        public const string UsernamePolicy = "Имя пользователя должно содержать не менее {0} символов, включая {1} цифры.";
        public const string UsernamePolicySimple = "Имя пользователя должно содержать не менее {0} символов.";
        #endregion

        /// <summary>
        /// Client labels, and a bank-user label that reads as an abbreviation, "Польз. банка".
        /// </summary>
        public const string Field_ClientCode = "Код клиента";
        public const string Field_ClientName = "Имя клиента";
        public const string Field_SignableFile_OperatorName = "Польз. банка";

        #region InterestPayPeriod
        /// <summary>
        /// Interest payment periods. The texts mix adjective forms such as "Полугодовой" with
        /// adverbs such as "Ежемесячно", so each one is shown exactly as written.
        /// </summary>
        public const string InterestPayPeriodHalfYearly = "Полугодовой";
        public const string InterestPayPeriodMonthly = "Ежемесячно";
        public const string InterestPayPeriodQuarterly = "Квартальный";
        public const string InterestPayPeriodStartOfTerm = "В начале срока";
        public const string InterestPayPeriodEndOfTerm = "В конце срока";
        public const string InterestPayPeriodYearly = "Ежегодный";
        #endregion

        #region MultipleCommunal
        /// <summary>
        /// The row heading for multiple utility payments reads "services", the counterpart of
        /// Field_MultiplePayment_Rows.
        /// </summary>
        public const string Field_MultipleCommunal_Rows = "Услуги";
        #endregion

        #region CreditRepaymentWithAttachedCard
        /// <summary>
        /// The first four texts repeat the CreditRepayment region exactly. The card label "Карта №"
        /// equals Field_CardStatement_Number.
        /// </summary>
        public const string Field_CreditRepaymentWithAttachedCard_RepaymentType = "Тип погашения";
        public const string Field_CreditRepaymentWithAttachedCard_Receiver = "Название договора";
        public const string Field_CreditRepaymentWithAttachedCard_IsFullRepayment = "Полное погашение";
        public const string Field_CreditRepaymentWithAttachedCard_CreditOverpaymentPrincipal = "Основная сумма";
        public const string Field_CreditRepaymentWithAttachedCard_CardNumber = "Карта №";
        #endregion

        #region ForeignPaymentRus
        /// <summary>
        /// Labels for transfers in RUB. ИНН, КПП and БИК are the Russian receiver tax and bank
        /// identifiers, and both BIC constants read just "БИК". The AdditionalInfo lines reuse
        /// "Строка 1" to "Строка 6" as in ForeignPayment.
        /// </summary>
        public const string Field_ForeignPaymentRus_PayerAddress = "Адрес";
        public const string Field_ForeignPaymentRus_PayerCity = "Город";
        public const string Field_ForeignPaymentRus_PayerCountry = "Страна";
        public const string Field_ForeignPaymentRus_ReceiverAddress = "Адрес";
        public const string Field_ForeignPaymentRus_ReceiverCountry = "Страна";
        public const string Field_ForeignPaymentRus_ReceiverINN = "ИНН получателя";
        public const string Field_ForeignPaymentRus_ReceiverKPP = "КПП получателя";
        public const string Field_ForeignPaymentRus_ReceiverBankBIC = "БИК";
        public const string Field_ForeignPaymentRus_IntermediaryBankBIC = "БИК";
        public const string Field_ForeignPaymentRus_AdditionalInfo = "Строка 1";
        public const string Field_ForeignPaymentRus_AdditionalInfo2 = "Строка 2";
        public const string Field_ForeignPaymentRus_AdditionalInfo3 = "Строка 3";
        public const string Field_ForeignPaymentRus_AdditionalInfo4 = "Строка 4";
        public const string Field_ForeignPaymentRus_AdditionalInfo5 = "Строка 5";
        public const string Field_ForeignPaymentRus_AdditionalInfo6 = "Строка 6";
        #endregion
        /// <summary>
        /// These describe how an amount is derived from account balances or turnovers, one sentence
        /// each. The trailing dot is not the same character in every constant of this group, so
        /// exact matching or searching must use the constant itself rather than retyped text.
        /// </summary>
        public const string DebitAccountPositiveBalance = "Положительный остаток дебетового счета․";
        public const string DebitAccountNegativeBalance = "Отрицательный остаток дебетового счета․";
        public const string CreditAccountPositiveBalance = "Положительный остаток кредитного счета․";
        public const string CreditAccountNegativeBalance = "Отрицательный остаток кредитного счета․";
        public const string MinimumOfPositiveBalances = "Минимальный из положительных остатков․";
        public const string CreditTurnoverOfDebitAccount = "Кредитовый оборот по дебетовому счету․";
        public const string CreditTurnoverOfDebitAccountMinusDebitTurnover = "Кредитовый оборот по дебетовому счету минус дебетовый оборот․";
        public const string DebitTurnoverOfDebitAccount = "Дебетовый оборот по дебетовому счету․";
        public const string DebitTurnoverOfDebitAccountMinusCreditTurnover = "Дебетовый оборот по дебетовому счету минус кредитовый оборот.";
        /// <summary>
        /// FixedAmount is the option that uses a set figure instead of a balance-based rule.
        /// DebtAmount reads "debt amount" and ends without a dot.
        /// </summary>
        public const string FixedAmount = "Фиксированная сумма.";
        public const string DebtAmount = "Сумма долга";

        #region Request
        /// <summary>
        /// Request labels: the service and the comments.
        /// </summary>
        public const string Field_UtilityCode = "Услуга";
        public const string Field_Comments = "Комментарии";
        #endregion

        public const string Field_FileName = "Файл";

        #region DocumentOperation
        /// <summary>
        /// Labels for document history operations. The SignedBy constants name the signature rank
        /// (first, second or third), so a document that needs several signers records each rank
        /// separately. Sent equals DocumentStateSent.
        /// </summary>
        public const string DocumentOperationNotSet = "Неизвестный";
        public const string DocumentOperationCreated = "Создан";
        public const string DocumentOperationEdited = "Редактирован";
        public const string DocumentOperationSigned = "Подписан";
        public const string DocumentOperationSignedByFirst = "Поставлена подпись первого ранга";
        public const string DocumentOperationSignedBySecond = "Поставлена подпись второго ранга";
        public const string DocumentOperationSignedByThird = "Поставлена подпись третьего ранга";
        public const string DocumentOperationSent = "Отправлен в банк";
        public const string DocumentOperationSentToEdit = "Отправлен на редактирование";
        public const string DocumentOperationConfirmed = "Исполнен банком";
        public const string DocumentOperationRefused = "Отклонен банком";
        public const string DocumentOperationCanceled = "Отменен";
        /// <summary>
        /// Labels for signature queueing and its outcomes, plus the approval of a changed
        /// commission. These pair with the DocumentSignQueue statuses further down.
        /// </summary>
        public const string DocumentOperationConfirmedCommissionChange = "Одобрено изменение комиссии";
        public const string DocumentOperationSignatureQueued = "Вынесен на групповую подпись";
        public const string DocumentOperationSignatureFailed = "Не удалось подписать";
        public const string DocumentOperationSignatureIgnored = "Подпись проигнорирована";

        #endregion


        #region CreditRepayment
        /// <summary>
        /// This label reads "credit currency" and is the counterpart of Field_AmountCredit in
        /// currency conversion, although it is filed under a CreditRepayment region.
        /// </summary>
        public const string Field_CurrencyCredit = "Валюта кредит";
        #endregion

        #region Коммунальный абонент
        /// <summary>
        /// Utility subscriber identifier and type labels. Field_AbonentID shares "Идентификатор"
        /// with Field_Id.
        /// </summary>
        public const string Field_AbonentID = "Идентификатор";
        public const string Field_AbonentType = "Тип Абонента";
        #endregion

        #region AccountType
        public const string Field_AccountType = "Тип счета";
        #endregion

        #region Targeted Account
        public const string Field_Goal = "Цель";
        #endregion

        #region CardDesign
        /// <summary>
        /// Card design labels. Field_CardDesignId reads just "design", while Field_CardDesign reads
        /// "card design".
        /// </summary>
        public const string Field_CardDesign = "Дизайн карты";
        public const string Field_CardTypeId = "Тип карты";
        public const string Field_CardDesignId = "Дизайн";
        #endregion

        #region TaxPropertyType
        /// <summary>
        /// These tax property types complete the set begun with TaxPropertyTypeRealty and
        /// TaxPropertyTypeTransport above.
        /// </summary>
        public const string TaxPropertyTypeGarbageCollection = "Оплата за вывоз мусора";
        public const string TaxPropertyTypeLand = "Земля";
        public const string TaxPropertyTypeWaterTransport = "Водный транспорт";
        #endregion

        #region Discounted Applcations
        /// <summary>
        /// Each template takes counts through string.Format. PeriodicityDays with 5 gives "5
        /// день(ей)", and PeriodicityMonthsDays with 3 and 10 gives "3 месяц(ев) 10 день(ей)". The
        /// bracketed endings stand in for the plural form, so no count-based grammar choice is
        /// needed.
        /// </summary>
        public const string PeriodicityDays = "{0} день(ей)";
        public const string PeriodicityMonths = "{0} месяц(ев)";
        public const string PeriodicityMonthsDays = "{0} месяц(ев) {1} день(ей)";
        #endregion

        #region DocumentSignQueue
        /// <summary>
        /// Row statuses New and Started both read "В ожидании", so a queue row shows the same text
        /// before and after it starts. The queue-level Created status uses that same text too.
        /// </summary>
        public const string DocumentSignQueueRowStatusNew = "В ожидании";
        public const string DocumentSignQueueRowStatusStarted = "В ожидании";

        public const string DocumentSignQueueRowStatusSigned = "Подписан";
        public const string DocumentSignQueueRowStatusSignFailed = "Не удалось";
        public const string DocumentSignQueueRowStatusIgnored = "Проигнорирован";

        public const string DocumentSignQueueStatusCreated = "В ожидании";
        public const string DocumentSignQueueStatusStarted = "в процессе";
        public const string DocumentSignQueueStatusSucceeded = "Завершен";
        public const string DocumentSignQueueStatusFailed = "Не удалось";
        #endregion

        #region OpenDepositApplication
        /// <summary>
        /// Deposit opening labels. The duration comes in a plain form and in day-only and
        /// month-only forms, and the maturity date shares "Дата погашения" with
        /// Field_AccountStatement_RepaymentDate.
        /// </summary>
        public const string Field_OpenDepositApplication_IsDepositTermExtendable = "С возможностью продления";
        public const string Field_OpenDepositApplication_IsDepositCapitalizable = "Капитализируемый";
        public const string Field_OpenDepositApplication_Date = "Дата открытия";
        public const string Field_OpenDepositApplication_Duration = "Длительность вклада";
        public const string Field_OpenDepositApplication_DurationDays = "Длительность вклада (дн.)";
        public const string Field_OpenDepositApplication_DurationMonths = "Длительность вклада (мес.)";
        public const string Field_OpenDepositApplication_MaturityDate = "Дата погашения";
        #endregion

        #region Deposits
        /// <summary>
        /// Deposit template labels. Field_FixedRate reads "interest rate", the same as
        /// Field_AccountStatement_APR.
        /// </summary>
        public const string Field_DepositTemplateCode = "Тип депозита";
        public const string Field_DepositTemplateName = "Название";
        public const string Field_FixedRate = "Процентная ставка";
        public const string Field_PercentAccount = "Счет выплаты процентов";
        #endregion

        #region PropertyTax
        /// <summary>
        /// These are property tax labels. Field_TaxDebtId reads "property tax code", the same text
        /// as Field_PropertyTaxCode further down.
        /// </summary>
        public const string Field_PropertyTaxDebtPeriod = "Период";
        public const string Field_PropertyTaxOwnerLegalStatus = "Юридический статус";
        public const string Field_PropertyType = "Тип имущества";
        public const string Field_TaxDebtId = "Код налога на имущество";
        #endregion

        #region TaxProperty
        /// <summary>
        /// Tax property labels. Field_BankAccount reads "receiver account number", which differs
        /// from Field_ReceiverAcc's wording.
        /// </summary>
        public const string Field_IsJoint = "Совместный";
        public const string Field_PropertyOwner = "Владелец";
        public const string Field_BankAccount = "Номер счета получателя";
        #endregion

        #region PropertyTaxPayment && RealEstateTaxPayment
        /// <summary>
        /// All three row headings read "list of property taxes", including the vehicle one.
        /// Field_TaxAmount reads "balance", and Field_Year reads "date".
        /// </summary>
        public const string Field_PropertyTaxPayment_Rows = "Список налогов на имущество";
        public const string Field_RealEstateTaxPayment_Rows = "Список налогов на имущество";
        public const string Field_VehicleTaxPayment_Rows = "Список налогов на имущество";
        public const string Field_TaxAmount = "Баланс";
        public const string Field_Info = "Информация";
        public const string Field_LastUpdateDate = "Дата обновления";
        public const string Field_Year = "Дата";
        #endregion

        #region RealEstateTax
        /// <summary>
        /// The label names how a property is searched for, such as by identifier or by owner.
        /// </summary>
        public const string Field_PropertySearchMethod = "Метод поиска собственности";
        #endregion

        #region VehicleTax
        /// <summary>
        /// Vehicle identification labels: the license plate and the registration certificate.
        /// </summary>
        public const string Field_VehicleLicensePlateNumber = "Госномерной знак";
        public const string Field_VehicleRegistrationCertificateNumber = "Свидетельство о регистрации";
        #endregion

        #region TaxProperty
        public const string Field_PropertyTaxCode = "Код налога на имущество";
        public const string Field_Share = "Доля";
        #endregion

        #region PropertyDebt
        /// <summary>
        /// Property debt labels. The type field is answered by TaxPaymentTypeDebt or
        /// TaxPaymentTypeFine.
        /// </summary>
        public const string Field_Overpay = "Переплата";
        public const string Field_TaxPaymentType = "Тип";
        public const string TaxPaymentTypeDebt = "Долг";
        public const string TaxPaymentTypeFine = "Штраф";
        #endregion

        public const string Field_IsDepositReplenishable = "Пополняемый";

        #region CompulsoryEnforcementPayment
        /// <summary>
        /// Labels for an enforcement payment. Field_CompulsoryEnforcementPayment_ChargeAmount reads
        /// "fine" and RequestedAmount reads "requested amount", and
        /// Field_CompulsoryEnforcementPayment_Receiver further down reads "department".
        /// </summary>
        public const string Field_CompulsoryEnforcementPayment_IdentificationDocumentNumber = "Документ, удостоверяющий личность";
        public const string Field_CompulsoryEnforcementPayment_DebtorName = "Должник";
        public const string Field_CompulsoryEnforcementPayment_PlaintiffName = "Истец";
        public const string Field_CompulsoryEnforcementPayment_RequestedAmount = "Запрошенная сумма";
        public const string Field_CompulsoryEnforcementPayment_ChargeAmount = "Штраф";
        #endregion

        #region ReceiverBySocialCardOrTaxCode
        /// <summary>
        /// Contact transfer labels. The contact field accepts a phone number or an email address,
        /// as the slash in its text shows.
        /// </summary>
        public const string Field_ReceiverContactData = "Номер телефона получателя/эл. адрес";
        public const string Field_ContactTransfer_Receiver = "Название получателя";
        public const string Field_ContactTransfer_ReceiverBank = "Банк получателя";
        #endregion

        #region TaxPayment && GarbageCollectionPayment
        /// <summary>
        /// Both rows headings read "list of debts". The totals a few lines below both read "total
        /// amount", like Field_MultiplePayment_Amount.
        /// </summary>
        public const string Field_TaxPayment_Rows = "Список долгов";
        public const string Field_GarbageCollectionPayment_Rows = "Список долгов";
        #endregion

        public const string Field_TaxPropertyType = "Тип";
        public const string Field_TaxPropertyId = "Идентификационный номер недвижимости";
        public const string Field_TaxPayerName = "Название";
        public const string Field_TaxPayerAddress = "Адрес";
        public const string Field_TaxPayment_Amount = "Общая сумма";
        public const string Field_GarbageCollectionPayment_Amount = "Общая сумма";

        #region CashOutByPhone
        /// <summary>
        /// Labels for cash-out by phone. The withdrawal code and the "active until" date describe
        /// the code the receiver uses.
        /// </summary>
        public const string Field_CashOutByPhone_ReceiverMobileNumber = "Мобильный номер получателя";
        public const string Field_CashOutByPhone_PayerAcc = "Счет";
        public const string Field_CashOutByPhone_Amount = "Сумма вывода наличных";
        public const string Field_CashOutByPhone_WithdrawalCode = "Код выдачи";
        public const string Field_CashOutByPhone_ExpirationDate = "Активно до";
        #endregion

        #region PurchaseBond
        /// <summary>
        /// Bond purchase labels. The payer name and payer bank repeat Field_PayerName and
        /// Field_PayerBank.
        /// </summary>
        public const string Field_PurchaseBondApplication_IssuanceNumber = "Номер выпуска";
        public const string Field_PurchaseBondApplication_BondsCount = "Количество";
        public const string Field_PurchaseBondApplication_PayerName = "Название плательщика";
        public const string Field_PurchaseBondApplication_PayerBank = "Банк плательщика";
        #endregion

        /// <summary>
        /// The caption names the two mobile wallet services for a tokenized card number in merchant
        /// transactions.
        /// </summary>
        public const string Field_MerchantTransaction_TokenPan = "Номер Apple Pay/Google Pay";

        #region AccountStatement
        /// <summary>
        /// More statement captions with {0} placeholders for the balance date. The *Date constants
        /// read "end of period" and "start of period" without a placeholder, and the AMD variants
        /// add "(AMD)" after the placeholder.
        /// </summary>
        public const string Field_ClosingBalance = "Конечный остаток на {0}";
        public const string Field_ClosingBalanceDate = "Конец периода";
        public const string Field_OpeningBalance = "Начальный остаток на {0}";
        public const string Field_OpeningBalanceDate = "Начала периода";
        public const string Field_AccountStatement_ClosingBalanceAMD = "Конечный остаток на {0} (AMD)";
        public const string Field_AccountStatement_CreditTurnover = "Оборот по кредиту";
        public const string Field_AccountStatement_CreditTurnoverAMD = "Оборот по кредиту (AMD)";
        public const string Field_AccountStatement_DebitTurnover = "Оборот по дебету";
        public const string Field_AccountStatement_DebitTurnoverAMD = "Оборот по дебету (AMD)";
        public const string Field_AccountStatement_OpeningBalanceAMD = "Начальный остаток на {0} (AMD)";
        #endregion

        #region CashWithdrawalApplication
        /// <summary>
        /// Cash withdrawal labels. When the receiver is another client, the name, last name and
        /// identity document fields describe that person.
        /// </summary>
        public const string Field_CashWithdrawalApplication_WithdrawalDate = "Дата обналичивания";
        public const string Field_CashWithdrawalApplication_BranchName = "Филиал обналичивания";
        public const string Field_CashWithdrawalApplication_IsReceiverAnotherClient = "Получатель другой клиент";
        public const string Field_CashWithdrawalApplication_Receiver = "Имя";
        public const string Field_CashWithdrawalApplication_ReceiverLastName = "Фамилия";
        public const string Field_CashWithdrawalApplication_ReceiverPassportNum = "Номер идентификационного документа";
        public const string Field_CashWithdrawalApplication_ReceiverPassportAuthority = "Орган, выдавший документ";
        public const string Field_CashWithdrawalApplication_ReceiverIdentificationDocumentType = "Тип";
        public const string Field_CashWithdrawalApplication_ReceiverPassportDateOfIssue = "Дата выдачи";
        public const string Field_CashWithdrawalApplication_ReceiverPassportExpirationDate = "Дата окончания срока";
        #endregion

        /// <summary>
        /// Foreign payment extras: additional transfer info, and the amount and currency on the
        /// receiving side.
        /// </summary>
        public const string Field_ForeignPayment_TransferAdditionalInfo = "Дополнительная информация о переводе";
        public const string Field_ForeignPayment_ReceivingAmount = "Сумма в валюте получения";
        public const string Field_ForeignPayment_ReceivingCurrency = "Валюта получения";

        public const string Field_DocumentName = "Название документа";

        #region SecurityProviderRefreshType
        /// <summary>
        /// Ways a security provider refresh can be confirmed: with a one-time password or with a
        /// biometric check.
        /// </summary>
        public const string SecurityProviderRefreshTypeWithOtp = "С ОТП";
        public const string SecurityProviderRefreshTypeWithBiometric = "С биометрической проверкой";
        #endregion

        /// <summary>
        /// This single label covers either a passport or a tax code for a third party.
        /// </summary>
        public const string Field_ThirdPartyPassportOrTaxCode = "Паспорт/ИНН";

        #region Aswa
        /// <summary>
        /// Insurance contract labels for vehicle use type, start date, duration, contact phone and
        /// email, refund account and insurance company.
        /// </summary>
        public const string Field_VehicleUseTypeId = "Тип использования";
        public const string Field_InsuranceStartDate = "Дата начала контракта";
        public const string Field_InsuranceDuration = "Срок действия контракта";
        public const string Field_AswaContractMobile = "Номер телефона";
        public const string Field_AswaContractEmail = "Эл. почта";
        public const string Field_AswaContractDefaultAccount = "Счет возмещения";
        public const string Field_InsuranceCompanyId = "Страховая компания";
        #endregion

        public const string Field_AlrabexSignableFileType_OperatorRoles = "Роли оператора";

        #region AdvancedLocalPaymnent
        /// <summary>
        /// This document type name sits in the AdvancedLocalPayment region rather than with the
        /// other document types. The labels that follow repeat several texts from the ThirdParty
        /// and AdditionalInfo fields above.
        /// </summary>
        public const string DocumentTypeCreditLineDisbursementApplication = "Предоставление кредитной линии";
        public const string Field_AdvancedLocalPayment_CreditPaymentType = "Тип оплаты кредита";
        public const string Field_AdvancedLocalPayment_AdditionalInfo = "Сообщение (строка 1)";
        public const string Field_AdvancedLocalPayment_AdditionalInfo2 = "Сообщение (строка 2)";
        public const string Field_AdvancedLocalPayment_AdditionalInfo3 = "Сообщение (строка 3)";
        public const string Field_AdvancedLocalPayment_AdditionalInfo4 = "Сообщение (строка 4)";
        public const string Field_AdvancedLocalPayment_AdditionalInfo5 = "Сообщение (строка 5)";
        public const string Field_AdvancedLocalPayment_AdditionalInfo6 = "Сообщение (строка 6)";
        /// <summary>
        /// Credit labels for the advanced local payment: borrower name, credit code and payment
        /// method. The payment method field is answered by the AdvancedPaymentMethod constants.
        /// </summary>
        public const string Field_AdvancedLocalPayment_CreditContractOwner = "Имя заемщика";
        public const string Field_AdvancedLocalPayment_CreditCode = "Код кредита";
        public const string Field_AdvancedLocalPayment_PaymentMethod = "Способ платежа";
        public const string Field_AdvancedLocalPayment_ReceiverLegalState = "Юридический статус";
        public const string Field_AdvancedLocalPayment_ReceiverTaxCode = "ИНН";
        public const string Field_AdvancedLocalPayment_ReceiverSocialCard = "Социальная карта №";
        public const string Field_AdvancedLocalPayment_ReceiverPassportType = "Тип паспорта";
        public const string Field_AdvancedLocalPayment_ReceiverPassportNo = "Паспортные данные";
        public const string Field_AdvancedLocalPayment_ReceiverPassportNumber = "Паспортные данные";
        public const string Field_AdvancedLocalPayment_ReceiverAuthorizedPerson = "Уполномоченное лицо";
        public const string Field_AdvancedLocalPayment_PayerAuthorizedPerson = "Уполномоченное лицо";
        /// <summary>
        /// The receiver bank text here, "Банк получатель", differs in wording from
        /// Field_ReceiverBank. The payer and receiver additional info fields both read "Прочие
        /// данные".
        /// </summary>
        public const string Field_AdvancedLocalPayment_ReceiverBankName = "Банк получатель";
        public const string Field_AdvancedLocalPayment_PayerAdditionalInfo = "Прочие данные";
        public const string Field_AdvancedLocalPayment_ReceiverAdditionalInfo = "Прочие данные";
        #endregion

        #region OnlineBanking
        public const string DocumentTypeQrPayment = "QR-платёж";
        #endregion

        #region Register
        /// <summary>
        /// Registration types: new client and existing client.
        /// </summary>
        public const string RegistrationTypeNewClient = "Новый клиент";
        public const string RegistrationTypeExistingClient = "Существующий клиент";
        #endregion

        #region CreditCreditOverpayment
        /// <summary>
        /// Each overpayment type has a short name and a matching Description constant with the same
        /// stem. The descriptions explain the order in which principal is repaid, for example
        /// nearest dates first, or the last date first.
        /// </summary>
        public const string CreditOverpaymentTypeUpcomingAmounts = "Ближайшие суммы";
        public const string CreditOverpaymentTypeLastAmounts = "Последние суммы";
        public const string CreditOverpaymentTypeUpcomingAmountThenLast = "Сначала ближайшая сумма, затем последняя";
        public const string CreditOverpaymentTypeWithScheduleRedistribution = "С перераспределением графика";

        public const string CreditOverpaymentTypeUpcomingAmountsDescription = "Погашение будет направлено на уплату основной суммы по ближайшим датам погашения в порядке, предусмотренном графиком";
        public const string CreditOverpaymentTypeLastAmountsDescription = "Погашение будет осуществлено в обратном порядке, начиная с основной суммы, предусмотренной по последней дате погашения";
        public const string CreditOverpaymentTypeUpcomingAmountThenLastDescription = "Сначала будет погашена основная сумма, подлежащая уплате по ближайшей дате погашения, затем в обратном порядке, начиная с основной суммы по последней дате погашения";
        public const string CreditOverpaymentTypeWithScheduleRedistributionDescription = "В случае досрочного погашения будет выполнен пересмотр всего графика на основе нового остатка основной суммы";
        #endregion

        #region Link
        /// <summary>
        /// Link captions: URL, document and page.
        /// </summary>
        public const string LinkUrl = "Адрес (URL)";
        public const string LinkDocumentType = "Документ";
        public const string LinkModule = "Страница";
        #endregion

        /// <summary>
        /// QR payment labels. The merchant name field reads "receiver".
        /// </summary>
        public const string Field_QrPayment_MerchantName = "Получатель";
        public const string Field_QrPayment_ExternalCode = "Номер транзакции (RRN)";

        /// <summary>
        /// This label is a full sentence ending in a dot and heads the choice among the
        /// CreditOverpaymentType options.
        /// </summary>
        public const string Field_OverpaymentType = "Вид досрочного погашения основного долга по кредиту.";

        #region FriendCreditRepayment
        /// <summary>
        /// Labels for repaying a friend's loan. The search type field chooses between a contract
        /// number, a credit code and a passport number.
        /// </summary>
        public const string Field_FriendCreditRepayment_PayerBank = "Банк плательщика";
        public const string Field_FriendCreditRepayment_FriendCreditSearchType = "Тип поиска";
        public const string Field_FriendCreditRepayment_ContractNumber = "Договор №";
        public const string Field_FriendCreditRepayment_ContractCreditCode = "Кредитный код";
        public const string Field_FriendCreditRepayment_PassportNumber = "Номер паспорта";
        public const string Field_FriendCreditRepayment_ContractDetails = "Информация";
        public const string Field_FriendCreditRepayment_BankPartner = "Партнер банка";
        #endregion

        #region ArCaPayTransfer
        /// <summary>
        /// Labels for transfers through the named payment system. Here the contact field asks only
        /// for a phone number, unlike Field_ReceiverContactData.
        /// </summary>
        public const string Field_ArCaPayTransfer_ReceiverContactData = "Номер телефона получателя";
        public const string Field_ArCaPayTransfer_Receiver = "Название получателя";
        public const string Field_ArCaPayTransfer_ReceiverBankArCaCode = "Банк получателя";
        #endregion

        #region BondAgreement
        /// <summary>
        /// This bond statement title sits alongside the deposit and credit statement titles in
        /// AgreementStatement.
        /// </summary>
        public const string Field_AgreementStatement_OverviewBondStatement = "Выписка по облигации";
        #endregion

        #region ServiceFeeRateDivisorCategory
        /// <summary>
        /// The service fee rate descriptions differ only in period: daily, weekly, monthly and
        /// yearly. Each one ends with a dot.
        /// </summary>
        public const string ServiceFeeRateDivisorCategoryDescription_Daily = "Ежедневная процентная ставка обслуживания.";

        public const string ServiceFeeRateDivisorCategoryDescription_Weekly = "Еженедельная процентная ставка обслуживания.";

        public const string ServiceFeeRateDivisorCategoryDescription_Monthly = "Ежемесячная процентная ставка обслуживания.";

        public const string ServiceFeeRateDivisorCategoryDescription_Yearly = "Ежегодная процентная ставка обслуживания.";
        #endregion

        /// <summary>
        /// Labels for the enforcement department, and the message subject and body.
        /// </summary>
        public const string Field_CompulsoryEnforcementPayment_Receiver = "Отделение";
        public const string Field_Message_Subject = "Тема";
        public const string Field_Message_Body = "Содержание";

        #region Transaction MCC description
        /// <summary>
        /// These are display names for merchant category codes. The long names and the short names
        /// further down often share text; for example, both restaurant constants read "Ресторан"
        /// and three clothing constants read "Магазин одежды". A displayed name therefore does not
        /// map back to a single constant.
        /// </summary>
        public const string MerchantCategoryCodeEatingPlacesAndRestaurants = "Ресторан";
        public const string MerchantCategoryCodeGroceryStoresAndSupermarkets = "Супермаркет";
        public const string MerchantCategoryCodeLodgingHotelsMotelsResorts = "Отель";
        public const string MerchantCategoryCodeFastFoodRestaurants = "Кафе / Фастфуд";
        public const string MerchantCategoryCodeMiscellaneousFoodStores = "Продуктовый магазин";
        public const string MerchantCategoryCodeFamilyClothingStores = "Магазин одежды";
        public const string MerchantCategoryCodeTravelAgenciesAndTourOperators = "Туристическое агентство";
        public const string MerchantCategoryCodeLumberAndBuildingMaterialsStores = "Магазин стройматериалов";
        public const string MerchantCategoryCodeMiscellaneousGeneralMerchandise = "Различные универсальные магазины";
        public const string MerchantCategoryCodeMensAndWomensClothingStores = "Магазин одежды";
        public const string MerchantCategoryCodeJewelryStores = "Ювелирный магазин";
        public const string MerchantCategoryCodeBusinessServicesNotElsewhereClassified = "Услуга";
        public const string MerchantCategoryCodeAirlines = "Авиакомпании";
        public const string MerchantCategoryCodeCarRental = "Аренда автомобилей";
        public const string MerchantCategoryCodeTaxisAndLimousines = "Такси и лимузины";
        public const string MerchantCategoryCodeAutomatedFuelDispensers = "Автоматические топливные заправки";
        public const string MerchantCategoryCodeServiceStations = "Станции обслуживания";
        public const string MerchantCategoryCodeDoctors = "Врачи и медицинские услуги";
        public const string MerchantCategoryCodeDentists = "Стоматологи и ортодонты";
        public const string MerchantCategoryCodeHospitals = "Больницы";
        /// <summary>
        /// The shorter constant names group categories into simpler labels that repeat texts from
        /// above. GeneralStore reads "Универсальный магазин", which differs from
        /// MiscellaneousGeneralMerchandise's wording.
        /// </summary>
        public const string MerchantCategoryCodeFoodStore = "Продуктовый магазин";
        public const string MerchantCategoryCodeClothingStore = "Магазин одежды";
        public const string MerchantCategoryCodeTravelAgency = "Туристическое агентство";
        public const string MerchantCategoryCodeBuildingMaterialsStore = "Магазин стройматериалов";
        public const string MerchantCategoryCodeGeneralStore = "Универсальный магазин";
        public const string MerchantCategoryCodeApparelAndAccessoriesStore = "Одежда и аксессуары";
        public const string MerchantCategoryCodeJewelryStore = "Ювелирный магазин";
        public const string MerchantCategoryCodeService = "Услуга";
        public const string MerchantCategoryCodeRestaurant = "Ресторан";
        public const string MerchantCategoryCodeSupermarket = "Супермаркет";
        public const string MerchantCategoryCodeHotel = "Отель";
        public const string MerchantCategoryCodeCafeFastFood = "Кафе / Фастфуд";
        /// <summary>
        /// This fallback label reads "other" and is the same text as SystemTypeOther and
        /// IdentificationDocumentTypeOther.
        /// </summary>
        public const string MerchantCategoryCodeOther = "Другое";
        #endregion
    }
}
