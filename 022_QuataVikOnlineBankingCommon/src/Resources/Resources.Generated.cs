#pragma warning disable

namespace QuataVik.OnlineBanking.Common.Resources
{
	internal static partial class Resources
	{


		/// <summary>
		/// Resolves which language every property below passes on. The override lives in the static
		/// field language, which is shared by every thread in the process. Once it holds a value,
		/// all callers get that language whatever their own thread culture is. While it is null or
		/// empty, each thread falls back to its own UI culture.
		/// </summary>
		internal static string Language
		{
			// Computes the value on every read rather than storing it. A change to the override or
			// to the thread's UI culture therefore shows up on the next access to any property in
			// this class.
			get
			{
				// Treats null and the empty string alike: either one counts as no override. A
				// stored value is returned exactly as it was set, with no check that it names a
				// real culture.
				if (!string.IsNullOrEmpty(language))
				{
					return language;
				}

				// Falls back to the culture name of the calling thread, for example "ru-RU" when
				// that thread's CurrentUICulture is Russian (Russia). Two threads with different
				// UI cultures can therefore receive different text from the same property while no
				// override is set.
				return System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
			}
			// Stores the value with no validation. Assigning null or an empty string clears the
			// override and restores the per-thread culture fallback on the next read, because the
			// getter checks with IsNullOrEmpty. The field is static, so one assignment changes the
			// language for every thread at once.
			set{ language = value; }
		}

