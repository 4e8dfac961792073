/*
 * Exposes localized display strings as read-only static properties. Each property reads the shared
 * Language value at the moment it is accessed and passes it to a matching Get method, returning
 * whatever that method yields for that language. No property stores its result, so a change to
 * Language shows up on the next read of any property, and two reads on either side of such a
 * change can return different texts. Almost every property calls the Get method of its own name,
 * but the registration fields reuse the getters of the general contact fields. Callers only need
 * Language to hold the wanted value before they read.
 */
using System.Resources;

namespace QuataVik.OnlineBanking.Common.Resources
{
    internal static partial class Resources
    {
        /// <summary>
        /// Foreign payment form labels start here. Each getter evaluates Language on every read, so
        /// a form built after the language changes gets the new texts. Strings already copied out
        /// of these properties are immutable and keep the language that was current when they were
        /// read.
        /// </summary>
        internal static string Field_ForeignPayment_PayerName { get { return GetField_ForeignPayment_PayerName(Language); } }
        internal static string Field_ForeignPayment_PayerOption { get { return GetField_ForeignPayment_PayerOption(Language); } }
        internal static string Field_ForeignPayment_ReferenceNo { get { return GetField_ForeignPayment_ReferenceNo(Language); } }
        /// <summary>
        /// Field_IgnoreCommissionChange and Field_IsSelfCharged each call their own getter, so
        /// their texts can be changed without affecting Field_Charges or the charge option labels
        /// further down.
        /// </summary>
        internal static string Field_IgnoreCommissionChange { get { return GetField_IgnoreCommissionChange(Language); } }
        internal static string Field_IsSelfCharged { get { return GetField_IsSelfCharged(Language); } }
        internal static string Field_Charges { get { return GetField_Charges(Language); } }
        /// <summary>
        /// The numbered AdditionalInfo labels call six separate getters, one per suffix. Adding a
        /// seventh line needs both a new property here and a matching getter; nothing derives the
        /// numbered names in a loop.
        /// </summary>
        internal static string Field_ForeignPayment_AdditionalInfo { get { return GetField_ForeignPayment_AdditionalInfo(Language); } }
        internal static string Field_ForeignPayment_AdditionalInfo2 { get { return GetField_ForeignPayment_AdditionalInfo2(Language); } }
        internal static string Field_ForeignPayment_AdditionalInfo3 { get { return GetField_ForeignPayment_AdditionalInfo3(Language); } }
        internal static string Field_ForeignPayment_AdditionalInfo4 { get { return GetField_ForeignPayment_AdditionalInfo4(Language); } }
        internal static string Field_ForeignPayment_AdditionalInfo5 { get { return GetField_ForeignPayment_AdditionalInfo5(Language); } }
        internal static string Field_ForeignPayment_AdditionalInfo6 { get { return GetField_ForeignPayment_AdditionalInfo6(Language); } }
        /// <summary>
        /// Field_ReceivingCountryCode, Field_ReceiverResidenceCountry and Field_ReceiverCountry
        /// call three distinct getters. Each can carry its own wording even where the values they
        /// label overlap.
        /// </summary>
        internal static string Field_ReceivingCountryCode { get { return GetField_ReceivingCountryCode(Language); } }
        internal static string Field_ReceiverResidenceCountry { get { return GetField_ReceiverResidenceCountry(Language); } }
        internal static string Field_ReceiverLegalStatus { get { return GetField_ReceiverLegalStatus(Language); } }
        /// <summary>
        /// The LocalPayment and MultiplePayment legal status labels do not reuse
        /// GetField_ReceiverLegalStatus; each calls its own getter. The same concept can therefore
        /// be worded differently per payment kind, and editing one leaves the others unchanged.
        /// </summary>
        internal static string Field_LocalPayment_ReceiverLegalStatus { get { return GetField_LocalPayment_ReceiverLegalStatus(Language); } }
        internal static string Field_MultiplePayment_ReceiverLegalStatus { get { return GetField_MultiplePayment_ReceiverLegalStatus(Language); } }
        internal static string Field_TransferPurpose { get { return GetField_TransferPurpose(Language); } }
        /// <summary>
        /// Intermediary bank labels follow the same six-part pattern (address, city, country, ID,
        /// name, SWIFT) as the receiver bank and payer bank groups below. Each group uses its own
        /// getters rather than sharing one set.
        /// </summary>
        internal static string Field_IntermediaryBankAddress { get { return GetField_IntermediaryBankAddress(Language); } }
        internal static string Field_IntermediaryBankCity { get { return GetField_IntermediaryBankCity(Language); } }
        internal static string Field_IntermediaryBankCountry { get { return GetField_IntermediaryBankCountry(Language); } }
        internal static string Field_IntermediaryBankID { get { return GetField_IntermediaryBankID(Language); } }
        internal static string Field_IntermediaryBankName { get { return GetField_IntermediaryBankName(Language); } }
        internal static string Field_IntermediaryBankSwift { get { return GetField_IntermediaryBankSwift(Language); } }
        /// <summary>
        /// Receiver bank labels. Field_ReceiverAddress and Field_ForeignPayment_ReceiverAcc sit
        /// among them but call their own getters, so they are not tied to the bank texts.
        /// </summary>
        internal static string Field_ReceiverAddress { get { return GetField_ReceiverAddress(Language); } }
        internal static string Field_ReceiverBankAddress { get { return GetField_ReceiverBankAddress(Language); } }
        internal static string Field_ReceiverBankCity { get { return GetField_ReceiverBankCity(Language); } }
        internal static string Field_ReceiverBankCountry { get { return GetField_ReceiverBankCountry(Language); } }
        internal static string Field_ReceiverBankID { get { return GetField_ReceiverBankID(Language); } }
        internal static string Field_ReceiverBankName { get { return GetField_ReceiverBankName(Language); } }
        internal static string Field_ReceiverBankSwift { get { return GetField_ReceiverBankSwift(Language); } }
        internal static string Field_ForeignPayment_ReceiverAcc { get { return GetField_ForeignPayment_ReceiverAcc(Language); } }
        /// <summary>
        /// Field_ReceiverCity and Field_ReceiverCountry label the receiver itself. They are
        /// separate from Field_ReceiverBankCity and Field_ReceiverBankCountry above, which have
        /// their own getters.
        /// </summary>
        internal static string Field_ReceiverCity { get { return GetField_ReceiverCity(Language); } }
        internal static string Field_ReceiverCountry { get { return GetField_ReceiverCountry(Language); } }
        /// <summary>
        /// Payer bank labels, listed in a different order from the receiver and intermediary
        /// groups. The order of these properties has no effect, since each one is looked up by
        /// name.
        /// </summary>
        internal static string Field_PayerBankCity { get { return GetField_PayerBankCity(Language); } }
        internal static string Field_PayerBankCountry { get { return GetField_PayerBankCountry(Language); } }
        internal static string Field_PayerBankID { get { return GetField_PayerBankID(Language); } }
        internal static string Field_PayerBankName { get { return GetField_PayerBankName(Language); } }
        internal static string Field_PayerBankAddress { get { return GetField_PayerBankAddress(Language); } }
        internal static string Field_PayerBankSwift { get { return GetField_PayerBankSwift(Language); } }
        /// <summary>
        /// ChargesBEN, ChargesOUR, ChargesOURG and ChargesSHA each call their own getter, one text
        /// per option named. A new option needs a new property and a new getter, because nothing
        /// maps an option name to a text at run time here.
        /// </summary>
        internal static string ChargesBEN { get { return GetChargesBEN(Language); } }
        internal static string ChargesOUR { get { return GetChargesOUR(Language); } }
        internal static string ChargesOURG { get { return GetChargesOURG(Language); } }
        internal static string ChargesSHA { get { return GetChargesSHA(Language); } }
        /// <summary>
        /// Field_OptionF and Field_DefaultOption are plain labels read through their own getters,
        /// each using the Language current at the time of the read.
        /// </summary>
        internal static string Field_OptionF { get { return GetField_OptionF(Language); } }
        internal static string Field_DefaultOption { get { return GetField_DefaultOption(Language); } }
        /// <summary>
        /// The NameAndAddressCodes properties give one label per code name listed. Like every
        /// property here, each is recomputed from Language on every access instead of being cached
        /// in a field.
        /// </summary>
        internal static string NameAndAddressCodesAdditionalInformation { get { return GetNameAndAddressCodesAdditionalInformation(Language); } }
        internal static string NameAndAddressCodesAddress { get { return GetNameAndAddressCodesAddress(Language); } }
        internal static string NameAndAddressCodesBirthDate { get { return GetNameAndAddressCodesBirthDate(Language); } }
        internal static string NameAndAddressCodesBirthPlace { get { return GetNameAndAddressCodesBirthPlace(Language); } }
        internal static string NameAndAddressCodesCountryTown { get { return GetNameAndAddressCodesCountryTown(Language); } }
        internal static string NameAndAddressCodesCustomerIdentificationNumber { get { return GetNameAndAddressCodesCustomerIdentificationNumber(Language); } }
        internal static string NameAndAddressCodesName { get { return GetNameAndAddressCodesName(Language); } }
        internal static string NameAndAddressCodesNationalIdentityNumber { get { return GetNameAndAddressCodesNationalIdentityNumber(Language); } }
        /// <summary>
        /// Field_ChargeAcc calls its own getter and does not share text with Field_Charges.
        /// </summary>
        internal static string Field_ChargeAcc { get { return GetField_ChargeAcc(Language); } }
        /// <summary>
        /// AlronorMobileLoanType_Action and AlronorMobileLoanType_Overdraft return the labels for
        /// the two loan type names shown, each from its own getter.
        /// </summary>
        internal static string AlronorMobileLoanType_Action { get { return GetAlronorMobileLoanType_Action(Language); } }
        internal static string AlronorMobileLoanType_Overdraft { get { return GetAlronorMobileLoanType_Overdraft(Language); } }

