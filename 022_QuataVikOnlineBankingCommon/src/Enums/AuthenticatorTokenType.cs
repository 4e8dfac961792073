/*
 * Kinds of authenticator token. Google is the only kind defined besides the NotSet default of 0.
 */
namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum AuthenticatorTokenType : byte
    {
        NotSet = 0,
        Google = 1
    }
}
