/*
 * Russian texts for the three messages that Resources returns when the language is exactly
 * "ru-RU".
 */
namespace QuataVik.InternetBank.APIClient.Core.Resources
{
    internal static class ConstantsRussian
    {
        public const string MsgAccessTokenIsEmpty = "Access Token пустой.";
        public const string MsgMustChangePassword = "Вы должны сменить Ваш пароль.";
        public const string MustActivateSecurityProvider = "Вы должны активировать средство безопасности.";
    }
}
