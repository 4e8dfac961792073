/*
 * Defines the "Storages" directory provider, whose rows are keyed, coded and matched by the string
 * Code and named by Caption. Its Param derives from ExtendableParameter and adds a nullable
 * IsRetail flag.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class StoragesDataProvider(TradeClient client) : DataProvider<StoragesDataProvider.DataRow, StoragesDataProvider.Param>(client)
  {
    public override string Name => "Storages";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
      public string Code { get; set; }

      public string Caption { get; set; }
      public string Response { get; set; }
      public string Address { get; set; }
      public bool Retail { get; set; }
      public bool IsDefault { get; set; }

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
      /// Sets every string to empty and both flags to false, so a freshly built row has no null
      /// fields.
      /// </summary>
      public DataRow()
      {
        Code = string.Empty;
        Caption = string.Empty;
        Response = string.Empty;
        Address = string.Empty;
        Retail = false;
        IsDefault = false;
      }

      /// <summary>
      /// The cast throws InvalidCastException for a non-string key. Since Code starts empty, a new
      /// row matches the key "".
      /// </summary>
      public bool Matched(object key)
      {
        return (string)key == Code;
      }
    }

    public class Param : ExtendableParameter
    {
      /// <summary>
      /// Nullable, so it has three states: null, true and false.
      /// </summary>
      public bool? IsRetail { get; set; }
    }
  }
}
