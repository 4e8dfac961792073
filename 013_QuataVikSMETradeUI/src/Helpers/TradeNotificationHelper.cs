/*
 * Shows notifications recorded in history under the Transactions category by forwarding to
 * ShowBaseNotification.
 */
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.StandartWindow;

namespace QuataVik.SME.Trade.UI.Helpers;

public class TradeNotificationHelper : BaseNotificationHelper
{
    /// <summary>
    /// Passes every argument through to the base method with the category fixed to Transactions.
    /// </summary>
    public new static void ShowTradeNotification(
        string caption,
        string imageUri,
        string text,
        int historyItemType,
        string historyItemDescription,
        string historyItemDetails,
        string historyItemIconUri,
        string historyItemId = "")
    {
        ShowBaseNotification(caption, imageUri, text,
            HistoryItem.ItemCategory.Transactions, historyItemType, historyItemDescription,
            historyItemDetails, historyItemIconUri, historyItemId);
    }

    public new static void ShowTradeDefaultNotification(string caption, string text, string historyItemId = "")
    {
        // Uses fixed accept icons and the transfer type, reusing caption and text as the history
        // description and details.
        ShowBaseNotification(caption, "accept_32.svg", text,
            HistoryItem.ItemCategory.Transactions,
            (int)HistoryItem.History_Types.TypeTransferMt,
            caption,
            text,
            "accept_16.svg",
            historyItemId);
    }


}
