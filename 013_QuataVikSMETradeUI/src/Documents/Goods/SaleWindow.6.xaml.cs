/*
 * Runs the event handling of a point-of-sale sale window. On first activation it sizes the fonts
 * to the touch mode and screen width. Key presses, grid focus changes and cell clicks are routed
 * to sale actions, the info panel, the pole display and row editing. Scanner and magnetic-card
 * input arrive through interface methods, and typed codes build up in _realText until Enter. Pole
 * display updates are queued through Dispatcher.BeginInvoke. Closing is refused while the bill
 * still has rows, unless the shift is already closed. The window also reprints the last
 * cash-register receipt and opens print template selection.
 */
#region USING

using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.Services;
using QuataVik.SME.Trade.UI.SmartEnums;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.VisualStyles;
using System.Windows.Input;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.UI.Documents.Base;
using static QuataVik.SME.Trade.UI.Helpers.MarkingHelpers;
using QuataVik.SME.Common.Services;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using QuataVik.SME.Trade.Common.Models.Directories;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

#endregion

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    /// <summary>
    /// Interaction logic for SaleWindow.xaml
    /// </summary>
    public partial class SaleWindow : BasePOSSaleWindow, IScanable, IMagneticCardReadable
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Runs on every activation. The layout changes apply only on the first one, because
        /// _isFirstActivate is cleared at the end of that branch. Focus always returns to the code
        /// field so the next scan or typed code lands there.
        /// </summary>
        private void SaleWindow_Activated(object sender, EventArgs e)
        {
            if (_isFirstActivate)
            {
                double screenWidth;

                // In full-screen mode the width comes from the primary screen bounds rather than
                // the window's Width, so font sizes follow the physical display.
                if (FullScreen)
                {
                    screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                }
                else
                {
                    screenWidth = Width;
                }

                // Plain touch mode sets the total font from exact width matches: 1024 gives 44,
                // 1152 gives 59, 1280 gives 70, and 1360 or more gives 80. Any other width, such
                // as 1200, keeps the font from the markup. The code field height is set to 40
                // whatever the width.
                if (TouchMode == POSScreenModesSE.TouchScreen.Value)
                {
                    CodeTextEdit.Height = 40;
                    if (screenWidth == 1024)
                    {
                        TotalInfo.TB_Total.FontSize = 44;
                    }
                    else if (screenWidth == 1152)
                    {
                        TotalInfo.TB_Total.FontSize = 59;
                    }
                    else if (screenWidth == 1280)
                    {
                        TotalInfo.TB_Total.FontSize = 70;
                    }
                    else if (screenWidth >= 1360)
                    {
                        TotalInfo.TB_Total.FontSize = 80;
                    }

                }
                else if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                {
                    // Favorites touch mode sets every total-panel value to size 18, every caption
                    // to 16 with regular weight, and the total itself to 40, whatever the screen
                    // width.
                    TotalInfo.TB_Discount.FontSize = 18;
                    TotalInfo.TB_Cash.FontSize = 18;
                    TotalInfo.TB_NoCash.FontSize = 18;
                    TotalInfo.TB_CreditSale.FontSize = 18;
                    TotalInfo.TB_MustPay.FontSize = 18;
                    TotalInfo.TB_FromPrePay.FontSize = 18;
                    TotalInfo.TB_FromBonus.FontSize = 18;
                    TotalInfo.TB_DiscountCaption.FontSize = 16;
                    TotalInfo.TB_DiscountCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_CashCaption.FontSize = 16;
                    TotalInfo.TB_CashCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_NoCashCaption.FontSize = 16;
                    TotalInfo.TB_NoCashCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_CreditSaleCaption.FontSize = 16;
                    TotalInfo.TB_CreditSaleCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_MustPayCaption.FontSize = 16;
                    TotalInfo.TB_MustPayCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_FromPrepayCaption.FontSize = 16;
                    TotalInfo.TB_FromPrepayCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_FromBonusCaption.FontSize = 16;
                    TotalInfo.TB_FromBonusCaption.FontWeight = FontWeights.Regular;
                    TotalInfo.TB_Total.FontSize = 40;
                    TotalInfo.TB_Total.FontWeight = FontWeights.Regular;
                }

                // Cleared only after sizing, so later activations skip the whole block and keep
                // the fonts already set.
                _isFirstActivate = false;
            }

            CodeTextEdit.Focus();
        }

        /// <summary>
        /// Runs as a window-level preview, so these shortcuts act before the focused control
        /// handles the key. Ctrl+D deletes the focused row and Ctrl+Enter or Ctrl+K saves the sale.
        /// Ctrl+Shift+D defers the sale only when the deferral hot-key parameter selects that
        /// combination; otherwise it falls through unhandled.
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
                    if (Settings.ParametersService.POSDeferSaleHotKey() == HotKeysSE.Ctrl_Shift_D.Value)
                    {
                        e.Handled = true;
                        OnDeferButtonClick();
                        // This return skips the button-gesture lookup below. The other branches
                        // fall through to it.
                        return;
                    }
                }
                else if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Enter.Matches(this, e) || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_K.Matches(this, e))
                {
                    e.Handled = true;
                    OnSaveSaleClick();
                }
                else if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Alt_F4.Matches(this, e))
                {
                    e.Handled = true;
                    // Alt+F4 is marked handled. If the bill has rows, an error asking to store or
                    // defer is raised; the catch below shows it through the error handler. With no
                    // rows, the auto-saved document is deleted.
                    if ((_materialsRowsList != null && _materialsRowsList.Count > 0))
                    {
                        throw new ASException(TradeResources.BeforExitStoreOrDefer);
                    }
                    else
                    {
                        DeleteAutoSavedDocument();
                    }
                }
                else if (QuataVik.SME.Core.UI.Constants.HotKeys.Functional.F12.Matches(this, e) || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Shift_F12.Matches(this, e)
                    || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_L.Matches(this, e) || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Shift_L.Matches(this, e)
                    || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_B.Matches(this, e) || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Shift_B.Matches(this, e)
                    || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_J.Matches(this, e))
                {
                    // These shortcuts are only marked handled, so editors and the grid do not act
                    // on them. No action runs here, but the gesture lookup below still does.
                    e.Handled = true;
                }

                // The key becomes a gesture string. If a pad button is bound to that gesture, its
                // command runs as if clicked. The lookup runs after the hot-key branches, so a key
                // that fell through them can still trigger a button.
                string key = KeysHelper.ToKeyGesture(e.Key);

                if (_buttonCommandByKeyGesturesDictionary.ContainsKey(key))
                {
                    e.Handled = true;
                    ButtonClick(_buttonCommandByKeyGesturesDictionary[key]);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the deliberate store-or-defer error, is reported
                // through the error handler instead of escaping the key event.
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Refreshes the info panel, pole display, row buttons and marking status for the focused
        /// row. A null row means no row is focused.
        /// </summary>
        private void OnRowInfoChanged(BasePOSSaleWindow.SaleRow row)
        {
            CleanInformationPanel();
            if (row == null)
            {
                if (Settings.ParametersService.ShowMTBillInfoPanel())
                    Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInformationPanel), new object[] { });

                if (Settings.ParametersService.ShowPoleDisplay() && TradeSettings.PoleDisplay != null)
                {
                    // The pole display is fully cleared only when _partnerID is -1. If the bill
                    // still has rows, the totals and row count are shown again afterwards.
                    ClearPoleDisplay(_partnerID == -1, "");
                    int CountInBill;
                    CountInBill = CalcMTBillListRowCount(false);
                    if (CountInBill != 0)
                    {
                        SetTotalInfoToPoleDisplay();
                        SetRowCountInfoToPoleDisplay(CountInBill);
                    }
                }

                // With no row, the discount and quantity buttons are hidden.
                MaterialInfo.BE_Discount.Visibility = Visibility.Collapsed;
                MaterialInfo.BE_QtyMinus.Visibility = Visibility.Collapsed;
                MaterialInfo.BE_QtyPlus.Visibility = Visibility.Collapsed;
            }
            else
            {
                // With a row, the quantity buttons are always shown again.
                MaterialInfo.BE_QtyMinus.Visibility = MaterialInfo.BE_QtyPlus.Visibility = Visibility.Visible;
                // The discount button is hidden when discounts are calculated automatically, when
                // a discount extension is used, or when the document is not a sale. Otherwise it
                // is shown only when POS price changes are allowed; if they are not, it keeps its
                // previous visibility.
                if (Settings.ParametersService.DiscountUse())
                {
                    if ((Settings.ParametersService.CalcDiscountAuto()
                         || Settings.ParametersService.AlwaysCalcDiscountAuto()
                         || Settings.ParametersService.DiscountExtensionUse()) 
                        || !_docIsSale)
                    {
                        MaterialInfo.BE_Discount.Visibility = Visibility.Collapsed;
                    }
                    else if (Settings.ParametersService.AllowPOSChangePrice())
                        MaterialInfo.BE_Discount.Visibility = Visibility.Visible;
                }
                // Row details and pole display row info are queued through BeginInvoke, so they
                // are drawn after this handler returns, not during it.
                Dispatcher.BeginInvoke(new DelegateSetRowInfoToInfoPanel(SetRowInformationToPanel), new object[]{row});

                if (Settings.ParametersService.ShowPoleDisplay() && TradeSettings.PoleDisplay != null)
                {
                    Dispatcher.BeginInvoke(new DelegateSetRowInfoToPoleDisplay(TradeSettings.PoleDisplay.SetRowInfo),
                                           new object[] { row });
                }
            }

            // Marking status is updated on every row change, including when no row is focused.
            ChangeMarkingStatus(row);
        }

        /// <summary>
        /// Focus moving to another row and the grid view gaining focus do the same work: RowChanged
        /// first, then OnFocusedRowHandleChanged.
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

        /// <summary>
        /// A click inside a Quantity, Price or Summa cell opens editing of that field for the
        /// clicked row. Clicks on other columns, or on rows marked deleted, do nothing.
        /// </summary>
        private void InnerView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TableViewHitInfo hitInfo = InnerView.CalcHitInfo(e.OriginalSource as DependencyObject);
            if (hitInfo.InRowCell)
            {
                SaleWindowHelper.CurrentFocusedField CurrentField = SaleWindowHelper.CurrentFocusedField.None;
                if (hitInfo.Column == Quantity)
                    CurrentField = SaleWindowHelper.CurrentFocusedField.Quantity;
                else if (hitInfo.Column == Price)
                    CurrentField = SaleWindowHelper.CurrentFocusedField.SalePrice;
                else if (hitInfo.Column == Summa)
                    CurrentField = SaleWindowHelper.CurrentFocusedField.SaleSumm;

                // The grid row is cast directly to SaleRow, so the grid's items must be of that
                // type.
                var saleRow = (BasePOSSaleWindow.SaleRow)GridControl.GetRow(hitInfo.RowHandle);
                if (!saleRow.IsDeleted && CurrentField != SaleWindowHelper.CurrentFocusedField.None)
                    EditRow(saleRow, CurrentField);
            }
        }

        #endregion 

        #region IScanable Члены

        /// <summary>
        /// Handles scanner input. Scanner symbols are cleaned, the result goes into the code field,
        /// and it is processed as a barcode. Then the field and _realText are both emptied so the
        /// next scan starts fresh.
        /// </summary>
        public void OnScanner(string scannerData)
        {
            CodeTextEdit.Text = QuataVik.SME.Core.UI.Helpers.MarkingHelper.CleanScannerSymbols(scannerData);

            ReadBarCode(CodeTextEdit.Text);
            CodeTextEdit.Text = "";
            _realText = "";
        }

        #endregion

        #region IMagneticCardReadable
        /// <summary>
        /// Handles magnetic card input. With no partner code set, the card is read straight away.
        /// When a partner is already set, replacing it depends on the AllowPOSRemoveCard parameter;
        /// if that is off, a user authentication dialog for that parameter must return true first.
        /// </summary>
        public void OnMagneticCardReader(string cardData)
        {
            try
            {
                bool allowRemoveCard = true;
                if (!string.IsNullOrWhiteSpace(_partnerCode))
                {
                    allowRemoveCard = Settings.ParametersService.AllowPOSRemoveCard();
                }

                if (allowRemoveCard)
                {
                    // The same two flags, true then false, are passed on both paths, so
                    // authentication changes only whether the read happens, not how.
                    ReadMagneticCard(cardData, true, false);
                }
                else
                {
                    UserAuthenticationDialogWindow authenticationWindow = new UserAuthenticationDialogWindow(this, Trade.Common.Parameters.Definitions.AllowPOSRemoveCard.Id);
                    if (authenticationWindow.ShowDialog() == true)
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

        /// <summary>
        /// Closing is cancelled with an error while the bill has rows, unless the shift is already
        /// closed. Because the throw jumps to the catch, the document date and auto-save timers
        /// stop only when closing proceeds.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (_materialsRowsList != null)
                {
                    if (!_shiftAlreadyClosed & (_materialsRowsList.Count > 0))
                    {
                        throw new ASException(TradeResources.BeforExitStoreOrDefer);
                    }
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = false;
                }
                StopDocumentDateTimer();
                StopAutoSaveTimer();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Appends every text input to _realText alongside the editor's own text. _realText is
        /// emptied after each scan and when handling Enter fails.
        /// </summary>
        private void CodeTextEdit_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            _realText += e.Text;
        }

        private void CodeTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter acts only when the field is editable and holds non-blank text. The key is
                // then marked handled so the editor does not process it further.
                if (QuataVik.SME.Core.UI.Constants.HotKeys.Single.Enter.Matches(this, e) && !CodeTextEdit.IsReadOnly &&
                    !string.IsNullOrWhiteSpace(CodeTextEdit.Text))
                {
                    e.Handled = true;
                    // If the accumulated raw input contains character code 29, the raw text is
                    // cleaned and used instead of the editor text. Otherwise the visible text is
                    // cleaned. The result is processed as a barcode.
                    CodeTextEdit.Text = QuataVik.SME.Core.UI.Helpers.MarkingHelper.CleanScannerSymbols(_realText.Contains((char)29) ? _realText : CodeTextEdit.Text);
                    OnBarCodeButtonClick();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
                // _realText is reset only on failure here. On success it is emptied elsewhere, as
                // OnScanner shows.
                _realText = "";
            }
        }

        /// <summary>
        /// Routes commands from the extra buttons pad to their actions. Commands not listed in the
        /// switch are ignored. For the Card command, the button text is passed as a tax code to
        /// look up the partner.
        /// </summary>
        private void SaleOtherButtonsPadWindowButton_Click(object sender, SaleWindowHelper.ButtonNumericClickEventArgs e)
        {
            try
            {
                switch (e.ButtonCommand)
                {
                    case SaleWindowHelper.ButtonCommands.PrePayECR:
                        OnPrintPrepaymentCheck();
                        break;
                    case SaleWindowHelper.ButtonCommands.PrePayRetECR:
                        PrintPrePaymentReturnECR();
                        break;
                    case SaleWindowHelper.ButtonCommands.CashIn:
                        CashIOClick(true);
                        break;

                    case SaleWindowHelper.ButtonCommands.CashOut:
                        CashIOClick(false);
                        break;

                    case SaleWindowHelper.ButtonCommands.NewBuyer:
                        NewBuyerClick();
                        break;

                    case SaleWindowHelper.ButtonCommands.SalesDocumentsHistory:
                        OnSalesDocumentsHistoryButtonClick();
                        break;

                    case SaleWindowHelper.ButtonCommands.EMarkReceipt:
                        EMarkReceiptClick();
                        break;

                    case SaleWindowHelper.ButtonCommands.Card:
                        GetPartnerByTaxCode(e.ButtonText);
                        break;

                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void OnDeleteRowButtonClick(object sender, RoutedEventArgs e)
        {
            OnDeleteRowButtonClick();
        }

        /// <summary>
        /// In favorites touch mode, the fixed card size of the favorites view is stored in the
        /// registry under the POS document window key. Errors are shown through the error handler,
        /// not thrown.
        /// </summary>
        private void SaleWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                if (TouchMode == POSScreenModesSE.TouchScreenWithFavorites.Value)
                {
                    RegistryHelper.StoreToRegistry("CardSize", _favoritesTouchPadControl.CardView.FixedSize, "Document Windows\\POS");
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Switches between the base and alternate favorites button pads, showing one and
        /// collapsing the other. It swaps the toggle icon and flips _baseButtonsPad, then returns
        /// focus to the code field.
        /// </summary>
        private void BE_TouchPadChange_Click(object sender, RoutedEventArgs e)
        {
            if (_baseButtonsPad)
            {
                _saleTouchModeWithFavoritesButtonsPadUserControl.Visibility = Visibility.Collapsed;
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.Visibility = Visibility.Visible;
                ButtonTouchPadImage.Source = ImageService.GetImage("keyboard_switch_2_32.svg");
                _baseButtonsPad = false;
            }
            else
            {
                _saleTouchModeWithFavoritesButtonsPadUserControl.Visibility = Visibility.Visible;
                _saleTouchModeWithFavoritesAltModeButtonsPadUserControl.Visibility = Visibility.Collapsed;
                ButtonTouchPadImage.Source = ImageService.GetImage("keyboard_switch_1_32.svg");
                _baseButtonsPad = true;
            }
            CodeTextEdit.Focus();
        }

        /// <summary>
        /// Passes the copy count and template chosen in the touch template dialog on to printing.
        /// </summary>
        private void PrintTemplateSelectTouchDialogButton_Click(object sender, QuataVik.SME.Trade.UI.Helpers.SaleWindowHelper.PrintButtonClickEventArgs e)
        {
            OnPrintClick(e.PrintCopies, e.PrintTemplate);
        }

        /// <summary>
        /// Runs only when the pole display parameter is on. A new display window is created when
        /// none exists or the existing one has no presentation source; otherwise the existing one
        /// is cleared with the optional message. Either way it is then shown.
        /// </summary>
        private void InitPoleDisplay(string messageForPoleDispaly = "")
        {
            if (Settings.ParametersService.ShowPoleDisplay())
            {
                if (TradeSettings.PoleDisplay == null || (PresentationSource.FromVisual(TradeSettings.PoleDisplay) == null))
                {
                    TradeSettings.PoleDisplay = new PoleDisplayWindow();
                }
                else
                {
                    ClearPoleDisplay(true, messageForPoleDispaly);
                }
                TradeSettings.PoleDisplay.Show();
            }
        }

        private void ClearPoleDisplay(bool clearAll, string messageForPoleDispaly = "")
        {
            // The clear is queued on the dispatcher. TradeSettings.PoleDisplay is read when the
            // delegate is built, so it must already be set.
            Dispatcher.BeginInvoke(new DelegateClearPoleDisplay(TradeSettings.PoleDisplay.ClearScreen), new object[] { clearAll, messageForPoleDispaly });
        }

        /// <summary>
        /// Sends the totals parsed from the total panel texts, plus _temporaryDiscountSumm. The
        /// last value is the change, the paid sum minus the total: for example, a paid sum of 100
        /// and a total of 85 gives 15.
        /// </summary>
        private void SetTotalInfoToPoleDisplay()
        {
            if (TradeSettings.PoleDisplay != null)
			{
				Dispatcher.BeginInvoke(new DelegateSetTotalInfoToPoleDisplay(TradeSettings.PoleDisplay.SetTotalInfo),
					new object[] {Convert.ToDecimal(TotalInfo.TB_Total.Text), _temporaryDiscountSumm,
						Convert.ToDecimal(TotalInfo.TB_Cash.Text), Convert.ToDecimal(TotalInfo.TB_NoCash.Text),
						Convert.ToDecimal(TotalInfo.TB_FromBonus.Text), Convert.ToDecimal(TotalInfo.TB_FromPrePay.Text),Convert.ToDecimal(TotalInfo.TB_CreditSale.Text),
						GetPaidSum() - Convert.ToDecimal(TotalInfo.TB_Total.Text)});
			}
        }

        /// <summary>
        /// Queues the bill's row count for the pole display. The default of 0 is used when no count
        /// is passed.
        /// </summary>
        private void SetRowCountInfoToPoleDisplay(int rowCount = 0)
        {
            if (TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(new DelegateSetRowCountInfoToPoleDisplay(TradeSettings.PoleDisplay.SetRowCountInfo),
                    new object[] { rowCount });
            }
        }

        /// <summary>
        /// Collects buyer data for the pole display. Bonus figures are filled only when online and
        /// bonuses are enabled; otherwise both stay 0.
        /// </summary>
        private void SetBuyerInfoToPoleDisplay()
        {
            if (TradeSettings.PoleDisplay == null)
                return;

            decimal AccRem = 0;
            decimal BonusRem = 0;
            if (!Settings.IsOffline && Settings.ParametersService.UseBonus())
            {
                // The accumulated bonus is the sum over all bill rows, rounded to 2 places. For
                // example, 1.234 and 2.5 give 3.73.
                AccRem = _materialsRowsList.Sum(row => row.AccumulatedBonus).RoundAs(2);

                if (!string.IsNullOrWhiteSpace(_contract))
                {
                    decimal RemSummNcc = 0;

                    // The contract balance comes either from the discount server, using the
                    // contract's discount card, or from the account remainder for the contract.
                    // That remainder is taken at the date shown in the status bar time field.
                    if (_connectTob2bquatavikDiscountServer)
                    {
                        var contractItem = TradeSettings.TradeCacheService.Partner.GetContract(_partnerCode, _contract, false);
                        if (contractItem != null)
                        {
                            RemSummNcc = DiscountServerService.GetCardBalance(contractItem.DiscountCard);
                        }
                    }
                    else
                    {
                        TradeSettings.TradeCacheService.Partner.GetContract(_partnerCode, _contract, out PartnerCacheRow partnerRow, false);

                        RemSummNcc = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(
                            CommonConst.AccountingsTypes.Part, _contract, partnerRow.Id, _currCode, Convert.ToDateTime(StatusBar.TB_Time.Text).ToDateOnly()).SummNcc;
                    }

                    BonusRem = RemSummNcc;
                }
            }

            // The caption stays empty when no partner is set or the partner is not found in the
            // cache.
            string PartnerCaption = "";
            if (!string.IsNullOrWhiteSpace(_partnerCode))
            {
                var partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerCode, false);
                if (partnerRow != null)
                {
                    PartnerCaption = partnerRow.Caption;
                }
            }

            Dispatcher.BeginInvoke(new DelegateSetBuyerInfoToPoleDisplay(TradeSettings.PoleDisplay.SetBuyerInfo),
                                   new object[] { _partnerCode, PartnerCaption, _contract, AccRem, BonusRem });
        }

        /// <summary>
        /// Reprints the last receipt on the cash register. First it checks that the default cash
        /// exists, that an operator and password are set, and that the operator is numeric. It then
        /// initializes the driver, connects, logs the operator in and prints. Failed checks show an
        /// information message and stop.
        /// </summary>
        private void OnLastECRCheckButtonClick()
        {
            QuataVik.ECRConnector.ECR ECRDriver = null;
            bool ECROpen = false;
            bool ECROperatorLogin = false;
            
            try
            {
                var cashRow = TradeSettings.TradeCacheService.Cash.GetItem(_defaultCash, false);
                if (cashRow == null)
                {
                    throw new ASException(string.Format(TradeResources.NotInKassa, _defaultCash));
                }
                if (string.IsNullOrWhiteSpace(cashRow.ECROperator) || string.IsNullOrWhiteSpace(cashRow.ECROperatorPassword))
                {
                    MessageBox.Show(string.Format(TradeResources.ValidateECROperatorOrECROperatorPin, _defaultCash), SME.Common.Resources.ECRPrintLastCheckDuplicate,
                                MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (!cashRow.ECROperator.IsNumeric())
                {
                    MessageBox.Show(SME.Common.Resources.ECRInitFailed, SME.Common.Resources.ECRPrintLastCheckDuplicate,
                              MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                ECRHelpers.InitECR(ref ECRDriver, _defaultCash);
                if (ECRDriver == null)
                {
                    MessageBox.Show(SME.Common.Resources.ECRInitFailed, SME.Common.Resources.ECRPrintLastCheckDuplicate,
                               MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                ECRDriver.Connect();
                ECROpen = true;
                ECRDriver.OperatorLogin(Convert.ToInt32(cashRow.ECROperator), cashRow.ECROperatorPassword);
                ECROperatorLogin = true;
                
                ECRDriver.PrintLastReceipt();
            }
            catch (QuataVik.ECRConnector.Utilities.ECRException ex)
            {
                // Driver exceptions are rewrapped as ASException with the same message before
                // reaching the error handler.
                Settings.ErrorHandler(new ASException(ex.Message), true);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                // Cleanup undoes only the steps that succeeded: logout only after login,
                // disconnect only after connect. Errors during cleanup are swallowed, so they
                // cannot replace the error already reported.
                try
                {
                    if (ECROpen)
                    {
                        if (ECROperatorLogin)
                        {
                            ECRDriver.OperatorLogout();
                        }
                        ECRDriver.DisConnect();
                    }
                }
                catch { }
            }
        }

        private void OnPrintWithCountButtonClick()
        {
            // The && binds tighter than ||, so the test is: a sale with a check template, or a
            // return with a return template. In either case one copy prints with an empty template
            // name. Otherwise the user picks a template and copy count.
            if (_docIsSale &&
                !string.IsNullOrWhiteSpace(Settings.ParametersService.MTCheckTemplate())
                ||
                (_docType == QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE.MTBillReturn.Value &&
                !string.IsNullOrWhiteSpace(Settings.ParametersService.RetCheckTemplate())))
            {
                OnPrintClick(1, "");
            }
            else
            {
                PrintWithCount();
            }
        }

        private void PrintWithCount()
        {
            try
            {
                // Offers XML print templates for the current document type. The chosen copies and
                // template reach OnPrintClick through the click handler attached before the dialog
                // opens.
                PrintTemplateTouchGridControl selectTemplate =
                    new PrintTemplateTouchGridControl(this, new QuataVik.SME.Core.UI.DropDowns.Template((short)_docType,
                        PrintTemplateFileFormatSE.XML));
                selectTemplate.ButtonClick += PrintTemplateSelectTouchDialogButton_Click;
                selectTemplate.ShowDialog();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
    }
}
