/*
 * Defines the "Prices" directory provider, whose rows are price entries identified by a composite
 * PricesRowKey of MTID, PriceType, QntUnit and Date. GetKey builds a fresh key object on every
 * call. Matched therefore compares the four fields one by one instead of relying on object
 * equality. GetCode and GetName return empty strings, so these rows expose no code or name.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class PricesDataProvider(TradeClient client) : DataProvider<PricesDataProvider.DataRow, PricesDataProvider.Param>(client)
  {
    public override string Name => "Prices";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
      public int MTID { get; set; }
      public string MTCode { get; set; }
      public string Caption { get; set; }
      public string PriceType { get; set; }
      public string PriceTypeCaption { get; set; }
      public string QntUnit { get; set; }
      public string UnitCaption { get; set; }
      public DateOnly Date { get; set; }
      public string CurrCode { get; set; }
      public decimal Price { get; set; }
      public string Comment { get; set; }
      public string Group { get; set; }
      public string GroupCaption { get; set; }

      /// <summary>
      /// Each call returns a new instance. Two keys for the same row are different objects, so
      /// comparisons must go through Matched.
      /// </summary>
      public object GetKey()
      {
        return new PricesRowKey
        {
          MTID = this.MTID,
          PriceType = this.PriceType,
          QntUnit = this.QntUnit,
          Date = this.Date
        };
      }

      public string GetCode()
      {
        return "";
      }

      public string GetName()
      {
        return "";
      }

      /// <summary>
      /// Any other key type throws InvalidCastException, and a null key throws
      /// NullReferenceException. For example, key {MTID 7, PriceType "R", QntUnit "pc"} with the
      /// same Date fails against a row with MTID 8, because all four fields must be equal.
      /// </summary>
      public bool Matched(object key)
      {
        PricesRowKey matchKey = (PricesRowKey)key;
        return matchKey.MTID == this.MTID && matchKey.PriceType == this.PriceType &&
               matchKey.QntUnit == this.QntUnit && matchKey.Date == this.Date;
      }

      /// <summary>
      /// A plain class with no Equals or GetHashCode override, so two instances with equal fields
      /// are still unequal under default equality.
      /// </summary>
      public class PricesRowKey
      {
        public int MTID { get; set; }
        public string PriceType { get; set; }
        public string QntUnit { get; set; }
        public DateOnly Date { get; set; }
      }
    }

    /// <summary>
    /// StartDate and EndDate are nullable and stay null when not set; the string filters have no
    /// default and start as null.
    /// </summary>
    public class Param
    {
      public string MTCode { get; set; }
      public string MTGroup { get; set; }
      public DateOnly? StartDate { get; set; }
      public DateOnly? EndDate { get; set; }
      public string PriceType { get; set; }
    }
  }
}
