/*
 * Holds string codes for a client's partnership role, with single-digit strings for partner and
 * agent.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class ClientPartnershipStatus
{
    public const string NotSet = "";
    public const string Partner = "1";
    public const string Agent = "2";
}
