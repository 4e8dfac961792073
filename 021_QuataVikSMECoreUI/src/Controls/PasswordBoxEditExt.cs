/*
 * Extends the password editor with a required flag. Required, editable fields get the required
 * background, read-only ones get the read-only foreground, and validation rejects an empty value
 * when the field is required. Enter moves focus to the next element.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using DevExpress.Xpf.Editors.Validation;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Controls;

public class PasswordBoxEditExt : PasswordBoxEdit
{
    #region Properties

    /// <summary>
    /// Together with read-only state, this turns validation off entirely.
    /// </summary>
    internal bool SkipValidationIfReadOnly { get; set; }

    private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
    private readonly PropertyChangeNotifier _isRequiredChangeNotifier;

    public bool IsRequired
    {
        get { return (bool)GetValue(IsRequiredProperty); }
        set { SetValue(IsRequiredProperty, value); }
    }
    public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(PasswordBoxEditExt));

    #endregion

    #region Constructors

    public PasswordBoxEditExt()
    {
        // Set before the notifiers exist, so it does not run IsRequiredChanged.
        IsRequired           = false;
        Focusable = true;
        // Null input is allowed, and focus may leave the editor even while the value is invalid;
        // validation runs when the value is committed, not on each keystroke.
        AllowNullInput       = true;
        InvalidValueBehavior = InvalidValueBehavior.AllowLeaveEditor;
        EditValue = "";

        CausesValidation = true;
        ValidateOnTextInput = false;

        _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
        _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
        // Watches the base IsReadOnly property so that toggling it also recolors the editor.
        _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, PasswordBoxEdit.IsReadOnlyProperty);
        _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

        Validate += new SafeEventHandler<ValidationEventArgs>(PasswordBoxEditExt_Validate).Handler;
        KeyDown += new SafeEventHandler<KeyEventArgs>(PasswordBoxEditExt_KeyDown).Handler;
    }

    #endregion

    #region Methods

    private void IsRequiredChanged(object sender, EventArgs e)
    {
        // Read-only wins over required for the background; ClearValue falls back to the styled
        // brushes.
        if (IsRequired && !IsReadOnly)
            Background = Settings.RequiredBrush;
        else
            ClearValue(BackgroundProperty);
        if (IsReadOnly)
            Foreground = Settings.ReadOnlyBrush;
        else
            ClearValue(ForegroundProperty);
    }

    private void PasswordBoxEditExt_Validate(object sender, ValidationEventArgs e)
    {
        if (SkipValidationIfReadOnly && IsReadOnly) return;
        // Null, empty and whitespace-only values all fail when the field is required; nothing else
        // is checked.
        if (IsRequired)
        {
            if (e.Value is null || string.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                e.IsValid = false;
                e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
            }
        }
    }

    private void PasswordBoxEditExt_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }

    #endregion
}
