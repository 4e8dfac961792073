/*
 * Supplies Armenian display text as compile-time string constants, all of them public const string
 * members of one internal static class with no methods or state, so nothing here runs and no call
 * order applies. Regions group the members into form field captions (mostly prefixed Field_),
 * names for states, types and statuses, number words, and composite format templates whose {0} or
 * {1} slots callers fill through string.Format. Because every member is const, its value is copied
 * into each expression that reads it at compile time, and it can serve in constant contexts such
 * as switch labels or attribute arguments. Many values repeat under different names, so a piece of
 * Armenian text does not identify one constant, and editing one copy leaves its twins unchanged.
 */
#nullable enable annotations
namespace QuataVik.OnlineBanking.Common.Resources;

/// <summary>
/// Armenian string constants
/// </summary>
internal static class ConstantsArmenian
{
	/// <summary>
	/// General field captions. Several are repeated verbatim by later, more specific names, for
	/// example Field_PayerBank equals SectionTitlePayerBank,
	/// Field_PurchaseBondApplication_PayerBank and Field_FriendCreditRepayment_PayerBank; the
	/// copies are independent literals, so a wording change must be made in each.
	/// </summary>
	public const string Field_Date = "Ամսաթիվ";
	public const string Field_Id = "Նույնացուցիչ";
	/// <summary>
	/// The same text is used by Field_ForeignPayment_ReceiverAcc,
	/// Field_AccountStatement_CorrespondentAccount, Field_AccountNumber and
	/// Field_CashOutByPhone_PayerAcc, so one caption serves both payer-side and receiver-side
	/// account fields.
	/// </summary>
	public const string Field_PayerAcc = "Հաշիվ";
	public const string Field_PayerName = "Վճարողի անվանում";
	/// <summary>
	/// Same text as Field_AgreementStatement_ContractNo and
	/// Field_FriendCreditRepayment_ContractNumber; the trailing N is literal text, not a format
	/// slot.
	/// </summary>
	public const string Field_ContractNo = "Պայմանագրի N";
	public const string Field_Receiver = "Շահառուի անվանում";
	public const string Field_PayerBank = "Վճարողի բանկ";
	public const string Field_ReceiverBank = "Շահառուի բանկ";
	public const string Field_AmountInWords = "Գումարը բառերով";
	/// <summary>
	/// Field_Details shares its text with Field_AccountStatement_Comment,
	/// Field_AgreementStatement_Description, Field_AgreementStatement_AgreementTotalDescription and
	/// Field_Goal.
	/// </summary>
	public const string Field_Details = "Նպատակ";
	public const string Field_Currency = "Արժույթ";
	public const string Field_Amount = "Գումար";
	/// <summary>
	/// Identical to Field_ThirdPartyPassportNo, Field_ThirdPartyPassportNumber and both
	/// Field_AdvancedLocalPayment_ReceiverPassport captions; the text itself does not say whose
	/// passport it is.
	/// </summary>
	public const string Field_ReceiverPassportNumber = "Անձնագրի տվյալներ";

	/// <summary>
	/// Same text as Field_CreditRepayment_Receiver and
	/// Field_CreditRepaymentWithAttachedCard_Receiver, so these three receiver fields show one
	/// caption.
	/// </summary>
	public const string Field_DepositAttraction_Receiver = "Պայմանագրի անվանում";
	#region Դրամի թվածին արտահայտման հաջորդականությունը

	/// <summary>
	/// One word per digit from Zero to Nine. The class only stores words; any code that spells an
	/// amount must combine them with the teens, tens and scale words itself.
	/// </summary>
	public const string Zero = "զրո";
	public const string One = "մեկ";
	public const string Two = "երկու";
	public const string Three = "երեք";
	public const string Four = "չորս";
	public const string Five = "հինգ";
	public const string Six = "վեց";
	public const string Seven = "յոթ";
	public const string Eight = "ութ";
	public const string Nine = "ինը";

	/// <summary>
	/// Eleven to Nineteen are whole words of their own and cannot be built by joining Ten with a
	/// unit: Ten followed by One gives "տասըմեկ", while Eleven is "տասնմեկ".
	/// </summary>
	public const string Ten = "տասը";
	public const string Eleven = "տասնմեկ";
	public const string Twelve = "տասներկու";
	public const string Thirteen = "տասներեք";
	public const string Fourteen = "տասնչորս";
	public const string Fifteen = "տասնհինգ";
	public const string Sixteen = "տասնվեց";
	public const string Seventeen= "տասնյոթ";
	public const string Eighteen = "տասնութ";
	public const string Nineteen = "տասնինը";

	/// <summary>
	/// Only the eight multiples of ten from Twenty to Ninety are here; Ten sits in the block above,
	/// so a tens digit of 1 is expressed through Ten or the teen words.
	/// </summary>
	public const string Twenty = "քսան";
	public const string Thirty = "երեսուն";
	public const string Forty = "քառասուն";
	public const string Fifty = "հիսուն";
	public const string Sixty = "վաթսուն";
	public const string Seventy = "յոթանասուն";
	public const string Eighty = "ութսուն";
	public const string Ninety = "իննսուն";

	/// <summary>
	/// Scale words carry no number; a value such as 3,200 needs Three, Thousand, Two and Hundred
	/// placed in order by the caller.
	/// </summary>
	public const string Hundred = "հարյուր";
	public const string Thousand = "հազար";
	public const string Million = "միլիոն";
	/// <summary>
	/// Milliard covers the 10^9 step between Million and Trillion; no other constant for that step
	/// exists in this class.
	/// </summary>
	public const string Milliard = "միլիարդ";
	public const string Trillion = "տրիլիոն";

	#endregion Դրամի թվածին արտահայտման հաջորդականությունը

	#region Bool

	/// <summary>
	/// Display text for a true or false value; no mapping from bool to these strings lives in this
	/// class.
	/// </summary>
	public const string Yes = "Այո";
	public const string No = "Ոչ";

	#endregion Bool

	#region AS_DOCUMENT_STATES

	/// <summary>
	/// Document state captions. Several repeat elsewhere: DocumentStateConfirmed equals
	/// RateSuggestionStateConfirmedByBank and DocumentSignQueueStatusSucceeded,
	/// DocumentStateCanceled equals RateSuggestionStateRefusedByClient, DocumentStateAccepted
	/// equals RateSuggestionStateAcceptedByClient, and DocumentStateNotSet equals
	/// DocumentOperationNotSet.
	/// </summary>
	public const string DocumentStateCanceled = "Չեղարկված է";
	public const string DocumentStateConfirmed = "Կատարված է";
	public const string DocumentStateEditable = "Խմբագրվող է";
	public const string DocumentStateAccepted = "Ընդունված է";
	/// <summary>
	/// Same text as DocumentSignQueueStatusStarted; DocumentStateInProcessOnline begins with this
	/// text and adds one word, so a StartsWith test on this value matches both.
	/// </summary>
	public const string DocumentStateInProcessBank = "Մշակվում է";
	public const string DocumentStateNotSet = "Անորոշ է";
	public const string DocumentStateReady = "Պատրաստ է";
	/// <summary>
	/// DocumentStateReady is a prefix of DocumentStateReadyToBeSent, so a StartsWith check against
	/// DocumentStateReady also accepts the longer label.
	/// </summary>
	public const string DocumentStateReadyToBeSent = "Պատրաստ է ուղարկման";
	public const string DocumentStateRefused = "Մերժված է";
	public const string DocumentStateSent = "Ուղարկված է բանկ";
	public const string DocumentStateInProcessOnline = "Մշակվում է օնլայն";
	public const string DocumentStateTemplate = "Ձևանմուշ";
	/// <summary>
	/// Same text as SignableFileStateSentToClientForClient.
	/// </summary>
	public const string DocumentStatePartiallySigned = "Ստորագրվող է";
	public const string DocumentStateClientSignature = "Հաճախորդի ստորագրում";

	#endregion AS_DOCUMENT_STATES

	#region SYSTEM_TYPES

	/// <summary>
	/// System type captions. SystemTypeAll shares its text with ClientStatusAll, and
	/// SystemTypeOther with IdentificationDocumentTypeOther, AccountTransactionTypeMiscellaneous
	/// and MerchantCategoryCodeOther. Two more system types, SystemTypeCreditPlatform and
	/// SystemTypeCustomApplication, are declared in a later region.
	/// </summary>
	public const string SystemTypeAccountant = "ԶՎ-Հաշվապահ";
	public const string SystemTypeImportService = "Ներմուծման ծառայություն";
	public const string SystemTypeMobileSite = "Մոբայլ կայք";
	public const string SystemTypeWebSite = "Web կայք";
	public const string SystemTypeMobileApplication = "Մոբայլ հավելված";
	public const string SystemTypeAdminWebSite = "Ադմինիստրատոր";
	public const string SystemTypeWorkerService = "Համակարգ";
	public const string SystemTypeAll = "Ընդհանուր";
	public const string SystemTypeOther = "Այլ";

	#endregion SYSTEM_TYPES

	#region Payment

	/// <summary>
	/// Six numbered message line captions. Field_AdvancedLocalPayment_AdditionalInfo through
	/// AdditionalInfo6 repeat these six texts exactly, and changing one here does not change its
	/// twin.
	/// </summary>
	public const string Field_AdditionalInfo = "Հաղորդագրություն (տող 1)";
	public const string Field_AdditionalInfo2 = "Հաղորդագրություն (տող 2)";
	public const string Field_AdditionalInfo3 = "Հաղորդագրություն (տող 3)";
	public const string Field_AdditionalInfo4 = "Հաղորդագրություն (տող 4)";
	public const string Field_AdditionalInfo5 = "Հաղորդագրություն (տող 5)";
	public const string Field_AdditionalInfo6 = "Հաղորդագրություն (տող 6)";

    public const string Field_TaxAuthorityCode = "Տարածաշրջանի/ՀՏ կոդ";
	public const string Field_IsThirdParty = "Վճարում այլ հաճախորդի համար";
	public const string Field_ReportCode = "Հաշվետվողականության կոդ";

	/// <summary>
	/// Each pair here holds one text under two names: ThirdPartyAddInfo and
	/// ThirdPartyAdditionalInfo, ThirdPartyAuthPerson and ThirdPartyAuthorizedPerson,
	/// ThirdPartyPassportNo and ThirdPartyPassportNumber; whichever name a caller uses, the shown
	/// caption is the same.
	/// </summary>
	public const string Field_ThirdPartyAddInfo = "Լրացուցիչ տվյալներ";
	public const string Field_ThirdPartyAdditionalInfo = "Լրացուցիչ տվյալներ";
	public const string Field_ThirdPartyAddress = "Հասցե";
	public const string Field_ThirdPartyAuthPerson = "Լիազորված անձ";
	public const string Field_ThirdPartyAuthorizedPerson = "Լիազորված անձ";
	/// <summary>
	/// Same text as Field_AdvancedLocalPayment_ReceiverLegalState and
	/// Field_PropertyTaxOwnerLegalStatus.
	/// </summary>
	public const string Field_ThirdPartyLegalState = "Իրավաբանական կարգավիճակ";
	public const string Field_ThirdPartyPassportNo = "Անձնագրի տվյալներ";
	public const string Field_ThirdPartyPassportNumber = "Անձնագրի տվյալներ";
	public const string Field_ThirdPartyResidenceType = "Ռեզիդենտություն";
	/// <summary>
	/// Shares its text with many name captions, such as Field_Name, Field_ForeignPayment_Receiver,
	/// Field_AbonentName, Field_DepositTemplateName and each bank Name field.
	/// </summary>
	public const string Field_ThirdPartyName = "Անվանում";
	public const string Field_ThirdPartySocialCard = "Սոց. քարտի N/ՀԾՀ";
	public const string Field_ThirdPartyTaxCode = "ՀՎՀՀ";
	public const string Field_ThirdPartyPassportType = "Անձնագրի տեսակ";

	public const string Field_IsUrgentTransfer = "Շտապ փոխանցում";
	/// <summary>
	/// Section titles with the same text as Field_PayerBank and Field_ReceiverBank.
	/// </summary>
	public const string SectionTitlePayerBank = "Վճարողի բանկ";
	public const string SectionTitleBeneficiaryBank = "Շահառուի բանկ";
	public const string Field_ReceiverAcc = "Շահառուի հաշիվ";

