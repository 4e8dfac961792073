/*
 * Carries a StoreValues flag and a string-to-string map of dialog values, which starts null.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Dialog
{
    public class DialogValues
    {
        public bool StoreValues { get; set; }
        public System.Collections.Generic.Dictionary<string, string> Values { get; set; }
    }
}
