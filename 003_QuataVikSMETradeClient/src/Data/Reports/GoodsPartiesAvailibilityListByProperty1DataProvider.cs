/*
 * Describes an availability list of stock parties keyed by the first party property, for the
 * generic DataProvider base. Each DataRow is one party of a good with quantity, cost, dates and
 * property value. Param picks the storage, the property value and the date.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client;

namespace QuataVik.SME.Trade.Client.Data.Reports;

public class GoodsPartiesAvailibilityListByProperty1DataProvider(TradeClient client) : DataProvider<GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow, GoodsPartiesAvailibilityListByProperty1DataProvider.Param>(client)
{
  public override string Name => "GoodsPartiesAvailibilityListByProperty1";

  public class DataRow : ExtendableRow
  {
    public string ItemType { get; set; } = "";
    /// <summary>
    /// -1 rather than 0 marks a row whose GoodID was never set.
    /// </summary>
    public int GoodID { get; set; } = -1;
    public string GoodCode { get; set; } = "";
    public string Caption { get; set; } = "";
    public string Unit { get; set; } = "";
    public string UnitBrief { get; set; } = "";
    public string Group { get; set; } = "";
    public string GroupCaption { get; set; } = "";
    public string Description { get; set; } = "";
    public string Country { get; set; } = "";
    public string Producer { get; set; } = "";
    public decimal Quantity { get; set; }
    public DateOnly? IncomeDate { get; set; }
    public decimal Cost { get; set; }
    public string PartnerCode { get; set; }
    public string Contract { get; set; }
    public string Property1Code { get; set; }
    public string Property1Value { get; set; }
    public DateOnly? UseableDate { get; set; }
    public Guid PartyBase { get; set; }
    public int PartyRow { get; set; }
    public string Comment { get; set; } = "";
    public string SubstituteItemsGroup { get; set; } = "";
    /// <summary>
    /// Nullable, so a missing price stays distinct from a price of zero.
    /// </summary>
    public decimal? Price { get; set; }

    /// <summary>
    /// Matches on GoodCode instead of a Guid, and the class does not declare IMatchedUpdateKey.
    /// Casting key to string throws for a non-string key; a null key does not match while GoodCode
    /// keeps its "" default.
    /// </summary>
    public bool Matched(Object key)
    {
      return (string)key == GoodCode;
    }
  }

  public class Param
  {
    public string PartiesStorage { get; set; }
    public string PartiesProperty1Value { get; set; }
    public DateOnly PartiesDate { get; set; }
  }
}
