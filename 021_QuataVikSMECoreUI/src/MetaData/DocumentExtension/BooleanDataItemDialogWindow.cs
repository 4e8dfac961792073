/*
 * Edit dialog for a boolean data item. It adds one check box to the shared layout, fills it from
 * OverriddenDefaultValue, and writes the box back to the item during validation.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class BooleanDataItemDialogWindow : DataItemDialogWindow
{
	private CheckEditExt _overriddenDefaultValueControl;

	private BooleanDataItem BooleanDataItem => (BooleanDataItem)DataItem;

	public BooleanDataItemDialogWindow(BooleanDataItem dataItem, Window owner = null) : base(dataItem, owner) { }

	protected override void AddSpecificControls()
	{
		_overriddenDefaultValueControl = AddBooleanControl("OverriddenDefaultValue", CommonResources.DefaultValue);
		_overriddenDefaultValueControl.IsChecked = BooleanDataItem.OverriddenDefaultValue;
	}

	protected override void UpdateSpecificProperties()
	{
		// A null (indeterminate) check state is saved as false.
		BooleanDataItem.OverriddenDefaultValue = _overriddenDefaultValueControl.IsChecked.GetValueOrDefault();
	}
}
