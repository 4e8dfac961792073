/*
 * Operator actions of a touch sale window are handled here: the non-cash and cash payment buttons,
 * discount and quantity changes on the goods grid, row focus updates, and adding goods by code
 * from the search panel. The search panel's CodeSearchTextEdit works as a shared input buffer;
 * each handler reads the amount, quantity or code from it, and most clear it together with
 * _realText when done. Payment amounts live in the TB_Cash and TB_NoCash text boxes. GetPaidSum
 * adds them up and UpdateChangeOrPaySum turns them into the to-pay or change figure. The acquiring
 * partner, contract, terminal type and method fields keep the chosen non-cash setup between calls
 * until a new choice replaces them.
 */
using System;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Editors;
using Microsoft.Extensions.Configuration;
using static QuataVik.SME.Common.Constants.Common;
using System.Data.Common;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SamplePOSSaleWindow.xaml
    /// </summary>
    public partial class SamplePOSSaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region "Обработчики событий"

        #region 1. Обработчики событий юзер контролов

        #region 1. POSSalePaymentMehtodsPadUserControl - iPad оплаты

        /// <summary>
        /// Обработчик события создания документа с оплатой Пластиковой картой
        /// </summary>
        private void OnPlCardPaymentButtonClick()
        {
            // Any failure goes to Settings.ErrorHandler, and the finally block clears the search
            // box and _realText even on error, so a typed amount is never applied twice.
            try
            {
                var mustPaySumma = GetPaidSum() - Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text);
                decimal value = 0;
                // With an empty input box the amount is TB_MustPay, the absolute difference
                // written by UpdateChangeOrPaySum. Otherwise the typed text must be numeric and
                // not negative; for example, typing 150 gives a value of 150.
                if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                {
                    value = Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_MustPay.Text);
                }
                else
                {
                    if (!_posSearchPanelControl.CodeSearchTextEdit.Text.Trim().IsNumeric())
                        throw new ASException(Common.Resources.IsNotNumeric);
                    if (Convert.ToDecimal(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim()) < 0)
                        throw new ASException(string.Format(Common.Resources.IncrementSumma, 0));
                    value = Convert.ToDecimal(_posSearchPanelControl.CodeSearchTextEdit.Text);
                }

                //Для формировнаия списков юзерменю оплаты
                var cash = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash, false);

                // Only entries with a non-blank Partner count as usable non-cash methods. Their
                // number decides further down whether a selection dialog is needed.
                var nonCashPaymentMethods = cash.NonCashInfoList
                    .Where(p => !string.IsNullOrWhiteSpace(p.Partner)).ToList();

                // Until the operator has confirmed a choice in the dialog, the first usable entry
                // supplies partner, contract, device and method. The pending payment id and
                // acceptance flag are reset as well. If there is no usable entry, the earlier
                // values stay.
                if (!_nonCashPaymentMethodSelected)
                {
                    var first = cash.NonCashInfoList.FirstOrDefault(p => !string.IsNullOrWhiteSpace(p.Partner));
                    if (first != null)
                    {
                        _bankAcquiringPartner = first.Partner;
                        _bankAcquiringContract = first.Contract;
                        _posTerminalType = first.Device;
                        _nonCashPaymentMethodForECRPOS = first.ECRPaymentMethod;
                        _nonCashPaymentMethod = first.ECRPaymentMethod;
                        _nonCashPaymentId = "";
                        _paymentAccepted = false;
                    }
                }

                var paymentType = NonCashPaymentTypeForSaleWindow.None;

                // The device code string picks the payment type. Any code other than "0", "1" or
                // "2" leaves the type as None.
                switch (_posTerminalType)
                {
                    case "0":
                        paymentType = NonCashPaymentTypeForSaleWindow.BankCardWithNoPOS;
                        break;
                    case "1":
                        paymentType = NonCashPaymentTypeForSaleWindow.BankCardWithECRPOS;
                        break;
                    case "2":
                        paymentType = NonCashPaymentTypeForSaleWindow.BankCardWithIngenicoPOS;
                        break;
                }

                // With exactly one usable method the amount is written straight to TB_NoCash. With
                // none or with several, the dialog opens and gets the current defaults.
                if (nonCashPaymentMethods.Count != 1)
                {
                    var payByPlasticWindow = new NonCashPaymentTouchWindow(this, _docIsSale, value, _nonCashPaymentMethod, paymentType, _bankAcquiringPartner, _bankAcquiringContract);
                    // Only a confirmed dialog changes anything. Cancelling leaves TB_NoCash and
                    // all stored non-cash fields as they were.
                    if (payByPlasticWindow.ShowDialog().Value)
                    {
                        _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = payByPlasticWindow.Amount.CurrencyFormat(16, 2).ToString();
                        paymentType = payByPlasticWindow.NonCashPaymentType;
                        // The chosen type is mapped back to its device code. That way the switch
                        // above restores the same type on the next call; any type other than ECR
                        // or Ingenico is stored as "0".
                        switch (paymentType)
                        {
                            case NonCashPaymentTypeForSaleWindow.BankCardWithECRPOS:
                                _posTerminalType = "1";
                                break;
                            case NonCashPaymentTypeForSaleWindow.BankCardWithIngenicoPOS:
                                _posTerminalType = "2";
                                break;
                            default:
                                _posTerminalType = "0";
                                break;
                        }
                        _bankAcquiringPartner = payByPlasticWindow.AcquaringPartner;
                        _bankAcquiringContract = payByPlasticWindow.AcquaringContract;
                        _nonCashPaymentMethod = payByPlasticWindow.NonCashPaymentMethod;
                        _nonCashPaymentId = "";
                        _paymentAccepted = false;
                        // This flag stops later calls from overwriting the operator's choice with
                        // the first cash-register entry.
                        _nonCashPaymentMethodSelected = true;
                    }

                }
                else
                {
                    _modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text = value.CurrencyFormat(16, 2).ToString();
                }

                // Focus goes back to the input box. The to-pay or change display is then
                // recomputed from the new TB_NoCash value.
                _posSearchPanelControl.CodeSearchTextEdit.Focus();
                UpdateChangeOrPaySum();
            }
            catch (Exception ex)
            {

                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                _realText = "";
            }
        }

        /// <summary>
        /// Получить сумму введенную оператором в поле оплаты наличными и уже введенную сумму возврата
        /// </summary>
        /// <returns></returns>
        private decimal GetPaidSum()
        {
            // Total entered so far is the cash field plus the non-cash field. Both must hold text
            // that Convert.ToDecimal can parse.
            return Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text)
                + GetWithoutCashPaidSum(); // Учет безналичных оплат
        }

        /// <summary>
        /// Получить сумму введенную оператором в поле оплаты не наличными
        /// </summary>
        /// <returns></returns>
        private decimal GetWithoutCashPaidSum()
        {
            return Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text);
        }

        /// <summary>
        /// Обновление значений введено/сдача 
        /// </summary>
        private void UpdateChangeOrPaySum()
        {
            // Negative means money is still owed and positive means change is due. Example: total
            // 100, cash 60, non-cash 20 gives -20, so TB_MustPay shows 20 under the ForPay
            // caption. With cash 120 instead, it gives +20 under the change caption.
            var mustPaySumma = GetPaidSum() - Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text);
            _modernPOSSaleTotalUserControl.TB_MustPay.Text = Math.Abs(mustPaySumma).CurrencyFormat(16, 2).ToString();

            // The customer pole display is refreshed on every recalculation, whatever the sign.
            SetTotalInfoToPoleDisplay();
            if (mustPaySumma < 0)
            {
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.Text = Common.Resources.ForPay;
                // The caption brush is chosen by theme and then copied to the value text, so
                // caption and amount always match.
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom(Settings.IsDarkTheme ? @"#fb7376" : @"#dd0326");
                _modernPOSSaleTotalUserControl.TB_MustPay.Foreground = _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground;
            }
            else if (mustPaySumma > 0)
            {
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.Text = Common.Resources.SummaChange;
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground = (SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom(Settings.IsDarkTheme ? @"#4fad77" : @"#217346");
                _modernPOSSaleTotalUserControl.TB_MustPay.Foreground = _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground;
            }
            else
            {
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.Text = Common.Resources.SummaChange;
                // When the payment is exact, the change caption is shown in the same colour as the
                // cash field, so neither the owed nor the change colour appears.
                _modernPOSSaleTotalUserControl.TB_MustPayCaption.Foreground = _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Foreground;
                _modernPOSSaleTotalUserControl.TB_MustPay.Foreground = _modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Foreground;
            }
        }

        /// <summary>
        /// A cash field of zero always opens the cash entry handler. When cash is already entered,
        /// an empty or zero input clears the cash payment and any other number goes back to the
        /// cash entry handler.
        /// </summary>
        private void HandleSampleCashPayment()
        {
            if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text) == 0)
            {
                OnCashPaymentButtonClick();
                return;
            }

            if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text) ||
                Convert.ToDecimal(_posSearchPanelControl.CodeSearchTextEdit?.Text) == 0)
            {
                OnClearCashPaymentButtonClick();
            }
            else
            {
                OnCashPaymentButtonClick();
            }
        }

        /// <summary>
        /// Same decision as for cash, but the card handler runs only when the
        /// MTBillPlCardPaymentShowButton parameter is on. When it is off, a nonzero non-cash field
        /// can still be cleared, but a new amount cannot be entered.
        /// </summary>
        private void HandleSampleNonCashPayment()
        {
            if (Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text) == 0)
            {
                if (TradeSettings.ParametersService.MTBillPlCardPaymentShowButton())
                    OnPlCardPaymentButtonClick();
                return;
            }

            if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text) ||
                Convert.ToDecimal(_posSearchPanelControl.CodeSearchTextEdit?.Text) == 0)
            {
                OnClearNonCashPaymentButtonClick();
            }
            else
            {
                if (TradeSettings.ParametersService.MTBillPlCardPaymentShowButton())
                    OnPlCardPaymentButtonClick();
            }
        }
        #endregion

        #region 2. SaleScannerUserControl
        /// <summary>
        /// Обработчик события скидки
        /// </summary>
        private void OnDiscountButtonClick()
        {
            // Nothing happens when no row is focused or the focused row is marked deleted.
            var materialRow = (SaleRow)MaterialsGridControl.GetFocusedRow();
            if (materialRow != null && !materialRow.IsDeleted)
            {
                // The dialog runs in touch layout unless the screen mode is Keyboard. The current
                // date comes from the status bar time text.
                var saleDiscountsEditWindow = new SaleDiscountsEditWindow(this, materialRow, false, TouchMode != POSScreenModesSE.Keyboard.Value, _priceListTypeRoundDgr, Convert.ToDateTime(StatusBar.TB_Time.Text), _currCode);
                // Discount percent, discount sum and discounted sum are copied only on
                // confirmation. The grid refresh and the recalculations below run either way.
                if (saleDiscountsEditWindow.ShowDialog().Value)
                {
                    materialRow.Discount = saleDiscountsEditWindow.DiscountPercent;
                    materialRow.DiscountSumma = saleDiscountsEditWindow.DiscountSumm;
                    materialRow.Summa = saleDiscountsEditWindow.DiscountedSumm;
                }
                MaterialsGridControl.RefreshData();
                UpdateChangeOrPaySum();
                // An empty row list raises RowInfoChangedEvent with null, so listeners clear their
                // row details.
                if (_materialsRowsList.Count == 0)
                    RowInfoChangedEvent?.Invoke(null);

                // The row sums are recalculated from the updated discount values first, and then
                // the document total.
                CalculateSaleRowSummaAndDiscountSumma(materialRow, true, true);
                CalculateDocumentSumma();

                SetStatusBar_Quantity();
            }
        }

        /// <summary>
        /// Обработчик события количество
        /// </summary>
        private void OnQuantityButtonClick()
        {
            // Works on the grid's CurrentItem; without a current item the handler does nothing and
            // leaves the input box as it is.
            if (MaterialsGridControl.CurrentItem != null)
            {
                try
                {
                    var materialRow = (SaleRow)MaterialsGridControl.CurrentItem;
                    var setQty = false;
                    // With an empty input box, a weighed good takes its quantity from the scale
                    // when the weight is nonzero, and setQty marks that. If the box is still
                    // empty, the row editor opens on the Quantity field instead; the finally block
                    // still runs on that return.
                    if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text)) //если поле вводо пустое
                    {
                        //ищем материал по ID
                        var material = TradeSettings.TradeCacheService.Material.GetItemById(materialRow.ItemID);
                        //Если это весовой товар
                        if (material.IsWeight)
                        {
                            var weight = ScaleConnector.GetWeight(true);
                            if (weight != 0)
                            {
                                _posSearchPanelControl.CodeSearchTextEdit.Text = weight.ToString();
                                setQty = true;
                            }
                        }
                        //если код все еще пустой, то фаорсим редактирование строки
                        if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                        {
                            EditRow(materialRow, SaleWindowHelper.CurrentFocusedField.Quantity, true);
                            return;
                        }
                    }

                    // Commits the editor's pending text before it is parsed.
                    _posSearchPanelControl.CodeSearchTextEdit.DoValidate();

                    // Gift rows keep their quantity: the whole change path is skipped for them.
                    if (!materialRow.IsGift)
                    {
                        if (setQty)
                        {
                            // A scale weight is applied only when the row's unit equals the
                            // weighing unit from WeightItemInfo. Otherwise the handler returns
                            // silently and the box is cleared.
                            if (materialRow.UnitCode !=
                                WeightItemInfo.GetInstance().Unit)
                            {
                                // Если не совпадают единицы измерения, то перетянуть значение из весов не получится
                                return;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                            {
                                throw new ASException(Common.Resources.InputBoxIsEmpty);
                            }
                        }
                        if (!_posSearchPanelControl.CodeSearchTextEdit.Text.Trim().IsNumeric())
                            throw new ASException(Common.Resources.IsNotNumeric);

                        // Text that passed IsNumeric but does not parse as decimal ends the
                        // handler without a message.
                        if (!Decimal.TryParse(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim(), out var qtyDec))
                            return;

                        // The parsed quantity is rounded to three decimals via RoundAs. Zero or
                        // negative values are rejected afterwards.
                        var quantity = qtyDec.RoundAs(3);

                        if (quantity <= 0)
                            throw new ASException(Common.Resources.ValidateQuantIsPositive);

                        // The integer part may have at most nine digits. For example, 1234567890.5
                        // truncates to 1234567890, ten characters long, so it is rejected.
                        if (Decimal.Truncate(quantity).ToString().Length > 9)
                            throw new ASException(QuataVik.SME.Common.Resources.ErrNumberOfDigitsBeforeDecimalPart);

                        // Lowering the quantity needs the AllowPOSDecreaseQuantity parameter or a
                        // successful authorization for that permission. An equal or larger
                        // quantity is applied directly.
                        if (quantity < materialRow.Quantity)
                        {
                            if (TradeSettings.ParametersService.AllowPOSDecreaseQuantity())
                            {
                                //Изменение кол-ва
                                ChangeQuantityAndRefreshGrid(materialRow, quantity);
                            }
                            else
                            {
                                var userAuthorizationWindow = new UserAuthenticationDialogWindow(this, Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
                                if (userAuthorizationWindow.ShowDialog().Value)
                                {
                                    //Изменение кол-ва
                                    ChangeQuantityAndRefreshGrid(materialRow, quantity);
                                }
                            }
                        }
                        else
                        {
                            //Изменение кол-ва
                            ChangeQuantityAndRefreshGrid(materialRow, quantity);
                        }

                        // The operator is told when the quantity came from the electronic scale.
                        if (setQty)
                        {
                            TradeNotificationHelper.ShowTradeDefaultNotification(QuataVik.SME.Common.Resources.Quantity, Common.Resources.QuantityIsFromElScale, "");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }
                finally
                {
                    _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                    _realText = "";
                }
            }
        }

        /// <summary>
        /// Increasing a quantity needs no permission, unlike decreasing it.
        /// </summary>
        private void OnQuantityPlusButtonClick()
        {
            IncreaseDecreaseQuantity(true);
        }

        /// <summary>
        /// Decreasing by the minus button goes through the same permission gate as typing a smaller
        /// quantity.
        /// </summary>
        private void OnQuantityMinusButtonClick()
        {
            if (TradeSettings.ParametersService.AllowPOSDecreaseQuantity())
            {
                IncreaseDecreaseQuantity(false);
            }
            else
            {
                var userAuthorizationWindow = new UserAuthenticationDialogWindow(this, Common.Parameters.Definitions.AllowPOSDecreaseQuantity.Id);
                if (userAuthorizationWindow.ShowDialog().Value)
                {
                    IncreaseDecreaseQuantity(false);
                }
            }
        }

        /// <summary>
        /// Вывод информации о текущей строке таблице изменениях
        /// </summary>
        private void OnFocusedRowHandleChanged()
        {
            // A handle that does not resolve to a row gives null, and then no event is raised.
            var rowHandle = MaterialsGridTableView.FocusedRowHandle;
            var materialRow = (SaleRow)MaterialsGridControl.GetRow(rowHandle);
            if (materialRow != null)
            {
                RowInfoChangedEvent?.Invoke(materialRow);
            }
        }

        /// <summary>
        /// Обработка установки текущего ряда
        /// </summary>
        private void RowChanged()
        {
            // The status bar shows a 1-based visible position over the visible row count. For
            // example, the third visible row of five shows "3/5", and a non-data row such as a
            // group row shows "0/5".
            var rowHandle = MaterialsGridTableView.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rowHandle, MaterialsGridControl))
            {
                StatusBar.GridRowInfo = $"{MaterialsGridControl.GetRowVisibleIndexByHandle(rowHandle) + 1}/{MaterialsGridControl.VisibleRowCount}";
            }
            else
            {
                StatusBar.GridRowInfo = $"0/{MaterialsGridControl.VisibleRowCount}";
            }

            // Exactly one of Defer and Continue is visible: Defer while the sale has rows,
            // Continue when it is empty.
            if (_materialsRowsList.Count > 0)
            {
                _saleTouchModeButtonsPadUserControl.ButtonDefer.Visibility = System.Windows.Visibility.Visible;
                _saleTouchModeButtonsPadUserControl.ButtonContinue.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                _saleTouchModeButtonsPadUserControl.ButtonDefer.Visibility = System.Windows.Visibility.Collapsed;
                _saleTouchModeButtonsPadUserControl.ButtonContinue.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion

        #region 10. POSSearchPanelControl
        private void OnSearchControlEnterClick()
        {
            // A return that is based on an earlier document cannot get new rows. The exception
            // leaves this handler uncaught.
            if (!_docIsSale && _baseDocISN != Guid.Empty)
                throw new ASException(Common.Resources.NotAllowAddRowForReturn);

            if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                return;

            // The trimmed text goes to the Enter-key code reader. The box is cleared afterwards
            // only if reading returns normally.
            _posSearchPanelControl.CodeSearchTextEdit.DoValidate();
            ReadCodeFromSearchControlWithEnter(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim());
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _realText = "";
        }
        /// <summary>
        /// Обработчик события ключало со штрих кодом
        /// </summary>
        private void OnBarCodeButtonClick()
        {
            // Same guard and flow as Enter, but the trimmed text is read as a barcode.
            if (!_docIsSale && _baseDocISN != Guid.Empty)
                throw new ASException(Common.Resources.NotAllowAddRowForReturn);

            if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                return;

            _posSearchPanelControl.CodeSearchTextEdit.DoValidate();
            ReadBarCode(_posSearchPanelControl.CodeSearchTextEdit.Text.Trim());
            _posSearchPanelControl.CodeSearchTextEdit.Text = "";
            _realText = "";

        }

        /// <summary>
        /// Обработчик события ключало с кодом
        /// </summary>
        private void OnCodeButtonClick()
        {
            if (!_docIsSale && _baseDocISN != Guid.Empty)
                throw new ASException(Common.Resources.NotAllowAddRowForReturn);

            if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                return;

            _posSearchPanelControl.CodeSearchTextEdit.DoValidate();
            // The stored quantity/weight is reset to 1 before a good is added by code.
            _qty_Weight = 1;
            try
            {
                string str = _posSearchPanelControl.CodeSearchTextEdit.Text.Trim();

                // Codes longer than 20 characters are rejected before the cache lookup.
                if (str.Length > 20)
                    throw new ASException(string.Format(Common.Resources.ErrMTCodeLen, 20, str));

                // If the code is unknown in the material cache, focus is put back on the input box
                // before the error is raised.
                var materialRowCache = TradeSettings.TradeCacheService.Material.GetItem(str);
                if (materialRowCache == null)
                {
                    _posSearchPanelControl.CodeSearchTextEdit.Focus();
                    throw new ASException(string.Format(Common.Resources.MaterialNotExist, str));
                }
                // The row is added first. The quantity editor then opens only for weighed goods
                // while the QTY button is visible, or for markable goods when marking is on and
                // set to open immediately.
                var saleRow = AddItemToList(materialRowCache, str, false);
                if ((materialRowCache.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible) || (_useMarking && _immediatlyOpenMarkingWindow))
                {
                    // The check gets the row code, the marking flag, whether the row already has
                    // marking codes, and the sale date from the status bar. It reports separately
                    // whether the code itself is markable, and that result is stored on the row.
                    bool useMarkingHere = MarkingHelpers.IsGoodMarkable(
                        saleRow.ItemCode
                        , _useMarking
                        , saleRow.MarkingList.Count != 0
                        , Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly()
                        , out bool rowCodeMarkable);
                    saleRow.IsRowMarkable = rowCodeMarkable;
                    // The editor opens on the Quantity field, with false passed as the third
                    // argument; the quantity handler passes true.
                    if (useMarkingHere || (materialRowCache.IsWeight && _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility == Visibility.Visible))
                    {
                        EditRow(saleRow, SaleWindowHelper.CurrentFocusedField.Quantity, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                _posSearchPanelControl.CodeSearchTextEdit.Text = "";
                _realText = "";
            }
        }
        #endregion

        #region 21. POSSaleableGoodInfoUserControl

        /// <summary>
        /// Clears the good name, tooltip, row detail, code and stock info on the good info panel.
        /// </summary>
        private void CleanInformationPanel()
        {
            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.Text = "";
            _modernPOSSaleableGoodInfoUserControl.TB_GoodName.ToolTip = "";
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRowDetail.Text = "";
            _modernPOSSaleableGoodInfoUserControl.TB_GoodCode.Text = "";
            _modernPOSSaleableGoodInfoUserControl.TB_GoodRemInfo.Text = "";
        }

        #endregion
        #endregion 1. Обработчики событий юзер контролов
        #endregion
    }
}
