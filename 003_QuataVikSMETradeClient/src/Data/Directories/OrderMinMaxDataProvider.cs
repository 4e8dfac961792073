/*
 * Describes per-storage minimum and maximum order quantities for items, served through the
 * DataProvider base under the name "OrderMinMax". Rows are keyed by MTID plus StorageCode, and
 * Matched ignores spaces around the storage code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class OrderMinMaxDataProvider(TradeClient client) : DataProvider<OrderMinMaxDataProvider.DataRow, OrderMinMaxDataProvider.Param>(client)
    {
        public override string Name => "OrderMinMax";
        
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            /// <summary>
            /// A new row holds MTID -1 until it is filled in.
            /// </summary>
            public int MTID { get; set; } = -1;
            public string StorageCode { get; set; }
            public string Storage { get; set; }
            public string MTCode { get; set; }
            public string MTName { get; set; }
            public string MTGroup { get; set; }
            public decimal MinQty { get; set; }
            public decimal MaxQty { get; set; }

            public object GetKey()
                => new OrderMinMaxRowKey 
                {
                    MTID = MTID, 
                    StorageCode = StorageCode
                };
            
            public string GetCode() => "";
           
            public string GetName() => "";

            /// <summary>
            /// Trims both storage codes, so a key "ST1 " matches a row "ST1"; both codes must be
            /// non-null, and a key of another type makes the cast throw.
            /// </summary>
            public bool Matched(object key)
            {
                OrderMinMaxRowKey m = (OrderMinMaxRowKey) key;
                return m.MTID == MTID && m.StorageCode.Trim() == StorageCode.Trim();
            }
            
            public class OrderMinMaxRowKey
            {
                public int MTID { get; set; }
                public string StorageCode { get; set; }
            }
        }
        
        public class Param
        {
            public string StorageCode { get; set; }
            public string MTCode { get; set; }
            public string MTGroup { get; set; }
        }
    }
}
