/*
 * Wraps a DevExpress edit-value change so that date handlers get typed values. The raw old and new
 * values go to the base, and each is then cast to string and parsed as a date.
 */
using DevExpress.Xpf.Editors;
using System;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Event arg for <see cref="VLDDateEdit"/>
    /// </summary>
    public class DateEditValueChangedEventArgs : EditValueChangedEventArgs
    {
        #region Public members
        public DateTime? OldDateValue { get; }

        public DateTime? NewDateValue { get; }
        #endregion Public members

        #region Ctor
        public DateEditValueChangedEventArgs(EditValueChangedEventArgs e) : base(e.OldValue, e.NewValue)
        {
            // A null or unparsable string makes TryParse return false, which leaves that date
            // property null.
            if (DateTime.TryParse((string)e.OldValue, out var oldDate))
            {
                OldDateValue = oldDate;
            }
            if (DateTime.TryParse((string)e.NewValue, out var newDate))
            {
                NewDateValue = newDate;
            }
        }
        #endregion Ctor
    }
}