        /// <summary>
        /// Push status labels, one per status name: enabled, disabled, inactive and turned off.
        /// These are four separate getters, so two statuses can show different texts even where
        /// their meanings are close.
        /// </summary>
        internal static string PushStatusIsEnabled { get { return GetPushStatusIsEnabled(Language); } }
        internal static string PushStatusIsDisabled { get { return GetPushStatusIsDisabled(Language); } }
        internal static string PushStatusIsInactive { get { return GetPushStatusIsInactive(Language); } }
        internal static string PushStatusIsTurnedOff { get { return GetPushStatusIsTurnedOff(Language); } }

        /// <summary>
        /// Account transaction type labels. Each WithCurrencyExchange or WithOtherAccount variant
        /// calls a getter of its own rather than building on the base type's text. Changing, for
        /// example, the Commission wording does not change CommissionWithCurrencyExchange.
        /// </summary>
        internal static string AccountTransactionTypeTransfer { get { return GetAccountTransactionTypeTransfer(Language); } }
        internal static string AccountTransactionTypeMiscellaneous { get { return GetAccountTransactionTypeMiscellaneous(Language); } }
        internal static string AccountTransactionTypeRepayment { get { return GetAccountTransactionTypeRepayment(Language); } }
        internal static string AccountTransactionTypeRevaluation { get { return GetAccountTransactionTypeRevaluation(Language); } }
        internal static string AccountTransactionTypeInterestCalculation { get { return GetAccountTransactionTypeInterestCalculation(Language); } }
        internal static string AccountTransactionTypeInterestCapitalization { get { return GetAccountTransactionTypeInterestCapitalization(Language); } }
        internal static string AccountTransactionTypeCurrencyExchange { get { return GetAccountTransactionTypeCurrencyExchange(Language); } }
        internal static string AccountTransactionTypeProvision { get { return GetAccountTransactionTypeProvision(Language); } }
        internal static string AccountTransactionTypeCommission { get { return GetAccountTransactionTypeCommission(Language); } }
        internal static string AccountTransactionTypeCommissionWithCurrencyExchange { get { return GetAccountTransactionTypeCommissionWithCurrencyExchange(Language); } }
        internal static string AccountTransactionTypePenalty { get { return GetAccountTransactionTypePenalty(Language); } }
        internal static string AccountTransactionTypePenaltyWithCurrencyExchange { get { return GetAccountTransactionTypePenaltyWithCurrencyExchange(Language); } }
        internal static string AccountTransactionTypeInterest { get { return GetAccountTransactionTypeInterest(Language); } }
        internal static string AccountTransactionTypeInterestWithCurrencyExchange { get { return GetAccountTransactionTypeInterestWithCurrencyExchange(Language); } }
        /// <summary>
        /// The three OverdraftRepayment labels are independent of AccountTransactionTypeRepayment
        /// above; each of the four calls a different getter.
        /// </summary>
        internal static string AccountTransactionTypeOverdraftRepayment { get { return GetAccountTransactionTypeOverdraftRepayment(Language); } }
        internal static string AccountTransactionTypeOverdraftRepaymentWithOtherAccount { get { return GetAccountTransactionTypeOverdraftRepaymentWithOtherAccount(Language); } }
        internal static string AccountTransactionTypeOverdraftRepaymentWithCurrencyExchange { get { return GetAccountTransactionTypeOverdraftRepaymentWithCurrencyExchange(Language); } }
        internal static string AccountTransactionTypeBalanceAdjustment { get { return GetAccountTransactionTypeBalanceAdjustment(Language); } }

