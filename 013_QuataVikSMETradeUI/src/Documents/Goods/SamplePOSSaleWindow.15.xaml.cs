/*
 * Handles codes scanned or typed at the point-of-sale sale window, and shows the current sale row
 * on the goods info panel. ReadCodeFromSearchControlWithEnter and ReadBarCode each take one code
 * and either start a card action (known buyer card, consultant card or new-buyer prompt) or add a
 * sale row found by barcode or by scanned mark. Any failure in either method goes to
 * Settings.ErrorHandler. SetRowInformationToPanel writes a row's name, quantity, price, discount
 * and total onto the info user control. When either availability parameter is on, it hands off to
 * SetAvailabilityInformationToPanel for stock remains. Both read paths reset the shared
 * _qty_Weight to 1 before a lookup. They clear the search box and _realText before raising a
 * not-found or marking-inactive error.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Interaction logic for SamplePOSSaleWindow.xaml
/// </summary>
public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    /// Fills the goods info panel from one sale row. A row with a blank ItemName empties the panel
    /// through CleanInformationPanel and stops, so nothing below runs without a name.
    /// </summary>
    private void SetRowInformationToPanel(SaleRow saleRow)
    {
        if (String.IsNullOrWhiteSpace(saleRow.ItemName))
        {
            CleanInformationPanel();
            return;
        }

        // The line total uses the already discounted unit price and is rounded to 2 places. For
        // example, Quantity 2.5 × DiscountPrice 1.333 = 3.3325, which becomes 3.33.
        decimal amount = (saleRow.Quantity * saleRow.DiscountPrice).RoundAs(2);

        // The name is white on the dark theme and DarkSlateGray otherwise, and its tooltip holds
        // the same trimmed name.
        _modernPOSSaleableGoodInfoUserControl!.TB_GoodName.Foreground = Settings.IsDarkTheme ? (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffff")! : Brushes.DarkSlateGray;
        _modernPOSSaleableGoodInfoUserControl.TB_GoodName.HorizontalAlignment = HorizontalAlignment.Left;
        _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = saleRow.ItemName.Trim();
        _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = saleRow.ItemName.Trim();
        // Without a discount the line reads quantity, unit, discounted price and total. Each
        // number asks CurrencyFormat for 0 decimals when it is whole. Otherwise it asks for 3
        // decimals for quantity and 2 for money, so 2 pieces asks for 0 places while 2.5 asks for
        // 3.
        if (saleRow.Discount == 0)
        {
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = string.Format("{0} {1} x {2} = {3}", [
                saleRow.Quantity.CurrencyFormat(16, (short)(saleRow.Quantity == decimal.Floor(saleRow.Quantity) ? 0 : 3)),
                saleRow.UnitBrief.Trim(),
                saleRow.DiscountPrice.CurrencyFormat(16, (short)(saleRow.DiscountPrice == decimal.Floor(saleRow.DiscountPrice) ? 0 : 2)),
                amount.CurrencyFormat(16, (short)(amount == decimal.Floor(amount) ? 0 : 2))]);
        }
        else
        {
            // With a discount the base Price is shown rather than DiscountPrice, followed by a
            // sign, the absolute discount amount with the percentage in brackets, and the same
            // rounded total. A DiscountSumma of 0 or more prints '-', and a negative one prints
            // '+'. For example, Price 10, DiscountSumma 1.5 and Discount 15 give the parts 10,
            // '-', 1.5 and 15 in brackets.
            decimal discountSumma = Math.Abs(saleRow.DiscountSumma);
            string sign;
            if (saleRow.DiscountSumma >= 0)
            {
                sign = "-";
            }
            else
            {
                sign = "+";
            }
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = string.Format("{0} {1} x {2} {3} {4} = {5}",
                [
                saleRow.Quantity.CurrencyFormat(16, (short)(saleRow.Quantity == decimal.Floor(saleRow.Quantity) ? 0 : 3)),
                saleRow.UnitBrief.Trim(),
                saleRow.Price.CurrencyFormat(16, (short)(saleRow.Price == decimal.Floor(saleRow.Price) ? 0 : 2)),
                sign,
                discountSumma.CurrencyFormat(16, (short)(saleRow.DiscountSumma == decimal.Floor(saleRow.DiscountSumma) ? 0 : 2)) + "(" + saleRow.Discount.CurrencyFormat(16, (short)(saleRow.Discount == decimal.Floor(saleRow.Discount) ? 0 : 2)) + "%)",
                amount.CurrencyFormat(16, (short)(amount == decimal.Floor(amount) ? 0 : 2))]);
        }
        // The item code line is written only in the SampleScreenWithFavorites touch mode; in other
        // modes this method leaves TB_GoodCode untouched.
        if (TouchMode == POSScreenModesSE.SampleScreenWithFavorites.Value)
        {
            _modernPOSSaleableGoodInfoUserControl.TB_GoodCode.Text = SME.Common.Resources.Code + ": " + saleRow.ItemCode;
        }

        // Availability is filled when either the storage or the whole availability parameter is
        // on. Otherwise the remains text block is collapsed by giving it zero height.
        if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowStorageAvailabilityOnInfoPanel(Settings.ParametersService) || QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowWholeAvailabilityOnInfoPanel(Settings.ParametersService))
        {
            SetAvailabilityInformationToPanel(saleRow);
        }
        else
        {
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Height = 0;
        }
    }

    /// <summary>
    /// Writes stock remains for the row into TB_GoodRemInfo. The grid gets a theme-dependent tint
    /// only while _materialsRowsList has rows, and is transparent when it is null or empty.
    /// </summary>
    private void SetAvailabilityInformationToPanel(SaleRow saleRow)
    {
        if (_materialsRowsList is { Count: > 0 })
        {
            _modernPOSSaleableGoodInfoUserControl.GoodRemInfoGrid.Background
                = Settings.IsDarkTheme ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF3D443F")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFDEF0E0"));
        }
        else
        {
            _modernPOSSaleableGoodInfoUserControl.GoodRemInfoGrid.Background = new SolidColorBrush(Colors.Transparent);
        }
        // The text is reset first so a previous row's remains never stay visible. When offline, or
        // when the row's ItemType is not Good, the panel keeps this empty text.
        _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text = String.Empty;
        if (!Settings.IsOffline && saleRow.ItemType == GoodsTypesSE.Good.Value)
        {
            // Storage remains come from MaterialHelpers.GetGoodRemains for the row's item, unit
            // and storage. _availabilityByGoodIdsDictionary is passed by ref, so the helper may
            // reassign the shared field, and both calls here use that field.
            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowStorageAvailabilityOnInfoPanel(Settings.ParametersService))
            {
                _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text = String.Format("{0}: {1} {2} ",
                    Common.Resources.GoodsRem,
                    MaterialHelpers.GetGoodRemains(true, saleRow.ItemID, saleRow.UnitCode, ref _availabilityByGoodIdsDictionary, saleRow.Storage),
                    saleRow.UnitBrief.Trim());
            }
            // The whole figure comes from the same call with an empty storage argument instead of
            // the row's storage. The check on existing text adds the ', ' separator only when the
            // storage part was written first.
            if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.ShowWholeAvailabilityOnInfoPanel(Settings.ParametersService))
            {
                if (!String.IsNullOrWhiteSpace(_modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text))
                {
                    _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text += ", ";
                }
                _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text += String.Format("{0}: {1} {2}",
                    Common.Resources.Whole,
                    MaterialHelpers.GetGoodRemains(true, saleRow.ItemID, saleRow.UnitCode, ref _availabilityByGoodIdsDictionary, ""),
                    saleRow.UnitBrief.Trim());
            }
        }
    }

    /// <summary>
    /// Handles a code confirmed with Enter in the search box. A valid card code goes to the partner
    /// and consultant card path. Any other code is resolved by the search button mode: ViaBarCode
    /// raises errors for unknown codes, ViaProductCode hands off to OnCodeButtonClick, and any
    /// other mode tries the barcode first and falls back to OnCodeButtonClick.
    /// </summary>
    private void ReadCodeFromSearchControlWithEnter(string code)
    {
        try
        {
            // _qty_Weight is reset to 1 so a quantity from an earlier weighted barcode is not
            // reused. TryGetItemByBarCode overwrites it through its out parameter whenever a
            // barcode is looked up.
            _qty_Weight = 1;

            if (!String.IsNullOrWhiteSpace(code))
            {
                // An empty date in the status bar stops the scan. Focus goes back to the search
                // box, and the validation message reaches the user through the catch at the end.
                if (string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                {
                    _posSearchPanelControl.CodeSearchTextEdit.Focus();
                    throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                }

                bool isCodeValidForSearch = false;
                // The UsePartnerEmployeeSearchNewMode parameter decides how a card is recognised.
                // The new mode checks the code against prefix and length parameters; the old mode
                // asks the object from MCRInfo.GetInstance().
                if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
                {
                    isCodeValidForSearch = DocumentHelpers.IsValidPartnerEmployeeCardCode(code,
                        QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.PartnerEmployeeCardCodePrefixes(Settings.ParametersService),
                        QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UsePartnerCardLenght(Settings.ParametersService),
                        QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.PartnerCardLenght(Settings.ParametersService));
                }
                else
                {
                    isCodeValidForSearch = CustomUIElements.UserControls.MCRInfo.GetInstance().IsValidCard(code);
                }
                if (isCodeValidForSearch)
                {
                    var readEmployee = true;
                    string codeForSearch = code;
                    // In the old mode the raw read is reduced to a card number by GetCardNumber;
                    // the new mode searches with the code exactly as entered.
                    if (!QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
                    {
                        codeForSearch = CustomUIElements.UserControls.MCRInfo.GetInstance().GetCardNumber(code);
                    }
                    // When no contract matches this discount card, the code is tried as a sale
                    // consultant card. If that returns false, a new-buyer window opens with the
                    // code.
                    if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(codeForSearch, out _) == null)
                    {
                        if (!ReadSaleConsultantMagneticCard(codeForSearch))
                        {
                            AddNewBuyerWindow(codeForSearch);
                        }
                    }
                    else
                    {
                        // A known buyer card may need permission. If a partner is already set,
                        // AllowPOSRemoveCard decides; otherwise, if the search box holds text,
                        // AllowPOSInputFromKeyboard decides. With neither, readEmployee stays true
                        // and the card is read directly. parameterId is passed to the
                        // authentication dialog.
                        short parameterId = 0;
                        if (!String.IsNullOrWhiteSpace(_partnerCode))
                        {
                            readEmployee = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowPOSRemoveCard(Settings.ParametersService);
                            parameterId = Common.Parameters.Definitions.AllowPOSRemoveCard.Id;
                        }
                        else if (!String.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim()))
                        {
                            readEmployee = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowPOSInputFromKeyboard(Settings.ParametersService);
                            parameterId = Common.Parameters.Definitions.AllowPOSInputFromKeyboard.Id;
                        }
                        if (readEmployee)
                        {
                            ReadMagneticCard(codeForSearch);
                        }
                        else
                        {
                            // Without the permission a user must pass the authentication dialog. A
                            // null ShowDialog result counts as refusal, and a refusal means the
                            // card is not read.
                            var userAuthenticationDialogWindow = new CustomUIElements.UserAuthenticationDialogWindow(this, parameterId);
                            bool workstationAccess = userAuthenticationDialogWindow.ShowDialog() ?? false;
                            if (workstationAccess)
                            {
                                ReadMagneticCard(codeForSearch);
                            }
                        }
                    }
                }
                else
                {
                    string codeSearchButtonMode = _posSearchPanelControl.CodeSearchButtonMode;
                    if (codeSearchButtonMode == POSCodeSearchModesSE.ViaBarCode.Value)
                    {
                        // Codes shorter than 29 characters are treated as ordinary barcodes, and
                        // codes of 29 or more go to the mark branch.
                        if (code.Length < 29)
                        {
                            // code is passed by ref, so the helper may change it before it is used
                            // in the error text and in AddItemToList. The quantity or weight the
                            // helper reports is stored in _qty_Weight.
                            var item = DocumentHelpers.TryGetItemByBarCode(ref code, out _qty_Weight, out _, out string itemCode);
                            if (item is null)
                            {
                                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                                _realText = "";
                                _posSearchPanelControl.CodeSearchTextEdit.Focus();
                                throw new ASException(String.Format(Common.Resources.BarCodeNotExist, code));
                            }
                            // With marking on, a non-weight item that has CheckMarking set cannot
                            // be added from a plain barcode. The ScanDataMatrix message is raised
                            // instead.
                            if (_useMarking && !item.IsWeight && item.CheckMarking)
                                throw new ASException(Common.Resources.ScanDataMatrix);
                            var row = AddItemToList(item, code, true);
                            var isByWeight = item.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible;
                            // Operator precedence makes this (immediate marking window or by
                            // weight) && (markable or by weight). By weight means a weight item
                            // while the quantity button is visible. The non-short-circuit | runs
                            // IsGoodMarkable whenever the left side holds, so isRowMarkable is
                            // assigned before the body reads it. A visible-button weight item
                            // therefore always opens EditRow on quantity. A piece item opens it
                            // only when marking is on, _immediatlyOpenMarkingWindow is set and
                            // IsGoodMarkable returns true.
                            if ((_useMarking && _immediatlyOpenMarkingWindow) | isByWeight && MarkingHelpers.IsGoodMarkable(row.ItemCode,
                                                                                                                                _useMarking,
                                                                                                                                row.MarkingList.Count != 0,
                                                                                                                                StatusBar.TB_Time.Text.ToDateOnly(),
                                                                                                                                out bool isRowMarkable) | isByWeight)
                            {
                                row.IsRowMarkable = isRowMarkable;
                                EditRow(row, SaleWindowHelper.CurrentFocusedField.Quantity, false);
                            }
                        }
                        else //4D barcode 
                        {
                            // Long codes are handled as marks and need marking to be on. Otherwise
                            // the search box is cleared and MarkingNotActive is raised.
                            if (!_useMarking)
                            {
                                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                                _realText = "";
                                _posSearchPanelControl.CodeSearchTextEdit.Focus();
                                throw new ASException(SME.Common.Resources.MarkingNotActive);
                            }
                            string codeForScanedMarkGoods = "";
                            // GetMaterialFromScannedMark returns the goods code it resolved
                            // through codeForScanedMarkGoods. When it reports a cancel, the method
                            // returns without adding a row or showing an error.
                            var selectedMaterial = GetMaterialFromScannedMark(ref codeForScanedMarkGoods, out var operationCanceled);
                            if (operationCanceled)
                            {
                                return;
                            }
                            if (selectedMaterial is null)
                            {
                                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                                _realText = "";
                                _posSearchPanelControl.CodeSearchTextEdit.Focus();
                                throw new ASException(String.Format(Common.Resources.BarCodesNotExist, codeForScanedMarkGoods));
                            }
                            // The material must be markable on the status bar date. IsGoodMarkable
                            // is asked with false for the existing-marks flag because no row has
                            // been added yet.
                            if (!MarkingHelpers.IsGoodMarkable(selectedMaterial.MTCode, _useMarking, false, StatusBar.TB_Time.Text.ToDateOnly(), out bool isRowMarkable))
                                throw new ASException(SME.Common.Resources.CPAEmptyOrNotMarkable);
                            if (!String.IsNullOrWhiteSpace(codeForScanedMarkGoods) && _useMarking)
                            {
                                // The search box text is read before AddItemToList. When the new
                                // row is markable, that text is stored in the row's MarkingList.
                                var searchTextForWindow = _posSearchPanelControl.CodeSearchTextEdit.Text;
                                var row = AddItemToList(selectedMaterial, codeForScanedMarkGoods, true);
                                if (MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, StatusBar.TB_Time.Text.ToDateOnly(), out isRowMarkable))
                                {
                                    row.IsRowMarkable = isRowMarkable;
                                    row.MarkingList.Add(searchTextForWindow);
                                }
                            }
                        }
                    }
                    else if (codeSearchButtonMode == POSCodeSearchModesSE.ViaProductCode.Value)
                    {
                        // In product code mode the whole lookup is left to OnCodeButtonClick.
                        OnCodeButtonClick();
                    }
                    else
                    {
                        // Any other mode runs the same barcode and mark steps as ViaBarCode. The
                        // difference is that an unknown barcode or a null material falls back to
                        // OnCodeButtonClick instead of raising a not-found error.
                        if (code.Length < 29)
                        {
                            var item = DocumentHelpers.TryGetItemByBarCode(ref code, out _qty_Weight, out _, out string itemCode);
                            if (item is null)
                            {
                                OnCodeButtonClick();
                                return;
                            }
                            if (_useMarking && !item.IsWeight && item.CheckMarking)
                                throw new ASException(Common.Resources.ScanDataMatrix);
                            var row = AddItemToList(item, code, true);
                            var isByWeight = item.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible;
                            if ((_useMarking && _immediatlyOpenMarkingWindow) | isByWeight && MarkingHelpers.IsGoodMarkable(row.ItemCode,
                                                                                                                                _useMarking,
                                                                                                                                row.MarkingList.Count != 0,
                                                                                                                                StatusBar.TB_Time.Text.ToDateOnly(),
                                                                                                                                out bool isRowMarkable) | isByWeight)
                            {
                                row.IsRowMarkable = isRowMarkable;
                                EditRow(row, SaleWindowHelper.CurrentFocusedField.Quantity, false);
                            }
                        }
                        else //4D barcode 
                        {
                            if (!_useMarking)
                            {
                                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                                _realText = "";
                                _posSearchPanelControl.CodeSearchTextEdit.Focus();
                                throw new ASException(SME.Common.Resources.MarkingNotActive);
                            }
                            string codeForScanedMarkGoods = "";
                            var selectedMaterial = GetMaterialFromScannedMark(ref codeForScanedMarkGoods, out var operationCanceled);
                            if (operationCanceled)
                            {
                                return;
                            }
                            if (selectedMaterial is null)
                            {
                                OnCodeButtonClick();
                                return;
                            }
                            if (!MarkingHelpers.IsGoodMarkable(selectedMaterial.MTCode, _useMarking, false, StatusBar.TB_Time.Text.ToDateOnly(), out bool isRowMarkable))
                                throw new ASException(SME.Common.Resources.CPAEmptyOrNotMarkable);
                            if (!String.IsNullOrWhiteSpace(codeForScanedMarkGoods) && _useMarking)
                            {
                                var searchTextForWindow = _posSearchPanelControl.CodeSearchTextEdit.Text;
                                var row = AddItemToList(selectedMaterial, codeForScanedMarkGoods, true);
                                if (MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, StatusBar.TB_Time.Text.ToDateOnly(), out isRowMarkable))
                                {
                                    row.IsRowMarkable = isRowMarkable;
                                    row.MarkingList.Add(searchTextForWindow);
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Every exception from the steps above, including the ASException messages, goes to
            // Settings.ErrorHandler with true as its second argument. A throw skips all remaining
            // steps.
            Settings.ErrorHandler(exception, true);
        }
    }

    /// <summary>
    /// Scanner entry point with the same card handling as ReadCodeFromSearchControlWithEnter. It
    /// ignores the search button mode and always treats a non-card code as a barcode or a mark,
    /// raising an error when nothing is found.
    /// </summary>
    private void ReadBarCode(string barCode)
    {
        try
        {
            // Reset as in the Enter path, so an earlier weighted scan's quantity is not reused.
            _qty_Weight = 1;
            if (!String.IsNullOrWhiteSpace(barCode))
            {
                if (string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                {
                    _posSearchPanelControl.CodeSearchTextEdit.Focus();
                    throw new ASException(SME.Common.Resources.ValidateEmptyDate);
                }

                bool isCodeValidForSearch = false;
                if (QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
                {
                    isCodeValidForSearch = DocumentHelpers.IsValidPartnerEmployeeCardCode(barCode,
                        QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.PartnerEmployeeCardCodePrefixes(Settings.ParametersService),
                        QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UsePartnerCardLenght(Settings.ParametersService),
                        QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.PartnerCardLenght(Settings.ParametersService));
                }
                else
                {
                    isCodeValidForSearch = CustomUIElements.UserControls.MCRInfo.GetInstance().IsValidCard(barCode);
                }
                // The card handling repeats the Enter path: contract lookup by card number, then
                // the consultant card or new-buyer window when no contract exists, and the
                // permission checks before ReadMagneticCard.
                if (isCodeValidForSearch)
                {
                    var readEmployee = true;
                    string codeForSearch = barCode;
                    if (!QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.UsePartnerEmployeeSearchNewMode(Settings.ParametersService))
                    {
                        codeForSearch = CustomUIElements.UserControls.MCRInfo.GetInstance().GetCardNumber(barCode);
                    }
                    if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(codeForSearch, out _) == null)
                    {
                        if (!ReadSaleConsultantMagneticCard(codeForSearch))
                        {
                            AddNewBuyerWindow(codeForSearch);
                        }
                    }
                    else
                    {
                        short parameterId = 0;
                        if (!String.IsNullOrWhiteSpace(_partnerCode))
                        {
                            readEmployee = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowPOSRemoveCard(Settings.ParametersService);
                            parameterId = Common.Parameters.Definitions.AllowPOSRemoveCard.Id;
                        }
                        else if (!String.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim()))
                        {
                            readEmployee = QuataVik.SME.Trade.Common.Parameters.ParametersExtensions.AllowPOSInputFromKeyboard(Settings.ParametersService);
                            parameterId = Common.Parameters.Definitions.AllowPOSInputFromKeyboard.Id;
                        }
                        if (readEmployee)
                        {
                            ReadMagneticCard(codeForSearch);
                        }
                        else
                        {
                            var userAuthenticationDialogWindow = new CustomUIElements.UserAuthenticationDialogWindow(this, parameterId);
                            bool workstationAccess = userAuthenticationDialogWindow.ShowDialog() ?? false;
                            if (workstationAccess)
                            {
                                ReadMagneticCard(codeForSearch);
                            }
                        }
                    }
                }
                else
                {
                    // Same 29-character split and not-found handling as the ViaBarCode mode of the
                    // Enter path. barCode may be changed by the helper through ref before it is
                    // shown or added.
                    if (barCode.Length < 29)
                    {
                        var item = DocumentHelpers.TryGetItemByBarCode(ref barCode, out _qty_Weight, out _, out string itemCode);
                        if (item is null)
                        {
                            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                            _realText = "";
                            _posSearchPanelControl.CodeSearchTextEdit.Focus();
                            throw new ASException(String.Format(Common.Resources.BarCodeNotExist, barCode));
                        }
                        if (_useMarking && !item.IsWeight && item.CheckMarking)
                            throw new ASException(Common.Resources.ScanDataMatrix);
                        var row = AddItemToList(item, barCode, true);
                        var isByWeight = item.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible;
                        // Same condition as in the Enter path. It opens the quantity editor for
                        // weight items while the quantity button is visible, or for markable items
                        // when the marking window should open at once.
                        if ((_useMarking && _immediatlyOpenMarkingWindow) | isByWeight && MarkingHelpers.IsGoodMarkable(row.ItemCode,
                                                                                                                                _useMarking,
                                                                                                                                row.MarkingList.Count != 0,
                                                                                                                                StatusBar.TB_Time.Text.ToDateOnly(),
                                                                                                                                out bool isRowMarkable) | isByWeight)
                        {
                            row.IsRowMarkable = isRowMarkable;
                            EditRow(row, SaleWindowHelper.CurrentFocusedField.Quantity, false);
                        }
                    }
                    else //4D barcode 
                    {
                        if (!_useMarking)
                        {
                            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                            _realText = "";
                            _posSearchPanelControl.CodeSearchTextEdit.Focus();
                            throw new ASException(SME.Common.Resources.MarkingNotActive);
                        }
                        string codeForScanedMarkGoods = "";
                        var selectedMaterial = GetMaterialFromScannedMark(ref codeForScanedMarkGoods, out var operationCanceled);
                        if (operationCanceled)
                        {
                            return;
                        }
                        if (selectedMaterial is null)
                        {
                            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                            _realText = "";
                            _posSearchPanelControl.CodeSearchTextEdit.Focus();
                            throw new ASException(String.Format(Common.Resources.BarCodesNotExist, codeForScanedMarkGoods));
                        }
                        if (!MarkingHelpers.IsGoodMarkable(selectedMaterial.MTCode, _useMarking, false, StatusBar.TB_Time.Text.ToDateOnly(), out bool isRowMarkable))
                            throw new ASException(SME.Common.Resources.CPAEmptyOrNotMarkable);
                        if (!String.IsNullOrWhiteSpace(codeForScanedMarkGoods) && _useMarking)
                        {
                            var searchTextForWindow = _posSearchPanelControl.CodeSearchTextEdit.Text;
                            var row = AddItemToList(selectedMaterial, codeForScanedMarkGoods, true);
                            if (MarkingHelpers.IsGoodMarkable(row.ItemCode, _useMarking, row.MarkingList.Count != 0, StatusBar.TB_Time.Text.ToDateOnly(), out isRowMarkable))
                            {
                                row.IsRowMarkable = isRowMarkable;
                                row.MarkingList.Add(searchTextForWindow);
                                // Unlike the Enter path, this branch calls ChangeMarkingStatus on
                                // the row after the scanned mark is added to its MarkingList.
                                ChangeMarkingStatus(row);
                            }
                        }                        
                    }
                }
            }
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception, true);
        }
    }
}
