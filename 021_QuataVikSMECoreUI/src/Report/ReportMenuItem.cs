/*
 * Wraps a ContextMenuFunction so that any exception it throws goes to Settings.ErrorHandler
 * instead of the caller.
 */
using System.Windows;

namespace QuataVik.SME.Core.UI.Report;

internal class ReportMenuItem
{
    private readonly ContextMenuFunction _funcRef;

    public ReportMenuItem(ContextMenuFunction func)
    {
        _funcRef = func;
    }

    private void InvokeWrapper(object rowInfo)
    {
        try
        {
            _funcRef.Invoke(rowInfo);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Returns InvokeWrapper rather than the stored function, so dispatcher calls keep that error
    /// handling.
    /// </summary>
    public ContextMenuFunction Invoker()
    {
        return InvokeWrapper;
    }
}
