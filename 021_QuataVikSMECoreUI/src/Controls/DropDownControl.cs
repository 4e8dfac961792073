/*
 * A WPF user control that pairs a DevExpress code editor with a comment box and gets its lookups,
 * validation and optional add, edit and filtered-search dialogs from an IDropDownView. Code is
 * bound two-way to the editor's EditValue. The editor's Validate event asks the view to resolve a
 * typed code into a comment and a normalized code, and marks the field invalid when CheckValue is
 * set and the view rejects the code. The browse, add, edit and search paths write their results
 * into both boxes while _suppressValidation is raised, so the view is not queried again for a
 * value it has just produced. Assign DataView after AllowAdditionButtons, because the extra
 * buttons are only created inside the DataView setter.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Core.UI.Controls;

public partial class DropDownControl : UserControl, INotifyPropertyChanged
{
	/// <summary>
	/// Set only through DataView, and used directly by validation and by every dialog path, so
	/// DataView should be assigned before the user types or presses a button.
	/// </summary>
	private IDropDownView _idv;
	/// <summary>
	/// When true, a code the view rejects makes the field invalid. When false, the rejected code
	/// stays and only the comment is cleared; with ShowComment also false, non-empty values are
	/// accepted without any lookup.
	/// </summary>
	public bool CheckValue { get; set; } = true;
	/// <summary>
	/// Marks the field that holds the parent record's key (a directory dialog's code field).
	/// </summary>
	public bool IsParentData { get; set; }
	/// <summary>
	/// Raised while dialog results are written into the editors, so CodeEdit_Validate skips the
	/// lookup; each writer lowers it again, including in its catch block.
	/// </summary>
	private bool _suppressValidation;

	public delegate void BrowseBeginEventHandler(object sender);
	public delegate void BrowseEndEventHandler(object sender);
	public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
	public delegate void EditValueChangingEventHandler(object sender, EditValueChangingEventArgs e);
	public delegate void ClickDropDownEventHandler(object sender, DropDownControlEventArgs e);

	public delegate void ClickAddDropDownEventHandler(object sender, DropDownControlAddEventArgs e);
	public delegate void ClickEditDropDownEventHandler(object sender, DropDownControlAddEventArgs e);

	public event BrowseBeginEventHandler BrowseBegin;
	public event BrowseEndEventHandler BrowseEnd;
	public event EditValueChangedEventHandler EditValueChanged;
	public event EditValueChangingEventHandler EditValueChanging;
	public event ClickDropDownEventHandler ClickDropDown;
	public event ClickAddDropDownEventHandler ClickAddDropDown;
	public event ClickEditDropDownEventHandler ClickEditDropDown;
	public event PropertyChangedEventHandler PropertyChanged;
	
	public event EditAdditionalValueChangedEventHandler EditAdditionalValueChanged;
	public delegate void EditAdditionalValueChangedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// The buttons are created lazily by the DataView setter and kept here, so assigning DataView
	/// again reuses them instead of adding duplicates.
	/// </summary>
	private ButtonInfo _buttonEdit;

	private ButtonInfo _buttonAdd;
	private ButtonInfo _buttonFilteredSearch;

	/// <summary>
	/// True at all times except inside DoValidateWithoutRequired, where an empty required field is
	/// allowed to pass.
	/// </summary>
	private bool _considerRequired;
	private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
	private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
	private readonly PropertyChangeNotifier _isEnabledChangeNotifier;

	/// <summary>
	/// When set together with IsReadOnly, CodeEdit_Validate stops after clearing blank input and
	/// never reports an error.
	/// </summary>
	internal bool SkipValidationIfReadOnly { get; set; }

	public Window Owner { get; set; }

	public string ValueDoesNotExistInTheListMessage { get; set; }

	public bool AllowAdditionButtons { get; set; }

	public bool IsRequired
	{
		get => (bool)GetValue(IsRequiredProperty);
		set => SetValue(IsRequiredProperty, value);
	}

	public bool HasValidationError => CodeEdit.HasValidationError;

	/// <summary>
	/// Returns the text only while the editor has no error; for example, a code the view rejected
	/// yields an empty string.
	/// </summary>
	public string ValidValueOrEmpty => CodeEdit.HasValidationError ? string.Empty : CodeEdit.Text;

	/// <summary>
	/// Requires the control's Parent to be a Control, since both accessors cast it.
	/// </summary>
	public Visibility ControlVisibility
	{
		get => ((Control)Parent).Visibility;
		set => ((Control)Parent).Visibility = value;
	}

	public bool IsReadOnly
	{
		get => (bool)GetValue(IsReadOnlyProperty);
		// These extra steps run only when this CLR setter is called. Changes made through bindings
		// or styles reach only the notifier handler, which restyles the editors but does not touch
		// CodeEdit.IsReadOnly or the buttons.
		set
		{
			SetValue(IsReadOnlyProperty, value);
			CodeEdit.IsReadOnly = value;
			DropDown.IsEnabled = !value;
			
			// Each button is enabled only when the control is editable, a view is set and that
			// view currently permits the action.
			if (_buttonAdd != null) _buttonAdd.IsEnabled = !value && _idv != null && _idv.AddNewEnabled;
			if (_buttonEdit != null) _buttonEdit.IsEnabled = !value && _idv != null && _idv.EditEnabled;
			if (_buttonFilteredSearch != null) _buttonFilteredSearch.IsEnabled = !value && _idv != null && _idv.FilteredSearchEnabled;
			ResetStyle(value);
		}
	}

	public bool ShowComment
	{
		get => CommentEdit.Visibility == Visibility.Visible;
		set
		{
			// A visible comment gives the code column its auto size and lets the comment take the
			// remaining width; a hidden comment lets the code column stretch instead.
			if (value)
			{
				CommentEdit.Visibility = Visibility.Visible;
				FirstColumn.Width = GridLength.Auto;
				SecondColumn.Width = new GridLength(1, GridUnitType.Star);
			}
			else
			{
				CommentEdit.Visibility = Visibility.Collapsed;
				FirstColumn.Width = new GridLength(1, GridUnitType.Star);
				SecondColumn.Width = GridLength.Auto;
			}
			RecalculateWidth();
		}
	}

	public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(DropDownControl));
	public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DropDownControl));
	public static readonly DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(DropDownControl));

	public string Code
	{
		// Convert.ToString turns a null value into an empty string, so Code never returns null.
		get => Convert.ToString(GetValue(CodeProperty));
		set
		{
			// Clears any stale error first, so a value set from code does not keep the red state
			// left by an earlier rejected entry.
			if (CodeEdit.HasValidationError)
			{
				CodeEdit.ClearError();
			}
			SetValue(CodeProperty, value);
			// The event carries the name "CodeChanged", not "Code", so listeners must compare
			// against that string.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CodeChanged"));
		}
	}

	public string Comment => CommentEdit.Text;
	/// <summary>
	/// -1 means the editor is sized from the view's value length; any other value is taken as a
	/// character count.
	/// </summary>
	public int CodeWidth = -1;

	public IDropDownView DataView
	{
		get => _idv;
		set
		{
			_idv = value;
			if (_idv != null)
			{
				// The base is 20 for the dropdown part, plus 20 for each extra button shown. For
				// example, with CodeWidth 10 and the add and edit buttons present, MinWidth
				// becomes WidthForString(10) + 60.
				double additionalWidth = 20;
				bool found = false;
				if (_idv.AddNewSupported && AllowAdditionButtons)
				{
					// Looks the button up by reference in Buttons; if it was removed from that
					// collection, a new button is created and added.
					if (_buttonAdd != null && CodeEdit.Buttons.Count != 0)
					{
						foreach (ButtonInfoBase it in CodeEdit.Buttons)
						{
							if (it == _buttonAdd)
							{
								found = true;
								break;
							}
						}
					}

					if (!found)
					{
						_buttonAdd = new ButtonInfo {GlyphKind = GlyphKind.Plus, ToolTip = Common.Resources.NewAdd + " (Ctrl+N)"};
						_buttonAdd.Click += new SafeEventHandler<RoutedEventArgs>(AddClick).Handler;
						CodeEdit.Buttons.Add(_buttonAdd);
					}
					additionalWidth += 20;
					_buttonAdd.IsEnabled = !IsReadOnly && _idv.AddNewEnabled;
				}

				if (_idv.EditSupported && AllowAdditionButtons)
				{
					found = false;
					if (_buttonEdit != null && CodeEdit.Buttons.Count != 0)
					{
						foreach (ButtonInfoBase bi in CodeEdit.Buttons)
						{
							if (bi == _buttonEdit)
							{
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						_buttonEdit = new ButtonInfo {GlyphKind = GlyphKind.Edit, ToolTip = Common.Resources.Edit + " (Ctrl+E)"};
						_buttonEdit.Click += new SafeEventHandler<RoutedEventArgs>(EditClick).Handler;
						CodeEdit.Buttons.Add(_buttonEdit);
					}
					additionalWidth += 20;
					_buttonEdit.IsEnabled = !IsReadOnly && _idv.EditEnabled;
				}

				if (_idv.FilteredSearchSupported && AllowAdditionButtons)
				{
					found = false;
					if (_buttonFilteredSearch != null && CodeEdit.Buttons.Count != 0)
					{
						foreach (ButtonInfoBase bi in CodeEdit.Buttons)
						{
							if (bi == _buttonFilteredSearch)
							{
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						_buttonFilteredSearch = new ButtonInfo { GlyphKind = GlyphKind.Search };
						_buttonFilteredSearch.Click += new SafeEventHandler<RoutedEventArgs>(FilteredSearchClick).Handler;
						CodeEdit.Buttons.Add(_buttonFilteredSearch);
					}
					additionalWidth += 20;
					_buttonFilteredSearch.IsEnabled = !IsReadOnly && _idv.FilteredSearchEnabled;
				}
				
				// The length limit comes from the view's value length, truncated to an int.
				CodeEdit.MaxLength = (int)_idv.ValueMemberLength();
				if (CodeWidth != -1)
					CodeEdit.MinWidth = SizeCalculator.WidthForString(CodeWidth) + additionalWidth;
				else
					CodeEdit.MinWidth = SizeCalculator.WidthForString(_idv.ValueMemberLength()) + additionalWidth;
				RecalculateWidth();
				ValueDoesNotExistInTheListMessage = _idv.ValueDoesNotExistInTheListMessage;
			}
		}
	}

	/// <summary>
	/// With the comment shown, the code editor is pinned to its MinWidth so the comment gets the
	/// star column; NaN lets the editor size itself when the comment is hidden.
	/// </summary>
	private void RecalculateWidth()
	{
		if (ShowComment)
		{
			CodeEdit.Width = CodeEdit.MinWidth;
		}
		else
		{
			CodeEdit.Width = double.NaN;
		}
	}
    
	/// <summary>
	/// Adds room for 20 characters of comment. While the comment is hidden this is normally NaN,
	/// because RecalculateWidth clears the width.
	/// </summary>
	public double RecommendedWidth
	{
		get
		{
			if (ShowComment)
			{
				return CodeEdit.Width + SizeCalculator.WidthForString(20);
			}
			return CodeEdit.Width;
		}
	}

	public bool DoValidate()
	{
		return CodeEdit.DoValidate();
	}

	public DropDownControl()
	{
		InitializeComponent();

		// These assignments run the setters, which touch CodeEdit and DropDown, so they must
		// follow InitializeComponent.
		IsRequired = false;
		IsReadOnly = false;

		// UpdateSourceTrigger.PropertyChanged pushes each edit into Code immediately instead of
		// waiting for focus loss.
		Binding binding = new Binding("Code")
		{
			Source = this,
			Mode = BindingMode.TwoWay,
			UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
			NotifyOnValidationError = true
		};
		_considerRequired = true;
		CodeEdit.SetBinding(BaseEdit.EditValueProperty, binding);

		//Одна из мер, позволяющих включать и отключать подсветку обязательных полей
		_isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
		// All three notifiers call IsRequiredChanged, so a change in required, read-only or
		// enabled state recomputes both the background and the foreground.
		_isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
		_isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
		_isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
		_isEnabledChangeNotifier = new PropertyChangeNotifier(this, IsEnabledProperty);
		_isEnabledChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
		Initialized += new SafeEventHandler<EventArgs>(DropDownControl_Initialized).Handler;
		DropDown.Click += new SafeEventHandler<RoutedEventArgs>(DropDown_Click).Handler;
		CodeEdit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CodeEdit_EditValueChanged).Handler;
		CodeEdit.EditValueChanging += new SafeEventHandler<EditValueChangingEventArgs>(CodeEdit_EditValueChanging).Handler;
		CodeEdit.KeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_KeyDown).Handler;
		CodeEdit.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_PreviewKeyDown).Handler;
		CodeEdit.SizeChanged += new SafeEventHandler<SizeChangedEventArgs>(CodeEdit_SizeChanged).Handler;
		CodeEdit.Validate += new SafeEventHandler<ValidationEventArgs>(CodeEdit_Validate).Handler;
		ValueDoesNotExistInTheListMessage = Common.Resources.ValueDoesNotExistInTheList;
	}

	private void IsRequiredChanged(object sender, EventArgs e)
	{
		// The required highlight is shown only on editable fields. Otherwise the descriptor
		// removes the local Background, so the editor's style value applies again.
		if (IsRequired && !IsReadOnly)
		{
			CodeEdit.Background = Settings.RequiredBrush;
		}
		else
		{
			DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(PopupBaseEdit)).ResetValue(CodeEdit);
		}

		// Passes IsEnabled so that a disabled control keeps the default foreground instead of the
		// read-only brush.
		ResetStyle(IsReadOnly, IsEnabled);
	}

	private void DropDown_Click(object sender, RoutedEventArgs e)
	{
		DropDownClick();
	}

	/// <summary>
	/// Turns off only the empty-required check: an empty required field reports valid, while an
	/// unknown code still fails. The finally block restores the flag even if validation throws.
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

	private void CodeEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
	{
		EditValueChanged?.Invoke(this, e);
	}

	public ButtonEdit InnerCodeEdit => CodeEdit;

	public TextEdit InnerCommentEdit => CommentEdit;

	private void CodeEdit_EditValueChanging(object sender, EditValueChangingEventArgs e)
	{
		EditValueChanging?.Invoke(this, e);
	}

	private void ResetStyle(bool isReadOnly, bool isEnabled = true)
	{
		// The read-only brush applies only to enabled controls. In every other case the local
		// Foreground is removed from both editors.
		if (isReadOnly && isEnabled)
		{
			CodeEdit.Foreground = Settings.ReadOnlyBrush;
			CommentEdit.Foreground = Settings.ReadOnlyBrush;
		}
		else
		{
			PropertyDescriptor pd = DependencyPropertyDescriptor.FromProperty(ForegroundProperty, typeof(PopupBaseEdit));
			pd.ResetValue(CodeEdit);
			pd.ResetValue(CommentEdit);
		}
	}

	private void CodeEdit_KeyDown(object sender, KeyEventArgs e)
	{
		// Enter moves focus to the next element, like Tab.
		if (e.Key == Key.Enter)
		{
			((FrameworkElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
		}
	}

	private void CodeEdit_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		// Handled in the preview phase so the editor never processes these keys. Modifiers must
		// equal Control exactly, so Ctrl+Shift+N does not add; the Ctrl+N and Ctrl+E shortcuts
		// match the button tooltips.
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
		else if (e.Key == Key.N && Keyboard.Modifiers == ModifierKeys.Control)
		{
			Add();
			e.Handled = true;
		}
		else if (e.Key == Key.E && Keyboard.Modifiers == ModifierKeys.Control)
		{
			Edit();
			e.Handled = true;
		}
	}
    
	private void CodeEdit_SizeChanged(object sender, SizeChangedEventArgs e)
	{
		// Keeps the comment box the same height as the code editor.
		CommentEdit.Height = e.NewSize.Height;
	}

	private void CodeEdit_Validate(object sender, ValidationEventArgs e)
	{
		// Blank or whitespace input clears the comment and normalizes the code to an empty string
		// before any other check.
		if (string.IsNullOrWhiteSpace(e.Value?.ToString()))
		{
			CommentEdit.Text = "";
			CodeEdit.EditValue = "";
		}
		if (SkipValidationIfReadOnly && IsReadOnly)
			return;
		// Blank input only fails the required check. Non-blank input that is neither checked nor
		// commented is accepted as typed.
		if (string.IsNullOrWhiteSpace(e.Value?.ToString()) || (!CheckValue && !ShowComment))
		{
			if (string.IsNullOrWhiteSpace(e.Value?.ToString()) && IsRequired && _considerRequired)
			{
				e.IsValid = false;
				e.ErrorContent = Common.Resources.FieldIsEmptyWithoutName;
			}
		}
		else
		{
			string testCode = e.Value.ToString();

			// Skipped while a dialog is writing a value that the view has already supplied.
			if (!_suppressValidation)
			{
				string comment = "";
				string normCode = "";
				if (_idv.Validate(testCode, ref comment, ref normCode))
				{
					CommentEdit.Text = comment;
					// The normalized code replaces the typed one only when they differ beyond
					// trailing spaces. For example, "ab" becomes "AB" if the view returns "AB",
					// but "AB  " stays when the view returns "AB".
					if (normCode != testCode && normCode.TrimEnd() != testCode.TrimEnd())
					{
						CodeEdit.EditValue = normCode;
					}
				}
				else
				{
					if (CheckValue)
					{
						e.IsValid = false;
						e.ErrorContent = Common.Resources.ValueDoesNotExistInTheList;
						CodeEdit.EditValue = testCode;
					}
					CommentEdit.Text = "";
				}
			}
		}
	}

	/// <summary>
	/// Вызывается при кликах по кнопкам "Вверх" и "Вниз".
	/// </summary>
	/// <param name="upClick">Клик по кнопке "Вверх"?</param>
	private void DropDownClick(bool upClick = false)
	{
		try
		{
			// The editor's own read-only flag blocks browsing, matching the IsReadOnly setter.
			if (CodeEdit.IsReadOnly)
				return;

			// If no screen position can be computed, no browser is opened.
			if (!GetCoordinatesForPopup(out var top, out var left))
				return;
		
			// ClickDropDown subscribers may cancel the default browser, for example to show their
			// own.
			DropDownControlEventArgs args = new DropDownControlEventArgs(this, _idv, Owner, top, left);
			args.UpClick = upClick;
			ClickDropDown?.Invoke(this, args);
			if (args.Cancel)
				return;

			// The browser opens just below the editor, with the current text as the lookup value.
			var mbrw = new ModalBrowser(_idv, false, true)
			{
				Top = top,
				Left = left,
				LookUpValue = CodeEdit.EditText,
				Owner = Owner
			};
			if (args.UpClick)
			{
				mbrw.SearchString = CodeEdit.EditValue.ToString();
			}
			BrowseBegin?.Invoke(this);
			// BrowseEnd fires before the selected row is written, whether or not a row was chosen.
			// The comment is set first, then the code, with the lookup suppressed.
			if (mbrw.Show(upClick))
			{
				BrowseEnd?.Invoke(this);
				_suppressValidation = true;
				CommentEdit.Text = _idv.CommentMember(mbrw.SelectedRowIndex);
				CodeEdit.EditValue = _idv.ValueMember(mbrw.SelectedRowIndex);
				CodeEdit.Focus();
				_suppressValidation = false;
			}
			else
			{
				BrowseEnd?.Invoke(this);
			}
		}
		catch (Exception ex)
		{
			// Lowers the flag again, since an exception between raising and lowering it would
			// otherwise leave validation off.
			Settings.ErrorHandler(ex, true);
			_suppressValidation = false;
		}
	}

	private void DropDownControl_Initialized(object sender, EventArgs e)
	{
		ASFontHelper.SetFontSettings(this);
	}

	private void AddClick(object sender, RoutedEventArgs e)
	{
		Add();
	}

	private void EditClick(object sender, RoutedEventArgs e)
	{
		Edit();
	}

	private void FilteredSearchClick(object sender, RoutedEventArgs e)
	{
		FilteredSearch();
	}

	private void Edit()
	{
		try
		{
			// Edit needs an editable control, extra buttons allowed and an enabled edit button.
			if (CodeEdit.IsReadOnly || !AllowAdditionButtons || !_idv.EditSupported) return;

			if (_buttonEdit == null || !_buttonEdit.IsEnabled) return;

			if (string.IsNullOrWhiteSpace(CodeEdit.EditValue?.ToString())) return;

			// Validates first, so only a code the view accepts (or any code when CheckValue is
			// false) reaches the edit dialog.
			if (CodeEdit.DoValidate())
			{
				string code = CodeEdit.EditValue.ToString();
				string comment = "";

				if (!GetCoordinatesForPopup(out var top, out var left))
					return;
				
				DropDownControlAddEventArgs args = new DropDownControlAddEventArgs(this, _idv, Owner, top, left);
				ClickEditDropDown?.Invoke(this, args);

				// A subscriber that sets Handled supplies the new Value and Comment itself, and
				// the view's dialog is skipped.
				if (args.Handled)
				{
					_suppressValidation = true;
					CommentEdit.Text = args.Comment;
					CodeEdit.EditValue = args.Value;
					_suppressValidation = false;
				}
				else if (_idv.Edit(ref code, ref comment, Owner, top, left, _idv.GetRowByValue(code)))
				{
					_suppressValidation = true;
					CommentEdit.Text = comment;
					CodeEdit.EditValue = code;
					_suppressValidation = false;
					// Raised only after the view's own edit dialog succeeds, not when a subscriber
					// handled the edit.
					EditAdditionalValueChanged?.Invoke(this, new EventArgs());
				}
			}
		}
		catch (Exception ex)
		{
			_suppressValidation = false;
			Settings.ErrorHandler(ex, true);
		}
	}

	private void Add()
	{
		try
		{
			if (CodeEdit.IsReadOnly || !AllowAdditionButtons || !_idv.AddNewSupported)
				return;

			if (_buttonAdd == null || !_buttonAdd.IsEnabled)
			{
				return;
			}

			string comment = "";
			// Adding starts from an empty code and comment, which the view's dialog fills in.
			string code = "";

			if (!GetCoordinatesForPopup(out var top, out var left))
				return;

			DropDownControlAddEventArgs args = new DropDownControlAddEventArgs(this, _idv, Owner, top, left);
			ClickAddDropDown?.Invoke(this, args);

			// As in Edit, a subscriber can take over the add and return the new value.
			if (args.Handled)
			{
				_suppressValidation = true;
				CommentEdit.Text = args.Comment;
				CodeEdit.EditValue = args.Value;
				_suppressValidation = false;
			}
			else if (_idv.AddNew(ref code, ref comment, Owner, top, left))
			{
				_suppressValidation = true;
				CommentEdit.Text = comment;
				CodeEdit.EditValue = code;
				_suppressValidation = false;
			}
		}
		catch (Exception ex)
		{
			_suppressValidation = false;
			Settings.ErrorHandler(ex, true);
		}
	}
    
	private void FilteredSearch()
	{
		try
		{
			if (CodeEdit.IsReadOnly || !AllowAdditionButtons || !_idv.FilteredSearchSupported)
				return;

			if (_buttonFilteredSearch == null || !_buttonFilteredSearch.IsEnabled)
				return;

			string comment = "";
			string code = "";

			if (!GetCoordinatesForPopup(out var top, out var left))
				return;

			// Unlike add and edit, filtered search has no event hook and always uses the view's
			// dialog.
			if (_idv.FilteredSearch(ref code, ref comment, Owner, top, left))
			{
				_suppressValidation = true;
				CommentEdit.Text = comment;
				CodeEdit.EditValue = code;
				_suppressValidation = false;
			}
		}
		catch (Exception ex)
		{
			_suppressValidation = false;
			Settings.ErrorHandler(ex, true);
		}
	}

	/// <summary>
	/// Возвращает левый верхний угол для всплывающих окошек.
	/// </summary>
	private bool GetCoordinatesForPopup(out double top, out double left)
	{
		try
		{
			// Converts the editor's top-left corner from screen pixels into device-independent
			// units, then moves it down by the editor's height. For example, at 150% scaling a
			// screen point (300,150) becomes (200,100), and an editor 22 high gives top 122.
			var elemXY = CodeEdit.PointToScreen(new Point(0, 0));
			var elemAsXY = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(elemXY);
			top = elemAsXY.Y + CodeEdit.ActualHeight;
			left = elemAsXY.X;
			return true;
		}
		catch (Exception)
		{
			top = 0;
			left = 0;
			return false;
		}
	}
}
