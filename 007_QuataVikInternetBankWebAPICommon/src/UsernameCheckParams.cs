/*
 * Pairs a username with a Guid verification code. There is no constructor, so the username starts
 * null and the code starts as Guid.Empty until set.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class UsernameCheckParams
    {
        #region Fields & Properties

        private string _Username;
        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        private Guid _SystemVerificationCode;
        public Guid SystemVerificationCode
        {
            get { return _SystemVerificationCode; }
            set { _SystemVerificationCode = value; }
        }

        #endregion
    }
}
