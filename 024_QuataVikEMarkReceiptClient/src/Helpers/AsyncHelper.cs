using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.EMarkReceiptClient.Helpers
{
    /// <summary>
    /// A bridge for synchronous callers that have to call async service methods.
    /// </summary>
    public static class AsyncHelper
    {
        /// <summary>
        /// It uses the default scheduler, so the delegate runs on the thread pool instead of the
        /// caller's synchronization context. A blocking wait on a UI thread therefore cannot
        /// deadlock on a continuation that waits for that same thread.
        /// </summary>
        private static readonly TaskFactory taskFactory = new(
            CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

        /// <summary>
        /// Runs an async task synchronously, avoiding deadlocks.
        /// </summary>
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
            => taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();

        /// <summary>
        /// Runs an async task synchronously, avoiding deadlocks.
        /// </summary>
        public static void RunSync(Func<Task> func)
            => taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }
}
