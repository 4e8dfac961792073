/*
 * Holds the two-letter document type codes as string constants and tags most of them with
 * attributes that carry a category, flags such as IsOnlyAmd and IsDetailsVisible, and receiver
 * masks. The static helpers turn a code back into that metadata with reflection: they scan the
 * class's public static fields, take the first one whose value equals the code, and read an
 * attribute from it. No state is shared and no call order is needed. Each lookup rescans the
 * fields, so adding a constant with its attributes is enough for every helper to see it.
 */
using System;
using System.Linq;
using System.Reflection;
using QuataVik.OnlineBanking.Common.Attributes;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class DocumentTypes
    {
        #region account payment

        /// <summary>
        /// Codes must stay unique across the class. Every helper takes the first field whose value
        /// equals the code, and GetFields gives no guaranteed order, so with a duplicate it would
        /// be unpredictable which field's attributes apply.
        /// </summary>
        [AccountPayment]
        [OldDocument]
        [NewDocument]
        public const string LocalPayment = "PO";

        [AccountPayment(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string GoalAccountCloseApplication = "GA";

        [AccountPayment(ReceiverIdMask = "", ReceiverNameMask = "")]
        [OldDocument]
        [NewDocument]
        public const string MultiplePayment = "MP";

        [AccountPayment]
        [OldDocument]
        [NewDocument]
        public const string ForeignPayment = "PF";

        [AccountPayment]
        [OldDocument]
        [NewDocument]
        public const string ForeignPaymentRus = "PR";

        /// <summary>
        /// Because IsOnlyAmd is set on this attribute, IsOnlyAmd("CP") returns true.
        /// </summary>
        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string CommunalPayment = "CP";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string MultipleCommunal = "MC";

        /// <summary>
        /// NewDocument here is given the ModelName "LocalPayment", which is the name of the PO
        /// constant.
        /// </summary>
        [AccountPayment]
        [OldDocument]
        [NewDocument(ModelName = "LocalPayment")]
        public const string CurrencyConversion = "CC";

        [AccountPayment(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string CreditRepayment = "CR";

        /// <summary>
        /// Tagged with AttachedCardPayment rather than AccountPayment. IsOnlyAmd reads only
        /// AccountPaymentAttribute and its subclasses.
        /// </summary>
        [AttachedCardPayment(IsAvailableForBank = false, IsAvailableForCreditOrganization = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string CreditRepaymentWithAttachedCard = "RA";

        [AccountPayment(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string DepositAttraction = "DA";

        [CancellationRequest]
        [OldDocument]
        [NewDocument]
        public const string CancelRequestApplication = "RC";

        [AccountPayment(ReceiverIdMask = "")]
        [OldDocument]
        [NewDocument]
        public const string MemorialOrder = "MO";

        #endregion


        #region application

        [Application(IsCustomDocument = true, IsDetailsVisible = false)]
        [OldDocument]
        public const string AlronorGetLoanApplication = "EL";

        [Application(IsCustomDocument = true, IsDetailsVisible = false)]
        [OldDocument]
        public const string AlronorGetMobileLoanApplication = "EM";

        [Application(IsCustomDocument = true, IsDetailsVisible = false)]
        [OldDocument]
        public const string FentevexLoanApplication = "AA";

        [Application(IsCustomDocument = true, IsDetailsVisible = false)]
        [OldDocument]
        public const string AlronorGiftCardApplication = "EG";

        [Application(IsCustomDocument = true, IsDetailsVisible = false)]
        [OldDocument]
        public const string AlronorDigitalGiftCardApplication = "ED";

        [Application(IsCustomDocument = true, IsDetailsVisible = false)]
        [OldDocument]
        public const string AlronorGetBondApplication = "EB";

        [Application(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string OpenAccountApplication = "OA";

        [Application]
        [NewDocument]
        public const string CloseAccountApplication = "AC";

        [Application(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string OpenDepositApplication = "OD";

        [Application( IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string PurchaseBondApplication = "PB";

        [Application(IsAvailableForBank = true, IsAvailableForCreditOrganization = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string OpenCreditApplication = "OC";

        [Application(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string OpenDigitalCardApplication = "DC";

        /// <summary>
        /// Carries no attributes, so both mask helpers return null and IsOnlyAmd returns false for
        /// "AS". GetName reads no attributes.
        /// </summary>
        public const string QuataVikApplication = "AS";

        #endregion application

        #region other documents

        [AccountPayment]
        [OldDocument]
        [NewDocument]
        public const string PassportPayment = "PP";

        [Application]
        [OldDocument]
        [NewDocument]
        public const string CashWithdrawalApplication = "CW";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string TaxPayment = "TP";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string GarbageCollectionPayment = "GC";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string PropertyTaxPayment = "PT";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string VehicleTaxPayment = "VT";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string RealEstateTaxPayment = "RT";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [NewDocument]
        [OldDocument]
        public const string GarbageCollectionTaxPayment = "GP";

        [AccountPayment(IsOnlyAmd = true)]
        [OldDocument]
        [NewDocument]
        public const string BudgetaryPayment = "BP";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string RoadPolicePayment = "RP";

        [Application(IsAvailableForCreditOrganization = true)]
        [OldDocument]
        [NewDocument]
        public const string CustomizedApplication = "CA";

        [AccountPayment]
        [OldDocument]
        public const string PaymentsPackage = "DP";

        #endregion

        #region other documents based on Paymen Order

        [AccountPayment(IsOnlyAmd = true)]
        [OldDocument]
        [NewDocument]
        public const string CreditRepaymentViaPartnerPayment = "AP";

        [AccountPayment(IsOnlyAmd = true)]
        [OldDocument]
        [NewDocument]
        public const string FriendCreditRepayment = "FC";

        /// <summary>
        /// IsMaskDependsOnDocumentState is set, so the "***" masks are returned for CT in every
        /// state except DocumentState.Confirmed, where both mask helpers return null.
        /// </summary>
        [AccountPayment(ReceiverIdMask = "***", ReceiverNameMask = "***", IsMaskDependsOnDocumentState = true)]
        [OldDocument]
        [NewDocument]
        public const string ContactTransfer = "CT";

        [AccountPayment(IsOnlyAmd = true, ReceiverNameMask = "***", IsMaskDependsOnDocumentState = true)]
        [OldDocument]
        [NewDocument]
        public const string ArCaPayTransfer = "AT";

        [AccountPayment]
        [OldDocument]
        [NewDocument]
        public const string AdvancedLocalPayment = "AL";

        /// <summary>
        /// For TC, and also for AT, MaskReceiverName returns null before any attribute is read when
        /// the name passed in already contains '*'.
        /// </summary>
        [AccountPayment(ReceiverNameMask = "***", IsMaskDependsOnDocumentState = true)]
        [OldDocument]
        [NewDocument]
        public const string CardTransfer = "TC";

        [AttachedCardPayment(IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string AccountReplenishment = "AR";

        [AccountPayment(IsOnlyAmd = true, ReceiverIdMask = "", ReceiverNameMask = "", IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string CashOutByPhone = "CM";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string CompulsoryEnforcementPayment = "CE";

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [OldDocument]
        [NewDocument]
        public const string AswaPayment = "AW";

        #endregion

        #region Deposit operations

        [Application]
        [NewDocument]
        public const string DepositPartialReductionApplication = "DR";

        [Application]
        [NewDocument]
        public const string DepositTerminationApplication = "DT";

        #endregion

        #region other

        [DocumentType(IsDetailsVisible = false)]
        [NewDocument]
        public const string SignableFileDocument = "SF";

        #endregion

        [Application]
        [NewDocument]
        public const string CreditLineDisbursementApplication = "CD";

        #region QR Payment

        [AccountPayment(IsOnlyAmd = true, IsDetailsVisible = false)]
        [NewDocument]
        public const string QrPayment = "QP";

        #endregion

        /// <summary>
        /// Finds the public constant whose value equals the code and reads its category from any
        /// attribute derived from DocumentTypeBaseAttribute. An unknown code, or a constant with no
        /// such attribute (for example QuataVikApplication), yields NotSet instead of throwing.
        /// </summary>
        public static DocumentCategories GetCategory(string documentType)
        {
            // GetFields with Static|Public also returns const fields. The string cast holds
            // because every public static field in this class is a string const. A null or unknown
            // code matches no field, so field stays null.
            var field = typeof(DocumentTypes).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .FirstOrDefault(x => (string)x.GetValue(null) == documentType);

            // The null-conditional keeps an unknown code from throwing: attribute becomes null and
            // the NotSet branch is taken. GetCustomAttribute<T> also matches subclasses of T.
            var attribute = field?.GetCustomAttribute<DocumentTypeBaseAttribute>();

            if (attribute == null)
            {
                return DocumentCategories.NotSet;
            }

            return attribute.Category;
        }

        public static bool IsOnlyAmd(string documentType)
        {
            // This is the same field lookup as GetCategory, but only an AccountPaymentAttribute or
            // a subclass of it counts, and any other outcome returns false. Example: "TP" finds
            // TaxPayment, whose attribute sets IsOnlyAmd, so the result is true.
            var field = typeof(DocumentTypes).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
               .FirstOrDefault(x => (string)x.GetValue(null) == documentType);

            var attribute = field?.GetCustomAttribute<AccountPaymentAttribute>();

            return attribute != null && attribute.IsOnlyAmd;
        }

        public static string GetName(string documentType)
        {
            // Unlike the other helpers, this compares field values with the result of
            // Utility.Decode.GetDocumentGeneralType(documentType), which is called once per field,
            // rather than with the code itself. It returns the constant's field name, for example
            // "LocalPayment" when that call yields "PO". A value that matches no constant raises
            // NotSupportedException instead of returning null.
            var field = typeof(DocumentTypes).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .FirstOrDefault(x => (string)x.GetValue(null) == Utility.Decode.GetDocumentGeneralType(documentType));

            if (field == null)
            {
                throw new NotSupportedException();
            }

            return field.Name;
        }

        /// <summary>
        /// Returns receiver account mask for specific document type.
        /// </summary>
        public static string MaskReceiverId(string documentType, QuataVik.OnlineBanking.Common.Enums.DocumentState state)
        {
            var field = typeof(DocumentTypes).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .FirstOrDefault(x => (string)x.GetValue(null) == documentType);

            var attribute = field?.GetCustomAttribute<DocumentTypeBaseAttribute>();

            // State matters only for types whose attribute sets IsMaskDependsOnDocumentState: for
            // those, a Confirmed document gets null. Every other tagged type returns its
            // ReceiverIdMask whatever the state, and an unknown or untagged code gets null.
            if (attribute == null || (attribute.IsMaskDependsOnDocumentState && state == DocumentState.Confirmed))
            {
                return null;
            }

            return attribute.ReceiverIdMask;
        }

        /// <summary>
        /// Returns receiver name mask for specific document type.
        /// </summary>
        public static string MaskReceiverName(string documentType, QuataVik.OnlineBanking.Common.Enums.DocumentState state, string name)
        {
            //For non-mask payments and 'Transfer by Card' payments without mask.
            if (documentType == CardTransfer || documentType == ArCaPayTransfer)
            {
                // The name is read only for TC and AT. For those two types, a name that already
                // contains '*' returns null at once, without the attribute lookup.
                if (name.Contains("*"))
                {
                    return null;
                }
            }

            var field = typeof(DocumentTypes).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .FirstOrDefault(x => (string)x.GetValue(null) == documentType);

            var attribute = field?.GetCustomAttribute<DocumentTypeBaseAttribute>();

            // Example: "AT" with the name "Anna" in a non-Confirmed state passes the '*' check,
            // finds ArCaPayTransfer and returns "***". The same call with the state Confirmed
            // returns null.
            if (attribute == null || (attribute.IsMaskDependsOnDocumentState && state == DocumentState.Confirmed))
            {
                return null;
            }

            return attribute.ReceiverNameMask;
        }
    }
}
