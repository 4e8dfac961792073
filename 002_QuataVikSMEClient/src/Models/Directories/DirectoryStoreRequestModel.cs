using System.Collections.Generic;
using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Client.Models.Directories;

/// <summary>
/// Save request for a directory entry of a known type. T needs a public parameterless constructor.
/// </summary>
public class DirectoryStoreRequestModel<T>
    where T : Directory, new()
{
    /// <summary>
    /// Параметры запроса
    /// </summary>
    public DirStoreRequest StoreRequest { get; set; }

    /// <summary>
    /// Элемент справочника
    /// </summary>
    public T Directory { get; set; }

    /// <summary>
    /// Прерывать выполнение при наличии ошибок или возвращать результат с заполненным свойством Exception. 
    /// </summary>
    public bool ThrowException { get; set; }

    /// <summary>
    /// Defaults to true, so the saved entry is asked back unless the caller turns this off.
    /// </summary>
    public bool ReturnDocument { get; set; } = true;
}

/// <summary>
/// Non-generic form of the save request. It has no ThrowException flag, and Directory is resolved
/// by subtype through DirectoryTypeResolver.
/// </summary>
public class DirectoryStoreRequestModelBase
{
    /// <summary>
    /// Параметры запроса
    /// </summary>
    public DirStoreRequest StoreRequest { get; set; }

    /// <summary>
    /// Элемент справочника
    /// </summary>
    public Directory Directory { get; set; }

    /// <summary>
    /// Defaults to true, as in the generic model.
    /// </summary>
    public bool ReturnDocument { get; set; } = true;
}

/// <summary>
/// Saves several entries of one type in a single request, under shared request parameters.
/// </summary>
public class DirectoryStoreSelectedRequestModel<T>
    where T : Directory, new()
{
    /// <summary>
    /// Параметры запроса
    /// </summary>
    public DirStoreRequest StoreRequest { get; set; }

    /// <summary>
    /// Элемент справочника
    /// </summary>
    public List<T> Directory { get; set; }
}

/// <summary>
/// Deletes one entry. It can be addressed by Id or by Key.
/// </summary>
public class DirectoryDeleteRequestModel
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Код
    /// </summary>
    public string Key { get; set; }

    /// <summary>
    /// Пропустить валидацию удаления
    /// </summary>
    public bool WithoutValidation { get; set; }

    /// <summary>
    /// Прерывать выполнение при наличии ошибок или возвращать результат с заполненным свойством Exception. 
    /// </summary>
    public bool ThrowException { get; set; }
}

/// <summary>
/// Batch delete by lists of ids or of codes. Here validation is opt-in through ValidateDelete,
/// whereas the single delete opts out of it with WithoutValidation.
/// </summary>
public class DirectoryDeleteSelectedRequestModel
{
    /// <summary>
    /// Список идентификаторов
    /// </summary>
    public List<int> Ids { get; set; }

    /// <summary>
    /// Список кодов
    /// </summary>
    public List<string> Keys { get; set; }

    /// <summary>
    /// Включая валидацию удаления
    /// </summary>
    public bool ValidateDelete { get; set; }
}