	/// <summary>
	/// The same text also appears as Field_ThirdPartyTaxCode, Field_AccountStatement_TaxCode,
	/// Field_CardStatement_TaxCode, BankQuestionTaxCode and
	/// Field_AdvancedLocalPayment_ReceiverTaxCode.
	/// </summary>
	public const string Field_TaxCode = "ՀՎՀՀ";
	public const string Field_SocialCard = "Սոց. քարտի N/ՀԾՀ";
	public const string Field_PayerLegalState = "Վճարողի իրավաբանական կարգավիճակ";
	/// <summary>
	/// Field_PayerPassportNo and Field_PayerPassportNumber return identical text.
	/// </summary>
	public const string Field_PayerPassportNo = "Վճարողի անձնագրի տվյալներ";
	public const string Field_PayerPassportNumber = "Վճարողի անձնագրի տվյալներ";
	public const string Field_PayerPassportType = "Վճարողի անձնագրի տեսակ";
	public const string Field_PayerResidenceType = "Վճարողի ռեզիդենտություն";
	/// <summary>
	/// Field_CommissionAmount equals AccountTransactionTypeCommission and
	/// Field_MerchantTransaction_MerchantFee. Field_CommissionAmountInWords begins with the same
	/// text, so a prefix test on the amount caption also matches the in-words caption.
	/// </summary>
	public const string Field_CommissionAmount = "Միջնորդավճար";
	public const string Field_CommissionAmountInWords = "Միջնորդավճարը բառերով";

	/// <summary>
	/// Passport origin labels; they are a set separate from the IdentificationDocumentType captions
	/// further down.
	/// </summary>
	public const string PassportDeathCertificate = "Մահվան վկայական";
	public const string PassportForeign = "Օտարերկրյա պետության կողմից տրված";
	public const string PassportRA = "ՀՀ-ի կողմից տրված";

	#region Տարբեր կարգավիճակներ

	/// <summary>
	/// Client status captions. ReceiverLegalStatusLegal begins with the ClientStatusLegal text and
	/// adds a suffix, so the two are not equal under comparison.
	/// </summary>
	public const string ClientStatusLegal = "Իրավաբանական անձ";
	public const string ClientStatusNatural = "Ֆիզիկական անձ";
	public const string ClientStatusEntrepreneur = "Անհատ ձեռներեց";
	public const string ReceiverLegalStatusLegal = "Իրավաբանական անձ / ԱՁ";
	public const string ClientStatusAll = "Ընդհանուր";
	/// <summary>
	/// Resident starts with a capital letter, while NonResident holds the same word in lower case
	/// after a prefix, so an ordinal NonResident.Contains(Resident) returns false.
	/// </summary>
	public const string NonResident = "Ոչ ռեզիդենտ";
	public const string Resident = "Ռեզիդենտ";

	#endregion Տարբեր կարգավիճակներ

	#region Ոստիկանության տուգանքի վճարում

	/// <summary>
	/// Road police fine captions; ViolationDebt has the same text as TaxPaymentTypeDebt.
	/// </summary>
	public const string Field_RoadPolicePayment_ReceiverAcc = "Վճարման հաշվեհամար";
	public const string Field_RoadPolicePayment_ViolationDebt = "Պարտք";
	public const string Field_RoadPolicePayment_ViolationDetails = "Տուգանքի մանրամասներ";
	public const string Field_RoadPolicePayment_ViolationFullName = "Տուգանվածի անվանումը/ԱԱՀ";
	/// <summary>
	/// ViolationId and ViolationTaskId differ only in one word near the end of the text.
	/// </summary>
	public const string Field_RoadPolicePayment_ViolationId = "Ոստիկանության վարչական տուգանքի որոշման համար";
	public const string Field_RoadPolicePayment_ViolationTaskId = "Ոստիկանության վարչական տուգանքի ներքին համար";
	#endregion Ոստիկանության տուգանքի վճարում



	#endregion Payment

	#region AS_DOCUMENT_TYPES

	/// <summary>
	/// Document type captions. Not all are distinct: DocumentTypeOpenCreditApplication equals
	/// DocumentTypeAlronorGetLoanApplication, DocumentTypeCreditRepayment equals
	/// DocumentTypeCreditRepaymentWithAttachedCard, and DocumentTypeGarbageCollectionTaxPayment
	/// equals TaxPropertyTypeGarbageCollection, so these labels cannot be mapped back to one type.
	/// </summary>
	public const string DocumentTypePassportPayment = "Փոխանցում անձնագր. տվյալներով";
	public const string DocumentTypeDepositAttraction = "Ավանդի համալրում";
	public const string DocumentTypeOpenAccountApplication = "Հաշվի բացման հայտ";
	public const string DocumentTypeCloseAccountApplication = "Հաշվի փակման հայտ";
	public const string DocumentTypeBudgetaryPayment = "Բյուջետային փոխանցում";
	/// <summary>
	/// Same text as AdvancedPaymentMethodToAccount.
	/// </summary>
	public const string DocumentTypeLocalPayment = "Փոխանցում հաշվին";
	public const string DocumentTypeGarbageCollectionTaxPayment = "Աղբահանության վճարում";
	public const string DocumentTypeGoalAccountClose = "Նպատակային հաշվի փակում";
	public const string DocumentTypeMultiplePayment = "Խմբային փոխանցում";
	public const string DocumentTypeOpenDepositApplication = "Ավանդի բացման հայտ";
	public const string DocumentTypeForeignPayment = "Միջազգային փոխանցում";
	public const string DocumentTypeOpenCreditApplication = "Վարկի ստացման հայտ";
	/// <summary>
	/// The Latin currency code is part of the literal text.
	/// </summary>
	public const string DocumentTypeForeignPaymentRus = "RUB-ով փոխանցում";
	public const string DocumentTypeCommunalPayment = "Ծառայությունների վճարում";
	/// <summary>
	/// Same text as AccountTransactionTypeCurrencyExchange.
	/// </summary>
	public const string DocumentTypeCurrencyConversion = "Արտարժույթի փոխանակում";
	public const string DocumentTypeCreditRepayment = "Վարկի մարում";
	public const string DocumentTypeCreditRepaymentWithAttachedCard = "Վարկի մարում";
	public const string DocumentTypeRequestCancel = "Չեղարկման հայտ";
	public const string DocumentTypeMultipleCommunal = "Ծառայությունների խմբային վճարում";
	public const string DocumentTypeOpenDigitalCardApplication = "Թվային քարտի բացման հայտ";
	public const string DocumentTypeAlronorGetLoanApplication = "Վարկի ստացման հայտ";
	public const string DocumentTypeFentevexLoanApplication = "Օնլայն վարկ";
	public const string DocumentTypeAlronorGiftCardApplication = "Նվեր քարտի բացման հայտ";
	public const string DocumentTypeAlronorDigitalGiftCardApplication = "Թվային նվեր քարտի բացման հայտ";
	public const string DocumentTypeAlronorGetBondApplication = "Պարտատոմսի գնման հայտ";
	public const string DocumentTypeQuataVikApplication = "Դիմում ԶՎ-ին";
	public const string DocumentTypeCashWithdrawalApplication = "Կանխիկացման հայտ";
	/// <summary>
	/// DocumentTypeTaxPayment is DocumentTypePropertyTaxPayment's text with a bracketed suffix;
	/// DocumentTypeGarbageCollectionPayment likewise starts with
	/// DocumentTypeGarbageCollectionTaxPayment's text and adds trailing words.
	/// </summary>
	public const string DocumentTypeTaxPayment = "Գույքահարկի վճարում (Երևան)";
	public const string DocumentTypeGarbageCollectionPayment = "Աղբահանության վճարում (Երևան) մինչև 2024";
	public const string DocumentTypePropertyTaxPayment = "Գույքահարկի վճարում";
	public const string DocumentTypeVehicleTaxPayment = "Մեքենայի գույքահարկի վճարում";
	public const string DocumentTypeRealEstateTaxPayment = "Անշարժ գույքի գույքահարկի վճարում";
	public const string DocumentTypePaymentsPackage = "Վճարումների փաթեթ";
	public const string DocumentTypeCreditRepaymentViaPartner = "Վարկի մարում բանկի գործընկերոջ մոտ";
	public const string DocumentTypeFriendCreditRepayment = "Ընկերոջ վարկի մարում";
	public const string DocumentTypeRoadPolicePayment = "Ոստիկանության վարչական տուգանքի վճարում";
	public const string DocumentTypeContactTransfer = "Փոխանցում կոնտ. տվյալներով (հեռ., էլ. փոստ)";
	public const string DocumentTypeArCaP2PTransfer = "Փոխանցում ArCaPay համակարգով";

	public const string DocumentTypeAccountReplenishment = "Հաշվի համալրում";
	public const string DocumentTypeCardTransfer = "Փոխանցում քարտին";
	public const string DocumentTypeCashOutByPhone = "Կանխիկացում հեռախոսահամարով";
	public const string DocumentTypeASWAPayment = "ԱՊՊԱ պայմանագրի կնքում";
	public const string DocumentTypeCustomizedApplication = "Նկարագրվող հայտ";

	/// <summary>
	/// This entry and OtherTransfer close the region, but more document type captions are declared
	/// elsewhere: DocumentTypeAdvancedTransfer, DocumentTypeSoldierPayment,
	/// DocumentTypePurchaseBondApplication, DocumentTypeMemorialOrder, the two deposit change
	/// types, DocumentTypeSignableFileDocument, DocumentTypeCreditLineDisbursementApplication and
	/// DocumentTypeQrPayment.
	/// </summary>
	public const string DocumentTypeCompulsoryEnforcementPayment = "ՀԿԱԾ վճարում";
	public const string OtherTransfer = "Փոխանցում (այլ)";
	#endregion AS_DOCUMENT_TYPES

	#region AS_RATE_SUGGESTION_STATES

	/// <summary>
	/// Rate suggestion constants come as State and Operation pairs per step, such as StateSigned
	/// and OperationSigned. Pair texts usually differ, but StateExpired and OperationExpired are
	/// identical, and StateNew equals RateSuggestionStateGroupNew.
	/// </summary>
	public const string RateSuggestionStateNew = "Նոր";
	public const string RateSuggestionOperationCreated = "Ստեղծվել է";
	public const string RateSuggestionStateAssigned = "Դիտարկվում է";
	public const string RateSuggestionOperationAssigned = "Կցվել է";
	public const string RateSuggestionStateStarted = "Սպասում է հաճախորդի արձագանքին";
	public const string RateSuggestionOperationStarted = "Առաջարկվել է";
	/// <summary>
	/// Operation texts overlap document operation texts: OperationCreated equals
	/// DocumentOperationCreated, OperationSigned equals DocumentOperationSigned,
	/// OperationRefusedByClient equals DocumentOperationCanceled and OperationRefusedByBank equals
	/// DocumentOperationRefused.
	/// </summary>
	public const string RateSuggestionOperationAcceptedByClient = "Ընդունվել է";
	public const string RateSuggestionStateAcceptedByClient = "Ընդունված է";
	public const string RateSuggestionStateSigned = "Ստորագրված է";
	public const string RateSuggestionOperationSigned = "Ստորագրվել է";
	public const string RateSuggestionStateConfirmedByBank = "Կատարված է";
	public const string RateSuggestionOperationConfirmedByBank = "Կատարվել է";
	public const string RateSuggestionStateRefusedByClient = "Չեղարկված է";
	public const string RateSuggestionOperationRefusedByClient = "Չեղարկվել է";
	public const string RateSuggestionStateRefusedByOperator = "Մերժվել է";
	public const string RateSuggestionOperationRefusedByOperator = "Մերժված է";
	/// <summary>
	/// Same text as SignableFileStateRejectedByOperator.
	/// </summary>
	public const string RateSuggestionStateRefusedByBank = "Մերժված է բանկի կողմից";
	public const string RateSuggestionOperationRefusedByBank = "Մերժվել է բանկի կողմից";
	public const string RateSuggestionStateExpired = "Ժամկետանց է";
	public const string RateSuggestionOperationExpired = "Ժամկետանց է";

	/// <summary>
	/// Group captions. StateGroupNew has the same text as RateSuggestionStateNew and
	/// SignableFileStateNew.
	/// </summary>
	public const string RateSuggestionStateGroupInProcess = "Ընթացիկ";
	public const string RateSuggestionStateGroupWaitingToBeSigned = "Ստորագրման ենթակա";
	public const string RateSuggestionStateGroupCompleted = "Ավարտված";
	public const string RateSuggestionStateGroupAssigned = "Կցված ինձ";
	public const string RateSuggestionStateGroupNew = "Նոր";
	public const string RateSuggestionStateGroupAssignedToAnotherOperator = "Կցված է այլ օպերատորի";
	#endregion AS_RATE_SUGGESTION_STATES

