

/*
 * Drives the item lines of a point-of-sale sale or return: the quantity, price, code and barcode
 * buttons read the shared code box (CodeTextEdit), change or add a SaleRow in _materialsRowsList,
 * and empty the box again. ReadBarCode sorts scanned input into cards, item barcodes and marking
 * codes. Row changes are followed by a similar chain: row or whole-document discount, grid
 * refresh, document sum, status bar quantity and RowInfoChangedEvent. Lowering quantities and
 * changing prices are gated by parameters, with a user authentication dialog as the fallback.
 * CalcBonuses writes each row's earned bonus by the configured method.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;

using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Xml.XPath;
using QuataVik.SME.Trade.Common.SmartEnums;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

/// <summary>
/// Interaction logic for SaleWindow.xaml
/// </summary>
public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
{
    /// <summary>
    /// Applies the number typed in the code box as the current row's new quantity. With an empty
    /// box it first tries the scale for weight items, and otherwise opens the row editor on the
    /// quantity field. Errors go to Settings.ErrorHandler, and the finally block empties the box
    /// and _realText on every exit, including the early returns.
    /// </summary>
    private void OnQuantityButtonClick()
    {
        if (GridControl.CurrentItem is null)
        {
            return;
        }
        try
        {
            SaleRow saleRow = (SaleRow)GridControl.CurrentItem;
            bool updatedFromLiveWeight = false;
            if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
            {
                // Only weight items read the scale; a reading of 0 leaves the box empty, which
                // falls through to the row editor below.
                if (TradeSettings.TradeCacheService.Material.GetItemById(saleRow.ItemID).IsWeight)
                {
                    decimal weight = ScaleConnector.GetWeight(true);
                    if (weight != 0M)
                    {
                        CodeTextEdit.Text = weight.ToString();
                        updatedFromLiveWeight = true;
                    }
                }
                if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
                {
                    EditRow(saleRow, SaleWindowHelper.CurrentFocusedField.Quantity);
                    return;
                }
            }
            CodeTextEdit.DoValidate();
            // Gift rows are validated but never get a new quantity here.
            if (saleRow.IsGift)
            {
                return;
            }
            // A live weight is applied only to a row whose unit is the weight unit; otherwise the
            // reading is dropped and the finally block clears it.
            if (updatedFromLiveWeight && saleRow.UnitCode != WeightItemInfo.GetInstance().Unit)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
            {
                throw new ASException(Trade.Common.Resources.InputBoxIsEmpty);
            }
            if (!CodeTextEdit.Text.Trim().IsNumeric())
            {
                throw new ASException(Trade.Common.Resources.IsNotNumeric);
            }
            // Text that passes IsNumeric but fails decimal parsing ends the method quietly, with
            // no message.
            if (!decimal.TryParse(CodeTextEdit.Text.Trim(), out decimal textBoxValue))
            {
                return;
            }
            // Rounded to three places before the checks, so a value that rounds to zero is refused
            // as not positive.
            var newQuantity = Convert.ToDecimal(textBoxValue).RoundAs(3);
            if (newQuantity <= 0)
            {
                throw new ASException(Trade.Common.Resources.ValidateQuantIsPositive);
            }
            // Caps the whole part at nine digits: 123456789.5 passes, while 1234567890 truncates
            // to a ten-character string and is refused.
            if (decimal.Truncate(newQuantity).ToString().Length > 9)
            {
                throw new ASException(CommonResources.ErrNumberOfDigitsBeforeDecimalPart);
            }
            // Lowering the quantity needs the AllowPOSDecreaseQuantity parameter or a user who
            // authenticates for it; a cancelled dialog leaves the row as it was. Raising it needs
            // neither.
            if (newQuantity < saleRow.Quantity && !Settings.ParametersService.AllowPOSDecreaseQuantity())
            {
                UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this, Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
                if (userAuthenticationDialogWindow.ShowDialog().Value)
                {
                    ChangeQuantityAndRefreshGrid(saleRow, newQuantity);
                }
            } else
            {
                ChangeQuantityAndRefreshGrid(saleRow, newQuantity);
            }
            // Shown whenever the value came from the scale, including when the decrease dialog was
            // cancelled.
            if (updatedFromLiveWeight)
            {
                TradeNotificationHelper.ShowTradeDefaultNotification(CommonResources.Quantity, Trade.Common.Resources.QuantityIsFromElScale, string.Empty);
            }
        } catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        } finally
        {
            CodeTextEdit.Text = string.Empty;
            _realText = string.Empty;
        }
    }

    private void OnQuantityPlusButtonClick()
    {
        IncreaseDecreaseQuantity(true);
    }

    private void OnQuantityMinusButtonClick()
    {
        // Decreasing by one is gated the same way as a typed lower quantity in
        // OnQuantityButtonClick.
        if (Settings.ParametersService.AllowPOSDecreaseQuantity())
        {
            IncreaseDecreaseQuantity(false);
        } else
        {
            UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this, Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
            if (userAuthenticationDialogWindow.ShowDialog().Value)
            {
                IncreaseDecreaseQuantity(false);
            }
        }
    }

    private void OnFocusedRowHandleChanged()
    {
        // Raises RowInfoChangedEvent with the focused row; a handle that yields no row raises
        // nothing.
        int currentRowHandle = InnerView.FocusedRowHandle;
        SaleRow saleRow = (SaleRow)GridControl.GetRow(currentRowHandle);
        if (saleRow is not null)
        {
            RowInfoChangedEvent?.Invoke(saleRow);
        }
    }

    private void RowChanged()
    {
        // Writes the focused row's visible position over the visible count, e.g. the third of ten
        // visible rows shows 3/10; a handle that is not a data row shows 0/10.
        int currentRowHandle = InnerView.FocusedRowHandle;
        if (CommonEventHandlers.IsDataRow(currentRowHandle, GridControl))
        {
            StatusBar.GridRowInfo = (GridControl.GetRowVisibleIndexByHandle(currentRowHandle) + 1) +
            "/" + GridControl.VisibleRowCount;
        } else
        {
            StatusBar.GridRowInfo = "0" + "/" + GridControl.VisibleRowCount;
        }
    }

    /// <summary>
    /// Validates the box, reads its trimmed text as a scanned code through ReadBarCode, then
    /// empties it.
    /// </summary>
    private void OnBarCodeButtonClick()
    {
        // A return built on a base document cannot get new rows. This check throws before any try,
        // so the refusal goes to the caller rather than to Settings.ErrorHandler.
        if (!_docIsSale && _baseDocISN != Guid.Empty)
        {
            throw new ASException(Trade.Common.Resources.NotAllowAddRowForReturn);
        }
        if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
        {
            return;
        }
        CodeTextEdit.DoValidate();
        ReadBarCode(CodeTextEdit.Text.Trim());
        CodeTextEdit.Text = string.Empty;
    }

    private void OnCodeButtonClick()
    {
        // Same return rule as in OnBarCodeButtonClick, also thrown outside the try below.
        if (!_docIsSale && _baseDocISN != Guid.Empty)
        {
            throw new ASException(Trade.Common.Resources.NotAllowAddRowForReturn);
        }
        if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
        {
            return;
        }
        CodeTextEdit.DoValidate();
        // _qty_Weight is set back to 1 before the item is added; in ReadBarCode the barcode lookup
        // can set it to another value.
        _qty_Weight = 1;
        try
        {
            string itemCode = CodeTextEdit.Text.Trim();
            // Codes longer than 20 characters are refused, with the limit and the code in the
            // message.
            if (itemCode.Length > 20)
            {
                throw new ASException(string.Format(Trade.Common.Resources.ErrMTCodeLen, 20, itemCode));
            }
            MaterialCacheRow materialRow = TradeSettings.TradeCacheService.Material.GetItem(itemCode, false);
            if (materialRow is null)
            {
                CodeTextEdit.Focus();
                throw new ASException(string.Format(Trade.Common.Resources.MaterialNotExist, itemCode));
            }
            SaleRow newRow = AddItemToList(materialRow, itemCode);
            // With marking on and the immediate marking window enabled, the new row opens in the
            // row editor on quantity when IsGoodMarkable says the item needs marks; the date comes
            // from the status bar clock field.
            if (_useMarking)
            {
                if (_immediatlyOpenMarkingWindow)
                {
                    bool isMarkable = MarkingHelpers.IsGoodMarkable(newRow.ItemCode, _useMarking,
                        newRow.MarkingList.Count > 0, System.Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out bool deleteMarkingMode);
                    // IsRowMarkable takes deleteMarkingMode whether or not the item is markable.
                    newRow.IsRowMarkable = deleteMarkingMode;
                    if (isMarkable)
                    {
                        EditRow(newRow, SaleWindowHelper.CurrentFocusedField.Quantity);
                    }
                }
            }
        } catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        } finally
        {
            CodeTextEdit.Text = string.Empty;
            _realText = string.Empty;
        }
    }

    /// <summary>
    /// Blanks the four text fields of the info panel; used when the row has no item name.
    /// </summary>
    private void CleanInformationPanel()
    {
        MaterialInfo.TB_GoodName.Text = string.Empty;
        MaterialInfo.TB_GoodRowDetail.Text = string.Empty;
        MaterialInfo.TB_GoodCode.Text = string.Empty;
        MaterialInfo.TB_GoodRemInfo.Text = string.Empty;
    }

    /// <summary>
    /// Fills the info panel from one row: name, a quantity-unit-price-sum line, the item code in
    /// the favorites touch mode, and stock when a parameter asks for it.
    /// </summary>
    private void SetRowInformationToPanel(SaleRow saleRow)
    {
        if (string.IsNullOrWhiteSpace(saleRow.ItemName))
        {
            CleanInformationPanel();
            return;
        }
        // The sum shown is quantity times discounted price, e.g. 2 x 12.50 = 25.00, computed here
        // rather than taken from the row's stored Summa.
        decimal summa = (saleRow.Quantity * saleRow.DiscountPrice).RoundAs(2);
        MaterialInfo.TB_GoodName.Foreground = Settings.IsDarkTheme ?
            (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffff") :
            Brushes.DarkSlateGray;
        MaterialInfo.TB_GoodName.HorizontalAlignment = HorizontalAlignment.Left;
        MaterialInfo.TB_GoodName.Text = saleRow.ItemName.Trim();
        // Each number gets decimals only when it has a fraction: a quantity of 2 shows none and
        // 1.5 shows three, while price and sum show none or two. In the example above the price
        // 12.50 keeps two places and the sum 25 shows none.
        if (saleRow.Discount == 0)
        {
            MaterialInfo.TB_GoodRowDetail.Text =
                string.Format("{0} {1} x {2} = {3}",
                    saleRow.Quantity.CurrencyFormat(16, (short)(saleRow.Quantity == decimal.Floor(saleRow.Quantity) ? 0 : 3)),
                    saleRow.UnitBrief.Trim(),
                    saleRow.DiscountPrice.CurrencyFormat(16, (short)(saleRow.DiscountPrice == Decimal.Floor(saleRow.DiscountPrice) ? 0 : 2)),
                    summa.CurrencyFormat(16, (short)(summa == Decimal.Floor(summa) ? 0 : 2)));
        } else
        {
            // With a discount the line shows the list price, the discount amount and percent, then
            // the same sum. A negative DiscountSumma is shown as its absolute value after '+', and
            // a zero or positive one after '-'.
            decimal discountSumma = Math.Abs(saleRow.DiscountSumma);
            string discountSign = saleRow.DiscountSumma >= 0 ? "-" : "+";
            MaterialInfo.TB_GoodRowDetail.Text =
                 string.Format("{0} {1} x {2} {3} {4} = {5}",
                    saleRow.Quantity.CurrencyFormat(16, (short)(saleRow.Quantity == decimal.Floor(saleRow.Quantity) ? 0 : 3)),
                    saleRow.UnitBrief.Trim(),
                    saleRow.Price.CurrencyFormat(16, (short)(saleRow.Price == Decimal.Floor(saleRow.Price) ? 0 : 2)),
                    discountSign,
                    discountSumma.CurrencyFormat(16, (short)(saleRow.DiscountSumma == Decimal.Floor(saleRow.DiscountSumma) ? 0 : 2)) +
                        "(" + saleRow.Discount.CurrencyFormat(16, (short)(saleRow.Discount == decimal.Floor(saleRow.Discount) ? 0 : 2)) + "%)",
                    summa.CurrencyFormat(16, (short)(summa == Decimal.Floor(summa) ? 0 : 2)));
        }
        if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
        {
            MaterialInfo.TB_GoodCode.Text = CommonResources.Code + ": " + saleRow.ItemCode;
        }
        if (Settings.ParametersService.ShowStorageAvailabilityOnInfoPanel() || Settings.ParametersService.ShowWholeAvailabilityOnInfoPanel())
        {
            SetAvailabilityInformationToPanel(saleRow);
        } else
        {
            // Height 0 hides the stock line when neither availability parameter is set.
            MaterialInfo.TB_GoodRemInfo.Height = 0;
        }
    }

    private void SetAvailabilityInformationToPanel(SaleRow saleRow)
    {
        // Stock is looked up only online and only for rows whose item type is a good; otherwise
        // the line stays empty on the remain background.
        MaterialInfo.TB_GoodRemInfo.Background = _remainBackgroundColor;
        MaterialInfo.TB_GoodRemInfo.Text = string.Empty;
        if (!Settings.IsOffline && ((string)saleRow.ItemType == GoodsTypesSE.Good.Value))
        {
            if (Settings.ParametersService.ShowStorageAvailabilityOnInfoPanel())
            {
                // Storage stock uses the row's storage, and the whole stock below passes an empty
                // storage; both lookups share _availabilityByGoodIdsDictionary by ref.
                MaterialInfo.TB_GoodRemInfo.Text =
                    string.Format("{0}: {1} {2} ",
                        Trade.Common.Resources.GoodsRem,
                        MaterialHelpers.GetGoodRemains(true, saleRow.ItemID, saleRow.UnitCode,
                            ref _availabilityByGoodIdsDictionary, saleRow.Storage),
                        saleRow.UnitBrief.Trim());
            }
            if (Settings.ParametersService.ShowWholeAvailabilityOnInfoPanel())
            {
                // The separator is added only when the storage part was written, so the whole
                // stock on its own has no leading comma.
                if (!string.IsNullOrWhiteSpace(MaterialInfo.TB_GoodRemInfo.Text))
                {
                    MaterialInfo.TB_GoodRemInfo.Text += ", ";
                }
                MaterialInfo.TB_GoodRemInfo.Text += string.Format("{0}: {1} {2}",
                        Trade.Common.Resources.Whole,
                        MaterialHelpers.GetGoodRemains(true, saleRow.ItemID, saleRow.UnitCode,
                            ref _availabilityByGoodIdsDictionary, string.Empty),
                        saleRow.UnitBrief.Trim());
            }
        }
    }

    /// <summary>
    /// Sorts a scanned code into a card, an ordinary barcode or a marking code and acts on it;
    /// every error, including those thrown inside, ends in Settings.ErrorHandler.
    /// </summary>
    private void ReadBarCode(string barCode)
    {
        try
        {
            _qty_Weight = 1;
            if (!string.IsNullOrWhiteSpace(barCode))
            {
                // An empty clock field means no document date, which the marking checks below
                // read.
                if (string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                {
                    CodeTextEdit.Focus();
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
                bool isMagneticCardRead = false;
                // UsePartnerEmployeeSearchNewMode decides which test marks a code as a card. The
                // new mode checks prefixes and an optional length from parameters, the other asks
                // MCRInfo. Only the other mode extracts the card number from the raw code.
                if (Settings.ParametersService.UsePartnerEmployeeSearchNewMode())
                {
                    isMagneticCardRead = DocumentHelpers.IsValidPartnerEmployeeCardCode(barCode, Settings.ParametersService.PartnerEmployeeCardCodePrefixes(),
                        Settings.ParametersService.UsePartnerCardLenght(), Settings.ParametersService.PartnerCardLenght());
                } else
                {
                    isMagneticCardRead = MCRInfo.GetInstance().IsValidCard(barCode);
                }
                if (isMagneticCardRead)
                {
                    bool canBreak = true;
                    string cardNumber = barCode;
                    if (!Settings.ParametersService.UsePartnerEmployeeSearchNewMode())
                    {
                        cardNumber = MCRInfo.GetInstance().GetCardNumber(barCode);
                    }
                    // A card with no discount contract is tried as a sale consultant's card, and
                    // failing that opens the new buyer window with the number; either way this
                    // scan ends there.
                    if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out PartnerCacheRow _) is null)
                    {
                        if (!ReadSaleConsultantMagneticCard(cardNumber))
                        {
                            AddNewBuyerWindow(cardNumber);
                        }
                        return;
                    }

                    short permissionNunmber = 0;
                    // Reading a contract card needs permission when a partner is already set
                    // (AllowPOSRemoveCard) or, with no partner, when the code box holds text
                    // (AllowPOSInputFromKeyboard); with neither, the card is read at once. Without
                    // the permission a user must authenticate for that parameter id.
                    if (!string.IsNullOrWhiteSpace(_partnerCode))
                    {
                        canBreak = Settings.ParametersService.AllowPOSRemoveCard();
                        permissionNunmber = Trade.Common.Parameters.Definitions.AllowPOSRemoveCard.Id;
                    } else if (!string.IsNullOrWhiteSpace(CodeTextEdit.Text.Trim()))
                    {
                        canBreak = Settings.ParametersService.AllowPOSInputFromKeyboard();
                        permissionNunmber = Trade.Common.Parameters.Definitions.AllowPOSInputFromKeyboard.Id;
                    }
                    if (canBreak)
                    {
                        ReadMagneticCard(cardNumber);
                    } else
                    {
                        UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this, permissionNunmber);
                        if (userAuthenticationDialogWindow.ShowDialog().Value)
                        {
                            ReadMagneticCard(cardNumber);
                        }
                    }
                } else
                {
                    // Codes under 29 characters are item barcodes and longer ones are taken as
                    // marking codes: a 13-character code goes here, a 31-character one to the
                    // marking branch.
                    if (barCode.Length < 29)
                    {
                        // The lookup may rewrite barCode and sets _qty_Weight; the error message
                        // and AddItemToList both get the code as rewritten.
                        MaterialCacheRow materialRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out _qty_Weight, out string _, out string _);
                        if (materialRow is null)
                        {
                            CodeTextEdit.Text = string.Empty;
                            _realText = string.Empty;
                            CodeTextEdit.Focus();
                            throw new ASException(string.Format(Trade.Common.Resources.BarCodeNotExist, barCode));
                        } 
                        // When marking is used, a non-weight item that checks marking must be
                        // scanned by its marking code instead of this barcode.
                        if (_useMarking && !materialRow.IsWeight && materialRow.CheckMarking)
                        {
                            throw new ASException(Trade.Common.Resources.ScanDataMatrix);
                        } 
                        SaleRow newRow = AddItemToList(materialRow, barCode, true);
                        if (_useMarking && _immediatlyOpenMarkingWindow)
                        {
                            bool isMarkable = MarkingHelpers.IsGoodMarkable(newRow.ItemCode, _useMarking, 
                                newRow.MarkingList.Count > 0,
                                StatusBar.TB_Time.Text.ToDateOnly(), 
                                out bool deleteMarkingMode);
                            if (isMarkable)
                            {
                                newRow.IsRowMarkable = deleteMarkingMode;
                                EditRow(newRow, SaleWindowHelper.CurrentFocusedField.Quantity);
                            }
                        }
                    } else
                    {
                        // Marking codes are refused outright when marking is off, after the box is
                        // emptied.
                        if (!_useMarking)
                        {
                            CodeTextEdit.Text = string.Empty;
                            _realText = string.Empty;
                            CodeTextEdit.Focus();
                            throw new ASException(CommonResources.MarkingNotActive);
                        }
                        string markCode = string.Empty;
                        // markingError ends the scan with no further message from this method.
                        MaterialCacheRow materialRow = GetMaterialFromScannedMark(ref markCode, out bool markingError);
                        if (markingError)
                        {
                            return;
                        }
                        if (materialRow is null)
                        {
                            CodeTextEdit.Text = string.Empty;
                            _realText = string.Empty;
                            CodeTextEdit.Focus();
                            throw new ASException(string.Format(Trade.Common.Resources.BarCodesNotExist, markCode));
                        }
                        // The item must be markable on the clock date before any row is added.
                        if (!MarkingHelpers.IsGoodMarkable(materialRow.MTCode, _useMarking, false,
                            StatusBar.TB_Time.Text.ToDateOnly(), out bool _))
                        {
                            throw new ASException(CommonResources.CPAEmptyOrNotMarkable);
                        }
                        // The raw code box text is what goes into MarkingList, while markCode goes
                        // to AddItemToList; ChangeMarkingStatus runs only after the code is on the
                        // row.
                        if (!string.IsNullOrWhiteSpace(markCode) && _useMarking)
                        {
                            string barcode = CodeTextEdit.Text;
                            var newRow = AddItemToList(materialRow, markCode, true);

                            if (MarkingHelpers.IsGoodMarkable(newRow.ItemCode, _useMarking, newRow.MarkingList.Count > 0,
                                StatusBar.TB_Time.Text.ToDateOnly(), out bool DeleteMarkingMode))
                            {
                                newRow.IsRowMarkable = DeleteMarkingMode;
                                newRow.MarkingList.Add(barcode);
                                ChangeMarkingStatus(newRow);
                            }  
                        }
                    }
                }
            }
        } catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    // The row editing, quantity, price and unit steps below are SamplePOSSaleWindow's, on this
    // window's grid (GridControl) and code box (CodeTextEdit).
    private void EditRow(SaleRow row, SaleWindowHelper.CurrentFocusedField focusedField, bool editMode = true)
    {
        // The editor gets every marking code already on any row of the document, plus the
        // document's price list, VAT and currency settings and the clock date.
        var editRowWindow = new SaleEditRowWindow(this, row,
                                                  !_docIsSale, TouchMode != POSScreenModesSE.Keyboard.Value,
                                                  _isRetail, _priceListType, _priceListTypeRoundDgr, _vatType, Convert.ToDateTime(StatusBar.TB_Time.Text),
                                                  _currCode, focusedField,
                                                  _materialsRowsList.SelectMany(g => g.MarkingList).ToList(), true, editMode);
        // On OK the row takes the editor's unit, that unit's barcode (empty when none) and its
        // marking list, which is cleared first and refilled last so it ends as exactly the
        // editor's list.
        if (editRowWindow.ShowDialog().Value)
        {
            row.UnitCode = editRowWindow.UnitCode;
            row.UnitBrief = editRowWindow.TE_Unit.Text;
            var barCodeRow = TradeSettings.TradeCacheService.Material.GetBarCode(row.ItemID, row.UnitCode);
            row.BarCode = barCodeRow == null ? "" : barCodeRow.BarCode;
            row.MarkingList.Clear();

            // Only a quantity increase on a non-weight item goes through
            // ChangeQuantityAndRefreshGrid here, and the price is then reapplied from the editor.
            // With PriceRecalcFromSumm the row is recalculated from its sum instead.
            if (!Settings.ParametersService.PriceRecalcFromSumm())
            {
                if (row.Quantity < editRowWindow.Quantity)
                {
                    var mat = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                    var isItemWeight = mat?.IsWeight ?? false;
                    if (!isItemWeight)
                    {
                        ChangeQuantityAndRefreshGrid(row, editRowWindow.Quantity);
                    }
                }
                ChangePriceAndRefreshGrid(row, editRowWindow.Price, true);
            }
            else
            {
                CalculateSaleRowSummaAndDiscountSumma(row, true, true);
            }

            foreach (string markingCode in editRowWindow.MarkingList)
            {
                row.MarkingList.Add(markingCode);
            }
        }

        // These refresh steps run whether the editor was confirmed or cancelled.
        if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
            AutoCalculateDiscount();
        GridControl.RefreshData();
        UpdateChangeOrPaySum();
        if (_materialsRowsList.Count == 0)
        {
            RowInfoChangedEvent?.Invoke(null);
        }
        CalculateDocumentSumma();
        SetStatusBar_Quantity();
    }

    /// <summary>
    /// Steps the current row's quantity by one; errors go to Settings.ErrorHandler.
    /// </summary>
    private void IncreaseDecreaseQuantity(bool increase = true)
    {
        if (GridControl.CurrentItem != null)
        {
            try
            {
                var saleRow = GridControl.CurrentItem as SaleRow;
                // Deleted rows keep their quantity.
                if (!saleRow.IsDeleted)
                {
                    if (increase)
                    {
                        saleRow.Quantity++;
                    }
                    else
                    {
                        // A decrease stops at zero: 0.4 becomes 0, and 0 stays 0. The row already
                        // holds the new quantity when ChangeQuantityAndRefreshGrid runs, so its
                        // bonus check sees that value, and a row brought to 0 keeps UsedBonus.
                        if (saleRow.Quantity != 0) saleRow.Quantity = Math.Max(0, saleRow.Quantity - 1);
                    }
                    ChangeQuantityAndRefreshGrid(saleRow, saleRow.Quantity);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }
    }

    /// <summary>
    /// Sets a row's quantity and recalculates in a fixed order: row or document discount, grid
    /// refresh, document sum, status bar quantity, then RowInfoChangedEvent.
    /// </summary>
    private void ChangeQuantityAndRefreshGrid(SaleRow saleRow, decimal quantity)
    {
        if (saleRow != null)
        {
            // A changed quantity drops the bonus used on the row.
            if (saleRow.Quantity != 0)
            {
                saleRow.UsedBonus = 0;
            }

            saleRow.Quantity = quantity;

            // Online sales with automatic discounts recalculate the whole document. Otherwise only
            // this row's sum and discount are recomputed, or just its sum when discounts are off.
            if (Settings.ParametersService.DiscountUse())
            {
                if (Settings.ParametersService.AlwaysCalcDiscountAuto() && _docIsSale && !Settings.IsOffline)
                    AutoCalculateDiscount();
                else
                    CalculateSaleRowSummaAndDiscountSumma(saleRow, false, false);
            }
            else
                CalculateSaleRowSumma(saleRow);

            GridControl.RefreshData();
            CalculateDocumentSumma();
            SetStatusBar_Quantity();
            RowInfoChangedEvent?.Invoke(saleRow);
        }
        // The code box is cleared and refocused even when the row is null, so the next scan
        // starts clean.
        CodeTextEdit.Text = "";
        _realText = "";
        CodeTextEdit.Focus();
    }

    /// <summary>
    /// Sets a row's price and recalculates; BeginSumma is quantity times price rounded to two
    /// places, e.g. 3 x 2.50 = 7.50.
    /// </summary>
    private void ChangePriceAndRefreshGrid(SaleRow saleRow, decimal price, bool fromEditRowWindow = false)
    {
        saleRow.Price = price;
        saleRow.BeginSumma = (saleRow.Quantity * saleRow.Price).RoundAs(2);
        if (Settings.ParametersService.DiscountUse())
        {
            // With the discount extension on an online sale, only DiscountPrice is reset to Price,
            // and no sum calculation runs in this branch.
            if (Settings.ParametersService.DiscountExtensionUse() && _docIsSale && !Settings.IsOffline)
            {
                saleRow.DiscountPrice = saleRow.Price;
            }
            else
            {
                if (Settings.ParametersService.AlwaysCalcDiscountAuto() && _docIsSale && !Settings.IsOffline)
                    AutoCalculateDiscount();
                else
                {
                    // A discount price list sets the discounted price, so the percent follows
                    // from the two prices.
                    if (_docIsSale && !string.IsNullOrWhiteSpace(_discountPriceListCurr) && saleRow.Price != 0)
                    {
                        // For example, a Price of 200 and a DiscountPrice of 150 give 100 x 50 /
                        // 200 = 25.00 percent; the Price check avoids dividing by zero.
                        saleRow.Discount = (100 * (saleRow.Price - saleRow.DiscountPrice) / saleRow.Price).RoundAs(2);
                    }
                    // The second argument is true for returns, when no discount price list is set,
                    // or when the row has no discount price.
                    CalculateSaleRowSummaAndDiscountSumma(saleRow, !_docIsSale || string.IsNullOrWhiteSpace(_discountPriceListCurr) || saleRow.DiscountPrice == 0, fromEditRowWindow);
                }
            }
        }
        else
            CalculateSaleRowSumma(saleRow);
        GridControl.RefreshData();
        CalculateDocumentSumma();
        RowInfoChangedEvent?.Invoke(saleRow);
        CodeTextEdit.Text = "";
        CodeTextEdit.Focus();
    }

    private void SetStatusBar_Quantity()
    {
        // Totals the quantity of rows that are neither deleted nor gifts, e.g. rows of 2 and 0.5
        // give 2.5, formatted with three decimals.
        StatusBar.TB_QTY.Text = _materialsRowsList.Where(r => (!r.IsDeleted && !r.IsGift)).Sum(r => r.Quantity).CurrencyFormat(13, 3);
    }

    /// <summary>
    /// Applies the typed number as the current row's price, or opens the row editor on price when
    /// the box is empty; gift rows and an empty grid do nothing.
    /// </summary>
    private void OnPriceButtonClick()
    {
        CodeTextEdit.DoValidate();
        // Prices of a return based on a sale cannot be changed.
        if (!_docIsSale && _baseDocISN != Guid.Empty)
        {
            throw new ASException(Trade.Common.Resources.NotAllowChangePriceForReturn);
        }
        if (GridControl.CurrentItem != null && !(GridControl.CurrentItem as SaleRow).IsGift)
        {
            try
            {
                // An empty code box opens the row editor on the price.
                if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
                {
                    EditRow(GridControl.CurrentItem as SaleRow, SaleWindowHelper.CurrentFocusedField.SalePrice, true);
                }
                else
                {
                    if (!CodeTextEdit.Text.Trim().IsNumeric())
                    {
                        throw new ASException(Trade.Common.Resources.IsNotNumeric);
                    }
                    // As with quantities, text that passes IsNumeric but fails to parse is dropped
                    // without a message.
                    if (!decimal.TryParse(CodeTextEdit.Text.Trim(), out var strvalue))
                    {
                        return;
                    }

                    // Rounded to two places. Zero is allowed and only negatives are refused, and
                    // the whole part is limited to nine digits as for quantity.
                    decimal price = Convert.ToDecimal(strvalue).RoundAs(2);

                    if (price < 0)
                        throw new ASException(Trade.Common.Resources.ValidatePriceIsPositive);

                    if (decimal.Truncate(price).ToString().Length > 9)
                        throw new ASException(CommonResources.ErrNumberOfDigitsBeforeDecimalPart);

                    // Without AllowPOSChangePrice a user must authenticate, and cancelling leaves
                    // the price unchanged; the finally block empties the box either way.
                    if (Settings.ParametersService.AllowPOSChangePrice())
                        ChangePriceAndRefreshGrid(GridControl.CurrentItem as SaleRow, price);
                    else
                    {
                        UserAuthenticationDialogWindow authWindow = new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSChangePrice.Id);
                        if (authWindow.ShowDialog().Value)
                            ChangePriceAndRefreshGrid(GridControl.CurrentItem as SaleRow, price);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
            finally
            {
                CodeTextEdit.Text = "";
                _realText = "";
            }
        }
    }

    /// <summary>
    /// After a unit change, UnitChanged runs with the old unit code and the row takes the new
    /// unit's brief from the cache. The row is then repriced at its current price, or recalculated
    /// from its sum, and the same refresh steps as EditRow follow.
    /// </summary>
    private void UnitEdit(SaleRow row, string unitCodeOld)
    {
        UnitChanged(row, unitCodeOld);
        var unit = TradeSettings.TradeCacheService.QntUnit.GetItem(row.UnitCode);
        row.UnitBrief = unit.Brief;

        if (!Settings.ParametersService.PriceRecalcFromSumm())
        {
            ChangePriceAndRefreshGrid(row, row.Price, true);
        }
        else
        {
            CalculateSaleRowSummaAndDiscountSumma(row, true, true);
        }

        if (_docIsSale && Settings.ParametersService.DiscountUse() && Settings.ParametersService.AlwaysCalcDiscountAuto() && !Settings.IsOffline)
            AutoCalculateDiscount();
        GridControl.RefreshData();
        UpdateChangeOrPaySum();
        if (_materialsRowsList.Count == 0)
        {
            RowInfoChangedEvent?.Invoke(null);
        }
        CalculateDocumentSumma();
        SetStatusBar_Quantity();
    }

    /// <summary>
    /// The bonus the sale earns, by the bonus accumulation method (MTBillWindow's rules on this
    /// window's rows); each row's AccumulatedBonus is written too. Deleted and gift rows, items
    /// that ignore bonus and, unless the parameter allows it, discounted rows earn none.
    /// </summary>
    private decimal CalcBonuses()
    {
        decimal result = 0m;
        bool byPercent = Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value;
        bool forDiscounted = Settings.ParametersService.AccumulateBonusForDiscountedGoods();
        // Only rows that are neither deleted nor gifts are read or written; other rows keep
        // whatever AccumulatedBonus they had.
        var rows = _materialsRowsList.Where(r => !r.IsDeleted && !r.IsGift).ToList();
        bool Earns(SaleRow r) => (forDiscounted || r.Discount == 0m) && !TradeSettings.TradeCacheService.Material.IsBonusIgnoredForItem(r.ItemCode);
        switch (Settings.ParametersService.BonusAccumulationMethod())
        {
            // Bonus is set per item. By percent it is the row sum times the item's Bonus, e.g. 250
            // x 4 / 100 = 10.00; by points it is the quantity times the item's Point, e.g. 3 x 2 =
            // 6. Rows whose item is missing from the cache are skipped and not counted.
            case "1":
                foreach (var row in rows)
                {
                    var item = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode, false);
                    if (item == null)
                        continue;
                    row.AccumulatedBonus = Earns(row) ? (byPercent ? row.Summa * item.Bonus / 100m : row.Quantity * item.Point).RoundAs(2) : 0m;
                    result += row.AccumulatedBonus;
                }
                return result;
            // By scale: the service gives one percent or one amount for the whole sale; -1 means
            // nothing applies.
            case "2":
                result = TradeSettings.CreateTradeClient().CommonServices.CalculateBonusByScale(Settings.ParametersService.BonusType(), _saleTotalAmmount);
                if (result == -1m)
                    return result;
                // By points each earning row gets its share of the sale total: three rows of 100
                // in a 300 sale with 10 points get 3.33 each, and the 0.01 left over goes to the
                // last one. A zero sale total gives every row 0 instead of dividing by zero.
                foreach (var row in rows)
                    row.AccumulatedBonus = Earns(row) && (byPercent || _saleTotalAmmount != 0m)
                        ? (byPercent ? row.Summa * result / 100m : row.Summa / _saleTotalAmmount * result).RoundAs(2) : 0m;
                if (!byPercent)
                    AddBonusRemainderToLastRow(rows, result);
                // The rows' sum is returned, not the service value.
                return rows.Sum(r => r.AccumulatedBonus);
            // By the partner contract's percent or points.
            case "3":
                // Zero contract points return 0 with no row written; by percent a zero contract
                // value still writes 0 to every row.
                if (!byPercent && _partContractBonusPercentOrPoint == 0m)
                    return result;
                foreach (var row in rows)
                    row.AccumulatedBonus = Earns(row) && (byPercent || _saleTotalAmmount != 0m)
                        ? (byPercent ? row.Summa * _partContractBonusPercentOrPoint / 100m : row.Summa / _saleTotalAmmount * _partContractBonusPercentOrPoint).RoundAs(2) : 0m;
                if (!byPercent)
                    AddBonusRemainderToLastRow(rows, _partContractBonusPercentOrPoint);
                return rows.Sum(r => r.AccumulatedBonus);
        }
        // Any other method returns 0 and leaves the rows untouched.
        return result;
    }

    /// <summary>
    /// Points shared out by line sum are rounded per row; the rounding remainder goes to the last
    /// row that earned bonus, so the rows add up to the points.
    /// </summary>
    private static void AddBonusRemainderToLastRow(List<SaleRow> rows, decimal points)
    {
        // Only a row with a positive bonus can take the remainder, and with none nothing changes.
        // The remainder is the points minus all rows, so shares of rows that earned nothing land
        // here too: a non-earning 100 row and an earning 200 row in a 300 sale with 10 points
        // leave the latter with 10.
        var last = rows.LastOrDefault(r => r.AccumulatedBonus > 0m);
        if (last != null)
            last.AccumulatedBonus += points - rows.Sum(r => r.AccumulatedBonus);
    }
}
