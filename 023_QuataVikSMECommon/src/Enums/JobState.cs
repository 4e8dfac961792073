/*
 * Job states run 0 to 6 in declared order; default(JobState) is None.
 */
namespace QuataVik.SME.Common.Enums;

public enum JobState{
  None,
  New,
  Enqueued,
  Dequeued,
  Started,
  Finished,
  Failed
}