	#region Ստացողի քարտ

	public const string Field_CardTransfer_ReceiverCountryCode = "Քարտի երկիր";

	#endregion Ստացողի քարտ

	#region Ստացողի հաշիվ

	/// <summary>
	/// Receiver card and card account captions; the trailing N is literal.
	/// </summary>
	public const string Field_ReceiverCardNumber = "Շահառուի քարտի N";
	public const string Field_ReceiverCardAccountNumber = "Շահառուի հաշվի N";

	#endregion Ստացողի հաշիվ

	/// <summary>
	/// Field_DocNum and Field_Number hold one text under two names.
	/// </summary>
	public const string Field_DocNum = "Գործարքի համար";
	public const string Field_Number = "Գործարքի համար";

	#region Account Type

	/// <summary>
	/// Account type captions. Field_OpenAccountApplication_AccountTypeId and Field_AccountType,
	/// declared later, use different wordings from each other.
	/// </summary>
	public const string AccountTypeSettlement = "Հաշվարկային հաշիվ";
	public const string AccountTypeCard = "Քարտային հաշիվ";
	public const string AccountTypeOther = "Այլ հաշիվ";

	#endregion Account Type

	public const string Field_ReceiverId = "Շահառուի հաշվիվ/Շահառուի քարտ";
	/// <summary>
	/// Same text as Field_FileName.
	/// </summary>
	public const string Field_Attachment = "Կցված ֆայլ";

	#region Card Status

	/// <summary>
	/// Card status captions. CardStatusExpired equals SignableFileStateExpired, and
	/// CardStatusBlockedByBank begins with the CardStatusBlocked text, so a StartsWith test on
	/// CardStatusBlocked matches both.
	/// </summary>
	public const string CardStatusActive = "Ակտիվ";
	public const string CardStatusBlocked = "Բլոկավորված";
	public const string CardStatusBlockedByBank = "Բլոկավորված բանկի կողմից";
	public const string CardStatusExpired = "Ժամկետանց";
	public const string CardStatusInactive = "Քարտն ակտիվացված չէ";

	#endregion Card Status

	public const string Field_AttachedCardPayment_CardNumber = "Կցված քարտ";
	public const string Field_AttachedCardPayment_AttachedCardId = "Քարտ";
	/// <summary>
	/// Same text as Field_AccountStatement_Type.
	/// </summary>
	public const string Field_OpenAccountApplication_AccountTypeId = "Հաշվի տիպ";
	public const string Field_Rate = "Փոխարժեք";

	#region QuataVikCurrencyConversion.repeat

	/// <summary>
	/// Currency conversion captions tie the payer account to the debit side and the receiver
	/// account to the credit side; the memorial order captions use the same pairing.
	/// </summary>
	public const string Field_CurrencyConversion_PayerAcc = "Հաշիվ դեբետ";
	public const string Field_CurrencyConversion_Amount = "Դեբետ գումար";
	public const string Field_CurrencyConversion_ReceiverAcc = "Հաշիվ կրեդիտ";
	/// <summary>
	/// Field_AmountCredit lacks the CurrencyConversion prefix though it sits in this region, so a
	/// search by that prefix will not find it.
	/// </summary>
	public const string Field_AmountCredit = "Կրեդիտ գումար";
	public const string Field_UseBankRate = "Կիրառել բանկի ընթացիկ փոխարժեքը";

	#endregion QuataVikCurrencyConversion.repeat

	#region Client Passport Types

	/// <summary>
	/// Identification document type captions, one per kind; IdentificationDocumentTypeOther shares
	/// its text with SystemTypeOther.
	/// </summary>
	public const string IdentificationDocumentTypeBirthCertificate = "Ծննդյան վկայական";
	public const string IdentificationDocumentTypeForeignPassport = "Օտարերկրյա անձնագիր";
	public const string IdentificationDocumentTypeInternationallyRecognizedIdentityDocuments = "Անձը հաստատող միջազգայնորեն ճանաչված փաստաթղթեր";
	public const string IdentificationDocumentTypeMilitaryCard = "Զինվորական գրքույկ";
	public const string IdentificationDocumentTypeOther = "Այլ";
	public const string IdentificationDocumentTypeRABiometricPassport = "ՀՀ բիոմետրիկ անձնագիր";
	public const string IdentificationDocumentTypeRAIDCard = "ՀՀ նույնականացման քարտ";
	public const string IdentificationDocumentTypeRANonBiometricPassport = "ՀՀ ոչ բիոմետրիկ անձնագիր";
	public const string IdentificationDocumentTypeRAReturnCertificate = "Վերադարձի վկայական՝ միայն ՀՀ վերադառնալու համար";
	public const string IdentificationDocumentTypeRASpecialPassport = "ՀՀ հատուկ անձնագիր";
	public const string IdentificationDocumentTypeRefugeeCertificate = "Փախստականի վկայական";
	public const string IdentificationDocumentTypeResidenceCard = "Կացության վկայական";
	public const string IdentificationDocumentTypeTemporaryAsylumCertificate = "Ժամանակավոր ապաստանի վկայական";
	public const string IdentificationDocumentTypeTemporaryIdentityDocument = "ՀՀ Ոստիկանության կողմից ժամանակավորապեu տրվող անձը հաստատող փաստաթուղթ";
	public const string IdentificationDocumentTypeTemporaryResidenceCard = "Ժամանակավոր կացության քարտ";
	public const string IdentificationDocumentTypeTravelDocument = "Ճամփորդական փաստաթուղթ";

	#endregion Client Passport Types

	#region TransactionDirection enum

	/// <summary>
	/// Captions for credit and debit transaction direction.
	/// </summary>
	public const string TransactionDirection_Credit = "Կրեդիտային";
	public const string TransactionDirection_Debit = "Դեբետային";

	#endregion TransactionDirection enum

	#region Արտասահման փոխանցում

	/// <summary>
	/// Foreign payer detail captions carry only a line position: PayerName has the same text as
	/// Field_ForeignPayment_AdditionalInfo, PayerAddress as AdditionalInfo2, PayerCity as
	/// AdditionalInfo3 and PayerCountry as AdditionalInfo4, so the caption alone does not tell
	/// which block a line belongs to.
	/// </summary>
	public const string Field_ForeignPayment_PayerAddress = "Տող 2";
	public const string Field_ForeignPayment_PayerCity = "Տող 3";
	public const string Field_ForeignPayment_PayerCountry = "Տող 4";
	public const string Field_ForeignPayment_PayerName = "Տող 1";
	public const string Field_ForeignPayment_PayerOption = "Վճարողի տվյալներ";
	public const string Field_ForeignPayment_ReferenceNo = "Հղում N";
	public const string Field_IgnoreCommissionChange = "Կատարել փոխանցումը միջնորդավճարի փոփոխության դեպքում";
	public const string Field_IsSelfCharged = "Ուղարկող բանկի գանձումը ներառել փոխանցվող գումարում";
	public const string Field_Charges = "Գանձում";

	/// <summary>
	/// Six numbered line captions; the Field_ForeignPaymentRus_AdditionalInfo set repeats these six
	/// texts exactly.
	/// </summary>
	public const string Field_ForeignPayment_AdditionalInfo = "Տող 1";
	public const string Field_ForeignPayment_AdditionalInfo2 = "Տող 2";
	public const string Field_ForeignPayment_AdditionalInfo3 = "Տող 3";
	public const string Field_ForeignPayment_AdditionalInfo4 = "Տող 4";
	public const string Field_ForeignPayment_AdditionalInfo5 = "Տող 5";
	public const string Field_ForeignPayment_AdditionalInfo6 = "Տող 6";

	#region Ստացող

	/// <summary>
	/// Receiver captions here carry no party word, and the intermediary, receiver bank and payer
	/// bank sets reuse the same address, city, country and name texts, so the party is not visible
	/// from the caption.
	/// </summary>
	public const string Field_ForeignPayment_ReceiverAcc = "Հաշիվ";
	public const string Field_ForeignPayment_Receiver = "Անվանում";
	public const string Field_ForeignPayment_ReceiverAddress = "Հասցե";
	public const string Field_ForeignPayment_ReceiverCity = "Քաղաք";
	public const string Field_ForeignPayment_ReceiverCountry = "Երկիր";
	/// <summary>
	/// Field_ReceivingCountryCode and Field_ReceiverResidenceCountry are different texts though
	/// both concern a receiver's country.
	/// </summary>
	public const string Field_ReceivingCountryCode = "Ստացման երկիր";
	public const string Field_ReceiverResidenceCountry = "Ստացողի ռեզիդենտության երկիր";
	/// <summary>
	/// Field_ReceiverLegalStatus uses a different receiver word from
	/// Field_LocalPayment_ReceiverLegalStatus and Field_MultiplePayment_ReceiverLegalStatus, which
	/// share one text.
	/// </summary>
	public const string Field_ReceiverLegalStatus = "Ստացողի իրավաբանական կարգավիճակ";
	public const string Field_LocalPayment_ReceiverLegalStatus = "Շահառուի իրավաբանական կարգավիճակ";
	public const string Field_MultiplePayment_ReceiverLegalStatus = "Շահառուի իրավաբանական կարգավիճակ";
	public const string Field_TransferPurpose = "Փոխանցման նպատակ";

	#endregion Ստացող

	#region Միջնորդ բանկ

	/// <summary>
	/// Intermediary bank captions hold the same six texts as the receiver bank and payer bank sets
	/// below: address, city, country, bank account, name and SWIFT code each map to one shared
	/// value.
	/// </summary>
	public const string Field_IntermediaryBankAddress = "Հասցե";
	public const string Field_IntermediaryBankCity = "Քաղաք";
	public const string Field_IntermediaryBankCountry = "Երկիր";
	public const string Field_IntermediaryBankID = "Բանկի հաշիվ";
	public const string Field_IntermediaryBankName = "Անվանում";
	public const string Field_IntermediaryBankSwift = "SWIFT կոդ";

	#endregion Միջնորդ բանկ

	#region Ստացողի բանկ

	/// <summary>
	/// Field_ReceiverAddress, Field_ReceiverCity and Field_ReceiverCountry are declared among the
	/// bank fields and share their texts with the ReceiverBank address, city and country captions.
	/// </summary>
	public const string Field_ReceiverAddress = "Հասցե";
	public const string Field_ReceiverBankAddress = "Հասցե";
	public const string Field_ReceiverBankCity = "Քաղաք";
	public const string Field_ReceiverBankCountry = "Երկիր";
	public const string Field_ReceiverBankID = "Բանկի հաշիվ";
	public const string Field_ReceiverBankName = "Անվանում";
	public const string Field_ReceiverBankSwift = "SWIFT կոդ";

	public const string Field_ReceiverCity = "Քաղաք";
	public const string Field_ReceiverCountry = "Երկիր";

	#endregion Ստացողի բանկ

	#region Վճարողի բանկ

	/// <summary>
	/// Payer bank captions with the same values as the other bank sets; declaring Address after
	/// Name here has no effect, since const declaration order doesn't matter.
	/// </summary>
	public const string Field_PayerBankCity = "Քաղաք";
	public const string Field_PayerBankCountry = "Երկիր";
	public const string Field_PayerBankID = "Բանկի հաշիվ";
	public const string Field_PayerBankName = "Անվանում";
	public const string Field_PayerBankAddress = "Հասցե";
	public const string Field_PayerBankSwift = "SWIFT կոդ";

	#endregion Վճարողի բանկ

	#region SWIFT գանձումների տարբերակ

	/// <summary>
	/// Each SWIFT charge option begins with its code and a colon, BEN, OUR, OURG or SHA, followed
	/// by an explanation; a caller needing only the code can take the text before the first colon.
	/// </summary>
	public const string ChargesBEN = "BEN: Թղթակից և բոլոր միջնորդ բանկերի ծախսերը գանձվում են փոխանցվող գումարից";
	/// <summary>
	/// Composite format string: {0} must be filled before display, and the letter right after the
	/// brace joins the inserted text, so formatting with X yields "...միայն Xի և...". Shown
	/// unformatted, the literal {0} appears.
	/// </summary>
	public const string ChargesOUR = "OUR: Վճարողը կրում է միայն {0}ի և թղթակից բանկի ծախսերը";
	public const string ChargesOURG = "OURG: Վճարողը կրում է բոլոր ծախսերը` ներառյալ միջնորդ բանկերի ծախսերը";
	public const string ChargesSHA = "SHA: Ուղարկող կողմի ծախսերը հոգում է վճարողը, ստացող կողմի ծախսերը հոգում է շահառուն";

