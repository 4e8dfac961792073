/*
 * Base type holding only the short print template document type code.
 */
namespace QuataVik.SME.Common.Models.PrintableElements;

public class PrintableElement
{
    public short PrintTemplateDocumentType { get; set; }
}
