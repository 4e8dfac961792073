using System.Collections.Generic;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Client.Models.Directories;


/// <summary>
/// Result of a directory save, with the entry type code, validation errors and the entry.
/// </summary>
public class DirectoryStoreResponseModel<T>
{
    /// <summary>
    /// Тип элемента справочника
    /// </summary>
    public short Type { get; set; }

    /// <summary>
    /// Совокупность ошибок валидации
    /// </summary>
    public List<ExceptionModel> Exceptions { get; set; }

    /// <summary>
    /// Элемент справочника
    /// </summary>
    public T Directory { get; set; }
}

/// <summary>
/// Non-generic form of the save result. Directory is resolved by subtype through
/// DirectoryTypeResolver.
/// </summary>
public class DirectoryStoreResponseModelBase
{
    /// <summary>
    /// Тип элемента справочника
    /// </summary>
    public short Type { get; set; }

    /// <summary>
    /// Совокупность ошибок валидации
    /// </summary>
    public List<ExceptionModel> Exceptions { get; set; }

    /// <summary>
    /// Элемент справочника
    /// </summary>
    public Directory Directory { get; set; }
}

/// <summary>
/// Outcome for one entry in a delete. Id is nullable, so an entry addressed only by Key can come
/// back without one.
/// </summary>
public class DirectoryDeleteResponseModel
{
    /// <summary>
    /// Идентификатор
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Код
    /// </summary>
    public string Key { get; set; }

    /// <summary>
    /// Ошибки валидации
    /// </summary>
    public ExceptionModel Exception { get; set; }
}

/// <summary>
/// One item for each entry that took part in a batch delete, each with its own error.
/// </summary>
public class DirectoryDeleteSelectedResponseModel
{
    /// <summary>
    /// Совокупность ошибок валидации
    /// </summary>
    public List<DirectoryDeleteResponseModel> Exceptions { get; set; }
}
