/*
 * Defines two JSON models for verification. SystemVerification pairs a Guid code with an enum
 * purpose. VerificationParams carries a username, the code the user entered, an optional system
 * code, the verification type and a manual-password-reset flag. Both are plain property bags over
 * private fields, serialized by Json.NET under the shown keys, with no checks.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class SystemVerification
    {
        private Guid _Code;
        private SystemVerificationPurposes _Purpose;

        /// <summary>
        /// Код
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public Guid Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// Назначение
        /// </summary>
        [JsonProperty(PropertyName = "purpose")]
        public SystemVerificationPurposes Purpose
        {
            get { return _Purpose; }
            set { _Purpose = value; }
        }

    }

    public class VerificationParams
    {
        private string _Username;
        /// <summary>
        /// Kept as a string rather than a number, so leading zeros in an entered code survive.
        /// </summary>
        private string _UserVerificationCode;
        /// <summary>
        /// Nullable here, unlike the non-nullable Guid in SystemVerification, ResetPasswordParams
        /// and ActivateSecurityProviderParams. A request may therefore omit the system code and
        /// leave it null.
        /// </summary>
        private Guid? _SystemVerificationCode;
        private UserVerificationType _VerificationType;
        /// <summary>
        /// A plain bool, so a body without this key is treated the same as false.
        /// </summary>
        private bool _IsForManualPasswordReset;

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
        /// Код идентификации пользователя
        /// </summary>
        [JsonProperty(PropertyName = "userVerificationCode")]
        public string UserVerificationCode
        {
            get { return _UserVerificationCode; }
            set { _UserVerificationCode = value; }
        }

        /// <summary>
        /// Код идентификации системы
        /// </summary>
        [JsonProperty(PropertyName = "systemvverificationCode")]
        public Guid? SystemVerificationCode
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
        ///  Признак идентификации для ручной смены пароля
        /// </summary>
        [JsonProperty(PropertyName = "isForManualPasswordReset")]
        public bool IsForManualPasswordReset
        {
            get { return _IsForManualPasswordReset; }
            set { _IsForManualPasswordReset = value; }
        }

    }
}
