// Stand-in for the AppLife.Api package (an outside update service, which no registry serves): the
// update controller that 021's AppUpdateWindow and 013's About window call. UpdateLocation is read
// as a folder (a local or network path; an address that is no readable folder fails the check):
// each "<version>.zip" in it is an update package, its summary the text of "<version>.txt" beside
// it, its date and size the file's. CheckForUpdate lists them newest first in AllUpdates and is
// true when one is newer than Version (any, while Version is unset). A download copies
// CurrentUpdate's package (else the newest one newer than Version) into the temporary folder's
// "Updates\<ApplicationId>", reporting its progress; CancelAsync stops a check or a download.
// ApplyUpdate, which would replace the running program's files, is not rebuilt and refuses.
// Asynchronous calls run in the background and report back on the caller's synchronization
// context, as the event-based pattern does.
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

    public ReadOnlyCollection<UpdateInformation> AllUpdates { get; private set; } = new(new List<UpdateInformation>());

    public bool IsBusy { get; private set; }

    public event EventHandler<CheckForUpdateCompletedEventArgs> CheckForUpdateCompleted;

    public event AsyncCompletedEventHandler DownloadUpdateCompleted;

    public event EventHandler<DownloadUpdateProgressChangedEventArgs> DownloadUpdateProgressChanged;

    public bool CheckForUpdate()
    {
        if (!Directory.Exists(UpdateLocation))
        {
            throw new DirectoryNotFoundException($"The update location {UpdateLocation} is no folder this computer can read.");
        }
        var found = new List<UpdateInformation>();
        foreach (var package in Directory.GetFiles(UpdateLocation, "*.zip"))
        {
            if (System.Version.TryParse(Path.GetFileNameWithoutExtension(package), out var version))
            {
                var summary = Path.ChangeExtension(package, ".txt");
                var file = new FileInfo(package);
                found.Add(new UpdateInformation(version, File.Exists(summary) ? File.ReadAllText(summary) : "", file.LastWriteTime, file.Length, package));
            }
        }
        AllUpdates = new(found.OrderByDescending(u => u.Version).ToList());
        return found.Any(u => Version == null || u.Version > Version);
    }

    public void CheckForUpdateAsync()
    {
        Run(_ =>
        {
            try
            {
                bool found = CheckForUpdate();
                return new CheckForUpdateCompletedEventArgs(found && !_cancelRequested, null, _cancelRequested);
            }
            catch (Exception ex)
            {
                return new CheckForUpdateCompletedEventArgs(false, ex, false);
            }
        }, e => CheckForUpdateCompleted?.Invoke(this, e));
    }

    public void DownloadUpdateAsync()
    {
        Run(operation =>
        {
            string target = null;
            try
            {
                var update = CurrentUpdate ?? AllUpdates.FirstOrDefault(u => Version == null || u.Version > Version)
                    ?? throw new InvalidOperationException("There is no update to download: no check found one.");
                var folder = Path.Combine(Path.GetTempPath(), "Updates", ApplicationId.ToString());
                Directory.CreateDirectory(folder);
                target = Path.Combine(folder, Path.GetFileName(update.Package));
                using (var from = File.OpenRead(update.Package))
                using (var to = File.Create(target))
                {
                    var buffer = new byte[81920];
                    int read;
                    while (!_cancelRequested && (read = from.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        to.Write(buffer, 0, read);
                        var progress = new DownloadUpdateProgressChangedEventArgs((int)(to.Length * 100 / Math.Max(1, from.Length)));
                        operation.Post(_ => DownloadUpdateProgressChanged?.Invoke(this, progress), null);
                    }
                }
                if (_cancelRequested)
                {
                    File.Delete(target);
                }
                return new AsyncCompletedEventArgs(null, _cancelRequested, null);
            }
            catch (Exception ex)
            {
                if (File.Exists(target))
                {
                    File.Delete(target);
                }
                return new AsyncCompletedEventArgs(ex, false, null);
            }
        }, e => DownloadUpdateCompleted?.Invoke(this, e));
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
        throw new NotSupportedException("Applying an update (replacing the program's files) is not rebuilt here.");
    }

    private void Run<T>(Func<AsyncOperation, T> work, Action<T> raise)
    {
        if (IsBusy)
        {
            throw new InvalidOperationException("The update controller is busy.");
        }
        IsBusy = true;
        _cancelRequested = false;
        AsyncOperation operation = AsyncOperationManager.CreateOperation(null);
        Task.Run(() =>
        {
            T args = work(operation);
            operation.PostOperationCompleted(_ =>
            {
                IsBusy = false;
                raise(args);
            }, null);
        });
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

/// <summary>An update package found at the update location.</summary>
public class UpdateInformation
{
    internal UpdateInformation(Version version, string simpleSummary, DateTime postedDate, long fileSize, string package)
    {
        (Version, SimpleSummary, PostedDate, FileSize, Package) = (version, simpleSummary, postedDate, fileSize, package);
    }

    internal string Package { get; }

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