	#endregion SWIFT գանձումների տարբերակ

	public const string Field_ChargeAcc = "Միջնորդավճարի հաշիվ";
	public const string Field_OptionF = "Օգտագործել վճարողի տվյալների F տարբերակը";
	public const string Field_DefaultOption = "Լռելյայն տարբերակը` որոշված բանկի կողմից";

	#endregion Արտասահման փոխանցում

	#region PushNotifications

	/// <summary>
	/// Push status captions. PushStatusIsTurnedOff begins with the PushStatusIsDisabled text and
	/// adds a bracketed qualifier, so a StartsWith check on IsDisabled matches both.
	/// </summary>
	public const string PushStatusIsEnabled = "Միացված է";
	public const string PushStatusIsDisabled = "Անջատված է";
	public const string PushStatusIsInactive = "Ակտիվ չէ";
	public const string PushStatusIsTurnedOff = "Անջատված է (ադմինի կողմից)";

	#endregion PushNotifications

	#region AccountTransactionTypes

	/// <summary>
	/// Account transaction type captions. Each WithCurrencyExchange variant begins with its base
	/// text: Commission, Penalty and Interest are prefixes of their exchange forms.
	/// </summary>
	public const string AccountTransactionTypeTransfer = "Փոխանցում";
	public const string AccountTransactionTypeMiscellaneous = "Այլ";
	public const string AccountTransactionTypeRepayment = "Մարում";
	public const string AccountTransactionTypeRevaluation = "Վերագնահատում";
	public const string AccountTransactionTypeInterestCalculation = "Տոկոսի հաշվարկում";
	public const string AccountTransactionTypeInterestCapitalization = "Տոկոսի կապիտալացում";
	public const string AccountTransactionTypeCurrencyExchange = "Արտարժույթի փոխանակում";
	public const string AccountTransactionTypeProvision = "Պահուստավորում/Ապապահուստավորում";
	public const string AccountTransactionTypeCommission = "Միջնորդավճար";
	public const string AccountTransactionTypeCommissionWithCurrencyExchange = "Միջնորդավճար արտարժույթի փոխանակումով";
	/// <summary>
	/// Same text as TaxPaymentTypeFine and Field_CompulsoryEnforcementPayment_ChargeAmount.
	/// </summary>
	public const string AccountTransactionTypePenalty = "Տույժ";
	public const string AccountTransactionTypePenaltyWithCurrencyExchange = "Տույժ արտարժույթի փոխանակումով";
	public const string AccountTransactionTypeInterest = "Տոկոսագումար";
	public const string AccountTransactionTypeInterestWithCurrencyExchange = "Տոկոսագումար արտարժույթի փոխանակումով";
	/// <summary>
	/// OverdraftRepayment's text is a prefix of both longer overdraft captions below it.
	/// </summary>
	public const string AccountTransactionTypeOverdraftRepayment = "Օվերդրաֆտի տրամադրում/մարում";
	public const string AccountTransactionTypeOverdraftRepaymentWithOtherAccount = "Օվերդրաֆտի տրամադրում/մարում այլ հաշվով";
	public const string AccountTransactionTypeOverdraftRepaymentWithCurrencyExchange = "Օվերդրաֆտի տրամադրում/մարում արտարժույթի փոխանակումով";
	public const string AccountTransactionTypeBalanceAdjustment = "Մնացորդի ճշտում";

	#endregion AccountTransactionTypes

	#region Credit

	/// <summary>
	/// Ways a credit can be received: branch, card, account or attached card.
	/// </summary>
	public const string CreditReceiveMethodCash = "Մասնաճյուղում";
	public const string CreditReceiveMethodWithCard = "Քարտով";
	public const string CreditReceiveMethodWithAccount = "Հաշվով";
	public const string CreditReceiveMethodWithAttachedCard = "Կցված քարտով";

	/// <summary>
	/// File kinds attached to a credit opening.
	/// </summary>
	public const string OpenCreditFileTypeContract = "Պայմանագիր";
	public const string OpenCreditFileTypeArbitrage = "Արբիտրաժային համաձայնագիր";
	public const string OpenCreditFileTypeIndividualSheet = "Անհատական թերթիկ";
	public const string Field_IsSelfEmployed = "Ինքնազբաղ անձ";

	/// <summary>
	/// The first four Field_CreditRepayment captions are repeated word for word by the
	/// Field_CreditRepaymentWithAttachedCard set further down, which adds only a card number
	/// caption.
	/// </summary>
	public const string Field_CreditRepayment_RepaymentType = "Մարման եղանակ";
	public const string Field_CreditRepayment_Receiver = "Պայմանագրի անվանում";
	public const string Field_CreditRepayment_IsFullRepayment = "Ամբողջական մարում";
	public const string Field_CreditRepayment_OverpaymentPrincipal = "Մայր գումար";
	/// <summary>
	/// Each InWords caption begins with its amount caption's text, as Field_AmountInWords does with
	/// Field_Amount and Field_OverpaymentFeeInWords with Field_OverpaymentFee.
	/// </summary>
	public const string Field_OverpaymentFee = "Վաղաժամկետ մարումից գանձում";
	public const string Field_OverpaymentPrincipalInWords = "Մայր գումարը բառերով";
	public const string Field_OverpaymentFeeInWords = "Վաղաժամկետ մարումից գանձումը բառերով";

	public const string Field_AgreementScheduleRow_Total = "Ընդամենը";
	public const string LoanScheduledPayment = "Վարկի հերթական մարում";
	public const string PrepaymentOfPrincipal = "Մայր գումարի վաղաժամկետ մարում";

	#endregion Credit

	#region MultipleCommunal

	/// <summary>
	/// Field_MultiplePayment_Amount has the same text as Field_TaxPayment_Amount and
	/// Field_GarbageCollectionPayment_Amount.
	/// </summary>
	public const string Field_MultiplePayment_Rows = "Շահառուներ";
	public const string Field_MultiplePayment_Amount = "Ընդհանուր գումար";

	#endregion MultipleCommunal

	#region Գույքահարկ

	#region Tax Property Type
	/// <summary>
	/// Property types for tax. Three more, TaxPropertyTypeGarbageCollection, Land and
	/// WaterTransport, are declared in a second region with the same title further down, so a full
	/// list needs both blocks.
	/// </summary>
	public const string TaxPropertyTypeRealty = "Անշարժ գույք";
	public const string TaxPropertyTypeTransport = "Տրանսպորտային միջոց";
	#endregion

	#region Property Tax Debt Period
	/// <summary>
	/// Two debt period choices, bounded by the current month and the current year.
	/// </summary>
	public const string PropertyTaxDebtPeriodIncludingCurrentMonth = "Մինչև ընթացիկ ամիս (ներառյալ)";
	public const string PropertyTaxDebtPeriodIncludingCurrentYear = "Մինչև ընթացիկ տարի (ներառյալ)";
	#endregion Property Tax Debt Period
	#endregion Գույքահարկ

	#region AdvancedPayment

	/// <summary>
	/// Advanced payment captions. The four AdvancedPaymentCreditPayment constants cover principal,
	/// interest, penalty and all combined; the two Method constants split no-account from
	/// to-account transfers.
	/// </summary>
	public const string AdvancedPaymentCreditRepayment = "Փոխանցում վարկի մարման համար";
	public const string DocumentTypeAdvancedTransfer = "Ընդլայնված փոխանցում";
	public const string DocumentTypeSoldierPayment = "Նվիրատվություն ԶԻՆԱՊԱՀ հիմնադրամին";
	public const string AdvancedPaymentCreditPaymentCombined = "Վարկի մայր գումարի, տոկոսի, տույժի(տուգանքի) վճարում";
	public const string AdvancedPaymentCreditPaymentInterest = "Վարկի տոկոսի վճարում";
	public const string AdvancedPaymentCreditPaymentPenalty = "Վարկի տույժի, տուգանքի վճարում";
	public const string AdvancedPaymentCreditPaymentPrincipal = "Վարկի մայր գումարի վճարում";
	public const string AdvancedPaymentMethodNoAccount = "Անհաշիվ փոխանցում";
	public const string AdvancedPaymentMethodToAccount = "Փոխանցում հաշվին";
	/// <summary>
	/// AnonymousPayment and PublicPayment are a two-way visibility choice.
	/// </summary>
	public const string AnonymousPayment = "Գաղտնի";
	public const string PublicPayment = "Հրապարակային";

	#endregion AdvancedPayment

	#region CardDesign

	/// <summary>
	/// Card design captions; Field_Name and Field_CardDesignTheme_Title share one text.
	/// </summary>
	public const string Field_GlobalCardType = "Քարտի հիմնական տիպ";
	public const string Field_ThemeId = "Թեմա";
	public const string Field_Image = "Նկար";
	public const string Field_SmallImage = "Փոքր նկար";
	public const string Field_Name = "Անվանում";
	public const string Field_CardDesignTheme_Title = "Անվանում";
	public const string Field_CardTypes = "Քարտի տեսակներ";
	public const string Field_IsDigital = "Թվային";
	public const string Field_State = "Վիճակ";

	#endregion CardDesign

	/// <summary>
	/// The two bond issuance kinds differ only in the last word.
	/// </summary>
	public const string BondIssuanceTypeNonInterestBearing = "Տոկոսային եկամուտ չբերող";
	public const string BondIssuanceTypeInterestBearing = "Տոկոսային եկամուտ բերող";

	/// <summary>
	/// Email and PhoneNumber share their texts with the insurance contract's email and mobile
	/// captions; Address equals the generic address caption.
	/// </summary>
	public const string DocumentTypePurchaseBondApplication = "Պարտատոմսի ձեռքբերում";
	public const string Email = "Էլ. փոստ";
	public const string PhoneNumber = "Հեռախոսահամար";
	public const string Address = "Հասցե";
	public const string StatementDeliveryMethod = "Քաղվացքի ստացման տարբերակ";
	public const string Mail = "Փոստ";
	public const string Manually = "Առձեռն";

	#region Account Reports

	/// <summary>
	/// Branch caption for account opening, declared at the start of the account reports region.
	/// </summary>
	public const string Field_OpenAccountApplication_BranchCode = "Մասնաճյուղ";

	#region Account Statement

	/// <summary>
	/// Account statement captions. OpeningBalance, DailyTurnover, DailyBalance, ClosingBalance and
	/// DebtAmount each need one format argument, and the suffix after the brace attaches to it, so
	/// OpeningBalance formatted with X gives "Սկզբնական մնացորդ X-ով".
	/// </summary>
	public const string Field_AccountStatement_Currency = "Արժույթ";
	public const string Field_AccountStatement_OpeningBalance = "Սկզբնական մնացորդ {0}-ով";
	public const string Field_AccountStatement_Type = "Հաշվի տիպ";
	public const string Field_AccountStatement_Number = "Հաշիվ N";
	public const string Field_AccountStatement_TaxCode = "ՀՎՀՀ";
	public const string Field_AccountStatement_OperationDate = "Ամսաթիվ";
	public const string Field_AccountStatement_DocumentNumber = "Փաստ.N";
	public const string Field_AccountStatement_OperationType = "ԳՏ";
	public const string Field_AccountStatement_CorrespondentAccount = "Հաշիվ";
	public const string Field_AccountStatement_CorrespondentName = "Վճարող/Շահառու";
	/// <summary>
	/// CreditAmount and DebitAmount each have an AMD variant that starts with the base text and
	/// appends the bracketed currency code.
	/// </summary>
	public const string Field_AccountStatement_CreditAmount = "Մուտք";
	public const string Field_AccountStatement_DebitAmount = "Ելք";
	public const string Field_AccountStatement_CreditAmountAMD = "Մուտք (AMD)";
	public const string Field_AccountStatement_DebitAmountAMD = "Ելք (AMD)";
	public const string Field_AccountStatement_Comment = "Նպատակ";
	public const string Field_AccountStatement_DailyTurnover = "Շարժ {0}-ով";
	public const string Field_AccountStatement_DailyBalance = "Մնացորդ {0}-ով";
	public const string Field_AccountStatement_Turnover = "Ընդհանուր շարժ";
	public const string Field_AccountStatement_ClosingBalance = "Վերջնական մնացորդ {0}-ով";
	public const string Field_AccountStatement_AvailableBalance = "Վերջնական հասանելի մնացորդ";
	public const string Field_AccountStatement_ContractAmount = "Օվերդրաֆտի գումար";
	public const string Field_AccountStatement_UsedAmount = "Օգտագործված մաս";
	public const string Field_AccountStatement_SigningDate = "Կնքման ամսաթիվ";
	public const string Field_AccountStatement_RepaymentDate = "Մարման վերջնաժամկետ";
	/// <summary>
	/// Uses a different suffix after {0} than the balance captions, so formatting with X yields
	/// "Մինչև X-ը ..."; calling string.Format with no argument throws FormatException.
	/// </summary>
	public const string Field_AccountStatement_DebtAmount = "Մինչև {0}-ը մարման ենթակա գումար";
	public const string Field_AccountStatement_DebtInterestAmount = "որից հաշվարկված տոկոսագումար";
	public const string Field_AccountStatement_Amount = "Գերածախսի գումար";
	public const string Field_AccountStatement_Fine = "Գերածախսի տույժ";
	public const string Field_AccountStatement_TotalDebt = "Ընդհանուր մարման ենթակա գումար";
	public const string Field_AccountStatement_AccountLimit = "Թույլատրելի նվազագույն մնացորդ";
	public const string Field_AccountStatement_APR = "Տարեկան տոկոսադրույք";
	public const string Field_AccountStatement_Interest = "Տարեկան տոկոսային եկամտաբերություն";
	public const string Field_AccountStatement_InterestAmount = "Վճարված տոկոսագումար";
	public const string Field_AccountStatement_FromBeginningOfYearInterestAmount = "Տարվա սկզբից վճարված տոկոսագումար";
	public const string Field_AccountStatement_DayCount = "Օրերի քանակ";
	public const string Field_AccountStatement_OverviewAccountStatement = "Հաշվի քաղվածք";

