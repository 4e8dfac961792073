/*
 * Holds one document's data as a mutable container with no logic of its own. Each member is a
 * get/set property over a private field with no validation, so every value, flag and permission
 * comes from whoever fills the object. Newtonsoft.Json attributes shape its JSON: most string and
 * list members are left out when null, the two dates go through separate converter types, and
 * DocIdString is written as a read-only value derived from DocId. The class is also visible to COM
 * with a fixed class identifier and an automatically generated dual interface.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// AutoDual builds the COM class interface from the public members in declared order, so
    /// adding, removing or reordering public members changes that interface for COM clients that
    /// bind to it. The Guid attribute pins the class identifier so it stays the same across builds.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9DA7D7B1-5F38-40B6-998F-E943E7CC2C5D")]
    public class Document
    {
        /// <summary>
        /// The constructor assigns nothing, so every backing field starts at its type default: null
        /// for strings, arrays and lists, false for flags, 0 for numbers and DateTime.MinValue for
        /// Date.
        /// </summary>
        private Guid _DocId;
        private byte[] _TimeStamp;
        private string _Type;
        private string _DisplayType;
        private string _DocumentCategory;
        private DocumentState _State;
        private string _DisplayState;
        private string _DisplaySubState;
        private string _DocNum;
        private DateTime _Date;
        private string _Details;
        private string _Comments;
        private string _Template;
        private Guid? _TemplateId;
        private DateTime? _TemplateLastUsageDate;
        private bool _AreFirstSignaturesCompleted;
        private bool _AreSecondSignaturesCompleted;
        private bool _AreThirdSignaturesCompleted;
        private string _ChargeAcc;
        private string _ChargeAccountCurrency;
        private string _DocumentInfo;
        private List<DocumentInfo> _DocumentInfos;
        private List<DocumentLink> _DocumentLinks;
        private bool _CanBeSigned;
        private bool _CanBeDeleted;
        private bool _IsAttachmentSupported;
        private string _FileName;
        private long _FileSize;
        private byte[] _Attachment;
        private decimal _CommissionAmount;
        private string _CommissionCurrency;
        private decimal _CommissionAmount2;
        private string _CommissionCurrency2;
        private bool _IsManuallyEntered;

        /// <summary>
        /// COM activation needs a public parameterless constructor. Json.NET can also use it to
        /// create the object before setting properties one by one.
        /// </summary>
        public Document()
        {
        }

        public Guid DocId
        {
            get { return _DocId; }
            set { _DocId = value; }
        }

        /// <summary>
        /// Derived on every read from DocId with Guid.ToString(), giving the hyphenated
        /// 36-character form. It has no setter, so Json.NET writes it but skips it when reading,
        /// and DocId is the only way to change it.
        /// </summary>
        public string DocIdString
        {
            get { return DocId.ToString(); }
        }

        /// <summary>
        /// Json.NET writes byte arrays as base64 strings; with NullValueHandling.Ignore an unset
        /// TimeStamp is left out of the JSON instead of being written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[] TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayType
        {
            get { return _DisplayType; }
            set { _DisplayType = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentCategory
        {
            get { return _DocumentCategory; }
            set { _DocumentCategory = value; }
        }

        /// <summary>
        /// State has no Ignore setting because an enum value cannot be null, so it is always
        /// written, including when it was never assigned.
        /// </summary>
        public DocumentState State
        {
            get { return _State; }
            set { _State = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayState
        {
            get { return _DisplayState; }
            set { _DisplayState = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplaySubState
        {
            get { return _DisplaySubState; }
            set { _DisplaySubState = value; }
        }

        /// <summary>
        /// DocNum has no JsonProperty attribute, so when it is null it is written as an explicit
        /// null rather than omitted like Details or Comments.
        /// </summary>
        public string DocNum
        {
            get { return _DocNum; }
            set { _DocNum = value; }
        }

        /// <summary>
        /// Date and TemplateLastUsageDate use different converter types, so changing one converter
        /// changes the JSON form of only that one field.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comments
        {
            get { return _Comments; }
            set { _Comments = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
        }

        /// <summary>
        /// TemplateId is null when no template applies; it has no Ignore setting, so a null value
        /// is written out.
        /// </summary>
        public Guid? TemplateId
        {
            get { return _TemplateId; }
            set { _TemplateId = value; }
        }

        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? TemplateLastUsageDate
        {
            get { return _TemplateLastUsageDate; }
            set { _TemplateLastUsageDate = value; }
        }

        /// <summary>
        /// The three signature flags are independent fields. Nothing here requires the first to be
        /// true before the second or third, so any ordering between signature levels must be kept
        /// by the code that sets them.
        /// </summary>
        public bool AreFirstSignaturesCompleted
        {
            get { return _AreFirstSignaturesCompleted; }
            set { _AreFirstSignaturesCompleted = value; }
        }

        public bool AreSecondSignaturesCompleted
        {
            get { return _AreSecondSignaturesCompleted; }
            set { _AreSecondSignaturesCompleted = value; }
        }

        public bool AreThirdSignaturesCompleted
        {
            get { return _AreThirdSignaturesCompleted; }
            set { _AreThirdSignaturesCompleted = value; }
        }

        /// <summary>
        /// ChargeAcc and ChargeAccountCurrency are set separately; the class does not check that
        /// the currency belongs to the account.
        /// </summary>
        public string ChargeAcc
        {
            get { return _ChargeAcc; }
            set { _ChargeAcc = value; }
        }

        public string ChargeAccountCurrency
        {
            get { return _ChargeAccountCurrency; }
            set { _ChargeAccountCurrency = value; }
        }

        /// <summary>
        /// Still serialized whenever it is non-null, so removing or renaming it changes the JSON
        /// for clients that read it, even though it is marked obsolete next to the DocumentInfos
        /// list.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Obsolete]
        public string DocumentInfo
        {
            get { return _DocumentInfo; }
            set { _DocumentInfo = value; }
        }

        /// <summary>
        /// Both lists stay null until assigned, and then they are omitted from the JSON. Callers
        /// must check for null before iterating.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DocumentInfo> DocumentInfos
        {
            get { return _DocumentInfos; }
            set { _DocumentInfos = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DocumentLink> DocumentLinks
        {
            get { return _DocumentLinks; }
            set { _DocumentLinks = value; }
        }

        public bool CanBeSigned
        {
            get { return _CanBeSigned; }
            set { _CanBeSigned = value; }
        }

        public bool CanBeDeleted
        {
            get { return _CanBeDeleted; }
            set { _CanBeDeleted = value; }
        }

        public bool IsAttachmentSupported
        {
            get { return _IsAttachmentSupported; }
            set { _IsAttachmentSupported = value; }
        }

        /// <summary>
        /// FileName, FileSize and Attachment are not linked: FileSize is not computed from
        /// Attachment.Length. For example, it can stay 0 while Attachment holds 10 bytes.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public long FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        /// <summary>
        /// Unlike TimeStamp, Attachment has no Ignore setting. A null attachment is written as
        /// null, and a filled one as a base64 string.
        /// </summary>
        public byte[] Attachment
        {
            get { return _Attachment; }
            set { _Attachment = value; }
        }

        /// <summary>
        /// The class holds two separate commission amount and currency pairs. The decimal amounts
        /// default to 0 and are always written, so an unset commission looks the same in JSON as a
        /// zero commission.
        /// </summary>
        public decimal CommissionAmount
        {
            get { return _CommissionAmount; }
            set { _CommissionAmount = value; }
        }

        public string CommissionCurrency
        {
            get { return _CommissionCurrency; }
            set { _CommissionCurrency = value; }
        }

        public decimal CommissionAmount2
        {
            get { return _CommissionAmount2; }
            set { _CommissionAmount2 = value; }
        }

        public string CommissionCurrency2
        {
            get { return _CommissionCurrency2; }
            set { _CommissionCurrency2 = value; }
        }

        public bool IsManuallyEntered
        {
            get { return _IsManuallyEntered; }
            set { _IsManuallyEntered = value; }
        }
    }
}
