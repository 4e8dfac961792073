/*
 * Event payloads for provider phases: the list of execution phases, and one phase being processed
 * with a Canceled flag that handlers can set.
 */
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Job;

namespace QuataVik.SME.Client.Data
{
    public class PrimaryPhaseEventArgs
    {
        public List<ExecutionPhase> Phases { get; internal set; }
    }
    public class ProcessPhaseEventArgs
    {
        public DPProgressPhase Phase { get; set; }
        public bool Canceled { get; set; }
    }
}
