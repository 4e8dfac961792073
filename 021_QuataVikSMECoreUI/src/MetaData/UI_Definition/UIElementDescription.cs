/*
 * Caption text and caption id shared by the tab, group and field descriptions.
 */
namespace QuataVik.SME.Core.UI.MetaData.UI_Definition;

public class UIElementDescription
{
	public string CaptionId { get; set; }
	public string Caption { get; set; }
}