	#endregion Account Statement

	#region Card Statement

	/// <summary>
	/// Card statement captions. OpeningBalance, ClosingBalance and AvailableBalance reuse the
	/// account statement texts exactly, placeholder included, and CardStatement_Number equals
	/// Field_CreditRepaymentWithAttachedCard_CardNumber.
	/// </summary>
	public const string Field_CardStatement_OverviewCardStatement = "Քարտի քաղվածք";
	public const string Field_CardStatement_Number = "Քարտ N";
	public const string Field_CardStatement_AccountNumber = "Հաշիվ N";
	public const string Field_CardStatement_Currency = "Արժույթ";
	public const string Field_CardStatement_TaxCode = "ՀՎՀՀ";
	public const string Field_CardStatement_SubCards = "Ենթաքարտեր";
	public const string Field_CardStatement_OpeningBalance = "Սկզբնական մնացորդ {0}-ով";
	/// <summary>
	/// PostingDate has the same text as Field_MerchantTransaction_OperationDate, and
	/// TransactionAmount the same as Field_MerchantTransaction_Amount.
	/// </summary>
	public const string Field_CardStatement_PostingDate = "Հաշվանցման ամսաթիվ";
	public const string Field_CardStatement_TransactionDate = "Գործառնության ամսաթիվ";
	public const string Field_CardStatement_BillingAmount = "Հաշվարկված գումար";
	public const string Field_CardStatement_TransactionAmount = "Գործարքի գումար";
	public const string Field_CardStatement_InTransactions = "Մուտքեր";
	public const string Field_CardStatement_InTurnover = "Ընդամենը մուտքեր";
	public const string Field_CardStatement_Description = "Մեկնաբանություն";
	public const string Field_CardStatement_OutTransactions = "Ելքեր";
	public const string Field_CardStatement_OutTurnover = "Ընդամենը ելքեր";
	public const string Field_CardStatement_ClosingBalance = "Վերջնական մնացորդ {0}-ով";
	public const string Field_CardStatement_AvailableBalance = "Վերջնական հասանելի մնացորդ";

	#endregion Card Statement

	#region Agreement Statement

	/// <summary>
	/// Agreement statement captions serve deposit, credit and bond overviews; the opening and
	/// closing balance templates take one format argument like the account ones.
	/// </summary>
	public const string Field_AgreementStatement_OverviewDepositStatement = "Ավանդի քաղվածք";
	public const string Field_AgreementStatement_ContractNo = "Պայմանագրի N";
	public const string Field_AgreementStatement_Principal = "Մնացորդ";
	/// <summary>
	/// Same text as Field_AgreementStatement_BankRateInterest at the end of this region.
	/// </summary>
	public const string Field_AgreementBalance_BankRateInterest = "Վերաֆինանսավորման տոկոս";
	public const string Field_AgreementStatement_Penalty = "Գումարային տույժ";
	public const string Field_AgreementStatement_Penalty2 = "Տոկոսային տույժ";
	public const string Field_AgreementStatement_Loss = "Վնասի տոկոս";
	public const string Field_AgreementStatement_Transactions = "Գործառնություններ";
	public const string Field_AgreementStatement_OperationDate = "Ամսաթիվ";
	public const string Field_AgreementStatement_Currency = "Արժույթ";
	public const string Field_AgreementStatement_Description = "Նպատակ";
	public const string Field_AgreementStatement_Totals = "Խմբավորված";
	public const string Field_AgreementStatement_ClosingBalance = "Վերջնական մնացորդ {0}-ով";
	public const string Field_AgreementStatement_Interest = "Տոկոս";
	public const string Field_AgreementStatement_CommitmentFee = "Չօգտագործված մասի տոկոս";
	public const string Field_AgreementStatement_Amount = "Գումար";
	public const string Field_AgreementStatement_AgreementTotalDescription = "Նպատակ";
	public const string Field_AgreementStatement_OpeningBalance = "Սկզբնական մնացորդ {0}-ով";
	public const string Field_AgreementStatement_OverviewCreditStatement = "Վարկի քաղվածք";

	/// <summary>
	/// Merchant statement captions. MerchantFee reuses the commission text and CardTypeName equals
	/// Field_CardTypeId.
	/// </summary>
	public const string Field_MerchantTransaction_OverviewMerchantStatement = "Սպասարկման կետի քաղվածք";
	public const string Field_MerchantTransaction_OperationDate = "Հաշվանցման ամսաթիվ";
	public const string Field_MerchantTransaction_TransactionDate = "Գործարքի ամսաթիվ";
	public const string Field_MerchantTransaction_TransactionDirection = "Գործարքի տիպ";
	public const string Field_MerchantTransaction_Currency = "Գործարքի արժույթ";
	public const string Field_MerchantTransaction_Amount = "Գործարքի գումար";
	public const string Field_MerchantTransaction_MerchantFee = "Միջնորդավճար";
	public const string Field_MerchantTransaction_AmountWithoutMerchantFee = "Գումարն առանց միջնորդավճարի";
	public const string Field_MerchantTransaction_MerchantName = "Սպասարկման կետի անվանում";
	public const string Field_MerchantTransaction_CardNumber = "Քարտի համար";
	public const string Field_MerchantTransaction_CardTypeName = "Քարտի տիպ";
	public const string Field_MerchantTransaction_CardBelongingType = "Քարտի թողարկող";
	/// <summary>
	/// The bare Latin code; Field_QrPayment_ExternalCode embeds the same code in brackets.
	/// </summary>
	public const string Field_MerchantTransaction_TransactionReferenceNumber = "RRN";
	public const string Field_MerchantTransaction_TerminalId = "Տերմինալի N";
	public const string Field_MerchantTransaction_AuthorizationCode = "Ավտորիզացիոն կոդ";


	public const string Field_MerchantIds = "Սպասարկման կետեր";
	public const string Field_TerminalIds = "Տերմինալներ";
	public const string Field_Transactions = "Գործարքներ";

	public const string Field_AgreementStatement_BankRateInterest = "Վերաֆինանսավորման տոկոս";
	#endregion Agreement Statement

	#endregion Account Reports

	#region Client Notifications

	/// <summary>
	/// Notification settings: three ways to receive transaction info, three SMS languages and two
	/// SMS formats.
	/// </summary>
	public const string ReceiveTransactionInfoOff = "Չստանալ";
	public const string ReceiveTransactionInfoViaPushNotification = "Ստանալ Push տեղեկացումներով";
	public const string ReceiveTransactionInfoViaSms = "Ստանալ SMS-ով";
	public const string SmsLanguageArmenian = "Հայատառ";
	public const string SmsLanguageArmenianLatinized = "Հայերեն լատինատառ";
	public const string SmsLanguageEnglish = "Անգլերեն";
	public const string SmsFormatWithBalance = "Մնացորդով";
	public const string SmsFormatWithoutBalance = "Առանց մնացորդի";

	#endregion Client Notifications

	#region Կոմունալ վճարումներ

	/// <summary>
	/// Utility payment captions; AbonentName and AbonentAddress reuse the generic name and address
	/// texts.
	/// </summary>
	public const string Field_AbonentName = "Անվանում";
	public const string Field_AbonentAddress = "Հասցե";
	public const string Field_Debt = "Պարտք առ";
	public const string Field_Prepayment = "Կանխավճար";
	public const string Field_AbonentCode = "Բաժանորդ";
	public const string Field_LocationCode = "Տարածք";
	public const string Field_ComDetails = "Մանրամասներ";

	#endregion Կոմունալ վճարումներ

	#region MemorialOrder

	/// <summary>
	/// Memorial order captions label accounts only as credit (ReceiverAccount) and debit
	/// (PayerAcc); the payer and receiver sides are named in the address, id and name captions.
	/// </summary>
	public const string Field_MemorialOrder_Base = "Հիմք";
	public const string Field_MemorialOrder_ReceiverAccount = "Կրեդիտ";
	public const string Field_MemorialOrder_PayerAcc = "Դեբետ";
	public const string Field_MemorialOrder_PayerAddress = "Վճարողի հասցե";
	public const string Field_MemorialOrder_PayerId = "Վճարողի անձը հաստատող փաստ.";
	public const string Field_MemorialOrder_PayerName = "Վճարող/Հաշվի անվանում";
	public const string Field_MemorialOrder_ReceiverAddress = "Ստացողի հասցե";
	public const string Field_MemorialOrder_ReceiverId = "Ստացողի անձը հաստատող փաստ.";
	public const string Field_MemorialOrder_ReceiverName = "Ստացող/Հաշվի անվանում";

	/// <summary>
	/// Memorial order and deposit change document types are declared here rather than in the
	/// document type region.
	/// </summary>
	public const string DocumentTypeMemorialOrder = "Հիշարար օրդեր";
	public const string DocumentTypeDepositPartialReductionApplication = "Ավանդի մասնակի նվազեցում";
	public const string DocumentTypeDepositTerminationApplication = "Ավանդի դադարեցում";

	#endregion MemorialOrder

	#region Signable files and FileSignature

	public const string DocumentTypeSignableFileDocument = "Ստորագրվող ֆայլ";
	public const string UserSignatureModeFingerprint = "Մատնահետք";

	/// <summary>
	/// Reuses Field_PayerAcc's text.
	/// </summary>
	public const string Field_AccountNumber = "Հաշիվ";

	#region SystemType

	/// <summary>
	/// Two further system types, separate from the SYSTEM_TYPES region above.
	/// </summary>
	public const string SystemTypeCreditPlatform = "Վարկային հարթակ";
	public const string SystemTypeCustomApplication = "Սեփական համակարգ";

	#endregion SystemType

	#region DataUpdateType

	/// <summary>
	/// Three data update modes: disabled, remind and required.
	/// </summary>
	public const string DataUpdateTypeDisabled = "Անջատված";
	public const string DataUpdateTypeRemind = "Հիշեցնել";
	public const string DataUpdateTypeRequired = "Պարտադիր";

	#endregion DataUpdateType

	#region SignableFileState

	/// <summary>
	/// Signable file states. SentToClientForClient and SentToClientForOperator have different
	/// texts; SentToClientForClient equals DocumentStatePartiallySigned, RejectedByOperator equals
	/// RateSuggestionStateRefusedByBank, and Expired equals CardStatusExpired.
	/// </summary>
	public const string SignableFileStateNew = "Նոր";
	public const string SignableFileStateSentToClientForClient = "Ստորագրվող է";
	public const string SignableFileStateSentToClientForOperator = "Ուղարկված է հաճախորդին";
	public const string SignableFileStateSentToOperator = "Ուղարկված է հաստատման";
	public const string SignableFileStateApproved = "Հաստատված է";
	public const string SignableFileStateRejectedByOperator = "Մերժված է բանկի կողմից";
	public const string SignableFileStateRejectedByClient = "Մերժված է հաճախորդի կողմից";
	public const string SignableFileStateExpired = "Ժամկետանց";
	public const string SignableFileStateProblematic = "Խնդրահարույց";

