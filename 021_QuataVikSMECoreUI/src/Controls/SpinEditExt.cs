/*
 * A spin editor that can be marked as required. Three change notifiers, on IsRequired, IsReadOnly
 * and IsEnabled, all call one handler that sets the colours again from the current state. Enter
 * moves focus to the next control. When the editor is required, validation rejects a null or blank
 * value with the empty-field message.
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

public class SpinEditExt : SpinEdit
{
    public bool IsRequired
    {
        get => (bool)GetValue(IsRequiredProperty);
        set => SetValue(IsRequiredProperty, value);
    }

    public static readonly DependencyProperty IsRequiredProperty =
        DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(SpinEditExt));

    private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
    private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
    private readonly PropertyChangeNotifier _isEnabledChangeNotifier;

    public SpinEditExt()
    {
        _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
        _isRequiredChangeNotifier.ValueChanged += IsRequiredChanged;

        _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
        _isReadOnlyChangeNotifier.ValueChanged += IsRequiredChanged;

        _isEnabledChangeNotifier = new PropertyChangeNotifier(this, IsEnabledProperty);
        _isEnabledChangeNotifier.ValueChanged += IsRequiredChanged;

        KeyDown += PopupCalcEditExt_KeyDown;
        Validate += SpinEditExt_Validate;
    }

    private void SpinEditExt_Validate(object sender, ValidationEventArgs e)
    {
        // Only required editors are checked. A failed check also sets EditValue to an empty
        // string.
        if (IsRequired)
            if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()!))
            {
                e.IsValid = false;
                e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
                EditValue = "";
            }
    }

    private void PopupCalcEditExt_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter) MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
    }

    private void IsRequiredChanged(object sender, EventArgs e)
    {
        // The required brush applies only while the editor is editable. Otherwise the local
        // background is cleared, so the inherited or styled value shows again.
        if (IsRequired && !IsReadOnly)
            Background = Settings.RequiredBrush;
        else
            DependencyPropertyDescriptor.FromProperty(Control.BackgroundProperty, typeof(SpinEditExt))
                .ResetValue(this);

        // Only a read-only but enabled editor gets the read-only foreground. A disabled editor
        // falls back to its normal foreground.
        if (IsReadOnly && IsEnabled)
            Foreground = Settings.ReadOnlyBrush;
        else
            DependencyPropertyDescriptor.FromProperty(Control.ForegroundProperty, typeof(SpinEditExt)).ResetValue(this);
    }

    /// <summary>
    /// The parent must be a Control. Setting this hides or shows the whole parent, not just the
    /// editor.
    /// </summary>
    public Visibility ControlVisibility
    {
        get => ((Control)Parent).Visibility;
        set => ((Control)Parent).Visibility = value;
    }
}
