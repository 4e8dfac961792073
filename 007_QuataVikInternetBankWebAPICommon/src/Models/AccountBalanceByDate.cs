namespace QuataVik.InternetBank.Web.API.Common.Models;

/// <summary>
/// Balance of an account at one requested date.
/// </summary>
public class AccountBalanceByDate
{
    private DateTime _Date;
    /// <summary>
    /// Запрошенная дата
    /// </summary>
    public DateTime Date
    {
        get { return _Date; }
        set { _Date = value; }
    }
	
    /// <summary>
    /// Not nullable, so a missing value deserializes as zero rather than as absent.
    /// </summary>
    private decimal _Balance;
    /// <summary>
    /// Остаток на запрошенную дату
    /// </summary>
    public decimal Balance
    {
        get { return _Balance; }
        set { _Balance = value; }
    }
}
