/*
 * Pairs a report ID with a group ID; both are 32-bit integers.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccRepGroupDelete
    {
        public Int32 RepID { get; set; }
        public Int32 GroupID { get; set; }
    }
}
