using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.ElScaleConnector.Helpers;

/// <summary>
/// Blocks the calling thread until the task finishes. Exceptions are rethrown unwrapped.
/// Runs an async delegate on the thread pool and blocks the caller until it finishes, so
/// callers without an await chain can use async code.
/// </summary>
public static class AsyncHelper
{
    private static readonly TaskFactory taskFactory = new
        TaskFactory(CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

    public static TResult RunSync<TResult>(Func<Task<TResult>> func)
    {
        // Starting on TaskScheduler.Default keeps the awaited work off the caller's
        // synchronization context, so blocking here does not wait on a context it holds;
        // GetResult rethrows the original exception rather than an AggregateException.
        return taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }
    public static void RunSync(Func<Task> func)
    {
        taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }
}
