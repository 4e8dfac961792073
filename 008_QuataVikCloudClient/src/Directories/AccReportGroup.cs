/*
 * Holds a report group's integer Id and its Name, which starts null.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccReportGroup
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
    }
}
