/*
 * Progress phase states, internal to this assembly; Waiting, being 0, is the default.
 */
namespace QuataVik.SME.Core.UI.Enums
{
    internal enum MultilineProgressPhaseState
    {
        Waiting,
        Started,
        Stopped
    }
}
