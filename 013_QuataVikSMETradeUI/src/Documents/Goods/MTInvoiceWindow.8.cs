/*
 * Handles the invoice window's price-list, VAT-type, discount, filtered-search and stock-check
 * actions, each of which rewrites rows of the shared _invoicesList and then the header totals. A
 * price-list change reprices every row through UpdateMTInvoicePrices, converts prices between VAT
 * types through VATTypeValidate and reapplies discounts. Rows added from the filtered search, and
 * variances merged from the quantity check, go through the same finishing steps. Those handlers
 * finish by running On_DiscountClick when automatic discounts are on, then CalcSummAndSummVAT and
 * a grid refresh, so totals come from rows whose prices are already settled. The rounding degree
 * cached in _priceListTypeRoundDgr feeds every RoundPrice call here.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using Resources = QuataVik.SME.Trade.Common.Resources;
using SmartEnums = QuataVik.SME.Core.UI.SmartEnums;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using PriceHelper = QuataVik.SME.Trade.UI.Helpers.PriceHelper;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTInvoiceWindow : MTInvoiceBaseWindow<Common.Models.Documents.MTInvoice>
    {
        #region Specification|Filter

        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            var doUpdateMTInvoicePrices = false;
            var vatTypeNewValue = "";
            // The rounding degree is reloaded on every price-list change, before any question is
            // asked, so later RoundPrice calls use the new list's precision even if the user
            // declines the repricing.
            _priceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType.Code);

            // Repricing is only offered when confirmation is enabled and the new code is non-blank
            // and passes validation; otherwise only the row-info callback at the end runs.
            if (_isAskQuestionConfirmSummChange && !string.IsNullOrWhiteSpace(_priceListType.Code) && _priceListType.DoValidate())
            {
                // A non-zero total means rows already carry amounts, so the user must confirm; the
                // dialog defaults to No. With a zero total, repricing proceeds silently.
                if (_totalSumma.Value != 0)
                {
                    if (MessageBox.Show(TradeResources.ValidateChangePrices, Settings.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No)
                       == MessageBoxResult.Yes)
                    {
                        doUpdateMTInvoicePrices = true;
                    }
                }
                else
                {
                    doUpdateMTInvoicePrices = true;

                    // The price list's VAT type is copied into the header only when the lookup
                    // reports success, so the comparison below then finds no difference and skips
                    // the VAT conversion.
                    if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string VATType, out string sellingCurrency))
                    {
                        _vatType.Code = VATType;
                    }
                }
            }

            if (doUpdateMTInvoicePrices)
            {
                // A document date is required because both the price lookup and the exchange-rate
                // lookup in UpdateMTInvoicePrices are keyed by it. The exception is not caught in
                // this handler.
                if (!_date.DoValidate())
                {
                    ControlsHelper.SetFocus(_date);
                    throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                }

                UpdateMTInvoicePrices(_date.EditValue.Value, _priceListType.Code, _currExChngRate.Rate, _currExChngRate.Base);

                PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string vat_type, out string selling_currency);
                vatTypeNewValue = vat_type;

                // The price list's VAT type is passed first and the header's current code second,
                // which is the order VATTypeValidate uses for its switch and branch tests.
                if (vatTypeNewValue != _vatType.Code)
                {
                    VATTypeValidate(vat_type, _vatType.Code);
                }

                // With a discount price list, each row gets its own discount price and totals;
                // otherwise the header discount percent is spread over all rows by
                // CalculateDiscount.
                if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
                {
                    for (int i = 0; i < _invoicesList.Count; i++)
                    {
                        var row = _invoicesList[i];
                        CalculateGridRowDiscountPrice(ref row);
                        CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                    }
                }
                else
                {
                    CalculateDiscount(_invoicesList, Convert.ToDecimal(_discountPercent.Value), false, true, _vatType.Code);
                }
                
                // Automatic discount calculation runs after prices and VAT are settled, because it
                // reads row prices and the document total.
                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }

                CalcSummAndSummVAT();
                _invoiceGrid.Grid.RefreshData();
            }
            // Runs whether or not prices changed, so the row-info display follows the grid's
            // current item. It receives null when no row is current.
            _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// Rewrites Price on every row from the given price list at docDate, converting from the
        /// list's selling currency into the document currency given by currRate and currBase. An
        /// empty list returns without any lookup.
        /// </summary>
        private void UpdateMTInvoicePrices(DateOnly docDate, string priceListType, decimal currRate, decimal currBase)
        {
            var rate = new ExchangeRate();
            var currentCurrencyRate = new ExchangeRate() { Rate = currRate, Base = currBase };
            var VATType = "";
            var sellingCurrency = "";

            if (_invoicesList.Any())
            {
                PriceHelper.GetPriceListRowVATType(priceListType, out VATType, out sellingCurrency);

                // A separate rate for the selling currency is fetched only for a foreign selling
                // currency. For "AMD" the rate stays a default ExchangeRate and is never read.
                if (sellingCurrency != "AMD")
                {
                    rate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(sellingCurrency, docDate);
                }

                PricesDataProvider.DataRow priceRow;

                foreach (var row in _invoicesList)
                {
                    // One price lookup per row, keyed by item, unit and date; the returned row is
                    // used without a null check.
                    priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(priceListType, row.ItemID, row.UnitCode, docDate);

                    // Same currency as the document: the list price is taken as is, then rounded
                    // to the price list's degree.
                    if (sellingCurrency == _currCode.Code)
                    {
                        row.Price = priceRow.Price;
                        row.Price = Trade.Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);
                    }
                    else if (sellingCurrency == "AMD")
                    {
                        // The list price is in "AMD", so it is converted with the document's own
                        // rate through GetSumCurr.
                        row.Price = Trade.Common.Helpers.PriceHelper.GetSumCurr(priceRow.Price, currentCurrencyRate, true);
                    }
                    else
                    {
                        // Cross-currency: the price goes into "AMD" with the selling rate, then
                        // into the document currency with the document rate. Example: price 10,
                        // selling rate 500/1, document rate 400/1 gives 10 × 500 / 1 / 400 × 1 =
                        // 12.5, rounded to 12.50.
                        row.Price = (priceRow.Price * rate.Rate / rate.Base / currRate * currBase).RoundAs(2);
                    }
                }
            }
        }

        /// <summary>
        /// Converts row prices and header totals when the VAT type changes. The first argument is
        /// the VAT type switched on and the second the one tested in each branch, as
        /// PriceListType_EditValueChanged passes them. Pairs not handled below leave rows and
        /// totals untouched.
        /// </summary>
        private void VATTypeValidate(string vatTypeOldValue, string vatTypeNewValue)
        {
            decimal vatAmount = 0;
            decimal totalAmount = 0;
            // Cleared while _vatSumma and _totalSumma are rewritten below, and set back only after
            // the part sums are recalculated.
            _validateTotalSumm = false;

            if (_invoicesList.Count > 0)
            {
                switch (vatTypeNewValue)
                {
                    case "1":
                        {
                            // For these second-argument codes, row prices are left as they are;
                            // VAT is computed on each row's Summa and added on top of the summed
                            // rows for the total.
                            if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    vatAmount += PriceHelper.CalcVATAmountByType(row.Summa, "1", (bool)row.VAT);
                                    totalAmount += row.Summa;
                                }
                            }
                            else
                            {
                                foreach (var row in _invoicesList)
                                {
                                    if ((bool)row.VAT)
                                    {
                                        // VAT is taken out of the price using the second
                                        // argument's code, re-rounded, and the discount price and
                                        // row sum are rebuilt from it. Example: price 200,
                                        // discount 15 gives a discount price of 200 × (1 − 0.15) =
                                        // 170.00.
                                        row.Price -= PriceHelper.CalcVATAmountByType(row.Price, vatTypeOldValue, (bool)row.VAT);
                                        row.Price = Trade.Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);

                                        row.DiscountPrice = (row.Price * (1 - (row.Discount / 100))).RoundAs(2);
                                        row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                                        vatAmount += PriceHelper.CalcVATAmountByType(row.Summa, "1", (bool)row.VAT);
                                    }
                                    // Rows with VAT false keep their price, but their Summa still
                                    // counts toward the total.
                                    totalAmount += row.Summa;
                                }
                            }
                            _vatSumma.EditValue = vatAmount;
                            // Under code "1" the total shown is net sum plus VAT.
                            _totalSumma.EditValue = totalAmount + vatAmount;
                            break;
                        }
                    case "2":
                        {
                            // VAT is accumulated from Summa before the row is repriced, so
                            // vatAmount reflects the old row sums. The price then gets VAT added
                            // on top, and the total is the sum of the new row sums with no
                            // separate VAT added.
                            if (vatTypeOldValue == "3" || vatTypeOldValue == "4")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    if ((bool)row.VAT)
                                    {
                                        vatAmount += PriceHelper.CalcVATAmountByType(row.Summa, "1", (bool)row.VAT);
                                        row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", (bool)row.VAT);
                                        row.Price = Trade.Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);

                                        row.DiscountPrice = (row.Price * (1 - (row.Discount / 100))).RoundAs(2);
                                        row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                                    }

                                    totalAmount += row.Summa;
                                }

                                _vatSumma.EditValue = vatAmount;
                                _totalSumma.EditValue = totalAmount;
                            }
                            else if (vatTypeOldValue == "1")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    if ((bool)row.VAT)
                                    {
                                        vatAmount += PriceHelper.CalcVATAmountByType(row.Summa, "1", (bool)row.VAT);
                                        row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", (bool)row.VAT);
                                        row.Price = Trade.Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);

                                        row.DiscountPrice = (row.Price * (1 - (row.Discount / 100))).RoundAs(2);
                                        row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                                    }

                                    totalAmount += row.Summa;
                                }

                                _vatSumma.EditValue = vatAmount;
                                _totalSumma.EditValue = totalAmount;
                            }
                            break;
                        }
                    case "3":
                    case "4":
                        {
                            // Removing VAT here uses the second argument's code for
                            // CalcVATAmountByType. The header VAT becomes zero and the total is
                            // the plain sum of rows.
                            if (vatTypeOldValue == "2")
                            {
                                foreach (var row in _invoicesList)
                                {
                                    if ((bool)row.VAT)
                                    {
                                        row.Price -= PriceHelper.CalcVATAmountByType(row.Price, vatTypeOldValue, (bool)row.VAT);
                                        row.Price = Trade.Common.Methods.RoundPrice(row.Price, _priceListTypeRoundDgr, true);

                                        row.DiscountPrice = (row.Price * (1 - (row.Discount / 100))).RoundAs(2);
                                        row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                                    }
                                    totalAmount += row.Summa;
                                }

                                _vatSumma.EditValue = decimal.Zero;
                                _totalSumma.EditValue = totalAmount;
                            }
                            else if (vatTypeOldValue == "1")
                            {
                                // Prices are left as they are; only the total is rebuilt from the
                                // existing row sums and VAT is zeroed.
                                foreach (var row in _invoicesList)
                                {
                                    totalAmount += row.Summa;
                                }

                                _vatSumma.EditValue = decimal.Zero;
                                _totalSumma.EditValue = totalAmount;
                            }
                            break;
                        }
                }
            }

            if (_useEnvFees)
            {
                // Environmental fees are recalculated only when either code is "2", since only
                // those switches change row sums in a way the fees depend on here.
                if (vatTypeNewValue == "2" || vatTypeOldValue == "2")
                {
                    CalculateEnvironmentalFees();
                }
            }

            // Runs for every call, even on an empty list or an unhandled pair of codes.
            CalculatePartSumma();

            _validateTotalSumm = true;
        }

        /// <summary>
        /// Recalculates discounts when the discount control exists and is enabled. It either runs
        /// the built-in calculator or, in extension mode, hands over to FillDocument. An empty
        /// invoice only clears the discount log.
        /// </summary>
        private void On_DiscountClick()
        {
            if (_discount == null || !_discount.IsEnabled)
            {
                return;
            }

            if (_invoicesList.Count != 0)
            {
                if (!_useDiscountExtension)
                {
                    bool doCalculate = true;
                    // The confirmation is skipped when any automatic discount mode is on. This
                    // matters because the price, search and stock-check handlers call this method
                    // automatically.
                    if (!_anyAutoDiscountModeIsEnabled)
                    {
                        doCalculate = MessageBox.Show(string.Format(TradeResources.ComfirmDiscountCalc),
                            TradeResources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes;
                    }

                    if (doCalculate)
                    {
                        AutoCalculateDiscount();

                        // The local log list is refilled from PO.DiscountLogsList after
                        // calculation. If AutoCalculateDiscount failed or produced no log, the
                        // previous entries from PO are shown again.
                        _discountLogsList.Clear();
                        foreach (var item in PO.DiscountLogsList)
                            _discountLogsList.Add(item);

                        CalcSummAndSummVAT();
                        _invoiceGrid.Grid.RefreshData();
                        _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
                    }
                }
                else
                {
                    try
                    {
                        // Extension mode delegates the whole document refill to FillDocument;
                        // failures are reported through ErrorHandler instead of propagating.
                        FillDocument(new StoreRequest());
                    }
                    catch (Exception ex)
                    {
                        Settings.ErrorHandler(ex, true);
                    }
                }
            }
            else
            {
                _discountLogsList.Clear();
            }
            // Commits any pending cell edit on every path except the early return above.
            _invoiceTableView.CommitEditing();
        }

        /// <summary>
        /// Strips gift rows, then lets _discountsCalculator work directly on _invoicesList, because
        /// Rows is the list itself rather than a copy. Any exception is reported and swallowed, so
        /// the caller continues with whatever state the rows were left in.
        /// </summary>
        private void AutoCalculateDiscount()
        {
            try
            {
                // Walks backwards so RemoveAt does not shift the indices still to be visited.
                // Example: gifts at 1 and 2 in a list of 4 are removed as index 2, then index 1.
                for (int i = _invoicesList.Count - 1; i >= 0; --i)
                {
                    if (_invoicesList[i].IsGift)
                        _invoicesList.RemoveAt(i);
                }

                // A separate ExchangeRate is built from PO's rate so the begin sum can be
                // converted to the national amount for TotalAmount.
                ExchangeRate totalAmountInAMD = new ExchangeRate();

                totalAmountInAMD.Rate = PO.ExchangeRate.Rate;
                totalAmountInAMD.Base = PO.ExchangeRate.Base;

                _discountsCalculator.DocInfo = new DocumentInfo
                {
                    DocDate = _date.EditValue.Value,
                    PartnerCode = _buyerContractContainer.PartnerCode.Code,
                    PartnerContract = _buyerContractContainer.Contract.Code,
                    CurrBase = PO.ExchangeRate.Base,
                    CurrRate = PO.ExchangeRate.Rate,
                    CurrCode = _currCode.Code,
                    TotalAmount = Trade.Common.Helpers.PriceHelper.GetSumNNC(CalcBeginSumm(), totalAmountInAMD, true),
                    VATType = _vatType.Code,
                    PriceType = _priceListType.Code,
                    PriceListTypeRoundDgr = _priceListTypeRoundDgr,
                    Storage = _storage.Code,
                    SaleConsultant = _salesConsultant.Code,
                    Comment = _comment.Text,
                    Rows = _invoicesList
                };
                _discountsCalculator.InitializeAndCalculate();
                // The existing PO log is kept when the calculator returns no log.
                if (_discountsCalculator.Log != null)
                {
                    PO.DiscountLogsList = _discountsCalculator.Log;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Opens the filtered goods search and appends each basket item as a new row. Each row's
        /// discount, discount price, sum, environmental fee and deal type are set from the header.
        /// Every exception, including the empty-date one, is reported through ErrorHandler.
        /// </summary>
        private void FilteredSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!_date.DoValidate())
                {
                    ControlsHelper.SetFocus(_date);
                    throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                }

                // The header date, VAT type and currency are pushed into PO before the search
                // window opens.
                PO.DocDate = _date.EditValue.Value;
                PO.VATType = _vatType.Code;
                PO.CurrCode = _currCode.Code;

                var fSearchWindow = new FilteredSearchWindow(new FilteredSearch
                {
                    FilterDataView = new GoodsGroups(true, true),
                    SearchDataView = new GoodsAvailabilityFilterForInvoices(_date.EditValue.Value, _storage.Code, _priceListType.Code, false),
                    ResultsList = new MTInvoiceBaseFilteredSearchList<MTInvoiceSpecificationRow>(_currCode.Code, _vatType.Code, _date.EditValue.Value, true, _priceListType.Code)
                },
                this, true);

                // ShowDialog returns a nullable bool; .Value is read directly, so a null result
                // would throw into the catch below.
                if (fSearchWindow.ShowDialog().Value)
                {
                    foreach (MTInvoiceSpecificationRow item in fSearchWindow.BasketResult)
                    {
                        var row = new MTInvoiceSpecificationRow(this)
                        {
                            ItemType = item.ItemType,
                            ItemID = item.ItemID,
                            ItemCode = item.ItemCode,
                            ItemName = item.ItemName,
                            BarCode = item.BarCode,
                            UnitCode = item.UnitCode,
                            UnitBrief = item.UnitBrief,
                            Discount = item.Discount,
                            VAT = item.VAT,
                            IsPartySelected = item.IsPartySelected,
                            Price = item.Price,
                            Quantity = item.Quantity,
                            Summa = item.Summa
                        };

                        // Only goods rows get the header storage; other item types keep no storage
                        // here.
                        if (row.ItemType == _goodsTypes_Goods)
                        {
                            row.Storage = _storage.Code;
                        }

                        // Discount precedence: discounts off forces 0. Otherwise a zero row
                        // discount takes the header percent when that is non-zero. Otherwise, with
                        // a discount price list, the per-row discount price and sums are computed.
                        if (!_paramUseDiscount)
                        {
                            row.Discount = 0;
                        }
                        else if (row.Discount == 0 && _discountPercent.Value != 0)
                        {
                            row.Discount = _discountPercent.Value;
                        }
                        else if (!string.IsNullOrWhiteSpace(DiscountPriceListType))
                        {
                            CalculateGridRowDiscountPrice(ref row);
                            CalculateGridRowSummaAndDiscountSumma(ref row, row.DiscountPrice == 0);
                        }

                        // The discount price is always rebuilt from Price and Discount here,
                        // whichever branch ran above. Example: price 50, discount 10 gives 50 − 5
                        // = 45.00.
                        row.DiscountPrice = (row.Price - ((row.Price * row.Discount) / 100)).RoundAs(2);
                        row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);

                        // Services never carry an environmental fee; other items take the
                        // material's eco-fee rate from cache, or 0 when the item is not cached.
                        if (_useEnvFees && row.ItemType != GoodsTypesSE.Service.Value)
                        {
                            row.EnvFeePercent = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode)?.EcoFeeRate ?? 0;
                            row.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(row.Summa, row.EnvFeePercent, (bool)row.VAT, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                        }
                        else
                        {
                            row.EnvFeePercent = 0;
                        }

                        if (!string.IsNullOrWhiteSpace(_dealTypeKey))
                        {
                            // The deal type is set only for header VAT codes "3" or "4", or for
                            // rows without VAT; other rows get an empty deal type.
                            if (_vatType.Code == "3" || _vatType.Code == "4" || !Convert.ToBoolean(row.VAT))
                                row.DealType = _dealTypeKey;
                            else
                                row.DealType = string.Empty;
                        }
                        // Row IDs come from the running counter, which is then incremented.
                        // Example: _maxRowID 5 with two items gives IDs 5 and 6 and leaves the
                        // counter at 7.
                        row.RowID = _maxRowID;
                        _invoicesList.Add(row);
                        _rowInfoChange?.Invoke(row);

                        _maxRowID++;
                    }

                    if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                    {
                        On_DiscountClick();
                    }


                    _invoiceGrid.Grid.RefreshData();

                    CalcSummAndSummVAT();
                }
                _rowInfoChange?.Invoke((MTInvoiceSpecificationRow)_invoiceTableView.Grid.CurrentItem);
            }

            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Saves the document first, then opens the actual-quantity check and applies each non-zero
        /// variance to matching rows or as merged new rows. Discounts and totals are recalculated
        /// even when the dialog is cancelled.
        /// </summary>
        private void ActualQuantitiesCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The check needs a stored, unchanged document; if saving fails, the handler stops
                // with nothing changed.
                if (!PO.StoredInDb || IsChanged)
                {
                    if (!SaveDocument(true))
                        return;
                }

                var winActualQuantity = new ActualQuantitiesCheckWindow(this, _invoicesList, _date.EditValue.Value, _docNum.EditValue.ToString());

                if (winActualQuantity.ShowDialog().Value)
                {
                    foreach (var row in winActualQuantity.QCResult)
                    {
                        if (row.VarianceQuantity != 0)
                        {
                            // Variances on rows already in the invoice are matched by item ID and
                            // unit code. Rows the user added in the check are merged instead,
                            // through AddNewRowOrMergeInner.
                            if (!row.UserAdd)
                            {
                                for (int i = 0; i <= _invoicesList.Count - 1; i++)
                                {
                                    if (row.MTID == _invoicesList[i].ItemID && row.UnitCode == _invoicesList[i].UnitCode)
                                    {
                                        var gridRow = _invoicesList[i];
                                        var newQuantity = gridRow.Quantity + row.VarianceQuantity;
                                        var item = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);

                                        // The grid row at the same list index is fetched so sums,
                                        // party flags and fees are written to the grid's row
                                        // object.
                                        var invGridRow = (MTInvoiceSpecificationRow)_invoiceGrid.Grid.GetRowByListIndex(i);

                                        // A shortfall larger than the row's quantity zeroes the
                                        // row and keeps the remaining negative amount in
                                        // VarianceQuantity. The loop then continues to the next
                                        // row with the same item and unit. Example: quantity 3,
                                        // variance −5 gives quantity 0 and −2 carried on.
                                        if (newQuantity < 0)
                                        {
                                            gridRow.Quantity = 0;

                                            ((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == invGridRow.RowID);

                                            invGridRow.IsPartySelected = invGridRow.ItemType == _goodsTypes_Goods ? false : null;
                                            invGridRow.Summa = PriceHelper.CalculateSum(invGridRow.DiscountPrice, gridRow.Quantity);
                                            if (_useEnvFees && invGridRow.ItemType == _goodsTypes_Goods)
                                                invGridRow.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(invGridRow.Summa, invGridRow.EnvFeePercent, (bool)invGridRow.VAT, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());

                                            row.VarianceQuantity = newQuantity;
                                        }
                                        else
                                        {
                                            // Otherwise the row takes the check's actual quantity,
                                            // the variance is cleared, and the search stops at
                                            // this first match.
                                            gridRow.Quantity = row.ActualQuantity;

                                            ((MTInvoiceBase)PO).MTExpDocSelectedPartiesList.RemoveAll(x => x.GridRow == invGridRow.RowID);

                                            invGridRow.IsPartySelected = invGridRow.ItemType == _goodsTypes_Goods ? false : null;
                                            invGridRow.Summa = PriceHelper.CalculateSum(invGridRow.DiscountPrice, gridRow.Quantity);
                                            if (_useEnvFees && invGridRow.ItemType == _goodsTypes_Goods)
                                                invGridRow.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(invGridRow.Summa, invGridRow.EnvFeePercent, (bool)invGridRow.VAT, _vatType.Code, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());

                                            row.VarianceQuantity = 0;

                                            break;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                var item = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                                AddNewRowOrMergeInner(item, false, row.UnitCode, row.UnitBrief, row.VarianceQuantity);
                            }
                        }
                    }

                    // Marks the document as changed only when the dialog was confirmed.
                    IsChanged = true;
                }

                if (_paramUseDiscount && _alwaysCalcDiscountAuto)
                {
                    On_DiscountClick();
                }

                _invoiceGrid.Grid.RefreshData();

                CalcSummAndSummVAT();
            }

            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        #endregion

        /// <summary>
        /// Besides the base report buttons, enables or disables the jump-to, sales-analysis and the
        /// two journal buttons together with them.
        /// </summary>
        protected override void SetReportBarButtonsEnable(bool isEnabled)
        {
            base.SetReportBarButtonsEnable(isEnabled);

            _barButtonJumpTo.IsEnabled = isEnabled;
            _barButtonMTSalesAnalysis.IsEnabled = isEnabled;
            _barButtonGoodsOperationsJournal.IsEnabled = isEnabled;
            _barButtonPartnerOperationJournal.IsEnabled = isEnabled;
        }
    }
}
