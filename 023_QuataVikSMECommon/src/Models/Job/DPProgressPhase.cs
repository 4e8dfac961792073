/*
 * Specializes ProgressPhaseBase so that ToModel returns a new DPProgressPhase copying the eight
 * listed phase properties; any property not listed there is not carried into the copy.
 */
namespace QuataVik.SME.Common.Models.Job;

public class DPProgressPhase : ProgressPhaseBase
{
    public override ProgressPhaseBase ToModel()
    {
        return new DPProgressPhase
        {
            DisableCancel = DisableCancel,
            EndDate = EndDate,
            Name = Name,
            Overwritable = Overwritable,
            Row = Row,
            StartDate = StartDate,
            Total = Total,
            Id = Id
        };
    }
}
