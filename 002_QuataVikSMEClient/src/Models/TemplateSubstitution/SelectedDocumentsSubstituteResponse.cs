using System.Collections.Generic;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TemplateSubstitution
{
    /// <summary>
    /// Result of a multi-document substitution. The output is referred to by FileId, and
    /// per-document failures are listed in Exceptions.
    /// </summary>
    public class SelectedDocumentsSubstituteResponse
    {
        /// <summary>
        /// Идентификатор подставленного шаблона
        /// </summary>
        public string FileId { get; set; }

        /// <summary>
        /// Исключения по документам
        /// </summary>
        public List<DocumentSubstituteResponse> Exceptions { get; set; }
    }

    /// <summary>
    /// Variant of the result that carries the file bytes directly instead of a FileId.
    /// </summary>
    public class SelectedDocumentsSubstituteResponseWithFile
    {
        /// <summary>
        /// Формат выдаваемого файла
        /// </summary>
        public QuataVik.SME.Common.SmartEnums.PrintTemplateFileFormatSE FileFormat { get; set; }

        /// <summary>
        /// Файл
        /// </summary>
        public byte[] File { get; set; }

        /// <summary>
        /// Исключения
        /// </summary>
        public List<DocumentSubstituteResponse> Exceptions { get; set; }
    }
}

#pragma warning restore
