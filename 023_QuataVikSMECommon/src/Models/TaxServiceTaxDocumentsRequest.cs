/*
 * Sends tax documents with a DateTime range from MinDate to MaxDate, a list of document type codes
 * and the AssignTaxInvNumToDocNum flag.
 */
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Common.Models;

public class TaxServiceTaxDocumentsRequest
{
    public List<TaxDocument> TaxDocuments { get; set; }

    public DateTime MinDate { get; set; }

    public DateTime MaxDate { get; set; }

    public List<short> DocumentTypes { get; set; }

    public bool AssignTaxInvNumToDocNum { get; set; }
}
