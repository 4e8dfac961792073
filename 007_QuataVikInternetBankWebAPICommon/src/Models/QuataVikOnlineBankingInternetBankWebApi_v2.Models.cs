/*
 * Holds the data objects for bank client registration, user and sub-user listings, photos,
 * workdays, terminals, merchant card transactions and credit debt breakdowns. Each class is a
 * plain holder: every property reads and writes a private backing field, with no validation, no
 * derived values and no links between properties. Values come from constructors or field
 * initializers until a caller or a JSON serializer assigns them. Newtonsoft.Json is referenced
 * only for the one converter attribute on a merchant transaction date, so every other property
 * goes through the serializer's default handling.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
	#region ParamsForBankClientRegistration
	public partial class ParamsForBankClientRegistration
	{
		/// <summary>
		/// The constructor sets nothing, so every flag below starts false and every text property
		/// starts null. Callers that fill only some settings leave the rest at those defaults.
		/// </summary>
		public ParamsForBankClientRegistration()
		{
		}

		#region Properties

		/// <summary>
		/// The three Require flags and the two Verify flags are separate fields and are never
		/// checked against each other. For example, VerifyEmail can be true while RequireEmail is
		/// false, and this class will not reject it.
		/// </summary>
		private bool _RequireEmail = default(bool);
		public bool RequireEmail
		{
			get { return _RequireEmail; }
			set { _RequireEmail = value; }
		}

		private bool _RequireMobile = default(bool);
		public bool RequireMobile
		{
			get { return _RequireMobile; }
			set { _RequireMobile = value; }
		}

		private bool _RequirePassport = default(bool);
		public bool RequirePassport
		{
			get { return _RequirePassport; }
			set { _RequirePassport = value; }
		}

		private bool _VerifyEmail = default(bool);
		public bool VerifyEmail
		{
			get { return _VerifyEmail; }
			set { _VerifyEmail = value; }
		}

		private bool _VerifyMobile = default(bool);
		public bool VerifyMobile
		{
			get { return _VerifyMobile; }
			set { _VerifyMobile = value; }
		}

		/// <summary>
		/// None of the text settings from here down is trimmed, checked or given a fallback, so a
		/// consumer must cope with null for any of them.
		/// </summary>
		private string _BankName = default(string);
		public string BankName
		{
			get { return _BankName; }
			set { _BankName = value; }
		}

		/// <summary>
		/// Terms links and their texts come in two numbered pairs, URL1 with Text1 and URL2 with
		/// Text2. Nothing keeps the members of a pair in step, so one can be set while the other
		/// stays null.
		/// </summary>
		private string _BankClientRegistrationTermsURL1 = default(string);
		public string BankClientRegistrationTermsURL1
		{
			get { return _BankClientRegistrationTermsURL1; }
			set { _BankClientRegistrationTermsURL1 = value; }
		}

		private string _BankClientRegistrationTermsText1 = default(string);
		public string BankClientRegistrationTermsText1
		{
			get { return _BankClientRegistrationTermsText1; }
			set { _BankClientRegistrationTermsText1 = value; }
		}

		private string _BankClientRegistrationTermsURL2 = default(string);
		public string BankClientRegistrationTermsURL2
		{
			get { return _BankClientRegistrationTermsURL2; }
			set { _BankClientRegistrationTermsURL2 = value; }
		}

		private string _BankClientRegistrationTermsText2 = default(string);
		public string BankClientRegistrationTermsText2
		{
			get { return _BankClientRegistrationTermsText2; }
			set { _BankClientRegistrationTermsText2 = value; }
		}

		private string _BankClientRegistrationAcceptTermsText = default(string);
		public string BankClientRegistrationAcceptTermsText
		{
			get { return _BankClientRegistrationAcceptTermsText; }
			set { _BankClientRegistrationAcceptTermsText = value; }
		}

		private string _RegistrationLinkTextForNonBankClients = default(string);
		public string RegistrationLinkTextForNonBankClients
		{
			get { return _RegistrationLinkTextForNonBankClients; }
			set { _RegistrationLinkTextForNonBankClients = value; }
		}

		private string _BankClientRegistrationAdditionalInformation = default(string);
		public string BankClientRegistrationAdditionalInformation
		{
			get { return _BankClientRegistrationAdditionalInformation; }
			set { _BankClientRegistrationAdditionalInformation = value; }
		}

		#endregion
	}
	#endregion

	#region UserInfoForClientRegistration
	public partial class UserInfoForClientRegistration
	{
		/// <summary>
		/// The constructor sets Passport, Mobile, Email and ClientsBankInformation to empty strings
		/// after the field initializers have run. A new instance therefore holds "" for these four,
		/// while the verification codes, names, username and password stay null. Code that tests
		/// for a missing value must check both null and empty.
		/// </summary>
		public UserInfoForClientRegistration()
		{
			this.Passport = string.Empty;
			this.Mobile = string.Empty;
			this.Email = string.Empty;
			this.ClientsBankInformation = string.Empty;
		}

		#region Properties

		/// <summary>
		/// The explicit null initializer has no lasting effect, because the constructor replaces it
		/// with an empty string.
		/// </summary>
		private string _Passport = null;
		public string Passport
		{
			get { return _Passport; }
			set { _Passport = value; }
		}

		private string _Mobile = default(string);
		public string Mobile
		{
			get { return _Mobile; }
			set { _Mobile = value; }
		}

		private string _Email = default(string);
		public string Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		/// <summary>
		/// The verification codes for email and mobile start null, not empty, since the constructor
		/// does not touch them.
		/// </summary>
		private string _VerificationCodeForEmail = default(string);
		public string VerificationCodeForEmail
		{
			get { return _VerificationCodeForEmail; }
			set { _VerificationCodeForEmail = value; }
		}

		private string _VerificationCodeForMobile = default(string);
		public string VerificationCodeForMobile
		{
			get { return _VerificationCodeForMobile; }
			set { _VerificationCodeForMobile = value; }
		}

		private string _Firstname = default(string);
		public string Firstname
		{
			get { return _Firstname; }
			set { _Firstname = value; }
		}

		private string _Lastname = default(string);
		public string Lastname
		{
			get { return _Lastname; }
			set { _Lastname = value; }
		}

		private string _Username = default(string);
		public string Username
		{
			get { return _Username; }
			set { _Username = value; }
		}

		/// <summary>
		/// The password is kept as a plain string in a public property. Any JSON serialization of
		/// this object includes it by name along with the other public properties.
		/// </summary>
		private string _Password = default(string);
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		/// <summary>
		/// The option starts at the enum's default, the member whose value is zero.
		/// ClientsBankInformation is a separate free-text field, and no code here ties its content
		/// to the chosen option.
		/// </summary>
		private QuataVik.OnlineBanking.Common.Enums.BankClientRegistrationInformationOption _ClientsBankInformationOption = default(QuataVik.OnlineBanking.Common.Enums.BankClientRegistrationInformationOption);
		public QuataVik.OnlineBanking.Common.Enums.BankClientRegistrationInformationOption ClientsBankInformationOption
		{
			get { return _ClientsBankInformationOption; }
			set { _ClientsBankInformationOption = value; }
		}

		private string _ClientsBankInformation = default(string);
		public string ClientsBankInformation
		{
			get { return _ClientsBankInformation; }
			set { _ClientsBankInformation = value; }
		}

		/// <summary>
		/// AcceptTerms starts false and is only stored here; nothing in this class requires it to
		/// be true.
		/// </summary>
		private bool _AcceptTerms = default(bool);
		public bool AcceptTerms
		{
			get { return _AcceptTerms; }
			set { _AcceptTerms = value; }
		}

		/// <summary>
		/// The legal-client flag starts false, so a registration counts as a non-legal client
		/// unless it is set explicitly.
		/// </summary>
		private bool _IsRegistrationForBankLegalClient = default(bool);
		public bool IsRegistrationForBankLegalClient
		{
			get { return _IsRegistrationForBankLegalClient; }
			set { _IsRegistrationForBankLegalClient = value; }
		}

		#endregion
	}
	#endregion

	#region UserPhoto
	public partial class UserPhoto
	{
		/// <summary>
		/// The parameterless constructor chains to the two-argument one with null and -1. A
		/// default-built photo therefore reports version -1, not the field's zero default.
		/// Newtonsoft.Json uses a public parameterless constructor when one exists, so a payload
		/// without PhotoVersion also comes out as -1.
		/// </summary>
		public UserPhoto()
			: this(null, -1)
		{
		}

		/// <summary>
		/// The array is stored as given and is not copied, so later changes to the caller's array
		/// show through Photo. A null photo is accepted.
		/// </summary>
		public UserPhoto(byte[] photo, int photoVersion)
		{
			Photo = photo;
			PhotoVersion = photoVersion;
		}

		#region Properties

		private byte[] _Photo = default(byte[]);
		public byte[] Photo
		{
			get { return _Photo; }
			set { _Photo = value; }
		}

		/// <summary>
		/// The field initializer's zero is never seen, because both constructors assign
		/// PhotoVersion.
		/// </summary>
		private int _PhotoVersion = default(int);
		public int PhotoVersion
		{
			get { return _PhotoVersion; }
			set { _PhotoVersion = value; }
		}

		#endregion
	}
	#endregion

	#region Workday
	public partial class Workday
	{
		public Workday()
		{
		}

		#region Properties

		/// <summary>
		/// Date starts as DateTime.MinValue until assigned, and its Kind is stored as given, with
		/// no conversion.
		/// </summary>
		private DateTime _Date = default(DateTime);
		public DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}

		#endregion
	}
	#endregion

	#region Terminal
	public partial class Terminal
	{
		public Terminal()
		{
		}

		#region Properties

		/// <summary>
		/// The terminal id is a string and is stored exactly as assigned, with no format check.
		/// </summary>
		private string _Id = default(string);
		public string Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		#endregion
	}
	#endregion

	#region UserListItem
	public partial class UserListItem
	{
		public UserListItem()
		{
		}

		#region Properties

		/// <summary>
		/// UserId starts at zero until assigned. SubuserListItem inherits all of these properties.
		/// </summary>
		private int _UserId = default(int);
		public int UserId
		{
			get { return _UserId; }
			set { _UserId = value; }
		}

		private string _Username = default(string);
		public string Username
		{
			get { return _Username; }
			set { _Username = value; }
		}

		private string _FirstName = default(string);
		public string FirstName
		{
			get { return _FirstName; }
			set { _FirstName = value; }
		}

		private string _LastName = default(string);
		public string LastName
		{
			get { return _LastName; }
			set { _LastName = value; }
		}

		private string _Email = default(string);
		public string Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		private string _Mobile = default(string);
		public string Mobile
		{
			get { return _Mobile; }
			set { _Mobile = value; }
		}

		/// <summary>
		/// IsApproved and IsLockedOut are independent flags, so any of the four combinations can be
		/// stored.
		/// </summary>
		private bool _IsApproved = default(bool);
		public bool IsApproved
		{
			get { return _IsApproved; }
			set { _IsApproved = value; }
		}

		private bool _IsLockedOut = default(bool);
		public bool IsLockedOut
		{
			get { return _IsLockedOut; }
			set { _IsLockedOut = value; }
		}

		private string _TokenSerial = default(string);
		public string TokenSerial
		{
			get { return _TokenSerial; }
			set { _TokenSerial = value; }
		}

		/// <summary>
		/// These five dates are nullable, so null can mark a missing value rather than a
		/// placeholder date. None of them is ordered or compared against another; for example,
		/// UsageEndDate may be earlier than UsageStartDate without any error here.
		/// </summary>
		private DateTime? _UsageStartDate = default(DateTime?);
		public DateTime? UsageStartDate
		{
			get { return _UsageStartDate; }
			set { _UsageStartDate = value; }
		}

		private DateTime? _UsageEndDate = default(DateTime?);
		public DateTime? UsageEndDate
		{
			get { return _UsageEndDate; }
			set { _UsageEndDate = value; }
		}

		private DateTime? _LastLoginDate = default(DateTime?);
		public DateTime? LastLoginDate
		{
			get { return _LastLoginDate; }
			set { _LastLoginDate = value; }
		}

		private DateTime? _LastTransactionDate = default(DateTime?);
		public DateTime? LastTransactionDate
		{
			get { return _LastTransactionDate; }
			set { _LastTransactionDate = value; }
		}

		private DateTime? _LastActivityDate = default(DateTime?);
		public DateTime? LastActivityDate
		{
			get { return _LastActivityDate; }
			set { _LastActivityDate = value; }
		}

		#endregion
	}
	#endregion

	#region AddSubuserResult
	public partial class AddSubuserResult
	{
		public AddSubuserResult()
		{
		}

		#region Properties

		/// <summary>
		/// Id starts at zero, so a result whose Id was never set cannot be told apart from one that
		/// was set to zero.
		/// </summary>
		private int _Id = default(int);
		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		#endregion
	}
	#endregion

	#region SubuserListItem
	public partial class SubuserListItem : UserListItem
	{
		/// <summary>
		/// The derived class adds one flag to every UserListItem property, so it serializes the
		/// full user fields plus CanBeActivated.
		/// </summary>
		public SubuserListItem()
		{
		}

		#region Properties

		/// <summary>
		/// CanBeActivated defaults to false and is only stored here.
		/// </summary>
		private bool _CanBeActivated = default(bool);
		public bool CanBeActivated
		{
			get { return _CanBeActivated; }
			set { _CanBeActivated = value; }
		}

		#endregion
	}
	#endregion

	#region SubuserActivationData
	public partial class SubuserActivationData
	{
		public SubuserActivationData()
		{
		}

		#region Properties

		/// <summary>
		/// QrData and QrImageUri are separate strings. Nothing derives one from the other or keeps
		/// them consistent.
		/// </summary>
		private string _QrData = default(string);
		public string QrData
		{
			get { return _QrData; }
			set { _QrData = value; }
		}

		private string _QrImageUri = default(string);
		public string QrImageUri
		{
			get { return _QrImageUri; }
			set { _QrImageUri = value; }
		}

		#endregion
	}
	#endregion

	#region MerchantTransaction
	public partial class MerchantTransaction
	{
		public MerchantTransaction()
		{
		}

		#region Properties

		private DateTime? _OperationDate = default(DateTime?);
		/// <summary>
		/// Only OperationDate goes through DateConverter when read or written with Newtonsoft.Json.
		/// TransactionDate below is a plain string and gets no conversion.
		/// </summary>
		[JsonConverter(typeof(DateConverter))]
		public DateTime? OperationDate
		{
			get { return _OperationDate; }
			set { _OperationDate = value; }
		}

		/// <summary>
		/// TransactionDate is text, not a DateTime, so no parsing or format check happens here.
		/// </summary>
		private string _TransactionDate = default(string);
		public string TransactionDate
		{
			get { return _TransactionDate; }
			set { _TransactionDate = value; }
		}

		private string _TransactionDirection = default(string);
		public string TransactionDirection
		{
			get { return _TransactionDirection; }
			set { _TransactionDirection = value; }
		}

		private string _Currency = default(string);
		public string Currency
		{
			get { return _Currency; }
			set { _Currency = value; }
		}

		/// <summary>
		/// Amount, MerchantFee and AmountWithoutMerchantFee are three independent decimals, and no
		/// property here computes one from the others. For example, Amount 100.00 with MerchantFee
		/// 2.50 stays paired with whatever AmountWithoutMerchantFee was assigned, not 97.50.
		/// </summary>
		private decimal _Amount = default(decimal);
		public decimal Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}

		private decimal _MerchantFee = default(decimal);
		public decimal MerchantFee
		{
			get { return _MerchantFee; }
			set { _MerchantFee = value; }
		}

		private decimal _AmountWithoutMerchantFee = default(decimal);
		public decimal AmountWithoutMerchantFee
		{
			get { return _AmountWithoutMerchantFee; }
			set { _AmountWithoutMerchantFee = value; }
		}

		private string _MerchantName = default(string);
		public string MerchantName
		{
			get { return _MerchantName; }
			set { _MerchantName = value; }
		}

		/// <summary>
		/// CardNumber is stored exactly as assigned, with no masking or format check in this class.
		/// </summary>
		private string _CardNumber = default(string);
		public string CardNumber
		{
			get { return _CardNumber; }
			set { _CardNumber = value; }
		}

		private string _CardType = default(string);
		public string CardType
		{
			get { return _CardType; }
			set { _CardType = value; }
		}

		private string _CardTypeName = default(string);
		public string CardTypeName
		{
			get { return _CardTypeName; }
			set { _CardTypeName = value; }
		}

		private string _CardBelongingName = default(string);
		public string CardBelongingName
		{
			get { return _CardBelongingName; }
			set { _CardBelongingName = value; }
		}

		private string _TransactionReferenceNumber = default(string);
		public string TransactionReferenceNumber
		{
			get { return _TransactionReferenceNumber; }
			set { _TransactionReferenceNumber = value; }
		}

		private string _TerminalId = default(string);
		public string TerminalId
		{
			get { return _TerminalId; }
			set { _TerminalId = value; }
		}

		private string _AuthorizationCode = default(string);
		public string AuthorizationCode
		{
			get { return _AuthorizationCode; }
			set { _AuthorizationCode = value; }
		}

		/// <summary>
		/// TokenPan has an explicit null initializer, which is the same as the string default.
		/// </summary>
		private string _TokenPan = null;
		public string TokenPan
		{
			get { return _TokenPan; }
			set { _TokenPan = value; }
		}

		#endregion
	}
	#endregion

	#region CreditDebtInfo
	public partial class CreditDebtInfo
	{
		/// <summary>
		/// The constructor creates none of the CreditAmountItem parts, so each of the eighteen
		/// properties stays null until assigned. Readers must check each one before using it.
		/// </summary>
		public CreditDebtInfo()
		{
		}

		#region Properties

		/// <summary>
		/// Every debt part is held by reference, so two properties can point to the same
		/// CreditAmountItem, and changes made through one show through the other.
		/// </summary>
		private CreditAmountItem _Principal = default(CreditAmountItem);
		public CreditAmountItem Principal
		{
			get { return _Principal; }
			set { _Principal = value; }
		}

		private CreditAmountItem _Interest = default(CreditAmountItem);
		public CreditAmountItem Interest
		{
			get { return _Interest; }
			set { _Interest = value; }
		}

		private CreditAmountItem _Subsidy = default(CreditAmountItem);
		public CreditAmountItem Subsidy
		{
			get { return _Subsidy; }
			set { _Subsidy = value; }
		}

		private CreditAmountItem _UnusedPartsInterest = default(CreditAmountItem);
		public CreditAmountItem UnusedPartsInterest
		{
			get { return _UnusedPartsInterest; }
			set { _UnusedPartsInterest = value; }
		}

		private CreditAmountItem _Fee = default(CreditAmountItem);
		public CreditAmountItem Fee
		{
			get { return _Fee; }
			set { _Fee = value; }
		}

		private CreditAmountItem _CurrencyFluctuationCharge = default(CreditAmountItem);
		public CreditAmountItem CurrencyFluctuationCharge
		{
			get { return _CurrencyFluctuationCharge; }
			set { _CurrencyFluctuationCharge = value; }
		}

		/// <summary>
		/// The overdue parts are stored next to the current ones, and no property sums or nets
		/// them. Any total has to be built by the caller.
		/// </summary>
		private CreditAmountItem _OverduePrincipal = default(CreditAmountItem);
		public CreditAmountItem OverduePrincipal
		{
			get { return _OverduePrincipal; }
			set { _OverduePrincipal = value; }
		}

		private CreditAmountItem _OverdueInterest = default(CreditAmountItem);
		public CreditAmountItem OverdueInterest
		{
			get { return _OverdueInterest; }
			set { _OverdueInterest = value; }
		}

		private CreditAmountItem _OverdueFee = default(CreditAmountItem);
		public CreditAmountItem OverdueFee
		{
			get { return _OverdueFee; }
			set { _OverdueFee = value; }
		}

		private CreditAmountItem _OverdueSubsidy = default(CreditAmountItem);
		public CreditAmountItem OverdueSubsidy
		{
			get { return _OverdueSubsidy; }
			set { _OverdueSubsidy = value; }
		}

		private CreditAmountItem _OverdueUnusedPartsInterest = default(CreditAmountItem);
		public CreditAmountItem OverdueUnusedPartsInterest
		{
			get { return _OverdueUnusedPartsInterest; }
			set { _OverdueUnusedPartsInterest = value; }
		}

		private CreditAmountItem _PrincipalFine = default(CreditAmountItem);
		public CreditAmountItem PrincipalFine
		{
			get { return _PrincipalFine; }
			set { _PrincipalFine = value; }
		}

		private CreditAmountItem _InterestFine = default(CreditAmountItem);
		public CreditAmountItem InterestFine
		{
			get { return _InterestFine; }
			set { _InterestFine = value; }
		}

		private CreditAmountItem _BankReferenceRate = default(CreditAmountItem);
		public CreditAmountItem BankReferenceRate
		{
			get { return _BankReferenceRate; }
			set { _BankReferenceRate = value; }
		}

		private CreditAmountItem _UnusedPartsInterestFine = default(CreditAmountItem);
		public CreditAmountItem UnusedPartsInterestFine
		{
			get { return _UnusedPartsInterestFine; }
			set { _UnusedPartsInterestFine = value; }
		}

		private CreditAmountItem _PastdueSumInterest = default(CreditAmountItem);
		public CreditAmountItem PastdueSumInterest
		{
			get { return _PastdueSumInterest; }
			set { _PastdueSumInterest = value; }
		}

		private CreditAmountItem _OtherDebt = default(CreditAmountItem);
		public CreditAmountItem OtherDebt
		{
			get { return _OtherDebt; }
			set { _OtherDebt = value; }
		}

		/// <summary>
		/// The premature repayment fee is the last part and, like the rest, stays null unless
		/// assigned.
		/// </summary>
		private CreditAmountItem _PrematureRepaymentFee = default(CreditAmountItem);
		public CreditAmountItem PrematureRepaymentFee
		{
			get { return _PrematureRepaymentFee; }
			set { _PrematureRepaymentFee = value; }
		}

		#endregion
	}
	#endregion
}
