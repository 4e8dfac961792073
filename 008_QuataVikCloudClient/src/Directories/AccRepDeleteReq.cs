/*
 * Request shape pairing a report ID with a date, both value types.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccRepDeleteReq
    {
        public Int32 ID { get; set; }
        public DateTime Date { get; set; }
    }
}
