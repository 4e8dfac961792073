/*
 * Holds single-letter document category codes, with U for unknown and G for a package of payments.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class DocumentCategory
{
    public const string Payment = "P";
    public const string Request = "R";
    public const string Application = "A";
    public const string PaymentsPackage = "G";
    public const string Unknown = "U";
}
