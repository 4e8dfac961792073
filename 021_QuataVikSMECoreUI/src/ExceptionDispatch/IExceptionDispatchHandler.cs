/*
 * Exposes a captured ExceptionDispatchInfo, whose Throw rethrows the exception keeping its
 * original stack trace.
 */
using System.Runtime.ExceptionServices;

namespace QuataVik.SME.Core.UI.ExceptionDispatch
{
    public interface IExceptionDispatchHandler
    {
        ExceptionDispatchInfo ExceptionDispatchInfo { get; }
    }
}
