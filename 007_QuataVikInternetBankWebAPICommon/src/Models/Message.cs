/*
 * Models a user message for the API, including its type, state, subject, body, read flag and an
 * optional file attachment. Several properties carry Newtonsoft.Json attributes that leave them
 * out of the output when they are null or hold their default value, so the JSON shape depends on
 * which fields were filled.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models;

public class Message
{
    /// <summary>
    /// Starts SubjectTemplateId at -1 instead of the int default of 0, so a message built without a
    /// template can be told apart from one with template id 0.
    /// </summary>
    public Message()
    {
        SubjectTemplateId = -1;
    }
    private Guid _MessageId;
    /// <summary>
    /// Идентификатор сообщения
    /// </summary>
    public Guid MessageId
    {
        get { return _MessageId; }
        set { _MessageId = value; }
    }

    private MessageType _Type;
    /// <summary>
    /// Тип сообщения
    /// </summary>
    public MessageType Type
    {
        get { return _Type; }
        set { _Type = value; }
    }

    /// <summary>
    /// Raw bytes, left out of the JSON when null; Newtonsoft writes a byte array as a base64
    /// string.
    /// </summary>
    private byte[] _TimeStamp;
    /// <summary>
    /// Метка дата-время
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public byte[] TimeStamp
    {
        get { return _TimeStamp; }
        set { _TimeStamp = value; }
    }

    /// <summary>
    /// DefaultValueHandling.Ignore drops State from the JSON when it equals the enum's default
    /// (zero) value.
    /// </summary>
    private MessageState _State;
    /// <summary>
    /// Состояние
    /// </summary>
    [JsonProperty(DefaultValueHandling=DefaultValueHandling.Ignore)]
    public MessageState State
    {
        get { return _State; }
        set { _State = value; }
    }

    private string _DisplayState;
    /// <summary>
    /// Состояние для представления
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string DisplayState
    {
        get { return _DisplayState; }
        set { _DisplayState = value; }
    }

    /// <summary>
    /// IsoDateTimeConverter writes this date in ISO 8601 form.
    /// </summary>
    private DateTime _MessageDate;
    /// <summary>
    /// Дата сообщения
    /// </summary>
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTime MessageDate
    {
        get { return _MessageDate; }
        set { _MessageDate = value; }
    }

    private string _Subject;
    /// <summary>
    /// Тема сообщения
    /// </summary>
    public string Subject
    {
        get { return _Subject; }
        set { _Subject = value; }
    }
	
    private int _SubjectTemplateId;
    /// <summary>
    /// Идентификатор темы для сообщения
    /// </summary>
    public int SubjectTemplateId
    {
        get { return _SubjectTemplateId; }
        set { _SubjectTemplateId = value; }
    }

    private string _Comments;
    /// <summary>
    /// Комментарии решения
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string Comments
    {
        get { return _Comments; }
        set { _Comments = value; }
    }

    private string _Body;
    /// <summary>
    /// Тело сообщения
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public string Body
    {
        get { return _Body; }
        set { _Body = value; }
    }
    /// <summary>
    /// Null unless a caller assigns a list, and left out of the JSON while it is null.
    /// </summary>
    private List<Link> _Links;
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public List<Link> Links
    {
        get { return _Links; }
        set { _Links = value; }
    }

    /// <summary>
    /// This flag has no attribute, so it is always written, even when false.
    /// </summary>
    private bool _ReadState;
    /// <summary>
    /// True если прочитано
    /// </summary>
    public bool ReadState
    {
        get { return _ReadState; }
        set { _ReadState = value; }
    }

    private string _FileName;
    /// <summary>
    /// Имя приаттаченого документа
    /// </summary>
    public string FileName
    {
        get { return _FileName; }
        set { _FileName = value; }
    }

    /// <summary>
    /// Set independently of Attachment; nothing here keeps it equal to the length of the byte
    /// array.
    /// </summary>
    private long _FileSize;
    /// <summary>
    /// Размер файла
    /// </summary>
    public long FileSize
    {
        get { return _FileSize; }
        set { _FileSize = value; }
    }

    /// <summary>
    /// File content as bytes, serialized as base64 and left out when null, so a message can carry
    /// FileName and FileSize without the content itself.
    /// </summary>
    private byte[] _Attachment;
    /// <summary>
    /// Приаттаченный документ
    /// </summary>
    [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
    public byte[] Attachment
    {
        get { return _Attachment; }
        set { _Attachment = value; }
    }
}
