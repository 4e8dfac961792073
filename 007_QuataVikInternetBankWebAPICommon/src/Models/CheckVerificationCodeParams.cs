/*
 * Bundles what is needed to check a verification code: the code the user entered, an optional Guid
 * the system issued, and which kind of verification it is.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CheckVerificationCodeParams
    {
        private string _UserVerificationCode;
        /// <summary>
        /// The Guid is nullable, so an absent system code is null, which is distinct from
        /// Guid.Empty.
        /// </summary>
        private Guid? _SystemVerificationCode;
        private UserVerificationType _VerificationType;

        public CheckVerificationCodeParams()
        {            
        }

        /// <summary>
        /// Kept as a string, so leading zeros or letters in the entered code are preserved as
        /// typed.
        /// </summary>
        public string UserVerificationCode
        {
            get { return _UserVerificationCode; }
            set
            {
                _UserVerificationCode = value;
            }
        }
        public Guid? SystemVerificationCode
        {
            get { return _SystemVerificationCode; }
            set
            {
                _SystemVerificationCode = value;
            }
        }
        public UserVerificationType VerificationType
        {
            get { return _VerificationType; }
            set
            {
                _VerificationType = value;
            }
        }
    }
}