	#endregion SignableFileState

	#region SignableFile

	public const string Field_SignableFile_InitialFileName = "Ֆայլի անվանում";

	#endregion SignableFile

	#region FileSignature

	/// <summary>
	/// File signature captions; the three IsValid captions share the same closing words.
	/// </summary>
	public const string Field_FileSignature_Identity = "Ստորագրող";
	public const string Field_FileSignature_Date = "Ստորագրության ամսաթիվ";
	public const string Field_FileSignature_SignatureIsValid = "Ստորագրությունը վավեր է";
	public const string Field_FileSignature_TimeStampIsValid = "Ժամանակի դրոշմը վավեր է";
	public const string Field_FileSignature_CertificateIsValid = "Սերտիֆիկատը վավեր է";
	/// <summary>
	/// These SignableFile captions are declared inside the FileSignature region although their
	/// names carry the SignableFile prefix.
	/// </summary>
	public const string Field_SignableFile_InitialUploadDate = "Վերբեռնման ամսաթիվ";
	public const string Field_SignableFile_SignedUploadDate = "Ստորագրված ֆայլի վերբեռնման ամսաթիվ";
	public const string Field_SignableFile_InitialContent = "Սկզբնական ֆայլ";
	public const string Field_SignableFile_SignedContent = "Ստորագրված ֆայլ";
	public const string Field_SignableFile_TypeId = "Ֆայլի տեսակ";

	#endregion FileSignature

	#region AlrabexSignableFileType

	public const string Field_AlrabexSignableFileType_Description = "Նկարագրություն";

	#endregion AlrabexSignableFileType

	#endregion Signable files and FileSignature

	#region BankQuestionnaire

	/// <summary>
	/// Questionnaire prompts asking for one account, credit agreement, deposit agreement or card
	/// number, a social card number, or the tax code; BankQuestionTaxCode equals Field_TaxCode.
	/// </summary>
	public const string BankQuestionAccount = "Ձեր բանկային հաշիվներից որևէ մեկի համարը";
	public const string BankQuestionCreditAgreement = "Ձեր վարկային պայմանագրերից որևէ մեկի համարը";
	public const string BankQuestionDepositAgreement = "Ձեր ավանդի պայմանագրերից որևէ մեկի համարը";
	public const string BankQuestionCard = "Ձեր քարտերից որևէ մեկի համարը";
	public const string BankQuestionSocialCard = "Սոցիալական քարտի համարը";
	public const string BankQuestionTaxCode = "ՀՎՀՀ";

	#endregion BankQuestionnaire

	#region User

	/// <summary>
	/// Two format slots: {0} is the minimum length and {1} the minimum digit count, so formatting
	/// with 8 and 2 inserts those numbers in that order. Passing only one argument throws
	/// FormatException because {1} has nothing to bind.
	/// </summary>
	public const string UsernamePolicy = "Մուտքանունը պետք է պարունակի առնվազն {0} նիշ, այդ թվում {1} թվային";
	/// <summary>
	/// Takes one argument; composite formatting ignores any extra argument, so a caller may pass
	/// the same two values as for UsernamePolicy.
	/// </summary>
	public const string UsernamePolicySimple = "Մուտքանունը պետք է պարունակի առնվազն {0} նիշ";

	#endregion User

	#region Client

	public const string Field_ClientCode = "Հաճախորդի կոդ";
	public const string Field_ClientName = "Հաճախորդի անվանում";

	#endregion Client

	#region LiveGrid

	public const string Field_SignableFile_OperatorName = "Բանկի օգտ.";

	#endregion LiveGrid

	/// <summary>
	/// Six interest payout periods, including start and end of term.
	/// </summary>
	public const string InterestPayPeriodHalfYearly = "Կիսամյակային";
	public const string InterestPayPeriodMonthly = "Ամսական";
	public const string InterestPayPeriodQuarterly = "Եռամսյակային";
	public const string InterestPayPeriodStartOfTerm = "Ժամկետի սկզբում";
	public const string InterestPayPeriodEndOfTerm = "Ժամկետի վերջում";
	public const string InterestPayPeriodYearly = "Տարեկան";
	/// <summary>
	/// Declared outside the MultipleCommunal region, where Field_MultiplePayment_Rows lives.
	/// </summary>
	public const string Field_MultipleCommunal_Rows = "Ծառայություններ";

	#region Credit Repayment

	/// <summary>
	/// Repeats the Field_CreditRepayment texts; CardNumber equals Field_CardStatement_Number.
	/// </summary>
	public const string Field_CreditRepaymentWithAttachedCard_RepaymentType = "Մարման եղանակ";
	public const string Field_CreditRepaymentWithAttachedCard_Receiver = "Պայմանագրի անվանում";
	public const string Field_CreditRepaymentWithAttachedCard_IsFullRepayment = "Ամբողջական մարում";
	public const string Field_CreditRepaymentWithAttachedCard_OverpaymentPrincipal = "Մայր գումար";
	public const string Field_CreditRepaymentWithAttachedCard_CardNumber = "Քարտ N";

	#endregion Credit Repayment

	#region ForeignPaymentRus

	/// <summary>
	/// These captions use the plain address, city and country texts rather than the numbered line
	/// texts of the ForeignPayment payer fields; ReceiverBankBIC and IntermediaryBankBIC share one
	/// text.
	/// </summary>
	public const string Field_ForeignPaymentRus_PayerAddress = "Հասցե";
	public const string Field_ForeignPaymentRus_PayerCity = "Քաղաք";
	public const string Field_ForeignPaymentRus_PayerCountry = "Երկիր";
	public const string Field_ForeignPaymentRus_ReceiverAddress = "Հասցե";
	public const string Field_ForeignPaymentRus_ReceiverCountry = "Երկիր";
	public const string Field_ForeignPaymentRus_ReceiverINN = "Շահառուի ԻՆՆ";
	public const string Field_ForeignPaymentRus_ReceiverKPP = "Շահառուի ԿՊՊ";
	public const string Field_ForeignPaymentRus_ReceiverBankBIC = "ԲԻԿ";
	public const string Field_ForeignPaymentRus_IntermediaryBankBIC = "ԲԻԿ";
	public const string Field_ForeignPaymentRus_AdditionalInfo = "Տող 1";
	public const string Field_ForeignPaymentRus_AdditionalInfo2 = "Տող 2";
	public const string Field_ForeignPaymentRus_AdditionalInfo3 = "Տող 3";
	public const string Field_ForeignPaymentRus_AdditionalInfo4 = "Տող 4";
	public const string Field_ForeignPaymentRus_AdditionalInfo5 = "Տող 5";
	public const string Field_ForeignPaymentRus_AdditionalInfo6 = "Տող 6";

	#endregion ForeignPaymentRus

	/// <summary>
	/// Balance and turnover bases for an amount: debit or credit account balance signs, the smaller
	/// positive balance, gross or net turnovers, a fixed amount or the debt amount. DebtAmount here
	/// has no placeholder, unlike Field_AccountStatement_DebtAmount.
	/// </summary>
	public const string DebitAccountPositiveBalance = "Դեբետ հաշվի դրական մնացորդ";
	public const string DebitAccountNegativeBalance = "Դեբետ հաշվի բացասական մնացորդ";
	public const string CreditAccountPositiveBalance = "Կրեդիտ հաշվի դրական մնացորդ";
	public const string CreditAccountNegativeBalance = "Կրեդիտ հաշվի բացասական մնացորդ";
	public const string MinimumOfPositiveBalances = "Դրական մնացորդներից փոքրագույնը";
	public const string CreditTurnoverOfDebitAccount = "Դեբետ հաշվի կրեդիտային շարժ";
	/// <summary>
	/// Each MinusTurnover text begins with its simple turnover text, so a prefix test on
	/// CreditTurnoverOfDebitAccount or DebitTurnoverOfDebitAccount also matches the net form.
	/// </summary>
	public const string CreditTurnoverOfDebitAccountMinusDebitTurnover = "Դեբետ հաշվի կրեդիտային շարժ հանած դեբետային շարժ";
	public const string DebitTurnoverOfDebitAccount = "Դեբետ հաշվի դեբետային շարժ";
	public const string DebitTurnoverOfDebitAccountMinusCreditTurnover = "Դեբետ հաշվի դեբետային շարժ հանած կրեդիտային շարժ";
	public const string FixedAmount = "Ֆիքսած գումար";
	public const string DebtAmount = "Պարտքի գումար";
	public const string Field_UtilityCode = "Ծառայություն";
	public const string Field_Comments = "Մեկնաբանություն";
	public const string Field_FileName = "Կցված ֆայլ";



	#region DocumentOperations

	/// <summary>
	/// Document operation captions. SignedByFirst, SignedBySecond and SignedByThird differ only by
	/// the ordinal word, and Signed alone is a separate, shorter text.
	/// </summary>
	public const string DocumentOperationNotSet = "Անորոշ է";
	public const string DocumentOperationCreated = "Ստեղծվել է";
	public const string DocumentOperationEdited = "Խմբագրվել է";
	public const string DocumentOperationSigned = "Ստորագրվել է";
	public const string DocumentOperationSignedByFirst = "Դրվել է առաջին կարգի ստորագրություն";
	public const string DocumentOperationSignedBySecond = "Դրվել է երկրորդ կարգի ստորագրություն";
	public const string DocumentOperationSignedByThird = "Դրվել է երրորդ կարգի ստորագրություն";
	public const string DocumentOperationSent = "Ուղարկվել է բանկ";
	public const string DocumentOperationSentToEdit = "Ուղարկվել է խմբագրման";
	/// <summary>
	/// DocumentOperationConfirmed and DocumentOperationRefused end with the same closing phrase.
	/// </summary>
	public const string DocumentOperationConfirmed = "Կատարվել է բանկի կողմից";
	public const string DocumentOperationRefused = "Մերժվել է բանկի կողմից";
	public const string DocumentOperationCanceled = "Չեղարկվել է";
	public const string DocumentOperationConfirmedCommissionChange = "Հաստատվել է միջնորդավճարի փոփոխությունը";
	public const string DocumentOperationSignatureQueued = "Դրվել է խմբային ստորագրության";
	public const string DocumentOperationSignatureFailed = "Ստորագրությունը ձախողվել է";
	public const string DocumentOperationSignatureIgnored = "Ստորագրությունը բաց է թողնվել";

	#endregion DocumentOperations

	/// <summary>
	/// Field_CurrencyCredit and Field_AmountCredit caption the credit side.
	/// </summary>
	public const string Field_CurrencyCredit = "Կրեդիտ արժույթ";
	public const string Field_AbonentID = "Որոշիչ";
	public const string Field_AbonentType = "Բաժանորդի տեսակ";
	public const string Field_AccountType = "Հաշվի տեսակը";
	public const string Field_Goal = "Նպատակ";
	/// <summary>
	/// Field_CardDesign and Field_CardDesignId are different texts.
	/// </summary>
	public const string Field_CardDesign = "Քարտի տեսք";

	#region CardType

	public const string Field_CardTypeId = "Քարտի տիպ";
	public const string Field_CardDesignId = "Տեսք";

	#endregion CardType

	#region Գույքահարկ

	#region Tax Property Type
	/// <summary>
	/// Continues the tax property types from the first property tax region;
	/// TaxPropertyTypeGarbageCollection equals DocumentTypeGarbageCollectionTaxPayment.
	/// </summary>
	public const string TaxPropertyTypeGarbageCollection = "Աղբահանության վճարում";
	public const string TaxPropertyTypeLand = "Հող";
	public const string TaxPropertyTypeWaterTransport = "Ջրային տրանսպորտ";
	#endregion
	#endregion

	#region Periodicity

	/// <summary>
	/// Periodicity templates: Days and Months take one argument, MonthsDays takes two with months
	/// first, so formatting it with 3 and 5 gives "3 ամիս 5 օր".
	/// </summary>
	public const string PeriodicityDays = "{0} օր";
	public const string PeriodicityMonths = "{0} ամիս";
	public const string PeriodicityMonthsDays = "{0} ամիս {1} օր";

	#endregion Periodicity

	#region DocumentSignQueueRowStatus

