/*
 * Adds trade report names to those of DPRReport, and most of them use nameof, so their values
 * equal their member names.
 */
using QuataVik.SME.Common.Constants;

namespace QuataVik.SME.Trade.Common.Constants
{
    public class TradeDPRReport : DPRReport
    {
        /// <summary>
        /// MTAccount and PartTAccount hold literals that differ from their names, so a rename
        /// leaves their values unchanged.
        /// </summary>
        public const string MTAccount = "MTTAccount";
        public const string PartTAccount = "PartnerTAccount";
        public const string BankTAccount = nameof(BankTAccount);
        public const string CashDeskTAccount = nameof(CashDeskTAccount);
        public const string BonusTAccount = nameof(BonusTAccount);
        public const string ECRReport = nameof(ECRReport);
        public const string CashierShiftReport = nameof(CashierShiftReport);
    }
}
