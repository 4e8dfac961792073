/*
 * Describes one form field: its name, its type, its data item wrapper, its drop-down and its
 * layout flags.
 */
using QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition;

public class FieldDescription : UIElementDescription
{
	public string Name { get; set; }
	public string Type { get; set; }
	private UIDataItem _dataItem;
	public UIDataItem UIDataItem
	{
		get => _dataItem;
		// Copies the current Name and CaptionId into the wrapped item, so set them first. Later
		// changes to them are not copied. Assigning null throws.
		set
		{
			_dataItem = value;
			_dataItem.Item.Name = Name;
			_dataItem.Item.CaptionId = CaptionId;
		}
	}

	public DropDown DropDownItem { get; set; }

	public string DropDownType { get; set; }

	public HorizontalAlignment HorizontalAlignment { get; set; }

	public string HorizontalAlignmentName
	{
		get => HorizontalAlignment.ToString();
		set
		{
			HorizontalAlignment h;
			// The parse is case-sensitive, and an unknown name leaves the current alignment
			// unchanged.
			if (System.Enum.TryParse(value, out h))
			{
				HorizontalAlignment = h;
			}
		}
	}

	public bool HideCaption { get; set; }

	public bool StoreValue { get; set; }
	
	public bool ShowInMobile { get; set; }
}
