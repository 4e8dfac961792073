using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client
{
    /// <summary>
    /// Contains information about phases
    /// </summary>
    public class JobProgressPhase
    {
        /// <summary>
        /// Id of the phase
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of the phase
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Phase start date
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Phase end date
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Phase duration in seconds
        /// </summary>
        public double? Duration { get; set; }
        /// <summary>
        /// Processed data amount
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// Total data count
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// Job cannot be stopped
        /// </summary>
        public bool DisableCancel { get; set; }
        /// <summary>
        /// Progress(Phase) can be overwritten
        /// </summary>
        public bool Overwritable { get; set; }
    }
    /// <summary>
    /// Job progress
    /// </summary>
    public class JobProgress
    {
        /// <summary>
        /// Current state
        /// </summary>
        public JobState State { get; set; }
        /// <summary>
        /// State as a string
        /// </summary>
        public string StateName { get; set; }
        /// <summary>
        /// Start date
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Progress details
        /// </summary>
        public List<JobProgressPhase> Details { get; set; }
        /// <summary>
        /// End date
        /// </summary>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Duration in seconds
        /// </summary>
        public double? Duration { get; set; }
    }
}
