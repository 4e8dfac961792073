/*
 * Maps each kind of request to a short string code starting with "RQ". Through the RequestType
 * attribute, each code is also tied to the object type it acts on and to a permission code.
 * Entries are grouped by object type, and several entries share a permission; for example, all
 * three role requests use "VERROLES". Ten entries set Permission to null. The attribute data can
 * only be reached by reflection over these fields. Because the fields are const, their string
 * values are copied into calling assemblies at compile time.
 */
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OnlineBanking.Common.Attributes;

namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class RequestType
    {
        /// <summary>
        /// Every entry pairs a code with an attribute. Adding a kind of request means adding both,
        /// because the constant alone carries no object type or permission.
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.Role, Permission = "VERROLES")]
        public const string RoleCreate = "RQRC";

        [RequestType(ObjectType = RequestObjectType.Role, Permission = "VERROLES")]
        public const string RoleEdit = "RQRE";

        [RequestType(ObjectType = RequestObjectType.Role, Permission = "VERROLES")]
        public const string RoleDelete = "RQRD";

        [RequestType(ObjectType = RequestObjectType.News, Permission = "VERNEWS")]
        public const string NewsCreate = "RQNC";

        [RequestType(ObjectType = RequestObjectType.News, Permission = "VERNEWS")]
        public const string NewsModify = "RQNM";

        [RequestType(ObjectType = RequestObjectType.News, Permission = "VERNEWS")]
        public const string NewsDelete = "RQND";
        
        /// <summary>
        /// Each user request has its own permission, except UserModify and UserDelete, which share
        /// "VERUEDIT".
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUCREATE")]
        public const string UserCreate = "RQUC";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUEDIT")]
        public const string UserModify = "RQUE";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUEDIT")]
        public const string UserDelete = "RQUD";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUPRST")]
        public const string UserResetPassword = "RQUR";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUSPD")]
        public const string UserDeactivateSecurityProvider = "RQUDS";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUSPRST")]
        public const string UserChangeSecurityProvider = "RQUCS";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUUNLK")]
        public const string UserUnlock = "RQUU";

        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERUREG")]
        public const string UserRegistration = "RQURG";

        /// <summary>
        /// Permission is set to null here, while the user requests around it each name a permission
        /// code.
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.User, Permission = null)]
        public const string UserTransitionToFullUser = "RQUTF";

        [RequestType(ObjectType = RequestObjectType.UserTemplate, Permission = "VERUTCREAT")]
        public const string UserTemplateCreate = "RQUTC";

        [RequestType(ObjectType = RequestObjectType.UserTemplate, Permission = "VERUTEDIT")]
        public const string UserTemplateEdit = "RQUTE";

        [RequestType(ObjectType = RequestObjectType.UserTemplate, Permission = "VERUTEDIT")]
        public const string UserTemplateDelete = "RQUTD";

        /// <summary>
        /// The two client requests use different permissions, one for editing and one for
        /// deactivating.
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.Client, Permission = "VERCEDIT")]
        public const string ClientModify = "RQCE";

        [RequestType(ObjectType = RequestObjectType.Client, Permission = "VERCDEAC")]
        public const string ClientDeactivate = "RQCD";

        /// <summary>
        /// AssociationsModify is tagged with the User object type rather than a type of its own,
        /// and it uses its own "VERAEDIT" permission.
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.User, Permission = "VERAEDIT")]
        public const string AssociationsModify = "RQAM";

        /// <summary>
        /// Codes are not built from the constant names: DigipassChangeStatus is "RQDE" and
        /// UserModify is "RQUE". Look codes up here instead of composing them. Each of the three
        /// Digipass requests carries a different permission.
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.Digipass, Permission = "VERDPS")]
        public const string DigipassReset = "RQDR"; 
        
        [RequestType(ObjectType = RequestObjectType.Digipass, Permission = "VERDPSCHS")]
        public const string DigipassChangeStatus = "RQDE";

        [RequestType(ObjectType = RequestObjectType.Digipass, Permission = "VERDPSD")]
        public const string DigipassDelete = "RQDD";

        /// <summary>
        /// Both authenticator token requests share "VERAUT".
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.AuthenticatorToken, Permission = "VERAUT")]
        public const string AuthenticatorTokenModify = "RQTE";

        [RequestType(ObjectType = RequestObjectType.AuthenticatorToken, Permission = "VERAUT")]
        public const string AuthenticatorTokenDelete = "RQTD";

        [RequestType(ObjectType = RequestObjectType.Param, Permission = "VERPARAM")]
        public const string ParamEdit = "RQPE";

        /// <summary>
        /// The rate deviation, authentication availability and rate suggestion availability entries
        /// all set Permission to null. The client limit entries between them share "VERCLEDIT".
        /// Codes in this part are five characters long, while most earlier ones are four.
        /// </summary>
        [RequestType(ObjectType = RequestObjectType.RateDeviation, Permission = null)]
        public const string RateDeviationModify = "RQRDM";

        [RequestType(ObjectType = RequestObjectType.RateDeviation, Permission = null)]
        public const string RateDeviationCreate = "RQRDC";

        [RequestType(ObjectType = RequestObjectType.RateDeviation, Permission = null)]
        public const string RateDeviationDelete = "RQRDD";

        [RequestType(ObjectType = RequestObjectType.ClientLimit, Permission = "VERCLEDIT")]
        public const string ClientLimitModify = "RQCLM";

        [RequestType(ObjectType = RequestObjectType.ClientLimit, Permission = "VERCLEDIT")]
        public const string ClientLimitCreate = "RQCLC";

        [RequestType(ObjectType = RequestObjectType.ClientLimit, Permission = "VERCLEDIT")]
        public const string ClientLimitDelete = "RQCLD";

        [RequestType(ObjectType = RequestObjectType.AuthenticationAvailability, Permission = null)]
        public const string AuthenticationAvailabilityModify = "RQAAM";

        [RequestType(ObjectType = RequestObjectType.AuthenticationAvailability, Permission = null)]
        public const string AuthenticationAvailabilityCreate = "RQAAC";

        [RequestType(ObjectType = RequestObjectType.AuthenticationAvailability, Permission = null)]
        public const string AuthenticationAvailabilityDelete = "RQAAD";

        [RequestType(ObjectType = RequestObjectType.RateSuggestionAvailability, Permission = null)]
        public const string RateSuggestionAvailabilityModify = "RQRAM";
        
        [RequestType(ObjectType = RequestObjectType.RateSuggestionAvailability, Permission = null)]
        public const string RateSuggestionAvailabilityCreate = "RQRAC";

        [RequestType(ObjectType = RequestObjectType.RateSuggestionAvailability, Permission = null)]
        public const string RateSuggestionAvailabilityDelete = "RQRAD";
    }
}
