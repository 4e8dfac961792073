/*
 * Armenian texts for the three messages that Resources returns when the language is exactly
 * "hy-AM". The names match the English and Russian classes.
 */
namespace QuataVik.InternetBank.APIClient.Core.Resources
{
    internal static class ConstantsArmenian
    {
        public const string MsgAccessTokenIsEmpty = "Access Token-ը դատարկ է";
        public const string MsgMustChangePassword = "Դուք պետք է փոխեք Ձեր գաղտնաբառը";
        public const string MustActivateSecurityProvider = "Դուք պետք է ակտիվացնեք անվտանգության միջոց";
    }
}
