/*
 * Adds goods to the incoming-goods specification grid in several ways: a basket-style filtered
 * search, a name-filtered browser, a code entry that opens a browser when the input is empty, and
 * barcode scanning or typing with Enter. It also opens an availability-and-turnover view and a
 * goods-cost report. The browser and barcode paths end in AddMTToList, which uses _rowAddMode to
 * either append a row or add to an existing row with the same material and unit, then recalculate
 * totals, revalidate the VAT sum and report a row to RowInfoChangeHandler. The filtered search
 * instead prices each picked row itself and numbers it from the shared _maxRowId counter.
 * Exceptions raised inside the handlers' try blocks go to Settings.ErrorHandler.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DataView;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T>
        where T : MTIncomeBase, new()
    {
        /// <summary>
        /// Differs from the current-row handler below only in passing null instead of a row; what
        /// null selects is decided inside SetLastPurchaseInfoToColumn.
        /// </summary>
        private void UpdateLatestPurchasePrices_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetLastPurchaseInfoToColumn(null);
        }

        private void UpdateCurrentRowLatestPurchasePrices_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When the grid has no current item the cast yields null, so this call then becomes
            // identical to the one in the handler above.
            SetLastPurchaseInfoToColumn((MTIncomeBaseWindow<T>.MTIncomeSpecificationRow)((DataControlBase)_mtIncomeGrid.Grid).CurrentItem);
        }

        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FilteredSearch FilteredSearch = new FilteredSearch();
                FilteredSearch.FilterDataView = new GoodsGroups(true, true);
                // The priced goods view is used only when a price-list type code is set and
                // ShowGoodsListWithPrices is on; otherwise the plain goods filter is used.
                // _date.EditValue.Value throws when the date is empty, and the catch below reports
                // that.
                if (!String.IsNullOrWhiteSpace(_priceListType.Code) && ShowGoodsListWithPrices)
                {
                    FilteredSearch.SearchDataView = new GoodsWithPrices(_date.EditValue.Value, _priceListType.Code, this.Name, "", ItemTypesSE.Goods.Value);
                }
                else
                {
                    FilteredSearch.SearchDataView = new GoodsFilter(true, ItemTypesSE.Goods, "", true, "", true, "");
                }
                // The second, supplier-restricted view is set only when a partner is chosen; it
                // passes the partner code where the unrestricted view passes an empty string.
                if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
                {
                    if (!String.IsNullOrWhiteSpace(_priceListType.Code) && ShowGoodsListWithPrices)
                    {
                        FilteredSearch.FilteredSearchDataView = new GoodsWithPrices(_date.EditValue.Value, _priceListType.Code, this.Name, _supplierContractContainer.PartnerCode.Code, ItemTypesSE.Goods.Value);
                    }
                    else
                    {
                        FilteredSearch.FilteredSearchDataView = new GoodsFilter(true, ItemTypesSE.Goods, "", false, "", true, _supplierContractContainer.PartnerCode.Code);
                    }
                }
                FilteredSearch.ResultsList = new MTIncomeBaseWindow<T>.MTIncomeFilteredSearchList();
                FilteredSearchWindow FilteredSearchWindow = new FilteredSearchWindow(FilteredSearch, this, true);
                // ShowDialog returns a nullable bool, so both false and null count as cancelled
                // and nothing is added.
                if (
                    FilteredSearchWindow.ShowDialog() == true
                    )
                {
                    foreach (MTIncomeBaseWindow<T>.MTIncomeSpecificationRow mTIncomeSpecificationRow in FilteredSearchWindow.BasketResult)
                    {
                        // The unit from the service replaces the row's unit only when it is
                        // non-blank; otherwise the unit chosen in the basket stays.
                        string lastPurchaseUnitCode = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(mTIncomeSpecificationRow.MTID, _priceListType.Code, _date.EditValue.Value);
                        if (!String.IsNullOrWhiteSpace(lastPurchaseUnitCode))
                        {
                            mTIncomeSpecificationRow.UnitCode = lastPurchaseUnitCode;
                        }
                        // A unit missing from the cache leaves an empty brief instead of failing.
                        var qntUnits = TradeSettings.TradeCacheService.QntUnit.GetItem(mTIncomeSpecificationRow.UnitCode, false);
                        mTIncomeSpecificationRow.UnitBrief = qntUnits == null ? "" : qntUnits.Brief;
                        // The price is requested only after the unit may have changed, so it
                        // matches the row's final unit.
                        mTIncomeSpecificationRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, mTIncomeSpecificationRow.MTID, mTIncomeSpecificationRow.UnitCode, _date.EditValue.Value, _currCode.Code);
                        // The header discount overwrites the row discount only when discounts on
                        // purchases are allowed and it is non-zero; otherwise the row keeps its
                        // own discount.
                        if (_allowDiscountInPurchase && _discountPercent.Value != 0)
                        {
                            mTIncomeSpecificationRow.Discount = _discountPercent.Value;
                        }                        
                        // Example: Price 12.50 with Discount 10 gives 12.50 - 1.25 = 11.25, and
                        // Quantity 3 then gives Summa 33.75; both results pass through RoundAs(2).
                        mTIncomeSpecificationRow.DiscountPrice = (mTIncomeSpecificationRow.Price - mTIncomeSpecificationRow.Price * mTIncomeSpecificationRow.Discount / 100).RoundAs(2);
                        mTIncomeSpecificationRow.Summa = (mTIncomeSpecificationRow.Quantity * mTIncomeSpecificationRow.DiscountPrice).RoundAs(2);

                        // Sale price and sale sum are set only when _isMTIncomeDoc is false. A
                        // retail storage takes the Update path; a non-retail storage, a storage
                        // missing from the cache (the ?. yields null, read as false) or no storage
                        // at all takes the Fill path.
                        if (!_isMTIncomeDoc)
                        {
                            if (!String.IsNullOrWhiteSpace(_storage.Code))
                            {
                                if (TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code, false)?.Retail ?? false)
                                {
                                    UpdateSalePriceAndSaleSumma(mTIncomeSpecificationRow);
                                }
                                else
                                {
                                    FillSalePriceAndSaleSumma(mTIncomeSpecificationRow);
                                }
                            }
                            else
                            {
                                FillSalePriceAndSaleSumma(mTIncomeSpecificationRow);
                            }
                        }
                        // Each row takes the current counter value and the counter then advances,
                        // so rows added here get distinct RowIDs, which AddNewRowOrMergeInner uses
                        // to find the focused row.
                        mTIncomeSpecificationRow.RowID = _maxRowId;
                        _mtIncomeList.Add(mTIncomeSpecificationRow);
                        _maxRowId += 1;

                        // Last-purchase info is filled per row only when goods cost is shown in
                        // reports and documents and ShowLastPurchasePrices is on.
                        if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs() && ShowLastPurchasePrices)
                        {
                            SetLastPurchaseInfoToColumn(mTIncomeSpecificationRow);
                        }
                    }
                    ((DataControlBase)_mtIncomeGrid.Grid).RefreshData();

                    CalcSummAndSummVAT();
                }
                // Runs whether or not the dialog was accepted and passes the grid's current item,
                // which may be null.
                RowInfoChangeHandler?.Invoke((MTIncomeBaseWindow<T>.MTIncomeSpecificationRow)((DataControlBase)((GridViewBase)_mtIncomeTableView).Grid).CurrentItem);
            }
            catch (Exception Exp)
            {
                Settings.ErrorHandler(Exp, true);
            }
        }

        private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MTIncomeBaseWindow<T>.MTIncomeSpecificationRow currRow =
                    (MTIncomeBaseWindow<T>.MTIncomeSpecificationRow)((DataControlBase)((GridViewBase)_mtIncomeTableView).Grid).CurrentItem;
                // With no current row the view still opens, with MTID -1 and empty material and
                // unit codes.
                if (currRow != null)
                {
                    MTAvailAndTurnWindow window = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code, _supplierContractContainer.PartnerCode.Code, currRow.MTID, currRow.MTCode, currRow.UnitCode, "");
                    window.Invoke();
                }
                else
                {
                    MTAvailAndTurnWindow window = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code, _supplierContractContainer.PartnerCode.Code, -1, String.Empty, String.Empty, "");
                    window.Invoke();
                }
            }
            catch (Exception Exp)
            {
                Settings.ErrorHandler(Exp, true);
            }
        }

        /// <summary>
        /// F9 follows the same path as the button, including its enabled check.
        /// </summary>
        protected override void OnF9()
        {
            OnMTListLikeName_Click();
        }

        private void MTListLikeName_Click(object sender, RoutedEventArgs e)
        {
            OnMTListLikeName_Click();
        }

        private void OnMTListLikeName_Click()
        {
            // Returns silently when the button is absent or disabled, so the F9 shortcut obeys the
            // button's state.
            if (_mtListLikeName == null || !_mtListLikeName.IsEnabled) return;

            // This validation runs before the try block, so an exception from it is not passed to
            // ErrorHandler here.
            _inputValue.DoValidate();
            try
            {
                string sMTListLikeName = _inputValue.Text.Trim();
                // An invalid or empty date moves focus to the date field and throws; ErrorHandler
                // shows the message and nothing is added.
                if (!_date.DoValidate() || _date.EditValue == null)
                {
                    _date.SetFocus(true);
                    throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                }

                string mt_code;
                // The trimmed input text is passed in the argument position where the other goods
                // filters pass an empty string.
                GoodsFilter dataView = new GoodsFilter(true, ItemTypesSE.Goods, "", true, sMTListLikeName, true, "");

                ModalBrowser modalBrowser = new ModalBrowser(dataView, false, true);
                modalBrowser.Owner = this;
                modalBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Cancelling the browser clears the input, refocuses it and adds nothing.
                if (modalBrowser.Show(false))
                {
                    mt_code = dataView.ValueMember(modalBrowser.SelectedRowIndex);
                }
                else
                {
                    _inputValue.Text = "";
                    _inputValue.SetFocus(true);
                    return;
                }

                MaterialCacheRow goodRow = TradeSettings.TradeCacheService.Material.GetItem(mt_code, false);
                // A code picked in the browser but missing from the material cache is reported as
                // an error.
                if (goodRow == null)
                {
                    _inputValue.SetFocus(true);
                    throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.MaterialNotExist, mt_code));
                }

                // Adds quantity 1 and, with no unit given, the material's own unit.
                AddMTToList(goodRow, 1);

                // Switches to the tab at _priceListTabControlIndex when another tab is selected.
                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                {
                    this._tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }
                _inputValue.Text = "";
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
                RowInfoChangeHandler?.Invoke(_mtIncomeList[_mtIncomeList.Count - 1]);
            }
            catch (Exception Exp)
            {
                Settings.ErrorHandler(Exp, true);
            }
        }

        protected override void OnF8()
        {
            CodeEnter_Click();
        }

        private void OnCodeEnter_Click(object sender, RoutedEventArgs e)
        {
            CodeEnter_Click();
        }

        private void CodeEnter_Click()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled) return;

            _inputValue.DoValidate();
            try
            {
                string barCode = _inputValue.Text.Trim();
                // A non-empty input is used directly as the code; only an empty input opens the
                // browser, which needs a valid date because the priced view is built from it.
                if (string.IsNullOrWhiteSpace(barCode))
                {
                    if (!_date.DoValidate() || _date.EditValue == null)
                    {
                        _date.SetFocus(true);
                        throw new Exception(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                    }
                    IDropDownView dataView;

                    // Same choice of view as in the filtered search: priced goods only with a
                    // price-list type and ShowGoodsListWithPrices on.
                    if (!String.IsNullOrWhiteSpace(_priceListType.Code) && ShowGoodsListWithPrices)
                        dataView = new GoodsWithPrices(_date.EditValue.Value, _priceListType.Code, this.Name, "", ItemTypesSE.Goods.Value);
                    else
                        dataView = new GoodsFilter(true, ItemTypesSE.Goods, "", true, "", true, "");

                    ModalBrowser modalBrowser = new ModalBrowser(dataView, false, true);
                    modalBrowser.Owner = this;
                    modalBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    if (modalBrowser.Show(false))
                    {
                        barCode = dataView.ValueMember(modalBrowser.SelectedRowIndex);
                    }
                    else
                    {
                        _inputValue.Text = string.Empty;
                        _inputValue.SetFocus(true);
                        return;
                    }
                }
                // Codes longer than 20 characters are rejected before the cache lookup; the
                // message is formatted with the limit and the code.
                if (barCode.Length > 20)
                {
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrMTCodeLen, 20, barCode));
                }
                MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(barCode, false);
                // Materials of service type are refused just like unknown codes.
                if (materialRow == null || materialRow.Type == GoodsTypesSE.Service.Value)
                {
                    _inputValue.SetFocus(true);
                    throw new ASException(String.Format(QuataVik.SME.Trade.Common.Resources.MTEgineInavidMaterial, barCode));
                }
                AddMTToList(materialRow, 1);

                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                {
                    this._tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }
                _inputValue.Text = string.Empty;
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
                RowInfoChangeHandler?.Invoke(_mtIncomeList[_mtIncomeList.Count - 1]);
            }
            catch (Exception Exp)
            {
                Settings.ErrorHandler(Exp, true);
            }
        }

        /// <summary>
        /// Scanner input is ignored while the input field is read-only; otherwise it goes through
        /// the same path as typing a code and pressing Enter.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (!_inputValue.IsReadOnly)
            {
                _inputValue.Text = scannerData;
                this.ScannerAdd();
            }
        }

        protected override void OnF2()
        {
            if (!_inputValue.IsReadOnly) _inputValue.SetFocus(true);
        }

        private void InputValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only a plain Enter with no modifier keys and non-blank text triggers adding, so
                // other Enter combinations are left to other handlers.
                if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None
                     && !_inputValue.IsReadOnly && !string.IsNullOrWhiteSpace(_inputValue.Text))
                {
                    ScannerAdd();
                }
            }
            catch (Exception Exp)
            {
                Settings.ErrorHandler(Exp, true);
            }
        }

        private void ScannerAdd()
        {
            _inputValue.DoValidate();
            try
            {
                string barCode = _inputValue.Text.Trim();
                // barCode is passed by ref, so the later message and product creation use the
                // value the helper leaves in it; the helper also supplies the quantity and unit
                // code used when adding.
                MaterialCacheRow materialRow = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers.TryGetItemByBarCode(ref barCode, out decimal qnt, out string unitcode, out string mesCode);

                if (materialRow == null || materialRow.Type == GoodsTypesSE.Service.Value)
                {
                    _inputValue.SetFocus(true);
                    // On a miss the user is asked whether to search the united products, with No
                    // as the default answer.
                    if (MessageBox.Show(QuataVik.SME.Common.Resources.FindeInUnitedProducts, QuataVik.SME.Common.Resources.ProgramNameTrade, MessageBoxButton.YesNo,
                            MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        string mTCode = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers.CreateNewGoodFromUnitedProdAndAddInDoc(barCode, this);
                        // The cache lookup runs before the code is checked; a row is added only
                        // when a non-blank code comes back.
                        materialRow = TradeSettings.TradeCacheService.Material.GetItem(mTCode, false);
                        if (!string.IsNullOrWhiteSpace(mTCode))
                        {
                            AddMTToList(materialRow, qnt, unitcode);
                            _inputValue.Text = "";
                            CalcSummAndSummVAT();
                            _vatSumma.DoValidate();
                            RowInfoChangeHandler?.Invoke(_mtIncomeList[_mtIncomeList.Count - 1]);
                        }
                    }
                }
                else
                {
                    // The tab switch happens only on this branch, for a material found directly.
                    if (_tabs.SelectedIndex != _priceListTabControlIndex)
                    {
                        this._tabs.SelectedContainer = (DXTabItem)_tabs.Items[_priceListTabControlIndex];
                    }
                    AddMTToList(materialRow, qnt, unitcode);
                    _inputValue.Text = "";
                    CalcSummAndSummVAT();
                    _vatSumma.DoValidate();
                    RowInfoChangeHandler?.Invoke(_mtIncomeList[_mtIncomeList.Count - 1]);
                }
            }
            catch (Exception Exp)
            {
                Settings.ErrorHandler(Exp, true);
            }
        }

        /// <summary>
        /// Mode "3" always appends a new row; mode "2" may only add to the focused row; any other
        /// value may add to any row with the same material and unit. A blank unit code falls back
        /// to the material's own unit.
        /// </summary>
        private void AddMTToList(MaterialCacheRow goodRow, decimal quantity, string unitCode = "")
        {
            if (_rowAddMode == "3")
            {
                AddMTToListNewRow(goodRow, quantity, string.IsNullOrWhiteSpace(unitCode) ? goodRow.Unit : unitCode);
            }
            else
            {
                AddNewRowOrMergeInner(goodRow, _rowAddMode == "2", quantity, string.IsNullOrWhiteSpace(unitCode) ? goodRow.Unit : unitCode);
            }
        }

        // ReSharper disable InconsistentNaming
        protected void AddNewRowOrMergeInner(MaterialCacheRow goodRow, bool forFocusedRow, decimal quantity, string unitCode = "")
        // ReSharper restore InconsistentNaming
        {
            // This empty row stands in when merging is not limited to the focused row or when the
            // list is empty; in those cases the loop never reads its RowID.
            MTIncomeSpecificationRow mTIncomeFocusedRow = new MTIncomeSpecificationRow();
            if (forFocusedRow && _mtIncomeList.Count != 0)
            {
                mTIncomeFocusedRow = (MTIncomeBaseWindow<T>.MTIncomeSpecificationRow)((DataControlBase)
                    ((GridViewBase)_mtIncomeTableView).Grid).CurrentItem;
                // In focused-row mode with no current grid item nothing is added at all, not even
                // a new row.
                if (mTIncomeFocusedRow == null) return;
            }

            for (int rowIndex = 0; rowIndex <= _mtIncomeList.Count - 1; rowIndex++)
            {
                // In focused-row mode only the row with the focused RowID is checked; otherwise
                // every row is. The first row matching both material id and unit code receives the
                // quantity through FillMTIncGridRow, its Quantity cell is selected, and the method
                // returns.
                if (!forFocusedRow || mTIncomeFocusedRow.RowID == _mtIncomeList[rowIndex].RowID)
                {
                    if (goodRow.Id == _mtIncomeList[rowIndex].MTID && unitCode == _mtIncomeList[rowIndex].UnitCode)
                    {
                        FillMTIncGridRow(_mtIncomeList[rowIndex], goodRow, unitCode, quantity);
                        int rowHandle = _mtIncomeGrid.Grid.GetRowHandleByListIndex(rowIndex);
                        POWindow<T>.SelectCellInGrid(_mtIncomeTableView, _mtIncomeGrid, rowHandle, "Quantity");
                        return;
                    }
                }
            }

            // With no matching row a new row is appended, and the handler then receives the
            // focused row or the empty placeholder.
            AddMTToListNewRow(goodRow, quantity, unitCode);
            RowInfoChangeHandler?.Invoke(mTIncomeFocusedRow);
        }

        private void OverHeads_Click(object sender, RoutedEventArgs e)
        {
            // The report is opened only for a document stored in the database that is neither a
            // draft nor deleted; otherwise the user is told to save the document first.
            if (StoredInDb && State != DocumentStateSE.Draft.Value && State != DocumentStateSE.Deleted.Value) //если док-т сохранен в БД
            {
                GoodsCostCalculation window = new GoodsCostCalculation();
                // The report is keyed by the document's ISN, which is why the document must
                // already be stored.
                window.BaseISN = PO.ISN;
                window.AdditionalCaption = GetReportsAdditionalCaption();
                window.ShowSums = true;
                window.Show(false, true, null, false);
            }
            else
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ForReportMustSaveDoc);
            }
        }
    }
}
