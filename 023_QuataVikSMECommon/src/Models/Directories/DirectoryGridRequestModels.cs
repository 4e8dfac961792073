/*
 * Three request shapes for the grid rows of a directory record. Each names the record by Key and
 * the grid by GridName, and carries rows as JSON strings. The add request sends the added rows,
 * the edit request sends both the old and the new row JSON, and the delete request sends the
 * removed rows.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.Models.Directories
{
    public class DirectoryAddGridRowRequestModel
    {
        public string Key { get; set; }

        public string GridName { get; set; }

        [Description("DataRow items, for the given GridName field which have been added, but NOT saved")]
        public string RowsJSON { get; set; }
    }

    public class DirectoryEditGridRowRequestModel
    {
        public string Key { get; set; }

        public string GridName { get; set; }

        [Description("DataRow items, for the given GridName field which have been modified (OldRow), but NOT saved")]
        public string OldRowJSON { get; set; }

        [Description("New DataRow items, for the given GridName field (row to be updated)")]
        public string NewRowJSON { get; set; }

        /// <summary>
        /// The edit and delete requests also carry a TS byte array, which the add request lacks.
        /// </summary>
        public byte[] TS { get; set; }
    }

    public class DirectoryDeleteGridRowRequestModel
    {
        public string Key { get; set; }

        public string GridName { get; set; }

        [Description("DataRow items, for the given GridName field which have been RemovedAndNotSaved")]
        public string RowJSON { get; set; }

        public byte[] TS { get; set; }
    }
}
