/*
 * Defines a report template whose constructor gives every property a starting value, so only
 * ExpDate starts null and no string or Uri property does.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccReportTemplate
    {
        public Int32 ID { get; set; }
        public String Caption { get; set; }
        public Byte Day { get; set; }
        public Byte Month { get; set; }
        public Uri Link { get; set; }
        public String LinkLabel { get; set; }
        public String PerformLink { get; set; }
        public Uri PDFLink { get; set; }
        public Int16 RemaindersDay { get; set; }
        public Int32 SortId { get; set; }
        public PeriodEnum Period { get; set; }
        public String Comment { get; set; }
        /// <summary>
        /// Nullable&lt;DateTime&gt; is the same type as the DateTime? used by the other report
        /// classes.
        /// </summary>
        public Nullable<DateTime> ExpDate { get; set; }

        public AccReportTemplate()
        {
            ID = 0;
            Caption = string.Empty;
            Day = 0;
            Month = 0;
            // Link and PDFLink both start as the same fixed absolute Uri, so neither is null until
            // a caller replaces it.
            Link = new Uri("https://www.arlis.am/");
            LinkLabel = String.Empty;
            PDFLink = new Uri("https://www.arlis.am/");
            PerformLink = String.Empty;
            RemaindersDay = 0;
            SortId = 0;
            // Period starts as Monthly unless the caller sets another value.
            Period = PeriodEnum.Monthly;
            Comment = String.Empty;
            ExpDate = null;
        }
    }
}
