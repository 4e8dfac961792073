/*
 * Base state for notification checks: current and previous check dates, two check flags, and a
 * user id from the constructor. Notifications are enabled unless a subclass overrides
 * IsNotificationsEnabled.
 */
namespace QuataVik.SME.Core.UI.BackgroundWorks;

public class NotificationsProcessorBase
{
    public DateTime NotificationsCheckDate { get; set; }
    public DateTime? PreviousNotificationsCheckDate { get; set; }
    protected int _userId;
    /// <summary>
    /// Leaves _userId at its default of 0.
    /// </summary>
    public NotificationsProcessorBase()
    {
    }

    public NotificationsProcessorBase(int userId)
    {
        _userId = userId;
    }

    public bool IsCheckedServerDate { get; set; }
    public bool IsCheckedUpdateVersion { get; set; }

    public virtual bool IsNotificationsEnabled() => true;
}
