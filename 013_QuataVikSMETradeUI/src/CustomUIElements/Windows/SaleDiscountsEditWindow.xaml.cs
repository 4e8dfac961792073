/*
 * Lets the user edit the discount of one sale row through three linked editors: a discount
 * percent, a discount amount and the discounted total. A change in any one of them recomputes the
 * other two from the row's quantity, price and starting sum. The EditValueChanged handlers call
 * the three ValueChanged methods. Each of these compares its editor's value with the matching
 * property, so values written by one recomputation do not start it again. Keyboard and on-screen
 * numeric pad input go to the field last recorded by the LostFocus handlers. Confirming reruns
 * every recomputation and validation, copies the results into SaleRow and closes with DialogResult
 * true; Escape and the exit button close without touching the row.
 */
using System;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.Documents.Base;
using QuataVik.SME.Trade.UI.Helpers;
using CommonResources = QuataVik.SME.Common.Resources;
using PosResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows
{
    public partial class SaleDiscountsEditWindow
    {
        private readonly bool _isReturn;
        private readonly bool _touchMode;
        private readonly DateTime _documentDate;
        private readonly string _currCode;
        private readonly MaterialCacheRow _materialCacheRow;
        /// <summary>
        /// Rounding setting passed to Methods.RoundPrice each time a discounted unit price is
        /// computed.
        /// </summary>
        private readonly string _priceListTypeRoundDgr;
        /// <summary>
        /// The row being edited; it is written to only in OnConfirmButtonPress, after all
        /// validation has passed.
        /// </summary>
        public BasePOSSaleWindow.SaleRow SaleRow;
        /// <summary>
        /// Results with private setters, kept in step with the three editors and the discounted
        /// unit price; the caller can read them after the dialog closes.
        /// </summary>
        public decimal DiscountPercent { get; private set; }
        public decimal DiscountedSumm { get; private set; }
        public decimal DiscountSumm { get; private set; }
        public decimal DiscountPrice { get; private set; }


        /// <summary>
        /// The field most recently left, set by the LostFocus handlers; the Tab button and the
        /// touch pad act on this field rather than on whatever holds keyboard focus.
        /// </summary>
        private SaleWindowHelper.CurrentFocusedDiscountControlField _currentFocusedDiscountElement;

        public SaleDiscountsEditWindow(Window windowOwner, BasePOSSaleWindow.SaleRow saleRow, bool isReturn, bool touchMode, string priceListTypeRoundDgr, DateTime documentDate, string currCode)
        {
            InitializeComponent();
            Owner = windowOwner;
            SaleRow = saleRow;
            _isReturn = isReturn;
            _touchMode = touchMode;
            _documentDate = documentDate;
            _currCode = currCode;           
            _priceListTypeRoundDgr = priceListTypeRoundDgr;
            // The material cache row supplies the unit abbreviation shown in the calculation line.
            _materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(SaleRow.ItemID, false);
            MaterialTextEdit.EditValue = SaleRow.ItemCode + " " + SaleRow.ItemName.Trim();
            // The properties are set before the editors. If setting EditValue raises
            // EditValueChanged, the ValueChanged methods then find editor and property equal and
            // skip recomputation.
            DiscountPercent = saleRow.Discount;
            DiscountSumm = saleRow.DiscountSumma;
            DiscountedSumm = saleRow.Summa;
            DiscountPrice = saleRow.DiscountPrice;
            DiscountPercentTextEdit.EditValue = saleRow.Discount;
            DiscountPercentSummTextEdit.EditValue = DiscountSumm;
            DiscountedPercentSummTextEdit.EditValue = saleRow.Summa;
            // Matches the focus given to the percent editor below, so the touch pad first types
            // into the percent.
            _currentFocusedDiscountElement = SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountPercent;
            DiscountPercentTextEdit.SelectAll();
            DiscountPercentTextEdit.Focus();
            FillCalcInfoTextBlock();
            SetReadOnly();
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// All three editors share one switch: when the POS parameters do not allow price changes,
        /// none can be edited. ReleaseCButton and ForwardSymbolToFocusedField also check IsReadOnly
        /// and refuse to write into a locked field.
        /// </summary>
        private void SetReadOnly()
        {
            DiscountPercentTextEdit.IsReadOnly = !Settings.ParametersService.AllowPOSChangePrice();
            DiscountedPercentSummTextEdit.IsReadOnly = !Settings.ParametersService.AllowPOSChangePrice();
            DiscountPercentSummTextEdit.IsReadOnly = !Settings.ParametersService.AllowPOSChangePrice();
        }

        /// <summary>
        /// Builds a one-line summary: quantity and unit, "x", price, sign and discount amount,
        /// percent in parentheses, "=" and the discounted total. A whole number is formatted with 0
        /// decimals; otherwise the quantity gets 3 and the other values 2. For example, quantity 2,
        /// price 10.5, discount 2.1 at 10 percent and total 18.9 are passed 0, 2, 2, 0 and 2
        /// decimals in that order.
        /// </summary>
        private void FillCalcInfoTextBlock()
        {            
            var sign = "";
            // A non-negative discount amount is shown after "-". A negative one, which raises the
            // total, is shown as its absolute value after "+". A zero discount therefore shows
            // with a minus.
            var summAbs = Math.Abs(DiscountSumm);
            if (DiscountSumm >= 0)
                sign = "-";
            else
                sign = "+";
            CalcInfoTextBlock.Text = $"{SaleRow.Quantity.CurrencyFormat(16, Convert.ToInt16(SaleRow.Quantity == Math.Floor(SaleRow.Quantity) ? 0 : 3))} " +
                $"{_materialCacheRow.UnitRow.Brief} x " +
                $"{SaleRow.Price.CurrencyFormat(16, Convert.ToInt16(SaleRow.Price == Math.Floor(SaleRow.Price) ? 0 : 2))} " +
                $"{sign} {summAbs.CurrencyFormat(16, Convert.ToInt16(DiscountSumm == Math.Floor(DiscountSumm) ? 0 : 2))}" + 
                $"({DiscountPercent.CurrencyFormat(16, Convert.ToInt16(DiscountPercent == Math.Floor(DiscountPercent) ? 0 : 2))}%) = " +
                $"{DiscountedSumm.CurrencyFormat(16, Convert.ToInt16(DiscountedSumm == Math.Floor(DiscountedSumm) ? 0 : 2))}";
        }

        /// <summary>
        /// Same confirmation path as Ctrl+Enter.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            OnConfirmButtonPress();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moves focus around the cycle percent, discount amount, discounted total and back to
        /// percent, starting from the field recorded in _currentFocusedDiscountElement.
        /// </summary>
        private void TabButton_Click(object sender, RoutedEventArgs e)
        {
            if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountPercent)
                DiscountPercentSummTextEdit.Focus();
            else if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountSumm)
                DiscountedPercentSummTextEdit.Focus();
            else
                DiscountPercentTextEdit.Focus();               
        }

        /// <summary>
        /// C and BackSpace both reset the recorded field to zero. For the Numeric command the cast
        /// expects ButtonNumericClickEventArgs carrying the key text. Any other command is ignored.
        /// </summary>
        private void NumericTouchPadControlButton_Click(object sender, SaleWindowHelper.ButtonClickEventArgs e)
        {
            if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.C || e.ButtonCommand == SaleWindowHelper.ButtonCommands.BackSpace)
                ReleaseCButton();
            else if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
                ForwardSymbolToFocusedField(((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText);
        }

        #region ThemedWindow handlers

        /// <summary>
        /// Escape cancels with DialogResult false. Ctrl+Enter is marked handled, so the focused
        /// editor does not also receive it, and then confirms.
        /// </summary>
        private void ThemedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Core.UI.Constants.HotKeys.Single.Escape.Matches(this, e))
                {
                    DialogResult = false;
                    Close();
                }
                else if (Core.UI.Constants.HotKeys.WithModifier.Control_Enter.Matches(this, e))
                {
                    e.Handled = true;
                    OnConfirmButtonPress();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        #endregion

        #region TextEdit handlers

        /// <summary>
        /// The three LostFocus handlers record which field was left, so input from the touch pad or
        /// the Tab button goes to the field the user was in before pressing it.
        /// </summary>
        private void DiscountPercentTextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                _currentFocusedDiscountElement = SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountPercent;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void DiscountPercentSummTextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                _currentFocusedDiscountElement = SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountSumm;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void DiscountedPercentSummTextEdit_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                _currentFocusedDiscountElement = SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountedSumm;
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// These handlers run for typing and also for values written by the other recomputations;
        /// any error they raise goes to Settings.ErrorHandler.
        /// </summary>
        private void DiscountPercentTextEdit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                DiscountPercentValueChanged();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void DiscountPercentSummTextEdit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                DiscountSummValueChanged();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void DiscountedPercentSummTextEdit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            try
            {
                DiscountedSummValueChanged();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        #endregion

        /// <summary>
        /// Parses the trimmed text. On failure the property first receives the out value 0, then
        /// the not-numeric error is thrown. On success the value is rounded to 2 decimals and
        /// written back, so editor and property hold the same number.
        /// </summary>
        private void ValidateDiscountPercent()
        {
            bool isNumeric = decimal.TryParse(DiscountPercentTextEdit.Text.Trim(), out decimal number);
            DiscountPercent = number;
            if (!isNumeric)
                throw new ASException(PosResources.IsNotNumeric);
            DiscountPercent = DiscountPercent.RoundAs(2);
            DiscountPercentTextEdit.EditValue = DiscountPercent;
        }

        /// <summary>
        /// Same steps as ValidateDiscountPercent, for the discount amount editor.
        /// </summary>
        private void ValidateDiscountSumm()
        {
            bool isNumeric = decimal.TryParse(DiscountPercentSummTextEdit.Text.Trim(), out decimal number);
            DiscountSumm = number;
            if (!isNumeric)
                throw new ASException(PosResources.IsNotNumeric);
            DiscountSumm = DiscountSumm.RoundAs(2);
            DiscountPercentSummTextEdit.EditValue = DiscountSumm;
        }

        /// <summary>
        /// Same steps, for the discounted total. With isEditCompleted set, which only confirmation
        /// does, a negative total refocuses the editor and throws. During live recomputation a
        /// negative value passes.
        /// </summary>
        private void ValidateDiscountedSumm(bool isEditCompleted = false)
        {
            bool isNumeric = decimal.TryParse(DiscountedPercentSummTextEdit.Text.Trim(), out decimal number);
            DiscountedSumm = number;
            if (!isNumeric)
                throw new ASException(PosResources.IsNotNumeric);
            if (isEditCompleted && DiscountedSumm < 0)
            {
                DiscountedPercentSummTextEdit.Focus();
                throw new ASException(string.Format(CommonResources.ValueIsNegativeWithName, PosResources.DiscountedSumm));
            }
            DiscountedSumm = DiscountedSumm.RoundAs(2);
            DiscountedPercentSummTextEdit.EditValue = DiscountedSumm;
        }

        /// <summary>
        /// Recomputes from the percent only when the text parses and the editor differs from
        /// DiscountPercent; otherwise only the summary line is refreshed.
        /// </summary>
        private void DiscountPercentValueChanged()
        {
            if (decimal.TryParse(DiscountPercentTextEdit.Text.Trim(), out decimal discountPercent))
            {
                // Convert.ToDecimal turns a null EditValue into 0 for this comparison.
                if (Convert.ToDecimal(DiscountPercentTextEdit.EditValue) != DiscountPercent)
                {
                    ValidateDiscountPercent();
                    // Example: price 10, percent 15 and quantity 3 give a unit price of 8.5 before
                    // rounding by the price list setting. The discounted total is then 25.50, and
                    // the discount is 30.00 minus 25.50, which is 4.50. The full sum here comes
                    // from quantity times price, not from BeginSumma.
                    DiscountPrice = Methods.RoundPrice(SaleRow.Price * (100 - DiscountPercent) / 100, _priceListTypeRoundDgr, true);
                    DiscountedSumm = (SaleRow.Quantity * DiscountPrice).RoundAs(2);
                    DiscountSumm = (SaleRow.Quantity * SaleRow.Price).RoundAs(2) - DiscountedSumm;
                    // DiscountSumm and DiscountedSumm already hold these values. If writing the
                    // editors raises their handlers, those find equal values and do not recompute
                    // the percent back.
                    DiscountPercentSummTextEdit.EditValue = DiscountSumm;
                    DiscountedPercentSummTextEdit.EditValue = DiscountedSumm;
                    // Rereads both editors to round them to 2 decimals and keep editor and
                    // property the same.
                    ValidateDiscountSumm();
                    ValidateDiscountedSumm();
                }
                FillCalcInfoTextBlock();
            }
        }

        /// <summary>
        /// The discounted total becomes BeginSumma minus the typed discount: BeginSumma 30 and a
        /// discount of 6 give 24. The percent is then derived from Price and the DiscountPrice
        /// currently held. It is left unchanged when Price is zero, which also avoids a division by
        /// zero.
        /// </summary>
        private void DiscountSummValueChanged()
        {
            if (decimal.TryParse(DiscountPercentSummTextEdit.Text.Trim(), out decimal discountSumm))
            {
                if (Convert.ToDecimal(DiscountPercentSummTextEdit.EditValue) != DiscountSumm)
                {
                    ValidateDiscountSumm();
                    DiscountedPercentSummTextEdit.EditValue = SaleRow.BeginSumma - Convert.ToDecimal(DiscountPercentSummTextEdit.EditValue);
                    ValidateDiscountedSumm();
                    if (SaleRow.Price != 0)
                        DiscountPercentTextEdit.EditValue = (100 * (SaleRow.Price - DiscountPrice) / SaleRow.Price).RoundAs(2);
                }
                FillCalcInfoTextBlock();
            }
        }

        /// <summary>
        /// Works back from the typed total. The discount is BeginSumma minus the total. The unit
        /// price is the total divided by quantity, rounded to 2 decimals and then by the price list
        /// setting. With price 10, quantity 4, BeginSumma 40 and total 36, the discount is 4, the
        /// unit price 9 and the percent 10. Any exception, including the not-numeric error and a
        /// division by a zero quantity, ends the method without a message.
        /// </summary>
        private void DiscountedSummValueChanged()
        {
            try
            {
                if (decimal.TryParse(DiscountedPercentSummTextEdit.Text.Trim(), out decimal discountedSumm))
                {
                    if (Convert.ToDecimal(DiscountedPercentSummTextEdit.EditValue) != DiscountedSumm)
                    {
                        ValidateDiscountedSumm();
                        DiscountSumm = SaleRow.BeginSumma - Convert.ToDecimal(DiscountedPercentSummTextEdit.EditValue);
                        if (SaleRow.Price != 0)
                        {
                            DiscountPrice = Methods.RoundPrice((DiscountedSumm / SaleRow.Quantity).RoundAs(2), _priceListTypeRoundDgr, true);
                            DiscountPercentTextEdit.EditValue = (100 * (SaleRow.Price - DiscountPrice) / SaleRow.Price).RoundAs(2);
                        }
                        ValidateDiscountSumm();
                    }
                    FillCalcInfoTextBlock();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears only the recorded field, and only when it is editable. Writing 0 goes through
        /// EditValueChanged, so the other two fields are recomputed from it.
        /// </summary>
        private void ReleaseCButton()
        {
            if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountPercent && !DiscountPercentTextEdit.IsReadOnly)
            {
                DiscountPercentTextEdit.EditValue = 0m;
                DiscountPercentTextEdit.Focus();
            }
            if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountSumm && !DiscountPercentSummTextEdit.IsReadOnly)
            {
                DiscountPercentSummTextEdit.EditValue = 0m;
                DiscountPercentSummTextEdit.Focus();
            }
            if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountedSumm && !DiscountedPercentSummTextEdit.IsReadOnly)
            {
                DiscountedPercentSummTextEdit.EditValue = 0m;
                DiscountedPercentSummTextEdit.Focus();
            }
        }

        /// <summary>
        /// Inserts touch pad text into the recorded field at the caret. With no selection: at the
        /// end the text is appended, at 0 it is prepended. Elsewhere the display text is split at
        /// the caret, each half goes through RemoveRedundantCommaSymbolsOfText, and left, value and
        /// right are joined with ConcatFieldNumericTextWithSymbolsLeftToRight and 2. With a
        /// selection, it is replaced only if it is at least as long as the new text. The three
        /// branches repeat these steps per editor, and any exception ends the call silently.
        /// </summary>
        private void ForwardSymbolToFocusedField(string value)
        {
            try
            {
                if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountPercent)
                {
                    if (DiscountPercentTextEdit.IsReadOnly)
                        return;
                    int currentCaretPosition = DiscountPercentTextEdit.CaretIndex;
                    int selectionLength = DiscountPercentTextEdit.SelectionLength;
                    string currentValue = DiscountPercentTextEdit.Text;
                    string currentDisplayText = DiscountPercentTextEdit.DisplayText;
                    int currentDisplayTextLength = DiscountPercentTextEdit.DisplayText.Length;
                    if (selectionLength == 0)
                    {
                        // Once the display text is as long as the mask, digits before the decimal
                        // point are refused, and at the point only "." is accepted. Without a
                        // point, IndexOf returns -1 and neither test can match.
                        if (currentDisplayTextLength >= (DiscountPercentTextEdit).Mask.Length)
                        {
                            if (currentCaretPosition < currentDisplayText.IndexOf("."))
                                return;
                            else if (currentCaretPosition == currentDisplayText.IndexOf(".") && value != ".")
                                return;
                        }
                        if (currentCaretPosition == currentDisplayTextLength)
                            DiscountPercentTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(currentValue, value, 2);
                        else if (currentCaretPosition == 0)
                            DiscountPercentTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(value, currentValue, 2);
                        else
                        {
                            // Clamps a caret beyond the end so both Substring calls stay in range.
                            if (currentCaretPosition > currentDisplayTextLength)
                                currentCaretPosition = currentDisplayTextLength;
                            string leftStr = currentDisplayText.Substring(0, currentCaretPosition);
                            string rightStr = currentDisplayText.Substring(currentCaretPosition);
                            leftStr = UIHelper.RemoveRedundantCommaSymbolsOfText(leftStr);
                            rightStr = UIHelper.RemoveRedundantCommaSymbolsOfText(rightStr);
                            DiscountPercentTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(leftStr, value, 2), rightStr, 2);
                        }
                    }
                    else
                    {
                        if (selectionLength < value.Length)
                            return;
                        DiscountPercentTextEdit.SelectedText = value;
                        // Clears the selection so the next key inserts rather than replaces.
                        if (selectionLength > 0)
                            DiscountPercentTextEdit.SelectionLength = 0;
                    }
                    // When the text grew and its second character is a comma, the caret moves one
                    // extra place before advancing by the inserted length. A display text shorter
                    // than two characters makes the index throw, which the catch absorbs.
                    if (DiscountPercentTextEdit.DisplayText[1] == Convert.ToChar(",") && DiscountPercentTextEdit.DisplayText.Length > currentDisplayTextLength)
                        currentCaretPosition++;
                    DiscountPercentTextEdit.CaretIndex = currentCaretPosition + value.Length;
                }
                else if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountSumm)
                {
                    if (DiscountPercentSummTextEdit.IsReadOnly)
                        return;
                    int currentCaretPosition = DiscountPercentSummTextEdit.CaretIndex;
                    int selectionLength = DiscountPercentSummTextEdit.SelectionLength;
                    string currentValue = DiscountPercentSummTextEdit.Text;
                    string currentDisplayText = DiscountPercentSummTextEdit.DisplayText;
                    int currentDisplayTextLength = DiscountPercentSummTextEdit.DisplayText.Length;
                    if (selectionLength == 0)
                    {
                        if (currentDisplayTextLength >= (DiscountPercentSummTextEdit).Mask.Length)
                        {
                            if (currentCaretPosition < currentDisplayText.IndexOf("."))
                                return;
                            else if (currentCaretPosition == currentDisplayText.IndexOf(".") && value != ".")
                                return;
                        }
                        if (currentCaretPosition == currentDisplayTextLength)
                            DiscountPercentSummTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(currentValue, value, 2);
                        else if (currentCaretPosition == 0)
                            DiscountPercentSummTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(value, currentValue, 2);
                        else
                        {
                            if (currentCaretPosition > currentDisplayTextLength)
                                currentCaretPosition = currentDisplayTextLength;
                            string leftStr = currentDisplayText.Substring(0, currentCaretPosition);
                            string rightStr = currentDisplayText.Substring(currentCaretPosition);
                            leftStr = UIHelper.RemoveRedundantCommaSymbolsOfText(leftStr);
                            rightStr = UIHelper.RemoveRedundantCommaSymbolsOfText(rightStr);
                            DiscountPercentSummTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(leftStr, value, 2), rightStr, 2);
                        }
                    }
                    else
                    {
                        if (selectionLength < value.Length)
                            return;
                        DiscountPercentSummTextEdit.SelectedText = value;
                        if (selectionLength > 0)
                            DiscountPercentSummTextEdit.SelectionLength = 0;
                    }
                    if (DiscountPercentSummTextEdit.DisplayText[1] == Convert.ToChar(",") && DiscountPercentSummTextEdit.DisplayText.Length > currentDisplayTextLength)
                        currentCaretPosition++;
                    DiscountPercentSummTextEdit.CaretIndex = currentCaretPosition + value.Length;
                }
                else if (_currentFocusedDiscountElement == SaleWindowHelper.CurrentFocusedDiscountControlField.DiscountedSumm)
                {
                    if (DiscountedPercentSummTextEdit.IsReadOnly)
                        return;
                    int currentCaretPosition = DiscountedPercentSummTextEdit.CaretIndex;
                    int selectionLength = DiscountedPercentSummTextEdit.SelectionLength;
                    string currentValue = DiscountedPercentSummTextEdit.Text;
                    string currentDisplayText = DiscountedPercentSummTextEdit.DisplayText;
                    int currentDisplayTextLength = DiscountedPercentSummTextEdit.DisplayText.Length;
                    if (selectionLength == 0)
                    {
                        if (currentDisplayTextLength >= (DiscountedPercentSummTextEdit).Mask.Length)
                        {
                            if (currentCaretPosition < currentDisplayText.IndexOf("."))
                                return;
                            else if (currentCaretPosition == currentDisplayText.IndexOf(".") && value != ".")
                                return;
                        }
                        if (currentCaretPosition == currentDisplayTextLength)
                            DiscountedPercentSummTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(currentValue, value, 2);
                        else if (currentCaretPosition == 0)
                            DiscountedPercentSummTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(value, currentValue, 2);
                        else
                        {
                            if (currentCaretPosition > currentDisplayTextLength)
                                currentCaretPosition = currentDisplayTextLength;
                            string leftStr = currentDisplayText.Substring(0, currentCaretPosition);
                            string rightStr = currentDisplayText.Substring(currentCaretPosition);
                            leftStr = UIHelper.RemoveRedundantCommaSymbolsOfText(leftStr);
                            rightStr = UIHelper.RemoveRedundantCommaSymbolsOfText(rightStr);
                            DiscountedPercentSummTextEdit.Text = UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(UIHelper.ConcatFieldNumericTextWithSymbolsLeftToRight(leftStr, value, 2), rightStr, 2);
                        }
                    }
                    else
                    {
                        if (selectionLength < value.Length)
                            return;
                        DiscountedPercentSummTextEdit.SelectedText = value;
                        if (selectionLength > 0)
                            DiscountedPercentSummTextEdit.SelectionLength = 0;
                    }
                    if (DiscountedPercentSummTextEdit.DisplayText[1] == Convert.ToChar(",") && DiscountedPercentSummTextEdit.DisplayText.Length > currentDisplayTextLength)
                        currentCaretPosition++;
                    DiscountedPercentSummTextEdit.CaretIndex = currentCaretPosition + value.Length;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three ValueChanged calls push through any edit not yet handled. Each field is then
        /// validated, and the total is also checked for being negative. SaleRow is written only
        /// after all checks pass. If any step throws, the error goes to Settings.ErrorHandler, the
        /// row stays unchanged and the window stays open.
        /// </summary>
        private void OnConfirmButtonPress()
        {
            try
            {
                DiscountPercentValueChanged();
                DiscountSummValueChanged();
                DiscountedSummValueChanged();
                ValidateDiscountPercent();
                ValidateDiscountSumm();
                ValidateDiscountedSumm(true);
                SaleRow.DiscountSumma = DiscountSumm;                
                SaleRow.Summa = DiscountedSumm;
                SaleRow.Discount = DiscountPercent;
                SaleRow.DiscountPrice = DiscountPrice;
                DialogResult = true;
                Close();
            }
            catch (Exception e)
            {
                Settings.ErrorHandler(e);
            }
        }

    }

}
