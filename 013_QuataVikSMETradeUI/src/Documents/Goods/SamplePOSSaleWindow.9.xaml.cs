/*
 * Runs the partner card, price list, VAT, sale consultant and button handling of a point-of-sale
 * sale window. FillPartnerCardInfo screens a card's contract and passes it to FillBuyerFields.
 * That method sets the shared fields _contract, _partnerID and _partnerCode and fills the discount
 * panel; ClearPartnerCard resets the same fields and the price list type. A price list change
 * flows through PriceListTypeEditValueChanged into UpdateSaleRowPrices, then VATTypeValidate when
 * the types differ, then discount totals. The click handlers pass commands to ButtonClick, which
 * maps each command to an action and hands exceptions to Settings.ErrorHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.Methods;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Views;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using static QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Printing;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Models.Caches;
using DevExpress.Data.Filtering;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.ECRConnector;
using QuataVik.SME.Client;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        /// <summary>
        /// Attaches a partner's contract to the sale: updates the card button, stores the contract
        /// and partner, checks the card's validity period, then fills the discount panel and
        /// customer display. The partner fields are assigned before the validity checks, so a
        /// rejected card relies on ClearPartnerCard to undo them.
        /// </summary>
        private void FillBuyerFields(string cardNumber, PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow partnerContract, bool byTaxCode = false)
        {
            ModifyPartnerCardButtonText(partnerContract.Contract);

            _contract = partnerContract.Contract;

            _partnerID = partnerCacheRow.Id;
            _partnerCode = partnerCacheRow.PartCode;

            // The validity check uses the date shown on the status bar clock, not a separate
            // document date. Convert.ToDateTime throws if that text cannot be parsed, and the
            // caller's catch reports the error.
            DateOnly docDate = Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly();
            // A null bound is open on that side. A contract with both bounds null is valid on
            // every date, while one whose end is before docDate is invalid whatever its start.
            _isPartBonusCardValid = (partnerContract.BonusCardValidPeriodStart == null || partnerContract.BonusCardValidPeriodStart <= docDate) &&
                                    (partnerContract.BonusCardValidPeriodEnd == null || partnerContract.BonusCardValidPeriodEnd >= docDate);
            if (_connectTob2bquatavikDiscountServer)
            {
                // For the b2bquatavik discount server, a card with no start date is treated as
                // invalid even though the general rule would accept it.
                _isPartBonusCardValid =_isPartBonusCardValid && partnerContract.BonusCardValidPeriodStart != null; //'b2bquatavik'-ի դեպքում սպասարկման ժամկետը կարող է մատակարարի կողմից չմուտքագրված լինել, հետևապես 'null' է բերում և լինի բոլոր տարիների համար
            }

            // Canceled and out-of-period cards are rejected only when _docIsSale is true;
            // otherwise they are filled in like any other card.
            if (_docIsSale)
            {
                if (partnerContract.BonusCardCanceled)
                {
                    // Clearing before the throw resets the partner fields set above, so a rejected
                    // card leaves no partner attached to the sale.
                    ClearPartnerCard();
                    throw new ASException(TradeResources.CardIsCanceled);
                }

                if (!_isPartBonusCardValid)
                {
                    ClearPartnerCard();
                    throw new ASException(TradeResources.CardIsNotValid);
                }
            }

            // The percent is shown whenever discounts are in use, but discounts are recalculated
            // automatically only for a sale, with the always-auto parameter on and the client
            // online.
            if (Settings.ParametersService.DiscountUse())
            {
                if (_docIsSale && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
                {
                    // Totals are recalculated after the automatic discount so the document sum
                    // includes the new discounts.
                    AutoCalculateDiscount();
                    CalculateDocumentSumma();
                }
                _modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text = partnerContract.Percent.CurrencyFormat(6, 2);
            }

            // A card found by tax code is labelled with the tax-code caption before the number, so
            // the cashier can tell how the buyer was identified.
            if (byTaxCode)
            {
                _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = $"{CommonResources.OptionsTaxCode} - {cardNumber}";
            }
            else
            {
                _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = cardNumber;
            }

            _modernPOSSaleDiscountInfoUserControl.TB_CardHolderName.Text = $"{partnerCacheRow.Caption} ({partnerContract.Caption})";
            _modernPOSSaleDiscountInfoUserControl.DiscountGrid.Visibility = Visibility.Visible;

            // Runs last so the customer display shows the buyer fields just set.
            SetBuyerInfoToPoleDisplay();
        }

        /// <summary>
        /// Entry point for a read card. A blank number clears the current partner, and a null
        /// contract leaves everything unchanged with no message. Every exception, including the
        /// rejections thrown in FillBuyerFields, is reported through Settings.ErrorHandler and not
        /// passed on to the caller.
        /// </summary>
        private void FillPartnerCardInfo(string cardNumber, PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow partnerContract, bool byTaxCode = false)
        {
            try
            {
                if(string.IsNullOrWhiteSpace(cardNumber))
                {
                    ClearPartnerCard();
                    return;
                }

                if (partnerContract != null)
                {
                    // Bonus card contracts are refused in this window before any buyer field is
                    // touched.
                    if (partnerContract.IsBonusCard)
                    {
                        throw new ASException(TradeResources.BonusCardIsNotAllowedInSamplePOS);
                    }

                    FillBuyerFields(cardNumber, partnerCacheRow, partnerContract, byTaxCode);
                }
            }
            catch (Exception e)
            {
                Settings.ErrorHandler(e);
            }
            
        }

        /// <summary>
        /// Detaches the partner and returns the window to its no-card state. It empties the
        /// discount panel, resets the partner fields (-1 marks no partner ID) and restores the
        /// default MT check price type with its rounding degree. It then either reapplies automatic
        /// discounts or clears the partner-related sums.
        /// </summary>
        private void ClearPartnerCard()
        {
            _modernPOSSaleDiscountInfoUserControl.TB_CardNumber.Text = "";
            _modernPOSSaleDiscountInfoUserControl.TB_CardHolderName.Text = "";
            _modernPOSSaleDiscountInfoUserControl.DiscountGrid.Visibility = Visibility.Collapsed;
            _modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text = 0m.CurrencyFormat(6, 2);
            // The caption is chosen from the current search box text, so it shows the clear state
            // only when that box is not blank.
            ModifyPartnerCardButtonText(_posSearchPanelControl.CodeSearchTextEdit.Text);
            _contract = "";
            _partnerID = -1;
            _partnerCode = "";
            _priceListType = Settings.ParametersService.DefaultMTCheckPriceType();
            // When the price type is not in the cache, the rounding degree becomes an empty
            // string.
            _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType)?.Round ?? "";

            // Uses the same conditions as FillBuyerFields for the automatic discount. RefreshData
            // is needed here so the grid shows the row discounts that were recalculated after the
            // partner was removed.
            if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
            {
                AutoCalculateDiscount();
                MaterialsGridControl.RefreshData();
                CalculateDocumentSumma();
            }
            else
            {
                // When automatic discounting does not apply, the partner-related sums are cleared
                // instead of recalculated.
                ClearPartnerRelatedSumms();
            }

            SetBuyerInfoToPoleDisplay();
        }

        /// <summary>
        /// Toggles the card button between the clear-card caption, drawn in a fixed colour chosen
        /// by theme, and the buyer-card caption. The buyer-card caption borrows the favorites
        /// button's foreground so it matches the neighbouring buttons.
        /// </summary>
        private void ModifyPartnerCardButtonText(string cardNum)
        {
            if (!string.IsNullOrWhiteSpace(cardNum))
            {
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Text = $"{CommonResources.ClearWord} {TradeResources.TheCard}";
                // A new BrushConverter parses the hex colour string on each call.
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(!Settings.IsDarkTheme ? "#dd0326" : "#fb7376");
            }
            else
            {
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Text = $"{TradeResources.Buyers} {TradeResources.Card}";
                _saleTouchModeButtonsPadUserControl.ButtonCardCaption.Foreground = _saleTouchModeButtonsPadUserControl.ButtonMTFavoritesCaption.Foreground;
            }
        }

        /// <summary>
        /// Applies a newly selected price list. When the sale already has a non-zero total the
        /// cashier must confirm, and No is the default answer. On confirmation the rows are
        /// repriced, the VAT check runs, and for non-retail sales the discount fields are
        /// recomputed.
        /// </summary>
        private void PriceListTypeEditValueChanged(string priceListType)
        {
            bool changePrice = false;

            // An empty or zero-total sale switches price list without asking.
            if (_saleTotalAmmount != 0)
            {
                if (MessageBox.Show(TradeResources.ValidateChangePrices, TradeResources.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    changePrice = true;
                }
            }
            else
            {
                changePrice = true;
            }

            if (changePrice)
            {
                _priceListType = priceListType;
                _priceListTypeRoundDgr = TradeSettings.TradeCacheService.PriceType.GetItem(_priceListType)?.Round ?? "";

                // The second out value is the one UpdateSaleRowPrices compares with "AMD" and the
                // window currency. The first is compared with the VAT mapping of _vatType.
                PriceHelper.GetPriceListRowVATType(_priceListType, out var priceListCurr, out var priceListRowVATType);

                UpdateSaleRowPrices(StatusBar.TB_Time.Text.ToDateOnly(), priceListRowVATType, _priceListTypeRoundDgr);

                if (priceListCurr != _vatType.VATAndRetailVATMapping())
                {
                    // VATTypeValidate runs only when the first out value differs from the mapped
                    // VAT type of the window.
                    VATTypeValidate(priceListCurr);
                }

                // Only non-retail sales without a discount price list recompute discounts here;
                // for retail, UpdateSaleRowPrices already derives the discount from the two
                // prices.
                if (!_isRetail && string.IsNullOrWhiteSpace(_discountPriceListType))
                {
                    CalculateDiscountsAndTotals();

                    // A manually entered discount percent is reapplied only when neither automatic
                    // discount parameter is on and the panel shows a non-zero percent.
                    if (!Settings.ParametersService.AlwaysCalcDiscountAuto()
                        && !Settings.ParametersService.CalcDiscountAuto()
                        && Convert.ToDecimal(_modernPOSSaleDiscountInfoUserControl.TB_DiscountPercent.Text) != 0)
                    {
                        CalculateDiscount(CommonConst.JSDiscType.JSDT_CO);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes each row from Price, Discount (a percentage) and Quantity. For example, Price
        /// 1000, Discount 15 and Quantity 3 give DiscountPrice 850, Summa 2550 and DiscountSumma
        /// 3000 - 2550 = 450.
        /// </summary>
        protected void CalculateDiscountsAndTotals()
        {
            foreach (SaleRow row in _materialsRowsList)
            {
                row.DiscountPrice = (row.Price * (1 - row.Discount / 100)).RoundAs(2);
                row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
                row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa).RoundAs(2);
            }
        }

        /// <summary>
        /// Reprices every row from the current price list, converting currency as needed. Retail
        /// rows get the new value in DiscountPrice and have Price and Discount derived from it;
        /// non-retail rows get it in Price. Rows are changed in place, and the caller refreshes
        /// totals and discounts.
        /// </summary>
        private void UpdateSaleRowPrices(DateOnly docDate, string priceTypeCurr, string priceTypeRoundDegree)
        {
            if (_materialsRowsList.Count == 0)
                return;

            // The exchange rate is refreshed only when the price currency is not "AMD". It is read
            // from the cache offline or the service online, for the window currency and the status
            // bar date, and a missing rate leaves the old values in _exchangeRate.
            if (priceTypeCurr != "AMD")
            {
                if (Settings.IsOffline)
                {
                    CurrentExchangeRatesCacheRow exchangeRate = Settings.CoreCacheService.CurrentExchangeRates.GetItem(_currCode);
                    if (exchangeRate != null)
                    {
                        _exchangeRate.Rate = exchangeRate.Rate;
                        _exchangeRate.Base = exchangeRate.Base;
                    }
                }
                else
                {
                    ExchangeRate exchangeRate = TradeSettings.CreateTradeClient().CommonServices.GetExchangeRates(_currCode,
                        StatusBar.TB_Time.Text.ToDateOnly());
                    if (exchangeRate != null)
                    {
                        _exchangeRate.Rate = exchangeRate.Rate;
                        _exchangeRate.Base = exchangeRate.Base;
                    }
                }
            }

            foreach (SaleRow row in _materialsRowsList)
            {
                // Offline only Price is filled, from the cache for the current VAT type; online
                // the whole row comes from the price service for the document date.
                PricesDataProvider.DataRow priceRow = new PricesDataProvider.DataRow();
                if (Settings.IsOffline)
                {
                    priceRow.Price = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType, row.ItemCode, row.UnitCode);
                }
                else
                {
                    priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType, row.ItemID, row.UnitCode, docDate);
                }

                // A price already in the window currency is used unchanged; this branch is checked
                // before the "AMD" branch, so it wins when both match.
                if (priceTypeCurr == _currCode)
                {
                    // For retail, a discount price list takes precedence, so the fetched price is
                    // ignored when _discountPriceListType is set.
                    if (_isRetail)
                    {
                        if (string.IsNullOrWhiteSpace(_discountPriceListType))
                        {
                            row.DiscountPrice = priceRow.Price;
                        }
                    }
                    else
                    {
                        row.Price = priceRow.Price;
                    }
                }
                else if (priceTypeCurr == "AMD")
                {
                    if (_isRetail)
                    {
                        if (string.IsNullOrWhiteSpace(_discountPriceListType))
                        {
                            row.DiscountPrice = (priceRow.Price / _exchangeRate.Rate * _exchangeRate.Base).RoundAs(2);
                        }
                    }
                    else
                    {
                        row.Price = (priceRow.Price / _exchangeRate.Rate * _exchangeRate.Base).RoundAs(2);
                    }
                }
                else
                {
                    // For any other currency the conversion is left to GetSumNNC with the current
                    // exchange rate.
                    if (_isRetail)
                    {
                        if (string.IsNullOrWhiteSpace(_discountPriceListType))
                        {
                            row.DiscountPrice = Trade.Common.Helpers.PriceHelper.GetSumNNC(priceRow.Price, _exchangeRate);
                        }
                    }
                    else
                    {
                        row.Price = Trade.Common.Helpers.PriceHelper.GetSumNNC(priceRow.Price, _exchangeRate);
                    }
                }

                // For retail with discounts in use, DiscountPrice is rounded to the price type's
                // degree before Price or Discount is derived from it.
                if (_isRetail)
                {
                    if (Settings.ParametersService.DiscountUse())
                    {
                        row.DiscountPrice = Methods.RoundPrice(row.DiscountPrice, priceTypeRoundDegree);

                        // A retail row with no list Price takes its discount from the material. It
                        // then backs out Price, for example DiscountPrice 850 and Discount 15 give
                        // 850 * 100 / 85 = 1000.
                        if (row.Price == 0 && string.IsNullOrWhiteSpace(_discountPriceListType))
                        {
                            MaterialCacheRow item = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                            // The row ends up with the material's discount unless that discount is
                            // 0, in which case the row's own discount is kept.
                            if (row.Discount == 0)
                            {
                                row.Discount = item.Discount;
                            }
                            else
                            {
                                if (item.Discount != 0)
                                {
                                    row.Discount = item.Discount;
                                }
                            }

                            if (row.Discount != 0)
                            {
                                row.Price = (row.DiscountPrice * 100 / (100 - row.Discount)).RoundAs(2);
                            }
                            else
                            {
                                row.Price = row.DiscountPrice;
                            }
                        }
                        else
                        {
                            // Otherwise the discount is derived from the two prices, for example
                            // Price 1000 and DiscountPrice 900 give 10.
                            row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                        }
                    }

                    // Summa is based on the discounted price, and DiscountSumma is the full-price
                    // amount minus Summa, as in CalculateDiscountsAndTotals.
                    row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                    row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa).RoundAs(2);
                }
                else
                {
                    // Non-retail rows carry no discount here; they are rounded to the price type's
                    // degree and summed.
                    row.Price = Methods.RoundPrice(row.Price, priceTypeRoundDegree);
                    row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
                }
            }
        }

        /// <summary>
        /// Adjusts non-retail row prices when the price list and window VAT types differ. Case "1"
        /// adds VAT to rows when the window type is "2" or "5", and case "2" removes it when the
        /// window type is "1", "3" or "4". Any other value changes no rows, and only the automatic
        /// discount may run.
        /// </summary>
        private void VATTypeValidate(string priceListRowVATType)
        {
            decimal vatTypeTotalAmmount = 0;
            if (_materialsRowsList.Count == 0)
                return;

            switch (priceListRowVATType)
            {
                case "1":
                    foreach (SaleRow row in _materialsRowsList)
                    {
                        if (!_isRetail)
                        {
                            if (_vatType == "2" | _vatType == "5")
                            {
                                // VAT is added with the "1" calculation at the row's VAT rate, and
                                // the result is rounded to the current price type's degree.
                                row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", row.VAT.Value);
                                row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                            }

                            row.Summa = (row.Quantity * row.Price).RoundAs(2);
                        }

                        // The sale total is rebuilt from the row sums; retail rows keep their
                        // existing Summa.
                        vatTypeTotalAmmount += row.Summa;
                    }

                    _saleTotalAmmount = vatTypeTotalAmmount;
                    break;

                case "2":
                    foreach (SaleRow row in _materialsRowsList)
                    {
                        vatTypeTotalAmmount += row.Summa;

                        if (!_isRetail)
                        {
                            if (_vatType.InList("1", "3", "4"))
                            {
                                // VAT is removed with the "5" calculation, then the price is
                                // rounded like the additive case.
                                row.Price -= PriceHelper.CalcVATAmountByType(row.Price, "5", row.VAT.Value);
                                row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                            }

                            row.Summa = (row.Quantity * row.Price).RoundAs(2);
                        }
                    }

                    _saleTotalAmmount = vatTypeTotalAmmount;
                    break;
                default: break;
            }

            // Once prices have changed, automatic discounts are reapplied when both discount
            // parameters are on.
            if (Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto())
            {
                AutoCalculateDiscount();
            }
        }

        /// <summary>
        /// Treats a card swipe as a possible sale consultant card. A blank number clears the
        /// consultant and a partner discount card is accepted without changing the consultant. An
        /// employee card sets the consultant and an unknown card returns false. If an exception
        /// occurs it is reported and the method still returns true.
        /// </summary>
        private bool ReadSaleConsultantMagneticCard(string cardNumber)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(cardNumber))
                {
                    _saleConsultantCode = "";
                    return true;
                }

                if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out var partnerRow) != null)
                {
                    return true;
                }

                EmployeeCacheRow employeeCacheRow = TradeSettings.TradeCacheService.Employee.GetEmployeeByCard(cardNumber);
                if (employeeCacheRow == null)
                {
                    return false;
                }

                _saleConsultantCode = employeeCacheRow.EmployeeCode;
                return true;
            }
            catch (Exception e)
            {
                Settings.ErrorHandler(e);
            }

            return true;
        }

        /// <summary>
        /// Picks the consultant by code, falling back to the default sales consultant parameter
        /// when none is given. A code not found in the employee cache leaves _saleConsultantCode
        /// empty. Only _saleConsultantCode is set here.
        /// </summary>
        private void SetStatusBar_SaleConsultant(string saleConsultant = null)
        {
            if (string.IsNullOrWhiteSpace(saleConsultant))
            {
                saleConsultant = Settings.ParametersService.DefaultSalesConsultant();
            }

            EmployeeCacheRow cacheRow = TradeSettings.TradeCacheService.Employee.GetItem(saleConsultant);
            if (cacheRow == null)
            {
                _saleConsultantCode = "";
                return;
            }
            _saleConsultantCode = cacheRow.EmployeeCode;
        }

        /// <summary>
        /// Ժամացույցի միջոցառման մշակիչը
        /// </summary>
        private void TimerEventHandler(object sender, EventArgs e)
        {
            // Keeps the status bar clock current; other methods parse this text as the document
            // date and time.
            StatusBar.RefreshTime();
        }

        /// <summary>
        /// Փաստաթղթի ավտոպահպանման միջոցառման մշակիչը
        /// </summary>
        private void AutoSaveEventHandler(object sender, EventArgs e)
        {
            try
            {
                // Any exception from InnerAutoSave is discarded, so a failed autosave never
                // interrupts the cashier.
                InnerAutoSave();
            }
            catch
            {

            }
        }

        

        #region Buttons_Click

        /// <summary>
        /// These click handlers from the separate button panels all pass their command to
        /// ButtonClick, so each command behaves the same whichever panel raised it.
        /// </summary>
        private void SamplePOSSaleHeader_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            ButtonClick(e.ButtonCommand);
        }

        private void MaterialInfo_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            ButtonClick(e.ButtonCommand);
        }

        private void SaleButtonsUserControl_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            ButtonClick(e.ButtonCommand);
        }

        private void SaleTouchButtonsPadUserControl_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            ButtonClick(e.ButtonCommand);
        }

        private void SaleTouchButtonsPad1BaseUserControl_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            // Numeric keys are not dispatched: the digit is appended to the code search text and
            // the cursor moved to the end. The cast expects Numeric events to arrive as
            // ButtonNumericClickEventArgs.
            if (e.ButtonCommand == ButtonCommands.Numeric)
            {
                _posSearchPanelControl.CodeSearchTextEdit.EditValue = _posSearchPanelControl.CodeSearchTextEdit.Text + ((ButtonNumericClickEventArgs)e).ButtonText;
                CodeTextEdit_FocusAndMoveCursorToEnd();
                return;
            }

            ButtonClick(e.ButtonCommand);
        }

        /// <summary>
        /// Maps a command to its action. Several commands run only when their show-button parameter
        /// is on and are ignored otherwise. Any exception, including the Exit refusal, is reported
        /// through Settings.ErrorHandler.
        /// </summary>
        private void ButtonClick(ButtonCommands buttonCommand)
        {
            try
            {
                switch (buttonCommand)
                {
                    case ButtonCommands.BarCode:
                        OnBarCodeButtonClick();
                        break;

                    case ButtonCommands.Code:
                        OnCodeButtonClick();
                        break;

                    case ButtonCommands.QTY:
                        OnQuantityButtonClick();
                        break;

                    case ButtonCommands.Price:
                        OnPriceButtonClick();
                        break;

                    case ButtonCommands.Cash:
                        HandleSampleCashPayment();
                        break;

                    case ButtonCommands.NotCash:
                        HandleSampleNonCashPayment();
                        break;

                    case ButtonCommands.ClearPayment:
                        OnClearPaymentButtonClick();
                        break;

                    case ButtonCommands.Card:
                        OnDiscountButtonClickBonusCardButtonClick();
                        break;

                    case ButtonCommands.PrintCheck:
                        if (Settings.ParametersService.MTBillPrintECRCheckShowButton())
                        {
                            OnPrintCheckButtonClick();
                        }
                        break;

                    case ButtonCommands.PrintWithCount:
                        if (Settings.ParametersService.AllowPrintMTCheck() & Settings.ParametersService.MTBillPrintBillShowButton())
                        {
                            OnPrintWithCountButtonClick();
                        }
                        break;

                    case ButtonCommands.Other:
                        OnOtherButtonsButtonClick();
                        break;

                    case ButtonCommands.DeleteRow:
                        OnDeleteRowButtonClick();
                        break;

                    case ButtonCommands.Defer:
                        OnDeferButtonClick();
                        break;

                    case ButtonCommands.Continue:
                        OnContinueSaleButtonClick();
                        break;

                    case ButtonCommands.Return:
                        if (Settings.ParametersService.MTBillReturnBillShowButton())
                        {
                            OnReturnButtonClick();
                        }
                        break;

                    case ButtonCommands.MTFavorites:
                        if (Settings.ParametersService.MTBillFavoritesShowButton())
                        {
                            OnFavoriteMaterialsButtonClick();
                        }

                        break;

                    case ButtonCommands.SelectMT:
                        OnOpenProductsListButtonClick();
                        break;

                    case ButtonCommands.QtyPlus:
                        OnQuantityPlusButtonClick();
                        break;

                    case ButtonCommands.QtyMinus:
                        OnQuantityMinusButtonClick();
                        break;

                    case ButtonCommands.Discount:
                        OnDiscountButtonClick();
                        break;

                    case ButtonCommands.Save:
                        OnSaveSaleClick();
                        break;


                    case ButtonCommands.Exit:
                        // Exit is refused while the sale has rows, so the cashier must save or
                        // defer them first.
                        if (_materialsRowsList != null && _materialsRowsList.Count > 0)
                        {
                            throw new ASException(TradeResources.BeforExitStoreOrDefer);
                        }
                        else
                        {
                            // Setting DialogResult closes a window opened with ShowDialog and
                            // reports true to its caller.
                            DialogResult = true;
                            // հեռացնում է ավտոպահպանման գործողության ֆայլը  
                            DeleteAutoSavedDocument();
                        }

                        break;

                    case ButtonCommands.FocusOnInputField:
                        _posSearchPanelControl.CodeSearchTextEdit.Focus();
                        break;

                    case ButtonCommands.TaxCode:
                        OnTaxCodeButtonClick();
                        break;

                    case ButtonCommands.FindBuyer:
                        OnFindBuyerButtonClick();
                        break;

                    case ButtonCommands.LastECRCheck:
                        OnLastECRCheckButtonClick();
                        break;

                    case ButtonCommands.QtyUnit:
                        OnSwitchUnitButtonClick();
                        break;

                    default:
                        // A command with no case here only shows its name in a message box.
                        MessageBox.Show($"{buttonCommand} call", TradeResources.ProgramName);
                        break;

                }
            }
            catch (Exception e)
            {
                Settings.ErrorHandler(e);
            }

        }

        /// <summary>
        /// Cycles the selected row through its material's quantity units and wraps to the first
        /// after the last. For example, with units A, B and C, current B becomes C and current C
        /// becomes A. Materials with one unit are left unchanged. UnitEdit receives the old unit so
        /// it can convert from it, and the grid is then refreshed.
        /// </summary>
        private void OnSwitchUnitButtonClick()
        {
            SaleRow selectedMTRow = (SaleRow)MaterialsGridControl.CurrentItem;
            
            if (selectedMTRow != null)
            {
                List<MaterialCacheRow.QntUnitRow> qntUnits = TradeSettings.TradeCacheService.Material.GetItem(selectedMTRow.ItemCode).QntUnits;
                if (qntUnits.Count > 1)
                {
                    int qntUnitsCounter = 0;
                    foreach (var item in qntUnits)
                    {
                        if (item.QntUnit == selectedMTRow.UnitCode)
                            break;
                        qntUnitsCounter++;
                    }
                    string oldUnit = selectedMTRow.UnitCode;
                    if (qntUnitsCounter + 1 == qntUnits.Count)
                    {
                        selectedMTRow.UnitCode = qntUnits[0].QntUnit;
                    }
                    else
                    {
                        selectedMTRow.UnitCode = qntUnits[qntUnitsCounter + 1].QntUnit;
                    }
                    UnitEdit(selectedMTRow, oldUnit);
                    MaterialsGridControl.RefreshData();
                }
            }
        }

        /// <summary>
        /// Opens a modal ECR checks journal for the current cashier shift. It is filtered to AMD,
        /// the default cash, the shift number and processed documents. The start date is the shift
        /// begin date, or today when no shift start is known, and the header shows the shift
        /// number, its begin date and whether it is open or closed.
        /// </summary>
        private void OnSalesDocumentsHistoryButtonClick()
        {
            DateOnly currentDate = StatusBar.TB_Time.Text.ToDateOnly();
            QuataVik.SME.Core.UI.DataViews.IDropDownView grdBaseDropDownFilterParameters = new ECRChecksJournalInsidePOS(this)
            {
                StartDate = _shiftBeginDate == null ? currentDate : Convert.ToDateTime(_shiftBeginDate).ToDateOnly(),
                EndDate = currentDate, CurrCode = "AMD", CashCode = _defaultCash, ShiftNumber = _currentShiftNum,
                DocState = DocumentStateSE.Processed.ValueUI
            };

            string shiftStatusCaption = _shiftAlreadyClosed ? CommonResources.IsClosed : CommonResources.IsOpened;

            string headerText = $"{CommonResources.ECRChecksJournal} - {TradeResources.CashierShift} N {_currentShiftNum}, {_shiftBeginDate} ({shiftStatusCaption})";

            SalesDocumentsHistoryWindow salesDocumentsHistory = new SalesDocumentsHistoryWindow(this, headerText, grdBaseDropDownFilterParameters);
            salesDocumentsHistory.ShowDialog();
        }

        private void ModernSaleWindow_Activated(object sender, EventArgs e)
        {
            // Returning focus to the code search box on activation sends keyboard input there
            // whenever the window regains focus.
            _posSearchPanelControl.CodeSearchTextEdit.Focus();
        }
        #endregion

    }

}
