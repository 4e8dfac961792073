/*
 * Defines the "UserStorageOptions" directory provider, with one row per pairing of a user and a
 * storage and its permission flags. Rows are identified by a composite key of Storage and UserId,
 * built afresh on each GetKey call and compared field by field in Matched. GetCode and GetName
 * return empty strings. Param carries the UserId, which is 0 unless set.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class UserStorageOptionsDataProvider(TradeClient client) : DataProvider<UserStorageOptionsDataProvider.DataRow, UserStorageOptionsDataProvider.Param>(client)
  {
    public override string Name => "UserStorageOptions";

    public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
    {
      public int UserId { get; set; }
      public string Storage { get; set; }
      public string Caption { get; set; }
      public bool AllowOper { get; set; }
      public bool AllowReportView { get; set; }
      public bool AllowNegativExp { get; set; }
      public bool SalesWithZeroCost { get; set; }

      /// <summary>
      /// Any other key type throws InvalidCastException. DataRow.Storage has no initializer while
      /// the key's Storage defaults to "". A default key {UserId 0, Storage ""} therefore does not
      /// match a new row whose Storage is still null.
      /// </summary>
      public bool Matched(object key)
      {
        UserStorageOptionsRowKey matchKey = (UserStorageOptionsRowKey)key;
        return matchKey.Storage == this.Storage && matchKey.UserId == this.UserId;
      }

      public object GetKey()
      {
        return new UserStorageOptionsRowKey() { Storage = this.Storage, UserId = this.UserId };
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
      /// Has no equality override; matching relies on Matched rather than on object equality.
      /// </summary>
      public class UserStorageOptionsRowKey
      {
        public int UserId { get; set; }
        public string Storage { get; set; } = string.Empty;
      }
    }

    public class Param
    {
      public int UserId { get; set; }
    }
  }
}
