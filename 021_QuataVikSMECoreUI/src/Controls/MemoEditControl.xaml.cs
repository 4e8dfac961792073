/*
 * Provides a DevExpress button editor for memo text. Its own drop-down button, PageDown or
 * Ctrl+Down opens a MemoWindow dialog placed just below the editor and as wide as it, and a dialog
 * closed with true writes its text back into EditValue. Changes to IsRequired and to IsReadOnly
 * both run one handler that recolors the editor. The Validate handler rejects empty or whitespace
 * values when the field is required, and DoValidateWithoutRequired turns that check off for one
 * DoValidate call through the shared _considerRequired flag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.Controls
{
    public class MemoEditControl : ButtonEdit
    {
        #region Dependency properties

        /// <summary>
        /// Registered with no metadata, so the default is false; reacting to changes goes through
        /// _isRequiredChangeNotifier rather than a property callback.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.Register("IsRequired", typeof(bool), typeof(MemoEditControl));

        #endregion

        #region Fields

        /// <summary>
        /// True except while DoValidateWithoutRequired runs; the Validate handler checks it before
        /// applying the required rule.
        /// </summary>
        private bool _considerRequired;
        private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
        private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
        private readonly ButtonInfo _dropDownButton;

        #endregion

        #region Properties

        /// <summary>
        /// When set, a read-only editor skips this class's Validate checks entirely.
        /// </summary>
        internal bool SkipValidationIfReadOnly { get; set; }

        /// <summary>
        /// Окно-хозяин для диалогового окна
        /// </summary>
        public Window Owner { get; set; }

        public string DropDownCaption { get; set; }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        #endregion

        #region Methods

        public MemoEditControl()
        {
            IsRequired = false;
            Focusable = true;
            AllowNullInput = true;
            InvalidValueBehavior = default(InvalidValueBehavior);
            EditValue = "";
            DropDownCaption = "";
            MaskUseAsDisplayFormat = true;
            CausesValidation = true;
            ValidateOnTextInput = false;
            // The built-in default button is turned off, so _dropDownButton is the only button
            // this constructor adds.
            AllowDefaultButton = false;
            ValidateOnEnterKeyPressed = true;
            _considerRequired = true;

            _dropDownButton = new ButtonInfo { GlyphKind = GlyphKind.Regular };
            _dropDownButton.Click += new SafeEventHandler<RoutedEventArgs>(Button_DropDownClick).Handler;
            Buttons.Add(_dropDownButton);

            // Both notifiers feed IsRequiredChanged, because the background depends on IsRequired
            // and IsReadOnly together and the foreground depends on IsReadOnly.
            _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
            _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

            _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
            _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

            Validate += new SafeEventHandler<ValidationEventArgs>(MemoEditControl_Validate).Handler;
            KeyDown += new SafeEventHandler<KeyEventArgs>(MemoEditControl_KeyDown).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(MemoEditControl_PreviewKeyDown).Handler;
        }

        /// <summary>
        /// Background gets RequiredBrush only for a required, editable field; otherwise ResetValue
        /// clears the local value so the style or theme value shows again. Example: IsRequired true
        /// followed by IsReadOnly true gives the default background and the read-only foreground.
        /// </summary>
        private void IsRequiredChanged(object sender, EventArgs e)
        {
            if (IsRequired && !IsReadOnly)
            {
                Background = Settings.RequiredBrush;
            }
            else
            {
                DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(MemoEditControl)).ResetValue(this);
            }

            if (IsReadOnly)
            {
                Foreground = Settings.ReadOnlyBrush;
            }
            else
            {
                DependencyPropertyDescriptor.FromProperty(ForegroundProperty, typeof(MemoEditControl)).ResetValue(this);
            }
        }

        private void MemoEditControl_Validate(object sender, ValidationEventArgs e)
        {
            if (SkipValidationIfReadOnly && IsReadOnly)
            {
                return;
            }

            if (IsRequired && _considerRequired)
            {
                // Whitespace counts as empty, so "   " fails just as null or "" does, with the
                // nameless field-is-empty message.
                if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    e.IsValid = false;
                    e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
                }
            }
        }

        private void MemoEditControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter moves focus to the next control in tab order.
                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void MemoEditControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // && binds tighter than ||, so PageDown opens the dialog with any modifiers, while
            // Down does so only with Ctrl alone; marking the key handled keeps it from the editor.
            if (e.Key == Key.PageDown || e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)
            {
                DropDownClick();
                e.Handled = true;
            }
        }

        public bool DoValidateWithoutRequired()
        {
            bool result = false;

            try
            {
                _considerRequired = false;

                // The finally block restores the flag even if DoValidate throws, so later
                // validations apply the required rule again.
                result = DoValidate();
            }
            finally
            {
                _considerRequired = true;
            }

            return result;
        }

        private void Button_DropDownClick(object sender, RoutedEventArgs e)
        {
            DropDownClick();
        }

        private bool GetCoordinatesForPopup(out double top, out double left)
        {
            try
            {
                // PointToScreen returns device pixels; TransformFromDevice converts them to the
                // device-independent units that Window.Top and Left use. Example at 150% scaling:
                // screen point (300, 150) becomes (200, 100).
                Point pp = PointToScreen(new Point(0, 0));
                Point p = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(pp);

                // Top is the editor's bottom edge, so the dialog opens just under it.
                top = p.Y + ActualHeight;
                left = p.X;

                return true;
            }
            catch (Exception)
            {
                top = 0;
                left = 0;
                
                return false;
            }
        }

        private void DropDownClick()
        {
            try
            {
                // Validation runs first, but its result does not stop the dialog from opening.
                DoValidate();

                double top, left;

                if (!GetCoordinatesForPopup(out top, out left))
                {
                    return;
                }

                // Initializer assignments run after the MemoWindow constructor; MemoWindow reads
                // IsReadOnly on its first activation, so it sees the value set here.
                var view = new MemoWindow(Owner, MaxLength) { Top = top, Left = left, Width = ActualWidth, Text = Text, IsReadOnly = IsReadOnly, Title = DropDownCaption };

                // ShowDialog is true only when MemoWindow set DialogResult true, which it does
                // only for an editable dialog; Escape or closing gives false and leaves EditValue
                // unchanged.
                if (view.ShowDialog().Value)
                {
                    EditValue = view.Text;
                    Focus();
                }
            }
            catch (Exception exp)
            {
                Settings.ErrorHandler(exp, true);
            }
        }

        #endregion
    }
}
