/*
 * Holds criteria made of four identifiers: an Id, a passport number, a social card and a tax code.
 */
using QuataVik.OnlineBanking.Common;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class GarbageCollectionRealitiesCriteria
    {
        /// <summary>
        /// The constructor sets all four to string.Empty, so a fresh instance never returns null. A
        /// setter can still store null afterwards, and an empty value looks the same as one that
        /// was explicitly cleared.
        /// </summary>
        public GarbageCollectionRealitiesCriteria()
        {
            Id = string.Empty;
            PassportNumber = string.Empty;
            SocialCard = string.Empty;
            TaxCode = string.Empty;
        }
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private string _PassportNumber;
        public string PassportNumber
        {
            get { return _PassportNumber; }
            set { _PassportNumber = value; }
        }
        private string _SocialCard;
        public string SocialCard
        {
            get { return _SocialCard; }
            set { _SocialCard = value; }
        }
        private string _TaxCode;
        public string TaxCode
        {
            get { return _TaxCode; }
            set { _TaxCode = value; }
        }
    }
}
