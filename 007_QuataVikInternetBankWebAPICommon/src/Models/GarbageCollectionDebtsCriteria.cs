/*
 * Holds one string Id as a criterion. It stays null unless assigned.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class GarbageCollectionDebtsCriteria
    {
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
    }
}
