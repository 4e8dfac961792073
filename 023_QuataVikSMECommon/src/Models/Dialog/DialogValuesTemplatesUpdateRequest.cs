/*
 * Carries a Group string and a list of DialogValuesTemplate entries, which starts null.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Dialog
{
    public class DialogValuesTemplatesUpdateRequest
    {
        public string Group { get; set; }

        public List<DialogValuesTemplate> Templates { get; set; }
    }
}
