/*
 * Selects users by a client code string, with a flag for including unverified users.
 */
namespace QuataVik.InternetBank.Web.API.Common
{
	public class GetUserListItemsByClientCodeParams
	{
        /// <summary>
        /// IncludeUnverifiedUsers starts false, so a caller must set it to true to ask for
        /// unverified users.
        /// </summary>
        public GetUserListItemsByClientCodeParams()
        {
            IncludeUnverifiedUsers = false;
        }

        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; }
        }

        private bool _IncludeUnverifiedUsers;
        public bool IncludeUnverifiedUsers
        {
            get { return _IncludeUnverifiedUsers; }
            set { _IncludeUnverifiedUsers = value; }
        }
    }
}
