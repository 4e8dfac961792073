/*
 * Links one report ID to one group ID as a pair.
 */
using System;

namespace QuataVik.Cloud.Client.Directories
{
    public class AccRepsAndGroups
    {
        public Int32 ACCRepID { get; set; }
        public Int32 ACCGroupID { get; set; }
    }
}
