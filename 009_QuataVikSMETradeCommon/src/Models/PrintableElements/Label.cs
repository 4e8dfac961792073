/*
 * Printable goods label request. It holds the chosen goods as GoodLabelRow items, print settings
 * (quantity, date, price types, template, alternate unit, grouping and row-quantity flags), the
 * PrintLabelWindowGridRow rows and the source TradeDocument. GoodLabelRow ties a material cache
 * row to its quantity, property values and barcodes, while the grid row keeps flat display values.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class Label : PrintableElement
    {
        public string? Caption { get; set; }
        public List<GoodLabelRow>? SelectedGoods { get; set; }
        public int Qty { get; set; }
        public DateOnly Date { get; set; }
        public string? PriceType { get; set; }
        public string? DiscountPriceType { get; set; }
        public string? AvgPriceType { get; set; }
        public string? TemplateName { get; set; }
        public bool PrintAltUnit { get; set; }
        public bool GroupByCode { get; set; }
        public bool TakeRowQty { get; set; }
        public List<PrintLabelWindowGridRow>? GoodsList { get; set; }
        public TradeDocument? Doc { get; set; }

        public class GoodLabelRow
        {
            public MaterialCacheRow? MaterialeRow { get; set; }
            public decimal Quantity { get; set; }
            public CodeName? Property1Value { get; set; }
            public CodeName? Property2Value { get; set; }
            /// <summary>
            /// Barcode strings start empty, so they are non-null unless set to null.
            /// </summary>
            public string BarCode { get; set; } = string.Empty;
            public string BarTitle { get; set; } = string.Empty;
            public string AltUnitBarCode { get; set; } = string.Empty;
        }

        public class PrintLabelWindowGridRow
        {
            /// <summary>
            /// New grid rows are included by default.
            /// </summary>
            public bool Include { get; set; } = true;
            /// <summary>
            /// MTID and RowID start at -1 rather than the int default 0.
            /// </summary>
            public int MTID { get; set; } = -1;
            public int RowID { get; set; } = -1;
            public string MTCode { get; set; } = string.Empty;
            public string MTName { get; set; } = string.Empty;
            public string Unit { get; set; } = string.Empty;
            public string UnitBrief { get; set; } = string.Empty;
            /// <summary>
            /// Two unit pairs sit side by side: Unit/UnitBrief and the FromDoc pair.
            /// </summary>
            public string UnitFromDoc { get; set; } = string.Empty;
            public string UnitBriefFromDoc { get; set; } = string.Empty;
            public decimal Price { get; set; }
            public string Country { get; set; } = string.Empty;
            public string Producer { get; set; } = string.Empty;
            public string Property1 { get; set; } = string.Empty;
            public string Property1Caption { get; set; } = string.Empty;
            public string Property2 { get; set; } = string.Empty;
            public string Property2Caption { get; set; } = string.Empty;
            public decimal Quantity { get; set; }
            public DateOnly? UseLife { get; set; }
        }
    }
}
