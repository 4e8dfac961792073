/*
 * A WPF user control for a date filter: the user picks a comparison operator from a popup menu and
 * enters one date, or two for range operators. The set of operators allowed is fixed at
 * construction, which decides which menu items are visible and which is the default. Every
 * operator change, whether from the menu, FilterType or Value, goes through FilterClick, which
 * shows or removes the end-date editor and disables both editors for the blank operators. Each
 * editor's AfterValidate feeds CommonValidate, which raises Validate (range checks are built in)
 * and sets HasValidationError and the error icon. A two-way multi-binding keeps the Code property
 * in step with both editors as a single string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ardalis.SmartEnum;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Controls
{
  public partial class DateMultiFilterControl : UserControl
  {
    public event DateMultiFilterValidateEventHandler Validate;

    public delegate void DateMultiFilterValidateEventHandler(object sender, DateMultiFilterValidationEventArgs e);

    /// <summary>
    /// Handlers of Validate receive this object, with IsValid starting as true; a handler rejects
    /// the input by setting IsValid to false and putting the message in ErrorContent, which
    /// CommonValidate shows as the error icon's tooltip.
    /// </summary>
    public class DateMultiFilterValidationEventArgs
    {
      public DateMultiFilterValidationEventArgs(DateOnly? value, DateOnly? endValue, FilterTypesSE current)
      {
        IsValid = true;
        Value = value;
        EndValue = endValue;
        Current = current;
      }
      public object ErrorContent { get; set; }
      public bool IsValid { get; set; }
      public DateOnly? Value { get; private set; }
      public DateOnly? EndValue { get; private set; }
      public FilterTypesSE Current { get; }
    }
    
    private readonly PropertyChangeNotifier _isReadOnlyChangeNotifier;
    private readonly PropertyChangeNotifier _isRequiredChangeNotifier;
    private readonly MultiFilterTypes _supportedFilterTypes;

    /// <summary>
    /// The getter reads only the start editor, while the setter writes to both editors so they stay
    /// in step.
    /// </summary>
    internal bool SkipValidationIfReadOnly
    {
      get => DateEdit.SkipValidationIfReadOnly;
      set
      {
        DateEdit.SkipValidationIfReadOnly = value;
        EndDateEdit.SkipValidationIfReadOnly = value;
      }
    }
    
    public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DateMultiFilterControl));
    public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), typeof(DateMultiFilterControl));
    public static readonly DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof(string), typeof(DateMultiFilterControl));
    public static readonly DependencyProperty HasValidationErrorProperty = DependencyProperty.Register("HasValidationError", typeof(bool), typeof(DateMultiFilterControl));

    public bool HasValidationError
    {
      get => (bool)GetValue(HasValidationErrorProperty);
      internal set => SetValue(HasValidationErrorProperty, value);
    }
    /// <summary>
    /// True when either range operator is allowed; when it is false, the end editor and the special
    /// date button are never shown.
    /// </summary>
    private bool SupportsRange => (_supportedFilterTypes & (MultiFilterTypes.Between | MultiFilterTypes.NotBetween)) != 0;
    private bool CurrentFilterIsRange => _currentFilter == FilterTypesSE.Between || _currentFilter == FilterTypesSE.NotBetween;

    private FilterTypesSE _currentFilter;
    private FilterTypesSE _defaultFilter;
    
    /// <summary>
    /// Bindings and SetValue skip this CLR setter, so editor state changes only when code assigns
    /// the property; the change notifier set up in the constructor still restyles the control in
    /// the other cases.
    /// </summary>
    public bool IsReadOnly
    {
      get => (bool)GetValue(IsReadOnlyProperty);
      set
      {
        DateEdit.IsReadOnly = value;
        EndDateEdit.IsReadOnly = value;
        SpecialDateButton.IsEnabled = !value;
        MultiFilter.IsEnabled = !value;
        SetValue(IsReadOnlyProperty, value);
        ResetStyle();
      }
    }
    public bool IsRequired
    {
      get => (bool)GetValue(IsRequiredProperty);
      set
      {
        // A required filter can't also offer the blank operators, because they clear and disable
        // the editors. Setting false never throws.
        if (value 
        && ((_supportedFilterTypes & MultiFilterTypes.IsBlank) != 0 
        || (_supportedFilterTypes & MultiFilterTypes.IsNotBlank) != 0)) 
        {
          throw new Exception(string.Format(CommonResources.MultiFilterIsRequiredConflictError, Name));
        }

        DateEdit.IsRequired = value;
        EndDateEdit.IsRequired = value;
        SetValue(IsRequiredProperty, value);
        ResetStyle();
      }
    }
    internal MultiFilterTypes FilterType
    {
      // Falls back to the default operator while the current one is undefined.
      get => _currentFilter != FilterTypesSE.IsUndefined ? _currentFilter.Type : _defaultFilter.Type;
      set
      {
        // Only the first visible menu item whose tag maps to the requested type is applied. If no
        // visible item matches, the current operator is left as it is.
        foreach (var item in Filters.Items.Cast<BarCheckItem>())
        {
          if (FilterTypesSE.FromValue(short.Parse(item.Tag.ToString())).Type == value && item.IsVisible)
          {
            FilterClick(item);
            break;
          }
        }
      }
    }
    public DateOnly? EditValue
    {
      get => DateEdit.EditValue;
      set => DateEdit.EditValue = value;
    }
    public DateOnly? EndEditValue
    {
      get => EndDateEdit.EditValue;
      set => EndDateEdit.EditValue = value;
    }
    internal string Code
    {
      get => Convert.ToString(GetValue(CodeProperty));
      set { SetValue(CodeProperty, value); }
    }
    
    /// <summary>
    /// The getter builds a snapshot from the current operator and both editor values.
    /// </summary>
    public MultiFilterValue<DateOnly?> Value
    {
      get => new MultiFilterValue<DateOnly?>(EditValue, _currentFilter.Type, EndEditValue);
      set
      {
        // The dates are written before the operator, so FilterClick can then clear them: a
        // non-range operator empties EndEditValue, and a blank operator empties both.
        EditValue = value.Value;
        EndEditValue = value.EndValue;
        FilterType = value.FilterType;
      }
    }

    public bool ShowSpecialDateButton { get; }

    public DateMultiFilterControl(MultiFilterTypes supportedFilterTypes, bool useLongDate = false, bool showSpecialDateButton = true, bool validateDateRep = false)
    {
      var dateFilterTypes = MultiFilterTypes.Equals | MultiFilterTypes.DoesNotEqual | MultiFilterTypes.IsGreater | MultiFilterTypes.IsGreaterOrEqual
        | MultiFilterTypes.IsLess | MultiFilterTypes.IsLessOrEqual | MultiFilterTypes.IsBlank | MultiFilterTypes.IsNotBlank
        | MultiFilterTypes.Between | MultiFilterTypes.NotBetween;
      // OR-ing in the allowed set leaves it unchanged only when every requested flag is a date
      // operator; any other flag makes the result larger, so construction fails.
      if ((supportedFilterTypes | dateFilterTypes) != dateFilterTypes)
      {
        throw new ASException(CommonResources.UnsupportedFilterTypesMessage);
      }
      // The named XAML elements exist only after InitializeComponent, and _supportedFilterTypes
      // must be set before the IsRequired setter checks it.
      InitializeComponent();
      _supportedFilterTypes = supportedFilterTypes;
      _currentFilter = FilterTypesSE.IsUndefined;
      IsRequired = false;
      IsReadOnly = false;
      ElementRegistrator.GlobalSkipUniquenessCheck = true;
      ShowSpecialDateButton = showSpecialDateButton && SupportsRange;
      // Room for one date, or two when ranges are allowed, plus a fixed extra of 70 with the
      // special date button or 48 without it; with a date width W and ranges allowed, that is 2W +
      // 70.
      MinWidth = (SizeCalculator.WidthForDate(useLongDate) * (SupportsRange ? 2 : 1)) + (showSpecialDateButton ? 70 : 48);
      Container.Background = Settings.GetControlBackground();
      IsEqual.Glyph = ImageService.GetImage("equals.svg", false, "Filter/");
      NotEqual.Glyph = ImageService.GetImage("does_not_equal.svg", false, "Filter/");
      Greater.Glyph = ImageService.GetImage("greater.svg", false, "Filter/");
      GreaterOrEqual.Glyph = ImageService.GetImage("greater_or_equal.svg", false, "Filter/");
      Less.Glyph = ImageService.GetImage("less.svg", false, "Filter/");
      LessOrEqual.Glyph = ImageService.GetImage("less_or_equal.svg", false, "Filter/");
      Blank.Glyph = ImageService.GetImage("blank.svg", false, "Filter/");
      NotBlank.Glyph = ImageService.GetImage("not_blank.svg", false, "Filter/");
      Between.Glyph = ImageService.GetImage("between.svg", false, "Filter/");
      NotBetween.Glyph = ImageService.GetImage("not_between.svg", false, "Filter/");
      // Sets _currentFilter to the default operator, which the check below relies on.
      InitFilters();
      ErrorImage.Source = ImageService.GetImage("control_error.svg");
      // Code receives the two editor values as one string through the converter below, and writes
      // back to both editors when it is set.
      var binding = new MultiBinding
      {
        Converter = new DateRangeToStringMultiValueConverter(),
        Mode = BindingMode.TwoWay

      };

      binding.Bindings.Add(new Binding("EditValue")
      {
        Source = DateEdit,
        Mode = BindingMode.TwoWay
      });
      binding.Bindings.Add(new Binding("EditValue")
      {
        Source = EndDateEdit,
        Mode = BindingMode.TwoWay
      });

      SetBinding(CodeProperty, binding);

      DateEdit.UseLongDate = useLongDate;
      DateEdit.Foreground = Settings.GetForegroundBrush();
      DateEdit.Background = Brushes.Transparent;
      DateEdit.AfterValidate += DateEdit_AfterValidate;
      
      // The end editor is kept only if the default operator is a range; otherwise FilterClick adds
      // it back when a range operator is chosen.
      if (!SupportsRange || !CurrentFilterIsRange)
      {
        Container.Children.Remove(EndDateEdit);
      }

      EndDateEdit.UseLongDate = useLongDate;
      EndDateEdit.Foreground = Settings.GetForegroundBrush();
      EndDateEdit.Background = Brushes.Transparent;
      EndDateEdit.AfterValidate += DateEdit_AfterValidate;
      
      if (ShowSpecialDateButton)
      {
        SpecialDateButton.DateControl = DateEdit;
      }
      else
      {
        Container.Children.Remove(SpecialDateButton);
      }
      
      // Registers the built-in range checks as a Validate handler. Other subscribers are invoked
      // after it and see the same args.
      Validate += new SafeEventHandler<DateMultiFilterValidationEventArgs>(DateMultiFilterControl_Validate).Handler;
      PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DateMultiFilterControl_PreviewKeyDown).Handler;
      
      // These notifiers react to changes of the two properties however they are made, including
      // bindings that skip the CLR setters.
      _isRequiredChangeNotifier = new PropertyChangeNotifier(this, IsRequiredProperty);
      _isRequiredChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredReadonlyChanged).Handler;
      _isReadOnlyChangeNotifier = new PropertyChangeNotifier(this, IsReadOnlyProperty);
      _isReadOnlyChangeNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsRequiredReadonlyChanged).Handler;
      ResetStyle();
    }

    /// <summary>
    /// The caption and visibility of each menu item come from the allowed set. The default operator
    /// is the first visible item in menu order, so the menu's item order decides which operator a
    /// new control starts with.
    /// </summary>
    private void InitFilters()
    {
      IsEqual.Content = GetCaption(MultiFilterTypes.Equals);
      IsEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.Equals) != 0;
      NotEqual.Content = GetCaption(MultiFilterTypes.DoesNotEqual);
      NotEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.DoesNotEqual) != 0;
      Greater.Content = GetCaption(MultiFilterTypes.IsGreater);
      Greater.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsGreater) != 0;
      GreaterOrEqual.Content = GetCaption(MultiFilterTypes.IsGreaterOrEqual);
      GreaterOrEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsGreaterOrEqual) != 0;
      Less.Content = GetCaption(MultiFilterTypes.IsLess);
      Less.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsLess) != 0;
      LessOrEqual.Content = GetCaption(MultiFilterTypes.IsLessOrEqual);
      LessOrEqual.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsLessOrEqual) != 0;
      Blank.Content = GetCaption(MultiFilterTypes.IsBlank);
      Blank.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsBlank) != 0;
      NotBlank.Content = GetCaption(MultiFilterTypes.IsNotBlank);
      NotBlank.IsVisible = (_supportedFilterTypes & MultiFilterTypes.IsNotBlank) != 0;
      Between.Content = GetCaption(MultiFilterTypes.Between);
      Between.IsVisible = (_supportedFilterTypes & MultiFilterTypes.Between) != 0;
      NotBetween.Content = GetCaption(MultiFilterTypes.NotBetween);
      NotBetween.IsVisible = (_supportedFilterTypes & MultiFilterTypes.NotBetween) != 0;
      var firstFilter = Filters.Items.Cast<BarCheckItem>().First(x => x.IsVisible);
      _defaultFilter = FilterTypesSE.FromValue(short.Parse(firstFilter.Tag.ToString()));
      _currentFilter = _defaultFilter;
      FilterImage.Source = firstFilter.Glyph;
    }
    
    /// <summary>
    /// Only a single flag has a caption; combined flags or any other value give the Unknown
    /// caption.
    /// </summary>
    public static string GetCaption(MultiFilterTypes multiFilterType)
    {
        return multiFilterType switch
        {
            MultiFilterTypes.Equals => CommonResources.IsEqual,
            MultiFilterTypes.DoesNotEqual => CommonResources.NotEqual,
            MultiFilterTypes.IsGreater => CommonResources.Greater,
            MultiFilterTypes.IsGreaterOrEqual => CommonResources.GreaterOrEqual,
            MultiFilterTypes.IsLess => CommonResources.Less,
            MultiFilterTypes.IsLessOrEqual => CommonResources.LessOrEqual,
            MultiFilterTypes.IsBlank => CommonResources.Blank,
            MultiFilterTypes.IsNotBlank => CommonResources.NotBlank,
            MultiFilterTypes.Between => CommonResources.Between,
            MultiFilterTypes.NotBetween => CommonResources.NotBetween,
            _ => CommonResources.Unknown
        };
    }

    private void BarCheckItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      FilterClick(sender as BarCheckItem);
      if (DateEdit.IsEnabled && DateEdit.IsVisible)
      {
        DateEdit.Focus();
      }
    }
    
    private void Filters_Opening(object sender, CancelEventArgs e)
    {
      // Finds the menu item whose tag matches the current operator's value and unchecks it before
      // the menu opens.
      var item = Filters.Items.Cast<BarCheckItem>().First(x => x.Tag.ToString() == _currentFilter.Value.ToString());
      item.IsChecked = false;
    }

    /// <summary>
    /// The first block runs against the old operator and the second against the new one. Going from
    /// Equals to Between adds the end editor and keeps it; going from Between to Equals removes it;
    /// going from Equals to Equals adds it and then removes it again, which clears its value.
    /// </summary>
    private void FilterClick(BarCheckItem barCheckItem)
    {
      FilterImage.Source = barCheckItem.Glyph;
      if (SupportsRange && !CurrentFilterIsRange)
      {
        if (!Container.Children.Contains(EndDateEdit))
        {
          Container.Children.Add(EndDateEdit);
          SpecialDateButton.DatePeriodEndControl = EndDateEdit;
        }
      }

      // Editors disabled by a previous blank operator are enabled again before the new operator is
      // applied.
      if (_currentFilter == FilterTypesSE.Blank || _currentFilter == FilterTypesSE.IsNotBlank)
      {
        DateEdit.IsEnabled = true;
        EndDateEdit.IsEnabled = true; 
        ResetStyle();
      }

      _currentFilter = FilterTypesSE.FromValue(short.Parse(barCheckItem.Tag.ToString()));

      if (SupportsRange && !CurrentFilterIsRange && Container.Children.Contains(EndDateEdit))
      {
        EndDateEdit.EditValue = null;
        Container.Children.Remove(EndDateEdit);
        SpecialDateButton.DatePeriodEndControl = null;
      }

      // The blank operators take no date, so both values are cleared and both editors are locked.
      if (_currentFilter == FilterTypesSE.Blank || _currentFilter == FilterTypesSE.IsNotBlank)
      {
        DateEdit.EditValue = null;
        DateEdit.IsEnabled = false;

        EndDateEdit.EditValue = null;
        EndDateEdit.IsEnabled = false;
        ResetStyle();
      }
    }

    private void MultiFilter_Click(object sender, RoutedEventArgs e)
    {
      Filters.PlacementTarget = sender as Button;
      Filters.IsOpen = true;
    }

    /// <summary>
    /// The sender's own validity comes from the event, and the other editor's comes from its
    /// current error flag, so both dates are always checked together.
    /// </summary>
    private void DateEdit_AfterValidate(object sender, DateEditValidationEventArgs e)
    {
      if (sender == DateEdit)
      {
        CommonValidate((DateOnly?)e.Value, EndEditValue, e.IsValid, !EndDateEdit.HasValidationError);
      }
      else 
      {
        CommonValidate(EditValue, (DateOnly?)e.Value, !DateEdit.HasValidationError, e.IsValid);
      }
    }
    private void CommonValidate(DateOnly? value, DateOnly? endValue, bool valueIsValid, bool endValueIsValid)
    {
      // The end editor's validity counts only for range operators, so a leftover end-date error
      // does not fail a single-date filter.
      var isValid = valueIsValid  && (!CurrentFilterIsRange || endValueIsValid);

      // Any earlier error icon is hidden first. Validate is raised only when both editors pass
      // their own checks, and a handler's rejection overrides that result.
      ErrorImage.Visibility = Visibility.Collapsed;
      if (isValid && Validate != null)
      {
        var args = new DateMultiFilterValidationEventArgs(value, endValue, _currentFilter);
        Validate.Invoke(this, args);
        if (!args.IsValid)
        {
          isValid = false;
          ErrorImage.Visibility = Visibility.Visible;
          ErrorImage.ToolTip = args.ErrorContent;
        }
      }
      HasValidationError = !isValid;
    }

    public ImageSource GetCurrentFilterImage()
    {
      return FilterImage.Source;
    }

    /// <summary>
    /// The flag is cleared first, so the returned value is whatever HasValidationError holds after
    /// both editors have been validated.
    /// </summary>
    public bool DoValidate()
    {
      HasValidationError = false;
      DateEdit.DoValidate();
      EndDateEdit.DoValidate();
      return !HasValidationError;
    }

    /// <summary>
    /// Checks apply only to range operators, and at most one error is reported, in this order: a
    /// start date after the end date, then an end date without a start date, then a start date
    /// without an end date. Two empty dates pass.
    /// </summary>
    private void DateMultiFilterControl_Validate(object sender, DateMultiFilterValidationEventArgs e)
    {
      if (CurrentFilterIsRange && e.Value != null && e.EndValue != null)
      {
        if (e.Value.Value > e.EndValue.Value)
        {
          e.IsValid = false;
          e.ErrorContent = CommonResources.ValidateWrongPeriod;
          return;
        }
      }
      if (CurrentFilterIsRange && e.EndValue != null && e.Value == null)
      {
        e.IsValid = false;
        e.ErrorContent = CommonResources.StartDateMissingMessage;
        return;
      }
      if (CurrentFilterIsRange && e.Value != null && e.EndValue == null)
      {
        e.IsValid = false;
        e.ErrorContent = CommonResources.EndDateMissingMessage;
      }
    }
    
    private void DateMultiFilterControl_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl+Shift+Down opens the operator menu from the keyboard, and Escape closes it only if it
      // is open. Both mark the key as handled.
      if (e.Key == Key.Down && Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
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

    private void IsRequiredReadonlyChanged(object sender, EventArgs e)
    {
      ResetStyle();
      SetTabStop(!IsReadOnly);
    }

    /// <summary>
    /// A required, editable control gets the required background, and any other state gets the
    /// normal one. When editable, any local Opacity on the container is reset.
    /// </summary>
    private void ResetStyle()
    {
      DateEdit.Background = EndDateEdit.Background = Brushes.Transparent;
      if (IsRequired && !IsReadOnly)
      {
        Container.Background = Settings.RequiredBrush;
      }
      else
      {
        Container.Background = Settings.GetControlBackground();
      }
      if (!IsReadOnly)
      {
        DependencyPropertyDescriptor.FromProperty(OpacityProperty, typeof(Grid)).ResetValue(Container);
      }
    }

    /// <summary>
    /// A read-only control and all of its parts leave the tab order.
    /// </summary>
    private void SetTabStop(bool isTabStop)
    {
      IsTabStop = isTabStop;
      DateEdit.IsTabStop = isTabStop;
      EndDateEdit.IsTabStop = isTabStop;
      SpecialDateButton.IsTabStop = isTabStop;
    }

    private void CtrlBorder_GotFocus(object sender, RoutedEventArgs e)
    {
    }

    private void CtrlBorder_LostFocus(object sender, RoutedEventArgs e)
    {
    }
    
    /// <summary>
    /// The string form is the start date in YYYYMMDD form, then a comma and the end date in the
    /// same form when an end date exists.
    /// </summary>
    private class DateRangeToStringMultiValueConverter : IMultiValueConverter
    {
      public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
        // Only a first value of type DateTime? is formatted; anything else gives an empty string.
        if (values.Length > 0 && values[0] is DateTime?)
        {
          var startDate = (DateTime?)values[0];
          string result = startDate.HasValue ? startDate.Value.FormatYYYYMMDD() : string.Empty;
          if (values.Length > 1 && values[1] is DateTime?)
          {
            var endDate = (DateTime?)values[1];
            if (endDate.HasValue)
            {
              result += "," + endDate.Value.FormatYYYYMMDD();
            }
          }
          return result;
        }
        return string.Empty;
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
      {
        // Splits on the comma. A blank part becomes null, and null or empty input gives two nulls,
        // so both editors are cleared.
        if (value is string str && !string.IsNullOrEmpty(str))
        {
          var dateStrings = str.Split(',');
          if (dateStrings.Length > 0)
          {
            object firstDate = string.IsNullOrWhiteSpace(dateStrings[0]) ? null : dateStrings[0].YYYYMMDDToDateOnly();
            object secondDate = dateStrings.Length > 1 && !string.IsNullOrWhiteSpace(dateStrings[1]) ? dateStrings[1].YYYYMMDDToDateOnly() : null;
            return new object[] { firstDate, secondDate};
          }
        }
        return new object[2];
      }
    }
  }
}
