/*
 * Wraps a date data item that starts configured and opens the date edit dialog. An item of another
 * type yields a null Item, and the dialog then throws.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public class UIDateDataItem : UIDataItem
{
	public override DateDataItem Item => base.Item as DateDataItem;

	public UIDateDataItem(DataItem item) : base(item)
	{
		IsConfigured = true;
	}

	protected override bool ShowCustomAttributeDialog(Window owner = null)
	{
		var attributeDialog = new DocumentExtension.DateDataItemDialogWindow(Item, owner);
		return attributeDialog.ShowDialog().Value;
	}
}
