/*
 * Holds the data for one challenge: text, security provider, token serial, signature mode and an
 * integer code length.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class ChallengeRow
    {
        public string Description { get; set; }
        public string Challenge { get; set; }
        public string SecurityProvider { get; set; }
        public string TokenSerial { get; set; }
        public string SignatureMode { get; set; }
        public int SecurityProviderCodeLength { get; set; }
    }
}
