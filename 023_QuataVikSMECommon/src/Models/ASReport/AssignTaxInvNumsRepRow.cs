/*
 * One report row with a date, TIN, sum and text columns; Assigned is a string rather than a bool,
 * and the strings start null.
 */
namespace QuataVik.SME.Common.Models.ASReport;

public class AssignTaxInvNumsRepRow
{
    public DateTime Date { get; set; }
    public string TIN { get; set; }
    public decimal Sum { get; set; }
    public string Assigned { get; set; }
    public string SeralNum_NotAssignReason { get; set; }
    public string DocNumbers { get; set; }
    public AssignTaxInvNumsRepRow() { }
}
