/*
 * Provides a masked dd/mm/yy or dd/mm/yyyy date editor whose raw text is held in the base
 * EditValue, while a hiding EditValue property turns that text into a DateOnly? and back.
 * StringToDate is the single parser: IsAcceptable, validation, the popup, spinning and mask
 * switching all reach dates through it, and it fills missing parts, clamps the day and clamps the
 * date to the mode's range. DateEdit_Validate normalises the text and then raises Validate and
 * AfterValidate. While the popup is open, EditValueChanging cancels writes and keeps only the
 * chosen date in _selectedDate, which Enter or a double-click commits. The flags
 * _allowChangeValue, SuppressValidation and _considerRequired are raised around nested writes and
 * validation, then lowered.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.DateNavigator;
using DevExpress.Xpf.Editors.Validation;

namespace QuataVik.SME.Core.UI.Controls;

public class DateEditControl : PopupBaseEdit
{
    /// <summary>
    /// Each position accepts a digit or a space, so partly typed dates such as "05/  /24" still
    /// match the mask and reach the parser.
    /// </summary>
    private const string _shortDateMask = @"[0123456789 ]{2}/[0123456789 ]{2}/[0123456789 ]{2}";
    private const string _longDateMask = @"[0123456789 ]{2}/[0123456789 ]{2}/[0123456789 ]{4}";
    /// <summary>
    /// These equal the masks filled entirely with the space placeholder, and the parser, validation
    /// and formatting all treat them as "no date".
    /// </summary>
    public const string ShortEmptyValue = "  /  /  ";
    public const string LongEmptyValue = "  /  /    ";

    /// <summary>
    /// This range matches the two-digit year pivot, so every short year (00–49 → 20xx, 50–99 →
    /// 19xx) already lies inside it, and clamping only matters for dates from the popup or from
    /// shifting.
    /// </summary>
    private static readonly DateOnly _minShortDate = new DateOnly(1950, 1, 1);
    private static readonly DateOnly _maxShortDate = new DateOnly(2049, 12, 31);

    private static readonly DateOnly _minLongDate = new DateOnly(1900, 1, 1);
    private static readonly DateOnly _maxLongDate = new DateOnly(2079, 6, 6);

    /// <summary>
    /// This is the two-digit year pivot: "49" becomes 2049 and "50" becomes 1950, in both short and
    /// long mode.
    /// </summary>
    private const int _shortFormatBeginYear = 50;
    /// <summary>
    /// Set to false only inside DoValidateWithoutRequired, so that an empty value passes even when
    /// IsRequired is set.
    /// </summary>
    private bool _considerRequired;
    /// <summary>
    /// When true, EditValueChanging lets a write through while the popup is open; it is raised only
    /// around deliberate commits and around resetting empty text.
    /// </summary>
    private bool _allowChangeValue;

    /// <summary>
    /// Identifies the <see cref="IsRequired"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsRequiredProperty =
        DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(DateEditControl));

    public delegate void EditValueChangedEventHandler(object sender,EditValueChangedEventArgs e);
    public event EditValueChangedEventHandler? EditValueChanged;

    public delegate void ValidateEventHandler(object sender, DateEditValidationEventArgs e);
    public event ValidateEventHandler? Validate;
    internal event ValidateEventHandler? AfterValidate;

    /// <summary>
    /// Holds the navigator built from the popup template; it is captured in its Loaded handler and
    /// read by SelectedDatesChanged.
    /// </summary>
    DateNavigator? _popupDateNavigator;

    /// <summary>
    /// While true, DateEdit_Validate returns early for non-empty text and SetEditValue does
    /// nothing, so the control's own writes are not re-checked.
    /// </summary>
    internal bool SuppressValidation { get; set; }
    internal bool SkipValidationIfReadOnly { get; set; }

    #region declarations
    private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
    private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
    private PropertyChangeNotifier? _selectedDatesChangeNotifier;

    private DateOnly _selectedDate;

    #endregion

    public Visibility ControlVisibility
    {
        get { return ((Control)Parent).Visibility; }
        set { ((Control)Parent).Visibility = value; }
    }

    /// <summary>
    /// Determines whether a value is required for the editor.
    /// </summary>
    public bool IsRequired
    {
        get { return (bool)GetValue(IsRequiredProperty); }
        set { SetValue(IsRequiredProperty, value); }
    }

    /// <summary>
    /// The mode is stored only as the Mask string, so assigning Mask directly switches the mode as
    /// well.
    /// </summary>
    public virtual bool UseLongDate
    {
        get { return Mask == _longDateMask; }
        set
        {
            // The date is read with the old mask and written back with the new one; for example
            // "05/03/24" becomes 2024-03-05 and then "05/03/2024".
            DateOnly? oldValue = EditValue;
            Mask = value ? _longDateMask : _shortDateMask;
            EditValue = oldValue;
        }
    }

    /// <summary>
    /// Hides the base string value: the getter returns null for blank or unparseable text, and the
    /// setter formats the date for the current mode, writing the blank mask text for null.
    /// </summary>
    public DateOnly? EditValue
    {
        get
        {
            // The text is parsed twice, first by IsAcceptable to catch exceptions and then for the
            // result.
            string? value = base.EditValue?.ToString();
            if (IsAcceptable(value))
            {
                return StringToDate(value);
            }
            return null ;
        }
        set
        {
            base.EditValue = DateToString(value);
        }
    }

    /// <summary>
    /// Unlike setting EditValue to null, this stores a raw null rather than the blank mask text;
    /// validation treats both as empty.
    /// </summary>
    public void ClearBaseEditValue()
    {
        base.EditValue = null;
    }

    public bool IsCalledFromGrid { get; set; }

    #region eventHandlers

    /// <summary>
    /// While the popup is open, every write that no commit path allowed is cancelled and only
    /// recorded: the parsed date, or today if the text cannot be parsed, becomes the pending
    /// _selectedDate.
    /// </summary>
    private void DateEdit_EditValueChanging(object sender, EditValueChangingEventArgs e)
    {
        if (IsPopupOpen && !_allowChangeValue)
        {
            if (IsAcceptable(e.NewValue.ToString()))
            {
                DateOnly? tmpDate = StringToDate(e.NewValue.ToString());
                _selectedDate = (DateOnly)(tmpDate.HasValue ? tmpDate.GetValueOrDefault() : DateTime.Today.ToDateOnly()); ;
            }
            else
            {
                _selectedDate = DateTime.Today.ToDateOnly();
            }
            // Cancelling keeps the text unchanged while the user browses the calendar;
            // SelectedDatesChanged relies on this to update only the pending date.
            e.IsCancel = true;
            e.Handled = true;
        }
    }

    /// <summary>
    /// Enter moves focus to the next element; because ValidateOnEnterKeyPressed is set in the
    /// constructor, Enter also triggers validation.
    /// </summary>
    private void CodeEdit_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            ((UIElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }

    /// <summary>
    /// A read-only editor never opens its calendar.
    /// </summary>
    private void CodeEdit_PopupOpening(object sender, OpenPopupEventArgs e)
    {
        if (IsReadOnly)
        {
            e.Cancel = true;
        }
    }

    private void DateEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        EditValueChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Empty text gets a required check and is reset to the mode's blank text. Non-empty text is
    /// parsed, and an unparseable value is an error, while a parseable one is rewritten in
    /// canonical form. The external Validate handler may then reject the value, and AfterValidate
    /// receives the outcome.
    /// </summary>
    private void DateEdit_Validate(object sender, ValidationEventArgs e)
    {
        if (SkipValidationIfReadOnly && IsReadOnly)
        {
            return;
        }

        bool emptyValue;
        // The value is usually text, so the cast often gives null and the date is parsed from the
        // string further down.
        DateOnly? currentDate = e.Value as DateOnly?;

        string currentStrDate;
        // A null value counts as empty and is replaced by the blank text of the current mode.
        if (e.Value == null)
        {
            emptyValue = true;
            currentStrDate = UseLongDate ? LongEmptyValue : ShortEmptyValue;
        }
        else
        {
            currentStrDate = e.Value.ToString();

            if (UseLongDate)
            {
                emptyValue = currentStrDate == LongEmptyValue;
            }
            else
            {
                emptyValue = currentStrDate == ShortEmptyValue;
            }
        }

        string validStrDate;

        if (emptyValue)
        {
            // The required error is skipped while DoValidateWithoutRequired runs.
            if (IsRequired && _considerRequired)
            {
                e.IsValid = false;
                e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
            }
            // Allowing the change lets the blank text be written even while the popup is open,
            // where EditValueChanging would otherwise cancel it.
            _allowChangeValue = true;
            SetEditValue(currentStrDate);
            _allowChangeValue = false;
        }
        else
        {
            // This returns during the control's own writes, before the Validate and AfterValidate
            // events are raised.
            if (SuppressValidation)
            {
                return;
            }

            // Text fails when a part makes the parser throw, for example a blank day ("  /03/24")
            // or month 13.
            if (!IsAcceptable(currentStrDate))
            {
                e.IsValid = false;
                e.ErrorContent = QuataVik.SME.Common.Resources.InvalidDate;
            }
            else
            {
                if (currentDate == null)
                {
                    currentDate = StringToDate(currentStrDate);
                }

                // Normalisation: "31/02/24" parses to 2024-02-29, is written back as "29/02/24"
                // and differs from the input, so the text is replaced.
                validStrDate = DateToString(currentDate);
                if (validStrDate != currentStrDate)
                {
                    SetEditValue(validStrDate);
                }
            }
        }

        // Subscribers are asked only when the basic checks passed, but AfterValidate is notified
        // of failures too.
        if (e.IsValid || AfterValidate != null)
        {
            var ev = new DateEditValidationEventArgs(e.RoutedEvent, e.Source, currentDate, e.Culture, e.UpdateSource);
            ev.IsValid = e.IsValid;
            // The handler's verdict and error text replace the base result, so a subscriber can
            // reject a well-formed date.
            if (e.IsValid && Validate != null)
            {
                Validate?.Invoke(this, ev);
                e.IsValid = ev.IsValid;
                e.ErrorContent = ev.ErrorContent;
                e.RoutedEvent = ev.RoutedEvent;
                e.Source = ev.Source;
            }
            // When the value is rejected, the text is still rewritten from the parsed date in
            // canonical form.
            if (!ev.IsValid)
            {
                if (currentDate == null)
                {
                    currentDate = StringToDate(currentStrDate);
                }
                SetEditValue(DateToString(currentDate));
            }
            AfterValidate?.Invoke(this, ev);
        }
    }

    /// <summary>
    /// The flag makes nested calls do nothing and keeps validation from re-checking while the text
    /// is written; finally lowers it even if the assignment throws.
    /// </summary>
    private void SetEditValue(string? value)
    {
        if (SuppressValidation) return;
        try
        {
            SuppressValidation = true;
            base.EditValue = value;
        }
        finally
        {
            SuppressValidation = false;
        }
    }

    /// <summary>
    /// Изменяет дату по заданному смещению, обновляя свойство EditValue.
    /// </summary>
    /// <param name="unit"> 1 – дни
    /// 2 – месяцы
    /// 3 – годы </param>
    /// <param name="increment">true – увеличение даты
    /// false – уменьшение</param>
    private bool ShiftDate(int unit, bool increment)
    {
        // Shifts the day, month or year by one. Blank text becomes today, and text with a
        // validation error is left alone. The result is clamped to the mode's range and written
        // with validation suppressed. The return value tells the spin handler whether the new text
        // actually stuck.
        this.DoValidate();
        string oldValue = base.EditValue.ToString();
        string newValue = null;
        // Spinning an empty editor does not shift anything; it fills in today's date.
        if (string.IsNullOrWhiteSpace(oldValue))
        {
            newValue = DateToString(DateTime.Today.ToDateOnly());
        }
        else if (oldValue == (UseLongDate ? LongEmptyValue : ShortEmptyValue))
        {
            newValue = DateToString(DateTime.Today.ToDateOnly());
        }
        else
        {
            // HasValidationError reflects the DoValidate call above, so invalid text is never
            // shifted.
            if (HasValidationError)
            {
                return false;
            }

            if (IsAcceptable(oldValue))
            {
                DateOnly date = (DateOnly)StringToDate(oldValue);
                // Shifts use DateOnly arithmetic: 31/01/24 plus one month gives 29/02/24, and any
                // other unit value leaves the date unchanged.
                switch (unit)
                {
                    case 1:
                        date = date.AddDays(increment ? 1 : -1);
                        break;
                    case 2:
                        date = date.AddMonths(increment ? 1 : -1);
                        break;
                    case 3:
                        date = date.AddYears(increment ? 1 : -1);
                        break;
                    default:
                        break;
                }

                // At the edge of the range, 31/12/49 plus one day would give 2050 and is clamped
                // back to 31/12/49 in short mode.
                CheckMinMaxDate(ref date);

                newValue = DateToString(date);
            }
        }

        if (newValue == null)
        {
            return false;
        }
        try
        {
            SuppressValidation = true;
            base.EditValue = newValue;

            // If the mask altered the assigned text, the editor is cleared and the text is
            // assigned again from scratch.
            if (Convert.ToString(base.EditValue) != newValue)
            {
                Clear();
                base.EditValue = newValue;
            }
        }
        finally
        {
            SuppressValidation = false;
        }

        // The caller moves the caret only when this is true.
        return (newValue == base.EditValue.ToString());
    }

    /// <summary>
    /// Validity is defined as "StringToDate does not throw", so every parse rule below is also the
    /// acceptance rule.
    /// </summary>
    private bool IsAcceptable(string? value)
    {
        try
        {
            StringToDate(value);
            return true;
        }
        catch (Exception e)
        {
            return false;
        }
    }

    /// <summary>
    /// Blank parts are filled: a blank year or month takes today's value, while a blank day throws.
    /// A day past the month's end is cut to the last day, and the result is clamped to the mode's
    /// range.
    /// </summary>
    private DateOnly? StringToDate(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }
        // Empty mask text maps to null, not to an error.
        if (value == ShortEmptyValue || value == LongEmptyValue)
        {
            return null;
        }

        string year;
        int yearNum;
        // In long mode the four year characters are trimmed, so "  24" is treated like a short
        // year (2024), "1999" is used as is, and "1850" is clamped to 1900-01-01 later.
        if (UseLongDate)
        {
            year = value.Substring(6, 4).Trim();
            if (string.IsNullOrWhiteSpace(year))
            {
                yearNum = DateTime.Today.Year;
            }
            else if (year.Length <= 2)
            {
                yearNum = Convert.ToInt32(year);
                if (yearNum >= _shortFormatBeginYear)
                {
                    yearNum += 1900;
                }
                else
                {
                    yearNum += 2000;
                }
            }
            else
            {
                yearNum = Convert.ToInt32(year);
            }
        }
        else
        {
            // Short mode takes exactly two year characters without trimming.
            year = value.Substring(6, 2);
            if (string.IsNullOrWhiteSpace(year))
            {
                yearNum = DateTime.Today.Year;
            }
            else
            {
                yearNum = Convert.ToInt32(year);
                if (yearNum >= _shortFormatBeginYear)
                {
                    yearNum += 1900;
                }
                else
                {
                    yearNum += 2000;
                }
            }
        }

        string month = value.Substring(3, 2);
        int monthNum;
        if (string.IsNullOrWhiteSpace(month))
        {
            monthNum = DateTime.Today.Month;
        }
        else
        {
            monthNum = Convert.ToInt32(month);
        }

        // The day is never filled in, so blank or non-numeric day text throws, which IsAcceptable
        // reports as invalid.
        int dayNum = Convert.ToInt32(value.Substring(0, 2));

        // The day is clamped only for a real month; for month 13 the DateOnly constructor below
        // throws instead.
        if (monthNum >= 1 && monthNum <= 12)
        {
            int daysInMonth = DateTime.DaysInMonth(yearNum, monthNum);
            if (dayNum > daysInMonth)
            {
                dayNum = daysInMonth;
            }
        }
        DateOnly tmpDate = new DateOnly(yearNum, monthNum, dayNum);

        // Typed dates are clamped the same way as shifted or picked ones, so parsing never yields
        // a date outside the mode's range.
        CheckMinMaxDate(ref tmpDate);

        return tmpDate;
    }

    private string DateToString(DateOnly value)
    {
        if (UseLongDate)
        {
            return value.FormatDDMMYYYY();
        }
        else
        {
            return value.FormatDDMMYY();
        }
    }

    /// <summary>
    /// A null date becomes the blank text of the current mode, the form the parser and validation
    /// treat as empty.
    /// </summary>
    private string DateToString(DateOnly? value)
    {
        if (value != null)
        {
            return DateToString(value.Value);
        }
        else
        {
            if (UseLongDate)
            {
                return LongEmptyValue;
            }
            else
            {
                return ShortEmptyValue;
            }
        }
    }

    /// <summary>
    /// Commits the pending _selectedDate on a plain Enter, with _allowChangeValue raised so
    /// EditValueChanging lets the write through; a plain Escape discards it. Modified keys are left
    /// to the navigator.
    /// </summary>
    private void PopupDateNavigator_KeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Enter)
            {
                _allowChangeValue = true;
                EditValue = _selectedDate;
                ClosePopup();
                _allowChangeValue = false;
                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Escape)
            {
                CancelPopup();
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Runs each time a navigator from the template loads. It wires selection, double-click and key
    /// handling to that instance and focuses the current date. Today is focused and written if the
    /// text is invalid or empty.
    /// </summary>
    private void PopupDateNavigator_Loaded(object sender, RoutedEventArgs e)
    {
        _popupDateNavigator = (DateNavigator)sender;

        // Selection changes are observed through the SelectedDates property rather than a
        // navigator event.
        _selectedDatesChangeNotifier = new PropertyChangeNotifier(_popupDateNavigator, DateNavigator.SelectedDatesProperty);
        _selectedDatesChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(SelectedDatesChanged).Handler;

        _popupDateNavigator.MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(SetDateValue).Handler;
        _popupDateNavigator.KeyDown += new SafeEventHandler<KeyEventArgs>(PopupDateNavigator_KeyDown).Handler;

        // Only a value that passes validation positions the calendar; otherwise the calendar
        // starts on today.
        if (this.DoValidate())
        {
            DateOnly? tmpDate = EditValue;
            if (tmpDate.HasValue)
            {
                _popupDateNavigator.FocusedDate = ((DateOnly)tmpDate).ToDateTime();
                _selectedDate = (DateOnly)tmpDate;
            }
            else
            {
                _popupDateNavigator.FocusedDate = DateTime.Today;
                EditValue = _popupDateNavigator.FocusedDate.ToDateOnly();
            }
        }
        else
        {
            _popupDateNavigator.FocusedDate = DateTime.Today;
            EditValue = _popupDateNavigator.FocusedDate.ToDateOnly();
        }

        _popupDateNavigator.Focus();
    }

    /// <summary>
    /// The popup is a single-selection month calendar without week numbers. Its Loaded handler is
    /// attached through the template factory, so each generated navigator gets wired.
    /// </summary>
    private void SetPopupContent()
    {
        ControlTemplate controlTemplate = new ControlTemplate(typeof(DevExpress.Xpf.Editors.Popups.PopupContentControl));
        controlTemplate.VisualTree = new FrameworkElementFactory(typeof(DateNavigator));

        PopupContentTemplate = controlTemplate;

        PopupContentTemplate.VisualTree.SetValue(DateNavigator.ShowWeekNumbersProperty, false);
        PopupContentTemplate.VisualTree.SetValue(DateNavigator.CalendarViewProperty, DateNavigatorCalendarView.Month);
        PopupContentTemplate.VisualTree.SetValue(DateNavigator.IsMultiSelectProperty, false);

        PopupContentTemplate.VisualTree.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(PopupDateNavigator_Loaded));
    }

    /// <summary>
    /// Each calendar selection writes the clamped focused date; while the popup is open,
    /// EditValueChanging cancels that write and keeps the date as _selectedDate.
    /// </summary>
    void SelectedDatesChanged(object sender, EventArgs e)
    {
        DateOnly tmpDate = _popupDateNavigator.FocusedDate.ToDateOnly();

        CheckMinMaxDate(ref tmpDate);

        EditValue = tmpDate;
    }

    /// <summary>
    /// The date is clamped to the current mode's inclusive range; for example 1940-05-01 becomes
    /// 1950-01-01 in short mode.
    /// </summary>
    private void CheckMinMaxDate(ref DateOnly tmpDate)
    {
        if (!UseLongDate)
        {
            if (tmpDate < _minShortDate)
            {
                tmpDate = _minShortDate;
            }
            else if (tmpDate > _maxShortDate)
            {
                tmpDate = _maxShortDate;
            }
        }
        else
        {
            if (tmpDate < _minLongDate)
            {
                tmpDate = _minLongDate;
            }
            else if (tmpDate > _maxLongDate)
            {
                tmpDate = _maxLongDate;
            }
        }
    }

    /// <summary>
    /// PageDown or Ctrl+Down opens the calendar, and marking the key handled stops the default
    /// action.
    /// </summary>
    private void CodeEdit_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if ((e.Key == Key.PageDown) || ((e.Key == Key.Down) && (Keyboard.Modifiers == ModifierKeys.Control)))
        {
            ShowPopup();
            e.Handled = true;
        }
    }
    #endregion

    /// <summary>
    /// The initial blank text matches the short mask set below, so the editor starts empty and in
    /// short mode.
    /// </summary>
    public DateEditControl()
    {
        ShowSizeGrip = true;
        // Focus may leave an editor holding invalid text; the error comes from DateEdit_Validate
        // instead of blocking navigation.
        InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;

        Focusable = true;
        AllowNullInput = true;
        base.EditValue = ShortEmptyValue;
        CausesValidation = true;
        AllowSpinOnMouseWheel = false;

        MaskAutoComplete = AutoCompleteType.None;
        // A space placeholder with blanks kept in the value yields texts like "  /  /  ", which
        // the empty constants compare against.
        MaskIgnoreBlank = false;
        MaskPlaceHolder = ' ';
        MaskType = MaskType.RegEx;
        Mask = _shortDateMask;
        MaskUseAsDisplayFormat = true;
        ValidateOnEnterKeyPressed = true;
        ValidateOnTextInput = false;

        IsRequired = false;
        IsReadOnly = false;
        // Raised by default so that required checks apply unless DoValidateWithoutRequired lowers
        // it.
        _considerRequired = true;

        // Set editor font size
        FontFamily = Settings.FontFamily;
        FontSize = Settings.GetFontSize();

        // Set from calendar content
        SetPopupContent();

        _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
        _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

        _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
        // Read-only changes use the same handler, because the colouring depends on both IsRequired
        // and IsReadOnly.
        _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

        MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(SelectAllValue).Handler;
        KeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_KeyDown).Handler;
        base.Validate += new SafeEventHandler<ValidationEventArgs>(DateEdit_Validate).Handler;
        PopupOpening += new SafeEventHandler<OpenPopupEventArgs>(CodeEdit_PopupOpening).Handler;
        base.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DateEdit_EditValueChanged).Handler;
        EditValueChanging += new SafeEventHandler<EditValueChangingEventArgs>(DateEdit_EditValueChanging).Handler;
        Spin += new SafeEventHandler<SpinEventArgs>(CodeEdit_Spin).Handler;
        PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_PreviewKeyDown).Handler;
    }

    /// <summary>
    /// The required background applies only to editable required editors; otherwise the base
    /// default is restored. The read-only foreground is skipped when IsCalledFromGrid is set.
    /// </summary>
    private void IsRequiredChanged(object? sender, EventArgs e)
    {
        if (IsRequired && !IsReadOnly)
        {
            Background = Settings.RequiredBrush;
        }
        else
        {
            DependencyPropertyDescriptor
                .FromProperty(BackgroundProperty, typeof(DevExpress.Xpf.Editors.PopupBaseEdit))
                .ResetValue(this);
        }

        if (IsReadOnly && !IsCalledFromGrid)
        {
            Foreground = Settings.ReadOnlyBrush;
        }
        else
        {
            DependencyPropertyDescriptor
                .FromProperty(ForegroundProperty, typeof(DevExpress.Xpf.Editors.PopupBaseEdit))
                .ResetValue(this);
        }
    }

    /// <summary>
    /// Routes every preview key press through the caret-segment navigation below before the base
    /// editor handles it.
    /// </summary>
    protected override void BeforePreviewKeyDown(KeyEventArgs e)
    {
        DateEditControl_PreviewKeyDown(this, e);
    }

    /// <summary>
    /// Ctrl+Left and Ctrl+Right jump between the day (0), month (3) and year (6) segments and
    /// select one character there.
    /// </summary>
    private void DateEditControl_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Left && Keyboard.Modifiers == ModifierKeys.Control)
        {
            int caretIndex = (CaretIndex);
            // Positions 0–3 go to the day, so Ctrl+Left at the start of the month (caret 3) moves
            // back to the day.
            if (caretIndex <= 3)
            {
                CaretIndex = 0;
            }
            else if (caretIndex <= 6)
            {
                CaretIndex = 3;
            }
            else
            {
                CaretIndex = 6;
            }

            Select(CaretIndex, 1);
            e.Handled = true;
        }
        else if (e.Key == Key.Right && Keyboard.Modifiers == ModifierKeys.Control)
        {
            int caretIndex = (CaretIndex);
            if (caretIndex <= 2)
            {
                CaretIndex = 3;
            }
            else if (caretIndex <= 5)
            {
                CaretIndex = 6;
            }
            else
            {
                // From the year, Ctrl+Right lands on its last digit: 7 in short mode, 9 in long
                // mode.
                CaretIndex = UseLongDate ? 9 : 7;
            }

            Select(CaretIndex, 1);
            e.Handled = true;
        }
    }

    /// <summary>
    /// The caret decides the unit: positions 0–2 shift the day, 3–5 the month, and beyond that the
    /// year. After a successful shift, the caret lands on the last digit of that part.
    /// </summary>
    private void CodeEdit_Spin(object sender, SpinEventArgs e)
    {
        int caretIndex = (CaretIndex);
        if (caretIndex >= 0 && caretIndex <= 2)
        {
            if (ShiftDate(1, e.IsSpinUp))
            {
                CaretIndex = 1;
                Select(CaretIndex, 1);
            }
        }
        else if (caretIndex >= 3 && caretIndex <= 5)
        {
            if (ShiftDate(2, e.IsSpinUp))
            {
                CaretIndex = 4;
                Select(CaretIndex, 1);
            }
        }
        else if (caretIndex > 5)
        {
            if (ShiftDate(3, e.IsSpinUp))
            {
                CaretIndex = UseLongDate ? 9 : 7;
                Select(CaretIndex, 1);
            }
        }
        // The spin is always marked handled, so the base editor's own spin never runs, even when
        // nothing shifted.
        e.Handled = true;
    }

    /// <summary>
    /// Выполняет проверку редактора, игнорируя обязаловку.
    /// </summary>
    public bool DoValidateWithoutRequired()
    {
        // The flag is restored in finally, so the required check comes back even if validation
        // throws.
        bool result = false;
        try
        {
            _considerRequired = false;
            result = this.DoValidate();
        }
        finally
        {
            _considerRequired = true;
        }

        return result;
    }

    /// <summary>
    /// Commits the pending popup date on a double-click inside the navigator, as Enter does.
    /// </summary>
    void SetDateValue(object sender, MouseButtonEventArgs e)
    {
        _allowChangeValue = true;
        EditValue = _selectedDate;
        ClosePopup();
        _allowChangeValue = false;
    }

    /// <summary>
    /// Only a parseable picker text that yields a date updates the pending _selectedDate; other
    /// text leaves it unchanged.
    /// </summary>
    void DateChanged(object sender, SelectionChangedEventArgs e)
    {
        string? strDate = ((DatePicker)sender).Text;
        if (IsAcceptable(strDate))
        {
            DateOnly? newDate = StringToDate(strDate);
            if (newDate.HasValue)
            {
                _selectedDate = (DateOnly)newDate;
            }
        }
    }

    /// <summary>
    /// A double-click on the editor selects the whole text.
    /// </summary>
    void SelectAllValue(object? sender, MouseButtonEventArgs e)
    {
        SelectAll();
    }
}
