/*
 * Extends AccountPayment with a set of extra fields: tax code and social card, payer identity,
 * receiver account and tax authority code, a third-party block, a report code, six additional-info
 * strings and an urgency flag. Every member is a plain get/set wrapper over its own backing field,
 * with no validation and no dependency between members. Only some payer and receiver members carry
 * Newtonsoft attributes, so JSON output differs in which keys appear when values are null.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class BP : AccountPayment
    {
        private string _TaxCode;
        private string _SocialCard;

        private string _PayerName;
        private ClientStatus _PayerLegalState;
        private ResidenceType _PayerResidenceType;
        private string _PayerPassportNo;
        private PassportType _PayerPassportType;

        private string _ReceiverAcc;
        private string _TaxAuthorityCode;

        /// <summary>
        /// This flag, IsThirdParty and IsUrgentTransfer default to false when never set or absent
        /// from incoming JSON.
        /// </summary>
        private bool _IsSelfEmployed;

        /// <summary>
        /// Nothing here ties IsThirdParty to the ThirdParty fields below. Setting it false does not
        /// clear them, and they can be filled while it is false, so consumers must check the flag
        /// themselves.
        /// </summary>
        private bool _IsThirdParty;
        private string _ThirdPartyTaxCode;
        private string _ThirdPartySocialCard;
        private ResidenceType _ThirdPartyResidenceType;
        private ClientStatus _ThirdPartyLegalState;
        private string _ThirdPartyName;
        private string _ThirdPartyPassportNo;
        private PassportType _ThirdPartyPassportType;
        private string _ThirdPartyAddress;
        private string _ThirdPartyAuthPerson;
        private string _ThirdPartyAddInfo;

        private string _ReportCode;
        private string _AdditionalInfo;
        private string _AdditionalInfo2;
        private string _AdditionalInfo3;
        private string _AdditionalInfo4;
        private string _AdditionalInfo5;
        private string _AdditionalInfo6;
        private bool _IsUrgentTransfer;

        public BP()
        {
        }
        /// <summary>
        /// TaxCode and SocialCard have no JSON attribute, so under default serializer settings a
        /// null value is still written as a null key.
        /// </summary>
        public string TaxCode { get => _TaxCode; set => _TaxCode = value; }
        public string SocialCard { get => _SocialCard; set => _SocialCard = value; }

        /// <summary>
        /// With NullValueHandling.Ignore, Newtonsoft leaves PayerName out of serialized JSON when
        /// it is null, and a JSON null for it is skipped on deserialization.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerName { get => _PayerName; set => _PayerName = value; }

        /// <summary>
        /// Until set, this holds the enum's default zero value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ClientStatus PayerLegalState { get => _PayerLegalState; set => _PayerLegalState = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ResidenceType PayerResidenceType { get => _PayerResidenceType; set => _PayerResidenceType = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerPassportNo { get => _PayerPassportNo; set => _PayerPassportNo = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PassportType PayerPassportType { get => _PayerPassportType; set => _PayerPassportType = value; }

        /// <summary>
        /// Like the payer strings above, it is omitted from JSON when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAcc { get => _ReceiverAcc; set => _ReceiverAcc = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TaxAuthorityCode { get => _TaxAuthorityCode; set => _TaxAuthorityCode = value; }
        public bool IsSelfEmployed { get => _IsSelfEmployed; set => _IsSelfEmployed = value; }
        public bool IsThirdParty { get => _IsThirdParty; set => _IsThirdParty = value; }
        /// <summary>
        /// Unlike the payer strings, the third-party strings have no attribute, so their keys are
        /// written even when null unless the serializer settings say otherwise.
        /// </summary>
        public string ThirdPartyTaxCode { get => _ThirdPartyTaxCode; set => _ThirdPartyTaxCode = value; }
        public string ThirdPartySocialCard { get => _ThirdPartySocialCard; set => _ThirdPartySocialCard = value; }
        public ResidenceType ThirdPartyResidenceType { get => _ThirdPartyResidenceType; set => _ThirdPartyResidenceType = value; }
        public ClientStatus ThirdPartyLegalState { get => _ThirdPartyLegalState; set => _ThirdPartyLegalState = value; }
        public string ThirdPartyName { get => _ThirdPartyName; set => _ThirdPartyName = value; }
        public string ThirdPartyPassportNo { get => _ThirdPartyPassportNo; set => _ThirdPartyPassportNo = value; }
        public PassportType ThirdPartyPassportType { get => _ThirdPartyPassportType; set => _ThirdPartyPassportType = value; }
        public string ThirdPartyAddress { get => _ThirdPartyAddress; set => _ThirdPartyAddress = value; }
        public string ThirdPartyAuthPerson { get => _ThirdPartyAuthPerson; set => _ThirdPartyAuthPerson = value; }
        public string ThirdPartyAddInfo { get => _ThirdPartyAddInfo; set => _ThirdPartyAddInfo = value; }
        public string ReportCode { get => _ReportCode; set => _ReportCode = value; }
        /// <summary>
        /// The six additional-info slots are independent strings: none falls back to another, and
        /// each starts null.
        /// </summary>
        public string AdditionalInfo { get => _AdditionalInfo; set => _AdditionalInfo = value; }
        public string AdditionalInfo2 { get => _AdditionalInfo2; set => _AdditionalInfo2 = value; }
        public string AdditionalInfo3 { get => _AdditionalInfo3; set => _AdditionalInfo3 = value; }
        public string AdditionalInfo4 { get => _AdditionalInfo4; set => _AdditionalInfo4 = value; }
        public string AdditionalInfo5 { get => _AdditionalInfo5; set => _AdditionalInfo5 = value; }
        public string AdditionalInfo6 { get => _AdditionalInfo6; set => _AdditionalInfo6 = value; }
        public bool IsUrgentTransfer { get => _IsUrgentTransfer; set => _IsUrgentTransfer = value; }
    }
}
