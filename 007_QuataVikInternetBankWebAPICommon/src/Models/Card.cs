/*
 * Holds one card's data as a property bag in which each public property reads and writes its own
 * private field with no checks, so any value, null included, is stored as given. Newtonsoft.Json
 * attributes shape its JSON form. The two dates go through DateConverter, and the two nullable
 * balances are left out of the output when null. The constructor sets nothing, so until a caller
 * fills them, strings and Links are null, numbers are zero and both dates are DateTime.MinValue.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Card
    {
        private int _Id;
        private int _ExternalId;
        private string _CardNumber;
        private string _DisplayCardNumber;
        private string _AccountNumber;
        private string _DisplayAccountNumber;
        private decimal? _InterestRate;
        private string _Currency;
        private string _CardType;
        private string _DisplayCardType;
        private string _CardTypeColor;
        private string _Design;
        private int? _DesignId;
        private string _ImageUrl;
        private string _SmallImageUrl;
        private byte _CardTypeGlobal;
        private string _Name;
        private string _EMail;
        private DateTime _FromDate;
        private DateTime _ToDate;
        private string _Note;
        private string _MainCardNumber;
        private string _MainCardNumberWithoutMask;
        private bool _IsDigital;
        private decimal? _AccountBalance;
        private decimal? _ExpectedBalance;
        /// <summary>
        /// Starts null, not as an empty list, so a caller must assign a list before adding links.
        /// </summary>
        private List<Link> _Links;

        public Card()
        {
        }

        public int Id { get { return _Id; } set { _Id = value; } }
        public int ExternalId { get { return _ExternalId; } set { _ExternalId = value; } }
        /// <summary>
        /// Each number here and below has a separate Display or WithoutMask counterpart stored as
        /// its own string. The class derives none of them from another, so a caller must set every
        /// one it needs.
        /// </summary>
        public string CardNumber { get { return _CardNumber; } set { _CardNumber = value; } }
        public string DisplayCardNumber { get { return _DisplayCardNumber; } set { _DisplayCardNumber = value; } }
        public string AccountNumber { get { return _AccountNumber; } set { _AccountNumber = value; } }
        public string DisplayAccountNumber { get { return _DisplayAccountNumber; } set { _DisplayAccountNumber = value; } }
        /// <summary>
        /// Nullable, so a missing rate stays null instead of reading as 0. It lacks the Ignore
        /// attribute used on the balances below, so its null is not suppressed by this class.
        /// </summary>
        public decimal? InterestRate { get { return _InterestRate; } set { _InterestRate = value; } }
        public string Currency { get { return _Currency; } set { _Currency = value; } }
        public string CardType { get { return _CardType; } set { _CardType = value; } }
        public string DisplayCardType { get { return _DisplayCardType; } set { _DisplayCardType = value; } }
        public string CardTypeColor { get { return _CardTypeColor; } set { _CardTypeColor = value; } }
        public string Design { get { return _Design; } set { _Design = value; } }
        public int? DesignId { get { return _DesignId; } set { _DesignId = value; } }
        public string ImageUrl { get { return _ImageUrl; } set { _ImageUrl = value; } }
        public string SmallImageUrl { get { return _SmallImageUrl; } set { _SmallImageUrl = value; } }
        /// <summary>
        /// A byte, so it only holds values 0 through 255.
        /// </summary>
        public byte CardTypeGlobal { get { return _CardTypeGlobal; } set { _CardTypeGlobal = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string EMail { get { return _EMail; } set { _EMail = value; } }
        /// <summary>
        /// Read and written through DateConverter instead of Newtonsoft's default DateTime
        /// handling; ToDate below uses the same converter.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime FromDate { get { return _FromDate; } set { _FromDate = value; } }
        [JsonConverter(typeof(DateConverter))]
        public DateTime ToDate { get { return _ToDate; } set { _ToDate = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public string MainCardNumber { get { return _MainCardNumber; } set { _MainCardNumber = value; } }
        public string MainCardNumberWithoutMask { get { return _MainCardNumberWithoutMask; } set { _MainCardNumberWithoutMask = value; } }
        public bool IsDigital { get { return _IsDigital; } set { _IsDigital = value; } }

        /// <summary>
        /// With Ignore, a null balance leaves the key out of the JSON entirely rather than writing
        /// null. A balance of 0 is not null, so it is still written; ExpectedBalance follows the
        /// same rule.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? AccountBalance { get { return _AccountBalance; } set { _AccountBalance = value; } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? ExpectedBalance { get { return _ExpectedBalance; } set { _ExpectedBalance = value; } }

        public List<Link> Links { get { return _Links; } set { _Links = value; } }
    }
}
