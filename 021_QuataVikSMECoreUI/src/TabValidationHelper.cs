using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Control = System.Windows.Controls.Control;

namespace QuataVik.SME.Core.UI;

/// <summary>
/// This class is used to control validation errors in tabs.
/// If a <DXTabItem/> contains a control with errors, it receives a red cross icon
/// </summary>
public class TabValidationHelper
{
    /// <summary>
    /// This attached property gets passed down from TabItem to its contents.
    /// It indicates whether the TabItem should display the error icon (a red cross).
    /// </summary>
    public static readonly DependencyProperty TabHasValidationErrorProperty =
        DependencyProperty.RegisterAttached("TabHasValidationError", typeof(bool), typeof(TabValidationHelper),
            new UIPropertyMetadata(false)
        );

    /// <summary>
    /// This attached property is tied to DevExpress editors inside a tab.
    /// It indicates whether the editor has validation errors.
    /// </summary>
    public static readonly DependencyProperty EditorHasValidationErrorProperty =
        DependencyProperty.RegisterAttached("EditorHasValidationError", typeof(bool), typeof(TabValidationHelper),
            new UIPropertyMetadata(false, EditorHasValidationErrorChanged)
        );

    /// <summary>
    /// This callback is raised when the EditorHasValidationError property of an editor changes:
    /// it updates the TabHasValidationError property of the editor's parent tab.
    /// </summary>
    public static void EditorHasValidationErrorChanged(DependencyObject sender,
        DependencyPropertyChangedEventArgs e)
    {
        // This is null when the editor is not inside a DXTabItem. RegisterControl binds only
        // controls that have a parent tab, which avoids that case.
        var tabItem = GetParentTabItem(sender);

        // If the editor has validation errors, then the parent TabItem should have validation errors.
        if (Convert.ToBoolean(e.NewValue))
        {
            SetTabHasValidationError(tabItem, true);
            return;
        }

        // If the editor doesn't have validation errors,
        // the parent TabItem should be validated in case there are other editors inside
        // it that have validation errors.
        var checker = new ValidationErrorsChecker
        {
            TabItem = tabItem
        };
        // Clearing an error on one editor must not clear the tab's mark while another editor is
        // still invalid, so the whole tab is scanned again.
        SetTabHasValidationError(tabItem, checker.CheckValidationErrors());
    }

    /// <summary>
    /// Only scans the tab. The result is not stored in TabHasValidationError.
    /// </summary>
    public static void ValidateTab(DXTabItem tabItem)
    {
        var checker = new ValidationErrorsChecker
        {
            TabItem = tabItem,
        };
        checker.CheckValidationErrors();
    }

    /// <summary>
    /// This class checks the contents of a TabItem for validation errors.
    /// </summary>
    private class ValidationErrorsChecker
    {
        private bool _validationErrorFound;

        /// <summary>
        /// This is a TabItem that is being checked for errors in itself and its contents.
        /// </summary>
        public DXTabItem TabItem { get; set; }

        /// <summary>
        /// This method checks if TabItem has any validation errors in its contents.
        /// </summary>
        public bool CheckValidationErrors()
        {
            // The flag is reset on each call because one checker instance may be reused.
            _validationErrorFound = false;
            // Requires the tab's Content to be a LayoutGroup, or the cast throws.
            TabElementHandler((LayoutGroup)((ContentControl)TabItem).Content);
            return _validationErrorFound;
        }

