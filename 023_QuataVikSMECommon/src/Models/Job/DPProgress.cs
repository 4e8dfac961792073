/*
 * Specializes ProgressBase for DPProgressPhase, passing both constructors straight to the base
 * class.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Common.Models.Job;

public class DPProgress : ProgressBase<DPProgressPhase>
{
    public DPProgress() : base() { }

    public DPProgress(ExecutionProgress progress) : base(progress) { }
}
