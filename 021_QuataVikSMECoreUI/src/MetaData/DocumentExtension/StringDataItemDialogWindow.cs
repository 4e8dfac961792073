/*
 * Edit dialog for a string data item. It shows a Required flag, a numeric length editor, and a
 * default-value text box whose maximum length follows the length editor. Validation writes the
 * flag, the length and the trimmed default value back through UpdateSpecificProperties.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class StringDataItemDialogWindow : DataItemDialogWindow
{
	#region Const

	private const short _stringLengthLen = 3;
	private const short _stringMaxLength = 512;

	#endregion

	#region Fields

	private CheckEditExt _requiredControl;
	private PopupCalcEditExt _lengthControl;
	private TextEditExt _overriddenDefaultValueControl;

	#endregion

	#region Private

	private StringDataItem StringDataItem => (StringDataItem)DataItem;

	#endregion

	#region Protected

	public StringDataItemDialogWindow(StringDataItem dataItem, Window owner = null) : base(dataItem, owner) { }

	protected override void AddSpecificControls()
	{
		// Обязательное заполнение
		_requiredControl = AddBooleanControl("Required", CommonResources.IsRequired);
		// Added first, so it sits directly after the code field.
		_requiredControl.IsChecked = StringDataItem.Required;

		// Длина
		_lengthControl = AddNumericControl("Length", CommonResources.Length, _stringLengthLen, 0, true, false, true);
		_lengthControl.Value = StringDataItem.Length;
		_lengthControl.EditValueType = typeof(Int16);
		// Subscribed after the initial value is set, so the starting maximum length comes from the
		// computation below rather than from the handler.
		_lengthControl.EditValueChanged += LengthControl_EditValueChanged;

		// Значение по умолчанию
		short defaultValueLength = StringDataItem.Length > 0 ? StringDataItem.Length : _stringMaxLength;
		_overriddenDefaultValueControl = AddStringControl("OverriddenDefaultValue", CommonResources.DefaultValue, defaultValueLength);
		_overriddenDefaultValueControl.Text = StringDataItem.OverriddenDefaultValue ?? string.Empty;
	}

	/// <summary>
	/// A null default-value text is stored as an empty string, not as null.
	/// </summary>
	protected override void UpdateSpecificProperties()
	{
		// Обязательное заполнение
		StringDataItem.Required = _requiredControl.IsChecked.GetValueOrDefault();

		// Длина
		StringDataItem.Length = (Int16)_lengthControl.Value;

		// Значение по умолчанию
		StringDataItem.OverriddenDefaultValue = _overriddenDefaultValueControl.Text?.Trim() ?? string.Empty;
	}

	#endregion

	#region Event Handlers

	private void LengthControl_EditValueChanged(object sender, global::DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
	{
		// Only Int16 values, matching the EditValueType set above, change the default value's
		// maximum length.
		if (e.NewValue is Int16 length)
		{
			_overriddenDefaultValueControl.MaxLength = length;
		}
	}

	#endregion
}
