/*
 * Data provider named DataViewLayouts; each row is a layout tied to a data view and a user, with a
 * caption and a view type. A row is matched by a DataRowKey that combines user id, data view and
 * caption, so one user can have several captions for the same view.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Client.Data.Reports
{
    public class DataViewLayoutsDataProvider : DataProvider<DataViewLayoutsDataProvider.DataRow, DataViewLayoutsDataProvider.Param>
    {
        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public String DataView { get; set; }
            public String DataViewCaption { get; set; }
            public String Caption { get; set; }
            public Int32 UserID { get; set; }
            public String UserName { get; set; }
            public DataViewTypes Type { get; set; }
            public bool Matched(object key)
            {
                // Any key that is not a DataRowKey throws on the cast, and all three fields must
                // be equal.
                var rk = (DataRowKey)key;
                return rk.UserID == UserID && rk.DataView == DataView && rk.Caption == Caption;
            }

            /// <summary>
            /// Unlike the other row keys, this one has no constructor, so callers set its
            /// properties with an initializer.
            /// </summary>
            public class DataRowKey
            {
                public Int32 UserID { get; set; }
                public String DataView { get; set; }
                public String Caption { get; set; }
                
            }
        }

        public class Param : ExtendableParameter
        {
            
        }

        public DataViewLayoutsDataProvider(ApiClient client) : base(client)
        {
        }

        public override string Name => "DataViewLayouts";
    }
}
#pragma warning restore 1591
