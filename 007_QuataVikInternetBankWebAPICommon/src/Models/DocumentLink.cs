/*
 * Describes a linked document. The only constructor requires id, name, url, the accept-terms flag
 * and the credit types, and always starts Accepted as false.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DocumentLink
    {
        private string _Id;
        private string _Name;
        private string _Url;
        private string _CreditTypes;
        private bool _ShowAcceptTerms;
        private bool _Accepted;

        /// <summary>
        /// Take care with the argument order: showAcceptTerms comes before creditTypes, the reverse
        /// of the field order.
        /// </summary>
        public DocumentLink(string id, string name, string url, bool showAcceptTerms, string creditTypes)
        {
			// Acceptance is never taken from the caller, so every new link begins unaccepted and
			// only the public setter can change it.
			Accepted = false;
			Id = id;
			Name = name;
			Url = url;
			ShowAcceptTerms = showAcceptTerms;
			CreditTypes = creditTypes;
		}

		public string Id { get => _Id; set => _Id = value; }

        public string Name { get => _Name; set => _Name = value; }

		public string Url { get => _Url; set => _Url = value; }
		public string CreditTypes { get => _CreditTypes; set => _CreditTypes = value; }
		public bool ShowAcceptTerms { get => _ShowAcceptTerms; set => _ShowAcceptTerms = value; }
		public bool Accepted { get => _Accepted; set => _Accepted = value; }
    }
}
