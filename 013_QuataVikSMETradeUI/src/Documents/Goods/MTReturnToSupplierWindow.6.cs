/*
 * Keeps the rows and totals of a return-to-supplier document window in step. Rows come from a
 * typed code, a barcode, a browser or a filtered search, or are repriced from a price list, a
 * currency change or the last purchase. Most row arithmetic follows one chain: DiscountPrice is
 * Price less the Discount percent, then Summa is DiscountPrice times Quantity, each rounded to 2
 * places. CalcSummAndSummVAT rebuilds the VAT and total editors from the row sums and ends in
 * CalculatePartSumma. The methods share _mtRetToSupList, the _maxRowID counter and the header
 * editors, and post row details to the info panel through RowInfoChange and ChangeRowInfo.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using PriceHelper = QuataVik.SME.Trade.UI.Helpers.PriceHelper;
using Resources = QuataVik.SME.Common.Resources;
using TradePriceHelper = QuataVik.SME.Trade.Common.Helpers.PriceHelper;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

#pragma warning disable IDE0060
#pragma warning disable CS8618
#pragma warning disable CA1068, CA1009, IDE0059, CA1822
namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTReturnToSupplierWindow : TradeDocumentWindow<MTReturnToSupplier>
{
    # region Validations
    /// <summary>
    /// Reprices rows when the VAT type code changes, using both the old and the new code. Pairs not
    /// handled below, such as "3" to "4", or "2" to "2", leave rows and totals untouched, and an
    /// empty list skips straight to the part sum. Example for old "2" to new "1": if
    /// CalcVATAmountByType gives 20 on a price of 120, the price becomes 100. With no discount and
    /// a quantity of 2 the Summa is 200, and the VAT on 200 is added to the total.
    /// </summary>
    private void VATTypeValidate(string? VATTypeOldValue, string? VATTypeNewValue)
    {
        decimal sumVat = 0;
        decimal summa = 0;
        if (this._mtRetToSupList.Count > 0)
        {
            switch (VATTypeNewValue)
            {
                // Under code "1" the total shown is the row sums plus the VAT sum.
                case "1":
                    // From "3" or "4" the row prices stay as they are, and only VAT under "1" is
                    // computed on the existing sums.
                    if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                    {
                        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                        {
                            sumVat += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                            summa += row.Summa;
                        }
                    }
                    else
                    {
                        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                        {
                            // The VAT portion is worked out under the old type code and taken out
                            // of the price before the row is recomputed.
                            row.Price -= PriceHelper.CalcVATAmountByType(row.Price, VATTypeOldValue, row.VAT);
                            row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                            row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);
                            sumVat += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                            summa += row.Summa;
                        }
                    }
                    this._vatSumma.EditValue = sumVat;
                    this._totalSumma.EditValue = summa + sumVat;
                    break;
                // Under code "2" the total equals the row sums, without the VAT sum added.
                case "2":
                    if (VATTypeOldValue == "3" || VATTypeOldValue == "4")
                    {
                        // VAT is taken from each row's sum before the price is raised by type "1"
                        // VAT, so _vatSumma reflects the sums from before the change.
                        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                        {
                            sumVat += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                            row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT);
                            row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                            row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);
                            summa += row.Summa;
                        }
                        this._vatSumma.EditValue = sumVat;
                        this._totalSumma.EditValue = summa;
                    }
                    else if (VATTypeOldValue == "1")
                    {
                        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                        {
                            sumVat += PriceHelper.CalcVATAmountByType(row.Summa, "1", row.VAT);
                            row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT);
                            row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                            row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);
                            summa += row.Summa;
                        }
                        this._vatSumma.EditValue = sumVat;
                        this._totalSumma.EditValue = summa;
                    }
                    break;
                // Under "3" and "4" the VAT sum is zero and the total is just the row sums.
                case "3":
                case "4":
                    if (VATTypeOldValue == "2")
                    {
                        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                        {
                            // The price is reduced by the VAT portion computed under the old code
                            // "2".
                            row.Price -= PriceHelper.CalcVATAmountByType(row.Price, VATTypeOldValue, row.VAT);
                            row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                            row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);
                            summa += row.Summa;
                        }
                        this._vatSumma.EditValue = 0m;
                        this._totalSumma.EditValue = summa;
                    }
                    else if (VATTypeOldValue == "1")
                    {
                        // Coming from "1", the row prices are kept and only the totals are reset.
                        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                            summa += row.Summa;
                        this._vatSumma.EditValue = 0m;
                        this._totalSumma.EditValue = summa;
                    }
                    break;

            }

        }
        // Runs in every case, including an empty list, so the contract part sum follows the
        // current total.
        CalculatePartSumma();
    }

    /// <summary>
    /// Reprices every row from the selected price list for the document date, converting into the
    /// document currency. Only the row fields change here; the VAT and total editors are not
    /// recalculated. The date editor must hold a value.
    /// </summary>
    private void UpdateMTRetToSupPrices()
    {
        var priceListRate = 1m;
        var priceListBase = 1m;
        // The out value gives the price list's currency code, which decides the conversion below.
        PriceHelper.GetPriceListRowVATType(_priceListType.Code, out _, out var newPriceListRateTabCode);
        // For a non-"AMD" price list the rate for the document date is fetched once and reused for
        // all rows. It stays at 1/1 otherwise.
        if (newPriceListRateTabCode != "AMD")
        {
            var curr = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(newPriceListRateTabCode, _date.EditValue!.Value);
            priceListRate = curr.Rate;
            priceListBase = curr.Base;
        }
        foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
        {
            var data1 = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType.Code,
                 row.MTID, row.UnitCode, _date.EditValue.Value, "");
            // There are three cases. The same currency takes the price as is. An "AMD" price list
            // converts through GetSumCurr with the document rate. Any other pair uses a cross
            // rate, for example a price of 10 × 400 / 1 / 500 × 1 = 8.
            if (newPriceListRateTabCode == _currCode.Code)
                row.Price = data1.Price;
            else if (newPriceListRateTabCode == "AMD")
                row.Price = TradePriceHelper.GetSumCurr(data1.Price, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
            else
                row.Price = (data1.Price * priceListRate / priceListBase / _currExChngRate.Rate * _currExChngRate.Base).RoundAs(2);
            row.DiscountPrice = (row.Price - (row.Price * row.Discount) / 100).RoundAs(2);
            row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);
        }
    }
    #endregion

    /// <summary>
    /// Refreshes the document exchange rate after the currency code or the date changes.
    /// </summary>
    private void ChangedCurrCodeOrDate()
    {
        // An empty, "AMD" or invalid currency code forces a read-only 1/1 rate.
        if (string.IsNullOrWhiteSpace(this._currCode.Code) || this._currCode.Code == "AMD" || !this._currCode.DoValidate())
        {
            this._currExChngRate.IsReadOnly = true;
            this._currExChngRate.Rate = 1M;
            this._currExChngRate.Base = 1M;
        }
        else
        {
            // The rate is editable unless the document is already stored and its state is neither
            // Draft nor Deleted.
            bool data = this.State == DocumentStateSE.Draft || this.State == DocumentStateSE.Deleted;
            this._currExChngRate.IsReadOnly = this.PO.StoredInDb && !data;
            try
            {
                // With an invalid date no rate is fetched. The error is reported through
                // ErrorHandler, and the rate editor keeps its previous Rate and Base.
                if (this._date.DoValidate())
                {
                    var curr = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(this._currCode.Code, this._date.EditValue!.Value);
                    this._currExChngRate.Rate = curr.Rate;
                    this._currExChngRate.Base = curr.Base;
                }
                else
                    throw new ASException(CommonResources.ValidateEmptyDate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        // Validation runs on both paths so the editor shows the state of the new rate.
        this._currExChngRate.DoValidate();
    }

    /// <summary>
    /// Converts row prices and sale prices from the previous document currency, held in the
    /// _mOldDoc fields, into the current one. It then recomputes the rows, refreshes the grid and
    /// rebuilds the totals.
    /// </summary>
    private void UpdatePricesForCurr()
    {
        foreach (MTRetToSupSpecificationRow row in this._mtRetToSupList)
        {
            // From "AMD" the amounts go through GetSumCurr. Otherwise a cross rate is used, for
            // example old 400/1 and new 500/1 turn a price of 100 into 100 × 400 / 1 / 500 × 1 =
            // 80. A zero rate or zero old base leaves the prices unchanged.
            if (this._mOldDocCurrCode == "AMD")
            {
                if (this._currExChngRate.Rate != 0M)
                {
                    row.Price = TradePriceHelper.GetSumCurr(row.Price, new ExchangeRate(this._currExChngRate.Base, this._currExChngRate.Rate));
                    row.SalePrice = TradePriceHelper.GetSumCurr(row.SalePrice, new ExchangeRate(this._currExChngRate.Base, this._currExChngRate.Rate));
                }
            }
            else if (!(this._currExChngRate.Rate == 0M) && !(this._mOldDocCurrExChngBase == 0M))
            {
                row.Price = (row.Price * this._mOldDocCurrExChngRate / this._mOldDocCurrExChngBase / this._currExChngRate.Rate * this._currExChngRate.Base).RoundAs(2);
                row.SalePrice = (row.SalePrice * this._mOldDocCurrExChngRate / this._mOldDocCurrExChngBase / this._currExChngRate.Rate * this._currExChngRate.Base).RoundAs(2);
            }
            // These sums are undiscounted. The CalculateDiscount call below rewrites Summa from
            // each row's own discount, while SaleSumma stays Price-based.
            row.Summa = (row.Price * row.Quantity).RoundAs(2);
            row.SaleSumma = (row.SalePrice * row.Quantity).RoundAs(2);
        }
        // With gDiscount false, the discount argument is ignored and each row keeps its Discount.
        this.CalculateDiscount(this._mtRetToSupList, (Decimal)this._discountPercent.Value, false);
        this._mtRetToSupGrid.Grid.RefreshData();
        this.CalcSummAndSummVAT();
    }

    /// <summary>
    /// Հաշվարկում է նյութական արժեքների գինը զեղի տոկոսի դեպքում
    /// </summary>
    private void CalculateDiscount(ObservableCollection<MTRetToSupSpecificationRow> mtList, decimal discount, bool gDiscount = true)
    {
        // With gDiscount true, the given percent overwrites every row's Discount. For example, a
        // price of 100 at 10% gives a DiscountPrice of 90, and a quantity of 3 gives a Summa of
        // 270. With false, the rows keep their own percents and only the derived values are
        // recomputed.
        if (gDiscount)
        {
            foreach (MTRetToSupSpecificationRow row in mtList)
            {
                row.Discount = discount;
                row.DiscountPrice = (row.Price * (1 - discount / 100)).RoundAs(2);
                row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
            }
        }
        else
        {
            foreach (MTRetToSupSpecificationRow row in mtList)
            {
                row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
            }
        }
    }

    /// <summary>
    /// True when any row's price differs from its discounted price, which the discount handler
    /// treats as a discount already being in use.
    /// </summary>
    private bool GetDiscountUse()
    {
        return _mtRetToSupList.Any(row => row.Price != row.DiscountPrice);
    }

    /// <summary>
    /// Applies a new header discount percent to all rows. Confirmation is asked only when the value
    /// actually changed, the list has rows, and either the old percent was non-zero or some row is
    /// already discounted.
    /// </summary>
    private void DiscountPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // A null new value is ignored, so clearing the editor changes nothing.
        if (e.NewValue == null) return;
        if (Convert.ToDecimal(e.NewValue.ToString()) != Convert.ToDecimal(e.OldValue.ToString()) && _mtRetToSupList.Count > 0)
        {
            if ((Convert.ToDecimal(e.OldValue) != 0) || GetDiscountUse())
            {
                if (MessageBox.Show(
                    string.Format(CommonResources.ComfirmDiscountChange),
                    Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                    MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    CalculateDiscount(_mtRetToSupList, Convert.ToDecimal(e.NewValue), true);
                    CalcSummAndSummVAT();
                    _mtRetToSupGrid.Grid.RefreshData();
                }
                else
                {
                    // On No the editor is set back to the old percent, and the rows are left as
                    // they were.
                    _discountPercent.EditValue = Convert.ToDecimal(e.OldValue);
                    _discountPercent.DoValidate();
                }
            }
            else
            {
                CalculateDiscount(_mtRetToSupList, Convert.ToDecimal(e.NewValue), true);
                CalcSummAndSummVAT();
                _mtRetToSupGrid.Grid.RefreshData();
            }
        }
        else
        {
            // An unchanged value or an empty list still reapplies the percent and recomputes the
            // totals.
            CalculateDiscount(_mtRetToSupList, Convert.ToDecimal(e.NewValue), true);
            CalcSummAndSummVAT();
            _mtRetToSupGrid.Grid.RefreshData();
        }
    }

    /// <summary>
    /// Rebuilds the VAT sum and the total from the row sums, according to the trimmed VAT type
    /// code.
    /// </summary>
    private void CalcSummAndSummVAT()
    {
        decimal vatSumma = 0;
        decimal rSumma = 0;
        // Only codes "1" and "2" compute VAT per row. Under "1" the VAT is added on top, so row
        // sums of 100 with a VAT of 20 show a total of 120, while under "2" the total stays at
        // 100. Any other code gives a VAT sum of 0 and a total equal to the plain row sums.
        if (_vatType.Code.Trim().InList("1", "2"))
        {
            foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
            {
                vatSumma += PriceHelper.CalcVATAmountByType(row.Summa, _vatType.Code, row.VAT);
                rSumma += row.Summa;
            }
            this._vatSumma.EditValue = vatSumma;
            this._totalSumma.EditValue = rSumma;
            if (_vatType.Code.Trim() == "1")
                this._totalSumma.EditValue = Convert.ToDecimal(this._totalSumma.EditValue) + Convert.ToDecimal(this._vatSumma.EditValue);
        }
        else
        {
            this._totalSumma.EditValue = _mtRetToSupList.Sum(row => row.Summa);
            this._vatSumma.EditValue = 0m;
        }
        CalculatePartSumma();
    }

    /// <summary>
    /// Passes the total to the supplier contract container, converted through GetSumNNC with the
    /// current rate. When the rate Base is 0 the unconverted total is passed instead.
    /// </summary>
    private void CalculatePartSumma()
    {
        var partSum = _totalSumma.Value;
        if (_currExChngRate.Base != 0)
        {
            partSum = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, new ExchangeRate(_currExChngRate.Base,
                                                _currExChngRate.Rate));
        }
        _supplierContractContainer.CalculatePartSumma(partSum);
    }

    /// <summary>
    /// Opens a goods search whose basket rows are appended to the list. Unlike AddMTToList, it does
    /// not merge them into existing rows of the same item. A valid document date is required first.
    /// </summary>
    private void FilteredSearch_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            if (!this._date.DoValidate())
            {
                this._date.SetFocus();
                throw new ASException(CommonResources.ValidateEmptyDate);
            }
            FilteredSearch filteredSearch = new()
            {
                FilterDataView = new GoodsGroups(),
                SearchDataView = new GoodsFilter(true, GoodsTypesSE.Good, "", false, "", true, ""),
                ResultsList = new MTReturnToSupplierFilteredSearchList(this)
            };
            // With a partner selected, the filtered view is built with the partner code, while the
            // plain search view stays unrestricted.
            if (!(string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))) {
                filteredSearch.FilteredSearchDataView = new GoodsFilter(true, GoodsTypesSE.Good, "", false, "", true,
                        _supplierContractContainer.PartnerCode.Code);
            }
            FilteredSearchWindow filteredSearchWin = new(filteredSearch, this, true);
            if (filteredSearchWin.ShowDialog().Value)
            {
                string dbUserMsg;
                foreach (MTRetToSupSpecificationRow row in filteredSearchWin.BasketResult)
                {
                    row.Storage = this._storage.Code;
                    // A non-blank reply replaces the row's unit, and a blank one keeps the unit
                    // that came from the basket.
                    dbUserMsg = TradeSettings.CreateTradeClient().CommonServices.GetMTQntUnitByMTIDPriceTypeAndDocDate(row.MTID, this._priceListType.Code, this._date.EditValue!.Value);
                    if (!string.IsNullOrWhiteSpace(dbUserMsg))
                        row.UnitCode = dbUserMsg;
                    QntUnitCacheRow qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, false);
                    // A unit missing from the cache leaves the unit brief empty rather than
                    // failing.
                    row.UnitBrief = ((qntUnit != null) ? qntUnit.Brief : "");
                    row.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, row.MTID, row.UnitCode, _date.EditValue!.Value, _currCode.Code);
                    // The header percent is copied only when discounts in returns are allowed and
                    // the percent is non-zero. Otherwise the basket row's own Discount is used.
                    if (_isParamAllowDiscountInReturn)
                        if(this._discountPercent.Value != 0)
                            row.Discount = this._discountPercent.Value;
                    row.DiscountPrice = (row.Price - (row.Price * row.Discount) / 100).RoundAs(2);
                    row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                    // Each new row takes the next RowID from _maxRowID, which is then advanced so
                    // IDs do not repeat within the window.
                    row.RowID = this._maxRowID;
                    this._mtRetToSupList.Add(row);
                    ++this._maxRowID;
                }
                this._mtRetToSupGrid.Grid.RefreshData();
                this.CalcSummAndSummVAT();
            }
            // Runs even when the dialog is cancelled, and the grid's current item may be null.
            this.RowInfoChange?.Invoke((MTRetToSupSpecificationRow)((DataControlBase)_mtRetToSupTableView.Grid).CurrentItem);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Opens the availability and turnover view for the current row. With no current row it passes
    /// an empty storage, an MTID of -1 and empty codes, and only the supplier is given.
    /// </summary>
    private void ViewAvailAndTurn_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            MTRetToSupSpecificationRow row = (MTRetToSupSpecificationRow)((DataControlBase)_mtRetToSupTableView.Grid).CurrentItem;
            if (row != null)
            {
                MTAvailAndTurnWindow _MTAvailAndTurnWindow = new MTAvailAndTurnWindow(
                    DialogWindowMode.ViewMode, this, row.Storage,
                    _supplierContractContainer.PartnerCode.Code, row.MTID, row.MTCode, row.UnitCode);
                _MTAvailAndTurnWindow.Invoke();
            }
            else
            {
                MTAvailAndTurnWindow _MTAvailAndTurnWindow = new MTAvailAndTurnWindow(
                    DialogWindowMode.ViewMode, this, "",
                    _supplierContractContainer.PartnerCode.Code, -1, "", "");
                _MTAvailAndTurnWindow.Invoke();
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// The availability button is enabled when the user may view any one of the four reports.
    /// Filtered search follows the grid's AllowAdd flag.
    /// </summary>
    private void MTRetToSupGrid_RefreshButtons(object sender, EventArgs e)
    {
        _viewAvailAndTurn.IsEnabled = Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepAvailability).AllowView
            || Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepAvailabilityTreeView).AllowView
            || Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.GoodsRepOperations).AllowView
            || Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepSalesAnalysis).AllowView;
        _filteredSearch.IsEnabled = this._mtRetToSupGrid.AllowAdd;
    }

    /// <summary>
    /// F8 does the same as the code-enter button, including its enabled check.
    /// </summary>
    protected override void OnF8() => this.On_CodeEnterClick();

    /// <summary>
    /// Adds one unit of the item whose code is typed into the barcode box. A blank box opens a
    /// goods browser to pick the code instead.
    /// </summary>
    private void On_CodeEnterClick()
    {
        // Skips when the button is missing or disabled, so the F8 shortcut obeys the same state as
        // the button.
        if (_codeEnter == null || !_codeEnter.IsEnabled)
            return;
        _barCode.DoValidate();
        try
        {
            string code = _barCode.Text.Trim();
            if (string.IsNullOrWhiteSpace(code))
            {
                // The browser needs a valid date. Cancelling it clears and refocuses the box
                // without adding anything.
                if (!_date.DoValidate() || !_date.EditValue.HasValue)
                {
                    _date.SetFocus();
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
                GoodsFilter goodsFilter = new GoodsFilter(true, GoodsTypesSE.Good, "", false, "", true, "");
                ModalBrowser modalBrowser = new ModalBrowser(goodsFilter)
                {
                    Owner = this,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                if (modalBrowser.Show())
                    code = goodsFilter.ValueMember(modalBrowser.SelectedRowIndex);
                else
                {
                    _barCode.Text = "";
                    _barCode.SetFocus();
                    return;
                }
            }
            // Codes longer than 20 characters are rejected before the cache lookup.
            if (code.Length > 20)
                throw new ASException(string.Format(TradeResources.ErrMTCodeLen, (object)20, (object)code));
            else
            {
                MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(code, false);

                if (item == null)
                {
                    _barCode.SetFocus();
                    throw new ASException(string.Format(TradeResources.MTEgineInavidMaterial, (object)code));
                }

                // Quantity 1 and an empty unit, so the item's default unit is used. A matching row
                // has its quantity increased rather than getting a duplicate.
                this.AddMTToList(item, 1m, "");
            }
            this._barCode.Text = "";
            this.CalcSummAndSummVAT();
            _vatSumma.DoValidate();
            // Points the info panel at the last row of the list.
            this.RowInfoChange?.Invoke(this._mtRetToSupList[this._mtRetToSupList.Count - 1]);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    private void CodeEnter_Click(object sender, RoutedEventArgs e) => this.On_CodeEnterClick();

    private void BarCode_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        // Enter adds the scanned barcode's item; the barcode's unit and quantity come with it.
        if (e.Key != System.Windows.Input.Key.Enter || System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.None
            || _barCode.IsReadOnly || string.IsNullOrWhiteSpace(_barCode.Text))
            return;
        string barCode = _barCode.Text.Trim();
        // The barcode is passed by ref and may be rewritten by the lookup. The rewritten text is
        // what appears in the error message.
        MaterialCacheRow item = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers.TryGetItemByBarCode(ref barCode, out decimal quantity, out string unitCode, out _);
        if (item == null)
        {
            _barCode.SetFocus();
            throw new ASException(string.Format(CommonResources.ErrBarCodeNotExist, barCode));
        }
        AddMTToList(item, quantity, unitCode);
        _barCode.Text = "";
        CalcSummAndSummVAT();
        _vatSumma.DoValidate();
        RowInfoChange?.Invoke(_mtRetToSupList[^1]);
    }

    /// <summary>
    /// Adds the quantity to the row of the same item, unit and storage, else appends a row priced
    /// from the document's price list, VAT type, date and currency; the row's quantity cell is
    /// selected.
    /// </summary>
    private void AddMTToList(MaterialCacheRow item, decimal quantity, string unitCode)
    {
        // Rows are matched on item, unit and current storage. The same item in another unit or
        // storage gets its own row.
        if (string.IsNullOrWhiteSpace(unitCode))
            unitCode = item.Unit;
        int index = _mtRetToSupList.FindIndex(x => x.MTID == item.Id && x.UnitCode == unitCode && x.Storage == _storage.Code);
        // Only a new row is priced here. A matched row keeps its Price and Discount and only gets
        // a larger quantity.
        MTRetToSupSpecificationRow row = index >= 0 ? _mtRetToSupList[index] : new MTRetToSupSpecificationRow
        {
            IsPartySelected = false,
            Storage = _storage.Code,
            RowID = _maxRowID,
            MTID = item.Id,
            MTCode = item.MTCode,
            UnitCode = unitCode,
            Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType(_priceListType.Code, _vatType.Code, item.Id, unitCode, _date.EditValue.Value, _currCode.Code),
            Discount = _isParamAllowDiscountInReturn ? _discountPercent.Value : 0m,
            VAT = _vatType.Code.Trim().InList("1", "2") && item.VAT
        };
        if (index < 0)
        {
            _mtRetToSupList.Add(row);
            _maxRowID++;
            index = _mtRetToSupList.Count - 1;
        }
        // A new row starts from quantity 0, so it ends up with exactly the given quantity. For
        // example, an existing 2 plus 1 gives 3, and at a price of 50 with a 10% discount the
        // Summa is 45 × 3 = 135.
        row.Quantity += quantity;
        row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);
        row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
        // The index is turned into a grid row handle so that the selection also works when the
        // grid is sorted or filtered.
        SelectCellInGrid(_mtRetToSupTableView, _mtRetToSupGrid, _mtRetToSupGrid.Grid.GetRowHandleByListIndex(index), "Quantity");
    }

    /// <summary>
    /// Replaces row prices with the last incoming price and discounted price for the document
    /// currency, the supplier and the date. A date is required, and an empty list returns at once.
    /// </summary>
    private void FillFromLastPurchase_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            if (_date.EditValue.HasValue)
            {
                if (_mtRetToSupList.Count == 0)
                    return;
                // A partner id of -1 is sent when no partner is chosen or the partner is not in
                // the cache.
                int partnerCode = -1;
                if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
                {
                    var partner = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code, false);
                    if (partner != null)
                        partnerCode = partner.Id;
                }

                foreach (MTRetToSupSpecificationRow row in _mtRetToSupList)
                {
                    if (row.MTID != -1)
                    {
                        var price = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPrice(row.MTID, row.UnitCode, this.PO.ISN, _currCode.Code, partnerCode, _date.EditValue.Value);

                        // Rows for which no price is found keep their current values. Rows with an
                        // MTID of -1 are skipped without a request.
                        if (price.MaterialHasPrice)
                        {
                            row.Price = price.Price;
                            row.DiscountPrice = price.DiscountPrice;
                            // The DiscountPrice here comes from the server rather than from the
                            // row's Discount, and the Summa follows it.
                            row.Summa = (row.Quantity * price.DiscountPrice).RoundAs(2);
                            row.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode, false).Brief;
                            row.ValidateWithoutResponse();
                        }
                    }
                }

                _mtRetToSupGrid.Grid.RefreshData();
                _mtRetToSupGrid.ConfigureButtons();
            }
            else
            {
                _date.SetFocus();
                MessageBox.Show(CommonResources.ValidateEmptyDate, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Posts the panel update through the Dispatcher so it runs later on the UI thread instead of
    /// inside the current event. Null clears the panel.
    /// </summary>
    private void ChangeRowInfo(MTRetToSupSpecificationRow Row = null)
    {
        if (Row == null)
            Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
        else
            Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel), Row);
    }

    private void SetRowInfoToPanel(MTRetToSupSpecificationRow row)
    {
        try
        {
            // A row without an item code clears the panel, the same as no row.
            if (string.IsNullOrWhiteSpace(row.MTCode))
                CleanInfoPanel();
            else
            {
                // IsChanged is saved before the panel is filled and restored after it, so showing
                // a row's details leaves the document's modified flag as it was.
                _isChanged = IsChanged;
                _infoItemName.Text = $"{row.MTCode} - {row.MTName}";

                SetAvailabilityInfoToPanel(row);
                IsChanged = _isChanged;

            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }
}
