/*
 * Holds a document's id, its content text and whether it is required; IsRequired defaults to false
 * and the id to 0.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DocumentInfo
    {
        private int _Id;
        private string _Content;
        private bool _IsRequired;

        public DocumentInfo()
        {
        }

        public int Id { get => _Id; set => _Id = value; }

        public string Content { get => _Content; set => _Content = value; }

        public bool IsRequired { get => _IsRequired; set => _IsRequired = value; }
    }
}