	/// <summary>
	/// Sign queue row statuses. New and Started share one text, so a row shows the same caption
	/// before and after it starts, and that text also equals DocumentSignQueueStatusCreated.
	/// </summary>
	public const string DocumentSignQueueRowStatusNew = "Սպասվում է";
	public const string DocumentSignQueueRowStatusStarted = "Սպասվում է";
	public const string DocumentSignQueueRowStatusSigned = "Ստորագրվել է";
	public const string DocumentSignQueueRowStatusSignFailed = "Ձախողվել է";
	public const string DocumentSignQueueRowStatusIgnored = "Բաց է թողնվել";

	#endregion DocumentSignQueueRowStatus

	#region DocumentSignQueueStatus

	/// <summary>
	/// Queue-level statuses; Succeeded equals DocumentStateConfirmed and Started equals
	/// DocumentStateInProcessBank.
	/// </summary>
	public const string DocumentSignQueueStatusCreated = "Սպասվում է";
	public const string DocumentSignQueueStatusStarted = "Մշակվում է";
	public const string DocumentSignQueueStatusSucceeded = "Կատարված է";
	public const string DocumentSignQueueStatusFailed = "Ձախողված է";

	#endregion DocumentSignQueueStatus

	#region Ավանդի մասին հայտ

	/// <summary>
	/// Deposit application captions; DurationDays and DurationMonths begin with the Duration text
	/// and add a bracketed unit.
	/// </summary>
	public const string Field_OpenDepositApplication_IsDepositTermExtendable = "Երկարաձգվող";
	public const string Field_OpenDepositApplication_IsDepositCapitalizable = "Կապիտալացվող";
	public const string Field_OpenDepositApplication_Date = "Ներդրման ա/թ";
	public const string Field_OpenDepositApplication_Duration = "Ներդրման տևողություն";
	public const string Field_OpenDepositApplication_DurationDays = "Ներդրման տևողություն (օր)";
	public const string Field_OpenDepositApplication_DurationMonths = "Ներդրման տևողություն (ամիս)";
	public const string Field_OpenDepositApplication_MaturityDate = "Մարման ա/թ";
	public const string Field_DepositTemplateCode = "Ավանդատեսակ";
	public const string Field_DepositTemplateName = "Անվանում";
	public const string Field_FixedRate = "Տոկոսադրույք";
	public const string Field_PercentAccount = "Տոկոսագումարի ստացման հաշիվ";

	#endregion Ավանդի մասին հայտ

	#region BankingInformation

	/// <summary>
	/// Same text as Field_AgreementStatement_Principal despite the different names.
	/// </summary>
	public const string Field_TaxAmount = "Մնացորդ";
	public const string Field_Info = "Տեղեկություն";
	public const string Field_LastUpdateDate = "Թարմացման ա/թ";
	public const string Field_Year = "Տարեթիվ";

	#endregion BankingInformation

	#region Գույքահարկի վճարում

	/// <summary>
	/// Field_TaxDebtId and Field_PropertyTaxCode share one text, as do the property, real estate
	/// and vehicle tax Rows captions.
	/// </summary>
	public const string Field_TaxDebtId = "Գույքահարկի կոդ";
	public const string Field_IsJoint = "Համատեղ";
	public const string Field_PropertyOwner = "Սեփականատեր";
	public const string Field_BankAccount = "Ստացողի հաշվեհամար";
	public const string Field_PropertyTaxPayment_Rows = "Գույքահարկերի ցուցակ";
	public const string Field_RealEstateTaxPayment_Rows = "Գույքահարկերի ցուցակ";
	public const string Field_VehicleTaxPayment_Rows = "Գույքահարկերի ցուցակ";

	public const string Field_Share = "Մասնաբաժին";
	public const string Field_Overpay = "Գերավճար";
	public const string Field_PropertyTaxDebtPeriod = "ժամանակահատված";
	public const string Field_PropertyTaxOwnerLegalStatus = "Իրավաբանական կարգավիճակ";
	public const string Field_PropertyType = "Գույքի տեսակ";
	public const string Field_PropertySearchMethod = "Գույքի փնտրման եղանակ";
	public const string Field_VehicleLicensePlateNumber = "Համարանիշ";
	public const string Field_VehicleRegistrationCertificateNumber = "Տեխնիկական անձնագիր";
	public const string Field_PropertyTaxCode = "Գույքահարկի կոդ";

	#endregion Գույքահարկի վճարում

	/// <summary>
	/// Same text as Field_TaxPropertyType; TaxPaymentTypeDebt equals
	/// Field_RoadPolicePayment_ViolationDebt and TaxPaymentTypeFine equals
	/// AccountTransactionTypePenalty.
	/// </summary>
	public const string Field_TaxPaymentType = "Տեսակ";

	#region TaxPaymentType
	public const string TaxPaymentTypeDebt = "Պարտք";
	public const string TaxPaymentTypeFine = "Տույժ";
	#endregion TaxPaymentType

	#region DepositTemplate

	public const string Field_IsDepositReplenishable = "Համալրվող";

	#endregion DepositTemplate

	#region Կատարողական վարույթի գծով վճարում

	/// <summary>
	/// Enforcement payment captions; ChargeAmount holds the penalty text, and this payment's
	/// receiver caption is declared later as Field_CompulsoryEnforcementPayment_Receiver.
	/// </summary>
	public const string Field_CompulsoryEnforcementPayment_IdentificationDocumentNumber = "Անձը հաստատող փաստաթուղթ";
	public const string Field_CompulsoryEnforcementPayment_DebtorName = "Պարտապան";
	public const string Field_CompulsoryEnforcementPayment_PlaintiffName = "Հայցվոր";
	public const string Field_CompulsoryEnforcementPayment_RequestedAmount = "Հայցվող գումար";
	public const string Field_CompulsoryEnforcementPayment_ChargeAmount = "Տույժ";

	#endregion

	#region Փոխանցում կոնտակտային տվյալներով

	/// <summary>
	/// Contact transfer captions; the receiver and receiver bank texts are reused by the later
	/// transfer region, while the two contact data captions differ.
	/// </summary>
	public const string Field_ReceiverContactData = "Ստացողի հեռախոս/Էլ. փոստ";
	public const string Field_ContactTransfer_Receiver = "Ստացողի անվանում";
	public const string Field_ContactTransfer_ReceiverBank = "Ստացողի բանկ";

	#endregion

	#region Գույքահարկի վճարում

	/// <summary>
	/// TaxPayment_Rows and GarbageCollectionPayment_Rows share a list caption distinct from the
	/// property tax Rows caption; the two Amount captions equal Field_MultiplePayment_Amount.
	/// </summary>
	public const string Field_TaxPayment_Rows = "Պարտքերի ցուցակ";
	public const string Field_GarbageCollectionPayment_Rows = "Պարտքերի ցուցակ";
	public const string Field_TaxPropertyType = "Տեսակ";
	public const string Field_TaxPropertyId = "Գույքի հաշվառման համար";
	public const string Field_TaxPayerName = "Անվանում";
	public const string Field_TaxPayerAddress = "Հասցե";
	public const string Field_TaxPayment_Amount = "Ընդհանուր գումար";
	public const string Field_GarbageCollectionPayment_Amount = "Ընդհանուր գումար";

	#endregion

	#region Կանխիկացում հեռախոսահամարով

	/// <summary>
	/// Cash out by phone captions; PayerAcc reuses Field_PayerAcc's text.
	/// </summary>
	public const string Field_CashOutByPhone_ReceiverMobileNumber = "Ստացողի հեռախոսահամար";
	public const string Field_CashOutByPhone_PayerAcc = "Հաշիվ";
	public const string Field_CashOutByPhone_Amount = "Կանխիկացվող գումար";
	public const string Field_CashOutByPhone_WithdrawalCode = "Կանխիկացման կոդ";
	public const string Field_CashOutByPhone_ExpirationDate = "Ակտիվ է մինչև";
	#endregion

	#region Purchase bond application

	/// <summary>
	/// Bond purchase captions; PayerName and PayerBank equal Field_PayerName and Field_PayerBank.
	/// </summary>
	public const string Field_PurchaseBondApplication_IssuanceNumber = "Թողարկման համար";
	public const string Field_PurchaseBondApplication_BondsCount = "Քանակ";
	public const string Field_PurchaseBondApplication_PayerName = "Վճարողի անվանում";
	public const string Field_PurchaseBondApplication_PayerBank = "Վճարողի բանկ";

	#endregion

	public const string Field_MerchantTransaction_TokenPan = "Apple Pay/Google Pay համար";

	/// <summary>
	/// Repeats the statement balance templates and needs one argument; the two Date captions have
	/// no placeholder.
	/// </summary>
	public const string Field_ClosingBalance = "Վերջնական մնացորդ {0}-ով";
	public const string Field_ClosingBalanceDate = "Ժամանակահատվածի վերջ";
	public const string Field_OpeningBalance = "Սկզբնական մնացորդ {0}-ով";
	public const string Field_OpeningBalanceDate = "Ժամանակահատվածի սկիզբ";
	/// <summary>
	/// AMD variants keep the {0} slot and append a bracketed currency code, so formatting with X
	/// gives "... X-ով (AMD)"; the turnover captions here have no slot.
	/// </summary>
	public const string Field_AccountStatement_ClosingBalanceAMD = "Վերջնական մնացորդ {0}-ով (AMD)";
	public const string Field_AccountStatement_CreditTurnover = "Ընդհանուր շարժ կրեդիտով";
	public const string Field_AccountStatement_CreditTurnoverAMD = "Ընդհանուր շարժ կրեդիտով (AMD)";
	public const string Field_AccountStatement_DebitTurnover = "Ընդհանուր շարժ դեբետով";
	public const string Field_AccountStatement_DebitTurnoverAMD = "Ընդհանուր շարժ դեբետով (AMD)";
	public const string Field_AccountStatement_OpeningBalanceAMD = "Սկզբնական մնացորդ {0}-ով (AMD)";

	#region Կանխիկացման հայտ

	/// <summary>
	/// Cash withdrawal captions; the receiver's name is split into Receiver and ReceiverLastName,
	/// and the passport caption joins two document kinds with a slash.
	/// </summary>
	public const string Field_CashWithdrawalApplication_WithdrawalDate = "Կանխիկացման ամսաթիվ";
	public const string Field_CashWithdrawalApplication_BranchName = "Կանխիկացման մասնաճյուղ";
	public const string Field_CashWithdrawalApplication_IsReceiverAnotherClient = "Ստացողն այլ անձ է";
	public const string Field_CashWithdrawalApplication_Receiver = "Անուն";
	public const string Field_CashWithdrawalApplication_ReceiverLastName = "Ազգանուն";
	public const string Field_CashWithdrawalApplication_ReceiverPassportNum = "Անձնագիր/Նույնականացման քարտ";
	public const string Field_CashWithdrawalApplication_ReceiverPassportAuthority = "Ում կողմից";
	public const string Field_CashWithdrawalApplication_ReceiverIdentificationDocumentType = "Տիպ";
	public const string Field_CashWithdrawalApplication_ReceiverPassportDateOfIssue = "Տրվել է";
	public const string Field_CashWithdrawalApplication_ReceiverPassportExpirationDate = "Վավեր է մինչև";

	#endregion 

	#region Փոխանցում արտասահման

	public const string Field_ForeignPayment_TransferAdditionalInfo = "Փոխանցման լրացուցիչ ինֆորմացիա";
	public const string Field_ForeignPayment_ReceivingAmount = "Գումարը ստացման արժույթով";
	public const string Field_ForeignPayment_ReceivingCurrency = "Ստացման արժույթ";
	#endregion

	public const string Field_DocumentName = "Փաստաթղթի անվանում";

	#region Ստորագրման տեսակներ
	/// <summary>
	/// Two ways to refresh a security provider: device code or biometric check.
	/// </summary>
	public const string SecurityProviderRefreshTypeWithOtp = "Անվտանգության սարքի կոդով";
	public const string SecurityProviderRefreshTypeWithBiometric = "Կենսաչափական ստուգմամբ";
	#endregion

	public const string Field_ThirdPartyPassportOrTaxCode = "Անձնագիր/ՀՎՀՀ";

	#region Ապահովագրություն

	/// <summary>
	/// Insurance contract captions; mobile and email repeat PhoneNumber and Email.
	/// </summary>
	public const string Field_VehicleUseTypeId = "Շահագործման եղանակ";
	public const string Field_InsuranceStartDate = "Պայմանագրի սկիզբ";
	public const string Field_InsuranceDuration = "Պայմանագրի տևողություն";
	public const string Field_AswaContractMobile = "Հեռախոսահամար";
	public const string Field_AswaContractEmail = "Էլ. փոստ";
	public const string Field_AswaContractDefaultAccount = "Փոխհատուցման հաշվեհամար";
	public const string Field_InsuranceCompanyId = "Ապահովագրական ընկերություն";

