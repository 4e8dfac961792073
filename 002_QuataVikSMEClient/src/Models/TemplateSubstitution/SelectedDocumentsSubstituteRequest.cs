using QuataVik.SME.Common.SmartEnums;
using System;
using System.Collections.Generic;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TemplateSubstitution
{
    /// <summary>
    /// Multi-document form of DocumentSubstituteRequest. It adds InsertPageBreaks for separating
    /// documents within the combined output.
    /// </summary>
    public class SelectedDocumentsSubstituteRequest
    {
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public List<Guid> DocIsns { get; set; }

        /// <summary>
        /// Имя шаблона
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Формат выходного файла
        /// </summary>
        public PrintTemplateFileFormatSE OutputFileFormat { get; set; }

        /// <summary>
        /// Вставлять разрывы страниц
        /// </summary>
        public bool InsertPageBreaks { get; set; }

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
