/*
 * Edits a reconciliation statement with a partner: a header with date, number, partner and
 * contract, period, comment and owner, then a grid of our calculation rows with opening and
 * closing balances. ConstructUI builds the controls, and the jump-to ribbon button is built in
 * AddItemsToRibbon. LoadDataToControls copies the stored object's OurCalcsList into the observable
 * _ourCalcsList that the grid shows, and FillDocument copies it back before storing. The Load
 * button asks the trade client for the balance on the day before the period and for the partner's
 * operations journal in the period. It adds one row per matching operation and sets the closing
 * balance to the opening balance plus the net turnover. When a contract code is filled in,
 * currency amounts (SummCurr, CurrSummIn/Out) are used; otherwise SummNcc and SummIn/Out are used.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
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
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Client.Routes;
using System.Windows.Media;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents;

[DocumentWindow(34)]
public partial class ReconcilationStatementWindow : TradeDocumentWindow<Common.Models.Documents.Reconcilation>
{
    #region Controls
    /// <summary>
    /// Partner and contract pickers; whether Contract.Code is blank decides both which balance
    /// service is called and which amount fields are read during loading.
    /// </summary>
    private PartnerContractGroupControls _partnerContractContainer;
    private DateEditControl _periodStart;
    private DateEditControl _periodEnd;
    private ComboBoxEditExt _comment;
    private DropDownControl _owner;
    /// <summary>
    /// Load button on the grid toolbar; its click handler, LoadOurRows_Click, fills the grid and
    /// both balances.
    /// </summary>
    private BarEditItemExt _loadOurRows;

    /// <summary>
    /// Bound to the grid in LoadDataToControls; because it is observable, rows added by loading,
    /// adding or duplicating appear in the grid without rebinding.
    /// </summary>
    private ObservableCollection<ReconcilationSpecificationRow> _ourCalcsList = new ObservableCollection<ReconcilationSpecificationRow>();
    private DocumentGridControl _ourCalcsGrid;
    private DevExpress.Xpf.Grid.TableView _ourCalcsTableView;
    
    /// <summary>
    /// Opening and closing balances; LoadOurRows_Click computes them, and SetControlsReadonly locks
    /// them outside View mode so they are not typed over.
    /// </summary>
    private PopupCalcEditExt _ourStartRem;
    private PopupCalcEditExt _ourEndRem;
    private DXTabControl _tabs;
    /// <summary>
    /// Created in AddItemsToRibbon and then used by AddToolbarItems, LoadDataToControls and the
    /// report button overrides, so it must exist before any of those run.
    /// </summary>
    private ReportBarButtonItem _barButtonJumpTo;
    #endregion Controls

    /// <summary>
    /// Default and minimum window size used by the base window.
    /// </summary>
    protected override double WidthValue => 1090;
    protected override double HeightValue => 500;
    protected override double MinWidthValue => 620;
    protected override double MinHeightValue => 250;

    protected override bool AllowPrint()
    {
        return true;
    }

    protected override bool AllowPrintOnNew()
    {
        return true;
    }

    public ReconcilationStatementWindow()
    {
    }

    public ReconcilationStatementWindow(Common.Models.Documents.Reconcilation doc) : base(doc)
    {
    }

    protected override void ConstructUI()
    {
        base.ConstructUI();

        var topGroup = AddLayoutGroup(null, LayoutGroupView.GroupBox, Orientation.Vertical, "");

        var dateDatesGroup = AddLayoutGroup(topGroup, LayoutGroupView.GroupBox, Orientation.Horizontal, "");
        _date = AddDateControl(dateDatesGroup, Definition.Fields["DocDate"], false, HorizontalAlignment.Left, false);
        _date.Margin = new Thickness(0, 0, 10, 0);
        // Date_EditValueChanged only shows a warning when the new date fails validation; it does
        // not restore the previous value.
        _date.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(Date_EditValueChanged, this).Handler;
        _docNum = AddButtonEditControl(dateDatesGroup, Definition.Fields["DocNum"], 1, HorizontalAlignment.Left, false);
        _docNum.AllowMagicButton = true;
        _docNum.MagicToolTip = CommonResources.DocNextNumbers;
        _docNum.MagicClick += new SafeDocumentEventHandler<MagicClickEventArgs>(DocNum_MagicClick, this).Handler;
        _docNum.EditValueChanged += new SafeDocumentEventHandler<EditValueChangedEventArgs>(DocNum_EditValueChanged, this).Handler;

        // The header date control is passed to the partner/contract group; partner is required,
        // contract is optional.
        _partnerContractContainer = AddPartnerContractGroupControls(topGroup, Definition.Fields["PartnerContractGroup"] as PartnerContractGroupDefinition, _date, null, null);
        _partnerContractContainer.PartnerCode.IsRequired = true;

        var datesGroup = AddLayoutGroup(topGroup, LayoutGroupView.GroupBox, Orientation.Horizontal, "");
        _periodStart = AddDateControl(datesGroup, Definition.Fields["PeriodStart"], false, HorizontalAlignment.Left);
        _periodStart.Margin = new Thickness(0, 0, 10, 0);
        _periodEnd = AddDateControl(datesGroup, Definition.Fields["PeriodEnd"], false, HorizontalAlignment.Left);
        _periodEnd.Margin = new Thickness(0, 0, 10, 0);

        _comment = AddComboBoxControl(topGroup, Definition.Fields["Comment"], TradeSettings.TradeCacheService.StandardComments.GetCaptionsList(), HorizontalAlignment.Stretch);
        _owner = AddDropDownControl(topGroup, Definition.Fields["Owner"], new UsersFilter());
        _owner.CodeWidth = 12;
        _owner.ShowComment = false;
        _owner.InnerCodeEdit.Width = _owner.InnerCodeEdit.MinWidth;

        // For non-admin users, the owner field is hidden when the parameter service denies access
        // to other owners' documents; it still holds the current user set in OnNew.
        if (!LoginService.IsAdmin && TradeSettings.ParametersService.DenyAccessToOtherOwnerDocs())
        {
            ((LayoutItemWithRequired)_owner.Parent).Visibility = Visibility.Collapsed;
        }

        _tabs = AddTabControl(null);

        var ourCalcsTab = AddTabbedGroup(_tabs, CommonResources.OurCalculations, "OurCalculations", "Tab");
        _ourCalcsGrid = AddGrid(ourCalcsTab, Definition.Grids["OurCalcsList"], HorizontalAlignment.Stretch, VerticalAlignment.Stretch, false);
        _ourCalcsGrid.AddingRow += new SafeDocumentEventHandler<DocumentGridAddingRowEventArgs>(OurCalcsGrid_AddingRow, this).Handler;
        _ourCalcsGrid.DuplicatingRow += new SafeDocumentEventHandler<DocumentGridDuplicatingRowEventArgs>(OurCalcsGrid_DuplicatingRow, this).Handler;
        _loadOurRows = _ourCalcsGrid.AddButton("", CommonResources.ButtonLoad, CommonResources.ButtonLoad, 54);
        _loadOurRows.Click += new SafeDocumentEventHandler<RoutedEventArgs>(LoadOurRows_Click, this).Handler;
        _ourCalcsTableView = _ourCalcsGrid.View;
        _ourCalcsGrid.ToolTip = CommonResources.DeedsList;
        // The contractCodeColumn variable is reused for each column; every column except
        // TransactionComment is read-only, so the comment is the only cell a user can edit.
        var contractCodeColumn = _ourCalcsGrid.AddDateColumn(Definition.Grids["OurCalcsList"].Columns["Date"], false);
        contractCodeColumn.ReadOnly = true;
        contractCodeColumn = _ourCalcsGrid.AddStringColumn(Definition.Grids["OurCalcsList"].Columns["ContractCode"], true);
        contractCodeColumn.ReadOnly = true;
        contractCodeColumn = _ourCalcsGrid.AddStringColumn(Definition.Grids["OurCalcsList"].Columns["BaseDocDescr"], true);
        contractCodeColumn.ReadOnly = true;
        _ourCalcsGrid.AddStringColumn(Definition.Grids["OurCalcsList"].Columns["TransactionComment"], true);
        contractCodeColumn = _ourCalcsGrid.AddNumberColumn(Definition.Grids["OurCalcsList"].Columns["SummIn"], true, true);
        contractCodeColumn.ReadOnly = true;
        contractCodeColumn = _ourCalcsGrid.AddNumberColumn(Definition.Grids["OurCalcsList"].Columns["SummOut"], true, true);
        contractCodeColumn.ReadOnly = true;
        // Adding, deleting and duplicating rows from the grid toolbar are switched off here.
        _ourCalcsGrid.AllowAdd = false;
        _ourCalcsGrid.AllowDelete = false;
        _ourCalcsGrid.AllowDuplicate = false;

        // Balance fields sit under the grid in the same tab, right-aligned.
        var calcsRemGroup = AddLayoutGroup(ourCalcsTab, LayoutGroupView.GroupBox, Orientation.Horizontal, "");
        _ourStartRem = AddNumericControl(calcsRemGroup, Definition.Fields["OurStartRem"], true, HorizontalAlignment.Right);
        _ourEndRem = AddNumericControl(calcsRemGroup, Definition.Fields["OurEndRem"], true, HorizontalAlignment.Right);

    }

    /// <summary>
    /// Defaults for a new document: owner is the logged-in user, the date is today, and the period
    /// is taken from the hosting environment only while the grid is empty, so rows left in the list
    /// keep their period.
    /// </summary>
    protected override void OnNew()
    {
        base.OnNew();

        _owner.Code = LoginService.UserName;

        if (_ourCalcsList.Count == 0)
        {
            _periodStart.EditValue = HostingEnvironment.DateBegin;
            _periodEnd.EditValue = HostingEnvironment.DateEnd;
        }

        _date.EditValue = HostingEnvironment.CurrentDate;
    }

    /// <summary>
    /// Starting a new document after a save clears the rows and zeroes both balances; the owner is
    /// reset again because the base call may change it.
    /// </summary>
    protected override void OnNewAfterSave()
    {
        base.OnNewAfterSave();

        _ourCalcsList.Clear();

        _ourStartRem.EditValue = 0m;
        _ourEndRem.EditValue = 0m;

        _owner.Code = LoginService.UserName;
    }

    /// <summary>
    /// Adding needs a valid header date, because the new row copies it; the empty Type marks a
    /// manual row, unlike the "1" given to loaded rows. RowNumber is the last index, e.g. 4 rows
    /// give index 3.
    /// </summary>
    private void OurCalcsGrid_AddingRow(object sender, DocumentGridAddingRowEventArgs e)
    {
        if (!_date.DoValidate())
        {
            ControlsHelper.SetFocus(_date);
            throw new ASException(CommonResources.ValidateEmptyDate);
        }
        _ourCalcsList.Add(new ReconcilationSpecificationRow()
        {
            Type = string.Empty,
            Date = _date.EditValue!.Value
        });
        
        e.RowNumber = _ourCalcsList.Count - 1;
    }
    
    /// <summary>
    /// A row handle that does not resolve to a ReconcilationSpecificationRow is ignored; otherwise
    /// a new row is filled by sourceRow.Clone and appended, and its index is reported back.
    /// </summary>
    private void OurCalcsGrid_DuplicatingRow(object sender, DocumentGridDuplicatingRowEventArgs e)
    {
        if (_ourCalcsGrid.Grid.GetRow(e.RowHandle) is not ReconcilationSpecificationRow sourceRow)
            return;

        var newRow = new ReconcilationSpecificationRow();
        sourceRow.Clone(newRow);
        _ourCalcsList.Add(newRow);
        e.NewRowNumber = _ourCalcsList.Count - 1;
    }
    
    /// <summary>
    /// Rebuilds the grid from the server: both period dates and the partner must be set, and when
    /// rows already exist the user must confirm. Answering No keeps the old rows. Any exception,
    /// including the validation ones, is passed to ErrorHandler, so a failure after the list was
    /// cleared leaves it empty.
    /// </summary>
    private void LoadOurRows_Click(object sender, RoutedEventArgs e)
    {
        var partCashBankAccOperJournal = new List<PartCashBankAccOperJournalShortRow>();
        SummCurrSummNccPair accRemStart;
        decimal sumDelta = 0;

        try
        {
            if (!_periodStart.DoValidate())
            {
                ControlsHelper.SetFocus(_periodStart);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
            if (!_periodEnd.DoValidate())
            {
                ControlsHelper.SetFocus(_periodEnd);
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
        
            if (string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code))
            {
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.Partner));
            }
            
            if (_ourCalcsList.Count > 0)
            {
                if (MessageBox.Show(CommonResources.RefreshCalcGrid, ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                        MessageBoxResult.No) ==
                    MessageBoxResult.No)
                    return;

                _ourCalcsList.Clear();
            }

            // Turns the partner code into the cached partner item whose Id the services need.
            var partnerCode = TradeSettings.TradeCacheService.Partner.GetItem(_partnerContractContainer.PartnerCode.Code);
            
            if (!string.IsNullOrWhiteSpace(_partnerContractContainer.Contract.Code))
            {
                // The opening balance is taken for the day before the period starts, e.g. start 1
                // March gives the balance for the last day of February, so operations dated 1
                // March count as turnover and not as opening balance.
                accRemStart = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(CommonConst.AccountingsTypes.Part,
                    _partnerContractContainer.Contract.Code, partnerCode.Id, "",
                    _periodStart.EditValue.Value.AddDays(-1));
            }
            else
                accRemStart = TradeSettings.CreateTradeClient().CommonServices.GetPartRemByPartIDByDate(
                    CommonConst.AccountingsTypes.Part, _periodStart.EditValue.Value.AddDays(-1), partnerCode.Id, "");
            
            // The contract code goes to the journal query as is, even when blank;
            // AddRowToOurCalcsList then filters on it again.
            partCashBankAccOperJournal = TradeSettings.CreateTradeClient().CommonServices.GetPartnerOperJournal(_periodStart.EditValue.Value,
                _periodEnd.EditValue.Value, partnerCode.Id, _partnerContractContainer.Contract.Code);

            // turnSumm adds SummIn minus SummOut for each row that was actually added; sumDelta is
            // only read when the call returns true, since a rejected row leaves it unchanged.
            decimal turnSumm = 0;
            foreach (var row in partCashBankAccOperJournal)
                if (AddRowToOurCalcsList(row, ref sumDelta))
                    turnSumm += sumDelta;

            // Example with a contract: SummCurr 1000 and rows of in 500/out 200 and in 0/out 100
            // give turnSumm 200, so the closing balance is 1200.
            if (!string.IsNullOrWhiteSpace(_partnerContractContainer.Contract.Code))
            {
                _ourStartRem.Value = accRemStart.SummCurr;
                _ourEndRem.Value = accRemStart.SummCurr + turnSumm;
            }
            else
            {
                _ourStartRem.Value = accRemStart.SummNcc;
                _ourEndRem.Value = accRemStart.SummNcc + turnSumm;
            }
        }
        catch (Exception ex)
        {
            ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Returns false and adds nothing when a contract is selected and its trimmed code differs from
    /// the operation's AccountCode; with no contract, every operation is added. On success,
    /// RowTurnSumm receives the row's net amount.
    /// </summary>
    private bool AddRowToOurCalcsList(PartCashBankAccOperJournalShortRow sourceRow, ref decimal RowTurnSumm)
    {
        bool res = true;
        if (!string.IsNullOrWhiteSpace(_partnerContractContainer.Contract.Code) &&
            _partnerContractContainer.Contract.Code.Trim() != sourceRow.AccountCode.Trim())
        {
            res = false;
        }
        
        if (res)
        {
            var newRow = new ReconcilationSpecificationRow();
            // Type "1" marks rows that came from the journal, as opposed to the empty Type of
            // manually added rows.
            newRow.Type = "1";
            newRow.Date = sourceRow.Date;
            newRow.BaseDocISN = sourceRow.BaseISN;
            newRow.ContractCode = sourceRow.AccountCode;
            newRow.TransactionComment = sourceRow.Comment;
            // One service call per row to fetch the base document's description, so large journals
            // mean many round trips.
            newRow.BaseDocDescr = TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(sourceRow.BaseISN, DocumentDescriptionMode.Default);
            // Same contract test as in LoadOurRows_Click, so the row amounts and the balances use
            // the same currency basis.
            if (!string.IsNullOrWhiteSpace(_partnerContractContainer.Contract.Code))
            {
                newRow.SummIn = sourceRow.CurrSummIn;
                newRow.SummOut = sourceRow.CurrSummOut;
            }
            else
            {
                newRow.SummIn = sourceRow.SummIn;
                newRow.SummOut = sourceRow.SummOut;
            }
            newRow.TransactionComment = sourceRow.Comment;

            // Positive when more came in than went out; for example in 500, out 200 gives 300.
            RowTurnSumm = newRow.SummIn - newRow.SummOut;
            
            _ourCalcsList.Add(newRow);
            // The grid row for the new list entry is refreshed and the toolbar buttons are
            // reconfigured after each added row.
            var ourCalcsRowHandle = _ourCalcsGrid.Grid.GetRowHandleByListIndex(_ourCalcsList.Count - 1);
            _ourCalcsGrid.Grid.RefreshRow(ourCalcsRowHandle);
            _ourCalcsGrid.ConfigureButtons();
            
        }

        return res;
    }
    
    /// <summary>
    /// Binds the grid to _ourCalcsList and then refills it from the stored document. The !
    /// operators and casts assume every stored row has Date, BaseDocISN, SummIn and SummOut filled;
    /// a null there throws while loading.
    /// </summary>
    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();
        _ourCalcsGrid.ItemsSource = _ourCalcsList;

        _ourCalcsList.Clear();
        foreach (var item in PO.OurCalcsList)
        {
            ReconcilationSpecificationRow row = new ReconcilationSpecificationRow();
            row.Date = item.Date!.Value;
            row.Type = item.Type!;
            row.ContractCode = item.ContractCode!;
            row.BaseDocDescr = item.BaseDocDescr!;
            row.BaseDocISN = item.BaseDocISN!.Value;
            row.TransactionComment = item.TransactionComment!;
            row.SummOut = (decimal)item.SummOut!;
            row.SummIn = (decimal)item.SummIn!;
            
            _ourCalcsList.Add(row);
        }

        // The partner/contract group is notified that values came from a loaded document.
        _partnerContractContainer.ValueChangedForLoadDoc();
        // The jump-to button gets the document type, the document date as both start and end, and
        // this document's ISN, so the documents journal opens on that one day with this document
        // selected.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
        {
            new("DocTypeParam", PO.POType.ToString()),
            new("StartDate", PO.DocDate.ToString()),
            new("EndDate", PO.DocDate.ToString()),
            new("SelectedRowDocISN", PO.ISN.ToString())
        };
        
    }

    /// <summary>
    /// In View mode the base settings are kept as they are; in other modes both balances are forced
    /// read-only because Load computes them.
    /// </summary>
    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();

        if (_viewMode == WindowViewMode.View)
            return;
        _ourStartRem.IsReadOnly = true;
        _ourEndRem.IsReadOnly = true;
    }

    protected override void AddToolbarItems()
    {
        base.AddToolbarItems();
        // A toolbar copy of the jump-to button; it needs _barButtonJumpTo, which AddItemsToRibbon
        // creates.
        Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
    }
    
    protected override void AddItemsToRibbon()
    {
        base.AddItemsToRibbon();
        CreateRibbonPageGroupActions();
        BarSubItem barSubmenuFile = new BarSubItem();

        // The button targets the all-documents journal data provider and is added to the actions
        // ribbon group and a file submenu.
        _barButtonJumpTo = new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal, false, CommonResources.JumpTo,
            null, "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
        _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubmenuFile);
    }

    protected override void SetReportBarButtonsProperties()
    {
        base.SetReportBarButtonsProperties();

        // Uses the same four parameters that LoadDataToControls sets, so both paths give the
        // button the same values.
        _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>()
        {
            new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
            new PropertyWithValue("StartDate", PO.DocDate.ToString()),
            new PropertyWithValue("EndDate", PO.DocDate.ToString()),
            new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
        };
    }

    /// <summary>
    /// The jump-to button is enabled and disabled together with the base report buttons.
    /// </summary>
    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        base.SetReportBarButtonsEnable(isEnabled);

        _barButtonJumpTo.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Rebuilds PO.OurCalcsList from the grid rows on every store, so rows removed from
    /// _ourCalcsList disappear from the saved document. RowNum is not copied.
    /// </summary>
    protected override void FillDocument(StoreRequest sr)
    {
        base.FillDocument(sr);
        PO.OurCalcsList.Clear();

        Common.Models.Documents.Reconcilation.ReconcilationSpecificationRow row;
        foreach (var item in _ourCalcsList)
        {
            row = new Common.Models.Documents.Reconcilation.ReconcilationSpecificationRow ()
            {
                Date = item.Date,
                Type = item.Type,
                ContractCode = item.ContractCode,
                BaseDocDescr = item.BaseDocDescr,
                BaseDocISN = item.BaseDocISN,
                TransactionComment = item.TransactionComment,
                SummOut = item.SummOut,
                SummIn = item.SummIn
            };
            PO.OurCalcsList.Add(row);
        }
    }

    /// <summary>
    /// Shows a warning and moves focus back to the date when it is empty or invalid; the value
    /// itself is left as entered.
    /// </summary>
    void Date_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (!_date.DoValidate() || _date.EditValue == null)
        {
            ControlsHelper.SetFocus(_date);
            MessageBox.Show(CommonResources.ValidateEmptyDate, ProgramName, MessageBoxButton.OK,
                MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// Grid layout is saved to the same registry key as the window settings and read back in
    /// RestoreSettings.
    /// </summary>
    protected override void StoreSettings(RegistryKey rk)
    {
        base.StoreSettings(rk);
        _ourCalcsGrid.StoreSettings(rk);
    }
        
    /// <summary>
    /// The base window size settings are restored before the grid layout.
    /// </summary>
    protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
    {
        base.RestoreSettings(defaultWidth, defaultHeight, rk);
        _ourCalcsGrid.RestoreSettings(rk);
    }

    public partial class ReconcilationSpecificationRow : DocumentGridRow
    {
        /// <summary>
        /// Fields marked ObservableProperty become generated properties that raise change
        /// notifications for the grid; Type is "1" for loaded rows and empty for manually added
        /// ones.
        /// </summary>
        [ObservableProperty] private string type = string.Empty;
        [ObservableProperty] private short rowNum;
        [ObservableProperty] private DateOnly date;
        [ObservableProperty] private string contractCode = string.Empty;
        [ObservableProperty] private Guid baseDocISN;
        [ObservableProperty] private string baseDocDescr = string.Empty;
        [ObservableProperty] private string transactionComment = string.Empty;
        /// <summary>
        /// SummIn and SummOut hold either currency or SummIn/SummOut amounts, depending on whether
        /// a contract was set when the rows were loaded.
        /// </summary>
        [ObservableProperty] private decimal summIn;
        [ObservableProperty] private decimal summOut;
    }
}
