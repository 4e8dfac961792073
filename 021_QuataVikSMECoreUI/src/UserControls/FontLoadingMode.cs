/*
 * Lists three font loading modes as short values numbered from one.
 */
using System.Timers;
using System.Windows;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Core.UI.UserControls
{
    public enum FontLoadingMode : short
    {
        LoadOnce = 1,
        LoadAlways = 2,
        LoadNever = 3,
    }
}
