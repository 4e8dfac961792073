/*
 * Shared validation limits, number formats and regular expressions. Length limits and counts are
 * int constants, and formats and patterns are string constants. Decimal bounds are static readonly
 * fields, paired with *Display strings that hold the same value as text. Because the int and
 * string values are const, they are copied into any assembly that uses them at compile time, so
 * changing one means rebuilding those callers. The static readonly decimals are read at run time
 * but cannot be used as attribute arguments.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ValidationConstants
{
    /// <summary>
    /// Groups the integer part with the culture's group separator and always prints two decimals.
    /// Under the invariant culture, 1234567.5 gives "1,234,567.50", and 0 gives "0.00" because of
    /// the 0 placeholder before the point.
    /// </summary>
    public const string AmountFormat = "#,###,###,##0.00";

    /// <summary>
    /// Same grouping with no decimals; the value is rounded, so 1234.6 gives "1,235" under the
    /// invariant culture.
    /// </summary>
    public const string NumberFormat = "#,###,###,##0";

    /// <summary>
    /// Prints up to four decimals and drops trailing zeros: 1.5 gives "1.5", 1.23456 gives "1.2346"
    /// and 2 gives "2".
    /// </summary>
    public const string RateFormat = "#,###,###,##0.####";

    /// <summary>
    /// Always prints four decimals: 1.5 gives "1.5000".
    /// </summary>
    public const string RateFormatFixed = "#,###,###,##0.0000";

    public const int PayeeNameMaxLength = 140;
    public const int PayeeReceiverIdMaxLength = 16;
    public const int CardNumberMinLength = 13;
    public const int PayeeNoteMaxLength = 32;

    public const int VehicleLicensePlateNumberMaxLength = 20;
    public const int VehicleRegistrationCertificateNumberMaxLength = 20;
    public const int VehicleNoteMaxLength = 32;


    public const int SwiftPayerFieldMaxLength = 35;
    public const int SwiftPayerFieldCountryISOMaxLength = 34;
    public const int SwiftBankAccountMaxLength = 36;
    public const int SwiftEntityMaxLength = 35;
    public const int SwiftDetailsMaxLength = 35;
    public const int SwiftBankDetailsMaxLength = 140;
    public const int SwiftAdditionalInfoMaxLength = 35;
    public const int SwiftPayerDetailMaxLength = 35;

    public const string CodeForEmptyRows = "9";

    public const int ReceiverNameMaxLength = 99;
    public const int ReceiverAddressMaxLength = 66;
    public const int ReceiverNameAddressMaxLength = 99;
    public const int ReceiverCityMaxLength = 30;
    public const int ReceiverAccountMaxLength = 34;
    public const int ReceivingCountryCodeMaxLength = 2;
    public const int SwiftCodeMaxLength = 20;

    /// <summary>
    /// Eight or eleven characters: six uppercase letters, two uppercase letters or digits, then an
    /// optional block of three. "ABCDEFGH" and "ABCDEFGH123" match; lowercase or ten-character
    /// input does not. SwiftCodeMaxLength (20) is a separate, wider length limit.
    /// </summary>
    public const string SwiftPattern = "^[A-Z]{6}[0-9A-Z]{2}([0-9A-Z]{3})?$";

    /// <summary>
    /// A digit from 1 to 8, a slash, then at least one character from the listed letters, digits,
    /// spaces and punctuation: "2/MAIN STREET 5" matches, but "9/X" and "1/" do not.
    /// </summary>
    public const string SwiftPayerDetailRegEx = @"^[1-8][\/][0-9a-zA-Z/' ()+,.:?{}-]+$";
    /// <summary>
    /// Like SwiftPayerDetailRegEx, except that a two-letter uppercase code and another slash follow
    /// the first slash: "3/US/CITY" matches, but "3/us/CITY" does not.
    /// </summary>
    public const string SwiftPayerFieldCountryISORegEx = @"^[1-8][\/][A-Z]{2}[\/][0-9a-zA-Z/' ()+,.:?{}-]+$";

    public const int VisaB2BDetailsMinLength = 3;
    public const int VisaB2BDetailsMaxLength = 35;
    public const int VisaB2BPurposeCodeMaxLength = 35;
    public const int VisaB2BPAdditionalInfoMaxLength = 140;

    public const int TransferPurposeMaxLength = 4;

    public const int ReceiverINNMaxLength = 12;
    public const int ReceiverKPPMaxLength = 9;

    public const int SwiftBankIDMaxLength = 20;
    public const int SwiftBankBICMaxLength = 9;

    public const int UtilityDebtDeviation = 5;

    public const int UtilityAbonentCodeMaxLength = 21;
    public const int UtilityAbonentIdMaxLength = 19;
    public const int UtilityAbonentNameMaxLength = 70;
    public const int UtilityAbonentAddressMaxLength = 70;
    public const int UtilityLocationCodeMaxLength = 3;
    public const int UtilityAbonentDetailsMaxLength = 70;
    public const int UtilitySpecialMaxLength = 500;

    /// <summary>
    /// An optional prefix, then only digits and spaces. The prefix is a parenthesized group with an
    /// optional plus inside, an optional plus before parentheses, or a lone plus. "+(12) 345 678"
    /// and "(+12)345" match, but "123-456" does not. Every part is optional, so the empty string
    /// also matches.
    /// </summary>
    public const string PhoneNumberRegEx = @"^((\(\+?[ \d]*\))?|(\+?(\([ \d]*\)))?|\+?)?([ \d]*?)$";
    public const string EmailRegEx = @"^[\w!#$%&@'""""*+\-/=?\^_`{|}~\\]+(\.[\w!#$%&@'""""*+\-/=?\^_`{|}~\\]+)*@((([\-\w]+\.)+[a-zA-Z]{2,63})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$";

    /// <summary>
    /// Both halves are anchored at both ends, so the combined pattern accepts a string that wholly
    /// matches either one. Because the phone pattern accepts the empty string, this one does too.
    /// </summary>
    public const string ContactDataRegEx = PhoneNumberRegEx + "|" + EmailRegEx;

    public const int MapPointPhoneNumberMaxLength = 20;
    public const string MapPointCoordinateFormat = @"0-9/./-";
    public static readonly decimal MapPointLatitudeMinValue = -90;
    public static readonly decimal MapPointLatitudeMaxValue = 90;
    public static readonly decimal MapPointLongitudeMinValue = -180;
    public static readonly decimal MapPointLongitudeMaxValue = 180;

    public static readonly decimal PaymentAmountMinValue = 0;
    /// <summary>
    /// Thirteen integer digits and two decimals. PaymentAmountMaxValueDisplay is this value written
    /// with AmountFormat grouping, so change both together.
    /// </summary>
    public static readonly decimal PaymentAmountMaxValue = 9999999999999.99m;
    public const string PaymentAmountMinValueDisplay = "0";
    public const string PaymentAmountMaxValueDisplay = "9,999,999,999,999.99";

    public static readonly decimal RateSuggestionConfigurationAmountMinValue = 0;
    public static readonly decimal RateSuggestionConfigurationAmountMaxValue = 9999999999999.99m;

    public static readonly decimal CheckCreditAndTotalAmountsMaxAmountValue = 300000;

    /// <summary>
    /// Percent range is 0 to 99.99; the Display strings repeat these bounds as text and must stay
    /// in step.
    /// </summary>
    public static readonly decimal PercentMaxValue = 99.99m;
    public static readonly decimal PercentMinValue = 0;
    public const string PercentMinValueDisplay = "0";
    public const string PercentMaxValueDisplay = "99.99";

    public const int PaymentReceiverMaxLength = 140;

    public const int PassportNumberMaxLength = 32;

    public const int RequestCommentMaxLength = 50;
    public const int NewsTitleMaxLength = 80;
    public const int NewsNameMaxLength = 80;
    public const int MailTemplateNameMaxLength = 30;
    public const int MailTemplateSubjectMaxLength = 100;
    public const int AppAuthenticationNameMaxLength = 50;
    public const int ServiceAgreementTitleMaxLength = 250;
    public const int SignatureConfigurationNameMaxLength = 50;

    public const string DefaultSignatureConfigurationName = "Default";

    /// <summary>
    /// Allowed signature ranks run from 1 to 3.
    /// </summary>
    public const int AllowedMinimalSignatureRank = 1;
    public const int AllowedMaximalSignatureRank = 3;

    public const int BankRequisiteNameMaxLength = 50;
    public const int BankRequisiteCurrencyLength = 3;
    public const int BankRequisiteDescriptionMaxLength = 50;

    public const int CustomDirectoryNameMaxLength = 50;
    public const int CustomDirectoryDescriptionMaxLength = 50;
    public const int CustomDirectoryValueLabelMaxLength = 50;
    public const int CustomDirectoryValueCodeMaxLength = 10;
    public const int RoleNameMaxLength = 10;
    public const int RoleDescriptionMaxLength = 50;

    public const int UtilityDisplayNameMaxLength = 100;

    public const int ClientCodeMaxLength = 8;
    public const int FailedAttemptsMaxCount = 5;

    public const int VerificationCodeLength = 4;

    public const int PaymentGroupNameMaxLength = 50;
    public const int PaymentGroupDescriptionMaxLength = 100;

    // A 10-minute margin to safely verify the code from the SMS within SameCodeValidityPeriodLimit+AdditionalMinutesToCheckVerificationCodeForBankClientRegistration
    public const int AdditionalMinutesToCheckVerificationCodeForBankClientRegistration = 10;
    public const int ClientLimitNameMaxLength = 50;

    public const int CustomizationNameMaxLength = 8;
    public const int CustomizationDescriptionMaxLength = 140;
    public const int CustomizationDetailsMaxLength = 140;
    public const int CustomizationObjectButtonLabelMaxLength = 140;
    public const int CustomizationListButtonLabelMaxLength = 140;
    public const int CustomizationIconMaxLength = 40;
    public const int CustomizationFieldNameMaxLength = 50;
    public const int CustomizationFieldLabelMaxLength = 965;
    public const int CustomizationFieldTooltipMaxLength = 200;

    public const int BankClientInformationDefaultMaxLength = 16;

    public const int TaxPropertyInfoMaxLength = 20;
    public const int TaxPropertyIdMaxLength = 12;
    public const int TaxPayerAddressMaxLength = 255;
    public const int TaxPaymentDetailsMaxLength = 75;
    public const int TaxPaymentPayerNameMaxLength = 255;
    public const int TaxPayerInfoRowMaxLength = 255;

    public const int TaxPaymentRowYearMaxLength = 4;
    public const int TaxPaymentRowDebtIdMaxLength = 80;

    public const int SocialCardMaxLength = 10;
    public const int TaxCodeMaxLength = 10;

    public const int TaxCodeFixedLength = 8;
    public const int TaxAuthorityCodeFixedLength = 2;

    public const int ThirdPartyPassportNumberMaxLength = 100;

    public const int AdditionalInformationLineMaxLength = 35;
    public const int AdditionalInformationMaxLength = 46;
    public const int AdditionalInformationLineCount = 6;
    public const int ThirdPartyDetailsMaxLength = 33;

    /// <summary>
    /// Two alternatives: text starting with "PTD/", or the empty string. The first has no end
    /// anchor, so with a plain regex match anything may follow the prefix, as in "PTD/123". Whether
    /// the whole value must match depends on the caller's matching method.
    /// </summary>
    public const string ReportCodeRegEx = "^(PTD/)|^$";
    /// <summary>
    /// Same shape as ReportCodeRegEx: three uppercase letters or digits and a slash at the start,
    /// as in "AB1/TEXT", or the empty string.
    /// </summary>
    public const string MessageLineRegEx = "^([A-Z0-9]{3}[/]{1})|^$";

    public const string EmptySocialCard = "0000000000";

    public const int CardNoteMaxLength = 32;
    public const int CardSettingsTermsTextMaxLength = 40;
    public const int CardNumberMaxLength = 16;

    public const int PersonalDataModificationAcceptTermsTextMaxLength = 1000;
    public const int CustomerPersonalMobileEmailDataModificationAcceptTermsTextMaxLength = 1000;
    public const int CustomerPersonalPassportDataModificationAcceptTermsTextMaxLength = 1000;
    public const int NewWebSwitchingTextMaxLength = 500;
    public const int AuthenticationAvailabilityNameMaxLength = 50;

    public const int RateSuggestionAvailabilityNameMaxLength = 50;
    public const int RateSuggestionTermsTextMaxLength = 100;

    public const int UsernameMaxLength = 50;
    public const int FirstNameMaxLength = 50;
    public const int LastNameMaxLength = 50;
    public const int UserPassportNumberMaxLength = 20;
    public const int MobileMaxLength = 18;
    public const int EmailMaxLength = 70;
    public const string OperatorUsernameRegEx = @"^[0-9a-zA-Z_]*$|^[a-zA-Z_0-9\.\-]+\\[a-zA-Z_0-9\.\s\-\!\@\#\$\%\^\&\-\`]*$";

    public const int AdditionalMinutesToCheckVerificationCodeForPasswordReset = 5;
    public const int AdditionalMinutesToCheckVerificationCodeForSecurityProviderActivation = 60;

    public const int DocumentLinkNameMaxLength = 50;
    public const int DocumentLinkLinkNameMaxLength = 500;
    public const int DocumentLinkLinkUrlMaxLength = 500;

    public const int DocumentInfoNameMaxLength = 50;
    public const int DocumentInfoUtilityTypesMaxLength = 60;

    public const int SmsCodeMaxExpiration = 3600; // 1 hour
    public const int SmsTextMaxLength = 100;

    public const int AuthenticatorTokenCommentMaxLength = 50;
    public const int DocumentSignPushNotificationMaxExpiration = 60; // 1 minute

    public const string UrlRegEx = @"^(https?:\/\/(?:www\.|(?!www))[^\s\.]+\.[^\s]{2,})$";

    /// <summary>
    /// Rows-per-page settings are bounded from 10 to 1000.
    /// </summary>
    public const int MaxRowsPerPageMinValue = 10;
    public const int MaxRowsPerPageMaxValue = 1000;

    public const int EncryptionKeyLength = 16;

    public const int ClientRegistrationTermsTextMaxLength = 100;
    public const int ClientRegistrationAdditionalInformationtMaxLength = 500;

    public const int ClientRegistrationCompletedMessageMaxLength = 250;
    public const int TransitionToFullUserTermsTextMaxLength = 40;

    public const int ArcaMerchantUsernameMaxLength = 100;
    public const int ArcaMerchantPasswordMaxLength = 100;

    public const int DigipassCommentMaxLength = 50;

    public const int QuestionAnswerMaxLengthAccountNo = 16;
    public const int QuestionAnswerLengthCardNumber = 16;
    public const int QuestionAnswerMaxLengthContractNo = 20;
    public const int QuestionAnswerMaxLengthSocialCard = 10;
    public const int QuestionAnswerMaxLengthTaxCode = 20;
    public const int QuestionAnswerLengthCardLastDigits = 6;

    public const int DepositAttractionDetailsMaxLength = 100;
    public const int ContractNumberMaxLength = 20;

    /// <summary>
    /// Three dot-separated pairs of digits: "01.02.03" matches, but "1.2.3" and "01.02.003" do not.
    /// </summary>
    public const string VersionRegEx = @"^\d\d\.\d\d\.\d\d$";

    public const int ApiCredentialSecretMaxLength = 32;
    public const int ApiCredentialNameMaxLength = 50;

    public const int NotificationTitleMaxLengthForMobile = 160;
    public const int NotificationTitleMaxLengthForWebsite = 250;

    public const int NotificationLinkDocumentTypeMaxLength = 20;
    public const int NotificationLinkModuleMaxLength = 100;
    public const int NotificationLinkUrlMaxLength = 500;
    public const int NotificationLinkTextMaxLength = 500;

    public const int AccountNoteMaxLength = 32;

    public const int AccountNumberMinLength = 12;
    public const int AccountNumberMaxLength = 16;
    /// <summary>
    /// One or more account numbers of 12 to 16 digits, separated by commas with no spaces; this is
    /// the same range as AccountNumberMinLength and AccountNumberMaxLength.
    /// "123456789012,1234567890123" matches, but a trailing comma or a space after a comma fails.
    /// </summary>
    public const string AccountListRegEx = "^\\d{12,16}((,\\d{12,16})+)?$";

    public const int DocumentNumberMaxLength = 6;

    public const int DocumentTaxCodeMinLength = 10;
    public const int DocumentTaxCodeMaxLength = 20;

    /// <summary>
    /// Empty, or words made only of letters separated by commas, with optional whitespace after
    /// each comma: "exe, bat,js" matches, but ".exe" and "exe," do not.
    /// </summary>
    public const string DocumentAttachmentUnsupportedRegularExpression = @"^([a-zA-Z]+(,[\s]*[a-zA-Z]+)*)?$";
    public const int DocumentDetailsMaxLength = 140;
    public const int DocumentTemplateNameMaxLength = 50;
    public const int CurrencyMaxLength = 3;

    public const int DocumentExternalPaymentIdMaxLength = 128;
    public const int SubjectMaxlength = 50;

    public const int PayerReceiverNameMaxLength = 140;
    public const int PayerReceiverDetailsMaxLength = 132;

    public const int CreditCodeMaxLength = 30;
    public const int CreditContractOwnerMaxLength = 100;

    public const int AdditionalInfoMaxLength = 35;

    public const int AdditionalInfoRowCount = 4;

    /// <summary>
    /// Four rows of 33 characters give 132, the same as PayerReceiverDetailsMaxLength.
    /// </summary>
    public const int AdditionalInfoRowLength = 33;

    public const int CreditRepaymentViaPartnerContractNumberMaxLength = 14;
    public const int CreditRepaymentViaPartnerCreditCodeMaxLength = 16;
    public const int CreditRepaymentViaPartnerBankPartnerCodeMaxLength = 5;
    public const int CreditRepaymentViaPartnerPassportNumberMaxLength = 20;

    public const int CreditLineDisbursementContractNumberMaxLength = 14;

    public const int MerchantCategoryCodeMaxLength = 4;
    public const int ExternalCodeMaxLength = 12;
    public const int MerchantIdMaxLength = 15;
    public const int MerchantNameMaxLength = 50;
    public const int MerchantCityMaxLength = 50;
    public const int TerminalIdMaxLength = 8;
    public const int ReceiverTaxCodeMaxLength = 8;

    public const int UserTemplateNameMaxLength = 50;
    public const int UserTemplateDescriptionMaxLength = 50;

    public const int DigitalCardDesignMaxLength = 255;

    public const int CardTypeShortDescriptionMaxLength = 50;

    public const int ViolationIdMaxLength = 10;
    public const int ViolationTaskIdMaxLength = 10;
    public const int ViolationFullNameMaxLength = 255;

    public const int RateSuggestionCommentMaxLength = 500;
    public const int RateSuggestionRejectCommentMaxLength = 100;

    public const int RateSuggestionConfigurationRolesMaxLength = 1024;
    public const int ArCaP2POtpMaxLength = 6;
    public const int ArCaP2PPhoneNumberMaxLength = 11;
    public const int ArCaPayCodeMaxLength = 2;

    public const int AccountTypeShortDescriptionMaxLength = 50;
    public const int AccountTypeMaxLength = 4;
    public const int AccountTypeNameMaxLength = 50;
    public const int AccountGoalMaxLength = 512;

    public const int ClientCategoryConfigurationTitleMaxLength = 500;
    public const int ClientCategoryConfigurationLinkUrlMaxLength = 3999;

    public const int InsuranceDurationMinValue = 3;
    public const int InsuranceDurationMaxValue = 12;

    public const int ContractDefaultAccountMinLength = 3;
    public const int ContractDefaultAccountMaxLength = 16;

    public const int TaxCodeMinLength = 8;
    public const int AswaTaxCodeMaxLength = 20;
    public const int ContractMobileMaxLength = 20;
    public const int ThirdPartyNameMaxLength = 65;

    public const int CreditContractNumberMaxLength = 20;
    public const int CreditDetailsMaxLength = 100;

    public const int MultiplePaymentReceiverMaxCount = 50;

    public const int CardDesignThemeTitleMaxLength = 500;
    public const int CardDesignNameMaxLength = 128;
    public const int CardDesignProfileIdMaxLength = 4;

    public const int UserTaskTitleMaxLength = 256;
    public const int UserTaskRewardTextMaxLength = 1024;
    public const int UserTaskDescriptionMaxLength = 1024;

    public const int NewsLinkTextMaxLength = 500;
    public const int NewsLinkUrlMaxLength = 500;
    public const int NewsLocalizableImageMaxLength = 500;
    public const int NewsLinkDocumentTypeMaxLength = 20;
    public const int NewsLinkModuleMaxLength = 100;

    public const int RequestMoneyDescriptionMaxLength = 140;
    public const int RequestMoneyCommentMaxLength = 100;

    public const int OpenCreditApplicationProductDescriptionMaxLength = 512;

    public const int AlrabexSignableFileTypeDescriptionMaxLength = 512;
    public const int AlrabexSignableFileTypeQueryParamsMaxLength = 1024;

    /// <summary>
    /// No grouping and exactly two decimals: 1234.5 gives "1234.50", and 0.5 gives "0.50".
    /// </summary>
    public const string PercentFormat = "#0.00";

    public const int DepositTemplateCodeMaxLength = 4;

    public const int PurchaseBondIssuanceNumberMaxLength = 12;

    /// <summary>
    /// Grouped like AmountFormat but with four fixed decimals: 1234.5 gives "1,234.5000".
    /// </summary>
    public const string BondAmountFormat = "#,###,###,##0.0000";

    public const int CardTypeDisplayNameMaxLength = 500;

    public const int DocumentConfigurationDetailsMaxLength = 140;
    /// <summary>
    /// Configuration details run from 5 to 140 characters.
    /// </summary>
    public const int DocumentConfigurationDetailsMinLength = 5;

    public const int DocumentNameMaxLength = 140;
    
    public const int MessageSubjectTemplateNameMaxLength = 50;
    public const int MessageSubjectTemplateDescriptionMaxLength = 500;
    public const int MessageSubjectTemplateEmailToSentMaxLength = 1000;

    /// <summary>
    /// CashOutByPhoneCompositeAmountDisplay holds this value as NumberFormat would write it, so
    /// update both together.
    /// </summary>
    public static readonly decimal CashOutByPhoneCompositeAmount = 1000;
    public const string CashOutByPhoneCompositeAmountDisplay = "1,000";
    /// <summary>
    /// Mobile number length runs from 8 to 18; the upper bound equals MobileMaxLength.
    /// </summary>
    public const int CashOutByPhoneMobileMinLength = 8;
    public const int CashOutByPhoneMobileMaxLength = 18;

    public const int DebtorNameMaxLength = 256;
    public const int PlaintiffNameMaxLength = 256;
    public const int InquestIdMaxLength = 64;

    public const int PropertyTaxesMaxCount = 9;
    public const int PropertyTaxPaymentRowInfoMaxLength = 200;
    public const int PropertyTaxPaymentRowPropertyOwnerMaxLength = 256;
    public const int PropertyTaxPaymentRowYearMaxLength = 4;
    public const int PropertyTaxPaymentRowTaxDebtIdMaxLength = 10;
    public const int PropertyTaxPaymentDetailsMaxLength = 30;

    public const int ReceiverContactDataMaxLength = 32;
    public const int ReceiverPhoneNumberMinLength = 8;

    public const int CashWithdrawalReceiverLastNameMaxLength = 50;
    public const int CashWithdrawalReceiverPassportAuthorityMaxLength = 20;

    public const int ClientFinancialDeclarationInformationTextMaxLength = 500;

    public const int ImageUrlMaxLength = 1024;

    public const int DocumentCreationEmailTemplateSubjectMaxLength = 500;
}
