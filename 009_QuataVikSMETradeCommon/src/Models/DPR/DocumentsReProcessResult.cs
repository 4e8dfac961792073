/*
 * Reprocessing result whose Errors dictionary maps a string key to a Guid and stays null until
 * assigned.
 */
namespace QuataVik.SME.Trade.Common.Models.DPR
{
    public class DocumentsReProcessResult
    {
        public Dictionary<string, Guid>? Errors { get; set; }
    }
}
