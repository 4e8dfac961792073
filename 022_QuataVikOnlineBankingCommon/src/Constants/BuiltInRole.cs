/*
 * Holds the code of the single built-in role, the uppercase string ADMIN.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class BuiltInRole
{
    public const string Administrator = "ADMIN";
}
