/*
 * Pairs one DialogValuesTemplate with a Group string for a store request.
 */
namespace QuataVik.SME.Common.Models.Dialog
{
    public class DialogValuesTemplateStoreRequest
    {
        public string Group { get; set; }

        public DialogValuesTemplate Template { get; set; }
    }
}
