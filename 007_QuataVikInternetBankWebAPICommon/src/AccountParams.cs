/*
 * Options for listing accounts: a desired access level, a currency filter, flags for extra data
 * and an optional sub-user id.
 */
#region

using QuataVik.OnlineBanking.Common.Enums;

#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    /// <summary>
    /// Account listing options. By default access is View and links are included,
    /// while balances and card accounts are not.
    /// </summary>
    public class AccountParams
    {
        private AccountAccessLevels _DesiredAccess;
        /// <summary>
        /// The constructor never sets this, so it stays null unless a caller assigns a currency
        /// string.
        /// </summary>
        private string _Currency;
        private bool _IncludeLinks;
        private bool _IncludeBalances;
        private bool _IncludeCardAccounts;
        /// <summary>
        /// Nullable, so a request without a sub-user can be told apart from one that gives an id of
        /// zero.
        /// </summary>
        private int? _SubUserId;

        public AccountParams()
        {
            // The default is set through the property rather than the field, so the value passes
            // through the same setter a caller would use.
            this.DesiredAccess = AccountAccessLevels.View;
            this.IncludeLinks = true;
        }

        public AccountAccessLevels DesiredAccess
        {
            get { return this._DesiredAccess; }
            set { this._DesiredAccess = value; }
        }

        public string Currency
        {
            get { return this._Currency; }
            set { this._Currency = value; }
        }

        public bool IncludeLinks
        {
            get { return this._IncludeLinks; }
            set { this._IncludeLinks = value; }
        }

        public bool IncludeBalances
        {
            get { return this._IncludeBalances; }
            set { this._IncludeBalances = value; }
        }

        public bool IncludeCardAccounts
        {
            get { return this._IncludeCardAccounts; }
            set { this._IncludeCardAccounts = value; }
        }

        public int? SubUserId
        {
            get { return this._SubUserId; }
            set { this._SubUserId = value; }
        }
    }
}
