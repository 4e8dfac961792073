/*
 * Directory entry that adds Type and TypeName strings and an optional MarkInitDate.
 */
using System;

namespace QuataVik.SME.Common.Models.Directories
{
    public class CPACodesBase : Directory
    {
        public string Type { get; set; }
        public string TypeName { get; set; }
        public DateOnly? MarkInitDate { get; set; }
    }
}
