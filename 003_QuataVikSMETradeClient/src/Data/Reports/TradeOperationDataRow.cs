/*
 * Base row identified by a document Guid in BaseISN along with a short DocType. The IRowWithISN
 * accessors return those two values, and Matched unboxes a Guid key.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class TradeOperationDataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
    {
        public TradeOperationDataRow() : base()
        {

        }

        public Guid BaseISN { get; set; }

        public short DocType { get; set; }

        public short GetDocType() => DocType;

        public Guid GetDocISN() => BaseISN;

        public bool Matched(object key) => (Guid)key == BaseISN;
    }
}
