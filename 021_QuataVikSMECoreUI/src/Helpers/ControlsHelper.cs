/*
 * Static helpers that treat a fixed set of editor controls alike by testing the control's runtime
 * type in turn: they read a value out, write a value in, mark a field required, report whether it
 * is read-only, move keyboard focus to it, and validate it. In every method the first matching
 * `is` test wins, so the order of the branches decides which handling a control gets.
 * DoValidateAndSetFocus calls SetFocus on the first failure, and SetFocus first calls
 * FocusingParentTab, so a field on an unselected tab gets its tab brought forward before it is
 * focused. Unlisted control types are treated differently per method: GetControlValue and
 * DoValidateAndSetFocus throw, SetControlValue and SetControlRequired do nothing, and
 * IsControlReadonly returns false.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.Helpers
{
    /// <summary>
    /// Holds no fields, so every method acts only on the control passed in; SetFocus is written as
    /// an extension method on Control.
    /// </summary>
    public static class ControlsHelper
    {
        /// <summary>
        /// Returns a boxed value whose type depends on the control: a decimal or string for
        /// TextEditExt, strings for most text editors, the Code of a DropDownControl, a TimeSpan,
        /// an ExchangeRate, a bool state, an int index, a byte array, or the DocumentGridControl
        /// object itself. Any type not tested here, such as SimpleButton, ends in
        /// NotImplementedException.
        /// </summary>
        public static object GetControlValue(Control control)
        {
            if (control is TextEditExt textEditExt)
            {
                // Only a decimal EditValueType is converted; every other TextEditExt returns its
                // raw Text.
                if (textEditExt.EditValueType == typeof(decimal))
                {
                    // Text is parsed with the current culture, so text that is not a number,
                    // including an empty box, makes Convert.ToDecimal throw FormatException
                    // instead of yielding null.
                    return Convert.ToDecimal(textEditExt.Text);
                }
                return textEditExt.Text;
            }

            if (control is ButtonEditExt buttonEdit)
                return buttonEdit.Text;

            if (control is DropDownControl dropDownControl)
                return dropDownControl.Code;

            if (control is DateEditControl dateEditControl)
                return dateEditControl.EditValue;

            // TimeSpanValue is read rather than EditValue, so callers get a TimeSpan;
            // SetControlValue takes the same TimeSpan and turns it back into text with
            // TimeSpanToString.
            if (control is TimeEditControl timeEditControl)
                return timeEditControl.TimeSpanValue;

            if (control is PopupCalcEditExt popupCalcEditExt)
            {
                // Byte and short editors are converted explicitly. Convert.ToByte and
                // Convert.ToInt16 return 0 for a null EditValue and throw OverflowException
                // outside their range, for example 300 for a byte. All other EditValueTypes return
                // EditValue unconverted and may be null.
                if (popupCalcEditExt.EditValueType == typeof(byte))
                {
                    return Convert.ToByte(popupCalcEditExt.EditValue);
                }
                if (popupCalcEditExt.EditValueType == typeof(short))
                {
                    return Convert.ToInt16(popupCalcEditExt.EditValue);
                }
                return popupCalcEditExt.EditValue;
            }

            if (control is CheckEditExt checkEditExt)
                return checkEditExt.IsChecked;

            if (control is MultiSelectDropDownControl multiSelect)
                return multiSelect.SelectedString;

            if (control is DropDownCommentControl dropDownCommentControl)
                return dropDownCommentControl.Text;

            if (control is ComboBoxEditExt comboBoxEditExt)
                return comboBoxEditExt.Text;

            // A new ExchangeRate is built from the two parts on each call; SetControlValue splits
            // one back into Base and Rate.
            if (control is ExchangeRateControl exchangeRateControl)
                return new ExchangeRate(exchangeRateControl.Base, exchangeRateControl.Rate);

            if (control is MemoEditControl memoEditControl)
                return memoEditControl.Text;

            // Returns the text "1" or "0", not a bool. Calling .Value on an IsChecked of null
            // throws InvalidOperationException.
            if (control is RadioButtonExt radioButtonExt)
                return radioButtonExt.IsChecked.Value ? "1" : "0";

            if (control is SpinEditExt spinEditExt)
                return spinEditExt.EditValue;

            if (control is ComboBoxExt comboBoxExt)
                return comboBoxExt.SelectedIndex;

            if (control is MonthYearControl monthYearControl)
            {
                // EditValue is unboxed straight to DateTime?, so an EditValue of any other type
                // throws InvalidCastException.
                var value = (DateTime?)monthYearControl.EditValue;
                if (value.HasValue)
                {
                    // A set date comes back as text produced by FormatYYYYMMDD and an empty
                    // control as "", so the caller always gets a string.
                    return value.Value.FormatYYYYMMDD();
                }
                return "";
            }

            if (control is ImageEdit imageEdit)
                return (byte[])imageEdit.EditValue;
            if (control is PasswordBoxEditExt passwordBoxEditExt)
                return passwordBoxEditExt.Text;

            // The control itself is returned rather than a value, so callers must handle a
            // DocumentGridControl result separately.
            if (control is DocumentGridControl documentGridControl)
                return documentGridControl;

            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes a value into the control, converting it by the control's type. Unlisted types,
        /// including PasswordBoxEditExt and DocumentGridControl, are skipped without error.
        /// Text-like editors go through Convert.ToString, which turns null into an empty string and
        /// so clears them. A DateEditControl needs a boxed DateOnly or null, so a DateTime throws
        /// InvalidCastException. A CheckEditExt that is not three-state needs a non-null bool. A
        /// RadioButtonExt goes through Convert.ToBoolean, which takes "True" or "False" as text,
        /// not "1" or "0".
        /// </summary>
        public static void SetControlValue(Control control, object value)
        {
            if (control is TextEditExt textEditExt)
            {
                // No decimal branch is needed here, because Convert.ToString formats a decimal
                // with the current culture, which the decimal parse in GetControlValue also uses.
                textEditExt.Text = Convert.ToString(value);
            }

            else if (control is ButtonEditExt buttonEdit)
                buttonEdit.Text = Convert.ToString(value);

            else if (control is DropDownControl dropDownControl)
                dropDownControl.Code = Convert.ToString(value);

            else if (control is DateEditControl dateEditControl)
                dateEditControl.EditValue = (DateOnly?)value;

            else if (control is TimeEditControl timeEditControl)
                timeEditControl.EditValue = timeEditControl.TimeSpanToString((TimeSpan)value);

            else if (control is PopupCalcEditExt popupCalcEditExt)
            {
                if (popupCalcEditExt.EditValueType == typeof(int))
                {
                    // When null input is allowed, the value is unboxed to int? and must be a boxed
                    // int or null; a boxed short or long throws InvalidCastException. Otherwise
                    // Convert.ToInt32 turns null into 0 and converts other numeric types or
                    // numeric text.
                    popupCalcEditExt.EditValue = popupCalcEditExt.AllowNullInput ? (int?)value : Convert.ToInt32(value);
                }
                else if (popupCalcEditExt.EditValueType == typeof(short))
                {
                    // Same rule for short editors: the unboxing branch accepts only a boxed short
                    // or null, and the conversion branch maps null to 0.
                    popupCalcEditExt.EditValue = popupCalcEditExt.AllowNullInput ? (short?)value : Convert.ToInt16(value);
                }
                else
                {
                    // Any other EditValueType, byte included, gets a decimal; Convert.ToDecimal
                    // turns null into 0, so a cleared value shows as zero here.
                    popupCalcEditExt.EditValue = Convert.ToDecimal(value);
                }
            }

            else if (control is CheckEditExt checkEditExt)
                checkEditExt.IsChecked = checkEditExt.IsThreeState ? (bool?)value : (bool)value;

            else if (control is MultiSelectDropDownControl multiSelect)
                multiSelect.SelectedString = Convert.ToString(value);

            else if (control is DropDownCommentControl dropDownCommentControl)
                dropDownCommentControl.Text = Convert.ToString(value);

            else if (control is ComboBoxEditExt comboBoxEditExt)
                comboBoxEditExt.Text = Convert.ToString(value);

            else if (control is ExchangeRateControl exchangeRateControl)
            {
                // A null value leaves the current Base and Rate unchanged instead of clearing
                // them.
                if (value != null)
                {
                    // A non-null value must be an ExchangeRate, or the cast throws
                    // InvalidCastException.
                    var exchangeRate = (ExchangeRate)value;
                    exchangeRateControl.Rate = exchangeRate.Rate;
                    exchangeRateControl.Base = exchangeRate.Base;
                }
            }
            else if (control is MemoEditControl memoEditControl)
                memoEditControl.EditValue = Convert.ToString(value);

            else if (control is RadioButtonExt radioButtonExt)
                radioButtonExt.IsChecked = Convert.ToBoolean(value);

            else if (control is SpinEditExt spinEditExt)
            {
                // Only byte and decimal editors are written; a SpinEditExt with any other
                // EditValueType keeps its current value.
                if (spinEditExt.EditValueType == typeof(byte))
                {
                    // The value passes through text, so anything that does not parse as a byte is
                    // ignored. For example, 300 or "abc" leaves the editor unchanged, while 12 or
                    // "12" sets 12.
                    if (byte.TryParse(Convert.ToString(value), out byte byteResult))
                        spinEditExt.EditValue = byteResult;
                }
                else if (spinEditExt.EditValueType == typeof(decimal))
                {
                    // Parsing uses the current culture, so decimal text must use the local decimal
                    // separator. Text that fails to parse leaves the editor as it was.
                    if (decimal.TryParse(Convert.ToString(value), out decimal decimalResult))
                        spinEditExt.EditValue = decimalResult;
                }
            }
            else if (control is ComboBoxExt comboBoxExt)
            {
                int index;
                // Numeric text or an int selects that index, for example "2" selects the third
                // item. Anything unparsable, null included, leaves the selection unchanged.
                if (int.TryParse(Convert.ToString(value), out index))
                    comboBoxExt.SelectedIndex = index;
            }
            else if (control is MonthYearControl monthYearControl)
            {
                // Null, empty or whitespace clears the control. Any other value must be a boxed
                // DateTime, so a non-empty string such as the text GetControlValue returns throws
                // InvalidCastException.
                if (string.IsNullOrWhiteSpace(Convert.ToString(value)))
                    monthYearControl.EditValue = null;
                else
                    monthYearControl.EditValue = (DateTime?)value;
            }
            else if (control is ImageEdit imageEdit)
                imageEdit.EditValue = (byte[])value;
        }

        /// <summary>
        /// Turns IsRequired on for editors that have it. CheckEditExt, RadioButtonExt, ComboBoxExt
        /// and ImageEdit match but do nothing, and unlisted types fall through. Nothing here sets
        /// IsRequired back to false.
        /// </summary>
        public static void SetControlRequired(Control control)
        {
            if (control is TextEditExt textEditExt)
                textEditExt.IsRequired = true;

            else if (control is ButtonEditExt buttonEdit)
                buttonEdit.IsRequired = true;

            else if (control is DropDownControl dropDownControl)
                dropDownControl.IsRequired = true;

            else if (control is DateEditControl dateEditControl)
                dateEditControl.IsRequired = true;

            else if (control is TimeEditControl timeEditControl)
                timeEditControl.IsRequired = true;

            else if (control is PopupCalcEditExt popupCalcEditExt)
                popupCalcEditExt.IsRequired = true;

            else if (control is CheckEditExt checkEditExt)
            {

            }
            else if (control is MultiSelectDropDownControl multiSelect)
                multiSelect.IsRequired = true;

            else if (control is DropDownCommentControl dropDownCommentControl)
                dropDownCommentControl.IsRequired = true;

            else if (control is ComboBoxEditExt comboBoxEditExt)
                comboBoxEditExt.IsRequired = true;

            else if (control is ExchangeRateControl exchangeRateControl)
                exchangeRateControl.IsRequired = true;

            else if (control is MemoEditControl memoEditControl)
                memoEditControl.IsRequired = true;

            else if (control is RadioButtonExt radioButtonExt)
            {

            }
            else if (control is SpinEditExt spinEditExt)
                spinEditExt.IsRequired = true;

            else if (control is ComboBoxExt comboBoxExt)
            {

            }
            else if (control is MonthYearControl monthYearControl)
                monthYearControl.IsRequired = true;

            else if (control is ImageEdit imageEdit)
            {

            }
        }

        /// <summary>
        /// A control counts as read-only when IsReadOnly is set or it is disabled. WPF also reports
        /// IsEnabled as false when a parent is disabled, so a disabled container makes its fields
        /// read-only here too. RadioButtonExt and SimpleButton are judged only by IsEnabled.
        /// </summary>
        public static bool IsControlReadonly(Control control)
        {
            if (control is TextEditExt textEditExt)
                return textEditExt.IsReadOnly || !textEditExt.IsEnabled;

            else if (control is ButtonEditExt buttonEdit)
                return buttonEdit.IsReadOnly || !buttonEdit.IsEnabled;

            else if (control is DropDownControl dropDownControl)
                return dropDownControl.IsReadOnly || !dropDownControl.IsEnabled;

            else if (control is DateEditControl dateEditControl)
                return dateEditControl.IsReadOnly || !dateEditControl.IsEnabled;

            else if (control is TimeEditControl timeEditControl)
                return timeEditControl.IsReadOnly || !timeEditControl.IsEnabled;

            else if (control is PopupCalcEditExt popupCalcEditExt)
                return popupCalcEditExt.IsReadOnly || !popupCalcEditExt.IsEnabled;

            else if (control is CheckEditExt checkEditExt)
                return checkEditExt.IsReadOnly || !checkEditExt.IsEnabled;

            else if (control is MultiSelectDropDownControl multiSelect)
                return multiSelect.IsReadOnly || !multiSelect.IsEnabled;

            else if (control is DropDownCommentControl dropDownCommentControl)
                return dropDownCommentControl.IsReadOnly || !dropDownCommentControl.IsEnabled;

            else if (control is ComboBoxEditExt comboBoxEditExt)
                return comboBoxEditExt.IsReadOnly || !comboBoxEditExt.IsEnabled;

            else if (control is ExchangeRateControl exchangeRateControl)
                return exchangeRateControl.IsReadOnly || !exchangeRateControl.IsEnabled;

            else if (control is MemoEditControl memoEditControl)
                return memoEditControl.IsReadOnly || !memoEditControl.IsEnabled;

            else if (control is RadioButtonExt radioButtonExt)
                return !radioButtonExt.IsEnabled;

            else if (control is SpinEditExt spinEditExt)
                return spinEditExt.IsReadOnly || !spinEditExt.IsEnabled;

            else if (control is ComboBoxExt comboBoxExt)
                return comboBoxExt.IsReadOnly || !comboBoxExt.IsEnabled;

            else if (control is MonthYearControl monthYearControl)
                return monthYearControl.IsReadOnly || !monthYearControl.IsEnabled;

            else if (control is ImageEdit imageEdit)
                return imageEdit.IsReadOnly || !imageEdit.IsEnabled;
            else if (control is PasswordBoxEditExt passwordBoxEditExt)
                return passwordBoxEditExt.IsReadOnly || !passwordBoxEditExt.IsEnabled;

            else if (control is DocumentGridControl documentGridControl)
            {
                // Checked after the editor types; a grid is read-only under the same rule of
                // read-only or disabled.
                return documentGridControl.IsReadOnly || !documentGridControl.IsEnabled;
            }

            else if (control is SimpleButton button)
            {
                // A button has no read-only state, so only IsEnabled counts.
                return !button.IsEnabled;
            }
            // Any unlisted control type is reported as editable.
            return false;
        }

        /// <summary>
        /// Does nothing for null. Composite controls get focus on their inner editor (InnerCodeEdit
        /// or InnerRateControl), so typed keys go to the text part. When selectAll is true, the
        /// current text is selected so that typing replaces it. CheckEditExt is only focused, and
        /// unlisted types fall back to Control.Focus.
        /// </summary>
        public static void SetFocus(this Control focusableControl, bool selectAll = true)
        {           
            if (focusableControl != null)
            {
                // WPF does not move focus to an element that is not visible, so the parent tab
                // must be selected before any Focus call below.
                FocusingParentTab(focusableControl);

                if (focusableControl is DropDownControl dropDownControl)
                {
                    dropDownControl.InnerCodeEdit.Focus();
                    if (selectAll)
                    {
                        dropDownControl.InnerCodeEdit.SelectAll();
                    }
                }
                else if (focusableControl is DateEditControl dateEdit)
                {
                    dateEdit.Focus();
                    if (selectAll)
                    {
                        dateEdit.SelectAll();
                    }
                }
                else if (focusableControl is PopupCalcEditExt popupCalc)
                {
                    popupCalc.Focus();
                    if (selectAll)
                    {
                        popupCalc.SelectAll();
                    }
                }
                else if (focusableControl is CheckEditExt checkEdit)
                {
                    checkEdit.Focus();
                }
                else if (focusableControl is MultiSelectDropDownControl multiSelectDropDown)
                {
                    multiSelectDropDown.InnerCodeEdit.Focus();
                    if (selectAll)
                    {
                        multiSelectDropDown.InnerCodeEdit.SelectAll();
                    }
                }
                else if (focusableControl is DropDownCommentControl dropDownCommentControl)
                {
                    dropDownCommentControl.InnerCodeEdit.Focus();
                    if (selectAll)
                    {
                        dropDownCommentControl.InnerCodeEdit.SelectAll();
                    }
                }
                else if (focusableControl is ComboBoxEditExt comboBoxEdit)
                {
                    comboBoxEdit.Focus();
                    if (selectAll)
                    {
                        comboBoxEdit.SelectAll();
                    }
                }
                else if (focusableControl is ExchangeRateControl exchangeRateControl)
                {
                    exchangeRateControl.InnerRateControl.Focus();
                    if (selectAll)
                    {
                        exchangeRateControl.InnerRateControl.SelectAll();
                    }
                }
                else if (focusableControl is ButtonEditExt buttonEditExt)
                {
                    // ButtonEditExt is tested after the dropdown and exchange-rate types and
                    // before TextEditExt, so if one type derives from another, the first branch in
                    // this order handles it.
                    buttonEditExt.Focus();
                    if (selectAll)
                    {
                        buttonEditExt.SelectAll();
                    }
                }
                else if (focusableControl is TimeEditControl timeEditControl)
                {
                    timeEditControl.Focus();
                    if (selectAll)
                    {
                        timeEditControl.SelectAll();
                    }
                }
                else if (focusableControl is MemoEditControl memoEditControl)
                {
                    memoEditControl.Focus();
                    if (selectAll)
                    {
                        memoEditControl.SelectAll();
                    }
                }
                else if (focusableControl is TextEditExt textEditExt)
                {
                    textEditExt.Focus();
                    if (selectAll)
                    {
                        textEditExt.SelectAll();
                    }
                }
                else
                {
                    focusableControl.Focus();
                }
            }
        }

        /// <summary>
        /// Does nothing for a control that is already visible. Otherwise it walks the logical tree
        /// up to the root and selects the tab item it finds, so that the control can become
        /// visible.
        /// </summary>
        public static void FocusingParentTab(Control focusableControl)
        {
            if (!focusableControl.IsVisible)
            {
                var parent = LogicalTreeHelper.GetParent(focusableControl);
                DXTabItem dxTabItem = null;
                // The loop does not stop at the first match; each DXTabItem found overwrites the
                // last, so the outermost one on the path is kept. Inner tab items in nested tabs
                // are not selected.
                while (parent != null)
                {
                    if (parent is DXTabItem)
                    {
                        dxTabItem = parent as DXTabItem;
                    }
                    parent = LogicalTreeHelper.GetParent(parent);
                }
                if (dxTabItem != null)
                {
                    // Selecting the item in its owning tab control brings its content, and the
                    // control inside it, into view.
                    dxTabItem.Owner.SelectedContainer = dxTabItem;
                }              
            }
        }

        /// <summary>
        /// Validates one control, focuses it on failure and either returns false or, with
        /// showValidationError, throws ASException. The message is built from
        /// Resources.InvaildFieldValue with the layout item's label (or "" when there is none) and
        /// the current text. With validateWithoutRequired, DoValidateWithoutRequired is called
        /// instead of DoValidate, except for CheckEditExt, PasswordBoxEditExt, SpinEditExt and
        /// MonthYearControl, which always call DoValidate.
        /// </summary>
        public static bool DoValidateAndSetFocus(Control control, out string gridErrorMgs, bool validateWithoutRequired = false, bool showValidationError = false)
        {
            // An out parameter must be assigned on every path. It stays null for every control
            // except DocumentGridControl.
            gridErrorMgs = null;

            if (control is DropDownControl dropDownControl)
            {
                // Only this branch runs for a DropDownControl, because the first matching type
                // test wins; the same holds for each branch below.
                var valid = (validateWithoutRequired ? dropDownControl.DoValidateWithoutRequired() : dropDownControl.DoValidate());
                if (!valid)
                {
                    SetFocus(dropDownControl);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, dropDownControl.GetLayoutItem(null, true)?.Label.ToString() ?? "", dropDownControl.Code));

                    return false;
                }
            }
            else if (control is DateEditControl dateEditControl)
            {
                var valid = validateWithoutRequired ? dateEditControl.DoValidateWithoutRequired() : dateEditControl.DoValidate();
                if (!valid)
                {
                    SetFocus(dateEditControl);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, dateEditControl.GetLayoutItem(null, true)?.Label.ToString() ?? "", dateEditControl?.EditText ?? ""));
                    return false;
                }
            }
            else if (control is TimeEditControl timeEditControl)
            {
                var valid = validateWithoutRequired ? timeEditControl.DoValidateWithoutRequired() : timeEditControl.DoValidate();
                if (!valid)
                {
                    SetFocus(timeEditControl);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, timeEditControl.GetLayoutItem(null, true)?.Label.ToString() ?? "", timeEditControl.EditText ?? ""));
                    return false;
                }
            }
            else if (control is PopupCalcEditExt popupCalcEditExt)
            {
                var valid = validateWithoutRequired ? popupCalcEditExt.DoValidateWithoutRequired() : popupCalcEditExt.DoValidate();
                if (!valid)
                {
                    SetFocus(popupCalcEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, popupCalcEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", popupCalcEditExt.EditText));
                    return false;
                }
            }
            else if (control is CheckEditExt checkEditExt)
            {
                var valid = checkEditExt.DoValidate();
                if (!valid)
                {
                    SetFocus(checkEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, checkEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", checkEditExt.EditValue?.ToString() ?? ""));
                    return false;
                }
            }
            else if (control is MultiSelectDropDownControl multiSelectDropDownControl)
            {
                var valid = validateWithoutRequired ? multiSelectDropDownControl.DoValidateWithoutRequired() : multiSelectDropDownControl.DoValidate();
                if (!valid)
                {
                    SetFocus(multiSelectDropDownControl);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, control.GetLayoutItem(null, true)?.Label.ToString() ?? "", multiSelectDropDownControl.CodeEdit?.EditText ?? ""));
                    return false;
                }
            }
            else if (control is PasswordBoxEditExt passwordBoxEditExt)
            {
                var valid = passwordBoxEditExt.DoValidate();
                if (!valid)
                {
                    SetFocus(passwordBoxEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, passwordBoxEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", passwordBoxEditExt?.EditText ?? ""));
                    return false;
                }
            }
            else if (control is DropDownCommentControl dropDownComment)
            {
                var valid = validateWithoutRequired ? dropDownComment.DoValidateWithoutRequired() : dropDownComment.DoValidate();
                if (!valid)
                {
                    SetFocus(dropDownComment);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, dropDownComment.GetLayoutItem(null, true)?.Label.ToString() ?? "", dropDownComment.CodeEdit?.EditText ?? ""));
                    return false;
                }
            }
            else if (control is ComboBoxEditExt checkBoxEditExt)
            {
                var valid = validateWithoutRequired ? checkBoxEditExt.DoValidateWithoutRequired() : checkBoxEditExt.DoValidate();
                if (!valid)
                {
                    SetFocus(checkBoxEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, checkBoxEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", checkBoxEditExt.EditText ?? ""));
                    return false;
                }
            }
            else if (control is ExchangeRateControl exchangeRate)
            {
                // An invalid ExchangeRateControl is focused and returns false but never throws,
                // even when showValidationError is true.
                var valid = validateWithoutRequired ? exchangeRate.DoValidateWithoutRequired() : exchangeRate.DoValidate();
                if (!valid)
                {
                    SetFocus(exchangeRate);
                    return false;
                }
            }
            else if (control is ButtonEditExt buttonEditExt)
            {
                // Same choice between the two validations as the other branches, written as an
                // if/else.
                bool valid = false;
                if (validateWithoutRequired)
                {
                    valid = buttonEditExt.DoValidateWithoutRequired();
                }
                else
                {
                    valid = buttonEditExt.DoValidate();
                }

                if (!valid)
                {
                    SetFocus(buttonEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, buttonEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", buttonEditExt.EditText ?? ""));

                    return false;
                }
            }
            else if (control is TextEditExt textEditExt)
            {
                
                var valid = validateWithoutRequired ? textEditExt.DoValidateWithoutRequired() : textEditExt.DoValidate();
                if (!valid)
                {
                    SetFocus(textEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, textEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", textEditExt.EditText ?? ""));

                    return false;
                }
            }
            else if (control is SpinEditExt spinEditExt)
            {
                var valid = spinEditExt.DoValidate();
                if (!valid)
                {
                    SetFocus(spinEditExt);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, spinEditExt.GetLayoutItem(null, true)?.Label.ToString() ?? "", spinEditExt.EditText ?? ""));
                    return false;
                }
            }
            else if (control is MemoEditControl memoEditControl)
            {
                var valid = validateWithoutRequired ? memoEditControl.DoValidateWithoutRequired() : memoEditControl.DoValidate();
                if (!valid)
                {
                    SetFocus(memoEditControl);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, memoEditControl.GetLayoutItem(null, true)?.Label.ToString() ?? "", memoEditControl?.EditText ?? ""));

                    return false;
                }
            }            
            else if (control is MonthYearControl monthYearControl)
            {
                var valid = monthYearControl.DoValidate();
                if (!valid)
                {
                    SetFocus(monthYearControl);
                    if (showValidationError)
                        throw new ASException(string.Format(Resources.InvaildFieldValue, monthYearControl.GetLayoutItem(null, true)?.Label.ToString() ?? "", monthYearControl.EditText ?? ""));
                    return false;
                }
            }
            else if (control is DocumentGridControl documentGridControl)
            {
                // Committing first writes any cell still being edited into the items source, so
                // the count and row checks below see it.
                documentGridControl.View.CommitEditing();
                // An ItemsSource that is not an ICollection, or is null, counts as 0 rows, so a
                // required grid bound to one is reported as empty.
                int count = documentGridControl.ItemsSource is ICollection collection ? collection.Count : 0;
                // The empty-list check is skipped when validateWithoutRequired is true. For
                // example, a required grid with 0 rows fails here under a normal validation but
                // passes this check under the other mode.
                if (!validateWithoutRequired && documentGridControl.IsRequired && count == 0)
                {
                    SetFocus(documentGridControl);
                    // The message names the grid by its Caption, falling back to its ToolTip when
                    // the caption is blank, and is stored in gridErrorMgs even when no exception
                    // is thrown, so the caller can show it.
                    gridErrorMgs = string.Format(Resources.NamedListIsEpmty, !string.IsNullOrWhiteSpace(documentGridControl.Caption) ? documentGridControl.Caption : documentGridControl.ToolTip);

                    if (showValidationError)
                        throw new ASException(gridErrorMgs);
                    return false;
                }

                // Row and cell checks run even when the grid is not required, with
                // validateWithoutRequired passed through; the first error text is returned through
                // error.
                if (documentGridControl.CalculateHasValidationError(out string error, validateWithoutRequired, false))
                {
                    SetFocus(documentGridControl);
                    gridErrorMgs = error;

                    if (showValidationError)
                        throw new ASException(gridErrorMgs);
                    return false;
                }
            }
            else if (control is SpecialDateButton || control is Button || control is ImageEdit || control is Label || control is RadioButtonExt)
            {
                
            }
            else
            {
                // The single string argument of this constructor is its parameter name. Any
                // control not matched above, and not one of the skipped types, ends here.
                throw new ArgumentOutOfRangeException("Not supported type of control");
            }
            // Reached when validation passed, or for buttons, labels, image editors and radio
            // buttons, which are not validated.
            return true;
        }
    }
}
