/*
 * Carries an edit-value change for the rate editor together with an IsRateChanged flag. Neither
 * constructor sets the flag, so it stays false until a handler assigns it.
 */
using DevExpress.Xpf.Editors;
namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Event arg for <see cref="VLDRateEdit"/>
    /// </summary>
    public class RateEditValueChangedEventArgs : EditValueChangedEventArgs
    {
        public bool IsRateChanged { get; set; }

        public RateEditValueChangedEventArgs(object oldValue, object newValue) : base(oldValue, newValue)
        {
        }

        public RateEditValueChangedEventArgs(EditValueChangedEventArgs editArgs) : base(editArgs.OldValue, editArgs.NewValue)
        {
        }
    }
}
