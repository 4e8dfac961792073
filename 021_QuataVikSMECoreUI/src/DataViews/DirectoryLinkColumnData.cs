namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// A code column of a view that links to a directory: shown as a hyperlink and/or offered in
    /// the context menu to open the directory entry of the focused row.
    /// </summary>
    public class DirectoryLinkColumnData
    {
        public short DirectoryType { get; set; }
        public string CodeColumnName { get; set; }
        public string CaptionColumnName { get; set; }
        public string DirectoryCaptionColumnName { get; set; }
        public string DirectoryCaption { get; set; }
        public bool ShowAsLink { get; set; }
        public bool ShowInContextMenu { get; set; }
    }
}
