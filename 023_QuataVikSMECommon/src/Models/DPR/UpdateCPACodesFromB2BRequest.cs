/*
 * Request holding an optional LastSyncedDate; null means no date is supplied.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class UpdateCPACodesFromB2BRequest
    {
        public DateOnly? LastSyncedDate { get; set; }
    }
}
