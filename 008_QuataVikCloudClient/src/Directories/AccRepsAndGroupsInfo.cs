/*
 * Report-and-group info row; unlike AccReportInstanseInfo it has InstDate instead of Date, lacks
 * PerformLink and Comment, and keeps SortId and GroupID as Int32.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccRepsAndGroupsInfo
    {
        public Int32 RepID { get; set; }
        public String RepName { get; set; }
        public DateTime InstDate { get; set; }
        public Uri Link { get; set; }
        public String LinkLabel { get; set; }
        public Uri PDFLink { get; set; }
        public PeriodEnum Period { get; set; }
        public Int16 RemaindersDay { get; set; }
        public Int32 SortId { get; set; }
        public Int32 GroupID { get; set; }
        public String GroupName { get; set; }
    }
}
