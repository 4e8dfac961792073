/*
 * Carries one integer user task Id, which stays zero when a request omits it.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class UserTaskParams
    {
        private int _Id;
        public UserTaskParams()
        {
            
        }

        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
    }
}
