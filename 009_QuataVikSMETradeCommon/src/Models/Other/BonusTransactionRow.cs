/*
 * One bonus card transaction: date, card number, amount, an operation type byte and the DBCR flag
 * as a bool.
 */
namespace QuataVik.SME.Trade.Common.Models.Other
{
    public class BonusTransactionRow
    {
        public DateTime TransactionDate { get; set; }
        public string CardNumber { get; set; } = string.Empty;
        public decimal Sum { get; set; }
        public byte OpTypeCode { get; set; }
        public bool DBCR { get; set; }
    }
}
