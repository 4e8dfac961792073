/*
 * Describes one news item for the client: its text, visibility flags, the menu items it belongs
 * to, and an optional image and link. The dates are kept as raw strings, so no parsing or format
 * check happens here. Five of the optional text fields are left out of the JSON when null. The
 * rest, including LinkDocumentType and LinkModule, are always written, even as null.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class NewsInfo
    {
        private int _Id;
        /// <summary>
        /// Date, ExpirationDate and LastUpdateDate are strings, not DateTime values. Any text is
        /// accepted, and no code in this class compares them or checks expiry.
        /// </summary>
        private string _Date;
        private string _ExpirationDate;
        private string _LastUpdateDate;
        private string _Title;
        private string _ShortDescription;
        private string _FullDescription;
        private bool _IsAlwaysVisible;
        private bool _AllowRewatchViewedNews;
        /// <summary>
        /// The array starts as null, not empty. Consumers must handle a missing menu list.
        /// </summary>
        private string[] _MenuItems;
        private string _ImageUrl;
        private string _LinkText;
        private LinkType _LinkType;
        private string _LinkUrl;
        private string _LinkDocumentType;
        private string _LinkModule;

        public NewsInfo() { }

        public int Id { get => _Id; set => _Id = value; }
        public string Date { get => _Date; set => _Date = value; }
        public string ExpirationDate { get => _ExpirationDate; set => _ExpirationDate = value; }
        public string LastUpdateDate { get => _LastUpdateDate; set => _LastUpdateDate = value; }
        public string Title { get => _Title; set => _Title = value; }

        /// <summary>
        /// A null short description drops the key from the JSON. The same attribute is used for
        /// FullDescription, ImageUrl, LinkText and LinkUrl.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ShortDescription { get => _ShortDescription; set => _ShortDescription = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FullDescription { get => _FullDescription; set => _FullDescription = value; }

        public bool IsAlwaysVisible { get => _IsAlwaysVisible; set => _IsAlwaysVisible = value; }
        public bool AllowRewatchViewedNews { get => _AllowRewatchViewedNews; set => _AllowRewatchViewedNews = value; }
        public string[] MenuItems { get => _MenuItems; set => _MenuItems = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ImageUrl { get => _ImageUrl; set => _ImageUrl = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LinkText { get => _LinkText; set => _LinkText = value; }
        /// <summary>
        /// This is a non-nullable enum, so it is always serialized. A news item with no link still
        /// sends the enum's default value.
        /// </summary>
        public LinkType LinkType { get => _LinkType; set => _LinkType = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LinkUrl { get => _LinkUrl; set => _LinkUrl = value; }
        /// <summary>
        /// These two link fields have no null-ignore attribute. Null values appear in the JSON as
        /// explicit nulls, unlike LinkUrl and LinkText above.
        /// </summary>
        public string LinkDocumentType { get => _LinkDocumentType; set => _LinkDocumentType = value; }
        public string LinkModule { get => _LinkModule; set => _LinkModule = value; }
    }
}