        /// <summary>
        /// Credit receive method labels, one per method name (cash, card, account, attached card),
        /// each taken from its own getter.
        /// </summary>
        internal static string CreditReceiveMethodCash { get { return GetCreditReceiveMethodCash(Language); } }
        internal static string CreditReceiveMethodWithCard { get { return GetCreditReceiveMethodWithCard(Language); } }
        internal static string CreditReceiveMethodWithAccount { get { return GetCreditReceiveMethodWithAccount(Language); } }
        internal static string CreditReceiveMethodWithAttachedCard { get { return GetCreditReceiveMethodWithAttachedCard(Language); } }

        /// <summary>
        /// Labels for the three open credit file types named (contract, arbitrage, individual
        /// sheet).
        /// </summary>
        internal static string OpenCreditFileTypeContract { get { return GetOpenCreditFileTypeContract(Language); } }
        internal static string OpenCreditFileTypeArbitrage { get { return GetOpenCreditFileTypeArbitrage(Language); } }
        internal static string OpenCreditFileTypeIndividualSheet { get { return GetOpenCreditFileTypeIndividualSheet(Language); } }

        /// <summary>
        /// Field_IsSelfEmployed is a single label whose getter is evaluated against Language on
        /// every read.
        /// </summary>
        internal static string Field_IsSelfEmployed { get { return GetField_IsSelfEmployed(Language); } }

