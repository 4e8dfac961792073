/*
 * Wraps a numeric data item that starts unconfigured. It becomes configured only after its number
 * edit dialog is confirmed.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public class UINumberDataItem : UIDataItem
{
	public override NumberDataItem Item => base.Item as NumberDataItem;

	public UINumberDataItem(DataItem item) : base(item) { }

	protected override bool ShowCustomAttributeDialog(Window owner = null)
	{
		var attributeDialog = new DocumentExtension.NumberDataItemDialogWindow(Item, owner);
		return attributeDialog.ShowDialog().Value;
	}
}
