/*
 * Lists ribbon page and page group names as constants inside a struct. Being const, they are
 * reached through the type name, so no RibbonNames instance is needed and none carries any data.
 */
namespace QuataVik.SME.Core.UI.Constants
{
    public struct RibbonNames
    {
        /// <summary>
        /// Constants containing "PageGroup" and those with only "Page" are told apart by that text
        /// alone; the order of declarations here sets no relation between them.
        /// </summary>
        public const string RibbonPageHome = "RibbonPageHome";
        public const string RibbonPageGroupRecords = "RibbonPageGroupRecords";
        public const string RibbonPageGroupDataView = "RibbonPageGroupDataView";
        public const string RibbonPagePrint = "RibbonPagePrint";

        public const string RibbonPageGroupDocument = "RibbonPageGroupDocument";

        public const string RibbonPageData = "RibbonPageData";
        public const string RibbonPageGroupDataFilter = "RibbonPageGroupDataFilter";
        public const string RibbonPageGroupDataGroup = "RibbonPageGroupDataGroup";
        public const string RibbonPageGroupSelect = "RibbonPageGroupSelect";

        public const string RibbonPageExport = "RibbonPageExport";
        public const string RibbonPageGroupExport = "RibbonPageGroupExport";

        public const string RibbonPageHelp = "RibbonPageHelp";
        public const string RibbonPageGroupHelp = "RibbonPageGroupHelp";
        public const string RibbonPageGroupView = "RibbonPageGroupView";
        public const string RibbonPageGroupPrint = "RibbonPageGroupPrint";
        public const string RibbonPageGroupDirectory = "RibbonPageGroupDirectory";
        
        public const string RibbonPageDates = "RibbonPageDates";
        public const string RibbonPageWindows = "RibbonPageWindows";
        public const string RibbonPageFavorites = "RibbonPageFavorites";

        /// <summary>
        /// The last two group names, like the rest, equal their identifiers, so nameof gives the
        /// same text.
        /// </summary>
        public const string RibbonPageGroupQuatavikOnline = "RibbonPageGroupQuatavikOnline";
        public const string RibbonPageGroupRemoteSupport = "RibbonPageGroupRemoteSupport";
    }
}
