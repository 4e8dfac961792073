namespace QuataVik.OnlineBanking.Common.Alronor;

/// <summary> DB value - [BND_TO_STR].[EVC_MobileLoanType] </summary>
public enum AlronorMobileLoanType : byte
{
    NotSet = 0,

    /// <summary>
    /// The sparse codes 1, 3 and 14 match stored values, and the gaps between them are not members.
    /// </summary>
    Action = 1,

    Overdraft = 3,

    DepositLoan = 14
}
