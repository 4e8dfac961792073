/*
 * Gives the DevExpress WPF message box buttons Armenian captions on top of the library's default
 * string table.
 */
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.Localizers;

internal class AsMsgBoxLocaLizer : DXMessageBoxLocalizer
{
    protected override void PopulateStringTable()
    {
        // The defaults load first, and the AddString calls below then overwrite the listed
        // entries.
        base.PopulateStringTable();

        AddString(DXMessageBoxStringId.Cancel, "Դադարեցնել");
        AddString(DXMessageBoxStringId.No, "Ոչ");
        AddString(DXMessageBoxStringId.Ok, "Կատարել");
        AddString(DXMessageBoxStringId.Yes, "Այո");
    }
}
