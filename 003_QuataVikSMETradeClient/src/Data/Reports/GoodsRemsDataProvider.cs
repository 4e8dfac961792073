/*
 * Declares the flat goods-remains report. DataProvider is given DataRow and Param as type
 * arguments and receives the TradeClient. Each DataRow is one line with a VAT flag, quantity, main
 * and alternative units, cost sums in several forms, and a price with its sum. Param holds the
 * required remains date, the storage, group and code filters, and switches for alternative units
 * and zero rows.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsRemsDataProvider(TradeClient client)
    : DataProvider<GoodsRemsDataProvider.DataRow, GoodsRemsDataProvider.Param>(client)
{
    public override string Name => "GoodsRems";

    public class DataRow : ExtendableRow
    {
        public int MTID { get; set; }
        public string MTCode { get; set; }
        public string Caption { get; set; }
        public string FullCaption { get; set; }
        public string Description { get; set; }
        public bool VAT { get; set; }
        public decimal Qty { get; set; }
        public string UnitCode { get; set; }
        public string UnitBrief { get; set; }
        public string AltUnitCode {  get; set; }
        public string AltUnitBrief { get; set; }
        public decimal CostSumm { get; set; }
        public decimal CostSummVAT { get; set; }
        public decimal CurrCostSumm { get; set; }
        public decimal CurrCost { get; set; }
        public decimal Price { get; set; }
        public decimal Summ { get; set; }
    }
    public class Param
    {
        [Required] 
        public DateOnly RemDate { get; set; }
        public string Storage { get; set; }
        public string MTGroup { get; set; }
        public string MTCode { get; set; }
        public string PriceListTypes { get; set; }
        /// <summary>
        /// Both the plural PriceListTypes string and a single PriceListType are carried; this class
        /// does not relate the two.
        /// </summary>
        public string PriceListType { get; set; }
        public bool ShowAltUnits { get; set; }
        public bool ShowZeroRows { get; set; }
    }
}
