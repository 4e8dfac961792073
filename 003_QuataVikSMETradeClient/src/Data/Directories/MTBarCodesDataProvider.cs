/*
 * Describes the barcode directory served through the DataProvider base under the name
 * "MTBarCodes". Each row is keyed by its BarCode string, which GetKey and GetCode both return, so
 * one MTID can appear in several rows, one per barcode.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class MTBarCodesDataProvider(TradeClient client) : DataProvider<MTBarCodesDataProvider.DataRow, MTBarCodesDataProvider.Param>(client)
    {
        public override string Name => "MTBarCodes";

        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public string BarCode { get; set; }
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string MTCaption { get; set; }            
            public string QntUnit { get; set; }            
            public bool IsWeight { get; set; }
            public string QntUnitCaption { get; set; }            
            public string QntUnitBrief { get; set; }            
            public byte[] Image { get; set; }
            public bool ImageExists { get; set; }
            /// <summary>
            /// Joins the item id with the trimmed unit, e.g. MTID 7 and QntUnit "KG " give "7,KG";
            /// QntUnit has no default here, so it must be set first.
            /// </summary>
            public string ImgStr => MTID.ToString() + "," + QntUnit.Trim();


            public object GetKey() => BarCode;

            public string GetCode() => BarCode;

            public string GetName() => "";

            /// <summary>
            /// Casts the key to string, so a non-string key throws; the comparison is exact and
            /// case-sensitive.
            /// </summary>
            public bool Matched(object key) => (string) key == BarCode;
        }

        public class Param
        {
            public string MTCode { get; set; }
        }
    }
}
