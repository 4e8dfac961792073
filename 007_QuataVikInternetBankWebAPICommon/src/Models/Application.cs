/*
 * Extends Document with an icon URL and an optional list of Link items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Application : Document
    {
        string _IconUrl;
        List<Link>? _Links;

        public Application() : base() { }

        public string IconUrl
        {
            get => _IconUrl;
            set => _IconUrl = value;
        }

        /// <summary>
        /// Links is left out of JSON when null, while IconUrl has no such setting and follows the
        /// serializer's configuration.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Link>? Links
        {
            get => _Links;
            set => _Links = value;
        }
    }
}
