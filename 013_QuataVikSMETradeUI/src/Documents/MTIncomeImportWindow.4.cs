/*
 * Manages an incoming-goods document window that carries customs duty and VAT. LoadDataToControls
 * copies PO.MTList into the grid list _mtIncomeImportList, and FillDocument copies it back before
 * a save, so both mappings must carry the same fields. Row amounts follow a fixed chain: Price ×
 * Quantity gives Summa, Summa at the document exchange rate gives CustomSumma, which drives
 * CustomDuty and then VATSumma, and CalcSummAndSummVAT adds all rows into the header totals.
 * Per-row stock balances and the last purchase price with its variance are shown either in an info
 * panel or in grid columns, depending on _showLastPurchasePrices.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Client.Enums;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using Ardalis.SmartEnum;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common.Models.Documents;
using System.Collections.Generic;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Enums;
using Microsoft.Win32;
using DevExpress.Xpf.Grid.TreeList;

using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Routes;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;

using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Controls;
using Ardalis.SmartEnum;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using Microsoft.Win32;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using System.Security.Cryptography.X509Certificates;
using QuataVik.SME.Core.UI.Documents;

namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Interaction logic for MTIncomeImportWindow.xaml
    /// </summary>
    public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
    {
        /// <summary>
        /// Shows the last-purchase-price and variance columns only when the goods-cost parameter is
        /// on and _showLastPurchasePrices is set, and fills them for every row in that case.
        /// </summary>
        public void SetLastPurchasePricesAndVariancePercentColumns()
        {
            _lastPurchasePriceCol.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && _showLastPurchasePrices;
            _variancePercentCol.Visible = Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && _showLastPurchasePrices;
            // A hidden column is also removed from the column chooser, so the user cannot bring it
            // back while cost display is off.
            _lastPurchasePriceCol.ShowInColumnChooser = _lastPurchasePriceCol.Visible;
            _variancePercentCol.ShowInColumnChooser = _variancePercentCol.Visible;
            // The null check allows a call before the grid list has been created; the columns are
            // then only shown or hidden.
            if (_mtIncomeImportList != null && Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && _showLastPurchasePrices)
            {
                SetLastPurchaseInfoToColumn();
            }
        }
        /// <summary>
        /// Writes the collapsed state as the string "1" or "0", which is what RestoreSettings
        /// compares against.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            rk.SetValue("InfoPanelCollapsed", _infoDisplayControls.InfoPanelCollapsed ? "1" : "0");
            _mtIncomeImportGrid.StoreSettings(rk);
        }
        /// <summary>
        /// With no registry key, the base defaults are kept and the info panel and grid layout are
        /// left as they are.
        /// </summary>
        protected override void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(defaultWidth, defaultHeight, rk);
            if (rk != null)
            {
                // The default is boxed false, whose ToString is "False", not "1", so a missing
                // value leaves the panel expanded.
                _infoDisplayControls.InfoPanelCollapsed = rk.GetValue("InfoPanelCollapsed", (object)false).ToString() == "1";
                _mtIncomeImportGrid.RestoreSettings(rk);
            }
        }
        #region InfoPanel

        /// <summary>
        /// Queues the panel update on the dispatcher instead of running it at once; a null row
        /// clears the panel.
        /// </summary>
        private void ChangeRowInfo(MTIncomeImportSpecificationRow row = null)
        {
            if (row == null)
            {
                Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
            }
            else
            {
                Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), row);
            }
        }
        /// <summary>
        /// Exceptions are sent to Settings.ErrorHandler rather than passed on, because this runs as
        /// a queued dispatcher callback.
        /// </summary>
        private void SetRowInfoToPanel(MTIncomeImportSpecificationRow row)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(row.MTName))
                {
                    CleanInfoPanel();
                }
                else
                {
                    // IsChanged is saved here and restored at the end, so filling the display
                    // controls does not mark the document as modified.
                    _isChanged = IsChanged;
                    _infoItemName.Text = string.Format("{0} - {1}", row.MTCode, row.MTName);
                    SetAvailabilityInfoToPanel(row);
                    // When the prices are shown as grid columns, only this row's column value is
                    // refreshed; otherwise the price and variance go to the info panel.
                    if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
                    {
                        if (!_showLastPurchasePrices)
                        {
                            SetLastPurchaseAndVarianceInfoPanel(row);
                        }
                        else
                        {
                            SetLastPurchaseInfoToColumn(row);
                        }
                    }
                    IsChanged = _isChanged;
                }
            }
            catch (Exception ex)
            {
                 Settings.ErrorHandler(ex, true);
			}
        }
        /// <summary>
        /// Shows two balances for the row's unit: one for the selected storage and one across all
        /// storages (the call with an empty storage code).
        /// </summary>
        private void SetAvailabilityInfoToPanel(MTIncomeImportSpecificationRow row)
        {
            // A row without a unit gets "-" for both balances and empty unit labels.
            if (string.IsNullOrWhiteSpace(row.UnitCode))
            {
                _infoDisplayControls.SetStringAccBalance("-");
                _infoDisplayControls.SetStringAccUnitBrief("");
                _infoDisplayControls.SetStringWholeBalance("-");
                _infoDisplayControls.SetStringWholeUnitBrief("");
            }
            else
            {
                // No storage selected gives a storage balance of 0 without a lookup.
                _infoDisplayControls.SetAccBalance(
                    (string.IsNullOrWhiteSpace(_storage.Code))
                        ? 0
                        : MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode,
                                                         ref _availabilityByGoodId, _storage.Code),
                    true);
                _infoDisplayControls.SetAccUnitBrief(row.UnitBrief);
                // _availabilityByGoodId is passed by reference to both lookups, so GetGoodRemains
                // can read and update it between calls.
                _infoDisplayControls.SetWholeBalance(
                    MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode,
                                                   ref _availabilityByGoodId, ""), true);
                _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);
                // The flag has been passed to both lookups and is now cleared, so later displays
                // of this row pass false until something sets it again.
                row.UpdateRemainsOnInfoPanel = false;
            }
        }
        /// <summary>
        /// Puts the row's last purchase price and its variance against the row's current price into
        /// the info panel.
        /// </summary>
        private void SetLastPurchaseAndVarianceInfoPanel(MTIncomeImportSpecificationRow row)
        {
            decimal variancePercent = 0;
            // -1 is sent as the supplier id when no partner is chosen or the partner is not in the
            // cache.
            int supplierOfficeOnId = -1;
            decimal lastPurchasePrice = 0;
            if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
            {
                PartnerCacheRow numPartnerRow =
                TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code, false);
                if (numPartnerRow != null)
                {
                    supplierOfficeOnId = numPartnerRow.Id;
                }
            }
            // The price is asked for this document (PO.ISN), in the document currency and for the
            // document date.
            MTPriceForUnit mtPriceForUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomeImportPrice(row.MTID, row.UnitCode, PO.ISN, _currCode.Code, supplierOfficeOnId, _date.EditValue.Value);
                if (row.MTID != -1)
                {
                    if (_date.EditValue != null)
                    {
                        if (_date.EditValue != null && mtPriceForUnit != null)
                        {
                            // The unit label is refreshed from the unit cache before the price is
                            // shown.
                            row.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, false).Brief;
                            lastPurchasePrice = mtPriceForUnit.Price.RoundAs(2);
                            if (row.Price != 0)
                            {
                                if (lastPurchasePrice != 0)
                                {
                                    // The variance is the row price relative to the last price, in
                                    // percent: price 120 against a last price of 100 gives (120 −
                                    // 100) / 100 × 100 = 20.00. With a last price of 0 or a row
                                    // price of 0 the variance stays 0.
                                    variancePercent= ((row.Price - lastPurchasePrice) / lastPurchasePrice * 100).RoundAs(2);
                                }
                                else
                                {
                                    variancePercent = 0;
                                }
                                // Results of 1000 or more are shown as 999.99, and results of
                                // −1000 or less as −99.99.
                                if (variancePercent / 1000 >= 1)
                                {
                                    variancePercent = (decimal)999.99;
                                }
                                else if (variancePercent / 1000 <= -1)
                                {
                                    variancePercent = (decimal)-99.99;
                                }
                            }
                            _infoDisplayControls.SetPrice(lastPurchasePrice, true);
                            _infoDisplayControls.SetVariance(variancePercent,true);
                            return;
                        }
                    }
                }
                // Reached when the row has no good (MTID −1) or no price came back; the variance
                // shown here is always 0.
                _infoDisplayControls.SetStringPrice(QuataVik.SME.Common.Resources.NothingWasFound);
                _infoDisplayControls.SetVariance(variancePercent, true);
        }
        /// <summary>
        /// Stores last purchase prices in the grid rows themselves; with no argument it does this
        /// for every row, otherwise only for the given row.
        /// </summary>
        private void SetLastPurchaseInfoToColumn(MTIncomeImportSpecificationRow row = null)
        {
            int supplierOfficeOnId = -1;
            if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
            {
                PartnerCacheRow numPartnerRow =
                TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code, false);
                if (numPartnerRow != null)
                {
                    supplierOfficeOnId = numPartnerRow.Id;
                }
            }
            // Each row makes its own price request to the server, so the cost of this loop grows
            // with the row count.
            if (row == null)
            {
                foreach (MTIncomeImportSpecificationRow r in  _mtIncomeImportList)
                {
                    MTPriceForUnit mtPriceForUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomeImportPrice(r.MTID, r.UnitCode, PO.ISN, _currCode.Code, supplierOfficeOnId, _date.EditValue.Value);
                        if (r.MTID != -1)
                        {
                            if (_date.EditValue != null)
                            {
                                if (_date.EditValue != null && mtPriceForUnit != null)
                                {
                                    // Unlike the info panel, the column keeps the price as
                                    // returned, without rounding to two places.
                                    r.LastPurchasePrice = mtPriceForUnit.Price;
                                    continue;
                                }
                            }
                        }
                        // Rows without a good or without a returned price get 0, so an old value
                        // from an earlier currency or date does not stay.
                        r.LastPurchasePrice = 0;
                }   
                // Variances are worked out only after all prices are set, since they depend on
                // LastPurchasePrice.
                SetVariancePercent();
            }
            else
            {
                MTPriceForUnit mtPriceForUnit = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomeImportPrice(row.MTID, row.UnitCode, PO.ISN, _currCode.Code, supplierOfficeOnId, _date.EditValue.Value);
                if (row.MTID != -1 && _date.EditValue != null && mtPriceForUnit != null)
                {
                    row.LastPurchasePrice = mtPriceForUnit.Price;
                }
                else
                {
                    row.LastPurchasePrice = 0;
                }
                SetVariancePercent(row);
            }
            // The grid is refreshed once at the end, after the row values change.
            _mtIncomeImportGrid.Grid.RefreshData();
        }
        /// <summary>
        /// Clears the item name and availability display, keeping IsChanged as it was, as
        /// SetRowInfoToPanel does.
        /// </summary>
        private void CleanInfoPanel()
        {
            _isChanged = IsChanged;
            _infoItemName.Text = "";
            _infoDisplayControls.ClearInfoAvailability();
            IsChanged = _isChanged;
        }
        #endregion InfoPanel
        private void InfoDisplay_Collapsed(object sender, EventArgs e)
        {
            _infoDisplayControls.InfoPanelCollapsed = true;
        }
        /// <summary>
        /// Date and owner are set for every new document; the defaults below are applied only when
        /// the window is not in copy mode.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            _date.EditValue = Settings.HostingEnvironment.CurrentDate;
            _owner.Code = Settings.LoginService.UserName;
            if (_viewMode != WindowViewMode.Copy)
            {
                string storageCode = Settings.ParametersService.DefaultStorage();
                if (!string.IsNullOrWhiteSpace(storageCode))
                {
                    // The default storage is used only if it is not a retail storage and the
                    // server reports it as available; a storage missing from the cache is treated
                    // as not retail.
                    if (!(TradeSettings.TradeCacheService.Storage.GetItem(storageCode, false)?.Retail ?? false) && TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storageCode, -1, false))
                        _storage.Code = storageCode;
                }
                _priceListType.Code = Settings.ParametersService.DefaultBuyingPrice();
                string numPartnerCode = Settings.ParametersService.DefaultSupplier();
                if (!string.IsNullOrWhiteSpace(numPartnerCode))
                {
                    PartnerCacheRow numPartnerRow =
                    TradeSettings.TradeCacheService.Partner.GetItem(numPartnerCode, false);
                    // The default supplier is used only if it is in the partner cache and flagged
                    // as a supplier.
                    if (numPartnerRow != null && numPartnerRow.Supplier)
                    {
                        _supplierContractContainer.PartnerCode.Code = numPartnerCode;
                    }
                }
                _chief.EditValue = Settings.ParametersService.ChiefAccountantName();
            }
        }
        /// <summary>
        /// After a save-and-new, the rows are removed and the row id counter starts again at 0;
        /// recalculating then sets all header totals to 0.
        /// </summary>
        protected override void OnNewAfterSave()
        {
            base.OnNewAfterSave();

            _mtIncomeImportList.Clear();
            _maxRowID = 0;
            CalcSummAndSummVAT();
            _owner.Code = Settings.LoginService.UserName;
        }
        /// <summary>
        /// In edit mode, focus goes to the document number on activation and both contract
        /// containers recalculate their debt remainders with false.
        /// </summary>
        protected override void OnEdit()
        {
            base.OnEdit();
            _setFocusOnActivation = _docNum;
            _supplierContractContainer.CalculatePartDebtRem(false);
            _customContractContainer.CalculatePartDebtRem(false);
        }
        /// <summary>
        /// Copies each model row into a grid row. The field list must match the one in
        /// FillDocument, or a field is dropped on the next save.
        /// </summary>
        protected override void LoadDataToControls()
        {
            base.LoadDataToControls();
            _supplierContractContainer.ValueChangedForLoadDoc();
            _customContractContainer.ValueChangedForLoadDoc();
            CalculatePartSumma();
            CalculateCustomPartSumma();
            _mtIncomeImportList.Clear();
            // The focused-row handler is told that a document is loading before the grid is
            // filled.
            _focusedRowHandleChangedEvent.HandleOnLoadingDocumentToControls = true;
            foreach (MTIncomeImport.MTIncomeImportSpecificationRow row in PO.MTList)
            {
                var incomeImportRow = new MTIncomeImportSpecificationRow()
                {
                    MTCode = row.MTCode,
                    MTID = row.MTID,
                    RowNum = row.RowNum,
                    RowID = row.RowID,
                    UnitCode = row.UnitCode,
                    Quantity = row.Quantity,
                    LastPurchasePrice = row.LastPurchasePrice,
                    VariancePercent = row.VariancePercent,
                    Price = row.Price,
                    Summa = row.Summa,
                    CustomSumma = row.CustomSumma,
                    CustomPercent = row.CustomPercent,
                    CustomDuty = row.CustomDuty,
                    VATCodeForConvert = row.VATCodeForConvert,
                    VAT = row.VAT,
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
                    Property2Caption = row.Property2Caption,
                    RowDescription = row.RowDescription

                };
                _mtIncomeImportList.Add(incomeImportRow);
            }
            // _maxRowID continues from the stored value, so rows added later get ids above those
            // already saved.
            _maxRowID = PO.MaxRowID;
            _mtIncomeImportGrid.ItemsSource = _mtIncomeImportList;
            _mtIncomeImportGrid.Grid.RefreshData();
            // The info panel is filled for whichever row the grid has as current after loading,
            // which may be null.
            RowInfoChange?.Invoke((MTIncomeImportSpecificationRow)_mtIncomeImportTableView.Grid.CurrentItem);
            SetTotalSumCaption();
            // The jump-to button gets the document type, a one-day period on the document date and
            // the document ISN, so the target list opens at this document.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>(4)
                                                  {
                                                      {
                                                          new PropertyWithValue("DocTypeParam", PO.POType.ToString())
                                                      },
                                                      {new PropertyWithValue("StartDate", PO.DocDate.ToString())},
                                                      {new PropertyWithValue("EndDate", PO.DocDate.ToString())},
                                                      {
                                                          new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
                                                      }
                                                  };
        }
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
        }
        /// <summary>
        /// A delete-mode window keeps the read-only state set by the base class.
        /// </summary>
        protected override void SetControlsReadonly()
        {
            base.SetControlsReadonly();
            // A delete-mode window keeps whatever the base class set.
            if (_viewMode == WindowViewMode.Delete)
                return;
            // The header totals are always read-only because CalcSummAndSummVAT sets them from the
            // rows.
            _totalSumma.IsReadOnly = true;
            _customDuty.IsReadOnly = true;
            _vatSumma.IsReadOnly = true;
            // Editing is blocked only in view mode for documents that are neither draft nor
            // deleted.
            bool drftOrDltr = (State == DocumentStateSE.Draft || State == DocumentStateSE.Deleted);
            bool readOnlyCtrl = (_viewMode == WindowViewMode.View && !drftOrDltr);

            _date.IsReadOnly = readOnlyCtrl;
            _customFee.IsReadOnly = readOnlyCtrl;
            _storage.IsReadOnly = readOnlyCtrl;
            _barCode.IsReadOnly = readOnlyCtrl;
            _codeEnter.IsEnabled = !readOnlyCtrl;
            _currCode.IsReadOnly = readOnlyCtrl;
            // The exchange rate also stays read-only for AMD, whose rate ChangedCurrCodeOrDate
            // fixes at 1.
            _currExChngRate.IsReadOnly = (_currCode.Code == "AMD" || readOnlyCtrl);
            _priceListType.IsReadOnly = readOnlyCtrl;
            
            _mtIncomeImportGrid.IsReadOnly = readOnlyCtrl;
        }
        // Переопределение метода FillDocument
        protected override void FillDocument(StoreRequest sr)
        {
            // Rebuilds the model's row list from the grid rows, the reverse of LoadDataToControls,
            // and carries the row id counter over.
            base.FillDocument(sr);
            // Заполняем данные с представления на модель
            PO.MTList.Clear();
            foreach (MTIncomeImportSpecificationRow incomeImportRow in _mtIncomeImportList)
            {
                var row = new MTIncomeImport.MTIncomeImportSpecificationRow
                {
                    MTCode = incomeImportRow.MTCode,
                    MTID = incomeImportRow.MTID,
                    UnitCode = incomeImportRow.UnitCode,
                    Quantity = incomeImportRow.Quantity,
                    Price = incomeImportRow.Price,
                    LastPurchasePrice = incomeImportRow.LastPurchasePrice,
                    VariancePercent = incomeImportRow.VariancePercent,
                    Summa = incomeImportRow.Summa,
                    VATCodeForConvert = incomeImportRow.VATCodeForConvert,
                    VAT = incomeImportRow.VAT,
                    VATSumma = incomeImportRow.VATSumma,
                    RowID = incomeImportRow.RowID,
                    RowNum = incomeImportRow.RowNum,
                    CustomSumma = incomeImportRow.CustomSumma,
                    CustomPercent = incomeImportRow.CustomPercent,
                    CustomDuty = incomeImportRow.CustomDuty,
                    UseLife = incomeImportRow.UseLife,
                    Country = incomeImportRow.Country,
                    Producer = incomeImportRow.Producer,
                    Property1 = incomeImportRow.Property1,
                    Property2 = incomeImportRow.Property2,
                    ProducerCaption = incomeImportRow.ProducerCaption,
                    Property1Caption = incomeImportRow.Property1Caption,
                    Property2Caption = incomeImportRow.Property2Caption,
                    RowDescription = incomeImportRow.RowDescription,
                    MTName = incomeImportRow.MTName,
                    FullName = incomeImportRow.FullName,
                    UnitBrief = incomeImportRow.UnitBrief

                };
                PO.MTList.Add(row);
            }
            // Saving the counter keeps RowID values unique after the document is reloaded.
            PO.MaxRowID = _maxRowID;
        }
        /// <summary>
        /// A price list change reprices the rows only when _isAskQuestionConfirmSummChange is set
        /// and the new code is non-empty and valid.
        /// </summary>
        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            bool recalculatePrices = false;
            if (_isAskQuestionConfirmSummChange
                && !string.IsNullOrWhiteSpace(_priceListType.Code)
                && _priceListType.DoValidate())
            {
                recalculatePrices = true;
            }
            // Order matters: UpdatePrices sets Price and Summa, and UpdateCustomSumms then carries
            // them through customs value, duty, VAT and the totals.
            if (recalculatePrices)
            {
                UpdatePrices();
                UpdateCustomSumms();
                if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
                {
                    if (_showLastPurchasePrices)
                    {
                        SetVariancePercent();
                    }
                    else if (this._mtIncomeImportGrid.Grid.CurrentItem != null)
                    {
                        SetLastPurchaseAndVarianceInfoPanel((MTIncomeImportSpecificationRow)this._mtIncomeImportGrid.Grid.CurrentItem);
                    }
                }
                _mtIncomeImportGrid.Grid.RefreshData();
            }
        }
        private void CustomFee_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CalculateCustomPartSumma();
        }
        /// <summary>
        /// Uses AMD in the total caption whenever the currency field is empty or invalid.
        /// </summary>
        private void SetTotalSumCaption()
        {
            var currCode = _currCode.Code;
            if (string.IsNullOrWhiteSpace(_currCode.Code) || !_currCode.DoValidate())
            {
                currCode = "AMD";
            }
            Set_ControlCaption(_totalSumma, QuataVik.SME.Common.Resources.Summa + " (" + currCode + ")");
        }
        /// <summary>
        /// Converts prices from the previous currency into the new one, then records the new
        /// currency and rate as the base for the next change.
        /// </summary>
        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            SetTotalSumCaption();
            bool recalculatePrices = false;
            if (_isAskQuestionConfirmSummChange
                && !string.IsNullOrWhiteSpace(_currCode.Code)
                && _currCode.DoValidate())
            {
                recalculatePrices = true;
            }
            // The flag is off during ChangedCurrCodeOrDate and is set to true afterward in every
            // case.
            _isAskQuestionConfirmSummChange = false;
            ChangedCurrCodeOrDate();
            _isAskQuestionConfirmSummChange = true;
            if (recalculatePrices)
            {
                UpdatePricesForCurr();
            }
            // These values are saved only after UpdatePricesForCurr, which still needs the
            // previous currency and rate; an invalid currency leaves them unchanged.
            if (!string.IsNullOrWhiteSpace(_currCode.Code) && _currCode.DoValidate())
            {
                _oldDocCurrCode = _currCode.Code;
                _oldDocCurrExChngRate = _currExChngRate.Rate;
                _oldDocCurrExChngBase = _currExChngRate.Base;
            }
            // Last purchase prices depend on the currency, so the column or panel is reloaded
            // after the change.
            if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && _showLastPurchasePrices)
            {
                SetLastPurchaseInfoToColumn();
            }
            else if (!_showLastPurchasePrices && this._mtIncomeImportGrid.Grid.CurrentItem != null)
            {
                SetLastPurchaseAndVarianceInfoPanel((MTIncomeImportSpecificationRow)this._mtIncomeImportGrid.Grid.CurrentItem);
            }
            _mtIncomeImportGrid.Grid.RefreshData();
        }
        /// <summary>
        /// Sets the exchange rate and price and sum column headers for the current currency and
        /// date.
        /// </summary>
        private void ChangedCurrCodeOrDate()
        {
            // An empty, invalid or AMD currency uses a rate of 1 with base 1, so conversions leave
            // amounts unchanged.
            if (string.IsNullOrWhiteSpace(_currCode.Code) || _currCode.Code == "AMD" ||
                !_currCode.DoValidate())
            {
                _currExChngRate.IsReadOnly = true;
                _priceCol.Header = QuataVik.SME.Common.Resources.Price;
                _summaCol.Header = QuataVik.SME.Common.Resources.Summa;
                _currExChngRate.Rate = 1;
                _currExChngRate.Base = 1;
            }
            else
            {
                // The rate is locked only for a stored document that is neither draft nor deleted.
                bool drftOrDltr = (State == DocumentStateSE.Draft || State == DocumentStateSE.Deleted);
                _currExChngRate.IsReadOnly = StoredInDb && !drftOrDltr;
                _priceCol.Header = QuataVik.SME.Common.Resources.FCPrice;
                _summaCol.Header = QuataVik.SME.Common.Resources.FCSumma;
                try
                {
                    // Without a valid date no rate is fetched; the exception is caught just below
                    // and passed to ErrorHandler, so the rate keeps its previous value.
                    if (_date.DoValidate())
                    {
                        var exchRrate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code,
                            _date.EditValue.Value);
                        _currExChngRate.Rate = exchRrate.Rate;
                        _currExChngRate.Base = exchRrate.Base;
                    }
                    else
                    {
                        throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
            }
            // The rate control is validated on both branches, after Rate and Base are set.
            _currExChngRate.DoValidate();

        }
        /// <summary>
        /// Converts each row price from the previous document currency into the current one and
        /// recalculates each row's amounts and the header totals.
        /// </summary>
        private void UpdatePricesForCurr()
        {
            foreach (MTIncomeImportSpecificationRow incImpRow in _mtIncomeImportList)
            {
                // From AMD the price is divided by the new rate and multiplied by its base: 40000
                // at rate 400, base 1 gives 100.00.
                if (_oldDocCurrCode == "AMD")
                {
                    if (_currExChngRate.Rate != 0)
                    {
                        incImpRow.Price = (incImpRow.Price / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                    }
                }
                else if (_currExChngRate.Rate != 0 && _oldDocCurrExChngBase != 0)
                {
                    // Between foreign currencies the price goes through AMD: 100 at the old rate
                    // 400/1 becomes 40000, which at the new rate 500/1 gives 80.00. A zero new
                    // rate or zero old base leaves the price unchanged.
                    incImpRow.Price = (incImpRow.Price * _oldDocCurrExChngRate / _oldDocCurrExChngBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                }
                // Summa is recalculated even when the price was not converted.
                incImpRow.Summa = (incImpRow.Price * incImpRow.Quantity).RoundAs(2);
                UpdateCustomSumms(incImpRow);
            }
            _mtIncomeImportGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }
        /// <summary>
        /// The customs value is the row sum in AMD at the document rate: Summa 100, rate 400, base
        /// 1 gives 40000.00. A zero base leaves it equal to Summa.
        /// </summary>
        private void UpdateCustomSumms(MTIncomeImportSpecificationRow MTIncGridRow)
        {
            decimal customSumma = MTIncGridRow.Summa;
            if (_currExChngRate.Base != 0)
            {
                customSumma =
                    ((customSumma * _currExChngRate.Rate) / _currExChngRate.Base).RoundAs(2);
            }
            MTIncGridRow.CustomSumma = customSumma;
            UpdateCustomDuty(MTIncGridRow);
        }
        /// <summary>
        /// Applies the customs chain to every row, then refreshes the grid and recalculates the
        /// totals once.
        /// </summary>
        private void UpdateCustomSumms()
        {
            foreach (MTIncomeImportSpecificationRow incomeImportRow in _mtIncomeImportList)
            {
                UpdateCustomSumms(incomeImportRow);
            }
            _mtIncomeImportGrid.Grid.RefreshData();
            CalcSummAndSummVAT();
        }
        /// <summary>
        /// Adds the sum, customs duty and VAT of every row into the header fields, then
        /// recalculates the payment parts that depend on those totals.
        /// </summary>
        private void CalcSummAndSummVAT()
        {
            decimal totalSumma = 0;
            decimal totalCustomDuty = 0;
            decimal totalVatSumma = 0;
            foreach (MTIncomeImportSpecificationRow incomeImportRow in _mtIncomeImportList)
            {
                totalSumma += incomeImportRow.Summa;
                totalCustomDuty += incomeImportRow.CustomDuty;
                totalVatSumma += incomeImportRow.VATSumma;
            }
            _totalSumma.EditValue = totalSumma;
            _customDuty.EditValue = totalCustomDuty;
            _vatSumma.EditValue = totalVatSumma;
            CalculatePartSumma();
            CalculateCustomPartSumma();
        }
        /// <summary>
        /// The duty is a percentage of the customs value: 40000 at 10 percent gives 4000.00. VAT is
        /// recalculated next because its base includes the duty.
        /// </summary>
        private void UpdateCustomDuty(MTIncomeImportSpecificationRow MTIncGridRow)
        {
            MTIncGridRow.CustomDuty = (MTIncGridRow.CustomSumma * MTIncGridRow.CustomPercent / 100).RoundAs(2);
            UpdateVATSumma(MTIncGridRow);
        }
        /// <summary>
        /// VAT is charged on the customs value plus the duty at _mTradeConstVAT percent, or at 0
        /// when the row's VAT flag is off.
        /// </summary>
        private void UpdateVATSumma(MTIncomeImportSpecificationRow MTIncGridRow)
        {
            decimal vatPercent = MTIncGridRow.VAT ? _mTradeConstVAT : 0;
            // For example, if _mTradeConstVAT were 20: (40000 + 4000) × 20 / 100 = 8800.00.
            MTIncGridRow.VATSumma = ((MTIncGridRow.CustomSumma + MTIncGridRow.CustomDuty) * vatPercent / 100).RoundAs(2);
        }
        /// <summary>
        /// Loads each row's price from the selected price list and converts it into the document
        /// currency; customs amounts and totals are left to the caller.
        /// </summary>
        private void UpdatePrices()
        {
            decimal rate = 1, bse = 1;
            // With no rows, nothing is fetched and no rate is requested.
            if (_mtIncomeImportList.Count != 0)
            {
                string numPriceListRowsVATType, numPriceListCurrCode;
                PriceHelper.GetPriceListRowVATType(_priceListType.Code, out numPriceListRowsVATType,
                                                      out numPriceListCurrCode);
                // The price list's own rate is needed only when its currency is not AMD; otherwise
                // rate and base stay 1.
                if (numPriceListCurrCode != "AMD")
                {
                    var exchRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(numPriceListCurrCode, _date.EditValue.Value);
                    rate = exchRate.Rate;
                    bse = exchRate.Base;
                }
                foreach (MTIncomeImportSpecificationRow incomeImportRow in _mtIncomeImportList)
                {
                    // One server call is made per row, using the price list code, the fixed type
                    // argument "1", the good, the unit, the document date and the document
                    // currency.
                    decimal price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(
                            _priceListType.Code, "1",
                            incomeImportRow.MTID, incomeImportRow.UnitCode,
                            _date.EditValue.Value, _currCode.Code);
                    // A price already in the document currency is used as returned, without
                    // rounding.
                    if (numPriceListCurrCode == _currCode.Code)
                    {
                        incomeImportRow.Price = price;
                    }
                    else
                    {
                        // AMD prices are divided by the document rate: 40000 at rate 400, base 1
                        // gives 100.00.
                        if (numPriceListCurrCode == "AMD")
                        {
                            incomeImportRow.Price = (price / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                        }
                        else
                        {
                            // A price in a third currency goes to AMD at the price list's rate,
                            // then to the document currency: 50 at 800/1 is 40000, which at 400/1
                            // gives 100.00.
                            incomeImportRow.Price = (price * rate / bse / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                        }
                    }
                    // The row sum is recalculated from the new price.
                    incomeImportRow.Summa = (incomeImportRow.Price * incomeImportRow.Quantity).RoundAs(2);
                }
            }
        }
    }
}
