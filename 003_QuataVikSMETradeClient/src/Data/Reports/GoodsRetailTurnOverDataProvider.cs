/*
 * Declares the retail goods turnover report. DataProvider is given DataRow and Param as type
 * arguments and receives the TradeClient. Each DataRow gives a good's opening, incoming and
 * outgoing quantity and sum at a price, and derives the closing figures from them. It also splits
 * the movement by operation kind and keeps material and producer cache rows for ReferenceValue.
 * Param holds a non-nullable date range, storage, group and code filters, and switches for
 * alternative units, price split, storage and operation detail, plus a subtotal type.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;

namespace QuataVik.SME.Trade.Client.Data.Reports;


public class GoodsRetailTurnOverDataProvider(TradeClient client)
    : DataProvider<GoodsRetailTurnOverDataProvider.DataRow, GoodsRetailTurnOverDataProvider.Param>(client)
{
    public override string Name => "GoodsRetailTurnOver";

    public class DataRow : ExtendableRow
    {
        public int GoodID { get; set; }
        public string GoodCode { get; set; }
        public string Caption { get; set; }
        public string Unit { get; set; }
        public string UnitBrief { get; set; }

        public string Storage { get; set; }
        public string StorageCaption { get; set; }

        public decimal Price { get; set; } 
        public decimal QtyBegin { get; set; }
        public decimal SumBegin { get; set; }
        public decimal QtyIn { get; set; }
        public decimal SumIn { get; set; }
        public decimal QtyOut { get; set; }
        public decimal SumOut { get; set; }
        /// <summary>
        /// QtyEnd is always QtyBegin + QtyIn - QtyOut, and the empty setter drops any assigned
        /// value; e.g. begin 10, in 5, out 3 gives 12.
        /// </summary>
        public decimal QtyEnd { get { return QtyBegin + QtyIn - QtyOut; } set { } }
        /// <summary>
        /// SumEnd follows the same rule for the money columns, e.g. 100 + 50 - 30 gives 120.
        /// </summary>
        public decimal SumEnd { get { return SumBegin + SumIn - SumOut; } set { } }
        public string GroupCodeCaption { get; set; }
        /// <summary>
        /// The per-operation columns split incoming and outgoing movement by kind, each as a
        /// quantity and sum pair. Nothing in this class adds them into QtyIn, SumIn, QtyOut or
        /// SumOut.
        /// </summary>
        public decimal QTYInIncome { get; set; }
        public decimal SumInIncome { get; set; }
        public decimal QTYInReturnFromCustomer { get; set; }
        public decimal SumInReturnFromCustomer { get; set; }
        public decimal QTYInBillReturn { get; set; }
        public decimal SumInBillReturn { get; set; }
        public decimal QTYInMove { get; set; }
        public decimal SumInMove { get; set; }
        public decimal QTYInMTRetailRevaluation { get; set; }
        public decimal SumInMTRetailRevaluation { get; set; }
        public decimal QTYInMTRem { get; set; }
        public decimal SumInMTRem { get; set; }
        public decimal QTYOutSaleRetail { get; set; }
        public decimal SumOutSaleRetail { get; set; }
        public decimal QTYOutMTExpense { get; set; }
        public decimal SumOutMTExpense { get; set; }
        public decimal QTYOutMove { get; set; }
        public decimal SumOutMove { get; set; }
        public decimal QTYOutMTRetailRevaluation { get; set; }
        public decimal SumOutMTRetailRevaluation { get; set; }

        public MaterialCacheRow MaterialCacheRow { get; set; }
        public ProducerCacheRow ProducerCacheRow { get; set; }
        /// <summary>
        /// Looks up the value in the material cache row when source starts with "Material", or in
        /// the producer cache row when it starts with "Producer". It returns null otherwise or when
        /// that row is unset.
        /// </summary>
        public override object ReferenceValue(string name, string source)
        {
            if (source.StartsWith("Material"))
            {
                return MaterialCacheRow?.GetReferenceValue(source);
            }
            if (source.StartsWith("Producer"))
            {
                return ProducerCacheRow?.GetReferenceValue(source);
            }
            return null;
        }
    }
    public class Param
    {
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }
        public string Storage { get; set; }
        public string Group { get; set; }
        public string GoodCode { get; set; }

        public bool ShowAltUnit { get; set; }
        public bool ShowByPrices { get; set; }
        public bool DetailByStorage { get; set; }
        public bool DetailByOper { get; set; }
        public string SubTotalType { get; set; }
    }
}
