/*
 * Runs a server-side data processing request from start to finish, and exposes the HTTP routes
 * behind it. DataProcessingRequestHandler creates a DataProcessingRequest over its ApiClient and
 * enqueues it. It can then poll progress with a growing delay, passing UI requests and progress to
 * its two events, before it fetches the typed result and turns a failure into an exception.
 * DataProcessingRequestRoutes maps each DPR endpoint to one ApiClient.ExecuteAsync call and pairs
 * it with a blocking twin built on AsyncHelper.RunSync. A polled run clears both handler events
 * when its loop ends, so subscribers must attach again before the next call that sets
 * handleEvents.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QuataVik.SME.Client.DPR.EventArgs;
using QuataVik.SME.Client.Job;
using QuataVik.SME.Client.UIRequest;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Models.UIRequests;
using EventArgs = System.EventArgs;

namespace QuataVik.SME.Client.DPR;

/// <summary>
/// The primary constructor keeps the client in a public field. That same client is passed to every
/// DataProcessingRequest this handler creates, and it is used again to post answers to UI requests.
/// </summary>
public class DataProcessingRequestHandler(ApiClient apiClient)
{
    /// <summary>
    /// The field is public and writable. It is read when a request is created and again each time a
    /// UI answer is posted, so replacing it part way through a run changes where later answers go.
    /// </summary>
    public ApiClient apiClient = apiClient;

    /// <summary>
    /// Raised while polling when a progress snapshot carries UIRequestData. Whatever the subscriber
    /// leaves in UIRequestResult on the shared args is posted back as soon as the subscriber
    /// returns.
    /// </summary>
    public event UIRequestEventHandler UIRequestEventHandler;

    /// <summary>
    /// Raised once in every polling round, after the UI request step, with the latest progress
    /// snapshot. The args also carry a Cancel member that is taken from the request's
    /// StopExecution.
    /// </summary>
    public event ProgressEventHandler ProgressEventHandler;

    /// <summary>
    /// Enqueues the request, polls it if handleEvents is set, then fetches the result. It returns
    /// (true, result) on normal completion and (false, result) when the request ended canceled; a
    /// failed request throws instead of returning. retryAttempts, retryInterval and uiResponse are
    /// passed to EnqueueAsync unchanged.
    /// </summary>
    public async Task<(bool isSuccess, R result)> ExecuteAsync<T, R>(DPRType type, string name, T request, bool enableUIRequest = true, int retryAttempts = 1, int retryInterval = 0, bool handleEvents = false, Dictionary<int, UIRequestResultBase> uiResponse = null, CancellationToken cancellationToken = default)
    {
        // Polling round counter, passed by ref to ProgressHelper. Below 20 the helper bumps the
        // counter on each call and returns a delay that is a multiple of 100 ms, growing with the
        // counter; once the counter reaches 20 it stays there and the delay is a flat 1000 ms.
        var iteration = 1;
        var dpr = new SME.Client.DPR.EventArgs.DataProcessingRequest(apiClient);
        
        // This must complete before the polling block, because that block reads dpr.Info to get
        // the job Guid.
        await dpr.EnqueueAsync(type, name, enableUIRequest, request, retryAttempts, retryInterval, uiResponse, cancellationToken);

        if (handleEvents)
        {
            // Both args objects are created once and reused in every round, so subscribers receive
            // the same instances with updated fields.
            var progressEventArgs = new DataProcessingRequestProgressEventArgs { Cancel = dpr.StopExecution };
            // The cast requires Info to be a JobEnqueueResponse at runtime; any other type throws
            // InvalidCastException before any event is raised.
            var uiRequestArgs = new UIRequestEventArgs { Guid = ((JobEnqueueResponse)dpr.Info).Id };

            do
            {
                // The delay also runs before the first refresh. If the token is cancelled during
                // the wait, it throws and the loop ends.
                await Task.Delay(ProgressHelper.GetDelayTimeForProgress(ref iteration), cancellationToken);
                var progress = await dpr.RefreshProgressAsync(cancellationToken);

                // Once the request reports canceled, pending UI requests are no longer forwarded,
                // but progress is still reported below.
                if (!dpr.IsCanceled)
                {
                    if (progress?.UIRequestData != null)
                    {
                        uiRequestArgs.UIRequestData = progress.UIRequestData;
                        // Subscribers run synchronously on the polling path. Both events are
                        // raised without a null check, so a caller that sets handleEvents
                        // subscribes to both events first.
                        UIRequestEventHandler(this, uiRequestArgs);
                        // The call is not awaited, so the next delay starts only after it returns.
                        apiClient.DPR.UIRequestResult(uiRequestArgs.UIRequestResult);
                    }
                }

                // This is assigned even when progress is null, so progress subscribers must handle
                // a null Progress.
                progressEventArgs.Progress = progress;
                ProgressEventHandler(this, progressEventArgs);
            }
            while (!dpr.IsCompleted);
            
            // Subscribers are cleared only when the loop ends normally. An exception from the
            // delay, the refresh or a handler leaves them attached.
            UIRequestEventHandler = null;
            ProgressEventHandler = null;
        }

        // Runs whether or not polling happened. The failure checks below come after it, so they
        // see whatever state this call leaves on dpr.
        var result = await dpr.GetResultAsync<R>(true, cancellationToken);

        // A failed request always ends in an exception: either the request's own exception, or an
        // InvisibleException when IsShowError is false.
        if (dpr.IsFailed)
        {
            if (dpr.IsShowError)
            {
                // REST errors keep their message as it is. Other errors get an InnerMessage built
                // from Resources.DprError, filled with the request name and the type caption,
                // followed by a newline and ErrorText.
                if (!dpr.IsRestError)
                    dpr.Exception.InnerMessage = string.Format(Resources.DprError, dpr.Name, GetDprTypeName(dpr.Type)) + "\n" + dpr.ErrorText;
                throw dpr.Exception;
            }

            throw new QuataVik.SME.Common.Exceptions.InvisibleException();
        }

        // A request that was canceled but did not fail still returns its result, with isSuccess
        // set to false.
        return (isSuccess: !dpr.IsCanceled, result);
    }

    /// <summary>
    /// Blocking wrapper around ExecuteAsync. It takes no token, so the inner call runs with default
    /// cancellation.
    /// </summary>
    public (bool isSuccess, R result) Execute<T, R>(DPRType type, string name, T request, bool enableUIRequest = true, int retryAttempts = 1, int retryInterval = 0, bool handleEvents = false, Dictionary<int, UIRequestResultBase> uiResponse = null) => AsyncHelper.RunSync<(bool isSuccess, R result)>(
async () => await ExecuteAsync<T, R>(type, name, request, enableUIRequest, retryAttempts, retryInterval, handleEvents, uiResponse));

    /// <summary>
    /// Supplies the type caption for the failure message. Only Report has a caption; every other
    /// type gives an empty string, which leaves that slot of the formatted message blank.
    /// </summary>
    private string GetDprTypeName(DPRType type)
    {
        switch (type)
        {
            case DPRType.Report:
                return Resources.ReportCaption;
        }
        return string.Empty;
    }
}

#pragma warning disable

#nullable enable
/// <summary>
/// Typed wrappers, one per DPR endpoint. Each async method builds the path, fills its placeholders,
/// chooses GET or POST with an optional body, and hands off to ApiClient.ExecuteAsync. Each
/// synchronous twin blocks on its async method through AsyncHelper.RunSync without a cancellation
/// token.
/// </summary>
public class DataProcessingRequestRoutes
{
    private readonly ApiClient _client;

    /// <summary>
    /// The constructor is internal, so instances are created only inside this assembly, each bound
    /// to one client.
    /// </summary>
    internal DataProcessingRequestRoutes(
        ApiClient client)
    {
        _client = client;
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo>> GetListAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // GET with no filter; the overload that takes a type narrows the list by adding the type
        // to the path.
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR");

        return _client.ExecuteAsync<global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo>>(global::System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo> GetList()
    {
        return AsyncHelper.RunSync<global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo>>(async () => await GetListAsync());
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo>> GetListAsync(global::QuataVik.SME.Common.Enums.DPRType type, global::System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/{type}");
        // The enum goes into the path as its numeric short value, not its name. For example, a
        // member whose value is 3 gives /api/DPR/3.
        urlBuilder_.Replace("{type}", global::System.Uri.EscapeDataString(((short?)type).ToString()));

        return _client.ExecuteAsync<global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo>>(global::System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo> GetList(global::QuataVik.SME.Common.Enums.DPRType type)
    {
        return AsyncHelper.RunSync<global::System.Collections.Generic.IEnumerable<global::QuataVik.SME.Common.Models.DPR.DPRInfo>>(async () => await GetListAsync(type));
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<global::QuataVik.SME.Common.Models.DPR.DPRInfoExtended> GetObjectAsync(global::QuataVik.SME.Common.Enums.DPRType type, string name, global::System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/{type}/{name}");
        urlBuilder_.Replace("{type}", global::System.Uri.EscapeDataString(((short?)type).ToString()));
        // A null name becomes the literal segment "null" rather than raising an error. Other names
        // are percent-escaped, so slashes or spaces stay inside a single path segment.
        urlBuilder_.Replace("{name}", global::System.Uri.EscapeDataString(name is null ? "null" : name.ToString()));

        return _client.ExecuteAsync<global::QuataVik.SME.Common.Models.DPR.DPRInfoExtended>(global::System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken, null, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public global::QuataVik.SME.Common.Models.DPR.DPRInfoExtended GetObject(global::QuataVik.SME.Common.Enums.DPRType type, string name)
    {
        return AsyncHelper.RunSync<global::QuataVik.SME.Common.Models.DPR.DPRInfoExtended>(async () => await GetObjectAsync(type, name));
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<global::QuataVik.SME.Common.Models.Job.DPRJobEnqueueResponse> EnqueueAsync(global::QuataVik.SME.Common.Enums.DPRType type, string name, bool enableUIRequest, global::QuataVik.SME.Common.Models.Job.JobDPRRequest request, global::System.Threading.CancellationToken cancellationToken = default)
    {
#pragma warning disable CS0472
        // Only request is checked here; type and name are not validated.
        if (request == null) throw new global::System.ArgumentNullException("request");
#pragma warning restore CS0472

        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/enqueueWithUIResponse/{type}/{name}");
        urlBuilder_.Replace("{type}", global::System.Uri.EscapeDataString(((short?)type).ToString()));
        urlBuilder_.Replace("{name}", global::System.Uri.EscapeDataString(name is null ? "null" : name.ToString()));
        global::QuataVik.SME.Client.UrlQuery uri_enableUIRequest = new global::QuataVik.SME.Client.UrlQuery();
        // enableUIRequest is sent as a query parameter, which UrlQuery appends after the path
        // placeholders are filled.
        uri_enableUIRequest.Add("enableUIRequest", enableUIRequest);
        uri_enableUIRequest.AppendTo(urlBuilder_);


        // The body sent on the wire differs from the caller's object: UIResponse comes from
        // request.ToInnerRequest(), and Request is copied across as it is.
        global::QuataVik.SME.Common.Models.Job.JobDPRRequestInner body__ = new global::QuataVik.SME.Common.Models.Job.JobDPRRequestInner
        {
            UIResponse = request.ToInnerRequest(),
            Request = request.Request,
        };

        return _client.ExecuteAsync<global::QuataVik.SME.Common.Models.Job.DPRJobEnqueueResponse>(global::System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, body__, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public global::QuataVik.SME.Common.Models.Job.DPRJobEnqueueResponse Enqueue(global::QuataVik.SME.Common.Enums.DPRType type, string name, bool enableUIRequest, global::QuataVik.SME.Common.Models.Job.JobDPRRequest request)
    {
        return AsyncHelper.RunSync<global::QuataVik.SME.Common.Models.Job.DPRJobEnqueueResponse>(async () => await EnqueueAsync(type, name, enableUIRequest, request));
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<T> GetResultAsync<T>(global::System.Guid id, bool delete, global::System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/result");

        // The Id and the delete flag travel in a POST body rather than in the URL. T is whatever
        // type the caller wants the server's result JSON read into.
        global::QuataVik.SME.Common.Models.Job.JobResultRequest body__ = new global::QuataVik.SME.Common.Models.Job.JobResultRequest
        {
            Id = id,
            Delete = delete,
        };

        return _client.ExecuteAsync<T>(global::System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, body__, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public T GetResult<T>(global::System.Guid id, bool delete)
    {
        return AsyncHelper.RunSync<T>(async () => await GetResultAsync<T>(id, delete));
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task<global::QuataVik.SME.Common.Models.Job.DPRProgress> GetProgressAsync(global::System.Guid id, global::System.Threading.CancellationToken cancellationToken = default)
    {
        // Progress is fetched with a POST whose body carries only the job Id.
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/progress");

        global::QuataVik.SME.Common.Models.Job.JobProgressRequest body__ = new global::QuataVik.SME.Common.Models.Job.JobProgressRequest
        {
            Id = id,
        };

        return _client.ExecuteAsync<global::QuataVik.SME.Common.Models.Job.DPRProgress>(global::System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, body__, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public global::QuataVik.SME.Common.Models.Job.DPRProgress GetProgress(global::System.Guid id)
    {
        return AsyncHelper.RunSync<global::QuataVik.SME.Common.Models.Job.DPRProgress>(async () => await GetProgressAsync(id));
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task StopAsync(global::System.Guid id, global::System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/stop");

        // Stop reuses the progress request body type, sends only the Id, and expects no payload
        // back.
        global::QuataVik.SME.Common.Models.Job.JobProgressRequest body__ = new global::QuataVik.SME.Common.Models.Job.JobProgressRequest
        {
            Id = id,
        };

        return _client.ExecuteAsync(global::System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, body__, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public void Stop(global::System.Guid id)
    {
        AsyncHelper.RunSync(async () => await StopAsync(id));
    }

    /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public System.Threading.Tasks.Task UIRequestResultAsync(global::QuataVik.SME.Common.Models.UIRequests.UIRequestResult request, global::System.Threading.CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/DPR/uiRequestResult");

        // The caller's UIRequestResult is sent as the body without change.
        return _client.ExecuteAsync(global::System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request, null, "1.0");
    }

    /// <returns>OK</returns>
    /// <exception cref="ApiException">A server side error occurred.</exception>
    public void UIRequestResult(global::QuataVik.SME.Common.Models.UIRequests.UIRequestResult request)
    {
        AsyncHelper.RunSync(async () => await UIRequestResultAsync(request));
    }
}

#pragma warning restore  1591
