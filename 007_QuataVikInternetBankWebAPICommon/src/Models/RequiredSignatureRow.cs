/*
 * Holds, for one signature type, how many signatures an item has and how many it needs; nothing
 * here keeps the current count between zero and the required count.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class RequiredSignatureRow
    {
        public SignatureTypes SignatureType { get => _SignatureType; set => _SignatureType = value; }
        public int CurrentSignaturesCount { get => _CurrentSignaturesCount; set => _CurrentSignaturesCount = value; }
        public int RequiredSignaturesCount { get => _RequiredSignaturesCount; set => _RequiredSignaturesCount = value; }

        private SignatureTypes _SignatureType;
        private int _CurrentSignaturesCount;
        private int _RequiredSignaturesCount;
    }
}
