/*
 * Pairs a WPF control with its data item and the name of its read-only source.
 */
using QuataVik.SME.Common.MetaData;
using System.Windows;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class ExtensionControl
    {
        public System.Windows.Controls.Control Control { get; set; }
        public DataItem DataItem { get; set; }

        public string ReadOnlySource { get; set; }
    }
}
