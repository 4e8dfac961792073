/*
 * Defines the "UsersWorkingPeriods" directory provider. Its rows carry a user's identity and an
 * optional start and end of a working period. Unlike the other providers here, DataRow implements
 * neither IRowWithKey nor IMatchedUpdateKey, so it has no key or match method.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories;

public class UsersWorkingPeriodsDataProvider(TradeClient client) : DataProvider<UsersWorkingPeriodsDataProvider.DataRow, UsersWorkingPeriodsDataProvider.Param>(client)
{
  public override string Name => "UsersWorkingPeriods";

  public class DataRow : ExtendableRow
  {
    public int UserID { get; set; }
    public bool UserUseCurrDate { get; set; }
    public string UserName { get; set; } = string.Empty;
    public string UserDescription { get; set; } = string.Empty;
    public DateTime? PeriodStart { get; set; }
    public DateTime? PeriodEnd { get; set; }
  }
  
  public class Param
  {
    /// <summary>
    /// A nullable string, whereas DataRow.UserID is an int.
    /// </summary>
    public string? UserID { get; set; }
  }
}
