namespace QuataVik.OnlineBanking.Common.Alronor;

/// <summary> Bank, Delivery </summary>
/// <remarks>DB value - BND_TO_STR] [dbo].[EVC_GiftCardReceivingType]</remarks>
public enum AlronorGiftCardReceivingType : byte
{
    /// <summary>
    /// Codes start at 1, so zero has no member.
    /// </summary>
    Bank = 1,
    Delivery = 2,
}
