/*
 * ArCaP2P status codes: "--" is pending; first digit 1 means processed and 0 cancelled; second
 * digit 1 means automatic and 2 manual.
 */
namespace QuataVik.OnlineBanking.Common;

public static class ArCaP2POnlineStatus
{
    public const string Pending = "--";
    public const string ProcessedAutomatically = "11";
    public const string ProcessedManually = "12";
    public const string CancelledAutomatically = "01";
    public const string CancelledManually = "02";
}
