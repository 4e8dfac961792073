/*
 * Represents one posted operation on an attached card: when it happened, what kind it was, how
 * much, in which currency and with what details.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models;

public class AttachedCardTransaction
{
    /// <summary>
    /// Дата-время проведения
    /// </summary>
    private DateTime _DocDate;
    /// <summary>
    /// This date is serialized through DateConverter instead of the serializer's default date
    /// handling.
    /// </summary>
    [JsonConverter(typeof(DateConverter))]
    public DateTime DocDate
    {
        get { return _DocDate; }
        set { _DocDate = value;  }
    }

    /// <summary>
    /// Тип операции
    /// </summary>
    private string _Type;
    public string Type
    {
        get { return _Type; }
        set { _Type = value; }
    }

    /// <summary>
    /// Сумма
    /// </summary>
    private decimal _Amount;
    /// <summary>
    /// The amount carries no currency of its own, so read it together with Currency.
    /// </summary>
    public decimal Amount
    {
        get { return _Amount; }
        set { _Amount = value; }
    }

    /// <summary>
    /// Валюта
    /// </summary>
    private string _Currency;
    public string Currency
    {
        get { return _Currency; }
        set { _Currency = value; }
    }

    /// <summary>
    /// Детали операции
    /// </summary>
    private string _Details;
    public string Details
    {
        get { return _Details; }
        set { _Details = value; }
    }
}
