/*
 * Carries a report instance ID with its date and last-change timestamp.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccReportInstanse
    {
        public Int32 ID { get; set; }
        public DateTime Date { get; set; }
        public DateTime LastChangeDate { get; set; }
    }
}
