using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.TorviLia
{
    internal static class AsyncHelper
    {
        private static readonly TaskFactory _taskFactory = new
            TaskFactory(CancellationToken.None,
                TaskCreationOptions.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default);

        /// <summary>
        /// This method is used to synchronously execute an asynchronous task and return the result.
        /// It uses TaskFactory to start the task on a separate thread, then waits and gets the result.
        /// </summary>
        /// <typeparam name="TResult">The type of the return value of the task.</typeparam>
        /// <param name="func">A function that returns a Task.</param>
        /// <returns>The result of the task.</returns>
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            return _taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }

        /// <summary>
        /// This method is used to synchronously execute an asynchronous task without returning any result.
        /// It uses TaskFactory to start the task on a separate thread, then waits until the task completes.
        /// </summary>
        /// <param name="func">A function that returns a Task.</param>
        public static void RunSync(Func<Task> func)
        {
            _taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }
    }
}
