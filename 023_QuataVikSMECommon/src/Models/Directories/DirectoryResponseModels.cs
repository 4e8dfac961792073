/*
 * Response shapes for directory operations. Load returns a JSON document, and store returns the
 * document plus a list of ExceptionModel entries. A delete or edit result names one entry by an
 * optional Id and a Key, with a single ExceptionModel. Bulk deletes and bulk field edits report a
 * SuccessCount and a list of those per-entry results.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using QuataVik.SME.Common.Models;
using QuataVik.TaxService;

namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryLoadResponseModel
    {
        public string JSONDocument { get; set; }
    }

    public class DirectoryStoreResponseModel
    {
        public List<ExceptionModel> Exceptions { get; set; }
        public string JSONDocument { get; set; }
    }

    public class DirectoryDeleteResponseModel
    {
        public int? Id { get; set; }

        public string Key { get; set; }

        public ExceptionModel Exception { get; set; }
    }

    public class DirectoryDeleteSelectedResponseModel
    {
        public int SuccessCount { get; set; }

        public List<DirectoryDeleteResponseModel> Exceptions { get; set; }
    }

    public class DirectoryEditFieldsWithSameValueResponseModel
    {
        public int SuccessCount { get; set; }

        public List<DirectoryEditResponseModel> Exceptions { get; set; }
    }

    public class DirectoryEditResponseModel
    {
        public int? Id { get; set; }

        public string Key { get; set; }

        public ExceptionModel Exception { get; set; }
    }
}
