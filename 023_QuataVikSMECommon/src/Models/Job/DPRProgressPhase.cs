/*
 * Specializes ProgressPhaseBase so that ToModel returns a new DPRProgressPhase copying the eight
 * listed phase properties; any property not listed there is not carried into the copy.
 */
namespace QuataVik.SME.Common.Models.Job;

public class DPRProgressPhase : ProgressPhaseBase
{
    public override ProgressPhaseBase ToModel()
    {
        return new DPRProgressPhase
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
