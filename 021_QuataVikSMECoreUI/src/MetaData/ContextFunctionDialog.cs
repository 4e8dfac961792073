/*
 * Lets a context-function handler describe an input dialog in code and read the entered values
 * back by control name. A ContextFunctionDialog is the root layout group. Every nested group made
 * by AddLayoutGroup shares the root's Controls dictionary, while each group keeps its own ordered
 * Elements list of subgroups and controls for layout. Show hands the finished description to
 * ContextFunctionDialogWindow, and the string indexer gets or sets the Value of a named control.
 * ContextFunctionHandler<T> is the base for handlers: it receives the selected rows typed as T and
 * creates dialogs, whose constructors are internal.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class ContextFunctionDialogLayoutGroup
    {
        public bool IsHorizontal { get; set; }

        public List<object> Elements
        {
            get;
        }

        public Dictionary<string, object> Controls
        {
            get;
        }

        /// <summary>
        /// Internal, so groups come only from the dialog's base call or from AddLayoutGroup. The
        /// same dictionary instance is handed on, so all groups see every control.
        /// </summary>
        internal ContextFunctionDialogLayoutGroup(Dictionary<string, object> controls)
        {
            Controls = controls;
            Elements = new List<object>();
        }

        /// <summary>
        /// The subgroup is appended to Elements at the point of the call, so layout follows the
        /// order of the Add calls.
        /// </summary>
        public ContextFunctionDialogLayoutGroup AddLayoutGroup(bool isHorizontal)
        {
            var subGroup = new ContextFunctionDialogLayoutGroup(Controls)
            {
                IsHorizontal = isHorizontal
            };
            Elements.Add(subGroup);
            return subGroup;
        }

        public ContextFunctionDialog.BooleanControl AddBooleanControl(string name, string caption)
        {
            var control = new ContextFunctionDialog.BooleanControl()
            {
                Name = name,
                Caption = caption
            };
            // Names must be unique across the whole dialog, nested groups included. A repeated
            // name makes Dictionary.Add throw ArgumentException, and because this runs before
            // Elements.Add, the layout is left unchanged.
            Controls.Add(name, control);
            Elements.Add(control);
            return control;
        }

        public ContextFunctionDialog.StringControl AddStringControl(string name, string caption, short length, bool isRequired = false)
        {
            var control = new ContextFunctionDialog.StringControl()
            {
                Name = name,
                Caption = caption,
                Length = length,
                IsRequired = isRequired,
            };
            Controls.Add(name, control);
            Elements.Add(control);
            return control;
        }

        public  ContextFunctionDialog.DateControl AddDateControl(string name, string caption, bool useLongDate = false, bool isRequired = false)
        {
            var control = new ContextFunctionDialog.DateControl()
            {
                Name = name,
                Caption = caption,
                UseLongDate = useLongDate,
                IsRequired = isRequired,
            };
            Controls.Add(name, control);
            Elements.Add(control);
            return control;
        }

        /// <summary>
        /// useCurrencyFormat defaults to true, unlike the other flags. Value stays at decimal zero
        /// until it is set.
        /// </summary>
        public ContextFunctionDialog.NumericControl AddNumericControl(string name, string caption, short length, short precision = 0, bool isRequired = false, bool allowNegativeNumbers = false, bool useCurrencyFormat = true)
        {
            var control = new ContextFunctionDialog.NumericControl()
            {
                Name = name,
                Caption =  caption,
                Length =  length,
                Precision = precision,
                IsRequired = isRequired,
                AllowNegativeNumbers = allowNegativeNumbers,
                UseCurrencyFormat = useCurrencyFormat,
            };
            Controls.Add(name, control);
            Elements.Add(control);
            return control;
        }
    }

    public class ContextFunctionDialog : ContextFunctionDialogLayoutGroup
    {
        public string Title { get; set; }

        internal ContextFunctionDialog()
            : base(new Dictionary<string, object>())
        {
            Title = "";
        }

        public class BooleanControl
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public bool Value { get; set; }
        }

        public class StringControl
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public short Length { get; set; }
            public bool IsRequired { get; set; }
            public string Value { get; set; }
        }

        public class DateControl
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public bool UseLongDate { get; set; }
            public bool IsRequired { get; set; }
            public DateOnly? Value { get; set; }
        }

        public class NumericControl
        {
            public string Name { get; set; }
            public string Caption { get; set; }
            public short Length { get; set; }
            public short Precision { get; set; }
            public bool IsRequired { get; set; }
            public bool AllowNegativeNumbers { get; set; }
            public bool UseCurrencyFormat { get; set; }
            public decimal Value { get; set; }
        }

        /// <summary>
        /// A name that was never added throws KeyNotFoundException from the dictionary. Values come
        /// back boxed, so callers must unbox them to the exact type: bool, string, DateOnly? or
        /// decimal.
        /// </summary>
        public object this[string name]
        {
            get
            {
                var control = Controls[name];
                if (control is BooleanControl boolControl)
                    return boolControl.Value;
                else if (control is StringControl stringControl)
                    return stringControl.Value;
                else if (control is DateControl dateControl)
                    return dateControl.Value;
                else if (control is NumericControl numericControl)
                    return numericControl.Value;

                throw new InvalidOperationException("Invalid control type");
            }
            // The setter unboxes to the control's exact type. dialog["Amount"] = 5 throws
            // InvalidCastException for a numeric control and must be written as 5m. Only string
            // and date controls accept null; boolean and numeric controls throw on it.
            set
            {
                var control = Controls[name];
                if (control is BooleanControl boolControl)
                    boolControl.Value = (bool)value;
                else if (control is StringControl stringControl)
                    stringControl.Value = (string)value;
                else if (control is DateControl dateControl)
                    dateControl.Value = (DateOnly?)value;
                else if (control is NumericControl numericControl)
                    numericControl.Value = (decimal)value;
                else
                    throw new InvalidOperationException("Invalid control type");
            }
        }

        /// <summary>
        /// Returns the result of ContextFunctionDialogWindow.Invoke for this dialog.
        /// </summary>
        public bool Show()
        {
            return new ContextFunctionDialogWindow().Invoke(this);
        }
    }

    public abstract class ContextFunctionHandler<T> : IContextFunctionHandler where T : IDynamicValue
    {
        private readonly List<T> _rows = new List<T>();

        public List<T> Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// Each row is cast to T, so a row of another type throws InvalidCastException. Rows are
        /// appended, so a second call adds to the rows already held.
        /// </summary>
        void IContextFunctionHandler.SetRows(List<IDynamicValue> rows)
        {
            foreach (var r in rows)
                _rows.Add((T) r);
        }

        /// <summary>
        /// Exposes the concrete handler object through the non-generic interface.
        /// </summary>
        object IContextFunctionHandler.InnerHandler => this;

        /// <summary>
        /// Does nothing by default; subclasses override it to act on the view passed in.
        /// </summary>
        public virtual void UserDefinedContextFunction(IDataViewForExtensions idv)
        {
        }

        /// <summary>
        /// The dialog constructor is internal, so code outside this assembly gets dialogs through
        /// this method.
        /// </summary>
        public ContextFunctionDialog CreateDialog()
        {
            return new ContextFunctionDialog();
        }
    }
}
