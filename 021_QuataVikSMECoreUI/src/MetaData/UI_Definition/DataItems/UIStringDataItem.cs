/*
 * Wraps a string data item that starts unconfigured. It becomes configured only after its string
 * edit dialog is confirmed.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public class UIStringDataItem : UIDataItem
{
	public override StringDataItem Item => base.Item as StringDataItem;

	public UIStringDataItem(DataItem item) : base(item) { }

	protected override bool ShowCustomAttributeDialog(Window owner = null)
	{
		var attributeDialog = new DocumentExtension.StringDataItemDialogWindow(Item, owner);
		return attributeDialog.ShowDialog().Value;
	}
}
