/*
 * Reports assigned and not-assigned totals as unsigned counts, plus one TaxServiceItems entry per
 * item holding invoice details, document numbers, an assigned flag and a reason string.
 */
using QuataVik.SME.Common.Models.ASReport;

namespace QuataVik.SME.Common.Models;

public class TaxServiceResponse
{
    public uint AssignedCount { get; set; }

    public uint NotAssignedCount { get; set; }

    public List<TaxServiceItems> Items { get; set; }
}

public class TaxServiceItems
{
    public InvoiceDetails InvoiceDetails { get; set; }

    public string DocNumbers { get; set; }

    public bool IsAssigned { get; set; }

    public string SerialNumReason { get; set; }
}
