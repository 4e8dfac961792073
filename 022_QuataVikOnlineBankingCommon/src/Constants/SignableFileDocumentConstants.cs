/*
 * Holds one fixed six-character document number string for signable file documents.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class SignableFileDocumentConstants
    {
        public const string DocumentNumber = "000000";
    }
}
