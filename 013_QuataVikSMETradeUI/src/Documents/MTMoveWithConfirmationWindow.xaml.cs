/*
 * Code-behind for a document window that moves materials with a confirmation step: a grid of
 * specification rows, a code-entry box, an info panel of remains for one row, registry-stored
 * settings and a status line. The code-entry path turns a typed code (or one picked in a goods
 * browser) into a cached material item, adds it through AddMTToList and raises RowInfoChange with
 * the last list row; changing the focused grid row raises the same event. ChangeRowInfo queues
 * either SetRowInfoToPanel or CleanInfoPanel on the dispatcher. Panel filling saves and restores
 * IsChanged around its writes. The two settings flags are edited in a dialog, written by
 * StoreSettings and read back by RestoreSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTMoveWithConfirmationWindow : TradeDocumentWindow<MTMoveWithConfirmation>
{
    public partial class MTMoveSpecificationRow : DocumentGridRow
    {
        #region Основные свойства

        /// <summary>
        /// Starts at -1 until a material is assigned to the row.
        /// </summary>
        [ObservableProperty]
        private int _mTID = -1;

        [ObservableProperty]
        private string _mTCode = "";

        [ObservableProperty]
        private string _mTName = "";

        [ObservableProperty]
        private string _unitCode = "";

        [ObservableProperty]
        private string _unitBrief = "";

        [ObservableProperty]
        private decimal _quantity;

        [ObservableProperty]
        private decimal _actualQuantity;

        [ObservableProperty]
        private decimal _varianceQuantity;

        [ObservableProperty]
        private short _rowNum;

        [ObservableProperty]
        private decimal _price;

        [ObservableProperty]
        private decimal _summa;

        /// <summary>
        /// PartyMethodName reads this flag: false gives the auto-selection caption, true gives the
        /// party-selected caption.
        /// </summary>
        [ObservableProperty]
        private bool _isPartySelected;

        /// <summary>
        /// Название метода выделения партии
        /// </summary>
        public string PartyMethodName => IsPartySelected is false ? SME.Common.Resources.AutoSelection : SME.Common.Resources.PartySelected;

        [ObservableProperty]
        private int _rowID;

        [ObservableProperty]
        private string _rowDescription = "";

        [ObservableProperty]
        private string _fullName = "";

        #endregion

        /// <summary>
        /// Passed as the first argument to GetGoodRemains on the next panel refresh;
        /// SetAvailabilityInfoToPanel turns it off after the first refresh, so later refreshes of
        /// the same row pass false.
        /// </summary>
        public bool UpdateRemainsOnInfoPanel = true;

        public MTMoveSpecificationRow() : base()
        {
        }

        public MTMoveSpecificationRow(MTMoveWithConfirmationWindow docWindow) : base(docWindow)
        {
        }

        /// <summary>
        /// Runs once per type and registers validators keyed by property name; each lambda casts
        /// the base row back to this row type before calling the matching static validator.
        /// </summary>
        static MTMoveSpecificationRow()
        {
            RegisterPropertyValidators(typeof(MTMoveSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
            {
                {nameof(MTCode), (row, info) => ValidateMTCode((MTMoveSpecificationRow)row, info)},
                {nameof(UnitCode), (row, info) => ValidateUnitCode((MTMoveSpecificationRow)row, info)},
                {nameof(Quantity), (row, info) => ValidateQuantity((MTMoveSpecificationRow)row, info)},
                {nameof(ActualQuantity), (row, info) => ValidateActualQuantity((MTMoveSpecificationRow)row, info)}
            });
        }

        private static void ValidateMTCode(MTMoveSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // The rules come from the MTCode column of the MTList grid in the document definition,
            // so the grid and this check share one column description.
            TradePropertyValidator.ValidateMaterialCode(row.MTCode, info, TradeAllDocDefinitions.MTMoveWithConfirmation.Grids["MTList"].Columns["MTCode"]);
        }
    }

    private void OnCodeEnterClick()
    {
        // Returns without error when the code-entry button is absent or disabled, so the command
        // does nothing in that state.
        if (_codeEnter == null || _codeEnter.IsEnabled == false) return;

        _barCode.DoValidate();
                
        var code = _barCode.Text;
        // A blank code requires a valid, non-empty date before the goods browser opens.
        if(string.IsNullOrWhiteSpace(code))
        {
            if (_date.DoValidate() == false || _date.EditValue == null)
            {
                ControlsHelper.SetFocus(_date, true);
                // Focus moves to the date field first, so the user lands on it when the
                // ASException message appears.
                throw new ASException(SME.Common.Resources.ValidateEmptyDate);
            }

            var goodsFilter = new GoodsFilter(true, ItemTypesSE.Goods.Value);
            var browser = new ModalBrowser(goodsFilter) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            // Show returns true only when a row was chosen; the code is then read from that row
            // through the filter.
            if(browser.Show())
            {
                code = goodsFilter.ValueMember(browser.SelectedRowIndex);
            }
            else
            {
                // Cancelling the browser clears the box and refocuses it, with no exception.
                _barCode.Text = "";
                ControlsHelper.SetFocus(_barCode, true);
                return;
            }
        }

        
        // Applies to both typed and picked codes; for example a 21-character code throws with 20
        // and the code itself in the message.
        if(code.Length > 20)
        {
            throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20 , code));
        }

        var materialItem = TradeSettings.TradeCacheService.Material.GetItem(code, false);
        // An unknown code refocuses the code box before throwing, so the user can retype at once.
        if (materialItem == null)
        {
            ControlsHelper.SetFocus(_barCode, true);
            throw new ASException(string.Format(Trade.Common.Resources.MTEgineInavidMaterial, code));
        }

        MTMoveSpecificationRow showRow = null;
        // showRow is passed by reference and is not read again in this method.
        AddMTToList(materialItem, ref showRow);

        _barCode.Text = "";
        // Raises the event with the last list element, so it relies on the list being non-empty
        // after AddMTToList.
        RowInfoChange?.Invoke(_mtMoveWithConfirmationList[^1]);
    }

    private void CodeEnter_Click(object sender, RoutedEventArgs e)
    {
        OnCodeEnterClick();
    }

    private void BarButtonDocumentSettings_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Both checkboxes are seeded from the current fields, and the new values are applied only
        // when the dialog returns true.
        var dialog = new DialogWindow { Caption = SME.Common.Resources.Settings, Owner = this };
            
        var itemListGroup = dialog.AddHorizontalLayoutGroup();
        itemListGroup.Orientation = System.Windows.Controls.Orientation.Vertical;
        itemListGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
        itemListGroup.Header = SME.Common.Resources.ItemList;
        itemListGroup.View = DevExpress.Xpf.LayoutControl.LayoutGroupView.GroupBox;

        CheckEditExt itemListUseFEFOCheck = dialog.AddBooleanControl(itemListGroup, "DistributByFEFO", Trade.Common.Resources.FEFODistibuteLong);
        itemListUseFEFOCheck.IsChecked = _distributeByFEFO;

        CheckEditExt itemListShowStocktakingColumnsCheck = dialog.AddBooleanControl(itemListGroup, "ShowStocktakingColumns", Common.Resources.ShowStocktakingColumns);
        itemListShowStocktakingColumnsCheck.IsChecked = _showStocktakingColumns;

        var dialogResult = dialog.ShowDialog();
        if (dialogResult == true)
        {
            _distributeByFEFO = itemListUseFEFOCheck.IsChecked.Value;
            _showStocktakingColumns = itemListShowStocktakingColumnsCheck.IsChecked.Value;

            // The actual-quantities check is enabled only when storage income is available and the
            // stocktaking columns are shown.
            _actualQuantitiesCheck.IsEnabled = _storageIncomeAvailable && _showStocktakingColumns;
            SetStocktakingColumnsVisibility();
        }
    }

    protected override void SetReportBarButtonsEnable(bool isEnabled)
    {
        base.SetReportBarButtonsEnable(isEnabled);

        _barButtonJumpTo.IsEnabled = isEnabled;
        _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
        _barButtonGoodsRetailOperationJournal.IsEnabled = isEnabled;
    }

    /// <summary>
    /// BeginInvoke queues the update on the window's dispatcher instead of running it inline; a
    /// null row queues a panel clear.
    /// </summary>
    private void ChangeRowInfo(MTMoveSpecificationRow row = null)
    {
        if (row is null)
        {
            Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
        }
        else
        {
            Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), row);
        }
    }

    private void SetRowInfoToPanel(MTMoveSpecificationRow row)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(row.MTCode))
            {
                CleanInfoPanel();
                return;
            }

            // The flag is saved before the panel controls are written and restored afterwards, so
            // the document's change state ends as it was before the panel was filled.
            _isChanged = IsChanged;

            _infoItemName.Text = $"{row.MTCode} - {row.MTName}";

            SetAvailabilityInfoToPanel(row);

            IsChanged = _isChanged;
        }
        catch (Exception ex)
        {
            // Errors are handed to Settings.ErrorHandler rather than thrown, since this method
            // runs from a queued dispatcher call.
            Settings.ErrorHandler(ex, true);
        }
    }

    private void SetAvailabilityInfoToPanel(MTMoveSpecificationRow row)
    {
        // Without a unit, both balances show "-" and both unit briefs are blank.
        if (string.IsNullOrWhiteSpace(row.UnitCode))
        {
            _infoDisplayControls.SetStringAccBalance("-");
            _infoDisplayControls.SetStringAccUnitBrief("");
            _infoDisplayControls.SetStringWholeBalance("-");
            _infoDisplayControls.SetStringWholeUnitBrief("");
            return;
        }
        
        // The storage balance is 0 when the expense storage code is blank, otherwise remains for
        // that storage; the whole balance below passes no storage code. Both calls share
        // _availabilityByGoodId by reference.
        _infoDisplayControls.SetAccBalance(
            string.IsNullOrWhiteSpace(_storageExpense.Code) ? 0 :
            MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode, ref _availabilityByGoodId, _storageExpense.Code));
        _infoDisplayControls.SetAccUnitBrief(row.UnitBrief);
        
        _infoDisplayControls.SetWholeBalance(
            MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode, ref _availabilityByGoodId));
        _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);

        // Clearing the flag here makes every later refresh of this row pass false to
        // GetGoodRemains.
        row.UpdateRemainsOnInfoPanel = false;
    }

    private void CleanInfoPanel()
    {
        _isChanged = IsChanged;

        _infoItemName.Text = "";
        _infoDisplayControls.ClearInfoAvailability();

        IsChanged = _isChanged;
    }

    private void InfoDisplay_Collapsed(object sender, EventArgs e)
    {
        _infoDisplayControls.InfoPanelCollapsed = true;
    }

    private void MTMoveWithConfirmationTableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
    {
        var currRowHandle = _mtMoveWithConfirmationTableView.FocusedRowHandle;
        // GetRow may return null for the focused handle, and that case is skipped.
        var row = (MTMoveSpecificationRow) _mtMoveWithConfirmationTableView.Grid.GetRow(currRowHandle);
        if (row != null)
        {
            ChangeColumnAdditonalView(row.MTCode);
            RowInfoChange?.Invoke(row);
        }
    }

    private void ChangeColumnAdditonalView(string itemCode)
    {
        // The unit column's dropdown is rebuilt from the row's material code; a blank code is
        // passed as an empty string.
        _unitCodeCol.DataView = new MTQntUnits(string.IsNullOrWhiteSpace(itemCode) ? "" : itemCode, false, false, "", "0");
    }

    protected override void StoreSettings(Microsoft.Win32.RegistryKey rk)
    {
        base.StoreSettings(rk);

        // Flags are written as the strings "1" and "0".
        rk.SetValue("DistributByFEFO", _distributeByFEFO ? "1" : "0");
        rk.SetValue("ShowStocktakingColumns", _showStocktakingColumns ? "1" : "0");
        _mtMoveWithConfirmationGrid.StoreSettings(rk);
    }

    protected override void RestoreSettings(double defaultWidth, double defaultHeight, Microsoft.Win32.RegistryKey rk)
    {
        base.RestoreSettings(defaultWidth, defaultHeight, rk);

        if (rk != null)
        {
            // A missing value falls back to false, whose ToString is "False" and not "1", so the
            // flag becomes false; when rk is null the fields keep their current values.
            _distributeByFEFO = rk.GetValue("DistributByFEFO", false).ToString() == "1";
            _showStocktakingColumns = rk.GetValue("ShowStocktakingColumns", false).ToString() == "1";
            _mtMoveWithConfirmationGrid.RestoreSettings(rk);
        }
    }

    private void MotorVehicle_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // IsChecked is read with the null-forgiving operator, so a null value throws at Value;
        // brand and license plate are required and editable only while the vehicle box is checked.
        _brand.IsRequired = _motorVehicle.IsChecked!.Value;
        _brand.IsReadOnly = !_motorVehicle.IsChecked.Value;

        _licensePlate.IsRequired = _motorVehicle.IsChecked.Value;
        _licensePlate.IsReadOnly = !_motorVehicle.IsChecked.Value;
    }

    private void Confirmed_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        Confirmed_EditValueChanged();
    }

    private void Confirmed_EditValueChanged()
    {
        // An unsaved document shows None; a saved one shows Completed when confirmed and OnWay
        // when not.
        if (StoredInDb == false)
        {
            _status.Text = MTMoveStatusSE.None.Caption;
        }
        else
        {
            if(_confirmed.IsChecked.Value)
            {
                _status.Text = MTMoveStatusSE.Completed.Caption;
            }
            else
            {
                _status.Text = MTMoveStatusSE.OnWay.Caption;
            }
        }
    }
}
