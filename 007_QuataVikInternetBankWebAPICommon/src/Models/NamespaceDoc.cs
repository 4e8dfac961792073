/*
 * Holds no state: an internal class with only an empty constructor and an exclude documentation
 * tag.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <exclude/>
    class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
