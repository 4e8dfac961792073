/*
 * Gathers a currency, a list of account types, a document type, four flags and an access level in
 * one mutable object. The constructor writes each starting value explicitly: all flags start
 * false, AccountTypes and DocumentType start null, and AccessLevel starts at View. Currency is not
 * assigned, so it is also null.
 */
using System.Collections.Generic;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class PayerAccountDataParams
    {
        #region Fields & Properties

        private string _Currency;
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        /// <summary>
        /// Null, which the constructor sets, is a different value from an empty list for anyone
        /// reading AccountTypes.
        /// </summary>
        private List<AccountType> _AccountTypes;
        public List<AccountType> AccountTypes
        {
            get { return _AccountTypes; }
            set { _AccountTypes = value; }
        }

        private bool _IncludeAccountBalances;
        public bool IncludeAccountBalances
        {
            get { return _IncludeAccountBalances; }
            set { _IncludeAccountBalances = value; }
        }

        private bool _IncludeCardOnlineBalances;
        public bool IncludeCardOnlineBalances
        {
            get { return _IncludeCardOnlineBalances; }
            set { _IncludeCardOnlineBalances = value; }
        }

        private bool _IsForCharge;
        public bool IsForCharge
        {
            get { return _IsForCharge; }
            set { _IsForCharge = value; }
        }

        /// <summary>
        /// DocumentType is a plain string rather than an enum, so this class passes any value
        /// through unchecked.
        /// </summary>
        private string _DocumentType;
        public string DocumentType
        {
            get { return _DocumentType; }
            set { _DocumentType = value; }
        }

        private bool _IsForPercentAccount;
        public bool IsForPercentAccount
        {
            get { return _IsForPercentAccount; }
            set { _IsForPercentAccount = value; }
        }

        private AccountAccessLevels _AccessLevel;
        public AccountAccessLevels AccessLevel
        {
            get { return _AccessLevel; }
            set { _AccessLevel = value; }
        }

        #endregion

        #region Constructors

        public PayerAccountDataParams()
        {
            // These assignments equal the field defaults, so removing them would change nothing;
            // they put each starting value in one visible place.
            AccountTypes = null;
            IncludeAccountBalances = false;
            IncludeCardOnlineBalances = false;
            IsForCharge = false;
            DocumentType = null;
            IsForPercentAccount = false;
            // View is the default level; callers that need more access must raise it explicitly.
            AccessLevel = AccountAccessLevels.View;
        }

        #endregion
    }
}
