namespace QuataVik.SME.Trade.UI.OtherWindows
{
    /// <summary>
    /// The choice of the fill-by-stock-taking dialog: its two radio buttons are grouped under the
    /// name of CreateForSurplus.
    /// </summary>
    public class GenerateStockTakingContract
    {
        public bool CreateForSurplus { get; set; }
    }
}
