/*
 * Defines the "PropertyList" directory provider, whose rows are identified by the pair DestCode
 * plus Code, wrapped in a new MTPropertyListRowKey on each GetKey call. GetCode and GetName return
 * empty strings. Param carries a single MyDestCode value.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class PropertyListDataProvider(TradeClient client) : DataProvider<PropertyListDataProvider.DataRow, PropertyListDataProvider.Param>(client)
  {
    public override string Name => "PropertyList";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
      public string DestCode { get; set; }
      public string Code { get; set; }
      public string Caption { get; set; }

      public object GetKey()
      {
        return new MTPropertyListRowKey() { DestCode = this.DestCode, Code = this.Code };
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
      /// Both fields must be equal. For example, {DestCode "A", Code "1"} does not match a row with
      /// DestCode "B" and Code "1". A key of another type throws InvalidCastException.
      /// </summary>
      public bool Matched(object key)
      {
        MTPropertyListRowKey matchKey = (MTPropertyListRowKey)key;
        return matchKey.DestCode == this.DestCode && matchKey.Code == this.Code;
      }

      /// <summary>
      /// Has no equality override, so keys can only be compared through Matched.
      /// </summary>
      public class MTPropertyListRowKey
      {
        public string DestCode { get; set; }
        public string Code { get; set; }
      }
    }

    public class Param
    {
      public string MyDestCode { get; set; }
    }
  }
}
