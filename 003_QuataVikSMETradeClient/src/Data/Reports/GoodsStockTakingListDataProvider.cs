/*
 * Declares the list of goods stock-taking documents with their lines. DataProvider is given
 * DataRow and Param as type arguments and receives the TradeClient. Each DataRow pairs document
 * header data (number, date, state, change date, user, comment) with one good's accounted and
 * actual quantities, sums and prices. It implements IMatchedUpdateKey and IRowWithISN, keyed by
 * ISN. Param holds a date range, a storage and a document state string.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsStockTakingListDataProvider(TradeClient client)
    : DataProvider<GoodsStockTakingListDataProvider.DataRow, GoodsStockTakingListDataProvider.Param>(client)
{
    public override string Name => "GoodsStockTakingList";

    public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
    {
        public Guid ISN { get; set; }
        /// <summary>
        /// Strings default to empty, so a new row starts with no null text.
        /// </summary>
        public string DocNum { get; set; } = string.Empty;
        public DateOnly DocDate { get; set; }
        public byte DocState { get; set; }
        public string DocStateCaption { get; set; } = string.Empty;
        public DateTime ChangeDate { get; set; }
        public string Comment { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Storage { get; set; } = string.Empty;
        public string MTCode { get; set; } = string.Empty;
        public string MTCaption { get; set; } = string.Empty;
        public string UnitCode { get; set; } = string.Empty;
        public string UnitBrief { get; set; } = string.Empty;

        public decimal AccQuantity { get; set; }
        public decimal ActualQuantity { get; set; }
        /// <summary>
        /// VarianceQuantity is stored as received; this class does not compute it from AccQuantity
        /// and ActualQuantity.
        /// </summary>
        public decimal VarianceQuantity { get; set; }
        public decimal AccSumma { get; set; }
        public decimal ActualSumma { get; set; }
        public decimal Price { get; set; }
        public decimal SalePriceRetail { get; set; }
        public decimal SalePrice { get; set; }
        public decimal SaleSumma { get; set; }
        public short DocType { get; set; }
        public string DocTypeCaption { get; set; }

        public short GetDocType()
        {
            return DocType;
        }

        public Guid GetDocISN()
        {
            return ISN;
        }
        /// <summary>
        /// Matching unboxes Key as a Guid and compares it with ISN, so Key must be a non-null boxed
        /// Guid or the cast throws.
        /// </summary>
        public bool Matched(object Key)
        {
            return ((Guid)Key) == ISN;
        }


    }
    public class Param
    {
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }
        public string Storage { get; set; } = string.Empty;
        public string DocState { get; set; } = string.Empty;
    }
}
