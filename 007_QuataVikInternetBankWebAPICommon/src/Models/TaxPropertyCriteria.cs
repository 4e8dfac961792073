using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class TaxPropertyCriteria
    {
        private string _Id;
        private TaxPropertyType _Type;
        private string _TransportPlateNo;
        private string _TransportTechPassportNo;
        private string _PassportNo;
        private string _SocCard;
        private string _TaxCode;

        /// <summary>
        /// Every string starts empty rather than null and Type starts as NotSet. A fresh
        /// criteria object therefore serializes with all fields present, and callers can test for
        /// empty without a null check.
        /// </summary>
        public TaxPropertyCriteria()
        {
            Id = string.Empty;
            Type = TaxPropertyType.NotSet;
            TransportPlateNo = string.Empty;
            TransportTechPassportNo = string.Empty;
            PassportNo = string.Empty;
            SocCard = string.Empty;
            TaxCode = string.Empty;
        }
        public string Id { get => _Id; set => _Id = value; }
        public TaxPropertyType Type { get => _Type; set => _Type = value; }
        public string TransportPlateNo { get => _TransportPlateNo; set => _TransportPlateNo = value; }
        public string TransportTechPassportNo { get => _TransportTechPassportNo; set => _TransportTechPassportNo = value; }
        public string PassportNo { get => _PassportNo; set => _PassportNo = value; }
        public string SocCard { get => _SocCard; set => _SocCard = value; }
        public string TaxCode { get => _TaxCode; set => _TaxCode = value; }
    }
}
