using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Client.Models.Documents;

/// <summary>
/// Save request for a document of a known type. T needs a public parameterless constructor so it
/// can be created during deserialization.
/// </summary>
public class DocumentStoreRequestModel<T>
    where T : Document, new()
{
    /// <summary>
    /// Параметры запроса
    /// </summary>
    public StoreRequest StoreRequest { get; set; }

    /// <summary>
    /// Документ
    /// </summary>
    public T Document { get; set; }

    /// <summary>
    /// Прерывать выполнение при наличии ошибок или возвращать результат с заполненным свойством Exception. 
    /// </summary>
    public bool ThrowException { get; set; }

    /// <summary>
    /// Defaults to true, so the saved document is asked back unless the caller turns this off.
    /// </summary>
    public bool ReturnDocument { get; set; } = true;
}

/// <summary>
/// Non-generic form of the save request. The Document property is typed as the base class, so its
/// runtime subtype travels through DocumentTypeResolver.
/// </summary>
public class DocumentStoreRequestModelBase
{
    /// <summary>
    /// Параметры запроса
    /// </summary>
    public StoreRequest StoreRequest { get; set; }

    /// <summary>
    /// Документ
    /// </summary>
    public Document Document { get; set; }

    /// <summary>
    /// Прерывать выполнение при наличии ошибок или возвращать результат с заполненным свойством Exception. 
    /// </summary>
    public bool ThrowException { get; set; }

    /// <summary>
    /// Defaults to true, as in the generic model.
    /// </summary>
    public bool ReturnDocument { get; set; } = true;
}
