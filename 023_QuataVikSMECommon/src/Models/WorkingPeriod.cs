/*
 * Optional start and end dates with the IsUserPeriod and IsUseCurrentDate flags.
 */
namespace QuataVik.SME.Common.Models;

public class WorkingPeriod
{ 
    public DateOnly? StartDate { get; set; }
    
    public DateOnly? EndDate { get; set; }

    public bool IsUserPeriod { get; set; }

    public bool IsUseCurrentDate { get; set; }
}
