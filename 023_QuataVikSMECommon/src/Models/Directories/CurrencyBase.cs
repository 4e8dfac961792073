/*
 * Directory entry that adds UnitName and CentName strings, both starting empty rather than null.
 */
namespace QuataVik.SME.Common.Models.Directories
{
    public class CurrencyBase : Directory
    {
        public string UnitName { get; set; } = string.Empty;
        public string CentName { get; set; } = string.Empty;
    }
}
