using System;
using System.Linq;

namespace QuataVik.Cloud.Client
{
    /// <summary>
    /// Job common routes
    /// </summary>
    /// <typeparam name="T">type of request(json) body</typeparam>
    /// <typeparam name="TResult">type of response(json) body</typeparam>
    public abstract class JobRoutes<T, TResult>
    {
        readonly string routebase;
        readonly RESTClient client;

        /// <summary>
        /// The routebase is the shared prefix. Each call appends "/enqueue", "/result", "/progress"
        /// or "/stop", so it must not end with "/".
        /// </summary>
        protected JobRoutes(RESTClient client, string routebase)
        {
            this.routebase = routebase;
            this.client = client;
        }
        /// <summary>
        /// Starts the job
        /// </summary>
        /// <param name="param">Parameter object</param>
        public JobEnqueueResponse Enqueue(T param)
        {
            // The route suffix is appended after CreateURLBuilder, so a builder that already added
            // a query string would put the suffix after it.
            var urlParam = this.client.CreateURLBuilder(routebase).Append("/enqueue");
            return client.Send<JobEnqueueResponse>(HttpConstants.Post, urlParam.ToString(), param);
        }
        /// <summary>
        /// Get the job result
        /// </summary>
        /// <param name="id">Job id</param>
        /// <param name="delete">Delete result after obtaining</param>
        public TResult GetResult(Guid id, bool delete)
        {
            // With delete true the server may discard the result, so a second call for the same id
            // may not find it.
            var urlParam = this.client.CreateURLBuilder(routebase).Append("/result");
            return client.Send<TResult>(HttpConstants.Post, urlParam.ToString(), new JobResultRequest() { Id = id ,Delete= delete});
        }
        /// <summary>
        /// Get job progress
        /// </summary>
        /// <param name="id">Job id</param>
        public JobProgress GetProgress(Guid id)
        {
            var urlParam = this.client.CreateURLBuilder(routebase).Append("/progress");
            return client.Send<JobProgress>(HttpConstants.Post, urlParam.ToString(), new JobProgressRequest() { Id = id });
        }
        /// <summary>
        /// Terminates the job
        /// </summary>
        public void Stop(Guid id)
        {
            var urlParam = this.client.CreateURLBuilder(routebase).Append("/stop");
            // The response is read as JobProgress but thrown away. Only errors surface to the
            // caller.
            client.Send<JobProgress>(HttpConstants.Post, urlParam.ToString(), new JobProgressRequest() { Id = id });
        }
    }

}
