/*
 * Report row holding an Imported flag and the SeralNum_Reason text.
 */
namespace QuataVik.SME.Common.Models.ASReport;

public class TaxDocumentRepRow
{
    public bool Imported { get; set; }
    public string SeralNum_Reason { get; set; }
}
