/*
 * Holds transfer system codes: one is a digit and the other a single Armenian letter, which is not
 * ASCII.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class InternationalTransferSystemType
{
    public const string SWIFT = "5";
    public const string VISA = "Վ";
}
