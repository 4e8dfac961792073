/*
 * Runs asynchronous delegates to completion from synchronous code, blocking the caller. Both
 * overloads start the delegate on the default thread-pool scheduler through one shared factory,
 * unwrap the nested task and wait for its result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.ECRConnector.Helpers
{
    public static class AsyncHelper
    {
        private static readonly TaskFactory taskFactory = new
            TaskFactory(CancellationToken.None,
                TaskCreationOptions.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default);


        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            // GetAwaiter().GetResult() rethrows the delegate's exception itself rather than one
            // wrapped in AggregateException.
            return taskFactory
              .StartNew(func)
              .Unwrap()
              .GetAwaiter()
              .GetResult();
        }

        public static void RunSync(Func<Task> func)
        {
            taskFactory
             .StartNew(func)
             .Unwrap()
             .GetAwaiter()
             .GetResult();
        }
    }
}
