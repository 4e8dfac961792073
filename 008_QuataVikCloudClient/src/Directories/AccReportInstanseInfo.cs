/*
 * Describes one report instance as returned by the instance lookups in DirectoryRoutes, joining
 * report, link, period and group details with its dates.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccReportInstanseInfo
    {
        public Int32 RepID { get; set; }
        public String RepName { get; set; }
        public DateTime Date { get; set; }
        public Uri Link { get; set; }
        public String LinkLabel { get; set; }
        public String PerformLink { get; set; }
        public Uri PDFLink { get; set; }
        public PeriodEnum Period { get; set; }
        public Int16 RemaindersDay { get; set; }
        /// <summary>
        /// SortId and GroupID are strings here, while AccRepsAndGroupsInfo holds them as Int32.
        /// </summary>
        public String SortId { get; set; }
        public String GroupID { get; set; }
        public String GroupName { get; set; }
        public String Comment { get; set; }
        /// <summary>
        /// ExpDate may be null, unlike Date and LastChangeDate.
        /// </summary>
        public DateTime? ExpDate { get; set; }
        public DateTime LastChangeDate { get; set; }
    }
}
