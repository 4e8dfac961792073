/*
 * Applies one template and output format to several documents named by Guid, with a flag for
 * inserting page breaks.
 */
namespace QuataVik.SME.Common.Models.TemplateSubstitution;

public class SelectedDocumentsSubstituteRequest
{
    public List<Guid> DocIsns { get; set; }

    public string TemplateName { get; set; }

    public string OutputFileFormat { get; set; }

    public bool InsertPageBreaks { get; set; }
}
