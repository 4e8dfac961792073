/*
 * Describes a card attached to the user for display: identity, type, holder, expiry, issuing bank,
 * background color and navigation links. Callers fill it through plain setters that do no checks.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models;

public class AttachedCard
{
    private int _CardId;
    /// <summary>
    /// Идентификатор карты
    /// </summary>
    public int CardId
    {
        get { return _CardId; }
        set { _CardId = value; }
    }

    private string _CardNumber;
    /// <summary>
    /// Номер карты
    /// </summary>
    public string CardNumber
    {
        get { return _CardNumber; }
        set { _CardNumber = value; }
    }

    private CardTypeGlobal _CardType;
    /// <summary>
    /// Тип карты
    /// </summary>
    public CardTypeGlobal CardType
    {
        get { return _CardType; }
        set { _CardType = value; }
    }

    private string _CardHolderName;
    /// <summary>
    /// Наименование владельца карты
    /// </summary>
    public string CardHolderName
    {
        get { return _CardHolderName; }
        set { _CardHolderName = value; }
    }

    /// <summary>
    /// Expiry year and month are separate ints with no range check, so a card that was never filled
    /// in reads as year 0, month 0.
    /// </summary>
    private int _ExpirationYear;
    /// <summary>
    /// Год срока действия карты
    /// </summary>
    public int ExpirationYear
    {
        get { return _ExpirationYear; }
        set { _ExpirationYear = value; }
    }
    private int _ExpirationMonth;
    /// <summary>
    /// Месяц срока действия карты
    /// </summary>
    public int ExpirationMonth
    {
        get { return _ExpirationMonth; }
        set { _ExpirationMonth = value; }
    }

    private string _BankName;
    /// <summary>
    /// Название банка
    /// </summary>
    public string BankName
    {
        get { return _BankName; }
        set { _BankName = value; }
    }

    /// <summary>
    /// Kept as a raw string and passed through unchanged; this class does not parse or validate it.
    /// </summary>
    private string _Color;
    /// <summary>
    /// Цвет фона
    /// </summary>
    public string Color
    {
        get { return _Color; }
        set { _Color = value; }
    }
    /// <summary>
    /// Not initialized, so Links is null until a caller assigns a list.
    /// </summary>
    private List<Link> _Links;
    public List<Link> Links
    {
        get { return _Links; }
        set { _Links = value; }
    }
    /// <summary>
    /// Nullable, so there are three states: true, false, and null when ownership was never set.
    /// </summary>
    private bool? _IsOwnedByUser;
    public bool? IsOwnedByUser
    {
        get { return _IsOwnedByUser; }
        set { _IsOwnedByUser = value; }
    }
}
