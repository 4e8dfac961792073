/*
 * Describes a message box as a UI request source: prompt, title, button set, icon, default button
 * and a list of WarningModel entries.
 */
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Common.Models.UIRequests;

public class MessageBoxInfo : UIRequestSourceBase 
{
    public string Prompt { get; set; }

    public string Title { get; set; }

    public MessageBoxButtons Buttons { get; set; }

    public MessageBoxIconType Icon { get; set; }

    public MessageBoxDefaultButton DefaultButton { get; set; }

    public List<WarningModel> Warnings { get; set; }
}
