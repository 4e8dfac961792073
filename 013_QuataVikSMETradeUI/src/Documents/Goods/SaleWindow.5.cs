/*
 * Keeps the point-of-sale sale window's goods rows priced and totalled, handles picking a sale
 * consultant from a typed code or a swiped card, and sends every button press to one command
 * switch. UpdateSaleRowPrices refreshes the exchange rate, then reprices each row and converts it
 * to the document currency. For retail rows it then derives either the discount percentage or the
 * list price. VATTypeValidate moves non-retail prices up or down when the VAT mode changes and can
 * end with an automatic discount pass. The consultant is shared through _saleConsultantCode and
 * the status bar text, with the touch-pad caption kept in step. Button events from the header,
 * info panel and touch pads all go through ButtonClick, which reports every exception through
 * Settings.ErrorHandler.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using QuataVik.ECRConnector;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using QuataVik.SME.Trade.UI.Views;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Utils;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
///     Interaction logic for SaleWindow.xaml
/// </summary>
public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    ///     Пересчитывает суммы скидок на строках документа после коренной операции с ними.
    /// </summary>
    protected void CalculateDiscountsAndTotals()
    {
        // Each value is rounded to 2 places before the next one uses it, so DiscountSumma is the
        // difference of already rounded amounts. Example: Price 1000, Discount 15, Quantity 3
        // gives DiscountPrice 850, Summa 2550 and DiscountSumma 3000 - 2550 = 450.
        foreach (SaleRow row in _materialsRowsList)
        {
            row.DiscountPrice = (row.Price * (1 - (row.Discount / 100))).RoundAs(2);
            row.Summa = (row.Quantity * row.DiscountPrice).RoundAs(2);
            row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa).RoundAs(2);
        }
    }

    /// <summary>
    ///     Проверяет и при надобности обновляет цен строк документа.
    /// </summary>
    private void UpdateSaleRowPrices(DateOnly docDate, string priceTypeCurr, string priceTypeRoundDegree)
    {
        // With no rows there is nothing to reprice, so neither the exchange-rate lookup nor any
        // price service call is made.
        if (_materialsRowsList.Count == 0)
        {
            return;
        }

        // The rate for the document currency _currCode is refreshed only when the price list is
        // not in AMD. If the lookup returns null, _exchangeRate keeps its previous Rate and Base.
        if (priceTypeCurr != "AMD")
        {
            if (Settings.IsOffline)
            {
                var exRate = Settings.CoreCacheService.CurrentExchangeRates.GetItem(_currCode);

                if (exRate != null)
                {
                    _exchangeRate.Rate = exRate.Rate;
                    _exchangeRate.Base = exRate.Base;
                }
            }
            else
            {
                // Online, the rate is requested for the date shown on the status bar clock, not
                // for docDate.
                var exRate =
                    TradeSettings.CreateTradeClient()
                        .CommonServices.GetExchangeRates(_currCode, StatusBar.TB_Time.Text.ToDateOnly());

                if (exRate != null)
                {
                    _exchangeRate.Rate = exRate.Rate;
                    _exchangeRate.Base = exRate.Base;
                }
            }
        }

        foreach (SaleRow row in _materialsRowsList)
        {
            // Offline, only Price is filled, taken from the cache by price list and VAT type.
            // Online, the whole row is replaced by the service result for docDate.
            var priceRow = new PricesDataProvider.DataRow();

            if (Settings.IsOffline)
            {
                priceRow.Price = PriceHelper.GetPriceForGivenPriceListAndVATTypeFromCache(_priceListType, _vatType,
                    row.ItemCode, row.UnitCode);
            }
            else
            {
                priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_priceListType, row.ItemID,
                    row.UnitCode, docDate);
            }

            // There are three currency cases. If the price list is already in the document
            // currency, the price is used as is. An AMD price list is divided by Rate and
            // multiplied by Base, so 4000 with Rate 400 and Base 1 becomes 10.00. Any other
            // currency pair goes through GetSumNNC with the current rate.
            if (priceTypeCurr == _currCode)
            {
                // Retail rows receive the new price as DiscountPrice, the selling price, and only
                // when no discount price list is set; otherwise their DiscountPrice is left
                // untouched. Non-retail rows receive it as Price.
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
                if (_isRetail)
                {
                    if (string.IsNullOrWhiteSpace(_discountPriceListType))
                    {
                        row.DiscountPrice =
                            QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(priceRow.Price, _exchangeRate, true);
                    }
                }
                else
                {
                    row.Price = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(priceRow.Price, _exchangeRate, true);
                }
            }

            // Retail rows then reconcile Price, DiscountPrice and Discount. When discounts are
            // turned off, DiscountPrice is not rounded and Discount is not changed, and only the
            // sums below are recomputed.
            if (_isRetail)
            {
                if (Settings.ParametersService.DiscountUse())
                {
                    // Rounding uses the round degree of the price type passed in, not
                    // _priceListTypeRoundDgr.
                    row.DiscountPrice = Methods.RoundPrice(row.DiscountPrice, priceTypeRoundDegree);

                    // A row with no list price and no discount price list gets its list price
                    // rebuilt from the material's discount in the cache.
                    if ((row.Price == 0) && string.IsNullOrWhiteSpace(_discountPriceListType))
                    {
                        MaterialCacheRow mt = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);

                        // The material's discount replaces the row's discount when the row has
                        // none, or when the material's discount is nonzero. A nonzero row discount
                        // therefore survives only if the material's discount is zero.
                        if (row.Discount == 0)
                        {
                            row.Discount = mt.Discount;
                        }
                        else if (mt.Discount != 0)
                        {
                            row.Discount = mt.Discount;
                        }

                        if (row.Discount != 0)
                        {
                            // This works the list price back from the discounted price. Example:
                            // DiscountPrice 900 with Discount 10 gives 900 * 100 / 90 = 1000.
                            row.Price = (row.DiscountPrice * 100 / (100 - row.Discount)).RoundAs(2);
                        }
                        else
                        {
                            row.Price = row.DiscountPrice;
                        }
                    }
                    else
                    {
                        // Otherwise the percentage is derived from the two prices. Example: Price
                        // 1000 and DiscountPrice 850 give 15.
                        row.Discount = (100 * (row.Price - row.DiscountPrice) / row.Price).RoundAs(2);
                    }
                }

                // Summa is taken from the discounted price. DiscountSumma is the full-price amount
                // minus Summa, both rounded to 2 places.
                row.Summa = PriceHelper.CalculateSum(row.DiscountPrice, row.Quantity);
                row.DiscountSumma = ((row.Quantity * row.Price).RoundAs(2) - row.Summa).RoundAs(2);
            }
            else
            {
                // Non-retail rows carry no discount here: the price is rounded and Summa is price
                // times quantity.
                row.Price = Methods.RoundPrice(row.Price, priceTypeRoundDegree);
                row.Summa = PriceHelper.CalculateSum(row.Price, row.Quantity);
            }
        }
    }

    /// <summary>
    ///     Проверяет и при надобности обновляет цены 
    ///     При смене типа цены возможны изменения при смене ставки НДС
    /// </summary>
    private void VATTypeValidate(string priceListRowVATType)
    {
        // The total is accumulated locally. _saleTotalAmmount is assigned only in the "1" and "2"
        // branches; any other VAT type leaves both the rows and the stored total unchanged.
        decimal saleTotalAmmount = default;

        // An empty list returns before the automatic discount step as well.
        if (_materialsRowsList.Count <= 0)
        {
            return;
        }

        switch (priceListRowVATType)
        {
            // When switching to type "1", non-retail rows whose document VAT type is "2" or "5"
            // get the VAT amount, computed as type "1", added to their price. The price is then
            // rounded with the price list's rounding degree. The cast requires row.VAT to hold a
            // value.
            case "1":

                foreach (SaleRow row in _materialsRowsList)
                {
                    if (!_isRetail)
                    {                        
                        if (_vatType == "2" | _vatType == "5")
                        {
                            row.Price += PriceHelper.CalcVATAmountByType(row.Price, "1", (bool)row.VAT!);
                            row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                        }
                        
                        // Summa is recomputed for every non-retail row, whether or not its price
                        // changed. Retail rows keep their Summa and only add to the total.
                        row.Summa = (row.Quantity * row.Price).RoundAs(2);
                    }
                    
                    // In this branch the total is added after the row is recalculated, so it
                    // reflects the new sums.
                    saleTotalAmmount += row.Summa;                    
                }

                _saleTotalAmmount = saleTotalAmmount;
                break;

            case "2":

                foreach (SaleRow row in _materialsRowsList)
                {
                    // In this branch the total is added before the row is recalculated, so
                    // _saleTotalAmmount holds the sums as they were on entry.
                    saleTotalAmmount += row.Summa;

                    if (!_isRetail)
                    {
                        // When switching to type "2", non-retail rows whose document VAT type is
                        // "1", "3" or "4" have a VAT amount, computed as type "5", taken off their
                        // price, which is then rounded.
                        if (_vatType.InList(new[] { "1", "3", "4" }))
                        {
                            row.Price -= PriceHelper.CalcVATAmountByType(row.Price, "5", (bool)row.VAT!);
                            row.Price = Methods.RoundPrice(row.Price, _priceListTypeRoundDgr);
                        }

                        row.Summa = (row.Quantity * row.Price).RoundAs(2);
                    }
                }

                _saleTotalAmmount = saleTotalAmmount;
                break;
        }
        
        // The automatic discount pass runs only when both discount use and always-auto-calculate
        // are enabled, and it runs after the prices have settled.
        if (Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto())
        {
            AutoCalculateDiscount();
        }
    }

    private void OnSaleConsultantCardButtonClick()
    {
        try
        {
            // A return that is based on an earlier document cannot change the card. The throw
            // lands in the catch below, and the finally block still clears the input.
            if (!_docIsSale && (_baseDocISN != Guid.Empty))
            {
                throw new ASException(TradeResources.NotAllowChangeCardForReturn);
            }
            
            // The editor is validated before its Text is read for the card code.
            CodeTextEdit.DoValidate();
            
            // The button works as a toggle: if a consultant is already set, pressing it clears the
            // consultant and ignores any typed text.
            if (!string.IsNullOrWhiteSpace(_saleConsultantCode))
            {
                // Если консультант установлен, то сбрасываем его
                _saleConsultantCode = "";
                StatusBar.TB_SaleConsultant.Text = "";
            }
            else if (!string.IsNullOrWhiteSpace(CodeTextEdit.Text)) // Проверяем, что код/карта введён
            {
                // The lookup uses the trimmed text. When no employee matches, the error message
                // shows the text as typed.
                EmployeeCacheRow? employeeByCard = TradeSettings.TradeCacheService.Employee.GetEmployeeByCard(CodeTextEdit.Text.Trim()) 
                    ?? throw new ASException(string.Format(TradeResources.ValidCardNotExist, CodeTextEdit.Text));
                
                _saleConsultantCode = employeeByCard.EmployeeCode;
                StatusBar.TB_SaleConsultant.Text = employeeByCard.Caption;
            }

            // The touch caption is refreshed in both directions, after a consultant is set and
            // after one is cleared.
            ModifySaleConsultantCardButtonText(_saleConsultantCode);            
        }
        catch (Exception e)
        {
            Settings.ErrorHandler(e);
        }
        finally
        {
            // The input field and _realText are cleared whether the lookup succeeded or failed.
            CodeTextEdit.Text = "";
            _realText = "";
        }
    }

    private bool ReadSaleConsultantMagneticCard(string cardNumber)
    {
        try
        {
            // An empty card number clears the consultant and returns true. This path does not
            // refresh the touch-pad caption.
            if (string.IsNullOrWhiteSpace(cardNumber))
            {
                _saleConsultantCode = "";
                StatusBar.TB_SaleConsultant.Text = "";
            }
            else if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out var contract) == null)
            {
                EmployeeCacheRow? employeeByCard = TradeSettings.TradeCacheService.Employee.GetEmployeeByCard(cardNumber);

                if (employeeByCard == null)
                {
                    // False means the card belongs to neither a discount contract nor an employee.
                    return false;
                }
                
                _saleConsultantCode = employeeByCard.EmployeeCode;
                StatusBar.TB_SaleConsultant.Text = employeeByCard.Caption;
                ModifySaleConsultantCardButtonText(_saleConsultantCode);
            }
            return true;
        }
        catch (Exception e)
        {
            // Errors are reported, and the method still returns true.
            Settings.ErrorHandler(e);
        }

        return true;
    }

    private void ModifySaleConsultantCardButtonText(string saleConsultantCode)
    {
        // Only the touch screen mode has a consultant button to restyle; in other modes this
        // method does nothing.
        if (!string.IsNullOrWhiteSpace(saleConsultantCode))
        {
            if (TouchMode == POSScreenModesSE.TouchScreen)
            {
                _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption.Text =
                    TradeResources.SaleConsultantCaption;
                _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption1.Text =
                    TradeResources.SaleConsultantCaption1;
                _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption1.Visibility = Visibility.Visible;
                // With a consultant set, the caption spans two lines and is coloured red, with the
                // shade chosen by the dark or light theme.
                _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption.Foreground =
                    (SolidColorBrush) new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326");
                _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption1.Foreground =
                    _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption.Foreground;
            }
        }
        else if (TouchMode == POSScreenModesSE.TouchScreen)
        {
            _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption.Text =
                TradeResources.SalesConsultant;
            _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption1.Text =
                "";
            _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption1.Visibility = Visibility.Collapsed;
            // Without a consultant, the second line is hidden and the text colour is copied from
            // the Cash button so both buttons look alike.
            _saleTouchModeButtonsPadUserControl.ButtonSaleConsultantCaption.Foreground =
                _saleTouchModeButtonsPadUserControl.ButtonCash.Foreground;
        }
    }

    private void SetStatusBar_SaleConsultant(string? saleConsultant = null)
    {
        if (string.IsNullOrWhiteSpace(saleConsultant))
        {
            // With no code given, the default sales consultant from the parameters is used.
            saleConsultant = Settings.ParametersService.DefaultSalesConsultant();
        }

        var employee = TradeSettings.TradeCacheService.Employee.GetItem(saleConsultant);
        
        // An unknown code, including an empty default, leaves no consultant at all. Unlike the
        // card paths, this method does not restyle the touch button.
        if (employee == null)
        {
            _saleConsultantCode = "";
            StatusBar.TB_SaleConsultant.Text = "";
            return;
        }
        
        _saleConsultantCode = employee.EmployeeCode;
        StatusBar.TB_SaleConsultant.Text = employee.Caption;
    }

    #region ProcedureEventHandlers

    private void TimerEventHandler(object? sender, EventArgs e)
    {
        // The status bar clock also supplies the date for the exchange-rate request and for the
        // history window.
        StatusBar.RefreshTime();
    }
    
    /// <summary>
    ///     Событие автосохранения документа
    /// </summary>
    private void AutoSaveEventHandler(object? sender, EventArgs e)
    {
        try
        {
            // Any exception from the periodic auto-save is swallowed, so a failed save never
            // interrupts the cashier.
            InnerAutoSave();
        }
        catch
        {
            // ignored
        }
    }

    #endregion

    #region ControlsEventHandlers
        
    private void SaleHeader_ButtonClick(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        // The non-touch panels have no numeric keys, so every command is forwarded unchanged.
        ButtonClick(e.ButtonCommand);
    }

    private void MaterialInfo_ButtonClick(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        ButtonClick(e.ButtonCommand);
    }
        
    private void SaleButtonsUserControl_ButtonClick(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        ButtonClick(e.ButtonCommand);
    }
        
    private void SaleTouchButtonsPadUserControl_ButtonClick(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        // A numeric key appends its text to the code field instead of running a command. The caret
        // is then moved to the end so the next digit appends after it.
        if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
        {
            CodeTextEdit.EditValue = CodeTextEdit.Text + ((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText;
            CodeTextEdit_FocusAndMoveCursorToEnd();
        }
        else
        {
            ButtonClick(e.ButtonCommand);
        }
    }
        
    private void SaleTouchButtonsPad1BaseUserControl_ButtonClick(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        // This pad handles numeric keys the same way as the main touch pad.
        if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
        {
            CodeTextEdit.EditValue = CodeTextEdit.Text + ((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText;
            CodeTextEdit_FocusAndMoveCursorToEnd();
        }
        else
        {
            ButtonClick(e.ButtonCommand);
        }
    }

    private void SaleTouchButtonsPad1AltUserControl_ButtonClick(object sender, SaleWindowHelper.ButtonClickEventArgs e)
    {
        // This alternative pad uses the same numeric handling.
        if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
        {
            CodeTextEdit.EditValue = CodeTextEdit.Text + ((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText;
            CodeTextEdit_FocusAndMoveCursorToEnd();
        }
        else
        {
            ButtonClick(e.ButtonCommand);
        }
    }
    
    #endregion

    #region ButtonsEventHandlers
        
    private void ButtonClick(SaleWindowHelper.ButtonCommands buttonCommand)
    {
        // Every exception raised by any command, including validation errors thrown as
        // ASException, is reported through ErrorHandler rather than escaping the event.
        try
        {
            switch (buttonCommand)
            {
                case SaleWindowHelper.ButtonCommands.PrePayECR:
                    OnPrintPrepaymentCheck();
                    break;
                    
                case SaleWindowHelper.ButtonCommands.UseBonus:
                    OnUseBonuseButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.BarCode:
                    OnBarCodeButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Code:
                    OnCodeButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.QTY:
                    OnQuantityButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Price:
                    OnPriceButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Cash:
                    OnCashPaymentButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.NotCash:
                    // Several commands are gated by a parameter flag. When the flag is off, the
                    // press is silently ignored.
                    if (Settings.ParametersService.MTBillPlCardPaymentShowButton())
                    {
                        OnPlCardPaymentButtonClick();
                    }
                    break;
                        
                case SaleWindowHelper.ButtonCommands.ClearPayment:
                    OnClearPaymentButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Card:
                    OnDiscountButtonClickBonusCardButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.PrintCheck:
                    if (Settings.ParametersService.MTBillPrintECRCheckShowButton())
                    {
                        OnPrintCheckButtonClick();
                    }
                    break;
                        
                case SaleWindowHelper.ButtonCommands.PrintWithCount:
                    // PrintWithCount needs both flags. The non-short-circuit & calls both
                    // parameter methods.
                    if (Settings.ParametersService.AllowPrintMTCheck() & Settings.ParametersService.MTBillPrintBillShowButton())
                    {
                        OnPrintWithCountButtonClick();
                    }
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Other:
                    OnOtherButtonsButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.DeleteRow:
                    OnDeleteRowButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Defer:
                    OnDeferButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Continue:
                    OnContinueSaleButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.AddToBonus:
                    OnAddBonuseButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Return:
                    if (Settings.ParametersService.MTBillReturnBillShowButton())
                    {
                        OnReturnButtonClick();
                    }
                    break;
                        
                case SaleWindowHelper.ButtonCommands.MTFavorites:
                    if (Settings.ParametersService.MTBillFavoritesShowButton())
                    {
                        OnFavoriteMaterialsButtonClick();
                    }
                    break;
                        
                case SaleWindowHelper.ButtonCommands.SelectMT:
                    OnOpenProductsListButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.QtyPlus:
                    OnQuantityPlusButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.QtyMinus:
                    OnQuantityMinusButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Discount:
                    OnDiscountButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.FromPrePay:
                    if (Settings.ParametersService.MTBillUsePrePaymentShowButton())
                    {
                        OnFromPrePaymentButtonClick();
                    }
                    break;
                        
                case SaleWindowHelper.ButtonCommands.CreditSale:
                    if (Settings.ParametersService.MTBillCreditShowButton())
                    {
                        OnCreditSaleButtonClick();
                    }
                    break;
                
                case SaleWindowHelper.ButtonCommands.SaleConsultant:
                    OnSaleConsultantCardButtonClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Save:
                    OnSaveSaleClick();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.Exit:
                    // Leaving is refused while the document still has rows. Otherwise the dialog
                    // result is set and the auto-saved copy is deleted.
                    if (_materialsRowsList.Count > 0)
                    {
                        throw new ASException(TradeResources.BeforExitStoreOrDefer);
                    }
                    DialogResult = true;
                    DeleteAutoSavedDocument();
                    break;
                        
                case SaleWindowHelper.ButtonCommands.BackSpace:
                    // Backspace drops the last character using Left(Length - 1); an empty field is
                    // left as it is.
                    if (CodeTextEdit.Text.Length > 0)
                    {
                        CodeTextEdit.EditValue = CodeTextEdit.Text.Left(CodeTextEdit.Text.Length - 1);
                        CodeTextEdit_FocusAndMoveCursorToEnd();
                    }
                    break;

                case SaleWindowHelper.ButtonCommands.C:
                    CodeTextEdit.EditValue = "";
                    CodeTextEdit_FocusAndMoveCursorToEnd();
                    break;

                case SaleWindowHelper.ButtonCommands.FocusOnInputField:
                    CodeTextEdit.Focus();
                    break;

                case SaleWindowHelper.ButtonCommands.TaxCode:
                    OnTaxCodeButtonClick();
                    break;

                case SaleWindowHelper.ButtonCommands.FindBuyer:
                    OnFindBuyerButtonClick();
                    break;

                case SaleWindowHelper.ButtonCommands.LastECRCheck:
                    OnLastECRCheckButtonClick();
                    break;

                case SaleWindowHelper.ButtonCommands.QtyUnit:
                    OnSwitchUnitButtonClick();
                    break;

                default:
                    // Any command without a case shows its name in a message box.
                    QuataVik.SME.Core.UI.MessageBox.Show($"{buttonCommand} call", TradeResources.ProgramName);
                    break;
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }


    private void OnSwitchUnitButtonClick()
    {
        // CurrentItem is null when no row is selected, and the method then does nothing.
        var row = (SaleRow)GridControl.CurrentItem;

        if (row is null)
        {
            return;
        }

        var units = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode).QntUnits;

        // A material with one unit or none has nothing to cycle through.
        if (units.Count <= 1)
        {
            return;
        }

        // Определение индекса текущей единицы измерения
        var currentIndex = 0;
        // This scan finds the position of the row's current unit in the material's unit list.
        foreach (var unit in units)
        {
            if (unit.QntUnit == row.UnitCode)
                break;
            currentIndex++;
        }

        var oldUnit = row.UnitCode;
        // Переключение на следующую единицу измерения
        if (currentIndex + 1 == units.Count)
        {
            row.UnitCode = units[0].QntUnit;
        }
        else
        {
            row.UnitCode = units[currentIndex + 1].QntUnit;
        }

        // UnitEdit receives the row, which already has its new unit, together with the previous
        // unit code. The grid is then refreshed to show the result.
        UnitEdit(row, oldUnit);
        GridControl.RefreshData();
    }

    private void OnSalesDocumentsHistoryButtonClick()
    {
        // The journal covers the period from the shift start date to the status bar date. If no
        // shift start is known, it covers the status bar date only.
        var date = StatusBar.TB_Time.Text.ToDateOnly();
        var param = new ECRChecksJournalInsidePOS(this)
        {
            StartDate = _shiftBeginDate is null ? date : Convert.ToDateTime(_shiftBeginDate).ToDateOnly(),
            EndDate = date,
            CurrCode = "AMD",
            CashCode = _defaultCash,
            ShiftNumber = _currentShiftNum,
            DocState = DocumentStateSE.Processed.ValueUI
        };
        // The caption shows the shift number, its start date and whether the shift is closed or
        // open.
        string shiftState = _shiftAlreadyClosed ? QuataVik.SME.Common.Resources.IsClosed : QuataVik.SME.Common.Resources.IsOpened;
        string caption = $"{QuataVik.SME.Common.Resources.ECRChecksJournal} - {TradeResources.CashierShift} N {_currentShiftNum}, {_shiftBeginDate} ({shiftState})";
        var docList = new SalesDocumentsHistoryWindow(this, caption, param);
        // The history window opens modally, so the sale window waits until it is closed.
        docList.ShowDialog();
    }
        
    #endregion
}
