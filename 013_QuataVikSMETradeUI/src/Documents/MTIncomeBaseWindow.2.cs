/*
 * Builds the whole editing layout of a goods-income document window and wires each control's
 * events to handler methods defined elsewhere in the partial class. ConstructUI runs the base
 * construction first. It then fills a header strip, a code-input row, and three tabs: General,
 * MtList and Additional. The MtList tab holds the specification grid, its columns, conditional
 * icons and the info panel. Several pieces depend on the flag _isMTIncomeDoc or on parameter
 * settings: the storage filter, the sale-price buttons and columns, the latest-purchase-price
 * split button, and the optional party columns. Most handlers are attached as soon as their
 * control exists, but a few are attached only at the very end, once every control field has been
 * assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.EMarkReceiptClient.Models;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
    {
        /// <summary>
        /// Конструктор интерфейса
        /// </summary>
        protected override void ConstructUI()
        {
            // The base layout is built first, so every control added below goes into containers
            // the base method has already set up.
            base.ConstructUI();

            // A document that has never been saved has nothing stored for a report to read, so the
            // report bar buttons start disabled until PO is stored in the database.
            if (!PO.StoredInDb)
                SetReportBarButtonsEnable(false);

            // The first group is the header strip: document date, document number, and the
            // optional cost-calculation button.
            LayoutGroupExt lgTop = AddLayoutGroup();           

            // The date is also passed to the partner/contract group further down, so its changes
            // reach both Date_EditValueChanged and that container.
            _date = AddDateControl(lgTop, Definition.Fields["DocDate"], horizontalAlignment: HorizontalAlignment.Left);
            // The 10-unit right margin separates the date from the document number placed next to
            // it in the same group.
            _date.Margin = new Thickness(0, 0, 10, 0);
            _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;

            //номер документа
            _docNum = AddButtonEditControl(lgTop, Definition.Fields["DocNum"], 1, horizontalAlignment: HorizontalAlignment.Left);
            // The magic button lets the user ask for the next document number; DocNum_MagicClick
            // handles the request and the tooltip shows the DocNextNumbers resource text.
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = QuataVik.SME.Common.Resources.DocNextNumbers;
            _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
            // DocNum_EditValueChanged receives both hand-typed numbers and numbers filled in by
            // the magic button, because both change the edit value.
            _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

            // The cost-calculation button is created only when showCostCalculationReport is set;
            // otherwise _overHeads is never assigned by this method.
            if (showCostCalculationReport)
            {
                //Расчет себестоимости
                _overHeads = AddButton(lgTop, "", QuataVik.SME.Trade.Common.Resources.GoodsCostCalculation, "", "", false);
                _overHeads.Click += new SafeDocumentEventHandler<RoutedEventArgs>(OverHeads_Click, this).Handler;
            }

            //Парные документы основания.
            var docJournal = new DocumentsJournal(this, ReportTypesSE.AllDocument, ((TradeDocDefinition)Definition).BaseDocTypes) { DocType = ((TradeDocDefinition)Definition).BaseDocTypes.First().ToString(), DocState = DocumentStateSE.DraftOrProcessed.ValueUI };

            // The base-document picker is placed with a null parent group and uses the journal
            // built above. That journal is limited to the definition's BaseDocTypes and starts on
            // the first of them (First() throws if the list is empty) with DocState
            // draft-or-processed.
            _baseDocumentControl = AddDropDownCommentControl(null, QuataVik.SME.Common.Resources.BaseDoc, false,
                docJournal, 50, HorizontalAlignment.Stretch, "BaseDocumentControl");
            // With the text not editable, a base document can only be set through the drop-down or
            // search, and removed through the clear button, each routed to its own handler.
            _baseDocumentControl.ShowClearButton = true;
            _baseDocumentControl.ShowSearchButton = true;
            _baseDocumentControl.IsTextEditable = false;
            _baseDocumentControl.ClickDropDown += new SafeDocumentEventHandler<DropDownControlEventArgs>(BaseDocumentControl_ClickDropDown, this).Handler;
            // EditKeyValueChanged fires when the selected base document's key changes, which is
            // separate from the clear and search button events wired next.
            _baseDocumentControl.EditKeyValueChanged += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentControl_EditKeyValueChanged, this).Handler;
            _baseDocumentControl.BtnClearClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentDelete_Click, this).Handler;
            _baseDocumentControl.BtnSearchClicked += new SafeDocumentEventHandler<EditKeyValueChangedEventArgs>(BaseDocumentSearch_Click, this).Handler;

            //Склад - Документ можно проводить только на склад, который доступен для редактирования пользователя.
            if (_isMTIncomeDoc)
                _storage = AddDropDownControl(null, Definition.Fields["Storage"],
                    new Storages(false));
            else
                _storage = AddDropDownControl(null, Definition.Fields["Storage"],
                    new Storages());

            // The input row holds a free-text box plus two buttons. Their captions name F2, F8 and
            // F9; the key handling itself lives in the handlers.
            LayoutGroupExt lgInput = AddLayoutGroup();
            // The input box accepts up to 20 characters. InputValue_KeyDown reacts to keys typed
            // into it, and the null text shows the bar code, name and code input prompt.
            _inputValue = AddStringControl(lgInput, QuataVik.SME.Trade.Common.Resources.InputBoxCaption + " (F2)", false, 20);
            string sCodeEnterBtn = QuataVik.SME.Trade.Common.Resources.cmdCodeEnter + " (F8)";
            _inputValue.NullText = QuataVik.SME.Trade.Common.Resources.BarCodeNameAndCodeInputNullText;
            _inputValue.KeyDown += new SafeDocumentEventHandler<KeyEventArgs>(InputValue_KeyDown, this).Handler;
            // The code-enter button uses the same string for caption and tooltip, built from the
            // cmdCodeEnter resource plus " (F8)".
            _codeEnter = AddButton(lgInput, null, sCodeEnterBtn, null, sCodeEnterBtn, true);
            // The 18-unit right margin separates the code-enter button from the name-search button
            // that follows.
            _codeEnter.Margin = new Thickness(0, 0, 18, 0);
            _codeEnter.Click += new SafeDocumentEventHandler<RoutedEventArgs>(OnCodeEnter_Click, this).Handler;

            string filteredSearch = QuataVik.SME.Trade.Common.Resources.cmdNameEnter + " (F9)";
            // The name-search button (F9) opens a list filtered by name through
            // MTListLikeName_Click, next to the code-enter button.
            _mtListLikeName = AddButton(lgInput, null, filteredSearch, null, filteredSearch, true);
            _mtListLikeName.Margin = new Thickness(0, 0, 18, 0);
            _mtListLikeName.Click += new SafeDocumentEventHandler<RoutedEventArgs>(MTListLikeName_Click, this).Handler;

            //Закладки основные и дополнительные
            _tabs = AddTabControl();
            // The General tab holds the partner/contract group, invoice number and date, comment,
            // and owner.
            LayoutGroup tabGeneral = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.General, "General");

            // The partner/contract group gets _date, which presumably lets contract choices follow
            // the document date. The two trailing arguments are passed as null.
            _supplierContractContainer = AddPartnerContractGroupControls(tabGeneral, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, null, null);
            // The partner is not required, so the document can be saved without a supplier.
            _supplierContractContainer.PartnerCode.IsRequired = false;
            // Partner code changes, partner additional-value changes and contract changes go to
            // three separate handlers, so partner and contract changes can be handled separately.
            _supplierContractContainer.PartnerCodeEditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PartnerCode_EditValueChanged, this).Handler;
            _supplierContractContainer.PartnerCodeEditAdditionalValueChanged += new SafeDocumentEventHandler<EventArgs>(PartnerCode_EditAdditionalValueChanged, this).Handler;
            _supplierContractContainer.ContractCodeEditValueChanged += new SafeDocumentEventHandler<EventArgs>(PartnerContractCode_EditValueChanged, this).Handler;

            // The invoice number and invoice date share a nested group so they sit on one line
            // inside the General tab.
            var lgInvoice = AddLayoutGroup(tabGeneral);

            _invoiceNumber = AddStringControl(lgInvoice, Definition.Fields["InvoiceNumber"], HorizontalAlignment.Left);
            _invoiceDate = AddDateControl(lgInvoice, Definition.Fields["InvoiceDate"], horizontalAlignment: HorizontalAlignment.Left);

            // The comment combo offers the cached standard comments as choices.
            _comment = AddComboBoxControl(tabGeneral, Definition.Fields["Comment"],
                TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());

            // The owner picker lists users. Its code field is narrowed to 12, the comment is
            // hidden, and the inner editor is shrunk to its minimum width.
            _owner = AddDropDownControl(tabGeneral, Definition.Fields["Owner"], new UsersFilter(), horizontalAlignment: HorizontalAlignment.Left);
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

            // A non-admin user who may not see other owners' documents gets the owner row
            // collapsed. The cast assumes the control's parent is a LayoutItemWithRequired.
            if (!QuataVik.SME.Core.UI.Settings.LoginService.IsAdmin && ParametersExtensions.DenyAccessToOtherOwnerDocs(QuataVik.SME.Core.UI.Settings.ParametersService))
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }

            //МЦ-ЛИСТ
            LayoutGroup tabMtList = AddTabbedGroup(_tabs, QuataVik.SME.Trade.Common.Resources.MTLIST, "MtList");

            // The index is taken right after the MtList tab is added, so it points at that tab.
            // For example, if General and MtList are the only tabs so far, Count is 2 and the
            // index is 1.
            _priceListTabControlIndex = (_tabs.Items.Count) - 1;

            // lgDoc is split into a vertical left column (currency, rate, VAT type, cost flag,
            // price type) and a vertical right column (discount, VAT sum, total).
            LayoutGroupExt lgDoc = AddLayoutGroup(tabMtList);

            LayoutGroupExt lgDocLeft = AddLayoutGroup(lgDoc, view: LayoutGroupView.Group, orientation: Orientation.Vertical);
            LayoutGroupExt lgDocRight = AddLayoutGroup(lgDoc, view: LayoutGroupView.Group, orientation: Orientation.Vertical);

            // A currency change goes to CurrCode_EditValueChanged. The same control is also handed
            // to the partner/contract group later as its document currency.
            _currCode = AddDropDownControl(lgDocLeft, Definition.Fields["CurrCode"],
                new Currency());
            _currCode.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrCode_EditValueChanged, this).Handler;

            // The discount percent's change handler is not attached here; it is attached at the
            // end of the method, after the whole layout exists.
            _discountPercent = AddNumericControl(lgDocRight, Definition.Fields["Discount"], true, HorizontalAlignment.Right);
            _vatSumma = AddNumericControl(lgDocRight, Definition.Fields["SummVAT"], true, HorizontalAlignment.Right);

            // The exchange-rate control sits in the left column under the currency, and its
            // changes go to CurrExChngRate_EditValueChanged.
            _currExChngRate = AddExchangeRateControl(lgDocLeft, Definition.Fields["ExchangeRate"], HorizontalAlignment.Left);
            _currExChngRate.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(CurrExChngRate_EditValueChanged, this).Handler;

            // _totalSumma is the document total. It is later given to the partner/contract group
            // as DocSummaControl.
            _totalSumma = AddNumericControl(lgDocRight, Definition.Fields["Summ"], true, HorizontalAlignment.Right);

            // The VAT type's change handler is also attached only at the end of the method.
            _vatType = AddDropDownControl(lgDocLeft, Definition.Fields["VATType"],
                new VATTypes());
            _includeVATInCost = AddBooleanControl(lgDocLeft, Definition.Fields["IncludeVATInCost"], HorizontalAlignment.Left);

            // Changing the price type goes to PriceListType_EditValueChanged.
            _priceListType = AddDropDownControl(lgDocLeft, Definition.Fields["PriceType"],
                new PriceTypes(), horizontalAlignment: HorizontalAlignment.Left);
            _priceListType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(PriceListType_EditValueChanged, this).Handler;

            //Данные грида МТ-Листа
            _mtIncomeGrid = AddGrid(tabMtList, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);

            // The grid's row operations each have their own handler: add, delete, duplicate, the
            // dialog variants of add/duplicate/edit, drop-down clicks, moves up and down, and
            // button refresh.
            _mtIncomeGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTIncomeGrid_AddingRow, this).Handler;
            _mtIncomeGrid.DeletedRow += new SafeDocumentEventHandler<EventArgs>(MTIncomeGrid_DeletedRow, this).Handler;
            _mtIncomeGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTIncomeGrid_DuplicatingRow, this).Handler;
            _mtIncomeGrid.AddingRowWithDialog += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(MTIncomeGrid_AddingRowWithDialog, this).Handler;
            _mtIncomeGrid.DuplicatingRowWithDialog += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(MTIncomeGrid_DuplicatingRowWithDialog, this).Handler;
            _mtIncomeGrid.EditingRowWithDialog += new SafeDocumentEventHandler<DocumentGridEditingRowEventArgs>(MTIncomeGrid_EditingRowWithDialog, this).Handler;

            _mtIncomeGrid.BeforeAddNewDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTIncomeGrid_BeforeAddNewDropDown, this).Handler;
            _mtIncomeGrid.ClickDropDown += new SafeDocumentEventHandler<DocumentGridClickDropDownEventArgs>(MTIncomeGrid_ClickDropDown, this).Handler;
            _mtIncomeGrid.MovingRowUp += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTIncomeGrid_MovingRowUp, this).Handler;
            _mtIncomeGrid.MovingRowDown += new SafeDocumentEventHandler<DocumentGridMovingRowUpOrDownEventArgs>(MTIncomeGrid_MovingRowDown, this).Handler;
            _mtIncomeGrid.RefreshButtons += new SafeDocumentEventHandler<EventArgs>(MTIncomeGrid_RefreshButtons, this).Handler;

            // Toolbar buttons are added to the grid in this order: availability-and-turnover,
            // group addition, the optional latest-price split button, actual-quantities check, and
            // the two sale-price buttons when allowed.
            _viewAvailAndTurn = _mtIncomeGrid.AddButton(caption: QuataVik.SME.Trade.Common.Resources.AvailAndTurn, tooltip: QuataVik.SME.Trade.Common.Resources.AvailabilityAndTurn);
            _viewAvailAndTurn.Click += new SafeDocumentEventHandler<RoutedEventArgs>(ViewAvailAndTurn_Click, this).Handler;

            string filteredSearchAdd = QuataVik.SME.Trade.Common.Resources.GroupAddition;
            _filteredSearch = _mtIncomeGrid.AddButton(filteredSearchAdd, caption: filteredSearchAdd, tooltip: filteredSearchAdd);
            _filteredSearch.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FilteredSearch_Click, this).Handler;

            // The latest-purchase-price split button exists only when the parameters allow showing
            // goods cost. Otherwise _fillLatestPurchasePrices stays unassigned.
            if (ParametersExtensions.ShowGoodsCostInReportsAndDocs(QuataVik.SME.Core.UI.Settings.ParametersService))
            {
                // The popup items offer two scopes, all rows or only the current row. They use
                // SafeEventHandler without the document argument, unlike the split button's own
                // Click.
                var updateLatestPurchasePricesItem = new BarButtonItem { Content = QuataVik.SME.Trade.Common.Resources.UpdateLatestPurchasePrices };
                updateLatestPurchasePricesItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(UpdateLatestPurchasePrices_ItemClick).Handler;
                var updateCurrentRowLatestPurchasePricesItem = new BarButtonItem { Content = QuataVik.SME.Trade.Common.Resources.UpdateCurrentRowLatestPurchasePrices };
                updateCurrentRowLatestPurchasePricesItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(UpdateCurrentRowLatestPurchasePrices_ItemClick).Handler;

                _fillLatestPurchasePrices = _mtIncomeGrid.AddSplitButton(
                    imageURI: "",
                    tooltip: QuataVik.SME.Trade.Common.Resources.FillLatestPurchasePrices,
                    caption: QuataVik.SME.Trade.Common.Resources.FillLatestPurchasePrices,
                    
                    imgWidth: 16,
                    imgHeight: 16,
                    popupItems: new[] { updateLatestPurchasePricesItem, updateCurrentRowLatestPurchasePricesItem });
                _fillLatestPurchasePrices.Click += new SafeDocumentEventHandler<RoutedEventArgs>(FillLatestPurchasePrices_Click, this).Handler;
            }

            // The actual-quantities check button is 300 units wide and uses the checked-all icon.
            _actualQuantitiesCheck = _mtIncomeGrid.AddButton("cheked_all_16.svg", caption: QuataVik.SME.Trade.Common.Resources.ActualQuantitiesCheck, tooltip: QuataVik.SME.Trade.Common.Resources.ActualQuantitiesCheck, width: 300);

            // The fill-sale-prices and save-sale-prices buttons appear only when _isMTIncomeDoc is
            // false, matching the sale columns added further down under the same condition.
            if (!_isMTIncomeDoc)
            {
                _fillSalePrices = _mtIncomeGrid.AddButton("fill_down_16.svg", caption: QuataVik.SME.Trade.Common.Resources.SetSalePrices, tooltip: QuataVik.SME.Trade.Common.Resources.SetSalePrices, width: 180);
                _saveSalePrices = _mtIncomeGrid.AddButton(caption: QuataVik.SME.Trade.Common.Resources.SaveSalePrices, tooltip: QuataVik.SME.Trade.Common.Resources.SaveSalePrices, width: 180);
            }

            // The grid's view is kept in a field because cell edits, focus changes and editor
            // opening are all raised by the view, not by the grid.
            _mtIncomeTableView = _mtIncomeGrid.View;

            _mtIncomeTableView.CellValueChanged += new SafeDocumentEventHandler<CellValueChangedEventArgs>(MTIncomeTableView_CellValueChanged, this).Handler;

            // The focus handler wrapper is stored in a field, so the same Handler delegate can be
            // used again later, for example to detach it.
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTIncomeTableView_FocusedRowHandleChanged, this);
            _mtIncomeTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;

            _mtIncomeTableView.ShowingEditor += new SafeDocumentEventHandler<ShowingEditorEventArgs>(MTIncomeTableView_ShowingEditor, this).Handler;

            // Moving rows up and down is allowed; the moves are handled by
            // MTIncomeGrid_MovingRowUp and MTIncomeGrid_MovingRowDown.
            _mtIncomeGrid.AllowMoveUp = true;
            _mtIncomeGrid.AllowMoveDown = true;

            // The two conditions split VariancePercent at zero and put an icon only in that cell.
            // A value of 0 or -3 gets the accept icon, and 2.5 gets the warning icon.
            FormatCondition fcMax = new FormatCondition
            {
                Expression = "[VariancePercent] <= 0.0m",
                FieldName = "VariancePercent",
                ApplyToRow = false,
                Format = ConditionalFormattingHelper.CreateDevExFormat(new UserDefinedFormat { IconUri = "accept_16.svg" })
            };
            FormatCondition fcMin = new FormatCondition
            {
                Expression = "[VariancePercent] > 0.0m",
                FieldName = "VariancePercent",
                ApplyToRow = false,
                Format = ConditionalFormattingHelper.CreateDevExFormat(new UserDefinedFormat { IconUri = "warning_circle_16.svg" })
            };

            // Both conditions are added to the view. Because their ranges do not overlap, each
            // non-null value matches exactly one of them.
            _mtIncomeTableView.FormatConditions.Add(fcMax);
            _mtIncomeTableView.FormatConditions.Add(fcMin);

            // The row indicator column is 35 units wide.
            _mtIncomeGrid.AddRowIndicator(35);
            // The goods code column is a drop-down over all item types, 125 units wide.
            _codeCol = _mtIncomeGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"], new GoodsFilter(itemType: ItemTypesSE.All.Value), true, true, false);
            _codeCol.Width = 125;

            // The name is shown read-only, so it changes only through the code column.
            DocumentGridColumn nameCol = _mtIncomeGrid.AddStringColumn(Definition.Grids["MTList"].Columns["MTName"], true);
            nameCol.AllowEditing = DefaultBoolean.False;
            nameCol.Width = 225;

            // The unit is picked by code, and the unit brief beside it is read-only.
            _unitCodeCol = _mtIncomeGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["UnitCode"], new QntUnits(), false, true, false);
            var unitBriefCol = _mtIncomeGrid.AddStringColumn(Definition.Grids["MTList"].Columns["UnitBrief"], true);
            unitBriefCol.AllowEditing = DefaultBoolean.False;

            // Quantity is added with the same flags as the name and sum columns, unlike the price
            // columns, which use false as the first flag.
            _quantityCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Quantity"], true, true, false);

            // The last purchase price and variance columns are read-only. Their values are filled
            // by the code, and VariancePercent drives the icons set up above.
            _lastPurchasePriceCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["LastPurchasePrice"], false, true, false);
            _lastPurchasePriceCol.AllowEditing = DefaultBoolean.False;

            _variancePercentCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["VariancePercent"], false, true, false);
            _variancePercentCol.AllowEditing = DefaultBoolean.False;

            SetLastPurchasePricesAndVariancePercentToColumns(); // до этого метода столбец недоступен

            // The price, discount, discounted price and sum columns stay editable. Only the sum
            // column uses true as its first flag, as quantity does.
            _priceCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Price"], false, true, false);
            _discountCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Discount"], false, true, false);
            _discountPriceCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["DiscountPrice"], false, true, false);
            _summaCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["Summa"], true, true, false);

            // The extra-percent, sale-price and sale-sum columns exist only for the non-MTIncome
            // variant. Sale sum is read-only, which leaves extra percent and sale price as the
            // editable inputs.
            if (!_isMTIncomeDoc)
            {
                _extraPercentCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["ExtraPercent"], false, true, false);
                _salePriceCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SalePrice"], false, true, false);
                _saleSummaCol = _mtIncomeGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["SaleSumma"], true, true, false);
                _saleSummaCol.AllowEditing = DefaultBoolean.False;
            }

            // The VAT flag column is 45 units wide.
            _vatCol = _mtIncomeGrid.AddBooleanColumn(Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;

            // Each optional party column (use life, country, producer) is shown only if its
            // parameter allows it. ShowInColumnChooser copies Visible, so a hidden column cannot
            // be restored by the user from the column chooser.
            _useLifeCol = _mtIncomeGrid.AddDateColumn(Definition.Grids["MTList"].Columns["UseLife"], false);
            _useLifeCol.Visible = ParametersExtensions.ShowPartyUSEABLEDATE(QuataVik.SME.Core.UI.Settings.ParametersService);
            _useLifeCol.ShowInColumnChooser = _useLifeCol.Visible;
            _countryCol = _mtIncomeGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Country"], new Countries(), false, false, false);
            _countryCol.Visible = ParametersExtensions.ShowPartyCountry(QuataVik.SME.Core.UI.Settings.ParametersService);
            _countryCol.ShowInColumnChooser = _countryCol.Visible;
            _producerCol = _mtIncomeGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Producer"], new Producer(), false, false, false);
            // The producer column's width comes from SizeCalculator for a 5-character string.
            _producerCol.Width = SizeCalculator.WidthForString(5);
            _producerCol.Visible = ParametersExtensions.ShowPartyProducer(QuataVik.SME.Core.UI.Settings.ParametersService);
            _producerCol.ShowInColumnChooser = _producerCol.Visible;

            // Each property column gets its own PropertyList instance, so the two drop-downs do
            // not share one list object.
            var prop1 = new PropertyList("", false);
            var prop2 = new PropertyList("", false);
            _property1Col = _mtIncomeGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Property1Caption"], prop1, true, true);
            // Both property columns are sized for 25 characters and follow their own
            // ShowPartyProperty parameter, in the same way as the party columns above.
            _property1Col.Width = SizeCalculator.WidthForString(Convert.ToInt32(25));
            _property1Col.Visible = ParametersExtensions.ShowPartyProperty1(QuataVik.SME.Core.UI.Settings.ParametersService);
            _property1Col.ShowInColumnChooser = _property1Col.Visible;
            _property2Col = _mtIncomeGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["Property2Caption"], prop2, true, true);
            _property2Col.Width = SizeCalculator.WidthForString(Convert.ToInt32(25));
            _property2Col.Visible = ParametersExtensions.ShowPartyProperty2(QuataVik.SME.Core.UI.Settings.ParametersService);
            _property2Col.ShowInColumnChooser = _property2Col.Visible;

            // The row description is the last column added before the sorting and filtering loop.
            _rowDescCol = _mtIncomeGrid.AddStringColumn(Definition.Grids["MTList"].Columns["RowDescription"], true);

            // The loop covers only the columns that exist at this point. A column added after it
            // would not get sorting, filtering or the checked-list filter popup.
            foreach (GridColumn column in _mtIncomeGrid.Grid.Columns)
            {
                column.AllowSorting = DefaultBoolean.True;
                column.AllowColumnFiltering = DefaultBoolean.True;
                column.FilterPopupMode = FilterPopupMode.CheckedList;
            }

            // The specification list starts empty here; rows are added to it elsewhere.
            _mtIncomeList = new ObservableCollection<MTIncomeSpecificationRow>();

            // The last argument shows goods cost in the info panel only when the parameters allow
            // cost display and ShowLastPurchasePrices is off, so cost is not shown in both places.
            _infoDisplayControls = new InfoDisplayControls(this, DocumentTypeSE.MTIncome, false, true, true,
                ParametersExtensions.ShowGoodsCostInReportsAndDocs(QuataVik.SME.Core.UI.Settings.ParametersService) && !ShowLastPurchasePrices);
            // The info panel goes into the MtList tab below the grid. Its display, item name and
            // description parts are copied into fields for direct use.
            _infoDisplayControls.ConstructUI(tabMtList);
            _infoDisplay = _infoDisplayControls.InfoDisplay;
            _infoItemName = _infoDisplayControls.InfoItemName;
            _infoDescription = _infoDisplayControls.InfoDescription;
            // Collapsing the info panel goes to InfoDisplay_Collapsed.
            _infoDisplay.Collapsed += new SafeDocumentEventHandler<EventArgs>(InfoDisplay_Collapsed, this).Handler;

            //у второй группы должны простчитаться суммы по документу
            //для редактирование сумм НДС на покупателе
            _supplierContractContainer.DocSummaControl = _totalSumma;
            _supplierContractContainer.DocCurrCodeControl = _currCode;

            // The Additional tab collects the trust, mediator, machine, chief, allower and
            // response fields.
            LayoutGroup tabAdditional = AddTabbedGroup(_tabs, QuataVik.SME.Common.Resources.Additional, "Additional");

            _trust = AddStringControl(tabAdditional, Definition.Fields["Trust"]);

            _mediator = AddDropDownControl(tabAdditional, Definition.Fields["Mediator"],
                new Employees());

            _machine = AddStringControl(tabAdditional, Definition.Fields["Machine"]);
            _chief = AddStringControl(tabAdditional, Definition.Fields["Chief"]);

            // The allower and the responsible person use drop-down-with-comment controls over
            // employees, while the mediator uses a plain drop-down.
            _allower = AddDropDownCommentControl(tabAdditional, Definition.Fields["Allower"],
                new Employees());

            _response = AddDropDownCommentControl(tabAdditional, Definition.Fields["Response"],
                new Employees());
            // These three handlers (discount, storage, VAT type) are attached after every control
            // has been created. At this point every control field this method assigns has already
            // been set.
            _discountPercent.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DiscountPercent_EditValueChanged, this).Handler;
            _storage.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Storage_EditValueChanged, this).Handler;
            // The panel's collapsed state is restored from the value InfoDisplayControls keeps,
            // after the Collapsed handler has been attached.
            _infoDisplay.IsCollapsed = _infoDisplayControls.InfoPanelCollapsed;
            _vatType.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(VATType_EditValueChanged, this).Handler;

            // ChangeRowInfo is subscribed last; it receives row-info change notifications through
            // RowInfoChangeHandler.
            RowInfoChangeHandler += ChangeRowInfo;
        }
    }
}