        /// <summary>
        /// Credit repayment labels. The overpayment principal and fee have separate amount and
        /// in-words labels, so the figure and its spelled-out form can carry different texts.
        /// </summary>
        internal static string Field_CreditRepayment_RepaymentType { get { return GetField_CreditRepayment_RepaymentType(Language); } }
        internal static string Field_CreditRepayment_Receiver { get { return GetField_CreditRepayment_Receiver(Language); } }
        internal static string Field_CreditRepayment_IsFullRepayment { get { return GetField_CreditRepayment_IsFullRepayment(Language); } }
        internal static string Field_CreditRepayment_OverpaymentPrincipal { get { return GetField_CreditRepayment_OverpaymentPrincipal(Language); } }
        internal static string Field_OverpaymentFee { get { return GetField_OverpaymentFee(Language); } }
        internal static string Field_OverpaymentPrincipalInWords { get { return GetField_OverpaymentPrincipalInWords(Language); } }
        internal static string Field_OverpaymentFeeInWords { get { return GetField_OverpaymentFeeInWords(Language); } }
        /// <summary>
        /// Field_AgreementScheduleRow_Total, LoanScheduledPayment and PrepaymentOfPrincipal each
        /// come from their own getter and are not built from the repayment labels above.
        /// </summary>
        internal static string Field_AgreementScheduleRow_Total { get { return GetField_AgreementScheduleRow_Total(Language); } }
        internal static string LoanScheduledPayment { get { return GetLoanScheduledPayment(Language); } }
        internal static string PrepaymentOfPrincipal { get { return GetPrepaymentOfPrincipal(Language); } }

        /// <summary>
        /// Multiple payment labels for the row list and its amount.
        /// </summary>
        internal static string Field_MultiplePayment_Rows { get { return GetField_MultiplePayment_Rows(Language); } }
        internal static string Field_MultiplePayment_Amount { get { return GetField_MultiplePayment_Amount(Language); } }

        /// <summary>
        /// Tax property type labels (realty, transport), followed by the two debt period labels
        /// that differ by whether the current month or the current year is included.
        /// </summary>
        internal static string TaxPropertyTypeRealty { get { return GetTaxPropertyTypeRealty(Language); } }
        internal static string TaxPropertyTypeTransport { get { return GetTaxPropertyTypeTransport(Language); } }
        internal static string PropertyTaxDebtPeriodIncludingCurrentMonth { get { return GetPropertyTaxDebtPeriodIncludingCurrentMonth(Language); } }
        internal static string PropertyTaxDebtPeriodIncludingCurrentYear { get { return GetPropertyTaxDebtPeriodIncludingCurrentYear(Language); } }

        /// <summary>
        /// Advanced payment credit payment labels, one per part named: combined, interest, penalty
        /// and principal. The combined text is read from its own getter, not concatenated from the
        /// other three.
        /// </summary>
        internal static string AdvancedPaymentCreditPaymentCombined { get { return GetAdvancedPaymentCreditPaymentCombined(Language); } }
        internal static string AdvancedPaymentCreditPaymentInterest { get { return GetAdvancedPaymentCreditPaymentInterest(Language); } }
        internal static string AdvancedPaymentCreditPaymentPenalty { get { return GetAdvancedPaymentCreditPaymentPenalty(Language); } }
        internal static string AdvancedPaymentCreditPaymentPrincipal { get { return GetAdvancedPaymentCreditPaymentPrincipal(Language); } }

        /// <summary>
        /// Advanced payment method labels for the no-account and to-account choices.
        /// </summary>
        internal static string AdvancedPaymentMethodNoAccount { get { return GetAdvancedPaymentMethodNoAccount(Language); } }
        internal static string AdvancedPaymentMethodToAccount { get { return GetAdvancedPaymentMethodToAccount(Language); } }

        /// <summary>
        /// AnonymousPayment and PublicPayment labels, each from its own getter.
        /// </summary>
        internal static string AnonymousPayment { get { return GetAnonymousPayment(Language); } }
        internal static string PublicPayment { get { return GetPublicPayment(Language); } }

