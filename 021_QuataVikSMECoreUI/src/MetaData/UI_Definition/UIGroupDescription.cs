/*
 * Describes a layout group with its tab and group names. Groups are collapsible by default but
 * start expanded and not horizontal.
 */
using System.Text.RegularExpressions;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition;

public class UIGroupDescription : UIElementDescription
{
	public string Name { get; set; }

	public bool IsHorizontal { get; set; }

	public bool IsCollapsed { get; set; }

	public bool IsCollapsible { get; set; } = true;
	
	// Закладка
	public string Tab { get; set; }

	// Группа
	public string Group { get; set; }

	public string Mask => "UD_.*";
}
