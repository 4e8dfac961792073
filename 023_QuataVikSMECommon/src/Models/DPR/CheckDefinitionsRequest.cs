/*
 * Request carrying definition type names and a SysType code to check.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class CheckDefinitionsRequest
    {
        public List<string> DefinitionTypes { get; set; }
        public short SysType { get; set; }
    }
}
