/*
 * Sets Armenian captions for the report preview's apply and reset buttons and its parameters panel
 * menu item, on top of the printing library defaults.
 */
using DevExpress.XtraPrinting.Localization;

namespace QuataVik.SME.Core.UI.Localizers;

internal class AsReportPreviewLocaLizer:PreviewLocalizer
{
    protected override void PopulateStringTable()
    {
        base.PopulateStringTable();

        AddString(PreviewStringId.ApplyButton, "Հաստատել");
        AddString(PreviewStringId.ResetButton, "Վերականգ.");
        AddString(PreviewStringId.Menu_ParametersPanel, "Պարամետրեր");
    }
}
