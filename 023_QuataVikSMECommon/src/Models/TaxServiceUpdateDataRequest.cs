/*
 * Updates one document, keyed by ISN and short DocType, with a tax serial number, an optional
 * submit date, a decimal total and a flag.
 */
namespace QuataVik.SME.Common.Models;

public class TaxServiceUpdateDataRequest
{
    public Guid ISN { get; set; }

    public string TaxSerialNumber { get; set; }

    public DateOnly? SubmitDate { get; set; }

    public decimal Total { get; set; }

    public bool AssignTaxNumToDocNum { get; set; }

    public short DocType { get; set; }
}
