/*
 * Field description for an extension field, optionally copied from a UIField together with its tab
 * and group captions. Name and CaptionId are set before UIDataItem, because that setter copies
 * them into the wrapped item. The new wrapper is then marked configured, and CaptionId falls back
 * to the caption when it is blank.
 */
using System.Text.RegularExpressions;
using QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition;

public class ExtensionField : FieldDescription
{
	// Закладка
	public string Tab { get; set; }

	// Группа
	public string Group { get; set; }

	public string Mask => "UD_.*";

	public ExtensionField(UIField field = null, string tabCaption = null, string groupCaption = null)
	{
		if (field != null)
		{
			Name = field.Name;
			CaptionId = string.IsNullOrWhiteSpace(field.CaptionId) ? field.Caption : field.CaptionId;
			Type = field.DataItem.Type;

			UIDataItem = DataItemHelper.GetUIDataItem(field.DataItem);
			UIDataItem.IsConfigured = true;
			DropDownItem = field.DropDownItem;
			DropDownType = field.DropDownItem?.Type;
			Tab = tabCaption;
			Group = groupCaption;
			HideCaption = field.HideCaption;
			HorizontalAlignment = field.HorizontalAlignment;
			ShowInMobile = field.ShowInMobile;
			StoreValue = field.StoreValue;
		}
	}
}
