/*
 * Collects registry path, subkey and value-name strings for settings such as window sizes, grid
 * layout, login history, printing and attached devices, with the device names in a nested class.
 * Windows registry names are case-insensitive, so casing differences between these strings and
 * stored entries do not matter, but spaces and word order do.
 */
namespace QuataVik.SME.Core.UI.Constants
{
    public static class RegistryKeys
    {
        /// <summary>
        /// Both add-in paths end in a backslash, so an add-in subkey name can be appended directly:
        /// LocalMachinePath + "Name" gives Software\Microsoft\Office\Excel\Addins\Name.
        /// </summary>
        public const string LocalMachinePath = @"Software\Microsoft\Office\Excel\Addins\";
        /// <summary>
        /// Wow6432Node is where 64-bit Windows keeps the 32-bit view of SOFTWARE, so this path
        /// reaches registrations made by 32-bit programs. The upper-case SOFTWARE is equivalent to
        /// Software above.
        /// </summary>
        public const string LocalMachinePath64 = @"SOFTWARE\Wow6432Node\Microsoft\Office\Excel\Addins\";
        public const string ModalBrowser = "ModalBrowser";
        public const string TreeBrowser = "TreeBrowser";
        public const string NavigationTree = "NavigationTree";
        public const string DataView = "DataView";

        /// <summary>
        /// Several values contain spaces: "Print Settings", "Dialog Windows", "Attachment Windows",
        /// "Document Windows" and "Internet Bank". The space is part of the name, so
        /// "PrintSettings" would address a different entry.
        /// </summary>
        public const string PrintSettings = "Print Settings";
        public const string FontFamily = "FontFamily";
        public const string FontSize = "FontSize";
        public const string ApplicationThemeIsDark = "ApplicationThemeIsDark";
        public const string ApplicationTheme = "ApplicationTheme";

        public const string UIVersions = "UIVersions";
        public const string UIVersionChangeNums = "UIVersionChangeNums";

        public const string DialogWindow = "DialogWindow";
        /// <summary>
        /// DialogWindow and DialogWindows differ by a space and a final s, so the two constants
        /// name different entries; DocumentWindow and DocumentWindows differ in the same way.
        /// </summary>
        public const string DialogWindows = "Dialog Windows";
        public const string DocumentWindow = "DocumentWindow";
        public const string DocumentAttachment = "DocumentAttachment";
        public const string DataViewExtensionWindow = "DataViewExtensionWindow";
        public const string UserReportWindow = "UserReportWindow";
        public const string ImportWindow = "ImportWindow";
        public const string NavigatorDesignerWindow = "NavigatorDesignerWindow";
        public const string AccessManagementWindow = "AccessManagementWindow";
        public const string AttachmentWindows = "Attachment Windows";
        public const string SelectPartyWindow = "SelectPartyWindow";
        public const string DocumentWindows = "Document Windows";

        /// <summary>
        /// DbMode stores "DBMode". The registry ignores this case difference, but ordinal string
        /// comparison in C# does not.
        /// </summary>
        public const string DbMode = "DBMode";
        public const string LastDB = "LastDB";
        public const string CloudSaveUser = "CloudSaveUser";
        public const string CloudLastLogin = "CloudLastLogin";
        public const string CloudLastLogins = "CloudLastLogins";
        /// <summary>
        /// The stored name is "CloudLastPrilaLorLogin", with the words in a different order from
        /// the identifier, which matters wherever nameof is used instead of the value.
        /// </summary>
        public const string CloudLastLoginPrilaLor = "CloudLastPrilaLorLogin";
        public const string LastADB2CLoginPrilaLor = "LastADB2CLoginPrilaLor";
        public const string CloudSaveUserPrilaLor = "CloudSaveUserPrilaLor";
        public const string CloudLastDBIdPrilaLor = "CloudLastDBIdPrilaLor";
        public const string CloudLastDBPrilaLor = "CloudLastDBPrilaLor";

        public const string CloudLastDBId = "CloudLastDBId";
        public const string CloudLastPSDBId = "CloudLastPSDBId";

        public const string CloudLastDB = "CloudLastDB";
        public const string CloudLastPSDB = "CloudLastPSDB";

        public const string LastADB2CLogin = "LastADB2CLogin";
        public const string CloudServerName = "CloudServerName";

