/*
 * Runs an async delegate to completion from synchronous code. The delegate starts on the default
 * thread-pool scheduler, Unwrap exposes the task it returns, and the caller blocks until that task
 * ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace QuataVik.TaxService
{
    public static class AsyncHelper
    {
        private static readonly TaskFactory taskFactory = new TaskFactory(
            CancellationToken.None, TaskCreationOptions.None,
            TaskContinuationOptions.None, TaskScheduler.Default);

    

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
           
            // GetResult rethrows the delegate's own exception, not an AggregateException.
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
