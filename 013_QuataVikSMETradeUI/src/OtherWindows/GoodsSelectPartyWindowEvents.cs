/*
 * Keeps the price, discount, sum and environmental-fee editors of the goods row dialog consistent,
 * so that editing one field recalculates the fields that depend on it. Every EditValueChanged
 * handler that writes into other editors first clears the shared _editableMode flag and sets it
 * again at the end, so the change events raised by its own writes return early instead of
 * recalculating in a loop. Price edits usually flow to the discount price or percent, then to the
 * row sum through UpdateSaleSumma, and then to the environmental fee through
 * PriceHelper.GetEnvironmentalFeeAmount. The file also has a retail-price popup for the sale
 * price, a discount-price lookup from a price list with currency and VAT conversion, and a reset
 * routine for the row fields.
 */
#region Using

using System;
using System.Data;
using System.Windows;
using System.Windows.Media;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.UI.Documents;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using PriceHelper = QuataVik.SME.Trade.Common.Helpers.PriceHelper;
using UiPriceHelper = QuataVik.SME.Trade.UI.Helpers.PriceHelper;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

#endregion

namespace QuataVik.SME.Trade.UI.OtherWindows;

public partial class GoodsSelectPartyWindow : DevExpress.Xpf.Core.ThemedWindow
{
    #region Event Handlers & Methods

    #region Event Handlers

