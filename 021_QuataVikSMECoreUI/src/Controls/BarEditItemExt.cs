/*
 * Toolbar edit item whose second content slot hosts a single extra control: a plain button, a
 * split button with an optional popup menu, or a labelled drop-down layout item. Each Add method
 * sets the item's padding to zero and replaces Content2, so the last call decides what is shown.
 * Clicks on either button go through a SafeEventHandler wrapper to Btn_Click, which re-raises them
 * as this item's Click event.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Controls
{
    public class BarEditItemExt : BarEditItem
    {
        public SimpleButton simpleButton;

        public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised with this item as sender, not the inner button. The drop-down variant never
        /// raises it.
        /// </summary>
        public event RoutedEventHandler Click;

        public void AddButton(string imageURI = "", string caption ="", string tooltip="",double width = 0)
        {
            Padding = new Thickness(0);
            var btn = new SimpleButton
            {
                Glyph = ImageService.GetImage(imageURI)
            };
            btn.Content = caption; btn.FontFamily = Settings.FontFamily; btn.FontSize = Settings.GetFontSize(); btn.ToolTip = tooltip;
            btn.Padding = new Thickness(0);
            btn.Margin = new Thickness(0, 0, 0, 2);
            btn.IsTabStop = true;
            // A positive width fixes the button size. Otherwise the button sizes to its content,
            // with a 3-unit gap between glyph and caption and 2 units of horizontal padding.
            if (width > 0)
            {
                btn.Width = width;
            }
            else
            {
                btn.GlyphToContentOffset = 3;
                btn.Padding = new Thickness(2, 0, 2, 0);
            }
            btn.Click += new SafeEventHandler<RoutedEventArgs>(Btn_Click).Handler;
            Content2 = btn;
        }

        public void AddSplitButton(string imageURI = "", string caption = "", string tooltip = "", bool isTabStop = false, double imgWidth = 16, double imgHeight = 16, IEnumerable<IBarItem> popupItems = null, bool showGlyphsInPopupMenu = true, double width = 0)
        {
            Padding = new Thickness(0);
            var splitBtn = new SplitButton();
            splitBtn.IsTabStop = isTabStop;
            splitBtn.FontFamily = Settings.FontFamily;
            splitBtn.FontSize = Settings.GetFontSize();
            splitBtn.Height = 20;
            splitBtn.BorderThickness = new Thickness(1);
            splitBtn.VerticalContentAlignment = VerticalAlignment.Center;
            splitBtn.VerticalAlignment = VerticalAlignment.Top;
            splitBtn.Margin = new Thickness(0);
            splitBtn.Padding = new Thickness(0);
            splitBtn.ArrowPadding = new Thickness(2, 0, 2, 0);
            splitBtn.Width = width;
            if (!String.IsNullOrWhiteSpace(tooltip)) { splitBtn.ToolTip = tooltip; }
            // With an image URI the button shows only the glyph at the given size and ignores the
            // caption; without one it shows the caption text.
            if (String.IsNullOrWhiteSpace(imageURI))
            {
                splitBtn.Content = caption;
            }
            else
            {
                splitBtn.Glyph = ImageService.GetImage(imageURI);
                splitBtn.GlyphHeight = imgHeight;
                splitBtn.GlyphWidth = imgWidth;
            }
            // Without popup items the split button gets no popup menu; given items are added to a
            // new menu in their enumeration order.
            if (popupItems != null)
            {
                var popupMenu = new PopupMenu();
                BarManager.SetShowGlyphsInPopupMenus(popupMenu, showGlyphsInPopupMenu);
                foreach (var item in popupItems) { popupMenu.Items.Add(item); }
                splitBtn.PopupContent = popupMenu;
            }
            splitBtn.Click += new SafeEventHandler<RoutedEventArgs>(Btn_Click).Handler;
            Content2 = splitBtn;
        }

        public void AddDropDown(LayoutItemWithRequired sp, DropDownControl dropDown, string caption = "", string tooltip="")
        {
            Padding = new Thickness(0);
            // The layout item, not the drop-down itself, becomes Content2, so the caption appears
            // as its label beside the drop-down.
            sp.Margin = new Thickness(20, 0, 0, 0);
            sp.Content = dropDown;
            sp.Label = caption;
            sp.FontFamily = Settings.FontFamily;
            sp.FontSize = Settings.GetFontSize();
            dropDown.ToolTip = tooltip;  
            Content2 = sp;
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            Click?.Invoke(this, e);
            // Marking the event handled stops the inner button's click from bubbling further up
            // the visual tree once subscribers have run.
            e.Handled = true;
        }
    }
}
