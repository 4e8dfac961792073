/*
 * Edit dialog for a date data item. It adds a Required check box after the code field and copies
 * it back to the item when base validation passes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class DateDataItemDialogWindow : DataItemDialogWindow
{
	private CheckEditExt _requiredControl;

	private DateDataItem DateDataItem => (DateDataItem)DataItem;

	public DateDataItemDialogWindow(DateDataItem dataItem, Window owner = null) : base(dataItem, owner) { }

	protected override void AddSpecificControls()
	{
		// Обязательное заполнение
		_requiredControl = AddBooleanControl("Required", CommonResources.IsRequired);
		_requiredControl.IsChecked = DateDataItem.Required;
	}

	protected override void UpdateSpecificProperties()
	{
		// A null check state is saved as false.
		DateDataItem.Required = _requiredControl.IsChecked.GetValueOrDefault();
	}
}
