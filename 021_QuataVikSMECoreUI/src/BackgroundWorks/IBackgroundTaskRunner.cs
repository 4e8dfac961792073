/*
 * Declares a runner contract with overloads for a Task-returning delegate and for a plain Action,
 * a StatusChanged event, and a status enum numbered from None at 0 to Failed at 3.
 */
using System;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.UI.BackgroundWorks
{
    public interface IBackgroundTaskRunner
    {
        event EventHandler<BackgroundTaskEventArgs> StatusChanged;
        void RunInBackground(Func<Task> backgroundTask);
        void RunInBackground(Action backgroundTask);
    }

    public enum BackgroundTaskStatus
    {
        None,
        Running,
        Completed,
        Failed
    }
}
