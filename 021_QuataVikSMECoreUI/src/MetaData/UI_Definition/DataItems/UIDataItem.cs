/*
 * Base for the UI wrappers of data items. ShowAttributeDialog runs the subclass's dialog and marks
 * the item configured when the user confirms. It never clears that flag.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData.UI_Definition.DataItems;

public abstract class UIDataItem
{
	protected abstract bool ShowCustomAttributeDialog(Window owner = null);

	internal bool IsConfigured { get; set; }

	public virtual DataItem Item { get; }

	public UIDataItem(DataItem item)
	{
		Item = item;
	}

	public bool ShowAttributeDialog(Window owner = null)
	{
		var isOk = ShowCustomAttributeDialog(owner);
		if (isOk)
		{
			IsConfigured = true;
		}

		return isOk;
	}
}
