/*
 * Returns a file id string together with any ExceptionModel errors.
 */
namespace QuataVik.SME.Common.Models.TemplateSubstitution;

public class PrintableElementSubstituteResponse
{
    public string FileId { get; set; }

    public List<ExceptionModel> Exceptions { get; set; }
}