	#endregion

	public const string Field_AlrabexSignableFileType_OperatorRoles = "Օպերատորի դերեր";

	/// <summary>
	/// A document type declared outside the document type region.
	/// </summary>
	public const string DocumentTypeCreditLineDisbursementApplication = "Վարկային գծի տրամադրում";

	#region AdvancedLocalPayment

	/// <summary>
	/// Advanced local payment captions repeat many earlier texts: the six AdditionalInfo lines,
	/// ReceiverTaxCode, ReceiverSocialCard, ReceiverPassportType, both passport number captions,
	/// and the authorized person and additional info captions, which are identical for payer and
	/// receiver.
	/// </summary>
	public const string Field_AdvancedLocalPayment_CreditPaymentType = "Վարկի վճարման տեսակ";
	public const string Field_AdvancedLocalPayment_AdditionalInfo = "Հաղորդագրություն (տող 1)";
	public const string Field_AdvancedLocalPayment_AdditionalInfo2 = "Հաղորդագրություն (տող 2)";
	public const string Field_AdvancedLocalPayment_AdditionalInfo3 = "Հաղորդագրություն (տող 3)";
	public const string Field_AdvancedLocalPayment_AdditionalInfo4 = "Հաղորդագրություն (տող 4)";
	public const string Field_AdvancedLocalPayment_AdditionalInfo5 = "Հաղորդագրություն (տող 5)";
	public const string Field_AdvancedLocalPayment_AdditionalInfo6 = "Հաղորդագրություն (տող 6)";
	public const string Field_AdvancedLocalPayment_CreditContractOwner = "Վարկառուի անվանում";
	public const string Field_AdvancedLocalPayment_CreditCode = "Վարկի կոդ";
	public const string Field_AdvancedLocalPayment_PaymentMethod = "Վճարման եղանակ";
	public const string Field_AdvancedLocalPayment_ReceiverLegalState = "Իրավաբանական կարգավիճակ";
	public const string Field_AdvancedLocalPayment_ReceiverTaxCode = "ՀՎՀՀ";
	public const string Field_AdvancedLocalPayment_ReceiverSocialCard = "Սոց. քարտի N/ՀԾՀ";
	public const string Field_AdvancedLocalPayment_ReceiverPassportType = "Անձնագրի տեսակ";
	public const string Field_AdvancedLocalPayment_ReceiverPassportNo = "Անձնագրի տվյալներ";
	public const string Field_AdvancedLocalPayment_ReceiverPassportNumber = "Անձնագրի տվյալներ";
	public const string Field_AdvancedLocalPayment_ReceiverAuthorizedPerson = "Լիազորված անձ";
	public const string Field_AdvancedLocalPayment_PayerAuthorizedPerson = "Լիազորված անձ";
	/// <summary>
	/// Uses a different word form from Field_ContactTransfer_ReceiverBank.
	/// </summary>
	public const string Field_AdvancedLocalPayment_ReceiverBankName = "Ստացող բանկ";
	public const string Field_AdvancedLocalPayment_PayerAdditionalInfo = "Լրացուցիչ տվյալներ";
	public const string Field_AdvancedLocalPayment_ReceiverAdditionalInfo = "Լրացուցիչ տվյալներ";

	#endregion AdvancedLocalPayment

	public const string DocumentTypeQrPayment = "QR վճարում";

	#region Registration

	/// <summary>
	/// Two registration kinds: new client and existing client.
	/// </summary>
	public const string RegistrationTypeNewClient = "Նոր հաճախորդ";
	public const string RegistrationTypeExistingClient = "Հաճախորդ";

	#endregion

	/// <summary>
	/// Four credit overpayment types, each paired by name with a constant carrying the same name
	/// plus Description.
	/// </summary>
	public const string CreditOverpaymentTypeUpcomingAmounts = "Առաջիկա գումարները";
	public const string CreditOverpaymentTypeLastAmounts = "Վերջին գումարները";
	public const string CreditOverpaymentTypeUpcomingAmountThenLast = "Առաջիկա գումարը, հետո վերջինը";
	public const string CreditOverpaymentTypeWithScheduleRedistribution = "Գրաֆիկի վերաբաշխումով";
	/// <summary>
	/// Descriptions of where early repayment goes: to upcoming dates in schedule order, backward
	/// from the last date, upcoming first then backward from the last, or a full schedule
	/// recalculation.
	/// </summary>
	public const string CreditOverpaymentTypeUpcomingAmountsDescription = "Մարումը կուղղվի առաջիկա մարման ամսաթվերի մայր գումարների վճարմանը՝ ըստ գրաֆիկի հերթականության";
	public const string CreditOverpaymentTypeLastAmountsDescription = "Մարումը կկատարվի հակառակ ուղղությամբ՝ սկսած վերջին մարման ամսաթվին նախատեսված մայր գումարից";
	public const string CreditOverpaymentTypeUpcomingAmountThenLastDescription = "Նախ կմարվի առաջիկա վճարման ամսաթվին վճարվելիք մայր գումարը, ապա հակառակ հերթականությամբ՝ սկսած վերջին մարման ամսաթվին նախատեսված մայր գումարից";
	public const string CreditOverpaymentTypeWithScheduleRedistributionDescription = "Վաղաժամկետ մարման դեպքում կկատարվի ամբողջ գրաֆիկի վերանայում՝ ըստ մայր գումարի նոր մնացորդի";

	/// <summary>
	/// Link target kinds: URL, document or page.
	/// </summary>
	public const string LinkUrl = "Հասցե (URL)";
	public const string LinkDocumentType = "Փաստաթուղթ";
	public const string LinkModule = "Էջ";

	public const string Field_QrPayment_MerchantName = "Ստացող";
	public const string Field_QrPayment_ExternalCode = "Գործարքի համար (RRN)";

	public const string Field_OverpaymentType = "Վարկի մայր գումարի վաղաժամկետ մարման տեսակ";

	/// <summary>
	/// Friend credit repayment captions; PayerBank equals Field_PayerBank and ContractNumber equals
	/// Field_ContractNo.
	/// </summary>
	public const string Field_FriendCreditRepayment_PayerBank = "Վճարողի բանկ";
	public const string Field_FriendCreditRepayment_FriendCreditSearchType = "Որոնման տեսակ";
	public const string Field_FriendCreditRepayment_ContractNumber = "Պայմանագրի N";
	public const string Field_FriendCreditRepayment_ContractCreditCode = "Վարկային կոդ";
	public const string Field_FriendCreditRepayment_PassportNumber = "Անձնագրի համար";
	public const string Field_FriendCreditRepayment_ContractDetails = "Տեղեկատվություն";
	public const string Field_FriendCreditRepayment_BankPartner = "Բանկի գործընկեր";

	#region ArCaPay
	/// <summary>
	/// ReceiverContactData here differs from Field_ReceiverContactData, while the receiver and bank
	/// captions equal the contact transfer ones.
	/// </summary>
	public const string Field_ArCaPayTransfer_ReceiverContactData = "Ստացողի հեռախոսահամար";
	public const string Field_ArCaPayTransfer_ReceiverBankArCaCode = "Ստացողի բանկ";
	public const string Field_ArCaPayTransfer_Receiver = "Ստացողի անվանում";
	#endregion
	public const string Field_AgreementStatement_OverviewBondStatement = "Պարտատոմսի քաղվածք";
	/// <summary>
	/// Four service fee rate descriptions, one per period, differing only in the first word.
	/// </summary>
	public const string ServiceFeeRateDivisorCategoryDescription_Daily = "Օրական սպասարկման տոկոսադրույք";
	public const string ServiceFeeRateDivisorCategoryDescription_Weekly = "Շաբաթական սպասարկման տոկոսադրույք";
	public const string ServiceFeeRateDivisorCategoryDescription_Monthly = "Ամսական սպասարկման տոկոսադրույք";
	public const string ServiceFeeRateDivisorCategoryDescription_Yearly = "Տարեկան սպասարկման տոկոսադրույք";

	public const string Field_CompulsoryEnforcementPayment_Receiver = "Բաժանմունք";
	public const string Field_Message_Subject = "Թեմա";
	public const string Field_Message_Body = "Պարունակություն";

	#region Merchant Category Codes
	/// <summary>
	/// Merchant category captions form two sets. Most of the second set, from
	/// MerchantCategoryCodeFoodStore on, repeats the first: Restaurant, Supermarket, Hotel,
	/// CafeFastFood, FoodStore, ClothingStore, TravelAgency, BuildingMaterialsStore, GeneralStore,
	/// JewelryStore and Service each have a twin, while ApparelAndAccessoriesStore is new text.
	/// </summary>
	public const string MerchantCategoryCodeEatingPlacesAndRestaurants = "Ռեստորան";
	public const string MerchantCategoryCodeGroceryStoresAndSupermarkets = "Սուպերմարկետ";
	public const string MerchantCategoryCodeLodgingHotelsMotelsResorts = "Հյուրանոց";
	public const string MerchantCategoryCodeFastFoodRestaurants = "Սրճարան / Արագ սնունդ";
	public const string MerchantCategoryCodeMiscellaneousFoodStores = "Սննդի խանութ";
	public const string MerchantCategoryCodeFamilyClothingStores = "Հագուստի խանութ";
	public const string MerchantCategoryCodeTravelAgenciesAndTourOperators = "Տուրիստական գործակալություն";
	public const string MerchantCategoryCodeLumberAndBuildingMaterialsStores = "Շինանյութի խանութ";
	public const string MerchantCategoryCodeMiscellaneousGeneralMerchandise = "Խառը ապրանքների խանութ";
	/// <summary>
	/// Shares one text with MerchantCategoryCodeFamilyClothingStores and
	/// MerchantCategoryCodeClothingStore.
	/// </summary>
	public const string MerchantCategoryCodeMensAndWomensClothingStores = "Հագուստի խանութ";
	public const string MerchantCategoryCodeJewelryStores = "Զարդերի խանութ";
	public const string MerchantCategoryCodeBusinessServicesNotElsewhereClassified = "Գործարար ծառայություններ";
	/// <summary>
	/// The airline, car rental, taxi, fuel, service station and medical categories have no
	/// counterpart in the second set.
	/// </summary>
	public const string MerchantCategoryCodeAirlines = "Ավիաընկերություններ";
	public const string MerchantCategoryCodeCarRental = "Մեքենաների վարձույթ";
	public const string MerchantCategoryCodeTaxisAndLimousines = "Տաքսի և լիմուզիններ";
	public const string MerchantCategoryCodeAutomatedFuelDispensers = "Վառելիքի կայաններ";
	public const string MerchantCategoryCodeServiceStations = "Սպասարկման կայաններ";
	public const string MerchantCategoryCodeDoctors = "Բժիշկներ և բժշկական ծառայություններ";
	public const string MerchantCategoryCodeDentists = "Ատամնաբույժներ և օրթոդոնտներ";
	public const string MerchantCategoryCodeHospitals = "Հիվանդանոցներ";
	public const string MerchantCategoryCodeFoodStore = "Սննդի խանութ";
	public const string MerchantCategoryCodeClothingStore = "Հագուստի խանութ";
	public const string MerchantCategoryCodeTravelAgency = "Տուրիստական գործակալություն";
	public const string MerchantCategoryCodeBuildingMaterialsStore = "Շինանյութի խանութ";
	public const string MerchantCategoryCodeGeneralStore = "Խառը ապրանքների խանութ";
	public const string MerchantCategoryCodeApparelAndAccessoriesStore = "Հագուստ և աքսեսուարներ";
	public const string MerchantCategoryCodeJewelryStore = "Զարդերի խանութ";
	public const string MerchantCategoryCodeService = "Գործարար ծառայություններ";
	public const string MerchantCategoryCodeRestaurant = "Ռեստորան";
	public const string MerchantCategoryCodeSupermarket = "Սուպերմարկետ";
	public const string MerchantCategoryCodeHotel = "Հյուրանոց";
	public const string MerchantCategoryCodeCafeFastFood = "Սրճարան / Արագ սնունդ";
	/// <summary>
	/// Shares its text with SystemTypeOther.
	/// </summary>
	public const string MerchantCategoryCodeOther = "Այլ";
	#endregion
}
