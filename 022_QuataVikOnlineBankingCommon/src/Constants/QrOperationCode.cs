/*
 * Codes for the operations a QR code can start, numbered "AS01" to "AS06". There is one
 * four-character code per operation, and no two share a value.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class QrOperationCode
    {
        public const string Login = "AS01";
        public const string Payment = "AS02";
        public const string SubuserActivation = "AS03";
        public const string DocumentSignUserOperation = "AS04";
        public const string OpenCreditCreation = "AS05";
        public const string AuthenticationUserOperation = "AS06";
    }
}
