/*
 * Edits the custom fields of a document extension as rows of a simple grid inside a dialog tab.
 * Two lists hold the data: _extensionFields carries the full field models, and
 * _extensionFieldsSimple is the grid's item source. LoadExtensionGrids reads fields from the
 * stored tabs and top elements and converts them into grid rows. CreateDocumentExtension converts
 * the rows back and builds the data items, one main tab and the top-level elements. While the user
 * edits, the grid handlers keep the drop-down column in step with each row's type, ask before
 * deleting, name new rows and reorder them in the source collection.
 */
namespace QuataVik.SME.Core.UI.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows;
	using CommunityToolkit.Mvvm.ComponentModel;
	using DevExpress.Mvvm.Native;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.Core;
	using DevExpress.Xpf.Grid;
	using DevExpress.XtraEditors.DXErrorProvider;

	using QuataVik.SME.Common;
	using QuataVik.SME.Common.MetaData;
	using QuataVik.SME.Common.Models;
	using QuataVik.SME.Common.SmartEnums;
	using QuataVik.SME.Core.UI.Controls;
	using QuataVik.SME.Core.UI.DataViews;
	using QuataVik.SME.Core.UI.Documents;
	using QuataVik.SME.Core.UI.DropDowns;
	using QuataVik.SME.Core.UI.DropDowns.MetaData;
	using QuataVik.SME.Core.UI.Helpers;
	using QuataVik.SME.Core.UI.MetaData;
	using QuataVik.SME.Core.UI.MetaData.DocumentExtension;
	using QuataVik.SME.Core.UI.MetaData.UI_Definition;
	using Settings = QuataVik.SME.Core.UI.Settings;
	using UIElement = QuataVik.SME.Core.UI.MetaData.UIElement;

	public partial class ExtensionEditSimple : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Options for the Type column are the captions of the simple-mode field types, so grid
		/// rows store captions and ConvertExtensionFieldsFromSimple maps them back to type values.
		/// </summary>
		public static SingleElements TypeDropDown = new(
			Common.Resources.FieldTypes,
			[.. FieldTypeExtSimpleModeSE.List.Select(p => p.Caption)]);

		/// <summary>
		/// Shared data view for the DropDownName column; ChangeDropDownView attaches it only while
		/// the row in question has the drop-down type.
		/// </summary>
		public static DropDownType DropDownTypeDropDown = new(true, true);

		/// <summary>
		/// Full field models, rebuilt from the grid rows on save and filled from stored tabs on
		/// load.
		/// </summary>
		private readonly List<ExtensionField> _extensionFields = [];

		/// <summary>
		/// Bound as the grid's ItemsSource, so adding, removing or moving items here changes the
		/// visible rows directly.
		/// </summary>
		private readonly ObservableCollection<ExtensionFieldSimple> _extensionFieldsSimple = [];

		private readonly Window _owner;

		/// <summary>
		/// Assigned in PopulateFieldsGridColumns, which the constructor calls, so it is set before
		/// any grid event can use it.
		/// </summary>
		private DocumentGridColumn _dropDownTypeColumn = null!;

		private bool _isReadOnly;

		private DocumentGridControl _extensionFieldsGrid = null!;

		/// <summary>
		/// The grid is created on a new "Fields" tab of the owner, and it must exist before
		/// InitializeGrid and PopulateFieldsGridColumns run, because both configure it.
		/// </summary>
		public ExtensionEditSimple(DialogWindow owner)
		{
			_owner = owner;
			var tabControl = owner.AddTabControl(null);
			var mainTab = owner.AddTabedGroup(tabControl, Common.Resources.Fields);
			_extensionFieldsGrid = owner.AddGridControl(mainTab, "ExtensionFieldsGrid");
			InitializeGrid();	
			PopulateFieldsGridColumns();
		}

		internal bool IsReadOnly
		{
			get => _isReadOnly;

			// Applies the read-only state to the grid first, then records it for the getter.
			set
			{
				SetReadOnlyState(value);
				_isReadOnly = value;
			}
		}

		/// <summary>
		/// Binds the grid to the simple rows and enables adding, deleting and moving them, while
		/// turning duplication off and hiding its button.
		/// </summary>
		internal void InitializeGrid()
		{
			_extensionFieldsGrid.ItemsSource = _extensionFieldsSimple;
			_extensionFieldsGrid.AllowAdd = true;
			_extensionFieldsGrid.AllowDelete = true;
			_extensionFieldsGrid.ShowButtons = true;
			_extensionFieldsGrid.Height = 350;			
			_extensionFieldsGrid.AllowDuplicate = false;
			_extensionFieldsGrid.ButtonDuplicate.IsVisible = false;
			_extensionFieldsGrid.AllowMoveUp = true;
			_extensionFieldsGrid.AllowMoveDown = true;
			_extensionFieldsGrid.MovingRowUp += ExtensionGrids_MovingRowUp;
			_extensionFieldsGrid.MovingRowDown += ExtensionGrids_MovingRowDown;
			_extensionFieldsGrid.View.ShowGridMenu += View_ShowGridMenu;
			_extensionFieldsGrid.WriteToStatusBarForCurrentRow += GridControl_WriteToStatusBarForCurrentRow;
		}

		/// <summary>
		/// Trims the column header context menu; other menu types are left unchanged.
		/// </summary>
		private void View_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			if (e.MenuType is not GridMenuType.Column)
			{
				return;
			}

			// Hides every standard item except the one named "SearchPanel", so only the search
			// panel entry stays visible.
			e.Items
				.Where(el => el.Name != "SearchPanel")
				.ForEach(row => row.IsVisible = false);
			// Customization entries are hidden too, but only buttons and separators; other action
			// kinds stay as they are.
			foreach (IBarManagerControllerAction action in e.Customizations)
			{
				if (action is BarButtonItem button)
				{
					button.IsVisible = false;
				}
				else if (action is BarItemLinkSeparator linkSeparator)
				{
					linkSeparator.IsVisible = false;
				}
			}
		}

		/// <summary>
		/// Rebuilds _extensionFields from scratch out of the grid rows, placing every field on the
		/// default tab.
		/// </summary>
		private void ConvertExtensionFieldsFromSimple()
		{
			_extensionFields.Clear();			
			foreach(var row in _extensionFieldsSimple)
			{
				// The type caption is matched back to its value; an unmatched or empty caption
				// falls back to the string type.
				ExtensionField field = new(null, null, null)
				{
					Caption = row.Caption,
					Name = row.Name,
					Type = FieldTypeExtSimpleModeSE.List.FirstOrDefault(p => p.Caption == row.Type)?.Value ?? FieldTypeExtSimpleModeSE.StringType.Value,
					Tab = Common.Constants.Extensions.DefaultTabName,					
				};
				// A chosen drop-down turns the field into a string field with a drop-down item.
				// Its group and name are the code of the drop-down type whose name matches, which
				// is the reverse of the lookup in ConvertExtensionFieldsToSimple.
				if (!string.IsNullOrWhiteSpace(row.DropDownName))
				{
					string? dropDownType = SmartEnumHelper.GetSmartEnumNameCaption(typeof(DropDownTypeSE)).FirstOrDefault(p => p.Name == row.DropDownName)?.Code;					
					field.Type = FieldTypeExtSimpleModeSE.StringType.Value;
					field.DropDownType = "DropDown";
					field.DropDownItem = new(field.DropDownType)
					{
						Group = dropDownType,
						Name = dropDownType,
					};
				}
				// If the type is still the drop-down type, as when that type is picked with no
				// drop-down name, the data item is built as a string item. The code, caption,
				// required and copy flags from the row are then written onto it.
				field.UIDataItem = DataItemHelper.GetUIDataItem(DataItemHelper.GetDataItem(
					field.Type == FieldTypeExtSimpleModeSE.DropDownType.Value ? FieldTypeExtSimpleModeSE.StringType : field.Type));
				field.UIDataItem.Item.Name = row.Name;
				field.UIDataItem.Item.Caption = row.Caption;
				field.UIDataItem.Item.Required = row.Required;
				field.UIDataItem.Item.SaveValueOnCopy = row.SaveValueOnCopy;
				_extensionFields.Add(field);
			}
		}

		/// <summary>
		/// Rebuilds the grid rows from _extensionFields. A field with a drop-down item is shown
		/// with the drop-down type caption and the name of the drop-down type whose code equals the
		/// item's group.
		/// </summary>
		private void ConvertExtensionFieldsToSimple()
		{
			_extensionFieldsSimple.Clear();
			string? dropDownTypeName = null;
			foreach (var row in _extensionFields)
			{
				// dropDownTypeName is only set here. For rows of another type, ChangeDropDownView
				// below resets DropDownName to an empty string.
				if (row.DropDownItem != null)
				{
					dropDownTypeName = SmartEnumHelper.GetSmartEnumNameCaption(typeof(DropDownTypeSE)).FirstOrDefault(p => p.Code == row.DropDownItem?.Group)?.Name;
				}
				ExtensionFieldSimple field = new()
				{
					Caption = row.UIDataItem.Item.Caption,
					Name = row.UIDataItem.Item.Name,
					Type = row.DropDownItem == null ? FieldTypeExtSimpleModeSE.FromName(row.Type, false).Caption : FieldTypeExtSimpleModeSE.DropDownType.Caption,
					DropDownName = dropDownTypeName,					
					Required = row.UIDataItem.Item.Required,
					SaveValueOnCopy = row.UIDataItem.Item.SaveValueOnCopy,
				};
				// Each call also sets the column-wide data view, so after loading it reflects the
				// last row converted.
				ChangeDropDownView(field);
				_extensionFieldsSimple.Add(field);
			}
		}

		/// <summary>
		/// Output for saving: data items keyed by code, a list with one main tab holding a UI field
		/// per valid field, and the top-level elements.
		/// </summary>
		internal (Dictionary<string, DataItem>, List<UITab>, List<UIElement>) CreateDocumentExtension()
		{
			Dictionary<string, DataItem> dataItems = [];
			List<UITab> tabs = [];
			List<UIElement> topElements = [];
			// The grid rows are converted first, so the result always reflects their current
			// state.
			ConvertExtensionFieldsFromSimple();
			foreach (ExtensionField field in _extensionFields)
			{
				if (field.UIDataItem != null)
				{
					DataItem dataItem = field.UIDataItem.Item;
					dataItem.CaptionId = field.CaptionId;
					// TryAdd keeps the first data item for a duplicated code. A later field with
					// the same code then gets that first item in CreateUIField.
					dataItems.TryAdd(dataItem.Name, dataItem);
				}
			}

			// The main tab is identified by the default tab name, the same key LoadExtensionGrids
			// uses to find it again.
			UITab mainTab = new()
			{
				CaptionId = Common.Constants.Extensions.DefaultTabName,
			};
			foreach (ExtensionField? fieldDesc in _extensionFields)
			{
				UIField? element = CreateUIField(fieldDesc, dataItems);
				if (element != null)
				{
					mainTab.Elements.Add(element);
				}
			}
			tabs.Add(mainTab);

			foreach (ExtensionField? fieldDescGroup in _extensionFields.Where(field => string.IsNullOrWhiteSpace(field.Tab) && string.IsNullOrWhiteSpace(field.Group)).ToList())
			{
				UIField? element = CreateUIField(fieldDescGroup, dataItems);
				if (element != null)
				{
					topElements.Add(element);
				}
			}
			return (dataItems, tabs, topElements);
		}

		/// <summary>
		/// The result depends only on the grid's validation state. Both out values are always null,
		/// so callers get no message or control to focus.
		/// </summary>
		internal bool Validate(out string? errorMessage, out System.Windows.Controls.Control? errorControl)
		{
			errorMessage = null;
			errorControl = null;
			var hasErrors = _extensionFieldsGrid.HasValidationError;
			return !hasErrors;
		}

		/// <summary>
		/// Adds the columns bound to ExtensionFieldSimple properties and attaches the editing
		/// handlers through SafeEventHandler wrappers.
		/// </summary>
		private void PopulateFieldsGridColumns()
		{
			// The code column is hidden but still bound, so each row's generated Name travels with
			// it through moves and saves.
			var nameCheckField = _extensionFieldsGrid.AddStringColumn(nameof(ExtensionFieldSimple.Name), Common.Resources.Code, 10, true);
			nameCheckField.CellTemplate = (DataTemplate)Settings.GenericResources["ExtensionFieldCodeTemplate"];
			nameCheckField.Visible = false;

			_extensionFieldsGrid.AddStringColumn(nameof(ExtensionFieldSimple.Caption), Common.Resources.Name, 255, true);
			var typeColumn = _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionFieldSimple.Type), Common.Resources.Type, TypeDropDown);
			typeColumn.Width = SizeCalculator.WidthForString(10);
			// Kept in a field because ChangeDropDownView swaps this column's data view per row.
			_dropDownTypeColumn = _extensionFieldsGrid.AddDropDownColumn(nameof(ExtensionFieldSimple.DropDownName), Common.Resources.DropDown, DropDownTypeDropDown);
			_dropDownTypeColumn.Width = SizeCalculator.WidthForString(20);
			_extensionFieldsGrid.AddBooleanColumn(nameof(ExtensionFieldSimple.Required), Common.Resources.IsRequired);
			_extensionFieldsGrid.AddBooleanColumn(nameof(ExtensionFieldSimple.SaveValueOnCopy), Common.Resources.SaveValueOnCopy);

			_extensionFieldsGrid.AddingRow += new SafeEventHandler<DocumentGridAddingRowEventArgs>(ExtensionGrid_AddingRow).Handler;
			_extensionFieldsGrid.DeletingRow += new SafeEventHandler<DocumentGridDeletingRowEventArgs>(ExtensionGrid_DeletingRow).Handler;
			_extensionFieldsGrid.View.CellValueChanged += new SafeEventHandler<CellValueChangedEventArgs>(FieldView_CellValueChanged).Handler;
			_extensionFieldsGrid.View.ShowingEditor += new SafeEventHandler<ShowingEditorEventArgs>(FieldView_ShowingEditor).Handler;
			_extensionFieldsGrid.View.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(FieldView_FocusedRowHandleChanged).Handler;
		}

		/// <summary>
		/// Call once, before the dialog is edited. Fields are appended to _extensionFields and not
		/// cleared first.
		/// </summary>
		internal void LoadExtensionGrids(List<UITab>? tabs, List<UIElement>? elements)
		{
			// Only the tab with the default tab name is read. Other tabs and any non-field
			// elements are ignored.
			UITab? mainTab = tabs?.FirstOrDefault(p => p.CaptionId == Common.Constants.Extensions.DefaultTabName);
			if (mainTab != null && mainTab.Elements.Count > 0)
			{
				foreach (UIElement element in mainTab.Elements)
				{
					if (element is UIField fieldDesc)
					{
						_extensionFields.Add(new ExtensionField(fieldDesc, mainTab.CaptionId, null));
					}
				}
			}

			// Top-level elements are added with no tab, after the main-tab fields, so they appear
			// below them in the grid.
			if (elements != null)
			{
				foreach (UIElement element in elements)
				{
					if (element is UIField fieldDesc)
					{
						_extensionFields.Add(new ExtensionField(fieldDesc, null, null));
					}
				}
			}
			ConvertExtensionFieldsToSimple();
		}

		/// <summary>
		/// Returns null for a field with a blank code, no data item, or a code missing from
		/// dataItems. Callers then skip it.
		/// </summary>
		private UIField? CreateUIField(ExtensionField fieldDesc, Dictionary<string, DataItem> dataItems)
		{
			if (string.IsNullOrWhiteSpace(fieldDesc.Name) || fieldDesc.UIDataItem?.Item == null)
			{
				return null;
			}
			if (!dataItems.TryGetValue(fieldDesc.Name, out DataItem? dataItem))
			{
				return null;
			}
			UIField field = new()
			{
				Name = fieldDesc.Name,
				DataItem = dataItem,
				DropDownItem = fieldDesc.DropDownItem,
				CaptionId = fieldDesc.CaptionId,
				HideCaption = fieldDesc.HideCaption,
				HorizontalAlignment = fieldDesc.HorizontalAlignment,
				ShowInMobile = fieldDesc.ShowInMobile,
				StoreValue = fieldDesc.StoreValue,
			};
			return field;
		}

		/// <summary>
		/// Only a change in the Type column triggers the drop-down sync. The row comes from the
		/// grid's current item, not from the event arguments.
		/// </summary>
		private void FieldView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (_extensionFieldsGrid.Grid.CurrentItem is not ExtensionFieldSimple extensionField) return;
			if (e.Column.FieldName == nameof(ExtensionFieldSimple.Type))
			{
				ChangeDropDownView(extensionField);
			}
		}

		/// <summary>
		/// For a drop-down type row, the column offers the drop-down list. For any other type, the
		/// list is detached and the row's DropDownName is cleared, which also clears any stale
		/// value. The column width is applied again each time.
		/// </summary>
		private void ChangeDropDownView(ExtensionFieldSimple row)
		{
			if (row.Type == FieldTypeExtSimpleModeSE.DropDownType.Caption)
			{
				_dropDownTypeColumn.DataView = DropDownTypeDropDown;
			}
			else
			{
				_dropDownTypeColumn.DataView = null;
				row.DropDownName = "";
			}
			_dropDownTypeColumn.Width = SizeCalculator.WidthForString(20);
		}

		/// <summary>
		/// Because the data view belongs to the whole column, it is switched again whenever focus
		/// moves, so it fits the newly focused row.
		/// </summary>
		private void FieldView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
		{
			var handle = _extensionFieldsGrid.View.FocusedRowHandle;
			if (_extensionFieldsGrid.Grid.GetRow(handle) is not ExtensionFieldSimple row)
				return;
			ChangeDropDownView(row);
		}

		/// <summary>
		/// Blocks editing where the value has no meaning: Required for boolean fields, and
		/// DropDownName for any type other than drop-down.
		/// </summary>
		private void FieldView_ShowingEditor(object sender, ShowingEditorEventArgs e)
		{
			if (e.Row is not ExtensionFieldSimple row)
				return;
			if (e.Column.Name != nameof(ExtensionFieldSimple.Required) && e.Column.Name != nameof(ExtensionFieldSimple.DropDownName))
				return;
			if (e.Column.Name == nameof(ExtensionFieldSimple.Required))
			{
				if (row.Type == FieldTypeExtSimpleModeSE.BooleanType.Caption)
				{
					e.Cancel = true;
				}
			}
			else if (e.Column.Name == nameof(ExtensionFieldSimple.DropDownName))
			{
				if (row.Type != FieldTypeExtSimpleModeSE.DropDownType.Caption)
				{
					e.Cancel = true;
				}
			}
		}

		private void EditAttributesButton_Click(object sender, RoutedEventArgs e)
		{
			if (_extensionFieldsGrid.Grid.CurrentItem is not ExtensionField field) return;
			field.UIDataItem?.ShowAttributeDialog(_owner);
		}

		private void FieldDropDownEdit_Click(object sender, RoutedEventArgs e)
		{
			if (_extensionFieldsGrid.Grid.CurrentItem is not ExtensionField field) return;
			if (field.DropDownItem != null)
			{
				new DropDownItemDialogWindow(field.DropDownItem, _owner).ShowDialog();
			}
		}

		/// <summary>
		/// Rows with a blank name or type are deleted without asking. Otherwise answering No
		/// cancels the deletion.
		/// </summary>
		private void ExtensionGrid_DeletingRow(object sender, DocumentGridDeletingRowEventArgs e)
		{
			if (_extensionFieldsGrid.Grid.GetRow(e.RowHandle) is not ExtensionFieldSimple field) return;
			if (string.IsNullOrWhiteSpace(field.Caption) || string.IsNullOrWhiteSpace(field.Type))
				return;

			if (MessageBox.Show(
				string.Format(Common.Resources.ConfUDFieldDeleteDelete, Settings.StringResourceService.GetStringResource(field.Caption)),
				Settings.ProgramName, MessageBoxButton.YesNo) == MessageBoxResult.No)
				e.Cancel = true;
		}

		/// <summary>
		/// New rows get a code of "UD_" plus six random characters, and RowNumber points the grid
		/// at the appended last index.
		/// </summary>
		private void ExtensionGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
		{
			_extensionFieldsSimple.Add(new ExtensionFieldSimple { Name = "UD_" + Settings.CommonCoreHelper.GetRandomString(6) });
			e.RowNumber = _extensionFieldsSimple.Count - 1;
		}

		private void ExtensionGrids_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
			=> MoveRowsUpDown(e.DocumentGrid.Name, e.RowHandle, true);

		private void ExtensionGrids_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
			=> MoveRowsUpDown(e.DocumentGrid.Name, e.RowHandle, false);

		/// <summary>
		/// Acts only for moves raised by the fields grid, matched by control name.
		/// </summary>
		private void MoveRowsUpDown(string gridName, int rowHandle, bool isUp)
		{
			if (gridName.Equals(_extensionFieldsGrid.Name))
			{
				MoveFieldsRowUpDown(rowHandle, isUp);
			}
		}

		/// <summary>
		/// Row handles are used as list indexes, which holds only when every item is visible, so
		/// the move is skipped otherwise. Example: moving handle 2 up removes index 2 and reinserts
		/// it at 1.
		/// </summary>
		private void MoveFieldsRowUpDown(int rowHandle, bool isDirectionUp)
		{
			if (_extensionFieldsGrid.Grid.VisibleRowCount != _extensionFieldsSimple.Count)
				return;
			if (_extensionFieldsGrid.Grid.GetRow(rowHandle) is not ExtensionFieldSimple field)
				return;
			_extensionFieldsSimple.RemoveAt(rowHandle);
			_extensionFieldsSimple.Insert(isDirectionUp ? rowHandle - 1 : rowHandle + 1, field);
		}

		/// <summary>
		/// Passes the grid's current-row message to the owner's status bar when the owner is a
		/// DialogWindow.
		/// </summary>
		private void GridControl_WriteToStatusBarForCurrentRow(object sender, string msg)
		{
			if (_owner is DialogWindow dialogWindow)
			{
				dialogWindow.WriteToStatusBar(msg);
			}
		}

		private void SetReadOnlyState(bool isReadOnly)
		{
			_extensionFieldsGrid.IsReadOnly = isReadOnly;
		}

		public partial class ExtensionFieldSimple : DocumentGridRow
		{
			public ExtensionFieldSimple()
			{
			}

			/// <summary>
			/// Registers per-property validators once for the type: the name must be filled, the
			/// type must be a listed caption, and the drop-down name must agree with the type.
			/// </summary>
			static ExtensionFieldSimple()
			{
				RegisterPropertyValidators(typeof(ExtensionFieldSimple), false, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
				{
					 { nameof(Caption),	(row, info) => ValidateCaption((ExtensionFieldSimple) row, info) },
					 { nameof(Type),	(row, info) => ValidateType((ExtensionFieldSimple) row, info) },
					 { nameof(DropDownName),	(row, info) => ValidateDropDownName((ExtensionFieldSimple) row, info) },
				});
			}

			[ObservableProperty]
			public string _name;

			[ObservableProperty]
			public string _caption;

			[ObservableProperty]
			public string _type;

			[ObservableProperty]
			public string _dropDownName;

			[ObservableProperty]
			public bool _required;

			[ObservableProperty]
			public bool _saveValueOnCopy;

			partial void OnCaptionChanged(string value)
				=> ResetForceValidationBit(nameof(Caption));

			/// <summary>
			/// DropDownName is revalidated as well, because its rules depend on the row's type.
			/// </summary>
			partial void OnTypeChanged(string value)
			{
				ResetForceValidationBit(nameof(Type));
				ResetForceValidationBit(nameof(DropDownName));
			}

			partial void OnDropDownNameChanged(string value)
				=> ResetForceValidationBit(nameof(DropDownName));

			private static void ValidateCaption(ExtensionFieldSimple row, ErrorInfo info)
				=> PropertyValidator.EmptyStringValidate(row.Caption, info, Common.Resources.Name);

			private static void ValidateType(ExtensionFieldSimple row, ErrorInfo info)
			{
				PropertyValidator.EmptyStringValidate(row.Type, info, Common.Resources.Type);
				// The list check runs only if the empty check did not already flag a critical
				// error, so a blank type keeps its empty-value message.
				if (info.ErrorType != ErrorType.Critical && !TypeDropDown.ValuesList().Contains(row.Type))
				{
					info.ErrorType = ErrorType.Critical;
					info.ErrorText = string.Format(Common.Resources.InvaildFieldValue, Common.Resources.Type, row.Type);
				}
			}

			/// <summary>
			/// For drop-down rows, the name must be filled and be one of DropDownTypeDropDown's
			/// values. A failed list check overwrites the message from the empty check. For other
			/// types, the name must be blank.
			/// </summary>
			private static void ValidateDropDownName(ExtensionFieldSimple row, ErrorInfo info)
			{
				if(row.Type == FieldTypeExtSimpleModeSE.DropDownType.Caption)
				{
					PropertyValidator.EmptyStringValidate(row.DropDownName, info, Common.Resources.DropDown);
					if (!DropDownTypeDropDown.ValuesList().Contains(row.DropDownName))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = string.Format(Common.Resources.InvaildFieldValue, Common.Resources.DropDown, row.DropDownName);
					}
				}
				else
				{
					if(!string.IsNullOrWhiteSpace(row.DropDownName))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = string.Format(Common.Resources.FieldMustBeEmpty, Common.Resources.DropDown, row.DropDownName);
					}
				}				
			}
		}
	}
}
