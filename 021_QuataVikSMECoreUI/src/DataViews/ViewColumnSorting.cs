namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// One step of a view's sort order.
    /// </summary>
    public class ViewColumnSorting
    {
        public ViewColumn Column { get; set; }
        public bool Descending { get; set; }
    }
}
