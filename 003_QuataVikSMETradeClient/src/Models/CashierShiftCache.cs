/*
 * Plain data for one shift on a cash desk: its number, its start, an optional end and the initial
 * remain.
 */
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class CashierShiftCache
    {
        public string CashDesk { get; set; }
        public string ShiftNumber { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Null while the shift has no end recorded.
        /// </summary>
        public DateTime? EndDate { get; set; }
        public decimal InitialRemain { get; set; }
    }
}
