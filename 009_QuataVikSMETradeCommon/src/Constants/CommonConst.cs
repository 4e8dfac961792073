namespace QuataVik.SME.Trade.Common;

public static class CommonConst
{
    /// <summary>
    /// The kind of account a T-account statement covers.
    /// </summary>
    public enum AccountingsTypes : short
    {
        Part = 1,
        Cash = 2,
        Bank = 3,
        Bonus = 4
    }
}
