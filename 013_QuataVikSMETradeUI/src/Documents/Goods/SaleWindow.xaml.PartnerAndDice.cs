/*
 * Fills sale rows from the material cache, works out their discount prices and sums, totals the
 * document, and handles choosing a buyer or discount card for the sale window. A new row goes
 * through FillSaleWindowSaleRow, which takes one of two routes. The discount route calls
 * CalculateSaleRowDiscountPrice and then CalculateSaleRowSummaAndDiscountSumma; the other route is
 * the flat CalculateSaleRowSumma. CalculateDocumentSumma then sums the undeleted rows, refreshes
 * the bonus text and the rounded totals, and redraws the grid. Each partner-selection handler
 * clears the current partner card before loading a new one, and only once a choice has been
 * confirmed.
 */
using System;
using System.Linq;
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.DropDownDataProvider;
using QuataVik.SME.Trade.UI.Enums;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Grid;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// SaleWindow
/// Partner and discount card
/// </summary>
public partial class SaleWindow
{
    /// <summary>
    /// Goods get the default storage and an unselected party flag, while other item types get an
    /// empty storage and a null flag. The discount route runs only when discounts are on without
    /// the discount extension, and either the app is online or automatic discount calculation is
    /// off.
    /// </summary>
    private void FillSaleWindowSaleRow(SaleRow saleRow, MaterialCacheRow materialRow, string unitCode, decimal price, decimal quantity)
    {
        saleRow.ItemType = materialRow.Type;
        if (materialRow.Type == GoodsTypesSE.Good.Value)
        {
            saleRow.Storage = _defaultStorage;
            saleRow.IsPartySelected = false;
        }
        else
        {
            saleRow.Storage = "";
            saleRow.IsPartySelected = null;
        }

        saleRow.ItemID = materialRow.Id;
        saleRow.ItemCode = materialRow.MTCode;
        saleRow.ItemName = materialRow.Caption;
        saleRow.BarCode = materialRow.BarCode;
        saleRow.UnitCode = unitCode;
        // A unit code that is not in the cache gives an empty brief rather than a null.
        saleRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode, false)?.Brief ?? "";
        saleRow.VAT = materialRow.VAT;
        saleRow.Quantity = quantity;
        saleRow.Price = price;

