/*
 * Declares the PriceList report provider as a DataProvider built over its nested DataRow and Param
 * types. Its TradeClient goes straight to the base constructor. Apart from the fixed Name string
 * and the computed ImgStr, the file is only the shape of one result row and of the request
 * settings.
 */
using System;
using QuataVik.SME.Client.Data;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class PriceListDataProvider : DataProvider<PriceListDataProvider.DataRow, PriceListDataProvider.Param>
    {
        public override string Name { get => "PriceList"; }

        public PriceListDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            /// <summary>
            /// Starts at -1, so a row whose id is never assigned yields an ImgStr beginning with
            /// "-1,".
            /// </summary>
            public int MTID { get; set; } = -1;
            public string MTCode { get; set; }
            public string Caption { get; set; }
            public string Unit { get; set; }
            public string UnitCaption { get; set; }
            public string Group { get; set; }
            public string GroupCaption { get; set; }
            public string Descr { get; set; }
            public string FullCaption { get; set; }
            public string Country { get; set; }
            public string Producer { get; set; }
            public string BarCode { get; set; }
            public byte[] Image { get; set; }
            public bool ImageExists { get; set; }
            public string PricesStr { get; set; }

            /// <summary>
            /// Joins the id and the trimmed unit with a comma: MTID 42 and Unit "kg  " give
            /// "42,kg". Unit must be non-null whenever this is read, because Trim is called on it
            /// directly.
            /// </summary>
            public string ImgStr { get => MTID.ToString() + "," + Unit.Trim(); }
        }

        public class Param
        {
            [Required]
            public DateOnly PriceListDate { get; set; }
            public string PriceTypes { get; set; }
            public string Type { get; set; }
            public string Group { get; set; }
            public string MTCode { get; set; }
            public string ItemsShowMode { get; set; }
            public bool ShowAvailables { get; set; }
        }
    }
}