        public const string ConfigFilePath = "ConfigFilePath";
        public const string OfflineModeAvailableKeys = "OfflineModeAvailableKeys";
        /// <summary>
        /// LastKeySN stores "LastKeySNRegKey", which is longer than its identifier, so
        /// nameof(LastKeySN) would not produce the stored name.
        /// </summary>
        public const string LastKeySN = "LastKeySNRegKey";
        public const string TaxServiceLogin = "TaxServiceLogin";

        public const string Grid = "Grid";
        public const string HeadersIn2Lines = "HeadersIn2Lines";
        public const string ColHeadersIn2Lines = "ColHeadersIn2Lines";
        public const string AutoWidth = "AutoWidth";
        public const string Columns = "Columns";
        /// <summary>
        /// NaN is the three-letter name text, not a floating-point value.
        /// </summary>
        public const string NaN = "NaN";
        public const string Grouping = "Grouping";
        public const string TotalsPanelRightWidth = "TotalsPanelRightWidth";
        public const string TotalsPanelHeight = "TotalsPanelHeight";
        public const string TransactionsControlDefaultPosition = "TransactionsControlDefaultPosition";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string ExportDirectory = "ExportDirectory";
        
        public const string MB = "MB";
        /// <summary>
        /// RibbonToolbarMode, RibbonMinimized and RibbonSimplified share the "Ribbon" prefix, while
        /// State is a separate, generic name.
        /// </summary>
        public const string RibbonToolbarMode = "RibbonToolbarMode";
        public const string RibbonMinimized = "RibbonMinimized";
        public const string RibbonSimplified = "RibbonSimplified";
        public const string State = "State";

        public const string HomePageState = "HomePageState";
        public const string HomePageTag = "HomePageTag";
        public const string HistoryPanelState = "HistoryPanelState";

        public const string NavPanelState = "NavPanelState";
        public const string NavPanelWidth = "NavPanelWidth";
        public const string NavPanelCurrent = "NavPanelCurrent";

        public const string VisibleGroupCount = "VisibleGroupCount";

        /// <summary>
        /// The four margin names share "PaperMargins" and end in Left, Right, Top or Bottom.
        /// PrintHeader through PrintCompanyName all start with "Print" except ScalePercent and
        /// ShowGridLines.
        /// </summary>
        public const string PaperOrientation = "PaperOrientation";
        public const string PaperMarginsLeft = "PaperMarginsLeft";
        public const string PaperMarginsRight = "PaperMarginsRight";
        public const string PaperMarginsTop = "PaperMarginsTop";
        public const string PaperMarginsBottom = "PaperMarginsBottom";
        public const string PrintHeader = "PrintHeader";
        public const string PrintDate = "PrintDate";
        public const string PrintPageNumbers = "PrintPageNumbers";
        public const string PrintFilterCondition = "PrintFilterCondition";
        public const string PrintFitToPage = "PrintFitToPage";
        public const string PrintEnablePageBreaks = "PrintEnablePageBreaks";
        public const string ScalePercent = "ScalePercent";
        public const string PrintSystemName = "PrintSystemName";
        public const string ShowGridLines = "ShowGridLines";
        public const string PrintCompanyName = "PrintCompanyName";

        public const string Default = "Default";

        public const string CloudLogIns = "CloudLogIns";

        public const string ShowQuatavikInfo = "ShowQuatavikInfo";
        public const string QuatavikInfoLastDate = "QuatavikInfoLastDate";

        public const string InternetBank = "Internet Bank";

        public const string FilterWidth = "FilterWidth";
        public const string WindowState = "WindowState";
        public const string FilterSearchHeight = "FilterSearchHeight";
        public const string RequestQuantity = "RequestQuantity";
        public const string FilterColumns = "FilterColumns";
        public const string SearchColumns = "SearchColumns";
        public const string FilteredSearchColumns = "FilteredSearchColumns";
        public const string Redesign = "Redesign";
        public const string Left = "Left";
        public const string Top = "Top";
        /// <summary>
        /// Description, FriendlyName, LoadBehavior and Manifest are the value names Office defines
        /// for an add-in registered under the Addins paths at the top of the class.
        /// </summary>
        public const string Description = "Description";
        public const string FriendlyName = "FriendlyName";
        public const string LoadBehavior = "LoadBehavior";
        public const string Manifest = "Manifest";
        public const string GridMode = "GridMode";
        public const string ShowGoodsUnifiedAdditionWindow = "ShowGoodsUnifiedAdditionWindow";