        if (Settings.ParametersService.DiscountUse() && !Settings.ParametersService.DiscountExtensionUse())
        {
            if (!Settings.IsOffline || !Settings.ParametersService.CalcDiscountAuto())
            {
                // The card percentage shown in the bonus panel comes first, so this text must
                // parse as a decimal.
                saleRow.Discount = Convert.ToDecimal(BonusInfo.TB_DiscountPercent.Text);
                if (saleRow.Discount == 0M)
                {
                    // The material's own discount applies only when the card gives zero, and
                    // either the document is a return or no discount price list type is set.
                    if (!_docIsSale || string.IsNullOrWhiteSpace(_discountPriceListType))
                        saleRow.Discount = materialRow.Discount;
                }

                // The price-list step may replace Discount. Full recalculation is skipped when a
                // sale already has a nonzero list price: with a list price of 900 and a quantity
                // of 2, Summa stays 1800.00 instead of being rebuilt from the percentage.
                CalculateSaleRowDiscountPrice(ref saleRow);
                CalculateSaleRowSummaAndDiscountSumma(saleRow, !_docIsSale || saleRow.DiscountPrice == 0M);
                // BeginSumma is the undiscounted gross, for example 2 × 150.50 = 301.00.
                saleRow.BeginSumma = (saleRow.Quantity * saleRow.Price).RoundAs(2);
                return;
            }
        }
        CalculateSaleRowSumma(saleRow);
    }

    /// <summary>
    /// Acts only on sales with discounts enabled. With no discount price list type, DiscountPrice
    /// becomes 0, and the caller treats that as a cue to recompute from the percentage.
    /// </summary>
    private void CalculateSaleRowDiscountPrice(ref SaleRow saleRow)
    {
        if (_docIsSale && Settings.ParametersService.DiscountUse())
        {
            if (string.IsNullOrWhiteSpace(_discountPriceListType))
            {
                saleRow.DiscountPrice = 0M;
            }
            else
            {
                decimal? nullable;
                // Offline, the price is read from the cached current prices, keyed by item, price
                // type and unit. Online, it is requested for the date parsed from the status bar
                // clock text.
                if (Settings.IsOffline)
                {
                    CurrentPricesCacheRow tempDate = TradeSettings.TradeCacheService.CurrentPrices.GetItem(new CurrentPricesCacheRow.RowKey { MTID = saleRow.ItemID, PriceType = _discountPriceListType, Unit = saleRow.UnitCode }, false);
                    nullable = tempDate?.Price;
                }
                else
                {
                    PricesDataProvider.DataRow tempDate = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_discountPriceListType, saleRow.ItemID, saleRow.UnitCode, StatusBar.TB_Time.Text.ToDateOnly(), "");
                    nullable = tempDate?.Price;
                }

                // A missing price and a zero price are both treated as no list price.
                if (nullable.HasValue && nullable.Value != 0M)
                {
                    // A list in the document currency is used as is. A list in "AMD" is divided by
                    // the document rate and multiplied by its base, so 4000 at rate 400 and base 1
                    // gives 10.00. Any other currency goes through the list's own rate first and
                    // then through the document rate.
                    if (_discountPriceListCurr == _currCode)
                        saleRow.DiscountPrice = nullable.Value;
                    else if (_discountPriceListCurr == "AMD")
                        saleRow.DiscountPrice = (nullable.Value / _exchangeRate.Rate * _exchangeRate.Base).RoundAs(2);
                    else
                        saleRow.DiscountPrice = (nullable.Value * _discountPriceListExchangeRate.Rate / _discountPriceListExchangeRate.Base / _exchangeRate.Rate * _exchangeRate.Base).RoundAs(2);
                    // VAT is adjusted only when the mapped list VAT type differs from the
                    // document's and the row's VAT flag is set.
                    if (Methods.VATAndRetailVATMapping(_discountPriceListVATType, true) != _vatType && saleRow.VAT.Value)
                    {
                        string discountPriceListVatType = _discountPriceListVATType;
                        switch (discountPriceListVatType)
                        {
                            // List type "1" against document types "2" or "5" adds a VAT amount
                            // computed as type "1". List types "2" and "5" against "1", "3" or "4"
                            // subtract an amount computed as type "5". Every other combination is
                            // left unchanged.
                            case "1":
                                if (!_vatType.InList("2", "5"))
                                    break;
                                saleRow.DiscountPrice += PriceHelper.CalcVATAmountByType(saleRow.DiscountPrice, "1", saleRow.VAT.Value);
                                break;

                            case "2":
                                if (!_vatType.InList("1", "3", "4"))
                                    break;
                                saleRow.DiscountPrice -= PriceHelper.CalcVATAmountByType(saleRow.DiscountPrice, "5", saleRow.VAT.Value);
                                break;

                            case "5":
                                if (!_vatType.InList("1", "3", "4"))
                                    break;
                                saleRow.DiscountPrice -= PriceHelper.CalcVATAmountByType(saleRow.DiscountPrice, "5", saleRow.VAT.Value);
                                break;

                            default:
                                break;
                        }
                    }

                    // After rounding to the discount price type's degree, a row with no price
                    // takes the list price as its price. Otherwise the percentage is derived, so a
                    // price of 1000 and a list price of 900 give a Discount of 10.00.
                    saleRow.DiscountPrice = Methods.RoundPrice(saleRow.DiscountPrice, _discountPriceTypeRoundDegree, true);
                    if (saleRow.Price == 0M)
                        saleRow.Price = saleRow.DiscountPrice;
                    else
                        saleRow.Discount = (100M * (saleRow.Price - saleRow.DiscountPrice) / saleRow.Price).RoundAs(2);
                }
                else if (Convert.ToDecimal(BonusInfo.TB_DiscountPercent.Text) != 0M)
                {
                    // Fallback to the card percentage: a price of 1000 at 5 gives 950.00 before
                    // rounding to the price list degree.
                    saleRow.Discount = Convert.ToDecimal(BonusInfo.TB_DiscountPercent.Text);
                    saleRow.DiscountPrice = Methods.RoundPrice((saleRow.Price * (100M - saleRow.Discount) / 100M).RoundAs(2), _priceListTypeRoundDgr, true);
                }
                else
                {
                    // With neither a list price nor a card percentage, the row carries no
                    // discount.
                    saleRow.DiscountPrice = saleRow.Price;
                    saleRow.Discount = 0M;
                }
            }
        }
    }

    /// <summary>
    /// When calcDiscountPrice is false, the existing DiscountPrice is kept. With fromEditRowWindow,
    /// Summa was typed by the user, so the unit price is derived from it and Summa is not
    /// overwritten. On that path Quantity must be nonzero, because decimal division by zero throws.
    /// BeginSumma is left to the caller.
    /// </summary>
    private void CalculateSaleRowSummaAndDiscountSumma(SaleRow row, bool calcDiscountPrice = true, bool fromEditRowWindow = false)
    {
        if (Settings.ParametersService.DiscountUse())
        {
            if (calcDiscountPrice)
            {
                if (fromEditRowWindow)
                {
                    // For example, a Summa of 270.90 over 2 gives 135.45; against a price of
                    // 150.50 that makes a Discount of 10.00.
                    row.DiscountPrice = Methods.RoundPrice((row.Summa / row.Quantity).RoundAs(2), _priceListTypeRoundDgr, true);
                    row.Discount = row.Price > 0M ? (100M * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2) : 0M;
                }
                else
                    row.DiscountPrice = Methods.RoundPrice((row.Price * (100M - row.Discount) / 100M).RoundAs(2), _priceListTypeRoundDgr, true);
            }

            if (!fromEditRowWindow)
                row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);

            // DiscountSumma is the rounded gross minus Summa: 301.00 − 270.90 = 30.10.
            row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa).RoundAs(2);
        }
        else
            CalculateSaleRowSumma(row);
    }

    /// <summary>
    /// With no discount, the discount price equals the price, both discount fields are zero, and
    /// BeginSumma matches Summa.
    /// </summary>
    private static void CalculateSaleRowSumma(SaleRow row)
    {
        row.DiscountPrice = row.Price;
        row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
        row.Discount = 0M;
        row.DiscountSumma = 0M;
        row.BeginSumma = row.Summa;
    }

    private void CalculateDocumentSumma()
    {
        // The raw, unrounded sum of the undeleted rows. The bonus text is refreshed before the
        // totals, and the grid is refreshed last so that it shows the updated row values.
        _saleTotalAmmount = _materialsRowsList.Where(r => !r.IsDeleted).Sum(r => r.Summa);
        UpdateAccumulatedBonusText();
        CalculateTotalAmount();
        UpdateChangeOrPaySum();
        OnFocusedRowHandleChanged();
        GridControl.RefreshData();
    }

    /// <summary>
    /// Shows the bonus the sale earns (or, for a return on a base document, gives back).
    /// </summary>
    private void UpdateAccumulatedBonusText()
    {
        // Bonus text is only updated online; offline it keeps whatever it last showed.
        if (!Settings.IsOffline)
        {
            if (Settings.ParametersService.UseBonus() && _isBonusCard && _docIsSale)
            {
                decimal accamulatedBonus = 0M;
                // When bonuses are not recalculated on repayment, they are still calculated while
                // nothing is paid from bonus; if something is, the figure stays 0. The extension
                // calculation is chosen whenever the bonus extension is on.
                if (!Settings.ParametersService.NoCalcBonusesWhenRePay())
                {
                    accamulatedBonus = Settings.ParametersService.BonusExtensionUse() && _docIsSale ? CalculateBonusUsingExtension() : CalcBonuses();
                }
                else if (Convert.ToDecimal(TotalInfo.TB_FromBonus.Text) == 0M)
                {
                    accamulatedBonus = Settings.ParametersService.BonusExtensionUse() && _docIsSale ? CalculateBonusUsingExtension() : CalcBonuses();
                }

                BonusInfo.TB_AccumulatedBonus.Text = accamulatedBonus.CurrencyFormat();
            }

            // A return made against a base document shows the bonus it gives back, formatted with
            // "N2" rather than the currency format.
            if (Settings.ParametersService.UseBonus() && !_docIsSale && _baseDocISN != Guid.Empty)
            {
                var bonus = CalcBonusesReturn();
                BonusInfo.TB_AccumulatedBonus.Text = bonus.ToString("N2");
            }
        }
    }

    /// <summary>
    /// Loads the base bill and, for every row in the list, including deleted ones, prorates the
    /// bonus of the first base row with the same item code. A base bonus of 40 over a quantity of
    /// 4, returned at 1, gives 10.00. Unmatched rows keep their previous AccumulatedBonus and add
    /// nothing. Math.Round here uses the default to-even midpoint rule.
    /// </summary>
    private decimal CalcBonusesReturn()
    {
        var baseDoc = (MTBill) Settings.DocumentService.Load(_baseDocISN, DocumentTypeSE.MTBill, true, false);
        decimal result = 0;
        foreach (var row in _materialsRowsList)
        {
            var specificationRow = baseDoc.MTList.FirstOrDefault(x => x.ItemCode == row.ItemCode);
            if (specificationRow != null)
            {
                row.AccumulatedBonus = Math.Round(specificationRow.AccumulatedBonus / specificationRow.Quantity * row.Quantity, 2);
                result += row.AccumulatedBonus;
            }
        }

        return result;
    }

    private void CalculateTotalAmount()
    {
        var amount = 0M;
        // The discount total is rebuilt from zero on each call, so repeated calls do not
        // accumulate.
        _temporaryDiscountSumm = 0;
        foreach (var x in _materialsRowsList.Where(r => !r.IsDeleted))
        {
            amount = Convert.ToDecimal(amount + x.Summa);
            _temporaryDiscountSumm += x.DiscountSumma;
        }

        decimal resultAmmount = amount;
        // Bill rounding applies only when a round degree is configured. _sumFromRound keeps the
        // difference, for example 1235.00 − 1234.56 = 0.44. The discount total shown is not
        // rounded.
        if (!string.IsNullOrWhiteSpace(Settings.ParametersService.MTBillRoundDegree()))
            resultAmmount = Methods.RoundPrice(amount, Settings.ParametersService.MTBillRoundDegree(), Settings.ParametersService.MTBillSummRoundUp());

        _sumFromRound = resultAmmount - amount;
        TotalInfo.TB_MustPay.Text = resultAmmount.CurrencyFormat();
        TotalInfo.TB_Total.Text = resultAmmount.CurrencyFormat();
        TotalInfo.TB_Discount.Text = _temporaryDiscountSumm.CurrencyFormat();
        SetTotalInfoToPoleDisplay();
    }

    /// <summary>
    /// Deleted rows are counted only when includeDeleted is set.
    /// </summary>
    private int CalcMTBillListRowCount(bool includeDeleted)
    {
        if (!includeDeleted)
            return _materialsRowsList.Count(r => !r.IsDeleted);
        else
            return _materialsRowsList.Count;
    }

    private void OnTaxCodeButtonClick()
    {
        var innWindow = new CustomBarCodeOrTINSearchWindow(this, SearchModes.TaxCode);
        if (innWindow.ShowDialog().Value)
        {
            // The current partner is cleared only after the tax code dialog is confirmed, so
            // cancelling keeps the existing buyer.
            if (!string.IsNullOrWhiteSpace(_partnerCode))
            {
                ClearPartnerCard();
            }

            GetPartnerByTaxCode(innWindow.SearchText);
        }
    }

    private void OnFindBuyerButtonClick()
    {
        // The typed code and its shadow text are cleared before either picker opens.
        string code = "";
        CodeTextEdit.Text = "";
        _realText = "";

        PartnersFilter pf = new PartnersFilter(PartnersFilter.ShowPartnersModeType.FindBuyerPOS);

        // Touch modes use a touch grid dialog; keyboard mode uses a modal browser centred on the
        // owner.
        if (TouchMode != POSScreenModesSE.Keyboard.Value)
        {
            TouchGridControlWithExtraButtons<PartnersFilterDataProvider.DataRow> dialog = new(this, pf, "FindBuyerTouchDialog");
            var res = dialog.ShowDialog();
            if (res != null && res.Value && dialog.SelectedRow != null)
            {
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    ClearPartnerCard();
                }

                code = dialog.SelectedRow.PartCode;
                RowChanged();
            }
        }
        else
        {
            ModalBrowser selectWindow = new(pf) {Owner = this.Owner, WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner};
            if (selectWindow.Show())
            {
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    ClearPartnerCard();
                }

                code = pf.ValueMember(selectWindow.SelectedRowIndex);
                RowChanged();
            }
            else
            {
                // A cancelled keyboard pick returns without updating the pole display. A cancelled
                // touch pick falls through with an empty code and still refreshes the display.
                RowChanged();
                return;
            }
        }

        if (!string.IsNullOrWhiteSpace(code))
            GetBuyerByCode(code);
        SetBuyerInfoToPoleDisplay();
    }

    private void OnDiscountButtonClickBonusCardButtonClick()
    {
        try
        {
            // A return made on a base document cannot change its card; the exception goes to the
            // error handler below.
            if (!_docIsSale)
                if (_baseDocISN != Guid.Empty)
                    throw new ASException(TradeResources.NotAllowChangeCardForReturn);

            CodeTextEdit.DoValidate();
            bool accesAllowed = false;
            bool isDxClose = false;
            short actionId = 0;
            // With no partner, the check is permission to enter a card from the keyboard. With a
            // partner, it is permission to remove the card, and isDxClose is set.
            if (string.IsNullOrWhiteSpace(_partnerCode))
            {
                accesAllowed = Settings.ParametersService.AllowPOSInputFromKeyboard();
                actionId = QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSInputFromKeyboard.Id;
            }
            else
            {
                accesAllowed = Settings.ParametersService.AllowPOSRemoveCard();
                actionId = QuataVik.SME.Trade.Common.Parameters.Definitions.AllowPOSRemoveCard.Id;
                isDxClose = true;
            }

            if (accesAllowed)
                ReadMagneticCard(CodeTextEdit.Text.Trim(), false, isDxClose);
            else
            {
                // Without the permission, a user authentication dialog for that action id must
                // succeed before the card is read.
                UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this, actionId);
                if (userAuthenticationDialogWindow.ShowDialog().Value)
                    ReadMagneticCard(CodeTextEdit.Text.Trim(), false, isDxClose);
            }
        }
        catch (Exception exc)
        {
            Settings.ErrorHandler(exc, true);
        }
        finally
        {
            // Runs on success, denial and error alike, so the card input never keeps a stale code.
            CodeTextEdit.Text = "";
            _realText = "";
        }
    }

    private void EMarkReceiptClick()
    {
        Helpers.MarkingHelpers.ExportEMarkReceipts(this, false, true, _defaultStorage);
    }

    private void NewBuyerClick()
    {
        NewBuyerWindow installTableWindow = new NewBuyerWindow(this, "");
        // Proceeds only if the dialog returns true and gives back a partner code. The new
        // partner's default contract supplies the discount card used to fill the buyer fields.
        if (installTableWindow.ShowDialog().Value && !string.IsNullOrWhiteSpace(installTableWindow.PartnerCode))
        {
            if (!string.IsNullOrWhiteSpace(_partnerCode))
            {
                ClearPartnerCard();
            }

            var contract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(installTableWindow.PartnerCode, out var partnerRow);
            FillBuyerFields(contract.DiscountCard, partnerRow, contract, false);
        }
    }
}
