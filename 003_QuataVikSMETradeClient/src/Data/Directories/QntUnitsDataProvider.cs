/*
 * Defines the "QntUnits" directory provider, whose rows are keyed and coded by Code. GetName
 * returns an empty string rather than Caption or Brief.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class QntUnitsDataProvider(TradeClient client) : DataProvider<QntUnitsDataProvider.DataRow, QntUnitsDataProvider.Param>(client)
  {
    public override string Name => "QntUnits";

    public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
      public string Code { get; set; }
      public string Caption { get; set; }
      public string Brief { get; set; }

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
        return "";
      }

      /// <summary>
      /// Compares against key.ToString(), so a non-string key also works; for example, an int 5
      /// matches Code "5". A null key throws NullReferenceException.
      /// </summary>
      public bool Matched(object key)
      {
        return Code == key.ToString();
      }
    }

    public class Param
    {
      /// <summary>
      /// Defaults to an empty string, so the property is never null unless set to null.
      /// </summary>
      public string Unit { get; set; } = "";
    }
  }
}
