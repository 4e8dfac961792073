/*
 * Runs caller-supplied work on a thread-pool task that is never awaited, and reports progress
 * through StatusChanged: Running, then Completed or Failed with the caught exception. Exceptions
 * never reach the caller; each is raised in a Failed event and logged through Serilog. Events fire
 * on the worker thread, so UI subscribers must marshal back themselves. The two-action overload
 * runs its continuation even after the first action fails.
 */
using Serilog;

namespace QuataVik.SME.Core.UI.BackgroundWorks;

/// <summary>
/// Defaults to None with no error; Error is set only for Failed.
/// </summary>
public record BackgroundTaskEventArgs(BackgroundTaskStatus TaskStatus = BackgroundTaskStatus.None, Exception? Error = null)
{
}

public class BackgroundTaskRunner : IBackgroundTaskRunner
{
    public event EventHandler<BackgroundTaskEventArgs> StatusChanged;

    public void RunInBackground(Func<Task> backgroundTask)
    {
        // The task is discarded, so callers cannot await or observe it; only the event tells them
        // the outcome.
        _ = Task.Run(async () =>
        {
            try
            {
                OnStatusChanged(BackgroundTaskStatus.Running);
                // Awaiting here means Completed fires only after the asynchronous work ends, and
                // faults thrown after its first await are still caught below.
                await backgroundTask();
                OnStatusChanged(BackgroundTaskStatus.Completed);
            }
            catch (Exception ex)
            {
                OnStatusChanged(BackgroundTaskStatus.Failed, ex);
                Log.ForContext<BackgroundTaskRunner>().Error(ex, ex.Message);
            }
        });
    }

    public void RunInBackground(Action backgroundTask)
    {
        _ = Task.Run(() =>
        {
            try
            {
                OnStatusChanged(BackgroundTaskStatus.Running);
                backgroundTask();
                OnStatusChanged(BackgroundTaskStatus.Completed);
            }
            catch (Exception ex)
            {
                OnStatusChanged(BackgroundTaskStatus.Failed, ex);
                Log.ForContext<BackgroundTaskRunner>().Error(ex, ex.Message);
            }
        });
    }

    public void RunInBackground(Action backgroundTask, Action continueWith)
    {
        // The first lambda swallows its own exception, so this task always completes normally and
        // the continuation always runs.
        _ = Task.Run(() =>
            {
                try
                {
                    OnStatusChanged(BackgroundTaskStatus.Running);
                    backgroundTask();
                }
                catch (Exception ex)
                {
                    OnStatusChanged(BackgroundTaskStatus.Failed, ex);
                    Log.ForContext<BackgroundTaskRunner>().Error(ex, ex.Message);
                }
            })
            .ContinueWith(t =>
            {
                try
                {
                    OnStatusChanged(BackgroundTaskStatus.Running);
                    continueWith();
                    OnStatusChanged(BackgroundTaskStatus.Completed);
                }
                catch (Exception ex)
                {
                    OnStatusChanged(BackgroundTaskStatus.Failed, ex);
                    Log.ForContext<BackgroundTaskRunner>().Error(ex, ex.Message);
                }
            });
    }

    #region Private Methods
    void OnStatusChanged(BackgroundTaskStatus status, Exception? ex = null)
    {
        // With no subscribers the null-conditional call does nothing.
        StatusChanged?.Invoke(this, new BackgroundTaskEventArgs(status, ex));
    }
    #endregion Private Methods
}
