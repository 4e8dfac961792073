/*
 * Request data for archivation: an ArchivationDate, two database names, and the MainDb, FirstDb
 * and SecondDb flags, all false unless set.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class ArchivationRequestModel
    {
        public DateOnly ArchivationDate { get; set; }
        public string FirstDbName { get; set; }
        public string SecondDbName { get; set; }
        public bool MainDb { get; set; } = false;
        public bool FirstDb { get; set; } = false;
        public bool SecondDb { get; set; } = false;
    }
}
