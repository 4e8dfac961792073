/*
 * Gathers string constants for bar, ribbon-button and status bar item names, each value spelled
 * the same as its identifier. Being const, the strings are copied into every assembly that reads
 * them at compile time, so a changed value reaches other assemblies only after they are rebuilt.
 */
namespace QuataVik.SME.Core.UI.Constants
{
    public static class BarItemNames
    {
        /// <summary>
        /// String equality in C# is ordinal and case-sensitive by default, so each value matches
        /// only with exactly this casing; "bLogout" would not equal "bLogOut".
        /// </summary>
        public const string bLogin = "bLogin";
        public const string bLoginOffLine = "bLoginOffLine";
        public const string bLogout = "bLogout";
        public const string bChangePassword = "bChangePassword";
        public const string bOptionsWindow = "bOptionsWindow";
        public const string bExit = "bExit";
        public const string explorerPanelBarItem = "explorerPanelBarItem";
        public const string recentPanelBarItem = "recentPanelBarItem";
        public const string homePanelItem = "homePanelItem";

        /// <summary>
        /// btnSpreadSheet and btnSpreadSheetOpen share a prefix, so a StartsWith test for
        /// "btnSpreadSheet" matches both while an equality test matches only one.
        /// </summary>
        public const string btnDates = "btnDates";
        public const string btnCalc = "btnCalc";
        public const string btnCloseWindows = "btnCloseWindows";
        public const string btnExplorerPanel = "btnExplorerPanel";
        public const string btnHomePanel = "btnHomePanel";
        public const string btnSpreadSheet = "btnSpreadSheet";
        public const string btnChangeOnlineStatus = "btnChangeOnlineStatus";
        public const string btnChangePin = "btnChangePin";
        public const string btnSpreadSheetOpen = "btnSpreadSheetOpen";

        /// <summary>
        /// These values start with "barButton", so a StartsWith check on that text also matches
        /// barButtonNavigatorCommandTestCall, barButtonHelp and the other later barButton entries,
        /// not only this block.
        /// </summary>
        public const string barButtonRefreshUICache = "barButtonRefreshUICache";
        public const string barButtonAbout = "barButtonAbout";
        public const string barButtonKB = "barButtonKB";
        public const string barButtonTeamViewer = "barButtonTeamViewer";
        public const string barButtonAnyDesk = "barButtonAnyDesk";
        public const string barButtonTelegram = "barButtonTelegram";
        public const string barButtonLiveChat = "barButtonLiveChat";
        public const string barButtonWebDownload = "barButtonWebDownload";
        public const string barButtonWebSite = "barButtonWebSite";
        public const string barButtonCheckForUpdate = "barButtonCheckForUpdate";
        public const string barButtonCheckOnlineServices = "barButtonCheckOnlineServices";
        public const string barButtonUpdateAvailable = "barButtonUpdateAvailable";
        public const string barButtonMobile = "barButtonMobile";
        public const string barButtonYouTube = "barButtonYouTube";

        /// <summary>
        /// Const strings can serve as switch case labels; a switch listing both of these compiles
        /// only because their texts differ, since two equal labels are a compile error.
        /// </summary>
        public const string btnAddToFavorites = "btnAddToFavorites";
        public const string btnRemoveFromFavorites = "btnRemoveFromFavorites";

        /// <summary>
        /// The compiler does not stop two constants here from sharing one text, so a new entry
        /// needs a value not already used in the class.
        /// </summary>
        public const string barButtonNavigatorCommandTestCall = "barButtonNavigatorCommandTestCall";
        public const string barButtonRibbonCommandTestCall = "barButtonRibbonCommandTestCall";
        public const string barButtonDropDownTestCall = "barButtonDropDownTestCall"; 
        public const string barButtonRecordUserCalls = "barButtonRecordUserCalls";
        public const string barButtonRegExcel = "barButtonRegExcel";
        public const string barButtonOpenImport = "barButtonOpenImport";



        /// <summary>
        /// Each value equals its identifier, as in the rest of the class, so
        /// nameof(bRefreshDataView) gives the same text as the constant.
        /// </summary>
        public const string bRefreshDataView = "bRefreshDataView";
        public const string bShowDataViewDialog = "bShowDataViewDialog";
        public const string bDataViewAdd = "bDataViewAdd";
        public const string bDataViewEdit = "bDataViewEdit";
        public const string bDataViewDelete = "bDataViewDelete";
        public const string bDataViewCreateCopy = "bDataViewCreateCopy";
        public const string bDataViewDocument = "bDataViewDocument";
        public const string bDocumentHistory = "bDocumentHistory";
        public const string bExportDocumentWord = "bExportDocumentWord";
        public const string bExportDocumentExcel = "bExportDocumentExcel";
        public const string bExportDocumentXML = "bExportDocumentXML";
        public const string bExportDocumentPDF = "bExportDocumentPDF";

