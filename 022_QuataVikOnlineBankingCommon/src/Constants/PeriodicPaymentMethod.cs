/*
 * Two-digit string codes, zero-padded from "01" to "11", for how a periodic payment amount is
 * chosen: from a positive or negative account balance, from account turnovers, as a fixed amount,
 * or as the debt amount.
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class PeriodicPaymentMethod
    {
        /// <summary>
        /// The values are strings, so "01" and "1" are different codes. Keep the leading zero when
        /// building or comparing codes.
        /// </summary>
        public const string DebitAccountPositiveBalance = "01";
        public const string DebitAccountNegativeBalance = "02";
        public const string CreditAccountPositiveBalance = "03";
        public const string CreditAccountNegativeBalance = "04";
        public const string MinimumOfPositiveBalances = "05";
        public const string CreditTurnoverOfDebitAccount = "06";
        public const string CreditTurnoverOfDebitAccountMinusDebitTurnover = "07";
        public const string DebitTurnoverOfDebitAccount = "08";
        public const string DebitTurnoverOfDebitAccountMinusCreditTurnover = "09";
        public const string FixedAmount = "10";
        public const string DebtAmount = "11";
    }
}
