/*
 * Edit dialog for a numeric data item. Besides the Required and negative-number flags, it shows
 * spin editors for length and precision. Their changes reshape the default-value editor: its
 * maximum length, its precision, and its input mask. UpdateDefaultValueControl builds the mask
 * from the current length, the current precision and the item's currency flag. Validation checks
 * that the length leaves room for the precision before the base dialog saves anything.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class NumberDataItemDialogWindow : DataItemDialogWindow
{
	#region Const

	private const short _numberMaxLength = 28;
	private const short _precisionMaxLength = 6;

	#endregion

	#region Fields

	private CheckEditExt _requiredControl;
	private SpinEditExt _lengthControl;
	private SpinEditExt _precisionControl;
	private CheckEditExt _allowNegativeNumbersControl;
	private PopupCalcEditExt _overriddenDefaultValueControl;

	#endregion

	#region Private

	private NumberDataItem NumberDataItem => (NumberDataItem)DataItem;

	#endregion

	#region Protected

	public NumberDataItemDialogWindow(NumberDataItem dataItem, Window owner = null) : base(dataItem, owner) { }

	protected override void AddSpecificControls()
	{
		// Обязательное заполнение
		_requiredControl = AddBooleanControl("Required", CommonResources.IsRequired);
		_requiredControl.IsChecked = NumberDataItem.Required;

		// Длина
		_lengthControl = AddSpinEdit("Length", CommonResources.Length, 1, 18, 60);
		_lengthControl.Value = NumberDataItem.Length;
		_lengthControl.EditValueType = typeof(Int16);
		// Subscribed only after the initial value is set, so loading the item does not call the
		// handler. The handler uses the default-value editor, which is created further down.
		_lengthControl.EditValueChanged += LengthControl_EditValueChanged;

		// Точность
		_precisionControl = AddSpinEdit("Precision", CommonResources.PrecisionDigitsCount, 0, 4, 60);
		_precisionControl.Value = NumberDataItem.Precision;
		_precisionControl.EditValueType = typeof(Int16);
		_precisionControl.EditValueChanged += PrecisionControl_EditValueChanged;

		// Разрешить отрицательные числа
		_allowNegativeNumbersControl = AddBooleanControl("AllowNegativeNumbers", CommonResources.AllowNegativeNumbers);
		_allowNegativeNumbersControl.IsChecked = NumberDataItem.AllowNegativeNumbers;

		// Значение по умолчанию
		short defaultValueLength = NumberDataItem.Length > 0 ? NumberDataItem.Length : _numberMaxLength;
		short defaultValuePrecision = NumberDataItem.Precision > 0 ? NumberDataItem.Precision : _precisionMaxLength;

		_overriddenDefaultValueControl = AddNumericControl("OverriddenDefaultValue", CommonResources.DefaultValue,
			defaultValueLength, defaultValuePrecision, false, NumberDataItem.AllowNegativeNumbers, NumberDataItem.UseCurrencyFormat);
		_overriddenDefaultValueControl.Value = NumberDataItem.OverriddenDefaultValue;
		// Sets the initial mask, since the change handlers did not run while loading.
		UpdateDefaultValueControl();
	}

	private void UseCurrencyFormatControl_EditValueChanged(object sender, global::DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
	{
		UpdateDefaultValueControl();
	}

	protected override void UpdateSpecificProperties()
	{
		NumberDataItem.Required = _requiredControl.IsChecked.GetValueOrDefault();
		NumberDataItem.Length = (Int16)_lengthControl.Value;
		NumberDataItem.Precision = (Int16)_precisionControl.Value;
		NumberDataItem.AllowNegativeNumbers = _allowNegativeNumbersControl.IsChecked.GetValueOrDefault();
		NumberDataItem.OverriddenDefaultValue = _overriddenDefaultValueControl.Value;
	}

	#endregion

	#region Event Handlers

	private void LengthControl_EditValueChanged(object sender, global::DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
	{
		// Only Int16 values, matching the EditValueType set above, reach the default-value editor.
		// Any other value leaves it unchanged.
		if (e.NewValue is Int16 length)
		{
			_overriddenDefaultValueControl.MaxLength = length;
			UpdateDefaultValueControl();
		}
	}

	private void PrecisionControl_EditValueChanged(object sender, global::DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
	{
		if (e.NewValue is Int16 precision)
		{
			_overriddenDefaultValueControl.Precision = precision;
			UpdateDefaultValueControl();
		}
	}

	protected override void DialogValidation(DialogWindowValidationArgs args)
	{
		// Precision plus two must not exceed length. Length 5 with precision 4 throws, while
		// length 6 with precision 4 passes. The throw happens before base validation, so no item
		// property is written in that case.
		if (_precisionControl.Value + 2 > _lengthControl.Value)
		{
			throw new RESTException(string.Format(CommonResources.InvalidNumberPrecisionForLength, _nameControl.EditText,
				_lengthControl.Value, _precisionControl.Value));
		}

		base.DialogValidation(args);
	}

	#endregion

	private void UpdateDefaultValueControl()
	{
		// The currency flag comes from the item, not from a control here, so only length and
		// precision changes alter the mask.
		_overriddenDefaultValueControl.Mask = NumberDataItem.UseCurrencyFormat
			? ((short)_lengthControl.Value).GetCurrencyFormat((short)_precisionControl.Value)
			: ((short)_lengthControl.Value).GetNumberFormat((short)_precisionControl.Value);
	}
}
