/*
 * Dialog that edits the group and code of a DropDown object in place. For ordinary drop-downs the
 * group is picked from a list, and each change overwrites the code. For file dialogs the group is
 * plain text. Validation copies the trimmed code and group back only when base validation passes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class DropDownItemDialogWindow : DialogWindow
{
	#region Consts

	private const short _columnLength = 100;

	#endregion

	#region Fields

	/// <summary>
	/// Код
	/// </summary>
	private readonly TextEditExt _nameControl;

	/// <summary>
	/// Выпадающий список
	/// </summary>
	private readonly DropDown _dropDown;

	#endregion

	#region Constructors

	public DropDownItemDialogWindow(DropDown dropDown, Window owner) : base(owner)
	{
		// Заголовок окна
		Caption = CommonResources.DropDown;

		_dropDown = dropDown;

		// Группа
		if (!_dropDown.IsFileDialog)
		{
			var subGroupControl = AddDropDownControl("Group", CommonResources.Group,
				new DropDownType(true, false), true, false, false, true, -1, false);
			// This handler is attached before _nameControl exists. If the group assignment below
			// raises the event, the handler's null check keeps it from touching the code.
			subGroupControl.EditValueChanged += GroupControl_EditValueChanged;
		}
		else
		{
			AddStringControl("Group", CommonResources.Group, _columnLength);
		}
		this["Group"] = dropDown.Group ?? "";

		// Код
		_nameControl = AddStringControl("Name", CommonResources.Code, _columnLength, true);
		_nameControl.EditValue = dropDown.Name;
	}

	#endregion

	protected override void DialogValidation(DialogWindowValidationArgs args)
	{
		base.DialogValidation(args);

		if (args.isValid)
		{
			_dropDown.Name = _nameControl.EditText.Trim();
			_dropDown.Group = this["Group"]?.ToString()?.Trim();
		}
	}

	private void GroupControl_EditValueChanged(object sender, EditValueChangedEventArgs e)
	{
		if (e.NewValue is not null && _nameControl is not null)
		{
			string newGroup = e.NewValue.ToString();
			// Only a real change copies the group into the code. Going from "A" to "B" sets the
			// code to "B", while a repeated "A" leaves the code alone.
			if (!newGroup.Equals(e.OldValue?.ToString()))
			{
				_nameControl.EditValue = newGroup;
			}
		}
	}
}
