/*
 * Asks for a directory entry's code to change, carrying a Key, a NewCode and a WithoutValidation
 * flag.
 */
namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryEditCodeRequestModel
    {
        public string Key { get; set; }

        public string NewCode { get; set; }

        public bool WithoutValidation { get; set; }
    }
}