        /// <summary>
        /// Card design and card type labels. Field_Name and Field_State are short general names but
        /// still call dedicated getters, so reusing them on other screens shares their wording with
        /// card design.
        /// </summary>
        internal static string Field_GlobalCardType { get { return GetField_GlobalCardType(Language); } }
        internal static string Field_ThemeId { get { return GetField_ThemeId(Language); } }
        internal static string Field_Image { get { return GetField_Image(Language); } }
        internal static string Field_SmallImage { get { return GetField_SmallImage(Language); } }
        internal static string Field_CardDesign_ProfileId { get { return GetField_CardDesign_ProfileId(Language); } }
        internal static string Field_CardDesign_Design { get { return GetField_CardDesign_Design(Language); } }
        internal static string Field_Name { get { return GetField_Name(Language); } }
        internal static string Field_CardDesignTheme_Title { get { return GetField_CardDesignTheme_Title(Language); } }
        internal static string Field_CardTypes { get { return GetField_CardTypes(Language); } }
        internal static string Field_IsDigital { get { return GetField_IsDigital(Language); } }
        internal static string Field_State { get { return GetField_State(Language); } }

        /// <summary>
        /// Bond issuance type labels and the purchase bond application document type label.
        /// </summary>
        internal static string BondIssuanceTypeNonInterestBearing { get { return GetBondIssuanceTypeNonInterestBearing(Language); } }
        internal static string BondIssuanceTypeInterestBearing { get { return GetBondIssuanceTypeInterestBearing(Language); } }
        internal static string DocumentTypePurchaseBondApplication { get { return GetDocumentTypePurchaseBondApplication(Language); } }

        /// <summary>
        /// Email, PhoneNumber and Address are read both directly and through the registration
        /// properties below, so their getters supply text for two names each.
        /// </summary>
        internal static string Email { get { return GetEmail(Language); } }
        internal static string PhoneNumber { get { return GetPhoneNumber(Language); } }
        internal static string Address { get { return GetAddress(Language); } }

        /// <summary>
        /// StatementDeliveryMethod is likewise shared with its registration alias below.
        /// </summary>
        internal static string StatementDeliveryMethod { get { return GetStatementDeliveryMethod(Language); } }
        /// <summary>
        /// The four registration properties have no getters of their own. They call GetAddress,
        /// GetPhoneNumber, GetEmail and GetStatementDeliveryMethod, so for any Language each
        /// returns the same text as Address, PhoneNumber, Email or StatementDeliveryMethod. Editing
        /// a shared getter changes both names at once; giving a registration field its own wording
        /// needs a new getter and a change here.
        /// </summary>
        internal static string RegistrationFieldAddress { get { return GetAddress(Language); } }
        internal static string RegistrationFieldPhoneNumber { get { return GetPhoneNumber(Language); } }
        internal static string RegistrationFieldEmail { get { return GetEmail(Language); } }
        internal static string RegistrationFieldStatementDeliveryMethod { get { return GetStatementDeliveryMethod(Language); } }
        /// <summary>
        /// Mail and Manually are single labels with their own getters, unrelated to the Email
        /// property above.
        /// </summary>
        internal static string Mail { get { return GetMail(Language); } }
        internal static string Manually { get { return GetManually(Language); } }

        /// <summary>
        /// Field_OpenAccountApplication_BranchCode is the one branch code label here, read through
        /// its own getter.
        /// </summary>
        internal static string Field_OpenAccountApplication_BranchCode { get { return GetField_OpenAccountApplication_BranchCode(Language); } }

