/*
 * Adds goods lines to an invoice from the barcode field, the F8 code lookup, and the magnetic card
 * reader. Scanned text is routed by shape. Partner or employee card codes fill partner data
 * instead of adding goods. Codes under 29 characters are looked up as barcodes. Longer ones are
 * handled as marking codes: their GTIN is extracted, and a repeated code is offered for removal.
 * All goods end up in AddMTToList, which either appends a row or merges into an existing one
 * depending on _rowAddMode. _realText collects the raw typed characters and is cleared whenever
 * the barcode field is cleared. After each addition, totals are recalculated and the row's marking
 * status is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;

using QuataVik.EMarkReceiptClient;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Common.Extensions;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Мультитайп - Счет
    /// </summary>
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
    {
        /// <summary>
        /// Ignores blank input and data that the MCRInfo singleton does not accept as a valid card.
        /// Otherwise it extracts the card number, looks up the partner, contract and employee for
        /// it, and passes the number, partner and contract to FillPartnerEmployeeData. Any
        /// exception goes to Settings.ErrorHandler instead of propagating.
        /// </summary>
        public override void OnMagneticCardReader(string mcrData)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(mcrData))
                {
                    return;
                }
                if (MCRInfo.GetInstance().IsValidCard(mcrData))
                {
                    var barCodeString = MCRInfo.GetInstance().GetCardNumber(mcrData);
                    Common.Models.Caches.PartnerCacheRow partnerRow;
                    Common.Models.Caches.PartnerCacheRow.ContractRow contractRow;
                    Common.Models.Caches.EmployeeCacheRow employeeRow;
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(barCodeString, out partnerRow,
                        out contractRow, out employeeRow);
                    FillPartnerEmployeeData(barCodeString, partnerRow, contractRow);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// F2 moves focus to the barcode field, but only while that field is editable.
        /// </summary>
        protected override void OnF2()
        {
            if (_barCode.IsReadOnly)
            {
                return;
            }
            ControlsHelper.SetFocus(_barCode);
        }

        /// <summary>
        /// F8 runs the same code-entry routine as the code-entry button.
        /// </summary>
        protected override void OnF8()
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Does nothing when the code-entry control is absent or disabled. A blank field opens a
        /// lookup browser to pick a code; a typed code is used as is. The code is then checked for
        /// length, resolved against the material cache, added through AddMTToList, optionally given
        /// markings, and the totals are recalculated.
        /// </summary>
        private void On_CodeEnterClick()
        {
            if (_codeEnter == null || !_codeEnter.IsEnabled)
            {
                return;
            }

            _barCode.DoValidate();
            try
            {
                string barcode = _barCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(barcode))
                {
                    // A valid date is required up front because GoodsWithPrices takes it, and
                    // IsGoodMarkable later reads _date.EditValue.Value.
                    if (!_date.DoValidate() || !_date.EditValue.HasValue)
                    {
                        ControlsHelper.SetFocus(_date);
                        throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                    }

                    IDropDownView dropDownView = null;

                    // The price-list view is used only when a price list type code is set and
                    // _showGoodsListWIthPrices is on; any other case falls back to the goods
                    // filter for _goodsTypes_Goods.
                    if (!string.IsNullOrWhiteSpace(_priceListType.Code) && _showGoodsListWIthPrices)
                    {
                        dropDownView = new GoodsWithPrices(_date.EditValue.Value, _priceListType.Code, "");
                    }
                    else
                    {
                        dropDownView = new GoodsFilter(true, _goodsTypes_Goods);
                    }

                    var browser = new ModalBrowser(dropDownView) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterOwner };
                    if (browser.Show())
                    {
                        // The value member of the chosen row becomes the code and still goes
                        // through the length check below.
                        barcode = dropDownView.ValueMember(browser.SelectedRowIndex);
                    }
                    else
                    {
                        // Cancelling the browser clears the field and the raw text buffer and adds
                        // nothing.
                        _barCode.Text = "";
                        _realText = "";
                        ControlsHelper.SetFocus(_barCode);
                        return;
                    }
                }
                // At most 20 characters are accepted; a 21-character code raises ErrMTCodeLen
                // formatted with 20 and the code itself.
                if (barcode.Length > 20)
                {
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.ErrMTCodeLen,
                                                        20,
                                                        barcode));
                }

                MTInvoiceSpecificationRow invoiceRow = null;

                // Looks the code up directly in the material cache. The scanner path instead
                // resolves it through TryGetItemByBarCode.
                var invoiceGoods = TradeSettings.TradeCacheService.Material.GetItem(barcode);
                if (invoiceGoods == null)
                {
                    ControlsHelper.SetFocus(_barCode);
                    throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.MTEgineInavidMaterial, barcode));
                }

                invoiceRow = AddMTToList(invoiceGoods);
                // Switches to the tab at _priceListTabControlIndex when a different tab is
                // selected.
                if (_tabs.SelectedIndex != _priceListTabControlIndex)
                {
                    _tabs.SelectedContainer = (DevExpress.Xpf.Core.DXTabItem)_tabs.Items[_priceListTabControlIndex];
                }

                _barCode.Text = "";
                _realText = "";

                // This path does not test _useMarking itself; the flag is passed into
                // IsGoodMarkable instead.
                if (_immediatlyOpenMarkingWindow)
                {
                    bool isGoodMarkable;  //  подлежит ли изделие маркировке согласно параметров учтеной системы
                    // IsGoodMarkable decides whether to open the marking window at all and reports
                    // through its out value whether the item is markable. It is told whether the
                    // row already holds markings.
                    if (MarkingHelpers.IsGoodMarkable(invoiceRow.ItemCode, _useMarking, invoiceRow.MarkingList.Count > 0, _date.EditValue.Value, out isGoodMarkable))
                    {
                        invoiceRow.IsRowMarkable = isGoodMarkable;

                        // Gathers the marking codes of every row, this one included, and hands
                        // them to the window together with the row's own list.
                        var allRowsMarkings = _invoicesList.SelectMany(row => row.MarkingList).ToList();

                        var markingSelectWindow = new MarkingSelectWindow(this, _readOnlyMarkingWindow, invoiceRow.IsRowMarkable, invoiceRow.ItemCode, invoiceRow.ItemName,
                                                                          invoiceRow.MarkingList, allRowsMarkings,
                                                                          invoiceRow.Quantity, false, false, false);
                        bool? dialogResult = markingSelectWindow.ShowDialog();
                        // Only a confirmed dialog that was not in view-only mode replaces the
                        // row's markings with the window's list.
                        if (dialogResult.Value && markingSelectWindow.IsViewOnlyMode == false)
                        {
                            invoiceRow.MarkingList.Clear();
                            foreach (var markingRow in markingSelectWindow.MarkingList)
                            {
                                invoiceRow.MarkingList.Add(markingRow.Marking);
                            }

                            // The quantity is raised, never lowered, to the marking count. For
                            // example, quantity 2 with 3 codes becomes 3. Weight items are
                            // skipped. An item missing from the cache makes the null-coalesced
                            // test true, so its quantity is raised as well.
                            if (invoiceRow.Quantity < invoiceRow.MarkingList.Count())
                            {
                                if (!TradeSettings.TradeCacheService.Material.GetItem(invoiceRow.ItemCode)?.IsWeight ?? true)
                                {
                                    invoiceRow.Quantity = invoiceRow.MarkingList.Count;
                                    ChangeRowQty(invoiceRow);
                                }
                            }
                            ChangeMarkingStatus(invoiceRow);
                        }
                    }
                }

                // Recalculates the totals, validates the VAT field, and returns focus to the
                // barcode field for the next entry.
                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
                ControlsHelper.SetFocus(_barCode);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void CodeEnter_Click(object sender, RoutedEventArgs e)
        {
            On_CodeEnterClick();
        }

        /// <summary>
        /// Keeps every character received, including the group separator '\x1d' that the Enter
        /// handler looks for.
        /// </summary>
        private void BarCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            _realText += e.Text;
        }

        /// <summary>
        /// Handles Enter pressed with no modifiers in an editable, non-empty field. The raw buffer
        /// is used when it holds '\x1d'; otherwise the field text is used. The chosen text is
        /// cleaned of scanner symbols and written back to the field before ScannerAdd runs. After
        /// an error the buffer is reset so the next scan starts empty.
        /// </summary>
        private void BarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return && Keyboard.Modifiers == ModifierKeys.None && !_barCode.IsReadOnly &&
                    !string.IsNullOrWhiteSpace(_barCode.Text))
                {
                    e.Handled = true;
                    _barCode.Text = MarkingHelper.CleanScannerSymbols(_realText.Contains('\x1d') ? _realText : _barCode.Text);
                    ScannerAdd();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                _realText = "";
            }
        }

        /// <summary>
        /// Dispatches the barcode field text. Partner or employee cards are handled first and
        /// return early. Otherwise the text is treated as a plain barcode or a marking code by its
        /// length. Discount, totals and marking status are updated at the end.
        /// </summary>
        private void ScannerAdd()
        {
            _barCode.DoValidate();
            try
            {
                var invoiceRow = new MTInvoiceSpecificationRow();

                string barcode = _barCode.Text.Trim();

                // Оборудование - barCode может ыть со штрихкодом контрагента или работника, их надо отсечь иначе получим ошибку "Не найден штрих-код"
                if (ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
                {
                    // In the new search mode, a code matching the configured card prefixes and, if
                    // enabled, the card length counts as a partner or employee card. The raw code
                    // is used both for the lookup and for FillPartnerEmployeeData.
                    if (DocumentHelpers.IsValidPartnerEmployeeCardCode(barcode,
                        ParametersExtensions.PartnerEmployeeCardCodePrefixes(Settings.ParametersService),
                        ParametersExtensions.UsePartnerCardLenght(Settings.ParametersService),
                        ParametersExtensions.PartnerCardLenght(Settings.ParametersService)))
                    {
                        _barCode.Text = "";
                        _realText = "";
                        _barCode.Focus();

                        Common.Models.Caches.PartnerCacheRow partnerRow;
                        Common.Models.Caches.PartnerCacheRow.ContractRow contractRow;
                        Common.Models.Caches.EmployeeCacheRow employeeRow;
                        DocumentHelpers.GetPartnerEmployeeDataByBarCode(barcode, out partnerRow,
                            out contractRow, out employeeRow);
                        FillPartnerEmployeeData(barcode, partnerRow, contractRow);

                        return;
                    }
                }
                else
                {
                    // In the other mode the MCRInfo card check applies. The lookup uses the
                    // extracted card number, while FillPartnerEmployeeData still receives the raw
                    // scanned text.
                    if (MCRInfo.GetInstance().IsValidCard(barcode))
                    {
                        _barCode.Text = "";
                        _realText = "";
                        _barCode.Focus();

                        Common.Models.Caches.PartnerCacheRow partnerRow;
                        Common.Models.Caches.PartnerCacheRow.ContractRow contractRow;
                        Common.Models.Caches.EmployeeCacheRow employeeRow;
                        DocumentHelpers.GetPartnerEmployeeDataByBarCode(MCRInfo.GetInstance().GetCardNumber(barcode), out partnerRow,
                            out contractRow, out employeeRow);
                        FillPartnerEmployeeData(barcode, partnerRow, contractRow);

                        return;
                    }
                }
                // Оборудование - END

                var invoiceQuantity = 1M;

                var goodsUnitCode = "";
                var goodsUnitBrief = "";

                // Below 29 characters the text is a plain barcode; for example, a 13-digit EAN
                // takes this branch. At 29 or more characters it is treated as a marking code.
                if (barcode.Length < 29) //  прямой ввод штрихкода, а не сканирование дата-матрикса
                {
                    // TryGetItemByBarCode may rewrite barcode through ref and returns the quantity
                    // and unit that AddMTToList applies. A blank unit falls back to the material's
                    // own unit.
                    var invoiceGoods = DocumentHelpers.TryGetItemByBarCode(ref barcode, out invoiceQuantity, out goodsUnitCode, out goodsUnitBrief);
                    if (invoiceGoods == null)
                    {
                        ControlsHelper.SetFocus(_barCode);
                        throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.BarCodeNotExist, barcode));
                    }

                    // With marking on, a non-weight item flagged CheckMarking cannot be added by a
                    // plain barcode; its data matrix must be scanned.
                    if (_useMarking && !invoiceGoods.IsWeight && invoiceGoods.CheckMarking)
                    {
                        throw new ASException(Trade.Common.Resources.ScanDataMatrix);
                    }

                    if (_tabs.SelectedIndex != _priceListTabControlIndex)
                    {
                        _tabs.SelectedContainer = (DevExpress.Xpf.Core.DXTabItem)_tabs.Items[_priceListTabControlIndex];
                    }

                    invoiceRow = AddMTToList(invoiceGoods, goodsUnitCode, goodsUnitBrief, invoiceQuantity);

                    _barCode.Text = "";
                    _realText = "";

                    // Unlike the F8 path, this one requires _useMarking before it opens the
                    // marking window. ChangeMarkingStatus is called once at the end of ScannerAdd.
                    if (_useMarking && _immediatlyOpenMarkingWindow)
                    {
                        bool isGoodMarkable;  //  подлежит ли изделие маркировке согласно параметров учтеной системы
                        if (MarkingHelpers.IsGoodMarkable(invoiceRow.ItemCode, _useMarking, invoiceRow.MarkingList.Any(), _date.EditValue.Value, out isGoodMarkable))
                        {
                            invoiceRow.IsRowMarkable = isGoodMarkable;

                            var allRowsMarkings = _invoicesList.SelectMany(row => row.MarkingList).ToList();

                            var markingSelectWindow = new MarkingSelectWindow(this, _readOnlyMarkingWindow, invoiceRow.IsRowMarkable, invoiceRow.ItemCode, invoiceRow.ItemName,
                                                                              invoiceRow.MarkingList, allRowsMarkings,
                                                                              invoiceRow.Quantity, false, false, false);
                            bool? dialogResult = markingSelectWindow.ShowDialog();
                            if (dialogResult.Value && markingSelectWindow.IsViewOnlyMode == false)
                            {
                                invoiceRow.MarkingList.Clear();
                                foreach (var markingRow in markingSelectWindow.MarkingList)
                                {
                                    invoiceRow.MarkingList.Add(markingRow.Marking);
                                }

                                if (invoiceRow.Quantity < invoiceRow.MarkingList.Count())
                                {
                                    if (!TradeSettings.TradeCacheService.Material.GetItem(invoiceRow.ItemCode)?.IsWeight ?? true)
                                    {
                                        invoiceRow.Quantity = invoiceRow.MarkingList.Count;
                                        ChangeRowQty(invoiceRow);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The marking-code branch needs marking enabled; otherwise the field is
                    // cleared and an error is raised.
                    if (!_useMarking)
                    {
                        _barCode.Text = "";
                        _realText = "";
                        _barCode.Focus();
                        throw new ASException(QuataVik.SME.Common.Resources.MarkingNotActive);
                    }

                    var gtin = string.Empty;
                    // The scanned text is saved before GetGoodFromScanedMark, which can clear the
                    // field. This exact text is what gets stored as the row's marking.
                    var originalText = _barCode.Text;

                    MaterialCacheRow invoiceGoods;
                    bool skipMarking;
                    invoiceGoods = GetGoodFromScanedMark(ref gtin, out skipMarking);

                    // True when the code was already on a row and the duplicate was handled there.
                    // The discount and totals steps below are then skipped.
                    if (skipMarking)
                    {
                        return;
                    }

                    // The not-found message shows the GTIN extracted from the code rather than the
                    // whole scanned text.
                    if (invoiceGoods == null)
                    {
                        _barCode.Text = "";
                        _realText = "";
                        ControlsHelper.SetFocus(_barCode);
                        throw new ASException(string.Format(QuataVik.SME.Trade.Common.Resources.BarCodesNotExist, gtin));
                    }

                    // An item that IsGoodMarkable rejects raises CPAEmptyOrNotMarkable, and no row
                    // is added.
                    bool isGoodMarkable;  //  подлежит ли изделие маркировке согласно параметров учтеной системы
                    if (!MarkingHelpers.IsGoodMarkable(invoiceGoods.MTCode, _useMarking, false, _date.EditValue.Value, out isGoodMarkable))
                    {
                        throw new ASException(QuataVik.SME.Common.Resources.CPAEmptyOrNotMarkable);
                    }
                    invoiceRow.IsRowMarkable = isGoodMarkable;

                    invoiceRow = AddMTToList(invoiceGoods);

                    // The scanned code is attached only to rows of the Good type, only when a GTIN
                    // was extracted, and only while marking is on.
                    if (invoiceRow != null && invoiceRow.ItemType == Trade.Common.SmartEnums.GoodsTypesSE.Good.Value && !string.IsNullOrWhiteSpace(gtin) && _useMarking)
                    {
                        if (MarkingHelpers.IsGoodMarkable(invoiceRow.ItemCode, _useMarking, invoiceRow.MarkingList.Count != 0, _date.EditValue.Value, out isGoodMarkable))
                        {
                            invoiceRow.IsRowMarkable = isGoodMarkable;
                            invoiceRow.MarkingList.Add(originalText);
                        }
                    }

                    _barCode.Text = "";
                    _realText = "";

                    if (_tabs.SelectedIndex != _priceListTabControlIndex)
                    {
                        _tabs.SelectedContainer = (DevExpress.Xpf.Core.DXTabItem)_tabs.Items[_priceListTabControlIndex];
                    }
                }

                // When both discount parameters are on, the discount is recalculated before the
                // totals.
                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }

                CalcSummAndSummVAT();
                _vatSumma.DoValidate();
                ChangeMarkingStatus(invoiceRow); //  если подлежит маркировке, кнопка добавления этикеток переводится в жирный шрифт и активируется
                _rowInfoChange?.Invoke(invoiceRow);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Returns null with skipMarking false when marking is off. Otherwise it rejects non-ASCII
        /// text, handles a code already present on some row, validates the code, and extracts the
        /// GTIN and material.
        /// </summary>
        private MaterialCacheRow GetGoodFromScanedMark(ref string eanBarCode, out bool skipMarking)
        {
            skipMarking = false;

            if (_useMarking)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(_barCode.Text);

                // Encoding.Unicode is UTF-16 little-endian, so each byte pair forms one code unit
                // with its low byte first. Cyrillic 'а' gives 0x0430 = 1072, which is above 127
                // and raises the keyboard-language error.
                for (var i = 0; i <= bytes.Length - 1; i += 2)
                {
                    if ((bytes[i + 1] << 8 | bytes[i]) > 127)
                    {
                        _barCode.Text = "";
                        _realText = "";
                        ControlsHelper.SetFocus(_barCode);
                        throw new ASException(QuataVik.SME.Common.Resources.KeyboardLanguageForMarkingScanShouldBeEnglish);
                    }
                }

                // Проверяем на дубликат
                var invoiceRow = _invoicesList.FirstOrDefault(r => r.MarkingList.Contains(_barCode.Text));
                // The scanned code is already on a row, so the user is asked whether to remove it.
                if (invoiceRow != null)
                {
                    var confirmationWindow = new OtherWindows.ScannerMessageBoxWindow(Trade.Common.Resources.ConfirmDeleteDataMatrix, this);
                    var confirmationResult = confirmationWindow.ShowDialog();

                    if (confirmationResult == true)
                    {
                        invoiceRow.MarkingList.Remove(_barCode.Text);
                        // Only a row with quantity at least 1 that is neither deleted nor a gift
                        // loses one unit. The same weight-item test as elsewhere applies, so an
                        // item missing from the cache is also decremented.
                        if (invoiceRow.Quantity >= 1 && !invoiceRow.IsDeleted && !invoiceRow.IsGift)
                        {
                            if (!TradeSettings.TradeCacheService.Material.GetItem(invoiceRow.ItemCode)?.IsWeight ?? true)
                            {
                                invoiceRow.Quantity -= 1;
                                // At zero the row is dropped together with its selected parties,
                                // which are matched by RowID.
                                if (invoiceRow.Quantity == 0)
                                {
                                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == invoiceRow.RowID);
                                    _invoicesList.Remove(invoiceRow);
                                    invoiceRow = null;
                                }
                                else
                                {
                                    ChangeRowQty(invoiceRow);
                                }
                                CalcSummAndSummVAT();
                                // In the national currency, SummNCC equals the total. Otherwise
                                // the rate for the currency and document date is fetched and
                                // SummNCC = total * Rate / Base rounded to 2. For example, total
                                // 100 with Rate 325 and Base 100 gives 325.00.
                                if (_currCode.Code == QuataVik.SME.Common.Constants.Common.NCC)
                                {
                                    PO.SummNCC = _totalSumma.Value;
                                }
                                else
                                {
                                    var exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                                    PO.ExchangeRate.Rate = exchangeRate.Rate;
                                    PO.ExchangeRate.Base = exchangeRate.Base;
                                    PO.SummNCC =
                                        (_totalSumma.Value * PO.ExchangeRate.Rate / PO.ExchangeRate.Base).RoundAs(2);
                                }
                            }
                        }

                        // invoiceRow is null here when the row was removed above.
                        ChangeMarkingStatus(invoiceRow);
                        _rowInfoChange?.Invoke(invoiceRow);
                    }
                    _barCode.Text = "";
                    _realText = "";
                    ControlsHelper.SetFocus(_barCode);

                    // The confirmation window can capture a new scan. If it did, that scan is put
                    // in the field and ScannerAdd runs again for it.
                    if (!string.IsNullOrWhiteSpace(confirmationWindow.ScannerData))
                    {
                        _barCode.Text = confirmationWindow.ScannerData;
                        ScannerAdd();
                    }

                    // skipMarking is set in every duplicate case, whether the user confirmed the
                    // removal or not.
                    skipMarking = true;
                    return null;
                }

                // Проверка корректности чтения кода маркировки
                MarkingHelper.ValidateMarkingCode(_barCode.Text);

                MaterialCacheRow invoiceGoods;
                // The GTIN is returned through eanBarCode and the material through the out
                // parameter. The caller uses the GTIN in its not-found message.
                eanBarCode = MarkingHelpers.ExtractGTINFromDataMatrix(_barCode.Text, out invoiceGoods);
                return invoiceGoods;
            }

            return null;
        }

        /// <summary>
        /// Mode "3" always appends a new row. Mode "2" merges only into the focused grid row. Any
        /// other value merges into the first matching row. A blank unit code or brief falls back to
        /// the material's Unit and UnitRow.Brief.
        /// </summary>
        private MTInvoiceSpecificationRow AddMTToList(MaterialCacheRow goodsRow, string unitCode = "", string unitBrief = "", decimal quantity = 1M)
        {
            MTInvoiceSpecificationRow invoiceRow;
            if (_rowAddMode == "3")
            {
                invoiceRow = AddMTToListNewRow(goodsRow,
                                               string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                                               string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
                                               quantity);
            }
            else
            {
                invoiceRow = AddNewRowOrMergeInner(goodsRow,
                                              (_rowAddMode == "2" ? true : false),
                                              string.IsNullOrWhiteSpace(unitCode) ? goodsRow.Unit : unitCode,
                                              string.IsNullOrWhiteSpace(unitBrief) ? goodsRow.UnitRow.Brief : unitBrief,
                                              quantity);
            }

            ChangeMarkingStatus(invoiceRow); //  если подлежит маркировке, кнопка добавления этикеток переводится в жирный шрифт и активируется
            _rowInfoChange?.Invoke(invoiceRow);

            return invoiceRow;
        }

        /// <summary>
        /// A row matches when it has the same item id and unit code. Non-service rows must also be
        /// of type _goodsTypes_Goods, share the current storage, and have no party selected. A
        /// match is refilled through FillMTInvGridRow and its Quantity cell is selected. No match
        /// appends a new row.
        /// </summary>
        private MTInvoiceSpecificationRow AddNewRowOrMergeInner(MaterialCacheRow goodsRow, bool forFocusedRow, string unitCode, string unitBrief, decimal quantity = 1M)
        {
            MTInvoiceSpecificationRow invoiceRow = null;
            if (forFocusedRow && _invoicesList.Count != 0)
            {
                // With focused-row merging and a non-empty list, a missing current item ends the
                // method with null. With an empty list the loop is skipped and a new row is
                // appended.
                invoiceRow = (MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem;
                if (invoiceRow == null)
                {
                    return null;
                }
            }

            for (var i = 0; i < _invoicesList.Count; i++)
            {
                if (forFocusedRow)
                {
                    if (invoiceRow.RowID != _invoicesList[i].RowID)
                    {
                        continue;
                    }
                }
                if (goodsRow.Id == _invoicesList[i].ItemID && unitCode == _invoicesList[i].UnitCode)
                {
                    if (_invoicesList[i].ItemType != Trade.Common.SmartEnums.GoodsTypesSE.Service.Value)
                    {
                        if (_invoicesList[i].ItemType != _goodsTypes_Goods)
                        {
                            continue;
                        }
                        if (_storage.Code != _invoicesList[i].Storage)
                        {
                            continue;
                        }
                        //  Опции
                        if (_invoicesList[i].IsPartySelected.Value)
                        {
                            continue;
                        }
                    }
                    FillMTInvGridRow(_invoicesList[i], goodsRow, unitCode, unitBrief, quantity);
                    // The list index is converted to a grid row handle before the cell is
                    // selected, because DevExpress handles are distinct from list indices.
                    var handle = _invoiceGrid.Grid.GetRowHandleByListIndex(i);
                    SelectCellInGrid(_invoiceTableView, _invoiceGrid, handle, "Quantity");
                    invoiceRow = (MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem;

                    return invoiceRow;
                }
            }

            invoiceRow = AddMTToListNewRow(goodsRow, unitCode, unitBrief, quantity);

            return invoiceRow;
        }

        /// <summary>
        /// The new row takes the current _maxRowID, which is then incremented. RowID is the value
        /// that focused-row matching and party removal compare.
        /// </summary>
        private MTInvoiceSpecificationRow AddMTToListNewRow(MaterialCacheRow sourceRow, string unitCode, string unitBrief, decimal quantity = 1M)
        {
            var invoiceRow = new MTInvoiceSpecificationRow(this);
            FillMTInvGridRow(invoiceRow, sourceRow, unitCode, unitBrief, quantity);
            invoiceRow.RowID = _maxRowID;
            _invoicesList.Add(invoiceRow);
            _maxRowID++;

            // The new row is last in the list, so its handle is taken from the final index and its
            // Quantity cell is selected before the grid buttons are reconfigured.
            var handle = _invoiceGrid.Grid.GetRowHandleByListIndex(_invoicesList.Count - 1);
            SelectCellInGrid(_invoiceTableView, _invoiceGrid, handle, "Quantity");

            _invoiceGrid.ConfigureButtons();
            _rowInfoChange?.Invoke(invoiceRow);

            return invoiceRow;
        }
    }
}
