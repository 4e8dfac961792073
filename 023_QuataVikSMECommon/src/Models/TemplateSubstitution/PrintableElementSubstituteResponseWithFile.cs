/*
 * Returns the produced file as raw bytes, with its PrintTemplateFileFormatSE format and a list of
 * ExceptionModel errors.
 */
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Common.Models.TemplateSubstitution;

public class PrintableElementSubstituteResponseWithFile
{
    public PrintTemplateFileFormatSE FileFormat { get; set; }

    public byte[] File { get; set; }

    public List<ExceptionModel> Exceptions { get; set; }
}