        /// <summary>
        /// Account statement labels. Amount columns come in pairs, such as credit and debit, and
        /// those with the AMD suffix have separate getters, so every column header can be worded on
        /// its own.
        /// </summary>
        internal static string Field_AccountStatement_Currency { get { return GetField_AccountStatement_Currency(Language); } }
        internal static string Field_AccountStatement_OpeningBalance { get { return GetField_AccountStatement_OpeningBalance(Language); } }
        internal static string Field_AccountStatement_Type { get { return GetField_AccountStatement_Type(Language); } }
        internal static string Field_AccountStatement_Number { get { return GetField_AccountStatement_Number(Language); } }
        internal static string Field_AccountStatement_TaxCode { get { return GetField_AccountStatement_TaxCode(Language); } }
        internal static string Field_AccountStatement_OperationDate { get { return GetField_AccountStatement_OperationDate(Language); } }
        internal static string Field_AccountStatement_DocumentNumber { get { return GetField_AccountStatement_DocumentNumber(Language); } }
        internal static string Field_AccountStatement_OperationType { get { return GetField_AccountStatement_OperationType(Language); } }
        internal static string Field_AccountStatement_CorrespondentAccount { get { return GetField_AccountStatement_CorrespondentAccount(Language); } }
        internal static string Field_AccountStatement_CorrespondentName { get { return GetField_AccountStatement_CorrespondentName(Language); } }
        internal static string Field_AccountStatement_CreditAmount { get { return GetField_AccountStatement_CreditAmount(Language); } }
        internal static string Field_AccountStatement_DebitAmount { get { return GetField_AccountStatement_DebitAmount(Language); } }
        internal static string Field_AccountStatement_CreditAmountAMD { get { return GetField_AccountStatement_CreditAmountAMD(Language); } }
        internal static string Field_AccountStatement_DebitAmountAMD { get { return GetField_AccountStatement_DebitAmountAMD(Language); } }
        internal static string Field_AccountStatement_Comment { get { return GetField_AccountStatement_Comment(Language); } }
        /// <summary>
        /// Daily turnover and daily balance labels are distinct from
        /// Field_AccountStatement_Turnover and the closing and available balance labels that
        /// follow.
        /// </summary>
        internal static string Field_AccountStatement_DailyTurnover { get { return GetField_AccountStatement_DailyTurnover(Language); } }
        internal static string Field_AccountStatement_DailyBalance { get { return GetField_AccountStatement_DailyBalance(Language); } }
        internal static string Field_AccountStatement_Turnover { get { return GetField_AccountStatement_Turnover(Language); } }
        internal static string Field_AccountStatement_ClosingBalance { get { return GetField_AccountStatement_ClosingBalance(Language); } }
        internal static string Field_AccountStatement_AvailableBalance { get { return GetField_AccountStatement_AvailableBalance(Language); } }
        /// <summary>
        /// Contract, debt, interest and limit labels for credit-linked accounts. These continue the
        /// AccountStatement group and share its naming, but each still has its own getter.
        /// </summary>
        internal static string Field_AccountStatement_ContractAmount { get { return GetField_AccountStatement_ContractAmount(Language); } }
        internal static string Field_AccountStatement_UsedAmount { get { return GetField_AccountStatement_UsedAmount(Language); } }
        internal static string Field_AccountStatement_SigningDate { get { return GetField_AccountStatement_SigningDate(Language); } }
        internal static string Field_AccountStatement_RepaymentDate { get { return GetField_AccountStatement_RepaymentDate(Language); } }
        internal static string Field_AccountStatement_DebtAmount { get { return GetField_AccountStatement_DebtAmount(Language); } }
        internal static string Field_AccountStatement_DebtInterestAmount { get { return GetField_AccountStatement_DebtInterestAmount(Language); } }
        internal static string Field_AccountStatement_Amount { get { return GetField_AccountStatement_Amount(Language); } }
        internal static string Field_AccountStatement_Fine { get { return GetField_AccountStatement_Fine(Language); } }
        internal static string Field_AccountStatement_TotalDebt { get { return GetField_AccountStatement_TotalDebt(Language); } }
        internal static string Field_AccountStatement_AccountLimit { get { return GetField_AccountStatement_AccountLimit(Language); } }
        internal static string Field_AccountStatement_APR { get { return GetField_AccountStatement_APR(Language); } }
        internal static string Field_AccountStatement_Interest { get { return GetField_AccountStatement_Interest(Language); } }
        internal static string Field_AccountStatement_InterestAmount { get { return GetField_AccountStatement_InterestAmount(Language); } }
        internal static string Field_AccountStatement_FromBeginningOfYearInterestAmount { get { return GetField_AccountStatement_FromBeginningOfYearInterestAmount(Language); } }
        internal static string Field_AccountStatement_DayCount { get { return GetField_AccountStatement_DayCount(Language); } }

        /// <summary>
        /// Field_AccountStatement_OverviewAccountStatement is the heading of the account statement,
        /// kept apart from the column labels above.
        /// </summary>
        internal static string Field_AccountStatement_OverviewAccountStatement { get { return GetField_AccountStatement_OverviewAccountStatement(Language); } }

