// Stand-in for the Dropbox.Api package (the Dropbox cloud file store): the download answer whose
// content 021 reads as a stream.
namespace Dropbox.Api.Stone;

public interface IDownloadResponse<TResponse>
{
    Task<Stream> GetContentAsStreamAsync();
}
