namespace QuataVik.OnlineBanking.Common.Alronor;

/// <summary> DB value - [BND_TO_STR].[EVC_MobileLoanDurationType] </summary>
public enum AlronorMobileLoanDurationType : byte
{
    /// <summary>
    /// Zero is NotSet; Months is 1 and Days is 2.
    /// </summary>
    NotSet = 0,

    Months,
    
    Days
}
