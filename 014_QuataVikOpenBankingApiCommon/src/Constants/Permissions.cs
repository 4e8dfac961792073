/*
 * Defines permission strings in verb:resource form: a lowercase verb (view, create, edit, delete
 * or sign), a colon, then a camelCase resource. Each of the 29 members has a member of the same
 * name in Policy, but the texts differ. ViewAccounts is "view:accounts" here and "ViewAccounts"
 * there, so the two classes cannot stand in for each other.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class Permissions
    {
        public const string ViewAccounts = "view:accounts";
        public const string ViewCards = "view:cards";
        public const string ViewAccountBalances = "view:accountBalances";
        /// <summary>
        /// The resource part of this value and of ViewCardTransfer repeats the verb, as
        /// "viewCardBalance" and "viewCardTransfer". Any exact comparison must use these literals
        /// rather than a string built from verb plus resource.
        /// </summary>
        public const string ViewCardBalance = "view:viewCardBalance";
        public const string ViewAccountTransactions = "view:accountTransactions";
        public const string ViewBonds = "view:bonds";
        public const string ViewCredits = "view:credits";
        public const string ViewDeposits = "view:deposits";
        public const string ViewMerchants = "view:merchants";
        public const string ViewPurchasedSecurities = "view:purchasedSecurities";
        public const string ViewDocuments = "view:documents";
        public const string DeleteDocument = "delete:document";
        public const string SignDocument = "sign:document";
        public const string GroupSignDocument = "sign:documentGroup";
        public const string CreateBudgetaryPayment = "create:budgetaryPayment";
        public const string EditBudgetaryPayment = "edit:budgetaryPayment";
        public const string ViewBudgetaryPayment = "view:budgetaryPayment";
        public const string CreateCancelRequest = "create:cancelRequest";
        public const string EditCancelRequest = "edit:cancelRequest";
        public const string ViewCancelRequest = "view:cancelRequest";
        public const string CreateLocalPayment = "create:localPayment";
        public const string EditLocalPayment = "edit:localPayment";
        public const string ViewLocalPayment = "view:localPayment";
        public const string CreateMultiplePayment = "create:multiplePayment";
        public const string EditMultiplePayment = "edit:multiplePayment";
        public const string ViewMultiplePayment = "view:multiplePayment";
        public const string CreateCardTransfer = "create:cardTransfer";
        public const string EditCardTransfer = "edit:cardTransfer";
        public const string ViewCardTransfer = "view:viewCardTransfer";
    }
}
