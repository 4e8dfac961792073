/*
 * Describes a bank by code, name, country, city, address and BIC, all as free strings.
 */
using QuataVik.OnlineBanking.Common;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// Each property just stores its string, and none is trimmed or validated. A Bic of any length
    /// or an empty Code is accepted, and every field is null until assigned.
    /// </summary>
    public class ForeignBank
    {
        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Country;
        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
        private string _City;
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        /// <summary>
        /// Bic is kept separate from Code, and nothing here ties one to the other.
        /// </summary>
        private string _Bic;
        public string Bic
        {
            get { return _Bic; }
            set { _Bic = value; }
        }
    }
}
