/*
 * Names a user and a security provider type to attach, with an optional flag for whether the
 * provider is required.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class AttachSecurityProviderParams
    {
        private string _Username;
        private string _SecurityProviderType;
        /// <summary>
        /// Nullable, so a request that omits the flag stays null instead of becoming false.
        /// </summary>
        private bool? _IsSecurityProviderRequired;

        public AttachSecurityProviderParams()
        {
        }

        public string Username
        {
            get { return this._Username; }
            set { this._Username = value; }
        }

        public string SecurityProviderType
        {
            get { return this._SecurityProviderType; }
            set { this._SecurityProviderType = value; }
        }

        public bool? IsSecurityProviderRequired
        {
            get { return this._IsSecurityProviderRequired; }
            set { this._IsSecurityProviderRequired = value; }
        }
    }
}
