/*
 * Base for offline synchronization, which stays disabled unless a subclass overrides
 * IsSynchronizationsEnabled.
 */
namespace QuataVik.SME.Core.UI.BackgroundWorks;

public class OfflineSynchronizationsProcessorBase
{
    public virtual bool IsSynchronizationsEnabled() => false;
}