        /// <summary>
        /// Checks if an element or any of its logical children has validation errors.
        /// </summary>
        public void TabElementHandler(FrameworkElement el)
        {
            // Stops the recursion as soon as any error has been found.
            if (_validationErrorFound)
            {
                return;
            }

            // Only these editor types report errors. For the drop-down controls, the inner code
            // editor holds the state. Controls matched by an earlier case never reach a later one,
            // so the order of the cases matters.
            switch (el)
            {
                case CheckEditExt edit:
                    _validationErrorFound = edit.HasValidationError;
                    break;
                case DropDownControl control:
                    _validationErrorFound = control.InnerCodeEdit.HasValidationError;
                    break;
                case MultiSelectDropDownControl multiSelectDropDownControl:
                    _validationErrorFound = multiSelectDropDownControl.InnerCodeEdit.HasValidationError;
                    break;
                case DropDownCommentControl dropDownCommentControl:
                    _validationErrorFound = dropDownCommentControl.InnerCodeEdit.HasValidationError;
                    break;
                case ComboBoxEditExt comboBoxEditExt:
                    _validationErrorFound = comboBoxEditExt.HasValidationError;
                    break;
                case TextEditExt textEditExt:
                    _validationErrorFound = textEditExt.HasValidationError;
                    break;
                case ButtonEditExt buttonEditExt:
                    _validationErrorFound = buttonEditExt.HasValidationError;
                    break;
                case PopupCalcEditExt popupEditExt:
                    _validationErrorFound = popupEditExt.HasValidationError;
                    break;
                case DateEditControl popupCalendarEditControl:
                    _validationErrorFound = popupCalendarEditControl.HasValidationError;
                    break;
                case ExchangeRateControl exchangeRateControl:
                    _validationErrorFound = exchangeRateControl.HasValidationError;
                    break;
                case DocumentGridControl documentGridControl:
                    _validationErrorFound = documentGridControl.HasValidationError;
                    break;
                case TimeEditControl timeEditControl:
                    _validationErrorFound = timeEditControl.HasValidationError;
                    break;
                case MonthYearControl monthYearControl:
                    _validationErrorFound = monthYearControl.HasValidationError;
                    break;
                case PasswordBoxEditExt passwordBoxEditExt:
                    _validationErrorFound = passwordBoxEditExt.HasValidationError;
                    break;
                case SpinEditExt spinEdit:
                    _validationErrorFound = spinEdit.HasValidationError;
                    break;
                case MemoEditControl memoEditControl:
                    _validationErrorFound = memoEditControl.HasValidationError;
                    break;
            }

            if (_validationErrorFound)
            {
                return;
            }

            // Uses the logical tree, so content that has not been placed in the logical tree is
            // not checked.
            var childObjects = LogicalTreeHelper.GetChildren(el);

            if (childObjects is null)
            {
                return;
            }

            foreach (var childObject in childObjects)
            {
                if (childObject is FrameworkElement childElement)
                {
                    TabElementHandler(childElement);
                }
            }
        }
    }


    /// <summary>
    /// This getter method returns the bool value of TabHasValidationError.
    /// </summary>
    public static bool GetTabHasValidationError(DependencyObject obj)
    {
        return Convert.ToBoolean(obj.GetValue(TabHasValidationErrorProperty));
    }

    /// <summary>
    /// This setter method sets the bool value of TabHasValidationError.
    /// </summary>
    public static void SetTabHasValidationError(DependencyObject obj, bool value)
    {
        obj.SetValue(TabHasValidationErrorProperty, value);
    }

    /// <summary>
    /// This method searches all parent DependencyObjects until it finds DXTabItem.
    /// </summary>
    public static DXTabItem GetParentTabItem(DependencyObject el)
    {
        // Starts from the parent, so passing a DXTabItem itself finds its enclosing tab, not that
        // tab.
        for (var parent = LogicalTreeHelper.GetParent(el);
             parent != null;
             parent = LogicalTreeHelper.GetParent(parent))
        {
            if (parent is DXTabItem parentTab)
            {
                return parentTab;
            }
        }

        return null;
    }

    /// <summary>
    /// Controls outside any tab are skipped. Otherwise the control's own HasValidationError is
    /// bound one way, so every change runs EditorHasValidationErrorChanged.
    /// </summary>
    public static void RegisterControl(Control control)
    {
        if (GetParentTabItem(control) == null)
        {
            return;
        }

        var binding = new Binding("HasValidationError")
        {
            Mode = BindingMode.OneWay,
            RelativeSource = RelativeSource.Self
        };
        control.SetBinding(EditorHasValidationErrorProperty, binding);
    }
}
