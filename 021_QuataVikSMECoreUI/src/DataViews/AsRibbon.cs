/*
 * Builds a DevExpress ribbon page whose groups are created on demand and filled with button links
 * and separators. It starts with one unnamed "Root" group at index 0, which receives items whose
 * group name is empty or not found. Callers add groups and items while FillingCompleted is false;
 * once it is set, every add call returns without changing the page. DeleteEmptyGroups and IsEmpty
 * then inspect the filled result.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;

using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;

using QuataVik.SME.Core.UI;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class AsRibbon : RibbonPage
    {
        /// <summary>
        /// Once true, AddGroup, AddFunction and AddSeparator all return without effect.
        /// </summary>
        public bool FillingCompleted { get; set; }
        public AsRibbon()
        {
            FillingCompleted = false;
            RibbonPageGroup group = new RibbonPageGroup() { Name = "Root", Caption = "" };
            this.Groups.Add(group);
        }

        /// <summary>
        /// Group names act as keys: a name already present is ignored, so the first caption and
        /// glyph are kept. The glyph is set only when ImageService returns an image.
        /// </summary>
        public void AddGroup(string sName, string sCaption, string sSmallImage = "")
        {
            if (FillingCompleted)
                return;
            foreach (RibbonPageGroup oItem in Groups)
            {
                if (oItem.Name == sName)
                    return;
            }
            RibbonPageGroup group = new RibbonPageGroup() { Name = sName, Caption = sCaption };
            if (!string.IsNullOrWhiteSpace(sSmallImage))
            {
                ImageSource smallImage = ImageService.GetImage(sSmallImage);
                if (smallImage is not null)
                    group.Glyph = smallImage;
            }
            this.Groups.Add(group);
        }

        public void DeleteEmptyGroups()
        {
            // Walks backward so that removing a group does not shift the indexes still to be
            // visited; the root group is removed too if it has no links.
            for (int i = Groups.Count - 1; i >= 0; i--)
            {
                var group = Groups[i];
                if (group.ItemLinks.Count == 0)
                {
                    Groups.Remove(group);
                }
            }
        }

        public void AddFunction(string sGroup, BarButtonItemLink btnLink)
        {
            RibbonPageGroup group = null;
            if (FillingCompleted)
                return;
        
            if (sGroup == "")
                group = Groups[0];
            else
            {

                foreach (Object oItem in Groups)
                {
                    RibbonPageGroup gGroup = oItem as RibbonPageGroup;
                    if (gGroup.Name == sGroup)
                    {
                        group = gGroup;
                        break;
                    }
                }
            }
            // An empty or unmatched name falls back to the first group, e.g. AddFunction("Print",
            // link) with no "Print" group adds the link to Groups[0].
            if (group == null)
                group = Groups[0];
            group.ItemLinks.Add(btnLink);
        }
        /// <summary>
        /// Finds the target group the same way as AddFunction.
        /// </summary>
        public void AddSeparator(string sGroup)
        {
            RibbonPageGroup group = null;
            if (FillingCompleted)
                return;

            if (sGroup == "")
                group = Groups[0];
            else
            {

                foreach (Object oItem in Groups)
                {
                    RibbonPageGroup gGroup = oItem as RibbonPageGroup;
                    if (gGroup.Name == sGroup)
                    {
                        group = gGroup;
                        break;
                    }
                }
            }
            if (group == null)
                group = Groups[0];
            group.ItemLinks.Add(new BarItemLinkSeparator());
        }
        public bool IsEmpty()
        {
            // True only when a single group remains and it holds no links.
            return Groups.Count == 1 & Groups[0].ItemLinks.Count == 0;
        }
    }
}
