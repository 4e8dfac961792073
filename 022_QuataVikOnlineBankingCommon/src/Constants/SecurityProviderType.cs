/*
 * Codes for the kind of security provider a user has. Most are five characters long, but Digipass
 * is the longer "DIGIPASS", and OnlyUsernameAndPassword is stored as "EMPTY".
 */
namespace QuataVik.OnlineBanking.Common.Constants
{
    public static class SecurityProviderType
    {
        public const string DigipassGOSeries = "DPGOX";
        public const string Digipass270Series = "DP2XX";
        public const string DigipassMobile = "DPMOB";
        public const string MobileSMS = "MPSMS";
        public const string GoogleAuth = "GOOGL";
        public const string OnlyUsernameAndPassword = "EMPTY";
        public const string Digipass = "DIGIPASS";
    }
}
