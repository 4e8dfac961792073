/*
 * Runs an async delegate to completion on the calling thread by starting it on the default
 * thread-pool scheduler and blocking until it finishes. The delegate therefore starts on a pool
 * thread instead of the caller's context.
 */
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.SME.Client
{
    public static class AsyncHelper
    {
        private static readonly TaskFactory taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        /// <summary>
        /// Unwrap turns the started Task&lt;Task&lt;TResult&gt;&gt; into the inner task.
        /// GetAwaiter().GetResult() then rethrows the original exception rather than an
        /// AggregateException.
        /// </summary>
        public static TResult RunSync<TResult>(System.Func<Task<TResult>> func)
        {
            return taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }

        public static void RunSync(System.Func<Task> func)
        {
            taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }
    }
}
