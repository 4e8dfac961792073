/*
 * Gives the date editor its own validation event argument type. Its only constructor passes the
 * routed event, source, value, culture and update source unchanged to the DevExpress
 * ValidationEventArgs base.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation.Native;
using System.Globalization;
using System.Windows;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    /// Event arg for <see cref="VLDDateEdit"/>
    /// </summary>
    public class DateEditValidationEventArgs : ValidationEventArgs
    {
        #region Ctor
        public DateEditValidationEventArgs(RoutedEvent routedEvent, object source, object value, CultureInfo culture, UpdateEditorSource updateSource) : base(routedEvent, source, value, culture, updateSource)
        {
        }
        #endregion Ctor
    }
}
