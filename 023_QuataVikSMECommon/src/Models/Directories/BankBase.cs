/*
 * Directory entry that adds a SWIFTCODE string, initialised to empty rather than null.
 */
namespace QuataVik.SME.Common.Models.Directories
{
    public class BankBase : Directory
    {
        public string SWIFTCODE { get; set; } = string.Empty;
    }
}
