/*
 * Builds the layout of the warehouse-to-warehouse move-with-confirmation document window and
 * connects each control to its event handler. ConstructUI first lets the base window build its
 * part. It then adds, in this order: a header with the date and number, a base-document picker,
 * the source and destination storage pickers, status and confirmation, and barcode and code entry.
 * Last come a General tab with the goods grid and an Additional tab with signatories, book,
 * tax-invoice and transport fields. Along the way it reads the document's storages to set the
 * retail and availability flags before the price and sum columns are configured.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents
{
	/// <summary>
	/// Окно документа 'Подтвержденное перемещение между складами' (MTMoveWithConfirmation)
	/// </summary>
	public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
	{
		/// <summary>
		/// Построение интерфейса окна
		/// </summary>
		protected override void ConstructUI()
		{
			// Runs before anything is added here, so every group and control below is placed after
			// what the base window builds.
			base.ConstructUI();

			var defDate = false;
			// A null parent puts this horizontal group at the root of the window; the date and
			// number controls sit side by side in it.
			var header = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal, "");
			_date =
				AddDateControl(header,
					Definition.Fields["DocDate"], false, HorizontalAlignment.Left, defDate, "");
			_docNum =
				AddButtonEditControl(header,
					Definition.Fields["DocNum"], (short) 1, HorizontalAlignment.Left, false, "");
			// Each handler is wrapped in a SafeDocumentEventHandler together with this window, and
			// the wrapper's Handler delegate is what gets subscribed. The same pattern is used for
			// almost every event in this method.
			_docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
			_docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
			// Turns on the extra button of the number editor; its clicks go to DocNum_MagicClick,
			// and its tooltip is the DocNextNumbers resource.
			_docNum.AllowMagicButton = true;
			_docNum.MagicToolTip = CommonResources.DocNextNumbers;
			// Definition.BaseDocTypes must hold at least one entry, because First() throws
			// InvalidOperationException on an empty sequence.
			var baseDocSE = Definition.BaseDocTypes.First();
			// DocType is the first base type's text padded on the left with zeros to two
			// characters. For example, "5" becomes "05", while "12" is left as it is.
			var dropDown = new DocumentsJournal(this, ReportTypesSE.AllDocument, Definition.BaseDocTypes, false) {
				DocType = baseDocSE.ToString().PadLeft(2, '0'),
				DocState = DocumentStateSE.DraftOrProcessed.ValueUI
			};
			// The base-document picker goes at the root, outside the header group, and uses the
			// journal above as its drop-down.
			_baseDocumentControl = AddDropDownCommentControl(null, CommonResources.BaseDoc, false, dropDown, 50,
				HorizontalAlignment.Stretch, "", "", false);
			_baseDocumentControl.ShowClearButton = true;
			_baseDocumentControl.ShowSearchButton = true;
			// With text editing off, the value can only change through the drop-down, search or
			// clear buttons, and each of these raises its own handler below.
			_baseDocumentControl.IsTextEditable = false;
			_baseDocumentControl.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocument_ClickDropDown, this).Handler;
			_baseDocumentControl.EditKeyValueChanged += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocument_EditKeyValueChanged, this).Handler;
			_baseDocumentControl.BtnClearClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
			_baseDocumentControl.BtnSearchClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;
			// Two vertical columns sit inside this horizontal group: storages on the left, status
			// and confirmation on the right.
			var main = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal, "");
			var top = AddLayoutGroup(main, LayoutGroupView.Group, Orientation.Vertical, "");
			// The source and destination pickers each get their own new Storages(null, null)
			// source and their own change handler.
			_storageExpense = AddDropDownControl(top, Definition.Fields["StorageExpense"],
				new Storages(null, null), false, true, HorizontalAlignment.Stretch, false);
			_storageExpense.EditValueChanged +=
				new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageExpense_EditValueChanged, this).Handler;
			_storageIncome = AddDropDownControl(top, Definition.Fields["StorageIncome"],
				new Storages(null, null), false, true, HorizontalAlignment.Stretch, false);
			_storageIncome.EditValueChanged +=
				new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageIncome_EditValueChanged, this).Handler;
			// The local top is reused here for the second, right-hand column.
			top = AddLayoutGroup(main, LayoutGroupView.Group, Orientation.Vertical, "");
			_status = AddStringControl(top, TradeResources.Status, false, 100, HorizontalAlignment.Stretch, "", "Status");
			// Disabling the status field makes it display-only.
			_status.IsEnabled = false;
			_confirmed = AddBooleanControl(top, Definition.Fields["Confirmed"], HorizontalAlignment.Left, false, false, "");
			_confirmed.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Confirmed_EditValueChanged, this).Handler;
			var group = AddLayoutGroup(null, LayoutGroupView.Group, Orientation.Horizontal, "");
			// The "(F2)" is only caption text; key presses inside the field are handled by
			// BarCode_KeyDown.
			_barCode = AddStringControl(group, CommonResources.BarCode + " (F2)", false, 20, HorizontalAlignment.Stretch,
				"", "");
			_barCode.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler;
			_barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;
			var CodeEnterHint = TradeResources.cmdCodeEnter + " (F8)";
			// The same CodeEnterHint string is passed as both of the button's descriptive texts.
			// The 18-unit right margin sets it apart from the edge of the group.
			_codeEnter = AddButton(group, "", CodeEnterHint, "", CodeEnterHint, true, HorizontalAlignment.Left);
			_codeEnter.Margin = new Thickness(0, 0, 18, 0);
			_codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler;
			// The tab control holds the General and Additional groups created below.
			var tab = AddTabControl(null);

			var generalGroup = AddTabbedGroup(tab, CommonResources.General, "General", "Tab", null);
			_pricesTypes = AddDropDownControl(generalGroup, Definition.Fields["PriceType"], new PriceTypes(""), false, true,
				HorizontalAlignment.Stretch, false);
			_pricesTypes.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PricesTypes_EditValueChanged, this).Handler;

			// This one list object serves as the start values for both the Comment combo and the
			// TransportationMethod combo further down.
			List<string> startValues = TradeSettings.TradeCacheService.StandardComments.GetCaptionsList();
			
			_comment = AddComboBoxControl(generalGroup, Definition.Fields["Comment"], startValues,
				HorizontalAlignment.Stretch, false, "");
			_owner = AddDropDownControl(generalGroup, Definition.Fields["Owner"], new UsersFilter(), false, true,
				HorizontalAlignment.Left, false);
			// The owner picker shows only a narrow code box: the code width is 12, the comment is
			// hidden, and the inner editor is shrunk to its minimum width.
			_owner.CodeWidth = 12;
			_owner.ShowComment = false;
			_owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
			// For a non-admin user, when the parameter service denies access to other owners'
			// documents, the whole layout item is collapsed. The cast requires the owner control's
			// parent to be a LayoutItemWithRequired; any other parent throws InvalidCastException.
			if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs()){((LayoutItemWithRequired) _owner.Parent).Visibility = Visibility.Collapsed;}
			
			// The goods grid is bound to the MTList grid definition, marked required, and lets
			// rows be moved up and down.
			_mtMoveWithConfirmationGrid = AddGrid(generalGroup, Definition.Grids["MTList"], HorizontalAlignment.Stretch,
				VerticalAlignment.Stretch, true);
			_mtMoveWithConfirmationGrid.AllowMoveUp = true;
			_mtMoveWithConfirmationGrid.AllowMoveDown = true;
			_mtMoveWithConfirmationGrid.IsRequired = true;
			_mtMoveWithConfirmationTableView = _mtMoveWithConfirmationGrid.View;
			
			// Both conditions target only the VarianceQuantity cell, because ApplyToRow is false.
			// Their expressions are mutually exclusive, so each cell gets exactly one icon: a
			// variance of 0 shows the accept icon, and a variance of 2.5 or -1 shows the warning
			// icon.
			var formatExpressionCloseMatches = new FormatCondition()
			{
				Expression = "[VarianceQuantity] = 0.0m",
				FieldName = "VarianceQuantity",
				ApplyToRow = false,
				Format = ConditionalFormattingHelper.CreateDevExFormat(new UserDefinedFormat { IconUri = "accept_16.svg" })
			};
			
			var formatExpressionExpectedUnderlineDifference = new FormatCondition()
			{
				Expression = "[VarianceQuantity] <> 0.0m",
				FieldName = "VarianceQuantity",
				ApplyToRow = false,
				Format = ConditionalFormattingHelper.CreateDevExFormat(new UserDefinedFormat { IconUri = "warning_circle_16.svg" })
			};
			
			_mtMoveWithConfirmationTableView.FormatConditions.Add(formatExpressionCloseMatches);
			_mtMoveWithConfirmationTableView.FormatConditions.Add(formatExpressionExpectedUnderlineDifference);
			
			// This wrapper is stored in a field instead of being built inline, so the same
			// delegate instance stays reachable after subscription.
			_focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTMoveWithConfirmationTableView_FocusedRowHandleChanged, this);
			_mtMoveWithConfirmationTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;
			_mtMoveWithConfirmationGrid.AddRowIndicator(35);
			
			// The two buttons are added to the grid's own button bar. Group addition goes to
			// FilteredSearch_Click, and the actual-quantity check goes to
			// ActualQuantitiesCheck_Click.
			_filteredSearch = _mtMoveWithConfirmationGrid.AddButton(null, TradeResources.GroupAddition, TradeResources.GroupAddition, width: 130);
			_filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;
			
			_actualQuantitiesCheck = _mtMoveWithConfirmationGrid.AddButton("cheked_all_16.svg", TradeResources.ActualQuantitiesCheck, TradeResources.ActualQuantitiesCheck, width: 255);
			_actualQuantitiesCheck.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler;
			
			// The goods-code column looks items up through a GoodsFilter restricted to
			// GoodsTypesSE.Good.
			_mtCodeCol =
				_mtMoveWithConfirmationGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"],
					new GoodsFilter(true, GoodsTypesSE.Good, "", true, "", true, ""), true, true);
			// The name column cannot be edited and has a fixed width of 225.
			var mtNameColumn = _mtMoveWithConfirmationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"]);
			mtNameColumn.AllowEditing = DefaultBoolean.False;
			mtNameColumn.Width = (GridColumnWidth)225;
			
			_unitCodeCol =
				_mtMoveWithConfirmationGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"],
					new MTQntUnits("", false, false, "", "0", true), false, false, false);
	
			var unitBriefColumn = _mtMoveWithConfirmationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"]);
			unitBriefColumn.AllowEditing = DefaultBoolean.False;
			
			_quantityCol =
				_mtMoveWithConfirmationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true);
			
			_actualQuantityCol =
				_mtMoveWithConfirmationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["ActualQuantity"], true);
			
			// This column is built by name instead of from the grid definition. Its field name
			// must stay "VarianceQuantity" so that it matches the two format-condition expressions
			// above.
			_varianceQuantityCol =
				_mtMoveWithConfirmationGrid.AddNumberColumn("VarianceQuantity", CommonResources.VarianceQty,
					13, 3, true, true, true);
			
			// The storage flags are set from the document before the price and sum columns are
			// configured. A document with no source storage falls back to the default-storage
			// parameter and leaves the destination flags untouched.
			if (string.IsNullOrWhiteSpace(PO.StorageExpense))
			{
				if (!string.IsNullOrWhiteSpace(Settings.ParametersService.DefaultStorage()))
				{
					// If the cache has no item for the code, the ?. yields null and ?? false makes
					// the storage count as non-retail.
					_storageExpenseIsRetail =
						TradeSettings.TradeCacheService.Storage.GetItem(Settings.ParametersService.DefaultStorage(), false)?.Retail ??
						false;
					_storageExpenseAvailable =
						TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Settings.ParametersService.DefaultStorage(), -1);
				}
				else
				{
					// With neither a document storage nor a default storage, the source side is
					// treated as available and its retail flag is left unset here.
					_storageExpenseAvailable = true;
				}
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(PO.StorageExpense))
				{
					_storageExpenseIsRetail =
						TradeSettings.TradeCacheService.Storage.GetItem(PO.StorageExpense, false)?.Retail ?? false;
					_storageExpenseAvailable =
						TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(PO.StorageExpense, -1);
				}

				// The destination flags are computed only when the document already names a
				// destination storage.
				if (!string.IsNullOrWhiteSpace(PO.StorageIncome))
				{
					_storageIncomeIsRetail =
						TradeSettings.TradeCacheService.Storage.GetItem(PO.StorageIncome, false)?.Retail ?? false;
					_storageIncomeAvailable =
						TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(PO.StorageIncome, -1);
				}
			}
			

			// The price and sum columns are added only after the storage flags are known.
			_priceCol =
				_mtMoveWithConfirmationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"]);

			_summaCol =
				_mtMoveWithConfirmationGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], true);
			// The sum column is never editable from the grid.
			_summaCol.AllowEditing = DefaultBoolean.False;

			// A retail source storage clears the price type code. For example, a document whose
			// source storage is cached with Retail = true opens with an empty price type.
			if (_storageExpenseIsRetail)
			{
				_pricesTypes.Code = "";
			}

			// This call comes after the price and sum columns and the retail flags exist, and
			// after the price type may have been cleared.
			SetPriceSumColumnsReadOnlyProperty();
			((ButtonEditSettings) (_partyCol = _mtMoveWithConfirmationGrid.AddDropDownColumn(nameof(MTMoveSpecificationRow.PartyMethodName),
				CommonResources.Party, 19, false, GlyphKind.Edit, false)).EditSettings).IsTextEditable = false;
			// The row collection starts empty; it is created here but not bound to the grid in
			// this method.
			_mtMoveWithConfirmationList = new ObservableCollection<MTMoveSpecificationRow>();
			_mtMoveWithConfirmationGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"]);
			// Each grid row operation (delete, add, duplicate, the dialog variants, edit, move up
			// and move down) goes to its own handler.
			_mtMoveWithConfirmationGrid.DeletingRow += new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTMoveWithConfirmationGrid_DeletingRow, this).Handler;
			_mtMoveWithConfirmationGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTMoveWithConfirmationGrid_AddingRow, this).Handler;

			_mtMoveWithConfirmationGrid.DuplicatingRow +=
				new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTMoveWithConfirmationGrid_DuplicatingRow, this).Handler;
			
			_mtMoveWithConfirmationGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTMoveWithConfirmationGrid_AddingRowWithDialog, this).Handler;
			
			_mtMoveWithConfirmationGrid.DuplicatingRowWithDialog +=
				new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTMoveWithConfirmationGrid_DuplicatingRowWithDialog, this).Handler;
			
			_mtMoveWithConfirmationGrid.EditingRowWithDialog +=
				new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTMoveWithConfirmationGrid_EditingRowWithDialog, this).Handler;
			
			_mtMoveWithConfirmationGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTMoveWithConfirmationGrid_MovingRowUp, this).Handler;
			_mtMoveWithConfirmationGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTMoveWithConfirmationGrid_MovingRowDown, this).Handler;
			_mtMoveWithConfirmationGrid.RefreshButtons +=
				new SafeDocumentEventHandler<EventArgs>(MTMoveWithConfirmationGrid_RefreshButtons, this).Handler;
			_mtMoveWithConfirmationGrid.ClickDropDown +=
				new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTMoveWithConfirmationGrid_ClickDropDown, this).Handler;
			// The loop runs after the last grid column is added. Every column created above
			// therefore gets sorting, filtering and a checked-list filter popup; a column added
			// after this loop would not.
			foreach (GridColumn c in _mtMoveWithConfirmationGrid.Grid.Columns)
			{
				c.AllowSorting = DefaultBoolean.True;
				c.AllowColumnFiltering = DefaultBoolean.True;
				c.FilterPopupMode = FilterPopupMode.CheckedList;
			}
			
			// The info display sits inside the General tab with a font size of 22, and its
			// controls are kept in fields for later use.
			_infoDisplayControls = AddInfoDisplayControls(DocumentTypeSE.MTMoveWithConfirmation, fontSizeLarge: 22, container: generalGroup);
			_infoDisplay = _infoDisplayControls.InfoDisplay;
			_infoDisplay.Collapsed += new SafeDocumentEventHandler<EventArgs>(InfoDisplay_Collapsed, this).Handler;
			_infoItemName = _infoDisplayControls.InfoItemName;
			
			// The Additional tab collects signatories, book references, tax-invoice data and
			// transport details.
			var additional = AddTabbedGroup(tab, CommonResources.Additional, "Additional", "Tab", null);
			_mediator = AddDropDownCommentControl(additional, Definition.Fields["Mediator"], new Employees(false),
				HorizontalAlignment.Stretch, false, "");
			_chiefAcc = AddStringControl(additional, Definition.Fields["Chief"], HorizontalAlignment.Stretch, false);
			_allower = AddDropDownCommentControl(additional, Definition.Fields["Allower"], new Employees(false),
				HorizontalAlignment.Stretch, false, "");
			// The book number, page and line are placed side by side in one horizontal group.
			var bookNumberGroup = AddLayoutGroup(additional, LayoutGroupView.Group, Orientation.Horizontal, "");
			_supBookN = AddStringControl(bookNumberGroup, Definition.Fields["BookNum"], HorizontalAlignment.Left, false);
			_bookPage = AddNumericControl(bookNumberGroup, Definition.Fields["BookPage"], false, HorizontalAlignment.Left);
			_bookRow = AddNumericControl(bookNumberGroup, Definition.Fields["BookLine"], false, HorizontalAlignment.Left);
			_exportedType = AddSmartEnumDropDownControl(additional,
				Definition.Fields["ExportedType"], false, true, HorizontalAlignment.Stretch, false);
			var taxInvoiceGroup = AddLayoutGroup(additional, LayoutGroupView.Group, Orientation.Horizontal, "");
			_taxInvoiceSeries = AddStringControl(taxInvoiceGroup, Definition.Fields["TaxInvoiceSeries"],
				HorizontalAlignment.Left, false);
			_taxInvoiceNumber = AddStringControl(taxInvoiceGroup, Definition.Fields["TaxInvoiceNumber"],
				HorizontalAlignment.Left, false);
			_taxInvoiceDate = AddDateControl(additional, Definition.Fields["InvoiceDate"], false, HorizontalAlignment.Left,
				false, "");
			// This combo receives the same startValues list object as the Comment combo.
			_transportationMethod = AddComboBoxControl(additional, Definition.Fields["TransportationMethod"], startValues,
				HorizontalAlignment.Stretch, false, "");
			_motorVehicle = AddBooleanControl(additional, Definition.Fields["MotorVehicle"], HorizontalAlignment.Left,
				false, false, "");
			// Changes to the motor-vehicle flag go to MotorVehicle_EditValueChanged.
			_motorVehicle.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(MotorVehicle_EditValueChanged, this).Handler;
			_brand = AddStringControl(additional, Definition.Fields["Brand"], HorizontalAlignment.Stretch, false,
				"");
			_licensePlate = AddStringControl(additional, Definition.Fields["LicensePlate"], HorizontalAlignment.Stretch,
				false, "");

			// The saved collapsed state is applied only after every control exists. This step
			// comes after the Collapsed handler was attached at the info display's creation.
			_infoDisplay.IsCollapsed = _infoDisplayControls.InfoPanelCollapsed;
			// The grid's cell-change handler is subscribed last, once all columns and flags are in
			// place.
			_mtMoveWithConfirmationTableView.CellValueChanged +=
				new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTMoveWithConfirmationTableView_CellValueChanged, this).Handler;
			// Unlike the other handlers, this subscription uses the method directly, without a
			// SafeDocumentEventHandler wrapper.
			RowInfoChange += ChangeRowInfo;
		}
	}
}
