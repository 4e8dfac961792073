/*
 * Names a document by Guid, a template and an output file format string.
 */
namespace QuataVik.SME.Common.Models.TemplateSubstitution;

public class DocumentSubstituteRequest
{
    public Guid DocIsn { get; set; }

    public string TemplateName { get; set; }

    public string OutputFileFormat { get; set; }
}
