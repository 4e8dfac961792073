namespace QuataVik.InternetBank.Web.API.Common.Models;

/// <summary>
/// Tells the client which search inputs a utility provider accepts and whether the amount can be
/// edited.
/// </summary>
public class UtilityOptions
{
    private bool _IsLocationSupported;
    /// <summary>
    /// Используется ли местоположение
    /// </summary>
    public bool IsLocationSupported
    {
        get { return _IsLocationSupported; }
        set { _IsLocationSupported = value; }
    }
	
    /// <summary>
    /// Presumably only meaningful when IsLocationSupported is true; the model itself does not
    /// enforce this.
    /// </summary>
    private bool _IsLocationRequired;
    /// <summary>
    /// Является ли местоположение обязательным
    /// </summary>
    public bool IsLocationRequired
    {
        get { return _IsLocationRequired; }
        set { _IsLocationRequired = value; }
    }

    private bool _IsAbonentTypeSupported;
    /// <summary>
    /// Используется ли тип абонента
    /// </summary>
    public bool IsAbonentTypeSupported
    {
        get { return _IsAbonentTypeSupported; }
        set { _IsAbonentTypeSupported = value; }
    }
	
    private bool _IsIdentifierSupported;
    /// <summary>
    /// Используется ли идентификатор
    /// </summary>
    public bool IsIdentifierSupported
    {
        get { return _IsIdentifierSupported; }
        set { _IsIdentifierSupported = value; }
    }
	
    private bool _IsPhoneSupported;
    /// <summary>
    /// Используется ли телефон
    /// </summary>
    public bool IsPhoneSupported
    {
        get { return _IsPhoneSupported; }
        set { _IsPhoneSupported = value; }
    }

    /// <summary>
    /// When true, the subscriber code is entered as a phone number.
    /// </summary>
    private bool _IsAbonentCodePhoneNumber;
    /// <summary>
    /// Является ли код абонента номером телефона
    /// </summary>
    public bool IsAbonentCodePhoneNumber
    {
        get { return _IsAbonentCodePhoneNumber; }
        set { _IsAbonentCodePhoneNumber = value; }
    }

    private bool _IsAmountEditable;
    /// <summary>
    /// Возможно ли редактирование суммы
    /// </summary>
    public bool IsAmountEditable
    {
        get { return _IsAmountEditable; }
        set { _IsAmountEditable = value; }
    }

    /// <summary>
    /// Extra search fields specific to the provider; may be null or empty when there are none.
    /// </summary>
    private List<UtilitySpecialSearchField> _SpecialSearchFields;
    /// <summary>
    /// Специальный поиск
    /// </summary>
    public List<UtilitySpecialSearchField> SpecialSearchFields
    {
        get { return _SpecialSearchFields; }
        set { _SpecialSearchFields = value; }
    }
}

/// <summary>
/// Describes one input of a special search: its key, label, validation limits and position.
/// </summary>
public class UtilitySpecialSearchField
{
    private string _Name;
    /// <summary>
    /// Наименование поля
    /// </summary>
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }

    private string _DisplayName;
    /// <summary>
    /// Наименование поля для представления
    /// </summary>
    public string DisplayName
    {
        get { return _DisplayName; }
        set { _DisplayName = value; }
    }

    private bool _IsRequired;
    /// <summary>
    /// Является ли поле обязательным для заполнения
    /// </summary>
    public bool IsRequired
    {
        get { return _IsRequired; }
        set { _IsRequired = value; }
    }

    /// <summary>
    /// An int with no default, so zero when not sent; the model does not say what zero means.
    /// </summary>
    private int _MaxLength;
    /// <summary>
    /// Максимальная длина значения
    /// </summary>
    public int MaxLength
    {
        get { return _MaxLength; }
        set { _MaxLength = value; }
    }

    /// <summary>
    /// Sort key for arranging the fields; duplicates are not prevented here.
    /// </summary>
    private int _Order;
    /// <summary>
    /// Порядок поля в дерве значений
    /// </summary>
    public int Order
    {
        get { return _Order; }
        set { _Order = value; }
    }

    /// <summary>
    /// A country code must be prepended to such a value before it is sent.
    /// </summary>
    private bool _IsPhoneNumber;
    /// <summary>
    /// Является ли значение номером телефона. Если да - к началу значения будет необходимо добавлять код страны
    /// </summary>
    public bool IsPhoneNumber
    {
        get { return _IsPhoneNumber; }
        set { _IsPhoneNumber = value; }
    }
}

/// <summary>
/// A filled-in value of a special search field, matched to its definition by Name.
/// </summary>
public class UtilitySpecialSearchFieldValue
{
    private string _Name;
    /// <summary>
    /// Наименование поля
    /// </summary>
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }

    private string _Value;
    /// <summary>
    /// Значение поля
    /// </summary>
    public string Value
    {
        get { return _Value; }
        set { _Value = value; }
    }
}
