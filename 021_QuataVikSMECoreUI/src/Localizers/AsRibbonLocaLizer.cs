/*
 * Puts Armenian text into the DevExpress WPF ribbon's quick access toolbar menu, its view mode
 * names and its transform captions, and leaves every other ribbon string at its default.
 */
using DevExpress.Xpf.Ribbon;

namespace QuataVik.SME.Core.UI.Localizers;

internal class AsRibbonLocaLizer : RibbonControlLocalizer
{
    protected override void PopulateStringTable()
    {
        // This must run before the AddString calls so the default entries are in place for them to
        // overwrite.
        base.PopulateStringTable();

        AddString(RibbonControlStringId.QuickAccessMenu_WhereAdd_Top, "Ավելացնել արագ հասանելիության վահանակին");
        AddString(RibbonControlStringId.QuickAccessMenu_QuickAccessToolbarBelow, "Բերել արագ հասանելիության վահանակը ներքևում");
        AddString(RibbonControlStringId.QuickAccessMenu_QuickAccessToolbarAbove, "Բերել արագ հասանելիության վահանակը վերևում");
        AddString(RibbonControlStringId.QuickAccessMenu_RemoveFromQAT, "Հեռացնել արագ հասանելիության վահանակից");
        AddString(RibbonControlStringId.QuickAccessMenu_MinimizeRibbon, "Նվազեցնել ժապավենը");
        AddString(RibbonControlStringId.RibbonViewMode_Simplified_Name, "Պարզեցված ժապավեն");
        AddString(RibbonControlStringId.RibbonViewMode_Classic_Name, "Դասական ժապավեն");
        // The chart and view mode transform ids both get the same caption.
        AddString(RibbonControlStringId.ChartUserText_Transform, "Ձևափոխել");
        AddString(RibbonControlStringId.RibbonViewMode_Transform, "Ձևափոխել");
    }
}
