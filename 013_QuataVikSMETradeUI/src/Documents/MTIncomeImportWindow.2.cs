/*
 * Builds the whole layout of the import goods-receipt document window and attaches the class's
 * event handlers to the new controls. At the top are a header row (date, number, storage, optional
 * cost-calculation button) and a barcode/code entry row. Below them are three tabs: the general
 * page with the supplier and customs partner-contract groups, the goods page with currency, rate,
 * price type, totals, the specification grid and the info panel, and the additional page with
 * people fields. The build order matters: the date control must exist before the contract groups
 * that receive it, and every grid column must exist before the loop and the cell handlers that act
 * on all columns.
 */
#nullable disable
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using QuataVik.SME.Common;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Document;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevGridColumn = DevExpress.Xpf.Grid.GridColumn;
using QuataVik.SME.Core.UI.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
    {
        protected override void ConstructUI()
        {
            // The base layout is built first; everything below is appended after it.
            base.ConstructUI();
            // Both parameters are read before any control is built; the second one is also needed
            // further down, when the info panel's cost option is computed.
            _mTradeConstVAT = Settings.ParametersService.VAT();
            _showLastPurchasePrices = Settings.ParametersService.ShowLastPurchasePrices();

            // This first group, outside the tabs, holds the header row: date, number and the
            // optional cost button.
            var layoutGroupExt = AddLayoutGroup();
            _date = AddDateControl(layoutGroupExt, Definition.Fields["DocDate"], false);
            _date.Margin = new Thickness(0, 0, 10, 0);
            _date.EditValueChanged += Date_EditValueChanged;
            // The number field's extra button raises DocNum_MagicClick, and its tooltip offers the
            // next document numbers.
            _docNum = AddButtonEditControl(layoutGroupExt, Definition.Fields["DocNum"]);
            _docNum.AllowMagicButton = true;
            _docNum.MagicToolTip = CommonResources.DocNextNumbers;
            _docNum.MagicClick += DocNum_MagicClick;
            _docNum.EditValueChanged += DocNum_EditValueChanged;
            // Unlike the date and number controls, the storage dropdown is passed no layout group.
            _storage = AddDropDownControl(null, Definition.Fields["Storage"], new DropDown.Storages());
            _storage.EditValueChanged += Storage_EditValueChanged;

            // When the flag is false the cost-calculation button is never created, and _overHeads
            // stays unassigned by this method.
            if (_showCostCalculationReport)
            {
                _overHeads = AddButton(layoutGroupExt, null, TradeResources.GoodsCostCalculation, null);
                _overHeads.Click += OverHeads_Click;
            }

            // The second top group is the quick-entry row: a barcode box and a button that opens
            // code entry.
            var layoutGroupExt2 = AddLayoutGroup();
            // The F2 and F8 shown in these captions are only text here; the key handling lives in
            // BarCode_KeyDown and elsewhere.
            _barCode = AddStringControl(layoutGroupExt2, $"{CommonResources.BarCode} (F2)", false, 20);
            _barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;
            _barCode.KeyDown += BarCode_KeyDown;
            string TboxText = $"{TradeResources.cmdCodeEnter} (F8)";
            _codeEnter = AddButton(layoutGroupExt2, null, TboxText, null, TboxText, true, HorizontalAlignment.Left);
            _codeEnter.Click += OnCodeEnter_Click;

            _tabs = AddTabControl();

            var tabFirst = AddTabbedGroup(_tabs, CommonResources.General);

            #region Первая страница 

            var layoutGroup = AddLayoutGroup(tabFirst, LayoutGroupView.GroupBox, Orientation.Vertical);
            // _date is passed into the supplier group, so the date control must already exist at
            // this point; otherwise null would be passed.
            _supplierContractContainer = AddPartnerContractGroupControls(layoutGroup,
                (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date,
                null, null, null, true, true, false);
            // The partner code is made optional for both the supplier and the customs group, so a
            // document can be saved without either partner.
            _supplierContractContainer.PartnerCode.IsRequired = false;
            _supplierContractContainer.PartnerCodeEditValueChanged += PartnerCode_EditValueChanged;
            _supplierContractContainer.PartnerCodeEditAdditionalValueChanged += PartnerCode_EditAdditionalValueChanged;
            _supplierContractContainer.ContractCodeEditValueChanged += PartnerContractCode_EditValueChanged;

            var layoutGroup10 = AddLayoutGroup(tabFirst, LayoutGroupView.GroupBox, Orientation.Vertical);
            // The customs partner-contract group is built like the supplier one but has its own
            // handlers. The customs fee field sits in the same group box.
            _customContractContainer = AddPartnerContractGroupControls(layoutGroup10,
                (PartnerContractGroupDefinition)Definition.Fields["CustomContractContainer"], _date, null,null,null
                ,true, true, false
                );
            _customContractContainer.PartnerCodeEditValueChanged += CustomCode_EditValueChanged;
            _customContractContainer.PartnerCodeEditAdditionalValueChanged += CustomCode_EditAdditionalValueChanged;
            _customContractContainer.ContractCodeEditValueChanged += CustomContractCode_EditValueChanged;
            _customContractContainer.PartnerCode.IsRequired = false;

            _customFee = AddNumericControl(layoutGroup10, Definition.Fields["CustomFee"], true, HorizontalAlignment.Left);
            _customFee.EditValueChanged += CustomFee_EditValueChanged;

            _invoiceNumber = AddStringControl(tabFirst, Definition.Fields["InvoiceNumber"]);
            // Comment choices come from the cached list of standard comment captions; the combo
            // box still accepts free text only if AddComboBoxControl allows it.
            _comment = AddComboBoxControl(tabFirst, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());
            _owner = AddDropDownControl(tabFirst, Definition.Fields["Owner"],
                new UsersFilter());
            _owner.CodeWidth = 12;
            _owner.ShowComment = false;
            // The owner field is narrowed to its minimum code width and shows no comment text.
            _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;
            // The owner field is hidden only for non-admin users when the parameter that denies
            // access to other owners' documents is on. Collapsing the parent layout item hides the
            // caption as well as the editor.
            if (!Settings.LoginService.IsAdmin && Settings.ParametersService.DenyAccessToOtherOwnerDocs())
            {
                ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
            }
            #endregion

            #region Вторая страница
            var tabSecond = AddTabbedGroup(_tabs, TradeResources.MTLIST);
            // The index is taken right after this tab is added, so it points at the goods tab.
            // With the general tab at index 0, Count is 2 here and the stored index is 1.
            _priceListTabControlIndex = _tabs.Items.Count - 1;
            

            var layoutGroup1 = AddLayoutGroup(tabSecond, LayoutGroupView.GroupBox, Orientation.Horizontal);

            // Currency and document total share one row; the rate and customs duty share the next;
            // the price type and VAT total share the third.
            _currCode = AddDropDownControl(layoutGroup1, Definition.Fields["CurrCode"], new Currency(),
    false, true, HorizontalAlignment.Left);
            _currCode.EditValueChanged += CurrCode_EditValueChanged;
            _totalSumma = AddNumericControl(layoutGroup1, Definition.Fields["Summ"], true,
                HorizontalAlignment.Right);

            var layoutGroup3 = AddLayoutGroup(tabSecond, LayoutGroupView.GroupBox, Orientation.Horizontal);
            _currExChngRate = AddExchangeRateControl(layoutGroup3, Definition.Fields["ExchangeRate"]);
            _currExChngRate.EditValueChanged += CurrExChngRate_EditValueChanged;
            _customDuty = AddNumericControl(layoutGroup3, Definition.Fields["CustomDuty"], true,
                HorizontalAlignment.Right);

            var layoutGroup2 = AddLayoutGroup(tabSecond, LayoutGroupView.GroupBox, Orientation.Horizontal);
            _priceListType = AddDropDownControl(layoutGroup2, Definition.Fields["PriceType"],
                new PriceTypes(),
                true, true, HorizontalAlignment.Left);
            _priceListType.EditValueChanged += PriceListType_EditValueChanged;
            _vatSumma = AddNumericControl(layoutGroup2, Definition.Fields["SummVAT"], true,
                HorizontalAlignment.Right);

            // The specification grid is required, so the document needs at least one row. Its rows
            // can be moved up and down by the user.
            _mtIncomeImportGrid = AddGrid(tabSecond, Definition.Grids["MTList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
            
            _viewAvailAndTurn = _mtIncomeImportGrid.AddButton(null, TradeResources.AvailAndTurn,
                 TradeResources.AvailabilityAndTurn);
            _viewAvailAndTurn.Click += ViewAvailAndTurn_Click;

            _filteredSearch = _mtIncomeImportGrid.AddButton(TradeResources.GroupAddition,
                TradeResources.GroupAddition, "");
            _filteredSearch.Click += FilteredSearch_Click;


            _actualQuantitiesCheck = _mtIncomeImportGrid.AddButton("cheked_all_16.svg", TradeResources.ActualQuantitiesCheck,
                TradeResources.ActualQuantitiesCheck, 300);
            _actualQuantitiesCheck.Click += ActualQuantitiesCheck_Click;

            _mtIncomeImportGrid.Name = "MTIncomeImportGrid";
            _mtIncomeImportGrid.IsRequired = true;
            _mtIncomeImportGrid.AllowMoveUp = true;
            _mtIncomeImportGrid.AllowMoveDown = true;
            _mtIncomeImportTableView = _mtIncomeImportGrid.View;
            // The two conditions split VariancePercent at zero, so every non-null value gets
            // exactly one icon, in the cell only. For example, -2.5 and 0.0 show the accept icon,
            // and 3.1 shows the warning circle.
            _mtIncomeImportTableView.FormatConditions.Add(new FormatCondition()
            {
                FieldName = "VariancePercent",
                Expression = "[VariancePercent] <= 0.0m",
                ApplyToRow = false,
                Format = ConditionalFormattingHelper.CreateDevExFormat(new UserDefinedFormat() { IconUri = QuataVik.SME.Core.UI.Constants.ImageURIs.Accept16 }),
            });

            _mtIncomeImportTableView.FormatConditions.Add(new FormatCondition()
            {
                FieldName = "VariancePercent",
                Expression = "[VariancePercent] > 0.0m",
                ApplyToRow = false,
                Format = ConditionalFormattingHelper.CreateDevExFormat(new UserDefinedFormat()
                { 
                    IconUri = QuataVik.SME.Core.UI.Constants.ImageURIs.WarningCircle16
                })
            });

            _mtIncomeImportGrid.AddRowIndicator(35);
            // The code column's lookup is filtered to items of the goods type only.
            _codeCol = _mtIncomeImportGrid.AddDropDownColumn(Definition.Grids["MTList"].Columns["MTCode"],
            new GoodsFilter(true, ItemTypesSE.Goods.Value), true);
            _codeCol.Width = 125;

            _nameCol = _mtIncomeImportGrid.AddStringColumn(
                Definition.Grids["MTList"].Columns["MTName"]);
            _nameCol.AllowEditing = DefaultBoolean.True;
            _nameCol.Width = 225;

            _unitCodeCol = _mtIncomeImportGrid.AddDropDownColumn(
                Definition.Grids["MTList"].Columns["UnitCode"],
                new MTQntUnits());
            _unitBriefCol = _mtIncomeImportGrid.AddStringColumn(
                Definition.Grids["MTList"].Columns["UnitBrief"], true);
            _unitBriefCol.AllowEditing = DefaultBoolean.True;

            _quantityCol =
                _mtIncomeImportGrid.AddNumberColumn(
                    Definition.Grids["MTList"].Columns["Quantity"]);

            _lastPurchasePriceCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["LastPurchasePrice"]);
            _variancePercentCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["VariancePercent"]);
            // This call comes right after the last purchase price and variance columns are
            // assigned.
            SetLastPurchasePricesAndVariancePercentColumns();

            _priceCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["Price"]);

            _summaCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["Summa"]);
            _customSummaCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["CustomSumma"]);
            _customPercentCol = _mtIncomeImportGrid.AddNumberColumn(Definition.Grids["MTList"].Columns["CustomPercent"]);
            _customDutyCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["CustomDuty"]);
            _vatCol = _mtIncomeImportGrid.AddBooleanColumn(
                Definition.Grids["MTList"].Columns["VAT"]);
            _vatCol.Width = 45;

            _vatSummaCol = _mtIncomeImportGrid.AddNumberColumn(
                Definition.Grids["MTList"].Columns["VATSumma"]);

            _useLifeCol = _mtIncomeImportGrid.AddDateColumn(
                Definition.Grids["MTList"].Columns["UseLife"]);
            // Each optional batch column (shelf life, country, producer, properties) is shown only
            // when its parameter is on. ShowInColumnChooser copies that value, so a hidden column
            // cannot be brought back from the column chooser.
            _useLifeCol.Visible = Settings.ParametersService.ShowPartyUSEABLEDATE();
            _useLifeCol.ShowInColumnChooser = _useLifeCol.Visible;

            _countryCol = _mtIncomeImportGrid.AddDropDownColumn(
                Definition.Grids["MTList"].Columns["Country"],
                new DropDown.Countries());
            _countryCol.Visible = Settings.ParametersService.ShowPartyCountry();
            _countryCol.ShowInColumnChooser = _countryCol.Visible;

            _producerCol = _mtIncomeImportGrid.AddDropDownColumn(
                Definition.Grids["MTList"].Columns["Producer"],
                new DropDown.Producer());
            _producerCol.Width = SizeCalculator.WidthForString(5);
            _producerCol.Visible = Settings.ParametersService.ShowPartyProducer();
            _producerCol.ShowInColumnChooser = _producerCol.Visible;

            // A single PropertyList instance serves as the lookup for both property columns.
            var propertyList = new PropertyList();
            _property1Col = _mtIncomeImportGrid.AddDropDownCommentColumn(Definition.Grids["MTList"].Columns["Property1Caption"], propertyList, 50, true, GlyphKind.More);

            // Both property columns set IsOwnProcessingClickDropDown. The grid's ClickDropDown
            // event is routed to MTIncomeImportGrid_ClickDropDown further down.
            _property1Col.IsOwnProcessingClickDropDown = true;
            _property1Col.Width = SizeCalculator.WidthForString(25);
            _property1Col.Visible = Settings.ParametersService.ShowPartyProperty1();
            _property1Col.ShowInColumnChooser = _property1Col.Visible;

            _property2Col = _mtIncomeImportGrid.AddDropDownCommentColumn(
                Definition.Grids["MTList"].Columns["Property2Caption"],
                propertyList, 50, true, GlyphKind.More);
            _property2Col.IsOwnProcessingClickDropDown = true;
            _property2Col.Width = SizeCalculator.WidthForString(25);
            _property2Col.Visible = Settings.ParametersService.ShowPartyProperty2();
            _property2Col.ShowInColumnChooser = _property2Col.Visible;

            _rowDescCol = _mtIncomeImportGrid.AddStringColumn(
                Definition.Grids["MTList"].Columns["RowDescription"]);


            // The loop runs after the last column is added, so it reaches every column. Sorting
            // and filtering are turned off, which leaves row order to the move up/down commands
            // enabled above.
            foreach (var column in _mtIncomeImportGrid.Grid.Columns)
            {
                column.AllowSorting = DefaultBoolean.False;
                column.AllowColumnFiltering = DefaultBoolean.False;
                column.FilterPopupMode = FilterPopupMode.Excel;
            }

            // The row collection is created here, after the grid is built. All row-level grid
            // commands, both plain and dialog-based, are routed to this class's handlers.
            _mtIncomeImportList = new ObservableCollection<MTIncomeImportSpecificationRow>();
            _mtIncomeImportGrid.AddingRow += MTIncomeImportGrid_AddingRow;
            _mtIncomeImportGrid.DeletingRow += MTIncomeImportGrid_DeletedRow;
            _mtIncomeImportGrid.DuplicatingRow += MTIncomeImportGrid_DuplicatingRow;
            _mtIncomeImportGrid.MovingRowUp += MTIncomeImportGrid_MovingRowUp;
            _mtIncomeImportGrid.MovingRowDown += MTIncomeImportGrid_MovingRowDown;
            _mtIncomeImportGrid.RefreshButtons += MTIncomeImportGrid_RefreshButtons;
            _mtIncomeImportGrid.ClickDropDown += MTIncomeImportGrid_ClickDropDown;
            _mtIncomeImportGrid.AddingRowWithDialog += MTIncomeImportGrid_AddingRowWithDialog;
            _mtIncomeImportGrid.DuplicatingRowWithDialog += MTIncomeImportGrid_DuplicatingRowWithDialog;
            _mtIncomeImportGrid.EditingRowWithDialog += MTIncomeImportGrid_EditingRowWithDialog;
            // Goods cost is shown in the info panel only when the cost-display parameter is on and
            // last purchase prices are off. For example, with ShowGoodsCostInReportsAndDocs true
            // and _showLastPurchasePrices true, the argument is false.
            _infoDisplayControls = new InfoDisplayControls(this,DocumentTypeSE.MTIncomeImport, false, true, true, Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && !_showLastPurchasePrices, true, false);
            _infoDisplayControls.ConstructUI(tabSecond);
            // The panel and the item-name control are cached in fields. The Collapsed handler is
            // attached before the panel's collapsed state is restored at the end of the method.
            _infoDisplay = _infoDisplayControls.InfoDisplay;
            _infoDisplay.Collapsed += InfoDisplay_Collapsed;
            _infoItemName = _infoDisplayControls.InfoItemName;

            // The totals and currency controls exist only now, so the links to the contract groups
            // are set here. The supplier group gets both the document total and the currency; the
            // customs group gets only the currency.
            _supplierContractContainer.DocSummaControl = _totalSumma;
            _supplierContractContainer.DocCurrCodeControl = _currCode;
            _customContractContainer.DocCurrCodeControl = _currCode;

            #endregion

            #region Третья страница

            var tabForth = AddTabbedGroup(_tabs, CommonResources.Additional);

            // The additional tab holds power-of-attorney text, the mediator, vehicle and chief,
            // and the approving and responsible employees.
            _trust = AddStringControl(tabForth, Definition.Fields["Trust"]);

            // The mediator, allower and response fields each get their own new Employees lookup,
            // created with the same false argument.
            _mediator = AddDropDownControl(tabForth, Definition.Fields["Mediator"],
                new DropDown.Employees(false));

            _machine = AddStringControl(tabForth, Definition.Fields["Machine"]);

            _chief = AddStringControl(tabForth, Definition.Fields["Chief"]);
            _allower = AddDropDownCommentControl(tabForth, Definition.Fields["Allower"],
                new DropDown.Employees(false));
            _response = AddDropDownCommentControl(tabForth, Definition.Fields["Response"],
                new DropDown.Employees(false));
            
            #endregion

            // Cell and focus handlers are attached last, after the grid's columns and rows are set
            // up.
            _mtIncomeImportTableView.CellValueChanged += MTIncomeImportTableView_CellValueChanged;
            // The focused-row handler is wrapped in SafeDocumentEventHandler, and the wrapper's
            // Handler is the delegate that gets subscribed. The wrapper is kept in a field, not in
            // a local.
            _focusedRowHandleChangedEvent = new SafeDocumentEventHandler<FocusedRowHandleChangedEventArgs>(MTIncomeImportTableView_FocusedRowHandleChanged, this);
            _mtIncomeImportTableView.FocusedRowHandleChanged += _focusedRowHandleChangedEvent.Handler;
            _mtIncomeImportTableView.ShowingEditor += MTIncomeImportTableView_ShowingEditor;
            // The panel's collapsed state is restored after the Collapsed handler is attached, so
            // if this assignment raises Collapsed, InfoDisplay_Collapsed will see it.
            _infoDisplay.IsCollapsed = _infoDisplayControls.InfoPanelCollapsed;
            // Row info changes raised by the document go to ChangeRowInfo, which is subscribed as
            // the last step of construction.
            RowInfoChange += ChangeRowInfo;
        }
    }
}
