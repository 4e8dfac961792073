/*
 * Carries an edit-value change together with a quality level, which is 50 when the caller gives
 * none.
 */
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Core.UI
{
    public class ImageEditValueChangedEventArgs : EditValueChangedEventArgs
    {
        public int QualityLevel { get; }

        public ImageEditValueChangedEventArgs(EditValueChangedEventArgs editValue, int qualityLevel = 50) : base(editValue.OldValue, editValue.NewValue)
        {
            QualityLevel = qualityLevel;
        }
    }
}
