/*
 * Describes one file by document type, content type, name and content, all as strings; unlike
 * DocumentAttachment's byte array, the content here is text, so binary data must be encoded into a
 * string before it is set.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models.Fentevex
{
    public class FentevexLoanFile
    {
        private string _DocumentType;
        private string _ContentType;
        private string _FileName;
        private string _FileContent;

        public string DocumentType { get => _DocumentType; set => _DocumentType = value; }
        public string ContentType { get => _ContentType; set => _ContentType = value; }
        public string FileName { get => _FileName; set => _FileName = value; }
        public string FileContent { get => _FileContent; set => _FileContent = value; }
    }
}
