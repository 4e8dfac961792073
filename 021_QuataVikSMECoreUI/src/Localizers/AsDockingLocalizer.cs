/*
 * Supplies the docking-control strings that Localizer installs for the Armenian setting, layered
 * over the library's own string table.
 */
using DevExpress.Xpf.Docking.Base;

namespace QuataVik.SME.Core.UI.Localizers
{
    class AsDockingLocalizer : DockingLocalizer
    {
        protected override void PopulateStringTable()
        {
            // The base table is filled first so every docking ID not listed below keeps its
            // default text; the twelve AddString calls that follow supply the text for their IDs.
            // The two restore captions reuse the same texts as the auto-hide and close entries.
            base.PopulateStringTable();
            AddString(DockingStringId.FloatingDocumentText, "Լողացող");
            AddString(DockingStringId.HideGroupMenuCloseAllButThis, "Փակել մյուսները");
            AddString(DockingStringId.MakeGroupMovableMdiMenu, "Ամրացնել ներդիրը");
            AddString(DockingStringId.MakeGroupMovableMvcMenu, "Ամրացնել");
            AddString(DockingStringId.GroupAutoHideText, "Ավտոմատ փակել");
            AddString(DockingStringId.GroupCloseGroupAndItemsText, "Փակել");
            AddString(DockingStringId.NewHorizontalTabGroupText, "Նոր հորիզոնական խումբ");
            AddString(DockingStringId.NewVerticalTabGroupText, "Նոր ուղղահայաց խումբ");
            AddString(DockingStringId.TabGroupDockNextText, "Տեղավորել էջանիշերի հաջորդ խմբում");
            AddString(DockingStringId.TabGroupDockPreviousText, "Տեղավորել էջանիշերի նախորդ խմբում");
            AddString(DockingStringId.RestoreAutoHideStateDefaultCaption, "Ավտոմատ փակել");
            AddString(DockingStringId.RestoreClosedStateDefaultCaption, "Փակել");
        }
    }
}
