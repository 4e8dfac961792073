/*
 * Handles the bill window's toolbar actions: entering a quantity for the current row, adding goods
 * picked from a browser, adding kit rows, calculating and spending bonuses, adding an amount to
 * the bonus balance, and calculating discounts. Most handlers return at once when their control is
 * null or disabled, then work on the shared row list `_mtBillList` and the document object `PO`.
 * After changing rows, they recalculate discounts (when auto discounting is on), then totals, then
 * notify row listeners. Exchange rates fetched here are stored in `PO.ExchangeRate` before
 * discount or bonus thresholds are compared, so later calculations see the same rate.
 */
using System;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillWindow : MTInvoiceBaseWindow<MTBill>
    {
        #region Методы обработчиков клика
        private void On_QtyEnterClick()
        {
            if (_qtyEnter == null || !_qtyEnter.IsEnabled) return;
            // Validation runs before the text is read, so the checks below see the editor's
            // committed text. Gift rows are skipped entirely, so their quantity can't be changed
            // from here.
            _inputValue.DoValidate();
            if (_mtBillTableView.Grid.CurrentItem is not MTBillSpecificationRow currentItem || currentItem.IsGift)
                return;
            if (string.IsNullOrWhiteSpace(_inputValue.Text))
                throw new ASException(TradeResources.InputBoxIsEmpty);
            string vrStr = _inputValue.Text.Trim();
            // A leading "/" is a marker, not part of the number. For example, "/2.5" leaves "2.5"
            // to parse, sets the quantity to 2.5 and later switches the row between the material's
            // main and alternative unit.
            bool negative = vrStr.StartsWith("/");
            if (negative) vrStr = vrStr.Substring("/".Length);

            if (!vrStr.IsNumeric())
                throw new ASException(TradeResources.IsNotNumeric);
            if (!decimal.TryParse(vrStr, out decimal qty)) return;
            decimal roundedQty = qty.RoundAs(3);
            if (roundedQty < 0M)
                throw new ASException(TradeResources.ValidateQuantIsPositive);
            // The "#" format gives the integer part, rounded, with no separators. 999999999 gives
            // nine digits and passes, but 999999999.6 rounds to "1000000000", which is ten digits
            // and is rejected.
            if (roundedQty.ToString("#").Length > 9)
                throw new ASException(QuataVik.SME.Common.Resources.ErrNumberOfDigitsBeforeDecimalPart);
            var markingRow = currentItem;
            // When changing existing rows is not allowed, the quantity may only stay the same or
            // grow, never drop below what the row already holds.
            if (!markingRow.IsGift && !_isAllowChangeGoodRowInBill && roundedQty < markingRow.Quantity)
                throw new ASException(TradeResources.InputQtyMustBeGreater);
            // The quantity is written to the row before the party distribution below, because that
            // distribution reads `currentItem.Quantity`.
            markingRow.Quantity = roundedQty;
            var material = TradeSettings.TradeCacheService.Material.GetItem(currentItem.ItemCode);
            if (currentItem.ItemType == GoodsTypesSE.Good.Value)
            {
                // For goods under FEFO distribution, earlier party picks for this row are dropped
                // and the new quantity is spread again by expiry date. The row is then flagged as
                // having parties selected.
                if (_distributByFEFO)
                {
                    PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == currentItem.ItemID);
                    DistributeQtyByExpiredDate(
                        currentItem.RowID,
                        currentItem.Storage,
                        currentItem.ItemCode,
                        currentItem.UnitCode,
                        currentItem.Quantity,
                        material.Unit
                    );
                    currentItem.IsPartySelected = true;
                }
                else
                {
                    // Without FEFO, manually chosen parties no longer match the new quantity. The
                    // user is told, the selections are removed and the flag is cleared.
                    if (currentItem.IsPartySelected == true)
                    {
                        MessageBox.Show(TradeResources.ForRowSelectedParties, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
                        PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == currentItem.ItemID);
                        currentItem.IsPartySelected = false;
                    }
                }
            }
            if (material != null)
            {
                if (negative)
                {
                    string newUnit = "";
                    if (currentItem.UnitCode == material.AltUnit)
                        newUnit = material.Unit;
                    else if (currentItem.UnitCode == material.Unit)
                        newUnit = material.AltUnit;

                    // `UnitChanged` is called while the row still carries its old unit code; only
                    // afterwards is `UnitCode` replaced. The old and new codes are also passed
                    // explicitly.
                    UnitChanged(newUnit, currentItem.UnitCode, ref currentItem, true);
                    currentItem.UnitCode = newUnit;
                }
                else
                    CalculateGridRowSummaAndDiscountSumma(ref currentItem);
            }

            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                On_DiscountClick();

            // Discount recalculation runs before the document total, so the total includes the new
            // discounts. Marking status and row info are refreshed last.
            CalculateDocumentSumma();
            ChangeMarkingStatus(currentItem);
            RowInfoChange?.Invoke(currentItem);

            // Clearing both the visible text and `_realText` and refocusing the input readies the
            // window for the next scan or entry.
            _inputValue.Text = "";
            _realText = "";
            ControlsHelper.SetFocus(_inputValue);
        }

        private void On_MTListLikeNameClick()
        {
            if (_mtListLikeName == null || !_mtListLikeName.IsEnabled) return;
            _inputValue.DoValidate();
            // Each pick through this browser resets `_mQty_Weight` to 1 before the row is added.
            _mQty_Weight = 1m;

            string input = _inputValue.Text.Trim();
            // The availability filter needs the document date, so an empty or invalid date stops
            // the action and moves focus to the date field.
            if (!_date.DoValidate() || _date.EditValue == null)
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
            }
            string goodsCode;

            // The trimmed input text is passed to the filter together with date, storage, price
            // list type and retail mode, so the browser lists available goods matching what was
            // typed.
            var muFltr = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value, _storage.Code, _priceListType, _retail, input);
            ModalBrowser browser = new ModalBrowser(muFltr, false, true)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            if (browser.Show(true))
                goodsCode = muFltr.ValueMember(browser.SelectedRowIndex);
            else
            {
                _inputValue.Text = "";
                _realText = "";
                ControlsHelper.SetFocus(_inputValue);
                return;
            }
            var material = TradeSettings.TradeCacheService.Material.GetItem(goodsCode);
            if (material == null)
            {
                ControlsHelper.SetFocus(_inputValue);
                throw new ASException(string.Format(TradeResources.MaterialNotExist, goodsCode));
            }
            MTBillSpecificationRow mtBillGridRow = AddItemToList(material, goodsCode);
            // A newly added good under FEFO has its quantity spread across parties by expiry date,
            // using the material's main unit for both unit arguments. It is optionally opened in
            // the row edit dialog straight away.
            if (mtBillGridRow.ItemType == GoodsTypesSE.Good.Value && mtBillGridRow != null && _distributByFEFO)
            {
                PO.MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == mtBillGridRow.RowID);
                DistributeQtyByExpiredDate(mtBillGridRow.RowID, //номер строки в гриде
                    _storage.Code, //код склада
                    material.MTCode, //код товара
                    material.Unit, //код ед измерения
                    mtBillGridRow.Quantity, //количество
                    material.Unit);    //ед измерения
                mtBillGridRow.IsPartySelected = true;
                if (_immediatlyEditRow)
                    EditRowWithDialog(true, true, mtBillGridRow);
            }
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                On_DiscountClick();
        }

        private void On_CalcBonusClick()
        {
            if (_calcBonus == null || !_calcBonus.IsEnabled) return;

            //для бонусных карт и расчёта бонусов устанавливаем код контрагента
            if (!string.IsNullOrWhiteSpace(_partner.Code))
            {
                var contract = TradeSettings.TradeCacheService.Partner.GetContract(_partner.Code, _contract);
                if (contract != null)
                {
                    _isPartContractWithBonus = contract.IsBonusCard;
                    // `_partContractBonusPercentOrPoint` holds either the contract's bonus percent
                    // or its points, depending on the bonus type setting.
                    if (_bonusType == BonusTypeSE.ByPercent.Value)
                        _partContractBonusPercentOrPoint = contract.Bonus;
                    else
                        _partContractBonusPercentOrPoint = contract.Point;
                }
            }

            if (_isPartContractWithBonus)     //если у контрагента есть бонусная карта
            {
                // When that setting is on, bonuses are not accrued on a sale that is already
                // partly paid with bonuses.
                if (_noCalcBonusesWhenUseBonus && (decimal)_summaPayByBonus.EditValue != 0)
                    throw new ASException(TradeResources.BonusCalcValidate);

                //если выделена хотябы одна строка
                if (CalcMTBillListRowCount(false) != 0)
                {
                    if (!_useBonusExtension)
                    {
                        //если параметр "Учитывать только проданные товары", то устанавливаем в качестве базы 0 (только проданные)
                        if (_bonusAccumulationBase == BonusAccumulationBaseSE.WithoutCondition.Value)
                            CalcBonuses();
                        //если параметр "Учитывать сумму только одной продажи", то устанавливаем в качестве базы сумму текущего чека, и если она больше суммы базы то расчитываем бонуса, иначе 0
                        else if (_bonusAccumulationBase == BonusAccumulationBaseSE.OneTimeSaleSumm.Value)
                        {
                            // For AMD the document total is compared with the threshold as it is.
                            // For other currencies it is converted first. For example, a total of
                            // 100 with rate 400 and base 1 becomes 40000.00, and that value is
                            // compared with `_bonusAccumulationBaseSumm`.
                            if (_currCode.Code == "AMD")
                            {
                                if (_summa.Value >= _bonusAccumulationBaseSumm)
                                    CalcBonuses();
                                else
                                {
                                    foreach (MTBillSpecificationRow item in _mtBillList)
                                    {
                                        item.AccumulatedBonus = 0;
                                        item.UsedBonus = 0;
                                    }
                                }
                            }
                            else
                            {
                                var exchangeRates =
                                    TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue!.Value);
                                PO.ExchangeRate.Rate = exchangeRates.Rate;
                                PO.ExchangeRate.Base = exchangeRates.Base;
                                if ((_summa.Value * PO.ExchangeRate.Rate / PO.ExchangeRate.Base).RoundAs(2) >=
                                    _bonusAccumulationBaseSumm)
                                {
                                    CalcBonuses();
                                }
                                else
                                {
                                    foreach (MTBillSpecificationRow item in _mtBillList)
                                    {
                                        item.AccumulatedBonus = 0;
                                        item.UsedBonus = 0;
                                    }
                                }
                            }
                        }
                        //если выбранный период, то 
                        else
                        {
                            // Missing period bounds default to the earliest operating date and the
                            // document date, so an open period covers all history up to this bill.
                            DateOnly period_new_start = _bonusAccumulationPeriodStart ?? SME.Common.Constants.Common.MinOPDateOnly;
                            DateOnly period_new_end = _bonusAccumulationPeriodEnd ?? _date.EditValue!.Value;

                            var partner = TradeSettings.TradeCacheService.Partner.GetItem(_partCode);
                            // If the partner is not found in the cache, the sales sum stays 0 and
                            // is still compared with the threshold. Otherwise the server total for
                            // the partner and contract is used; the current document's ISN is also
                            // passed.
                            decimal SumBonusSumResult = 0;
                            if (partner != null)
                            {
                                SumBonusSumResult = TradeSettings.CreateTradeClient().CommonServices.GetMTSaleSumByPartnerAndContract(
                                    CommonConst.SummaTypes.SumDoc,
                                    period_new_start,
                                    period_new_end,
                                    partner.Id,
                                    _contract,
                                    PO.ISN);
                            }

                            if (SumBonusSumResult >= _bonusAccumulationBaseSumm)
                                CalcBonuses(SumBonusSumResult);
                            else
                            {
                                foreach (MTBillSpecificationRow item in _mtBillList)
                                {
                                    item.AccumulatedBonus = 0;
                                    item.UsedBonus = 0;
                                }
                            }
                        }

                        var row = (MTBillSpecificationRow)_mtBillGrid.Grid.CurrentItem;
                        RowInfoChange?.Invoke(row);
                        SetBuyerInfoToPoleDisplay();
                    }
                    else
                    {
                        // With the bonus extension on, no local calculation is done; the document
                        // is instead filled into a fresh `StoreRequest` through `FillDocument`.
                        var row = new StoreRequest { };
                        FillDocument(row);
                    }
                }
            }
            else
            {
                // Without a bonus card, all row bonuses are cleared and the display is refreshed
                // before the error is raised, so the screen doesn't keep stale bonus values.
                foreach (MTBillSpecificationRow item in _mtBillList)
                {
                    item.AccumulatedBonus = 0;
                    item.UsedBonus = 0;
                }
                SetBuyerInfoToPoleDisplay();
                throw new ASException(TradeResources.ContractForCalcBonus);
            }
        }

        private void On_UseBonusClick()
        {
            if (_useBonus == null || !_useBonus.IsEnabled) return;

            var contract = TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract);
            if (contract != null)
            {
                // When the discount server connection is on, the contract must have a discount
                // card code. If the server returns no card info, the action stops without a
                // message.
                if (_connectTob2bquatavikDiscountServer)
                {
                    if (!string.IsNullOrWhiteSpace(contract.DiscountCard))
                    {
                        var cardInfo = DiscountServerService.GetCardInfo(contract.DiscountCard);
                        if (cardInfo == null)
                            return;
                    }
                    else
                        throw new ASException(string.Format(SME.Common.Resources.FieldIsEmpty, TradeResources.DiscountCardCode));
                }
                // The bonus flag and rate are refreshed here as in `On_CalcBonusClick`, so
                // `BonusUse` runs with the current contract's values.
                _isPartContractWithBonus = contract.IsBonusCard;
                if (_bonusType == BonusTypeSE.ByPercent.Value)
                    _partContractBonusPercentOrPoint = contract.Bonus;
                else
                    _partContractBonusPercentOrPoint = contract.Point;
            }

            if (_isPartContractWithBonus)
            {
                BonusUse();
            }
            else
            {
                throw new ASException(TradeResources.ContractForUseBonus);
            }
        }

        private void On_AddBonusClick()
        {
            // This action is gated by the same `_useBonus` control as spending bonuses.
            if (_useBonus == null || !_useBonus.IsEnabled) return;

            if (!string.IsNullOrWhiteSpace(_partner.Code))
            {
                var contract = TradeSettings.TradeCacheService.Partner.GetContract(_partner.Code, _contract);
                if (contract != null)
                    _isPartContractWithBonus = contract.IsBonusCard;
            }

            if (!_isPartContractWithBonus)     //если у контрагента нет бонусной карты
            {
                throw new ASException(TradeResources.ContractForCalcBonus);
            }

            PopupCalcEditExt controlBonusSum;
            // The dialog is prefilled with the change amount only when the change/pay sum is not
            // negative and nothing has been added to the bonus yet; otherwise it shows the amount
            // added earlier.
            bool setOnlyChange = _changeOrPaySum >= 0 && _sumAddBonus == 0;

            var dw = new DialogWindow(this)
            {
                Caption = TradeResources.AddToBonus,
            };
            controlBonusSum = dw.AddNumericControl("BonusSum", SME.Common.Resources.Summa, 16, 2);
            controlBonusSum.EditValue = setOnlyChange ? _summaChange.EditValue : _sumAddBonus;

            // After the receipt is printed, the amount is shown read-only and the dialog runs in
            // `DialogWindowMode.None`.
            if (_readOnlyAfterCheckPrint)
            {
                dw.Mode = DialogWindowMode.None;
                controlBonusSum.IsReadOnly = true;
            }
            // Cancelling the dialog leaves the stored added amount and the change sum untouched.
            if (!dw.ShowDialog()!.Value) return;

            // The confirmed amount is kept in `_sumAddBonus` and shown in `_addedBonus`, and the
            // change/pay sum is then recalculated from it.
            _sumAddBonus = (decimal)controlBonusSum.Value;
            _addedBonus.EditValue = _sumAddBonus;

            UpdateChangeOrPaySum();
        }

        private void On_ComplectClick()
        {
            if (_complect == null || !_complect.IsEnabled) return;

            // The kit window receives the live row list, the grid and `_maxRowID`, and adds rows
            // to the list directly; only the number of added rows comes back.
            var complectWindow = new FillComplectRowsWindow<MTBillSpecificationRow>(this, PO, _date.EditValue.Value, _storage.Code, _paramUseDiscount, _anyAutoDiscountModeIsEnabled, _usedDiscount,
                _discountPercent.Value, _maxRowID, _mtBillList, _mtBillGrid, _priceListType, _vatType, _currCode.Code);
            complectWindow.ShowDialog();

            int completeRows = complectWindow.AddedRows;

            if (completeRows == 0)
                return;

            // `_maxRowID` is advanced by the number of added rows, so later rows don't reuse the
            // row IDs the kit window assigned.
            _maxRowID += completeRows;

            if (_distributByFEFO)
            {
                // The new rows are taken as the last `completeRows` items of the list. For
                // example, with 5 rows after adding 2, indexes 4 and 3 are distributed by expiry
                // date.
                for (int i = 0; i <= completeRows - 1; i++)
                {
                    MTBillSpecificationRow newRow = _mtBillList[_mtBillList.Count - 1 - i];
                    DistributeQtyByExpiredDate(newRow.RowID, _storage.Code, newRow.ItemCode, newRow.UnitCode, newRow.Quantity, "");
                    newRow.IsPartySelected = true;
                }
            }
            if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                On_DiscountClick();

            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();
            // Marking status is refreshed for every row, not just the added ones, and row info is
            // then raised for the last row in the list.
            foreach (MTBillSpecificationRow item in _mtBillList)
            {
                ChangeMarkingStatus(item);
            }

            RowInfoChange?.Invoke(_mtBillList[_mtBillList.Count - 1]);
        }

        private void On_DiscountClick()
        {
            if (_discount == null || !_discount.IsEnabled) return;

            // With no rows counted, no discount is calculated and only the previous discount log
            // is cleared.
            if (CalcMTBillListRowCount(false) != 0)
            {
                if (!_useDiscountExtension)
                {
                    bool needCalc = true;
                    // When no automatic discount mode is enabled, the user must confirm before
                    // discounts are recalculated.
                    if (!_anyAutoDiscountModeIsEnabled)
                    {
                        needCalc = MessageBox.Show(TradeResources.ComfirmDiscountCalc, Settings.ProgramName,
                            MessageBoxButton.YesNo, MessageBoxImage.Question,
                            MessageBoxResult.Yes) == MessageBoxResult.Yes;
                    }

                    if (needCalc)
                    {
                        // For AMD the rate and base are fixed at 1, so amounts pass to the
                        // calculator unconverted. Other currencies need a valid date to fetch that
                        // day's rate.
                        if (_currCode.Code == "AMD")
                        {
                            PO.ExchangeRate.Rate = 1M;
                            PO.ExchangeRate.Base = 1M;
                        }
                        else
                        {
                            if (!_date.DoValidate() || _date.EditValue == null)
                            {
                                ControlsHelper.SetFocus(_date);
                                throw new ASException(QuataVik.SME.Common.Resources.ValidateEmptyDate);
                            }

                            var exchangeRates = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(
                                _currCode.Code,
                                _date.EditValue.Value);

                            PO.ExchangeRate.Rate = exchangeRates.Rate;
                            PO.ExchangeRate.Base = exchangeRates.Base;
                        }
                        AutoCalculateDiscount();
                        // The window's log is cleared before being refilled from
                        // `PO.DiscountLogsList`, so repeated calculations don't pile up duplicate
                        // entries.
                        _discountLogsList.Clear();
                        foreach (QuataVik.SME.Trade.Common.CustomTypes.DiscountLogRow arow in PO.DiscountLogsList)
                        {
                            _discountLogsList.Add(arow);
                        }
                        // Totals and the change/pay sum are recalculated after discounts, so they
                        // reflect the new row amounts.
                        CalcSummAndSummVAT();
                        UpdateChangeOrPaySum();

                        var row = (MTBillSpecificationRow)_mtBillGrid.Grid.CurrentItem;
                        RowInfoChange?.Invoke(row);
                    }
                }
                else
                {
                    var row = new StoreRequest { };
                    FillDocument(row);
                }
            }
            else
                _discountLogsList.Clear();
        }

        #endregion

        #region Другие методы

        private void AutoCalculateDiscount()
        {
            // Gift rows are removed before each calculation, iterating from the end so that
            // removing an item doesn't shift indexes still to be visited.
            for (int i = _mtBillList.Count - 1; i >= 0; i--)
            {
                if (_mtBillList[i].IsGift)
                    _mtBillList.RemoveAt(i);
            }

            _discountsCalculator.DocInfo = new DocumentInfo()
            {
                DocDate = _date.EditValue.Value,
                PartnerCode = _partner.Code,
                PartnerContract = _contract,
                CurrBase = PO.ExchangeRate.Base,
                CurrRate = PO.ExchangeRate.Rate,
                CurrCode = _currCode.Code,
                TotalAmount = (CalcBeginSumm() * PO.ExchangeRate.Rate / PO.ExchangeRate.Base).RoundAs(2),
                VATType = _vatType,
                PriceType = _priceListType,
                Storage = _storage.Code,
                Cash = _cashDesk.Code,
                SaleConsultant = _salesConsultant.Code,
                PriceListTypeRoundDgr = _priceListTypeRoundDgr,
                Rows = _mtBillList,
                Comment = _comment.Text
            };

            _discountsCalculator.InitializeAndCalculate();

            // If the calculator produces no log, `PO` keeps its previous discount log, and that is
            // what `On_DiscountClick` then copies into the window's list.
            if (_discountsCalculator.Log != null)
                PO.DiscountLogsList = _discountsCalculator.Log;
        }
        #endregion
    }
}
