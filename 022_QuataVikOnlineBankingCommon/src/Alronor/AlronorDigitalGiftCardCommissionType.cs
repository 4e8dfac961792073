namespace QuataVik.OnlineBanking.Common.Alronor;

/// <summary>
/// DB value - [EVC_DGC_BND_TO_STR] [dbo].[EVC_DigitalGiftCardCommissionType]
/// </summary>
public enum AlronorDigitalGiftCardCommissionType : byte
{
    /// <summary>
    /// Codes start at 1, so zero has no member.
    /// </summary>
    Fixed = 1,
    
    Percent = 2,
}
