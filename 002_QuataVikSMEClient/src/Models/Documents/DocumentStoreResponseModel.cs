using System.Collections.Generic;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Client.Models.Documents;

/// <summary>
/// Result of a document save. Validation errors and warnings are listed separately from the
/// returned document.
/// </summary>
public class DocumentStoreResponseModel<T>
{
    /// <summary>
    /// Совокупность ошибок валидации
    /// </summary>
    public List<ExceptionModel> Exceptions { get; set; }

    /// <summary>
    /// Совокупность предупреждений валидации
    /// </summary>
    public List<WarningModel> Warnings { get; set; }

    /// <summary>
    /// Документ
    /// </summary>
    public T Document { get; set; }
}


/// <summary>
/// Non-generic form of the save result. Document is deserialized polymorphically through
/// DocumentTypeResolver.
/// </summary>
public class DocumentStoreResponseModelBase
{
    /// <summary>
    /// Совокупность ошибок валидации
    /// </summary>
    public List<ExceptionModel> Exceptions { get; set; }

    /// <summary>
    /// Совокупность предупреждений валидации
    /// </summary>
    public List<WarningModel> Warnings { get; set; }

    /// <summary>
    /// Документ
    /// </summary>
    public Document Document { get; set; }
}
