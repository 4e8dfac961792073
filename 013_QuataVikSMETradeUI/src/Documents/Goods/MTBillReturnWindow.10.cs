/*
 * Handles the input-box commands of the customer return window: barcode entry, quantity, price,
 * scale weight, name search, card payment and the prices dialog. Most handlers read the shared
 * _inputValue text, check it, then either add an item to the list or change the current grid row.
 * They then recompute the document totals, notify _rowInfoChange, clear the input and put focus
 * back on it. Barcode entry tries its lookups in a fixed order: a browser when the input is empty,
 * then a partner or employee card, then a party Property1 value, then an ordinary goods barcode.
 * The card payment handler converts sums into "AMD" before showing the dialog and converts the
 * result back afterwards.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MTCacheRow = QuataVik.SME.Trade.Common.Models.Caches.MaterialCacheRow;
using QuataVik.SME.Client.Data;
using GoodsAvailabilityFilterForInvoices = QuataVik.SME.Trade.UI.DropDown.GoodsAvailabilityFilterForInvoices;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    using Documents = Trade.Common.Models.Documents;

    public partial class MTBillReturnWindow : TradeDocumentWindow<Documents.MTBillReturn>
    {
        #region Processing methods

        /// <summary>
        /// Ստեղնից տվյալ մուտքագրելու դաշտի կառավարման դաշտե մուտքագրված բարկոդի իրական բարկոդի
        /// փոխարինումը տվյալ մուտքագրելու դաշտում.
        /// </summary>
        private void On_BarCodeEnterClick()
        {
            // Returns silently when the button is absent or disabled, so the handler has no effect
            // unless the command is available.
            if (_barCodeEnter == null || !_barCodeEnter.IsEnabled) return;
            _inputValue.DoValidate();
            // Resets the weight multiplier to one so a quantity from an earlier weighted barcode
            // is not carried over; TryGetItemByBarCode below overwrites it through its out
            // parameter.
            _mQty_Weight = decimal.One;

            string barCode = _inputValue.Text.Trim();

            // A date is required before any lookup, because the Property1 search and the
            // availability views read _date.EditValue.Value.
            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(SME.Common.Resources.ValidateEmptyDate);
            }

            //Եթե մուտքագրելու դաշտը դատարկ է
            if (string.IsNullOrWhiteSpace(barCode))
            {
                // With empty input the user picks from a barcode browser instead of typing a code.
                var mtBarCodes = new MTBarCodes(false, true, TradeSettings.ParametersService.ShowMTInclInPrList(), true);

                var formDialog = new ModalBrowser(mtBarCodes, false, true)
                {
                    Owner = this,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                // If the picked row has no barcode, the item is added by its material code and row
                // unit without any barcode lookup. If it has a barcode, control falls through to
                // the same card and barcode checks as typed input. Cancelling clears the input.
                if (formDialog.Show())
                {
                    //Ստանալ նշված ապրանքի կոդը.
                    barCode = mtBarCodes.ValueMember(formDialog.SelectedRowIndex);
                    string mtCode = mtBarCodes.CommentMember(formDialog.SelectedRowIndex);

                    if (string.IsNullOrWhiteSpace(barCode))
                    {
                        AddItemToList(TradeSettings.TradeCacheService.Material.GetItem(mtCode),
                            mtCode, false, decimal.Zero, mtBarCodes.Data[formDialog.SelectedRowIndex].QntUnit);
                        return;
                    }
                }
                else
                {
                    _inputValue.Text = "";
                    ControlsHelper.SetFocus(_inputValue);
                    return;
                }
            }


            // Card codes are checked before goods barcodes, so a scanned card fills partner,
            // contract and employee data and is never looked up as an item. The newer mode checks
            // prefixes and length and passes the raw code. The older mode first extracts the card
            // number through MCRInfo.
            if (TradeSettings.ParametersService.UsePartnerEmployeeSearchNewMode())
            {
                if (DocumentHelpers.IsValidPartnerEmployeeCardCode(barCode,
                                                                    TradeSettings.ParametersService.
                                                                        PartnerEmployeeCardCodePrefixes(),
                                                                    TradeSettings.ParametersService.UsePartnerCardLenght(),
                                                                    TradeSettings.ParametersService.PartnerCardLenght()))
                {
                    _inputValue.Text = "";
                    _inputValue.Focus();
                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(barCode,
                                                                    out PartnerCacheRow partner,
                                                                    out PartnerCacheRow.ContractRow contract,
                                                                    out EmployeeCacheRow employee,
                                                                    "AMD");
                    FillPartnerEmployeeData(partner, contract, employee);

                    return;
                }
            }
            else
            {
                if (MCRInfo.GetInstance().IsValidCard(barCode))
                {
                    _inputValue.Text = "";
                    _inputValue.Focus();

                    DocumentHelpers.GetPartnerEmployeeDataByBarCode(MCRInfo.GetInstance().GetCardNumber(barCode),
                        out PartnerCacheRow partner,
                        out PartnerCacheRow.ContractRow contract,
                        out EmployeeCacheRow employee,
                        "AMD");
                    FillPartnerEmployeeData(partner, contract, employee);

                    return;
                }
            }

            // When this flag is set, the code is searched among party Property1 values instead of
            // item barcodes; the card check above still runs first.
            if (_searchBarCodeInProperty1)
            {
                BarCodeEnterClickOnProperty1(barCode);
                return;
            }

            string barcodeDevice;
            string initialBarCode;
            // barCode is passed by ref, so the value used in the error text and in AddItemToList
            // is the one the lookup returns, not necessarily the typed text.
            MTCacheRow mtFromBarCode = DocumentHelpers.TryGetItemByBarCode(ref barCode, out _mQty_Weight, out barcodeDevice, out initialBarCode);
            if (mtFromBarCode == null)
            {
                ControlsHelper.SetFocus(_inputValue);
                throw new ASException(string.Format(Trade.Common.Resources.BarCodeNotExist, barCode));
            }

            // Passes true here, whereas the browser and name-search paths pass false.
            AddItemToList(mtFromBarCode, barCode, true, decimal.Zero, "");
        }

        private void BarCodeEnterClickOnProperty1(string barCode)
        {
            // An empty code does nothing on this path.
            if (!string.IsNullOrWhiteSpace(barCode))
            {
                // Asks for available parties in the current storage on the document date whose
                // Property1 equals the scanned code.
                var param =
                    new GoodsPartiesAvailibilityListByProperty1DataProvider.Param()
                    { PartiesStorage = _storage.Code, PartiesDate = _date.EditValue!.Value, PartiesProperty1Value = barCode };
                var dataProvider = new GoodsPartiesAvailibilityListByProperty1DataProvider(
                    TradeSettings.CreateTradeClient());
                List<GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow> dataRows =
                    dataProvider.GetRows(param);
                // No match raises an error; exactly one match is added without a dialog; several
                // matches open a browser with the same storage, code and date.
                if (dataRows.Count == 0)
                {
                    ControlsHelper.SetFocus(_inputValue);
                    throw new ASException(string.Format(Trade.Common.Resources.NoAvailablePartiesWithBarcodeInProperty1,
                        barCode));
                }

                if (dataRows.Count == 1)
                {
                    GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow row = dataRows.First();
                    AddGoodByProperty1ToMTExpDocSelectedPartiesListAndItemList(row);
                }
                else
                {
                    var goodsPartiesAvailibilityListByProperty1View = new GoodsPartiesAvailabilityListByProperty1(_storage.Code, barCode, _date.EditValue!.Value);
                    var formDialog = new ModalBrowser(goodsPartiesAvailibilityListByProperty1View, false, true)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    if (formDialog.Show())
                    {
                        // The row is looked up by the selected value before the empty check. An
                        // empty value returns without clearing the input, unlike a cancelled
                        // dialog.
                        var mtCode = goodsPartiesAvailibilityListByProperty1View.ValueMember(formDialog.SelectedRowIndex);
                        GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow row =
                            goodsPartiesAvailibilityListByProperty1View.GetRowByValue(mtCode);

                        if (string.IsNullOrWhiteSpace(mtCode))
                        {
                            return;
                        }
                        AddGoodByProperty1ToMTExpDocSelectedPartiesListAndItemList(row);
                    }
                    else
                    {
                        _inputValue.Text = "";
                        ControlsHelper.SetFocus(_inputValue);
                        return;
                    }
                }

                return;
            }
        }

        void AddGoodByProperty1ToMTExpDocSelectedPartiesListAndItemList(
            GoodsPartiesAvailibilityListByProperty1DataProvider.DataRow row)
        {
            // This setting is read from the server on every call and decides whether the expense
            // sum below is limited by the party quantity.
            bool isExpNegativBalanceAllow =
                TradeSettings.CreateTradeClient().CommonServices.IsNegativExpAllow(_storage.Code);


            {
                // Builds a party line that takes one unit from the chosen party; GridRow takes the
                // current _maxRowID.
                var partyRow = new PartyRow()
                {
                    GoodID = row.GoodID,
                    GridRow = _maxRowID,
                    Base = row.PartyBase,
                    Row = row.PartyRow,
                    Qty = row.Quantity,
                    ExpQty = decimal.One,
                    Comment = row.Comment,
                    Cost = row.Cost
                };
                // When the party holds exactly one unit, the party's own Summa is reused, so no
                // rounding is applied. Otherwise the sum is Cost times quantity, rounded to two
                // places. Example: Cost 10, Qty 0.5, ExpQty 1 gives 10.00 when the setting is
                // false and 5.00 when it is true, because only then is ExpQty capped at Qty.
                if (partyRow.ExpQty == partyRow.Qty)
                {
                    partyRow.ExpSumma = partyRow.Summa;
                }
                else
                {
                    if (!isExpNegativBalanceAllow)
                    {
                        partyRow.ExpSumma =
                            (partyRow.Cost * partyRow.ExpQty).RoundAs(2);
                    }
                    else
                    {
                        partyRow.ExpSumma =
                            (partyRow.Cost * (partyRow.ExpQty < partyRow.Qty
                                ? partyRow.ExpQty
                                : partyRow.Qty)).RoundAs(2);
                    }
                }
                // The ! assumes the provider always returns an income date for a party row.
                partyRow.IncomeDate = row.IncomeDate!.Value;

                // Only the good's ID is passed on to add the item to the list.
                AddItemToListByProperty1(row.GoodID);
            }
        }

        /// <summary>
        /// Ստեղնից տվյալ մուտքագրելու դաշտի կառավարման դաշտե մուտքագրված քանակի արժեքի անջատում
        /// մուտքագրված տվյալ նկարագրության դաշտում եղած տողի գծով մուտքագրելու դաշտի արժեքի համար.
        /// </summary>
        private void On_QtyEnterClick()
        {
            if (_qtyEnter == null || !_qtyEnter.IsEnabled)
                return;
            _inputValue.DoValidate();
            // Acts only when the current grid item is a specification row; otherwise the click
            // does nothing.
            if (_mtBillReturnTableView.Grid.CurrentItem is MTRetFromCustSpecificationRow row)
            {
                if (string.IsNullOrWhiteSpace(_inputValue.Text))
                {
                    throw new ASException(Trade.Common.Resources.InputBoxIsEmpty);
                }

                string inputValue = _inputValue.Text.Trim();
                // A leading "/" means "set the quantity, then switch unit". For example, "/3" sets
                // 3 and toggles the row between the item's Unit and AltUnit.
                bool addChecked = inputValue.StartsWith("/");
                if (addChecked) inputValue = inputValue.Substring("/".Length);

                if (!inputValue.IsNumeric())
                    throw new ASException(Trade.Common.Resources.IsNotNumeric);


                // If parsing still fails after the numeric check, the handler returns quietly and
                // leaves the input as it is.
                if (!decimal.TryParse(inputValue, out var value))
                    return;

                // Quantity is kept to three decimals, for example 2.3456 becomes 2.346.
                decimal quant = value.RoundAs(3);
                if (quant < decimal.Zero)
                    throw new ASException(Trade.Common.Resources.ValidateQuantIsPositive);
                // At most nine digits are allowed before the decimal point: 123456789.5 passes,
                // 1234567890 is rejected.
                if (decimal.Truncate(quant).ToString().Length > 9)
                    throw new ASException(SME.Common.Resources.ErrNumberOfDigitsBeforeDecimalPart);
                // Without the change permission, a row's quantity may only stay the same or grow.
                if (!_isAllowChangeGoodRowInBill && quant < row.Quantity)
                    throw new ASException(Trade.Common.Resources.InputQtyMustBeGreater);

                // Bonuses of goods are scaled in proportion to the new quantity, so this must run
                // before Quantity is overwritten. Example: Quantity 4, UsedBonus 10, new quantity
                // 2 gives 5.00. If either quantity is zero, the bonuses are left unchanged.
                if (row.ItemType == GoodsTypesSE.Good.Value)
                {
                    if (row.Quantity != decimal.Zero && quant != decimal.Zero)
                    {
                        row.UsedBonus = (quant * row.UsedBonus / row.Quantity).RoundAs(2);
                        row.AccumulatedBonus = (quant * row.AccumulatedBonus / row.Quantity).RoundAs(2);
                    }
                }

                row.Quantity = quant;

                MTCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                if (item != null)
                {
                    // The unit toggle needs the item in the cache. If the row's unit is neither
                    // Unit nor AltUnit, the new code is an empty string. UnitChanged receives the
                    // new and the old code while the row still holds the old one.
                    if (addChecked)
                    {
                        string newUnitCode = "";
                        if (row.UnitCode == item.AltUnit)
                            newUnitCode = item.Unit;
                        else if (row.UnitCode == item.Unit)
                            newUnitCode = item.AltUnit;

                        UnitChanged(newUnitCode, row.UnitCode, row);
                        row.UnitCode = newUnitCode;
                    }
                    else
                    {
                        // Row sums are recalculated here only when the unit is not toggled and the
                        // item exists in the cache.
                        CalculateGridRowSummaAndDiscountSumma(row);
                    }
                }

                // Document totals and the row info are refreshed even when the item is missing
                // from the cache.
                CalculateDocumentSumma();
                _rowInfoChange?.Invoke(row);

                _inputValue.Text = "";
                ControlsHelper.SetFocus(_inputValue);
            }
        }

        /// <summary>
        /// Ստեղնից տվյալ մուտքագրելու դաշտի կառավարման դաշտե մուտքագրված գնի արժեքի անջատում
        /// մուտքագրված տվյալ նկարագրության դաշտում եղած տողի գծով մուտքագրելու դաշտի արժեքի համար.
        /// </summary>
        private void On_SalePriceClick()
        {
            // Changing a price requires the same permission as lowering a quantity; the exception
            // carries code 20008.
            if (!_isAllowChangeGoodRowInBill)
                throw new ASException(SME.Common.Resources.AccessDenied, 20008);

            _inputValue.DoValidate();
            if (_mtBillReturnTableView.Grid.CurrentItem is not MTRetFromCustSpecificationRow row) return;
            if (string.IsNullOrWhiteSpace(_inputValue.Text))
                throw new ASException(Trade.Common.Resources.InputBoxIsEmpty);
            if (!_inputValue.Text.Trim().IsNumeric())
                throw new ASException(Trade.Common.Resources.IsNotNumeric);

            if (!decimal.TryParse(_inputValue.Text.Trim(), out var value))
                return;
            // Price is kept to two decimals and, like quantity, may have at most nine integer
            // digits.
            decimal price = value.RoundAs(2);

            if (price < decimal.Zero)
                throw new ASException(Trade.Common.Resources.ValidatePriceIsPositive);
            if (decimal.Truncate(price).ToString().Length > 9)
                throw new ASException(SME.Common.Resources.ErrNumberOfDigitsBeforeDecimalPart);

            // Non-retail documents and services accept any price. Retail goods must match a listed
            // retail price for the item, storage, date and unit coefficient. Otherwise the user
            // picks a price from that list.
            if (!_retail || row.ItemType == GoodsTypesSE.Service.Value)
            {
                row.Price = price;
                if (TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode) != null)
                    CalculateGridRowSummaAndDiscountSumma(row);
            }
            else
            {
                // If the row's unit is not found for the item, the handler returns without
                // changing anything.
                var unit = TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode);
                if (unit == null) return;
                var dataProvider = new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient());
                var param = new MTRetailQtyAndPriceDataProvider.Param()
                {
                    MTCode = row.ItemCode,
                    Storage = _storage.Code,
                    Date = _date.EditValue,
                    UnitCoef = unit.Coef
                };
                if (dataProvider.GetRows(param).Any(x => x.Price == price))
                {
                    row.Price = price;
                    if (TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode) != null)
                        CalculateGridRowSummaAndDiscountSumma(row);
                }
                else
                {
                    var view = new MTRetailQtyAndPrice(row.ItemCode, unit.Coef, _storage.Code, _date.EditValue.Value);
                    view.LoadData();
                    var formDialog = new ModalBrowser(view, false, true)
                    {
                        Owner = this,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    if (formDialog.Show())
                    {
                        // The chosen price is parsed from the comment member of the selected row,
                        // replacing the typed value.
                        price = decimal.Parse(view.CommentMember(formDialog.SelectedRowIndex));
                    }
                    else
                    {
                        _inputValue.Text = "";
                        ControlsHelper.SetFocus(_inputValue);
                        return;
                    }
                    row.Price = price;
                }
            }

            CalculateDocumentSumma();
            _rowInfoChange?.Invoke(row);

            _inputValue.Text = "";
            ControlsHelper.SetFocus(_inputValue);

        }

        /// <summary>
        /// Սպասարկողներից սարքից կշիռ կորզելու կոճակի սեղմում
        /// </summary>
        private void On_WeightClick()
        {
            if (_weight == null || !_weight.IsEnabled || _mtBillReturnTableView.Grid.CurrentItem == null) return;

            // The weight is read from the scale before the row type and unit are checked.
            decimal qty = ScaleConnector.GetWeight(true);

            if (_mtBillReturnTableView.Grid.CurrentItem is not MTRetFromCustSpecificationRow row)
                return;

            // Only rows whose unit equals the configured weight unit take the reading; for other
            // rows the weight is discarded.
            if (row.UnitCode == WeightItemInfo.GetInstance().Unit)
            {
                row.Quantity = qty;

                // Summa applies the percent discount and DiscountSumma is the difference. Example:
                // 1.25 × 800 with a 10 % discount gives Summa 900.00 and DiscountSumma 100.00.
                row.Summa = (row.Quantity * row.Price * (100 - row.Discount) / 100).RoundAs(2);
                row.DiscountSumma = (row.Quantity * row.Price - row.Summa).RoundAs(2);

                CalculateDocumentSumma();
                _rowInfoChange?.Invoke(row);
            }
        }

        private void On_MTListLikeNameClick()
        {
            if (_mtListLikeName == null || !_mtListLikeName.IsEnabled) return;
            _inputValue.DoValidate();
            // Like barcode entry, resets the multiplier and requires a date; the trimmed input is
            // used as a search filter, not as a barcode.
            _mQty_Weight = decimal.One;

            string barCode = _inputValue.Text.Trim();

            if (!_date.DoValidate() || !_date.EditValue.HasValue)
            {
                ControlsHelper.SetFocus(_date);
                throw new ASException(SME.Common.Resources.ValidateEmptyDate);
            }

            string mtCode;
            // The availability browser is filtered by date, storage, current price list type,
            // retail flag and the typed text.
            var view = new GoodsAvailabilityFilterForInvoices(
                _date.EditValue.Value,
                _storage.Code,
                _priceListType,
                _retail,
                barCode,
                "");
            var formDialog = new ModalBrowser(view, false, true)
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            if (formDialog.Show())
            {
                mtCode = view.ValueMember(formDialog.SelectedRowIndex);
            }
            else
            {
                _inputValue.Text = "";
                ControlsHelper.SetFocus(_inputValue);
                return;
            }

            // The selected code is resolved through the material cache; an unknown code raises an
            // error.
            MTCacheRow mtObj = TradeSettings.TradeCacheService.Material.GetItem(mtCode);
            if (mtObj == null)
            {
                ControlsHelper.SetFocus(_inputValue);
                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, mtCode));
            }

            AddItemToList(mtObj, mtCode, false, decimal.Zero, "");
        }

        private void On_PlCardPaymentClick()
        {
            if (_plCardPayment == null || !_plCardPayment.IsEnabled) return;

            decimal summa;
            decimal readOnlySumma = 0;

            // The default amount is the entered card sum if it is not zero, else the remaining
            // amount. For any currency other than "AMD" it is converted as sum × Rate / Base, for
            // example 50 at Rate 400 and Base 1 gives 20000.00.
            summa = _summaPlCard.Value != decimal.Zero ? _summaPlCard.Value : RemainSumForCardPayment();
            if (_currCode.Code != "AMD")
            {
                ExchangeRate exchangeRate =
                    TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code,
                        _date.EditValue!.Value);
                summa = (summa * exchangeRate.Rate / exchangeRate.Base).RoundAs(2);
            }

            // After the check is printed, the dialog gets the already entered card sum, converted
            // the same way, instead of the default amount.
            if (_readOnlyAfterCheckPrint)
            {
                if (_currCode.Code != "AMD")
                {
                    ExchangeRate exchangeRate =
                        TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code,
                            _date.EditValue!.Value);
                    readOnlySumma = (_summaPlCard.Value * exchangeRate.Rate / exchangeRate.Base).RoundAs(2);
                }
                else
                {
                    readOnlySumma = _summaPlCard.Value;
                }
            }

            decimal cardPaysumm = (_readOnlyAfterCheckPrint) ? readOnlySumma : summa;
            var nonCashPaymentDialog = new NonCashPaymentDialog(
                this,
                cardPaysumm,
                RemainSumForCardPayment(),
                _nonCashPaymentMethod,
                _readOnlyAfterCheckPrint,
                PO.BankAcquiring.PartnerCode,
                PO.BankAcquiring.ContractCode,
                _cashDesk.Code,
                PO.POSTerminalType,
                PO.POSTerminalAddress,
                "",
                "");
            // The entered amount is converted back with Base / Rate, so 20000 at Rate 400 and Base
            // 1 returns 50.00 in the document currency.
            if ((bool)nonCashPaymentDialog.ShowDialog())
            {
                if (_currCode.Code != "AMD")
                {
                    ExchangeRate exchangeRate =
                        TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode.Code,
                            _date.EditValue!.Value);
                    _summaPlCard.EditValue =
                        (nonCashPaymentDialog.EnteredNonCashSum * exchangeRate.Base / exchangeRate.Rate).RoundAs(2);
                }
                else
                {
                    _summaPlCard.EditValue = nonCashPaymentDialog.EnteredNonCashSum;
                }

                // Change or pay sums are updated before the payment method and terminal settings
                // are stored from the dialog.
                UpdateChangeOrPaySum();
                _nonCashPaymentMethod = nonCashPaymentDialog.NonCashPaymentMethod;
                PO.BankAcquiring.PartnerCode = nonCashPaymentDialog.EnteredBankAcquiringPartnerCode;
                PO.BankAcquiring.ContractCode = nonCashPaymentDialog.EnteredBankAcquiringContractCode;
                PO.POSTerminalType = nonCashPaymentDialog.POSTerminalType;
                PO.POSTerminalAddress = nonCashPaymentDialog.POSTerminalAddress;
            }

            // Runs whether or not the dialog was accepted: the card sum panel is shown only while
            // the sum is not zero.
            if (_summaPlCard.Value != 0)
                ((UIElement)_summaPlCard.Parent!).Visibility = Visibility.Visible;
            else
                ((UIElement)_summaPlCard.Parent!).Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Գներ կոճակի սեղմում
        /// </summary>
        private void On_PricesClick()
        {
            if (_prices == null || !_prices.IsEnabled) return;

            // The last argument allows editing only before the check is printed.
            var pricesDialog = new PricesDialog(
                this,
                _vatType,
                _priceListType,
                _priceListTypeRoundDgr,
                "",
                _retail,
                _useDiscount,
                _allowChangePriceType,
                _allowChangeDiscountPrices,
                false,
                !_readOnlyAfterCheckPrint);
            if ((bool)pricesDialog.ShowDialog())
            {
                _priceListType = pricesDialog.PriceListType;
                _priceListTypeRoundDgr = pricesDialog.PriceListTypeRoundDgr;
                _vatType = pricesDialog.VATType;

                // The new price list type is stored before PriceListTypeEditValueChanged is
                // called, so the method sees the updated fields.
                PriceListTypeEditValueChanged(_priceListType);
            }

            // Change or pay sums are recalculated even when the dialog is cancelled.
            UpdateChangeOrPaySum();
        }

        #endregion
    }
}
