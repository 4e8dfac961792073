// Stand-in for DevExpress.Xpf.Navigation (not served): the tile bar and its items that the
// project names, an items control and buttons with no drawing of their own.
using System.Windows.Controls;

namespace DevExpress.Xpf.Navigation
{
    public class TileBar : ItemsControl { }

    public class TileBarItem : Button { }
}
