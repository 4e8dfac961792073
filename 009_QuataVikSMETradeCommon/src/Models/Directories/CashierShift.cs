using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Directories
{
    /// <summary>
    /// Кассовая смена.
    /// </summary>
    public class CashierShift : TradeDirectory
    {
        #region Public Properties
        /// <summary>
        /// Касса.
        /// </summary>
        public string CashDesk { get; set; }

        /// <summary>
        /// Номер смены.
        /// </summary> 
        public string ShiftNumber { get; set; }

        /// <summary>
        /// Дата и время начала.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Дата и время окончания.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Начальный остаток.
        /// </summary> 
        public decimal InitialRemain { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the composite cache key for this shift from the cash desk code and the shift
        /// number, so two shifts on different cash desks may share a number. The result is typed as
        /// object, so callers must cast it back to CashierShiftCacheRow.RowKey to read the parts.
        /// </summary>
        public object GetKey()
        {
            // A new key object is created on each call; it carries copies of the current CashDesk
            // and ShiftNumber values, so changing them later does not alter a key already handed
            // out.
            return new CashierShiftCacheRow.RowKey()
            {
                CashDeskCode = CashDesk,
                ShiftNumber = ShiftNumber
            };
        }
        #endregion
    }
}
