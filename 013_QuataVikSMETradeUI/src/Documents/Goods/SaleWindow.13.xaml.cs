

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
            // An empty input box means "take the quantity from the scale" for weight goods; if the
            // scale reports zero or the item is not weighed, the quantity editor is opened
            // instead.
            if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
            {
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
            // Gift rows keep their quantity; the input is validated but then discarded.
            if (saleRow.IsGift)
            {
                return;
            }
            // A live scale reading is only applied to rows sold in the weight unit; for any other
            // unit the reading is dropped silently and the text box is cleared in finally.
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
            // Reached only after IsNumeric passed; a value decimal.TryParse still rejects under
            // the current culture is ignored without a message.
            if (!decimal.TryParse(CodeTextEdit.Text.Trim(), out decimal textBoxValue))
            {
                return;
            }
            // Quantities keep three decimal places, so 1.23456 becomes 1.235, and the comparisons
            // below use the rounded value.
            var newQuantity = Convert.ToDecimal(textBoxValue).RoundAs(3);
            if (newQuantity <= 0)
            {
                throw new ASException(Trade.Common.Resources.ValidateQuantIsPositive);
            }
            // The integer part must fit in nine digits; for example 1234567890.5 truncates to
            // 1234567890, which has ten digits and is rejected.
            if (decimal.Truncate(newQuantity).ToString().Length > 9)
            {
                throw new ASException(CommonResources.ErrNumberOfDigitsBeforeDecimalPart);
            }
            if (newQuantity < saleRow.Quantity && !Settings.ParametersService.AllowPOSDecreaseQuantity())
            {
                UserAuthenticationDialogWindow userAuthenticationDialogWindow = new(this, Trade.Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
                // Decreasing the quantity needs either the AllowPOSDecreaseQuantity parameter or a
                // successful sign-in by a user holding that permission; a cancelled dialog leaves
                // the row unchanged.
                if (userAuthenticationDialogWindow.ShowDialog().Value)
                {
                    ChangeQuantityAndRefreshGrid(saleRow, newQuantity);
                }
            } else
            {
                ChangeQuantityAndRefreshGrid(saleRow, newQuantity);
            }
            if (updatedFromLiveWeight)
            {
                TradeNotificationHelper.ShowTradeDefaultNotification(CommonResources.Quantity, Trade.Common.Resources.QuantityIsFromElScale, string.Empty);
            }
        } catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        } finally
        {
            // Runs on every exit path, including the early returns and handled errors, so a stale
            // value or scale reading is never reused by the next button press.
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
        // The minus button asks for the same permission as a typed decrease in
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
        int currentRowHandle = InnerView.FocusedRowHandle;
        SaleRow saleRow = (SaleRow)GridControl.GetRow(currentRowHandle);
        if (saleRow is not null)
        {
            RowInfoChangedEvent?.Invoke(saleRow);
        }
    }

    private void RowChanged()
    {
        int currentRowHandle = InnerView.FocusedRowHandle;
        if (CommonEventHandlers.IsDataRow(currentRowHandle, GridControl))
        {
            // Shown as a one-based position over the visible row count, for example "3/12"; a
            // non-data row such as a group row shows "0/12".
            StatusBar.GridRowInfo = (GridControl.GetRowVisibleIndexByHandle(currentRowHandle) + 1) +
            "/" + GridControl.VisibleRowCount;
        } else
        {
            StatusBar.GridRowInfo = "0" + "/" + GridControl.VisibleRowCount;
        }
    }

    private void OnBarCodeButtonClick()
    {
        // A return that is based on an existing document may only contain that document's rows, so
        // adding goods by barcode or code is refused.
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
        if (!_docIsSale && _baseDocISN != Guid.Empty)
        {
            throw new ASException(Trade.Common.Resources.NotAllowAddRowForReturn);
        }
        if (string.IsNullOrWhiteSpace(CodeTextEdit.Text))
        {
            return;
        }
        CodeTextEdit.DoValidate();
        // The code path never carries a weight from the barcode, so the quantity factor is reset
        // to one before the row is added.
        _qty_Weight = 1;
        try
        {
            string itemCode = CodeTextEdit.Text.Trim();
            // Item codes longer than 20 characters are rejected before the cache lookup.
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
            if (_useMarking)
            {
                if (_immediatlyOpenMarkingWindow)
                {
                    bool isMarkable = MarkingHelpers.IsGoodMarkable(newRow.ItemCode, _useMarking,
                        newRow.MarkingList.Count > 0, System.Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly(), out bool deleteMarkingMode);
                    // The out value is stored whether or not the good turns out to be markable,
                    // unlike the barcode path, which sets it only when it is.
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

    private void CleanInformationPanel()
    {
        MaterialInfo.TB_GoodName.Text = string.Empty;
        MaterialInfo.TB_GoodRowDetail.Text = string.Empty;
        MaterialInfo.TB_GoodCode.Text = string.Empty;
        MaterialInfo.TB_GoodRemInfo.Text = string.Empty;
    }

    private void SetRowInformationToPanel(SaleRow saleRow)
    {
        if (string.IsNullOrWhiteSpace(saleRow.ItemName))
        {
            CleanInformationPanel();
            return;
        }
        // The line total is quantity times the discounted price, rounded to cents, for example 1.5
        // x 3.33 = 4.995, which becomes 5.00 and is shown as 5.
        decimal summa = (saleRow.Quantity * saleRow.DiscountPrice).RoundAs(2);
        MaterialInfo.TB_GoodName.Foreground = Settings.IsDarkTheme ?
            (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffff") :
            Brushes.DarkSlateGray;
        MaterialInfo.TB_GoodName.HorizontalAlignment = HorizontalAlignment.Left;
        MaterialInfo.TB_GoodName.Text = saleRow.ItemName.Trim();
        // Whole numbers are shown without decimals; fractional quantities get three digits and
        // money gets two.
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
            decimal discountSumma = Math.Abs(saleRow.DiscountSumma);
            // A positive DiscountSumma is a reduction and shows as "-"; a negative one is a
            // surcharge and shows as "+", always with the absolute amount.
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
            // With both availability options off, the stock line is collapsed rather than just
            // emptied.
            MaterialInfo.TB_GoodRemInfo.Height = 0;
        }
    }

    private void SetAvailabilityInformationToPanel(SaleRow saleRow)
    {
        MaterialInfo.TB_GoodRemInfo.Background = _remainBackgroundColor;
        MaterialInfo.TB_GoodRemInfo.Text = string.Empty;
        // Stock is only queried online and only for goods-type items; services and offline mode
        // leave the line blank.
        if (!Settings.IsOffline && ((string)saleRow.ItemType == GoodsTypesSE.Good.Value))
        {
            if (Settings.ParametersService.ShowStorageAvailabilityOnInfoPanel())
            {
                MaterialInfo.TB_GoodRemInfo.Text =
                    string.Format("{0}: {1} {2} ",
                        Trade.Common.Resources.GoodsRem,
                        MaterialHelpers.GetGoodRemains(true, saleRow.ItemID, saleRow.UnitCode,
                            ref _availabilityByGoodIdsDictionary, saleRow.Storage),
                        saleRow.UnitBrief.Trim());
            }
            if (Settings.ParametersService.ShowWholeAvailabilityOnInfoPanel())
            {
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

    private void ReadBarCode(string barCode)
    {
        try
        {
            _qty_Weight = 1;
            if (!string.IsNullOrWhiteSpace(barCode))
            {
                if (string.IsNullOrWhiteSpace(StatusBar.TB_Time.Text))
                {
                    CodeTextEdit.Focus();
                    throw new ASException(CommonResources.ValidateEmptyDate);
                }
                bool isMagneticCardRead = false;
                // Card recognition uses either configured prefixes and length or the magnetic card
                // reader's own format; only the reader format needs the card number extracted from
                // the raw input.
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
                    // A card with no discount contract is tried as a sales consultant card next;
                    // if that fails as well, it is offered as a new buyer.
                    if (TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out PartnerCacheRow _) is null)
                    {
                        if (!ReadSaleConsultantMagneticCard(cardNumber))
                        {
                            AddNewBuyerWindow(cardNumber);
                        }
                        return;
                    }

                    short permissionNunmber = 0;
                    // Replacing a customer already on the receipt needs AllowPOSRemoveCard; typing
                    // a card number by hand needs AllowPOSInputFromKeyboard; otherwise no
                    // permission check is made.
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
                    // Inputs shorter than 29 characters are treated as ordinary or weight
                    // barcodes; longer ones are treated as marking codes, which need marking to be
                    // enabled.
                    if (barCode.Length < 29)
                    {
                        // The barcode is passed by ref and may be rewritten, and _qty_Weight
                        // receives the weight or quantity encoded in the barcode.
                        MaterialCacheRow materialRow = DocumentHelpers.TryGetItemByBarCode(ref barCode, out _qty_Weight, out string _, out string _);
                        if (materialRow is null)
                        {
                            CodeTextEdit.Text = string.Empty;
                            _realText = string.Empty;
                            CodeTextEdit.Focus();
                            throw new ASException(string.Format(Trade.Common.Resources.BarCodeNotExist, barCode));
                        } 
                        // Non-weight goods that need marking cannot be sold from a plain barcode;
                        // the marking code has to be scanned.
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
                        if (!_useMarking)
                        {
                            CodeTextEdit.Text = string.Empty;
                            _realText = string.Empty;
                            CodeTextEdit.Focus();
                            throw new ASException(CommonResources.MarkingNotActive);
                        }
                        string markCode = string.Empty;
                        // When markingError is set, the helper is expected to have reported the
                        // problem already, so this method returns without a second message.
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
                        if (!MarkingHelpers.IsGoodMarkable(materialRow.MTCode, _useMarking, false,
                            StatusBar.TB_Time.Text.ToDateOnly(), out bool _))
                        {
                            throw new ASException(CommonResources.CPAEmptyOrNotMarkable);
                        }
                        if (!string.IsNullOrWhiteSpace(markCode) && _useMarking)
                        {
                            // The raw scanned text is kept for the row's marking list, while
                            // markCode is what gets passed to AddItemToList.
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

}
