/*
 * Holds the user record exchanged by the web API, plus a short summary of a user template and a
 * device identifier. User gathers identity, contact and login switches, verification channels,
 * payment limits, roles, the chosen and allowed security providers, and per-product permission
 * lists. Each property is a plain get/set over a private field, serialized by Json.NET under its
 * JsonProperty key. The long constructor fills a record from arguments and sets its id to -1,
 * while the parameterless one lets Json.NET build an empty object and then set properties. Nothing
 * here relates values to each other, for example that SecurityProvider appears in
 * AllowedSecurityProviders.
 */
using System;
using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;
using Newtonsoft.Json;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class User
    {
        /// <summary>
        /// Holds -1 after the argument constructor and 0 after the parameterless one; otherwise it
        /// holds whatever the JSON or the caller sets.
        /// </summary>
        private int _UserId;
        private string _ClientCode;
        private string _UserName;
        private string _FirstName;
        private string _LastName;
        private string _Mobile;
        private string _Email;
        private string _Passport;
        /// <summary>
        /// Starts true through the argument constructor. It starts false through the parameterless
        /// constructor or a JSON body lacking the key.
        /// </summary>
        private bool _LoginAllowed;
        private PasswordProvidingMethod _PasswordProvidingMethod;
        private string _Password;
        private bool _AllowUserVerificationByEmail;
        private bool _AllowUserVerificationBySMS;
        private string _SecurityProvider;
        private string _TokenSerial;
        /// <summary>
        /// Both limits are nullable. Null means no amount was given, which is distinct from a limit
        /// of zero.
        /// </summary>
        private decimal? _MaxLimitCreateAmount;
        private decimal? _MaxLimitSignAmount;
        /// <summary>
        /// Roles and every permission list are stored by reference, so the caller's list and the
        /// User share one instance and later changes to either are seen by both.
        /// </summary>
        private List<string> _Roles;
        private bool _IsLimited;
        private bool _IsLoginToCorporateApiAllowed;
        private bool _IsLoginFromCreditPlatformAllowed;
        /// <summary>
        /// Three-valued: null when not supplied, unlike the plain bool switches, which cannot tell
        /// an absent value from false.
        /// </summary>
        private bool? _IsSecurityProviderRequired;
        private string _TemplateName;
        /// <summary>
        /// Held as a LocalizableString rather than a plain string, unlike
        /// UserTemplateListItem.Description.
        /// </summary>
        private LocalizableString _TemplateDescription;
        private List<string> _AllowedSecurityProviders;
        private List<AccountPermission> _AccountPermissions;
        private List<CardPermission> _CardPermissions;
        private List<CreditPermission> _CreditPermissions;
        private List<DepositPermission> _DepositPermissions;
        private List<BondPermission> _BondPermissions;
        private List<PurchasedSecurityPermission> _PurchasedSecurityPermissions;

        /// <summary>
        /// Json.NET uses this when deserializing, since it picks a public parameterless constructor
        /// when one exists. Every reference field stays null and every bool false until set.
        /// </summary>
        public User() { }

        /// <summary>
        /// Only the arguments from clientCode through passwordProvidingMethod are required. All
        /// others default to null or false, except loginAllowed, which defaults to true. A record
        /// built from the required arguments alone has LoginAllowed true but no limits, no token
        /// and no permission lists. For example, new User(code, name, first, last, true, false,
        /// roles, method, email: e) sets only the email among the optional values.
        /// </summary>
        public User(
            string clientCode,
            string userName,
            string firstName,
            string lastName,
            bool allowUserVerificationByEmail,
            bool allowUserVerificationBySMS,
            List<string> roles,
            PasswordProvidingMethod passwordProvidingMethod,
            string password = null,
            string mobile = null,
            string email = null,
            bool loginAllowed = true,
            string securityProvider = null,
            string tokenSerial = null,
            decimal? maxLimitCreateAmount = null,
            decimal? maxLimitSignAmount = null,
            bool isLimited = false,
            List<string> allowedSecurityProviders = null,
            bool? isSecurityProviderRequired = null,
            string passport = null,
            bool isLoginToCorporateApiAllowed = false,
            string templateName = null,
            LocalizableString templateDescription = null,
            List<AccountPermission> accountPermissions = null,
            List<CardPermission> cardPermissions = null,
            List<DepositPermission> depositPermissions = null,
            List<BondPermission> bondPermissions = null,
            List<PurchasedSecurityPermission> purchasedSecurityPermissions = null,
            List<CreditPermission> creditPermissions = null)
        {
            // Every record built through this constructor starts with UserId -1, distinct from the
            // 0 left by the parameterless constructor; nothing shown here replaces it.
            UserId = -1;
            ClientCode = clientCode;
            UserName = userName;
            FirstName = firstName;
            LastName = lastName;
            AllowUserVerificationByEmail = allowUserVerificationByEmail;
            AllowUserVerificationBySMS = allowUserVerificationBySMS;
            Roles = roles;
            PasswordProvidingMethod = passwordProvidingMethod;
            Password = password;
            Passport = passport;
            Mobile = mobile;
            Email = email;
            LoginAllowed = loginAllowed;
            SecurityProvider = securityProvider;
            TokenSerial = tokenSerial;
            MaxLimitCreateAmount = maxLimitCreateAmount;
            MaxLimitSignAmount = maxLimitSignAmount;
            IsLimited = isLimited;
            AllowedSecurityProviders = allowedSecurityProviders;
            // IsLoginFromCreditPlatformAllowed has no constructor argument and is not assigned
            // here, so it stays false until set through its property or from JSON.
            IsLoginToCorporateApiAllowed = isLoginToCorporateApiAllowed;
            IsSecurityProviderRequired = isSecurityProviderRequired;
            TemplateName = templateName;
            TemplateDescription = templateDescription;
            // The permission lists are assigned in a different order from the parameters. This is
            // harmless because each setter only stores its own field.
            AccountPermissions = accountPermissions;
            CardPermissions = cardPermissions;
            BondPermissions = bondPermissions;
            PurchasedSecurityPermissions = purchasedSecurityPermissions;
            DepositPermissions = depositPermissions;
            CreditPermissions = creditPermissions;
        }

        /// <summary>
        /// ID пользователя
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        /// <summary>
        /// Код клиента
        /// </summary>
        [JsonProperty(PropertyName = "clientCode")]
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; }
        }

        /// <summary>
        /// Имя пользователя
        /// </summary>
        [JsonProperty(PropertyName = "username")]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// Имя
        /// </summary>
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        /// <summary>
        /// Фамилия
        /// </summary>
        [JsonProperty(PropertyName = "lastName")]
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        /// <summary>
        /// Номер мобильного телефона
        /// </summary>
        [JsonProperty(PropertyName = "mobile")]
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// Email
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Passport
        /// </summary>
        [JsonProperty(PropertyName = "passport")]
        public string Passport
        {
            get { return _Passport; }
            set { _Passport = value; }
        }

        /// <summary>
        /// Разрешен вход в интернет-банк
        /// </summary>
        [JsonProperty(PropertyName = "loginAllowed")]
        public bool LoginAllowed
        {
            get { return _LoginAllowed; }
            set { _LoginAllowed = value; }
        }

        /// <summary>
        /// Способ предоставления пароля
        /// </summary>
        [JsonProperty(PropertyName = "passwordProvidingMethod")]
        public PasswordProvidingMethod PasswordProvidingMethod
        {
            // An enum from the shared Enums namespace. By default Json.NET writes it as its
            // underlying number and reads either a number or a member name.
            get { return _PasswordProvidingMethod; }
            set { _PasswordProvidingMethod = value; }
        }

        /// <summary>
        /// Пароль для входа в интернет-банк
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public string Password
        {
            // The password argument defaults to null. Under Json.NET's default settings the
            // "password" key is still written, with a null value.
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// Разрешить идентификацию пользователя по email
        /// </summary>
        [JsonProperty(PropertyName = "allowUserVerificationByEmail")]
        public bool AllowUserVerificationByEmail
        {
            // Email and SMS verification are independent switches. Both may be true or both false,
            // and the constructor requires each one explicitly.
            get { return _AllowUserVerificationByEmail; }
            set { _AllowUserVerificationByEmail = value; }
        }

        /// <summary>
        /// Разрешить идентификацию пользователя по SMS
        /// </summary>
        [JsonProperty(PropertyName = "allowUserVerificationBySMS")]
        public bool AllowUserVerificationBySMS
        {
            get { return _AllowUserVerificationBySMS; }
            set { _AllowUserVerificationBySMS = value; }
        }

        /// <summary>
        /// Способ подтверждения платежного поручения.
        /// </summary>
        [JsonProperty(PropertyName = "securityProvider")]
        public string SecurityProvider
        {
            // Holds a single provider name as a free string. No code here ties it to TokenSerial
            // or to AllowedSecurityProviders.
            get { return _SecurityProvider; }
            set { _SecurityProvider = value; }
        }

        /// <summary>
        /// Серийный номер аппаратного токена.
        /// </summary>
        [JsonProperty(PropertyName = "tokenSerial")]
        public string TokenSerial
        {
            get { return _TokenSerial; }
            set { _TokenSerial = value; }
        }

        /// <summary>
        ///    Максимальная сумма создания(в валюте счета списания).
        /// </summary>
        [JsonProperty(PropertyName = "maxLimitCreateAmount")]
        public decimal? MaxLimitCreateAmount
        {
            // Both limits are decimal, so amounts keep exact decimal places. No code here checks
            // that the create and sign limits relate to each other.
            get { return _MaxLimitCreateAmount; }
            set { _MaxLimitCreateAmount = value; }
        }

        /// <summary>
        ///    Максимальная сумма подтверждения(в валюте счета списания).
        /// </summary>
        [JsonProperty(PropertyName = "maxLimitSignAmount")]
        public decimal? MaxLimitSignAmount
        {
            get { return _MaxLimitSignAmount; }
            set { _MaxLimitSignAmount = value; }
        }

        /// <summary>
        /// Список ролей пользователя
        /// </summary>
        [JsonProperty(PropertyName = "roles")]
        public List<string> Roles
        {
            // Null when not supplied, so code reading the roles must handle that case.
            get { return _Roles; }
            set { _Roles = value; }
        }

        /// <summary>
        /// Вход в интернет-банк ограничен
        /// </summary>
        [JsonProperty(PropertyName = "isLimited")]
        public bool IsLimited
        {
            // Independent of LoginAllowed; both are stored as given, and neither implies the
            // other.
            get { return _IsLimited; }
            set { _IsLimited = value; }
        }

        /// <summary>
        /// Разрешен вход через корпоративный API
        /// </summary>
        [JsonProperty(PropertyName = "isLoginToCorporateApiAllowed")]
        public bool IsLoginToCorporateApiAllowed
        {
            get { return _IsLoginToCorporateApiAllowed; }
            set { _IsLoginToCorporateApiAllowed = value; }
        }

        /// <summary>
        /// Разрешен вход с кредитной платформы
        /// </summary>
        [JsonProperty(PropertyName = "isLoginFromCreditPlatformAllowed")]
        public bool IsLoginFromCreditPlatformAllowed
        {
            get { return _IsLoginFromCreditPlatformAllowed; }
            set { _IsLoginFromCreditPlatformAllowed = value; }
        }

        /// <summary>
        /// Способ подтверждения обязателен
        /// </summary>
        [JsonProperty(PropertyName = "isSecurityProviderRequired")]
        public bool? IsSecurityProviderRequired
        {
            get { return _IsSecurityProviderRequired; }
            set { _IsSecurityProviderRequired = value; }
        }

        /// <summary>
        /// Имя шаблона пользователя
        /// </summary>
        [JsonProperty(PropertyName = "templateName")]
        public string TemplateName
        {
            // Only a name string. User holds no template id, while UserTemplateListItem identifies
            // a template by Id and Name.
            get { return _TemplateName; }
            set { _TemplateName = value; }
        }

        /// <summary>
        /// Описание шаблона пользователя
        /// </summary>
        [JsonProperty(PropertyName = "templateDescription")]
        public LocalizableString TemplateDescription
        {
            get { return _TemplateDescription; }
            set { _TemplateDescription = value; }
        }

        /// <summary>
        /// Доступные способы подтверждения
        /// </summary>
        [JsonProperty(PropertyName = "allowedSecurityProviders")]
        public List<string> AllowedSecurityProviders
        {
            // An empty list and null are distinct possible values here, since the constructor
            // passes null through unchanged.
            get { return _AllowedSecurityProviders; }
            set { _AllowedSecurityProviders = value; }
        }

        /// <summary>
        /// Доступность услуг счетов
        /// </summary>
        [JsonProperty(PropertyName = "accountPermissions")]
        public List<AccountPermission> AccountPermissions
        {
            // Each permission property serializes as a JSON array of its element type, or as null
            // when unset.
            get { return _AccountPermissions; }
            set { _AccountPermissions = value; }
        }

        /// <summary>
        /// Доступность услуг карт
        /// </summary>
        [JsonProperty(PropertyName = "cardPermissions")]
        public List<CardPermission> CardPermissions
        {
            get { return _CardPermissions; }
            set { _CardPermissions = value; }
        }

        /// <summary>
        /// Доступность услуг кредитов
        /// </summary>
        [JsonProperty(PropertyName = "creditPermissions")]
        public List<CreditPermission> CreditPermissions
        {
            get { return _CreditPermissions; }
            set { _CreditPermissions = value; }
        }

        /// <summary>
        /// Доступность услуг депозитов
        /// </summary>
        [JsonProperty(PropertyName = "depositPermissions")]
        public List<DepositPermission> DepositPermissions
        {
            get { return _DepositPermissions; }
            set { _DepositPermissions = value; }
        }

        /// <summary>
        /// Доступность услуг казначейства
        /// </summary>
        [JsonProperty(PropertyName = "bondPermissions")]
        public List<BondPermission> BondPermissions
        {
            get { return _BondPermissions; }
            set { _BondPermissions = value; }
        }

        /// <summary>
        /// Доступность участия в ЦБА
        /// </summary>
        [JsonProperty(PropertyName = "purchasedSecurityPermissions")]
        public List<PurchasedSecurityPermission> PurchasedSecurityPermissions
        {
            // The last of the six permission lists. Like the others, its only constructor default
            // is null.
            get { return _PurchasedSecurityPermissions; }
            set { _PurchasedSecurityPermissions = value; }
        }
    }

    /// <summary>
    /// Краткая информация по шаблону пользователя
    /// </summary>
    public class UserTemplateListItem
    {
        /// <summary>
        /// This class has no constructor, so every field starts at its type default, with Id 0
        /// unless set.
        /// </summary>
        private int _Id;
        private string _Name;
        private string _Description;
        private bool _IsMobileRequired;
        private bool _IsEmailRequired;
        private bool _IsSerialTokenRequired;
        private PasswordProvidingMethod _PasswordProvidingMethod;

        /// <summary>
        /// ID шаблона пользователя
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Имя шаблона пользователя
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Описание шаблона пользователя
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public String Description
        {
            // A plain string, whereas User.TemplateDescription is a LocalizableString, so the two
            // cannot be assigned to each other directly.
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Требуется указать мобильный номер телефона
        /// </summary>
        [JsonProperty(PropertyName = "isMobileRequired")]
        public bool IsMobileRequired
        {
            // The three required-field flags are independent bools. Nothing here checks them
            // against a User's Mobile, Email or TokenSerial.
            get { return _IsMobileRequired; }
            set { _IsMobileRequired = value; }
        }

        /// <summary>
        /// Требуется указать электронную почту
        /// </summary>
        [JsonProperty(PropertyName = "isEmailRequired")]
        public bool IsEmailRequired
        {
            get { return _IsEmailRequired; }
            set { _IsEmailRequired = value; }
        }

        /// <summary>
        /// Требуется указать серийный номер токена
        /// </summary>
        [JsonProperty(PropertyName = "isSerialTokenRequired")]
        public bool IsSerialTokenRequired
        {
            get { return _IsSerialTokenRequired; }
            set { _IsSerialTokenRequired = value; }
        }

        /// <summary>
        /// Способ предоставления пароля
        /// </summary>
        [JsonProperty(PropertyName = "passwordProvidingMethod")]
        public PasswordProvidingMethod PasswordProvidingMethod
        {
            // Uses the same enum and JSON key as User.PasswordProvidingMethod, so the value can be
            // copied across directly.
            get { return _PasswordProvidingMethod; }
            set { _PasswordProvidingMethod = value; }
        }
    }

    /// <summary>
    /// Информация об устройстве
    /// </summary>
    public class UserDevice
    {
        /// <summary>
        /// The only field. The "uuid" key is also used by ActivateSecurityProviderParams, so both
        /// serialize the identifier the same way.
        /// </summary>
        private string _Uuid;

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
}
