/*
 * Counts of created and edited records plus exception messages from the update.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class UpdateCPACodesFromB2BResponse
    {
        public int CreatedCount { get; set; }
        public int EditedCount { get; set; }
        public List<string> Exceptions { get; set; }
    }
}
