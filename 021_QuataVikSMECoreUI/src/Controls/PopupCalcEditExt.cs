/*
 * Extends the popup calculator editor for decimal fields with required and non-negative checks. It
 * starts at 0, disallows null, applies the shared PopupCalcEditStyle and keeps the popup closed
 * while read-only. Validation treats zero as empty when the field is required and rejects negative
 * numbers unless AllowNegativeNumbers is set, except while the value is being saved. Enter moves
 * focus onward, and PageDown or Ctrl+Down opens the calculator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Controls;

public class PopupCalcEditExt : PopupCalcEdit
{
	#region Properties

	internal bool SkipValidationIfReadOnly { get; set; }
    /// <summary>
    /// False only during DoValidateWithoutRequired, which lets an empty or zero value pass the
    /// required check.
    /// </summary>
    private bool _considerRequired;

	public bool IsRequired
	{
		get { return (bool)GetValue(IsRequiredProperty); }
		set { SetValue(IsRequiredProperty, value); }
	}

	public bool AllowNegativeNumbers
	{
		get { return (bool)GetValue(AllowNegativeNumbersProperty); }
		set { SetValue(AllowNegativeNumbersProperty, value); }
	}

	public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(PopupCalcEditExt));
	public static readonly DependencyProperty AllowNegativeNumbersProperty = DependencyProperty.Register("AllowNegativeNumbers", typeof(bool), typeof(PopupCalcEditExt));

	/// <summary>
	/// Reads and sets the parent's visibility, so Parent must be a Control.
	/// </summary>
	public Visibility ControlVisibility
	{
		get { return ((Control)Parent).Visibility; }
		set { ((Control)Parent).Visibility = value; }
	}

	#endregion

	#region Constructors

	public PopupCalcEditExt()
	{
		IsRequired                   = false;
		AllowNegativeNumbers         = false;
		Focusable                    = true;
		AllowNullInput               = false;
		InvalidValueBehavior         = InvalidValueBehavior.AllowLeaveEditor;
		EditValue                    = 0m;
        MaskUseAsDisplayFormat       = true;
        CausesValidation             = true;
        ShowPopupIfReadOnly          = false;
		ValidateOnTextInput          = false;
        _considerRequired            = true;

        SelectAllOnMouseUp          = true;

		KeyDown += new SafeEventHandler<KeyEventArgs>(PopupCalcEditExt_KeyDown).Handler;
		PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(PopupCalcEditExt_PreviewKeyDown).Handler;
		PopupOpening += new SafeEventHandler<OpenPopupEventArgs>(PopupCalcEditExt_PopupOpening).Handler;
		Validate += new SafeEventHandler<ValidationEventArgs>(PopupCalcEditExt_Validate).Handler;
        // A missing resource, or one that is not a Style, leaves Style null.
        Style = Settings.GenericResources["PopupCalcEditStyle"] as Style;
	}

    #endregion

	#region Methods

    private void PopupCalcEditExt_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }

    private void PopupCalcEditExt_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // && binds tighter than ||, so this fires on PageDown alone or on Down with only Ctrl
        // held; the key is not marked handled and goes on to the editor.
        if (e.Key == Key.PageDown || e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)
        {
            this.ShowPopup();
        }
    }

    private void PopupCalcEditExt_PopupOpening(object sender, OpenPopupEventArgs e)
	{
		// Blocks the popup while read-only, including one requested by ShowPopup from the key
		// handler.
		if (IsReadOnly)
			e.Cancel = true;
	}

	private void PopupCalcEditExt_Validate(object sender, ValidationEventArgs e)
	{
        if (SkipValidationIfReadOnly && IsReadOnly)
            return;

		if (IsRequired && _considerRequired)
		{
			if (e.Value is null)
			{
				e.IsValid = false;
				e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
			}
			else if (Convert.ToDecimal(e.Value) == 0 && e.UpdateSource != DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.ValueSaving)
			{
				// Reached for a zero value outside ValueSaving, so a required zero fails while
				// typing but passes when the value is saved.
				e.IsValid = false;
				e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
			}
		}
	    // Runs after the required check and may overwrite its ErrorContent; -5 in a required field
	    // passes the zero test but fails here with ValueIsNegative.
	    if (!AllowNegativeNumbers)
	    {
            if (e.Value is null)
            {
                // Null fails here only while AllowNullInput is false, which is the constructor's
                // default.
                if (AllowNullInput == false)
                {
					e.IsValid = false;
					e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
                }
            }
            else if (Convert.ToDecimal(e.Value) < 0 && e.UpdateSource != DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.ValueSaving)
			{
				e.IsValid = false;
				e.ErrorContent = QuataVik.SME.Common.Resources.ValueIsNegative;
			}
		}
	}

    public bool DoValidateWithoutRequired()
    {
        bool bReturn = false;
        try
        {
            // Skips the required check for one validation; the finally block restores it even if
            // validation throws.
            _considerRequired = false;
            bReturn = DoValidate();
        }
        finally
        {
            _considerRequired = true;
        }

        return bReturn;
    }

    #endregion
}