    /// <summary>
    /// Opens the retail quantity-and-price browser for the sale price. It does this only when the
    /// item code and unit are both filled and valid and _storageRetail is set; otherwise the click
    /// does nothing.
    /// </summary>
    private void SalePrice_ColumnDropDownClick()
    {
        try
        {
            if (!string.IsNullOrWhiteSpace(_itemCode.Code) && _itemCode.DoValidate() && !string.IsNullOrWhiteSpace(_unit.Code) && _unit.DoValidate() && _storageRetail)
            {
                // The item and then its quantity unit are looked up in the cache. The unit's Coef
                // is passed to the browser, and a null result at either step silently ends the
                // handler.
                var item = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
                if (item is not null)
                {
                    var qntUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(item.Id, _unit.Code, false);
                    if (qntUnit is not null)
                    {
                        var dropDown = new MTRetailQtyAndPrice(_itemCode.Code, qntUnit.Coef, _storage.Code, _docDate);
                        var popup = new ModalBrowser(dropDown)
                        {
                            LookUpValue = _itemCode.Code,
                            Owner = this
                        };

                        double top = 0;
                        double left = 0;
                        // Places the popup directly under the sale price editor, in the same
                        // coordinate space as the window.
                        GetCoordinatesForPopup_SalePrice(ref top, ref left);
                        popup.Left = left;
                        popup.Top = top;

                        // Show returning true means a row was chosen. The value from CommentMember
                        // for that row is converted to decimal, written as the sale price, and
                        // used to recompute the retail sale sum.
                        if (popup.Show())
                        {
                            // Արժեքի կցում
                            _salePrice.EditValue = Convert.ToDecimal(dropDown.CommentMember(popup.SelectedRowIndex));
                            _salePrice.DoValidate();

                            UpdateRetSaleSumma(_salePrice.Value);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in lookup, popup or conversion goes to the shared error handler with
            // true as the second argument.
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// PointToScreen returns device pixels, and TransformFromDevice converts them to
    /// device-independent units, so the popup lines up at any DPI scaling. At 150% scaling, screen
    /// point (300,450) becomes (200,300); the editor's ActualHeight is added to Y so the popup sits
    /// just below the editor.
    /// </summary>
    private void GetCoordinatesForPopup_InitPrice(ref double top, ref double left)
    {
        var pointToScreen = _initPrice.PointToScreen(new Point(0, 0));
        var pointToWindow = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(pointToScreen);
        top = pointToWindow.Y + _initPrice.ActualHeight;
        left = pointToWindow.X;
    }

    /// <summary>
    /// Same calculation as the initial-price version, anchored to the sale price editor.
    /// </summary>
    private void GetCoordinatesForPopup_SalePrice(ref double top, ref double left)
    {
        var pointToScreen = _salePrice.PointToScreen(new Point(0, 0));
        var pointToWindow = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(pointToScreen);
        top = pointToWindow.Y + _salePrice.ActualHeight;
        left = pointToWindow.X;
    }

    #region InitPrice Event Handlers

    /// <summary>
    /// Recalculates from a new initial price. With a discount price control, bills and invoices
    /// that have a discount price list keep the discount price and only recompute the percent. All
    /// other cases recompute the discount price from the percent editor, or from the document
    /// discount percent when there is no percent editor.
    /// </summary>
    private void InitPrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if(e.NewValue is null || !_editableMode) return;

        _editableMode = false;

        // ֆինանսական թղթակցումների
        // սակարկային տարբեր գործողություններում գները տարբեր դաշտերում են գտնվում ըստ այդ դաշտերի երևալուն կամ չերևալուն

        if (_existDiscountPriceControl)
        {
            if (_docType == DocumentTypeSE.MTBill.Value || _docType == DocumentTypeSE.MTInvoice.Value)
            {
                if (!string.IsNullOrWhiteSpace(_discountPriceListType))
                {
                    if (_initPrice.Value != decimal.Zero && _discountPrice.Value != decimal.Zero)
                    {
                        // Worked example: initial price 200 and discount price 170 give 100*30/200
                        // = 15.00. Both prices must be non-zero, which also prevents division by
                        // zero.
                        _discountPercent.EditValue =
                            (100 * (_initPrice.Value - _discountPrice.Value) / _initPrice.Value).RoundAs(2);
                    }
                }
                else
                {
                    if (_existDiscountPercentControl)
                    {
                        _discountPrice.EditValue = CalcDiscountPrice(_initPrice.Value, _discountPercent.Value);
                    }
                    else
                    {
                        _discountPrice.EditValue = CalcDiscountPrice(_initPrice.Value, _docDiscountPercent);
                    }

                    _discountPrice.DoValidate();
                }
            }
            else
            {
                if (_existDiscountPercentControl)
                {
                    _discountPrice.EditValue = CalcDiscountPrice(_initPrice.Value, _discountPercent.Value);
                }
                else
                {
                    _discountPrice.EditValue = CalcDiscountPrice(_initPrice.Value, _docDiscountPercent);
                }

                _discountPrice.DoValidate();
            }

            // The row sum follows the discount price when that control exists and the initial
            // price otherwise.
            UpdateSaleSumma(_discountPrice.Value);
        }
        else
        {
            UpdateSaleSumma(_initPrice.Value);
        }



        // Սպասարկման վճարներ դաշտի ցուցադրումը արգելելու դեպքում հաշվարկ չի իրականացվում և նույնպես դաշտը մաքրվում է
        if (_useEnvFees && _iItemTypeCode != InvoiceRowTypeSE.Services.Value)
        {
            // The fee is based on the recalculated sum. VAT counts only when VAT is enabled for
            // the document and the VAT box is checked.
            _envFeeSumma.EditValue = PriceHelper.GetEnvironmentalFeeAmount(_summa.Value, _envFeePercent.Value,
                _vatEnabled && _vat.IsChecked.Value, _vatType, Settings.ParametersService.VAT(),
                Settings.ParametersService.VATIncluded());
            _envFeeSumma.DoValidate();
        }

        _editableMode = true;
    }

    #endregion

    #region DiscountPercent Event Handlers

    /// <summary>
    /// Accepts a discount percent from -999.99 to 100 inclusive. A value such as 120 shows an error
    /// and restores the old value, while _editableMode is still false, so the restore does not
    /// recalculate anything.
    /// </summary>
    private void DiscountPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if(e.NewValue is null || !_editableMode) return;

        _editableMode = false;

        if (Convert.ToDecimal(e.NewValue) is < -999.99m or > 100)
        {
            MessageBox.Show(string.Format(TradeResources.ValidatePercent, (-999.99m).ToString(),
                100m.ToString()), TradeResources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);
            e.Handled = true;
            _discountPercent.EditValue = Convert.ToDecimal(e.OldValue);
            _discountPercent.DoValidate();
        }
        else
        {
            // For non-retail bills and invoices, the discount price is rounded by the price list's
            // rounding degree. Retail storages and other document types keep the two-decimal
            // result of CalcDiscountPrice.
            var discountPrice = CalcDiscountPrice(_initPrice.Value, _discountPercent.Value);

            if (_docType == DocumentTypeSE.MTBill.Value || _docType == DocumentTypeSE.MTInvoice.Value)
            {
                if (!_storageRetail)
                {
                    discountPrice = Methods.RoundPrice(discountPrice, _priceListTypeRoundDgr);
                }
            }

            _discountPrice.EditValue = discountPrice;
            _discountPrice.DoValidate();
            // The sum uses the local discountPrice rather than reading the editor back, so the
            // rounding applied above is what reaches the sum.
            UpdateSaleSumma(discountPrice);

            // Սպասարկման վճարներ դաշտի ցուցադրումը արգելելու դեպքում հաշվարկ չի իրականացվում և նույնպես դաշտը մաքրվում է
            if (_useEnvFees && _iItemTypeCode != InvoiceRowTypeSE.Services.Value)
            {
                _envFeeSumma.EditValue = PriceHelper.GetEnvironmentalFeeAmount(_summa.Value, _envFeePercent.Value,
                    _vatEnabled && _vat.IsChecked.Value, _vatType, Settings.ParametersService.VAT(),
                    Settings.ParametersService.VATIncluded());
                _envFeeSumma.DoValidate();
            }
        }

        _editableMode = true;
    }

    /// <summary>
    /// Reduces the price by the percent and rounds to two places. For example, 200 at 15% gives 200
    /// - 30 = 170.00, and 1250 at 12.5% gives 1093.75. A negative percent raises the price.
    /// </summary>
    private static decimal CalcDiscountPrice(decimal initPrice, decimal discountPercent)
    {
        return (initPrice - (initPrice * discountPercent / 100)).RoundAs(2);
    }

    #endregion

    #region DiscountPrice Event Handlers

    /// <summary>
    /// Builds a discount price. When a discount price list type and item code are set, it fetches
    /// that list's price for the item, unit and document date. A missing or zero price falls to the
    /// next branch: when the percent editor is non-zero, the initial price reduced by the document
    /// discount percent is returned; otherwise the initial price is returned unchanged.
    /// </summary>
    private decimal CalculateDiscountPrice()
    {
        PricesDataProvider.DataRow priceRow = null;

        if (!string.IsNullOrWhiteSpace(_discountPriceListType) && !string.IsNullOrWhiteSpace(_itemCode.Code))
        {
            var discountValue = TradeSettings.TradeCacheService.Material.GetItem(_itemCode.Code, false);
            if (discountValue is not null)
            {
                priceRow = TradeSettings.CreateTradeClient().CommonServices.GetPrice(_discountPriceListType, discountValue.Id, _unit.Code, _docDate, "");
            }
        }

        if (priceRow is not null && priceRow.Price != decimal.Zero)
        {
            decimal discountPrice;
            // Converts the list price into the document currency. If the currencies match, the
            // price is used as is.
            if (_discountPriceListCurr == _currCode)
            {
                discountPrice = priceRow.Price; // ist typ vacharot dramaov
            }
            else if (_discountPriceListCurr == "AMD")
            {
                // When the list currency is AMD, the price is divided by the document rate per
                // base. Example: 4000 with document rate 400 and base 1 gives 10.00.
                discountPrice =
                    (priceRow.Price / _docCurrRate *
                     _docCurrBase).RoundAs(2); // es typi vacharqi dramayin arjeqi hashvarkum @ pordzoxutyan dramov
            }
            else
            {
                // For any other list currency, the price is first taken to AMD with the list's
                // rate and base, then converted to the document currency. Example: 10 at list rate
                // 400 and base 1, with document rate 500 and base 1, gives 10*400/500 = 8.00.
                discountPrice =
                    (priceRow.Price * _discountPriceListCurrRate / _discountPriceListCurrBase /
                     _docCurrRate *
                     _docCurrBase)
                    .RoundAs(2); // es typi vacharq@ arti dramayin arjeqx@ hashvarkum @ t. paimanum, u rat@ pordzohakan dram dnelow
            }

            if (_vatEnabled)
            {
                // VAT is reconciled only when VAT is enabled and checked and the list's VAT type
                // differs from the row's type. List type "1" with row type "2" adds the amount
                // from CalcVATAmountByType. List type "2" with row type "1", "3" or "4" subtracts
                // it. Every other pairing leaves the price as converted.
                if (_vat.IsChecked.Value && _discountPriceListVATType != _vatType)
                {
                    switch (_discountPriceListVATType)
                    {
                        case "1":
                            switch (_vatType)
                            {
                                case "2":
                                    discountPrice += UiPriceHelper.CalcVATAmountByType(discountPrice, "1",
                                        _vat.IsChecked.Value);
                                    break;
                            }

                            break;
                        case "2":
                            if (_vatType.InList("1", "3", "4"))
                            {
                                discountPrice -= UiPriceHelper.CalcVATAmountByType(discountPrice, "2", _vat.IsChecked.Value);
                            }
                            break;
                    }
                }
            }

            // The final rounding uses the discount price list's own rounding degree, not the
            // document price list's degree.
            return Methods.RoundPrice(discountPrice, _discountPriceTypeRoundDegree);
        }
        else if (_discountPercent.Value != decimal.Zero)
        {
            return Methods.RoundPrice(_initPrice.Value * (100 - _docDiscountPercent) / 100, _priceListTypeRoundDgr);
        }

        return _initPrice.Value;
    }

    /// <summary>
    /// Handles a typed discount price. It is ignored while the editor is read-only. When a percent
    /// editor exists, the matching percent is derived from the initial price; a zero initial price
    /// gives 0.
    /// </summary>
    private void DiscountPrice_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if(e.NewValue is null || !_editableMode || _discountPrice.IsReadOnly)
            return;

        _editableMode = false;

        if (_existDiscountPercentControl)
        {
            var discountPercent = decimal.Zero;
            if (_initPrice.Value != decimal.Zero)
            {
                discountPercent = (100 * (_initPrice.Value - _discountPrice.Value) / _initPrice.Value).RoundAs(2);
            }

            // A price that implies a percent outside -999.99..100 is reverted to the previous
            // value. For non-retail bills and invoices the restored value is rounded by the price
            // list degree.
            if (discountPercent is < -999.99m or > 100)
            {
                if (_docType == DocumentTypeSE.MTBill.Value || _docType == DocumentTypeSE.MTInvoice.Value)
                {
                    if (!_storageRetail)
                    {
                        _discountPrice.EditValue =
                            Methods.RoundPrice(Convert.ToDecimal(e.OldValue), _priceListTypeRoundDgr);
                    }
                    else
                    {
                        _discountPrice.EditValue = Convert.ToDecimal(e.OldValue);
                    }
                }
                else
                {
                    _discountPrice.EditValue = Convert.ToDecimal(e.OldValue);
                }

                _discountPrice.DoValidate();
            }
            else
            {
                _discountPercent.EditValue = discountPercent;
                _discountPercent.DoValidate();
            }
        }

        // Reads EditValue, so the sum uses whichever value the editor holds after a possible
        // revert.
        UpdateSaleSumma(Convert.ToDecimal(_discountPrice.EditValue));

        // Սպասարկման վճարներ դաշտի ցուցադրումը արգելելու դեպքում հաշվարկ չի իրականացվում և նույնպես դաշտը մաքրվում է
        if (_useEnvFees && _iItemTypeCode != InvoiceRowTypeSE.Services.Value)
        {
            _envFeeSumma.EditValue = PriceHelper.GetEnvironmentalFeeAmount(_summa.Value, _envFeePercent.Value,
                _vatEnabled && _vat.IsChecked.Value, _vatType, Settings.ParametersService.VAT(),
                Settings.ParametersService.VATIncluded());
            _envFeeSumma.DoValidate();
        }

        _editableMode = true;
    }

    #endregion

    #region Summa Event Handlers

    /// <summary>
    /// Derives the unit price back from an edited sum. This runs only for document types with
    /// discounts or for returns to the supplier, and requires a positive quantity so the division
    /// is defined.
    /// </summary>
    private void Summa_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {

        if (!_docTypeHasDiscount &&
            _docType != DocumentTypeSE.MTReturnToSupplier.Value) return;

        if(e.NewValue is null || !_editableMode || _quantity.Value <= decimal.Zero)
            return;

        _editableMode = false;

        // Example: sum 1000 over quantity 3 gives 333.33, so price times quantity need not
        // reproduce the typed sum exactly.
        var price = (_summa.Value / _quantity.Value).RoundAs(2);

        if (_existDiscountPriceControl)
        {
            // The derived price replaces the discount price when that control exists, and the
            // percent is then recomputed against the unchanged initial price. Otherwise the
            // derived price becomes the initial price.
            _discountPrice.EditValue = price;
            _discountPrice.DoValidate();

            if (_initPrice.Value != decimal.Zero)
            {
                _discountPercent.EditValue = (100 * (_initPrice.Value - _discountPrice.Value) / _initPrice.Value).RoundAs(2);
            }
        }
        else
        {
            _initPrice.EditValue = price;
        }

        _initPrice.DoValidate();

        // Սպասարկման վճարներ դաշտի ցուցադրումը արգելելու դեպքում հաշվարկ չի իրականացվում և նույնպես դաշտը մաքրվում է
        if (_useEnvFees && _iItemTypeCode != InvoiceRowTypeSE.Services.Value)
        {
            // Uses the new sum from the event arguments directly.
            _envFeeSumma.EditValue = PriceHelper.GetEnvironmentalFeeAmount(Convert.ToDecimal(e.NewValue), _envFeePercent.Value,
                _vatEnabled && _vat.IsChecked.Value, _vatType, Settings.ParametersService.VAT(),
                Settings.ParametersService.VATIncluded());
            _envFeeSumma.DoValidate();
        }

        _editableMode = true;
    }
    #endregion

    #region EnvFeePercent Event Handlers

    /// <summary>
    /// Recomputes the fee amount from the current sum and the new percent. It does not check the
    /// item type or _useEnvFees.
    /// </summary>
    private void EnvFeePercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if(e.NewValue is null || !_editableMode) return;

        _editableMode = false;
        _envFeeSumma.EditValue = PriceHelper.GetEnvironmentalFeeAmount(_summa.Value, Convert.ToDecimal(e.NewValue),
            _vatEnabled && _vat.IsChecked.Value, _vatType, Settings.ParametersService.VAT(),
            Settings.ParametersService.VATIncluded());
        _envFeeSumma.DoValidate();
        _editableMode = true;
    }
    #endregion

    #region EnvFeeSumma Event Handlers

    /// <summary>
    /// Derives the fee percent from a typed fee amount. A zero sum or zero fee sets the percent to
    /// 0.
    /// </summary>
    private void EnvFeeSumma_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if(e.NewValue is null || !_editableMode) return;

        _editableMode = false;

        if (_summa.Value == decimal.Zero || Convert.ToDecimal(e.NewValue) == decimal.Zero)
        {
            _envFeePercent.EditValue = decimal.Zero;
            _envFeePercent.DoValidate();
        }
        else
        {
            // The base is the sum minus the fee. When VAT type "2" is checked, the base also
            // excludes the VAT amount computed on the sum. Example without VAT: sum 1100 and fee
            // 100 give base 1000 and 10.00%. A zero base sets the percent to 0 instead of
            // dividing.
            var mainSumma = _summa.Value;

            if (_vatEnabled)
            {
                if (_vat.IsChecked.Value)
                {
                    switch (_vatType)
                    {
                        case "2":
                            mainSumma -= UiPriceHelper.CalcVATAmountByType(_summa.Value, _vatType, _vat.IsChecked.Value);
                            break;
                    }
                }
            }
            mainSumma -= Convert.ToDecimal(e.NewValue);

            if (mainSumma == decimal.Zero)
            {
                _envFeePercent.EditValue = decimal.Zero;
                _envFeePercent.DoValidate();
            }
            else
            {
                _envFeePercent.EditValue = (Convert.ToDecimal(e.NewValue) * 100 / mainSumma).RoundAs(2);
                _envFeePercent.DoValidate();
            }
        }

        _editableMode = true;
    }
    #endregion

    #region VAt Event Handlers
    /// <summary>
    /// Reacts to the VAT check box in two independent parts. The first recomputes the fee for goods
    /// rows using the new check state from the event. The second runs for invoices and retail sales
    /// regardless of _editableMode.
    /// </summary>
    private void VAT_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {

        // Մուծումների գումարի դաշտի  [Զեղչով չի ներառւմ դրոշակի և շարքի տեսակը հատկանիշի առկայությունը պայմանների բավարարման դեպքում
        // գումարի դաշտի փոփոխման դեպքում կատարվում է համապատասխան հաշվարկ դաշտում բերված տվյալների փոփոխմանը համաձայն]
        if (e.NewValue is not null && _editableMode && _useEnvFees && _iItemTypeCode == InvoiceRowTypeSE.Goods.Value)
        {
            _editableMode = false;

            _envFeeSumma.EditValue = PriceHelper.GetEnvironmentalFeeAmount(_summa.Value, _envFeePercent.Value,
                Convert.ToBoolean(e.NewValue), _vatType, Settings.ParametersService.VAT(),
                Settings.ParametersService.VATIncluded());
            _envFeeSumma.DoValidate();

            _editableMode = true;
        }

        // Ապրանքի/ծառայության վերջնահաշվարկի փաստաթղթում, մանրածախ վաճառքի վավերագրում
        // VAT է նշելու դեպքում ՊՆԱՄ-ի վերաբերյալ երկու դաշտի (“Ձևակերպման տիպը”	և "Գործածման տիպը”) արժեքի ձևավորումը

        if(_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value) {
            // A checked VAT box clears the deal type and locks it. Unchecking only unlocks the
            // deal type and leaves it empty.
            if (_vat.IsChecked.Value)
            {
                _dealType.IsReadOnly = true;
                _dealType.Code = "";
            }
            else
            {
                _dealType.IsReadOnly = false;
            }
        }
    }
    #endregion
    #endregion

    #region Methods

    /// <summary>
    /// Sets the row sum from price and current quantity, then validates it. Callers hold
    /// _editableMode false, so the sum's change handler does not feed back into the prices.
    /// </summary>
    private void UpdateSaleSumma(decimal price)
    {
        _summa.EditValue = UiPriceHelper.CalculateSum(price, _quantity.Value);
        _summa.DoValidate();
    }

    /// <summary>
    /// Same calculation as UpdateSaleSumma, written to the retail sale sum used with the sale price
    /// popup.
    /// </summary>
    private void UpdateRetSaleSumma(decimal price)
    {
        _saleSumma.EditValue = UiPriceHelper.CalculateSum(price, _quantity.Value);
        _saleSumma.DoValidate();
    }

    /// <summary>
    /// Resets the row editors before another entry; the storage is never touched. Passing false
    /// keeps the item code, name and unit.
    /// </summary>
    private void CleanAllFieldExceptStorage(bool isCleanItemCodeField = true)
    {
        if (isCleanItemCodeField)
        {
            _itemCode.Code = "";
            _itemName.Text = "";
            _unit.Code = "";
        }

        if (_docType == DocumentTypeSE.MTInvoice.Value
            || _docType == DocumentTypeSE.MTSaleRetail.Value
            || _docType == DocumentTypeSE.MTMove.Value
            || _docType == DocumentTypeSE.MTMoveWithConfirmation.Value
            )
        {
            _rowDesc.Text = "";
        }

        _quantity.EditValue = decimal.Zero;


        // Price and sum editors are reset only when the dialog has them. The sale price pair is
        // reset only for returns to the supplier.
        if (_existPriceSummControls)
        {
            _initPrice.EditValue = decimal.Zero;
            if (_existDiscountPriceControl)
            {
                _discountPrice.EditValue = decimal.Zero;
            }

            _summa.EditValue = decimal.Zero;

            if (_docType == DocumentTypeSE.MTReturnToSupplier.Value)
            {
                _salePrice.EditValue = decimal.Zero;
                _saleSumma.EditValue = decimal.Zero;
            }
        }

        // Completion documents clear the sum even when _existPriceSummControls is false.
        if (_docType == DocumentTypeSE.MTComplectation.Value)
        {
            _summa.EditValue = decimal.Zero;
        }

        if (_showPartyColInBill)
        {
            // Unchecking the party box does not run the party handler by itself here, so
            // Party_Changed is called explicitly to update the dependent state.
            _party.IsChecked = false;
            Party_Changed();
        }

        if (_docTypeHasDiscount)
        {
            if (_useEnvFees && _iItemTypeCode != InvoiceRowTypeSE.Services.Value)
            {
                _envFeePercent.EditValue = decimal.Zero;
                _envFeeSumma.EditValue = decimal.Zero;
            }

            if(_docType == DocumentTypeSE.MTInvoice.Value || _docType == DocumentTypeSE.MTSaleRetail.Value)
                _dealType.Code = "";
        }

        // The parties grid is refilled last, after the item fields are reset, and the result
        // replaces the selected-parties list.
        _mtCodeSelectedPartiesList = FillPartiesGrid();
    }

    #endregion

    /// <summary>
    /// Sends editor changes to the same Party_Changed routine that the reset routine calls.
    /// </summary>
    private void Party_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        Party_Changed();
    }
    #endregion
}
