/*
 * Describes a bank offered for connection. Code, bank id, name and icon are fixed by the
 * constructor, while connection mode and the connected and newly added flags remain settable.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class SupportedBank
    {
        public SupportedBank(string code, QuataVik.InternetBank.APIClient.Bank iBBankId, string name, string icon, string ibConnectionMode, bool isConnected, bool isNewAdded)
        {
            this.Code = code;
            this.IBBankId = iBBankId;
            this.Name = name;
            this.Icon = icon;
            this.IBConnectionMode = ibConnectionMode;
            this.IsConnected = isConnected;
            this.IsNewAdded = isNewAdded;
        }

        public string Code { get; }
        public QuataVik.InternetBank.APIClient.Bank IBBankId { get; }
        public string Name { get; }
        /// <summary>
        /// Calls ImageService on every read with the Icon name, the Bank/ folder and fixed other
        /// arguments; the property keeps no copy itself.
        /// </summary>
        public System.Windows.Media.ImageSource IconSource => ImageService.GetImage(Icon, false, "Bank/", default(System.Windows.Size), true);
        public string Icon { get; }
        public string IBConnectionMode { get; set; }
        public bool IsConnected { get; set; }
        public bool IsNewAdded { get; set; }
    }
}
