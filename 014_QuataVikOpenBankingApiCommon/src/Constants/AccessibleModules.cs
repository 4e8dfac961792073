/*
 * Declares module names as string constants built with nameof, so each value is exactly its
 * member's name: Accounts holds "Accounts" and CardTransfer holds "CardTransfer". Renaming a
 * member therefore changes the stored text too. Because these are const fields, other assemblies
 * that read them keep the old text until they are recompiled.
 */
namespace QuataVik.OpenBanking.Api.Common.Constants
{
    public static class AccessibleModules
    {
        public const string Accounts = nameof(Accounts);
        public const string Cards = nameof(Cards);
        public const string AccountBalances = nameof(AccountBalances);
        public const string AccountTransactions = nameof(AccountTransactions);
        public const string Bonds = nameof(Bonds);
        public const string Credits = nameof(Credits);
        public const string Deposits = nameof(Deposits);
        public const string Merchants = nameof(Merchants);
        public const string PurchasedSecurities = nameof(PurchasedSecurities);
        public const string Documents = nameof(Documents);
        public const string DeleteDocument = nameof(DeleteDocument);
        public const string EditDocument = nameof(EditDocument);
        public const string SignDocument = nameof(SignDocument);
        public const string GroupSignDocument = nameof(GroupSignDocument);
        public const string BudgetaryPayment = nameof(BudgetaryPayment);
        public const string CancelRequest = nameof(CancelRequest);
        public const string LocalPayment = nameof(LocalPayment);
        public const string MultiplePayment = nameof(MultiplePayment);
        public const string CardTransfer = nameof(CardTransfer);
    }
}
