/*
 * Sends a list of AccDoc entries together with the AssignMTMoveInvNums flag.
 */
using QuataVik.SME.Common.Models.ASReport;

namespace QuataVik.SME.Common.Models;

public class TaxServiceAccDocsRequest
{
    public List<AccDoc> AccDocs { get; set; }

    public bool AssignMTMoveInvNums { get; set; }
}
