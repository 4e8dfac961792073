/*
 * Defines the "UserCashesAccess" directory provider, with one row per pairing of a cash desk and a
 * user and an Allow flag. Rows are identified by a composite key of CashDesk and UserId, built
 * afresh on each GetKey call. GetCode and GetName return empty strings. Param carries a UserId,
 * which is 0 unless set.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
  public class UserCashesAccessDataProvider(TradeClient client) : DataProvider<UserCashesAccessDataProvider.DataRow, UserCashesAccessDataProvider.Param>(client)
  {
    public override string Name => "UserCashesAccess";

    public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
    {
      public string CashDesk { get; set; } = string.Empty;
      public string Caption { get; set; } = string.Empty;
      public bool Allow { get; set; }
      public int UserId { get; set; }

      public object GetKey()
      {
        return new UserCashesAccessRowKey() { CashDesk = this.CashDesk, UserId = this.UserId };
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
      /// Both fields must be equal. For example, {CashDesk "C1", UserId 3} fails against a row with
      /// UserId 4. Any other key type throws InvalidCastException.
      /// </summary>
      public bool Matched(object key)
      {
        UserCashesAccessRowKey matchKey = (UserCashesAccessRowKey)key;
        return matchKey.CashDesk == this.CashDesk && matchKey.UserId == this.UserId;
      }

      /// <summary>
      /// CashDesk defaults to an empty string, so a default key matches a default row, where
      /// CashDesk is "" and UserId is 0.
      /// </summary>
      public class UserCashesAccessRowKey
      {
        public string CashDesk { get; set; } = string.Empty;
        public int UserId { get; set; }
      }
    }

    public class Param
    {
      public int UserId { get; set; }
    }
  }
}
