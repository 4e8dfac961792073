namespace QuataVik.SME.Core.UI;

/// <summary>
/// Progress record with Count of TotalCount rows in a named ProcessingPhase, a Cancel flag a
/// receiver can set, and untyped Rows; all start zeroed, false or null.
/// </summary>
public class RowProcessedCallbackArgs
{
    public int Count { get; set; }
    public int TotalCount { get; set; }
    public string ProcessingPhase { get; set; }
    public bool Cancel { get; set; }
    public object Rows { get; set; }

    public RowProcessedCallbackArgs()
    {
        Count = 0;
        TotalCount = 0;
        ProcessingPhase = null;
        Cancel = false;
        Rows = null;
    }
}
