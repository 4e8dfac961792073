/*
 * Base for ECR print results, identifying the document by ISN and type code.
 */
using QuataVik.SME.Common.Models.PrintableElements;

namespace QuataVik.SME.Trade.Common.Models.PrintableElements
{
    public class DocWithECRResponse : PrintableElement
    {
        public Guid DocISN { get; set; }
        public short DocumentType { get; set; }
    }
}
