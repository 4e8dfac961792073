/*
 * Plain data holder for a tree entry's image, text and tooltip.
 */
namespace QuataVik.SME.Core.UI.Navigation;

public class MyTreeItem
{
    public System.Windows.Media.ImageSource? ItemImage { get; set; }
    public string? ItemText { get; set; }
    public string? ItemToolTip { get; set; }
}
