/*
 * Declares the goods-remains report split by storage. DataProvider is given DataRow and Param as
 * type arguments and receives the TradeClient. DataRow matches the flat remains row except that it
 * adds Storage and StorageCaption and drops the VAT flag and alternative-unit columns. Param has
 * the same shape as the flat report's parameters: a required RemDate, storage, group and code
 * filters, price list type strings, and switches for alternative units and zero rows.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsRemsDetailedByStoragesDataProvider(TradeClient client)
    : DataProvider<GoodsRemsDetailedByStoragesDataProvider.DataRow, GoodsRemsDetailedByStoragesDataProvider.Param>(client)
{
    public override string Name => "GoodsRemsDetailedByStorage";

    public class DataRow : ExtendableRow
    {
        public int MTID { get; set; }
        public string MTCode { get; set; }
        public string Caption { get; set; }
        public string FullCaption { get; set; }
        public string Description { get; set; }
        public string Storage { get; set; }
        public string StorageCaption { get; set; }
        public decimal Qty { get; set; }
        public string UnitCode { get; set; }
        public string UnitBrief { get; set; }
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
        public string PriceListType { get; set; }
        public bool ShowAltUnits { get; set; }
        public bool ShowZeroRows { get; set; }
    }
}
