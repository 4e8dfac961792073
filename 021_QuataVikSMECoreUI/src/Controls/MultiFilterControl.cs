/*
 * A lookup filter field for WPF that pairs a code editor with an operator menu (Filters), a
 * drop-down browse button and a comment box. Each menu item's Tag holds a FilterTypesSE value, and
 * the operator chosen there decides how FilterClick and CodeEdit_Validate treat the text: one code
 * or a comma-separated list, a length limit, or a locked empty field. The editor text is bound
 * two-way to the Code dependency property. On validation the text goes first to a ValidateValue
 * handler, then falls back to the attached IDropDownView, which fills the comment. DropDownClick
 * opens a ModalBrowser for single or multiple selection, with ClickDropDown able to cancel it and
 * BrowseBegin/BrowseEnd around it. The constructor has to store the supported types and view
 * before InitFilter, which reads both.
 */
using System.Collections.Generic;
using System.ComponentModel;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.Controls
{
	public partial class MultiFilterControl : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// When true and IsReadOnly is also true, CodeEdit_Validate returns at once, so even a
		/// required field that is empty passes.
		/// </summary>
		internal bool SkipValidationIfReadOnly { get; set; }
		private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
		private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
		/// <summary>
		/// Raw text from the last CodeEdit_Validate call, or empty if that text was blank.
		/// DropDownClick uses it to preselect rows and as the lookup or search string. It stays
		/// null until the first validation.
		/// </summary>
		private string _previousValidationValue;
		/// <summary>
		/// Lookup view. When it is null, there is no list to check against, and the drop-down stays
		/// hidden unless the single-select tree item is visible.
		/// </summary>
		private IDropDownView _idv;
		public Window Owner { get; set; }
		public bool IsExpanded { get; set; }
		private readonly string _treeId;
		private readonly bool _isFullTree;
		private readonly MultiFilterTypes _supportedFilterTypes;
		/// <summary>
		/// Operator currently in effect. It is IsUndefined only until InitFilter sets it to the
		/// default.
		/// </summary>
		private FilterTypesSE _currentFilter;
		/// <summary>
		/// First visible operator in menu order. The FilterType getter falls back to it.
		/// </summary>
		private FilterTypesSE _defaultFilter;
		private bool _showComment;

		/// <summary>
		/// The getter builds a new value from Code and FilterType each time. The setter assigns
		/// Code before FilterType, so switching the operator can reshape the code just set: with a
		/// view attached and Equals chosen, "A,B" is cut to "A".
		/// </summary>
		public MultiFilterValue<string> Value
		{
			get { return new MultiFilterValue<string>(Code, FilterType, null); }
			set
			{
				Code = value.Value;
				FilterType = value.FilterType;
			}
		}

		/// <summary>
		/// The setter applies the first visible menu item whose Tag maps to the requested type. If
		/// no visible item matches, nothing changes. Each Tag must parse as a short.
		/// </summary>
		internal MultiFilterTypes FilterType
		{
			get
			{
				if (_currentFilter != FilterTypesSE.IsUndefined)
				{
					return _currentFilter.Type;
				}

				return _defaultFilter.Type;
			}
			set
			{
				foreach (var o in Filters.Items.Cast<BarCheckItem>())
				{
					if (FilterTypesSE.FromValue(short.Parse(o.Tag.ToString())).Type == value && o.IsVisible)
					{
						FilterClick(o);
						return;
					}
				}
			}
		}
		/// <summary>
		/// True when a lookup view is attached. Drop-down visibility, length limits and list
		/// validation depend on it.
		/// </summary>
		private bool ExitsView => _idv != null;

		public event ValidateValueEventHandler ValidateValue;
		public event BrowseBeginEventHandler BrowseBegin;
		public event BrowseEndEventHandler BrowseEnd;
		public event EditValueChangedEventHandler EditValueChanged;
		public event ClickDropDownEventHandler ClickDropDown;

		/// <summary>
		/// Defaults are valid and unhandled, so a handler that never sets Handled leaves the
		/// control's own check in charge. When Handled and IsValid are both set, Value replaces the
		/// editor text. Comment is used only for a single code.
		/// </summary>
		public class ValidateValueEventArgs
		{
			public bool Handled { get; set; }
			public bool IsValid { get; set; }
			public string ErrorMessage { get; set; }
			public string Value { get; set; }
			public string Comment { get; set; }
			public bool IsMultiSelect { get; set; }

			public ValidateValueEventArgs()
			{
				Handled = false;
				IsValid = true;
				ErrorMessage = string.Empty;
				Value = string.Empty;
				Comment = string.Empty;
				IsMultiSelect = false;
			}
		}

		public delegate void ValidateValueEventHandler(object sender, ValidateValueEventArgs e);
		public delegate void BrowseBeginEventHandler(object sender);
		public delegate void BrowseEndEventHandler(object sender);
		public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
		public delegate void ClickDropDownEventHandler(object sender, DropDownControlEventArgs e);
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Throws when set to true while the Blank or NotBlank operator is supported. The
		/// constructor sets this before _supportedFilterTypes is assigned, so that first call sees
		/// no flags and cannot throw.
		/// </summary>
		public bool IsRequired
		{
			get { return (bool)GetValue(IsRequiredProperty); }
			set
			{
				if (value == true && ((_supportedFilterTypes & MultiFilterTypes.IsBlank) == MultiFilterTypes.IsBlank ||
									  (_supportedFilterTypes & MultiFilterTypes.IsNotBlank) == MultiFilterTypes.IsNotBlank))
				{
					throw new Exception(string.Format(Common.Resources.MultiFilterIsRequiredConflictError, Name)); //#87152
				}
				SetValue(IsRequiredProperty, value);
			}
		}
		/// <summary>
		/// Pushes the state to the editor, the drop-down and the operator button, then recolors.
		/// The change also reaches IsRequiredChanged through the notifier wired in the constructor.
		/// A binding or XAML value goes through SetValue directly, so in that case only the
		/// notifier path runs.
		/// </summary>
		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set
			{
				SetValue(IsReadOnlyProperty, value);
				CodeEdit.IsReadOnly = value;
				DropDown.IsEnabled = !value;
				MultiFilter.IsEnabled = !value;
				ResetStyle(value);
			}
		}

		/// <summary>
		/// The stored flag acts as a gate inside SetCommentEditVisibility: validation can show the
		/// comment box only while this is true.
		/// </summary>
		public bool ShowComment
		{
			get { return _showComment; }
			set
			{
				SetCommentEditVisibility(value);
				_showComment = value;
			}
		}

		/// <summary>
		/// Only the field and the editor text change here. MaxLength and DropDown visibility, set
		/// earlier from the old view, stay as they were.
		/// </summary>
		public IDropDownView DataView
		{
			get => _idv;
			set
			{
				_idv = value;
				var editValue = CodeEdit.EditValue;
				//HACK для подсвечивания буквами с вополняющими пробелами. Не выделяет по причине того, что EditValue неменялось.
				CodeEdit.EditValue = string.Empty;
				CodeEdit.EditValue = editValue;
			}
		}
		/// <summary>
		/// Visible mode pins the code editor to its MinWidth in an auto column and gives the star
		/// column to the comment, shown only if ShowComment is set. Hidden mode makes the code
		/// column the star column, and a NaN width lets the editor stretch across it.
		/// </summary>
		private void SetCommentEditVisibility(bool visible)
		{
			if (visible)
			{
				CommentEdit.Visibility = _showComment ? Visibility.Visible : Visibility.Collapsed;
				FirstColumn.Width = GridLength.Auto;
				SecondColumn.Width = new GridLength(1, GridUnitType.Star);
				CodeEdit.Width = CodeEdit.MinWidth;
			}
			else
			{
				CommentEdit.Visibility = Visibility.Collapsed;
				FirstColumn.Width = new GridLength(1, GridUnitType.Star);
				SecondColumn.Width = GridLength.Auto;
				CodeEdit.Width = double.NaN;
			}
		}

		/// <summary>
		/// Because the constructor sets MinWidth to the width of 20 characters, a control with a
		/// comment recommends twice that width.
		/// </summary>
		public double RecommendedWidth
		{
			get
			{
				if (ShowComment)
				{
					return CodeEdit.MinWidth + SizeCalculator.WidthForString(20);
				}

				return CodeEdit.MinWidth;
			}
		}

		/// <summary>
		/// Convert.ToString turns an unset (null) value into an empty string. The setter clears any
		/// earlier validation error before storing, and raises PropertyChanged named "CodeChanged",
		/// so listeners must match that string.
		/// </summary>
		internal string Code
		{
			get { return Convert.ToString(GetValue(CodeProperty)); }
			set
			{
				if (CodeEdit.HasValidationError)
				{
					CodeEdit.ClearError();
				}
				SetValue(CodeProperty, value);
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CodeChanged"));
			}
		}

		public MultiFilterControl(MultiFilterTypes supportedFilterTypes, string treeId, bool isFullTree, IDropDownView idv, bool isExpanded = true)
		{
			ElementRegistrator.GlobalSkipUniquenessCheck = true;
			InitializeComponent();
			// Every operator menu item gets its icon from the Filter/ image folder, in the same
			// way.
			TreeView.Glyph = ImageService.GetImage("treeview.svg", false, "Filter/", default(Size), true);
			MultiSelectTreeView.Glyph = ImageService.GetImage("treeview.svg", false, "Filter/", default(Size), true);
			IsEqual.Glyph = ImageService.GetImage("equals.svg", false, "Filter/", default(Size), true);
			NotEqual.Glyph = ImageService.GetImage("does_not_equal.svg", false, "Filter/", default(Size), true);
			Greater.Glyph = ImageService.GetImage("greater.svg", false, "Filter/", default(Size), true);
			GreaterOrEqual.Glyph = ImageService.GetImage("greater_or_equal.svg", false, "Filter/", default(Size), true);
			Less.Glyph = ImageService.GetImage("less.svg", false, "Filter/", default(Size), true);
			LessOrEqual.Glyph = ImageService.GetImage("less_or_equal.svg", false, "Filter/", default(Size), true);
			AnyOf.Glyph = ImageService.GetImage("any_of.svg", false, "Filter/", default(Size), true);
			NoneOf.Glyph = ImageService.GetImage("none_of.svg", false, "Filter/", default(Size), true);
			Contains.Glyph = ImageService.GetImage("contains.svg", false, "Filter/", default(Size), true);
			DoesNotContain.Glyph = ImageService.GetImage("does_not_contain.svg", false, "Filter/", default(Size), true);
			StartsWith.Glyph = ImageService.GetImage("begins_with.svg", false, "Filter/", default(Size), true);
			NotStartsWith.Glyph = ImageService.GetImage("not_begins_with.svg", false, "Filter/", default(Size), true);
			EndsWith.Glyph = ImageService.GetImage("ends_with.svg", false, "Filter/", default(Size), true);
			NotEndsWith.Glyph = ImageService.GetImage("not_ends_with.svg", false, "Filter/", default(Size), true);
			Like.Glyph = ImageService.GetImage("like.svg", false, "Filter/", default(Size), true);
			NotLike.Glyph = ImageService.GetImage("not_like.svg", false, "Filter/", default(Size), true);
			Blank.Glyph = ImageService.GetImage("blank.svg", false, "Filter/", default(Size), true);
			NotBlank.Glyph = ImageService.GetImage("not_blank.svg", false, "Filter/", default(Size), true);
			// Selects the whole code when the user clicks into it, so a new value replaces the old
			// one.
			CodeEdit.SelectAllOnMouseUp = true;
			IsExpanded = isExpanded;
			// Runs while _supportedFilterTypes is still zero, so the Blank/NotBlank conflict check
			// in the setter cannot fire yet.
			IsRequired = false;
			// Calls the full setter: enables the editor, drop-down and operator button, and resets
			// the foreground.
			IsReadOnly = false;
			_currentFilter = FilterTypesSE.IsUndefined;
			_supportedFilterTypes = supportedFilterTypes;
			_idv = idv;
			_treeId = treeId;
			_isFullTree = isFullTree;
			var isTree = (supportedFilterTypes & MultiFilterTypes.IsTree) == MultiFilterTypes.IsTree;
			// The view's value length limits the editor only when no tree id is given. Tree
			// selections can hold longer text.
			if (string.IsNullOrWhiteSpace(treeId) && idv != null)
			{
				CodeEdit.MaxLength = idv.ValueMemberLength();
			}

			CodeEdit.MinWidth = SizeCalculator.WidthForString(20);
			// Asking for the single-select tree and the multi-select tree together is rejected
			// before any menu setup is done.
			if ((supportedFilterTypes & MultiFilterTypes.IsSingleSelectTree) == MultiFilterTypes.IsSingleSelectTree && isTree)
			{
				throw new RESTException(Common.Resources.MultiSelectAndTreeTypesIncompatible); //#90652
			}
			// Must follow the field assignments above: it reads _supportedFilterTypes for
			// visibility and _idv to decide on the drop-down.
			InitFilter();

			// Ties the editor's EditValue to Code, so typing updates Code, and Code set in code
			// shows in the editor.
			var binding = new Binding
			{
				Source = this,
				Path = new PropertyPath("Code"),
				Mode = BindingMode.TwoWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, // изменения немедленно отражаются в Value а не после LostFocus
				NotifyOnValidationError = true //для передачи сообщения о невалидности в родительский элемент
			};
			CodeEdit.SetBinding(ButtonEdit.EditValueProperty, binding);

			// Changes to both IsRequired and IsReadOnly go to IsRequiredChanged, which recomputes
			// the background, tab stop and foreground together.
			_isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
			_isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;

			_isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
			_isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredChanged).Handler;
			Initialized += new SafeEventHandler<EventArgs>(MultiFilterControl_Initialized).Handler;
			DropDown.Click += new SafeEventHandler<RoutedEventArgs>(DropDown_Click).Handler;
			//Event handlers
			CodeEdit.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CodeEdit_EditValueChanged).Handler;
			CodeEdit.KeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_KeyDown).Handler;
			CodeEdit.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(CodeEdit_PreviewKeyDown).Handler;
			CodeEdit.SizeChanged += new SafeEventHandler<SizeChangedEventArgs>(CodeEdit_SizeChanged).Handler;
			CodeEdit.Validate += new SafeEventHandler<ValidationEventArgs>(CodeEdit_Validate).Handler;

		}

		public bool HasValidationError => CodeEdit.HasValidationError;

		/// <summary>
		/// Returns the editor text only when it currently passes validation, and an empty string
		/// otherwise.
		/// </summary>
		public string ValidValueOrEmpty => CodeEdit.HasValidationError ? string.Empty : CodeEdit.Text;

		/// <summary>
		/// Each menu item is shown only if its flag is in _supportedFilterTypes. The single-select
		/// tree item has its own flat-tree caption, while the multi-select tree item takes its
		/// caption from GetCaption.
		/// </summary>
		private void InitFilter()
		{
			TreeView.Content = Common.Resources.TreeViewFlat;
			TreeView.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsSingleSelectTree) == MultiFilterTypes.IsSingleSelectTree;
			MultiSelectTreeView.Content = GetCaption(MultiFilterTypes.IsTree);
			MultiSelectTreeView.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsTree) == MultiFilterTypes.IsTree;
			IsEqual.Content = GetCaption(MultiFilterTypes.Equals);
			IsEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.Equals) == MultiFilterTypes.Equals;
			NotEqual.Content = GetCaption(MultiFilterTypes.DoesNotEqual);
			NotEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.DoesNotEqual) == MultiFilterTypes.DoesNotEqual;
			Greater.Content = GetCaption(MultiFilterTypes.IsGreater);
			Greater.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsGreater) == MultiFilterTypes.IsGreater;
			GreaterOrEqual.Content = GetCaption(MultiFilterTypes.IsGreaterOrEqual);
			GreaterOrEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsGreaterOrEqual) == MultiFilterTypes.IsGreaterOrEqual;
			Less.Content = GetCaption(MultiFilterTypes.IsLess);
			Less.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsLess) == MultiFilterTypes.IsLess;
			LessOrEqual.Content = GetCaption(MultiFilterTypes.IsLessOrEqual);
			LessOrEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsLessOrEqual) == MultiFilterTypes.IsLessOrEqual;
			AnyOf.Content = GetCaption(MultiFilterTypes.IsAnyOf);
			AnyOf.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsAnyOf) == MultiFilterTypes.IsAnyOf;
			NoneOf.Content = GetCaption(MultiFilterTypes.IsNoneOf);
			NoneOf.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsNoneOf) == MultiFilterTypes.IsNoneOf;
			Contains.Content = GetCaption(MultiFilterTypes.Contains);
			Contains.IsVisible = (_supportedFilterTypes & MultiFilterTypes.Contains) == MultiFilterTypes.Contains;
			DoesNotContain.Content = GetCaption(MultiFilterTypes.DoesNotContain);
			DoesNotContain.IsVisible = (_supportedFilterTypes & MultiFilterTypes.DoesNotContain) == MultiFilterTypes.DoesNotContain;
			StartsWith.Content = GetCaption(MultiFilterTypes.StartsWith);
			StartsWith.IsVisible = (_supportedFilterTypes & MultiFilterTypes.StartsWith) == MultiFilterTypes.StartsWith;
			EndsWith.Content = GetCaption(MultiFilterTypes.EndsWith);
			EndsWith.IsVisible = (_supportedFilterTypes & MultiFilterTypes.EndsWith) == MultiFilterTypes.EndsWith;
			Like.Content = GetCaption(MultiFilterTypes.IsLike);
			Like.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsLike) == MultiFilterTypes.IsLike;
			NotLike.Content = GetCaption(MultiFilterTypes.IsNotLike);
			NotLike.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsNotLike) == MultiFilterTypes.IsNotLike;
			Blank.Content = GetCaption(MultiFilterTypes.IsBlank);
			Blank.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsBlank) == MultiFilterTypes.IsBlank;
			NotBlank.Content = GetCaption(MultiFilterTypes.IsNotBlank);
			NotBlank.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsNotBlank) == MultiFilterTypes.IsNotBlank;
			NotStartsWith.Content = GetCaption(MultiFilterTypes.NotStartsWith);
			NotStartsWith.IsVisible = (_supportedFilterTypes & MultiFilterTypes.NotStartsWith) == MultiFilterTypes.NotStartsWith;
			NotEndsWith.Content = GetCaption(MultiFilterTypes.NotEndsWith);
			NotEndsWith.IsVisible = (_supportedFilterTypes & MultiFilterTypes.NotEndsWith) == MultiFilterTypes.NotEndsWith;
			//Default filter
			var defaultFilter = Filters.Items.Cast<BarCheckItem>().First(x => x.IsVisible);
			_defaultFilter = FilterTypesSE.FromValue(short.Parse(defaultFilter.Tag.ToString()));
			_currentFilter = _defaultFilter;
			FilterImage.Source = defaultFilter.Glyph;
			// With no view and no single-select tree there is nothing to browse, so the drop-down
			// button is hidden.
			if (!ExitsView && !TreeView.IsVisible)
			{
				DropDown.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Expects a single flag. A combined value or an unlisted one falls to the Unknown caption.
		/// Both tree types share the TreeView caption.
		/// </summary>
		public static string GetCaption(MultiFilterTypes multiFilterType)
		{
			switch (multiFilterType)
			{
				case MultiFilterTypes.IsSingleSelectTree:
					return Common.Resources.TreeView;
				case MultiFilterTypes.IsTree:
					return Common.Resources.TreeView;
				case MultiFilterTypes.Equals:
					return Common.Resources.IsEqual;
				case MultiFilterTypes.DoesNotEqual:
					return Common.Resources.NotEqual;
				case MultiFilterTypes.IsGreater:
					return Common.Resources.Greater;
				case MultiFilterTypes.IsGreaterOrEqual:
					return Common.Resources.GreaterOrEqual;
				case MultiFilterTypes.IsLess:
					return Common.Resources.Less;
				case MultiFilterTypes.IsLessOrEqual:
					return Common.Resources.LessOrEqual;
				case MultiFilterTypes.IsAnyOf:
					return Common.Resources.AnyOf;
				case MultiFilterTypes.IsNoneOf:
					return Common.Resources.NoneOf;
				case MultiFilterTypes.Contains:
					return Common.Resources.Contains;
				case MultiFilterTypes.DoesNotContain:
					return Common.Resources.DoesNotContain;
				case MultiFilterTypes.StartsWith:
					return Common.Resources.StartsWith;
				case MultiFilterTypes.EndsWith:
					return Common.Resources.EndsWith;
				case MultiFilterTypes.IsLike:
					return Common.Resources.Like;
				case MultiFilterTypes.IsNotLike:
					return Common.Resources.NotLike;
				case MultiFilterTypes.IsBlank:
					return Common.Resources.Blank;
				case MultiFilterTypes.IsNotBlank:
					return Common.Resources.NotBlank;
				case MultiFilterTypes.NotStartsWith:
					return Common.Resources.NotStartsWith;
				case MultiFilterTypes.NotEndsWith:
					return Common.Resources.NotEndsWith;
				default:
					return Common.Resources.Unknown;
			}
		}

		private void MultiFilter_Click(object sender, RoutedEventArgs e)
		{
			// Opens the operator menu anchored under the button that was clicked.
			Filters.PlacementTarget = sender as Button;
			Filters.IsOpen = true;
		}

		private void BarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			FilterClick(sender as BarCheckItem);
			// Returns focus to the editor only if it can take it, so the user can keep typing
			// right after choosing an operator.
			if (CodeEdit.IsEnabled && CodeEdit.IsVisible)
			{
				CodeEdit.Focus();
			}
		}


		private void Filters_Opening(object sender, CancelEventArgs e)
		{
			// Matches items by comparing the Tag text with the current filter's numeric value as
			// text. If no item matches, First throws.
			var check = Filters.Items.Cast<BarCheckItem>().First(x => x.Tag.ToString() == _currentFilter.Value.ToString());
			check.IsChecked = false;
		}

		/// <summary>
		/// Applies the operator from a menu item. The order matters: the old operator decides what
		/// to undo, the new one decides how to constrain the text, and Blank/NotBlank lock the
		/// editor last.
		/// </summary>
		private void FilterClick(BarCheckItem barCheckItem)
		{
			FilterImage.Source = barCheckItem.Glyph;
			// With no view, choosing anything except the single-select tree hides the drop-down.
			// Nothing here shows it again.
			if (barCheckItem.Name != TreeView.Name && !ExitsView)
			{
				DropDown.Visibility = Visibility.Collapsed;
			}

			// Leaving Blank or NotBlank undoes the lock they imposed. This tests the old operator,
			// so it must run before _currentFilter is replaced.
			if (_currentFilter == FilterTypesSE.Blank || _currentFilter == FilterTypesSE.IsNotBlank)
			{
				DropDown.IsEnabled = true;
				CodeEdit.IsReadOnly = false;
				DependencyPropertyDescriptor.FromProperty(TextBox.ForegroundProperty, typeof(PopupBaseEdit)).ResetValue(CodeEdit); //#75747
			}
			_currentFilter = FilterTypesSE.FromValue(short.Parse(barCheckItem.Tag.ToString()));
			if (_currentFilter != FilterTypesSE.SingleSelectTree)
			{
				// Applies to single-value operators with a view. Like and NotLike keep whatever
				// MaxLength was set before. The text is cut at the first comma and then to the
				// view's length: with a limit of 2, "ABC,DE" becomes "ABC" and then "AB".
				if (_currentFilter != FilterTypesSE.IsAnyOf &&
					_currentFilter != FilterTypesSE.IsNoneOf &&
					_currentFilter != FilterTypesSE.Tree &&
					ExitsView)
				{
					// Check values which exceed the limit
					// Проверки значенй превышающих предел

					var valueMax = _idv.ValueMemberLength();
					if (_currentFilter != FilterTypesSE.IsLike &&
						_currentFilter != FilterTypesSE.IsNotLike)
					{
						CodeEdit.MaxLength = valueMax;
					}
					SetCodeEditValue();
					if (CodeEdit.Text.Length > valueMax) // Проверка введеных значений превышающих предел - обрезание лишних символов
					{
						CodeEdit.Text = CodeEdit.Text.Left(valueMax);
					}
				}
				else
				{
					// Multi-value operators, or no view: a comment describes one code, so it is
					// cleared once the text holds a list.
					if (CodeEdit.Text.Contains(','))
					{
						CommentEdit.Text = string.Empty;
					}
				}
			}
			// Blank and NotBlank need no operand: the editor is emptied, locked and grayed, and
			// the drop-down is disabled.
			if (_currentFilter == FilterTypesSE.Blank || _currentFilter == FilterTypesSE.IsNotBlank)
			{
				DropDown.IsEnabled = false;
				CodeEdit.IsReadOnly = true;
				CodeEdit.EditValue = string.Empty;
				CodeEdit.Foreground = Settings.ReadOnlyBrush;
				CommentEdit.Foreground = Settings.ReadOnlyBrush;
			}
			if (_currentFilter == FilterTypesSE.IsAnyOf || _currentFilter == FilterTypesSE.IsNoneOf || _currentFilter == FilterTypesSE.Tree)
			{
				// A MaxLength of 0 lifts the length limit, as in WPF text boxes, so lists of codes
				// can be any length.
				CodeEdit.MaxLength = 0;
			}
		}

		/// <summary>
		/// Keeps the text before the first comma: "A,B,C" becomes "A". Text without a comma is left
		/// as it is.
		/// </summary>
		private void SetCodeEditValue()
		{
			var ind = CodeEdit.Text.IndexOf(',');
			if (ind > -1)
			{
				CodeEdit.Text = CodeEdit.Text.Left(ind);
			}
		}

		public ImageSource GetCurrentFilterImage()
		{
			return FilterImage.Source;
		}

		public bool DoValidate()
		{
			// Runs the editor's validation, which raises CodeEdit_Validate.
			return CodeEdit.DoValidate();
		}

		private void DropDown_Click(object sender, RoutedEventArgs e)
		{
			DropDownClick(false);
		}

		private void CodeEdit_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			EditValueChanged?.Invoke(this, e);
		}

		private void CodeEdit_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter moves focus to the next element, as Tab would.
			if (e.Key == Key.Return)
			{
				((Control)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
		}

		private void CodeEdit_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// && binds tighter than ||, so PageDown works with any modifiers, while Down needs
			// exactly Ctrl. PageUp or Ctrl+Up opens the browser with upClick set, which prefills
			// its search. Ctrl+Shift+Down opens the operator menu, and Escape closes it.
			if ((e.Key == Key.PageDown || e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Control)) //#33674
			{
				DropDownClick();
				e.Handled = true;
			}
			else if (e.Key == Key.PageUp || e.Key == Key.Up && Keyboard.Modifiers == ModifierKeys.Control)
			{
				DropDownClick(true);
				e.Handled = true;
			}
			else if (e.Key == Key.Down && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
			{
				Filters.IsOpen = true;
				e.Handled = true;
			}
			else if (e.Key == Key.Escape && Filters.IsOpen)
			{
				Filters.IsOpen = false;
				e.Handled = true;
			}
		}

		private void CodeEdit_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps the comment box as tall as the code editor.
			CommentEdit.Height = e.NewSize.Height;
		}


		/// <summary>
		/// Returns early if read-only. DoValidate runs first so _previousValidationValue reflects
		/// the current text. The control must be on screen to place the popup. ClickDropDown
		/// handlers can cancel. For tree operators nothing more happens here after the event. Any
		/// exception goes to Settings.ErrorHandler.
		/// </summary>
		private void DropDownClick(bool upClick = false)
		{
			try
			{
				if (IsReadOnly)
				{
					return;
				}
				DoValidate();
				if (GetCoordinatesForPopup(out var top, out var left) == false)
				{
					return;
				}
				DropDownControlEventArgs eventArgs = new DropDownControlEventArgs(this, _idv, Owner, top, left);
				eventArgs.UpClick = upClick;
				ClickDropDown?.Invoke(this, eventArgs);
				if (eventArgs.Cancel)
				{
					return;
				}
				if (_currentFilter != FilterTypesSE.Tree && _currentFilter != FilterTypesSE.SingleSelectTree)
				{
					if (_currentFilter == FilterTypesSE.IsAnyOf || _currentFilter == FilterTypesSE.IsNoneOf)
					{
						var multiBrowser = new ModalBrowser(_idv, false, true)
						{
							Top = top,
							Left = left,
							MultiSelect = true,
							SelectedRows = GetSelectedList(_previousValidationValue, out var errorExists)
						};

						if (!string.IsNullOrWhiteSpace(_previousValidationValue))
						{
							var values = _previousValidationValue.Split(",");
							if (values.Length > 0)
							{
								// Positions the browser on the first code in the list.
								multiBrowser.LookUpValue = values[0].Trim();
							}
						}
						multiBrowser.Owner = Owner;
						if (eventArgs.UpClick)
						{
							multiBrowser.SearchString = _previousValidationValue;
						}
						BrowseBegin?.Invoke(this);
						if (multiBrowser.Show(upClick))
						{
							BrowseEnd?.Invoke(this);
							// A comment names one row, so it is shown only when exactly one row is
							// chosen.
							if (multiBrowser.SelectedRows.Count == 1)
							{
								var comment = _idv.CommentMember(multiBrowser.SelectedRows[0]);
								CommentEdit.Text = comment;
							}
							else
							{
								CommentEdit.Text = string.Empty;
							}
							// Writes a sorted, comma-joined list, which flows through the binding
							// into Code.
							CodeEdit.EditValue = GetStringRepresentation(multiBrowser.SelectedRows);
						}
						else
						{
							BrowseEnd?.Invoke(this);
						}
					}
					else if (_idv != null)
					{
						var browser = new ModalBrowser(_idv, false, true)
						{
							Top = top,
							Left = left,
							LookUpValue = _previousValidationValue,
							Owner = Owner
						};

						if (eventArgs.UpClick)
						{
							// A null EditValue throws here and lands in the catch below.
							browser.SearchString = CodeEdit.EditValue.ToString();
						}
						BrowseBegin?.Invoke(this);
						if (browser.Show(upClick))
						{
							BrowseEnd?.Invoke(this);
							// Fills the comment before the value, so the validation raised by the
							// new EditValue meets a comment that is already set.
							CommentEdit.Text = _idv.CommentMember(browser.SelectedRowIndex);
							CodeEdit.EditValue = _idv.ValueMember(browser.SelectedRowIndex);
							CodeEdit.Focus();
						}
						else
						{
							BrowseEnd?.Invoke(this);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}

		/// <summary>
		/// Loads the view if it has never loaded, then matches each non-blank, trimmed comma part
		/// to the first row with an equal trimmed value. With rows "A " and "B", the input "B, X"
		/// gives [1] and sets errorExists. A code repeated in the input gives its index twice. The
		/// input must not be null.
		/// </summary>
		private List<int> GetSelectedList(string stringRepresentation, out bool errorExists)
		{
			List<int> selectedList = new List<int>();
			errorExists = false;
			List<string> values = new List<string>();
			if (!_idv.DataLoadedAtLeastOnce)
			{
				_idv.ReloadRows(LoadSource.None);
			}
			for (var i = 0; i <= _idv.Data.Count - 1; i++)
			{
				values.Add(_idv.ValueMember(i).Trim());
			}

			var v = stringRepresentation.Split(",");
			foreach (var v1 in v)
			{
				if (string.IsNullOrWhiteSpace(v1))
				{
					continue;
				}

				bool valueExists = false;
				for (int j = 0; j <= values.Count - 1; j++)
				{
					if (v1.Trim() == values[j])
					{
						selectedList.Add(j);
						valueExists = true;
						break;
					}
				}

				errorExists = errorExists || !valueExists;
			}
			return selectedList;
		}

		private string GetStringRepresentation(List<int> selectedList)
		{
			// Sorts the trimmed values with the default string comparer and joins them with commas
			// and no spaces: indices [2, 0] over values "C" and "A" give "A,C".
			return string.Join(",", selectedList.Select( i => _idv.ValueMember(i).Trim()).OrderBy(x => x));
		}

		private void CodeEdit_Validate(object sender, ValidationEventArgs e)
		{
			// Если редактор ReadOnly нужно пропустить проверку
			if (SkipValidationIfReadOnly && IsReadOnly)
			{
				return;
			}
			// AnyOf, NoneOf and the multi-select tree accept comma-separated lists.
			var isMultiSelect = _currentFilter == FilterTypesSE.IsAnyOf ||
								_currentFilter == FilterTypesSE.IsNoneOf ||
								_currentFilter == FilterTypesSE.Tree;

			// IsRequired: если обязательное поле пустое
			if (string.IsNullOrWhiteSpace(e.Value?.ToString()))
			{
				// A blank value wipes the comment, the remembered value and the text. It fails
				// only when the field is required.
				CommentEdit.Text = string.Empty;
				_previousValidationValue = string.Empty;
				CodeEdit.Text = string.Empty;
				if (IsRequired)
				{
					e.IsValid = false;
					e.ErrorContent = Common.Resources.FieldIsEmptyWithoutName; //#32218
				}
			}
			// Непустое значение
			else
			{
				var val = e.Value.ToString();
				// Remembered before any comma trimming, so the browser later sees exactly what was
				// typed.
				_previousValidationValue = val;
				CommentEdit.Text = string.Empty;
				// The single-select tree skips all list checks, and its value is accepted as
				// typed.
				if (_currentFilter != FilterTypesSE.SingleSelectTree)
				{
					if (isMultiSelect)
					{
						//Z-87109 - обрезание запятых с краёв
						if (val.First() == ',')
						{
							// Strips one comma from each end: ",A,B," becomes "A,B". Two bare
							// commas become an empty string, which the blank check below then
							// skips.
							val = val.Substring(1);
						}

						if (val.Length > 0 && val.Last() == ',')
						{
							val = val.Substring(0, val.Length - 1);
						}

					}
					// List checks run only for Equal, NotEqual, AnyOf and NoneOf, with a view and
					// a non-blank value. The multi-select tree is excluded even though it counts
					// as multi-select.
					if (_currentFilter != FilterTypesSE.Tree &&
						(_currentFilter == FilterTypesSE.IsEqual || _currentFilter == FilterTypesSE.IsNotEqual || isMultiSelect) //32221
						&& !string.IsNullOrWhiteSpace(val)
						&& _idv != null)
					{
						if (isMultiSelect && val.Contains(','))
						{
							var values = val.SplitSelected();
							// Sorts before trimming, so the order is taken on the untrimmed parts.
							values.Sort();
							bool first = true;
							var sortedVal = string.Empty;
							foreach (var v1 in values)
							{
								if (!first)
								{
									sortedVal += ",";
								}
								else
								{
									first = false;
								}
								sortedVal += v1.Trim();
							}

							ValidateValueEventArgs validateEventArgs = new ValidateValueEventArgs
							{
								Value = sortedVal,
								IsMultiSelect = true
							};
							// The host handler goes first. A valid result replaces the text with
							// the handler's value. An invalid one uses the handler's message, or
							// the default not-in-list text if the message is blank.
							ValidateValue?.Invoke(this, validateEventArgs);
							if (validateEventArgs.Handled)
							{
								if (validateEventArgs.IsValid)
								{
									CodeEdit.EditValue = validateEventArgs.Value;
								}
								else
								{
									e.IsValid = false;
									e.ErrorContent = string.IsNullOrWhiteSpace(validateEventArgs.ErrorMessage) ? Common.Resources.ValueDoesNotExistInTheList : validateEventArgs.ErrorMessage;
								}
							}
							else
							{
								// Fallback when no handler claims the value: every code must exist
								// in the view. On failure the editor gets the raw text back.
								// Otherwise it is rewritten in canonical order, so "b,a" becomes
								// "a,b" when both exist.
								var selectedList = GetSelectedList(val, out var errorExists);
								if (errorExists)
								{
									e.IsValid = false;
									e.ErrorContent = Common.Resources.ValueDoesNotExistInTheList;
									CodeEdit.EditValue = e.Value.ToString();
								}
								else
								{
									selectedList.Sort();
									CodeEdit.Text = GetStringRepresentation(selectedList);
								}
							}
						}
						else
						{
							// A single code, or one code under a multi-value operator. A handler's
							// valid result sets both the text and the comment.
							ValidateValueEventArgs validateEventArgs = new ValidateValueEventArgs { Value = val, IsMultiSelect = isMultiSelect };
							ValidateValue?.Invoke(this, validateEventArgs);
							if (validateEventArgs.Handled)
							{
								if (validateEventArgs.IsValid)
								{
									CodeEdit.EditValue = validateEventArgs.Value;
									CommentEdit.Text = validateEventArgs.Comment;
								}
								else
								{
									e.IsValid = false;
									e.ErrorContent = string.IsNullOrWhiteSpace(validateEventArgs.ErrorMessage) ? Common.Resources.ValueDoesNotExistInTheList : validateEventArgs.ErrorMessage;
								}
							}
							else
							{
								try
								{
									string newComment = "";
									string newCode = "";
									// The view may return a canonical code. The text is replaced
									// only when it differs even after trailing spaces are trimmed,
									// so a newCode of "AB " for the input "AB" leaves the editor
									// alone.
									if (_idv.Validate(val, ref newComment, ref newCode))
									{
										CommentEdit.Text = newComment;
										if (newCode != val && newCode.TrimEnd() != val.TrimEnd()) //#68744
										{
											CodeEdit.EditValue = newCode;
										}
									}
									else
									{
										e.IsValid = false;
										e.ErrorContent = Common.Resources.ValueDoesNotExistInTheList; //#29362
										// Keeps what the user typed, without the stripped edge
										// commas, so it can be corrected, and blanks the comment.
										CodeEdit.EditValue = val;
										CommentEdit.Text = "";
									}
								}
								catch (Exception ex)
								{
									// The error is reported, and the validation result stays as it
									// was.
									Settings.ErrorHandler(ex, true);
								}
							}
						}
					}
				}
			}
			// The comment can show only for a single code with a view attached. ShowComment still
			// gates it inside SetCommentEditVisibility.
			SetCommentEditVisibility(!(isMultiSelect && CodeEdit.Text.Contains(',')) && _idv != null);

		}

		private void MultiFilterControl_Initialized(object sender, EventArgs e)
		{
			ASFontHelper.SetFontSettings(this);
		}

		/// <summary>
		/// Converts the editor's top-left corner from screen device pixels to WPF units, and puts
		/// the popup just below the editor. At 150% scaling, a device point of (300, 600) becomes
		/// (200, 400). If the control is not connected to a presentation source, the calls throw,
		/// and the method returns false with zeros.
		/// </summary>
		private bool GetCoordinatesForPopup(out double top, out double left)
		{
			try
			{
				Point relativePoint = CodeEdit.PointToScreen(new Point(0, 0));
				Point absolutePoint = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(relativePoint);
				top = absolutePoint.Y + CodeEdit.ActualHeight;
				left = absolutePoint.X;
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
		/// These are registered without metadata, so the defaults are null and false and there are
		/// no change callbacks. Changes are observed through the notifiers created in the
		/// constructor.
		/// </summary>
		public static readonly DependencyProperty CodeProperty = DependencyProperty.Register(nameof(Code), typeof(string), typeof(MultiFilterControl));
		public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(MultiFilterControl));
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(MultiFilterControl));

		/// <summary>
		/// A required, editable field gets the required brush. Otherwise the local background is
		/// cleared back to the style value. A read-only field also leaves the tab order. IsEnabled
		/// is passed so that a disabled field keeps its default foreground.
		/// </summary>
		private void IsRequiredChanged(object sender, EventArgs e)
		{
			if (IsRequired && !IsReadOnly)
			{
				CodeEdit.Background = Settings.RequiredBrush;
			}
			else
			{
				DependencyPropertyDescriptor.FromProperty(TextBox.BackgroundProperty, typeof(PopupBaseEdit)).ResetValue(CodeEdit);
			}
			SetTabStop(!IsReadOnly);
			ResetStyle(IsReadOnly, IsEnabled);
		}

		private void SetTabStop(bool isTabStop)
		{
			// Applies to both the user control and the inner editor, so keyboard navigation skips
			// the whole field.
			base.IsTabStop = isTabStop;
			CodeEdit.IsTabStop = isTabStop;
		}

		/// <summary>
		/// Gives callers direct access to the inner editor.
		/// </summary>
		public ButtonEdit InnerCodeEdit => CodeEdit;

		/// <summary>
		/// Gray text applies only when the field is read-only and enabled. Otherwise the local
		/// foreground of both boxes is cleared, so the style value applies again.
		/// </summary>
		private void ResetStyle(bool isReadOnly, bool isEnabled = true)
		{
			if (isReadOnly && isEnabled)
			{
				CodeEdit.Foreground = Settings.ReadOnlyBrush;
				CommentEdit.Foreground = Settings.ReadOnlyBrush;
			}
			else
			{ 
				var p = DependencyPropertyDescriptor.FromProperty(TextBox.ForegroundProperty, typeof(PopupBaseEdit));
				p.ResetValue(CodeEdit);
				p.ResetValue(CommentEdit);
			}
		}
	}
}
