/*
 * Provides a DevExpress date editor for choosing a month and year, shown with a month-and-year
 * mask and a custom popup template, that keeps the stored date on either the first or the last day
 * of its month. EditValue changes, including those from the spin buttons, raise EditValueChanged,
 * which runs CalculateDay to move the date to the chosen day; the IsFirstMonthDay setter runs it
 * too. Required and read-only state recolor the editor through one shared handler, a required null
 * value fails validation, and DoValidateWithoutRequired suspends that check for one DoValidate
 * call.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.Controls
{
    public class MonthYearControl : DateEdit
    {
        #region Dependency properties

        /// <summary>
        /// Обязательное 
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.Register("IsRequired", typeof(bool), typeof(MonthYearControl));

        #endregion

        #region Private vars

        private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
        private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
        private bool _considerRequired;
        /// <summary>
        /// True keeps the first day of the month; false keeps the last day.
        /// </summary>
        private bool _isFirstMonthDay;
        private readonly SpinButtonInfo _spinButtonInfo;

        #endregion

        #region Properties

        internal bool SkipValidationIfReadOnly { get; set; }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        /// <summary>
        /// The setter re-normalises the current value immediately: switching to false turns
        /// 2024-03-01 into 2024-03-31.
        /// </summary>
        public bool IsFirstMonthDay
        {
            get => _isFirstMonthDay;
            set
            {
                _isFirstMonthDay = value;
                CalculateDay();
            }
        }

        #endregion

        #region Methods

        public MonthYearControl()
        {
            IsRequired = false;
            Focusable = true;
            AllowNullInput = true;
            InvalidValueBehavior = default(InvalidValueBehavior);
            // The field is assigned directly, so CalculateDay does not run during construction.
            _isFirstMonthDay = true;
            EditValue = null;
            Mask = "MMMM,yyyy";
            MaskUseAsDisplayFormat = true;
            CausesValidation = true;
            ValidateOnTextInput = false;
            ValidateOnEnterKeyPressed = true;
            _considerRequired = true;

            // Replaces the default popup content with the template stored under this key in
            // Settings.GenericResources.
            PopupContentTemplate = (ControlTemplate)Settings.GenericResources["DateEditCalendarMonth"];

            // The spin buttons step the date by one month.
            _spinButtonInfo = new SpinButtonInfo();
            Buttons.Add(_spinButtonInfo);
            _spinButtonInfo.SpinUpClick += new SafeEventHandler<RoutedEventArgs>(SpinButtonInfo_SpinUpClick).Handler;
            _spinButtonInfo.SpinDownClick += new SafeEventHandler<RoutedEventArgs>(SpinButtonInfo_SpinDownClick).Handler;

            // Both notifiers feed IsRequiredChanged, since the colors depend on IsRequired and
            // IsReadOnly together.
            _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
            _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

            _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
            _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

            EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MonthYearControl_EditValueChanged).Handler;
            KeyDown += new SafeEventHandler<KeyEventArgs>(MonthYearControl_KeyDown).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(MonthYearControl_PreviewKeyDown).Handler;
            PopupOpening += new SafeEventHandler<OpenPopupEventArgs>(MonthYearControl_PopupOpening).Handler;
            Validate += new SafeEventHandler<ValidationEventArgs>(MonthYearControl_Validate).Handler;
        }

        /// <summary>
        /// Видимость компонента
        /// </summary>
        public Visibility ControlVisibility
        {
            // Reads and writes the parent's Visibility, not this editor's; the parent must be a
            // Control or the cast throws.
            get => ((Control)Parent).Visibility;
            set => ((Control)Parent).Visibility = value;
        }

        /// <summary>
        /// RequiredBrush applies only to a required, editable field; otherwise ResetValue restores
        /// the style or theme background. ReadOnlyBrush colors the text while read-only.
        /// </summary>
        private void IsRequiredChanged(object sender, EventArgs e)
        {
            if (IsRequired && !IsReadOnly)
            {
                Background = Settings.RequiredBrush;
            }
            else
            {
                DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(MonthYearControl)).ResetValue(this);
            }

            if (IsReadOnly)
            {
                Foreground = Settings.ReadOnlyBrush;
            }
            else
            {
                DependencyPropertyDescriptor.FromProperty(ForegroundProperty, typeof(MonthYearControl)).ResetValue(this);
            }
        }

        /// <summary>
        /// Non-DateTime values, including null, are left alone. Each assignment here raises
        /// EditValueChanged and calls this method again, but the date then already fits, so no
        /// further assignment follows and the cycle ends.
        /// </summary>
        private void CalculateDay()
        {
            if (EditValue is DateTime dateTime)
            {
                if (IsFirstMonthDay)
                {
                    if (dateTime.Day != 1)
                    {
                        EditValue = new DateTime(dateTime.Year, dateTime.Month, 1);
                    }
                }
                else if (dateTime.AddDays(1).Day != 1)
                {
                    // December is handled separately because Month + 1 would be 13, which DateTime
                    // rejects.
                    if (dateTime.Month == 12)
                    {
                        EditValue = new DateTime(dateTime.Year, 12, 31);
                    }
                    else
                    {
                        EditValue = new DateTime(dateTime.Year, dateTime.Month + 1, 1).AddDays(-1);
                    }
                }
            }
        }

        private void MonthYearControl_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            CalculateDay();
        }

        private void MonthYearControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void MonthYearControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.PageDown || e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ShowPopup();
            }
        }

        private void MonthYearControl_PopupOpening(object sender, OpenPopupEventArgs e)
        {
            if (IsReadOnly)
            {
                // A read-only editor never opens its popup, whether by button or by PageDown.
                e.Cancel = true;
            }
        }

        private void MonthYearControl_Validate(object sender, ValidationEventArgs e)
        {
            if (SkipValidationIfReadOnly && IsReadOnly)
            {
                return;
            }

            if (IsRequired && _considerRequired)
            {
                // Only null fails; any DateTime passes the required check.
                if (e.Value == null)
                {
                    e.IsValid = false;
                    e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
                }
            }
        }

        public bool DoValidateWithoutRequired()
        {
            bool result = false;

            try
            {
                _considerRequired = false;

                result = DoValidate();
            }
            finally
            {
                // Restored in finally so a throwing DoValidate cannot leave the required rule
                // switched off.
                _considerRequired = true;
            }

            return result;
        }

        private void SpinButtonInfo_SpinUpClick(object sender, RoutedEventArgs e)
        {
            if (EditValue is DateTime dateTime)
            {
                // AddMonths keeps the day where it can, and CalculateDay then corrects it: in
                // last-day mode 2023-02-28 becomes 2023-03-28, then 2023-03-31.
                EditValue = dateTime.AddMonths(1);
            }
        }

        private void SpinButtonInfo_SpinDownClick(object sender, RoutedEventArgs e)
        {
            if (EditValue is DateTime dateTime)
            {
                // In first-day mode the day stays 1 with no correction needed: 2023-03-01 becomes
                // 2023-02-01.
                EditValue = dateTime.AddMonths(-1);
            }
        }

        #endregion
    }
}
