/*
 * Links partners' own item codes and units to the items of this directory, served through the
 * DataProvider base under the name "PartnersGoods". A row is identified by PartID, the partner's
 * item code and the partner's unit. The linked item (ItemID, ItemCode, ItemUnit) and Coeff are not
 * part of the key, so changing them keeps the row's identity.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class PartnersGoodsDataProvider(TradeClient client) : DataProvider<PartnersGoodsDataProvider.DataRow, PartnersGoodsDataProvider.Param>(client)
    {
        public override string Name => "PartnersGoods";
        
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartCaption { get; set; }
            public string PartTIN { get; set; }
            public string Type { get; set; }
            public string PartItemCode { get; set; }
            public string PartItemCaption { get; set; }
            public string PartItemUnit { get; set; }            
            public short PartItemUnitID { get; set; }            
            public string PartItemUnitName { get; set; }
            public decimal Coeff { get; set; }            
            public int ItemID { get; set; }
            public string ItemCode { get; set; }
            public string ItemCaption { get; set; }
            public string ItemUnit { get; set; }            
            public string ItemUnitName { get; set; }
            
            public object GetKey()
                => new PartnerGoodsRowKey 
                {
                    PartID = PartID, 
                    PartItemCode = PartItemCode, 
                    PartItemUnit = PartItemUnit
                };
            
            public string GetCode() => "";

            public string GetName() => "";
            /// <summary>
            /// Requires a PartnerGoodsRowKey, and all three parts must agree exactly, so the same
            /// partner item code in another unit is a different row.
            /// </summary>
            public bool Matched(object key)
            {
                PartnerGoodsRowKey m = (PartnerGoodsRowKey) key; 
                return m.PartID == PartID && m.PartItemCode == PartItemCode && m.PartItemUnit == PartItemUnit;
            }
            
            public class PartnerGoodsRowKey
            {
                public int PartID { get; set; }
                public string PartItemCode { get; set; }
                public string PartItemUnit { get; set; }
            }
        }

        public class Param
        {
            /// <summary>
            /// Takes partner and material codes rather than the numeric ids used in the key.
            /// </summary>
            public string PartCode { get; set; }
            public string MaterialCode { get; set; }
        }
    }
}