		/// <summary>
		/// Every property from here on follows the same pattern. It reads Language once, at the
		/// moment of access, and hands the result unchanged to the matching Get method. For
		/// example, with no override and a thread culture of "ru-RU", Field_Date calls
		/// GetField_Date("ru-RU"). The string returned, including null or empty, goes straight back
		/// to the caller with no check at this level.
		/// </summary>
		internal static string Field_Date => GetField_Date(Language);
		internal static string Field_Id => GetField_Id(Language);
		internal static string Field_PayerAcc => GetField_PayerAcc(Language);
		internal static string Field_PayerName => GetField_PayerName(Language);
		internal static string Field_ContractNo => GetField_ContractNo(Language);
		internal static string Field_Receiver => GetField_Receiver(Language);
		internal static string Field_DepositAttraction_Receiver => GetField_DepositAttraction_Receiver(Language);
		internal static string Field_ReceiverBank => GetField_ReceiverBank(Language);
		internal static string Field_PayerBank => GetField_PayerBank(Language);
		internal static string Field_AmountInWords => GetField_AmountInWords(Language);
		internal static string Field_Details => GetField_Details(Language);
		internal static string Field_Currency => GetField_Currency(Language);
		internal static string Field_Amount => GetField_Amount(Language);
		internal static string Field_ReceiverPassportNumber => GetField_ReceiverPassportNumber(Language);
		/// <summary>
		/// The number words from Zero through Trillion each read Language separately. If another
		/// thread changes the shared override between two of these reads, a phrase assembled from
		/// several of them can mix languages. A caller that needs consistent text should read all
		/// its words while Language stays unchanged.
		/// </summary>
		internal static string Zero => GetZero(Language);
		internal static string One => GetOne(Language);
		internal static string Two => GetTwo(Language);
		internal static string Three => GetThree(Language);
		internal static string Four => GetFour(Language);
		internal static string Five => GetFive(Language);
		internal static string Six => GetSix(Language);
		internal static string Seven => GetSeven(Language);
		internal static string Eight => GetEight(Language);
		internal static string Nine => GetNine(Language);
		internal static string Ten => GetTen(Language);
		internal static string Eleven => GetEleven(Language);
		internal static string Twelve => GetTwelve(Language);
		internal static string Thirteen => GetThirteen(Language);
		internal static string Fourteen => GetFourteen(Language);
		internal static string Fifteen => GetFifteen(Language);
		internal static string Sixteen => GetSixteen(Language);
		internal static string Seventeen => GetSeventeen(Language);
		internal static string Eighteen => GetEighteen(Language);
		internal static string Nineteen => GetNineteen(Language);
		internal static string Twenty => GetTwenty(Language);
		internal static string Thirty => GetThirty(Language);
		internal static string Forty => GetForty(Language);
		internal static string Fifty => GetFifty(Language);
		internal static string Sixty => GetSixty(Language);
		internal static string Seventy => GetSeventy(Language);
		internal static string Eighty => GetEighty(Language);
		internal static string Ninety => GetNinety(Language);
		/// <summary>
		/// Hundred, Thousand, Million, Milliard and Trillion each have their own Get method, just
		/// like the smaller numbers. Any rule for combining these words into a full amount is not
		/// in this class.
		/// </summary>
		internal static string Hundred => GetHundred(Language);
		internal static string Thousand => GetThousand(Language);
		internal static string Million => GetMillion(Language);
		internal static string Milliard => GetMilliard(Language);
		internal static string Trillion => GetTrillion(Language);
		/// <summary>
		/// Yes and No resolve separately like every other property, so each answer text can be
		/// changed for one language without affecting the other.
		/// </summary>
		internal static string Yes => GetYes(Language);
		internal static string No => GetNo(Language);
		/// <summary>
		/// The document state labels each call their own Get method with the current Language.
		/// Their order here has no effect on the values returned, because every property is
		/// independent of the others.
		/// </summary>
		internal static string DocumentStateCanceled => GetDocumentStateCanceled(Language);
		internal static string DocumentStateConfirmed => GetDocumentStateConfirmed(Language);
		internal static string DocumentStateEditable => GetDocumentStateEditable(Language);
		internal static string DocumentStateAccepted => GetDocumentStateAccepted(Language);
		internal static string DocumentStateInProcessBank => GetDocumentStateInProcessBank(Language);
		internal static string DocumentStateNotSet => GetDocumentStateNotSet(Language);
		internal static string DocumentStateReady => GetDocumentStateReady(Language);
		internal static string DocumentStateReadyToBeSent => GetDocumentStateReadyToBeSent(Language);
		internal static string DocumentStateRefused => GetDocumentStateRefused(Language);
		internal static string DocumentStateSent => GetDocumentStateSent(Language);
		internal static string DocumentStateInProcessOnline => GetDocumentStateInProcessOnline(Language);
		internal static string DocumentStateTemplate => GetDocumentStateTemplate(Language);
		internal static string DocumentStatePartiallySigned => GetDocumentStatePartiallySigned(Language);
		internal static string DocumentStateClientSignature => GetDocumentStateClientSignature(Language);
		/// <summary>
		/// The security provider labels keep the same one-property, one-method mapping. Renaming a
		/// property here without renaming its Get method breaks the build, because the expression
		/// body calls that method by name.
		/// </summary>
		internal static string SecurityProviderDigipassGoSeries => GetSecurityProviderDigipassGoSeries(Language);
		internal static string SecurityProviderDigipass250300Series => GetSecurityProviderDigipass250300Series(Language);
		internal static string SecurityProviderDigipassMobile => GetSecurityProviderDigipassMobile(Language);
		internal static string SecurityProviderMobileSMS => GetSecurityProviderMobileSMS(Language);
		internal static string SecurityProviderGoogleAuth => GetSecurityProviderGoogleAuth(Language);
		internal static string SecurityProviderDigipass => GetSecurityProviderDigipass(Language);
		internal static string SecurityProviderDeactivate => GetSecurityProviderDeactivate(Language);
		internal static string SecurityProviderNone => GetSecurityProviderNone(Language);
		/// <summary>
		/// The system type labels, from Accountant through Other, each pass Language to a Get
		/// method of the same suffix. Similar-looking entries such as Web and WebSite still call
		/// separate methods, so each text has to be edited on its own.
		/// </summary>
		internal static string SystemTypeAccountant => GetSystemTypeAccountant(Language);
		internal static string SystemTypeImportService => GetSystemTypeImportService(Language);
		internal static string SystemTypeMobileSite => GetSystemTypeMobileSite(Language);
		internal static string SystemTypeWebSite => GetSystemTypeWebSite(Language);
		internal static string SystemTypeMobileApplication => GetSystemTypeMobileApplication(Language);
		internal static string SystemTypeAdminWebSite => GetSystemTypeAdminWebSite(Language);
		internal static string SystemTypeWorkerService => GetSystemTypeWorkerService(Language);
		internal static string SystemTypeWeb => GetSystemTypeWeb(Language);
		internal static string SystemTypeCorporateApi => GetSystemTypeCorporateApi(Language);
		internal static string SystemTypeAndroid => GetSystemTypeAndroid(Language);
		internal static string SystemTypeIOS => GetSystemTypeIOS(Language);
		internal static string SystemTypeAll => GetSystemTypeAll(Language);
		internal static string SystemTypeOther => GetSystemTypeOther(Language);
		/// <summary>
		/// Field_AdditionalInfo through Field_AdditionalInfo6 are six independent keys. The numeric
		/// suffix only makes the names distinct, and no numbering logic runs here.
		/// </summary>
		internal static string Field_AdditionalInfo => GetField_AdditionalInfo(Language);
		internal static string Field_AdditionalInfo2 => GetField_AdditionalInfo2(Language);
		internal static string Field_AdditionalInfo3 => GetField_AdditionalInfo3(Language);
		internal static string Field_AdditionalInfo4 => GetField_AdditionalInfo4(Language);
		internal static string Field_AdditionalInfo5 => GetField_AdditionalInfo5(Language);
		internal static string Field_AdditionalInfo6 => GetField_AdditionalInfo6(Language);
		/// <summary>
		/// Among the third-party field labels, near-duplicate pairs such as ThirdPartyAddInfo and
		/// ThirdPartyAdditionalInfo, or ThirdPartyPassportNo and ThirdPartyPassportNumber, each
		/// call a different Get method. Changing one member of a pair leaves the other unchanged.
		/// </summary>
		internal static string Field_TaxAuthorityCode => GetField_TaxAuthorityCode(Language);
		internal static string Field_IsThirdParty => GetField_IsThirdParty(Language);
		internal static string Field_ReportCode => GetField_ReportCode(Language);
		internal static string Field_ThirdPartyAddInfo => GetField_ThirdPartyAddInfo(Language);
		internal static string Field_ThirdPartyAdditionalInfo => GetField_ThirdPartyAdditionalInfo(Language);
		internal static string Field_ThirdPartyAddress => GetField_ThirdPartyAddress(Language);
		internal static string Field_ThirdPartyAuthPerson => GetField_ThirdPartyAuthPerson(Language);
		internal static string Field_ThirdPartyAuthorizedPerson => GetField_ThirdPartyAuthorizedPerson(Language);
		internal static string Field_ThirdPartyLegalState => GetField_ThirdPartyLegalState(Language);
		internal static string Field_ThirdPartyPassportNo => GetField_ThirdPartyPassportNo(Language);
		internal static string Field_ThirdPartyPassportNumber => GetField_ThirdPartyPassportNumber(Language);
		internal static string Field_ThirdPartyResidenceType => GetField_ThirdPartyResidenceType(Language);
		internal static string Field_ThirdPartySocialCard => GetField_ThirdPartySocialCard(Language);
		internal static string Field_ThirdPartyTaxCode => GetField_ThirdPartyTaxCode(Language);
		internal static string Field_ThirdPartyPassportType => GetField_ThirdPartyPassportType(Language);
		internal static string Field_IsUrgentTransfer => GetField_IsUrgentTransfer(Language);
		/// <summary>
		/// The two section title properties follow the same per-access language lookup as the field
		/// labels. A title can switch language between renders if the override changes in the
		/// meantime.
		/// </summary>
		internal static string SectionTitlePayerBank => GetSectionTitlePayerBank(Language);
		internal static string SectionTitleBeneficiaryBank => GetSectionTitleBeneficiaryBank(Language);
		internal static string Field_ReceiverAcc => GetField_ReceiverAcc(Language);
		internal static string Field_TaxCode => GetField_TaxCode(Language);
		internal static string Field_SocialCard => GetField_SocialCard(Language);
		internal static string Field_PayerLegalState => GetField_PayerLegalState(Language);
		internal static string Field_PayerPassportNo => GetField_PayerPassportNo(Language);
		internal static string Field_PayerPassportNumber => GetField_PayerPassportNumber(Language);
		internal static string Field_PayerPassportType => GetField_PayerPassportType(Language);
		internal static string Field_PayerResidenceType => GetField_PayerResidenceType(Language);
		internal static string Field_CommissionAmount => GetField_CommissionAmount(Language);
		internal static string Field_CommissionAmountInWords => GetField_CommissionAmountInWords(Language);
		/// <summary>
		/// The passport kind labels resolve through their own Get methods, separately from the
		/// IdentificationDocumentType labels further down, even where the kinds they name look
		/// alike.
		/// </summary>
		internal static string PassportDeathCertificate => GetPassportDeathCertificate(Language);
		internal static string PassportForeign => GetPassportForeign(Language);
		internal static string PassportRA => GetPassportRA(Language);
		/// <summary>
		/// Client status labels. ReceiverLegalStatusLegal sits among them but calls its own method,
		/// GetReceiverLegalStatusLegal, so its text is independent of ClientStatusLegal.
		/// </summary>
		internal static string ClientStatusLegal => GetClientStatusLegal(Language);
		internal static string ClientStatusNatural => GetClientStatusNatural(Language);
		internal static string ClientStatusEntrepreneur => GetClientStatusEntrepreneur(Language);
		internal static string ReceiverLegalStatusLegal => GetReceiverLegalStatusLegal(Language);
		internal static string ClientStatusAll => GetClientStatusAll(Language);
		/// <summary>
		/// NonResident and Resident are a pair of independent keys. Each one passes the current
		/// Language to its own Get method.
		/// </summary>
		internal static string NonResident => GetNonResident(Language);
		internal static string Resident => GetResident(Language);
		/// <summary>
		/// The road police payment field labels use a longer name made of prefix, document type and
		/// field. Their Get method names follow that exact pattern, for example
		/// GetField_RoadPolicePayment_ViolationId.
		/// </summary>
		internal static string Field_RoadPolicePayment_ReceiverAcc => GetField_RoadPolicePayment_ReceiverAcc(Language);
		internal static string Field_RoadPolicePayment_ViolationDebt => GetField_RoadPolicePayment_ViolationDebt(Language);
		internal static string Field_RoadPolicePayment_ViolationDetails => GetField_RoadPolicePayment_ViolationDetails(Language);
		internal static string Field_RoadPolicePayment_ViolationFullName => GetField_RoadPolicePayment_ViolationFullName(Language);
		internal static string Field_RoadPolicePayment_ViolationId => GetField_RoadPolicePayment_ViolationId(Language);
		/// <summary>
		/// The document type labels make up the longest run of properties. Each one is a single
		/// expression-bodied call, so adding a new type means adding both a property here and a Get
		/// method with the same suffix.
		/// </summary>
		internal static string DocumentTypePassportPayment => GetDocumentTypePassportPayment(Language);
		internal static string DocumentTypeDepositAttraction => GetDocumentTypeDepositAttraction(Language);
		internal static string DocumentTypeOpenAccountApplication => GetDocumentTypeOpenAccountApplication(Language);
		internal static string DocumentTypeCloseAccountApplication => GetDocumentTypeCloseAccountApplication(Language);
		internal static string DocumentTypeBudgetaryPayment => GetDocumentTypeBudgetaryPayment(Language);
		internal static string DocumentTypeQuataVikApplication => GetDocumentTypeQuataVikApplication(Language);
		internal static string DocumentTypeCreditRepaymentViaPartner => GetDocumentTypeCreditRepaymentViaPartner(Language);
		internal static string DocumentTypeCashWithdrawalApplication => GetDocumentTypeCashWithdrawalApplication(Language);
		internal static string DocumentTypeCommunalPayment => GetDocumentTypeCommunalPayment(Language);
		internal static string DocumentTypeContactTransfer => GetDocumentTypeContactTransfer(Language);
		internal static string DocumentTypeArCaP2PTransfer => GetDocumentTypeArCaP2PTransfer(Language);
		internal static string DocumentTypeCreditRepayment => GetDocumentTypeCreditRepayment(Language);
		internal static string DocumentTypeCreditRepaymentWithAttachedCard => GetDocumentTypeCreditRepaymentWithAttachedCard(Language);
		internal static string DocumentTypeCurrencyConversion => GetDocumentTypeCurrencyConversion(Language);
		internal static string DocumentTypeCustomizedApplication => GetDocumentTypeCustomizedApplication(Language);
		internal static string DocumentTypeForeignPayment => GetDocumentTypeForeignPayment(Language);
		internal static string DocumentTypeForeignPaymentRus => GetDocumentTypeForeignPaymentRus(Language);
		internal static string DocumentTypeLocalPayment => GetDocumentTypeLocalPayment(Language);
		internal static string DocumentTypeGarbageCollectionTaxPayment => GetDocumentTypeGarbageCollectionTaxPayment(Language);
		internal static string DocumentTypeGoalAccountClose => GetDocumentTypeGoalAccountClose(Language);
		internal static string DocumentTypeMultipleCommunal => GetDocumentTypeMultipleCommunal(Language);
		internal static string DocumentTypeMultiplePayment => GetDocumentTypeMultiplePayment(Language);
		internal static string DocumentTypeOpenDepositApplication => GetDocumentTypeOpenDepositApplication(Language);
		internal static string DocumentTypeOpenCreditApplication => GetDocumentTypeOpenCreditApplication(Language);
		internal static string DocumentTypeOpenDigitalCardApplication => GetDocumentTypeOpenDigitalCardApplication(Language);
		internal static string DocumentTypePaymentsPackage => GetDocumentTypePaymentsPackage(Language);
		internal static string DocumentTypeRequestCancel => GetDocumentTypeRequestCancel(Language);
		internal static string DocumentTypeRoadPolicePayment => GetDocumentTypeRoadPolicePayment(Language);
		internal static string DocumentTypeSoldierPayment => GetDocumentTypeSoldierPayment(Language);
		internal static string DocumentTypeTaxPayment => GetDocumentTypeTaxPayment(Language);
		internal static string DocumentTypeGarbageCollectionPayment => GetDocumentTypeGarbageCollectionPayment(Language);
		internal static string DocumentTypeAlronorGiftCardApplication => GetDocumentTypeAlronorGiftCardApplication(Language);
		internal static string DocumentTypeAlronorDigitalGiftCardApplication => GetDocumentTypeAlronorDigitalGiftCardApplication(Language);
		internal static string DocumentTypeAlronorGetBondApplication => GetDocumentTypeAlronorGetBondApplication(Language);
		internal static string DocumentTypePropertyTaxPayment => GetDocumentTypePropertyTaxPayment(Language);
		internal static string DocumentTypeVehicleTaxPayment => GetDocumentTypeVehicleTaxPayment(Language);
		internal static string DocumentTypeRealEstateTaxPayment => GetDocumentTypeRealEstateTaxPayment(Language);
		/// <summary>
		/// OtherTransfer and AccountReplenishment break from the DocumentType prefix but work the
		/// same way. AccountReplenishment and DocumentTypeAccountReplenishment call two different
		/// Get methods.
		/// </summary>
		internal static string OtherTransfer => GetOtherTransfer(Language);
		internal static string DocumentTypeAccountReplenishment => GetDocumentTypeAccountReplenishment(Language);
		internal static string AccountReplenishment => GetAccountReplenishment(Language);
		internal static string DocumentTypeCardTransfer => GetDocumentTypeCardTransfer(Language);
		internal static string DocumentTypeFriendCreditRepayment => GetDocumentTypeFriendCreditRepayment(Language);
		internal static string DocumentTypeCashOutByPhone => GetDocumentTypeCashOutByPhone(Language);
		internal static string DocumentTypeCompulsoryEnforcementPayment => GetDocumentTypeCompulsoryEnforcementPayment(Language);
		internal static string DocumentTypeASWAPayment => GetDocumentTypeASWAPayment(Language);
		internal static string DocumentTypeAlronorGetLoanApplication => GetDocumentTypeAlronorGetLoanApplication(Language);
		internal static string DocumentTypeFentevexLoanApplication => GetDocumentTypeFentevexLoanApplication(Language);
		/// <summary>
		/// AdvancedPaymentCreditRepayment also lacks the DocumentType prefix and resolves through
		/// GetAdvancedPaymentCreditRepayment with the current Language.
		/// </summary>
		internal static string AdvancedPaymentCreditRepayment => GetAdvancedPaymentCreditRepayment(Language);
		internal static string DocumentTypeAdvancedTransfer => GetDocumentTypeAdvancedTransfer(Language);
		/// <summary>
		/// The rate suggestion stages mostly come in pairs: a State label and an Operation label
		/// for the same stage name, for example StateSigned and OperationSigned. Each member of a
		/// pair calls its own Get method, so the two texts are looked up independently.
		/// </summary>
		internal static string RateSuggestionStateNew => GetRateSuggestionStateNew(Language);
		internal static string RateSuggestionOperationCreated => GetRateSuggestionOperationCreated(Language);
		internal static string RateSuggestionStateAssigned => GetRateSuggestionStateAssigned(Language);
		internal static string RateSuggestionOperationAssigned => GetRateSuggestionOperationAssigned(Language);
		internal static string RateSuggestionOperationStarted => GetRateSuggestionOperationStarted(Language);
		internal static string RateSuggestionStateStarted => GetRateSuggestionStateStarted(Language);
		internal static string RateSuggestionStateAcceptedByClient => GetRateSuggestionStateAcceptedByClient(Language);
		internal static string RateSuggestionOperationAcceptedByClient => GetRateSuggestionOperationAcceptedByClient(Language);
		internal static string RateSuggestionStateSigned => GetRateSuggestionStateSigned(Language);
		internal static string RateSuggestionOperationSigned => GetRateSuggestionOperationSigned(Language);
		internal static string RateSuggestionStateConfirmedByBank => GetRateSuggestionStateConfirmedByBank(Language);
		internal static string RateSuggestionOperationConfirmedByBank => GetRateSuggestionOperationConfirmedByBank(Language);
		internal static string RateSuggestionStateRefusedByClient => GetRateSuggestionStateRefusedByClient(Language);
		internal static string RateSuggestionOperationRefusedByClient => GetRateSuggestionOperationRefusedByClient(Language);
		internal static string RateSuggestionStateRefusedByOperator => GetRateSuggestionStateRefusedByOperator(Language);
		internal static string RateSuggestionOperationRefusedByOperator => GetRateSuggestionOperationRefusedByOperator(Language);
		internal static string RateSuggestionStateRefusedByBank => GetRateSuggestionStateRefusedByBank(Language);
		internal static string RateSuggestionOperationRefusedByBank => GetRateSuggestionOperationRefusedByBank(Language);
		internal static string RateSuggestionStateExpired => GetRateSuggestionStateExpired(Language);
		internal static string RateSuggestionOperationExpired => GetRateSuggestionOperationExpired(Language);
		/// <summary>
		/// The StateGroup labels are separate keys from the per-stage State labels above, and each
		/// one resolves through its own Get method.
		/// </summary>
		internal static string RateSuggestionStateGroupInProcess => GetRateSuggestionStateGroupInProcess(Language);
		internal static string RateSuggestionStateGroupWaitingToBeSigned => GetRateSuggestionStateGroupWaitingToBeSigned(Language);
		internal static string RateSuggestionStateGroupCompleted => GetRateSuggestionStateGroupCompleted(Language);
		internal static string RateSuggestionStateGroupAssigned => GetRateSuggestionStateGroupAssigned(Language);
		internal static string RateSuggestionStateGroupNew => GetRateSuggestionStateGroupNew(Language);
		internal static string RateSuggestionStateGroupAssignedToAnotherOperator => GetRateSuggestionStateGroupAssignedToAnotherOperator(Language);
		/// <summary>
		/// Field_CardTransfer_ReceiverCountryCode and Field_ReceiverCountryCode are two distinct
		/// keys with two distinct Get methods, though their names overlap.
		/// </summary>
		internal static string Field_CardTransfer_ReceiverCountryCode => GetField_CardTransfer_ReceiverCountryCode(Language);
		internal static string Field_ReceiverCountryCode => GetField_ReceiverCountryCode(Language);
		internal static string Field_ReceiverCardNumber => GetField_ReceiverCardNumber(Language);
		internal static string Field_ReceiverCardAccountNumber => GetField_ReceiverCardAccountNumber(Language);
		internal static string Field_DocNum => GetField_DocNum(Language);
		internal static string Field_Number => GetField_Number(Language);
		/// <summary>
		/// The account type labels Settlement, Card and Other each resolve the language once per
		/// read, like every other property here.
		/// </summary>
		internal static string AccountTypeSettlement => GetAccountTypeSettlement(Language);
		internal static string AccountTypeCard => GetAccountTypeCard(Language);
		internal static string AccountTypeOther => GetAccountTypeOther(Language);
		internal static string Field_ReceiverId => GetField_ReceiverId(Language);
		internal static string Field_Attachment => GetField_Attachment(Language);
		/// <summary>
		/// The card status labels each pass Language to a Get method named after the status suffix.
		/// </summary>
		internal static string CardStatusActive => GetCardStatusActive(Language);
		internal static string CardStatusBlocked => GetCardStatusBlocked(Language);
		internal static string CardStatusBlockedByBank => GetCardStatusBlockedByBank(Language);
		internal static string CardStatusExpired => GetCardStatusExpired(Language);
		internal static string CardStatusInactive => GetCardStatusInactive(Language);
		/// <summary>
		/// The card type labels follow the same pattern. Each brand name in a property maps to a
		/// Get method with exactly that suffix.
		/// </summary>
		internal static string CardTypeVisa => GetCardTypeVisa(Language);
		internal static string CardTypeMasterCard => GetCardTypeMasterCard(Language);
		internal static string CardTypeArCa => GetCardTypeArCa(Language);
		internal static string CardTypeAmex => GetCardTypeAmex(Language);
		internal static string CardTypeDinersClub => GetCardTypeDinersClub(Language);
		internal static string CardTypeUnionPay => GetCardTypeUnionPay(Language);
		internal static string CardTypeJcb => GetCardTypeJcb(Language);
		internal static string CardTypeDiscoverCard => GetCardTypeDiscoverCard(Language);
		internal static string CardTypeMaestro => GetCardTypeMaestro(Language);
		internal static string CardTypeMir => GetCardTypeMir(Language);
		/// <summary>
		/// The attached card payment and open account application field labels carry the document
		/// type in their names, and their Get methods repeat it in full.
		/// </summary>
		internal static string Field_AttachedCardPayment_CardNumber => GetField_AttachedCardPayment_CardNumber(Language);
		internal static string Field_AttachedCardPayment_AttachedCardId => GetField_AttachedCardPayment_AttachedCardId(Language);
		internal static string Field_OpenAccountApplication_AccountTypeId => GetField_OpenAccountApplication_AccountTypeId(Language);
		internal static string Field_Rate => GetField_Rate(Language);
		/// <summary>
		/// The currency conversion field labels are separate keys from the generic Field_PayerAcc,
		/// Field_Amount and Field_ReceiverAcc. Editing one does not change the other.
		/// </summary>
		internal static string Field_CurrencyConversion_PayerAcc => GetField_CurrencyConversion_PayerAcc(Language);
		internal static string Field_CurrencyConversion_Amount => GetField_CurrencyConversion_Amount(Language);
		internal static string Field_CurrencyConversion_ReceiverAcc => GetField_CurrencyConversion_ReceiverAcc(Language);
		internal static string Field_AmountCredit => GetField_AmountCredit(Language);
		internal static string Field_UseBankRate => GetField_UseBankRate(Language);
		/// <summary>
		/// The identification document type labels, from BirthCertificate through TravelDocument,
		/// each resolve through their own Get method with the current Language. Long names are used
		/// exactly as written in the method calls.
		/// </summary>
		internal static string IdentificationDocumentTypeBirthCertificate => GetIdentificationDocumentTypeBirthCertificate(Language);
		internal static string IdentificationDocumentTypeForeignPassport => GetIdentificationDocumentTypeForeignPassport(Language);
		internal static string IdentificationDocumentTypeInternationallyRecognizedIdentityDocuments => GetIdentificationDocumentTypeInternationallyRecognizedIdentityDocuments(Language);
		internal static string IdentificationDocumentTypeMilitaryCard => GetIdentificationDocumentTypeMilitaryCard(Language);
		internal static string IdentificationDocumentTypeOther => GetIdentificationDocumentTypeOther(Language);
		internal static string IdentificationDocumentTypeRABiometricPassport => GetIdentificationDocumentTypeRABiometricPassport(Language);
		internal static string IdentificationDocumentTypeRAIDCard => GetIdentificationDocumentTypeRAIDCard(Language);
		internal static string IdentificationDocumentTypeRANonBiometricPassport => GetIdentificationDocumentTypeRANonBiometricPassport(Language);
		internal static string IdentificationDocumentTypeRAReturnCertificate => GetIdentificationDocumentTypeRAReturnCertificate(Language);
		internal static string IdentificationDocumentTypeRASpecialPassport => GetIdentificationDocumentTypeRASpecialPassport(Language);
		internal static string IdentificationDocumentTypeRefugeeCertificate => GetIdentificationDocumentTypeRefugeeCertificate(Language);
		internal static string IdentificationDocumentTypeResidenceCard => GetIdentificationDocumentTypeResidenceCard(Language);
		internal static string IdentificationDocumentTypeTemporaryAsylumCertificate => GetIdentificationDocumentTypeTemporaryAsylumCertificate(Language);
		internal static string IdentificationDocumentTypeTemporaryIdentityDocument => GetIdentificationDocumentTypeTemporaryIdentityDocument(Language);
		internal static string IdentificationDocumentTypeTemporaryResidenceCard => GetIdentificationDocumentTypeTemporaryResidenceCard(Language);
		internal static string IdentificationDocumentTypeTravelDocument => GetIdentificationDocumentTypeTravelDocument(Language);
		/// <summary>
		/// TransactionDirection_Credit and TransactionDirection_Debit keep the underscore in both
		/// the property name and the Get method name.
		/// </summary>
		internal static string TransactionDirection_Credit => GetTransactionDirection_Credit(Language);
		internal static string TransactionDirection_Debit => GetTransactionDirection_Debit(Language);
		/// <summary>
		/// The foreign payment payer field labels are the last keys in this class. Like every
		/// property above, each one reads Language afresh and returns its Get method's result
		/// unchanged.
		/// </summary>
		internal static string Field_ForeignPayment_PayerAddress => GetField_ForeignPayment_PayerAddress(Language);
		internal static string Field_ForeignPayment_PayerCity => GetField_ForeignPayment_PayerCity(Language);
		internal static string Field_ForeignPayment_PayerCountry => GetField_ForeignPayment_PayerCountry(Language);
	}
}
