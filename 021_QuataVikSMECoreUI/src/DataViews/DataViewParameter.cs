namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// A parameter of a data view: its value as the dialog left it, and how the title shows it.
    /// </summary>
    public class DataViewParameter
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public object Value { get; set; }
        public string Format { get; set; }
        /// <summary>
        /// The drop-down that turns a code value into its comment in the title, if any.
        /// </summary>
        public IDropDownView DataView { get; set; }
        public bool IncludeCaptionToolTip { get; set; }
    }
}
