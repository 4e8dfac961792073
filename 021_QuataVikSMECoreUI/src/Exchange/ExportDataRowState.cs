/*
 * Export row states stored as short; None is 0 and therefore the default value.
 */
namespace QuataVik.SME.Core.UI.Exchange
{
    public enum ExportDataRowState : short
    {
        None = 0,
        Checking = 1,
        FinishedOk = 2,
        FinishedError = 3,
        Canceled = 4
    }
}
