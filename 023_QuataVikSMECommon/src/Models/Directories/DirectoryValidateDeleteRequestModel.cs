/*
 * Names a directory entry by an integer Id and a string Key.
 */
namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryValidateDeleteRequestModel
    {
        public int Id { get; set; }

        public string Key { get; set; }
    }
}
