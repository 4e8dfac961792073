using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Data template selector
    /// </summary>
    public class MySelector : DataTemplateSelector
    {
        /// <summary>
        /// Get or set the empty data template
        /// </summary>
        public DataTemplate EmptyTemplate { get; set; }
    }
}
