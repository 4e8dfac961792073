/*
 * Holds payment and transfer kinds, each equal to its member name through nameof, so renaming a
 * member changes the stored value.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CustomizationTypes
{
    public const string OtherSystem = nameof(OtherSystem);
    public const string LocalPayment = nameof(LocalPayment);
    public const string BudgetaryPayment = nameof(BudgetaryPayment);
    public const string ForeignPayment = nameof(ForeignPayment);
    public const string CardTransfer = nameof(CardTransfer);
}
