/*
 * Edits a goods document through a header form and a materials grid whose rows live in
 * _mtIncomeRemList, a list of observable MTIncomeRemSpecificationRow objects. LoadDataToControls
 * copies them in from PO.MTList, and FillDocument copies them back out along with the _maxRowID
 * counter. Rows arrive by typed code, barcode or scanner, a goods browser, group search or row
 * dialogs; rows created in this window take their RowID from _maxRowID. Cell edits keep each row's
 * price, sum, VAT, currency and sale amounts in step, using a rate fetched for the document date.
 * PO.CreateType decides which columns and total fields are built at all.
 */
namespace QuataVik.SME.Trade.UI.Documents;

using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.OtherWindows;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static QuataVik.SME.Core.UI.Settings;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

[DocumentWindow(24)]
public partial class MTIncomeRemWindow : TradeDocumentWindow<MTIncomeRem>
{
    /// <summary>
    /// PO.CreateType values of the retail variant (no purchase prices or totals) and the storno
    /// variant (no sale prices). The numbers are a guess: no file gives the stored values.
    /// </summary>
    public const short CreateTypeRetail = 2;
    public const short CreateTypeStorno = 3;
    /// <summary>
    /// Header storage. Its Code becomes the Storage of rows added through AddingRow, group addition
    /// and FillMTIncGridRow. A change to it is checked against the user's storage access in
    /// Storage_EditValueChanged.
    /// </summary>
    public DropDownControl _storage;
    TextEditExt _barCode;
    System.Windows.Controls.Button _codeEnter;
    BarEditItemExt _viewAvailAndTurn;
    PartnerContractGroupControls _supplierContractContainer;
    ComboBoxEditExt _comment;
    DropDownControl _owner;
    /// <summary>
    /// Grid over _mtIncomeRemList. Its row handles are used directly as list indexes when rows are
    /// moved, which holds only while the grid is neither sorted nor filtered.
    /// </summary>
    public DocumentGridControl _mtIncomeRemGrid;
    DevExpress.Xpf.Grid.TableView _mtIncomeRemTableView;
    BarEditItemExt _filteredSearch;
    /// <summary>
    /// Backing list for the grid and the only list FillDocument reads, so its order is the saved
    /// row order. It is created in ConstructUI but bound as ItemsSource only in LoadDataToControls.
    /// </summary>
    public ObservableCollection<MTIncomeRemSpecificationRow> _mtIncomeRemList;
    /// <summary>
    /// Column references are compared against e.Column in the grid handlers. The price, VAT,
    /// currency and party-attribute columns are created only when PO.CreateType is not the retail
    /// value. The sale columns are created only when it is not the storno value. Otherwise these
    /// fields stay null.
    /// </summary>
    DocumentGridColumn _storageCol, _codeCol, _unitCodeCol, _quantityCol, _priceCol,
        _summaCol, _vatCol, _vatPriceCol, _vatSummaCol, _currPriceCol, _currSummaCol, _salePriceCol,
        _saleSummaCol, _useLifeCol, _countryCol, _producerCol, _property1Col, _property2Col;
    /// <summary>
    /// Header totals filled by CalcSummAndSummVAT. Like the purchase-price columns, they are
    /// created only outside the retail CreateType and are null in that mode.
    /// </summary>
    PopupCalcEditExt _totalSumma, _vatSumma, _currSumma;
    #region Перечисления

    /// <summary>
    /// Holds the general and materials tabs. Code entry and scanning switch it to the materials tab
    /// so the added row is in view.
    /// </summary>
    DXTabControl _tabs;
    /// <summary>
    /// Taken as Items.Count - 1 right after the materials tab is added, so it stays correct only
    /// while no tab is inserted before that one.
    /// </summary>
    int _priceListTabControlIndex; // Индекс закладки Материалы
    /// <summary>
    /// Next RowID to hand out. Each new row takes the current value and the counter then
    /// increments, so deleting rows never frees an ID for reuse. It is loaded from PO.MaxRowID,
    /// reset to 0 in OnNewAfterSave and stored back in FillDocument. Example: with the counter at
    /// 5, scanning two new goods gives RowIDs 5 and 6 and leaves the counter at 7.
    /// </summary>
    public int _maxRowID;

    /// <summary>
    /// Разрешить провести документ если в перечне есть материал с ценой 0 или же с процентом скидки/наценки равным 100%
    /// </summary>
    bool _allowPurchaseWith0PriceOr100Percent;
    #endregion
    #region ВСПОМОГАТЕЛЬНЫЕ МЕТОДЫ
    /// <summary>
    /// Default and minimum window sizes handed to the base window; the materials grid stretches to
    /// use the space.
    /// </summary>
    protected override double WidthValue => 1090;

    protected override double HeightValue => 600;

    protected override double MinWidthValue => 700;

    protected override double MinHeightValue => 250;

    /// <summary>
    /// Printing is offered for saved documents and also for a new, still unsaved one.
    /// </summary>
    protected override bool AllowPrint() => true;
    protected override bool AllowPrintOnNew() => true;
    /// <summary>
    /// Rate and base of the parameter currency at the document date, read by UpdateCurrPriceSumma
    /// as VATPrice * base / rate. Both start at 1, so while ChangedCurrCodeOrDate has loaded no
    /// rate, the currency price equals the VAT price.
    /// </summary>
    public decimal _docCurrExChngRate = 1;
    public decimal _docCurrExChngBase = 1;
    /// <summary>
    /// Created only in AddItemsToRibbon. LoadDataToControls, SetReportBarButtonsProperties,
    /// OnNewAfterSave, AddToolbarItems and SetReportBarButtonsEnable all dereference these buttons,
    /// so that method must have run before any of them.
    /// </summary>
    private ReportBarButtonItem _barButtonJumpTo;
    private ReportBarButtonItem _barButtonGoodsOperationsJournal;
    private ReportBarButtonItem _barButtonGoodsRetailOperationJournal;
    /// <summary>
    /// Drop-down containers are created with the window. This lets AddItemsToRibbon pass them by
    /// ref to AddInBarSubItem and lets AddToolbarItems put the journals container on the toolbar.
    /// </summary>
    BarSubItem _barSubItemActions = new BarSubItem();
    BarSubItem _barSubItemJournals = new BarSubItem();

