/*
 * Base for directory entries, layered on PersistableObject: an integer Id, Code and Name strings,
 * and an IsClosed flag.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Common.Models.Directories
{
    public class Directory : PersistableObject
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsClosed { get; set; }
    }
}
