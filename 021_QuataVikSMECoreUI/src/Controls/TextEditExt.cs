/*
 * A text editor that can be marked as required, with the same colour handling and
 * Enter-moves-focus behaviour as the spin editor. The constructor starts it with an empty value
 * and allows null input. It lets focus leave an invalid value and validates on Enter, not on each
 * keystroke. DoValidateWithoutRequired turns off the required check for a single validation.
 * SkipValidationIfReadOnly lets a read-only editor skip validation.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuataVik.SME.Common;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;

namespace QuataVik.SME.Core.UI.Controls;

public class TextEditExt : TextEdit
{
    public bool IsRequired
    {
        get => (bool)GetValue(IsRequiredProperty);
        set => SetValue(IsRequiredProperty, value);
    }

    public static readonly DependencyProperty IsRequiredProperty =
        DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(TextEditExt));

    /// <summary>
    /// When true, a read-only editor passes validation with no checks at all.
    /// </summary>
    internal bool SkipValidationIfReadOnly { get; set; }

    /// <summary>
    /// False only while DoValidateWithoutRequired runs; true at all other times.
    /// </summary>
    private bool _considerRequired;
    private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
    private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
    private readonly PropertyChangeNotifier _isEnabledChangeNotifier;

    public TextEditExt()
    {
        IsRequired = false;
        Focusable = true;
        AllowNullInput = true;
        InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
        EditValue = "";
        MaskUseAsDisplayFormat = true;
        CausesValidation = true;
        ValidateOnTextInput = false;
        ValidateOnEnterKeyPressed = true;
        _considerRequired = true;

        _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
        _isRequiredChangeNotifier.ValueChanged += IsRequiredChanged;

        _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
        _isReadOnlyChangeNotifier.ValueChanged += IsRequiredChanged;

        _isEnabledChangeNotifier = new PropertyChangeNotifier(this, IsEnabledProperty);
        _isEnabledChangeNotifier.ValueChanged += IsRequiredChanged;

        KeyDown += TextEditExt_KeyDown;
        Validate += TextEditExt_Validate;
    }

    /// <summary>
    /// Both colours are worked out again from all three properties together, so the order in which
    /// they change doesn't matter.
    /// </summary>
    private void IsRequiredChanged(object sender, EventArgs e)
    {
        if (IsRequired && !IsReadOnly)
            Background = Settings.RequiredBrush;
        else
            DependencyPropertyDescriptor.FromProperty(Control.BackgroundProperty, typeof(TextEditExt)).ResetValue(this);

        if (IsReadOnly && IsEnabled)
            Foreground = Settings.ReadOnlyBrush;
        else
            DependencyPropertyDescriptor.FromProperty(Control.ForegroundProperty, typeof(TextEditExt)).ResetValue(this);
    }

    private void TextEditExt_Validate(object sender, ValidationEventArgs e)
    {
        if (SkipValidationIfReadOnly && IsReadOnly) return;

        // A null or whitespace value fails only when the editor is required and the check hasn't
        // been switched off. The failure also resets EditValue to an empty string.
        if (IsRequired && _considerRequired)
            if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()!))
            {
                e.IsValid = false;
                e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
                EditValue = "";
            }
    }

    private void TextEditExt_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter) MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }

    /// <summary>
    /// Runs the editor's normal validation with the required check off, so an empty field passes.
    /// The finally block turns the check back on even if DoValidate throws.
    /// </summary>
    public bool DoValidateWithoutRequired()
    {
        var isValid = false;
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

    /// <summary>
    /// The parent must be a Control. Visibility is read from and written to that parent.
    /// </summary>
    public Visibility ControlVisibility
    {
        get => ((Control)Parent).Visibility;
        set => ((Control)Parent).Visibility = value;
    }
}
