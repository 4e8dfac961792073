/*
 * Single-digit string codes that tell a public payment ("0") from an anonymous one ("1").
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PaymentPublicityType
    {
        public const string PublicPayment = "0";
        public const string AnonymousPayment = "1";
    }
}
