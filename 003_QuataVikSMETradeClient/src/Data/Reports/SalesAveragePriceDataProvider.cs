/*
 * Declares the SalesAveragePrice report provider as a DataProvider over its nested DataRow and
 * Param types, with the TradeClient passed to the base constructor. It has no logic beyond the
 * fixed Name string and the property defaults.
 */
using System;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Reports
{
    public class SalesAveragePriceDataProvider : DataProvider<SalesAveragePriceDataProvider.DataRow, SalesAveragePriceDataProvider.Param>
    {
        public override string Name { get => "SalesAveragePrice"; }

        public SalesAveragePriceDataProvider(TradeClient client) : base(client) { }

        public class DataRow : ExtendableRow
        {
            public decimal SaleAvgPrice { get; set; }
            public decimal Quantity { get; set; }
            /// <summary>
            /// Every string defaults to empty, so a row whose fields are never assigned reads back
            /// "" rather than null.
            /// </summary>
            public string ItemCode { get; set; } = string.Empty;
            public string ItemName { get; set; } = string.Empty;
            public string UnitCode { get; set; } = string.Empty;
            public string UnitBrief { get; set; } = string.Empty;
            public string ItemGroup { get; set; } = string.Empty;
        }

        public class Param
        {
            /// <summary>
            /// Dates default to null and strings to empty, so a fresh Param holds no dates and
            /// blank text filters.
            /// </summary>
            public DateOnly? StartDate { get; set; } = null;
            public DateOnly? EndDate { get; set; } = null;
            public string Storage { get; set; } = string.Empty;
            public string GoodCode { get; set; } = string.Empty;
            public string GoodGroup { get; set; } = string.Empty;
            public string DocType { get; set; } = string.Empty;
            public string PriceListType { get; set; } = string.Empty;
        }
    }
}