        /// <summary>
        /// Card statement labels, starting with the heading. Opening, closing and available balance
        /// use CardStatement getters rather than the AccountStatement ones, so the two statements
        /// can word them differently.
        /// </summary>
        internal static string Field_CardStatement_OverviewCardStatement { get { return GetField_CardStatement_OverviewCardStatement(Language); } }
        internal static string Field_CardStatement_Number { get { return GetField_CardStatement_Number(Language); } }
        internal static string Field_CardStatement_AccountNumber { get { return GetField_CardStatement_AccountNumber(Language); } }
        internal static string Field_CardStatement_Currency { get { return GetField_CardStatement_Currency(Language); } }
        internal static string Field_CardStatement_TaxCode { get { return GetField_CardStatement_TaxCode(Language); } }
        internal static string Field_CardStatement_SubCards { get { return GetField_CardStatement_SubCards(Language); } }
        internal static string Field_CardStatement_OpeningBalance { get { return GetField_CardStatement_OpeningBalance(Language); } }
        internal static string Field_CardStatement_PostingDate { get { return GetField_CardStatement_PostingDate(Language); } }
        internal static string Field_CardStatement_TransactionDate { get { return GetField_CardStatement_TransactionDate(Language); } }
        internal static string Field_CardStatement_BillingAmount { get { return GetField_CardStatement_BillingAmount(Language); } }
        internal static string Field_CardStatement_TransactionAmount { get { return GetField_CardStatement_TransactionAmount(Language); } }
        internal static string Field_CardStatement_Description { get { return GetField_CardStatement_Description(Language); } }
        /// <summary>
        /// The in and out transaction and turnover labels come in two pairs; each of the four reads
        /// its own getter.
        /// </summary>
        internal static string Field_CardStatement_InTransactions { get { return GetField_CardStatement_InTransactions(Language); } }
        internal static string Field_CardStatement_InTurnover { get { return GetField_CardStatement_InTurnover(Language); } }
        internal static string Field_CardStatement_OutTransactions { get { return GetField_CardStatement_OutTransactions(Language); } }
        internal static string Field_CardStatement_OutTurnover { get { return GetField_CardStatement_OutTurnover(Language); } }
        internal static string Field_CardStatement_ClosingBalance { get { return GetField_CardStatement_ClosingBalance(Language); } }
        internal static string Field_CardStatement_AvailableBalance { get { return GetField_CardStatement_AvailableBalance(Language); } }

        /// <summary>
        /// Agreement statement labels. This group opens with the deposit overview heading and ends
        /// with a separate credit overview heading, so one set of column labels serves both
        /// headings.
        /// </summary>
        internal static string Field_AgreementStatement_OverviewDepositStatement { get { return GetField_AgreementStatement_OverviewDepositStatement(Language); } }
        internal static string Field_AgreementStatement_ContractNo { get { return GetField_AgreementStatement_ContractNo(Language); } }
        internal static string Field_AgreementStatement_Currency { get { return GetField_AgreementStatement_Currency(Language); } }
        internal static string Field_AgreementStatement_OpeningBalance { get { return GetField_AgreementStatement_OpeningBalance(Language); } }
        internal static string Field_AgreementStatement_Principal { get { return GetField_AgreementStatement_Principal(Language); } }
        internal static string Field_AgreementStatement_Interest { get { return GetField_AgreementStatement_Interest(Language); } }
        internal static string Field_AgreementStatement_CommitmentFee { get { return GetField_AgreementStatement_CommitmentFee(Language); } }
        internal static string Field_AgreementStatement_BankRateInterest { get { return GetField_AgreementStatement_BankRateInterest(Language); } }
        /// <summary>
        /// Field_AgreementStatement_Penalty and Field_AgreementStatement_Penalty2 call different
        /// getters, so the two penalty rows can show distinct texts.
        /// </summary>
        internal static string Field_AgreementStatement_Penalty { get { return GetField_AgreementStatement_Penalty(Language); } }
        internal static string Field_AgreementStatement_Penalty2 { get { return GetField_AgreementStatement_Penalty2(Language); } }
        internal static string Field_AgreementStatement_Loss { get { return GetField_AgreementStatement_Loss(Language); } }
        internal static string Field_AgreementStatement_Transactions { get { return GetField_AgreementStatement_Transactions(Language); } }
        internal static string Field_AgreementStatement_OperationDate { get { return GetField_AgreementStatement_OperationDate(Language); } }
        internal static string Field_AgreementStatement_Amount { get { return GetField_AgreementStatement_Amount(Language); } }
        internal static string Field_AgreementStatement_Description { get { return GetField_AgreementStatement_Description(Language); } }
        internal static string Field_AgreementStatement_Totals { get { return GetField_AgreementStatement_Totals(Language); } }
        internal static string Field_AgreementStatement_AgreementTotalDescription { get { return GetField_AgreementStatement_AgreementTotalDescription(Language); } }
        internal static string Field_AgreementStatement_ClosingBalance { get { return GetField_AgreementStatement_ClosingBalance(Language); } }
        internal static string Field_AgreementStatement_OverviewCreditStatement { get { return GetField_AgreementStatement_OverviewCreditStatement(Language); } }

