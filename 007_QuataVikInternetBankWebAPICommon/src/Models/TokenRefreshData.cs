/*
 * Data returned when a token is refreshed: a serial, a manual-entry key, an autologin code and two
 * authenticator keys.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class TokenRefreshData
    {
        #region Default Constructor

        public TokenRefreshData()
        {
        }

        #endregion Default Constructor

        #region Public Properties

        /// <summary>
        /// Serial and ManualEntryKey are strings and may be null. The three Guid properties are
        /// value types and are never null.
        /// </summary>
        public String Serial
        {
            get { return _Serial; }
            set { _Serial = value; }
        }

        public String ManualEntryKey
        {
            get { return _ManualEntryKey; }
            set { _ManualEntryKey = value; }
        }

        public Guid AutologinCode
        {
            get { return _AutologinCode; }
            set { _AutologinCode = value; }
        }

        /// <summary>
        /// AuthenticatorKey1 and AuthenticatorKey2 are independent fields. The class does not
        /// enforce any link or ordering between them.
        /// </summary>
        public Guid AuthenticatorKey1
        {
            get { return _AuthenticatorKey1; }
            set { _AuthenticatorKey1 = value; }
        }

        public Guid AuthenticatorKey2
        {
            get { return _AuthenticatorKey2; }
            set { _AuthenticatorKey2 = value; }
        }

        #endregion Public Properties

        #region Private Members

        private String _Serial;
        private String _ManualEntryKey;
        private Guid _AutologinCode;
        private Guid _AuthenticatorKey1;
        private Guid _AuthenticatorKey2;

        #endregion Private Members
    }
}
