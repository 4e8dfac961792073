/*
 * Extends the DevExpress ButtonEdit with a required-field check, colouring for required and
 * read-only states, Enter-to-next-field navigation, and an optional extra button that raises
 * MagicClick with popup coordinates. The constructor hooks notifiers for IsRequired and IsReadOnly
 * to one handler that repaints the background and foreground. The Validate handler rejects blank
 * input only while _considerRequired is true, and DoValidateWithoutRequired lowers that flag for
 * one call. AllowMagicButton adds or removes the button. Clicking it or pressing Ctrl+M raises
 * MagicClick, and both paths get their position from GetCoordinatesForPopup.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common;
using Brush = System.Windows.Media.Brush;

namespace QuataVik.SME.Core.UI.Controls
{
    public class ButtonEditExt : ButtonEdit
    {
        #region Fields
        private ButtonInfo _magicButton;
        private string _magicToolTip;
        /// <summary>
        /// Stays true except during DoValidateWithoutRequired, and the Validate handler reads it to
        /// decide whether the empty-value rule applies.
        /// </summary>
        private bool _considerRequired;
        private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
        private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
        /// <summary>
        /// Appended to the tooltip so it shows the shortcut that ButtonEditExt_PreviewKeyDown
        /// handles.
        /// </summary>
        private const string _magicToolTipHotKeyConst = " (Ctrl+M)";
        private const string _magicButtonNameConst = "MagicButton";
        #endregion

        #region Properties
        /// <summary>
        /// When set on a read-only control, the Validate handler returns before any check, so an
        /// empty required field still passes.
        /// </summary>
        internal bool SkipValidationIfReadOnly { get; set; }
        /// <summary>
        /// Passed as is into every MagicClickEventArgs; this control never assigns it.
        /// </summary>
        public Window Owner { get; set; }
        #endregion

        #region AttachedProperties
        public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register(nameof(IsRequired),
            typeof(bool), typeof(ButtonEditExt));
        #endregion

        #region Events
        public delegate void MagicClickEventHandler(object sender, MagicClickEventArgs e);
        public event MagicClickEventHandler MagicClick;
        #endregion

        #region DependFields
        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        public string MagicToolTip
        {
            get => _magicToolTip;
            set
            {
                _magicToolTip = value;
                MakeMagicToolTip();
            }
        }

        private void MakeMagicToolTip()
        {
            // Blank text or a missing button leaves the tooltip alone, so text set before the
            // button exists is applied later by the call in AllowMagicButton.
            if (_magicButton != null && !string.IsNullOrWhiteSpace(MagicToolTip))
            {
                // For example, "Pick value" becomes "Pick value (Ctrl+M)".
                _magicButton.ToolTip = MagicToolTip + _magicToolTipHotKeyConst;
            }
        }

        public bool AllowMagicButton
        {
            get => _magicButton != null;
            set
            {
                if (value)
                {
                    // A repeated true assignment returns here, so only one button is ever added.
                    if (_magicButton != null)
                    {
                        return;
                    }                    
                    var path = new Path()
                    {
                        Style = (Style)Settings.GenericResources["WizardPath"],
                        Fill = Settings.GetArrowBrush()
                    };
                    _magicButton = new ButtonInfo
                    {
                        GlyphKind = GlyphKind.User,
                        Content = path,
                        Name = _magicButtonNameConst
                    };
                    _magicButton.Click += new SafeEventHandler<RoutedEventArgs>(MagicButton_Click).Handler;
                    // Ties the button's enabled state to the inverse of IsReadOnly, so a read-only
                    // editor shows a disabled button and the Ctrl+M check below sees it as
                    // disabled.
                    var binding = new Binding("IsReadOnly")
                    {
                        Source = this,
                        Mode = BindingMode.OneWay,
                        Converter = new InverseBooleanConverter()
                    };
                    _magicButton.SetBinding(IsEnabledProperty, binding);
                    MakeMagicToolTip();
                    Buttons.Add(_magicButton);
                }
                else
                {
                    if (_magicButton != null)
                    {
                        Buttons.Remove(_magicButton);
                        // Clearing the field makes AllowMagicButton read false and makes the
                        // keyboard shortcut return early.
                        _magicButton = null;
                    }
                }
            }
        }
        #endregion

        #region Constructors
        public ButtonEditExt()
        {
            IsRequired = false;
            Focusable = true;
            AllowNullInput = true;
            InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
            // Starts from an empty string rather than null.
            EditValue = "";
            MaskUseAsDisplayFormat = true;
            CausesValidation = true;
            ValidateOnTextInput = false;
            AllowDefaultButton = false;
            ValidateOnEnterKeyPressed = true;
            _considerRequired = true;
            _magicButton = null;
            _isRequiredChangeNotifier =
                new PropertyChangeNotifier(this, IsRequiredProperty);
            _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
            _isReadOnlyChangeNotifier =
                new PropertyChangeNotifier(this, IsReadOnlyProperty);
            // Both notifiers share one handler because the colours depend on both IsRequired and
            // IsReadOnly.
            _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
            Validate += new SafeEventHandler<ValidationEventArgs>(ButtonEditExt_Validate).Handler;
            KeyDown += new SafeEventHandler<KeyEventArgs>(ButtonEditExt_KeyDown).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(ButtonEditExt_PreviewKeyDown).Handler;
        }
        #endregion

        #region Event handlers
        private void IsRequiredChanged(object sender, EventArgs e)
        {
            // A read-only required field does not get the required brush, only the read-only
            // foreground.
            if (IsRequired && !IsReadOnly)
            {
                Background = Settings.RequiredBrush;
            }
            else
            {
                // Resetting clears the local value, so the style or inherited background applies
                // again instead of a leftover brush.
                DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(ButtonEditExt)).ResetValue(this);
            }

            if (IsReadOnly)
            {
                Foreground = Settings.ReadOnlyBrush;
            }
            else
            {
                DependencyPropertyDescriptor.FromProperty(ForegroundProperty, typeof(ButtonEditExt)).ResetValue(this);
            }
        }

        private void ButtonEditExt_Validate(object sender, ValidationEventArgs e)
        {
            if (SkipValidationIfReadOnly && IsReadOnly)
            {
                return;
            }
            if (IsRequired && _considerRequired)
            {
                // Whitespace counts as empty, so "  " fails just like null.
                if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    e.IsValid = false;
                    e.ErrorContent = Common.Resources.FieldIsEmptyWithoutName;
                    // Replaces blank or whitespace input with an empty string.
                    EditValue = "";
                }
            }
        }

        private void ButtonEditExt_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Enter)
            {
                // Enter moves focus to the next element in tab order.
                MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void ButtonEditExt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The shortcut does nothing when there is no button or the button is disabled.
            if (_magicButton == null || !_magicButton.IsEnabled)
            {
                return;
            }
            // Modifiers must equal Control exactly, so Ctrl+Shift+M does not trigger.
            if (e.Key == Key.M && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (!GetCoordinatesForPopup(out var top, out double left))
                {
                    return;
                }                

                MagicClickEventArgs args = new MagicClickEventArgs(Owner, top, left);
                MagicClick?.Invoke(this, args);
                // The key is marked handled only after the event is raised; if no coordinates are
                // found, the key passes on.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Raises the same event as Ctrl+M, with the same coordinate source.
        /// </summary>
        private void MagicButton_Click(object sender, RoutedEventArgs e)
        {
            if (!GetCoordinatesForPopup(out var top, out double left))
            {
                return;
            }
            
            MagicClickEventArgs args = new MagicClickEventArgs(Owner, top, left);
            MagicClick?.Invoke(this, args);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Converts the control's top-left corner to screen pixels, then through
        /// TransformFromDevice into device-independent units, and adds ActualHeight so a popup
        /// opens just below the editor. For example, at 150% scaling a screen point (300,150)
        /// becomes (200,100), and with ActualHeight 24 the result is top 124, left 200. If the
        /// control is not connected to a presentation source, the exception is caught, both values
        /// become 0 and the method returns false.
        /// </summary>
        public bool GetCoordinatesForPopup(out double top, out double left)
        {
            try
            {
                Point locationFromScreen = PointToScreen(new Point(0, 0));
                Point locationRelativeToItems = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(locationFromScreen);
                top = locationRelativeToItems.Y + ActualHeight;
                left = locationRelativeToItems.X;
                return true;
            }
            catch (Exception)
            {
                top = 0;
                left = 0;
                return false;
            }
        }

        /// <summary>
        /// The finally block restores the flag even if DoValidate throws, so later validations
        /// enforce IsRequired again.
        /// </summary>
        public bool DoValidateWithoutRequired()
        {
            var result = false;
            try
            {
                _considerRequired = false;
                result = DoValidate();
            }
            finally
            {
                _considerRequired = true;
            }

            return result;
        }

        public bool IsEnabledMagicButton 
        { 
            // Reads false when no button exists; the setter likewise does nothing in that case.
            get => _magicButton != null && _magicButton.IsEnabled;
            set
            {
                if (_magicButton != null)
                    _magicButton.IsEnabled = value;
            }
        }
        #endregion
    }
}
