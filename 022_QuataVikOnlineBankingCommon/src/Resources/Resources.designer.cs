namespace QuataVik.OnlineBanking.Common.Resources
{
    /// <summary>
    ///    Provides static access to localized resources.
    /// </summary>
    internal static partial class Resources
    {
        #region Static properties
        /// <summary>
        ///     Field_AdvancedLocalPayment_AdditionalInfo2 resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_AdditionalInfo2
        {
            get
            {
                return GetField_AdvancedLocalPayment_AdditionalInfo2(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_AdditionalInfo3 resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_AdditionalInfo3
        {
            get
            {
                return GetField_AdvancedLocalPayment_AdditionalInfo3(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_AdditionalInfo4 resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_AdditionalInfo4
        {
            get
            {
                return GetField_AdvancedLocalPayment_AdditionalInfo4(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_AdditionalInfo5 resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_AdditionalInfo5
        {
            get
            {
                return GetField_AdvancedLocalPayment_AdditionalInfo5(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_AdditionalInfo6 resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_AdditionalInfo6
        {
            get
            {
                return GetField_AdvancedLocalPayment_AdditionalInfo6(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_CreditContractOwner resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_CreditContractOwner
        {
            get
            {
                return GetField_AdvancedLocalPayment_CreditContractOwner(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_CreditCode resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_CreditCode
        {
            get
            {
                return GetField_AdvancedLocalPayment_CreditCode(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_PaymentMethod resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_PaymentMethod
        {
            get
            {
                return GetField_AdvancedLocalPayment_PaymentMethod(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverLegalState resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverLegalState
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverLegalState(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverTaxCode resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverTaxCode
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverTaxCode(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverSocialCard resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverSocialCard
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverSocialCard(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverPassportType resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverPassportType
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverPassportType(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverPassportNo resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverPassportNo
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverPassportNo(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverPassportNumber resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverPassportNumber
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverPassportNumber(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverAuthorizedPerson resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverAuthorizedPerson
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverAuthorizedPerson(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_PayerAuthorizedPerson resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_PayerAuthorizedPerson
        {
            get
            {
                return GetField_AdvancedLocalPayment_PayerAuthorizedPerson(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverBankName resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverBankName
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverBankName(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_PayerAdditionalInfo resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_PayerAdditionalInfo
        {
            get
            {
                return GetField_AdvancedLocalPayment_PayerAdditionalInfo(Language);
            }
        }

        /// <summary>
        ///     Field_AdvancedLocalPayment_ReceiverAdditionalInfo resource.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_ReceiverAdditionalInfo
        {
            get
            {
                return GetField_AdvancedLocalPayment_ReceiverAdditionalInfo(Language);
            }
        }

        /// <summary>
        ///     DocumentTypeQrPayment resource.
        /// </summary>
        internal static string DocumentTypeQrPayment
        {
            get
            {
                return GetDocumentTypeQrPayment(Language);
            }
        }

        /// <summary>
        ///     RegistrationTypeNewClient resource.
        /// </summary>
        internal static string RegistrationTypeNewClient
        {
            get
            {
                return GetRegistrationTypeNewClient(Language);
            }
        }

        /// <summary>
        ///     RegistrationTypeExistingClient resource.
        /// </summary>
        internal static string RegistrationTypeExistingClient
        {
            get
            {
                return GetRegistrationTypeExistingClient(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeUpcomingAmounts resource.
        /// </summary>
        internal static string CreditOverpaymentTypeUpcomingAmounts
        {
            get
            {
                return GetCreditOverpaymentTypeUpcomingAmounts(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeLastAmounts resource.
        /// </summary>
        internal static string CreditOverpaymentTypeLastAmounts
        {
            get
            {
                return GetCreditOverpaymentTypeLastAmounts(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeUpcomingAmountThenLast resource.
        /// </summary>
        internal static string CreditOverpaymentTypeUpcomingAmountThenLast
        {
            get
            {
                return GetCreditOverpaymentTypeUpcomingAmountThenLast(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeWithScheduleRedistribution resource.
        /// </summary>
        internal static string CreditOverpaymentTypeWithScheduleRedistribution
        {
            get
            {
                return GetCreditOverpaymentTypeWithScheduleRedistribution(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeUpcomingAmountsDescription resource.
        /// </summary>
        internal static string CreditOverpaymentTypeUpcomingAmountsDescription
        {
            get
            {
                return GetCreditOverpaymentTypeUpcomingAmountsDescription(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeLastAmountsDescription resource.
        /// </summary>
        internal static string CreditOverpaymentTypeLastAmountsDescription
        {
            get
            {
                return GetCreditOverpaymentTypeLastAmountsDescription(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeUpcomingAmountThenLastDescription resource.
        /// </summary>
        internal static string CreditOverpaymentTypeUpcomingAmountThenLastDescription
        {
            get
            {
                return GetCreditOverpaymentTypeUpcomingAmountThenLastDescription(Language);
            }
        }

        /// <summary>
        ///     CreditOverpaymentTypeWithScheduleRedistributionDescription resource.
        /// </summary>
        internal static string CreditOverpaymentTypeWithScheduleRedistributionDescription
        {
            get
            {
                return GetCreditOverpaymentTypeWithScheduleRedistributionDescription(Language);
            }
        }

        /// <summary>
        ///     LinkUrl resource.
        /// </summary>
        internal static string LinkUrl
        {
            get
            {
                return GetLinkUrl(Language);
            }
        }

        /// <summary>
        ///     LinkDocumentType resource.
        /// </summary>
        internal static string LinkDocumentType
        {
            get
            {
                return GetLinkDocumentType(Language);
            }
        }

        /// <summary>
        ///     LinkModule resource.
        /// </summary>
        internal static string LinkModule
        {
            get
            {
                return GetLinkModule(Language);
            }
        }

        /// <summary>
        ///     Field_QrPayment_MerchantName resource.
        /// </summary>
        internal static string Field_QrPayment_MerchantName
        {
            get
            {
                return GetField_QrPayment_MerchantName(Language);
            }
        }

        /// <summary>
        ///     Field_QrPayment_ExternalCode resource.
        /// </summary>
        internal static string Field_QrPayment_ExternalCode
        {
            get
            {
                return GetField_QrPayment_ExternalCode(Language);
            }
        }

        /// <summary>
        ///     Field_OverpaymentType resource.
        /// </summary>
        internal static string Field_OverpaymentType
        {
            get
            {
                return GetField_OverpaymentType(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_PayerBank resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_PayerBank
        {
            get
            {
                return GetField_FriendCreditRepayment_PayerBank(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_FriendCreditSearchType resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_FriendCreditSearchType
        {
            get
            {
                return GetField_FriendCreditRepayment_FriendCreditSearchType(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_ContractNumber resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_ContractNumber
        {
            get
            {
                return GetField_FriendCreditRepayment_ContractNumber(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_ContractCreditCode resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_ContractCreditCode
        {
            get
            {
                return GetField_FriendCreditRepayment_ContractCreditCode(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_PassportNumber resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_PassportNumber
        {
            get
            {
                return GetField_FriendCreditRepayment_PassportNumber(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_ContractDetails resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_ContractDetails
        {
            get
            {
                return GetField_FriendCreditRepayment_ContractDetails(Language);
            }
        }

        /// <summary>
        ///     Field_FriendCreditRepayment_BankPartner resource.
        /// </summary>
        internal static string Field_FriendCreditRepayment_BankPartner
        {
            get
            {
                return GetField_FriendCreditRepayment_BankPartner(Language);
            }
        }

        /// <summary>
        ///     Field_ArCaPayTransfer_ReceiverContactData resource.
        /// </summary>
        internal static string Field_ArCaPayTransfer_ReceiverContactData
        {
            get
            {
                return GetField_ArCaPayTransfer_ReceiverContactData(Language);
            }
        }

        /// <summary>
        ///     Field_ArCaPayTransfer_Receiver resource.
        /// </summary>
        internal static string Field_ArCaPayTransfer_Receiver
        {
            get
            {
                return GetField_ArCaPayTransfer_Receiver(Language);
            }
        }

        /// <summary>
        ///     Field_ArCaPayTransfer_ReceiverBankArCaCode resource.
        /// </summary>
        internal static string Field_ArCaPayTransfer_ReceiverBankArCaCode
        {
            get
            {
                return GetField_ArCaPayTransfer_ReceiverBankArCaCode(Language);
            }
        }

        /// <summary>
        ///     Field_AgreementStatement_OverviewBondStatement resource.
        /// </summary>
        internal static string Field_AgreementStatement_OverviewBondStatement
        {
            get
            {
                return GetField_AgreementStatement_OverviewBondStatement(Language);
            }
        }

        /// <summary>
        ///     ServiceFeeRateDivisorCategoryDescription_Daily resource.
        /// </summary>
        internal static string ServiceFeeRateDivisorCategoryDescription_Daily
        {
            get
            {
                return GetServiceFeeRateDivisorCategoryDescription_Daily(Language);
            }
        }

        /// <summary>
        ///     ServiceFeeRateDivisorCategoryDescription_Weekly resource.
        /// </summary>
        internal static string ServiceFeeRateDivisorCategoryDescription_Weekly
        {
            get
            {
                return GetServiceFeeRateDivisorCategoryDescription_Weekly(Language);
            }
        }

        /// <summary>
        ///     ServiceFeeRateDivisorCategoryDescription_Monthly resource.
        /// </summary>
        internal static string ServiceFeeRateDivisorCategoryDescription_Monthly
        {
            get
            {
                return GetServiceFeeRateDivisorCategoryDescription_Monthly(Language);
            }
        }

        /// <summary>
        ///     ServiceFeeRateDivisorCategoryDescription_Yearly resource.
        /// </summary>
        internal static string ServiceFeeRateDivisorCategoryDescription_Yearly
        {
            get
            {
                return GetServiceFeeRateDivisorCategoryDescription_Yearly(Language);
            }
        }

        /// <summary>
        ///     Field_CompulsoryEnforcementPayment_Receiver resource.
        /// </summary>
        internal static string Field_CompulsoryEnforcementPayment_Receiver
        {
            get
            {
                return GetField_CompulsoryEnforcementPayment_Receiver(Language);
            }
        }

        /// <summary>
        ///     Field_Message_Subject resource.
        /// </summary>
        internal static string Field_Message_Subject
        {
            get
            {
                return GetField_Message_Subject(Language);
            }
        }

        /// <summary>
        ///     Field_Message_Body resource.
        /// </summary>
        internal static string Field_Message_Body
        {
            get
            {
                return GetField_Message_Body(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeEatingPlacesAndRestaurants resource.
        /// </summary>
        internal static string MerchantCategoryCodeEatingPlacesAndRestaurants
        {
            get
            {
                return GetMerchantCategoryCodeEatingPlacesAndRestaurants(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeGroceryStoresAndSupermarkets resource.
        /// </summary>
        internal static string MerchantCategoryCodeGroceryStoresAndSupermarkets
        {
            get
            {
                return GetMerchantCategoryCodeGroceryStoresAndSupermarkets(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeLodgingHotelsMotelsResorts resource.
        /// </summary>
        internal static string MerchantCategoryCodeLodgingHotelsMotelsResorts
        {
            get
            {
                return GetMerchantCategoryCodeLodgingHotelsMotelsResorts(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeFastFoodRestaurants resource.
        /// </summary>
        internal static string MerchantCategoryCodeFastFoodRestaurants
        {
            get
            {
                return GetMerchantCategoryCodeFastFoodRestaurants(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeMiscellaneousFoodStores resource.
        /// </summary>
        internal static string MerchantCategoryCodeMiscellaneousFoodStores
        {
            get
            {
                return GetMerchantCategoryCodeMiscellaneousFoodStores(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeFamilyClothingStores resource.
        /// </summary>
        internal static string MerchantCategoryCodeFamilyClothingStores
        {
            get
            {
                return GetMerchantCategoryCodeFamilyClothingStores(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeTravelAgenciesAndTourOperators resource.
        /// </summary>
        internal static string MerchantCategoryCodeTravelAgenciesAndTourOperators
        {
            get
            {
                return GetMerchantCategoryCodeTravelAgenciesAndTourOperators(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeLumberAndBuildingMaterialsStores resource.
        /// </summary>
        internal static string MerchantCategoryCodeLumberAndBuildingMaterialsStores
        {
            get
            {
                return GetMerchantCategoryCodeLumberAndBuildingMaterialsStores(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeMiscellaneousGeneralMerchandise resource.
        /// </summary>
        internal static string MerchantCategoryCodeMiscellaneousGeneralMerchandise
        {
            get
            {
                return GetMerchantCategoryCodeMiscellaneousGeneralMerchandise(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeMensAndWomensClothingStores resource.
        /// </summary>
        internal static string MerchantCategoryCodeMensAndWomensClothingStores
        {
            get
            {
                return GetMerchantCategoryCodeMensAndWomensClothingStores(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeJewelryStores resource.
        /// </summary>
        internal static string MerchantCategoryCodeJewelryStores
        {
            get
            {
                return GetMerchantCategoryCodeJewelryStores(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeBusinessServicesNotElsewhereClassified resource.
        /// </summary>
        internal static string MerchantCategoryCodeBusinessServicesNotElsewhereClassified
        {
            get
            {
                return GetMerchantCategoryCodeBusinessServicesNotElsewhereClassified(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeAirlines resource.
        /// </summary>
        internal static string MerchantCategoryCodeAirlines
        {
            get
            {
                return GetMerchantCategoryCodeAirlines(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeCarRental resource.
        /// </summary>
        internal static string MerchantCategoryCodeCarRental
        {
            get
            {
                return GetMerchantCategoryCodeCarRental(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeTaxisAndLimousines resource.
        /// </summary>
        internal static string MerchantCategoryCodeTaxisAndLimousines
        {
            get
            {
                return GetMerchantCategoryCodeTaxisAndLimousines(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeAutomatedFuelDispensers resource.
        /// </summary>
        internal static string MerchantCategoryCodeAutomatedFuelDispensers
        {
            get
            {
                return GetMerchantCategoryCodeAutomatedFuelDispensers(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeServiceStations resource.
        /// </summary>
        internal static string MerchantCategoryCodeServiceStations
        {
            get
            {
                return GetMerchantCategoryCodeServiceStations(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeDoctors resource.
        /// </summary>
        internal static string MerchantCategoryCodeDoctors
        {
            get
            {
                return GetMerchantCategoryCodeDoctors(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeDentists resource.
        /// </summary>
        internal static string MerchantCategoryCodeDentists
        {
            get
            {
                return GetMerchantCategoryCodeDentists(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeHospitals resource.
        /// </summary>
        internal static string MerchantCategoryCodeHospitals
        {
            get
            {
                return GetMerchantCategoryCodeHospitals(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeFoodStore resource.
        /// </summary>
        internal static string MerchantCategoryCodeFoodStore
        {
            get
            {
                return GetMerchantCategoryCodeFoodStore(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeClothingStore resource.
        /// </summary>
        internal static string MerchantCategoryCodeClothingStore
        {
            get
            {
                return GetMerchantCategoryCodeClothingStore(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeTravelAgency resource.
        /// </summary>
        internal static string MerchantCategoryCodeTravelAgency
        {
            get
            {
                return GetMerchantCategoryCodeTravelAgency(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeBuildingMaterialsStore resource.
        /// </summary>
        internal static string MerchantCategoryCodeBuildingMaterialsStore
        {
            get
            {
                return GetMerchantCategoryCodeBuildingMaterialsStore(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeGeneralStore resource.
        /// </summary>
        internal static string MerchantCategoryCodeGeneralStore
        {
            get
            {
                return GetMerchantCategoryCodeGeneralStore(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeApparelAndAccessoriesStore resource.
        /// </summary>
        internal static string MerchantCategoryCodeApparelAndAccessoriesStore
        {
            get
            {
                return GetMerchantCategoryCodeApparelAndAccessoriesStore(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeJewelryStore resource.
        /// </summary>
        internal static string MerchantCategoryCodeJewelryStore
        {
            get
            {
                return GetMerchantCategoryCodeJewelryStore(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeService resource.
        /// </summary>
        internal static string MerchantCategoryCodeService
        {
            get
            {
                return GetMerchantCategoryCodeService(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeRestaurant resource.
        /// </summary>
        internal static string MerchantCategoryCodeRestaurant
        {
            get
            {
                return GetMerchantCategoryCodeRestaurant(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeSupermarket resource.
        /// </summary>
        internal static string MerchantCategoryCodeSupermarket
        {
            get
            {
                return GetMerchantCategoryCodeSupermarket(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeHotel resource.
        /// </summary>
        internal static string MerchantCategoryCodeHotel
        {
            get
            {
                return GetMerchantCategoryCodeHotel(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeCafeFastFood resource.
        /// </summary>
        internal static string MerchantCategoryCodeCafeFastFood
        {
            get
            {
                return GetMerchantCategoryCodeCafeFastFood(Language);
            }
        }

        /// <summary>
        ///     MerchantCategoryCodeOther resource.
        /// </summary>
        internal static string MerchantCategoryCodeOther
        {
            get
            {
                return GetMerchantCategoryCodeOther(Language);
            }
        }

        #region Statimc methods

        internal static string GetField_Date(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ամսաթիվ";
                case "ru-RU":
                    return "Дата";
                default:
                    return "Date";
            }
        }

        internal static string GetField_Id(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Նույնացուցիչ";
                case "ru-RU":
                    return "Идентификатор";
                default:
                    return "ID";
            }
        }

        internal static string GetField_PayerAcc(string language)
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

        internal static string GetField_PayerName(string language)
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

        internal static string GetField_ContractNo(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պայմանագրի N";
                case "ru-RU":
                    return "Договор №";
                default:
                    return "Contract No.";
            }
        }

        internal static string GetField_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Շահառուի անվանում";
                case "ru-RU":
                    return "Название договора";
                default:
                    return "Beneficiary Name";
            }
        }

        internal static string GetField_DepositAttraction_Receiver(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պայմանագրի անվանում";
                case "ru-RU":
                    return "Название контракта";
                default:
                    return "Contract Name";
            }
        }

        internal static string GetField_ReceiverBank(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Շահառուի բանկ";
                case "ru-RU":
                    return "Банк получателя";
                default:
                    return "Beneficiary Bank";
            }
        }

        internal static string GetField_PayerBank(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Վճարողի բանկ";
                case "ru-RU":
                    return "Банк плательщика";
                default:
                    return "Remitter Bank";
            }
        }

        internal static string GetField_AmountInWords(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գումարը բառերով";
                case "ru-RU":
                    return "Сумма прописью";
                default:
                    return "Amount in Words";
            }
        }

        internal static string GetField_Details(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Նպատակ";
                case "ru-RU":
                    return "Детали";
                default:
                    return "Details";
            }
        }

        internal static string GetField_Currency(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Արժույթ";
                case "ru-RU":
                    return "Валюта";
                default:
                    return "Currency";
            }
        }

        internal static string GetField_Amount(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Գումար";
                case "ru-RU":
                    return "Сумма";
                default:
                    return "Amount";
            }
        }

        internal static string GetField_ReceiverPassportNumber(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անձնագրի տվյալներ";
                case "ru-RU":
                    return "Паспортные данные";
                default:
                    return "Beneficiary Passport No.";
            }
        }

        internal static string GetZero(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "զրո";
                case "ru-RU":
                    return "ноль";
                default:
                    return "zero";
            }
        }

        internal static string GetOne(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "մեկ";
                case "ru-RU":
                    return "одна";
                default:
                    return "one";
            }
        }

        internal static string GetTwo(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "երկու";
                case "ru-RU":
                    return "две";
                default:
                    return "two";
            }
        }

        internal static string GetThree(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "երեք";
                case "ru-RU":
                    return "три";
                default:
                    return "three";
            }
        }

        internal static string GetFour(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "չորս";
                case "ru-RU":
                    return "четыре";
                default:
                    return "four";
            }
        }

        internal static string GetFive(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "հինգ";
                case "ru-RU":
                    return "пять";
                default:
                    return "five";
            }
        }

        internal static string GetSix(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "վեց";
                case "ru-RU":
                    return "шесть";
                default:
                    return "six";
            }
        }

        internal static string GetSeven(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "յոթ";
                case "ru-RU":
                    return "семь";
                default:
                    return "seven";
            }
        }

        internal static string GetEight(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "ութ";
                case "ru-RU":
                    return "восемь";
                default:
                    return "eight";
            }
        }

        internal static string GetNine(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "ինը";
                case "ru-RU":
                    return "девять";
                default:
                    return "nine";
            }
        }

        internal static string GetTen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասը";
                case "ru-RU":
                    return "десять";
                default:
                    return "ten";
            }
        }

        internal static string GetEleven(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնմեկ";
                case "ru-RU":
                    return "одиннадцать";
                default:
                    return "eleven";
            }
        }

        internal static string GetTwelve(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասներկու";
                case "ru-RU":
                    return "двенадцать";
                default:
                    return "twelve";
            }
        }

        internal static string GetThirteen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասներեք";
                case "ru-RU":
                    return "тринадцать";
                default:
                    return "thirteen";
            }
        }

        internal static string GetFourteen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնչորս";
                case "ru-RU":
                    return "четырнадцать";
                default:
                    return "fourteen";
            }
        }

        internal static string GetFifteen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնհինգ";
                case "ru-RU":
                    return "пятнадцать";
                default:
                    return "fifteen";
            }
        }

        internal static string GetSixteen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնվեց";
                case "ru-RU":
                    return "шестнадцать";
                default:
                    return "sixteen";
            }
        }

        internal static string GetSeventeen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնյոթ";
                case "ru-RU":
                    return "семнадцать";
                default:
                    return "seventeen";
            }
        }

        internal static string GetEighteen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնութ";
                case "ru-RU":
                    return "восемнадцать";
                default:
                    return "eighteen";
            }
        }

        internal static string GetNineteen(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տասնինը";
                case "ru-RU":
                    return "девятнадцать";
                default:
                    return "nineteen";
            }
        }

        internal static string GetTwenty(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "քսան";
                case "ru-RU":
                    return "двадцать";
                default:
                    return "twenty";
            }
        }

        internal static string GetThirty(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "երեսուն";
                case "ru-RU":
                    return "тридцать";
                default:
                    return "thirty";
            }
        }

        internal static string GetForty(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "քառասուն";
                case "ru-RU":
                    return "сорок";
                default:
                    return "forty";
            }
        }

        internal static string GetFifty(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "հիսուն";
                case "ru-RU":
                    return "пятьдесят";
                default:
                    return "fifty";
            }
        }

        internal static string GetSixty(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "վաթսուն";
                case "ru-RU":
                    return "шестьдесят";
                default:
                    return "sixty";
            }
        }

        internal static string GetSeventy(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "յոթանասուն";
                case "ru-RU":
                    return "семьдесят";
                default:
                    return "seventy";
            }
        }

        internal static string GetEighty(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "ութսուն";
                case "ru-RU":
                    return "восемьдесят";
                default:
                    return "eighty";
            }
        }

        internal static string GetNinety(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "իննսուն";
                case "ru-RU":
                    return "девяносто";
                default:
                    return "ninety";
            }
        }

        internal static string GetHundred(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "հարյուր";
                case "ru-RU":
                    return "сто";
                default:
                    return "hundred";
            }
        }

        internal static string GetThousand(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "հազար";
                case "ru-RU":
                    return "тысяча";
                default:
                    return "thousand";
            }
        }

        internal static string GetMillion(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "միլիոն";
                case "ru-RU":
                    return "миллион";
                default:
                    return "million";
            }
        }

        internal static string GetMilliard(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "միլիարդ";
                case "ru-RU":
                    return "миллиард";
                default:
                    return "billion";
            }
        }

        internal static string GetTrillion(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "տրիլիոն";
                case "ru-RU":
                    return "триллион";
                default:
                    return "trillion";
            }
        }

        internal static string GetYes(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Այո";
                default:
                    return "Yes";
            }
        }

        internal static string GetNo(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ոչ";
                default:
                    return "No";
            }
        }

        internal static string GetDocumentStateCanceled(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Չեղարկված է";
                case "ru-RU":
                    return "Отменен";
                default:
                    return "Canceled";
            }
        }

        internal static string GetDocumentStateConfirmed(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Կատարված է";
                case "ru-RU":
                    return "Исполнен";
                default:
                    return "Confirmed";
            }
        }

        internal static string GetDocumentStateEditable(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Խմբագրվող է";
                case "ru-RU":
                    return "Редактируемый";
                default:
                    return "Editable";
            }
        }

        internal static string GetDocumentStateAccepted(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդունված է";
                case "ru-RU":
                    return "Принятый";
                default:
                    return "Accepted";
            }
        }

        internal static string GetDocumentStateInProcessBank(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մշակվում է";
                case "ru-RU":
                    return "В процессе";
                default:
                    return "In Process";
            }
        }

        internal static string GetDocumentStateNotSet(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Անորոշ է";
                case "ru-RU":
                    return "Неизвестный";
                default:
                    return "Unknown";
            }
        }

        internal static string GetDocumentStateReady(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պատրաստ է";
                case "ru-RU":
                    return "Готов";
                default:
                    return "Ready";
            }
        }

        internal static string GetDocumentStateReadyToBeSent(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Պատրաստ է ուղարկման";
                case "ru-RU":
                    return "Готов к отправке";
                default:
                    return "Ready to be Sent";
            }
        }

        internal static string GetDocumentStateRefused(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մերժված է";
                case "ru-RU":
                    return "Отклонен";
                default:
                    return "Refused";
            }
        }

        internal static string GetDocumentStateSent(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ուղարկված է բանկ";
                case "ru-RU":
                    return "Отправлен в банк";
                default:
                    return "Sent to Bank";
            }
        }

        internal static string GetDocumentStateInProcessOnline(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մշակվում է օնլայն";
                case "ru-RU":
                    return "В онлайн обработке";
                default:
                    return "In Online Process";
            }
        }

        internal static string GetDocumentStateTemplate(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ձևանմուշ";
                case "ru-RU":
                    return "Шаблон";
                default:
                    return "Template";
            }
        }

        internal static string GetDocumentStatePartiallySigned(string language)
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

        internal static string GetDocumentStateClientSignature(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաճախորդի ստորագրում";
                case "ru-RU":
                    return "Подпись клиента";
                default:
                    return "Client Signature";
            }
        }

        internal static string GetSecurityProviderDigipassGoSeries(string language)
        {
            return "Digipass GO Series Token";
        }

        internal static string GetSecurityProviderDigipass250300Series(string language)
        {
            return "Digipass 250-300 Series Token";
        }

        internal static string GetSecurityProviderDigipassMobile(string language)
        {
            return "Digipass for Mobile";
        }

        internal static string GetSecurityProviderMobileSMS(string language)
        {
            return "SMS";
        }

        internal static string GetSecurityProviderGoogleAuth(string language)
        {
            return "Google Authenticator";
        }

        internal static string GetSecurityProviderDigipass(string language)
        {
            return "Digipass";
        }

        internal static string GetSecurityProviderDeactivate(string language)
        {
            return "Without security provider";
        }

        internal static string GetSecurityProviderNone(string language)
        {
            return "NONE (Only Username/Password)";
        }

        internal static string GetSystemTypeAccountant(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "ՀԾ-Հաշվապահ";
                default:
                    return "AS-Accountant";
            }
        }

        internal static string GetSystemTypeImportService(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ներմուծման ծառայություն";
                case "ru-RU":
                    return "Сервис импорта";
                default:
                    return "Import Service";
            }
        }

        internal static string GetSystemTypeMobileSite(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մոբայլ կայք";
                case "ru-RU":
                    return "Мобильный сайт";
                default:
                    return "Mobile-Site";
            }
        }

        internal static string GetSystemTypeWebSite(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Web կայք";
                case "ru-RU":
                    return "Веб-сайт";
                default:
                    return "Web-Site";
            }
        }

        internal static string GetSystemTypeMobileApplication(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Մոբայլ հավելված";
                case "ru-RU":
                    return "Мобильное приложение";
                default:
                    return "Mobile Application";
            }
        }

        internal static string GetSystemTypeAdminWebSite(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ադմինիստրատոր";
                case "ru-RU":
                    return "Администратор";
                default:
                    return "Administrator";
            }
        }

        internal static string GetSystemTypeWorkerService(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Համակարգ";
                case "ru-RU":
                    return "Система";
                default:
                    return "System";
            }
        }

        internal static string GetSystemTypeWeb(string language)
        {
            switch (language)
            {
                case "ru-RU":
                    return "Веб";
                default:
                    return "Web";
            }
        }

        internal static string GetSystemTypeCorporateApi(string language)
        {
            return "Corporate API";
        }

        internal static string GetSystemTypeAndroid(string language)
        {
            return "Android";
        }

        internal static string GetSystemTypeIOS(string language)
        {
            return "IOS";
        }

        internal static string GetSystemTypeAll(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Ընդհանուր";
                case "ru-RU":
                    return "Общее";
                default:
                    return "Overall";
            }
        }

        internal static string GetSystemTypeOther(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Այլ";
                case "ru-RU":
                    return "Другое";
                default:
                    return "Other";
            }
        }

        internal static string GetField_AdditionalInfo(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաղորդագրություն (տող 1)";
                case "ru-RU":
                    return "Сообщение (строка 1)";
                default:
                    return "Message (line 1)";
            }
        }

        internal static string GetField_AdditionalInfo2(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաղորդագրություն (տող 2)";
                case "ru-RU":
                    return "Сообщение (строка 2)";
                default:
                    return "Message (line 2)";
            }
        }

        internal static string GetField_AdditionalInfo3(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաղորդագրություն (տող 3)";
                case "ru-RU":
                    return "Сообщение (строка 3)";
                default:
                    return "Message (line 3)";
            }
        }

        internal static string GetField_AdditionalInfo4(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաղորդագրություն (տող 4)";
                case "ru-RU":
                    return "Сообщение (строка 4)";
                default:
                    return "Message (line 4)";
            }
        }

        internal static string GetField_AdditionalInfo5(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաղորդագրություն (տող 5)";
                case "ru-RU":
                    return "Сообщение (строка 5)";
                default:
                    return "Message (line 5)";
            }
        }

        internal static string GetField_AdditionalInfo6(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Հաղորդագրություն (տող 6)";
                case "ru-RU":
                    return "Сообщение (строка 6)";
                default:
                    return "Message (line 6)";
            }
        }

        internal static string GetField_TaxAuthorityCode(string language)
        {
            switch (language)
            {
                case "hy-AM":
                    return "Տարածաշրջանի/ՀՏ կոդ";
                case "ru-RU":
                    return "Код региона";
                default:
                    return "Regional Code";
            }
        }
        #endregion
        #endregion
    }
}
