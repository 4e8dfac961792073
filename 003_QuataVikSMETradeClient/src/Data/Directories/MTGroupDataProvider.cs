/*
 * Describes the goods group tree served through the DataProvider base under the name "MTGroup".
 * Each group is identified by its Code, which serves as key, code and filter key, while Path is
 * exposed as the filter path and Caption as the name.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class MTGroupDataProvider(TradeClient client) : DataProvider<MTGroupDataProvider.DataRow, MTGroupDataProvider.Param>(client)
    {
        public override string Name => "MTGroup";

        public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey, IFilterKey
        {
            public string Code { get; set; }
            public string Caption { get; set; }
            public string CodeForTree { get; set; }
            public string CaptionEn { get; set; }
            public string CaptionRu { get; set; }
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
            /// Compares against the key's string form, so an int key 12 matches Code "12"; a null
            /// key throws on ToString.
            /// </summary>
            public bool Matched(object key) => Code == key.ToString();
        }

        public class Param
        {
            
        }
    }
}
