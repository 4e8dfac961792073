/*
 * A ribbon button that, when clicked, opens the data view for one provider type, passing its
 * stored property values and whether to show it as a dialog. The placement methods first check the
 * current user's view permission for that provider. Only when the user has that permission do they
 * add links to a ribbon group or to a sub-menu. Clone rebuilds the item from the same provider
 * type, dialog flag, caption and property list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;

namespace QuataVik.SME.Core.UI.Controls;

public class ReportBarButtonItem : BarButtonItem, ICloneable
{
    private readonly short _dataProviderType;
    public List<PropertyWithValue>? PropertyWithValues { get; set; }
    private readonly bool _showDialog;

    public ReportBarButtonItem()
    {
    }

    public ReportBarButtonItem(short dataProviderType, bool showDialog, string content, List<PropertyWithValue>? propertyWithValues = null, string glyph = "report_16.svg", string largeGlyph = "report_32.svg")
    {
        _dataProviderType = dataProviderType;
        PropertyWithValues = propertyWithValues;
        _showDialog = showDialog;
        Content = content;
        Glyph = ImageService.GetImage(glyph);
        LargeGlyph = ImageService.GetImage(largeGlyph);
        ItemClick += BarButtons_ItemClick;
    }

    private void BarButtons_ItemClick(object sender, ItemClickEventArgs e)
    {
        // A null property list is sent as an empty list, so the data view always receives a
        // collection.
        Settings.DataViewService.ShowDataView(_dataProviderType, PropertyWithValues ?? [], _showDialog);
    }

    /// <summary>
    /// Adds two separate links, each made by its own CreateLink call: one to the ribbon group and
    /// one, set to merge, to the sub-item.
    /// </summary>
    public void AddInBarSubItem(ref RibbonPageGroup ribbonBarItemLinks, ref BarSubItem barSubItem)
    {
        if (Settings.UserAccessService.GetProviderPermission(_dataProviderType).AllowView)
        {
            IsVisible = true;
            ribbonBarItemLinks.ItemLinks.Add(CreateLink());
            var link = CreateLink();
            link.MergeType = BarItemMergeType.MergeItems;
            barSubItem.ItemLinks.Add(link);
        }
        else
        {
            // Without view permission the item is hidden and neither container gets a link.
            IsVisible = false;
        }
    }

    public void AddInBarSubItem(ref BarSubItem ribbonBaseBarItemLinks)
    {
        if (Settings.UserAccessService.GetProviderPermission(_dataProviderType).AllowView)
        {
            var link = CreateLink();
            link.MergeType = BarItemMergeType.MergeItems;
            ribbonBaseBarItemLinks.ItemLinks.Add(link);
        }
    }

    public object Clone()
    {
        // The glyphs are not copied: the clone gets the default report images. Its click handler
        // is attached by the constructor it calls.
        return new ReportBarButtonItem(_dataProviderType, _showDialog, Content.ToString()!, PropertyWithValues);
    }
}
