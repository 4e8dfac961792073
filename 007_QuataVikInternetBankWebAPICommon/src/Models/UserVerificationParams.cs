/*
 * A single JSON model that bundles a user's verification step with the values that travel
 * alongside it. It holds the username, verification type and entered code, plus an optional new
 * password, new security provider, token serial and provider type. All properties are plain
 * get/set over private fields with Json.NET key names. Nothing links the fields, so this class
 * does not decide which ones a given request fills.
 */
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserVerificationParams
    {
        private string _Username;
        /// <summary>
        /// A non-nullable enum, so a body without the key leaves the enum's default rather than
        /// null.
        /// </summary>
        private UserVerificationType _VerificationType;
        private string _VerificationCode;
        private string _NewPassword;
        /// <summary>
        /// NewSecurityProvider and SecurityProviderType are separate free strings. The class
        /// neither requires them nor checks them against each other.
        /// </summary>
        private string _NewSecurityProvider;
        /// <summary>
        /// Uses the same "tokenSerial" key as User and ActivateSecurityProviderParams.
        /// </summary>
        private string _TokenSerial;
        private string _SecurityProviderType;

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
        /// Способ идентификации пользователя
        /// </summary>
        [JsonProperty(PropertyName = "verificationType")]
        public UserVerificationType VerificationType
        {
            get { return _VerificationType; }
            set { _VerificationType = value; }
        }

        /// <summary>
        /// Код идентификации
        /// </summary>
        [JsonProperty(PropertyName = "verificationCode")]
        public string VerificationCode
        {
            get { return _VerificationCode; }
            set { _VerificationCode = value; }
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

        /// <summary>
        /// Способ подтверждения
        /// </summary>
        [JsonProperty(PropertyName = "newSecurityProvider")]
        public string NewSecurityProvider
        {
            get { return _NewSecurityProvider; }
            set { _NewSecurityProvider = value; }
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
        /// Тип система для генерации кодов подтверждения
        /// </summary>
        [JsonProperty(PropertyName = "securityProviderType")]
        public string SecurityProviderType
        {
            get { return _SecurityProviderType; }
            set { _SecurityProviderType = value; }
        }
    }
}
