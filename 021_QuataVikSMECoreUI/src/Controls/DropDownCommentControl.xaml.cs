/*
 * A WPF user control that pairs a DevExpress ButtonEdit (CodeEdit) with a drop-down button, so a
 * value can be typed or picked from a ModalBrowser over an IDropDownView. DropDownClick validates
 * the editor, places the browser just below it and raises ClickDropDown, which may cancel. It then
 * writes the chosen row back, either as KeyValue alone or as editor text plus KeyValue.
 * CodeEdit_Validate enforces IsRequired and records _previousValidationValue, which seeds the next
 * browser lookup. Editor events are wired when the control raises Initialized, and two property
 * notifiers recolor the editor whenever IsRequired or IsReadOnly changes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using QuataVik.SME.Core.UI.Controls;

namespace QuataVik.SME.Core.UI.Controls
{
   public partial class DropDownCommentControl : System.Windows.Controls.UserControl
   {
      #region fields
      /// <summary>
      /// Data view behind the browser; DropDownClick dereferences it without a null check, so it
      /// must be assigned before the drop-down opens, and any exception there goes to
      /// Settings.ErrorHandler.
      /// </summary>
      private IDropDownView _idv;
      private object _keyValue;
      /// <summary>
      /// Null until the first validation; CodeEdit_Validate sets it to "" for empty input, or to
      /// KeyValue's text when the view has no key member. While null, the browser lookup falls back
      /// to the editor text.
      /// </summary>
      private string _previousValidationValue;
      private bool _isTextEditable = true;
      /// <summary>
      /// True at all times except inside DoValidateWithoutRequired, which turns off the IsRequired
      /// check for one validation pass.
      /// </summary>
      private bool _considerRequired;
      private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
      private readonly PropertyChangeNotifier _isRequiredChangeNotifier;

      /// <summary>
      /// When true and the control is read-only, the Validate handler returns at once, so the value
      /// passes and _previousValidationValue is left unchanged.
      /// </summary>
      internal bool SkipValidationIfReadOnly { get; set; }

      #endregion

      #region events
      public delegate void BrowseBeginEventHandler(object sender);
      public event BrowseBeginEventHandler BrowseBegin;

      public delegate void BrowseEndEventHandler(object sender);
      public event BrowseEndEventHandler BrowseEnd;


      public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
      public event EditValueChangedEventHandler EditValueChanged;

      public delegate void EditKeyValueChangedEventHandler(object sender, EditKeyValueChangedEventArgs e);
      public event EditKeyValueChangedEventHandler EditKeyValueChanged;

      public delegate void BtnClearClickedEventHandler(object sender, EditKeyValueChangedEventArgs e);
      public event BtnClearClickedEventHandler BtnClearClicked;

      public delegate void BtnSearchClickedEventHandler(object sender, EditKeyValueChangedEventArgs e);
      public event BtnSearchClickedEventHandler BtnSearchClicked;

      public delegate void ClickDropDownEventHandler(object sender, DropDownControlEventArgs e);
      public event ClickDropDownEventHandler ClickDropDown;
      #endregion

      #region properties
      public Window Owner { get; set; }

      public bool ShowClearButton
      {
         set
         {
            btnClear.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
         }
      }
      public bool ShowSearchButton
      {
         set
         {
            btnSearch.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
         }
      }
      public bool IsReadOnly
      {
         get
         {
            return (bool)GetValue(IsReadOnlyProperty);
         }
         set
         {
            SetValue(IsReadOnlyProperty, value);
            // The editor is read-only if either flag demands it; with IsReadOnly false and
            // IsTextEditable false, typing is blocked but the drop-down stays enabled, so a value
            // can still be picked.
            CodeEdit.IsReadOnly = value || !IsTextEditable;
            DropDown.IsEnabled = !value;
            if (value)
            {
               CodeEdit.Foreground = Settings.ReadOnlyBrush;
            }
            else
            {
               CodeEdit.Foreground = Settings.GetForegroundBrush();
            }
         }

      }

      /// <summary>
      /// Requires Parent to be a Control; any other parent, or none, makes the cast fail in both
      /// accessors.
      /// </summary>
      public Visibility ControlVisibility
      {
         get
         {
            return ((Control)Parent).Visibility;
         }
         set
         {
            ((Control)Parent).Visibility = value;
         }
      }

      public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(DropDownCommentControl));
      public bool IsRequired
      {
         get
         {
            return (bool)GetValue(IsRequiredProperty);
         }
         set
         {
            SetValue(IsRequiredProperty, value);
         }
      }
      /// <summary>
      /// Registered with the default metadata, so the value starts as false; writes that go
      /// straight to this property instead of the IsReadOnly setter only reach IsRequiredChanged
      /// through the notifier.
      /// </summary>
      public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DropDownCommentControl));
      public bool IsTextEditable
      {
         get
         {
            return _isTextEditable;
         }
         set
         {
            // Same combination as in the IsReadOnly setter, evaluated from the other side.
            CodeEdit.IsReadOnly = !value || IsReadOnly;
            _isTextEditable = value;
         }
      }

      public object KeyValue
      {
         get
         {
            return _keyValue;
         }
         set
         {
            // Null and any value that is not IComparable throw here, so null cannot be assigned;
            // only the Delete key path clears _keyValue, and it does so directly.
            if (!(value is IComparable))
            {
               throw new NotImplementedException();
            }
            if (((IComparable)value).CompareTo(_keyValue) != 0)
            {
               _keyValue = value;
            }

            // Raised on every assignment, even when the comparison above left the key unchanged.
            if (EditKeyValueChanged != null)
            {
               EditKeyValueChanged(this, new EditKeyValueChangedEventArgs(_keyValue));
            }
         }
      }
      public string Text
      {
         get
         {
            return CodeEdit.Text;
         }
         set
         {
            // Any pending validation error is cleared first so the new text is not shown with the
            // old error.
            if (CodeEdit.HasValidationError)
            {
               CodeEdit.ClearError();
            }
            CodeEdit.Text = value;
         }
      }

      public IDropDownView DataView
      {
         get
         {
            return _idv;
         }
         set
         {
            _idv = value;
         }
      }

      public short MaxLength
      {
         get
         {
            // Narrowing to short throws OverflowException if the editor's MaxLength is above
            // 32767.
            return Convert.ToInt16(CodeEdit.MaxLength);
         }
         set
         {
            CodeEdit.MaxLength = value;
         }
      }
      #endregion

      #region	constructor
      public DropDownCommentControl()
      {
         // Subscribing before InitializeComponent ensures the wiring handler is already attached
         // when loading the XAML raises Initialized.
         Initialized += new SafeEventHandler<EventArgs>(DropDownCommentControl_Initialized).Handler;
         InitializeComponent();
         ShowClearButton = false;
         ShowSearchButton = false;
         IsRequired = false;
         // Assigned through the setter so the editor's read-only state, foreground and drop-down
         // enablement are applied from the start.
         IsReadOnly = false;
         _considerRequired = true;
         // The notifiers are created after the initial values are set, so those assignments do not
         // raise IsRequiredChanged; both notifiers use the same handler because the colors depend
         // on both properties.
         _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
         _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
         _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
         _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
      }
      #endregion

      #region methods

      /// <summary>
      /// The required background applies only when the field is required and editable; otherwise
      /// ResetValue removes the local Background and Foreground values, so the editor falls back to
      /// its style or default.
      /// </summary>
      private void IsRequiredChanged(object sender, EventArgs e)
      {
         if (IsRequired && !IsReadOnly)
         {
            CodeEdit.Background = Settings.RequiredBrush;
         }
         else
         {
            DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(PopupBaseEdit)).ResetValue(CodeEdit);
         }
         if (IsReadOnly)
         {
            CodeEdit.Foreground = Settings.ReadOnlyBrush;
         }
         else
         {
            DependencyPropertyDescriptor.FromProperty(ForegroundProperty, typeof(PopupBaseEdit)).ResetValue(CodeEdit);
         }
      }
      /// <summary>
      /// The finally block restores _considerRequired even if validation throws, so later
      /// DoValidate calls still check IsRequired.
      /// </summary>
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
            _considerRequired = true;
         }
         return result;
      }
      public bool DoValidate()
      {
         // Runs CodeEdit's validation, which raises the Validate event handled by
         // CodeEdit_Validate.
         return CodeEdit.DoValidate();
      }

      #region event handling

      private void Clear_Click(object sender, RoutedEventArgs e)
      {
         // Only raises the event with the current key; the subscriber is responsible for any
         // clearing. Clicks are ignored while the control is read-only, unlike the search button
         // below.
         if (!IsReadOnly && BtnClearClicked != null)
         {
            BtnClearClicked(this, new EditKeyValueChangedEventArgs(_keyValue));
         }
      }
      private void Search_Click(object sender, RoutedEventArgs e)
      {
         if (BtnSearchClicked != null)
         {
            BtnSearchClicked(this, new EditKeyValueChangedEventArgs(_keyValue));
         }
      }
      private void DropDown_Click(object sender, RoutedEventArgs e)
      {
         DropDownClick();
      }
      private void CodeEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
      {
         if (EditValueChanged != null)
         {
            EditValueChanged(this, e);
         }
      }
      private void CodeEdit_KeyDown(object sender, KeyEventArgs e)
      {
         // Enter moves focus to the next control in tab order instead of being handled by the
         // editor.
         if (e.Key == Key.Enter)
         {
            ((Control)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
         }
      }
      private void CodeEdit_PreviewKeyDown(object sender, KeyEventArgs e)
      {
         // PageDown or Ctrl+Down opens the browser; PageUp or Ctrl+Up opens it in up mode, which
         // also passes the editor text as the search string.
         if ((e.Key == Key.PageDown) || (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control))
         {
            DropDownClick();
            e.Handled = true;
         }
         else if ((e.Key == Key.PageUp) || (e.Key == Key.Up && Keyboard.Modifiers == ModifierKeys.Control))
         {
            DropDownClick(true);
            e.Handled = true;
         }
         else if ((e.Key == Key.Delete) && Keyboard.Modifiers == ModifierKeys.None)
         {
            // Delete clears the key only when the text cannot be edited; the displayed text is
            // left as it is, and for editable text the key goes to the editor unchanged.
            if (!IsTextEditable)
            {
               e.Handled = true;
               _keyValue = null;
               if (EditKeyValueChanged != null)
               {
                  EditKeyValueChanged(this, new EditKeyValueChangedEventArgs(_keyValue));
               }
            }
         }
      }
      private void CodeEdit_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e)
      {
         if (SkipValidationIfReadOnly && IsReadOnly)
            return;

         // Whitespace-only input counts as empty, so "   " fails a required check just like null.
         if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString().Trim()))
         {
            _previousValidationValue = "";

            if (IsRequired && _considerRequired)
            {
               e.IsValid = false;
               e.ErrorContent = QuataVik.SME.Common.Resources.FieldIsEmptyWithoutName;
            }
         }
         else
         {
            // For views without a key member, the current key's text is remembered as the lookup
            // value for the next browse.
            if (_idv != null && !_idv.KeyMemberSupported)
            {
               if (KeyValue != null)
               {
                  _previousValidationValue = KeyValue.ToString();
               }
            }
         }
      }
      #endregion

      private void DropDownClick(bool upClick = false)
      {
         try
         {
            if (IsReadOnly)
            {
               return;
            }
            // The result is ignored; the call runs for its side effect of refreshing
            // _previousValidationValue before the lookup value is chosen.
            DoValidate();
            double top = 0;
            double left = 0;
            GetCoordinatesForPopup(ref top, ref left);
            DropDownControlEventArgs args = new DropDownControlEventArgs(this, _idv, Owner, top, left);
            args.UpClick = upClick;
            if (ClickDropDown != null)
            {
               ClickDropDown(this, args);
            }
            // A ClickDropDown subscriber can set Cancel to stop the browser from opening.
            if (args.Cancel)
            {
               return;
            }

            ModalBrowser browser = new ModalBrowser(_idv, false, true);
            browser.Top = top;
            browser.Left = left;
            // Key-based views open with an empty lookup, while other views look up the remembered
            // value or the current text.
            if (_idv.KeyMemberSupported)
            {
               browser.LookUpValue = "";
            }
            else
            {
               if (_previousValidationValue == null)
               {
                  browser.LookUpValue = CodeEdit.Text;
               }
               else
               {
                  browser.LookUpValue = _previousValidationValue;
               }
            }
            browser.Owner = Owner;
            // This reads args.UpClick after subscribers ran, while Show below receives the
            // original upClick parameter.
            if (args.UpClick)
            {
               browser.SearchString = CodeEdit.Text;
            }
            if (BrowseBegin != null)
            {
               BrowseBegin(this);
            }
            // Show returns true when a row was chosen; BrowseEnd is raised in both branches,
            // before KeyValue changes.
            if (browser.Show(upClick))
            {
               if (BrowseEnd != null)
               {
                  BrowseEnd(this);
               }
               if (_idv.KeyMemberSupported)
               {
                  KeyValue = _idv.KeyMember(browser.SelectedRowIndex);
               }
               else
               {
                  // The text is set before KeyValue so EditKeyValueChanged subscribers already see
                  // the new comment text.
                  CodeEdit.Text = _idv.CommentMember(browser.SelectedRowIndex);
                  KeyValue = _idv.ValueMember(browser.SelectedRowIndex);
               }
            }
            else
            {
               if (BrowseEnd != null)
               {
                  BrowseEnd(this);
               }
            }
         }
         catch (Exception ex)
         {
            Settings.ErrorHandler(ex, true);
         }
      }
      /// <summary>
      /// Converts the editor's top-left corner from device pixels to device-independent units. For
      /// example, at 150% scaling the device point (300, 150) becomes (200, 100), and with
      /// ActualHeight 22 this gives top = 122 and left = 200. The control needs a presentation
      /// source, so it must be shown in a window first.
      /// </summary>
      private void GetCoordinatesForPopup(ref double top, ref double left)
      {
         var location = CodeEdit.PointToScreen(new Point(0, 0));
         Point dpiindependentMPoint = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(location);
         top = dpiindependentMPoint.Y + CodeEdit.ActualHeight;
         left = dpiindependentMPoint.X;
      }
      #endregion

      private void DropDownCommentControl_Initialized(object sender, EventArgs e)
      {
         // Editor and button handlers are attached here, wrapped in SafeEventHandler, rather than
         // in XAML.
         DropDown.Click += new SafeEventHandler<RoutedEventArgs>(DropDown_Click).Handler;
         CodeEdit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CodeEdit_EditValueChanged).Handler;
         CodeEdit.KeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_KeyDown).Handler;
         CodeEdit.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_PreviewKeyDown).Handler;
         CodeEdit.Validate += new SafeEventHandler<DevExpress.Xpf.Editors.ValidationEventArgs>(CodeEdit_Validate).Handler;
         btnClear.Click += new SafeEventHandler<RoutedEventArgs>(Clear_Click).Handler;
         btnSearch.Click += new SafeEventHandler<RoutedEventArgs>(Search_Click).Handler;
         ASFontHelper.SetFontSettings(this);
      }

      /// <summary>
      /// Exposes the inner editor so callers can reach settings this control does not forward.
      /// </summary>
      public ButtonEdit InnerCodeEdit
      {
         get
         {
            return CodeEdit;
         }
      }
   }

   /// <summary>
   /// Passed to ClickDropDown subscribers; the browser is placed with the values computed before
   /// the event, not with Top or Left as they stand after it.
   /// </summary>
   public class DropDownControlEventArgs : EventArgs
   {
      public Control MyControl { get; set; }
      public double Top { get; set; }
      public double Left { get; set; }
      public Window Owner { get; set; }
      public IDropDownView DataView { get; set; }
      public bool Cancel { get; set; }
      public bool UpClick { get; set; }

      public DropDownControlEventArgs(Control myControl, IDropDownView dataView, Window owner, double top, double left)
      {
         MyControl = myControl;
         DataView = dataView;
         Owner = owner;
         Top = top;
         Left = left;
         Cancel = false; // default
      }
   }

   /// <summary>
   /// Carries the same position data as DropDownControlEventArgs, plus Handled, Value and Comment,
   /// which start as false and empty strings.
   /// </summary>
   public class DropDownControlAddEventArgs : EventArgs
   {
      public Control MyControl { get; set; }
      public double Top { get; set; }
      public double Left { get; set; }
      public Window Owner { get; set; }
      public IDropDownView DataView { get; set; }
      public bool Handled { get; set; }
      public string Value { get; set; }
      public string Comment { get; set; }

      public DropDownControlAddEventArgs(Control myControl, IDropDownView dataView, Window owner, double top, double left)
      {
         MyControl = myControl;
         DataView = dataView;
         Owner = owner;
         Top = top;
         Left = left;
         Handled = false;
         Value = "";
         Comment = "";
      }
   }
}
