/*
 * A DevExpress combo box editor with a required-field flag, read-only colouring,
 * Enter-to-next-focus, extra keys that open the popup, and a cancellable drop-down event. Two
 * property notifiers, one on IsRequired and one on IsReadOnly, both call one handler that
 * recolours background and foreground from the shared settings brushes. The Validate handler
 * rejects an empty or whitespace value while the field is required. DoValidateWithoutRequired
 * clears the _considerRequired flag for a single DoValidate call. Popup opening is blocked while
 * the editor is read-only; otherwise ClickDropDown subscribers are raised first, and any of them
 * can cancel it.
 */
using QuataVik.SME.Common;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Данные события нажатия на кнопку вниз контрола ComboBoxEditExt
    /// </summary>
    public class ComboBoxEditExtEventArgs : EventArgs
    {
        /// <summary>
        /// Ссылка на сам контрол, который вызвал событие
        /// </summary>
        public ComboBoxEditExt MyControl { get; set; }

        /// <summary>
        /// Отменить базовое действие
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ComboBoxEditExtEventArgs(ComboBoxEditExt myControl)
        {
            // Cancel starts false, so the popup opens unless a subscriber sets it.
            this.MyControl = myControl;
        }
    }

    /// <summary>
    /// Контрол ComboBoxEdit с расширенным функционалом
    /// </summary>
    public class ComboBoxEditExt : ComboBoxEdit
    {
        private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
        private readonly PropertyChangeNotifier _isRequiredChangeNotifier;

        /// <summary>
        /// When false, the Validate handler ignores IsRequired; it is true except during
        /// DoValidateWithoutRequired.
        /// </summary>
        private bool _considerRequired;
        /// <summary>
        /// When set, a read-only editor skips the whole Validate handler, including the required
        /// check.
        /// </summary>
        internal bool SkipValidationIfReadOnly { get; set; }

        /// <summary>
        /// Событие нажатия на кнопку вниз контрола ComboBoxEditExt
        /// </summary>
        public event ClickDropDownEventHandler ClickDropDown;
        /// <summary>
        /// Делегат события нажатия на кнопку вниз
        /// </summary>
        public delegate void ClickDropDownEventHandler(object sender, ComboBoxEditExtEventArgs e);

        /// <summary>
        /// Обязательность заполнения контрола
        /// </summary>
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }
        /// <summary>
        /// Обязательность заполнения контрола
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(ComboBoxEditExt));

        /// <summary>
        /// Конструктор
        /// </summary>
        public ComboBoxEditExt()
            : base()
        {
            IsRequired = false;
            Focusable = true;
            AllowNullInput = true;
            InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
            AutoComplete = true;
            ImmediatePopup = false;
            // Starts as an empty string rather than null; for a required editor the Validate
            // handler rejects both.
            EditValue = "";
            MaskUseAsDisplayFormat = true;
            CausesValidation = true;
            ValidateOnTextInput = false;
            _considerRequired = true;
            // Both notifiers route to the same handler, so background and foreground are
            // recomputed from the pair of flags whichever of them changes.
            _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
            _isRequiredChangeNotifier.ValueChanged += new PropertyChangeNotifier.ValueChangedEventHandler(IsRequiredChanged);
            _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
            _isReadOnlyChangeNotifier.ValueChanged += new PropertyChangeNotifier.ValueChangedEventHandler(IsRequiredChanged);

            this.Validate += ComboBoxEditExt_Validate;
            this.KeyDown += ComboBoxEditExt_KeyDown;
            this.PopupOpening += ComboBoxEditExt_PopupOpening;
            this.PreviewKeyDown += ComboBoxEditExt_PreviewKeyDown;
        }

        void IsRequiredChanged(object sender, EventArgs e)
        {
            // Worked cases: required and editable gets the required background; required and
            // read-only gets the default background and the read-only foreground; neither flag set
            // gives defaults for both.
            if (IsRequired && !IsReadOnly)
            {
                Background = Settings.RequiredBrush;
            }
            else
            {
                // Resetting through the descriptor clears the local value, so the style or theme
                // value applies again instead of a fixed brush.
                DependencyPropertyDescriptor
                    .FromProperty(BackgroundProperty, typeof(ComboBoxEditExt))
                    .ResetValue(this);
            }
            if (IsReadOnly)
            {
                Foreground = Settings.ReadOnlyBrush;
            }
            else
            {
                DependencyPropertyDescriptor
                    .FromProperty(ForegroundProperty, typeof(ComboBoxEditExt))
                    .ResetValue(this);
            }
        }

        private void ComboBoxEditExt_Validate(object? sender, ValidationEventArgs e)
        {
            if (SkipValidationIfReadOnly && IsReadOnly) return;

            if (IsRequired && _considerRequired)
            {
                // Only null, empty or whitespace text is rejected here; any other value is not
                // examined further by this handler.
                if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    e.IsValid = false;
                    e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
                }
            }
        }
        
        private void ComboBoxEditExt_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        private void ComboBoxEditExt_PopupOpening(object? sender, OpenPopupEventArgs e)
        {
            if (this.IsReadOnly == true)
            {
                e.Cancel = true;
                return;
            }
            // A new args object is made for each opening, and all subscribers share it. Only
            // Cancel's value after the last subscriber counts, so a later subscriber can undo an
            // earlier one's cancel.
            var newArgs = new ComboBoxEditExtEventArgs(this);
            ClickDropDown?.Invoke(this, newArgs);
            if (newArgs.Cancel == true)
            {
                e.Cancel = true;
                return;
            }
        }

        private void ComboBoxEditExt_PreviewKeyDown(object? sender, KeyEventArgs e)
        {
            // PageDown or Ctrl+Down opens the popup. Marking the key handled in the preview phase
            // stops it from also reaching the KeyDown handlers.
            if (e.Key == Key.PageDown || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control))
            {
                this.ShowPopup();
                e.Handled = true;
            }
        }

    /// <summary>
    /// Выполнить валидацию без обязательности заполнения
    /// </summary>
    public bool DoValidateWithoutRequired()
        {
            bool retVal = false;
            // The finally block restores the flag even if DoValidate throws, so later ordinary
            // validations still check the required rule.
            try
            {
                _considerRequired = false;
                retVal = this.DoValidate();
            }
            finally
            {
                _considerRequired = true;
            }

            return retVal;
        }
    }

}
