/*
 * Request parameters for sending a verification code. They pair a Guid code with the kind of user
 * verification to use.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class SendVerificationCodeParams
    {
        #region Default Constructor

        public SendVerificationCodeParams()
        {
        }

        #endregion Default Constructor

        #region Public Properties

        public Guid SystemVerificationCode
        {
            get { return _SystemVerificationCode; }
            set { _SystemVerificationCode = value; }
        }

        /// <summary>
        /// The type is fully qualified because the file has no using for its namespace. The
        /// property shares its type's name, so inside this class the plain name means the property.
        /// </summary>
        public QuataVik.OnlineBanking.Common.Enums.UserVerificationType UserVerificationType
        {
            get { return _UserVerificationType; }
            set { _UserVerificationType = value; }
        }

        #endregion Public Properties

        #region Private Members

        private Guid _SystemVerificationCode;
        private QuataVik.OnlineBanking.Common.Enums.UserVerificationType _UserVerificationType;

        #endregion Private Members
    }
}
