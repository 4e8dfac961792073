/*
 * Defines the "Properties" directory provider, whose rows are keyed, coded and matched by the
 * string Code and named by Caption. Its Param has no members, so requests carry no filter values.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class PropertiesDataProvider(TradeClient client) : DataProvider<PropertiesDataProvider.DataRow, PropertiesDataProvider.Param>(client)
  {
    public override string Name => "Properties";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
      public string NextProperty { get; set; }
      
      public string Code { get; set; }

      public string Caption { get; set; }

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
      /// The cast throws InvalidCastException for a non-string key. A null key matches only a row
      /// whose Code is null, which is the default here because Code has no initializer.
      /// </summary>
      public bool Matched(object key)
      {
        return Code == (string)key;
      }
    }

    public class Param
    {
    }
  }
}
