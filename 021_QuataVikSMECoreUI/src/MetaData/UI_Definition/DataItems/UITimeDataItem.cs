/*
 * Wraps a time data item that starts configured and opens the time edit dialog. An item of another
 * type yields a null Item, and the dialog then throws.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public class UITimeDataItem : UIDataItem
{
	public override TimeDataItem Item => base.Item as TimeDataItem;

	public UITimeDataItem(DataItem item) : base(item)
	{
		IsConfigured = true;
	}

	protected override bool ShowCustomAttributeDialog(Window owner = null)
	{
		var attributeDialog = new DocumentExtension.TimeDataItemDialogWindow(Item, owner);
		return attributeDialog.ShowDialog().Value;
	}
}
