/*
 * Wraps a list of user document template indexes for exchange as JSON.
 */
using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class TemplatesIndexesParams
    {
        #region Fields & Properties

        private List<UserDocumentTemplateIndex> _UserDocumentTemplatesIndexes;
        
        /// <summary>
        /// Newtonsoft.Json reads and writes this property under the explicit name
        /// userDocumentTemplatesIndexes instead of the C# property name.
        /// </summary>
        [JsonProperty("userDocumentTemplatesIndexes")]
        public List<UserDocumentTemplateIndex> UserDocumentTemplatesIndexes
        {
            get { return _UserDocumentTemplatesIndexes; }
            set { _UserDocumentTemplatesIndexes = value; }
        }

        #endregion
    }
}
