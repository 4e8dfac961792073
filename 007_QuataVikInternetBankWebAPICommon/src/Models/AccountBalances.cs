/*
 * Carries an account's opening and closing balances, each as an actual and an expected amount.
 * Every value is nullable, so a figure that was never set stays null rather than reading as zero.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models;

public class AccountBalances
{
    /// <summary>
    /// Null means no opening figure was supplied. Unlike Account.Balance, no attribute here drops
    /// nulls from the JSON.
    /// </summary>
    private decimal? _OpeningBalance;
    /// <summary>
    /// Входящий остаток
    /// </summary>
    public decimal? OpeningBalance
    {
        get { return _OpeningBalance; }
        set { _OpeningBalance = value; }
    }

    private decimal? _ClosingBalance;
    /// <summary>
    /// Исходящий остаток
    /// </summary>
    public decimal? ClosingBalance
    {
        get { return _ClosingBalance; }
        set { _ClosingBalance = value; }
    }

    private decimal? _OpeningExpectedBalance;
    /// <summary>
    /// Входящий ожидаемый остаток
    /// </summary>
    public decimal? OpeningExpectedBalance
    {
        get { return _OpeningExpectedBalance; }
        set { _OpeningExpectedBalance = value; }
    }

    private decimal? _ClosingExpectedBalance;
    /// <summary>
    /// Исходящий ожидаемый остаток
    /// </summary>
    public decimal? ClosingExpectedBalance
    {
        get { return _ClosingExpectedBalance; }
        set { _ClosingExpectedBalance = value; }
    }
}
