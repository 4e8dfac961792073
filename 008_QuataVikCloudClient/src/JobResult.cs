using System;

namespace QuataVik.Cloud.Client
{
    #region Requests
    /// <summary>
    /// Job enqueue response (Contains Id)
    /// </summary>
    public class JobEnqueueResponse
    {
        /// <summary>
        /// Job id
        /// </summary>
        public Guid Id { get; set; }
    }
    /// <summary>
    /// Request with job id
    /// </summary>
    public class JobProgressRequest
    {
        /// <summary>
        /// Job id
        /// </summary>
        public Guid Id { get; set; }
    }
    /// <summary>
    /// Request with job id
    /// </summary>
    public class JobResultRequest
    {
        /// <summary>
        /// Job id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Delete result after obtaining
        /// </summary>
        public bool Delete { get; set; }
    }
    #endregion
}
