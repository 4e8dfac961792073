/*
 * Pairs a string id with a title; the parameterless constructor leaves both null, and the other
 * sets both fields directly.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PaymentType
    {
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public PaymentType() { }

        public PaymentType(string id, string title)
        {
            _Id = id;
            _Title = title;
        }
    }
}
