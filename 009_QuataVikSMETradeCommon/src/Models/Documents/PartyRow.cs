/*
 * Party row holding quantity, cost, expense, sale, discount, VAT and bonus sums together with
 * partner, contract, country, producer and property fields. Clone builds a separate PartyRow by
 * assigning members one by one, so changing a value-type field on the copy leaves the source
 * untouched.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PartyRow
{
    public Guid Base { get; set; }
    public int Row { get; set; }
    public decimal Qty { get; set; }
    /// <summary>
    /// Non-nullable, so an unset date reads as DateOnly.MinValue; UseableDate is nullable instead.
    /// </summary>
    public DateOnly IncomeDate { get; set; }
    public int OrderNum { get; set; }
    public decimal Cost { get; set; }
    public decimal Summa { get; set; }
    public decimal ExpQty { get; set; }
    public decimal ExpSumma { get; set; }
    public int GoodID { get; set; }
    public string Storage { get; set; }
    public int GridRow { get; set; }
    public string Comment { get; set; }
    public decimal VATSumm { get; set; }
    public decimal CurrSumm { get; set; }
    public decimal SaleSumm { get; set; }
    public decimal SaleCurrSumm { get; set; }
    public decimal SaleVATSumm { get; set; }
    public decimal DiscSumm { get; set; }
    public decimal DiscCurrSumm { get; set; }
    public decimal DiscVATSumm { get; set; }
    public decimal UsedBonusSumm { get; set; }
    public decimal AccumulatedBonusSumm { get; set; }
    public DateOnly? UseableDate { get; set; }
    /// <summary>
    /// PartnerID starts at -1 and PartnerCode and PartnerCaption start empty; the other strings
    /// start null.
    /// </summary>
    public int PartnerID { get; set; } = -1;
    public string PartnerCode { get; set; } = "";
    public string PartnerCaption { get; set; } = "";
    public string Contract { get; set; }
    public string Country { get; set; }
    public string Producer { get; set; }
    public string Property1Code { get; set; }
    public string Property2Code { get; set; }
    public string Property1 { get; set; }
    public string Property2 { get; set; }
    public string ExpMethod { get; set; }


    /// <summary>
    /// Strings end up shared between both rows, but .NET strings are immutable, so assigning a new
    /// string to one row leaves the other unchanged; Guid and DateOnly values are copied. A member
    /// not listed in this initializer keeps its declared default on the clone, so a new property
    /// must be added here to be carried over.
    /// </summary>
    public PartyRow Clone() =>
        new()
        {
            Base = Base,
            Row = Row,
            Qty = Qty,
            IncomeDate = IncomeDate,
            OrderNum = OrderNum,
            Cost = Cost,
            Summa = Summa,
            ExpQty = ExpQty,
            ExpSumma = ExpSumma,
            GoodID = GoodID,
            Storage = Storage,
            GridRow = GridRow,
            Comment = Comment,
            VATSumm = VATSumm,
            CurrSumm = CurrSumm,
            SaleSumm = SaleSumm,
            SaleCurrSumm = SaleCurrSumm,
            SaleVATSumm = SaleVATSumm,
            DiscCurrSumm = DiscCurrSumm,
            DiscSumm = DiscSumm,
            DiscVATSumm = DiscVATSumm,
            UseableDate = UseableDate,
            PartnerID = PartnerID,
            PartnerCode = PartnerCode,
            Contract = Contract,
            Country = Country,
            Producer = Producer,
            Property1 = Property1,
            Property2 = Property2,
            Property1Code = Property1Code,
            Property2Code = Property2Code,
            ExpMethod = ExpMethod
        };
}