        /// <summary>
        /// Merchant statement labels, starting with the heading. The amount, fee and
        /// amount-without-fee columns each have their own getter, so their headers do not depend on
        /// one another.
        /// </summary>
        internal static string Field_MerchantTransaction_OverviewMerchantStatement { get { return GetField_MerchantTransaction_OverviewMerchantStatement(Language); } }
        internal static string Field_MerchantTransaction_OperationDate { get { return GetField_MerchantTransaction_OperationDate(Language); } }
        internal static string Field_MerchantTransaction_TransactionDate { get { return GetField_MerchantTransaction_TransactionDate(Language); } }
        internal static string Field_MerchantTransaction_TransactionDirection { get { return GetField_MerchantTransaction_TransactionDirection(Language); } }
        internal static string Field_MerchantTransaction_Currency { get { return GetField_MerchantTransaction_Currency(Language); } }
        internal static string Field_MerchantTransaction_Amount { get { return GetField_MerchantTransaction_Amount(Language); } }
        internal static string Field_MerchantTransaction_MerchantFee { get { return GetField_MerchantTransaction_MerchantFee(Language); } }
        internal static string Field_MerchantTransaction_AmountWithoutMerchantFee { get { return GetField_MerchantTransaction_AmountWithoutMerchantFee(Language); } }
        internal static string Field_MerchantTransaction_MerchantName { get { return GetField_MerchantTransaction_MerchantName(Language); } }
        internal static string Field_MerchantTransaction_CardNumber { get { return GetField_MerchantTransaction_CardNumber(Language); } }
        internal static string Field_MerchantTransaction_CardTypeName { get { return GetField_MerchantTransaction_CardTypeName(Language); } }
        internal static string Field_MerchantTransaction_CardBelongingType { get { return GetField_MerchantTransaction_CardBelongingType(Language); } }
        internal static string Field_MerchantTransaction_TransactionReferenceNumber { get { return GetField_MerchantTransaction_TransactionReferenceNumber(Language); } }
        internal static string Field_MerchantTransaction_TerminalId { get { return GetField_MerchantTransaction_TerminalId(Language); } }
        internal static string Field_MerchantTransaction_AuthorizationCode { get { return GetField_MerchantTransaction_AuthorizationCode(Language); } }

        /// <summary>
        /// Filter labels for merchant IDs, terminal IDs and transactions.
        /// </summary>
        internal static string Field_MerchantIds { get { return GetField_MerchantIds(Language); } }
        internal static string Field_TerminalIds { get { return GetField_TerminalIds(Language); } }
        internal static string Field_Transactions { get { return GetField_Transactions(Language); } }

        /// <summary>
        /// Labels for the three transaction info delivery choices: off, push notification and SMS.
        /// </summary>
        internal static string ReceiveTransactionInfoOff { get { return GetReceiveTransactionInfoOff(Language); } }
        internal static string ReceiveTransactionInfoViaPushNotification { get { return GetReceiveTransactionInfoViaPushNotification(Language); } }
        internal static string ReceiveTransactionInfoViaSms { get { return GetReceiveTransactionInfoViaSms(Language); } }

        /// <summary>
        /// SMS language choice labels. These are display texts read in the current Language, not
        /// the language the SMS itself is sent in.
        /// </summary>
        internal static string SmsLanguageArmenian { get { return GetSmsLanguageArmenian(Language); } }
        internal static string SmsLanguageArmenianLatinized { get { return GetSmsLanguageArmenianLatinized(Language); } }
        internal static string SmsLanguageEnglish { get { return GetSmsLanguageEnglish(Language); } }

        /// <summary>
        /// SMS format labels for the with-balance and without-balance choices.
        /// </summary>
        internal static string SmsFormatWithBalance { get { return GetSmsFormatWithBalance(Language); } }
        internal static string SmsFormatWithoutBalance { get { return GetSmsFormatWithoutBalance(Language); } }

        /// <summary>
        /// Abonent name and address labels, followed by the debt, prepayment and code labels, each
        /// read from its own getter.
        /// </summary>
        internal static string Field_AbonentName { get { return GetField_AbonentName(Language); } }
        internal static string Field_AbonentAddress { get { return GetField_AbonentAddress(Language); } }

        internal static string Field_Debt { get { return GetField_Debt(Language); } }
        internal static string Field_Prepayment { get { return GetField_Prepayment(Language); } }
        internal static string Field_AbonentCode { get { return GetField_AbonentCode(Language); } }
        internal static string Field_LocationCode { get { return GetField_LocationCode(Language); } }
        /// <summary>
        /// Field_ComDetails calls its own getter, which is evaluated against the Language current
        /// at the time of the read.
        /// </summary>
        internal static string Field_ComDetails { get { return GetField_ComDetails(Language); } }
        /// <summary>
        /// Memorial order labels. Like every property above, each one calls its getter with
        /// Language on every read and stores nothing, so the last of them behaves exactly like the
        /// first.
        /// </summary>
        internal static string Field_MemorialOrder_Base { get { return GetField_MemorialOrder_Base(Language); } }
        internal static string Field_MemorialOrder_ReceiverAccount { get { return GetField_MemorialOrder_ReceiverAccount(Language); } }
        internal static string Field_MemorialOrder_PayerAcc { get { return GetField_MemorialOrder_PayerAcc(Language); } }
        internal static string Field_MemorialOrder_PayerAddress { get { return GetField_MemorialOrder_PayerAddress(Language); } }
        internal static string Field_MemorialOrder_PayerId { get { return GetField_MemorialOrder_PayerId(Language); } }
    }
}