        /// <summary>
        /// The three print entries share a prefix: "bPrintPreview" and "bPrintOptions" both start
        /// with "bPrint", which is the full text of the middle constant.
        /// </summary>
        public const string bPrintPreview = "bPrintPreview";
        public const string bPrint = "bPrint";
        public const string bPrintOptions = "bPrintOptions";

        /// <summary>
        /// bExportPDF here and bExportDocumentPDF above are different texts, so they stay separate
        /// items under any string comparison.
        /// </summary>
        public const string bExportXlsX = "bExportXlsX";
        public const string bExportXlsXLargeData = "bExportXlsXLargeData";
        public const string bExportCsv = "bExportCsv";
        public const string bExportPDF = "bExportPDF";
        public const string bExportToExcel = "bExportToExcel";

        /// <summary>
        /// This block mixes cmd and chk prefixes. The prefix is part of each stored text, so
        /// changing it changes the value itself.
        /// </summary>
        public const string cmdCopy = "cmdCopy";
        public const string cmdPaste = "cmdPaste";
        public const string chkReportDetails = "chkReportDetails";
        public const string cmdExpandGroups = "cmdExpandGroups";
        public const string cmdExpandGroupLevel = "cmdExpandGroupLevel";
        public const string cmdCollapseGroups = "cmdCollapseGroups";
        public const string chkShowGroupSummaryEditor = "chkShowGroupSummaryEditor";
        public const string cmdGroupPanel = "cmdGroupPanel";

        public const string btnGroupColumns = "btnGroupColumns";
        public const string cmdSelectAll = "cmdSelectAll";
        public const string cmdSelectMarked = "cmdSelectMarked";
        public const string cmdSelectByMask = "cmdSelectByMask";
        public const string cmdUnSelectByMask = "cmdUnSelectByMask";
        public const string cmdCardView = "cmdCardView";
        public const string cmdTreeView = "cmdTreeView";
        public const string bSelect = "bSelect";

        /// <summary>
        /// cmdFilter is a prefix of cmdFilterCurrent and cmdFilterNotEqualCurrent, and
        /// btnFilterSelected is a prefix of btnFilterSelectedData, so a prefix test on a shorter
        /// text also accepts the longer ones.
        /// </summary>
        public const string cmdFind = "cmdFind";
        public const string cmdFindData = "cmdFindData";
        public const string cmdFilter = "cmdFilter";
        public const string cmdAutoFilter = "cmdAutoFilter";
        public const string cmdClearSort = "cmdClearSort";
        public const string cmdClearGroup = "cmdClearGroup";
        public const string cmdShowTransactions = "cmdShowTransactions";
        public const string cmdFilterCurrent = "cmdFilterCurrent";
        public const string cmdFilterNotEqualCurrent = "cmdFilterNotEqualCurrent";
        public const string cmdCopyCurrent = "cmdCopyCurrent";
        public const string btnFilterSelected = "btnFilterSelected";
        public const string btnFilterSelectedData = "btnFilterSelectedData";
        public const string cmdCopyFilter = "cmdCopyFilter";
        public const string btnClearFilter = "btnClearFilter";

        /// <summary>
        /// The layout entries share "bLayout". bGridLayout ends with "Layout" rather than beginning
        /// with it, so a "bLayout" prefix test leaves it out.
        /// </summary>
        public const string bLayoutSave = "bLayoutSave";
        public const string bLayoutEdit = "bLayoutEdit";
        public const string bLayoutLoad = "bLayoutLoad";
        public const string bLayoutDefault = "bLayoutDefault";
        public const string bGridLayout = "bGridLayout";

        public const string barButtonHelp = "barButtonHelp";
        public const string cmdColumnChooser = "cmdColumnChooser";
        public const string cmdAddUnboundColumns = "cmdAddUnboundColumns";

        //---status bar items---
        public const string statusBarCurrentRow = "statusBarCurrentRow";
        /// <summary>
        /// All three status bar values share the "statusBar" prefix, so a StartsWith("statusBar")
        /// test selects exactly these three within this class.
        /// </summary>
        public const string statusBarSelectedRows = "statusBarSelectedRows";
        public const string statusBarCompanyName = "statusBarCompanyName";

        public const string cmdColors = "cmdColors";
    }
}
