/*
 * Carries one Guid verification code as the only parameter of a refresh request. A Guid is a value
 * type, so the property can never be null.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class RefreshSecurityProviderDataParams
    {
        #region Default Constructor

        public RefreshSecurityProviderDataParams()
        {
        }

        #endregion Default Constructor

        public Guid SystemVerificationCode
        {
            get { return _SystemVerificationCode; }
            set { _SystemVerificationCode = value; }
        }

        #region Private Members

        private Guid _SystemVerificationCode;

        #endregion
    }
}
