/*
 * A DevExpress TextEdit that takes a time of day as "HH:mm", or "HH:mm:ss" when the long mask is
 * active, through a regex mask whose unfilled positions hold spaces. The Validate handler turns
 * the edited value into text and treats the all-blank pattern or whitespace as empty, which is an
 * error only when IsRequired and _considerRequired are both set. Other text is parsed by
 * StringToTimeSpan, which clamps each part to its range, and the normalised form is written back.
 * Spin and Ctrl+Left/Right pick the hour, minute or second segment from the caret position, and
 * ShiftTime steps that segment within its range. Programmatic EditValue writes are wrapped in
 * _suppressValidation so the Validate run they trigger changes nothing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;

namespace QuataVik.SME.Core.UI.Controls
{
    public class TimeEditControl : TextEdit
    {
        #region Поля

        /// <summary>
        /// Both notifiers call IsRequiredChanged, because the background depends on IsRequired and
        /// IsReadOnly together.
        /// </summary>
        private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
        private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
        /// <summary>
        /// When false, an empty value passes even if IsRequired is set; only
        /// DoValidateWithoutRequired clears it, and only for the length of its DoValidate call.
        /// </summary>
        private bool _considerRequired;

        /// <summary>
        /// Признак того, что свойство EditValue изменено, чтобы изменения не вызывали действий по вычислению значений
        /// </summary>
        private bool _suppressValidation;

        #endregion Поля

        #region Константы

        /// <summary>
        /// This is the text the mask shows when every position holds the space placeholder; it
        /// stands for "no time", not for midnight.
        /// </summary>
        public const string ShortEmptyValue = "  :  ";
        private const string _longEmptyValue = "  :  :  ";
        /// <summary>
        /// Each position accepts a digit or a space, so partly filled text such as "9 :5 " gets
        /// past the mask, and StringToTimeSpan has to cope with it.
        /// </summary>
        private const string _shortTimeMask = @"[0123456789 ]{2}:[0123456789 ]{2}";
        private const string _longTimeMask = @"[0123456789 ]{2}:[0123456789 ]{2}:[0123456789 ]{2}";

        #endregion Константы

        /// <summary>
        /// When set, a read-only editor skips all checks in TextEditExt_Validate.
        /// </summary>
        internal bool SkipValidationIfReadOnly { set; get; }

        public TimeEditControl()
        {
            IsRequired = false;
            Focusable = true;
            AllowNullInput = true;
            _considerRequired = true;
            InvalidValueBehavior = InvalidValueBehavior.WaitForValidValue;
            MaskUseAsDisplayFormat = true;
            CausesValidation = true;
            ValidateOnTextInput = false;
            ValidateOnEnterKeyPressed = true;

            MaskAutoComplete = AutoCompleteType.Strong;
            MaskType = MaskType.RegEx;
            Mask = _shortTimeMask;
            AllowSpinOnMouseWheel = false;
            MaskIgnoreBlank = false;
            MaskPlaceHolder = ' ';
            MaskUseAsDisplayFormat = true;
            // With the base ShowSeconds this always yields ShortEmptyValue, because Mask was just
            // set to the short mask; a derived override of ShowSeconds can make it pick the long
            // pattern.
            EditValue = ShowSeconds ? _longEmptyValue : ShortEmptyValue;

            // The notifiers are created after the initial property values are assigned.
            _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
            _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
            _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, BaseEdit.IsReadOnlyProperty);
            _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
            KeyDown += new SafeEventHandler<KeyEventArgs>(TextEditExt_KeyDown).Handler;
            Validate += new SafeEventHandler<ValidationEventArgs>(TextEditExt_Validate).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(PreviewKeyDownHandler).Handler;
            Spin += new SafeEventHandler<SpinEventArgs>(SpinHandler).Handler;
        }

        #region Зависимые свойства

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.Register("IsRequired", typeof(bool), typeof (TimeEditControl));

        #endregion Зависимые свойства

        #region Событийная часть

        /// <summary>
        /// Reads and writes the visibility of the parent instead of this editor, so Parent must be
        /// a Control; any other parent or a null parent throws.
        /// </summary>
        public Visibility ControlVisibility
        {
            get => ((Control)Parent).Visibility;
            set => ((Control)Parent).Visibility = value;
        }

        public virtual bool ShowSeconds
        {
            get => Mask == _longTimeMask;
            // EditValue is saved before the mask swap and then assigned again, so the value
            // entered before the switch is put back under the new mask.
            set
            {
                var t = EditValue;
                Mask = value ? _longTimeMask : _shortTimeMask;
                EditValue = t;
            }
        }

        private void IsRequiredChanged(object sender, EventArgs e)
        {
            // A required, editable field gets RequiredBrush; otherwise the local Background is
            // reset so the default or styled value applies again. Foreground is handled the same
            // way with ReadOnlyBrush.
            if (IsRequired && !IsReadOnly)
                Background = Settings.RequiredBrush;
            else
                DependencyPropertyDescriptor.FromProperty(Control.BackgroundProperty, typeof (TimeEditControl))
                    .ResetValue(this);

            if (IsReadOnly)
                Foreground = Settings.ReadOnlyBrush;
            else
                DependencyPropertyDescriptor.FromProperty(Control.ForegroundProperty, typeof (TimeEditControl))
                    .ResetValue(this);
        }

        private void TextEditExt_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control; the constructor enables
            // ValidateOnEnterKeyPressed, so validation also runs on that key.
            if (e.Key == Key.Return)
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        private void TextEditExt_Validate(object sender, ValidationEventArgs e)
        {
            if (SkipValidationIfReadOnly && IsReadOnly)
                return;

            bool isEmptyString;
            string value;
            // A null value counts as empty, and the blank pattern is written into EditValue before
            // the suppression check below.
            if (e.Value == null)
            {
                isEmptyString = true;
                value = ShowSeconds
                    ? _longEmptyValue
                    : ShortEmptyValue;
                EditValue = value;
            }
            else
            {
                // A TimeSpan is formatted for the current mode, so 08:05:00 gives "08:05" with the
                // short mask; any other value falls back to ToString.
                if (e.Value is TimeSpan timeSpan)
                    value = TimeSpanToString(timeSpan);
                else
                    value =
                        ((object) e.Value)
                        .ToString();

                if (ShowSeconds)
                    isEmptyString = value == _longEmptyValue;
                else
                    isEmptyString = value == ShortEmptyValue;

                if (string.IsNullOrWhiteSpace(value))
                    isEmptyString = true;
            }

            // When a programmatic write made by ShiftTime or by this handler triggers validation,
            // it returns here without setting IsValid or ErrorContent.
            if (_suppressValidation) return;

            if (isEmptyString)
            {
                if (IsRequired && _considerRequired)
                {
                    e.IsValid = false;
                    e.ErrorContent = Common.Resources.FieldIsEmptyWithoutName;
                }

                // Whitespace-only text such as "" is replaced by the blank pattern, so the mask
                // always has its full layout.
                if (string.IsNullOrWhiteSpace(value))
                {
                    EditValue = ShowSeconds
                        ? _longEmptyValue
                        : ShortEmptyValue;
                } else if (Convert.ToString(EditValue) != value)
                {
                    // Оси case тут происходит обнуление значения после нарушения нарушения формата.
                    // Чтобы этого избежать мы запрещаем срабатывания каких бы то ни было последствий по присвоению значения
                    // в EditValue. Делается это путем установки _suppressValidation в true с последующим
                    // возвращением в false
                    _suppressValidation = true;
                    EditValue = value;
                    _suppressValidation = false;
                }

                // An empty value never goes on to parsing; at most it fails the required check.
                return;
            }

            // Text that fails to parse is rejected; for example "  :30" fails, because blank
            // hours, unlike blank minutes or seconds, are not read as zero.
            if (!IsAcceptable(value))
            {
                e.IsValid = false;
                e.ErrorContent = Common.Resources.InvalidTime;
                return;
            }

            // Round-tripping normalises the text: "25:7 " becomes hour 23 and minute 7, giving
            // "23:07", which replaces the edited text. This write is not suppressed.
            var str = TimeSpanToString(StringToTimeSpan(value));
            if (str != value)
                EditValue = str;
        }

        /// <summary>
        /// Any exception from parsing counts as unacceptable, whether it is a format error on the
        /// hour digits or a too-short string in Substring.
        /// </summary>
        private bool IsAcceptable(string value)
        {
            try
            {
                StringToTimeSpan(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The text is read at fixed positions: hours at 0–1, minutes at 3–4 and seconds at 6–7.
        /// The blank pattern of the current mode and whitespace give null.
        /// </summary>
        private TimeSpan? StringToTimeSpan(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;

            if (ShowSeconds)
            {
                if (value == _longEmptyValue)
                    return null;
            }
            else
            {
                if (value == ShortEmptyValue)
                    return null;
            }

            // Convert.ToInt32 tolerates a leading or trailing space ("9 " gives 9) but throws on
            // two spaces, which is how blank hours are rejected.
            int hour = Convert.ToInt32(value.Left(2));
            if (hour < 0)
                hour = 0;
            if (hour > 23)
                hour = 23;
            
            // Unlike hours, blank minutes read as 0, so "12:  " parses as 12:00.
            string intval = value.Substring(3, 2);
            int  min = 0;
            if (string.IsNullOrWhiteSpace(intval))
                min = 0;
            else
                min = Convert.ToInt32(intval);
            if (min < 0)
                min = 0;
            if (min > 59)
                min = 59;

            int sec;
            if (ShowSeconds)
            {
                intval = value.Substring(6, 2);
                if (string.IsNullOrWhiteSpace(intval))
                    sec = 0;
                else
                    sec = Convert.ToInt32(intval);
                if (sec < 0)
                    sec = 0;
                if (sec > 59)
                    sec = 59;
            }
            else
                sec = 0;

            // Example: "9 :5 " in short mode gives hour 9, minute 5 and second 0, which is
            // 09:05:00.
            return new TimeSpan(hour, min, sec);
        }

        /// <summary>
        /// Casts EditValue to string, so a non-string EditValue throws; null or the blank pattern
        /// gives null.
        /// </summary>
        public TimeSpan? TimeSpanValue => StringToTimeSpan((string) EditValue);

        /// <summary>
        /// Only the Hours component is used, so days are dropped: a TimeSpan of 1.02:30 is shown as
        /// "02:30".
        /// </summary>
        public string TimeSpanToString(TimeSpan value)
        {
            return ShowSeconds
                ? value.Hours.ToString("00") + ":" + value.Minutes.ToString("00") + ":" + value.Seconds.ToString("00")
                : value.Hours.ToString("00") + ":" + value.Minutes.ToString("00");
        }

        /// <summary>
        /// Maps a missing time back to the blank pattern of the current mode.
        /// </summary>
        private string TimeSpanToString(TimeSpan? value)
        {
            if (value.HasValue)
                return TimeSpanToString(value.Value);
            else
                return ShowSeconds
                    ? _longEmptyValue
                    : ShortEmptyValue;
        }

        /// <summary>
        /// Выполнить проверку элемента управления без учета признака IsRequired
        /// </summary>
        /// <returns>
        /// Результат проверки
        /// </returns>
        public bool DoValidateWithoutRequired()
        {
            // The finally block restores _considerRequired even if DoValidate throws, so required
            // checks resume for later validations.
            bool isValid = false;
            try
            {
                _considerRequired = false;
                isValid = DoValidate();
            }
            finally
            {
                _considerRequired = true;
            }
            return isValid;
        }
        
        private void SpinHandler(object sender, SpinEventArgs e)
        {
            // Caret 0–2 selects hours, 3–5 minutes and anything beyond seconds; after a successful
            // shift the second digit of that segment (1, 4 or 7) is selected.
            var index = CaretIndex;
            
            if (index >= 0 && index <= 2)
            {
                if (ShiftTime(1, e.IsSpinUp))
                {
                    CaretIndex = 1;
                    Select(CaretIndex, 1);
                }
            }
            else if (index >= 3 && index <= 5)
            {
                if (ShiftTime(2, e.IsSpinUp))
                {
                    CaretIndex = 4;
                    Select(CaretIndex, 1);
                }
            }
            else if (index > 5)
            {
                if (ShiftTime(3, e.IsSpinUp))
                {
                    CaretIndex = 7;
                    Select(CaretIndex, 1);
                }
            }

            // The spin is always marked handled, so the base editor never applies its own spin to
            // the text.
            e.Handled = true;
        }
        
        /// <summary>
        /// Сдвигает время
        /// </summary>
        /// <param name="unit">1 - часы, 2 - минуты, 3 - секунды</param>
        /// <param name="increment">true - увеличить, false - уменьшить</param>
        /// <returns>Результат операции</returns>
        private bool ShiftTime(int unit, bool increment)
        {
            // Validating first normalises EditValue and brings HasValidationError up to date
            // before the text is read.
            DoValidate();
            string value = (string) EditValue;
            string shiftedValue = null;

            // Если значение пустое, то делается установка времени в текущее
            if (string.IsNullOrWhiteSpace(value))
                shiftedValue = ShowSeconds
                    ? DateTime.Now.ToString("HH:mm:ss")
                    : DateTime.Now.ToString("HH:mm");
            else if (ShowSeconds && value == _longEmptyValue)
                shiftedValue = DateTime.Now.ToString("HH:mm:ss");
            else if (!ShowSeconds && value == ShortEmptyValue)
                shiftedValue = DateTime.Now.ToString("HH:mm");
            else
            {
                // Text that currently fails validation is not stepped, and false is returned.
                if (HasValidationError)
                    return false;

                if (IsAcceptable(value))
                {
                    if (ShowSeconds)
                    {
                        int h = Convert.ToInt32(value.Left(2));
                        int m = Convert.ToInt32(value.Substring(3, 2));
                        int s = Convert.ToInt32(value.Substring(6, 2));
                        // Steps clamp rather than wrap: 23 plus one hour stays 23, and 00 minus
                        // one minute stays 00.
                        switch (unit)
                        {
                            case 1: // часы
                                if (increment)
                                {
                                    if (h < 23)
                                        h++;
                                }
                                else if (h > 0)
                                    h--;
                                break;
                            case 2: // минуты --------------------
                                if (increment)
                                {
                                    if (m < 59)
                                        m++;
                                }
                                else if (m > 0)
                                    m--;
                                break;
                            case 3: // секунды --------------------
                                if (increment)
                                {
                                    if (s < 59)
                                        s++;
                                }
                                else if (s > 0)
                                    s--;
                                break;
                        }

                        shiftedValue = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
                    }
                    else // не показываем секунды
                    {
                        // In short mode unit 3 matches no case, so the text is rebuilt unchanged.
                        int h = Convert.ToInt32(value.Left(2));
                        int m = Convert.ToInt32(value.Substring(3, 2));
                        switch (unit)
                        {
                            case 1: // часы
                                if (increment)
                                {
                                    if (h < 23)
                                        h++;
                                }
                                else if (h > 0)
                                    h--;
                                break;
                            case 2: // минуты --------------------
                                if (increment)
                                {
                                    if (m < 59)
                                        m++;
                                }
                                else if (m > 0)
                                    m--;
                                break;
                        }

                        shiftedValue = h.ToString("00") + ":" + m.ToString("00");
                    }
                }
            }

            // Null here means the text was neither empty nor acceptable, even though validation
            // reported no error.
            if (shiftedValue == null) return false;
                
            try
            {
                // Suppression keeps the Validate run caused by this write from changing it; if the
                // mask did not take the value, the editor is cleared and the value assigned again.
                _suppressValidation = true;
                EditValue = shiftedValue;
                if (Convert.ToString(EditValue) != shiftedValue)
                {
                    Clear();
                    EditValue = shiftedValue;
                }
            }
            finally
            {
                _suppressValidation = false;
            }

            // Success means the editor now holds exactly the computed text; this cast assumes
            // EditValue is a string.
            return shiftedValue == (string)EditValue;
        }

        private void PreviewKeyDownHandler(object sender, KeyEventArgs e)
        {
            // Ctrl+Left jumps to the start of the current or previous segment: caret 4 goes to 3,
            // and caret 3 goes to 0. Marking the key handled stops the default word jump.
            if (e.Key == Key.Left && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var c = CaretIndex;
                if (c <= 3) CaretIndex = 0;
                else if (c <= 6) CaretIndex = 3;
                else CaretIndex = 6;
                Select(CaretIndex, 1);
                e.Handled = true;
            }
            else if (e.Key == Key.Right && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // Ctrl+Right goes to the start of the next segment: caret 0–2 goes to 3, 3–5 to 6,
                // and anything later to 7.
                var c = CaretIndex;
                if (c <= 2) CaretIndex = 3;
                else if (c <= 5) CaretIndex = 6;
                else CaretIndex = 7;
                Select(CaretIndex, 1);
                e.Handled = true;
            }
        }
        #endregion
    }
}
