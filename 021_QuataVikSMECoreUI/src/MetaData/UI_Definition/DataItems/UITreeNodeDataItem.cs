/*
 * Wraps a tree-node data item that starts unconfigured. It becomes configured only after its
 * tree-node edit dialog is confirmed.
 */
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.MetaData.DocumentExtension;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public class UITreeNodeDataItem : UIDataItem
{
	public override TreeNodeDataItem Item => base.Item as TreeNodeDataItem;

	public UITreeNodeDataItem(DataItem item) : base(item) { }

	protected override bool ShowCustomAttributeDialog(Window owner = null)
	{
		var attributeDialog = new TreeNodeDataItemDialogWindow(Item, owner);
		return attributeDialog.ShowDialog().Value;
	}
}
