/*
 * Routes keyboard, mouse, barcode-scanner and magnetic-card input in a point-of-sale sale window
 * to actions kept elsewhere in the partial class, and keeps the info panel and the customer pole
 * display in step with the focused row. SaleWindow_PreviewKeyDown checks fixed hotkeys first, then
 * a configurable key-to-button dictionary, and sends typed letters and digits to the code search
 * box. Scanned or typed codes pass through MarkingHelper.CleanScannerSymbols before lookup.
 * _realText collects raw typed input between reads. Panel and pole-display updates are queued with
 * Dispatcher.BeginInvoke, and most handlers report exceptions through Settings.ErrorHandler
 * instead of letting them leave the WPF event.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client;
using QuataVik.SME.Trade.Client.Enums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Trade.Common.Models.Directories;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class SamplePOSSaleWindow
    {
        #region PreviewKeyDown

        /// <summary>
        /// The order of checks matters: fixed hotkeys, then the gesture dictionary, then plain
        /// Enter, then the select/copy/paste/find shortcuts, then the alphanumeric redirect. Any
        /// exception, including the ASException thrown for Alt+F4, is passed to
        /// Settings.ErrorHandler.
        /// </summary>
        private void SaleWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_D.Matches(this, e))
                {
                    e.Handled = true;
                    OnDeleteRowButtonClick();
                }
                else if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Shift_D.Matches(this, e))
                {
                    // Ctrl+Shift+D defers the sale only when the POS defer parameter selects that
                    // combination. Otherwise the event is left unhandled here and goes on to the
                    // gesture dictionary lookup below.
                    if (ParametersExtensions.POSDeferSaleHotKey(Settings.ParametersService) == HotKeysSE.Ctrl_Shift_D)
                    {
                        e.Handled = true;
                        OnDeferButtonClick();
                        return;
                    }
                }
                else if (
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Enter.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_K.Matches(this, e))
                {
                    e.Handled = true;
                    OnSaveSaleClick();
                }
                else if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Alt_F4.Matches(this, e))
                {
                    e.Handled = true;
                    // If rows remain, the ASException skips DeleteAutoSavedDocument, so the
                    // auto-saved document is kept and the user is asked to store or defer first.
                    if (_materialsRowsList != null && _materialsRowsList.Count > 0)
                        throw new ASException(Common.Resources.BeforExitStoreOrDefer);
                    DeleteAutoSavedDocument();
                }

                else if (
                    QuataVik.SME.Core.UI.Constants.HotKeys.Functional.F12.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Shift_F12.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_L.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Shift_L.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_B.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Shift_B.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_J.Matches(this, e))
                {
                    // These shortcuts are consumed and do nothing, so they never reach the focused
                    // control.
                    e.Handled = true;
                    return;
                }
                // The gesture string is built from e.Key alone, with no modifier state passed in.
                // It is then looked up in the dictionary that maps configured keys to button
                // commands.
                var keyGestureStr = Helpers.KeysHelper.ToKeyGesture(e.Key);

                if (_buttonCommandByKeyGesturesDictionary.ContainsKey(keyGestureStr))
                {
                    e.Handled = true;
                    ButtonClick(_buttonCommandByKeyGesturesDictionary[keyGestureStr]);
                    return;
                }

                // Plain Enter returns without setting Handled, which leaves it for
                // CodeTextEdit_KeyDown or the grid.
                if (QuataVik.SME.Core.UI.Constants.HotKeys.Single.Enter.Matches(this, e))
                {
                    return;
                }
                if (
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_A.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_C.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_V.Matches(this, e) ||
                    QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_F.Matches(this, e))
                {
                    // Select-all, copy, paste and find stay with whatever control has focus.
                    e.Handled = false;
                    return;
                }
                // These are ordinal ranges of the WPF Key enum: A to Z, the top-row digits D0 to
                // D9, and NumPad0 through Divide, which also covers Multiply, Add, Separator,
                // Subtract and Decimal.
                if (((int)e.Key >= (int)Key.A && (int)e.Key <= (int)Key.Z)
                    || ((int)e.Key >= (int)Key.D0 && (int)e.Key <= (int)Key.D9)
                    || ((int)e.Key >= (int)Key.NumPad0 && (int)e.Key <= (int)Key.Divide))
                {
                    // When the code box has a selection, the selected text is removed and the
                    // caret is put back where the selection began.
                    if (_posSearchPanelControl.CodeSearchTextEdit.SelectedText != "")
                    {
                        int selectionStart = _posSearchPanelControl.CodeSearchTextEdit.SelectionStart;
                        _posSearchPanelControl.CodeSearchTextEdit.SelectedText = "";
                        _posSearchPanelControl.CodeSearchTextEdit.Focus();
                        _posSearchPanelControl.CodeSearchTextEdit.CaretIndex = selectionStart;
                    }
                    else
                    {
                        // Keys typed into the favorites search or the grid's own search panel are
                        // left there, so the code box does not take them.
                        if (_favoritesTouchPadControl?.IsSearchPanelFocused == true ||
                            ((MaterialsGridTableView.ActualShowSearchPanel == true &&
                              MaterialsGridTableView.SearchControl?.IsKeyboardFocusWithin == true)))
                        {
                            e.Handled = false;
                            return;
                        }
                        // With the caret at position 0 the helper focuses the box. Otherwise the
                        // box is focused and SelectionStart is set to the current caret, which
                        // collapses any selection at that point.
                        if (_posSearchPanelControl.CodeSearchTextEdit.CaretIndex == 0)
                        {
                            CodeTextEdit_FocusAndMoveCursorToEnd();
                        }
                        else
                        {
                            _posSearchPanelControl.CodeSearchTextEdit.Focus();
                            _posSearchPanelControl.CodeSearchTextEdit.SelectionStart =
                                _posSearchPanelControl.CodeSearchTextEdit.CaretIndex;
                        }
                    }
                }
                // Keys that reach this point are passed on for normal processing.
                e.Handled = false;
            }

            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        #endregion

        #region OnRowInfoChanged
        /// <summary>
        /// Clears the info panel first. With no row, it resets the panel and pole display and hides
        /// the per-row buttons. With a row, it shows the quantity buttons and shows ButtonQTY only
        /// when ElScaleInfo reports a non-blank ElScaleType. When DiscountUse is on and
        /// AllowPOSChangePrice is off for a manual-discount sale, BE_Discount's visibility is left
        /// as it was.
        /// </summary>
        private void OnRowInfoChanged(SaleRow row)
        {
            CleanInformationPanel();

            if (row == null)
            {
                if (ParametersExtensions.ShowMTBillInfoPanel(Settings.ParametersService))
                {
                    // The synchronous clean above is repeated through the dispatcher. The queued
                    // clean then runs after any SetRowInformationToPanel that an earlier focus
                    // change put on the queue, so a stale row cannot repaint the panel afterwards.
                    Dispatcher.BeginInvoke(
                        new DelegateClearInfoPanel(CleanInformationPanel), Array.Empty<object>());
                }

                if (ParametersExtensions.ShowPoleDisplay(Settings.ParametersService) && TradeSettings.PoleDisplay != null)
                {
                    // Whether _partnerID equals -1 is passed as the clearAll flag. If the bill
                    // still has rows, the totals and row count are drawn again after the clear.
                    ClearPoleDisplay(_partnerID == -1);
                    var rowsCount = CalcMTBillListRowCount(false);
                    if (rowsCount != 0)
                    {
                        SetTotalInfoToPoleDisplay();
                        SetRowCountInfoToPoleDisplay(rowsCount);
                    }
                }
                _modernPOSSaleableGoodInfoUserControl.BE_Discount.Visibility = Visibility.Collapsed;
                _modernPOSSaleableGoodInfoUserControl.BE_QtyMinus.Visibility = Visibility.Collapsed;
                _modernPOSSaleableGoodInfoUserControl.BE_QtyPlus.Visibility = Visibility.Collapsed;
                _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility = Visibility.Collapsed;
            }
            else
            {
                _modernPOSSaleableGoodInfoUserControl.BE_QtyMinus.Visibility = Visibility.Visible;
                _modernPOSSaleableGoodInfoUserControl.BE_QtyPlus.Visibility = Visibility.Visible;
                if (string.IsNullOrWhiteSpace(ElScaleInfo.GetInstance().ElScaleType))
                {
                    _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _modernPOSSaleableGoodInfoUserControl.ButtonQTY.Visibility = Visibility.Visible;
                }

                if (ParametersExtensions.DiscountUse(Settings.ParametersService))
                {
                    if (ParametersExtensions.CalcDiscountAuto(Settings.ParametersService) ||
                        ParametersExtensions.AlwaysCalcDiscountAuto(Settings.ParametersService) ||
                        ParametersExtensions.DiscountExtensionUse(Settings.ParametersService) || !_docIsSale)
                    {
                        _modernPOSSaleableGoodInfoUserControl.BE_Discount.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        if(ParametersExtensions.AllowPOSChangePrice(Settings.ParametersService))
                            _modernPOSSaleableGoodInfoUserControl.BE_Discount.Visibility = Visibility.Visible;
                    }
                }

                // The panel and pole-display updates are queued rather than run inline, and each
                // takes the row as its argument.
                Dispatcher.BeginInvoke(
                    new DelegateSetRowInfoToInfoPanel(
                        SetRowInformationToPanel), row);

                if (ParametersExtensions.ShowPoleDisplay(Settings.ParametersService) && TradeSettings.PoleDisplay != null)
                {
                    Dispatcher.BeginInvoke(
                        new DelegateSetRowInfoToPoleDisplay(
                            TradeSettings.PoleDisplay.SetRowInfo), row);
                }
            }

            // Runs for both null and non-null rows, so the marking status always follows the
            // focused row.
            ChangeMarkingStatus(row);
        }
        #endregion

        #region FocusedRowHandleChanged_GotFocus

        /// <summary>
        /// A focus change and the grid view getting focus both run the same pair, RowChanged and
        /// then OnFocusedRowHandleChanged.
        /// </summary>
        private void InnerView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            RowChanged();
            OnFocusedRowHandleChanged();
        }

        private void InnerView_GotFocus(object sender, RoutedEventArgs e)
        {
            RowChanged();
            OnFocusedRowHandleChanged();
        }
        #endregion

        #region MouseLeftButtonUp

        private void InnerView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only clicks in the Quantity, Price or Summa cells start editing, each with its
            // matching field. For example, a click in Price on a row that is not deleted calls
            // EditRow(row, SalePrice, true). Clicks in other columns, or on deleted rows, do
            // nothing.
            TableViewHitInfo res = MaterialsGridTableView.CalcHitInfo(e.OriginalSource as DependencyObject);
            if (res.InRowCell) // Проверяем что мы попали в строку и колонку
            {
                SaleWindowHelper.CurrentFocusedField curField = SaleWindowHelper.CurrentFocusedField.None;
                if (res.Column == Quantity)
                    curField = SaleWindowHelper.CurrentFocusedField.Quantity;
                else
                    if (res.Column == Price)
                    curField = SaleWindowHelper.CurrentFocusedField.SalePrice;
                else
                    if (res.Column == Summa)
                    curField = SaleWindowHelper.CurrentFocusedField.SaleSumm;
                SaleRow selectedRow = (SaleRow)MaterialsGridControl.GetRow(res.RowHandle);
                if ((selectedRow.IsDeleted == false) && (curField != SaleWindowHelper.CurrentFocusedField.None))
                {
                    EditRow(selectedRow, curField, true);
                }
            }
        }
        #endregion

        #region OnScanner, OnMagneticCardReader

        public void OnScanner(string scannerData)
        {
            // Two reserved scanner strings act like pressing the cash or non-cash payment button,
            // and no barcode lookup is done for them.
            if (scannerData == "AS$#PayByCash")
            {
                ButtonClick(SaleWindowHelper.ButtonCommands.Cash);
                return;
            }
            else if (scannerData == "AS$#PayByNonCash")
            {
                ButtonClick(SaleWindowHelper.ButtonCommands.NotCash);
                return;
            }

            // The cleaned data is put into the code box and read back from there. The box and
            // _realText are then emptied so the next scan starts fresh.
            _posSearchPanelControl.CodeSearchTextEdit.Text = MarkingHelper.CleanScannerSymbols(scannerData);
            ReadBarCode(_posSearchPanelControl.CodeSearchTextEdit.Text);
            _posSearchPanelControl.CodeSearchTextEdit.Text = string.Empty;
            _realText = string.Empty;
        }

        /// <summary>
        /// With no buyer code set, the card is read directly. With a buyer already set, replacing
        /// it needs the AllowPOSRemoveCard parameter, or else an authentication dialog for that
        /// definition that returns true.
        /// </summary>
        public void OnMagneticCardReader(string cardData)
        {
            try
            {
                var removeCard = true;
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    removeCard = ParametersExtensions.AllowPOSRemoveCard(Settings.ParametersService);
                }
                if (removeCard)
                {
                    ReadMagneticCard(cardData, true, false);
                }
                else
                {
                    UserAuthenticationDialogWindow authForm = new UserAuthenticationDialogWindow(this, Definitions.AllowPOSRemoveCard.Id);
                    if ((bool)authForm.ShowDialog())
                    {
                        ReadMagneticCard(cardData, true, false);
                    }
                }

            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        #endregion

        #region OnClosing

        /// <summary>
        /// Closing goes ahead only when there is no row list, no rows, or the shift is already
        /// closed. When rows remain, the thrown ASException is caught, the close is cancelled and
        /// the message is shown. The timers are stopped only on the path where the close is
        /// allowed.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (_materialsRowsList != null)
                {
                    if (!_shiftAlreadyClosed && (_materialsRowsList.Count > 0))
                        throw new ASException(Common.Resources.BeforExitStoreOrDefer);

                    e.Cancel = false;
                }
                else
                    e.Cancel = false;

                StopDocumentDateTimer();

                StopAutoSaveTimer();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                Settings.ErrorHandler(ex, true);
            }
        }
        #endregion

        #region ReadCode

        /// <summary>
        /// Collects the raw composed text between reads. CodeTextEdit_KeyDown checks it for the
        /// ASCII group separator before choosing which text to clean.
        /// </summary>
        private void CodeTextEdit_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                _realText += e.Text;
            }
            catch (Exception e1)
            {
                Settings.ErrorHandler(e1, true);
                _realText = string.Empty;
            }
        }

        /// <summary>
        /// Enter in an empty box goes to HandleEnterPressingWithFastSaleMode without marking the
        /// event handled. Enter in an editable box with text replaces the text with its cleaned
        /// form and runs the search. Enter in a read-only box with text does nothing.
        /// </summary>
        private void CodeTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (QuataVik.SME.Core.UI.Constants.HotKeys.Single.Enter.Matches(this, e))
                {
                    if (string.IsNullOrWhiteSpace(_posSearchPanelControl.CodeSearchTextEdit.Text))
                    {
                        HandleEnterPressingWithFastSaleMode();
                    }
                    else if (!_posSearchPanelControl.CodeSearchTextEdit.IsReadOnly)
                    {
                        e.Handled = true;
                        _posSearchPanelControl.CodeSearchTextEdit.Text = _realText.Contains('\u001D') ? MarkingHelper.CleanScannerSymbols(_realText) : MarkingHelper.CleanScannerSymbols(_posSearchPanelControl.CodeSearchTextEdit.Text);
                        OnSearchControlEnterClick();
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                _realText = string.Empty;
            }

        }
        #endregion

        #region SaleOtherButtonsPadWindowButton_Click


        /// <summary>
        /// Dispatches commands from the other-buttons pad. For the Card command, the pressed
        /// button's text is passed to GetPartnerByTaxCode.
        /// </summary>
        private void SaleOtherButtonsPadWindowButton_Click(object sender, SaleWindowHelper.ButtonNumericClickEventArgs e)
        {
            try
            {
                switch (e.ButtonCommand)
                {
                    case SaleWindowHelper.ButtonCommands.CashIn:
                        {
                            CashIOClick(true);
                            break;
                        }
                    case SaleWindowHelper.ButtonCommands.CashOut:
                        {
                            CashIOClick(false);
                            break;
                        }
                    case SaleWindowHelper.ButtonCommands.NewBuyer:
                        {
                            NewBuyerClick();
                            break;
                        }
                    case SaleWindowHelper.ButtonCommands.SalesDocumentsHistory:
                        {
                            OnSalesDocumentsHistoryButtonClick();
                            break;
                        }
                    case SaleWindowHelper.ButtonCommands.EMarkReceipt:
                        {
                            EMarkReceiptClick();
                            break;
                        }
                    case SaleWindowHelper.ButtonCommands.Card:
                        {
                            GetPartnerByTaxCode(e.ButtonText);
                            break;
                        }
                    case SaleWindowHelper.ButtonCommands.Discount:
                        break;
                    case SaleWindowHelper.ButtonCommands.QtyPlus:
                        break;
                    case SaleWindowHelper.ButtonCommands.QtyMinus:
                        break;
                    case SaleWindowHelper.ButtonCommands.QtyUnit:
                        break;
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
        #endregion

        #region OnDeleteRowButtonClick

        /// <summary>
        /// Click handler for the parameterless delete overload, which Ctrl+D also uses.
        /// </summary>
        private void OnDeleteRowButtonClick(object sender, RoutedEventArgs e)
        {
            OnDeleteRowButtonClick();
        }
        #endregion

        #region Closed
        private void ModernSaleWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // Only in the SampleScreenWithFavorites mode is the favorites card size saved,
                // under the value name "CardSize" in the "Document Windows\POS" registry path.
                // Other modes save nothing on close.
                if (TouchMode == POSScreenModesSE.SampleScreenWithFavorites.Value)
                {
                    RegistryHelper.StoreToRegistry(
                        "CardSize",
                        _favoritesTouchPadControl.CardView.FixedSize,
                        @"Document Windows\POS");
                }


            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }
        }
        #endregion


        #region PrintTemplateSelectTouchDialogButton_Click

        /// <summary>
        /// Passes the copy count and template chosen in the touch picker straight to OnPrintClick.
        /// </summary>
        private void PrintTemplateSelectTouchDialogButton_Click(object sender, SaleWindowHelper.PrintButtonClickEventArgs e)
        {
            OnPrintClick(e.PrintCopies, e.PrintTemplate);
        }
        #endregion

        #region Вывод на покупателей дисплей

        /// <summary>
        /// Creates a new PoleDisplayWindow when none exists or the existing one is no longer
        /// attached to a presentation source. Otherwise it clears the existing one with the given
        /// message. Show is called in both cases.
        /// </summary>
        private void InitPoleDisplay(string messageForPoleDispaly = "")
        {
            if (ParametersExtensions.ShowPoleDisplay(Settings.ParametersService))
            {
                if (TradeSettings.PoleDisplay == null || PresentationSource.FromVisual(TradeSettings.PoleDisplay) == null)
                    TradeSettings.PoleDisplay = new PoleDisplayWindow();
                else
                    ClearPoleDisplay(true, messageForPoleDispaly);
                TradeSettings.PoleDisplay.Show();
            }
        }

        /// <summary>
        /// Binds the delegate to TradeSettings.PoleDisplay, so that field must be non-null here,
        /// which both callers in this window check or ensure.
        /// </summary>
        private void ClearPoleDisplay(bool clearAll, string messageForPoleDispaly = "")
        {
            Dispatcher.BeginInvoke(
                new DelegateClearPoleDisplay(
                    TradeSettings.PoleDisplay.ClearScreen), clearAll, messageForPoleDispaly);
        }

        /// <summary>
        /// Totals and payments are parsed from the text boxes with Convert.ToDecimal, so text that
        /// is not numeric throws. The last argument is the change, GetPaidSum() minus the total:
        /// for example, paid 1000 and total 950 sends 50.
        /// </summary>
        private void SetTotalInfoToPoleDisplay()
        {
            if (TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(
                    new DelegateSetTotalInfoToPoleDisplay(
                        TradeSettings.PoleDisplay.SetTotalInfo),
                        Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text), _temporaryDiscountSumm,
                        Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_Cash.Text),
                        Convert.ToDecimal(_modernPOSSalePaymentMehtodsPadUserControl.TB_NoCash.Text), 0m, 0m, 0m, GetPaidSum() - Convert.ToDecimal(_modernPOSSaleTotalUserControl.TB_Total.Text));
            }
        }

        private void SetRowCountInfoToPoleDisplay(int rowCount = 0)
        {
            if (TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(
                    new DelegateSetRowCountInfoToPoleDisplay(
                        TradeSettings.PoleDisplay.SetRowCountInfo), rowCount);
            }
        }

        /// <summary>
        /// The caption comes from the partner cache only for a non-blank _partnerCode. If no
        /// partner is found, the caption stays empty. _contract and two zero amounts are sent with
        /// it.
        /// </summary>
        private void SetBuyerInfoToPoleDisplay()
        {
            if (TradeSettings.PoleDisplay == null)
            {
                return;
            }
            string partnerCaption = "";
            if (!string.IsNullOrWhiteSpace(_partnerCode))
            {
                var partner = TradeSettings.TradeCacheService.Partner.GetItem(_partnerCode, false);
                if (partner != null) partnerCaption = partner.Caption;
            }
            Dispatcher.BeginInvoke(
                new DelegateSetBuyerInfoToPoleDisplay(
                    TradeSettings.PoleDisplay.SetBuyerInfo), _partnerCode, partnerCaption, _contract, 0m, 0m);
        }
        #endregion

        /// <summary>
        /// Checks the cash desk settings before touching the device: the cash must be in the cache,
        /// have an operator and a password, and the operator must be numeric. Each failed check
        /// shows a message and returns before any connection is made.
        /// </summary>
        private void OnLastECRCheckButtonClick()
        {
            ECRConnector.ECR ecr = null;
            bool ecrConnected = false;
            bool ecrOperatorLoged = false;
            try
            {
                var cash = TradeSettings.TradeCacheService.Cash.GetItem(
                    _defaultCash, false) ?? throw new ASException(string.Format(Common.Resources.NotInKassa, _defaultCash));
                if (string.IsNullOrWhiteSpace(cash.ECROperator) || string.IsNullOrWhiteSpace(cash.ECROperatorPassword))
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(
                        string.Format(Common.Resources.ValidateECROperatorOrECROperatorPin, _defaultCash),
                        QuataVik.SME.Common.Resources.ECRPrintLastCheckDuplicate, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (!cash.ECROperator.IsNumeric())
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(
                        QuataVik.SME.Common.Resources.ECRInitFailed, QuataVik.SME.Common.Resources.ECRPrintLastCheckDuplicate, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // InitECR fills ecr by reference, and a null result means the device could not be
                // set up.
                ECRHelpers.InitECR(ref ecr, _defaultCash);
                if (ecr == null)
                {
                    QuataVik.SME.Core.UI.MessageBox.Show(
                        QuataVik.SME.Common.Resources.ECRInitFailed, QuataVik.SME.Common.Resources.ECRPrintLastCheckDuplicate, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                ecr.Connect();
                // These flags record how far the sequence got, so the finally block logs out only
                // after a successful login and disconnects only after a successful connect.
                ecrConnected = true;
                ecr.OperatorLogin(Convert.ToInt32(cash.ECROperator), cash.ECROperatorPassword);
                ecrOperatorLoged = true;
                ecr.PrintLastReceipt();
            }
            catch (ECRConnector.Utilities.ECRException ex)
            {
                // Device errors are wrapped in an ASException that carries the same message before
                // being reported.
                Settings.ErrorHandler(new ASException(ex.Message), true);
            }
            catch (Exception expt)
            {
                Settings.ErrorHandler(expt, true);
            }
            finally
            {
                try
                {
                    if (ecrConnected)
                    {
                        if (ecrOperatorLoged)
                            ecr.OperatorLogout();
                        ecr.DisConnect();
                    }
                }
                catch { }
            }
        }

        private void OnPrintWithCountButtonClick()
        {
            // && binds tighter than ||, so this reads as (sale and MTCheckTemplate set) or (return
            // and RetCheckTemplate set). Either case prints one copy with an empty template name
            // and skips the picker.
            if (_docIsSale && !string.IsNullOrWhiteSpace(ParametersExtensions.MTCheckTemplate(Settings.ParametersService)) ||
                    _docType == DocumentTypeSE.MTBillReturn && !string.IsNullOrWhiteSpace(ParametersExtensions.RetCheckTemplate(Settings.ParametersService)))
            {
                OnPrintClick(1, "");
                return;
            }
            PrintWithCount();
        }

        private void PrintWithCount()
        {
            try
            {
                // The picker lists XML templates for the current document type. Its ButtonClick
                // goes to PrintTemplateSelectTouchDialogButton_Click, which prints with the chosen
                // template and copy count while the dialog is modal.
                var printTemplateControl = new PrintTemplateTouchGridControl(
                    this, new Template(_docType.Value, PrintTemplateFileFormatSE.XML));
                printTemplateControl.ButtonClick += PrintTemplateSelectTouchDialogButton_Click;
                printTemplateControl.ShowDialog();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
    }
}
