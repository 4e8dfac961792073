/*
 * Edit dialog for a tree-node data item. It adds Required and leaf-only flags, a drop-down of tree
 * names filled from TreesList, a default-value text box of up to 100 characters, and an
 * addition-buttons flag. All five are copied back into the item when base validation passes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class TreeNodeDataItemDialogWindow : DataItemDialogWindow
{
	#region Fields

	private CheckEditExt _requiredControl;
	private CheckEditExt _leafsOnlyControl;
	private DropDownControl _treeNameControl;
	private TextEditExt _overriddenDefaultValueControl;
	private CheckEditExt _allowAdditionButtonsControl;

	#endregion

	#region Private

	private TreeNodeDataItem TreeNodeDataItem => (TreeNodeDataItem)DataItem;

	#endregion

	#region Protected

	public TreeNodeDataItemDialogWindow(TreeNodeDataItem dataItem, Window owner = null) : base(dataItem, owner) { }

	protected override void AddSpecificControls()
	{
		// Обязательное заполнение
		_requiredControl = AddBooleanControl("Required", CommonResources.IsRequired);
		_requiredControl.IsChecked = TreeNodeDataItem.Required;

		// Только конечные узлы
		_leafsOnlyControl = AddBooleanControl("LeafsOnly", CommonResources.OnlyLeafs);
		_leafsOnlyControl.IsChecked = TreeNodeDataItem.LeafsOnly;

		// Имя дерева
		_treeNameControl = AddDropDownControl("TreeName", CommonResources.TreeName, new TreesList(), true, false, false, true, -1, false);
		// A blank tree name is not pushed into the drop-down, so the drop-down keeps its own
		// initial code.
		if (!string.IsNullOrWhiteSpace(TreeNodeDataItem.TreeName))
		{
			_treeNameControl.Code = TreeNodeDataItem.TreeName;
		}

		// Значение по умолчанию
		_overriddenDefaultValueControl = AddStringControl("OverriddenDefaultValue", CommonResources.DefaultValue, 100);
		_overriddenDefaultValueControl.Text = TreeNodeDataItem.OverriddenDefaultValue ?? string.Empty;

		// Разрешить кнопки добавления
		_allowAdditionButtonsControl = AddBooleanControl("AllowAdditionButtons", CommonResources.AllowAdditionButtons);
		_allowAdditionButtonsControl.IsChecked = TreeNodeDataItem.AllowAdditionButtons;
	}

	protected override void UpdateSpecificProperties()
	{
		TreeNodeDataItem.Required = _requiredControl.IsChecked.GetValueOrDefault();
		// Unlike the other flags, a null check state counts as true here. Leaf-only selection is
		// therefore kept unless the box is clearly unchecked.
		TreeNodeDataItem.LeafsOnly = _leafsOnlyControl.IsChecked.GetValueOrDefault(true);
		// A missing code and a missing default value are both saved as empty strings, not null.
		TreeNodeDataItem.TreeName = _treeNameControl.Code?.Trim() ?? string.Empty;
		TreeNodeDataItem.OverriddenDefaultValue = _overriddenDefaultValueControl.Text?.Trim() ?? string.Empty;
		TreeNodeDataItem.AllowAdditionButtons = _allowAdditionButtonsControl.IsChecked.GetValueOrDefault();
	}

	#endregion
}
