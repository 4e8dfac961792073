namespace QuataVik.InternetBank.Web.API.Common.Models;

/// <summary>
/// One currency's share of a loan, with the amount both in that currency and converted into the
/// payment currency.
/// </summary>
public class CreditAmountItem
{
    private string _Currency;
    /// <summary>
    /// Валюта кредита
    /// </summary>
    public string Currency
    {
        get { return _Currency; }
        set { _Currency = value; }
    }

    private decimal _Amount;
    /// <summary>
    /// Сумма кредита в валюте кредита
    /// </summary>
    public decimal Amount
    {
        get { return _Amount; }
        set { _Amount = value; }
    }

    /// <summary>
    /// Only a part of the total in the payment currency; the total is the sum over all items.
    /// </summary>
    private decimal _AmountInPaymentCurrency;
    /// <summary>
    /// Часть общей суммы кредита в валюте платежа
    /// </summary>
    public decimal AmountInPaymentCurrency
    {
        get { return _AmountInPaymentCurrency; }
        set { _AmountInPaymentCurrency = value; }
    }
}
