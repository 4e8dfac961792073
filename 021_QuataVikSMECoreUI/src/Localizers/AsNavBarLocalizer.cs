/*
 * Replaces three DevExpress WPF navigation bar command captions with Armenian text, and every
 * other id keeps the base default.
 */
using DevExpress.Xpf.NavBar;

namespace QuataVik.SME.Core.UI.Localizers;

internal class AsNavBarLocalizer:NavBarLocalizer
{
    protected override void PopulateStringTable()
    {
        base.PopulateStringTable();

        AddString(NavBarStringId.CommandPageDown, "Ղեկավարել");
        AddString(NavBarStringId.CommandMoveDown, "Ներքև");
        AddString(NavBarStringId.CommandMoveUp, "Վերև");
    }
}
