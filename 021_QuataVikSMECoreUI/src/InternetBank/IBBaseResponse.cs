/*
 * Result of an internet-bank call as a response type and message; the login variant adds a token.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class InternetBankBaseResponse
    {
        public InternetBankResponseTypes ResponseType { get; set; }
        public string Message { get; set; }
    }

    public class InternetBankLoginResponse : InternetBankBaseResponse
    {
        public string Token { get; set; }
    }
}
