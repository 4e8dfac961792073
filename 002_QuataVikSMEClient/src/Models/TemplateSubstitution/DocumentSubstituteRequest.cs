using QuataVik.SME.Common.SmartEnums;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TemplateSubstitution
{
    /// <summary>
    /// Request to fill one document, identified by DocIsn, into a named template. It selects the
    /// output format and the optional print details.
    /// </summary>
    public class DocumentSubstituteRequest
    {
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public System.Guid DocIsn { get; set; }

        /// <summary>
        /// Имя шаблона
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Формат выходного файла
        /// </summary>
        public PrintTemplateFileFormatSE OutputFileFormat { get; set; }

        /// <summary>
        /// Выводить информацию об исполнителе и утверждающем
        /// </summary>
        public bool PrintASInfo { get; set; }

        /// <summary>
        /// Выводить информацию о дате формирования  
        /// </summary>
        public bool PrintDate { get; set; }
    }

}

#pragma warning restore
