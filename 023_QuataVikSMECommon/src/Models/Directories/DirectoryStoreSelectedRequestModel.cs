/*
 * Bulk store request that pairs one DirStoreRequest with a list of JSON document strings, which
 * starts null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryStoreSelectedRequestModel
    {
        public DirStoreRequest StoreRequest { get; set; }
        [Description("Directory description, in JSON format")]
        public List<string> JSONDocuments { get; set; }
    }
}
