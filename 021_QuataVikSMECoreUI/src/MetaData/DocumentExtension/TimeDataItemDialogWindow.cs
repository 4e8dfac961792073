/*
 * Edit dialog for a time data item. It adds two check boxes, Required and ShowSeconds, after the
 * code field and writes them back when base validation passes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class TimeDataItemDialogWindow : DataItemDialogWindow
{
	private CheckEditExt _requiredControl;
	private CheckEditExt _showSecondsControl;

	/// <summary>
	/// The cast succeeds because the constructor only accepts a TimeDataItem.
	/// </summary>
	private TimeDataItem TimeDataItem => (TimeDataItem)DataItem;

	public TimeDataItemDialogWindow(TimeDataItem dataItem, Window owner = null) : base(dataItem, owner) { }

	protected override void AddSpecificControls()
	{
		// Обязательное заполнение
		_requiredControl = AddBooleanControl("Required", CommonResources.IsRequired);
		_requiredControl.IsChecked = TimeDataItem.Required;

		// Показывать секунды
		_showSecondsControl = AddBooleanControl("ShowSeconds", CommonResources.ShowSeconds);
		_showSecondsControl.IsChecked = TimeDataItem.ShowSeconds;
	}

	protected override void UpdateSpecificProperties()
	{
		// Both flags are saved as false when their check box is in the null state.
		TimeDataItem.Required = _requiredControl.IsChecked.GetValueOrDefault();
		TimeDataItem.ShowSeconds = _showSecondsControl.IsChecked.GetValueOrDefault();
	}
}
