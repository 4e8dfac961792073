/*
 * Builds the form for a goods-transfer document that moves goods from an expense storage to an
 * income storage. The form has header fields, a base-document picker, the two storage pickers,
 * barcode entry, a "General" tab with the goods grid and info panel, and an "Additional" tab with
 * signer, book, invoice and transport fields. ConstructUI creates the controls in display order
 * and keeps each one in a field. Every handler except the one for RowInfoChange is wrapped in
 * SafeDocumentEventHandler together with this window. Before the price and sum columns get their
 * read-only state, it reads the document's storages to work out whether each one is retail.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using CommonResources = QuataVik.SME.Common.Resources;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Окно документа "Товарный перенос"
    /// </summary>
    // ReSharper disable once StyleCop.SA1650
    public partial class MTMoveWindow : TradeDocumentWindow<MTMove>
    {
        /// <summary>
        /// Builds every control of the window; the order of the steps below is also the visual
        /// order inside each layout group.
        /// </summary>
        protected override void ConstructUI()
        {
            // The base window builds its part first, so the groups added here come after it.
            base.ConstructUI();
            var layout = this.AddLayoutGroup();

            _date = this.AddDateControl(layout, Definition.Fields[nameof(MTMove.DocDate)]);
            _docNum = this.AddButtonEditControl(layout, Definition.Fields[nameof(MTMove.DocNum)], 1)!;
            // MagicClick fires from the extra button switched on just below, whose tooltip shows
            // the document's next-numbers resource text; EditValueChanged fires on any number
            // change.
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            _docNum.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;

            const HorizontalAlignment dropDownClause = HorizontalAlignment.Stretch;
            // The journal behind the base-document picker offers only the base document types
            // listed in the trade definition.
            var documentsJournal = new DocumentsJournal(
                this, ReportTypesSE.AllDocument, ((TradeDocDefinition) Definition).BaseDocTypes)
            {
                // The default type filter is the first base type as a string, left-padded with
                // zeros to two characters, so "5" becomes "05" and "12" stays "12"; First() throws
                // if the definition lists no base types.
                DocType = ((TradeDocDefinition) Definition)
                    .BaseDocTypes.First().ToString()
                    .PadLeft(2, '0'),
                DocState = DocumentStateSE.DraftOrProcessed.ValueUI
            };

            // The picker is created without a layout group; its text cannot be typed, so a base
            // document can only be chosen from the journal, cleared, or searched, and each of
            // these actions has its own handler.
            _baseDocumentControl = this.AddDropDownCommentControl(
                null,
                CommonResources.BaseDoc,
                false,
                documentsJournal,
                50,
                HorizontalAlignment.Stretch,
                "BaseDocumentControl");
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl!.ClickDropDown +=
                new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocument_ClickDropDown, this).Handler;
            _baseDocumentControl.EditKeyValueChanged +=
                new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocument_EditKeyValueChanged, this).Handler;
            _baseDocumentControl.BtnClearClicked +=
                new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
            _baseDocumentControl.BtnSearchClicked +=
                new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;

            // Both storage pickers use a fresh Storages source with stretched alignment; each
            // change is handled separately, and the retail flags below start from the same two
            // storage codes.
            _storageExpense = this.AddDropDownControl(
                null,
                Definition.Fields[nameof(MTMove.StorageExpense)],
                new Storages(), false, true, dropDownClause);
            _storageExpense.EditValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(StorageExpense_EditValueChanged, this).Handler;
            _storageIncome = this.AddDropDownControl(
                null,
                Definition.Fields[nameof(MTMove.StorageIncome)],
                new Storages(), false, true, dropDownClause);
            _storageIncome.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(StorageIncome_EditValueChanged, this).Handler;
            var layout1 = this.AddLayoutGroup();

            // The caption advertises the F2 shortcut; KeyDown is handled so that typed barcodes or
            // codes can be processed from this field.
            _barCode = this.AddStringControl(
                layout1, CommonResources.BarCode + " (F2)", false, 20, HorizontalAlignment.Stretch);
            _barCode.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(BarCode_KeyDown, this).Handler;
            _barCode.NullText = Trade.Common.Resources.BarCodeAndCodeInputNullText;
            string strCommand = Trade.Common.Resources.cmdCodeEnter + " (F8)";
            // The same text, including the F8 shortcut, is passed twice to the button; the right
            // margin of 18 keeps it off the window edge.
            _codeEnter = this.AddButton(layout1, string.Empty, strCommand, string.Empty, strCommand);

            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(CodeEnter_Click, this).Handler;

            var tabGroup = this.AddTabControl();
            // Вкладка "Главное"
            var generalGroup = this.AddTabbedGroup(tabGroup, CommonResources.General);

            _pricesTypes = this.AddDropDownControl(
                generalGroup,
                Definition.Fields[nameof(MTMove.PriceType)],
                new PriceTypes(), false, true, HorizontalAlignment.Stretch);
            _pricesTypes.EditValueChanged +=
                new SafeDocumentEventHandler<EditValueChangedEventArgs>(PricesTypes_EditValueChanged, this).Handler;

            // One list of standard comment captions feeds two combo boxes: the document comment
            // here and the transportation method on the Additional tab.
            var standardComment = TradeSettings.TradeCacheService.StandardComments
                .GetCaptionsList();

            _comment = this.AddComboBoxControl(
                generalGroup, Definition.Fields[nameof(MTMove.Comment)],
                standardComment,
                HorizontalAlignment.Stretch);
            _owner = this.AddDropDownControl(
                generalGroup, Definition.Fields[nameof(MTMove.Owner)],
                new UsersFilter(), false, true, HorizontalAlignment.Left);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // Non-admins lose the owner field entirely when the parameter denies access to other
            // owners' documents; the cast requires the owner control's parent to be a
            // LayoutItemWithRequired, otherwise it throws.
            if (!Settings.LoginService.IsAdmin
                && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }

            // The goods grid is bound to the MTList grid definition and marked required; rows can
            // be reordered up and down.
            _mtMoveGrid = this.AddGrid(generalGroup, Definition.Grids[nameof(MTMove.MTList)],
                HorizontalAlignment.Stretch, VerticalAlignment.Stretch, true);
            _mtMoveGrid.AllowMoveUp = true;
            _mtMoveGrid.AllowMoveDown = true;
            _mtMoveGrid.IsRequired = true;
            _mtMoveTableView = _mtMoveGrid.View;
            // Unlike the other wrappers, this one is stored in a field, so its Handler delegate
            // remains reachable after construction.
            _focusedRowHandleChangedEvent =
                new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTMoveTableView_FocusedRowHandleChanged, this);
            _mtMoveTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;

            _mtMoveGrid.AddRowIndicator();
            // Two toolbar buttons are placed above the grid: group addition (width 130) and the
            // actual-quantities check with an icon (width 255).
            _filteredSearch = _mtMoveGrid.AddButton(
                null, Trade.Common.Resources.GroupAddition,
                Trade.Common.Resources.GroupAddition, 130);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;
            _actualQuantitiesCheck = _mtMoveGrid.AddButton(
                "cheked_all_16.svg",
                Trade.Common.Resources.ActualQuantitiesCheck,
                Trade.Common.Resources.ActualQuantitiesCheck, 255);

            _actualQuantitiesCheck.Click +=
                new SafeDocumentEventHandler<RoutedEventArgs>(ActualQuantitiesCheck_Click, this).Handler;

            // The goods code column is a drop-down over a goods filter; the name and unit brief
            // columns next to it are display-only and cannot be edited.
            _mtCodeCol = _mtMoveGrid.AddDropDownColumn(
                Definition.Grids[nameof(MTMove.MTList)].Columns["MTCode"],
                new GoodsFilter(true), true, true, false);
            var mtNameCol = _mtMoveGrid.AddStringColumn(Definition.Grids[nameof(MTMove.MTList)]
                .Columns["MTName"], true);
            mtNameCol.AllowEditing = DefaultBoolean.False;
            mtNameCol.Width = 225;
            _unitCodeCol = _mtMoveGrid.AddDropDownColumn(Definition.Grids[nameof(MTMove.MTList)]
                .Columns["UnitCode"], new MTQntUnits(), false);
            var unitBriefCol = _mtMoveGrid.AddStringColumn(
                Definition.Grids[nameof(MTMove.MTList)]
                    .Columns["UnitBrief"], true);
            unitBriefCol.AllowEditing = DefaultBoolean.False;
            _quantityCol = _mtMoveGrid.AddNumberColumn(
                Definition.Grids[nameof(MTMove.MTList)].Columns["Quantity"],
                true);

            // Retail flags for the storages: an empty expense storage (for example a new document)
            // falls back to the default storage parameter and sets only the expense flag.
            // Otherwise each filled storage is looked up in the cache. An unknown code or a null
            // Retail value yields false.
            if (string.IsNullOrWhiteSpace(PO.StorageExpense))
            {
                var defaultStorage = Settings.ParametersService.DefaultStorage();
                if (!string.IsNullOrWhiteSpace(defaultStorage))
                {
                    _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage
                        .GetItem(defaultStorage, false)?.Retail ?? false;
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(PO.StorageExpense))
                {
                    _storageExpenseIsRetail = TradeSettings.TradeCacheService.Storage
                        .GetItem(PO.StorageExpense, false)?.Retail ?? false;
                }

                if (!string.IsNullOrWhiteSpace(PO.StorageIncome))
                {
                    _storageIncomeIsRetail = TradeSettings.TradeCacheService.Storage
                        .GetItem(PO.StorageIncome, false)?.Retail ?? false;
                }
            }

            // The price column is created without the read-only flag that the quantity and sum
            // columns get; its editability is decided below from the retail flags.
            _priceCol = _mtMoveGrid.AddNumberColumn(
                Definition.Grids[nameof(MTMove.MTList)].Columns["Price"]
                , false, true, true);
            _summaCol = _mtMoveGrid.AddNumberColumn(
                Definition.Grids[nameof(MTMove.MTList)].Columns["Summa"],
                true);
            // The sum is never typed in, so the grid never lets the user edit it.
            _summaCol.AllowEditing = DefaultBoolean.False;

            // When goods leave a retail storage the price type is cleared, e.g. a default storage
            // whose cached Retail is true empties the price type code.
            if (_storageExpenseIsRetail)
                _pricesTypes.Code = "";

            // This must run after both the price and sum columns exist and after the retail flags
            // are known, because it reads both.
            SetPriceSumColumnsReadOnlyProperty();

            // The party column is bound by name to PartyMethodName and shows a search glyph; its
            // text is not editable, so values come only through the drop-down click handled by
            // MTMoveGrid_ClickDropDown.
            _partyCol = _mtMoveGrid.AddDropDownColumn("PartyMethodName",
                CommonResources.Party, 19, false, GlyphKind.Search, false);
            _partyCol.EditSettings.IsTextEditable = false;

            // The list is reset to a new empty collection while the window is being built.
            _mtMoveList = [];

            _mtMoveGrid.AddStringColumn(Definition.Grids[nameof(MTMove.MTList)]
                .Columns["RowDescription"], true);
            // Row deletion, adding, duplication, dialog editing, moving and button refresh are
            // each routed to their own handler.
            _mtMoveGrid.DeletingRow += new SafeDocumentEventHandler<DocumentGridDeletingRowEventArgs>(MTMoveGrid_DeletingRow, this).Handler;
            _mtMoveGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTMoveGrid_AddingRow, this).Handler;
            _mtMoveGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTMoveGrid_DuplicatingRow, this).Handler;
            _mtMoveGrid.AddingRowWithDialog +=
                new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTMoveGrid_AddingRowWithDialog, this).Handler;
            _mtMoveGrid.DuplicatingRowWithDialog +=
                new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTMoveGrid_DuplicatingRowWithDialog, this).Handler;
            _mtMoveGrid.EditingRowWithDialog +=
                new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTMoveGrid_EditingRowWithDialog, this).Handler;
            _mtMoveGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTMoveGrid_MovingRowUp, this).Handler;
            _mtMoveGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTMoveGrid_MovingRowDown, this).Handler;
            _mtMoveGrid.RefreshButtons += new SafeDocumentEventHandler<EventArgs>(MTMoveGrid_RefreshButtons, this).Handler;
            _mtMoveGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTMoveGrid_ClickDropDown, this).Handler;

            // Only the columns present at this point get sorting and checked-list filtering,
            // including RowDescription; any column added after this loop would not.
            foreach (GridColumn column in _mtMoveGrid.Grid.Columns)
            {
                column.AllowSorting = DefaultBoolean.True;
                column.AllowColumnFiltering = DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            #region InfoPanel

            // The info panel is created for the MTMove document type inside the General tab; its
            // collapse event is handled and its item name control is kept for later use.
            _infoDisplayControls = this.AddInfoDisplayControls(
                DocumentTypeSE.MTMove,
                false,
                true,
                true,
                false,
                false,
                false,
                22,
                generalGroup);
            _infoDisplay = _infoDisplayControls.InfoDisplay;
            _infoDisplay.Collapsed += new SafeDocumentEventHandler<EventArgs>(InfoDisplay_Collapsed, this).Handler;
            _infoItemName = _infoDisplayControls.InfoItemName;

            #endregion

            // Вкладка "Дополнительно"
            var addGroup = this.AddTabbedGroup(tabGroup, CommonResources.Additional);

            // On the Additional tab the mediator and approver are both picked from an Employees
            // source created with false.
            _mediator = this.AddDropDownCommentControl(
                addGroup, Definition.Fields[nameof(MTMove.Mediator)], new Employees(false));
            _chiefAcc = this.AddStringControl(
                addGroup, Definition.Fields[nameof(MTMove.Chief)], HorizontalAlignment.Stretch);
            _allower = this.AddDropDownCommentControl(
                addGroup, Definition.Fields[nameof(MTMove.Allower)], new Employees(false));
            // Book number, page and line sit side by side in their own group, and the invoice
            // series and number do the same below.
            var supplierGrp = this.AddLayoutGroup(addGroup);
            _supBookN = this.AddStringControl(
                supplierGrp, Definition.Fields[nameof(MTMove.BookNum)], HorizontalAlignment.Left);
            _bookPage = this.AddNumericControl(
                supplierGrp, Definition.Fields[nameof(MTMove.BookPage)], false);
            _bookRow = this.AddNumericControl(
                supplierGrp, Definition.Fields[nameof(MTMove.BookLine)], false);
            _exportedType = this.AddSmartEnumDropDownControl(addGroup,
                Definition.Fields[nameof(MTMove.ExportedType)]);

            var invoiceGrp = this.AddLayoutGroup(addGroup);
            _taxInvoiceSeries = this.AddStringControl(invoiceGrp,
                Definition.Fields[nameof(MTMove.TaxInvoiceSeries)], HorizontalAlignment.Left);
            _taxInvoiceNumber = this.AddStringControl(invoiceGrp,
                Definition.Fields[nameof(MTMove.TaxInvoiceNumber)], HorizontalAlignment.Left);
            _taxInvoiceDate = this.AddDateControl(addGroup,
                Definition.Fields[nameof(MTMove.InvoiceDate)]);
            _transportationMethod = this.AddComboBoxControl(
                addGroup, Definition.Fields[nameof(MTMove.TransportationMethod)],
                standardComment,
                HorizontalAlignment.Stretch);
            _motorVehicle = this.AddBooleanControl(
                addGroup, Definition.Fields[nameof(MTMove.MotorVehicle)]);
            // The motor vehicle checkbox has a change handler and is followed directly by the
            // brand and license plate fields.
            _motorVehicle.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(MotorVehicle_EditValueChanged, this).Handler;
            _brand = this.AddStringControl(
                addGroup, Definition.Fields[nameof(MTMove.Brand)], HorizontalAlignment.Stretch);
            _licensePlate = this.AddStringControl(
                addGroup, Definition.Fields[nameof(MTMove.LicensePlate)], HorizontalAlignment.Stretch);

            // The saved collapsed state is applied only after the whole layout exists, so the
            // panel starts in the state it was last left in.
            _infoDisplay.IsCollapsed = _infoDisplayControls.InfoPanelCollapsed;

            // Cell edits are subscribed last, once every grid column has been added.
            _mtMoveTableView.CellValueChanged += new SafeDocumentEventHandler<DevExpress.Xpf.Grid.CellValueChangedEventArgs>(MTMoveTableView_CellValueChanged, this).Handler;

            // RowInfoChange is bound directly to ChangeRowInfo, without the
            // SafeDocumentEventHandler wrapper used for every other event here.
            RowInfoChange += ChangeRowInfo;
        }
    }
}
