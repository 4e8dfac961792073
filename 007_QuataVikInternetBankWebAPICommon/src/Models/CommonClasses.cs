/*
 * Plain data carriers that the web API passes through Newtonsoft.Json: a user notification with
 * its seen, read and clicked states, results of task confirmation and QR authentication, QR
 * payload data, card design lists, terms and link settings for several screens, rows of a SWIFT
 * gpi tracker, and account lookup details. Each class has a public parameterless constructor and
 * get/set properties over private backing fields, and every setter stores its value without
 * checks, so nulls and defaults pass through unchanged. UserNotification is the only class that
 * sets per-property JSON rules. No state is shared between instances and no call order is needed.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// Carries one notification shown to a user, with its content, links to related items and three
    /// independent lifecycle flags (seen, read, clicked), each with an optional timestamp. Most
    /// properties use NullValueHandling.Ignore, so a null reference or empty nullable is left out
    /// of the serialized JSON rather than written as null.
    /// </summary>
    public class UserNotification
    {
        /// <summary>
        /// Has no JsonProperty attribute, so it is always written, as 0 when never assigned.
        /// </summary>
        private int _NotificationId;
        private string _TargetId;
        /// <summary>
        /// An enum backing field starts at the enum value numbered 0 when not assigned.
        /// </summary>
        private PushNotificationType _Type;
        /// <summary>
        /// A non-nullable DateTime, so an unassigned notification serializes DateTime.MinValue here
        /// rather than omitting the field.
        /// </summary>
        private DateTime _NotificationDate;
        private string _Title;
        private string _Text;
        private bool _IsSeen;
        /// <summary>
        /// Seen, read, sent and clicked times are nullable so "not yet happened" can be null and,
        /// through the Ignore rule, absent from the JSON.
        /// </summary>
        private DateTime? _SeenDate;
        private bool _IsRead;
        private DateTime? _ReadDate;
        private DateTime? _SentDate;
        private bool _IsClicked;
        private DateTime? _ClickedDate;
        /// <summary>
        /// The four document fields and the violation, task and vehicle identifiers are separate
        /// optional links; nothing here requires any of them or makes them exclusive.
        /// </summary>
        private string _DocumentType;
        private string _DocumentUtilityCode;
        private string _IconUrl;
        private UtilityType _DocumentUtilityType;
        private string _ViolationId;
        private string _TaskId;
        private int? _VehicleId;

        /// <summary>
        /// Leaves every field at its type default: null strings and nullable dates, false flags, 0
        /// numbers, DateTime.MinValue for NotificationDate.
        /// </summary>
        public UserNotification()
        {

        }

        public int NotificationId
        {
            get
            {
                return _NotificationId;
            }

            set
            {
                _NotificationId = value;
            }
        }

        /// <summary>
        /// The attribute overrides the serializer-wide null setting for this one property, so a
        /// null TargetId is dropped even if the serializer is set to include nulls.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TargetId
        {
            get
            {
                return _TargetId;
            }

            set
            {
                _TargetId = value;
            }
        }

        /// <summary>
        /// A non-nullable enum can never be null, so the Ignore rule never drops this property; it
        /// is always written, even at its 0 value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PushNotificationType Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Has no attribute and is non-nullable, so it is always serialized.
        /// </summary>
        public DateTime NotificationDate
        {
            get
            {
                return _NotificationDate;
            }

            set
            {
                _NotificationDate = value;
            }
        }

        /// <summary>
        /// Without an attribute, a null Title follows the serializer's own null handling instead of
        /// being dropped by the per-property rule that Text uses.
        /// </summary>
        public string Title
        {
            get
            {
                return _Title;
            }

            set
            {
                _Title = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Text
        {
            get
            {
                return _Text;
            }

            set
            {
                _Text = value;
            }
        }

        /// <summary>
        /// Because a bool is never null, the Ignore setting has no effect here and false is still
        /// written; the same holds for IsRead and IsClicked.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsSeen
        {
            get
            {
                return _IsSeen;
            }

            set
            {
                _IsSeen = value;
            }
        }

        /// <summary>
        /// Not tied to IsSeen: setting the flag does not stamp this date, and a date can be present
        /// while the flag is false, so callers must keep the pair consistent.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? SeenDate
        {
            get
            {
                return _SeenDate;
            }

            set
            {
                _SeenDate = value;
            }
        }

        /// <summary>
        /// Independent of IsSeen; a notification can be read without being marked seen as far as
        /// this class is concerned.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRead
        {
            get
            {
                return _IsRead;
            }

            set
            {
                _IsRead = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ReadDate
        {
            get
            {
                return _ReadDate;
            }

            set
            {
                _ReadDate = value;
            }
        }

        /// <summary>
        /// Unlike the other timestamps, SentDate has no matching bool, so its null or non-null
        /// state alone signals whether sending happened.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? SentDate
        {
            get
            {
                return _SentDate;
            }

            set
            {
                _SentDate = value;
            }
        }

        /// <summary>
        /// The clicked flag and ClickedDate below form the third flag-and-time pair, with the same
        /// lack of linkage as the seen and read pairs.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsClicked
        {
            get
            {
                return _IsClicked;
            }

            set
            {
                _IsClicked = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ClickedDate
        {
            get
            {
                return _ClickedDate;
            }

            set
            {
                _ClickedDate = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentType
        {
            get
            {
                return _DocumentType;
            }

            set
            {
                _DocumentType = value;
            }
        }

        /// <summary>
        /// Stored as a raw string beside the typed DocumentUtilityType; the two are not checked
        /// against each other.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentUtilityCode
        {
            get
            {
                return _DocumentUtilityCode;
            }

            set
            {
                _DocumentUtilityCode = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IconUrl
        {
            get
            {
                return _IconUrl;
            }

            set
            {
                _IconUrl = value;
            }
        }

        /// <summary>
        /// An enum, so like Type it is always serialized despite the Ignore setting.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UtilityType DocumentUtilityType
        {
            get
            {
                return _DocumentUtilityType;
            }

            set
            {
                _DocumentUtilityType = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ViolationId
        {
            get
            {
                return _ViolationId;
            }

            set
            {
                _ViolationId = value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TaskId
        {
            get
            {
                return _TaskId;
            }

            set
            {
                _TaskId = value;
            }
        }

        /// <summary>
        /// Nullable int, so an unset vehicle is null and left out of the JSON, while a real id of 0
        /// would still be written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? VehicleId
        {
            get
            {
                return _VehicleId;
            }

            set
            {
                _VehicleId = value;
            }
        }
    }

    /// <summary>
    /// Wraps the optional id of a document produced by confirming a user task; it stays null unless
    /// a caller sets it.
    /// </summary>
    public class UserTaskConfirmResult
    {
        private Guid? _DocumentId;

        public UserTaskConfirmResult()
        {

        }

        public Guid? DocumentId
        {
            get
            {
                return _DocumentId;
            }

            set
            {
                _DocumentId = value;
            }
        }
    }

    /// <summary>
    /// Pairs the confirmation outcome of a QR authentication check with a SystemVerification value;
    /// IsConfirmed defaults to false and SystemVerification to its type default until set.
    /// </summary>
    public class QrAuthenticationCheckResult
    {
        private bool _IsConfirmed;
        private SystemVerification _SystemVerification;

        public QrAuthenticationCheckResult()
        {

        }

        public bool IsConfirmed
        {
            get
            {
                return _IsConfirmed;
            }

            set
            {
                _IsConfirmed = value;
            }
        }

        public SystemVerification SystemVerification
        {
            get
            {
                return _SystemVerification;
            }

            set
            {
                _SystemVerification = value;
            }
        }
    }

    /// <summary>
    /// Holds what a client needs for a QR authentication: an id, a data string and a URL for the QR
    /// image; all three are plain strings with no format checks.
    /// </summary>
    public class QrAuthenticationData
    {
        private string _QrAuthenticationId;
        private string _Data;
        private string _QrImageUrl;

        public QrAuthenticationData()
        {

        }

        public string QrAuthenticationId
        {
            get
            {
                return _QrAuthenticationId;
            }

            set
            {
                _QrAuthenticationId = value;
            }
        }

        public string Data
        {
            get
            {
                return _Data;
            }

            set
            {
                _Data = value;
            }
        }

        public string QrImageUrl
        {
            get
            {
                return _QrImageUrl;
            }

            set
            {
                _QrImageUrl = value;
            }
        }
    }

    /// <summary>
    /// Single-field parameter object; Text is passed through as given, null included.
    /// </summary>
    public class GetOpenCreditQrDataParams
    {
        private string _Text;

        public GetOpenCreditQrDataParams()
        {

        }

        public string Text
        {
            get
            {
                return _Text;
            }

            set
            {
                _Text = value;
            }
        }
    }

    /// <summary>
    /// Supplies the terms link, the link's display text and the acceptance text shown when a user
    /// changes personal data; all three are independent strings.
    /// </summary>
    public class ParamsForPersonalDataModifications
    {
        private string _PersonalDataModificationTermsURL;

        private string _PersonalDataModificationAcceptTermsText;

        private string _PersonalDataModificationTermsUrlText;

        public ParamsForPersonalDataModifications()
        {

        }

        public string PersonalDataModificationTermsURL
        {
            get
            {
                return _PersonalDataModificationTermsURL;
            }

            set
            {
                _PersonalDataModificationTermsURL = value;
            }
        }

        public string PersonalDataModificationAcceptTermsText
        {
            get
            {
                return _PersonalDataModificationAcceptTermsText;
            }

            set
            {
                _PersonalDataModificationAcceptTermsText = value;
            }
        }

        public string PersonalDataModificationTermsUrlText
        {
            get
            {
                return _PersonalDataModificationTermsUrlText;
            }

            set
            {
                _PersonalDataModificationTermsUrlText = value;
            }
        }
    }

    /// <summary>
    /// Groups the theme list and the design list for card customization; both lists are null until
    /// assigned because the constructor creates neither, so readers must handle null as well as
    /// empty.
    /// </summary>
    public class CardDesigns
    {
        /// <summary>
        /// Uses fully qualified generic List because the file has no using for
        /// System.Collections.Generic.
        /// </summary>
        private System.Collections.Generic.List<CardDesignTheme> _Themes;
        private System.Collections.Generic.List<CardDesign> _Designs;

        public CardDesigns()
        {

        }

        public System.Collections.Generic.List<CardDesignTheme> Themes
        {
            get
            {
                return _Themes;
            }

            set
            {
                _Themes = value;
            }
        }

        public System.Collections.Generic.List<CardDesign> Designs
        {
            get
            {
                return _Designs;
            }

            set
            {
                _Designs = value;
            }
        }
    }

    /// <summary>
    /// One card design, linked to its theme only through ThemeId; nothing here checks that the id
    /// matches an entry in CardDesigns.Themes.
    /// </summary>
    public class CardDesign
    {
        private int _Id;
        private int _ThemeId;
        /// <summary>
        /// Separate full-size and small image URLs let a client choose by display size; neither is
        /// required.
        /// </summary>
        private string _ImageUrl;
        private string _SmallImageUrl;

        public CardDesign()
        {

        }

        public int Id
        {
            get
            {
                return _Id;
            }

            set
            {
                _Id = value;
            }
        }

        public int ThemeId
        {
            get
            {
                return _ThemeId;
            }

            set
            {
                _ThemeId = value;
            }
        }

        public string ImageUrl
        {
            get
            {
                return _ImageUrl;
            }

            set
            {
                _ImageUrl = value;
            }
        }

        public string SmallImageUrl
        {
            get
            {
                return _SmallImageUrl;
            }

            set
            {
                _SmallImageUrl = value;
            }
        }
    }

    /// <summary>
    /// Extends CABase with a list of custom fields; the list is null until assigned.
    /// </summary>
    public class CADetails : CABase
    {
        private System.Collections.Generic.List<CADetailsField> _CustomFields;

        public CADetails()
        {

        }

        public System.Collections.Generic.List<CADetailsField> CustomFields
        {
            get
            {
                return _CustomFields;
            }

            set
            {
                _CustomFields = value;
            }
        }
    }

    /// <summary>
    /// Adds a display string to the fields inherited from CAFieldBase, kept apart from whatever
    /// values the base class stores.
    /// </summary>
    public class CADetailsField : CAFieldBase
    {
        private string _DisplayValue;

        public CADetailsField()
        {

        }

        public string DisplayValue
        {
            get
            {
                return _DisplayValue;
            }

            set
            {
                _DisplayValue = value;
            }
        }
    }

    /// <summary>
    /// Terms URL and text shown with card settings, both unvalidated strings.
    /// </summary>
    public class ParamsForCardSettings
    {
        private string _CardSettingsTermsURL;
        private string _CardSettingsTermsText;

        public ParamsForCardSettings()
        {

        }

        public string CardSettingsTermsURL
        {
            get
            {
                return _CardSettingsTermsURL;
            }

            set
            {
                _CardSettingsTermsURL = value;
            }
        }

        public string CardSettingsTermsText
        {
            get
            {
                return _CardSettingsTermsText;
            }

            set
            {
                _CardSettingsTermsText = value;
            }
        }
    }

    /// <summary>
    /// One row of a SWIFT gpi tracking trail: when the step happened, the response and reason, and
    /// the BIC, country and bank on the sending and forwarded-to sides, plus the parent message
    /// type.
    /// </summary>
    public class SwiftGpiTrackerRow
    {
        /// <summary>
        /// Non-nullable, so an unset row carries DateTime.MinValue rather than no date.
        /// </summary>
        private DateTime _Date;
        private string _Response;
        private string _Reason;
        /// <summary>
        /// Originator BIC, country and bank are three separate strings; nothing keeps them
        /// consistent with each other, and the same goes for the forwarded-to trio.
        /// </summary>
        private string _BICOriginator;
        private string _CountryOriginator;
        private string _BankOriginator;
        private string _BICForwardedTo;
        private string _CountryForwardedTo;
        private string _BankForwardedTo;
        private string _ParentMsgType;

        public SwiftGpiTrackerRow()
        {

        }

        public DateTime Date
        {
            get
            {
                return _Date;
            }

            set
            {
                _Date = value;
            }
        }

        public string Response
        {
            get
            {
                return _Response;
            }

            set
            {
                _Response = value;
            }
        }

        public string Reason
        {
            get
            {
                return _Reason;
            }

            set
            {
                _Reason = value;
            }
        }

        public string BICOriginator
        {
            get
            {
                return _BICOriginator;
            }

            set
            {
                _BICOriginator = value;
            }
        }

        public string CountryOriginator
        {
            get
            {
                return _CountryOriginator;
            }

            set
            {
                _CountryOriginator = value;
            }
        }

        public string BankOriginator
        {
            get
            {
                return _BankOriginator;
            }

            set
            {
                _BankOriginator = value;
            }
        }

        public string BICForwardedTo
        {
            get
            {
                return _BICForwardedTo;
            }

            set
            {
                _BICForwardedTo = value;
            }
        }

        public string CountryForwardedTo
        {
            get
            {
                return _CountryForwardedTo;
            }

            set
            {
                _CountryForwardedTo = value;
            }
        }

        public string BankForwardedTo
        {
            get
            {
                return _BankForwardedTo;
            }

            set
            {
                _BankForwardedTo = value;
            }
        }

        public string ParentMsgType
        {
            get
            {
                return _ParentMsgType;
            }

            set
            {
                _ParentMsgType = value;
            }
        }
    }

    /// <summary>
    /// Controls a registration button: the link and its label, and two flags that default to false,
    /// so both client and legal client registration stay off unless a caller sets them.
    /// </summary>
    public class ParamsForRegistrationButton
    {
        private string _UserRegistrationLink;
        private string _UserRegistrationLinkText;
        private bool _AllowBankClientRegistration;
        private bool _AllowBankLegalClientRegistration;

        public ParamsForRegistrationButton()
        {

        }

        public string UserRegistrationLink
        {
            get
            {
                return _UserRegistrationLink;
            }

            set
            {
                _UserRegistrationLink = value;
            }
        }

        public string UserRegistrationLinkText
        {
            get
            {
                return _UserRegistrationLinkText;
            }

            set
            {
                _UserRegistrationLinkText = value;
            }
        }

        public bool AllowBankClientRegistration
        {
            get
            {
                return _AllowBankClientRegistration;
            }

            set
            {
                _AllowBankClientRegistration = value;
            }
        }

        public bool AllowBankLegalClientRegistration
        {
            get
            {
                return _AllowBankLegalClientRegistration;
            }

            set
            {
                _AllowBankLegalClientRegistration = value;
            }
        }
    }

    /// <summary>
    /// Result of looking up an account: bank and owner names, plus whether the receiver's legal
    /// status must be supplied; that flag defaults to false when not set.
    /// </summary>
    public class AccountInfo
    {
        private string _Bank;
        private string _OwnerName;
        private bool _IsReceiverLegalStatusRequired;

        public AccountInfo()
        {

        }

        public string Bank
        {
            get
            {
                return _Bank;
            }

            set
            {
                _Bank = value;
            }
        }

        public string OwnerName
        {
            get
            {
                return _OwnerName;
            }

            set
            {
                _OwnerName = value;
            }
        }

        public bool IsReceiverLegalStatusRequired
        {
            get
            {
                return _IsReceiverLegalStatusRequired;
            }

            set
            {
                _IsReceiverLegalStatusRequired = value;
            }
        }
    }
}
