/*
 * Optional start and end dates bounding the statistics to delete.
 */
namespace QuataVik.SME.Common.Models.Statistics;

public class StatisticsDeleteRequest
{
    public DateOnly? StartDate { get; set; }

    public DateOnly? EndDate { get; set; }
}
