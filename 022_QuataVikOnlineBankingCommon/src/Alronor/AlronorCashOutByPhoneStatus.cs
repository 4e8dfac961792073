/*
 * Cash-out-by-phone statuses stored as a byte; New is 0 and the rest count up implicitly, so
 * Canceled is 7.
 */
namespace QuataVik.OnlineBanking.Common.Alronor
{
    /// <summary>
    /// DB value - [EVC_BND_TO_STR] [dbo].[EVC_CashOutByPhoneStatus]
    /// </summary>
    public enum AlronorCashOutByPhoneStatus : byte
    {
        New = 0,
        
        Ready,
        
        Error,
        
        InProcess,
        
        Problem,
        
        Success,
        
        Expired,
        
        Canceled
    }
}
