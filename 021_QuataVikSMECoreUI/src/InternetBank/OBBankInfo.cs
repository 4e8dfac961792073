/*
 * A bank's string id, name and icon URL, none with defaults.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class OBBankInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; set; }
    }
}
