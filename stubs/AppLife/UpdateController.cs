// Stand-in for the AppLife.Api package (an outside update service, which no registry serves): the
// update controller that 021's AppUpdateWindow and 013's About window call. The update server it
// names can't be had, so every check finds no update: AllUpdates stays empty, CheckForUpdate
// returns false, the asynchronous check completes with Result false (or cancelled, after
// CancelAsync), a download completes with an error and ApplyUpdate refuses. Asynchronous calls
// report back on the caller's synchronization context, as the event-based pattern does.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace AppLife.Api;

public class UpdateController
{
    private bool _cancelRequested;

    public Guid ApplicationId { get; set; }

    public string PublicKeyToken { get; set; }

    public string UpdateLocation { get; set; }

    public bool UseHostAssemblyVersion { get; set; }

    public UpdateElevationType ElevationType { get; set; }

    public bool AutoDetectProxy { get; set; }

    public Version Version { get; set; }

    public UpdateInformation CurrentUpdate { get; set; }

    public ReadOnlyCollection<UpdateInformation> AllUpdates { get; } = new(new List<UpdateInformation>());

    public bool IsBusy { get; private set; }

    public event EventHandler<CheckForUpdateCompletedEventArgs> CheckForUpdateCompleted;

    public event AsyncCompletedEventHandler DownloadUpdateCompleted;

    /// <summary>No download ever runs, so no progress is reported.</summary>
    public event EventHandler<DownloadUpdateProgressChangedEventArgs> DownloadUpdateProgressChanged { add { } remove { } }

    /// <summary>No update server answers, so the list of updates stays empty.</summary>
    public bool CheckForUpdate()
    {
        return AllUpdates.Count > 0;
    }

    public void CheckForUpdateAsync()
    {
        Run(cancelled => new CheckForUpdateCompletedEventArgs(!cancelled && CheckForUpdate(), null, cancelled),
            e => CheckForUpdateCompleted?.Invoke(this, e));
    }

    public void DownloadUpdateAsync()
    {
        Run(cancelled => new AsyncCompletedEventArgs(cancelled ? null : new InvalidOperationException("There is no update to download: no update server can be reached."), cancelled, null),
            e => DownloadUpdateCompleted?.Invoke(this, e));
    }

    public void CancelAsync()
    {
        if (IsBusy)
        {
            _cancelRequested = true;
        }
    }

    public void ApplyUpdate(ApplyUpdateOptions options, IDictionary<string, string> customKeys)
    {
        throw new InvalidOperationException("There is no downloaded update to apply.");
    }

    private void Run<T>(Func<bool, T> complete, Action<T> raise)
    {
        if (IsBusy)
        {
            throw new InvalidOperationException("The update controller is busy.");
        }
        IsBusy = true;
        _cancelRequested = false;
        AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
        operation.PostOperationCompleted(_ =>
        {
            T args = complete(_cancelRequested);
            IsBusy = false;
            raise(args);
        }, null);
    }
}

public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
{
    internal CheckForUpdateCompletedEventArgs(bool result, Exception error, bool cancelled) : base(error, cancelled, null)
    {
        Result = result;
    }

    public bool Result { get; }
}

public class DownloadUpdateProgressChangedEventArgs : ProgressChangedEventArgs
{
    internal DownloadUpdateProgressChangedEventArgs(int progressPercentage) : base(progressPercentage, null)
    {
    }
}

/// <summary>An update the server lists; this stand-in never finds one.</summary>
public class UpdateInformation
{
    public Version Version { get; }

    public string SimpleSummary { get; }

    public DateTime PostedDate { get; }

    public long FileSize { get; }
}

public enum UpdateElevationType
{
    System,
    FullElevation
}

public enum ApplyUpdateOptions
{
    RunNewVersionAfterUpdate
}
