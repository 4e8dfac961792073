/*
 * Defines two JSON request bodies for the web API. The first carries a username, a system
 * verification code, a chosen security provider, a token serial, a device flag and a device
 * identifier. The second carries a system verification code, a verification type and a new
 * password. Both are plain holders whose public properties wrap private fields with no checks. The
 * JsonProperty attributes fix the wire keys, and the system verification code uses the same key
 * here and in VerificationParams, so all three serialize that value identically.
 */
using System;
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ActivateSecurityProviderParams
    {
        private string _Username;
        private Guid _SystemVerificationCode;
        private string _SecurityProvider;
        private string _TokenSerial;
        private bool _IsUserOtpIntegratedDevice;
        private string _Uuid;

        /// <summary>
        /// The constructor writes false and null, which are already the field defaults. Json.NET
        /// only sets properties whose keys appear in the JSON, so a body that omits
        /// isUserOtpIntegratedDevice or uuid keeps exactly these values.
        /// </summary>
        public ActivateSecurityProviderParams()
        {
            IsUserOtpIntegratedDevice = false;
            Uuid = null;
        }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        [JsonProperty(PropertyName = "username")]
        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        /// <summary>
        /// Код идентификации системы
        /// </summary>
        [JsonProperty(PropertyName = "systemvverificationCode")]
        public Guid SystemVerificationCode
        {
            get { return _SystemVerificationCode; }
            set { _SystemVerificationCode = value; }
        }

        /// <summary>
        /// Способ подтверждения
        /// </summary>
        [JsonProperty(PropertyName = "securityProvider")]
        public string SecurityProvider
        {
            get { return _SecurityProvider; }
            set { _SecurityProvider = value; }
        }

        /// <summary>
        /// Серийный номер токена
        /// </summary>
        [JsonProperty(PropertyName = "tokenSerial")]
        public string TokenSerial
        {
            get { return _TokenSerial; }
            set { _TokenSerial = value; }
        }


        /// <summary>
        /// Признак, что входящие в ИБ пользовательские OTP Токены будут тем же устройством, с которого входили в ИБ, а не физический токен
        /// </summary>
        [JsonProperty(PropertyName = "isUserOtpIntegratedDevice")]
        public bool IsUserOtpIntegratedDevice
        {
            get { return _IsUserOtpIntegratedDevice; }
            set { _IsUserOtpIntegratedDevice = value; }
        }

        /// <summary>
        /// Уникальный идентификатор устройства
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid
        {
            get { return _Uuid; }
            set { _Uuid = value; }
        }


    }

    /// <summary>
    /// This class has only the implicit parameterless constructor. Guid and the enum are value
    /// types, so a body without their keys leaves their type defaults rather than null, while
    /// NewPassword stays null.
    /// </summary>
    public class ResetPasswordParams
    {
       private Guid _SystemVerificationCode;
        private UserVerificationType _VerificationType;
        private string _NewPassword;

        /// <summary>
        /// Код идентификации системы
        /// </summary>
        [JsonProperty(PropertyName = "systemvverificationCode")]
        public Guid SystemVerificationCode
        {
            get { return _SystemVerificationCode; }
            set { _SystemVerificationCode = value; }
        }

        /// <summary>
        /// Способ идентификации пользователя
        /// </summary>
        [JsonProperty(PropertyName = "verificationType")]
        public UserVerificationType VerificationType
        {
            get { return _VerificationType; }
            set { _VerificationType = value; }
        }

        /// <summary>
        /// Новый пароль для входа 
        /// </summary>
        [JsonProperty(PropertyName = "newPassword")]
        public string NewPassword
        {
            get { return _NewPassword; }
            set { _NewPassword = value; }
        }
    }
}
