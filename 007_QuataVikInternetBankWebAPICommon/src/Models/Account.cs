using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models;

/// <summary>
/// JSON model of a customer account; Balance and ExpectedBalance are left out of the JSON entirely
/// when null.
/// </summary>
public class Account
{
    public Account()
    {
    }

    private int _Id;
    /// <summary>
    /// Идентификатор счета
    /// </summary>
    public int Id
    {
        get { return _Id; }
        set { _Id = value; }
    }

    private string _AccountNumber;
    /// <summary>
    /// Номер счета
    /// </summary>
    public string AccountNumber
    {
        get { return _AccountNumber; }
        set { _AccountNumber = value; }
    }
    private string _DisplayAccountNumber;
    /// <summary>
    /// Отформатированный номер счета для представления
    /// </summary>
    public string DisplayAccountNumber
    {
        get { return _DisplayAccountNumber; }
        set { _DisplayAccountNumber = value; }
    }

    private string _Currency;
    /// <summary>
    /// Валюта счета
    /// </summary>
    public string Currency
    {
        get { return _Currency; }
        set { _Currency = value; }
    }

    private string _Name;
    /// <summary>
    /// Название счета
    /// </summary>
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }

    private AccountType _Type;
    /// <summary>
    /// Тип счета
    /// </summary>
    public AccountType Type
    {
        get { return _Type; }
        set { _Type = value; }
    }

    private string _Note;
    /// <summary>
    /// Примечание
    /// </summary>
    public string Note
    {
        get { return _Note; }
        set { _Note = value; }
    }

    private string _DisplayType;
    /// <summary>
    /// Тип счета для представления
    /// </summary>
    public string DisplayType
    {
        get { return _DisplayType; }
        set { _DisplayType = value; }
    }

    /// <summary>
    /// Null means the balance is not returned; with NullValueHandling.Ignore the property is then
    /// omitted rather than written as null.
    /// </summary>
    private decimal? _Balance;
    /// <summary>
    /// Остаток
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public decimal? Balance
    {
        get { return _Balance; }
        set { _Balance = value; }
    }

    /// <summary>
    /// Same null handling as Balance: omitted from the JSON when not set.
    /// </summary>
    private decimal? _ExpectedBalance;
    /// <summary>
    /// Ожидаемый остаток
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public decimal? ExpectedBalance
    {
        get { return _ExpectedBalance; }
        set { _ExpectedBalance = value; }
    }

    private decimal _InterestRate;
    /// <summary>
    /// Процентная ставка
    /// </summary>
    public decimal InterestRate
    {
        get { return _InterestRate; }
        set { _InterestRate = value; }
    }

    private bool _IsGoalAccount;
    /// <summary>
    /// True, если для этого счета будет открыт счет-цель
    /// </summary>
    public bool IsGoalAccount
    {
        get { return _IsGoalAccount; }
        set { _IsGoalAccount = value; }
    }

    /// <summary>
    /// Nullable, so an account without a goal carries no amount; read it together with
    /// IsGoalAccount.
    /// </summary>
    private decimal? _GoalAmount;
    /// <summary>
    /// Сумма, которую клиент копит на счет
    /// </summary>
    public decimal? GoalAmount
    {
        get { return _GoalAmount; }
        set { _GoalAmount = value; }
    }

    /// <summary>
    /// An enum, so an unset value serializes as the enum's zero member.
    /// </summary>
    private AccountAccessLevels _AccessLevel;
    /// <summary>
    /// Уровень доступа к счету
    /// </summary>
    public AccountAccessLevels AccessLevel
    {
        get { return _AccessLevel; }
        set { _AccessLevel = value; }
    }

    /// <summary>
    /// Null unless filled; unlike Message.Links, a null list here is written to the JSON as null.
    /// </summary>
    private List<Link> _Links;
    public List<Link> Links
    {
        get { return _Links; }
        set { _Links = value; }
    }
}
