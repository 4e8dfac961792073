/*
 * Carries the summary of one document for a list row: its identity, state, payer and receiver,
 * amount and currency, signature progress, links and creator. Like Document, it is a mutable
 * holder without validation, and Newtonsoft.Json attributes decide which members are dropped from
 * the JSON when empty. It repeats several Document members under the same names and attributes,
 * but there is no conversion between the two classes, so a change to one is not reflected in the
 * other.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class DocumentListItem
    {
        /// <summary>
        /// The creator id is nullable and has no Ignore setting, so an unknown creator is written
        /// as null. CreatorFirstName and CreatorLastName are stored separately and are not looked
        /// up from this id.
        /// </summary>
        private int? _CreatorUserId;
        private Guid _DocId;
        private byte[] _TimeStamp;
        private string _Type;
        private string _DisplayType;
        private DocumentState _State;
        /// <summary>
        /// Holds either an account or a card in one string, and the class records nothing about
        /// which kind it is.
        /// </summary>
        private string _PayerAccOrCard;
        private string _DisplayState;
        private string _DisplaySubState;
        private string _DocNum;
        private DateTime _Date;
        private string _Details;
        private bool _CanBeSigned;
        private bool _CanBeDeleted;
        private string _Receiver;
        private string _ReceiverAcc;
        private string _UtilityCode;
        private UtilityType _UtilityType;
        private string _Category;
        private decimal? _Amount;
        private string _Currency;
        private bool _AreFirstSignaturesCompleted;
        private bool _AreSecondSignaturesCompleted;
        private bool _AreThirdSignaturesCompleted;
        private List<Link> _Links;
        private string _CreatorFirstName;
        private string _CreatorLastName;

        public DocumentListItem()
        {
        }

        public int? CreatorUserId
        {
            get { return _CreatorUserId; }
            set { _CreatorUserId = value; }
        }

        public Guid DocId
        {
            get { return _DocId; }
            set { _DocId = value; }
        }

        /// <summary>
        /// Recomputed from DocId on each read in the hyphenated Guid form. It has no setter, so it
        /// is serialized but ignored when JSON is read back.
        /// </summary>
        public string DocIdString
        {
            get { return DocId.ToString(); }
        }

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

        public DocumentState State
        {
            get { return _State; }
            set { _State = value; }
        }

        public string PayerAccOrCard
        {
            get { return _PayerAccOrCard; }
            set { _PayerAccOrCard = value; }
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

        public string DocNum
        {
            get { return _DocNum; }
            set { _DocNum = value; }
        }

        /// <summary>
        /// Uses the same DateConverter type as Document.Date, so a change to that converter alters
        /// the date format in both list rows and full documents.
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

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; }
        }

        public string ReceiverAcc
        {
            get { return _ReceiverAcc; }
            set { _ReceiverAcc = value; }
        }

        /// <summary>
        /// This member uses DefaultValueHandling.Ignore instead of NullValueHandling. For a string
        /// the default is null, so a null code is omitted, but an empty string "" differs from the
        /// default and is still written.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string UtilityCode
        {
            get { return _UtilityCode; }
            set { _UtilityCode = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UtilityType UtilityType
        {
            get { return _UtilityType; }
            set { _UtilityType = value; }
        }

        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        /// A nullable decimal, so a missing amount (null, written as null) can be told apart from
        /// an amount of 0. Currency is a separate string and may be set without an amount, or the
        /// other way round.
        /// </summary>
        public decimal? Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        /// <summary>
        /// As in Document, the three signature-level flags are independent booleans with no order
        /// enforced between them.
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
        /// The link list is null until assigned and is then left out of the JSON. Readers must
        /// treat a missing Links member as no links.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Link> Links
        {
            get { return _Links; }
            set { _Links = value; }
        }

        public string CreatorFirstName
        {
            get { return _CreatorFirstName; }
            set { _CreatorFirstName = value; }
        }

        public string CreatorLastName
        {
            get { return _CreatorLastName; }
            set { _CreatorLastName = value; }
        }
    }
}
