/*
 * Combines a code editor and a drop-down button into one field that holds several codes as a
 * single comma-separated string, and shows a comment beside it only when exactly one code is
 * chosen. Typed text is checked in CodeEdit_Validate, first by any Validate subscriber and
 * otherwise by matching each code against the values list of the attached IDropDownView, then
 * rewritten in list order. The button, PageUp/PageDown and Ctrl+Up/Down open a modal multi-select
 * browser placed under the editor and preselected from the last validated text.
 * _previousValidationValue carries that text from validation to the browser, and
 * _suppressValidation stops the handler from re-checking values the control writes back itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.Controls;

public partial class MultiSelectDropDownControl : UserControl
{
    #region Properties
    /// <summary>
    /// Only takes effect together with IsReadOnly; then CodeEdit_Validate returns at once and
    /// leaves the value unchecked.
    /// </summary>
    internal bool SkipValidationIfReadOnly { get; set; } = false;

    /// <summary>
    /// View used to match codes, build the text and look up comments whenever no other view is
    /// passed in.
    /// </summary>
    private IDropDownView _idv;
    /// <summary>
    /// True while this control writes EditValue itself, so a validation run triggered meanwhile
    /// records the text but skips the lookup and the Validate event.
    /// </summary>
    private bool          _suppressValidation;
    /// <summary>
    /// Last non-empty text seen by validation, or empty after an empty value; DropDownClick uses it
    /// to preselect rows and to seed the browser's lookup and search.
    /// </summary>
    private String        _previousValidationValue;

    public Window Owner { get; set; }

    public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(MultiSelectDropDownControl));
    public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(MultiSelectDropDownControl));

    /// <summary>
    /// False only for the span of DoValidateWithoutRequired, so an empty value passes even when
    /// IsRequired is set.
    /// </summary>
    private bool _considerRequired;

    /// <summary>
    /// Both notifiers call IsRequiredChanged, so a change to either property recolors the editor.
    /// </summary>
    private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
    private readonly PropertyChangeNotifier _isRequiredChangeNotifier;


    public bool IsRequired
    {
        get { return (bool)GetValue(IsRequiredProperty); }
        set { SetValue(IsRequiredProperty, value); }
    }

    public bool IsReadOnly
    {
        get { return (bool)GetValue(IsReadOnlyProperty); }
        set
        {
            SetValue(IsReadOnlyProperty, value);
            // Besides the dependency property, the setter pushes the state to the inner editor and
            // disables the button; CodeEdit.IsReadOnly is what DropDownClick checks before
            // opening.
            CodeEdit.IsReadOnly = value;
            DropDown.IsEnabled = !value;
        }
    }

    /// <summary>
    /// Reads and sets the visibility of the parent element rather than of this control, so Parent
    /// must be a Control.
    /// </summary>
    public Visibility ControlVisibility
    {
        get { return ((Control)Parent).Visibility; }
        set { ((Control)Parent).Visibility = value; }
    }

    public string SelectedString
    {
        get { return CodeEdit.Text; }
        set
        {
            // An error left from an earlier value is cleared before the text is replaced from
            // code, so the new text does not show the old message.
            if (CodeEdit.HasValidationError)
                CodeEdit.ClearError();
            CodeEdit.Text = value;
        }
    }

    public List<string> SelectedList()
    {
        return SelectedString.SplitSelected();
    }

    public List<T> SelectedList<T>() where T : IEquatable<T>, IComparable<T>
    {
        return SelectedString.SplitSelected<T>();
    }

    #endregion

    #region Constructors

    public MultiSelectDropDownControl()
    {
        Initialized += new SafeEventHandler<EventArgs>(MultiSelectDropDownControl_Initialized).Handler;
        InitializeComponent();

        // These defaults are set before the notifiers exist, so they do not run IsRequiredChanged;
        // the IsReadOnly assignment still goes through the setter and enables the editor and
        // button.
        IsRequired = false;
        IsReadOnly = false;
        _considerRequired = true;
        _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
        _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
        _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
        _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

        Initialized += new SafeEventHandler<EventArgs>(MultiSelectDropDownControl_Initialized).Handler;
        DropDown.Click += new SafeEventHandler<RoutedEventArgs>(DropDown_Click).Handler;
        CodeEdit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CodeEdit_EditValueChanged).Handler;
        CodeEdit.KeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_KeyDown).Handler;
        CodeEdit.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_PreviewKeyDown).Handler;
        CodeEdit.Validate += new SafeEventHandler<ValidationEventArgs>(CodeEdit_Validate).Handler;
    }

    #endregion

    #region Methods

    private void IsRequiredChanged(object sender, EventArgs e)
    {
        // The required background applies only while the field is editable, and read-only state
        // gets the read-only foreground; ClearValue falls back to the styled or inherited brush.
        if (IsRequired && !IsReadOnly)
            CodeEdit.Background = Settings.RequiredBrush;
        else
            CodeEdit.ClearValue(BackgroundProperty);
        if (IsReadOnly)
            CodeEdit.Foreground = Settings.ReadOnlyBrush;
        else
            CodeEdit.ClearValue(ForegroundProperty);
    }

    public bool DoValidateWithoutRequired()
    {
        bool bReturn = false;
        try
        {
            // The required check is switched off for one DoValidate call; the finally block
            // restores it even if validation throws.
            _considerRequired = false;
            bReturn           = DoValidate();
        }
        finally
        {
            _considerRequired = true;
        }

        return bReturn;
    }

    public DataViews.IDropDownView DataView
    {
        get { return _idv; }
        set
        {
            _idv           = value;
            // Attaching a view resizes the editor to the width calculated for 20 characters.
            CodeEdit.Width = SizeCalculator.WidthForString(20);
        }
    }

    public delegate void BrowseBeginEventHandler(object sender);

    /// <summary>
    /// Raised just before the modal browser opens; BrowseEnd follows once it closes, with or
    /// without a selection.
    /// </summary>
    public event BrowseBeginEventHandler BrowseBegin;

    public delegate void BrowseEndEventHandler(object sender);

    public event BrowseEndEventHandler BrowseEnd;

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    /// <summary>
    /// Forwards every EditValueChanged of the inner editor, including values written back by
    /// validation and by the browser.
    /// </summary>
    public event EditValueChangedEventHandler EditValueChanged;

    public delegate void ClickDropDownEventHandler(object sender, DropDownControlEventArgs e);

    /// <summary>
    /// Raised with the popup position and views before the browser opens; a handler that sets
    /// Cancel stops the drop-down.
    /// </summary>
    public event ClickDropDownEventHandler ClickDropDown;

    public delegate void ValidateEventHandler(object sender, MultiSelectDropDownControlValidateEventArgs e);

    /// <summary>
    /// Lets the host validate non-empty text itself: a handler that sets Handled decides validity
    /// and may replace the value and comment.
    /// </summary>
    public event ValidateEventHandler Validate;

    public bool DoValidate()
    {
        // Runs the inner editor's validation, which raises CodeEdit_Validate, and returns whether
        // the value is valid.
        return CodeEdit.DoValidate();
    }

    protected internal ButtonEdit InnerControl
    {
        get { return CodeEdit; }
    }

    public ButtonEdit InnerCodeEdit
    {
        get => CodeEdit;
    }

    #endregion

    #region EventHandler

    private void DropDown_Click(object sender, RoutedEventArgs e)
    {
        DropDownClick();
    }

    /// <summary>
    /// Enter moves focus to the next element instead of staying in the editor.
    /// </summary>
    private void CodeEdit_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            (sender as UIElement)!.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }

    private void CodeEdit_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // PageDown or Ctrl+Down opens the browser normally, PageUp or Ctrl+Up opens it with
        // upClick set; marking the key handled keeps the editor from acting on it too.
        if (e.Key == Key.PageDown || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control))
        {
            DropDownClick();
            e.Handled = true;
        }
        else if (e.Key == Key.PageUp || (e.Key == Key.Up && Keyboard.Modifiers == ModifierKeys.Control))
        {
            DropDownClick(true);
            e.Handled = true;
        }
    }

    private void CodeEdit_Validate(object sender, ValidationEventArgs e)
    {
        if (SkipValidationIfReadOnly && IsReadOnly) return;
        // Whitespace-only text counts as empty: the stored value, the comment and the remembered
        // text are all reset to empty before the required check.
        if ((e.Value is null) || (string.IsNullOrWhiteSpace(e.Value.ToString())))
        {
            _previousValidationValue = "";
            CommentEdit.Text = "";
            CodeEdit.EditValue = "";
            if (IsRequired && _considerRequired)
            {
                e.IsValid = false;
                e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
            }
        }
        else
        {
            string code = e.Value.ToString();
            _previousValidationValue = code;
            // Skipped while this control writes EditValue itself, since that text was already
            // resolved.
            if (!_suppressValidation)
            {
                MultiSelectDropDownControlValidateEventArgs args = new MultiSelectDropDownControlValidateEventArgs()
                {
                    Value = code
                };
                // A subscriber that leaves Handled false falls through to the list lookup below.
                Validate?.Invoke(this, args);
                if (args.Handled)
                {
                    if (args.IsValid)
                    {
                        // args.Value still holds the typed text unless the handler changed it, so
                        // an accepted value the handler left alone is written back as typed.
                        _suppressValidation = true;
                        CodeEdit.EditValue = args.Value;
                        CommentEdit.Text = args.Comment;
                        _suppressValidation = false;
                    }
                    else
                    {
                        CommentEdit.Text = "";
                        e.IsValid = false;
                        // A blank ErrorMessage falls back to the generic not-in-list text.
                        if (String.IsNullOrWhiteSpace(args.ErrorMessage))
                        {
                            e.ErrorContent = QuataVik.SME.Common.Resources.ValueDoesNotExistInTheList;
                        }
                        else
                        {
                            e.ErrorContent = args.ErrorMessage;
                        }
                    }
                }
                else
                {
                    // With values A, B, C: " C, A " gives rows [2, 0] with no error, while "C, X"
                    // gives [2] and flags an error because X matches nothing.
                    List<int> selectedList = GetSelectedList(code, out bool errorExists);
                    if (errorExists)
                    {
                        CommentEdit.Text = "";
                        e.IsValid        = false;
                        e.ErrorContent   = QuataVik.SME.Common.Resources.ValueDoesNotExistInTheList;
                    }
                    else
                    {
                        // Sorting by row index rewrites the text in list order, so "C, A" becomes
                        // "A,C"; duplicates are kept, so "A, A" stays "A,A".
                        selectedList.Sort();
                        _suppressValidation = true;
                        CodeEdit.EditValue  = GetStringRepresentation(selectedList);
                        // A comment is shown only for a single selection and is taken from that
                        // row's comment member.
                        if (selectedList.Count == 1)
                        {
                            string comment = _idv.CommentMember(selectedList[0]);
                            CommentEdit.Text = comment;
                        }
                        else
                        {
                            CommentEdit.Text = "";
                        }

                        _suppressValidation = false;
                    }
                }
            }
        }
    }

    private void CodeEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        EditValueChanged?.Invoke(this, e);
    }

    #endregion EventHandler

    #region Private methods

    private void DropDownClick(bool upClick = false)
    {
        try
        {
            if (CodeEdit.IsReadOnly) return;
            // The result is ignored: even invalid text is remembered, and only its matching codes
            // get preselected.
            DoValidate(); // to fill the _previousValidationValue
            // If screen coordinates cannot be found, the drop-down does nothing.
            if (!GetCoordinatesForPopup(out var top, out var left)) return;
            var args = new DropDownControlEventArgs(this, _idv, Owner, top, left)
            {
                UpClick = upClick
            };
            ClickDropDown?.Invoke(this, args);
            if (args.Cancel) return; //the user cancels it

            // The browser opens in multi-select mode with the rows matching the remembered text
            // already selected; codes with no match are dropped silently here.
            var mb = new ModalBrowser(_idv, false, true)
            {
                Top = top,
                Left = left,
                MultiSelect = true,
                SelectedRows = GetSelectedList(_previousValidationValue, out _)
            };
            // The first remembered code becomes the lookup value, so "B, C" looks up "B".
            if (!String.IsNullOrWhiteSpace(_previousValidationValue))
            {
                var values = _previousValidationValue.Split(",");
                if (values.Length > 0) mb.LookUpValue = values[0].Trim();
            }

            mb.Owner = Owner;

            if (args.UpClick) mb.SearchString = _previousValidationValue;

            BrowseBegin?.Invoke(this);
            // True means a selection was confirmed; its rows replace the editor text in the order
            // the browser returns them, under the suppress flag.
            if (mb.Show(upClick))
            {
                BrowseEnd?.Invoke(this);
                _suppressValidation = true;

                if (mb.SelectedRows.Count == 1)
                {
                    string comment = _idv.CommentMember(mb.SelectedRows[0]);
                    CommentEdit.Text = comment;
                }
                else CommentEdit.Text = "";

                CodeEdit.EditValue = GetStringRepresentation(mb.SelectedRows);
                _suppressValidation = false;
            }

            else BrowseEnd?.Invoke(this);
        }
        catch (Exception e)
        {
            // Any failure goes to the shared error handler, and the suppress flag is reset so
            // later validation is not left switched off.
            Settings.ErrorHandler(e, true);
            _suppressValidation = false;
        }
    }

    private bool GetCoordinatesForPopup(out double top, out double left)
    {
        try
        {
            // PointToScreen yields device pixels; TransformFromDevice converts them to the
            // device-independent units used for window Top and Left, and the popup is placed just
            // below the editor.
            var p = CodeEdit.PointToScreen(new Point());
            var p2 = PresentationSource.FromVisual(this)!.CompositionTarget!.TransformFromDevice.Transform(p);
            top = p2.Y + CodeEdit.ActualHeight;
            left = p2.X;
            return true;
        }
        catch (Exception)
        {
            // Reached, for example, when the control has no presentation source; the caller then
            // abandons the drop-down.
            top = 0;
            left = 0;
            return false;
        }
    }

    /// <summary>
    /// Lets a ClickDropDown handler resolve the remembered text against its own view; errorExists
    /// reports whether any code was unmatched.
    /// </summary>
    public List<int> GetPreviousSelectedRows(IDropDownView idvClickDropDown, ref bool errorExists)
    {
        return GetSelectedList(_previousValidationValue, out errorExists, idvClickDropDown);
    }

    /// <summary>
    /// Writes rows from a handler's view back as text, unsorted and without setting the suppress
    /// flag.
    /// </summary>
    public void SetSelectedString(IDropDownView idvClickDropDown, List<int> selectedRows)
    {
        CodeEdit.EditValue = GetStringRepresentation(selectedRows, idvClickDropDown);
    }

    private List<int> GetSelectedList(string stringRepresentation, out bool errorExists, IDropDownView idvClickDropDown = null)
    {
        List<int>     selectedList = new List<int>();
        errorExists = false; 
        // Entries are trimmed in the list returned by ValuesList before matching, so padding in
        // the view does not stop a match.
        var lv = (idvClickDropDown ?? _idv).ValuesList();

        for (var i = 0; i <= lv.Count - 1; i++)
        {
            lv[i] = lv[i].Trim();
        }

        // Empty input splits into one empty piece, which is skipped, giving an empty list and no
        // error.
        var strValues = stringRepresentation.Split(",");
        for (var i = 0; i <= strValues.Length - 1; i++)
        {
            var value = strValues[i].Trim();
            if (!string.IsNullOrWhiteSpace(value))
            {
                bool bFound = false;
                for (int j = 0; j <= lv.Count - 1; j++)
                {
                    // Matching is exact and case-sensitive, and the first equal row wins.
                    if (value == lv[j])
                    {
                        selectedList.Add(j);
                        bFound = true;
                        break;
                    }
                }

                // A single unmatched code flags the whole input, but the matched codes are still
                // returned.
                errorExists = errorExists || !bFound;
            }
        }

        return selectedList;
    }

    private string GetStringRepresentation(List<int> selectedList, IDropDownView idvClickDropDown = null)
    {
        StringBuilder sb      = new StringBuilder();
        bool          isFirst = true;
        var           dv      = idvClickDropDown ?? _idv;
        for (int i = 0; i <= selectedList.Count - 1; i++)
        {
            if (isFirst)
                isFirst = false;
            else
                sb.Append(',');
            // Joined with bare commas and no spaces; an empty list yields an empty string.
            sb.Append(dv.ValueMember(selectedList[i]).Trim());
        }

        return sb.ToString();
    }

    #endregion Private methods

    private void MultiSelectDropDownControl_Initialized(object sender, EventArgs e)
    {
        this.SetFontSettings();
    }
}
