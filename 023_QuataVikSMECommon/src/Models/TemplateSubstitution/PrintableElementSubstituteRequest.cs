/*
 * Feeds elements given as JSON strings into a named template and output format, with the
 * PrintASInfo and PrintDate flags.
 */
namespace QuataVik.SME.Common.Models.TemplateSubstitution;

public class PrintableElementSubstituteRequest
{
    public List<string> JSONElements { get; set; }

    public string TemplateName { get; set; }

    public string OutputFileFormat { get; set; }

    public bool PrintASInfo { get; set; }

    public bool PrintDate { get; set; }
}
