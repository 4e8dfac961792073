/*
 * Caption data for a tab, with header text and a system flag.
 */
namespace QuataVik.SME.Core.UI.MetaData.UI_Definition;

public class TabDescription : UIElementDescription
{
	public bool IsSystem { get; set; }
	public string Header { get; set; }
}
