/*
 * Wraps a DirStoreRequest with a JSON document; ReturnDocument defaults to true and ThrowException
 * to false.
 */
namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryStoreRequestModel
    {
        public DirStoreRequest StoreRequest { get; set; }
        public string JSONDocument { get; set; }
        public bool ReturnDocument { get; set; } = true;
        public bool ThrowException { get; set; }
    }
}