    /// <summary>
    /// Builds all controls once. Which columns and total fields exist depends on PO.CreateType, so
    /// PO must already be set when this runs. The grid and table-view events wired here drive all
    /// later row arithmetic.
    /// </summary>
    protected override void ConstructUI()
    {
        base.ConstructUI();
        LayoutGroupExt groupOne = AddLayoutGroup();
        // A date change only warns on an invalid value. Exchange rates are refetched in OnNew and
        // LoadDataToControls, not on every date edit.
        _date = AddDateControl(groupOne, Definition.Fields["DocDate"]);
        _date.Margin = new System.Windows.Thickness(0, 0, 10, 0);
        _date.EditValueChanged += new DateEditControl.EditValueChangedEventHandler(Date_EditValueChanged);
        _docNum = AddButtonEditControl(groupOne, Definition.Fields["DocNum"], 1);
        _docNum.AllowMagicButton = true;
        _docNum.MagicToolTip = CommonResources.DocNextNumbers;
        _docNum.MagicClick += new ButtonEditExt.MagicClickEventHandler(DocNum_MagicClick);
        _docNum.EditValueChanged += new EditValueChangedEventHandler(DocNum_EditValueChanged);
        // Header storage drop-down, added without a layout group. Its code is copied into new
        // rows, and its change handler may roll the value back.
        _storage = AddDropDownControl(null, Definition.Fields["Storage"], new Storages(null, null));
        _storage.EditValueChanged += new DropDownControl.EditValueChangedEventHandler(Storage_EditValueChanged);

        LayoutGroupExt barCodeGroup = AddLayoutGroup();
        // The 20-character limit matches the length check in CodeEnter_Click. Pressing Enter in
        // this box runs ScannerAdd through BarCode_KeyDown.
        _barCode = AddStringControl(barCodeGroup, CommonResources.BarCode + " (F2)", false, length: 20, dataItemName: "Barcode");
        _barCode.NullText = TradeResources.BarCodeAndCodeInputNullText;
        _barCode.KeyDown += new KeyEventHandler(BarCode_KeyDown);
        string sEnter = TradeResources.cmdCodeEnter + " (F8)";
        // This button and F8 both reach CodeEnter_Click, which treats the box's text as a material
        // code rather than a barcode.
        _codeEnter = AddButton(barCodeGroup, "", sEnter, "", sEnter, true);
        _codeEnter.Click += new RoutedEventHandler(OnCodeEnter_Click);

        _tabs = AddTabControl();
        var generalGroup = AddTabbedGroup(_tabs, CommonResources.General, "generalGroup");
        // Supplier and contract block linked to the date control. OnNew may fill its partner code
        // with the default supplier, and ViewAvailAndTurn_Click passes that code on.
        _supplierContractContainer = AddPartnerContractGroupControls(generalGroup, (PartnerContractGroupDefinition)Definition.Fields["PartnerContractGroup"], _date, null, null);
        // The comment box offers the cached standard comments as ready choices.
        _comment = AddComboBoxControl(generalGroup, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList());
        // The owner holds a user name. OnNew and OnNewAfterSave set it to the logged-in user.
        _owner = AddDropDownControl(generalGroup, Definition.Fields["Owner"], new UsersFilter());
        _owner.CodeWidth = 12;
        _owner.ShowComment = false;
        _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

        // Скроем для наглядности поле Владелец.
        if (!TradeSettings.LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
        {
            ((LayoutItemWithRequired)_owner.Parent).Visibility = System.Windows.Visibility.Collapsed;
        }
        var mtListGroup = AddTabbedGroup(_tabs, TradeResources.MTLIST, "mtListGroup");

        // Must run right after the materials tab is added so that Count - 1 is that tab's index.
        _priceListTabControlIndex = _tabs.Items.Count - 1;
        // The retail CreateType gets no total fields, matching its missing purchase-price columns.
        // CalcSummAndSummVAT and SetControlsReadonly skip the totals with the same test.
        if (PO.CreateType != CreateTypeRetail.ToString())
        {
            _totalSumma = AddNumericControl(mtListGroup, Definition.Fields["Summ"], true);
            _vatSumma = AddNumericControl(mtListGroup, Definition.Fields["SummVAT"], true);
            _currSumma = AddNumericControl(mtListGroup, Definition.Fields["SummaCurr"], true);
            ((LayoutItemWithRequired)_currSumma.Parent).Label = $"{CommonResources.TotalSum} ({TradeSettings.ParametersService.MTCurr()} )";
        }
        _mtIncomeRemGrid = AddGrid(mtListGroup, TradeResources.MTLIST, HorizontalAlignment.Stretch, VerticalAlignment.Stretch);
        _mtIncomeRemGrid.Name = "MTIncomeRemGrid";
        // Enabled by report permissions in MTIncomeRemGrid_RefreshButtons; opens the availability
        // window for the current row or for no row.
        _viewAvailAndTurn = _mtIncomeRemGrid.AddButton(null, TradeResources.AvailAndTurn, TradeResources.AvailabilityAndTurn
            , width: 140);
        _viewAvailAndTurn.Click += new BarEditItemExt.RoutedEventHandler(ViewAvailAndTurn_Click);
        // Group addition opens a filtered search whose basket rows are appended by
        // BE_FilteredSearch_Click.
        _filteredSearch = _mtIncomeRemGrid.AddButton(null, TradeResources.GroupAddition, TradeResources.GroupAddition, width: 140);
        _filteredSearch.Click += new BarEditItemExt.RoutedEventHandler(BE_FilteredSearch_Click);
        // Moves reorder _mtIncomeRemList directly, and FillDocument saves that order.
        _mtIncomeRemGrid.AllowMoveUp = true; _mtIncomeRemGrid.AllowMoveDown = true;
        _mtIncomeRemGrid.IsRequired = true;

        _mtIncomeRemTableView = _mtIncomeRemGrid.View;
        _mtIncomeRemGrid.AddRowIndicator(50);

        // These handlers keep _mtIncomeRemList, _maxRowID and the header totals in step with grid
        // actions. The plain add and duplicate handlers hand out RowIDs themselves. The dialog
        // handlers only advance the counter by the count the dialog reports.
        _mtIncomeRemGrid.AddingRow += new DocumentGridControl.AddingRowEventHandler(MTIncomeRemGrid_AddingRow);
        _mtIncomeRemGrid.DeletedRow += new DocumentGridControl.DeletedRowEventHandler(MTIncomeRemGrid_DeletedRow);
        _mtIncomeRemGrid.MovingRowUp += new DocumentGridControl.MovingRowUpEventHandler(MTIncomeRemGrid_MovingRowUp);
        _mtIncomeRemGrid.MovingRowDown += new DocumentGridControl.MovingRowDownEventHandler(MTIncomeRemGrid_MovingRowDown);
        _mtIncomeRemGrid.DuplicatingRow += new DocumentGridControl.DuplicatingRowEventHandler(MTIncomeRemGrid_DuplicatingRow);
        _mtIncomeRemGrid.AddingRowWithDialog += new DocumentGridControl.AddingRowWithDialogEventHandler(MTIncomeRemGrid_AddingRowWithDialog);
        _mtIncomeRemGrid.DuplicatingRowWithDialog += new DocumentGridControl.DuplicatingRowWithDialogEventHandler(MTIncomeRemGrid_DuplicatingRowWithDialog);
        _mtIncomeRemGrid.EditingRowWithDialog += new DocumentGridControl.EditingRowWithDialogEventHandler(MTIncomeRemGrid_EditingRowWithDialog);
        _mtIncomeRemGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(MTIncomeRemGrid_ClickDropDown);
        _mtIncomeRemGrid.RefreshButtons += new DocumentGridControl.RefreshButtonsEventHandler(MTIncomeRemGrid_RefreshButtons);
        _storageCol = _mtIncomeRemGrid.AddDropDownColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Storage)], new Storages(null, null));
        // Goods code column. ClickDropDown opens its own browser for this column, and the code
        // branch of CellValueChanged fills the rest of the row from the material cache.
        _codeCol = _mtIncomeRemGrid.AddDropDownColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.MTCode)],
            new GoodsFilter(true
            , ((ItemTypesSE)ItemTypesSE.Goods).Value, "", true, "", true, ""));
        _codeCol.Width = new GridColumnWidth(125);
        // The name comes from the material and is not editable here; OnMTCodeChanged refills it
        // whenever the code changes.
        var nameCol = _mtIncomeRemGrid.AddStringColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.MTName)], true);
        nameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        nameCol.Width = new GridColumnWidth(225);
        // The unit list starts with an empty material code. The focused row's material replaces it
        // in ChangeColumnAdditonalView and in the code branch of CellValueChanged.
        _unitCodeCol = _mtIncomeRemGrid.AddDropDownColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.UnitCode)],
            new MTQntUnits("", false));

        var briefCol = _mtIncomeRemGrid.AddStringColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.UnitBrief)], true);
        briefCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

        // Quantity edits rebuild every sum of the row from its price in CellValueChanged.
        _quantityCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Quantity)]);
        // Purchase price, sum, VAT and currency columns exist only outside the retail CreateType.
        if (PO.CreateType != CreateTypeRetail.ToString())
        {
            _priceCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
            [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Price)]);
            _summaCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Summa)], true);
            // VAT flag column. Toggling it rebuilds VATPrice from Price in UpdateVATPrice.
            _vatCol = _mtIncomeRemGrid.AddBooleanColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.VAT)]);
            _vatCol.Width = new GridColumnWidth(45);
            _vatPriceCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.VATPrice)]);
            _vatSummaCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.VATSumma)], true);
            _currPriceCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.CurrPrice)]);
            // Currency columns are headed with the parameter currency code, the one
            // ChangedCurrCodeOrDate fetches rates for.
            _currPriceCol.Header = CommonResources.Price + $" ({TradeSettings.ParametersService.MTCurr()})";
            _currSummaCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.CurrSumma)], true);
            _currSummaCol.Header = CommonResources.Summa + $" ({TradeSettings.ParametersService.MTCurr()})";
        }

        // Sale columns exist except in the storno CreateType. ShowingEditor still blocks them for
        // rows whose storage is not a cached retail storage.
        if (PO.CreateType != CreateTypeStorno.ToString())
        {
            _salePriceCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.SalePrice)]);
            _saleSummaCol = _mtIncomeRemGrid.AddNumberColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.SaleSumma)]);
        }

        if (PO.CreateType != CreateTypeRetail.ToString())
        {
            // Each party attribute column is shown only when its parameter enables it.
            // ShowInColumnChooser follows Visible, so a user cannot bring back a column the
            // parameters hide.
            _useLifeCol = _mtIncomeRemGrid.AddDateColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.UseLife)]);
            _useLifeCol.Visible = TradeSettings.ParametersService.ShowPartyUSEABLEDATE();
            _useLifeCol.ShowInColumnChooser = _useLifeCol.Visible;
            _countryCol = _mtIncomeRemGrid.AddDropDownColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Country)], new Countries());
            _countryCol.Visible = TradeSettings.ParametersService.ShowPartyCountry();
            _countryCol.ShowInColumnChooser = _countryCol.Visible;
            _producerCol = _mtIncomeRemGrid.AddDropDownColumn(Definition.Grids[nameof(MTIncomeRem.MTList)].Columns
                [nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Producer)], new Producer());
            _producerCol.Width = new(SizeCalculator.WidthForString(5));
            _producerCol.Visible = TradeSettings.ParametersService.ShowPartyProducer();
            _producerCol.ShowInColumnChooser = _producerCol.Visible; 
            // One empty PropertyList serves both property columns until a material is chosen. The
            // code branch of CellValueChanged then gives each column a list built from that
            // material's Property1 or Property2.
            var dw = new PropertyList("");
            _property1Col = _mtIncomeRemGrid.AddDropDownCommentColumn(Definition.Grids
                [nameof(MTIncomeRem.MTList)].Columns[nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Property1Caption)], dw);
            // The cell is not typed into. ClickDropDown opens the list, stores the chosen value in
            // Property1 or Property2 and puts the matching caption into this cell.
            _property1Col.IsOwnProcessingClickDropDown = true;
            _property1Col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _property1Col.Width = new(SizeCalculator.WidthForString(25));
            _property1Col.Visible = TradeSettings.ParametersService.ShowPartyProperty1();
            _property1Col.ShowInColumnChooser = _property1Col.Visible;
            _property2Col = _mtIncomeRemGrid.AddDropDownCommentColumn(Definition.Grids
                [nameof(MTIncomeRem.MTList)].Columns[nameof(MTIncomeRem.MTIncomeRemSpecificationRow.Property2Caption)], dw);
            _property2Col.IsOwnProcessingClickDropDown = true;
            _property2Col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            _property2Col.Width = new(SizeCalculator.WidthForString(25));
            _property2Col.Visible = TradeSettings.ParametersService.ShowPartyProperty2();
            _property2Col.ShowInColumnChooser = _property2Col.Visible;
        }

        // Every column built for the current CreateType gets sorting and checked-list filtering.
        // Once either is in use, the move handlers refuse to move rows.
        foreach (DevExpress.Xpf.Grid.GridColumn col in _mtIncomeRemGrid.Grid.Columns)
        {
            col.AllowSorting = DevExpress.Utils.DefaultBoolean.True;
            col.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
            col.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.CheckedList;
        }
        // Filled from PO.MTList and bound to the grid in LoadDataToControls.
        _mtIncomeRemList = new ObservableCollection<MTIncomeRemSpecificationRow>();
        // CellValueChanged does the row arithmetic, FocusedRowHandleChanged rebinds the unit list,
        // and ShowingEditor blocks cells that do not apply to a row.
        this._mtIncomeRemTableView.CellValueChanged += new CellValueChangedEventHandler(MTIncomeRemTableView_CellValueChanged);
        this._mtIncomeRemTableView.FocusedRowHandleChanged += new FocusedRowHandleChangedEventHandler(MTIncomeRemTableView_FocusedRowHandleChangedEventArgs);
        this._mtIncomeRemTableView.ShowingEditor += new ShowingEditorEventHandler(MTIncomeRemTableView_ShowingEditor);
    }

    public MTIncomeRemWindow() 
        : base()
    {
    }

    public MTIncomeRemWindow(MTIncomeRem doc) 
        : base(doc)
    {
    }

    /// <summary>
    /// Prepares a new document with today's date, the current user as owner and the currency rate
    /// for that date. The Copy view skips the default storage and supplier.
    /// </summary>
    protected override void OnNew()
    {
        base.OnNew();
        // The date is set before ChangedCurrCodeOrDate, which reads it to fetch the rate.
        _date.EditValue = HostingEnvironment.CurrentDate;
        _owner.Code = TradeSettings.LoginService.UserName;
        ChangedCurrCodeOrDate();
        //Не при импорте.
        if (_viewMode != WindowViewMode.Copy)
        {
            //заполняем дефолтными значениями склад и поставщика из параметров.
            string sDefaultStorage = Trade.Common.Parameters.ParametersExtensions.DefaultStorage(TradeSettings.ParametersService);
            // A default storage is applied only if the server confirms the user may use it;
            // otherwise the field stays empty.
            if (!string.IsNullOrWhiteSpace(sDefaultStorage))
            {
                var sCV = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(sDefaultStorage);
                if (sCV)
                {
                    _storage.Code = sDefaultStorage;
                }
            }
            string sDefaultSupplier = Trade.Common.Parameters.ParametersExtensions.DefaultSupplier(TradeSettings.ParametersService);
            if (!string.IsNullOrWhiteSpace(sDefaultSupplier))
            {
                // The default partner must be in the cache and marked as a supplier; any other
                // code is ignored without a message.
                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(sDefaultSupplier);
                if(partner != null && partner.Supplier)
                    _supplierContractContainer.PartnerCode.Code = sDefaultSupplier;
            }
        }
    }

    /// <summary>
    /// After a new document is saved, the window starts the next one empty. Rows are cleared, the
    /// RowID counter goes back to 0, the totals are recomputed to zero, the owner is reset, and the
    /// jump button is disabled.
    /// </summary>
    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();
        _mtIncomeRemList.Clear();
        _maxRowID = 0;
        CalcSummAndSummVAT();
        _owner.Code = TradeSettings.LoginService.UserName;
        _barButtonJumpTo.IsEnabled = false;
    }

    /// <summary>
    /// In edit mode, focus goes to the document number and the supplier's debt block is
    /// recalculated.
    /// </summary>
    protected override void OnEdit()
    {
        base.OnEdit();
        _setFocusOnActivation = _docNum;
        _supplierContractContainer.CalculatePartDebtRem(false);
    }

    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        _mtIncomeRemList.Clear();

        // Each stored row becomes an observable grid row bound to this window, which gives its
        // validators access to PO.CreateType.
        foreach (MTIncomeRem.MTIncomeRemSpecificationRow row in PO.MTList)
        {
            // Property order matters because the row's change hooks react to assignments. Quantity
            // comes before Price and Summa so OnPriceChanged and OnSummaChanged use the loaded
            // quantity. MTName and UnitBrief come after MTCode and UnitCode so the stored texts
            // replace those the hooks fetch from the cache. Example: Quantity 4 and Price 2.5 give
            // Summa 10, and the stored Summa 10 then leaves Price at 2.5.
            MTIncomeRemSpecificationRow gridRow = new MTIncomeRemSpecificationRow(this)
            {
                Storage = row.Storage,
                MTCode = row.MTCode,
                RowNum = row.RowNum,
                RowID = row.RowID,
                MTID = row.MTID,
                UnitCode = row.UnitCode,
                Quantity = row.Quantity,
                Price = row.Price,
                Summa = row.Summa,
                CurrPrice = row.CurrPrice,
                CurrSumma = row.CurrSumma,
                SalePrice = row.SalePrice,
                SaleSumma = row.SaleSumma,
                VATCodeForConvert = row.VATCodeForConvert,
                VAT = row.VAT,
                VATPrice = row.VATPrice,
                VATSumma = row.VATSumma,
                UseLife = row.UseLife,
                Country = row.Country,
                Producer = row.Producer,
                Property1 = row.Property1,
                Property2 = row.Property2,
                MTName = row.MTName,
                FullName = row.FullName,
                UnitBrief = row.UnitBrief,
                ProducerCaption = row.ProducerCaption,
                Property1Caption = row.Property1Caption,
                Property2Caption = row.Property2Caption
            };
            _mtIncomeRemList.Add(gridRow);
        }
        // The total stops being required when the parameter allows zero prices or when any loaded
        // row already has a zero Summa. For example, one row with Price 0 turns the flag on for
        // that document.
        _allowPurchaseWith0PriceOr100Percent = TradeSettings.ParametersService.AllowPurchaseWith0PriceOr100Percent()
            || _mtIncomeRemList.Any(row => row.Summa == 0);
        _totalSumma.IsRequired = !_allowPurchaseWith0PriceOr100Percent;
        // New rows continue numbering after the stored counter instead of restarting at 0.
        _maxRowID = PO.MaxRowID;
        _mtIncomeRemGrid.ItemsSource = _mtIncomeRemList;
        /*этп выполнияется для импортируемых документов, т.к. в них не заполняются заголовки. 
                 Актуально и для перехода из др. документов. 
               */
        if (_viewMode != WindowViewMode.Edit)
            ChangedCurrCodeOrDate();

        //Операции по задолженности поставщику.
        _supplierContractContainer.ValueChangedForLoadDoc();

        // Jump target is the all-documents journal for this document's type and date, with this
        // document selected. SetReportBarButtonsProperties sets the same values again.
        _barButtonJumpTo.PropertyWithValues = 
        [
            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
        ];
    }
    /// <summary>
    /// Adds the jump button and the journals drop-down, both created in AddItemsToRibbon, to the
    /// toolbar.
    /// </summary>
    protected override void AddToolbarItems()
    {
        base.AddToolbarItems();
        Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
        Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
    }
    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();
        CreateRibbonPageGroupActions();
        CreateRibbonPageGroupReports();

        // The jump button opens the all-documents journal and sits in the actions group under
        // _barSubItemActions.
        _barButtonJumpTo = new ReportBarButtonItem(
            (short)DataProviderTypeSE.AllDocumentsJournal,
            false,
            QuataVik.SME.Common.Resources.JumpTo,
            glyph: "doc_JumpTo_16.svg",
            largeGlyph: "doc_JumpTo_32.svg"
        );
        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

        // The journals drop-down shows only its icons. Its two buttons open the goods operations
        // reports, filtered in SetReportBarButtonsProperties to this document's ISN.
        _barSubItemJournals.Content = "";
        _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
        _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");
        _barButtonGoodsOperationsJournal = new ReportBarButtonItem(
            (short)DataProviderTypeSE.GoodsRepOperations,
            false,
            TradeResources.MTOperations,
            glyph: "report_16.svg",
            largeGlyph: "report_32.svg"
        );
        _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(
            (short)DataProviderTypeSE.MatRepOperationsRetail,
            false,
            TradeResources.MTOperationsRetail,
            glyph: "report_16.svg",
            largeGlyph: "report_32.svg"
        );
        _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
    }

    /// <summary>
    /// Refreshes report parameters from the current PO. The two journals receive the same ISN and
    /// extra caption, and the jump button receives type, date range and ISN.
    /// </summary>
    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();

        _barButtonJumpTo.PropertyWithValues =
        [
            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
        ];
        _barButtonGoodsOperationsJournal.PropertyWithValues =
        [
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
            new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
        ];
        _barButtonGoodsRetailOperationJournal.PropertyWithValues =
        [
            new PropertyWithValue("DocISN", PO.ISN.ToString()),
            new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption())
        ];
    }
    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();
        // In delete mode the base class settles read-only state and nothing here is overridden.
        if (_viewMode == WindowViewMode.Delete) return;
        // Outside the retail CreateType, the totals are read-only because they are sums of the
        // rows.
        if (PO.CreateType != CreateTypeRetail.ToString())
        {
            _totalSumma.IsReadOnly = true;
            _vatSumma.IsReadOnly = true;
            _currSumma.IsReadOnly = true;
        }
        // An opened document in Edit view locks the date, storage, code entry and grid unless its
        // state is Draft or Deleted. Example: a Draft document stays editable, while any other
        // state gives isReadOnly true. New and Copy views always get false.
        var allowEditOpened = State == DocumentStateSE.Draft.Value || State == DocumentStateSE.Deleted.Value;
        var isReadOnly = _viewMode == WindowViewMode.Edit && !allowEditOpened;
        _date.IsReadOnly = isReadOnly;
        _storage.IsReadOnly = isReadOnly;
        _barCode.IsReadOnly = isReadOnly;
        _codeEnter.IsEnabled = !isReadOnly;
        _mtIncomeRemGrid.IsReadOnly = isReadOnly;
    }

    /// <summary>
    /// After a delete, the header totals drop by the removed row's sums.
    /// </summary>
    private void MTIncomeRemGrid_DeletedRow(object sender, EventArgs e)
    {
        CalcSummAndSummVAT();
        _mtIncomeRemGrid.Grid.RefreshData();
    }
    /// <summary>
    /// The new empty row takes the header storage and the next RowID. e.RowNumber reports its list
    /// index, always the last, back to the grid.
    /// </summary>
    private void MTIncomeRemGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
    {
        _mtIncomeRemList.Add(new MTIncomeRemSpecificationRow(this)
        {
            Storage = _storage.Code,
            RowID = _maxRowID
        });
        _maxRowID++;
        e.RowNumber = _mtIncomeRemList.Count - 1;
    }
    private void MTIncomeRemGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
    {
        // Only a row under a valid handle is duplicated; otherwise nothing changes.
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
        if (row != null)
        {
            MTIncomeRemSpecificationRow newRow = new MTIncomeRemSpecificationRow(this);
            row.Clone(newRow);
            // After Clone, the new row gets its own RowID. The copy goes to the end of the list,
            // not next to its source.
            newRow.RowID = _maxRowID;
            _mtIncomeRemList.Add(newRow);
            _maxRowID++;
            e.NewRowNumber = _mtIncomeRemList.Count - 1;
            _mtIncomeRemGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }
    }
    private void MTIncomeRemGrid_MovingRowUp(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
    {
        // Row handles stand in for list indexes, which holds only when no sort is applied and
        // every list row is visible; otherwise the move is refused with an ASException.
        if (_mtIncomeRemGrid.Grid.SortInfo.Count > 0 || _mtIncomeRemTableView.Grid.VisibleRowCount != _mtIncomeRemList.Count)
        {
            throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
        }
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
        if (row != null)
        {
            // Remove and reinsert at the neighbouring index, so the row swaps places with the one
            // above.
            _mtIncomeRemList.RemoveAt(e.RowHandle);
            _mtIncomeRemList.Insert(e.RowHandle - 1, row);
        }
        _mtIncomeRemGrid.Grid.RefreshData();
    }
    private void MTIncomeRemGrid_MovingRowDown(object sender, DocumentGridMovingRowUpOrDownEventArgs e)
    {
        if (_mtIncomeRemGrid.Grid.SortInfo.Count > 0 || _mtIncomeRemTableView.Grid.VisibleRowCount != _mtIncomeRemList.Count)
        {
            throw new ASException(QuataVik.SME.Common.Resources.NotAllowRowMoveInSortedGrid);
        }
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
        if (row != null)
        {
            // Same swap, with the row below.
            _mtIncomeRemList.RemoveAt(e.RowHandle);
            _mtIncomeRemList.Insert(e.RowHandle + 1, row);
        }
        _mtIncomeRemGrid.Grid.RefreshData();
    }
    /// <summary>
    /// The dialog works on this window and reports how many rows it added. The counter advances by
    /// that count, and the grid and totals refresh only when something was added.
    /// </summary>
    private void MTIncomeRemGrid_AddingRowWithDialog(object sender, DocumentGridAddingRowEventArgs e)
    {
        MTIncomeRemRowAddEditDialog dialog = new MTIncomeRemRowAddEditDialog(DialogWindowMode.NewMode, this);
        dialog.Invoke();
        int addedRows = dialog.AddedRows;
        if (addedRows != 0)
        {
            _maxRowID += addedRows;
            _mtIncomeRemGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }
    }

    /// <summary>
    /// Like adding with a dialog, but the dialog starts from the selected row.
    /// </summary>
    private void MTIncomeRemGrid_DuplicatingRowWithDialog(object sender, DocumentGridDuplicatingRowEventArgs e)
    {
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
        if (row != null)
        {
            MTIncomeRemRowAddEditDialog dialog = new MTIncomeRemRowAddEditDialog(DialogWindowMode.NewMode, this, row);
            dialog.Invoke();
            int addedRows = dialog.AddedRows;
            if (addedRows != 0)
            {
                _maxRowID += addedRows;
                _mtIncomeRemGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
        }
    }
    /// <summary>
    /// The dialog opens in view mode when the grid forbids edits. e.RowEdited passes the dialog's
    /// result back, and the totals change only after an accepted edit.
    /// </summary>
    private void MTIncomeRemGrid_EditingRowWithDialog(object sender, DocumentGridEditingRowEventArgs e)
    {
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
        if (row != null)
        {
            MTIncomeRemRowAddEditDialog dialog = new MTIncomeRemRowAddEditDialog(e.AllowEdit ? DialogWindowMode.EditMode : DialogWindowMode.ViewMode
                , this, row);
            e.RowEdited = Convert.ToBoolean(dialog.Invoke());
            if (e.AllowEdit && e.RowEdited)
            {
                _mtIncomeRemGrid.Grid.RefreshData();
                CalcSummAndSummVAT();
            }
        }
    }
    /// <summary>
    /// Handles only the code and property columns; any other column goes straight to the refresh.
    /// Errors go to the common handler.
    /// </summary>
    private void MTIncomeRemGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
    {
        try
        {
            MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
            if (e.Column == _codeCol)
            {
                // The browser opens at the cell's position with the current value looked up.
                // e.NewValue is set only when a row is confirmed.
                GoodsFilter dataView = new GoodsFilter(true, "1", "", true
                , "", true, "");
                ModalBrowser dropDownDialog = new ModalBrowser(dataView)
                {
                    LookUpValue = e.Value,
                    Owner = e.Owner,
                    Left = e.Left,
                    Top = e.Top
                };
                if (dropDownDialog.Show())
                {
                    e.NewValue = dataView.ValueMember(dropDownDialog.SelectedRowIndex);
                }
            }
            else if (e.Column == _property1Col || e.Column == _property2Col)
            {
                if (row == null)//если строка не выделена, делать ничего не надо.
                    return;
                // A material missing from the cache, or lacking the property of the clicked
                // column, opens nothing and skips the refresh.
                MaterialCacheRow good = (MaterialCacheRow)TradeSettings.TradeCacheService.Material.GetItem(row.MTCode, true);
                if (good != null)
                {
                    if (string.IsNullOrWhiteSpace(good.Property1) && e.Column == _property1Col)
                        return;
                    if (string.IsNullOrWhiteSpace(good.Property2) && e.Column == _property2Col)
                        return;
                    // The list holds the values of the material's own property. e.NewValue
                    // receives the chosen caption for the cell, while Property1 or Property2 keeps
                    // the value code checked by ValidateProperty1 or ValidateProperty2.
                    PropertyList dataView = new PropertyList(e.Column == _property1Col ? good.Property1 : good.Property2);
                    ModalBrowser dropDownDialog = new ModalBrowser(dataView, false)
                    {
                        Owner = e.Owner,
                        Left = e.Left,
                        Top = e.Top
                    };

                    if (dropDownDialog.Show())
                    {
                        e.NewValue = dataView.CommentMember(dropDownDialog.SelectedRowIndex);
                        if (e.Column == _property1Col)
                            row.Property1 = dataView.ValueMember(dropDownDialog.SelectedRowIndex);
                        else
                            row.Property2 = dataView.ValueMember(dropDownDialog.SelectedRowIndex);
                    }
                }
                else
                    return; 
            }
            _mtIncomeRemGrid.Grid.RefreshData();
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }
    }
    /// <summary>
    /// Central recalculation after a cell edit. oldValue keeps the previous cell text so a refused
    /// storage can be restored. Each branch updates the fields that depend on the edited one.
    /// Afterwards, the grid and header totals are refreshed.
    /// </summary>
    private void MTIncomeRemTableView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(e.RowHandle);
        if (row == null) return;
        string oldValue = "";
        if (e.OldValue != null)
        {
            oldValue = e.OldValue.ToString();
        }
        if (e.Column == _codeCol)
        {
            try
            {
                // A cleared code resets the row to an empty line. MTID -1 is the row's default
                // meaning no material.
                if (e.Value == null)
                {
                    row.MTID = -1;
                    row.MTName = "";
                    row.UnitCode = "";
                    row.UnitBrief = "";
                    row.Quantity = 0;
                    row.Summa = 0;
                    row.Price = 0;
                    row.Country = "";
                    row.Producer = "";
                    row.Property1 = "";
                    row.Property2 = "";
                    row.Property1Caption = "";
                    row.Property2Caption = "";
                }
                else
                {
                    // Choosing a material fills its ID, name, unit, VAT flag, country and producer
                    // from the cache. It clears property values picked for the previous material
                    // and rebuilds the unit and property lists for it. A blank code is thrown so
                    // it ends in the catch below.
                    string materialCode = e.Value.ToString();
                    if (!string.IsNullOrWhiteSpace(materialCode))
                    {
                        MaterialCacheRow material = (MaterialCacheRow)TradeSettings.TradeCacheService.Material.GetItem(materialCode, true);
                        row.MTID = material.Id;
                        row.MTName = material.Caption;
                        row.UnitCode = material.Unit;
                        row.UnitBrief = material.UnitRow.Brief;
                        _unitCodeCol.DataView = new MTQntUnits(material.MTCode, false);
                        row.VAT = material.VAT;
                        row.Country = material.Country;
                        row.Producer = material.Producer;
                        row.Property1 = "";
                        row.Property2 = "";
                        row.Property1Caption = "";
                        row.Property2Caption = "";
                        _property1Col.DataView = new PropertyList(material.Property1);
                        _property2Col.DataView = new PropertyList(material.Property2);
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure while loading the material resets the row like a cleared code and
                // also clears VAT. The error is shown only when a non-blank code was entered, so
                // emptying the cell stays silent.
                row.MTName = "";
                row.MTID = -1;
                row.UnitCode = "";
                row.UnitBrief = "";
                row.Quantity = 0;
                row.Summa = 0;
                row.Price = 0;
                row.VAT = false;
                row.Country = "";
                row.Producer = "";
                row.Property1 = "";
                row.Property2 = "";
                row.Property1Caption = "";
                row.Property2Caption = "";
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    Settings.ErrorHandler(exception);
                }
            }
        }
        else if (e.Column == _storageCol)
        {
            // A storage the user may not use is refused with a warning and the cell goes back to
            // its old text. A usable but non-retail or uncached storage zeroes the sale price and
            // sum, the same rule ShowingEditor and ValidateSaleSumma apply.
            if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                bool CV = TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(e.Value.ToString());
                if (!CV)
                {
                    MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, TradeSettings.LoginService.UserName, e.Value.ToString()), ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
                    row.Storage = oldValue;
                }
                else 
                {
                    var storage = TradeSettings.TradeCacheService.Storage.GetItem(e.Value.ToString(), false);
                    if (storage == null || !storage.Retail)
                    {
                        row.SalePrice = 0;
                        row.SaleSumma = 0;
                    }
                }

            }
        }
        else if (e.Column == _unitCodeCol)
        {
            try
            {
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(e.Value.ToString(), true);
                    if (unit != null)
                    {
                        row.UnitCode = e.Value.ToString();
                        row.UnitBrief = unit.Brief;
                        // Conversion needs a known old unit. PriceHelper.GetPriceForUnit rescales
                        // Price, VATPrice, CurrPrice and SalePrice from the old unit to the new
                        // one for this material, and each sum is rebuilt from its price and the
                        // unchanged quantity. When the old unit is blank or not cached, as after a
                        // material change, the prices stay as they are.
                        string oldUnitCode = oldValue;
                        /* row.UnitCode может быть равным null, если мы поменяли товар в выделенной строке документа. 
                                                   В этом случае мы обнуляем код выбранной единицы измерения.
                                                   Логично, что мы не будем заново рачитывать цену.
                                                 */
                        if (TradeSettings.TradeCacheService.QntUnit.GetItem(oldUnitCode) != null)
                        {
                            //Бежим на кэш и вытаскиваем старую Единицу измерения тоже. Если она есть, то произведем перерасчет, иначе - нет.
                            row.Price = PriceHelper.GetPriceForUnit(oldUnitCode, row.UnitCode, row.Price, row.MTCode);
                            // Setting Price already rebuilt Summa in OnPriceChanged. This
                            // assignment uses the same formula and leaves Summa matching the
                            // converted price.
                            row.Summa = (row.Price * row.Quantity).RoundAs(2);
                            row.VATPrice = PriceHelper.GetPriceForUnit(oldUnitCode, row.UnitCode, row.VATPrice, row.MTCode);
                            UpdateVATSumm(row);

                            row.CurrPrice = PriceHelper.GetPriceForUnit(oldUnitCode, row.UnitCode, row.CurrPrice, row.MTCode);
                            UpdateCurrSumm(row);

                            row.SalePrice = PriceHelper.GetPriceForUnit(oldUnitCode, row.UnitCode, row.SalePrice, row.MTCode);
                            UpdateSaleSumm(row);
                        }
                    }
                    else
                    {
                        // An unknown unit code only clears the short name; the code itself stays
                        // in the cell.
                        row.UnitBrief = "";
                    }
                }
                else
                {
                    row.UnitBrief = "";
                }
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(exception);
            }
        }
        else if (e.Column == _quantityCol)
        {
            // Summa becomes the new quantity times Price, then the VAT, currency and sale sums
            // follow their own prices. Example: Price 12.5 with quantity 4 gives Summa 50, and
            // VATPrice 15 gives VATSumma 60.
            row.Summa = (Convert.ToDecimal(e.Value) * row.Price).RoundAs(2);
            UpdateVAT_Curr_Sale_Summs(row);
        }
        else if (e.Column == _priceCol)
        {
            // Summa is rebuilt from the new price. The VAT price is then rebuilt from it, which in
            // turn rebuilds the VAT sum and the currency amounts.
            row.Summa = (Convert.ToDecimal(e.Value) * row.Quantity).RoundAs(2);
            UpdateVATPrice(row);
        }
        else if (e.Column == _summaCol && row.Quantity != 0)
        {
            // With a non-zero quantity, the sum is divided back into a price. Example: Summa 30
            // over quantity 4 gives Price 7.5, after which the VAT and currency amounts follow.
            row.Price = (Convert.ToDecimal(e.Value) / row.Quantity).RoundAs(2);
            UpdateVATPrice(row);
        }
        else if (e.Column == _vatCol)
        {
            // Toggling VAT rebuilds VATPrice from Price, adding the VAT rate or not.
            UpdateVATPrice(row);
        }
        else if (e.Column == _vatPriceCol)
        {
            // A hand-edited VAT price rebuilds its sum and the currency amounts and leaves Price
            // untouched.
            UpdateVATSumm(row);
            UpdateCurrPriceSumma(row);
        }
        else if (e.Column == _vatSummaCol && row.Quantity != 0)
        {
            // The VAT sum is divided back into a VAT price; for example, 90 over quantity 6 gives
            // 15. The currency amounts then follow.
            row.VATPrice = (Convert.ToDecimal(e.Value) / row.Quantity).RoundAs(2);
            UpdateCurrPriceSumma(row);
        }
        else if (e.Column == _currPriceCol)
        {
            UpdateCurrSumm(row);
        }
        else if (e.Column == _currSummaCol && row.Quantity != 0)
        {
            // The currency sum yields only a currency price; no VAT or purchase price is derived
            // from it.
            row.CurrPrice = (Convert.ToDecimal(e.Value) / row.Quantity).RoundAs(2);
        }
        else if (e.Column == _salePriceCol)
        {
            // A sale price edit rebuilds only the sale sum.
            UpdateSaleSumm(row);
        }
        else if (e.Column == _saleSummaCol && row.Quantity != 0)
        {
            // The sale sum is divided back into a sale price; for example, 100 over quantity 8
            // gives 12.5.
            row.SalePrice = (Convert.ToDecimal(e.Value) / row.Quantity).RoundAs(2);
        }
        // The refresh shows values set on the row object. The totals then pick up any changed
        // Summa, VATSumma or CurrSumma.
        _mtIncomeRemGrid.Grid.RefreshData();
        CalcSummAndSummVAT();
    }
    private void MTIncomeRemTableView_FocusedRowHandleChangedEventArgs(object sender, FocusedRowHandleChangedEventArgs e)
    {
        int rowHandle = _mtIncomeRemTableView.FocusedRowHandle;
        // Each focus change rebinds the unit column's list to one built for the focused row's
        // material code.
        MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemGrid.Grid.GetRow(rowHandle);
        if (row != null)
        {
            ChangeColumnAdditonalView(row.MTCode);
        }
    }
    private void ChangeColumnAdditonalView(string MTCode)
    {
        _unitCodeCol.DataView = new MTQntUnits(MTCode, false);
    }
    /// <summary>
    /// Cancels editing of cells that do not apply to the row. Outside retail, a property column
    /// opens only when the row's material is cached and has that property. Sale price and sum open
    /// only when the row's storage is cached and marked retail.
    /// </summary>
    private void MTIncomeRemTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
    {
        if (e.Row != null)
        {
            if (PO.CreateType != CreateTypeRetail.ToString())
            {
                if ((_property1Col.Visible && e.Column == _property1Col)
                    || (_property2Col.Visible && e.Column == _property2Col))
                {
                    MTIncomeRemSpecificationRow gridRow = (MTIncomeRemSpecificationRow)e.Row;
                    MaterialCacheRow good = (MaterialCacheRow)TradeSettings.TradeCacheService.Material.GetItem(gridRow.MTCode, false);
                    if (good != null)
                    {
                        if ((string.IsNullOrWhiteSpace(good.Property1) && e.Column == _property1Col)
                            || (string.IsNullOrWhiteSpace(good.Property2) && e.Column == _property2Col))
                            e.Cancel = true;
                    }
                    else
                        e.Cancel = true;
                }
            }
                
                if (e.Column == _salePriceCol || e.Column == _saleSummaCol)
                {
                    MTIncomeRemSpecificationRow gridRow = (MTIncomeRemSpecificationRow)e.Row;
                    var storage = TradeSettings.TradeCacheService.Storage.GetItem(gridRow.Storage, false);
                    if (storage == null || !storage.Retail)
                    {
                        e.Cancel = true;
                    }
                }
           
        }
    }
    /// <summary>
    /// After a quantity change, rebuilds the VAT, currency and sale sums from their prices.
    /// </summary>
    private void UpdateVAT_Curr_Sale_Summs(MTIncomeRemSpecificationRow MTIncGridRow)
    {
        UpdateVATSumm(MTIncGridRow);
        UpdateCurrSumm(MTIncGridRow);
        UpdateSaleSumm(MTIncGridRow);
    }
    private void UpdateVATSumm(MTIncomeRemSpecificationRow MTIncGridRow)
    {
        // Each sum is its price times Quantity, passed through RoundAs(2); for example, VATPrice
        // 15 times Quantity 4 gives 60.
        MTIncGridRow.VATSumma = (MTIncGridRow.VATPrice * MTIncGridRow.Quantity).RoundAs(2);
    }
    private void UpdateCurrSumm(MTIncomeRemSpecificationRow MTIncGridRow)
    {
        MTIncGridRow.CurrSumma = (MTIncGridRow.CurrPrice * MTIncGridRow.Quantity).RoundAs(2);
    }
    private void UpdateSaleSumm(MTIncomeRemSpecificationRow MTIncGridRow)
    {
        MTIncGridRow.SaleSumma = (MTIncGridRow.SalePrice * MTIncGridRow.Quantity).RoundAs(2);
    }
    /// <summary>
    /// Установка цены с НДС в таблице материалов
    /// </summary>
    private void UpdateVATPrice(MTIncomeRemSpecificationRow MTIncGridRow)
    {
        if (MTIncGridRow.VAT)
        {
            // With VAT on, VATPrice is Price times (100 + rate) / 100; for example, Price 100 and
            // a rate of 20 give 120. Without VAT it equals Price. The VAT sum and currency amounts
            // are then rebuilt from the new VAT price.
            MTIncGridRow.VATPrice = (MTIncGridRow.Price * (100 + TradeSettings.ParametersService.VAT()) / 100).RoundAs(2);
        }
        else
        {
            MTIncGridRow.VATPrice = MTIncGridRow.Price;
        }
        UpdateVATSumm(MTIncGridRow);
        UpdateCurrPriceSumma(MTIncGridRow);
    }
    private void UpdateCurrPriceSumma(MTIncomeRemSpecificationRow MTIncGridRow)
    {
        //Если выбрана не AMD, то нужно посчитать еще и валютные суммы. При этом курс берется, как и для документов - на дату докумета.
        if (_docCurrExChngRate != 0)
        {
            // The currency price is the VAT price converted at the document's rate, VATPrice *
            // base / rate; for example, 1200 * 1 / 400 gives 3. A zero rate skips the conversion
            // and leaves the old currency amounts in place.
            MTIncGridRow.CurrPrice = (MTIncGridRow.VATPrice * _docCurrExChngBase / _docCurrExChngRate).RoundAs(2);
            UpdateCurrSumm(MTIncGridRow);
        }
    }

    /// <summary>
    /// Расчет сумм и сумм с НДС
    /// </summary>
    private void CalcSummAndSummVAT()
    {
        // Header totals are plain sums over all rows; for example, Summa 10 and 25.5 give 35.5.
        // The retail CreateType has no total fields, so nothing is summed.
        if (PO.CreateType != CreateTypeRetail.ToString())
        {
            decimal sum = 0, currSum = 0, vatSum = 0;
            foreach (MTIncomeRemSpecificationRow row in _mtIncomeRemList)
            {
                sum += row.Summa;
                currSum += row.CurrSumma;
                vatSum += row.VATSumma;
            }
            _totalSumma.EditValue = sum;
            _currSumma.EditValue = currSum;
            _vatSumma.EditValue = vatSum;
        }
    }
    private void ChangedCurrCodeOrDate()
    {
        // The rate is fetched only when a parameter currency is set and differs from "AMD".
        // Otherwise rate and base keep their last values, which are 1 and 1 when nothing was ever
        // loaded.
        if (!string.IsNullOrWhiteSpace(TradeSettings.ParametersService.MTCurr())
            && !TradeSettings.ParametersService.MTCurr().Equals("AMD"))
        {
            try
            {
                // The date must validate first. An invalid date raises an ASException into the
                // catch, and the old rate stays.
                if (_date.DoValidate())
                {
                    ExchangeRate ER = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(TradeSettings.ParametersService.MTCurr(), _date.EditValue.Value);
                    _docCurrExChngRate = ER.Rate;
                    _docCurrExChngBase = ER.Base;
                }
                else
                {
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
            }
            catch (Exception exception)
            {
                // Errors are shown only while the document is being loaded into the controls. At
                // other times a failed fetch is dropped without a message.
                if (this.IsLoadingDataToControls)
                {
                    Settings.ErrorHandler(exception);
                }
            }
        }
    }
    #endregion
    protected override void OnF8()
    {
        // F8 and the code-entry button share CodeEnter_Click.
        CodeEnter_Click();
    }
    private void OnCodeEnter_Click(object sender, RoutedEventArgs e)
    {
        CodeEnter_Click();
    }
    private void CodeEnter_Click()
    {
        // A disabled button also blocks F8, for example on a locked Edit view.
        if (_codeEnter == null || !_codeEnter.IsEnabled)
            return;
        _barCode.DoValidate();
        try
        {
            string materialCode = _barCode.Text.Trim();
            // With a blank box, the user picks a goods item in a browser, which first needs a
            // valid document date. Cancelling clears the box and returns focus to it.
            if (string.IsNullOrWhiteSpace(materialCode))
            {
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    ControlsHelper.SetFocus(_date);
                    throw new Exception(CommonResources.ValidateEmptyDate);
                }
                GoodsFilter dataView = new GoodsFilter(true, ((ItemTypesSE)ItemTypesSE.Goods).Value, "", false, "", true, "");
                ModalBrowser browser = new ModalBrowser(dataView)
                {
                    Owner = this,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                if (browser.Show())
                {
                    materialCode = dataView.ValueMember(browser.SelectedRowIndex);
                }
                else
                {
                    _barCode.Text = "";
                    ControlsHelper.SetFocus(_barCode);
                    return;
                }
            }
            // Codes longer than 20 characters are refused, the same limit set on the barcode box.
            if (materialCode.Length > 20)
            {
                throw new ASException(string.Format(TradeResources.ErrMTCodeLen, 20, materialCode));
            }
            MaterialCacheRow goodsRow = (MaterialCacheRow)TradeSettings.TradeCacheService.Material.GetItem(materialCode);
            // Unknown codes and service items cannot be added. Focus returns to the box before the
            // error is raised.
            if (goodsRow == null || goodsRow.Type == GoodsTypesSE.Service.Value)
            {
                ControlsHelper.SetFocus(_barCode);
                throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, materialCode));
            }

            // AddMTToList merges into a matching row or appends a new one, depending on the
            // ScannerMode parameter. Afterwards, the materials tab is shown, the box is cleared
            // and the totals are refreshed.
            AddMTToList(goodsRow);

            if (_tabs.SelectedIndex != _priceListTabControlIndex)
            {
                _tabs.SelectedContainer = _tabs.Items[_priceListTabControlIndex];
            }
            _barCode.Text = "";
            CalcSummAndSummVAT();
            if (PO.CreateType != CreateTypeRetail.ToString())
            {
                // Runs validation on the VAT total, which exists only outside retail.
                _vatSumma.DoValidate();
            }
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }
    }

    private void BE_FilteredSearch_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // The search lists goods by group and fills a basket of MTIncomeRemFilteredSearchList
            // rows bound to this window.
            FilteredSearch viewModel = new FilteredSearch() 
            { 
                FilterDataView = new GoodsGroups(true, false),
                SearchDataView = new GoodsFilter(true, ((ItemTypesSE)ItemTypesSE.Goods).Value, "", false, "", true, ""),
                ResultsList = new MTIncomeRemFilteredSearchList(this)
            };
            FilteredSearchWindow wnd = new FilteredSearchWindow(viewModel, this, false);
            // ShowDialog returns a nullable result, and only true adds rows.
            if (wnd.ShowDialog().Value)
            {
                // Each basket row is appended with its accumulated quantity, gets the header
                // storage and takes the next RowID. Unlike code entry, basket rows are never
                // merged with existing rows.
                foreach (MTIncomeRemSpecificationRow row in wnd.BasketResult)
                {
                    row.Storage = _storage.Code;
                    row.RowID = _maxRowID;
                    _mtIncomeRemList.Add(row);
                    _maxRowID++;
                }
                _mtIncomeRemGrid.Grid.RefreshData();
            }
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }        
    }
    private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // With a current row, the window narrows to that material and unit. Without one, it
            // passes MTID -1 and empty codes for the header storage and supplier.
            MTIncomeRemSpecificationRow row = (MTIncomeRemSpecificationRow)_mtIncomeRemTableView.Grid.CurrentItem;
            if (row != null)
            {
                MTAvailAndTurnWindow MTAvailAndTurnWindow = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode
                    , this, _storage.Code, _supplierContractContainer.PartnerCode.Code, row.MTID, row.MTCode, row.UnitCode, "");
                MTAvailAndTurnWindow.Invoke();
            }
            else
            {
                MTAvailAndTurnWindow MTAvailAndTurnWindow = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code, _supplierContractContainer.PartnerCode.Code, -1, "", "", "");
                MTAvailAndTurnWindow.Invoke();
            }
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }
    }
    private void MTIncomeRemGrid_RefreshButtons(object sender, EventArgs e)
    {
        // The availability button needs view rights on at least one of four reports. Group
        // addition needs an editable grid that allows adding rows.
        _viewAvailAndTurn.IsEnabled = TradeSettings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailability).AllowView
            || TradeSettings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepAvailabilityTreeView).AllowView
            || TradeSettings.UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsRepOperations).AllowView
            || TradeSettings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MatRepSalesAnalysis).AllowView;
        _filteredSearch.IsEnabled = !_mtIncomeRemGrid.IsReadOnly && _mtIncomeRemGrid.AllowAdd;
    }
    private void BarCode_KeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            // Enter without modifiers, on an editable box that holds text, runs the barcode
            // lookup. Errors go to the common handler instead of escaping the key handler.
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly && !string.IsNullOrWhiteSpace(_barCode.Text))
            {
                ScannerAdd();
            }
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }
    }

    /// <summary>
    /// Adds goods by barcode. TryGetItemByBarCode may rewrite barCode through ref and reports the
    /// quantity factor, unit and unit brief tied to that barcode, which become the added quantity
    /// and unit. Example: a barcode with factor 6 adds or merges 6 units.
    /// </summary>
    private void ScannerAdd()
    {
        _barCode.DoValidate();
        try
        {
            decimal mtQntFactor = 1;
            string unitCode = "";
            string unitBrief = "";
            string barCode = _barCode.Text.Trim();
            MaterialCacheRow goodRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out mtQntFactor, out unitCode, out unitBrief);
            // An unknown barcode brings up a Yes/No question with No as the default. Yes creates a
            // goods item through CreateNewGoodFromUnitedProdAndAddInDoc.
            if (goodRow == null)
            {
                ControlsHelper.SetFocus(_barCode);
                if(MessageBox.Show(CommonResources.FindeInUnitedProducts, ProgramName, 
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    string newGoodCode = DocumentHelpers.CreateNewGoodFromUnitedProdAndAddInDoc(barCode, this);
                    goodRow = TradeSettings.TradeCacheService.Material.GetItem(newGoodCode);
                    // A row is added only when a code came back; a blank code leaves the document
                    // unchanged.
                    if (!string.IsNullOrWhiteSpace(newGoodCode))
                    {
                        AddMTToList(goodRow);
                        _barCode.Text = "";
                        CalcSummAndSummVAT();
                        _vatSumma.DoValidate();
                    }
                }
            }
            else
            {
                // Service items are reported as an unknown barcode rather than added.
                if (goodRow.Type == ItemTypesSE.Services.Value)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, _barCode.Text.Trim()));
                }
                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                {
                    _tabs.SelectedContainer = _tabs.Items[_priceListTabControlIndex];
                }
                // The barcode's own unit and factor are used. AddMTToList falls back to the
                // material's base unit only when they are blank.
                AddMTToList(goodRow, unitCode, unitBrief, mtQntFactor);
                _barCode.Text = "";
                CalcSummAndSummVAT();
                if (PO.CreateType != CreateTypeRetail.ToString())
                {
                    _vatSumma.DoValidate();
                }
            }
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception);
        }
    }
    public override void OnScanner(string ScannerData)
    {
        // Scanner input follows the same path as typing a barcode and pressing Enter, and is
        // ignored while the box is read-only.
        if (!_barCode.IsReadOnly)
        {
            _barCode.Text = ScannerData;
            ScannerAdd();
        }
    }
    protected override void OnF2()
    {
        // F2 moves focus to the barcode box unless it is read-only.
        if (!_barCode.IsReadOnly) ControlsHelper.SetFocus(_barCode);
    }
    private void AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1)
    {
        // The ScannerMode parameter decides how a material lands in the grid. "3" always appends a
        // new row. "2" merges only when the focused row holds the same material and unit. Any
        // other value merges into the first row with the same material and unit. Blank unit code
        // or brief fall back to the material's base unit.
        if(TradeSettings.ParametersService.ScannerMode() == "3")
        {
            AddNewRowInner(goodsRow,
                            string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                            string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
                            quantity);
            return;
        }
        AddNewRowOrMergeInner(goodsRow, 
                        TradeSettings.ParametersService.ScannerMode() == "2",
                        string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                        string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
                        quantity);
    }

    /// <summary>
    /// Добавление материала в документ при объединении строк с таким же наименованием.
    /// </summary>
    /// <param name="goodsRow">Строка материала с кэша.</param>
    /// <param name="forFocusedRow">Признак необходимости объединять с выделенной строкой таблицы. 
    /// В случае если создаётся документ со штрихкодами или объединяем в строке с одинаковым наименованием или выделяем материал то forFocusedRow - false</param>
    private void AddNewRowOrMergeInner(MaterialCacheRow goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1)
    {
        MTIncomeRemSpecificationRow focusedRow = null;
        // With forFocusedRow set and a non-empty list, a missing current row cancels the add
        // entirely. With an empty list, the loop is skipped and a new row is appended.
        if (forFocusedRow && _mtIncomeRemList.Count != 0)
        {
            focusedRow = (MTIncomeRemSpecificationRow)_mtIncomeRemTableView.Grid.CurrentItem;
            if(focusedRow == null)
                return;
        }
        for (int i = 0; i <= _mtIncomeRemList.Count - 1; i++)
        {
            // In focused mode, every row except the focused one is skipped by RowID.
            if (forFocusedRow && focusedRow.RowID != _mtIncomeRemList[i].RowID)
                continue;
            // A match needs the same MTID and the same unit code. Example: a row of material 7 in
            // "kg" scanned again in "kg" grows in quantity; the same material scanned in another
            // unit gets a new row.
            if (goodsRow.Id == _mtIncomeRemList[i].MTID && unitCode == _mtIncomeRemList[i].UnitCode)
            {
                FillMTIncGridRow(_mtIncomeRemList[i], goodsRow, unitCode, unitBrief, quantity);
                // The merged row is refreshed and its Quantity cell selected, ready for
                // correction.
                int rowHandle = _mtIncomeRemGrid.Grid.GetRowHandleByListIndex(i);
                _mtIncomeRemGrid.Grid.RefreshRow(rowHandle);
                SelectCellInGrid(_mtIncomeRemTableView, _mtIncomeRemGrid, rowHandle, 
                    nameof(MTIncomeRemSpecificationRow.Quantity));
                return;
            }
        }
        AddNewRowInner(goodsRow, unitCode, unitBrief, quantity);
    }
    /// <summary>
    /// Заполнение строки материала с остальными данными.
    /// </summary>
    /// <param name="mtIncGridRow">Наименование строки материала.</param>
    /// <param name="goodsRow">Строка материала с кэша.</param>
    private void FillMTIncGridRow(MTIncomeRemSpecificationRow mtIncGridRow, MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
    {
        // Shared by new and merged rows. Storage always follows the header, and the unit and
        // material data are overwritten.
        mtIncGridRow.Storage = _storage.Code;
        // UnitCode is set before UnitBrief because OnUnitCodeChanged fetches a brief from the
        // cache, so the passed brief wins. MTCode and MTName below follow the same order.
        mtIncGridRow.UnitCode = unitCode;
        mtIncGridRow.UnitBrief = unitBrief;
        if (goodsRow != null)
        {
            mtIncGridRow.MTCode = goodsRow.MTCode;
            mtIncGridRow.MTID = goodsRow.Id;
            mtIncGridRow.MTName = goodsRow.Caption;
            mtIncGridRow.VAT = goodsRow.VAT;
            mtIncGridRow.Country = goodsRow.Country;
            mtIncGridRow.Producer = goodsRow.Producer;
        }
        // Quantity accumulates. A new row starts at 0 and simply gets the quantity, while a merged
        // row adds to it. Example: quantity 2 at price 5 plus 3 gives quantity 5 and Summa 25.
        // OnQuantityChanged does not touch the sums, so they are rebuilt here.
        mtIncGridRow.Quantity += quantity;
        mtIncGridRow.Summa = (mtIncGridRow.Quantity * mtIncGridRow.Price).RoundAs(2);
        UpdateVAT_Curr_Sale_Summs(mtIncGridRow);
    }
    /// <summary>
    /// Добавление новой строки материала.
    /// </summary>
    /// <param name="goodsRow">Строка материала с кэша.</param>
    /// <param name="unitCode">Код единицы измерения.</param>
    private void AddNewRowInner(MaterialCacheRow goodsRow, string unitCode, string unitBrief, decimal quantity = 1)
    {
        MTIncomeRemSpecificationRow newRow = new MTIncomeRemSpecificationRow(this);
        // The row is filled before it enters the list. It then takes the next RowID, gets its
        // Quantity cell selected, and the grid's buttons are reconfigured.
        FillMTIncGridRow(newRow, goodsRow, unitCode, unitBrief, quantity);
        newRow.RowID = _maxRowID;
        _mtIncomeRemList.Add(newRow);
        _maxRowID++;
        int rowHandle = _mtIncomeRemGrid.Grid.GetRowHandleByListIndex(_mtIncomeRemList.Count - 1);
        _mtIncomeRemGrid.Grid.RefreshRow(rowHandle);
        SelectCellInGrid(_mtIncomeRemTableView, _mtIncomeRemGrid, rowHandle, 
            nameof(MTIncomeRemSpecificationRow.Quantity));
        _mtIncomeRemGrid.ConfigureButtons();
    }
    private void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // A cached storage the user may not use is rolled back to the previous code with a
        // warning. Codes missing from the cache pass without the server check.
        if (!_storage.IsReadOnly && !string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue))
            && TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(e.NewValue)) != null)
            if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue)))
            {
                e.Handled = true;
                _storage.Code = Convert.ToString(e.OldValue);
                MessageBox.Show(string.Format(TradeResources.StorageNotAvailForUser, TradeSettings.LoginService.UserName, Convert.ToString(e.NewValue)), ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
    }
    private void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // Only warns and refocuses. The date stays as entered and no rate is refetched.
        if (!_date.DoValidate() || !_date.EditValue.HasValue)
        {
            ControlsHelper.SetFocus(_date);
            MessageBox.Show(CommonResources.ValidateEmptyDate, ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        // The three report buttons enable and disable together with the base report buttons.
        base.SetReportBarButtonsEnable(isEnabled);
        _barButtonJumpTo.IsEnabled = isEnabled;
        _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
        _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
    }
    protected override void FillDocument(StoreRequest sr)
    {
        base.FillDocument(sr);
        // Rebuilds PO.MTList from the grid list in its current order, so moves and merges become
        // the saved order.
        PO.MTList.Clear();
        foreach (MTIncomeRemSpecificationRow row in _mtIncomeRemList)
        {
            MTIncomeRem.MTIncomeRemSpecificationRow r = new MTIncomeRem.MTIncomeRemSpecificationRow()
            {
                Storage = row.Storage,
                MTCode = row.MTCode,
                MTID = row.MTID,
                UnitCode = row.UnitCode,
                Quantity = row.Quantity,
                Price = row.Price,
                Summa = row.Summa,
                SalePrice = row.SalePrice,
                SaleSumma = row.SaleSumma,
                VATCodeForConvert = row.VATCodeForConvert,
                VAT = row.VAT,
                VATPrice = row.VATPrice,
                VATSumma = row.VATSumma,
                CurrPrice = row.CurrPrice,
                CurrSumma = row.CurrSumma,
                RowID = row.RowID,
                RowNum = row.RowNum,
                UseLife = row.UseLife,
                Country = row.Country,
                Producer = row.Producer,
                Property1 = row.Property1,
                Property2 = row.Property2,
                ProducerCaption = row.ProducerCaption,
                Property1Caption = row.Property1Caption,
                Property2Caption = row.Property2Caption,
                MTName = row.MTName,
                FullName = row.FullName,
                UnitBrief = row.UnitBrief
            };
            PO.MTList.Add(r);
        }
        // Stores the RowID counter so the next load continues numbering after it.
        PO.MaxRowID = _maxRowID;
    }
    protected override void StoreSettings(RegistryKey rk)
    {
        base.StoreSettings(rk);
        // The grid layout is saved and restored in the same registry key as the window settings.
        _mtIncomeRemGrid.StoreSettings(rk);
    }
    protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
    {
        base.RestoreSettings(defaultWidth, defaultHeight, rk);
        _mtIncomeRemGrid.RestoreSettings(rk);
    }
    protected override bool AllowChangeGridMode() => true;
    /// <summary>
    /// Basket for the group addition search. It keeps one row per material code, bound to the
    /// document window given to the constructor.
    /// </summary>
    public class MTIncomeRemFilteredSearchList : IResultList
    {
        private readonly ObservableCollection<MTIncomeRemSpecificationRow> itemSource = [];
        private readonly IPOWindowInfo docWindow;
        public IEnumerable<DocumentGridRow> ItemsSource => itemSource;

        /// <summary>
        /// Only the quantity column sets AllowEditing. The code and name columns are display only.
        /// </summary>
        public List<FilteredSearchGridColumn> Columns => [new() { Header = CommonResources.Code, FieldName = "MTCode", CustomWidth = 125 },
            new() { Header = CommonResources.Name, FieldName = "MTName", CustomWidth = 300 },
            new() { Header = CommonResources.Quantity, FieldName = "Quantity", AllowEditing = true,
                NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3) }];

        public MTIncomeRemFilteredSearchList(IPOWindowInfo docWindow)
        {
            this.docWindow = docWindow;
        }
        public int AddToItemsSource(object key, params object[] args)
        {
            // Looks up the row by material code. A new code is built from the material cache, and
            // an unknown one returns -1 without adding anything.
            string mtCode = (string)key;
            // args[0] must hold a boxed decimal, or the unboxing cast throws.
            decimal quantity = (decimal)args[0];
            int rowIndex = itemSource.FindIndex(x => x.MTCode == mtCode);
            if (rowIndex == -1)
            {
                var row = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
                if (row == null)
                    return -1;
                MTIncomeRemSpecificationRow newRow = new(docWindow)
                {
                    MTID = row.Id,
                    MTCode = row.MTCode,
                    MTName = row.Caption,
                    UnitCode = row.Unit,
                    UnitBrief = row.UnitRow.Brief,
                    VAT = row.VAT,
                    Country = row.Country,
                    Producer = row.Producer
                };
                itemSource.Add(newRow);
                rowIndex = itemSource.Count - 1;

            }
            // The quantity is added whether the row is new or found. Adding one code with 2 and
            // then 3 gives a single row with quantity 5, and its index is returned.
            itemSource[rowIndex].Quantity += quantity;
            return rowIndex;
        }
    }

    public partial class MTIncomeRemSpecificationRow : DocumentGridRow
    {
        static MTIncomeRemSpecificationRow()
        {
            // Registers one validator per property name for this row type. Each validator casts
            // the row and delegates to the static Validate methods below.
            RegisterPropertyValidators(typeof(MTIncomeRemSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
            {
                {"Storage", (row, info) => ValidateStorage((MTIncomeRemSpecificationRow)row, info)},
                {"MTCode", (row, info) => ValidateGoodCode((MTIncomeRemSpecificationRow)row, info)},
                {"UnitCode", (row, info) => ValidateUnitCode((MTIncomeRemSpecificationRow)row, info)},
                {"Quantity", (row, info) => ValidateQuantity((MTIncomeRemSpecificationRow)row, info)},
                {"Summa", (row, info) => ValidateSumma((MTIncomeRemSpecificationRow)row, info)},
                {"VATSumma", (row, info) => ValidateVATSumma((MTIncomeRemSpecificationRow)row, info)},
                {"SalePrice", (row, info) => ValidateSalePrice((MTIncomeRemSpecificationRow)row, info)},
                {"SaleSumma", (row, info) => ValidateSaleSumma((MTIncomeRemSpecificationRow)row, info)},
                {"Country", (row, info) => ValidateCountry((MTIncomeRemSpecificationRow)row, info)},
                {"Producer", (row, info) => ValidateProducer((MTIncomeRemSpecificationRow)row, info)},
                {"Property1", (row, info) => ValidateProperty1((MTIncomeRemSpecificationRow)row, info) },
                {"Property2", (row, info) => ValidateProperty2((MTIncomeRemSpecificationRow)row, info) },
                {"Property1Caption", (row, info) => ValidateProperty1Caption((MTIncomeRemSpecificationRow)row, info) },
                {"Property2Caption", (row, info) => ValidateProperty2Caption((MTIncomeRemSpecificationRow)row, info) }
            });
        }

        /// <summary>
        /// Each [ObservableProperty] field generates a public property and an On...Changed hook
        /// that the toolkit calls only when the value actually changes. The hooks below rely on
        /// this to end the Price/Summa and VATPrice/VATSumma back-and-forth.
        /// </summary>
        [ObservableProperty]
        private string storage = "";
        [ObservableProperty]
        private int mTID = -1;
        [ObservableProperty]
        private string mTCode = "";
        [ObservableProperty]
        private string mTName;
        [ObservableProperty]
        private string unitBrief;
        [ObservableProperty]
        private string unitCode = "";
        [ObservableProperty]
        private decimal quantity;
        [ObservableProperty]
        private decimal price;
        [ObservableProperty]
        private decimal summa;
        [ObservableProperty]
        private decimal currPrice;
        [ObservableProperty]
        private decimal currSumma;
        [ObservableProperty]
        private decimal salePrice;
        [ObservableProperty]
        private decimal saleSumma;
        [ObservableProperty]
        private string vATCodeForConvert;
        [ObservableProperty]
        private bool vAT;
        [ObservableProperty]
        private decimal vATPrice;
        [ObservableProperty]
        private decimal vATSumma;
        [ObservableProperty]
        private DateOnly? useLife;
        [ObservableProperty]
        private string country;
        [ObservableProperty]
        private string producer;
        [ObservableProperty]
        private string property1;
        [ObservableProperty]
        private string property2;
        [ObservableProperty]
        private string fullName;
        [ObservableProperty]
        private string producerCaption;
        [ObservableProperty]
        private string property1Caption;
        [ObservableProperty]
        private string property2Caption;
        /// <summary>
        /// Plain field without change notification; it is only carried from PO.MTList through to
        /// FillDocument.
        /// </summary>
        public short RowNum;
        /// <summary>
        /// Assigned from the window's _maxRowID. Focused-row merging compares rows by this value.
        /// </summary>
        [ObservableProperty]
        private int rowID;

        public MTIncomeRemSpecificationRow(IPOWindowInfo docWindow) 
            : base(docWindow)
        {
        }

        private static void ValidateStorage(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Storage, code and unit are checked against the column definitions of the document's
            // MTList grid.
            TradePropertyValidator.ValidateStorage(row.Storage, info, ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["Storage"]);
        }
        private static void ValidateGoodCode(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            TradePropertyValidator.ValidateMaterialCode(row.MTCode, info, ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["MTCode"]);
        }
        private static void ValidateUnitCode(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // The unit is checked together with the row's material code.
            TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info, ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["UnitCode"]);
        }
        private static void ValidateSumma(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // In the retail CreateType or with the zero-price parameter, Summa only has to be
            // non-negative; otherwise it must be positive. Example: Summa 0 passes in retail but
            // fails in other modes without the parameter.
            if (((MTIncomeRemWindow)row.DocWindow).PO.CreateType == MTIncomeRemWindow.CreateTypeRetail.ToString()
                || TradeSettings.ParametersService.AllowPurchaseWith0PriceOr100Percent())
                PropertyValidator.NonNegativeValidate(row.Summa, info, CommonResources.Summa + TradeResources.WithoutNDS);
            else
                PropertyValidator.PositiveValidate(row.Summa, info, CommonResources.Summa + TradeResources.WithoutNDS);
        }
        private static void ValidateSalePrice(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // A sale price only has to be non-negative, which allows the zero set for non-retail
            // storages.
            PropertyValidator.NonNegativeValidate(row.SalePrice, info, TradeResources.NCCSalePrice);
        }
        private static void ValidateSaleSumma(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Outside storno, a row on a cached retail storage needs a positive sale sum.
            // Non-retail or uncached storages, and every storno row, only need a non-negative one,
            // which fits the zeroing done when a non-retail storage is chosen.
            if (((MTIncomeRemWindow)row.DocWindow).PO.CreateType != CreateTypeStorno.ToString())
            {
                var storage = TradeSettings.TradeCacheService.Storage.GetItem(row.Storage, false);
                if (storage != null && storage.Retail)
                    PropertyValidator.PositiveValidate(row.SaleSumma, info, TradeResources.MatRepSaleTotalSum);
                else
                    PropertyValidator.NonNegativeValidate(row.SaleSumma, info, TradeResources.MatRepSaleTotalSum);
            }
            else
                PropertyValidator.NonNegativeValidate(row.SaleSumma, info, TradeResources.MatRepSaleTotalSum);
        }
        private static void ValidateVATSumma(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Same rule as for Summa, applied to the sum with VAT.
            if (((MTIncomeRemWindow)row.DocWindow).PO.CreateType == MTIncomeRemWindow.CreateTypeRetail.ToString()
                || TradeSettings.ParametersService.AllowPurchaseWith0PriceOr100Percent())
                PropertyValidator.NonNegativeValidate(row.VATSumma, info, CommonResources.Summa + TradeResources.WithNDS);
            else
                PropertyValidator.PositiveValidate(row.VATSumma, info, CommonResources.Summa + TradeResources.WithNDS);
        }
        protected static void ValidateCountry(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Optional fields are validated only when filled; a blank country, producer, property
            // or caption passes.
            if (!string.IsNullOrWhiteSpace(row.Country))
            {
                TradePropertyValidator.ValidateCountry(row.Country, info, ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["Country"]);
            }
        }
        private static void ValidateQuantity(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Quantity must be positive in every mode.
            PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
        }
        protected static void ValidateProducer(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Producer))
            {
                TradePropertyValidator.ValidateProducer(row.Producer, info, ((PODefinition)TradeAllDocDefinitions.MTIncome).Grids["MTList"].Columns["Producer"]);
            }
        }
        protected static void ValidateProperty1(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Property1))
            {
                TradePropertyValidator.ValidateProperty(row.Property1, row.MTCode, true, info,
                    ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["Property1"]);
            }
        }
        protected static void ValidateProperty2(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Property2))
            {
                TradePropertyValidator.ValidateProperty(row.Property2, row.MTCode, false, info,
                    ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["Property2"]);
            }
        }
        protected static void ValidateProperty1Caption(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Property1Caption))
            {
                TradePropertyValidator.ValidatePropertyValue(row.Property1Caption, row.MTCode, true, info,
                    ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["Property1Caption"]);
            }
        }
        protected static void ValidateProperty2Caption(MTIncomeRemSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Property2Caption))
            {
                TradePropertyValidator.ValidatePropertyValue(row.Property2Caption, row.MTCode, false, info,
                    ((PODefinition)TradeAllDocDefinitions.MTIncomeRem).Grids["MTList"].Columns["Property2Caption"]);
            }
        }

        partial void OnStorageChanged(string value)
        {
            // Storage decides which sale-sum rule applies, so SaleSumma is reset together with
            // Storage.
            ResetForceValidationBit("Storage", "SaleSumma");
        }
        partial void OnMTCodeChanged(string value)
        {
            ResetForceValidationBit("MTCode");
            ResetForceValidationBit("MTName");
            ResetForceValidationBit("UnitCode");
            //Заполнение наименования товара.
            var goodsRow = TradeSettings.TradeCacheService.Material.GetItem(MTCode);
            this.MTName = (goodsRow == null) ? "" : goodsRow.Caption;
        }
        partial void OnMTNameChanged(string value)
        {
            ResetForceValidationBit("Name");
        }
        partial void OnUnitCodeChanged(string value)
        {
            ResetForceValidationBit("UnitCode");
            // The unit brief follows the code from the cache and is blank for an unknown code.
            QntUnitCacheRow row = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode);
            UnitBrief = row == null ? "" : row.Brief;
        }
        partial void OnQuantityChanged(decimal value)
        {
            ResetForceValidationBit("Quantity");
        }
        partial void OnPriceChanged(decimal value)
        {
            ResetForceValidationBit("Price");
            ResetForceValidationBit("Summa");
            // Price and Summa derive from each other. Setting Price sets Summa to Price times
            // Quantity, which calls OnSummaChanged and sets Price to Summa / Quantity; the chain
            // stops once a value no longer changes. Example: Quantity 4 and Price 2.5 give Summa
            // 10, then Price 2.5 is unchanged and the chain stops.
            Summa = (value * Quantity).RoundAs(2);
        }
        partial void OnSummaChanged(decimal value)
        {
            ResetForceValidationBit("Summa");
            // With zero quantity the price becomes 0 instead of dividing by zero.
            Price = Quantity == 0 ? 0 : (value / Quantity).RoundAs(2);
        }
        partial void OnSalePriceChanged(decimal value)
        {
            ResetForceValidationBit("SalePrice");
        }
        partial void OnSaleSummaChanged(decimal value)
        {
            ResetForceValidationBit("SaleSumma");
        }
        partial void OnVATPriceChanged(decimal value)
        {
            ResetForceValidationBit("VATPrice");
            ResetForceValidationBit("VATSumma");
            // VATPrice and VATSumma pair up the same way as Price and Summa; for example, VATPrice
            // 15 with Quantity 4 gives VATSumma 60.
            VATSumma = (value * Quantity).RoundAs(2);
        }
        partial void OnVATSummaChanged(decimal value)
        {
            ResetForceValidationBit("VATSumma");
            // With zero quantity the VAT price becomes 0 instead of dividing by zero.
            VATPrice = Quantity == 0 ? 0 : (value / Quantity).RoundAs(2);
        }
        partial void OnProperty1Changed(string value)
        {
            ResetForceValidationBit("Property1");
        }
        partial void OnProperty2Changed(string value)
        {
            ResetForceValidationBit("Property2");
        }
        partial void OnProperty1CaptionChanged(string value)
        {
            ResetForceValidationBit("Property1Caption");
        }
        partial void OnProperty2CaptionChanged(string value)
        {
            ResetForceValidationBit("Property2Caption");
        }
    }
}
