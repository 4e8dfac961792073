/*
 * Printable object: a template document type and a print wrapper built from a template row.
 */
using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Core.UI.Printing
{
    public interface IPrintable
    {
        short PrintTemplateDocumentType { get; }
        DocumentPrintWrapper GetDocumentPrintWrapper(TemplatesCacheRow template);
    }
}