        /// <summary>
        /// The four section flags share the "SectionIsCollapsed" ending, so an EndsWith test on
        /// that text selects exactly these names.
        /// </summary>
        public const string MobileAppSectionIsCollapsed = "MobileAppSectionIsCollapsed";
        public const string QuickStartSectionIsCollapsed = "QuickStartSectionIsCollapsed";
        public const string WorkingHelperSectionIsCollapsed = "WorkingHelperSectionIsCollapsed";
        public const string RemoteSupportSectionIsCollapsed = "RemoteSupportSectionIsCollapsed";

        /// <summary>
        /// Groups device setting names under RegistryKeys.Devices. The nesting changes only the
        /// qualified name used in code, not the stored strings.
        /// </summary>
        public static class Devices
        {
            //Scaner
            public const string Scanner = "Scanner";
            /// <summary>
            /// Device names here are mostly spaced words, such as "Scanner On" and "Baud Rate",
            /// unlike most names in the outer class.
            /// </summary>
            public const string ScannerOn = "Scanner On";
            public const string COMPort = "COMPort";
            public const string BaudRate = "Baud Rate";

            public const string Parity = "Parity";
            public const string StopBits = "Stop Bits";
            public const string DataBits = "Data Bits";

            public const string MCR = "MCR";
            public const string MCROn = "MCR On";
            /// <summary>
            /// MCRPrefix and MCRSuffix store only "Prefix" and "Suffix"; the MCR part exists only
            /// in the identifier.
            /// </summary>
            public const string MCRPrefix = "Prefix";
            public const string MCRSuffix = "Suffix";

            /// <summary>
            /// CheckPrinter and Check_Printer differ by a space ("CheckPrinter" against "Check
            /// Printer"), so they name two different entries. LabelPrinter and Label_Printer below
            /// follow the same pattern.
            /// </summary>
            public const string CheckPrinter = "CheckPrinter";
            public const string Check_Printer = "Check Printer";

            public const string Fonts = "Fonts";

            public const string LabelPrinter = "LabelPrinter";
            public const string Label_Printer = "Label Printer";

            /// <summary>
            /// In the Weight Item and Piece Item groups, the section text is a prefix of each key
            /// text: "Weight Item" is a prefix of "Weight Item Unit". A StartsWith test on a
            /// section name therefore also matches those keys.
            /// </summary>
            public const string WeightItemRegSectionName = "Weight Item";
            public const string WeightItemCodeLengthRegKey = "Weight Item Code Length";
            public const string WeightItemPrefixRegKey = "Weight Item Prefix";
            public const string WeightItemPrecisionRegKey = "Weight Item Precision";
            public const string WeightItemUnitRegKey = "Weight Item Unit";

            public const string PieceItemRegSectionName = "Piece Item";
            public const string PieceItemCodeLengthRegKey = "Piece Item Code Length";
            public const string PieceItemPrefixRegKey = "Piece Item Prefix";
            public const string PieceItemPrecisionRegKey = "Piece Item Precision";
            public const string PieceItemUnitRegKey = "Piece Item Unit";

            public const string PoleDisplayRegSectionName = "PoleDisplay";
            /// <summary>
            /// The PoleDisplay keys store short generic names such as "Monitor" and "ShowHeader",
            /// without the PoleDisplay part.
            /// </summary>
            public const string PoleDisplayMonitorRegKey = "Monitor";
            public const string PoleDisplayDeviceRegKey = "DisplayDevice";
            public const string PoleDisplayShowHeaderRegKey = "ShowHeader";
            public const string PoleDisplayHeaderTextRegKey = "HeaderText";
            public const string PoleDisplayShowImageRegKey = "ShowImage";
            public const string PoleDisplayBackgroundImageRegKey = "BackgroundImage";
            public const string PoleDisplayShowBackgroundImageRegKey = "ShowBackgroundImage";

            /// <summary>
            /// ElScaleTypeRegKey begins with its section text "ElScale"; the CashierDisplay keys,
            /// "Touch Mode" and "Resolution", do not begin with theirs.
            /// </summary>
            public const string ElScaleRegSectionName = "ElScale";
            public const string ElScaleTypeRegKey = "ElScaleType";

            public const string CashierDisplayRegSectionName = "CashierDisplay";
            public const string CashierDisplayTouchModeRegKey = "Touch Mode";
            public const string CashierDisplayResolutionRegKey = "Resolution";

        }
    }
}
