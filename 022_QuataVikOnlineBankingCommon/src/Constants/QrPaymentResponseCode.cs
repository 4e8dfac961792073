/*
 * Three-digit string response codes for QR payments. "000" means approved, and the other codes
 * name errors, declines, limits, timeouts, duplicates and mismatches.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class QrPaymentResponseCode
    {
        public const string Approved = "000";
        /// <summary>
        /// Compare these as strings. Parsing "005" to an integer gives 5 and loses the three-digit
        /// width.
        /// </summary>
        public const string SystemError = "005";
        public const string DoNotHonorTransaction = "100";
        public const string InvalidMerchantOrTerminalId = "109";
        public const string RefundTransactionSumExceeded = "110";
        public const string DeclinedTransactionCannotBeReversed = "111";
        /// <summary>
        /// The declaration order is not numeric order: "121" comes before "116", and "129" is last.
        /// Don't rely on member order for sorting.
        /// </summary>
        public const string AmountExceedsAvailableOperationalLimit = "121";
        public const string InsufficientFunds = "116";
        public const string TimeoutWaitingForResponse = "912";
        public const string DuplicateTransactionReceived = "913";
        public const string CouldNotFindTheOriginalTransaction = "914";
        public const string TransactionAmountMismatch = "129";
    }
}
