/*
 * Declares the EMarkReceiptApp provider, whose rows carry a code, a name, a CRN, an enabled flag
 * and a Guid Id. Code, not Id, is the key and the match value, and Name is the display name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class EMarkReceiptAppDataProvider(TradeClient client) : DataProvider<EMarkReceiptAppDataProvider.DataRow, EMarkReceiptAppDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public string CRN { get; set; }
            public bool Enabled { get; set; }
            public Guid Id { get; set; }

            public bool Matched(object key)
            {
                // A non-string key throws InvalidCastException at this cast. The string keys that
                // GetKey returns pass the cast.
                return ((string)key) == this.Code;
            }

            public object GetKey()
            {
                return this.Code;
            }

            public string GetCode()
            {
                return this.Code;
            }

            public string GetName()
            {
                return this.Name;
            }
        }

        public class Param
        {
        }

        public override string Name => "EMarkReceiptApp";
    }
}
