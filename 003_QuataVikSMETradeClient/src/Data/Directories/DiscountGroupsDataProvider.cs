/*
 * Declares the DiscountGroups provider, whose rows carry a code, a caption, a type with its
 * caption, a priority and a byte-array TS. Code serves as the key, the code and the match value,
 * and Caption serves as the name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class DiscountGroupsDataProvider(TradeClient client) : DataProvider<DiscountGroupsDataProvider.DataRow, DiscountGroupsDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string Type { get; set; }
            public string TypeCaption { get; set; }
            public byte Priority { get; set; }
            public byte[] TS { get; set; }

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
                return this.Caption;
            }

            public bool Matched(object key)
            {
                // The key is cast, not converted: a non-string key throws InvalidCastException,
                // and a null key matches only a row whose Code is null.
                return this.Code == (string)key;
            }
        }

        public class Param
        {
        }

        public override string Name => "DiscountGroups";
    }
}
