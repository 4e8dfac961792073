/*
 * Describes the partner group tree served through the DataProvider base under the name
 * "PartnerGroup", shaped like the goods group tree: Code is key, code and filter key, Path is the
 * filter path and Caption is the name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class PartnerGroupDataProvider(TradeClient client) : DataProvider<PartnerGroupDataProvider.DataRow, PartnerGroupDataProvider.Param>(client)
    {
        public override string Name => "PartnerGroup";
        
        public class DataRow : ExtendableRow, IRowWithKey, IFilterKey, IMatchedUpdateKey
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string CodeForTree { get; set; }
            public string Path { get; set; }
            public string Parent { get; set; }
            public string Body { get; set; }
            public bool IsLeaf { get; set; }

            #region Implementation of IFilterKey

            public object? FilterKey => Code;

            public object? FilterPath => Path;

            #endregion
            
            public object GetKey()
            {
                return Code;
            }

            public string GetCode()
            {
                return Code;
            }

            public string GetName()
            {
                return Caption;
            }

            /// <summary>
            /// Casts the key to string, so a non-string key throws instead of being converted as in
            /// the goods group rows; a null key is compared as null.
            /// </summary>
            public bool Matched(object key) => (string)key == Code;
        }
        
        public class Param
        {
            
        }
    }
}
