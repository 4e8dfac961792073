/*
 * Declares the general goods turnover report. DataProvider is given DataRow and Param as type
 * arguments and receives the TradeClient. Each DataRow holds one good with its storage and party
 * fields, and gives opening, incoming and outgoing figures in four measures. Closing figures are
 * derived from those, and the movement is broken down by operation kind. Party details and opening
 * sale sums add further columns, and material and producer cache rows back ReferenceValue. Param
 * selects the period, the filters and which column groups and detail levels the report shows.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsTurnOverDataProvider(TradeClient client)
    : DataProvider<GoodsTurnOverDataProvider.DataRow, GoodsTurnOverDataProvider.Param>(client)
{
    public override string Name => "GoodsTurnOver";

    public class DataRow : ExtendableRow
    {
        /// <summary>
        /// GoodID starts at -1 and each string at "", so a new row has no null text.
        /// </summary>
        public int GoodID { get; set; } = -1;
        public string GoodCode { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Unit { get; set; } = "";
        public string UnitBrief { get; set; } = "";

        public string Storage { get; set; } = "";
        public string StorageCaption { get; set; } = "";

        /// <summary>
        /// Four measures run in parallel: quantity, cost sum, sum with VAT and currency sum, each
        /// with Begin, In and Out values.
        /// </summary>
        public decimal QtyBegin { get; set; }
        public decimal SumBegin { get; set; }
        public decimal SumVATBegin { get; set; }
        public decimal SumCurrBegin { get; set; }

        public decimal QtyIn { get; set; }
        public decimal SumIn { get; set; }
        public decimal SumVATIn { get; set; }
        public decimal SumCurrIn { get; set; }

        public decimal QtyOut { get; set; }
        public decimal SumOut { get; set; }
        public decimal SumVATOut { get; set; }
        public decimal SumCurrOut { get; set; }

        /// <summary>
        /// Each End value is derived from its own measure's Begin + In - Out, and the empty setters
        /// drop any assignment. Example: QtyBegin 20, QtyIn 8, QtyOut 5 gives QtyEnd 23.
        /// </summary>
        public decimal QtyEnd { get { return QtyBegin + QtyIn - QtyOut; } set { } }
        public decimal SumEnd { get { return SumBegin + SumIn - SumOut; } set { } }
        /// <summary>
        /// SumVATEnd uses only the VAT columns, e.g. 120 + 60 - 24 = 156, and SumCurrEnd uses only
        /// the currency columns, so the measures never mix.
        /// </summary>
        public decimal SumVATEnd { get { return SumVATBegin + SumVATIn - SumVATOut; } set { } }
        public decimal SumCurrEnd { get { return SumCurrBegin + SumCurrIn - SumCurrOut; } set { } }
        public string GroupCodeCaption { get; set; } = "";
        /// <summary>
        /// PartyPartID starts at -1 rather than 0; the other party fields start as empty strings.
        /// </summary>
        public int PartyPartID { get; set; } = -1;
        public string PartyPartCaption { get; set; } = "";
        public string PartyPartTaxCode { get; set; } = "";
        public string PartyPartContract { get; set; } = "";
        public string PartyDocNum { get; set; } = "";
        public string PartyDocType { get; set; } = "";
        public string PartyDocCountry { get; set; } = "";
        public string PartyDocProducer { get; set; } = "";
        public string PartyDocPropertyType1 { get; set; } = "";
        public string PartyDocPropertyValue1 { get; set; } = "";
        public string PartyDocPropertyType2 { get; set; } = "";
        public string PartyDocPropertyValue2 { get; set; } = "";
        /// <summary>
        /// Incoming movement is broken down by operation kind, each with a quantity, sum, VAT sum
        /// and currency sum. Nothing in this class totals them into QtyIn or the In sums.
        /// </summary>
        public decimal QTYInIncome { get; set; }
        public decimal SumInIncome { get; set; }
        public decimal SumVatInIncome { get; set; }
        public decimal SumCurrInIncome { get; set; }
        /// <summary>
        /// Overhead expense has sum columns but no quantity column, so it adds value without
        /// quantity.
        /// </summary>
        public decimal SumInOverheadExp { get; set; }
        public decimal SumVatInOverheadExp { get; set; }
        public decimal SumCurrInOverheadExp { get; set; }
        public decimal QTYInBillReturn { get; set; }
        public decimal SumInBillReturn { get; set; }
        public decimal SumVatInBillReturn { get; set; }
        public decimal SumCurrInBillReturn { get; set; }
        public decimal QTYInReturnFromCustomer { get; set; }
        public decimal SumInReturnFromCustomer { get; set; }
        public decimal SumVatInReturnFromCustomer { get; set; }
        public decimal SumCurrInReturnFromCustomer { get; set; }
        public decimal QTYInMove { get; set; }
        public decimal SumInMove { get; set; }
        public decimal SumVatInMove { get; set; }
        public decimal SumCurrInMove { get; set; }
        public decimal QTYInComplectation { get; set; }
        public decimal SumInComplectation { get; set; }
        public decimal SumVatInComplectation { get; set; }
        public decimal SumCurrInComplectation { get; set; }
        public decimal QTYInDeComplectation { get; set; }
        public decimal SumInDeComplectation { get; set; }
        public decimal SumVatInDeComplectation { get; set; }
        public decimal SumCurrInDeComplectation { get; set; }
        public decimal QTYInIncomeRem { get; set; }
        public decimal SumInIncomeRem { get; set; }
        public decimal SumVatInIncomeRem { get; set; }
        public decimal SumCurrInIncomeRem { get; set; }
        public decimal QTYInReval { get; set; }
        public decimal SumInReval { get; set; }
        public decimal SumVatInReval { get; set; }
        public decimal SumCurrInReval { get; set; }
        /// <summary>
        /// Outgoing movement follows the same four-column pattern per operation kind as incoming
        /// movement.
        /// </summary>
        public decimal QTYOutSale { get; set; }
        public decimal SumOutSale { get; set; }
        public decimal SumVatOutSale { get; set; }
        public decimal SumCurrOutSale { get; set; }
        public decimal QTYOutSaleRetail { get; set; }
        public decimal SumOutSaleRetail { get; set; }
        public decimal SumVatOutSaleRetail { get; set; }
        public decimal SumCurrOutSaleRetail { get; set; }
        public decimal QTYOutReturnToSupplier { get; set; }
        public decimal SumOutReturnToSupplier { get; set; }
        public decimal SumVatOutReturnToSupplier { get; set; }
        public decimal SumCurrOutReturnToSupplier { get; set; }
        public decimal QTYOutExpense { get; set; }
        public decimal SumOutExpense { get; set; }
        public decimal SumVatOutExpense { get; set; }
        public decimal SumCurrOutExpense { get; set; }
        public decimal QTYOutMove { get; set; }
        public decimal SumOutMove { get; set; }
        public decimal SumVatOutMove { get; set; }
        public decimal SumCurrOutMove { get; set; }
        public decimal QTYOutComplectation { get; set; }
        public decimal SumOutComplectation { get; set; }
        public decimal SumVatOutComplectation { get; set; }
        public decimal SumCurrOutComplectation { get; set; }
        public decimal QTYOutDeComplectation { get; set; }
        public decimal SumOutDeComplectation { get; set; }
        public decimal SumVatOutDeComplectation { get; set; }
        public decimal SumCurrOutDeComplectation { get; set; }
        public decimal QTYOutReval { get; set; }
        public decimal SumOutReval { get; set; }
        public decimal SumVatOutReval { get; set; }
        public decimal SumCurrOutReval { get; set; }
        /// <summary>
        /// Sale sums exist only for the opening of the period; there are no In, Out or End
        /// counterparts.
        /// </summary>
        public decimal SaleSumBegin { get; set; }
        public decimal SaleSumVATBegin { get; set; }
        public decimal SaleSumCurrBegin { get; set; }
        /// <summary>
        /// Initialised to the default DateOnly, which is the same value an unset DateOnly would
        /// have.
        /// </summary>
        public DateOnly IncomeDate { get; set; } = new DateOnly();
        public DateOnly? PartyDocUsableDate { get; set; }
        public Guid PartyBase { get; set; }
        public int PartyRow { get; set; }

        public MaterialCacheRow MaterialCacheRow { get; set; }
        public ProducerCacheRow ProducerCacheRow { get; set; }

        /// <summary>
        /// Sends a source starting with "Material" to the material cache row and one starting with
        /// "Producer" to the producer cache row, passing the full source string. It returns null
        /// when neither prefix matches or the cache row is null. A null source throws.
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
    /// <summary>
    /// The date range is non-nullable. Storage and Group default to empty, while GoodCode starts as
    /// null. The remaining booleans choose column groups, party, storage and operation detail, and
    /// whether zero rows also appear.
    /// </summary>
    public class Param
    {
        public DateOnly StartDate { get; set; }
        public DateOnly EndDate { get; set; }
        public string Storage { get; set; } = string.Empty;
        public string Group { get; set; } = string.Empty;
        public string GoodCode { get; set; }

        public bool ShowAltUnit { get; set; }
        public bool ShowSumms { get; set; }
        public bool ShowSummsWithVAT { get; set; }
        public bool ShowCurrSumms { get; set; }
        public bool ShowSaleSumms { get; set; }
        public bool ShowParties { get; set; }
        public bool DetailByStorage { get; set; }
        public bool DetailByOper { get; set; }
        public bool ShowAlsoZeroRows { get; set; }
    }
}
