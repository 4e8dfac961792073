/*
 * Declares the journal of retail goods operations. DataProvider is given DataRow and Param as type
 * arguments and receives the TradeClient. Each DataRow is one operation line with its document
 * number, date, type, storage, good, quantity, price, cost, VAT and currency sums, and group. It
 * implements IMatchedUpdateKey and IRowWithISN, and every key it exposes or matches is its ISN.
 * Param holds an optional date range, filters, a list of document types, column switches, a
 * subtotal type and a document ISN.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsRetailOperationsJournalDataProvider(TradeClient client)
    : DataProvider<GoodsRetailOperationsJournalDataProvider.DataRow, GoodsRetailOperationsJournalDataProvider.Param>(client)
{
    public override string Name => "GoodsRetailOperationsJournal";

    public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithISN
    {
        public Guid ISN { get; set; }
        public DateOnly Date { get; set; }
        public string DocNum { get; set; }
        public Guid Base { get; set; }
        public short DocType { get; set; }
        public string DocTypeCaption { get; set; }
        public string Storage { get; set; }

        public string StorageCaption { get; set; }
        public int GoodId { get; set; }
        public string GoodCode { get; set; }
        public string Caption { get; set; }
        public string Unit { get; set; }
        public string UnitBrief { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal PriceSum { get; set; }
        public decimal Cost { get; set; }
        public decimal CostSum { get; set; }
        public decimal CostWithVAT { get; set; }
        public decimal CostSumWithVAT { get; set; }
        public decimal VATSum { get; set; }
        public decimal CurCost { get; set; }
        public decimal CurrCostSumm { get; set; }
        public string Comment { get; set; }
        public string Group { get; set; }
        public string GroupCaption { get; set; }
        public string GroupCodeCaption { get; set; }

        public MaterialCacheRow MaterialCacheRow { get; set; }
        public ProducerCacheRow ProducerCacheRow { get; set; }
        /// <summary>
        /// Chooses the material or producer cache row by the prefix of source, checking "Material"
        /// first. It yields null for any other prefix or when the chosen cache row is unset.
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
        /// <summary>
        /// GetDocType and GetDocISN return DocType and ISN unchanged, exposing them through the
        /// row's interfaces.
        /// </summary>
        public short GetDocType()
        {
            return DocType;
        }

        public Guid GetDocISN()
        {
            return ISN;
        }
        /// <summary>
        /// Unboxes Key as a Guid and compares it with ISN. A null Key throws
        /// NullReferenceException, and a boxed value of any other type throws InvalidCastException.
        /// </summary>
        public bool Matched(object Key)
        {
            return ((Guid)Key) == ISN;
        }
    }
    public class Param
    {
        /// <summary>
        /// Both ends of the range are nullable, so either one can be left null.
        /// </summary>
        public DateOnly? StartDate { get; set; }
        public DateOnly? EndDate { get; set; }
        public string Storage { get; set; }
        public string GoodGroup { get; set; }
        public string GoodCode { get; set; }
        public string DocTypes { get; set; }
        public bool ShowAltUnit { get; set; }
        public bool ShowSums { get; set; }
        public bool ShowSumsWithVat { get; set; }
        public bool ShowCurrSums { get; set; }
        public string SubTotalType { get; set; }
        public Guid DocISN { get; set; }

    }
}
