/*
 * Carry the outcome of substituting a document into a print template. One type reports the
 * document id with a single exception. The other carries the produced file bytes, their format,
 * the page settings and a list of exceptions.
 */
using System;
using QuataVik.SME.Common.Models;

#pragma warning disable
namespace QuataVik.SME.Client.Models.TemplateSubstitution
{
    public class DocumentSubstituteResponse
    {
        /// <summary>
        /// Идентификатор подставленного документа
        /// </summary>
        public Guid DocISN { get; set; }

        /// <summary>
        /// Исключение при подстановке документа
        /// </summary>
        public ExceptionModel Exception { get; set; }
    }

    public class DocumentSubstituteResponseWithFile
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
        /// Параметры страницы
        /// </summary>
        public byte[] PageSettings { get; set; }

        /// <summary>
        /// Исключения
        /// </summary>
        public System.Collections.Generic.List<QuataVik.SME.Common.Models.ExceptionModel> Exceptions { get; set; }

        /// <summary>
        /// Leaves every property at its default, so File, PageSettings and Exceptions are null.
        /// </summary>
        public DocumentSubstituteResponseWithFile() { }
        /// <summary>
        /// Sets format, file and page settings only; Exceptions stays null, so readers must check
        /// it before use.
        /// </summary>
        public DocumentSubstituteResponseWithFile(QuataVik.SME.Common.SmartEnums.PrintTemplateFileFormatSE fileFormat, byte[] file, byte[] pageSettings)
        {
            FileFormat = fileFormat;
            File = file;
            PageSettings = pageSettings;
        }
    }
}

#pragma warning restore
