/*
 * Wraps a boolean data item that counts as configured from construction. It opens the boolean edit
 * dialog and returns whether the user confirmed it.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public class UIBooleanDataItem : UIDataItem
{
	public override BooleanDataItem Item => base.Item as BooleanDataItem;

	public UIBooleanDataItem(DataItem item) : base(item)
	{
		IsConfigured = true;
	}

	protected override bool ShowCustomAttributeDialog(Window owner = null)
	{
		var attributeDialog = new DocumentExtension.BooleanDataItemDialogWindow(Item, owner);
		return attributeDialog.ShowDialog().Value;
	}
}
