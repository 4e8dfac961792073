/*
 * Exposes a long run of read-only internal string properties on the static partial Resources
 * class, and each one fetches its text when it is read rather than storing it. Every getter
 * follows the same path: it reads the static Language value at that moment, passes it to a method
 * with the same name plus a Get prefix, and returns that method's result unchanged. No property
 * here keeps any state, so the only state they share is Language, and any result depends on what
 * Language holds when the read happens. No call order is needed, except that Language should hold
 * the wanted value before a read.
 */
namespace QuataVik.OnlineBanking.Common.Resources
{
    internal static partial class Resources
    {
        /// <summary>
        /// Language is read again on every access and nothing is cached in this getter, so the
        /// result can change between reads. For example, a read, then a change to Language, then a
        /// second read passes two different values to GetField_MemorialOrder_PayerName.
        /// </summary>
        internal static string Field_MemorialOrder_PayerName
        {
            get
            {
                return GetField_MemorialOrder_PayerName(Language);
            }
        }
        /// <summary>
        /// There is no setter, so code in the assembly can only read this value. Different text can
        /// come only from a different Language value or from what
        /// GetField_MemorialOrder_ReceiverAddress returns for it.
        /// </summary>
        internal static string Field_MemorialOrder_ReceiverAddress
        {
            get
            {
                return GetField_MemorialOrder_ReceiverAddress(Language);
            }
        }
        /// <summary>
        /// Whatever GetField_MemorialOrder_ReceiverId returns, null included, reaches the caller as
        /// is. This getter adds no fallback, trimming or check, so callers that need a non-null
        /// label must handle that themselves.
        /// </summary>
        internal static string Field_MemorialOrder_ReceiverId
        {
            get
            {
                return GetField_MemorialOrder_ReceiverId(Language);
            }
        }
        /// <summary>
        /// Any exception thrown while reading Language or inside
        /// GetField_MemorialOrder_ReceiverName is not caught here. It passes straight out of the
        /// property getter to the code that read Field_MemorialOrder_ReceiverName.
        /// </summary>
        internal static string Field_MemorialOrder_ReceiverName
        {
            get
            {
                return GetField_MemorialOrder_ReceiverName(Language);
            }
        }
        /// <summary>
        /// This property and the three after it share the DocumentType prefix, and each calls its
        /// own Get method. Calls bind at compile time, so renaming a property or its method without
        /// the other breaks the build rather than failing at run time.
        /// </summary>
        internal static string DocumentTypeMemorialOrder
        {
            get
            {
                return GetDocumentTypeMemorialOrder(Language);
            }
        }
        internal static string DocumentTypeDepositPartialReductionApplication
        {
            get
            {
                return GetDocumentTypeDepositPartialReductionApplication(Language);
            }
        }
        internal static string DocumentTypeDepositTerminationApplication
        {
            get
            {
                return GetDocumentTypeDepositTerminationApplication(Language);
            }
        }
        internal static string DocumentTypeSignableFileDocument
        {
            get
            {
                return GetDocumentTypeSignableFileDocument(Language);
            }
        }
        /// <summary>
        /// The three UserSignatureMode properties are independent: none calls another. The order in
        /// which callers read them has no effect on the text each one returns for a given Language
        /// value.
        /// </summary>
        internal static string UserSignatureModeFingerprint
        {
            get
            {
                return GetUserSignatureModeFingerprint(Language);
            }
        }
        internal static string UserSignatureModePin
        {
            get
            {
                return GetUserSignatureModePin(Language);
            }
        }
        internal static string UserSignatureModeFaceId
        {
            get
            {
                return GetUserSignatureModeFaceId(Language);
            }
        }
        /// <summary>
        /// Field_AccountNumber has only the Field_ prefix and no sub-group. It still follows the
        /// same forwarding pattern, with Language passed unchanged to GetField_AccountNumber.
        /// </summary>
        internal static string Field_AccountNumber
        {
            get
            {
                return GetField_AccountNumber(Language);
            }
        }
        /// <summary>
        /// The two SystemType properties each make a separate call. If Language changes between
        /// reading the first and the second, the pair can come from two different Language values.
        /// </summary>
        internal static string SystemTypeCreditPlatform
        {
            get
            {
                return GetSystemTypeCreditPlatform(Language);
            }
        }
        internal static string SystemTypeCustomApplication
        {
            get
            {
                return GetSystemTypeCustomApplication(Language);
            }
        }
        /// <summary>
        /// The three DataUpdateType properties are plain forwarders. The property returns no value
        /// of its own when its Get method yields an empty string; that string comes back as is.
        /// </summary>
        internal static string DataUpdateTypeDisabled
        {
            get
            {
                return GetDataUpdateTypeDisabled(Language);
            }
        }
        internal static string DataUpdateTypeRemind
        {
            get
            {
                return GetDataUpdateTypeRemind(Language);
            }
        }
        internal static string DataUpdateTypeRequired
        {
            get
            {
                return GetDataUpdateTypeRequired(Language);
            }
        }
        /// <summary>
        /// Nine SignableFileState properties start here. Reading all nine in sequence makes nine
        /// separate calls, each reading Language anew, so a list built that way mixes values if
        /// Language changes part way through.
        /// </summary>
        internal static string SignableFileStateNew
        {
            get
            {
                return GetSignableFileStateNew(Language);
            }
        }
        /// <summary>
        /// SignableFileStateSentToClientForClient and SignableFileStateSentToClientForOperator
        /// differ only in their last word. Each calls its own Get method, and neither result is
        /// derived from the other here.
        /// </summary>
        internal static string SignableFileStateSentToClientForClient
        {
            get
            {
                return GetSignableFileStateSentToClientForClient(Language);
            }
        }
        internal static string SignableFileStateSentToClientForOperator
        {
            get
            {
                return GetSignableFileStateSentToClientForOperator(Language);
            }
        }
        internal static string SignableFileStateSentToOperator
        {
            get
            {
                return GetSignableFileStateSentToOperator(Language);
            }
        }
        internal static string SignableFileStateApproved
        {
            get
            {
                return GetSignableFileStateApproved(Language);
            }
        }
        internal static string SignableFileStateRejectedByOperator
        {
            get
            {
                return GetSignableFileStateRejectedByOperator(Language);
            }
        }
        internal static string SignableFileStateRejectedByClient
        {
            get
            {
                return GetSignableFileStateRejectedByClient(Language);
            }
        }
        internal static string SignableFileStateExpired
        {
            get
            {
                return GetSignableFileStateExpired(Language);
            }
        }
        internal static string SignableFileStateProblematic
        {
            get
            {
                return GetSignableFileStateProblematic(Language);
            }
        }
        /// <summary>
        /// Properties with the Field_SignableFile_ prefix are not all together in this class. The
        /// InitialUploadDate, SignedUploadDate, content, TypeId and OperatorName entries appear
        /// further down, so a search by prefix finds more than this block.
        /// </summary>
        internal static string Field_SignableFile_InitialFileName
        {
            get
            {
                return GetField_SignableFile_InitialFileName(Language);
            }
        }
        /// <summary>
        /// Five Field_FileSignature_ properties start here, from Identity through
        /// CertificateIsValid. Each passes Language to its own method and returns that text
        /// directly, with no formatting.
        /// </summary>
        internal static string Field_FileSignature_Identity
        {
            get
            {
                return GetField_FileSignature_Identity(Language);
            }
        }
        internal static string Field_FileSignature_Date
        {
            get
            {
                return GetField_FileSignature_Date(Language);
            }
        }
        /// <summary>
        /// The three IsValid properties (SignatureIsValid, TimeStampIsValid and CertificateIsValid)
        /// return label text only. No signature, time stamp or certificate is checked by reading
        /// them.
        /// </summary>
        internal static string Field_FileSignature_SignatureIsValid
        {
            get
            {
                return GetField_FileSignature_SignatureIsValid(Language);
            }
        }
        internal static string Field_FileSignature_TimeStampIsValid
        {
            get
            {
                return GetField_FileSignature_TimeStampIsValid(Language);
            }
        }
        internal static string Field_FileSignature_CertificateIsValid
        {
            get
            {
                return GetField_FileSignature_CertificateIsValid(Language);
            }
        }
        /// <summary>
        /// The initial and signed upload date labels are two separate properties. Changing the text
        /// for one through its Get method does not affect the other, because the getters share only
        /// Language.
        /// </summary>
        internal static string Field_SignableFile_InitialUploadDate
        {
            get
            {
                return GetField_SignableFile_InitialUploadDate(Language);
            }
        }
        internal static string Field_SignableFile_SignedUploadDate
        {
            get
            {
                return GetField_SignableFile_SignedUploadDate(Language);
            }
        }
        /// <summary>
        /// InitialContent and SignedContent follow the same one-call pattern. Reading either
        /// property returns a string from its Get method and does not touch any file data.
        /// </summary>
        internal static string Field_SignableFile_InitialContent
        {
            get
            {
                return GetField_SignableFile_InitialContent(Language);
            }
        }
        internal static string Field_SignableFile_SignedContent
        {
            get
            {
                return GetField_SignableFile_SignedContent(Language);
            }
        }
        /// <summary>
        /// The Alrabex labels keep that name exactly as written.
        /// </summary>
        internal static string Field_AlrabexSignableFileType_Description
        {
            get
            {
                return GetField_AlrabexSignableFileType_Description(Language);
            }
        }
        /// <summary>
        /// QueryParams, like the Description property above it, passes Language unchanged and
        /// returns the result directly. The value is label text and is not parsed as parameters
        /// here.
        /// </summary>
        internal static string Field_AlrabexSignableFileType_QueryParams
        {
            get
            {
                return GetField_AlrabexSignableFileType_QueryParams(Language);
            }
        }
        /// <summary>
        /// Field_SignableFile_TypeId sits between Alrabex entries, and
        /// Field_AlrabexSignableFileType_OperatorRoles appears near the end of the class. Position
        /// in this file has no effect on behaviour, because each getter stands alone.
        /// </summary>
        internal static string Field_SignableFile_TypeId
        {
            get
            {
                return GetField_SignableFile_TypeId(Language);
            }
        }
        internal static string Field_AlrabexSignableFileType_ClassId
        {
            get
            {
                return GetField_AlrabexSignableFileType_ClassId(Language);
            }
        }
        /// <summary>
        /// Six BankQuestion properties start here. Callers that list them build the list
        /// themselves, because this class gives no collection or index over the group.
        /// </summary>
        internal static string BankQuestionAccount
        {
            get
            {
                return GetBankQuestionAccount(Language);
            }
        }
        internal static string BankQuestionCreditAgreement
        {
            get
            {
                return GetBankQuestionCreditAgreement(Language);
            }
        }
        internal static string BankQuestionDepositAgreement
        {
            get
            {
                return GetBankQuestionDepositAgreement(Language);
            }
        }
        internal static string BankQuestionCard
        {
            get
            {
                return GetBankQuestionCard(Language);
            }
        }
        internal static string BankQuestionSocialCard
        {
            get
            {
                return GetBankQuestionSocialCard(Language);
            }
        }
        internal static string BankQuestionTaxCode
        {
            get
            {
                return GetBankQuestionTaxCode(Language);
            }
        }
        /// <summary>
        /// UsernamePolicy and UsernamePolicySimple call two distinct Get methods. The simple form
        /// is not cut or derived from the full one in this getter, so the two texts are kept apart.
        /// </summary>
        internal static string UsernamePolicy
        {
            get
            {
                return GetUsernamePolicy(Language);
            }
        }
        internal static string UsernamePolicySimple
        {
            get
            {
                return GetUsernamePolicySimple(Language);
            }
        }
        /// <summary>
        /// Field_ClientCode and Field_ClientName are separate forwarders. A caller that needs both
        /// makes two calls, each reading Language on its own.
        /// </summary>
        internal static string Field_ClientCode
        {
            get
            {
                return GetField_ClientCode(Language);
            }
        }
        internal static string Field_ClientName
        {
            get
            {
                return GetField_ClientName(Language);
            }
        }
        /// <summary>
        /// OperatorName belongs to the Field_SignableFile_ names but sits apart from them. It still
        /// passes the current Language to GetField_SignableFile_OperatorName and nothing more.
        /// </summary>
        internal static string Field_SignableFile_OperatorName
        {
            get
            {
                return GetField_SignableFile_OperatorName(Language);
            }
        }
        /// <summary>
        /// Six InterestPayPeriod properties follow, and their order here is neither alphabetical
        /// nor by length of period. Because each getter is independent, moving them would change
        /// nothing at run time.
        /// </summary>
        internal static string InterestPayPeriodHalfYearly
        {
            get
            {
                return GetInterestPayPeriodHalfYearly(Language);
            }
        }
        internal static string InterestPayPeriodMonthly
        {
            get
            {
                return GetInterestPayPeriodMonthly(Language);
            }
        }
        internal static string InterestPayPeriodQuarterly
        {
            get
            {
                return GetInterestPayPeriodQuarterly(Language);
            }
        }
        internal static string InterestPayPeriodStartOfTerm
        {
            get
            {
                return GetInterestPayPeriodStartOfTerm(Language);
            }
        }
        internal static string InterestPayPeriodEndOfTerm
        {
            get
            {
                return GetInterestPayPeriodEndOfTerm(Language);
            }
        }
        internal static string InterestPayPeriodYearly
        {
            get
            {
                return GetInterestPayPeriodYearly(Language);
            }
        }
        /// <summary>
        /// Field_MultipleCommunal_Rows returns a single label string like every property here. The
        /// Rows in its name does not mean that rows or a collection are returned.
        /// </summary>
        internal static string Field_MultipleCommunal_Rows
        {
            get
            {
                return GetField_MultipleCommunal_Rows(Language);
            }
        }
        /// <summary>
        /// Five Field_CreditRepaymentWithAttachedCard_ properties start here. IsFullRepayment
        /// returns label text, not a boolean, and no repayment state is read.
        /// </summary>
        internal static string Field_CreditRepaymentWithAttachedCard_RepaymentType
        {
            get
            {
                return GetField_CreditRepaymentWithAttachedCard_RepaymentType(Language);
            }
        }
        internal static string Field_CreditRepaymentWithAttachedCard_Receiver
        {
            get
            {
                return GetField_CreditRepaymentWithAttachedCard_Receiver(Language);
            }
        }
        internal static string Field_CreditRepaymentWithAttachedCard_IsFullRepayment
        {
            get
            {
                return GetField_CreditRepaymentWithAttachedCard_IsFullRepayment(Language);
            }
        }
        internal static string Field_CreditRepaymentWithAttachedCard_OverpaymentPrincipal
        {
            get
            {
                return GetField_CreditRepaymentWithAttachedCard_OverpaymentPrincipal(Language);
            }
        }
        internal static string Field_CreditRepaymentWithAttachedCard_CardNumber
        {
            get
            {
                return GetField_CreditRepaymentWithAttachedCard_CardNumber(Language);
            }
        }
        /// <summary>
        /// Fifteen Field_ForeignPaymentRus_ properties run from PayerAddress to AdditionalInfo6.
        /// Names such as ReceiverINN, ReceiverKPP and ReceiverBankBIC stay exactly as declared,
        /// since callers bind to them by exact, case-sensitive name.
        /// </summary>
        internal static string Field_ForeignPaymentRus_PayerAddress
        {
            get
            {
                return GetField_ForeignPaymentRus_PayerAddress(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_PayerCity
        {
            get
            {
                return GetField_ForeignPaymentRus_PayerCity(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_PayerCountry
        {
            get
            {
                return GetField_ForeignPaymentRus_PayerCountry(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_ReceiverAddress
        {
            get
            {
                return GetField_ForeignPaymentRus_ReceiverAddress(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_ReceiverCountry
        {
            get
            {
                return GetField_ForeignPaymentRus_ReceiverCountry(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_ReceiverINN
        {
            get
            {
                return GetField_ForeignPaymentRus_ReceiverINN(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_ReceiverKPP
        {
            get
            {
                return GetField_ForeignPaymentRus_ReceiverKPP(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_ReceiverBankBIC
        {
            get
            {
                return GetField_ForeignPaymentRus_ReceiverBankBIC(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_IntermediaryBankBIC
        {
            get
            {
                return GetField_ForeignPaymentRus_IntermediaryBankBIC(Language);
            }
        }
        /// <summary>
        /// AdditionalInfo and AdditionalInfo2 to AdditionalInfo6 are six separate properties. The
        /// number is part of each name and is not an argument, so a seventh entry would need its
        /// own new property and Get method pair.
        /// </summary>
        internal static string Field_ForeignPaymentRus_AdditionalInfo
        {
            get
            {
                return GetField_ForeignPaymentRus_AdditionalInfo(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_AdditionalInfo2
        {
            get
            {
                return GetField_ForeignPaymentRus_AdditionalInfo2(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_AdditionalInfo3
        {
            get
            {
                return GetField_ForeignPaymentRus_AdditionalInfo3(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_AdditionalInfo4
        {
            get
            {
                return GetField_ForeignPaymentRus_AdditionalInfo4(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_AdditionalInfo5
        {
            get
            {
                return GetField_ForeignPaymentRus_AdditionalInfo5(Language);
            }
        }
        internal static string Field_ForeignPaymentRus_AdditionalInfo6
        {
            get
            {
                return GetField_ForeignPaymentRus_AdditionalInfo6(Language);
            }
        }
        /// <summary>
        /// The balance and turnover labels from here through
        /// DebitTurnoverOfDebitAccountMinusCreditTurnover are nine plain forwarders. They return
        /// text only; no balance or amount is read.
        /// </summary>
        internal static string DebitAccountPositiveBalance
        {
            get
            {
                return GetDebitAccountPositiveBalance(Language);
            }
        }
        internal static string DebitAccountNegativeBalance
        {
            get
            {
                return GetDebitAccountNegativeBalance(Language);
            }
        }
        internal static string CreditAccountPositiveBalance
        {
            get
            {
                return GetCreditAccountPositiveBalance(Language);
            }
        }
        internal static string CreditAccountNegativeBalance
        {
            get
            {
                return GetCreditAccountNegativeBalance(Language);
            }
        }
        internal static string MinimumOfPositiveBalances
        {
            get
            {
                return GetMinimumOfPositiveBalances(Language);
            }
        }
        internal static string CreditTurnoverOfDebitAccount
        {
            get
            {
                return GetCreditTurnoverOfDebitAccount(Language);
            }
        }
        /// <summary>
        /// The Minus in this name describes only which label is fetched. The getter does no
        /// subtraction and passes Language straight to
        /// GetCreditTurnoverOfDebitAccountMinusDebitTurnover.
        /// </summary>
        internal static string CreditTurnoverOfDebitAccountMinusDebitTurnover
        {
            get
            {
                return GetCreditTurnoverOfDebitAccountMinusDebitTurnover(Language);
            }
        }
        internal static string DebitTurnoverOfDebitAccount
        {
            get
            {
                return GetDebitTurnoverOfDebitAccount(Language);
            }
        }
        internal static string DebitTurnoverOfDebitAccountMinusCreditTurnover
        {
            get
            {
                return GetDebitTurnoverOfDebitAccountMinusCreditTurnover(Language);
            }
        }
        /// <summary>
        /// FixedAmount and DebtAmount have no group prefix. They follow the same pattern, with one
        /// Get call per read and the result returned unchanged.
        /// </summary>
        internal static string FixedAmount
        {
            get
            {
                return GetFixedAmount(Language);
            }
        }
        internal static string DebtAmount
        {
            get
            {
                return GetDebtAmount(Language);
            }
        }
        internal static string Field_UtilityCode
        {
            get
            {
                return GetField_UtilityCode(Language);
            }
        }
        internal static string Field_Comments
        {
            get
            {
                return GetField_Comments(Language);
            }
        }
        internal static string Field_FileName
        {
            get
            {
                return GetField_FileName(Language);
            }
        }
        /// <summary>
        /// Sixteen DocumentOperation properties start here, from NotSet through SignatureIgnored.
        /// Each has its own Get method, so adding a new operation label means adding both a
        /// property and a matching method that takes the Language value.
        /// </summary>
        internal static string DocumentOperationNotSet
        {
            get
            {
                return GetDocumentOperationNotSet(Language);
            }
        }
        internal static string DocumentOperationCreated
        {
            get
            {
                return GetDocumentOperationCreated(Language);
            }
        }
        internal static string DocumentOperationEdited
        {
            get
            {
                return GetDocumentOperationEdited(Language);
            }
        }
        internal static string DocumentOperationSigned
        {
            get
            {
                return GetDocumentOperationSigned(Language);
            }
        }
        /// <summary>
        /// SignedByFirst, SignedBySecond and SignedByThird are three fixed properties, not one
        /// property with an index. A fourth signer label could not be reached through these without
        /// a new property.
        /// </summary>
        internal static string DocumentOperationSignedByFirst
        {
            get
            {
                return GetDocumentOperationSignedByFirst(Language);
            }
        }
        internal static string DocumentOperationSignedBySecond
        {
            get
            {
                return GetDocumentOperationSignedBySecond(Language);
            }
        }
        internal static string DocumentOperationSignedByThird
        {
            get
            {
                return GetDocumentOperationSignedByThird(Language);
            }
        }
        internal static string DocumentOperationSent
        {
            get
            {
                return GetDocumentOperationSent(Language);
            }
        }
        internal static string DocumentOperationSentToEdit
        {
            get
            {
                return GetDocumentOperationSentToEdit(Language);
            }
        }
        internal static string DocumentOperationConfirmed
        {
            get
            {
                return GetDocumentOperationConfirmed(Language);
            }
        }
        internal static string DocumentOperationRefused
        {
            get
            {
                return GetDocumentOperationRefused(Language);
            }
        }
        internal static string DocumentOperationCanceled
        {
            get
            {
                return GetDocumentOperationCanceled(Language);
            }
        }
        internal static string DocumentOperationConfirmedCommissionChange
        {
            get
            {
                return GetDocumentOperationConfirmedCommissionChange(Language);
            }
        }
        /// <summary>
        /// The three Signature properties (Queued, Failed and Ignored) are separate from the
        /// DocumentSignQueue status properties further down. They call different Get methods, so
        /// similar words can map to different text.
        /// </summary>
        internal static string DocumentOperationSignatureQueued
        {
            get
            {
                return GetDocumentOperationSignatureQueued(Language);
            }
        }
        internal static string DocumentOperationSignatureFailed
        {
            get
            {
                return GetDocumentOperationSignatureFailed(Language);
            }
        }
        internal static string DocumentOperationSignatureIgnored
        {
            get
            {
                return GetDocumentOperationSignatureIgnored(Language);
            }
        }
        internal static string Field_CurrencyCredit
        {
            get
            {
                return GetField_CurrencyCredit(Language);
            }
        }
        /// <summary>
        /// Field_AbonentID ends in ID, while many other names here end in Id. Because C# names are
        /// case-sensitive, callers must use this exact spelling.
        /// </summary>
        internal static string Field_AbonentID
        {
            get
            {
                return GetField_AbonentID(Language);
            }
        }
        internal static string Field_AbonentType
       {
            get
            {
                return GetField_AbonentType(Language);
            }
       }
        internal static string Field_AccountType
        {
            get
            {
                return GetField_AccountType(Language);
            }
        }
        internal static string Field_Goal
        {
            get
            {
                return GetField_Goal(Language);
            }
        }
        /// <summary>
        /// Field_CardDesign and Field_CardDesignId are two distinct properties with their own Get
        /// methods. Reading one never falls back to the other.
        /// </summary>
        internal static string Field_CardDesign
        {
            get
            {
                return GetField_CardDesign(Language);
            }
        }
        internal static string Field_CardTypeId
        {
            get
            {
                return GetField_CardTypeId(Language);
            }
        }
        internal static string Field_CardDesignId
        {
            get
            {
                return GetField_CardDesignId(Language);
            }
        }
        /// <summary>
        /// The three TaxPropertyType properties each return the text of a single call.
        /// Field_TaxPropertyType, further down, is a separate label with its own Get method.
        /// </summary>
        internal static string TaxPropertyTypeGarbageCollection
        {
            get
            {
                return GetTaxPropertyTypeGarbageCollection(Language);
            }
        }
        internal static string TaxPropertyTypeLand
        {
            get
            {
                return GetTaxPropertyTypeLand(Language);
            }
        }
        internal static string TaxPropertyTypeWaterTransport
        {
            get
            {
                return GetTaxPropertyTypeWaterTransport(Language);
            }
        }
        internal static string Field_RoadPolicePayment_ViolationTaskId
        {
            get
            {
                return GetField_RoadPolicePayment_ViolationTaskId(Language);
            }
        }
        /// <summary>
        /// PeriodicityMonthsDays is its own property and is not built by joining PeriodicityMonths
        /// and PeriodicityDays. Each of the three makes exactly one call.
        /// </summary>
        internal static string PeriodicityDays
        {
            get
            {
                return GetPeriodicityDays(Language);
            }
        }
        internal static string PeriodicityMonths
        {
            get
            {
                return GetPeriodicityMonths(Language);
            }
        }
        internal static string PeriodicityMonthsDays
        {
            get
            {
                return GetPeriodicityMonthsDays(Language);
            }
        }
        /// <summary>
        /// DocumentSignQueueRowStatus has five entries and DocumentSignQueueStatus, just below, has
        /// four. Names that share a word, such as the two Started properties, call different Get
        /// methods and so may return different text.
        /// </summary>
        internal static string DocumentSignQueueRowStatusNew
        {
            get
            {
                return GetDocumentSignQueueRowStatusNew(Language);
            }
        }
        internal static string DocumentSignQueueRowStatusStarted
        {
            get
            {
                return GetDocumentSignQueueRowStatusStarted(Language);
            }
        }
        internal static string DocumentSignQueueRowStatusSigned
        {
            get
            {
                return GetDocumentSignQueueRowStatusSigned(Language);
            }
        }
        internal static string DocumentSignQueueRowStatusSignFailed
        {
            get
            {
                return GetDocumentSignQueueRowStatusSignFailed(Language);
            }
        }
        internal static string DocumentSignQueueRowStatusIgnored
        {
            get
            {
                return GetDocumentSignQueueRowStatusIgnored(Language);
            }
        }
        /// <summary>
        /// The DocumentSignQueueStatus set runs from Created to Failed. The row status set above
        /// uses SignFailed where this one uses Failed, so a mapping between the two must name each
        /// property exactly.
        /// </summary>
        internal static string DocumentSignQueueStatusCreated
        {
            get
            {
                return GetDocumentSignQueueStatusCreated(Language);
            }
        }
        internal static string DocumentSignQueueStatusStarted
        {
            get
            {
                return GetDocumentSignQueueStatusStarted(Language);
            }
        }
        internal static string DocumentSignQueueStatusSucceeded
        {
            get
            {
                return GetDocumentSignQueueStatusSucceeded(Language);
            }
        }
        internal static string DocumentSignQueueStatusFailed
        {
            get
            {
                return GetDocumentSignQueueStatusFailed(Language);
            }
        }
        /// <summary>
        /// Seven Field_OpenDepositApplication_ properties start here. The two Is-prefixed ones
        /// return label text only; they do not read or report any deposit setting.
        /// </summary>
        internal static string Field_OpenDepositApplication_IsDepositTermExtendable
        {
            get
            {
                return GetField_OpenDepositApplication_IsDepositTermExtendable(Language);
            }
        }
        internal static string Field_OpenDepositApplication_IsDepositCapitalizable
        {
            get
            {
                return GetField_OpenDepositApplication_IsDepositCapitalizable(Language);
            }
        }
        internal static string Field_OpenDepositApplication_Date
        {
            get
            {
                return GetField_OpenDepositApplication_Date(Language);
            }
        }
        internal static string Field_OpenDepositApplication_Duration
        {
            get
            {
                return GetField_OpenDepositApplication_Duration(Language);
            }
        }
        /// <summary>
        /// Duration, DurationDays and DurationMonths are three separate labels. None of them
        /// computes a duration, and each reads Language on its own.
        /// </summary>
        internal static string Field_OpenDepositApplication_DurationDays
        {
            get
            {
                return GetField_OpenDepositApplication_DurationDays(Language);
            }
        }
        internal static string Field_OpenDepositApplication_DurationMonths
        {
            get
            {
                return GetField_OpenDepositApplication_DurationMonths(Language);
            }
        }
        internal static string Field_OpenDepositApplication_MaturityDate
        {
            get
            {
                return GetField_OpenDepositApplication_MaturityDate(Language);
            }
        }
        internal static string Field_DepositTemplateCode
        {
            get
            {
                return GetField_DepositTemplateCode(Language);
            }
        }
        internal static string Field_DepositTemplateName
        {
            get
            {
                return GetField_DepositTemplateName(Language);
            }
        }
        internal static string Field_FixedRate
        {
            get
            {
                return GetField_FixedRate(Language);
            }
        }
        internal static string Field_PercentAccount
        {
            get
            {
                return GetField_PercentAccount(Language);
            }
        }
        internal static string Field_TaxAmount
        {
            get
            {
                return GetField_TaxAmount(Language);
            }
        }
        internal static string Field_Info
        {
            get
            {
                return GetField_Info(Language);
            }
        }
        internal static string Field_LastUpdateDate
        {
            get
            {
                return GetField_LastUpdateDate(Language);
            }
        }
        internal static string Field_Year
        {
            get
            {
                return GetField_Year(Language);
            }
        }
        internal static string Field_TaxDebtId
        {
            get
            {
                return GetField_TaxDebtId(Language);
            }
        }
        internal static string Field_IsJoint
        {
            get
            {
                return GetField_IsJoint(Language);
            }
        }
        internal static string Field_PropertyOwner 
        {
            get
            {
                return GetField_PropertyOwner(Language);
            }
        }
        internal static string Field_BankAccount
        {
            get
            {
                return GetField_BankAccount(Language);
            }
        }
        /// <summary>
        /// The three Rows properties for property, real estate and vehicle tax return single
        /// strings. Field_TaxPayment_Rows and Field_GarbageCollectionPayment_Rows, further down,
        /// are separate labels and not aliases of these.
        /// </summary>
        internal static string Field_PropertyTaxPayment_Rows
        {
            get
            {
                return GetField_PropertyTaxPayment_Rows(Language);
            }
        }
        internal static string Field_RealEstateTaxPayment_Rows
        {
            get
            {
                return GetField_RealEstateTaxPayment_Rows(Language);
            }
        }
        internal static string Field_VehicleTaxPayment_Rows
        {
            get
            {
                return GetField_VehicleTaxPayment_Rows(Language);
            }
        }
        internal static string Field_PropertyTaxDebtPeriod
        {
            get
            {
                return GetField_PropertyTaxDebtPeriod(Language);
            }
        }
        internal static string Field_PropertyTaxOwnerLegalStatus
        {
            get
            {
                return GetField_PropertyTaxOwnerLegalStatus(Language);
            }
        }
        internal static string Field_PropertyType
        {
            get
            {
                return GetField_PropertyType(Language);
            }
        }
        internal static string Field_PropertySearchMethod
        {
            get
            {
                return GetField_PropertySearchMethod(Language);
            }
        }
        internal static string Field_VehicleLicensePlateNumber
        {
            get
            {
                return GetField_VehicleLicensePlateNumber(Language);
            }
        }
        internal static string Field_VehicleRegistrationCertificateNumber
        {
            get
            {
                return GetField_VehicleRegistrationCertificateNumber(Language);
            }
        }
        internal static string Field_PropertyTaxCode
        {
            get
            {
                return GetField_PropertyTaxCode(Language);
            }
        }
        internal static string Field_Share
        {
            get
            {
                return GetField_Share(Language);
            }
        }
        internal static string Field_Overpay
        {
            get
            {
                return GetField_Overpay(Language);
            }
        }
        internal static string Field_TaxPaymentType
        {
            get
            {
                return GetField_TaxPaymentType(Language);
            }
        }
        /// <summary>
        /// TaxPaymentTypeDebt and TaxPaymentTypeFine sit next to Field_TaxPaymentType, but each of
        /// the three has its own Get call. None is composed from another.
        /// </summary>
        internal static string TaxPaymentTypeDebt
        {
            get
            {
                return GetTaxPaymentTypeDebt(Language);
            }
        }
        internal static string TaxPaymentTypeFine
        {
            get
            {
                return GetTaxPaymentTypeFine(Language);
            }
        }

        /// <summary>
        /// Field_IsDepositReplenishable uses the Field_ prefix without a document-type segment. It
        /// behaves like every other getter here, with one call and the result returned unchanged.
        /// </summary>
        internal static string Field_IsDepositReplenishable
        {
            get
            {
                return GetField_IsDepositReplenishable(Language);
            }
        }
        /// <summary>
        /// Five Field_CompulsoryEnforcementPayment_ properties start here. RequestedAmount and
        /// ChargeAmount return label text, not amounts, so no number is parsed or formatted.
        /// </summary>
        internal static string Field_CompulsoryEnforcementPayment_IdentificationDocumentNumber
        {
            get
            {
                return GetField_CompulsoryEnforcementPayment_IdentificationDocumentNumber(Language);
            }
        }
        internal static string Field_CompulsoryEnforcementPayment_DebtorName
        {
            get
            {
                return GetField_CompulsoryEnforcementPayment_DebtorName(Language);
            }
        }
        internal static string Field_CompulsoryEnforcementPayment_PlaintiffName
        {
            get
            {
                return GetField_CompulsoryEnforcementPayment_PlaintiffName(Language);
            }
        }
        internal static string Field_CompulsoryEnforcementPayment_RequestedAmount
        {
            get
            {
                return GetField_CompulsoryEnforcementPayment_RequestedAmount(Language);
            }
        }
        internal static string Field_CompulsoryEnforcementPayment_ChargeAmount
        {
            get
            {
                return GetField_CompulsoryEnforcementPayment_ChargeAmount(Language);
            }
        }
        /// <summary>
        /// Field_ReceiverContactData and the two Field_ContactTransfer_ properties after it are
        /// separate forwarders. An empty or null result from any of their Get methods passes
        /// through unchanged.
        /// </summary>
        internal static string Field_ReceiverContactData 
        {
            get
            {
                return GetField_ReceiverContactData(Language);
            }
        }
        internal static string Field_ContactTransfer_Receiver
        {
            get
            {
                return GetField_ContactTransfer_Receiver(Language);
            }
        }
        internal static string Field_ContactTransfer_ReceiverBank
        {
            get
            {
                return GetField_ContactTransfer_ReceiverBank(Language);
            }
        }
        internal static string Field_TaxPayment_Rows
        {
            get
            {
                return GetField_TaxPayment_Rows(Language);
            }
        }
        internal static string Field_GarbageCollectionPayment_Rows
        {
            get
            {
                return GetField_GarbageCollectionPayment_Rows(Language);
            }
        }
        internal static string Field_TaxPropertyType
        {
            get
            {
                return GetField_TaxPropertyType(Language);
            }
        }
        internal static string Field_TaxPropertyId
        {
            get
            {
                return GetField_TaxPropertyId(Language);
            }
        }
        internal static string Field_TaxPayerName
        {
            get
            {
                return GetField_TaxPayerName(Language);
            }
        }
        internal static string Field_TaxPayerAddress
        {
            get
            {
                return GetField_TaxPayerAddress(Language);
            }
        }
        internal static string Field_TaxPayment_Amount
        {
            get
            {
                return GetField_TaxPayment_Amount(Language);
            }
        }
        internal static string Field_GarbageCollectionPayment_Amount
        {
            get
            {
                return GetField_GarbageCollectionPayment_Amount(Language);
            }
        }
        /// <summary>
        /// Five Field_CashOutByPhone_ properties start here. WithdrawalCode and ExpirationDate
        /// return only the label strings, and no code or date is produced or checked.
        /// </summary>
        internal static string Field_CashOutByPhone_ReceiverMobileNumber
        {
            get
            {
                return GetField_CashOutByPhone_ReceiverMobileNumber(Language);
            }
        }
        internal static string Field_CashOutByPhone_PayerAcc
        {
            get
            {
                return GetField_CashOutByPhone_PayerAcc(Language);
            }
        }
        internal static string Field_CashOutByPhone_Amount
        {
            get
            {
                return GetField_CashOutByPhone_Amount(Language);
            }
        }
        internal static string Field_CashOutByPhone_WithdrawalCode
        {
            get
            {
                return GetField_CashOutByPhone_WithdrawalCode(Language);
            }
        }
        internal static string Field_CashOutByPhone_ExpirationDate
        {
            get
            {
                return GetField_CashOutByPhone_ExpirationDate(Language);
            }
        }
        /// <summary>
        /// The four Field_PurchaseBondApplication_ properties each make a single call. BondsCount
        /// returns text, not a count.
        /// </summary>
        internal static string Field_PurchaseBondApplication_PayerName
        {
            get
            {
                return GetField_PurchaseBondApplication_PayerName(Language);
            }
        }
        internal static string Field_PurchaseBondApplication_PayerBank
        {
            get
            {
                return GetField_PurchaseBondApplication_PayerBank(Language);
            }
        }
        internal static string Field_PurchaseBondApplication_IssuanceNumber
        {
            get
            {
                return GetField_PurchaseBondApplication_IssuanceNumber(Language);
            }
        }
        internal static string Field_PurchaseBondApplication_BondsCount
        {
            get
            {
                return GetField_PurchaseBondApplication_BondsCount(Language);
            }
        }
        internal static string Field_MerchantTransaction_TokenPan
        {
            get
            {
                return GetField_MerchantTransaction_TokenPan(Language);
            }
        }
        /// <summary>
        /// The opening and closing balance labels and their date labels are four separate
        /// properties. The AMD-suffixed statement labels below are distinct names with their own
        /// Get methods.
        /// </summary>
        internal static string Field_ClosingBalance
        {
            get
            {
                return GetField_ClosingBalance(Language);
            }
        }
        internal static string Field_ClosingBalanceDate
        {
            get
            {
                return GetField_ClosingBalanceDate(Language);
            }
        }
        internal static string Field_OpeningBalance
        {
            get
            {
                return GetField_OpeningBalance(Language);
            }
        }
        internal static string Field_OpeningBalanceDate
        {
            get
            {
                return GetField_OpeningBalanceDate(Language);
            }
        }
        internal static string Field_AccountStatement_CreditTurnover
        {
            get
            {
                return GetField_AccountStatement_CreditTurnover(Language);
            }
        }
        /// <summary>
        /// Each AMD-suffixed property has its own Get method, separate from the one for the name
        /// without the suffix. Reading Field_AccountStatement_CreditTurnoverAMD never calls
        /// GetField_AccountStatement_CreditTurnover.
        /// </summary>
        internal static string Field_AccountStatement_CreditTurnoverAMD
        {
            get
            {
                return GetField_AccountStatement_CreditTurnoverAMD(Language);
            }
        }
        internal static string Field_AccountStatement_DebitTurnover
        {
            get
            {
                return GetField_AccountStatement_DebitTurnover(Language);
            }
        }
        internal static string Field_AccountStatement_DebitTurnoverAMD
        {
            get
            {
                return GetField_AccountStatement_DebitTurnoverAMD(Language);
            }
        }
        internal static string Field_AccountStatement_OpeningBalanceAMD
        {
            get
            {
                return GetField_AccountStatement_OpeningBalanceAMD(Language);
            }
        }
        /// <summary>
        /// Ten Field_CashWithdrawalApplication_ properties start here. IsReceiverAnotherClient
        /// returns label text only, so reading it decides nothing about the receiver.
        /// </summary>
        internal static string Field_CashWithdrawalApplication_WithdrawalDate
        {
            get
            {
                return GetField_CashWithdrawalApplication_WithdrawalDate(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_BranchName
        {
            get
            {
                return GetField_CashWithdrawalApplication_BranchName(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_IsReceiverAnotherClient
        {
            get
            {
                return GetField_CashWithdrawalApplication_IsReceiverAnotherClient(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_Receiver
        {
            get
            {
                return GetField_CashWithdrawalApplication_Receiver(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_ReceiverLastName
        {
            get
            {
                return GetField_CashWithdrawalApplication_ReceiverLastName(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_ReceiverPassportNum
        {
            get
            {
                return GetField_CashWithdrawalApplication_ReceiverPassportNum(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_ReceiverPassportAuthority
        {
            get
            {
                return GetField_CashWithdrawalApplication_ReceiverPassportAuthority(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_ReceiverIdentificationDocumentType
        {
            get
            {
                return GetField_CashWithdrawalApplication_ReceiverIdentificationDocumentType(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_ReceiverPassportDateOfIssue
        {
            get
            {
                return GetField_CashWithdrawalApplication_ReceiverPassportDateOfIssue(Language);
            }
        }
        internal static string Field_CashWithdrawalApplication_ReceiverPassportExpirationDate
        {
            get
            {
                return GetField_CashWithdrawalApplication_ReceiverPassportExpirationDate(Language);
            }
        }
        /// <summary>
        /// The Field_ForeignPayment_ properties here have no Rus segment and are separate from the
        /// Field_ForeignPaymentRus_ set above. TransferAdditionalInfo does not share a Get method
        /// with AdditionalInfo.
        /// </summary>
        internal static string Field_ForeignPayment_TransferAdditionalInfo
        {
            get
            {
                return GetField_ForeignPayment_TransferAdditionalInfo(Language);
            }
        }
        internal static string Field_ForeignPayment_ReceivingAmount
        {
            get
            {
                return GetField_ForeignPayment_ReceivingAmount(Language);
            }
        }
        internal static string Field_ForeignPayment_ReceivingCurrency
        {
            get
            {
                return GetField_ForeignPayment_ReceivingCurrency(Language);
            }
        }
        internal static string Field_DocumentName
        {
            get
            {
                return GetField_DocumentName(Language);
            }
        }
        /// <summary>
        /// The two SecurityProviderRefreshType properties return text for each name only. No
        /// security provider is contacted by reading them.
        /// </summary>
        internal static string SecurityProviderRefreshTypeWithOtp
        {
            get
            {
                return GetSecurityProviderRefreshTypeWithOtp(Language);
            }
        }
        internal static string SecurityProviderRefreshTypeWithBiometric
        {
            get
            {
                return GetSecurityProviderRefreshTypeWithBiometric(Language);
            }
        }
        internal static string Field_ThirdPartyPassportOrTaxCode
        {
            get
            {
                return GetField_ThirdPartyPassportOrTaxCode(Language);
            }
        }
        internal static string Field_VehicleUseTypeId
        {
            get
            {
                return GetField_VehicleUseTypeId(Language);
            }
        }
        internal static string Field_InsuranceStartDate
        {
            get
            {
                return GetField_InsuranceStartDate(Language);
            }
        }
        internal static string Field_InsuranceDuration
        {
            get
            {
                return GetField_InsuranceDuration(Language);
            }
        }
        /// <summary>
        /// The three Field_AswaContract properties keep that name exactly as declared. Each passes
        /// Language to its own Get method.
        /// </summary>
        internal static string Field_AswaContractMobile
        {
             get
            {
                return GetField_AswaContractMobile(Language);
            }
        }
        internal static string Field_AswaContractEmail
        {
            get
            {
                return GetField_AswaContractEmail(Language);
            }
        }
        internal static string Field_AswaContractDefaultAccount
        {
            get
            {
                return GetField_AswaContractDefaultAccount(Language);
            }
        }
        internal static string Field_InsuranceCompanyId
        {
            get
            {
                return GetField_InsuranceCompanyId(Language);
            }
        }
        internal static string Field_AlrabexSignableFileType_OperatorRoles
        {
            get
            {
                return GetField_AlrabexSignableFileType_OperatorRoles(Language);
            }
        }
        /// <summary>
        /// Four WorkerInstanceStatus properties start here. They return text only; reading one does
        /// not query the state of any worker.
        /// </summary>
        internal static string WorkerInstanceStatusRunning
        {
            get
            {
                return GetWorkerInstanceStatusRunning(Language);
            }
        }
        internal static string WorkerInstanceStatusStoppedUnexpectedly
        {
            get
            {
                return GetWorkerInstanceStatusStoppedUnexpectedly(Language);
            }
        }
        internal static string WorkerInstanceStatusStoppedGracefully
        {
           get
            {
                return GetWorkerInstanceStatusStoppedGracefully(Language);
            }
        }
        internal static string WorkerInstanceStatusUnknown
        {
            get
            {
                return GetWorkerInstanceStatusUnknown(Language);
            }
        }
        /// <summary>
        /// This DocumentType property is declared apart from the other DocumentType entries near
        /// the top of the class. Its position has no effect, since it forwards Language like the
        /// rest.
        /// </summary>
        internal static string DocumentTypeCreditLineDisbursementApplication
        {
            get
            {
                return GetDocumentTypeCreditLineDisbursementApplication(Language);
            }
        }
        /// <summary>
        /// The two Field_AdvancedLocalPayment_ properties end the class part and keep the same
        /// pattern. A new label added here needs a matching Get method that takes the Language
        /// value, or the class will not compile.
        /// </summary>
        internal static string Field_AdvancedLocalPayment_CreditPaymentType
        {
            get
            {
                return GetField_AdvancedLocalPayment_CreditPaymentType(Language);
            }
        }
        internal static string Field_AdvancedLocalPayment_AdditionalInfo
        {
            get
            {
                return GetField_AdvancedLocalPayment_AdditionalInfo(Language);
            }
        }
    }
}
