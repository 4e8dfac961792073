/*
 * Defines the "PriceTypes" directory provider, whose rows are keyed, coded and matched by the same
 * string Code. Param carries an optional code, a currency code and boolean flags selecting extra
 * row kinds.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class PriceTypesDataProvider(TradeClient client) : DataProvider<PriceTypesDataProvider.DataRow, PriceTypesDataProvider.Param>(client)
  {
    public override string Name => "PriceTypes";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
      public string Code { get; set; }

      public string Caption { get; set; }

      public string CurrCode { get; set; }
      public string Round { get; set; }
      public bool VAT { get; set; }

      public object GetKey()
      {
        return Code;
      }

      public string GetCode()
      {
        return Code;
      }

      public string GetName()
      {
        return Caption;
      }

      /// <summary>
      /// The cast throws InvalidCastException for a non-string key. Because Code has no
      /// initializer, a null key matches a row whose Code was never set.
      /// </summary>
      public bool Matched(object key)
      {
        return (string)key == Code;
      }
    }

    public class Param
    {
      /// <summary>
      /// Left null unless assigned, unlike CurrCode, which defaults to an empty string.
      /// </summary>
      public string Code { get; set; }
      public string CurrCode { get; set; } = string.Empty;
      public bool ShowPrimeCostRows { get; set; }
      public bool ShowPurchasePriceRow { get; set; }
      public bool ShowSalePriceRow { get; set; }
      public bool ShowRetailAvailabilityPriceRow { get; set; }
      public bool ShowDiscountPriceRow { get; set; }
    }
  }
}
