/*
 * Two-character QR payment status codes with the same values as ArCaP2POnlineStatus: "--" pending,
 * 1x processed, 0x cancelled.
 */
namespace QuataVik.OnlineBanking.Common;

public static class QrPaymentOnlineStatus
{
    public const string Pending = "--";
    public const string ProcessedAutomatically = "11";
    public const string ProcessedManually = "12";
    public const string CancelledAutomatically = "01";
    public const string CancelledManually = "02";
}
