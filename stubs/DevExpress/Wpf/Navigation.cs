// Stand-in for DevExpress.Xpf.Navigation (not served): the tile bar the project's XAML names, an
// items control with no drawing of its own.
using System.Windows.Controls;

namespace DevExpress.Xpf.Navigation
{
    public class TileBar : ItemsControl { }
}
