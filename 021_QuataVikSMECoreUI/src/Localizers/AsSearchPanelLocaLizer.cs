/*
 * Translates the DevExpress WPF search and replace panel into Armenian, covering its button
 * captions, field labels, search direction labels and match option captions, on top of the base
 * table.
 */
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.Localizers;

internal class AsSearchPanelLocaLizer : SearchPanelLocalizer
{
    protected override void PopulateStringTable()
    {
        // Because the defaults are filled in first, any id not listed below still shows the
        // library's own text.
        base.PopulateStringTable();

        AddString(SearchPanelStringId.ActionReplaceButton,"Փոխարինել");
        AddString(SearchPanelStringId.ActionReplaceAllButton , "Փոխարինել բոլորը");
        AddString(SearchPanelStringId.Transparency_Label, "Փակել");
        AddString(SearchPanelStringId.SearchLabel, "Փնտրել հաջորդը");
        AddString(SearchPanelStringId.SearchBackwards, "Փնտրել նախորդը");
        AddString(SearchPanelStringId.Options, "Դրույթներ");
        AddString(SearchPanelStringId.FindLabel, "Փնտրել");
        // Uses the same caption as the replace button.
        AddString(SearchPanelStringId.ReplaceLabel, "Փոխարինել");
        AddString(SearchPanelStringId.MatchCase, "Հաշվի առնել տառաչափը");
        AddString(SearchPanelStringId.RegularExpression, "Ռեգուլյար արտահայտություն");
        AddString(SearchPanelStringId.MatchWholeWord, "Փնտրել ամբողջ բառը");
    }
}
