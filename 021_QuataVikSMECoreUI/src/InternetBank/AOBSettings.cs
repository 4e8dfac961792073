/*
 * Holds two base URLs, one for authorization and one for the API, each with a preset default.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class AOBSettings
    {
        public string AuthURL { get; set; } = "https://aob.example/auth/";
        public string ApiURL { get; set; } = "https://aob.example/api/";
    }
}
