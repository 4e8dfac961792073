// Stand-in for the Dropbox.Api package (the Dropbox cloud file store): the file routes 021 calls,
// working on the local folder the client was given. "" is the root, "/a/b" a path below it; a path
// that leaves the folder is refused. Upload sessions are kept as files under the temp folder until
// finished, and each append must start at the offset already received. Folder listings come in
// pages, continued through their cursor.
using System.Text;
using Dropbox.Api.Stone;

namespace Dropbox.Api.Files;

/// <summary>
/// Each route maps its path onto the store folder through LocalPath. A session upload grows a temp
/// file that the finish call moves into place. Failures throw plain .NET exceptions whose messages
/// start with a Dropbox-style error tag, where the library throws ApiException with a typed error.
/// </summary>
public sealed class FilesUserRoutes
{
    private const int PageSize = 1000;
    private static readonly string SessionsFolder = Path.Combine(Path.GetTempPath(), "DropboxLocalSessions");
    private readonly string _root;

    internal FilesUserRoutes(string root)
    {
        _root = root;
    }

    public async Task<FileMetadata> UploadAsync(UploadArg uploadArg, Stream body)
    {
        string local = LocalPath(uploadArg.Path);
        // A file already at the path is replaced. The library's default write mode, add, reports a
        // conflict instead when different content is already there.
        Directory.CreateDirectory(Path.GetDirectoryName(local));
        using (var file = new FileStream(local, FileMode.Create, FileAccess.Write))
        {
            await body.CopyToAsync(file);
        }
        return new FileMetadata(new FileInfo(local));
    }

    public async Task<UploadSessionStartResult> UploadSessionStartAsync(UploadSessionStartArg uploadSessionStartArg, Stream body)
    {
        Directory.CreateDirectory(SessionsFolder);
        string sessionId = Guid.NewGuid().ToString("N");
        using (var file = new FileStream(Path.Combine(SessionsFolder, sessionId), FileMode.CreateNew, FileAccess.Write))
        {
            await body.CopyToAsync(file);
        }
        return new UploadSessionStartResult(sessionId);
    }

    public Task UploadSessionAppendV2Async(UploadSessionAppendArg uploadSessionAppendArg, Stream body)
    {
        return AppendAsync(uploadSessionAppendArg.Cursor, body);
    }

    /// <summary>contentHash is not checked by this stand-in.</summary>
    public async Task<FileMetadata> UploadSessionFinishAsync(UploadSessionCursor cursor, CommitInfo commit, string contentHash, Stream body)
    {
        string session = await AppendAsync(cursor, body);
        string local = LocalPath(commit.Path);
        Directory.CreateDirectory(Path.GetDirectoryName(local));
        // This also overwrites an existing file, which differs from the library's default add mode
        // in the same way.
        File.Move(session, local, true);
        return new FileMetadata(new FileInfo(local));
    }

    public Task<Metadata> GetMetadataAsync(GetMetadataArg getMetadataArg)
    {
        string local = LocalPath(getMetadataArg.Path);
        if (File.Exists(local))
        {
            return Task.FromResult<Metadata>(new FileMetadata(new FileInfo(local)));
        }
        if (Directory.Exists(local))
        {
            return Task.FromResult<Metadata>(new FolderMetadata(Path.GetFileName(local)));
        }
        throw new FileNotFoundException($"path/not_found: {getMetadataArg.Path}");
    }

    public Task<IDownloadResponse<FileMetadata>> DownloadAsync(string path)
    {
        string local = LocalPath(path);
        if (!File.Exists(local))
        {
            throw new FileNotFoundException($"path/not_found: {path}");
        }
        return Task.FromResult<IDownloadResponse<FileMetadata>>(new FileDownload(new FileInfo(local)));
    }

    public Task<ListFolderResult> ListFolderAsync(string path)
    {
        return Task.FromResult(List(path, 0));
    }

