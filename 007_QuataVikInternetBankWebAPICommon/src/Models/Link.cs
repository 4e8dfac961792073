/*
 * Pairs a relation name with an href, set through the only constructor and changeable afterwards
 * through the setters.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Link
    {
        // Fields
        private string _Rel;
        private string _HRef;

        // Methods
        public Link(string rel, string hRef)
        {
            Rel = rel;
            HRef = hRef;
        }

        // Properties
        public string Rel
        {
            get { return _Rel; }
            set { _Rel = value; }
        }

        public string HRef
        {
            get { return _HRef; }
            set { _HRef = value; }
        }
    }

}
