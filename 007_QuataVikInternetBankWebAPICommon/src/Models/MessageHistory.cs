using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models;

/// <summary>
/// One entry in a message's audit trail: who did what, when, and from which system or device.
/// </summary>
public class MessageHistory
{
    private Guid _MessageId;
    /// <summary>
    /// Идентификатор сообщения
    /// </summary>
    public Guid MessageId
    {
        get { return _MessageId; }
        set { _MessageId = value; }
    }

    private DateTime _OperationDate;
    /// <summary>
    /// Дата операции
    /// </summary>
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTime OperationDate
    {
        get { return _OperationDate; }
        set { _OperationDate = value; }
    }

    private DocumentOperationType _OperationType;
    /// <summary>
    /// Тип операции
    /// </summary>
    public DocumentOperationType OperationType
    {
        get { return _OperationType; }
        set { _OperationType = value; }
    }

    /// <summary>
    /// A display text supplied alongside OperationType; the two are not kept in step by this class.
    /// </summary>
    private string _DisplayOperationType;
    /// <summary>
    /// Тип операции для представления
    /// </summary>
    public string DisplayOperationType
    {
        get { return _DisplayOperationType; }
        set { _DisplayOperationType = value; }
    }

    private string _UserName;
    /// <summary>
    /// Имя пользователя
    /// </summary>
    public string UserName
    {
        get { return _UserName; }
        set { _UserName = value; }
    }

    private SystemType _SystemType;
    /// <summary>
    /// Тип системы
    /// </summary>
    public SystemType SystemType
    {
        get { return _SystemType; }
        set { _SystemType = value; }
    }
		
    /// <summary>
    /// A display counterpart of SystemType, also not kept in step by this class.
    /// </summary>
    private string _DisplaySystemType;
    /// <summary>
    /// Тип системы для представления
    /// </summary>
    public string DisplaySystemType
    {
        get { return _DisplaySystemType; }
        set { _DisplaySystemType = value; }
    }

    /// <summary>
    /// The device fields hold only what was sent and may be null for non-mobile systems.
    /// </summary>
    private string _DeviceModel;
    /// <summary>
    /// Модель мобильного устройства
    /// </summary>
    public string DeviceModel
    {
        get { return _DeviceModel; }
        set { _DeviceModel = value; }
    }

    private string _DevicePlatform;
    /// <summary>
    /// Тип мобильного устройства
    /// </summary>
    public string DevicePlatform
    {
        get { return _DevicePlatform; }
        set { _DevicePlatform = value; }
    }

    private string _ClientVersion;
    /// <summary>
    /// Версия мобильного банка
    /// </summary>
    public string ClientVersion
    {
        get { return _ClientVersion; }
        set { _ClientVersion = value; }
    }
}
