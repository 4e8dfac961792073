/*
 * Shared base for the data item edit dialogs. The constructor stores the item, sets the caption
 * and edit-only mode, then lays out the common fields in a fixed order, with the subclass's own
 * controls placed right after the read-only code field. On validation it copies the common fields
 * back into the item, lets the subclass copy its own fields through UpdateSpecificProperties, and
 * only then rejects a blank name.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public abstract class DataItemDialogWindow : DialogWindow
{
	#region Consts

	private const short _codeLength = 100;
	private const short _expressionLength = 500;
	private const short _sourceLength = 200;

	#endregion

	#region Fields

	protected TextEditExt _nameControl;
	protected TextEditExt _expressionControl;
	protected CheckEditExt _saveValueOnCopyControl;
	protected TextEditExt _sourceControl;

	#endregion

	#region Protected

	protected DataItem DataItem { get; set; }

	/// <summary>
	/// AddControls runs inside this base constructor, so a subclass's AddSpecificControls executes
	/// before that subclass's own constructor body. DataItem has to be assigned first, because
	/// subclasses cast it while adding their controls.
	/// </summary>
	protected DataItemDialogWindow(DataItem dataItem, Window owner = null) : base(owner)
	{
		// Элемент данных
		DataItem = dataItem ?? throw new ArgumentNullException(nameof(dataItem));

		// Заголовок окна
		Caption = string.Format(CommonResources.EditFieldTypeAttributes, dataItem.Type);

		// Режим окна (только редактирование)
		Mode = DialogWindowMode.EditMode;

		// Добавить элементы управления на окно
		AddControls();
	}

	protected abstract void AddSpecificControls();

	protected abstract void UpdateSpecificProperties();

	protected void AddControls()
	{
		// Код
		_nameControl = AddStringControl("Name", CommonResources.Code, _codeLength, true);
		_nameControl.Text = DataItem.Name ?? string.Empty;
		_nameControl.IsReadOnly = true;

		AddSpecificControls();

		// Сохранять значение при копировании
		_saveValueOnCopyControl = AddBooleanControl("SaveValueOnCopy", CommonResources.SaveValueOnCopy);
		_saveValueOnCopyControl.IsChecked = DataItem.SaveValueOnCopy;

		// Выражение для вычисления
		_expressionControl = AddStringControl("Expression", CommonResources.StandartComment, _expressionLength);
		_expressionControl.Text = DataItem.Expression ?? string.Empty;

		// Источник
		_sourceControl = AddStringControl("Source", CommonResources.Source, _sourceLength);
		_sourceControl.Text = DataItem.Source ?? string.Empty;
	}

	#endregion

	#region IDialog

	protected override void DialogValidation(DialogWindowValidationArgs args)
	{
		base.DialogValidation(args);

		// The item is written before the name check below, so a failed check still leaves the
		// edited values in DataItem. Name is trimmed and becomes empty when null. Expression and
		// Source turn blank text into null: "  a " becomes "a", and "   " becomes null.
		if (args.isValid)
		{
			// Код
			DataItem.Name = _nameControl.Text?.Trim() ?? string.Empty;

			// Выражение для вычисления
			DataItem.Expression = string.IsNullOrWhiteSpace(_expressionControl.Text) ? null : _expressionControl.Text.Trim();

			// Сохранять значение при копировании
			DataItem.SaveValueOnCopy = _saveValueOnCopyControl.IsChecked.GetValueOrDefault();

			// Источник
			DataItem.Source = string.IsNullOrWhiteSpace(_sourceControl.Text) ? null : _sourceControl.Text.Trim();

			// Обновить специфичные свойства
			UpdateSpecificProperties();

			// The name control is read-only, so this only rejects items that already arrived
			// without a code.
			if (string.IsNullOrWhiteSpace(DataItem.Name))
			{
				args.isValid = false;
				args.ErrorContent = CommonResources.IsRequired;
				args.SetFocusWhenInvalidSave = _nameControl;
				return;
			}
		}
	}
	#endregion
}
