/*
 * Archivation result: a success flag plus RowInfo strings, null until assigned.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class ArchivationResponseModel
    {
        public bool Succeeded { get; set; }
        public List<string> RowInfo { get; set; }
    }
}
