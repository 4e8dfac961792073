/*
 * Trade-module notifications processor that adds nothing to the inherited base behaviour.
 */
using QuataVik.SME.Core.UI.BackgroundWorks;

namespace QuataVik.SME.Trade.UI.Notifications;

public class NotificationsProcessor : NotificationsProcessorBase
{
}
