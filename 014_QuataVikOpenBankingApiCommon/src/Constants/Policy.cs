/*
 * Names policies as strings. Every member except DeleteDocument uses nameof, so its value equals
 * its name: CreateLocalPayment is "CreateLocalPayment", and renaming such a member changes the
 * policy text. The member list matches Permissions one for one in name and order, so each policy
 * has a permission of the same member name.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class Policy
    {
        public const string ViewAccounts = nameof(ViewAccounts);
        public const string ViewCards = nameof(ViewCards);
        public const string ViewAccountBalances = nameof(ViewAccountBalances);
        public const string ViewCardBalance = nameof(ViewCardBalance);
        public const string ViewAccountTransactions = nameof(ViewAccountTransactions);
        public const string ViewBonds = nameof(ViewBonds);
        public const string ViewCredits = nameof(ViewCredits);
        public const string ViewDeposits = nameof(ViewDeposits);
        public const string ViewMerchants = nameof(ViewMerchants);
        public const string ViewPurchasedSecurities = nameof(ViewPurchasedSecurities);
        public const string ViewDocuments = nameof(ViewDocuments);
        /// <summary>
        /// This value is a literal, not nameof, so renaming the member leaves the text
        /// "DeletesDocumentt" unchanged. Code that looks up this policy must use that exact text,
        /// which differs from the member name.
        /// </summary>
        public const string DeleteDocument = "DeletesDocumentt";
        public const string SignDocument = nameof(SignDocument);
        public const string GroupSignDocument = nameof(GroupSignDocument);
        public const string CreateBudgetaryPayment = nameof(CreateBudgetaryPayment);
        public const string EditBudgetaryPayment = nameof(EditBudgetaryPayment);
        public const string ViewBudgetaryPayment = nameof(ViewBudgetaryPayment);
        public const string CreateCancelRequest = nameof(CreateCancelRequest);
        public const string EditCancelRequest = nameof(EditCancelRequest);
        public const string ViewCancelRequest = nameof(ViewCancelRequest);
        public const string CreateLocalPayment = nameof(CreateLocalPayment);
        public const string EditLocalPayment = nameof(EditLocalPayment);
        public const string ViewLocalPayment = nameof(ViewLocalPayment);
        public const string CreateMultiplePayment = nameof(CreateMultiplePayment);
        public const string EditMultiplePayment = nameof(EditMultiplePayment);
        public const string ViewMultiplePayment = nameof(ViewMultiplePayment);
        public const string CreateCardTransfer = nameof(CreateCardTransfer);
        public const string EditCardTransfer = nameof(EditCardTransfer);
        public const string ViewCardTransfer = nameof(ViewCardTransfer);
    }
}
