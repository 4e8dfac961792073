/*
 * Declares the CashierShift provider, whose rows hold a cash desk, shift number, start time,
 * optional end time and initial remain. Each row is identified by the pair of cash desk and shift
 * number: GetKey packs them into a CashierShiftCacheRow.RowKey, and Matched takes the same key
 * type back and compares both parts. The parameter carries an access-check flag and a cash desk
 * code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class CashierShiftDataProvider(TradeClient client) : DataProvider<CashierShiftDataProvider.DataRow, CashierShiftDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public string CashDesk { get; set; }
            public string ShiftNumber { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public decimal InitialRemain { get; set; }

            #region IRowWithKey

            public object GetKey()
            {
                return new CashierShiftCacheRow.RowKey(this.CashDesk, this.ShiftNumber);
            }

            public string GetCode()
            {
                return "";
            }

            public string GetName()
            {
                return "";
            }

            public bool Matched(object key)
            {
                // The key must be a RowKey like the one GetKey builds, and any other type throws
                // at this cast. A row matches only when both the shift number and the cash desk
                // code are equal as strings.
                var rowKey = (CashierShiftCacheRow.RowKey)key;
                return rowKey.ShiftNumber == ShiftNumber && rowKey.CashDeskCode == CashDesk;
            }

            #endregion IRowWithKey
        }

        public class Param
        {
            public bool CheckUserAccess { get; set; }
            public string CashdeskCode { get; set; }
        }

        public override string Name => "CashierShift";
    }
}
