/*
 * Holds a payment request that extends AccountPayment with payer and receiver identity data,
 * credit details and six free-form extra text slots, and exposes them to both JSON and COM
 * clients. Every member is a plain field-backed property with no checks, so any value, including
 * null or empty strings, is stored and returned as given. String members drop out of serialized
 * JSON when null, while the enum-typed members are value types and cannot be dropped that way.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// The fixed Guid gives the class a stable COM class identifier. AutoDual makes COM generate a
    /// dual interface from the public members in their declared order, so adding, removing or
    /// reordering public members changes that interface and can break COM clients built against the
    /// earlier layout.
    /// </summary>
    [Guid("E2B510DB-7A37-4E51-9147-E10EAB24A614")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class AL : AccountPayment
    {
        /// <summary>
        /// Each backing field belongs to exactly one property below and is touched nowhere else, so
        /// a property read returns the last value set.
        /// </summary>
        private string _PayerAddInfo;
        private string _PayerAuthPerson;
        private string _ReceiverAcc;
        private string _ReceiverBank;
        private string _TaxCode;
        private string _SocialCard;
        private string _PayerName;
        /// <summary>
        /// Enum-typed fields start at their enum's zero value. An object built by the constructor
        /// reports that value for PayerLegalState, PayerResidenceType, PayerPassportType,
        /// PaymentMethod, ReceiverLegalState and ReceiverPassportType until they are set.
        /// </summary>
        private ClientStatus _PayerLegalState;
        private ResidenceType _PayerResidenceType;
        private string _PayerPassportNo;
        private PassportType _PayerPassportType;
        private AdvancedPaymentMethod _PaymentMethod;
        private string _InnerType;
        private string _CreditPaymentType;
        private string _CreditCode;
        private string _CreditContractOwner;
        private string _ReceiverTaxCode;
        private string _ReceiverSocialCard;
        private ClientStatus _ReceiverLegalState;
        private string _ReceiverPassportNo;
        private PassportType _ReceiverPassportType;
        private string _ReceiverAddress;
        private string _ReceiverAuthPerson;
        private string _ReceiverAddInfo;
        private string _AdditionalInfo1;
        private string _AdditionalInfo2;
        private string _AdditionalInfo3;
        private string _AdditionalInfo4;
        private string _AdditionalInfo5;
        private string _AdditionalInfo6;

        /// <summary>
        /// COM needs a public parameterless constructor to create the object, and Json.NET uses it
        /// to create the object before it fills the properties. It only runs the base constructor.
        /// </summary>
        public AL() : base() { }

        /// <summary>
        /// NullValueHandling.Ignore makes Json.NET leave this property out of the output when it is
        /// null. On input it also skips an explicit JSON null, so the field keeps its previous
        /// value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerAddInfo
        {
            get => _PayerAddInfo;
            set => _PayerAddInfo = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerAuthPerson
        {
            get => _PayerAuthPerson;
            set => _PayerAuthPerson = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAcc
        {
            get => _ReceiverAcc;
            set => _ReceiverAcc = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverBank
        {
            get => _ReceiverBank;
            set => _ReceiverBank = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TaxCode
        {
            get => _TaxCode;
            set => _TaxCode = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SocialCard
        {
            get => _SocialCard;
            set => _SocialCard = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerName
        {
            get => _PayerName;
            set => _PayerName = value;
        }

        /// <summary>
        /// The null setting has no effect on enum properties such as this one, because a
        /// non-nullable enum can never be null. The attribute therefore never removes it from the
        /// output.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ClientStatus PayerLegalState
        {
            get => _PayerLegalState;
            set => _PayerLegalState = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ResidenceType PayerResidenceType
        {
            get => _PayerResidenceType;
            set => _PayerResidenceType = value;
        }

        /// <summary>
        /// Nothing ties the passport number to PayerPassportType, and setting one leaves the other
        /// untouched. An object can therefore carry a number with the default type, or a type with
        /// no number.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PayerPassportNo
        {
            get => _PayerPassportNo;
            set => _PayerPassportNo = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PassportType PayerPassportType
        {
            get => _PayerPassportType;
            set => _PayerPassportType = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdvancedPaymentMethod PaymentMethod
        {
            get => _PaymentMethod;
            set => _PaymentMethod = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InnerType
        {
            get => _InnerType;
            set => _InnerType = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CreditPaymentType
        {
            get => _CreditPaymentType;
            set => _CreditPaymentType = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CreditCode
        {
            get => _CreditCode;
            set => _CreditCode = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CreditContractOwner
        {
            get => _CreditContractOwner;
            set => _CreditContractOwner = value;
        }

        /// <summary>
        /// The Receiver members mirror the payer identity fields but have their own storage.
        /// Copying a payer value into a receiver property leaves the two free to change separately
        /// afterwards.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverTaxCode
        {
            get => _ReceiverTaxCode;
            set => _ReceiverTaxCode = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverSocialCard
        {
            get => _ReceiverSocialCard;
            set => _ReceiverSocialCard = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ClientStatus ReceiverLegalState
        {
            get => _ReceiverLegalState;
            set => _ReceiverLegalState = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverPassportNo
        {
            get => _ReceiverPassportNo;
            set => _ReceiverPassportNo = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PassportType ReceiverPassportType
        {
            get => _ReceiverPassportType;
            set => _ReceiverPassportType = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAddress
        {
            get => _ReceiverAddress;
            set => _ReceiverAddress = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAuthPerson
        {
            get => _ReceiverAuthPerson;
            set => _ReceiverAuthPerson = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverAddInfo
        {
            get => _ReceiverAddInfo;
            set => _ReceiverAddInfo = value;
        }

        /// <summary>
        /// AdditionalInfo1 through AdditionalInfo6 are six separate string slots with no shared
        /// storage or ordering rule. A null slot in the middle is simply omitted from JSON and does
        /// not shift the later ones.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalInfo1
        {
            get => _AdditionalInfo1;
            set => _AdditionalInfo1 = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalInfo2
        {
            get => _AdditionalInfo2;
            set => _AdditionalInfo2 = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalInfo3
        {
            get => _AdditionalInfo3;
            set => _AdditionalInfo3 = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalInfo4
        {
            get => _AdditionalInfo4;
            set => _AdditionalInfo4 = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalInfo5
        {
            get => _AdditionalInfo5;
            set => _AdditionalInfo5 = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AdditionalInfo6
        {
            get => _AdditionalInfo6;
            set => _AdditionalInfo6 = value;
        }
    }
}
