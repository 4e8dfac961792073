/*
 * Template info with the schedule, link and period fields of AccReportTemplate plus group details,
 * but with no constructor, so every string and Uri property starts null.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccReportTemplatesInfo
    {
        public int RepID { get; set; }
        public string RepName { get; set; }
        public byte Day { get; set; }
        public byte Month { get; set; }
        public Uri Link { get; set; }
        public string LinkLabel { get; set; }
        public String PerformLink { get; set; }
        public Uri PDFLink { get; set; }
        public PeriodEnum Period { get; set; }
        public Int16 RemaindersDay { get; set; }
        public Int32 SortId { get; set; }
        /// <summary>
        /// GroupID is a string, as in AccReportInstanseInfo.
        /// </summary>
        public String GroupID { get; set; }
        public String GroupName { get; set; }
        public String Comment { get; set; }
        public Nullable<DateTime> ExpDate { get; set; }
    }
}
