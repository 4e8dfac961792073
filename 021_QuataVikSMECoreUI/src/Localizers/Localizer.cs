/*
 * Switches the DevExpress global localizers for grid, ribbon, editors, message box, search panel,
 * nav bar, docking, conditional formatting and print preview to match the language reported by
 * LanguageService. Configure can be called repeatedly: a static field remembers the last language
 * installed, so the nine localizers are replaced only when that language changes.
 */
using QuataVik.SME.Common;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.XtraPrinting.Localization;

namespace QuataVik.SME.Core.UI.Localizers
{
    public static class Localizer
    {
        /// <summary>
        /// Null until the first call, so the first Configure always installs a full set whatever
        /// the language.
        /// </summary>
        private static Language? _currentLocalization = null;

        public static void Configure()
        {
            // English is tested before Russian; any language that is neither falls through to the
            // custom As* localizers and is recorded as Armenian.
            if (LanguageService.IsEnglish)
            {
                if (_currentLocalization != Language.English)
                {
                    GridControlLocalizer.Active = new GridControlLocalizer();
                    RibbonControlLocalizer.Active = new RibbonControlLocalizer();
                    EditorLocalizer.Active = new EditorLocalizer();
                    DXMessageBoxLocalizer.Active = new DXMessageBoxLocalizer();
                    SearchPanelLocalizer.Active = new SearchPanelLocalizer();
                    NavBarLocalizer.Active = new NavBarLocalizer();
                    DockingLocalizer.Active = new DockingLocalizer();
                    DevExpress.Xpf.Core.ConditionalFormatting.ConditionalFormattingLocalizer.Active = new DevExpress.Xpf.Core.ConditionalFormatting.ConditionalFormattingLocalizer();
                    DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active = new DevExpress.XtraPrinting.Localization.PreviewLocalizer();

                    _currentLocalization = Language.English;
                }
            }
            else if (LanguageService.IsRussian)
            {
                if (_currentLocalization != Language.Russian)
                {
                    // Installs the same stock localizer classes as the English branch; only the
                    // remembered language differs, so switching between English and Russian still
                    // reassigns them.
                    GridControlLocalizer.Active = new GridControlLocalizer();
                    RibbonControlLocalizer.Active = new RibbonControlLocalizer();
                    EditorLocalizer.Active = new EditorLocalizer();
                    DXMessageBoxLocalizer.Active = new DXMessageBoxLocalizer();
                    SearchPanelLocalizer.Active = new SearchPanelLocalizer();
                    NavBarLocalizer.Active = new NavBarLocalizer();
                    DockingLocalizer.Active = new DockingLocalizer();
                    DevExpress.Xpf.Core.ConditionalFormatting.ConditionalFormattingLocalizer.Active = new DevExpress.Xpf.Core.ConditionalFormatting.ConditionalFormattingLocalizer();
                    DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active = new DevExpress.XtraPrinting.Localization.PreviewLocalizer();

                    _currentLocalization = Language.Russian;
                }
            }
            else
            {
                if (_currentLocalization != Language.Armenian)
                {
                    // Each Active assignment replaces one global instance; all nine are set before
                    // the language is recorded.
                    GridControlLocalizer.Active = new AsGridLocalizer();
                    RibbonControlLocalizer.Active = new AsRibbonLocaLizer();
                    EditorLocalizer.Active = new AsEditorsLocaLizer();
                    DXMessageBoxLocalizer.Active = new AsMsgBoxLocaLizer();
                    SearchPanelLocalizer.Active = new AsSearchPanelLocaLizer();
                    NavBarLocalizer.Active = new AsNavBarLocalizer();
                    DockingLocalizer.Active = new AsDockingLocalizer();
                    DevExpress.Xpf.Core.ConditionalFormatting.ConditionalFormattingLocalizer.Active = new AsConditionalFormattingLocaLizer();
                    DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active = new AsReportPreviewLocaLizer();
                    
                    // Recorded last, so the next call with the same language returns without
                    // touching the localizers.
                    _currentLocalization = Language.Armenian;
                }
            }
        }
    }
}
