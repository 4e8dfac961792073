/*
 * Builds a customer return document from a base sale document and keeps its grid rows and totals
 * consistent. CreateBasedOnDoc copies the header, the payment split and the base fiscal check
 * data. LoadMTList then rebuilds _mtBillReturnList from the base rows, item entry is locked, and
 * CalcSummAndSummVAT and UpdateChangeOrPaySum refresh the totals.
 * CalculateGridRowSummaAndDiscountSumma prices a single row, and UnitChanged re-prices a row
 * before calling it. Scanner and card-reader input is ignored once _readOnlyAfterCheckPrint is
 * set, while key presses are routed to quantity changes or HotKeyRedirector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuataVik.SME.Client;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DocumentHelpers = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        #region Methods

        /// <summary>
        /// Fills the window from BaseDocument. When baseAlreadySelected is true, all base rows are
        /// loaded. Otherwise, if the grid already has rows and their count differs from the base,
        /// only base rows matching those rows by ItemID are kept.
        /// </summary>
        private void CreateBasedOnDoc(bool baseAlreadySelected)
        {
            _comment.EditValue = BaseDocument.Comment;
            _currCode.Code = BaseDocument.CurrCode;
            _partner.Code = BaseDocument.PartnerContractGroup.PartnerCode;
            _partCode = BaseDocument.PartnerContractGroup.PartnerCode;
            _contract = BaseDocument.PartnerContractGroup.ContractCode;
            // If no contract is found, _isPartContractWithBonus and _contractCurrency keep
            // whatever values they already had.
            PartnerCacheRow.ContractRow contract = TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract);
            if (contract != null)
            {
                _isPartContractWithBonus = contract.IsBonusCard;
                _contractCurrency = contract.CurrCode;
            }
            _summa.EditValue = BaseDocument.Summ;
            // Only an MTBill base carries the payment breakdown, check numbers and rows. For any
            // other base type, only the header fields and the total are copied.
            if (BaseDocument.POType == DocumentTypeSE.MTBill.Value)
            {
                MTBill mtb = (MTBill)BaseDocument;
                _summaPlCard.Value = mtb.SummaPlCard.Value;
                // The cash part is net of the change given and the bonus added. For example, cash
                // 10000, change 1500 and added bonus 500 gives 8000 to return in cash.
                _summaCash.Value = (mtb.SummaCash.Value - mtb.SummaChange.Value) - mtb.SumAddedBonus.Value;
                _summaPrePayment.Value = mtb.SummaPrePayment.Value;
                _summaCredit.Value = mtb.SummaCredit.Value;
                _summaPayByBonus.Value = mtb.SummaPayByBonus.Value;
                // Each payment field is hidden when its amount is zero, so the form shows only the
                // methods actually used in the base sale.
                if (_summaPlCard.Value == 0)
                    ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Collapsed;
                else
                    ((LayoutItemWithRequired)_summaPlCard.Parent).Visibility = Visibility.Visible;
                if (_summaPrePayment.Value == 0)
                    ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Collapsed;
                else
                {
                    ((LayoutItemWithRequired)_summaPrePayment.Parent).Visibility = Visibility.Visible;
                    // The prepayment partner and contract are captured only when a prepayment
                    // exists; otherwise the earlier values stay.
                    _prepaymentPartnerCode = mtb.PrepaymentGroup.PartnerCode;
                    _prepaymentContractCode = mtb.PrepaymentGroup.ContractCode;
                }
                if (_summaPayByBonus.Value == 0)
                    ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
                else
                    ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Visible;
                if (_summaCredit.Value == 0)
                    ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Collapsed;
                else
                    ((LayoutItemWithRequired)_summaCredit.Parent).Visibility = Visibility.Visible;

                // These keep the base check numbers and the original payment amounts. Unlike
                // _summaCash above, _baseECRSummCash takes the gross SummaCash, without deducting
                // change or bonus.
                _baseECRCheckNum = mtb.ECRCheckNum;
                _basePrePaymentECRCheckNum = mtb.PrePaymentECRCheckNum;
                _baseECRSummPLCard = mtb.SummaPlCard.Value;
                _baseECRSummCash = mtb.SummaCash.Value;
                _baseECRSummPrePayment = mtb.SummaPrePayment.Value;
                _baseECRSummCredit = mtb.SummaCredit.Value;
                _nonCashPaymentMethod = mtb.NonCashPaymentMethod;
                PO.BankAcquiring.PartnerCode = mtb.BankAcquiring.PartnerCode;
                PO.BankAcquiring.ContractCode = mtb.BankAcquiring.ContractCode;
                PO.POSTerminalType = mtb.POSTerminalType;
                _vatType = mtb.VATType;
                // Collects the base rows kept for the filtered reload below.
                List<MTInvoiceBase.MTInvoiceSpecificationRow> mtbs = new ();
                if (baseAlreadySelected)
                    LoadMTList(mtb.MTList);
                else if (_mtBillReturnList.Count != 0 && mtb.MTList.Count != _mtBillReturnList.Count)
                {
                    // For each row already in the grid, the first base row with the same ItemID is
                    // taken, and rows without a match are dropped. ChangeMarkingStatus runs on the
                    // old row before LoadMTList replaces the whole list.
                    foreach (var matInvoice in _mtBillReturnList)
                    {
                        var r = mtb.MTList.FirstOrDefault(r => r.ItemID == matInvoice.ItemID);
                        if (r != null)
                        {
                            mtbs.Add(r);
                        }
                        ChangeMarkingStatus(matInvoice);
                    }
                    LoadMTList(mtbs);
                }
                else
                    LoadMTList(mtb.MTList);
                // The sales consultant and the rounding sum are copied only for an MTBill base.
                _salesConsultant.Code = mtb.SalesConsultant;
                _sumFromRound = mtb.SumFromRound;
            }
            // Runs after the payment fields are set, because the change or amount to return
            // depends on them.
            UpdateChangeOrPaySum();
            ((GridColumn)_mtBillReturnGrid.Grid.Columns["ItemCode"]).ReadOnly = true;
            ((GridColumn)_mtBillReturnGrid.Grid.Columns["ItemName"]).ReadOnly = true;
            ((GridColumn)_mtBillReturnGrid.Grid.Columns["UnitCode"]).ReadOnly = true;
            ((GridColumn)_mtBillReturnGrid.Grid.Columns["BarCode"]).ReadOnly = true;
            // Adding, duplicating and every item-entry control are switched off, so the return can
            // contain only rows taken from the base document.
            _mtBillReturnGrid.AllowAdd = false;
            _mtBillReturnGrid.AllowDuplicate = false;
            _codeEnter.IsEnabled = false;
            _barCodeEnter.IsEnabled = false;
            _mtListLikeName.IsEnabled = false;
            _increase.IsEnabled = false;
            _qtyEnter.IsEnabled = false;
            // The customer pole display is updated only when at least one row was loaded.
            if (_mtBillReturnList.Count > 0)
            {
                SetTotalInfoToPoleDisplay();
                SetRowCountInfoToPoleDisplay(_mtBillReturnList.Count);
            }
            // Totals are recalculated after the rows are in place, then the grid is refreshed to
            // show them.
            CalcSummAndSummVAT();
            _mtBillReturnGrid.Grid.RefreshData();
        }

        /// <summary>
        /// Replaces the grid contents with the non-deleted rows of mtList and keeps a reference to
        /// mtList in _baseDocList. _maxRowID ends as the count of loaded rows, while each row keeps
        /// its own RowID from the base.
        /// </summary>
        private void LoadMTList(List<MTInvoiceBase.MTInvoiceSpecificationRow> mtList)
        {
            _baseDocList = mtList;
            _mtBillReturnList.Clear();
            _maxRowID = 0;
            foreach (MTInvoiceBase.MTInvoiceSpecificationRow tradeSpecificationRow in mtList)
            {
                if (!tradeSpecificationRow.IsDeleted)
                {
                    // BeginPrice is filled from the base row's Price, so discounts recomputed
                    // later start from the price charged in the base row.
                    MTRetFromCustSpecificationRow mtbGridRow = new (this)
                    {
                        IsDeleted = false, ItemType = tradeSpecificationRow.ItemType,
                        ItemID = tradeSpecificationRow.ItemID, ItemCode = tradeSpecificationRow.ItemCode,
                        BarCode = tradeSpecificationRow.BarCode, ItemName = tradeSpecificationRow.ItemName,
                        FullName = tradeSpecificationRow.FullName, UnitCode = tradeSpecificationRow.UnitCode,
                        UnitBrief = tradeSpecificationRow.UnitBrief, Quantity = tradeSpecificationRow.Quantity,
                        Discount = tradeSpecificationRow.Discount, BeginSumma = tradeSpecificationRow.BeginSumma,
                        BeginPrice = tradeSpecificationRow.Price, DiscountPrice = tradeSpecificationRow.DiscountPrice,
                        Price = tradeSpecificationRow.Price, Summa = tradeSpecificationRow.Summa,
                        DiscountSumma = tradeSpecificationRow.DiscountSumma, UsedBonus = tradeSpecificationRow.UsedBonus,
                        AccumulatedBonus = tradeSpecificationRow.AccumulatedBonus, VAT = tradeSpecificationRow.VAT.Value,
                        RowDescription = tradeSpecificationRow.RowDescription, RowID = tradeSpecificationRow.RowID
                    };
                    // Only goods carry a storage; services and other item types get an empty
                    // string.
                    mtbGridRow.Storage = mtbGridRow.ItemType == GoodsTypesSE.Good.Value
                        ? tradeSpecificationRow.Storage
                        : "";
                    // _storedBonus is only ever set to true here, never reset, so one row with a
                    // bonus marks the whole load.
                    if (mtbGridRow.UsedBonus != 0 || mtbGridRow.AccumulatedBonus != 0)
                        _storedBonus = true;

                    // For an MTBill base, a goods row's storage is overridden by the window's
                    // storage, or else by the default storage parameter. If neither is set, the
                    // row keeps the base row's storage.
                    if (BaseDocument.POType == DocumentTypeSE.MTBill.Value)
                    {
                        if (mtbGridRow.ItemType == GoodsTypesSE.Good.Value)
                        {
                            if (!String.IsNullOrEmpty(_storage.Code))
                                mtbGridRow.Storage = _storage.Code;
                            else if (!String.IsNullOrEmpty(Settings.ParametersService.DefaultStorage()))
                                mtbGridRow.Storage = Settings.ParametersService.DefaultStorage();
                        }
                    }
                    // Marking status is updated for each row before it is added to the list.
                    ChangeMarkingStatus(mtbGridRow);
                    _mtBillReturnList.Add(mtbGridRow);
                    _maxRowID++;
                }
            }
        }

        /// <summary>
        /// Totals used and accumulated bonuses over non-deleted rows using absolute values, so
        /// negative return amounts still add up as positive. For example, UsedBonus -200 and 300
        /// give 500. It then shows the pay-by-bonus field only when that total is non-zero.
        /// </summary>
        private void CalcAccoumulatedAndUsedBonuses()
        {
            _usedBonus = 0;
            _accumulatedBonus = 0;
            foreach (MTRetFromCustSpecificationRow mtbRow in _mtBillReturnList)
            {
                if (mtbRow.IsDeleted)
                    continue;
                _usedBonus += Math.Abs(mtbRow.UsedBonus);
                _accumulatedBonus += Math.Abs(mtbRow.AccumulatedBonus);
            }
            _summaPayByBonus.Value = _usedBonus;
            if (_summaPayByBonus.Value != 0)
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Visible;
            else
                ((LayoutItemWithRequired)_summaPayByBonus.Parent).Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets a row's DiscountPrice, Summa and DiscountSumma. Passing calcDiscountPrice as false
        /// keeps the current DiscountPrice and only recomputes the sums from it.
        /// </summary>
        private void CalculateGridRowSummaAndDiscountSumma(MTRetFromCustSpecificationRow mtBillReturnGridRow,
            bool calcDiscountPrice = true)
        {
            if (_mDiscountUse)
            {
                if (calcDiscountPrice)
                {
                    // With a price-list rounding rule, the discounted price is rounded by that
                    // rule; without one, it is rounded to 2 decimals.
                    if (!String.IsNullOrWhiteSpace(_priceListTypeRoundDgr))
                    {
                        mtBillReturnGridRow.DiscountPrice = QuataVik.SME.Trade.Common.Methods.RoundPrice(mtBillReturnGridRow.BeginPrice *
                            (100 - mtBillReturnGridRow.Discount) / 100, _priceListTypeRoundDgr, true);
                    }
                    else
                    {
                        mtBillReturnGridRow.DiscountPrice =
                            (mtBillReturnGridRow.BeginPrice * (100 - mtBillReturnGridRow.Discount) / 100).RoundAs(2);
                    }

                }
                // For example, BeginPrice 1000, Discount 15 and Quantity 3 give DiscountPrice 850,
                // Summa 2550 and DiscountSumma 3000 - 2550 = 450.
                mtBillReturnGridRow.Summa = (mtBillReturnGridRow.Quantity * mtBillReturnGridRow.DiscountPrice).RoundAs(2);
                mtBillReturnGridRow.DiscountSumma =
                    (mtBillReturnGridRow.Quantity * mtBillReturnGridRow.BeginPrice - mtBillReturnGridRow.Summa).RoundAs(2);
            }
            else
            {
                // With discounts off, Summa is Quantity × BeginPrice and no discount amount is
                // recorded.
                mtBillReturnGridRow.DiscountPrice = mtBillReturnGridRow.Price;
                mtBillReturnGridRow.Summa = (mtBillReturnGridRow.Quantity * mtBillReturnGridRow.BeginPrice).RoundAs(2);
                mtBillReturnGridRow.DiscountSumma = 0;
            }
        }

        /// <summary>
        /// Recalculates the document totals and the change field, then sets PO.SummNCC, the total
        /// in national currency.
        /// </summary>
        private void CalculateDocumentSumma()
        {
            CalcSummAndSummVAT();
            UpdateChangeOrPaySum();

            // An AMD document copies the total as it is. Any other currency fetches the exchange
            // rate for the document date through a client call each time and converts the total
            // with 2 decimals. This requires _date to hold a value.
            if (_currCode.Code == "AMD")
                PO.SummNCC = _summa.Value;
            else
            {
                ExchangeRate er = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code, _date.EditValue.Value);
                PO.SummNCC = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_summa.Value, er, true, 2);
            }


        }

        /// <summary>
        /// change is the amount paid minus the document total, and the field shows its absolute
        /// value. Zero or negative is labelled ForReturn in red; positive is labelled GetChange in
        /// the cash field's colour. For example, 8000 paid against a 10000 total shows 2000 as
        /// ForReturn.
        /// </summary>
        private void UpdateChangeOrPaySum()
        {
            decimal change = PaidSum() - _summa.Value;
            _summaChange.EditValue = Math.Abs(change);
            if (change <= 0)
            {
                ((LayoutItemWithRequired)_summaChange.Parent).Label = QuataVik.SME.Trade.Common.Resources.ForReturn;
                ((LayoutItemWithRequired)_summaChange.Parent).Foreground = (Brush)new BrushConverter().ConvertFrom("#dd0326");
                _summaChange.Foreground = (Brush)new BrushConverter().ConvertFrom("#dd0326");
            }
            else
            {
                ((LayoutItemWithRequired)_summaChange.Parent).Label = QuataVik.SME.Trade.Common.Resources.GetChange;
                ((LayoutItemWithRequired)_summaChange.Parent).Foreground = _summaCash.Foreground;
                _summaChange.Foreground = _summaCash.Foreground;
            }
        }

        /// <summary>
        /// Re-prices a row after its unit changes from unitCodeOld to unitCodeNew. If the new unit
        /// is not in the cache, only the unit brief and barcode are cleared and the price is left
        /// as it was.
        /// </summary>
        private void UnitChanged(string unitCodeNew, string unitCodeOld, MTRetFromCustSpecificationRow mtBillReturnGridRow)
        {
            QntUnitCacheRow unit = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCodeNew);
            if (unit != null)
            {
                mtBillReturnGridRow.UnitBrief = unit.Brief;

                MaterialCacheRow mc = TradeSettings.TradeCacheService.Material.GetItem(mtBillReturnGridRow.ItemCode);
                MaterialCacheRow.QntUnitRow unitNew =
                    TradeSettings.TradeCacheService.Material.GetQntUnit(mtBillReturnGridRow.ItemID, unit.Code);
                MaterialCacheRow.BarCodeRow barCode =
                    TradeSettings.TradeCacheService.Material.GetBarCode(mtBillReturnGridRow.ItemID, unit.Code);
                // The barcode is the one registered for this item in the new unit, or empty if
                // there is none.
                mtBillReturnGridRow.BarCode = barCode == null ? "" : barCode.BarCode;

                // Non-retail windows and services are re-priced from the price list or by unit
                // coefficients. Retail goods are converted with GetPriceForUnit in the else
                // branch.
                if (!_retail || mc.Type == GoodsTypesSE.Service.Value)
                {
                    if (!String.IsNullOrWhiteSpace(_priceListType))
                    {
                        // The price is looked up in the price list for the new unit, VAT type,
                        // document date and currency.
                        decimal price = QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetPriceForGivenPriceListAndVATType(
                            _priceListType,
                            _vatType,
                            mtBillReturnGridRow.ItemID,
                            unit.Code,
                            _date.EditValue.Value,
                            _currCode.Code
                        );
                        // A zero list price falls back to converting the row's current price from
                        // the old unit to the new one.
                        if (price == 0)
                        {
                            price = QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew, mtBillReturnGridRow.Price, mtBillReturnGridRow.ItemCode);
                        }
                        mtBillReturnGridRow.Price = QuataVik.SME.Trade.Common.Methods.RoundPrice(price, _priceListTypeRoundDgr, true);
                    }
                    else
                    {
                        MaterialCacheRow.QntUnitRow unitOld =
                            TradeSettings.TradeCacheService.Material.GetQntUnit(mtBillReturnGridRow.ItemID,
                                unitCodeOld);
                        // Without a price list, the price is rescaled by unit coefficients, but
                        // only when both the new unit's barcode and the old unit exist. For
                        // example, 1200 for a unit of coefficient 12 becomes 100 for a unit of
                        // coefficient 1.
                        if (barCode != null && unitOld != null)
                        {
                            mtBillReturnGridRow.Price =
                                ((mtBillReturnGridRow.Price / unitOld.Coef) * unitNew.Coef).RoundAs(2);
                            mtBillReturnGridRow.Price =
                                QuataVik.SME.Trade.Common.Methods.RoundPrice(mtBillReturnGridRow.Price, _priceListTypeRoundDgr, true);
                        }
                    }
                    // false keeps the existing DiscountPrice, so only Summa and DiscountSumma are
                    // recomputed after the price change.
                    CalculateGridRowSummaAndDiscountSumma(mtBillReturnGridRow, false);
                }
                else
                {
                    mtBillReturnGridRow.Price = QuataVik.SME.Trade.UI.Helpers.PriceHelper.GetPriceForUnit(unitCodeOld, unitCodeNew,
                        mtBillReturnGridRow.Price, mtBillReturnGridRow.ItemCode);
                    // Both branches make the same call with false, so the price-list setting makes
                    // no difference here.
                    if (!String.IsNullOrWhiteSpace(_priceListType))
                        CalculateGridRowSummaAndDiscountSumma(mtBillReturnGridRow, false);
                    else
                        CalculateGridRowSummaAndDiscountSumma(mtBillReturnGridRow, false);
                }
            }
            else
            {
                mtBillReturnGridRow.UnitBrief = "";
                mtBillReturnGridRow.BarCode = "";
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Puts scanned data into the input box and runs the barcode entry handler, exactly as if
        /// the user had typed it; this is skipped once _readOnlyAfterCheckPrint is set.
        /// </summary>
        public override void OnScanner(string scannerData)
        {
            if (!_readOnlyAfterCheckPrint)
            {
                _inputValue.Text = scannerData;
                On_BarCodeEnterClick();
            }
        }

        /// <summary>
        /// Empty data is ignored, and so is input once _readOnlyAfterCheckPrint is set. A valid
        /// card's number is looked up as a barcode to find a partner, contract and employee, which
        /// are then filled into the form.
        /// </summary>
        public override void OnMagneticCardReader(string mcrData)
        {
            if (!String.IsNullOrWhiteSpace(mcrData) && !_readOnlyAfterCheckPrint)
                if (MCRInfo.GetInstance().IsValidCard(mcrData))
                {
                    PartnerCacheRow partner;
                    PartnerCacheRow.ContractRow partnerContract;
                    EmployeeCacheRow employee;
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(
                        MCRInfo.GetInstance().GetCardNumber(mcrData), out partner, out partnerContract, out employee);
                    FillPartnerEmployeeData(partner, partnerContract, employee);
                }
        }

        /// <summary>
        /// Keys are not intercepted while focus is in the comment or the document number, so typing
        /// + or - there still works. Modifiers are compared exactly, so a combination such as
        /// Ctrl+Shift+F2 matches no branch.
        /// </summary>
        private void DocumentWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (_comment.IsKeyboardFocusWithin || _docNum.IsKeyboardFocusWithin)
                return;
            // The numpad Add key with no modifiers increases the current row's quantity; setting
            // e.Handled stops further processing of the key.
            if (e.Key == System.Windows.Input.Key.Add && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.None)
            {
                OnPlus();
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.Subtract && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.None)
            {
                OnMinus();
                e.Handled = true;

            }
            else if (e.Key == System.Windows.Input.Key.F2 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                // Each Ctrl or Shift combination is passed to HotKeyRedirector as a text key name
                // and then marked handled.
                HotKeyRedirector("Ctrl+F2");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F3 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+F3");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F5 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+F5");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D2 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+2");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D3 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+3");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D4 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+4");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D5 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+5");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D6 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+6");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D7 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+7");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D8 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+8");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.D9 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                HotKeyRedirector("Ctrl+9");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F2 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                HotKeyRedirector("Shift+F2");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F3 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                HotKeyRedirector("Shift+F3");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F5 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                HotKeyRedirector("Shift+F5");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F6 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                HotKeyRedirector("Shift+F6");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F7 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                HotKeyRedirector("Shift+F7");
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.F11 && System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
            {
                HotKeyRedirector("Shift+F11");
                e.Handled = true;
            }
        }

        /// <summary>
        /// OnPlus and OnMinus forward to IncreaseDecreaseRowQty with true for an increase and false
        /// for a decrease.
        /// </summary>
        private void OnPlus()
        {
            IncreaseDecreaseRowQty(true);
        }

        private void OnMinus()
        {
            IncreaseDecreaseRowQty(false);
        }


        #endregion

    }
}
