/*
 * Handles the grid events and pricing logic of the sales invoice form. Editors on storage, party,
 * marking and environmental-fee cells are blocked for service rows, and the name cell is blocked
 * for goods rows. A marking dialog replaces a row's marking codes and may raise its quantity. The
 * kit window appends rows. Discount prices, row sums, environmental fees and totals are
 * recalculated from price lists, exchange rates and VAT types. The code shares _invoicesList,
 * _maxRowID, the discount price list fields and the total and VAT editors. Most paths that change
 * rows finish with CalcSummAndSummVAT and a grid RefreshData, so the totals and the display follow
 * the row edits.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Windows;
using System.Windows.Controls;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using DevExpress.Xpf.Editors;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Интерфейс формы документа 'Расход-Накладная'
    /// </summary>
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        #region Invoice Grid Event Handlers

        /// <summary>
        /// Cancels the cell editor according to the row's ItemType. Service rows cannot edit
        /// storage, party, marking list, environmental fee percent or fee sum. Rows of the goods
        /// type cannot edit the item name. Other columns and types are left editable.
        /// </summary>
        private void MTInvoiceTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // With no data row under the editor, nothing is cancelled.
            if (e.Row != null)
            {
                if (e.Column == _storageCol || e.Column == _partyCol || e.Column == _rowMarkingListCol)
                {
                    if (((MTInvoiceSpecificationRow)e.Row).ItemType == GoodsTypesSE.Service.Value)
                    {
                        e.Cancel = true;
                    }
                }
                else if (e.Column == _itemNameCol)
                {
                    if (((MTInvoiceSpecificationRow)e.Row).ItemType == _goodsTypes_Goods)
                    {
                        e.Cancel = true;
                    }
                }
                else if (e.Column == _envFeePercentCol || e.Column == _envFeeSummaCol)
                {
                    if (((MTInvoiceSpecificationRow)e.Row).ItemType == GoodsTypesSE.Service.Value)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the marking selection dialog for the focused row, writes the chosen codes back,
        /// then recalculates the invoice totals and notifies _rowInfoChange whether or not the
        /// dialog was confirmed.
        /// </summary>
        private void SelectMarking_Click(object sender, RoutedEventArgs e)
        {
            if (_invoiceTableView.Grid.CurrentItem is null) return;
            MTInvoiceSpecificationRow focusedRow = (MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem;
            if (focusedRow == null)
                return;

            // A false result means the item cannot take markings on the document date. An empty
            // item code is reported as an error, and any other code only gets an informational
            // message. The isMarkable out value is used only after this check passes.
            if (!MarkingHelpers.IsGoodMarkable(focusedRow.ItemCode, _useMarking, focusedRow.MarkingList.Count > 0, _date.EditValue.Value, out bool isMarkable))
            {
                if (string.IsNullOrWhiteSpace(focusedRow.ItemCode))
                    throw new ASException(SME.Common.Resources.ValidateEmptyCode);
                MessageBox.Show(SME.Common.Resources.NotMarkable, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                return;
            }
            focusedRow.IsRowMarkable = isMarkable;
            // Gathers codes from every row, the focused one included, so the dialog knows which
            // markings are already used anywhere in the invoice.
            List<string> markingAlreadySelectedList = _invoicesList.SelectMany(row => row.MarkingList).ToList();

            MarkingSelectWindow msw = new MarkingSelectWindow(this, _readOnlyMarkingWindow, focusedRow.IsRowMarkable, focusedRow.ItemCode, focusedRow.ItemName, focusedRow.MarkingList, markingAlreadySelectedList, focusedRow.Quantity);
            // Nothing is written back when the dialog is cancelled or was opened in view-only
            // mode.
            if (msw.ShowDialog().Value && !msw.IsViewOnlyMode)
            {
                // The list is replaced wholesale, so codes removed in the dialog also disappear
                // from the row.
                focusedRow.MarkingList.Clear();
                foreach (var formRow in msw.MarkingList)
                {
                    focusedRow.MarkingList.Add(formRow.Marking);
                }
                // Quantity is raised only when there are more codes than units, and only for items
                // not flagged as weight-based. For example, quantity 2 with 3 codes becomes 3,
                // while quantity 5 with 3 codes stays 5. An item missing from the cache counts as
                // not weight-based.
                if (focusedRow.Quantity < focusedRow.MarkingList.Count)
                {
                    var cachedItem = TradeSettings.TradeCacheService.Material.GetItem(focusedRow.ItemCode);
                    if (!(cachedItem?.IsWeight ?? false))
                    {
                        focusedRow.Quantity = focusedRow.MarkingList.Count;
                        ChangeRowQty(focusedRow);
                    }
                }
                // The status is computed after any quantity change, so it compares the final count
                // with the final quantity.
                ChangeMarkingStatus(focusedRow);
            }
            CalcSummAndSummVAT();
            _rowInfoChange?.Invoke(focusedRow);
        }
        /// <summary>
        /// Recomputes a row's sums after its quantity has changed. Parties already selected for
        /// this row are discarded from PO.MTExpDocSelectedPartiesList and the flag is cleared, with
        /// a message to the user. Summa is quantity times DiscountPrice, rounded to 2 places.
        /// DiscountSumma is the rounded quantity times Price minus Summa. For example, quantity 3,
        /// Price 10.00 and DiscountPrice 9.50 give Summa 28.50 and DiscountSumma 1.50.
        /// </summary>
        private void ChangeRowQty(MTInvoiceSpecificationRow focusedRow)
        {
            if (focusedRow.IsPartySelected.HasValue && focusedRow.IsPartySelected.Value)
            {
                MessageBox.Show(Common.Resources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == focusedRow.RowID);
                focusedRow.IsPartySelected = false;
            }

            focusedRow.Summa = (focusedRow.Quantity * focusedRow.DiscountPrice).RoundAs(2);
            focusedRow.DiscountSumma = ((focusedRow.Quantity * focusedRow.Price).RoundAs(2) - focusedRow.Summa).RoundAs(2);
            // When discounts are enabled and set to recalculate automatically, the whole document
            // discount is reapplied after the quantity change.
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
            {
                On_DiscountClick();
            }
        }
        /// <summary>
        /// Sets the row's marking status from its code count and quantity when the item is
        /// markable, and to an empty string otherwise. IsRowMarkable is updated in both cases from
        /// the same check.
        /// </summary>
        private void ChangeMarkingStatus(MTInvoiceSpecificationRow row)
        {
            if (row == null)
            {
                return;
            }
            if (MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count > 0, _date.EditValue.Value, out bool isMarkable))
            {
                row.MarkingStatus = MarkingHelper.GetMarkingStatus(row.MarkingList.Count, row.Quantity);
            }
            else
            {
                row.MarkingStatus = "";
            }
            row.IsRowMarkable = isMarkable;
        }
        /// <summary>
        /// Does the same marking dialog work as SelectMarking_Click for a given row. It does not
        /// recalculate invoice totals or invoke _rowInfoChange, so callers needing those must do
        /// them.
        /// </summary>
        private void OpenMarkingSelectWindow(MTInvoiceSpecificationRow mtInvGridRow)
        {
            if (!MarkingHelpers.IsGoodMarkable(mtInvGridRow.ItemCode, _useMarking, mtInvGridRow.MarkingList.Count > 0, _date.EditValue.Value, out bool isMarkable))
            {
                if (string.IsNullOrWhiteSpace(mtInvGridRow.ItemCode))
                    throw new ASException(SME.Common.Resources.ValidateEmptyCode);
                MessageBox.Show(SME.Common.Resources.NotMarkable, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
                return;
            }
            mtInvGridRow.IsRowMarkable = isMarkable;
            List<string> markingAlreadySelectedList = _invoicesList.SelectMany(row => row.MarkingList).ToList();

            MarkingSelectWindow msw = new MarkingSelectWindow(this, _readOnlyMarkingWindow, mtInvGridRow.IsRowMarkable, mtInvGridRow.ItemCode, mtInvGridRow.ItemName, mtInvGridRow.MarkingList, markingAlreadySelectedList, mtInvGridRow.Quantity);
            if (msw.ShowDialog().Value && !msw.IsViewOnlyMode)
            {
                mtInvGridRow.MarkingList.Clear();
                foreach (var formRow in msw.MarkingList)
                {
                    mtInvGridRow.MarkingList.Add(formRow.Marking);
                }
                if (mtInvGridRow.Quantity < mtInvGridRow.MarkingList.Count)
                {
                    var cachedItem = TradeSettings.TradeCacheService.Material.GetItem(mtInvGridRow.ItemCode);
                    if (!(cachedItem?.IsWeight ?? false))
                    {
                        mtInvGridRow.Quantity = mtInvGridRow.MarkingList.Count;
                        ChangeRowQty(mtInvGridRow);
                    }
                }
                ChangeMarkingStatus(mtInvGridRow);
            }
        }

        /// <summary>
        /// Copies the address of the chosen storage from the cache into the address field. A null
        /// key or a storage missing from the cache leaves the text as it was.
        /// </summary>
        private void SupplierBusinessAddress_EditKeyValueChanged(object sender, object keyValue)
        {
            if (keyValue != null)
            {
                StoragesCacheRow storageRow = TradeSettings.TradeCacheService.Storage.GetItem(keyValue.ToString());
                if (storageRow != null)
                {
                    _supplierBusinessAddress.Text = storageRow.Address;
                }
            }
        }

        /// <summary>
        /// Opens the availability and turnover window for the document storage and buyer partner.
        /// It is filtered to the focused row's item and unit, or it uses item ID -1 and empty codes
        /// when no row is focused. Errors go to Settings.ErrorHandler.
        /// </summary>
        private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MTInvoiceSpecificationRow curRow = (MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem;
                if (curRow != null)
                {
                    MTAvailAndTurnWindow availAndTurnWindow = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code, "", curRow.ItemID,
                        curRow.ItemCode, curRow.UnitCode, _buyerContractContainer.PartnerCode.Code);
                    availAndTurnWindow.Invoke();
                }
                else
                {
                    MTAvailAndTurnWindow availAndTurnWindow = new MTAvailAndTurnWindow(DialogWindowMode.ViewMode, this, _storage.Code, "", -1,
                        String.Empty, String.Empty, _buyerContractContainer.PartnerCode.Code);
                    availAndTurnWindow.Invoke();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Adds kit rows through FillComplectRowsWindow. A read-only date field stops the action.
        /// </summary>
        private void Complect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_date.IsReadOnly)
                {
                    return;
                }

                FillComplectRowsWindow<MTInvoiceSpecificationRow> complectWindow = new FillComplectRowsWindow<MTInvoiceSpecificationRow>(this, PO, _date.EditValue.Value, _storage.Code,
                    _paramUseDiscount, _anyAutoDiscountModeIsEnabled, _useDiscount, _discountPercent.Value, _maxRowID, _invoicesList, _invoiceGrid, _priceListType.Code, _vatType.Code, _currCode.Code);
                complectWindow.ShowDialog();
                int addedRows = complectWindow.AddedRows;
                if (addedRows != 0)
                {
                    if (!string.IsNullOrWhiteSpace(_dealTypeKey))
                    {

                        // The new rows are looked up by RowID from _maxRowID upward. For example,
                        // with _maxRowID 10 and 3 added rows, rows 10, 11 and 12 are visited, and
                        // _maxRowID then becomes 13. _maxRowID must not be advanced before this
                        // loop.
                        for (int i = _maxRowID; i < _maxRowID + addedRows; i++)
                        {

                            var row = (_invoiceGrid.ItemsSource as IEnumerable<MTInvoiceSpecificationRow>)
                                          ?.FirstOrDefault(x => x.RowID == i);
                            if (row != null)
                            {
                                // The deal type is set when the document VAT type is "3" or "4",
                                // or when the row has no VAT. Otherwise it is cleared.
                                if (_vatType.Code.InList("3", "4") || !row.VAT.Value)
                                {
                                    row.DealType = _dealTypeKey;
                                }
                                else
                                {
                                    row.DealType = string.Empty;
                                }
                            }
                        }
                    }
                    _maxRowID += addedRows;
                    _invoiceGrid.Grid.RefreshData();
                    CalcSummAndSummVAT();
                }

            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
        #endregion

        private void Discount_Click(object sender, RoutedEventArgs e)
        {
            On_DiscountClick();
        }

        /// <summary>
        /// Lets the user pick the discount price type in a one-field dialog. The field is read-only
        /// unless _allowChangeDiscountPriceType is set.
        /// </summary>
        private void DiscountPriceType_Click(object sender, RoutedEventArgs e)
        {
            DialogWindow dlg = new DialogWindow(this);
            DropDownControl _discountPriceType = new DropDownControl();
            dlg.Name = "DiscountPriceType";
            dlg.Caption = Common.Resources.DiscountPriceType;
            _discountPriceType = dlg.AddDropDownControl("DiscountPriceType", Common.Resources.PriceType, new DropDown.PriceTypes(""),
                false, false, false, true, -1, false);
            _discountPriceType.Code = DiscountPriceListType;
            _discountPriceType.IsReadOnly = !_allowChangeDiscountPriceType;

            if (dlg.ShowDialog().Value)
            {
                // The new type is stored as soon as the dialog is confirmed, even if the user then
                // declines repricing. With a zero total, rows are repriced without asking.
                DiscountPriceListType = _discountPriceType.Code;

                bool isOk = true;
                if (_totalSumma.Value != 0)
                {
                    if (MessageBox.Show(Common.Resources.ValidateChangeDiscountPrices, Common.Resources.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                    {
                        isOk = false;
                    }
                }
                if (isOk)
                {
                    DiscountPriceListTypeEditValueChanged();
                }
            }
        }

        /// <summary>
        /// Discount prices are fetched for the document date, so an invalid or empty date moves
        /// focus to the date field and aborts with an exception before any row is touched.
        /// </summary>
        private void DiscountPriceListTypeEditValueChanged()
        {
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date, true);
                throw new ASException(SME.Common.Resources.ValidateEmptyDate);
            }
            UpdateDiscountPrices();
            CalcSummAndSummVAT();
            _invoiceGrid.Grid.RefreshData();
        }

        /// <summary>
        /// For a currency other than AMD, exchange rates for the document date are requested first.
        /// Each row is then repriced from the discount list and its sums are rebuilt with
        /// calcDiscountPrice false, so the fetched discount price is kept.
        /// </summary>
        private void UpdateDiscountPrices()
        {
            if (_currCode.Code != "AMD")
            {
                TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
            }

            if (_invoicesList.Count != 0)
            {
                for (int i = 0; i < _invoicesList.Count; i++)
                {
                    MTInvoiceSpecificationRow mtRow = _invoicesList[i];
                    CalculateGridRowDiscountPriceInner(ref mtRow);
                    CalculateGridRowSummaAndDiscountSumma(ref mtRow, false);
                }
            }
        }

        /// <summary>
        /// Rebuilds discounts for every row in one of four ways, then refreshes the totals and the
        /// grid. JSDT_IN applies each row's own percent: Price 200 at 15 gives DiscountPrice
        /// 170.00. JSDT_DP derives the percent from the discount price: Price 80 and DiscountPrice
        /// 60 give 25.00. JSDT_SM derives both from Summa: Summa 90 over quantity 4 gives 22.50,
        /// and with Price 25 that gives 10.00. JSDT_CO, the default, applies the document percent
        /// to all rows.
        /// </summary>
        private void CalculateDiscount(JSDiscType discType = JSDiscType.JSDT_CO)
        {
            switch (discType)
            {
                case JSDiscType.JSDT_IN:
                    foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
                    {
                        mtRow.DiscountPrice = (mtRow.Price * (decimal.One - mtRow.Discount / 100)).RoundAs(2);
                        mtRow.Summa = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.DiscountPrice, mtRow.Quantity);
                        mtRow.DiscountSumma = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.Price, mtRow.Quantity) - mtRow.Summa;
                    }
                    break;
                case JSDiscType.JSDT_DP:
                    foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
                    {
                        // A zero price yields a zero percent instead of dividing by zero.
                        if (mtRow.Price != decimal.Zero)
                        {
                            mtRow.Discount = (100 * (mtRow.Price - mtRow.DiscountPrice) / mtRow.Price).RoundAs(2);
                        }
                        else
                        {
                            mtRow.Discount = decimal.Zero;
                        }
                        mtRow.Summa = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.DiscountPrice, mtRow.Quantity);
                        mtRow.DiscountSumma = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.Price, mtRow.Quantity) - mtRow.Summa;
                    }
                    break;
                case JSDiscType.JSDT_SM:
                    foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
                    {
                        // Rows with zero quantity are skipped entirely in this mode and keep their
                        // previous values.
                        if (mtRow.Quantity != decimal.Zero)
                        {
                            mtRow.DiscountPrice = (mtRow.Summa / mtRow.Quantity).RoundAs(2);
                            if (mtRow.Price != decimal.Zero)
                            {
                                mtRow.Discount = (100 * (mtRow.Price - mtRow.DiscountPrice) / mtRow.Price).RoundAs(2);
                            }
                            else
                            {
                                mtRow.Discount = decimal.Zero;
                            }
                            mtRow.DiscountSumma = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.Price, mtRow.Quantity) - mtRow.Summa;
                        }
                    }
                    break;
                case JSDiscType.JSDT_CO:
                    foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
                    {
                        mtRow.Discount = Convert.ToDecimal(_discountPercent.EditValue);
                        mtRow.DiscountPrice = (mtRow.Price * (decimal.One - Convert.ToDecimal(_discountPercent.EditValue) / 100)).RoundAs(2);
                        mtRow.Summa = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.DiscountPrice, mtRow.Quantity);
                        mtRow.DiscountSumma = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.Price, mtRow.Quantity) - mtRow.Summa;
                    }
                    break;
            }
            CalcSummAndSummVAT();
            _invoiceGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Without a discount price list type, the discount price is reset to zero and no list
        /// lookup is made.
        /// </summary>
        private void CalculateGridRowDiscountPrice(ref MTInvoiceSpecificationRow mtInvGridRow)
        {
            if (string.IsNullOrWhiteSpace(DiscountPriceListType))
            {
                mtInvGridRow.DiscountPrice = decimal.Zero;
                return;
            }
            CalculateGridRowDiscountPriceInner(ref mtInvGridRow);

        }
        /// <summary>
        /// Sets a row's discount price and percent. When discounts are on, the price comes first
        /// from the discount price list for the item, unit and date. Failing that, it comes from
        /// the document percent, then from the material's own discount, and otherwise no discount
        /// applies. When discounts are off, the discount price equals the price.
        /// </summary>
        private void CalculateGridRowDiscountPriceInner(ref MTInvoiceSpecificationRow mtInvGridRow)
        {
            if (_paramUseDiscount || GetDiscountUse())
            {
                PricesDataProvider.DataRow pricesRow = null;
                var materialRow = TradeSettings.TradeCacheService.Material.GetItem(mtInvGridRow.ItemCode);
                if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
                {
                    pricesRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(DiscountPriceListType, mtInvGridRow.ItemID, mtInvGridRow.UnitCode, _date.EditValue.Value);
                }
                // A list price of zero counts as not found and falls through to the percent-based
                // branch.
                if (pricesRow != null && pricesRow.Price != decimal.Zero)
                {
                    if (_discountPriceListCurr == _currCode.Code)
                    {
                        mtInvGridRow.DiscountPrice = pricesRow.Price;
                    }
                    else if (_discountPriceListCurr == "AMD")
                    {
                        // A list in AMD is converted into the document currency: 4000 at rate 400
                        // and base 1 gives 10.00.
                        mtInvGridRow.DiscountPrice = (pricesRow.Price / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                    }
                    else
                    {
                        // The list currency is converted to AMD through its own rate and base,
                        // then into the document currency. For example, 10 at list rate 400 and
                        // base 1, with document rate 500 and base 1, gives 8.00.
                        mtInvGridRow.DiscountPrice = (pricesRow.Price * _discountPriceListCurrRate / _discountPriceListCurrBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
                    }


                    // When the list and document VAT types differ, the VAT amount is adjusted, and
                    // only for rows with VAT. A type "1" list on a type "2" document adds the VAT
                    // amount. A type "2" list on a type "1", "3" or "4" document subtracts it.
                    // Other combinations are left unchanged.
                    if (_discountPriceListVATType != _vatType.Code)
                    {
                        if (mtInvGridRow.VAT.Value)
                        {
                            switch (_discountPriceListVATType)
                            {
                                case "1":
                                    {
                                        if (_vatType.Code == "2")
                                        {
                                            mtInvGridRow.DiscountPrice += QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalcVATAmountByType(mtInvGridRow.DiscountPrice, "1", mtInvGridRow.VAT.Value);
                                        }
                                        break;
                                    }
                                case "2":
                                    {
                                        if (_vatType.Code.InList("1", "3", "4"))
                                        {
                                            mtInvGridRow.DiscountPrice -= QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalcVATAmountByType(mtInvGridRow.DiscountPrice, "2", mtInvGridRow.VAT.Value);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    // With a price list type set, a zero Price takes the discount price. Otherwise
                    // the percent is derived from the two prices: Price 50 and DiscountPrice 45
                    // give 10.00.
                    mtInvGridRow.DiscountPrice = Common.Methods.RoundPrice(mtInvGridRow.DiscountPrice, _discountPriceTypeRoundDegree);
                    if (!string.IsNullOrWhiteSpace(_priceListType.Code))
                    {
                        if (mtInvGridRow.Price == decimal.Zero)
                        {
                            mtInvGridRow.Price = mtInvGridRow.DiscountPrice;
                        }
                        else
                        {
                            mtInvGridRow.Discount = (100 * (mtInvGridRow.Price - mtInvGridRow.DiscountPrice) / mtInvGridRow.Price).RoundAs(2);
                        }
                    }
                }
                else
                {
                    // The document-level percent takes precedence over the material's discount.
                    // For example, Price 120 at 5 percent gives 114 before rounding with
                    // _priceListTypeRoundDgr.
                    if (_discountPercent.Value != decimal.Zero)
                    {
                        mtInvGridRow.Discount = _discountPercent.Value;
                        mtInvGridRow.DiscountPrice = Common.Methods.RoundPrice((mtInvGridRow.Price * (100 - mtInvGridRow.Discount)) / 100, _priceListTypeRoundDgr);
                    }
                    else if (materialRow.Discount != decimal.Zero)
                    {
                        mtInvGridRow.Discount = materialRow.Discount;
                        mtInvGridRow.DiscountPrice = Common.Methods.RoundPrice((mtInvGridRow.Price * (100 - mtInvGridRow.Discount)) / 100, _priceListTypeRoundDgr);
                    }
                    else
                    {
                        mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
                        mtInvGridRow.Discount = decimal.Zero;
                    }
                }
            }
            else
            {
                mtInvGridRow.DiscountPrice = mtInvGridRow.Price;
                mtInvGridRow.Discount = decimal.Zero;
            }

        }

        /// <summary>
        /// Rebuilds a row's Summa and DiscountSumma. With discounts on, DiscountPrice is first
        /// recomputed from the row percent unless calcDiscountPrice is false. Summa then uses
        /// DiscountPrice, and DiscountSumma is the undiscounted amount minus Summa. With discounts
        /// off, Summa uses Price and DiscountSumma is zero.
        /// </summary>
        private void CalculateGridRowSummaAndDiscountSumma(ref MTInvoiceSpecificationRow mtInvGridRow, bool calcDiscountPrice = true)
        {
            if (_paramUseDiscount || GetDiscountUse())
            {
                if (calcDiscountPrice)
                {
                    mtInvGridRow.DiscountPrice = Common.Methods.RoundPrice((mtInvGridRow.Price * (100 - mtInvGridRow.Discount)) / 100, _priceListTypeRoundDgr);
                }
                mtInvGridRow.Summa = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtInvGridRow.DiscountPrice, mtInvGridRow.Quantity);
                mtInvGridRow.DiscountSumma = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtInvGridRow.Price, mtInvGridRow.Quantity) - mtInvGridRow.Summa;

            }
            else
            {
                mtInvGridRow.DiscountPrice = mtInvGridRow.Price;

                mtInvGridRow.Summa = QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtInvGridRow.Price, mtInvGridRow.Quantity);
                mtInvGridRow.DiscountSumma = decimal.Zero;
            }

        }

        /// <summary>
        /// Converts the document total with the document exchange rate when its base is non-zero
        /// and passes it to the contract container's part-sum calculation. A zero base passes the
        /// raw total.
        /// </summary>
        private void CalculatePartSumma()
        {
            decimal totalSum = _totalSumma.Value;

            if (_currExChngRate.Base != decimal.Zero)
            {
                ExchangeRate rate = new ExchangeRate { Rate = _currExChngRate.Rate, Base = _currExChngRate.Base };
                totalSum = Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, rate, true);
            }

            _buyerContractContainer.CalculatePartSumma(totalSum);
        }

        /// <summary>
        /// Sums price times quantity, before discount, over rows that are not deleted and whose
        /// ItemID is not -1.
        /// </summary>
        private decimal CalcBeginSumm()
        {
            decimal beginSumm = (decimal)0.0;
            foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
            {
                if (!mtRow.IsDeleted && mtRow.ItemID != -1)
                {
                    beginSumm += QuataVik.SME.Trade.UI.Helpers.PriceHelper.CalculateSum(mtRow.Price, mtRow.Quantity);
                }
            }
            return beginSumm;
        }

        /// <summary>
        /// Reports environmental fees as in use when the fee sums of all rows add up to a non-zero
        /// amount.
        /// </summary>
        private bool GetEnvFeeUse()
        {
            decimal envFeeSumma = decimal.Zero;

            foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
            {
                envFeeSumma += mtRow.EnvFeeSumma;
            }

            return !Convert.ToBoolean(envFeeSumma == decimal.Zero);
        }

        /// <summary>
        /// Recomputes the fee only for goods rows, from the row sum, fee percent and VAT flag, the
        /// document VAT type and the VAT parameters. Other rows keep their fee.
        /// </summary>
        private void CalculateEnvironmentalFees()
        {
            foreach (MTInvoiceSpecificationRow mtRow in _invoicesList)
            {
                if (mtRow.ItemType == _goodsTypes_Goods)
                {
                    mtRow.EnvFeeSumma = Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(mtRow.Summa, mtRow.EnvFeePercent, mtRow.VAT.Value, _vatType.Code,
                        SME.Common.Parameters.ParametersExtensions.VAT(Settings.ParametersService), Common.Parameters.ParametersExtensions.VATIncluded(Settings.ParametersService));
                }
            }
        }

        /// <summary>
        /// Checks a manual edit of the total against the sums built from the rows, only when
        /// _validateTotalSumm is set. The difference is multiplied by the document rate over base.
        /// If that exceeds 100, the edit is cancelled, the old total is restored and the error is
        /// reported.
        /// </summary>
        private void TotalSumma_EditValueChanged(object sender, EditValueChangingEventArgs e)
        {
            decimal invoiceTotalSumm = 0, invoiceVATSumm = 0;
            if (_validateTotalSumm)
            {
                try
                {
                    CalcInvoiceTotalAndVATSumm(ref invoiceTotalSumm, ref invoiceVATSumm);
                    if (_currExChngRate.DoValidate() && (Math.Abs(Convert.ToDecimal(e.NewValue) - invoiceTotalSumm) * _currExChngRate.Rate / _currExChngRate.Base) > 100)
                    {
                        e.IsCancel = true;
                        e.Handled = true;
                        _totalSumma.Value = Convert.ToDecimal(e.OldValue);
                        throw new ASException(string.Format(Common.Resources.BigDifference, 100));
                    }
                    // An accepted difference is absorbed into the VAT sum. For example, rows
                    // totalling 1000 with VAT 166.67 and an entered total of 1001 give VAT 167.67.
                    _vatSumma.Value = invoiceVATSumm + Convert.ToDecimal(e.NewValue) - invoiceTotalSumm;
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }
            }
        }

    }
}
