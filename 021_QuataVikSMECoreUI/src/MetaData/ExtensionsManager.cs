/*
 * Keeps a list of pairings between metadata data items and the editor controls built for them, and
 * moves values both ways between those controls and a document extension keyed by each item's
 * Name. Every public method walks the whole list in registration order and picks an action first
 * by the data item's type, then by the control's concrete type. AddControlToExtensionsList must
 * run before any other method, because nothing else fills the list. Read-only state can be set for
 * all controls at once, or per control while loading data, using the control's read-only source
 * expression.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.MetaData
{
    /// <summary>
    /// Holds no state beyond the registered pairings, so one instance serves one set of extension
    /// controls.
    /// </summary>
    public class ExtensionsManager
    {
        /// <summary>
        /// Processing order is registration order; entries are never removed or deduplicated, so a
        /// pairing added twice is handled twice on every pass.
        /// </summary>
        private readonly List<ExtensionControl> _extensionControls = new List<ExtensionControl>();


        /// <summary>
        /// Stores the pairing without checks; readOnlySource may be null or blank, which
        /// LoadDataToExtensionControls treats as never read-only.
        /// </summary>
        public void AddControlToExtensionsList(Control myControl, DataItem di, string readOnlySource)
        {
            _extensionControls.Add(new ExtensionControl { Control = myControl, DataItem = di, ReadOnlySource = readOnlySource });
        }

        /// <summary>
        /// Applies one flag to every registered control and ignores each pairing's ReadOnlySource.
        /// String and tree-node items try the listed control types in order, and a control matching
        /// none of them is skipped without change. Number, date, time and boolean items expect one
        /// specific editor type each, so the cast result is used without a null test.
        /// </summary>
        public void SetExtensionUIReadOnly(bool isReadOnly)
        {
            foreach (var control in _extensionControls)
            {
                if (control.DataItem is StringDataItem)
                {
                    if (control.Control is TextEditExt)
                        (control.Control as TextEditExt).IsReadOnly = isReadOnly;
                    else if (control.Control is DropDownControl)
                        (control.Control as DropDownControl).IsReadOnly = isReadOnly;
                    else if (control.Control is DropDownCommentControl)
                        (control.Control as DropDownCommentControl).IsReadOnly = isReadOnly;
                    else if (control.Control is MultiSelectDropDownControl)
                        (control.Control as MultiSelectDropDownControl).IsReadOnly = isReadOnly;
                }
                else if (control.DataItem is TreeNodeDataItem)
                {
                    // Tree-node items have no TextEditExt branch, so a text box paired with a
                    // tree-node item keeps its current read-only state.
                    if (control.Control is DropDownControl)
                        (control.Control as DropDownControl).IsReadOnly = isReadOnly;
                    else if (control.Control is DropDownCommentControl)
                        (control.Control as DropDownCommentControl).IsReadOnly = isReadOnly;
                    else if (control.Control is MultiSelectDropDownControl)
                        (control.Control as MultiSelectDropDownControl).IsReadOnly = isReadOnly;
                }
                else if (control.DataItem is NumberDataItem)
                {
                    (control.Control as PopupCalcEditExt).IsReadOnly = isReadOnly;
                }
                else if (control.DataItem is DateDataItem)
                {
                    (control.Control as DateEditControl).IsReadOnly = isReadOnly;
                }
                else if (control.DataItem is TimeDataItem)
                {
                    (control.Control as TimeEditControl).IsReadOnly = isReadOnly;
                }
                else if (control.DataItem is BooleanDataItem)
                {
                    (control.Control as CheckEditExt).IsReadOnly = isReadOnly;
                }
            }
        }

        /// <summary>
        /// Reads the current UI values into the extension, writing one key per pairing under
        /// DataItem.Name. If two pairings share a Name, both write the same key and the one later
        /// in list order writes last. This is the inverse of LoadDataToExtensionControls, though
        /// the property read back is not always the one that method sets.
        /// </summary>
        public void FillExtension(Common.MetaData.DocumentExtension extension)
        {
            foreach (var control in _extensionControls)
            {

                if (control.DataItem is StringDataItem)
                {
                    // For string items the first successful cast decides which property is read:
                    // Text for a text box, Code for a drop-down, Text for a comment drop-down,
                    // SelectedString for a multi-select. For example, a DropDownControl paired
                    // with item "Region" stores its Code, not its displayed text, under "Region".
                    // A control of none of these types writes nothing, so any earlier value under
                    // that key stays.
                    var textEdit = control.Control as TextEditExt;

                    if (textEdit != null)
                        extension[control.DataItem.Name] = textEdit.Text;
                    else
                    {
                        var dbEdit = control.Control as DropDownControl;
                        if (dbEdit != null)
                            extension[control.DataItem.Name] = dbEdit.Code;
                        else
                        {
                            var dbCommentEdit = control.Control as DropDownCommentControl;
                            if (dbCommentEdit != null)
                                extension[control.DataItem.Name] = dbCommentEdit.Text;
                            else
                            {
                                var msEdit = control.Control as MultiSelectDropDownControl;
                                if (msEdit != null)
                                    extension[control.DataItem.Name] = msEdit.SelectedString;
                            }
                        }
                    }
                }
                else if (control.DataItem is TreeNodeDataItem)
                {
                    var dbEdit = control.Control as DropDownControl;
                    if (dbEdit != null)
                        extension[control.DataItem.Name] = dbEdit.Code;
                    else
                    {
                        var dbCommentEdit = control.Control as DropDownCommentControl;
                        if (dbCommentEdit != null)
                            extension[control.DataItem.Name] = dbCommentEdit.Text;
                        else
                        {
                            var msEdit = control.Control as MultiSelectDropDownControl;
                            if (msEdit != null)
                                extension[control.DataItem.Name] = msEdit.SelectedString;
                        }
                    }
                }
                else if (control.DataItem is NumberDataItem)
                {

                    // Value is stored with whatever type the editor reports; the loading and
                    // copying methods later unbox it as decimal.
                    var numEdit = control.Control as PopupCalcEditExt;
                    extension[control.DataItem.Name] = numEdit.Value;
                }
                else if (control.DataItem is DateDataItem)
                {
                    // EditValue is stored as the editor's object, which after
                    // LoadDataToExtensionControls is a DateOnly; loading reparses it through
                    // ToString, so either a date object or a date string round-trips.
                    var dateEdit = control.Control as DateEditControl;
                    extension[control.DataItem.Name] = dateEdit.EditValue;
                }
                else if (control.DataItem is TimeDataItem)
                {
                    // Time is read from Text, while the other methods set EditValue, so the stored
                    // string is the editor's displayed text.
                    var timeEdit = control.Control as TimeEditControl;
                    extension[control.DataItem.Name] = timeEdit.Text;
                }
                else if (control.DataItem is BooleanDataItem)
                {
                    // IsChecked is written as-is; LoadDataToExtensionControls and
                    // SetExtensionValues unbox the stored value with a bool cast, so a null stored
                    // here would throw there.
                    var chkEdit = control.Control as CheckEditExt;
                    extension[control.DataItem.Name] = chkEdit.IsChecked;
                }
            }
        }

        /// <summary>
        /// Resets every control to its data item's DefaultValue, with no extension involved.
        /// String-like defaults are cast to string, so a null default clears the control. Number
        /// and boolean defaults are unboxed, so they must be a non-null decimal and bool; an
        /// int-boxed default such as 0 would throw InvalidCastException.
        /// </summary>
        public void SetExtensionDefaultValues()
        {
            foreach (var control in _extensionControls)
            {
                if (control.DataItem is StringDataItem)
                {
                    var textEdit = control.Control as TextEditExt;

                    if (textEdit != null)
                        textEdit.Text = (string)control.DataItem.DefaultValue();
                    else
                    {
                        var dbEdit = control.Control as DropDownControl;
                        if (dbEdit != null)
                            dbEdit.Code = (string)control.DataItem.DefaultValue();
                        else
                        {
                            var dbCommentEdit = control.Control as DropDownCommentControl;
                            if (dbCommentEdit != null)
                                dbCommentEdit.Text = (string)control.DataItem.DefaultValue();
                            else
                            {
                                var msEdit = control.Control as MultiSelectDropDownControl;
                                if (msEdit != null)
                                    msEdit.SelectedString = (string)control.DataItem.DefaultValue();
                            }
                        }
                    }
                }
                else if (control.DataItem is TreeNodeDataItem)
                {
                    var dbEdit = control.Control as DropDownControl;
                    if (dbEdit != null)
                        dbEdit.Code = (string)control.DataItem.DefaultValue();
                    else
                    {
                        var dbCommentEdit = control.Control as DropDownCommentControl;
                        if (dbCommentEdit != null)
                            dbCommentEdit.Text = (string)control.DataItem.DefaultValue();
                        else
                        {
                            var msEdit = control.Control as MultiSelectDropDownControl;
                            if (msEdit != null)
                                msEdit.SelectedString = (string)control.DataItem.DefaultValue();
                        }
                    }
                }
                else if (control.DataItem is NumberDataItem)
                {
                    var numEdit = control.Control as PopupCalcEditExt;
                    // Unboxing needs an exact decimal: a default boxed as decimal 1.5 works, a
                    // boxed double 1.5 does not.
                    numEdit.Value = (decimal)control.DataItem.DefaultValue();

                }
                else if (control.DataItem is DateDataItem)
                {
                    var dateEdit = control.Control as DateEditControl;
                    // Date defaults go through Convert.ToDateTime before ToDateOnly, so either a
                    // DateTime or a parseable date string is accepted; a null default clears the
                    // editor instead.
                    if (control.DataItem.DefaultValue() != null)
                    {
                        dateEdit.EditValue = Convert.ToDateTime(control.DataItem.DefaultValue()).ToDateOnly();
                    }
                    else
                        dateEdit.EditValue = null;

                }
                else if (control.DataItem is TimeDataItem)
                {
                    var timeEdit = control.Control as TimeEditControl;
                    // A null time default clears the editor; a non-null default must be a string
                    // for the cast to succeed.
                    if (control.DataItem.DefaultValue() != null)
                        timeEdit.EditValue = (string)control.DataItem.DefaultValue();
                    else
                        timeEdit.EditValue = null;
                }
                else if (control.DataItem is BooleanDataItem)
                {
                    var chkEdit = control.Control as CheckEditExt;
                    // The boolean default is unboxed directly, so it must be a non-null bool.
                    chkEdit.IsChecked = (bool)control.DataItem.DefaultValue();
                }

            }
        }

        /// <summary>
        /// Fills the controls from an existing extension. Items flagged SaveValueOnCopy take the
        /// stored value; all others get their DefaultValue, as in SetExtensionDefaultValues. The
        /// casts match that method, so stored numbers and booleans must be decimal and bool when
        /// the flag is set.
        /// </summary>
        public void SetExtensionValues(Common.MetaData.DocumentExtension extension)
        {
            foreach (var control in _extensionControls)
            {
                if (control.DataItem is StringDataItem)
                {
                    var textEdit = control.Control as TextEditExt;

                    // Example: with SaveValueOnCopy true and the stored value "ABC", the text box
                    // shows "ABC"; with the flag false it shows the default, even if "ABC" is
                    // stored.
                    if (textEdit != null)
                        textEdit.Text = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                    else
                    {
                        var dbEdit = control.Control as DropDownControl;
                        if (dbEdit != null)
                            dbEdit.Code = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                        else
                        {
                            var dbCommentEdit = control.Control as DropDownCommentControl;
                            if (dbCommentEdit != null)
                                dbCommentEdit.Text = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                            else
                            {
                                var msEdit = control.Control as MultiSelectDropDownControl;
                                if (msEdit != null)
                                    msEdit.SelectedString = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                            }
                        }
                    }
                }
                else if (control.DataItem is TreeNodeDataItem)
                {
                    var dbEdit = control.Control as DropDownControl;
                    if (dbEdit != null)
                        dbEdit.Code = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                    else
                    {
                        var dbCommentEdit = control.Control as DropDownCommentControl;
                        if (dbCommentEdit != null)
                            dbCommentEdit.Text = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                        else
                        {
                            var msEdit = control.Control as MultiSelectDropDownControl;
                            if (msEdit != null)
                                msEdit.SelectedString = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue();
                        }
                    }
                }
                else if (control.DataItem is NumberDataItem)
                {
                    var numEdit = control.Control as PopupCalcEditExt;
                    // Only the branch that the flag selects is evaluated, so the stored value
                    // needs to be a decimal only when SaveValueOnCopy is true.
                    numEdit.Value = control.DataItem.SaveValueOnCopy ? (decimal)extension[control.DataItem.Name] : (decimal)control.DataItem.DefaultValue();
                }
                else if (control.DataItem is DateDataItem)
                {
                    var dateEdit = control.Control as DateEditControl;
                    // Dates fall back in two steps. With a default present, a stored null falls
                    // back to the default date; with no default, it gives null. For example, with
                    // the flag set, stored null and default "2000-01-01", the editor gets that
                    // default date. With the flag set and a stored date, the stored date wins in
                    // both branches.
                    if (control.DataItem.DefaultValue() != null)
                    {
                        dateEdit.EditValue = (control.DataItem.SaveValueOnCopy && extension[control.DataItem.Name] != null) ? Convert.ToDateTime(extension[control.DataItem.Name]).ToDateOnly() : Convert.ToDateTime(control.DataItem.DefaultValue()).ToDateOnly();
                    }
                    else
                        dateEdit.EditValue = (control.DataItem.SaveValueOnCopy && extension[control.DataItem.Name] != null) ? Convert.ToDateTime(extension[control.DataItem.Name]).ToDateOnly() : null;
                }
                else if (control.DataItem is TimeDataItem)
                {
                    var timeEdit = control.Control as TimeEditControl;
                    // Unlike dates, a time item with the flag set takes the stored value even when
                    // it is null, so the default is not used as a fallback.
                    if (control.DataItem.DefaultValue() != null)
                        timeEdit.EditValue = (control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : (string)control.DataItem.DefaultValue());
                    else
                        timeEdit.EditValue = control.DataItem.SaveValueOnCopy ? (string)extension[control.DataItem.Name] : null;
                }
                else if (control.DataItem is BooleanDataItem)
                {
                    var chkEdit = control.Control as CheckEditExt;
                    // The stored boolean is unboxed only when the flag is set, and then it must be
                    // a non-null bool.
                    chkEdit.IsChecked = control.DataItem.SaveValueOnCopy ? (bool)extension[control.DataItem.Name] : (bool)control.DataItem.DefaultValue();
                }

            }
        }

        /// <summary>
        /// Loads stored values into every control and sets each control's read-only state from its
        /// own ReadOnlySource, evaluated by the extension. The extension here is the UI
        /// DocumentExtension, while the other methods take the Common.MetaData type. Values are
        /// taken as stored, with no SaveValueOnCopy or default fallback.
        /// </summary>
        public void LoadDataToExtensionControls(UI.DocumentExtension extension)
        {
            bool readOnly;
            foreach (var control in _extensionControls)
            {
                // Reset on each pass so one control's evaluated result does not carry over to the
                // next control.
                readOnly = false;
                // A null, empty or whitespace-only source such as "  " trims to length 0, so the
                // control stays editable and no evaluation call is made.
                if (!(control.ReadOnlySource is null) && control.ReadOnlySource.Trim().Length > 0)
                {
                    readOnly = extension.EvaluateExtensionUIReadOnly(control.ReadOnlySource);
                }


                if (control.DataItem is StringDataItem)
                {
                    var textEdit = control.Control as TextEditExt;

                    if (textEdit != null)
                    {
                        // The stored value must be a string or null; a null cast gives a null
                        // Text.
                        textEdit.Text = (string)extension[control.DataItem.Name];
                        textEdit.IsReadOnly = readOnly;
                    }
                    else
                    {
                        var dbEdit = control.Control as DropDownControl;
                        if (dbEdit != null)
                        {
                            dbEdit.Code = (string)extension[control.DataItem.Name];
                            dbEdit.IsReadOnly = readOnly;
                        }
                        else
                        {
                            var dbCommentEdit = control.Control as DropDownCommentControl;
                            if (dbCommentEdit != null)
                            {
                                dbCommentEdit.Text = (string)extension[control.DataItem.Name];
                                dbCommentEdit.IsReadOnly = readOnly;
                            }
                            else
                            {
                                var msEdit = control.Control as MultiSelectDropDownControl;
                                if (msEdit != null)
                                {
                                    msEdit.SelectedString = (string)extension[control.DataItem.Name];
                                    msEdit.IsReadOnly = readOnly;
                                }
                            }
                        }
                    }
                }
                else if (control.DataItem is TreeNodeDataItem)
                {
                    var dbEdit = control.Control as DropDownControl;
                    if (dbEdit != null)
                    {
                        dbEdit.Code = (string)extension[control.DataItem.Name];
                        dbEdit.IsReadOnly = readOnly;
                    }
                    else
                    {
                        var dbCommentEdit = control.Control as DropDownCommentControl;
                        if (dbCommentEdit != null)
                        {
                            dbCommentEdit.Text = (string)extension[control.DataItem.Name];
                            dbCommentEdit.IsReadOnly = readOnly;
                        }
                        else
                        {
                            var msEdit = control.Control as MultiSelectDropDownControl;
                            if (msEdit != null)
                            {
                                msEdit.SelectedString = (string)extension[control.DataItem.Name];
                                msEdit.IsReadOnly = readOnly;
                            }
                        }
                    }
                }
                else if (control.DataItem is NumberDataItem)
                {

                    var numEdit = control.Control as PopupCalcEditExt;
                    // The stored value must be a boxed decimal; a null or an int-boxed value
                    // throws before IsReadOnly is set.
                    numEdit.Value = (decimal)extension[control.DataItem.Name];
                    numEdit.IsReadOnly = readOnly;
                }
                else if (control.DataItem is DateDataItem)
                {
                    var dateEdit = control.Control as DateEditControl;

                    // A null stored date clears the editor; otherwise the value is turned into
                    // text and parsed as a date.
                    if (extension[control.DataItem.Name] != null)
                    {
                        // If parsing fails, EditValue is left as it was, so the editor keeps
                        // whatever value it showed before this load.
                        if (DateOnly.TryParse(extension[control.DataItem.Name].ToString(), out var dateOnly))
                            dateEdit.EditValue = dateOnly;
                    }
                    else
                        dateEdit.EditValue = null;

                    // Read-only is applied after the value step whether or not parsing succeeded.
                    dateEdit.IsReadOnly = readOnly;
                }
                else if (control.DataItem is TimeDataItem)
                {
                    var timeEdit = control.Control as TimeEditControl;
                    if (extension[control.DataItem.Name] != null)
                        timeEdit.EditValue = (string)extension[control.DataItem.Name];
                    else
                        timeEdit.EditValue = null;
                    // Time values are assigned as strings and set through EditValue; null clears
                    // the editor before read-only is applied.
                    timeEdit.IsReadOnly = readOnly;
                }
                else if (control.DataItem is BooleanDataItem)
                {
                    var chkEdit = control.Control as CheckEditExt;
                    // The stored value is unboxed to bool, so a missing or null entry throws here
                    // and leaves this control's read-only state unchanged.
                    chkEdit.IsChecked = (bool)extension[control.DataItem.Name];
                    chkEdit.IsReadOnly = readOnly;
                }

            }
        }

    }
}
