/*
 * Builds a modal dialog from a metadata description, shows it, and on confirmation copies the
 * entered values back into that description. Invoke walks the top-level elements in order and adds
 * a boolean, string, date or numeric editor for each, giving each one its starting value. A layout
 * group element becomes a horizontal or vertical group, which AddControlsInner fills recursively.
 * After the dialog is accepted, values are read back by control name through the window's indexer,
 * using the name-keyed Controls map of the metadata.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Windows.Controls;
namespace QuataVik.SME.Core.UI;
public class ContextFunctionDialogWindow : DialogWindow
{
    public ContextFunctionDialogWindow() :base()
    {
    }
    /// <summary>
    /// Returns true only when the dialog closes with a true result; a false or null result returns
    /// false and leaves the metadata values untouched.
    /// </summary>
    public bool Invoke(MetaData.ContextFunctionDialog cfDialog)
    {
        Caption = cfDialog.Title;
        object control;
        LayoutGroup lg;
        // Elements of any other type match no branch and are skipped without error.
        foreach (object o in cfDialog.Elements)
        {
            if (o is MetaData.ContextFunctionDialog.BooleanControl)
            {
                MetaData.ContextFunctionDialog.BooleanControl bc = o as MetaData.ContextFunctionDialog.BooleanControl;
                // The Add methods return object, so each result is cast to the editor type
                // expected for that control kind before its initial value is set.
                control = AddBooleanControl(bc.Name, bc.Caption);
                ((CheckBox)control).IsChecked = bc.Value;
            }
            else
            if (o is MetaData.ContextFunctionDialog.StringControl)
            {
                MetaData.ContextFunctionDialog.StringControl sc = o as MetaData.ContextFunctionDialog.StringControl;
                control = AddStringControl(sc.Name, sc.Caption, sc.Length, sc.IsRequired);
                ((DevExpress.Xpf.Editors.BaseEdit)control).EditValue = sc.Value;
            }
            else
            if (o is MetaData.ContextFunctionDialog.DateControl)
            {
                MetaData.ContextFunctionDialog.DateControl dc = o as MetaData.ContextFunctionDialog.DateControl;
                control = AddDateControl(dc.Name, dc.Caption, dc.UseLongDate, dc.IsRequired);
                ((DevExpress.Xpf.Editors.DateEdit)control).EditValue = dc.Value;
            }
            else
            if (o is MetaData.ContextFunctionDialog.NumericControl)
            {
                MetaData.ContextFunctionDialog.NumericControl nc = o as MetaData.ContextFunctionDialog.NumericControl;
                control = AddNumericControl(nc.Name, nc.Caption, nc.Length, nc.Precision, nc.IsRequired, nc.AllowNegativeNumbers, nc.UseCurrencyFormat);
                ((DevExpress.Xpf.Editors.BaseEdit)control).EditValue = nc.Value;
            }
            else if (o is MetaData.ContextFunctionDialogLayoutGroup)
            {
                MetaData.ContextFunctionDialogLayoutGroup ll = o as MetaData.ContextFunctionDialogLayoutGroup;
                // Top-level groups are created with a null parent, unlike nested groups, which are
                // attached to their enclosing group.
                if (ll.IsHorizontal)
                    lg = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "");
                else
                    lg = AddVerticalLayoutGroup(null, LayoutGroupView.Group, "");
                AddControlsInner(lg, ll);
            }
       }
        // ShowDialog yields a nullable bool; null is handled like a cancel.
        bool? result = ShowDialog();
        if (result != null)
        {
            if (result.Value)
            {
                // Every named control in the metadata is read back, including those placed inside
                // nested layout groups, because lookup goes by name through this[s] rather than by
                // position.
                foreach (string s in cfDialog.Controls.Keys)
                {
                    // Each cast matches the value type that control kind stores: bool, string,
                    // nullable DateOnly or decimal. Entries of any other type keep their old
                    // value.
                    switch (cfDialog.Controls[s])
                    {
                        case MetaData.ContextFunctionDialog.BooleanControl bc:
                            bc.Value = (bool)this[s]; break;
                        case MetaData.ContextFunctionDialog.StringControl sc:
                            sc.Value = (string)this[s]; break;
                        case MetaData.ContextFunctionDialog.DateControl dc:
                            dc.Value = (DateOnly?)this[s]; break;
                        case MetaData.ContextFunctionDialog.NumericControl nc:
                            nc.Value = (decimal)this[s]; break;
                    }
                }
            }
                return result.Value;
        }
        return false;
    }
    /// <summary>
    /// Applies the same dispatch as Invoke but attaches each editor to the given group. Unlike
    /// Invoke, it sets no initial EditValue on the editors it creates.
    /// </summary>
    void AddControlsInner(LayoutGroup lg, MetaData.ContextFunctionDialogLayoutGroup layoutGroup)
    {
        object control;
        LayoutGroup clg;
        foreach (object o in layoutGroup.Elements)
        {
            if (o is MetaData.ContextFunctionDialog.BooleanControl)
            {
                MetaData.ContextFunctionDialog.BooleanControl bc = o as MetaData.ContextFunctionDialog.BooleanControl;
                control = AddBooleanControl(lg, bc.Name, bc.Caption); ;
            }
            else
            if (o is MetaData.ContextFunctionDialog.StringControl)
            {
                MetaData.ContextFunctionDialog.StringControl sc = o as MetaData.ContextFunctionDialog.StringControl;
                control = AddStringControl(lg, sc.Name, sc.Caption, sc.Length, sc.IsRequired);
            }
            else
            if (o is MetaData.ContextFunctionDialog.DateControl)
            {
                MetaData.ContextFunctionDialog.DateControl dc = o as MetaData.ContextFunctionDialog.DateControl;
                control = AddDateControl(lg, dc.Name, dc.Caption,  dc.UseLongDate, dc.IsRequired);
            }
            else
            if (o is MetaData.ContextFunctionDialog.NumericControl)
            {
                MetaData.ContextFunctionDialog.NumericControl nc = o as MetaData.ContextFunctionDialog.NumericControl;
                control = AddNumericControl(lg, nc.Name, nc.Caption, nc.Length, nc.Precision, nc.IsRequired, nc.AllowNegativeNumbers, nc.UseCurrencyFormat);
            }
            else
            if (o is MetaData.ContextFunctionDialogLayoutGroup)
            {
                MetaData.ContextFunctionDialogLayoutGroup ll = o as MetaData.ContextFunctionDialogLayoutGroup;
                if (ll.IsHorizontal)
                    clg = AddHorizontalLayoutGroup(lg, LayoutGroupView.Group, "");
                else
                    clg = AddVerticalLayoutGroup(lg, LayoutGroupView.Group, "");
                // Recursion lets groups nest to any depth, with each child group added to its
                // parent group lg.
                AddControlsInner(clg, ll);
            }
        }
    }
}
