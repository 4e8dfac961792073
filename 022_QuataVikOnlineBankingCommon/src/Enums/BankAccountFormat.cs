/*
 * Format of a bank account number. General is 0 and so is the default; the other format is 1.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum BankAccountFormat : byte
    {
        General = 0,
        Hsbc = 1
    }
}
