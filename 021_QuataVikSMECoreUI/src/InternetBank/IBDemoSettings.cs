/*
 * A demo-mode switch, off by default, plus a credential and two service URLs, each preset to a
 * default.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class IBDemoSettings
    {
        public bool UseDemo { get; set; }
        public string Credential { get; set; } = "YOUR_DEMO_CREDENTIAL";
        public string Service777URL { get; set; } = "https://internetbank.example:7443/Demo/777/InternetBank/api";
        public string Service888URL { get; set; } = "https://internetbank.example:7443/Demo/888/InternetBank/api";
    }
}
