/*
 * Extends Application with the fields of a credit application: the chosen template by code, name
 * and group; the amount, currency, Duration and repayment day; how and where the money is
 * received; rates; the receiving client's identifiers; offer and partner data; service fee
 * details; and a list of CAField scores. The class only stores values. It refers to a template by
 * its code string, not by the CreditTemplate type.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class OC : Application
    {
        private string _CreditTemplate;
        public string CreditTemplate
        {
		get { return _CreditTemplate; }
		set { _CreditTemplate = value; }
		}
        private string _CreditTemplateName;
        public string CreditTemplateName
        {
		get { return _CreditTemplateName; }
		set { _CreditTemplateName = value; }
		}
        private string _CreditTemplateGroupName;
        public string CreditTemplateGroupName
        {
		get { return _CreditTemplateGroupName; }
		set { _CreditTemplateGroupName = value; }
		}
        private decimal _Amount;
        /// <summary>
        /// With DefaultValueHandling.Ignore, Newtonsoft leaves Amount out of the written JSON
        /// whenever it equals 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        public decimal Amount
        {
		get { return _Amount; }
		set { _Amount = value; }
		}
        private string _Currency;
        public string Currency
        {
		get { return _Currency; }
		set { _Currency = value; }
		}
        /// <summary>
        /// The same Duration type as in CreditTemplate, null until set, with the term split into
        /// months and days.
        /// </summary>
        private Duration _Duration;
        public Duration Duration
        {
		get { return _Duration; }
		set { _Duration = value; }
		}
        /// <summary>
        /// A plain short; this class places no range on it.
        /// </summary>
        private short _RepaymentDay;
        public short RepaymentDay
        {
		get { return _RepaymentDay; }
		set { _RepaymentDay = value; }
		}
        /// <summary>
        /// ReceiveMethod sits with AccountNumber, CardNumber and AttachedCardId. All of them are
        /// stored whichever method is chosen, so which ones matter is left to the code that reads
        /// them.
        /// </summary>
        private CreditReceiveMethod _ReceiveMethod;
        public CreditReceiveMethod ReceiveMethod
        {
		get { return _ReceiveMethod; }
		set { _ReceiveMethod = value; }
		}
        private string _AccountNumber;
        public string AccountNumber
        {
		get { return _AccountNumber; }
		set { _AccountNumber = value; }
		}
        private string _CardNumber;
        public string CardNumber
        {
		get { return _CardNumber; }
		set { _CardNumber = value; }
		}
        /// <summary>
        /// Nullable, so an absent card id is sent as null rather than 0.
        /// </summary>
        private int? _AttachedCardId;
        public int? AttachedCardId
        {
		get { return _AttachedCardId; }
		set { _AttachedCardId = value; }
		}
        /// <summary>
        /// ActualPercent and InterestRate are plain decimals, not the InterestRate class from
        /// CreditTemplate, so no divisor travels with them.
        /// </summary>
        private decimal _ActualPercent;
        public decimal ActualPercent
        {
		get { return _ActualPercent; }
		set { _ActualPercent = value; }
		}
        private decimal _InterestRate;
        public decimal InterestRate
        {
		get { return _InterestRate; }
		set { _InterestRate = value; }
		}
        private OpenCreditApplicationInformation _Information;
        public OpenCreditApplicationInformation Information
        {
		get { return _Information; }
		set { _Information = value; }
		}
        /// <summary>
        /// Four strings that identify the receiving client; none of them is checked or required
        /// here.
        /// </summary>
        private string _ReceiverClientTaxCode;
        public string ReceiverClientTaxCode
        {
		get { return _ReceiverClientTaxCode; }
		set { _ReceiverClientTaxCode = value; }
		}
        private string _ReceiverClientSocialCard;
        public string ReceiverClientSocialCard
        {
		get { return _ReceiverClientSocialCard; }
		set { _ReceiverClientSocialCard = value; }
		}
        private string _ReceiverClientName;
        public string ReceiverClientName
        {
		get { return _ReceiverClientName; }
		set { _ReceiverClientName = value; }
		}
        private string _ReceiverClientCode;
        public string ReceiverClientCode
        {
		get { return _ReceiverClientCode; }
		set { _ReceiverClientCode = value; }
		}
        private string _OfferCode;
        public string OfferCode
        {
		get { return _OfferCode; }
		set { _OfferCode = value; }
		}
        private decimal _RequestedAmount;
        public decimal RequestedAmount
        {
		get { return _RequestedAmount; }
		set { _RequestedAmount = value; }
		}
        private string _ProductDescription;
        public string ProductDescription
        {
		get { return _ProductDescription; }
		set { _ProductDescription = value; }
		}
        /// <summary>
        /// The signature and partner flags default to false when the JSON omits them.
        /// </summary>
        private bool _IsClientSignatureRequired;
        public bool IsClientSignatureRequired
        {
		get { return _IsClientSignatureRequired; }
		set { _IsClientSignatureRequired = value; }
		}
        private bool _IsSignedByPartner;
        public bool IsSignedByPartner
        {
		get { return _IsSignedByPartner; }
		set { _IsSignedByPartner = value; }
		}
        private bool _IsEditableByPartner;
        public bool IsEditableByPartner
        {
		get { return _IsEditableByPartner; }
		set { _IsEditableByPartner = value; }
		}
        private string _PartnerClientCode;
        public string PartnerClientCode
        {
		get { return _PartnerClientCode; }
		set { _PartnerClientCode = value; }
		}
        /// <summary>
        /// ServiceFee and ServiceFeeRate are both nullable here, while
        /// CalculatedMonthlyAmountResponse keeps ServiceFee non-nullable, so copying between the
        /// two needs a choice for the null case.
        /// </summary>
        private decimal? _ServiceFee;
        public decimal? ServiceFee
        {
		get { return _ServiceFee; }
		set { _ServiceFee = value; }
		}
        private decimal? _ServiceFeeRate;
        public decimal? ServiceFeeRate
        {
		get { return _ServiceFeeRate; }
		set { _ServiceFeeRate = value; }
		}
        private ServiceFeeRateDivisorCategory _ServiceFeeRateDivisorCategory;
        public ServiceFeeRateDivisorCategory ServiceFeeRateDivisorCategory
        {
		get { return _ServiceFeeRateDivisorCategory; }
		set { _ServiceFeeRateDivisorCategory = value; }
		}
        private string _ServiceFeeRateDivisorCategoryDescription;
        public string ServiceFeeRateDivisorCategoryDescription
        {
		get { return _ServiceFeeRateDivisorCategoryDescription; }
		set { _ServiceFeeRateDivisorCategoryDescription = value; }
		}
        /// <summary>
        /// Null until assigned; the list is neither created nor filtered here.
        /// </summary>
        private List<CAField> _SubjectiveScores;
        public List<CAField> SubjectiveScores
        {
		get { return _SubjectiveScores; }
		set { _SubjectiveScores = value; }
		}
    }
}
