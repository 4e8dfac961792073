/*
 * Extends CAFieldBase with a free-form map from names to objects and a display string.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CAField : CAFieldBase
    {
        private Dictionary<string, object> _Properties;
        private string _DisplayValue;

        public CAField() { }

        /// <summary>
        /// Starts null, so callers must assign a dictionary before adding entries.
        /// </summary>
        public Dictionary<string, object> Properties { get => _Properties; set => _Properties = value; }
        public string DisplayValue { get => _DisplayValue; set => _DisplayValue = value; }
    }
}