    public Task<ListFolderResult> ListFolderContinueAsync(string cursor)
    {
        string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(cursor)).Split('\n');
        return Task.FromResult(List(parts[0], int.Parse(parts[1])));
    }

    private ListFolderResult List(string path, int start)
    {
        string local = LocalPath(path);
        if (!Directory.Exists(local))
        {
            throw new DirectoryNotFoundException($"path/not_found: {path}");
        }
        var all = new DirectoryInfo(local).GetFileSystemInfos().OrderBy(i => i.Name, StringComparer.Ordinal).ToList();
        var page = all.Skip(start).Take(PageSize)
            .Select(i => i is FileInfo f ? (Metadata)new FileMetadata(f) : new FolderMetadata(i.Name)).ToList();
        int next = start + page.Count;
        string cursor = Convert.ToBase64String(Encoding.UTF8.GetBytes(path + "\n" + next));
        return new ListFolderResult(page, cursor, next < all.Count);
    }

    private static async Task<string> AppendAsync(UploadSessionCursor cursor, Stream body)
    {
        string session = Path.Combine(SessionsFolder, cursor.SessionId);
        if (!File.Exists(session))
        {
            throw new InvalidOperationException($"lookup_failed/not_found: upload session {cursor.SessionId}");
        }
        using (var file = new FileStream(session, FileMode.Append, FileAccess.Write))
        {
            if ((ulong)file.Length != cursor.Offset)
            {
                throw new InvalidOperationException($"lookup_failed/incorrect_offset: the session holds {file.Length} bytes, not {cursor.Offset}");
            }
            if (body != null)
            {
                await body.CopyToAsync(file);
            }
        }
        return session;
    }

    private string LocalPath(string path)
    {
        ArgumentNullException.ThrowIfNull(path);
        if (path.Length > 0 && path[0] != '/')
        {
            throw new ArgumentException($"path/malformed_path: '{path}' does not start with '/'", nameof(path));
        }
        string local = Path.GetFullPath(Path.Combine(_root, path.TrimStart('/')));
        if (local != _root && !local.StartsWith(Path.TrimEndingDirectorySeparator(_root) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
        {
            throw new ArgumentException($"path/malformed_path: '{path}' leaves the store", nameof(path));
        }
        return local;
    }

    private sealed class FileDownload : IDownloadResponse<FileMetadata>
    {
        private readonly FileInfo _file;

        public FileDownload(FileInfo file)
        {
            _file = file;
        }

        public Task<Stream> GetContentAsStreamAsync()
        {
            return Task.FromResult<Stream>(new FileStream(_file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
        }
    }
}

public sealed class UploadArg
{
    public UploadArg(string path)
    {
        Path = path;
    }

    public string Path { get; }
}

public sealed class CommitInfo
{
    public CommitInfo(string path)
    {
        Path = path;
    }

    public string Path { get; }
}

public sealed class GetMetadataArg
{
    public GetMetadataArg(string path)
    {
        Path = path;
    }

    public string Path { get; }
}

public sealed class UploadSessionStartArg
{
}

public sealed class UploadSessionStartResult
{
    internal UploadSessionStartResult(string sessionId)
    {
        SessionId = sessionId;
    }

    public string SessionId { get; }
}

public sealed class UploadSessionCursor
{
    public UploadSessionCursor(string sessionId, ulong offset)
    {
        SessionId = sessionId;
        Offset = offset;
    }

    public string SessionId { get; }

    public ulong Offset { get; }
}

public sealed class UploadSessionAppendArg
{
    public UploadSessionAppendArg(UploadSessionCursor cursor)
    {
        Cursor = cursor;
    }

    public UploadSessionCursor Cursor { get; }
}

public abstract class Metadata
{
    protected Metadata(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public bool IsFile => this is FileMetadata;

    public FileMetadata AsFile => this as FileMetadata;
}

public sealed class FileMetadata : Metadata
{
    internal FileMetadata(FileInfo file) : base(file.Name)
    {
        Size = (ulong)file.Length;
        ServerModified = file.LastWriteTimeUtc;
    }

    public ulong Size { get; }

    public DateTime ServerModified { get; }
}

public sealed class FolderMetadata : Metadata
{
    internal FolderMetadata(string name) : base(name)
    {
    }
}

public sealed class ListFolderResult
{
    internal ListFolderResult(IList<Metadata> entries, string cursor, bool hasMore)
    {
        Entries = entries;
        Cursor = cursor;
        HasMore = hasMore;
    }

    public IList<Metadata> Entries { get; }

    public string Cursor { get; }

    public bool HasMore { get; }
}
