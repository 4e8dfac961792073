/*
 * Wraps two DevExpress popup calculator editors into one control, with a label between them: one
 * editor holds an exchange rate and the other the base amount it applies to. The constructor
 * builds the visuals and attaches notifiers on IsRequired and IsReadOnly that recolor both
 * editors. The Initialized handler then sets masks, precision, starting values and per-editor
 * handlers. Edits in either editor are re-raised as one EditValueChanged event that tells the rate
 * apart from the base. Validation checks the rate first and the base second, and a private flag
 * lets callers skip the rule that a required rate must not be zero.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using QuataVik.SME.Common.Extensions;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Controls
{
    [SuppressMessage("Usage", "CC0069:Respond to Dependency Property Changes")]
    public partial class ExchangeRateControl
    {
        #region Propertys 

        /// <summary>
        /// Defaults to false. A notifier created in the constructor observes changes, and through
        /// IsRequiredChanged they drive the editor background colors.
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.Register("IsRequired", typeof(bool), typeof(ExchangeRateControl));

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ExchangeRateControl));

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            // Only a set through this CLR wrapper updates the inner editors and the label color. A
            // binding or a direct SetValue changes the property alone, though the notifier still
            // refreshes the editor brushes.
            set
            {
                SetValue(IsReadOnlyProperty, value);
                PopupCalcRate.IsReadOnly = value;
                PopupCalcBase.IsReadOnly = value;
                if (value)
                {
                    LabelAt.Foreground = Settings.ReadOnlyBrush;
                }
                else
                {
                    LabelAt.Foreground = PopupCalcRate.Foreground;
                }
            }
        }

        /// <summary>
        /// Unboxes the editor's EditValue, so a decimal must be stored there; the Initialized
        /// handler seeds it with 1M. Base below works the same way.
        /// </summary>
        public virtual decimal Rate
        {
            get => (decimal)PopupCalcRate.EditValue;
            set => PopupCalcRate.EditValue = value;
        }

        public virtual decimal Base
        {
            get => (decimal)PopupCalcBase.EditValue;
            set => PopupCalcBase.EditValue = value;
        }

        /// <summary>
        /// True when either editor currently shows a validation error.
        /// </summary>
        public bool HasValidationError => PopupCalcBase.HasValidationError || PopupCalcRate.HasValidationError;

        public PopupCalcEdit InnerRateControl => PopupCalcRate;

        public PopupCalcEdit InnerBaseControl => PopupCalcBase;

        public delegate void EditValueChangedEventHandler(object sender, RateEditValueChangedEventArgs e);

        /// <summary>
        /// Raised for edits in both editors; handlers read IsRateChanged to tell which editor
        /// changed.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;

        #endregion

        #region Constructors

        public ExchangeRateControl()
        {
            // Attached before InitializeComponent, which raises Initialized for this root element,
            // so attaching afterwards would mean the handler never runs.
            Initialized += new SafeEventHandler<EventArgs>(ExchangeRateControl_Initialized).Handler;
            InitializeComponent();
            // These run after InitializeComponent because the IsReadOnly setter touches the inner
            // editors. They also run before the notifiers exist, so they do not trigger
            // IsRequiredChanged.
            IsRequired = false;
            IsReadOnly = false;
            _considerRequired = true;
            // Both editors share one style, looked up by key from the generic resources.
            PopupCalcBase.Style = (Style)Settings.GenericResources["PopupCalcEditStyle"];
            PopupCalcRate.Style = PopupCalcBase.Style;
            // Both notifiers call IsRequiredChanged, because the background and foreground depend
            // on IsRequired and IsReadOnly together.
            _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
            _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
            _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
            _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
        }

        private void ExchangeRateControl_Initialized(object sender, EventArgs e)
        {
            LabelAt.Content = CommonResources.At;

            // The rate editor keeps four decimal places and the base editor whole numbers
            // (precision 0). Both start at 1 and get the same key, validation and popup handlers.
            PopupCalcRate.Mask = DecimalExtension.GetCurrencyFormat(11, 4);
            PopupCalcRate.MaskUseAsDisplayFormat = true;
            PopupCalcRate.Precision = 4;
            PopupCalcRate.EditValue = 1M;
            PopupCalcRate.Width = SizeCalculator.WidthForNumber(11);
            PopupCalcRate.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PopupCalcRate_EditValueChanged).Handler;
            PopupCalcRate.KeyDown += new SafeEventHandler<KeyEventArgs>(OnKeyDownEnter).Handler;
            PopupCalcRate.Validate += new SafeEventHandler<ValidationEventArgs>(OnValidateRate).Handler;
            PopupCalcRate.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(PreviewKeyDownEH).Handler;
            PopupCalcRate.PopupOpening += new SafeEventHandler<OpenPopupEventArgs>(OnPopupOpening).Handler;

            PopupCalcBase.Mask = DecimalExtension.GetCurrencyFormat(5, 0);
            PopupCalcBase.MaskUseAsDisplayFormat = true;
            PopupCalcBase.Precision = 0;
            PopupCalcBase.EditValue = 1M;
            PopupCalcBase.Width = SizeCalculator.WidthForNumber(5);
            PopupCalcBase.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PopupCalcBase_EditValueChanged).Handler;
            PopupCalcBase.KeyDown += new SafeEventHandler<KeyEventArgs>(OnKeyDownEnter).Handler;
            PopupCalcBase.Validate += new SafeEventHandler<ValidationEventArgs>(OnValidateBase).Handler;
            PopupCalcBase.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(PreviewKeyDownEH).Handler;
            PopupCalcBase.PopupOpening += new SafeEventHandler<OpenPopupEventArgs>(OnPopupOpening).Handler;
        }

        #endregion

        #region Event

        private void PopupCalcRate_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Only rate edits set IsRateChanged; base edits keep whatever value the args
            // constructor gives.
            var eh = new RateEditValueChangedEventArgs(e) { IsRateChanged = true };
            EditValueChanged?.Invoke(this, eh);
        }

        private void PopupCalcBase_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            var eh = new RateEditValueChangedEventArgs(e);
            EditValueChanged?.Invoke(this, eh);
        }

        /// <summary>
        /// Rejects null and negative rates. A zero rate is rejected only when IsRequired is true
        /// and _considerRequired has not been cleared by DoValidateWithoutRequired. For example, 0
        /// with IsRequired false passes, while -1 always fails.
        /// </summary>
        private void OnValidateRate(object sender, ValidationEventArgs e)
        {
            if (e.Value == null)
            {
                e.IsValid = false;
                e.ErrorContent = CommonResources.FieldIsEmptyWithoutName;
            }
            else if (Convert.ToDecimal(e.Value) < 0)
            {
                e.IsValid = false;
                e.ErrorContent = CommonResources.ValueIsNegative;
            }
            else if (IsRequired && _considerRequired && Convert.ToDecimal(e.Value) == 0)
            {
                e.IsValid = false;
                e.ErrorContent = CommonResources.FieldIsEmptyWithoutName;
            }
        }

        /// <summary>
        /// Unlike the rate, the base must be strictly positive whatever IsRequired says, so 0 fails
        /// with the empty-field message.
        /// </summary>
        private void OnValidateBase(object sender, ValidationEventArgs e)
        {
            if (e.Value == null)
            {
                e.IsValid = false;
                e.ErrorContent = CommonResources.FieldIsEmptyWithoutName;
            }
            else if (Convert.ToDecimal(e.Value) < 0)
            {
                e.IsValid = false;
                e.ErrorContent = CommonResources.ValueIsNegative;
            }
            else if (Convert.ToDecimal(e.Value) == 0)
            {
                e.IsValid = false;
                e.ErrorContent = CommonResources.FieldIsEmptyWithoutName;
            }
        }

        private void PreviewKeyDownEH(object sender, KeyEventArgs e)
        {
            // PageDown, or Down with Control as the only modifier, opens the calculator popup;
            // Ctrl+Shift+Down does not.
            if (e.Key == Key.PageDown || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control))
            {
                var element = (PopupCalcEdit)sender;
                element.ShowPopup();
            }
        }

        private void OnKeyDownEnter(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next element in tab order instead of staying in the editor.
            if (e.Key == Key.Enter)
            {
                var element = (UIElement)sender;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void OnPopupOpening(object sender, OpenPopupEventArgs e)
        {
            // A read-only control never opens the calculator popup.
            if (IsReadOnly)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Changed

        private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
        private readonly PropertyChangeNotifier _isRequiredChangeNotifier;

        /// <summary>
        /// Shared handler for both notifiers. A required, editable control gets the required brush
        /// as background. Otherwise the local background is cleared, so the value again comes from
        /// style or default. Foreground switches to the read-only brush, or is reset, in the same
        /// way.
        /// </summary>
        private void IsRequiredChanged(object sender, EventArgs e)
        {
            if (IsRequired && IsReadOnly == false)
            {
                PopupCalcRate.Background = Settings.RequiredBrush;
                PopupCalcBase.Background = Settings.RequiredBrush;
            }
            else
            {
                var descriptor = DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(PopupCalcEdit));
                descriptor.ResetValue(PopupCalcRate);
                descriptor.ResetValue(PopupCalcBase);
            }
            if (IsReadOnly)
            {
                PopupCalcRate.Foreground = Settings.ReadOnlyBrush;
                PopupCalcBase.Foreground = Settings.ReadOnlyBrush;
            }
            else
            {
                var descriptor = DependencyPropertyDescriptor.FromProperty(ForegroundProperty, typeof(PopupCalcEdit));
                descriptor.ResetValue(PopupCalcRate);
                descriptor.ResetValue(PopupCalcBase);
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Validation stops at the first failing editor: the base is checked only when the rate
        /// passes, so a bad rate leaves any base error unreported.
        /// </summary>
        public bool DoValidate()
        {
            bool valid = PopupCalcRate.DoValidate();

            if (valid)
            {
                valid = PopupCalcBase.DoValidate();
            }

            return valid;
        }

        /// <summary>
        /// Read by OnValidateRate; it is set back to true after each DoValidateWithoutRequired
        /// call.
        /// </summary>
        private bool _considerRequired;

        /// <summary>
        ///     Поддерживается для обратной совместимости 
        /// </summary>
        public bool DoValidateWithoutRequired()
        {
            var result = false;
            try
            {
                // The finally block restores the flag to true even if validation throws, so later
                // validations again enforce the required rule.
                _considerRequired = false;
                result = DoValidate();
            }
            finally
            {
                _considerRequired = true;
            }
            return result;
        }

        #endregion
    }
}
