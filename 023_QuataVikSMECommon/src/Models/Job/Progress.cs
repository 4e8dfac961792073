/*
 * Tracks job progress: ProgressBase holds the overall state, timing and a list of phase details,
 * and ProgressPhaseBase describes one phase with optional row and total counters. The
 * ProgressBase(ExecutionProgress) constructor copies the start, the end and each phase's id, name,
 * dates, row and total into new TDetail objects, which is why TDetail needs a parameterless
 * constructor. Durations are computed on each read rather than stored.
 */
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Common.Models.Job
{
    public abstract class ProgressPhaseBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime?  StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Seconds from StartDate up to EndDate when it is set, otherwise up to the current local
        /// time, so a running phase grows on each read; null before a start is set. E.g. start
        /// 10:00:00 and end 10:01:30 give 90.
        /// </summary>
        public double? Duration     // в секундах
        {
            get
            {
                if (StartDate.HasValue)
                {
                    if (EndDate.HasValue)
                    {
                        return (EndDate.Value - StartDate.Value).TotalSeconds;
                    }
                    else
                    {
                        return (DateTime.Now - StartDate.Value).TotalSeconds;
                    }
                }
                return null;
            }
        }
        public int? Row { get; set; }
        public int? Total { get; set; }
        public bool DisableCancel { get; set; }
        public  bool Overwritable { get; set; } = true;

        protected ProgressPhaseBase()
        {
        }

        public abstract ProgressPhaseBase ToModel();
    }

    public class ProgressBase<TDetail> : IProgressBase 
        where TDetail : ProgressPhaseBase, new()
    {
        public JobState State { get; set; }
        public string StateName { get; set; }
        public DateTime?  StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Same rule as the phase Duration, applied to the job as a whole.
        /// </summary>
        public double? Duration     // в секундах
        {
            get
            {
                if (StartDate.HasValue)
                {
                    if (EndDate.HasValue)
                    {
                        return (EndDate.Value - StartDate.Value).TotalSeconds;
                    }
                    else
                    {
                        return (DateTime.Now - StartDate.Value).TotalSeconds;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Starts as an empty list, so a default-constructed progress has no null Details.
        /// </summary>
        public List<TDetail> Details { get; set; } = new();
        public ProgressBase()
        {
        }

        public ProgressBase(ExecutionProgress progress)
        { 
            // A null progress leaves the dates unset and Details empty; State and StateName are
            // never taken from progress.
            if(progress != null)
            {
                StartDate = progress.Start;
                EndDate = progress.End;
                Details = new();
                foreach (var phase in progress.Details)
                {
                    // DisableCancel and Overwritable are not copied, so they keep whatever the
                    // TDetail constructor sets.
                    var detail = new TDetail
                    {
                        Id = phase.Id,
                        Name = phase.Name,
                        StartDate = phase.StartDate,
                        EndDate = phase.EndDate,
                        Row = phase.Row,
                        Total = phase.Total,
                    };
                    Details.Add(detail);
                }
            }
        }

        /// <summary>
        /// Explicit interface member returns a new list cast to the base phase type, so adding or
        /// removing items in it does not change Details.
        /// </summary>
        List<ProgressPhaseBase> IProgressBase.Details => Details.Cast<ProgressPhaseBase>().ToList();
    }
}
