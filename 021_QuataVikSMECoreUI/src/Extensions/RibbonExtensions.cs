/*
 * Ribbon and toolbar helpers that add bar items under a name or merging name, and turn a bar item
 * into a toolbar link with its own glyph whose clicks go to the original item.
 */
using DevExpress.Xpf.Bars;
using System.Windows;

namespace QuataVik.SME.Core.UI.Extensions
{
    public static class RibbonExtensions
    {
		public static void AddWithMergingProperties(this BarItemCollection items, BarItem item, string name)
		{
			MergingProperties.SetName(item, name);
			items.Add(item);
		}
		public static void AddWithName(this BarItemCollection items, BarItem item, string name)
		{
			item.Name = name;
			items.Add(item);
		}

		public static BarButtonItemLink ConvertForToolbar(this BarItem item, string glyph, bool usePalette = true)
		{
            // Under the Windows 11 theme the original item's link is returned, and glyph and
            // usePalette are not used.
            if (Settings.IsWin11Theme)
            {
                return (BarButtonItemLink) item.CreateLink();
            }


            if (item is BarSubItem)
			{
				var barSubItem = item as BarSubItem;
				BarSubItem cloneItem = new BarSubItem
				{
					Content = item.Content,
					Glyph = ImageService.GetImage(glyph, false, null, default, usePalette),
					KeyGesture = item.KeyGesture,
					Name = item.Name,
					IsVisible = item.IsVisible,
					IsEnabled = item.IsEnabled,
					ToolTip = item.ToolTip,
				};

				// The copy is given the same link objects as the original sub item, so its menu
				// shows the same entries.
				foreach (var link in barSubItem.ItemLinks)
				{
					cloneItem.ItemLinks.Add(link);
				}

				// Clicking the copy calls PerformClick on the original, so handlers on the
				// original still run.
				cloneItem.ItemClick += (s, e) => CloneItem_ItemClick(barSubItem);
				return (BarButtonItemLink) cloneItem.CreateLink();
			}
			else if (item is BarButtonItem)
			{
				var barButtonItem = item as BarButtonItem;
				BarButtonItem cloneItem = new BarButtonItem
				{
					Content = item.Content,
					Glyph = ImageService.GetImage(glyph, false, null, default, usePalette),
					KeyGesture = item.KeyGesture,
					Name = item.Name,
					IsVisible = item.IsVisible,
					IsEnabled = item.IsEnabled,
					ToolTip = item.ToolTip,
					SuperTip = item.SuperTip,
				};
				cloneItem.ItemClick += (s, e) => CloneItem_ItemClick(barButtonItem);
				return (BarButtonItemLink) cloneItem.CreateLink();
			}

			// Any item that is neither a BarSubItem nor a BarButtonItem, or a subclass of one, is
			// rejected.
			throw new ASException("Invalid bar item type");
		}

		private static void CloneItem_ItemClick(BarItem item)
		{
			item.PerformClick();
		}
	}
}
