/*
 * Builds a toast notification view model from a caption, an image looked up through ImageService,
 * text, and a HistoryItem filled from the other arguments, then passes it to the hosting
 * environment in Settings for display.
 */
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.StandartWindow;

namespace QuataVik.SME.Core.UI.Helpers;

public class BaseNotificationHelper
{
    /// <summary>
    /// Callers may omit historyItemId and commandId, which then put an empty string and 0 into the
    /// HistoryItem's Id and NavigationCommandId.
    /// </summary>
    public static void ShowBaseNotification(
        string             caption,
        string             imageUri,
        string             text,
        HistoryItem.ItemCategory historyItemCategory,
        int                historyItemType,
        string             historyItemDescription,
        string             historyItemDetails,
        string             historyItemIconUri,
        string             historyItemId    = "",
        short              commandId        = 0)
    {
        var                       image = ImageService.GetImage(imageUri);
        var                       notification  = new ToastNotificationViewModel
        {
            Caption   = caption,
            Image     = image,
            Text      = text,
            HistoryItem = new HistoryItem(historyItemCategory)
            {
                Type        = historyItemType,
                Description = historyItemDescription,
                Details     = historyItemDetails,
                Icon        = historyItemIconUri,
                Id          = historyItemId,
                NavigationCommandId = commandId
            }
        };
        // The call is not awaited, so this method returns without waiting for it to finish.
        Settings.HostingEnvironment.ShowNotificationAsync(notification);
    }
}
