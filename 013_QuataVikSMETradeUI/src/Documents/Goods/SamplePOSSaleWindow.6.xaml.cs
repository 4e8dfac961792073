/*
 * Handles row-level editing of a point-of-sale sale document. It recomputes row discounts in four
 * modes, runs the shared discount calculator, adds gift rows, and applies quantity, price, unit
 * and delete changes to rows. All of this works on the shared `_materialsRowsList`, which is shown
 * in `MaterialsGridControl`. Most edit paths end the same way: an automatic discount pass runs
 * only for an online sale document when discounts are enabled and always-auto is on. Then come the
 * grid refresh, the change/pay sum, the document total and the status-bar quantity.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Data.Filtering;
using QuataVik.SME.Core.UI.Extensions;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.DateNavigator;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.Documents.Base;
using DevExpress.Xpf.Printing;
using QuataVik.SME.Trade.Client;
using DevExpress.Xpf.Docking.Base;


namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Логика взаимодействия для SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Пересчет скидки
        /// </summary>
        private void CalculateDiscount(CommonConst.JSDiscType discType = CommonConst.JSDiscType.JSDT_CO)
        {
            // Collects the discount sums of rows that are not deleted. Deleted rows are still
            // recalculated below, but they are left out of the total shown in TB_Discount.
            decimal docSummaDiscount = default;
            switch (discType)
            {
                // Percent is given and the discount price is derived from it. Example: Price 100,
                // Discount 15 gives 85.00 before RoundPrice. With Quantity 3, Summa is 255 and
                // DiscountSumma is 300 − 255 = 45.
                case CommonConst.JSDiscType.JSDT_DP:
                    foreach (var row in _materialsRowsList)
                    {
                        row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2).RoundPrice(_priceListTypeRoundDgr);
                        row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                        row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa);
                        if (!row.IsDeleted)
                        {
                            docSummaDiscount = docSummaDiscount + row.DiscountSumma;
                        }
                    }
                    break;
                // Discount price is given and the percent is derived from it. Example: Price 80,
                // DiscountPrice 60 gives 100·20/80 = 25%.
                case CommonConst.JSDiscType.JSDT_IN:
                    foreach (var row in _materialsRowsList)
                    {
                        // A zero price would make the percent formula divide by zero, so the
                        // percent is forced to 0 instead.
                        if (row.Price == 0)
                        {
                            row.Discount = 0;
                        }
                        else
                        {
                            row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                        }
                        row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                        row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa);
                        if (!row.IsDeleted)
                        {
                            docSummaDiscount = docSummaDiscount + row.DiscountSumma;
                        }
                    }
                    break;
                // Row sum is given and the unit discount price is derived from it. Example: Summa
                // 90, Quantity 4 gives 22.50. Rows with zero quantity are skipped entirely, so
                // they keep their old values and add nothing to the total.
                case CommonConst.JSDiscType.JSDT_SM:
                    foreach (var row in _materialsRowsList)
                    {
                        if (row.Quantity != 0)
                        {
                            row.DiscountPrice = (row.Summa / row.Quantity).RoundAs(2).RoundPrice(_priceListTypeRoundDgr);
                            if (row.Price == 0)
                            {
                                row.Discount = 0;
                            }
                            else
                            {
                                row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                            }
                            row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa);
                            if (!row.IsDeleted)
                            {
                                docSummaDiscount = docSummaDiscount + row.DiscountSumma;
                            }
                        }
                    }
                    break;
                // Document-wide percent taken from the discount panel text. Convert.ToDecimal
                // throws if that text is not a number.
                case CommonConst.JSDiscType.JSDT_CO:
                    var docDiscount = Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text);
                    // An index loop is used because the zero-percent branch must pass a list
                    // element by ref, which a foreach variable or list indexer cannot do.
                    for (var row = 0; row < _materialsRowsList.Count; row++)
                    {
                        _materialsRowsList[row].Discount = docDiscount;
                        if (docDiscount != 0)
                        {
                            _materialsRowsList[row].DiscountPrice = (_materialsRowsList[row].Price * (1 - docDiscount / 100)).RoundAs(2).RoundPrice(_priceListTypeRoundDgr);
                        }
                        else
                        {
                            // The row is copied to a local, passed by ref, and stored back, so
                            // whatever the callee assigns ends up in the list.
                            var dbOutRow = _materialsRowsList[row];
                            CalculateSaleRowDiscountPrice(ref dbOutRow);
                            _materialsRowsList[row] = dbOutRow;
                            // If no discount price was found for the row, it falls back to the
                            // full price, so Summa is not zeroed.
                            if (_materialsRowsList[row].DiscountPrice == 0)
                            {
                                _materialsRowsList[row].DiscountPrice = _materialsRowsList[row].Price;
                            }
                        }
                        _materialsRowsList[row].Summa = (_materialsRowsList[row].Quantity * _materialsRowsList[row].DiscountPrice).RoundAs(2);
                        _materialsRowsList[row].DiscountSumma = ((_materialsRowsList[row].Quantity * _materialsRowsList[row].Price).RoundAs(2) - _materialsRowsList[row].Summa);
                        if (!_materialsRowsList[row].IsDeleted)
                        {
                            docSummaDiscount = docSummaDiscount + _materialsRowsList[row].DiscountSumma;
                        }
                    }
                    break;
            }
            //Итоговая скидка
            _modernPOSSaleTotalUserControl.TB_Discount.Text = docSummaDiscount.CurrencyFormat(16, 2);
            //Обновляем данные в GridControl
            MaterialsGridControl.RefreshData();
        }

        /// <summary>
        /// Recomputes discounts through `_discountsCalculator` from a fresh snapshot of the
        /// document header and rows. Does nothing when offline.
        /// </summary>
        private void AutoCalculateDiscount()
        {
            try
            {
                if (Settings.IsOffline)
                {
                    return;
                }

                //Удаляем подарки из таблицы, они могли быть добавлены раннее
                for (var i = _materialsRowsList.Count - 1; i >= 0; i--)
                {
                    // Iterates backwards so RemoveAt does not shift unvisited rows. Gift rows are
                    // dropped so that calculation starts from purchased goods only.
                    if (_materialsRowsList[i].IsGift == true)
                    {
                        _materialsRowsList.RemoveAt(i);
                    }
                }

                // TotalAmount sums Quantity·Price over rows that are not deleted and whose ItemID
                // is not −1, then converts by Rate/Base. Example: sum 1000, Rate 2, Base 1 gives
                // 2000.00. Rows is the same list object, not a copy.
                _discountsCalculator.DocInfo = new DocumentInfo
                {
                    DocDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(),
                    PartnerCode = _partnerCode,
                    PartnerContract = _contract,
                    CurrBase = _exchangeRate.Base,
                    CurrRate = _exchangeRate.Rate,
                    CurrCode = _currCode,
                    TotalAmount = ((_materialsRowsList.Where(r => !r.IsDeleted && r.ItemID != -1).Sum(r => r.Quantity * r.Price)).RoundAs(2) * _exchangeRate.Rate / _exchangeRate.Base).RoundAs(2),
                    VATType = _vatType,
                    PriceType = _priceListType,
                    PriceListTypeRoundDgr = _priceListTypeRoundDgr,
                    Storage = _defaultStorage,
                    Cash = _defaultCash,
                    SaleConsultant = _saleConsultantCode,
                    Rows = _materialsRowsList
                };
                // Must run after DocInfo is assigned, since the calculator receives its input only
                // through that property.
                _discountsCalculator.InitializeAndCalculate();
            }
            catch (Exception ex)
            {
                // Errors are handed to the global handler and not rethrown. Gift rows removed
                // above stay removed.
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Shows an informational OK box titled with the program name.
        /// </summary>
        private void ShowMessageOnDiscountButtonClick(string msg)
        {
            QuataVik.SME.Core.UI.MessageBox.Show(msg, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
        }

        /// <summary>
        /// Выбрать и добавить подарок(и) в док
        /// </summary>
        /// <param name="docDiscounts">Таблица скидок</param>
        /// <param name="docGiftSets"></param>
        private void SelectAndAddGiftGoodsToDoc(List<DiscountCacheRow> docDiscounts, Dictionary<string, List<MTComplectsPartsDataProvider.DataRow>> docGiftSets)
        {
            // `giftDiscounts` maps a discount code to the material id the cashier chose.
            // `giftSets` keeps the chosen set rows in the same order.
            var giftDiscounts = new Dictionary<string, int>();
            var giftSets = new List<GiftSetRowsDataProvider.DataRow>();

            foreach (var row in docDiscounts)
            {
                // Only GiftSet-type discounts that allow choosing, and that have a set under their
                // code in docGiftSets, open a selection dialog.
                if (row.UseType == UsageMethodsSE.GiftSet.Value)
                {
                    if (row.SelectGift)
                    {
                        if (docGiftSets.TryGetValue(row.Code, out List<MTComplectsPartsDataProvider.DataRow> giftSet))
                        {
                            var giftSetRows = new GiftSetRows(giftSet);
                            var selectDialog = new TouchGridControlWithExtraButtons<GiftSetRowsDataProvider.DataRow>(this, giftSetRows, "SelectAndAddGiftGoods");
                            selectDialog.Title = $"{selectDialog.Title} ({row.Caption})";
                            // The dialog is shown again as long as SelectedRow is still null, so
                            // closing it without a selection brings it back.
                            while (selectDialog.SelectedRow == null)
                            {
                                if (selectDialog.ShowDialog().Value)
                                {
                                    // The chosen entry is recorded only when its MTCode resolves
                                    // to a material in the cache.
                                    var goodItem = TradeSettings.TradeCacheService.Material.GetItem(selectDialog.SelectedRow.MTCode);
                                    if (goodItem != null)
                                    {
                                        giftDiscounts.Add(row.Code, goodItem.Id);
                                        giftSets.Add(selectDialog.SelectedRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // For each chosen set, the calculator generates and calculates gift discounts from the
            // whole code→id map. Then a gift row priced at the set's Summ is added.
            foreach (var giftSet in giftSets)
            {
                _discountsCalculator.GenerateNewGiftDiscountsForDocument(giftDiscounts);
                _discountsCalculator.CalculateNewGeneratedGiftDiscount(giftDiscounts);
                var mtGift = TradeSettings.TradeCacheService.Material.GetItem(giftSet.MTCode);
                if (mtGift != null)
                {
                    AddGiftItemToList(mtGift, giftSet.Summ, giftSet.Quantity);
                }
            }
        }

        /// <summary>
        /// Добавляем подарки в таблицу и документ
        /// </summary>
        /// <param name="docDiscounts">Таблица скидок</param>
        /// <param name="docGiftSets"></param>
        private void AddGiftGoodsToDoc(List<DiscountCacheRow> docDiscounts, List<MTComplectsPartsDataProvider.DataRow> docGiftSets)
        {
            // Gift rows come from two sources. Gift-type discounts give their GiftGoodID, Amount
            // as price and GiftQuantity. Gift-set parts give their MTSourceID, Summ and QTY. Ids
            // not found in the material cache are skipped without notice.
            MaterialCacheRow giftMTCacheRow;
            //Смотрим для каждой подходящей скидке есть ли подарок
            //если есть, то добавляем его в таблицу и в документ
            foreach (var row in docDiscounts)
            {
                if (row.UseType == UsageMethodsSE.Gift.Value)
                {
                    giftMTCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(row.GiftGoodID);
                    if (giftMTCacheRow != null)
                    {
                        AddGiftItemToList(giftMTCacheRow, row.Amount, row.GiftQuantity);
                    }
                }
            }

            foreach (var row in docGiftSets)
            {
                giftMTCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(row.MTSourceID);
                if (giftMTCacheRow != null)
                {
                    AddGiftItemToList(giftMTCacheRow, row.Summ, row.QTY);
                }
            }
        }

        /// <summary>
        /// Добавление подарка в лист строк и документ
        /// </summary>
        /// <param name="materialCacheRow"></param>
        /// <param name="Price"></param>
        /// <param name="qty"></param>
        private void AddGiftItemToList(MaterialCacheRow materialCacheRow, decimal Price, decimal qty)
        {
            // IsGift marks the row so AutoCalculateDiscount removes it before the next
            // calculation. RowID takes the current counter.
            var newRow = new SaleRow { IsGift = true, RowID = _maxRowID };
            FillSaleWindowSaleRow(newRow, materialCacheRow, materialCacheRow.Unit, Price, qty);

            _materialsRowsList.Add(newRow);
            // Advances the counter so the next added row gets the following id.
            _maxRowID++;
        }

        /// <summary>
        /// Zeroes accrued bonuses on every row, deleted ones included. It then refreshes the
        /// payment sum, the focused-row info and the grid.
        /// </summary>
        private void ClearPartnerRelatedSumms()
        {
            //Очищаем списание бонусов
            foreach (var saleRow in _materialsRowsList)
            {
                saleRow.AccumulatedBonus = 0;
            }
            UpdateChangeOrPaySum();
            OnFocusedRowHandleChanged();
            MaterialsGridControl.RefreshData();
        }

        private void UnitEdit(SaleRow row, string unitCodeOld)
        {
            //Выполняем соответствующие действия при изменении ЕИ
            UnitChanged(row, unitCodeOld);
            // Reads the new unit's short name from the cache. The result is used without a null
            // check, so the unit code must exist in the cache.
            var ReWritetableUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
            row.UnitBrief = ReWritetableUnit.Brief;

            // When prices are not recalculated from sums, the current price is reapplied, which
            // recomputes BeginSumma and discounts. Otherwise the row sums are recomputed directly.
            if (!Settings.ParametersService.PriceRecalcFromSumm())
            {
                ChangePriceAndRefreshGrid(row, row.Price, true);
            }
            else
            {
                CalculateSaleRowSummaAndDiscountSumma(row, true, true);
            }

            // The same four-part condition gates the automatic discount pass in each editing path.
            if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
                AutoCalculateDiscount();
            MaterialsGridControl.RefreshData();
            UpdateChangeOrPaySum();
            // An empty list is signalled with null so that listeners clear the row-info panel.
            if (_materialsRowsList.Count == 0)
            {
                RowInfoChangedEvent?.Invoke(null);
            }
            CalculateDocumentSumma();
            SetStatusBar_Quantity();
        }

        private void EditRow(SaleRow row, SaleWindowHelper.CurrentFocusedField focusedField, bool editMode = true)
        {
            // The edit window receives the row, whether the document is a return, whether the
            // screen is touch, retail and price-list settings, VAT type, the status-bar time,
            // currency, the field to focus, and every marking code already in the document.
            var editRowWindow = new SaleEditRowWindow(this, row,
                                                      !_docIsSale, TouchMode != POSScreenModesSE.Keyboard.Value,
                                                      _isRetail, _priceListType, _priceListTypeRoundDgr, _vatType, Convert.ToDateTime(StatusBar.TB_Time.Text),
                                                      _currCode, focusedField,
                                                      _materialsRowsList.SelectMany(g => g.MarkingList).ToList(), true, editMode);
            // Changes are applied only when the window is confirmed. The barcode is looked up by
            // item and new unit and becomes empty when none exists.
            if (editRowWindow.ShowDialog().Value)
            {
                row.UnitCode = editRowWindow.UnitCode;
                row.UnitBrief = editRowWindow.TE_Unit.Text;
                var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(row.ItemID, row.UnitCode);
                row.BarCode = barCodeRow == null ? "" : barCodeRow.BarCode;
                // Marking codes are cleared here and refilled from the window further down, so the
                // window's list replaces the old one.
                row.MarkingList.Clear();

                if (!Settings.ParametersService.PriceRecalcFromSumm())
                {
                    // A new quantity is applied here only when it is larger than the current one
                    // and the item is not sold by weight. Smaller quantities and weighed items are
                    // not changed through this step.
                    if (row.Quantity < editRowWindow.Quantity)
                    {
                        var mat = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                        var isItemWeight = mat?.IsWeight ?? false;
                        if (!isItemWeight)
                        {
                            ChangeQuantityAndRefreshGrid(row, editRowWindow.Quantity);
                        }
                    }
                    // The price is applied after any quantity change, so BeginSumma and the
                    // discounts use the final quantity.
                    ChangePriceAndRefreshGrid(row, editRowWindow.Price, true);
                }
                else
                {
                    CalculateSaleRowSummaAndDiscountSumma(row, true, true);

                }

                foreach (string markingCode in editRowWindow.MarkingList)
                {
                    row.MarkingList.Add(markingCode);
                }
            }

            //Проверка на необходимость пересчета скидки авто		
            if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
                AutoCalculateDiscount();
            // This refresh sequence runs whether or not the edit window was confirmed.
            MaterialsGridControl.RefreshData();
            UpdateChangeOrPaySum();
            if (_materialsRowsList.Count == 0)
            {
                RowInfoChangedEvent?.Invoke(null);
            }
            CalculateDocumentSumma();
            SetStatusBar_Quantity();
        }

        private void IncreaseDecreaseQuantity(bool increase = true)
        {
            //Увеличиваем или сбрасываем количество
            if (MaterialsGridControl.CurrentItem != null)
            {
                try
                {
                    // The current grid item is assumed to be a SaleRow. Any failure from here is
                    // caught below and passed to the error handler.
                    var saleRow = MaterialsGridControl.CurrentItem as SaleRow;
                    //Не даем поменять количество у удаленных
                    if (!saleRow.IsDeleted)
                    {
                        if (increase)
                        {
                            saleRow.Quantity++;
                        }
                        else
                        {
                            // A decrease floors at zero. Example: 0.4 becomes Max(0, −0.6) = 0. A
                            // row already at zero is left as it is.
                            if (saleRow.Quantity != 0) saleRow.Quantity = Math.Max(0, saleRow.Quantity - 1);
                        }
                        // The already-changed quantity is passed in, so the callee sees a non-zero
                        // Quantity and resets UsedBonus.
                        ChangeQuantityAndRefreshGrid(saleRow, saleRow.Quantity);
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }
            }
        }

        /// <summary>
        /// Изменить количество и обновить GridControl и итоговые поля документа
        /// </summary>
        private void ChangeQuantityAndRefreshGrid(SaleRow saleRow, decimal quantity)
        {
            // With a null row no recalculation happens, but the search field is still cleared and
            // refocused.
            if (saleRow != null)
            {
                //Обработка начисленных бонусов
                if (saleRow.Quantity != 0)
                {
                    // Used bonuses are reset whenever the row had a quantity before the change,
                    // since they no longer match the new amount.
                    saleRow.UsedBonus = 0;
                }

                saleRow.Quantity = quantity;

                // Three paths: a full automatic discount pass, a per-row discount recalculation,
                // or a plain sum when discounts are disabled.
                if (Settings.ParametersService.DiscountUse())
                {
                    if (Settings.ParametersService.AlwaysCalcDiscountAuto() && _docIsSale && !Settings.IsOffline)
                        AutoCalculateDiscount();
                    else
                        CalculateSaleRowSummaAndDiscountSumma(saleRow, false, false);
                }
                else
                    CalculateSaleRowSumma(saleRow);

                MaterialsGridControl.RefreshData();
                CalculateDocumentSumma();
                SetStatusBar_Quantity();
                RowInfoChangedEvent?.Invoke(saleRow);
            }
            // Resets the search input and its shadow text so the next scan or typed code starts
            // empty.
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _realText = "";
            _posSearchPanelControl.CodeSearchTextEdit.Focus();
        }

        private void ChangePriceAndRefreshGrid(SaleRow saleRow, decimal price, bool fromEditRowWindow = false)
        {
            saleRow.Price = price;
            // BeginSumma is the undiscounted line sum. Example: 3 × 19.99 = 59.97.
            saleRow.BeginSumma = (saleRow.Quantity * saleRow.Price).RoundAs(2);
            if (Settings.ParametersService.DiscountUse())
            {
                // With the discount extension active on an online sale, the discount price is just
                // reset to the new price. No row sum recalculation runs in this branch.
                if (Settings.ParametersService.DiscountExtensionUse() && _docIsSale && !Settings.IsOffline)
                {
                    saleRow.DiscountPrice = saleRow.Price;
                }
                else
                {
                    if (Settings.ParametersService.AlwaysCalcDiscountAuto() && _docIsSale && !Settings.IsOffline)
                        AutoCalculateDiscount();
                    else
                    {
                        //Для розничных посылается специальный прайс, поэтому расчет идет от сумм
                        if (_docIsSale && !string.IsNullOrWhiteSpace(_discountPriceListCurr) && saleRow.Price != 0)
                        {
                            // When a separate discount price list is set for sales, the percent is
                            // back-derived from the existing discount price. Example: Price 50,
                            // DiscountPrice 45 gives 10%.
                            saleRow.Discount = (100 * (saleRow.Price - saleRow.DiscountPrice) / saleRow.Price).RoundAs(2);
                        }
                        // The second argument is true for returns, when no discount price list is
                        // set, or when the row has no discount price yet.
                        CalculateSaleRowSummaAndDiscountSumma(saleRow, !_docIsSale || string.IsNullOrWhiteSpace(_discountPriceListCurr) || saleRow.DiscountPrice == 0, fromEditRowWindow);
                    }
                }
            }
            else
                CalculateSaleRowSumma(saleRow);
            MaterialsGridControl.RefreshData();
            CalculateDocumentSumma();
            RowInfoChangedEvent?.Invoke(saleRow);
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _posSearchPanelControl.CodeSearchTextEdit.Focus();
        }

        private void SetStatusBar_Quantity()
        {
            // The status-bar quantity counts only rows that are neither deleted nor gifts,
            // formatted to three decimals.
            StatusBar.TB_QTY.Text = _materialsRowsList.Where(r => (!r.IsDeleted && !r.IsGift)).Sum(r => r.Quantity).CurrencyFormat(13, 3);
        }

        private void OnPriceButtonClick()
        {
            // Validates the search editor first, so its text is committed before it is read below.
            _posSearchPanelControl.CodeSearchTextEdit.DoValidate();
            //Не разрешаем ставить цену для возвратных товаров
            if (!_docIsSale && _baseDocISN != Guid.Empty)
            {
                // Returns based on a source document cannot change price. This exception is thrown
                // before the try block, so it reaches the caller instead of the local handler.
                throw new ASException(Trade.Common.Resources.NotAllowChangePriceForReturn);
            }
            // Gift rows are excluded from price changes.
            if (MaterialsGridControl.CurrentItem != null && !(MaterialsGridControl.CurrentItem as SaleRow).IsGift)
            {
                try
                {
                    ////Пустая строка - редактирование цены в строке накладной
                    if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                    {
                        // Empty input opens the row editor focused on the sale price instead of
                        // setting a price directly.
                        EditRow(MaterialsGridControl.CurrentItem as SaleRow, SaleWindowHelper.CurrentFocusedField.SalePrice, true);
                    }
                    //Установка цены
                    else
                    {
                        // Non-numeric text raises an error. Text that passes IsNumeric but fails
                        // decimal parsing exits silently.
                        if (!_posSearchPanelControl.CodeSearchTextEdit.Text.Trim().IsNumeric())
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.IsNotNumeric);
                        }
                        if (!decimal.TryParse(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), out var strvalue))
                        {
                            return;
                        }

                        //Округляем до 2х знаков после запятой
                        decimal price = Convert.ToDecimal(strvalue).RoundAs(2);

                        // Negative prices are rejected after rounding to two decimals.
                        if (price < 0)
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.ValidatePriceIsPositive);

                        // The integer part is limited to nine digits. Example: 1234567890.5
                        // truncates to 1234567890, which has ten characters and is rejected.
                        if (decimal.Truncate(price).ToString().Length > 9)
                            throw new ASException(QuataVik.SME.Common.Resources.ErrNumberOfDigitsBeforeDecimalPart);

                        //проверяем на доступ к изменению цены, либо соглашаемся, если нет доступа
                        if (Settings.ParametersService.AllowPOSChangePrice())
                            ChangePriceAndRefreshGrid(MaterialsGridControl.CurrentItem as SaleRow, price);
                        else
                        {
                            // Without the change-price right, a user authentication dialog for
                            // that parameter is shown. The price is applied only if it is
                            // confirmed.
                            UserAuthenticationDialogWindow AuthWindow = new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSChangePrice.Id);
                            if (AuthWindow.ShowDialog().Value)
                                ChangePriceAndRefreshGrid(MaterialsGridControl.CurrentItem as SaleRow, price);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex);
                }
                finally
                {
                    // Runs on success, failure and early return, so the search input is always
                    // emptied.
                    _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                    _realText = "";
                }
            }
        }

        private void DeleteRowAndRefreshDocumentFields(SaleRow saleRow)
        {
            //Параметр полного удаления строки
            if (Settings.ParametersService.AllowPOSFullDeleteRow())
            {
                // With full deletion enabled, the row leaves the list completely.
                _materialsRowsList.Remove(saleRow);
            }
            else
            {
                // Otherwise deletion is a toggle: a second call restores the row. Bonuses and
                // marking codes are cleared both ways.
                saleRow.IsDeleted = !saleRow.IsDeleted;

                saleRow.AccumulatedBonus = 0; //Очищаем начисление бонусов
                saleRow.UsedBonus = 0; //Очищаем списание бонусов

                saleRow.MarkingList.Clear();
            }

            if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
                AutoCalculateDiscount();
            MaterialsGridControl.RefreshData();
            UpdateChangeOrPaySum();


            // Once the list is empty, the stock-info background is cleared and listeners receive a
            // null row.
            if (_materialsRowsList.Count == 0)
            {
                _modernPOSSaleableGoodInfoUserControl.GoodRemInfoGrid.Background = new SolidColorBrush(Colors.Transparent);
                RowInfoChangedEvent?.Invoke(null);
            }

            // Document totals and the status-bar quantity are recomputed after any discount pass,
            // so they reflect the final row values.
            CalculateDocumentSumma();
            SetStatusBar_Quantity();
        }
    }
}
