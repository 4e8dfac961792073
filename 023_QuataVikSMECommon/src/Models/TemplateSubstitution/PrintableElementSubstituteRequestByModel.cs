/*
 * Typed counterpart of PrintableElementSubstituteRequest that takes elements as PrintableElement
 * objects instead of JSON strings, with the same template, format and print flags.
 */
using QuataVik.SME.Common.Models.PrintableElements;

namespace QuataVik.SME.Common.Models.TemplateSubstitution;

public class PrintableElementSubstituteRequestByModel
{
    public List<PrintableElement> Elements { get; set; }

    public string TemplateName { get; set; }

    public string OutputFileFormat { get; set; }

    public bool PrintASInfo { get; set; }

    public bool PrintDate { get; set; }
}
