/*
 * Fills the income document's specification rows with the latest purchase prices from the trade
 * service, then recalculates sale prices, sums, totals and variance against the last purchase
 * price. FillLatestPurchasePrices_Click builds one request of material and unit pairs and, when a
 * partner is set, asks again without the partner for pairs whose discount price came back as zero.
 * It writes the prices into the rows and then, for non-income documents, prices each row for sale
 * through UpdateSalePriceAndSaleSumma or FillSalePriceAndSaleSumma. All of these methods share the
 * window's row list and its date, currency, exchange-rate and VAT-type editors. AddToolbarItems
 * adds the window's extra toolbar links.
 */
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Layout.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Settings = QuataVik.SME.Core.UI.Settings;
using TradeCommon = QuataVik.SME.Trade.Common;
using QuataVik.SME.Core.UI.Extensions;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T>
    where T : MTIncomeBase, new()
{
    #region Events & Methods

    private void FillLatestPurchasePrices_Click(object sender, RoutedEventArgs e)
    {
        // A date is required because it goes into the price request and later into the sale price
        // lookup; without it, focus moves to the date editor and a warning is shown.
        if (_date.EditValue.HasValue)
        {
            if (_mtIncomeList.Count == 0)
            {
                return;
            }

            // -1 means no partner and is kept when the partner code is empty or not found in the
            // cache; the fallback request below relies on this value.
            var partnerID = -1;
            if (!string.IsNullOrWhiteSpace(_supplierContractContainer.PartnerCode.Code))
            {
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code);
                if (partner != null)
                    partnerID = partner.Id;
            }

            var requestData = new MTIncomePriceAndDiscountPriceForListRequest
            {
                ISN = PO.ISN,
                CurrCode = _currCode.Code,
                PartId = partnerID,
                Date = _date.EditValue.Value
            };

            // The Contains check adds each material and unit pair once, as MTByQntUnit equality
            // compares them, even when several rows share it.
            foreach (var row in _mtIncomeList)
            {
                var materialItem = new MTByQntUnit(row.MTID, row.UnitCode);
                if (!requestData.Materials.Contains(materialItem))
                    requestData.Materials.Add(materialItem);
            }

            var previousPricesList = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPriceForList(requestData);

            // The fallback runs only when a partner was sent and at least one returned price has a
            // zero discount price. For example, with materials A, B and C, if the partner answer
            // is A at 10 and B at 0, B is dropped and a second, partner-less request asks for B
            // and C. Its results are appended. If no zero is returned, missing materials are not
            // asked for again.
            if (previousPricesList.Count!=0 && requestData.PartId != -1)
            {
                if (previousPricesList.Any(p => p.DiscountPrice == 0M))
                {
                    previousPricesList.RemoveAll(p => p.DiscountPrice == 0M);
                    requestData.PartId = -1;
                    requestData.Materials = requestData.Materials.Where(m => !previousPricesList.Any(p => p.MaterialID == m.MTID && p.UnitCode == m.QntUnit)).ToList();
                    var alternativePricesList = TradeSettings.CreateTradeClient().CommonServices.GetMTIncomePriceAndDiscountPriceForList(requestData);
                    previousPricesList.AddRange(alternativePricesList);
                }
            }

            // The storage counts as retail only when its code is set and the cached storage has
            // Retail true; an unknown code gives false.
            var isRetail =
                !string.IsNullOrWhiteSpace(_storage.Code) &&
                TradeSettings.TradeCacheService.Storage.GetItem(_storage.Code)?.Retail == true;

            foreach (var row in _mtIncomeList)
            {
                // Rows with MTID -1 have no material and are left untouched.
                if (row.MTID == -1)
                    continue;

                // The first entry that matches both material and unit is used; rows with no match
                // keep their current values.
                var incomePricesItem = previousPricesList.FirstOrDefault(x => x.MaterialID == row.MTID && x.UnitCode == row.UnitCode);
                if (incomePricesItem == null)
                    continue;

                row.Price = incomePricesItem.Price;
                row.DiscountPrice = incomePricesItem.DiscountPrice;
                // The row sum comes from the discount price, not the list price, rounded to two
                // places; for example, 1.234 × 3 = 3.702 becomes 3.70.
                row.Summa = (incomePricesItem.DiscountPrice * row.Quantity).RoundAs(2);
                row.Discount = incomePricesItem.Discount;
                // Sale prices are set only for documents that are not plain income documents:
                // retail storages use the markup formula, and other storages use the sale price
                // type.
                if (!_isMTIncomeDoc)
                {
                    if (isRetail)
                        UpdateSalePriceAndSaleSumma(row);
                    else
                        FillSalePriceAndSaleSumma(row);
                }
                row.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode).Brief;
                row.ValidateWithoutResponse();
            }

            // Document totals are recalculated only once, after every row has been updated.
            CalcSummAndSummVAT();

            // When the rows already hold last purchase prices, only the percentages are recomputed
            // for all rows; otherwise last prices and variance are computed for the current grid
            // row and shown in the panel.
            if (TradeCommon.Parameters.ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService))
            {
                if (ShowLastPurchasePrices)
                {
                    SetVariancePercent();
                }
                else
                {
                    CalcLastPurchasePricesAndVariancePercentAndSetToPanel(
                        (MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
                }
            }

            _mtIncomeGrid.Grid.RefreshData();
            _mtIncomeGrid.ConfigureButtons();
        }
        else
        {
            ControlsHelper.SetFocus(_date);
            MessageBox.Show(SME.Common.Resources.ValidateEmptyDate, Settings.ProgramName,
                MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// With no row given, every row is updated. Variance is (discount price − last price) / last
    /// price × 100, rounded to two places; for example, 110 against 100 gives 10.00. Values of 1000
    /// or more become 999.99, and values of −1000 or less become −99.99.
    /// </summary>
    private void SetVariancePercent(MTIncomeSpecificationRow row = null)
    {
        if (row == null)
        {
            foreach (var materialRow in _mtIncomeList)
            {
                if (materialRow.LastPurchasePrice != 0)
                {
                    materialRow.VariancePercent =
                        ((materialRow.DiscountPrice - materialRow.LastPurchasePrice) / materialRow.LastPurchasePrice *
                         100).RoundAs(2);
                    
                    if (materialRow.VariancePercent / 1000 >= 1)
                        materialRow.VariancePercent = 999.99M;
                    else if (materialRow.VariancePercent / 1000 <= -1)
                        materialRow.VariancePercent = -99.99M;
                }
                else
                {
                    // A zero last purchase price gives a variance of 0, so there is no division by
                    // zero.
                    materialRow.VariancePercent = 0;
                }
            }
        }
        else
        {
            if (row.LastPurchasePrice != 0)
            {
                row.VariancePercent = ((row.DiscountPrice - row.LastPurchasePrice) / row.LastPurchasePrice * 100).RoundAs(2);
                
                if (row.VariancePercent / 1000 >= 1)
                    row.VariancePercent = 999.99M;
                else if (row.VariancePercent / 1000 <= -1)
                    row.VariancePercent = -99.99M;
            }
            else
            {
                row.VariancePercent = 0;
            }
        }
    }
    #endregion

    /// <summary>
    /// The sale price is derived from the discount price and the row's markup percentage, and the
    /// sale sum from that price and the quantity.
    /// </summary>
    protected void UpdateSalePriceAndSaleSumma(MTIncomeSpecificationRow row)
    {
        row.SalePrice = CalculateSalePrice(row.DiscountPrice, row.ExtraPercent, row.VAT);
        row.SaleSumma = (row.SalePrice * row.Quantity).RoundAs(2);
    }

    /// <summary>
    /// With a sale price type, a row whose sale price is zero gets the price from the service. That
    /// price is raised by VAT when the price type's VAT flag is "1", rounded, and turned back into
    /// a markup percentage. A zero price from the service sets the markup to -100. A row that
    /// already has a sale price keeps it, and only its sum and markup are recalculated. Without a
    /// sale price type, the markup formula is used.
    /// </summary>
    protected void FillSalePriceAndSaleSumma(MTIncomeSpecificationRow row)
    {
        if (!string.IsNullOrWhiteSpace(SalePriceType))
        {
            if (row.SalePrice == 0)
            {
                // _date.EditValue.Value is read directly, so _date must hold a value; the click
                // handler checks this before calling.
                var res = TradeSettings.CreateTradeClient().CommonServices.GetPrice(SalePriceType, row.MTID, row.UnitCode, _date.EditValue.Value, _currCode.Code);
                if(res.Price != 0)
                {
                    row.SalePrice = res.Price;
                    row.SaleSumma = (row.SalePrice * row.Quantity).RoundAs(2);
                    // The window's RoundDgr is used when set; otherwise the price type's rounding
                    // degree is read from the service.
                    var roundDgr = string.IsNullOrWhiteSpace(RoundDgr)
                        ? TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(SalePriceType)
                        : RoundDgr;

                    PriceHelper.GetPriceListRowVATType(SalePriceType, out string vat, out _);

                    if (vat == "1")
                    {
                        // With _constVAT set to 20, a price of 1000 becomes 1200.
                        row.SalePrice += (row.SalePrice * _constVAT / 100).RoundAs(2);
                    }

                    // Rounding uses the rounding degree and rounds up when RoundToUpper is "1".
                    row.SalePrice = TradeCommon.Methods.RoundPrice(row.SalePrice, roundDgr, RoundToUpper == "1");
                    row.SaleSumma = (row.SalePrice * row.Quantity).RoundAs(2);

                    row.ExtraPercent = PriceHelper.CalculateExtraPercent(row.DiscountPrice,
                        row.SalePrice, row.VAT, _vatType.Code, _currCode.Code,
                        new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
                }
                else row.ExtraPercent = -100;
            }
            else
            {
                row.SaleSumma = (row.SalePrice * row.Quantity).RoundAs(2);

                row.ExtraPercent = PriceHelper.CalculateExtraPercent(row.DiscountPrice,
                    row.SalePrice, row.VAT, _vatType.Code, _currCode.Code,
                    new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate));
            }
        }
        else
        {
            UpdateSalePriceAndSaleSumma(row);
        }
    }

    /// <summary>
    /// In a non-AMD currency with a nonzero exchange-rate base, the price first passes through
    /// GetSumNNC. VAT is then added for VAT type "1", and the markup is applied last. For example,
    /// an AMD price of 100 with another VAT type and a 25% markup gives 125.00.
    /// </summary>
    private decimal CalculateSalePrice(decimal price, decimal extraPercent, bool rowVAT)
    {
        var exchangeRate = new ExchangeRate
        {
            Rate = _currExChngRate.Rate,
            Base = _currExChngRate.Base
        };

        if (_currCode.Code != "AMD")
        {
            if (_currExChngRate.Base != 0)
            {
                price = SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(price, exchangeRate, true, 2);
            }
        }

        if (_vatType.Code == "1")
        {
            price += PriceHelper.CalcVATAmountByType(price, _vatType.Code, rowVAT);
        }

        return (price + price * extraPercent / 100).RoundAs(2);
    }

    protected override void AddToolbarItems()
    {
        // The base toolbar items come first, and the window's five links follow in the order
        // listed.
        base.AddToolbarItems();
        Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg"));
        Ribbon.ToolbarItemLinks.Add(_barSubItemActions.ConvertForToolbar("t_action_16.svg"));
        Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg"));
        Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg"));
        Ribbon.ToolbarItemLinks.Add(_barButtonDocumentSettings.ConvertForToolbar("t_page_white_gear_16.svg"));
    }
}
