/*
 * Debit and credit sum pair for bonus turnover.
 */
namespace QuataVik.SME.Trade.Common.Models.Other
{
    public class BonusTurnRow
    {
        public decimal DBSum { get; set; }
        public decimal CRSum { get; set; }
    }
}
