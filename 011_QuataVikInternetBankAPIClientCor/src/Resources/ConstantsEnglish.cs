/*
 * English texts for the three messages. They are the fallback for every language other than
 * "ru-RU" and "hy-AM".
 */
namespace QuataVik.InternetBank.APIClient.Core.Resources
{
    internal static class ConstantsEnglish
    {
        public const string MsgAccessTokenIsEmpty = "The Access Token is empty.";
        public const string MsgMustChangePassword = "You must change your password.";
        public const string MustActivateSecurityProvider = "You must activate security provider.";
    }
}
