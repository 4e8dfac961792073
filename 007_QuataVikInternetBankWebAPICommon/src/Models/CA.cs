/*
 * Extends CABase with a mobile extension string, a UI extension string and a list of CAField
 * custom fields, serialized through Newtonsoft.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CA : CABase
    {
        private string _MobileExtension;
        private string _UIExtension;
        private List<CAField> _CustomFields;

        public CA()
        {
        }
        /// <summary>
        /// Obsolete, so code that uses it gets a compiler warning. It is still serialized, though
        /// omitted when null, and is never copied to or from UIExtension.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        [Obsolete("Use UIExtension instead.")]
        public string MobileExtension { get => _MobileExtension; set => _MobileExtension = value; }
        public string UIExtension { get => _UIExtension; set => _UIExtension = value; }
        public List<CAField> CustomFields { get => _CustomFields; set => _CustomFields = value; }
    }
}
