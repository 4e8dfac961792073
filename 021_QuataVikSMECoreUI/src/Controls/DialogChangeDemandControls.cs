//  Additional ChangeDemandControls creating methods for DialogWindow

using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Client;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.LayoutControl;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Builds "change on demand" rows for a DialogWindow. Each row is a new horizontal layout group
    /// with a check box whose name ends in CheckBoxNamePostfix, followed by an editor of one kind.
    /// While the box is unchecked, the editor is blanked, read-only and not required. Each toggle
    /// of the box clears the editor and then unlocks or locks it again. The public extension
    /// methods create a private helper per row and discard it, so the helper stays alive only
    /// through its subscription to the check box's EditValueChanged event. IsFieldChanged later
    /// reads a row's check box state back from the dialog by name.
    /// </summary>
    public static class DialogChangeDemandControls
    {
        #region Utilites

        /// <summary>
        /// Appended to the underscored field name to name the row's check box, e.g. "Order.Date"
        /// gives the check box name "Order_Date_CHB".
        /// </summary>
        public const string CheckBoxNamePostfix = "_CHB";
        /// <summary>
        /// Appended to the underscored field name to name the second, time-only editor of a
        /// date-time row, e.g. "Order_Date_TIMEOFDATE".
        /// </summary>
        public const string TimeNamePostfix = "_TIMEOFDATE";
        /// <summary>
        /// Marker written into SpecData of the date half of a date-time row, in place of the
        /// storeWithoutValidation flag that every other editor here stores.
        /// </summary>
        public const string DateTimeEditControlSpec = "DateTimeEditControl";

        /// <summary>
        /// Returns whether the row's check box for the given field is checked, read from the
        /// dialog's indexer under the check box name.
        /// </summary>
        public static bool IsFieldChanged(DialogWindow dialog, string controlName)
        {
            // Builds the key the same way the constructors build names, with dots turned into
            // underscores, and then upper-cases it: "Order.Date" becomes "ORDER_DATE", and the key
            // read is "ORDER_DATE_CHB".
            controlName = controlName.Replace('.', '_').ToUpper();
            // The unboxing cast needs the indexer to return a boxed bool. A null result throws
            // NullReferenceException, and any other type throws InvalidCastException.
            return (bool)dialog[controlName + CheckBoxNamePostfix];
        }

        /// <summary>
        /// Pairs a check box with a single-value DropDownControl. The editor's Code is emptied and
        /// the editor locked whenever the box is unchecked.
        /// </summary>
        private class ChangeDemandDropDownControl
        {
            /// <summary>
            /// The requirement asked for by the caller, kept so it can be put back each time the
            /// box is checked, because unchecking forces IsRequired to false.
            /// </summary>
            private readonly bool _isControlRequired;

            /// <summary>
            /// The drop-down editor created by the dialog; the toggle handler clears and locks or
            /// unlocks it.
            /// </summary>
            public DropDownControl Control;

            /// <summary>
            /// The row's check box; its checked state decides whether the editor can be edited.
            /// </summary>
            private readonly CheckEditExt _checkControl;

            /// <summary>
            /// Builds the row in a fixed order: group, check box, editor, data-item metadata,
            /// read-only binding, initial locked state, and last the toggle subscription.
            /// </summary>
            public ChangeDemandDropDownControl(DialogWindow dialog, string controlName, string controlCaption, IDropDownView idv, bool isRequired = false, bool allowAdditionButtons = false, bool storeValue = false, bool isShowComment = true, bool isCheckValue = true, int codeLength = -1, LayoutGroup changeLayout = null, string captionForStoreValue = "", bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                // Keeps the caller's name, dots included, as the data item name, while the control
                // names below use underscores.
                var dataItemName = controlName;
                // Control names get underscores in place of dots. IsFieldChanged relies on this
                // same replacement to find the check box.
                controlName = controlName.Replace('.', '_');
                // Each row gets its own horizontal group, placed in changeLayout when one is
                // given, so the check box and editor sit side by side.
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                // The caption goes on the check box, and storeValue is passed to it as well as to
                // the editor.
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);
                // The editor gets an empty caption because the check box next to it already
                // carries the row's label.
                Control = dialog.AddDropDownControl(horizPanel, controlName, "", idv, _isControlRequired, allowAdditionButtons, storeValue, isShowComment, codeLength, captionForStoreValue);
                // Passes the caller's isCheckValue straight through. It is the only editor in this
                // class set with this switch.
                Control.CheckValue = isCheckValue;
                // The dialog's entry for the editor carries the dotted name as DataItemName, so
                // the value maps to the original field path and not to the underscored control
                // name.
                dialog.Controls[Control.Name].DataItemName = dataItemName;
                // SpecData holds the flag as "True" or "False" text from bool.ToString().
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();
                // Links the editor's read-only state to the group's first child, which is cast to
                // LayoutItemWithRequired. The cast throws InvalidCastException if that child is
                // another type.
                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                // IsChecked is a nullable bool, and .Value throws InvalidOperationException if the
                // box is in the indeterminate (null) state. A stored unchecked state, or a default
                // of false, leads into the locking branch.
                if (!_checkControl.IsChecked.Value)
                {
                    // Clears any value the editor was created with, so an unchecked row never
                    // shows or submits a value.
                    Control.Code = "";
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    // Validates again after IsRequired is dropped, so validation reflects the now
                    // optional, empty editor.
                    Control.DoValidate();
                }
                // Subscribed last, so the set-up above runs without the handler. Through this
                // delegate chain the helper instance stays reachable after the Add method drops
                // its reference.
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            /// <summary>
            /// Runs on every change of the check box. It always clears the editor first, then
            /// unlocks it and restores the requirement when checked, or locks it and makes it
            /// optional when unchecked.
            /// </summary>
            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Clearing on both directions means a newly checked row starts empty, and
                // unchecking throws away whatever was typed.
                Control.Code = "";
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    // Restores the caller's requirement only when the row is checked. A required
                    // field that is not checked is never enforced.
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    // Validation runs only on the locking branch. On the unlocking branch,
                    // checking the box leaves validation to the editor's own later triggers.
                    Control.DoValidate();
                }
            }
        }


        /// <summary>
        /// Same check box and editor pattern for a MultiSelectDropDownControl, whose value is
        /// cleared through SelectedString.
        /// </summary>
        private class ChangeDemandMultiSelectDropDownControl
        {
            private readonly bool _isControlRequired;

            public MultiSelectDropDownControl Control;

            private readonly CheckEditExt _checkControl;

            public ChangeDemandMultiSelectDropDownControl(DialogWindow dialog, string controlName, string controlCaption, IDropDownView idv, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                // Unlike the single-value drop-down, the editor here is built without addition
                // buttons, comment, code length or isCheckValue options.
                Control = dialog.AddMultiSelectDropDownControl(horizPanel, controlName, "", idv, _isControlRequired, storeValue);
                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // An empty SelectedString stands for "nothing selected" when the row starts
                    // unchecked.
                    Control.SelectedString = "";
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Every toggle drops the whole selection, not just part of it.
                Control.SelectedString = "";
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a DropDownCommentControl, which is cleared through its Text.
        /// </summary>
        private class ChangeDemandDropDownCommentControl
        {
            private readonly bool _isControlRequired;

            public DropDownCommentControl Control;

            private readonly CheckEditExt _checkControl;

            /// <summary>
            /// length defaults to 50 and is passed to the editor together with the horizontal
            /// alignment and the caption used for the stored value.
            /// </summary>
            public ChangeDemandDropDownCommentControl(DialogWindow dialog, string controlName, string controlCaption, IDropDownView idv, bool isRequired = false, bool storeValue = false, short length = 50, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, LayoutGroup changeLayout = null, string captionForStoreValue = "", bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);
                Control = dialog.AddDropDownCommentControl(horizPanel, controlName, "", idv, _isControlRequired, storeValue, length, horizontalAlignment, captionForStoreValue);
                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();
                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // Clears the editor's text when the row starts unchecked.
                    Control.Text = "";
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Empties the text on each toggle before the editor's state is switched.
                Control.Text = "";
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a plain text editor with a maximum length, cleared to an empty string.
        /// </summary>
        private class ChangeDemandStringControl
        {
            private readonly bool _isControlRequired;

            public TextEditExt Control;

            private readonly CheckEditExt _checkControl;


            /// <summary>
            /// length is passed to AddStringControl as the text editor's length limit.
            /// </summary>
            public ChangeDemandStringControl(DialogWindow dialog, string controlName, string controlCaption, short length, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                Control = dialog.AddStringControl(horizPanel, controlName, "", length, _isControlRequired, storeValue);

                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // An unchecked row starts with empty text.
                    Control.Text = "";
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Each toggle resets the text to empty.
                Control.Text = "";
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Pairs the row's check box with a second check box that holds the field's boolean value.
        /// It has no required flag, because the value editor has no requirement to restore.
        /// </summary>
        private class ChangeDemandBooleanControl
        {
            public CheckEditExt Control;

            private readonly CheckEditExt _checkControl;

            /// <summary>
            /// The group is created before the name is converted. The order does not matter here,
            /// since the group does not use the name.
            /// </summary>
            public ChangeDemandBooleanControl(DialogWindow dialog, string controlName, string controlCaption, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                // The value check box gets an empty caption and no requirement. Only its read-only
                // state follows the row's check box.
                Control = dialog.AddBooleanControl(horizPanel, controlName, "", storeValue);

                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // An unchecked row forces the value to false, so false is both "not changed"
                    // and the locked default.
                    Control.IsChecked = false;
                    Control.IsReadOnly = true;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Every toggle resets the value box to false, so after checking the row the user
                // must tick it again to request true.
                Control.IsChecked = false;
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a DateEditControl. When a required row is checked, the editor is
        /// pre-filled with the host's current date.
        /// </summary>
        private class ChangeDemandDateEditControl
        {
            private readonly bool _isControlRequired;

            public DateEditControl Control;

            private readonly CheckEditExt _checkControl;

            public ChangeDemandDateEditControl(DialogWindow dialog, string controlName, string controlCaption, bool useLongDate = false, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                // useLongDate chooses the date format. The caller's requirement is passed in so a
                // checked row can enforce it.
                Control = dialog.AddDateControl(horizPanel, controlName, "", useLongDate, _isControlRequired, storeValue);

                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // An unchecked date row holds null and not a date.
                    Control.EditValue = null;
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Cleared to null first, which also makes the null test below always true.
                Control.EditValue = null;
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                    // Because EditValue was just set to null, a required row is always filled with
                    // the current date when checked, and an optional row stays empty.
                    if (_isControlRequired && Control.EditValue == null)
                    {
                        // Uses the date from Settings.HostingEnvironment, not the local machine
                        // clock.
                        Control.EditValue = Settings.HostingEnvironment.CurrentDate;
                    }
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a PopupCalcEditExt numeric editor. Its cleared value is decimal zero,
        /// not null.
        /// </summary>
        private class ChangeDemandNumericControl
        {
            private readonly bool _isControlRequired;

            public PopupCalcEditExt Control;

            private readonly CheckEditExt _checkControl;

            /// <summary>
            /// length and precision set the digit layout. allowNegativeNumbers and
            /// useCurrencyFormat are passed through to AddNumericControl.
            /// </summary>
            public ChangeDemandNumericControl(DialogWindow dialog, string controlName, string controlCaption, short length, short precision = 0, bool isRequired = false, bool allowNegativeNumbers = false, bool useCurrencyFormat = true, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                Control = dialog.AddNumericControl(horizPanel, controlName, "", length, precision, _isControlRequired, allowNegativeNumbers, useCurrencyFormat, storeValue);

                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // An unchecked numeric row holds decimal.Zero, so the read value is 0 and not
                    // empty.
                    Control.EditValue = decimal.Zero;
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Each toggle resets the number to 0 before the lock state changes.
                Control.EditValue = decimal.Zero;
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a TimeEditControl. Its cleared value is a midnight time string whose
        /// shape depends on whether seconds are shown.
        /// </summary>
        private class ChangeDemandTimeControl
        {
            private readonly bool _isControlRequired;

            public TimeEditControl Control;

            public CheckEditExt _checkControl;

            public ChangeDemandTimeControl(DialogWindow dialog, string controlName, string controlCaption, bool showSeconds = false, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                Control = dialog.AddTimeControl(horizPanel, controlName, "", showSeconds, isRequired, storeValue);

                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // Builds the reset text from the showSeconds argument: "00:00" without
                    // seconds, "00:00:00" with them.
                    Control.EditValue = "00:00" + (showSeconds ? ":00" : "");
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Here the seconds choice is read from the control's ShowSeconds property, not
                // from the constructor argument, so it gives the same "00:00" or "00:00:00" shape.
                Control.EditValue = "00:00" + (Control.ShowSeconds ? ":00" : "");
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Pairs one check box with two editors, a date editor and a time editor, that share one
        /// data item name and are cleared, locked and unlocked together.
        /// </summary>
        private class ChangeDemandDateTimeEditControl
        {
            private readonly bool _isControlRequired;

            /// <summary>
            /// Date half, named with the plain underscored field name.
            /// </summary>
            public DateEditControl DateControl;

            /// <summary>
            /// Time half, named with TimeNamePostfix added.
            /// </summary>
            public TimeEditControl TimeControl;

            private readonly CheckEditExt _checkControl;

            public ChangeDemandDateTimeEditControl(DialogWindow dialog, string controlName, string controlCaption, bool useLongDate = false, bool showSeconds = false, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);
                // The date editor takes the field's base name, so IsFieldChanged finds this row's
                // check box just as it does for single-editor rows.
                DateControl = dialog.AddDateControl(horizPanel, controlName, "", useLongDate, _isControlRequired, storeValue);
                dialog.Controls[DateControl.Name].DataItemName = dataItemName;
                // Tags the date half with DateTimeEditControlSpec. Any reader of SpecData can tell
                // it apart from the "True"/"False" flag stored on every other editor.
                dialog.Controls[DateControl.Name].SpecData = DateTimeEditControlSpec;

                // The time editor reuses useLongDate's sibling option showSeconds and the caller's
                // requirement.
                TimeControl = dialog.AddTimeControl(horizPanel, controlName + TimeNamePostfix, "", showSeconds, _isControlRequired, storeValue);
                // Both halves report the same dotted DataItemName, so they map to one field.
                dialog.Controls[TimeControl.Name].DataItemName = dataItemName;
                // Only the time half carries the storeWithoutValidation flag text.
                dialog.Controls[TimeControl.Name].SpecData = storeWithoutValidation.ToString();

                // Only the date editor is bound to the group's first item. The time editor's
                // read-only state is set only by the code here.
                CommonEventHandlers.AddIsReadonlyBinding(DateControl, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    DateControl.EditValue = null;
                    DateControl.IsReadOnly = true;
                    DateControl.IsRequired = false;
                    DateControl.DoValidate();
                    // When unchecked, the time half is cleared to an empty string, while a
                    // standalone time row resets to "00:00".
                    TimeControl.EditValue = "";
                    TimeControl.IsReadOnly = true;
                    TimeControl.IsRequired = false;
                    TimeControl.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Both halves are cleared before the branch, so checking starts from empty values
                // unless the row is required.
                DateControl.EditValue = null;
                TimeControl.EditValue = "";
                if (_checkControl.IsChecked.Value)
                {
                    DateControl.IsReadOnly = false;
                    DateControl.IsRequired = _isControlRequired;
                    TimeControl.IsReadOnly = false;
                    TimeControl.IsRequired = _isControlRequired;
                    // The two required tests are separate but use the same flag, so date and time
                    // are either both pre-filled or both left empty.
                    if (_isControlRequired)
                    {
                        // The date comes from Settings.HostingEnvironment.CurrentDate.
                        DateControl.EditValue = Settings.HostingEnvironment.CurrentDate;
                    }
                    if (_isControlRequired)
                    {
                        // The time comes from the local clock, DateTime.Now, in 24-hour form. At
                        // 14:05:09 this gives "14:05:09" with seconds shown, or "14:05" without.
                        TimeControl.EditValue = TimeControl.ShowSeconds ? DateTime.Now.ToString("HH:mm:ss") : DateTime.Now.ToString("HH:mm");
                    }
                }
                else
                {
                    // Both editors are locked, made optional and validated in the same order as in
                    // the constructor.
                    DateControl.IsReadOnly = true;
                    DateControl.IsRequired = false;
                    DateControl.DoValidate();
                    TimeControl.IsReadOnly = true;
                    TimeControl.IsRequired = false;
                    TimeControl.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a ComboBoxEditExt filled from itemsSource, cleared through its Text.
        /// </summary>
        private class ChangeDemandComboBoxControl
        {
            private readonly bool _isControlRequired;

            public ComboBoxEditExt Control;

            private readonly CheckEditExt _checkControl;

            /// <summary>
            /// itemsSource supplies the combo box's choices. length and horizontalAlignment go to
            /// AddComboBoxControl unchanged.
            /// </summary>
            public ChangeDemandComboBoxControl(DialogWindow dialog, string controlName, string controlCaption, short length, IEnumerable<string> itemsSource, bool isRequired = false, bool storeValue = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                Control = dialog.AddComboBoxControl(horizPanel, controlName, "", length, itemsSource, _isControlRequired, storeValue, horizontalAlignment);
                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // Clearing Text leaves the combo with no chosen item when the row starts
                    // unchecked.
                    Control.Text = "";
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Each toggle empties the combo's text, so a previous choice is not kept when the
                // row is checked again.
                Control.Text = "";
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        /// <summary>
        /// Same pattern for a multi-line MemoEditControl with a fixed size. It can optionally trim
        /// its value as it changes.
        /// </summary>
        private class ChangeDemandMemoControl
        {
            private readonly bool _isControlRequired;

            public MemoEditControl Control;

            private readonly CheckEditExt _checkControl;

            public ChangeDemandMemoControl(DialogWindow dialog, string controlName, string controlCaption, short lenght, bool isRequired = false, bool storeValue = false, bool isLeftAlign = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
            {
                _isControlRequired = isRequired;
                var dataItemName = controlName;
                controlName = controlName.Replace('.', '_');
                var horizPanel = dialog.AddHorizontalLayoutGroup(changeLayout);
                _checkControl = dialog.AddBooleanControl(horizPanel, controlName + CheckBoxNamePostfix, controlCaption, storeValue);

                // lenght, spelled this way in the parameter, is the memo's length limit passed to
                // AddMemoControl.
                Control = dialog.AddMemoControl(horizPanel, controlName, "", lenght, _isControlRequired, storeValue);

                // Fixed size of 150 by 450 units, a scroll bar that is always visible, word
                // wrapping and top-aligned text make the memo a fixed box.
                // HorizontalAlignment.Stretch lets it widen within its group.
                Control.Height = 150;
                Control.Width = 450;
                Control.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
                Control.TextWrapping = System.Windows.TextWrapping.Wrap;
                Control.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                Control.HorizontalAlignment = HorizontalAlignment.Stretch;
                dialog.Controls[Control.Name].DataItemName = dataItemName;
                dialog.Controls[Control.Name].SpecData = storeWithoutValidation.ToString();
                // Only when isLeftAlign is set, the memo trims its edit value on change through
                // CommonEventHandlers.TrimEditValueChanged.
                if (isLeftAlign)
                {
                    // Subscribed before the row is locked, so the trimming handler also sees the
                    // clearing done below and in the toggle handler.
                    Control.EditValueChanged += CommonEventHandlers.TrimEditValueChanged;
                }

                CommonEventHandlers.AddIsReadonlyBinding(Control, (LayoutItemWithRequired)horizPanel.Children[0]);
                if (!_checkControl.IsChecked.Value)
                {
                    // An unchecked memo starts with empty text.
                    Control.Text = "";
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
                _checkControl.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(CheckControl_EditValueChanged).Handler);
            }

            private void CheckControl_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                // Each toggle empties the memo text before switching the lock.
                Control.Text = "";
                if (_checkControl.IsChecked.Value)
                {
                    Control.IsReadOnly = false;
                    Control.IsRequired = _isControlRequired;
                }
                else
                {
                    Control.IsReadOnly = true;
                    Control.IsRequired = false;
                    Control.DoValidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Public parameter order differs from the constructor: isCheckValue comes after
        /// changeLayout here but before codeLength in the constructor. The call below maps them by
        /// position, so both lists must be kept in step when either changes.
        /// </summary>
        public static void AddChangeDemandDropDownControl(this DialogWindow dialog, string controlName, string controlCaption,
            IDropDownView idv, bool isRequired = false, bool allowAdditionButtons = false, bool storeValue = false, bool isShowComment = true,
             int codeLength = -1, LayoutGroup changeLayout = null, bool isCheckValue = true, string captionForStoreValue = "", bool storeWithoutValidation = false)
        {
            // The helper instance is not stored. It stays in use only through the check box event
            // it subscribed to.
            new ChangeDemandDropDownControl(dialog, controlName, controlCaption, idv, isRequired, allowAdditionButtons, storeValue, isShowComment, isCheckValue, codeLength, changeLayout, captionForStoreValue, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a multi-select drop-down row. It has fewer options than the single-value version:
        /// no addition buttons, comment, code length or value check.
        /// </summary>
        public static void AddChangeDemandMultiSelectDropDownControl(this DialogWindow dialog, string controlName, string controlCaption,
            IDropDownView idv, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            // Passes its arguments to the helper in the same order as its own parameters.
            new ChangeDemandMultiSelectDropDownControl(dialog, controlName, controlCaption, idv, isRequired, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a text row. It has an isLeftAlign parameter, but the helper it constructs takes no
        /// such argument.
        /// </summary>
        public static void AddChangeDemandStringControl(this DialogWindow dialog, string controlName, string controlCaption, short length,
            bool isRequired = false, bool storeValue = false, bool isLeftAlign = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            // Creates the string row helper and drops the reference, as with every other Add
            // method here.
            new ChangeDemandStringControl(dialog, controlName, controlCaption, length, isRequired, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a drop-down-with-comment row. length defaults to 50 and alignment to Left, the same
        /// defaults as the helper's.
        /// </summary>
        public static void AddChangeDemandDropDownCommentControl(this DialogWindow dialog, string controlName, string controlCaption,
            IDropDownView idv, bool isRequired = false, bool storeValue = false, short length = 50, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, LayoutGroup changeLayout = null, string captionForStoreValue = "", bool storeWithoutValidation = false)
        {
            new ChangeDemandDropDownCommentControl(dialog, controlName, controlCaption, idv, isRequired, storeValue, length, horizontalAlignment, changeLayout, captionForStoreValue, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a row whose value is itself a check box. No isRequired option is offered, since
        /// that helper has none.
        /// </summary>
        public static void AddChangeDemandBooleanControl(this DialogWindow dialog, string controlName, string controlCaption, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandBooleanControl(dialog, controlName, controlCaption, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a date row. If isRequired is set, checking the row pre-fills the host's current
        /// date.
        /// </summary>
        public static void AddChangeDemandDateEditControl(this DialogWindow dialog, string controlName, string controlCaption, bool useLongDate = false, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandDateEditControl(dialog, controlName, controlCaption, useLongDate, isRequired, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a numeric row. precision defaults to 0 and useCurrencyFormat to true, and unchecked
        /// rows read as 0.
        /// </summary>
        public static void AddChangeDemandNumericControl(this DialogWindow dialog, string controlName, string controlCaption, short length, short precision = 0,
            bool isRequired = false, bool allowNegativeNumbers = false, bool useCurrencyFormat = true, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandNumericControl(dialog, controlName, controlCaption, length, precision, isRequired, allowNegativeNumbers, useCurrencyFormat, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a time row. Unchecked rows read "00:00", or "00:00:00" when showSeconds is set.
        /// </summary>
        public static void AddChangeDemandTimeControl(this DialogWindow dialog, string controlName, string controlCaption, bool showSeconds = false, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandTimeControl(dialog, controlName, controlCaption, showSeconds, isRequired, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a paired date and time row. The time editor's name gets TimeNamePostfix added, and
        /// IsFieldChanged takes the plain field name.
        /// </summary>
        public static void AddChangeDemandDateTimeEditControl(this DialogWindow dialog, string controlName, string controlCaption, bool useLongDate = false, bool showSeconds = false, bool isRequired = false, bool storeValue = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandDateTimeEditControl(dialog, controlName, controlCaption, useLongDate, showSeconds, isRequired, storeValue, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a combo box row. The method name repeats "Add" and is used as it stands.
        /// </summary>
        public static void AddAddChangeDemandComboBoxControl(this DialogWindow dialog, string controlName, string controlCaption, short length, IEnumerable<string> itemsSource,
            bool isRequired = false, bool storeValue = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandComboBoxControl(dialog, controlName, controlCaption, length, itemsSource, isRequired, storeValue, horizontalAlignment, changeLayout, storeWithoutValidation);
        }

        /// <summary>
        /// Adds a memo row. isLeftAlign here turns on trimming of the memo's value.
        /// </summary>
        public static void AddChangeDemandMemoControl(this DialogWindow dialog, string controlName, string controlCaption, short length,
            bool isRequired = false, bool storeValue = false, bool isLeftAlign = false, LayoutGroup changeLayout = null, bool storeWithoutValidation = false)
        {
            new ChangeDemandMemoControl(dialog, controlName, controlCaption, length, isRequired, storeValue, isLeftAlign, changeLayout, storeWithoutValidation);
        }

        public static void AddLine(this DialogWindow dialog)
        {
            dialog.AddLine();
        }
    }
}
