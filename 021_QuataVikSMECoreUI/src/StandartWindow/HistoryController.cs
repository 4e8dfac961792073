/*
 * Keeps a newest-first history of items, capped at 200, and flags notifications as new. AddItem
 * first drops an earlier matching entry according to the item's Mode, where a match means the same
 * category, Id and Type. It then trims the oldest entry, inserts the item at the front and raises
 * ItemsChanged. NewItemsMode turns on when a notification is added, and RefreshItems turns it off
 * and clears every item's new flag.
 */
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.StandartWindow;

public class HistoryController : System.Windows.DependencyObject
{
    #region DPs

    /// <summary>
    /// Registered without metadata, so the value starts as false.
    /// </summary>
    public static readonly System.Windows.DependencyProperty NewItemsModeProperty =
       System.Windows.DependencyProperty.Register(nameof(NewItemsMode), typeof(bool),
        typeof(HistoryController));

    #endregion

    #region Constants

    private const int _maxCount = 200;

    #endregion

    /// <summary>
    /// Index 0 holds the newest item.
    /// </summary>
    public List<HistoryItem> ItemsList { get; }

    #region Events

    public delegate void ItemsChangedEventHandler();
    public event ItemsChangedEventHandler ItemsChanged;
    
    public delegate void PropertyChangedEventHandler(object sender,
                                              System.ComponentModel.PropertyChangedEventArgs e);
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Constructors
    public HistoryController()
    {
        ItemsList = [];
    }
    #endregion

    #region Methods

    /// <summary>
    /// Raises no ItemsChanged; only the NewItemsMode change is signalled.
    /// </summary>
    public void RefreshItems()
    {
        foreach (HistoryItem item in ItemsList)
        {
            item.IsNewItem = false;
        }
        NewItemsMode = false;
    }

    #endregion

    #region Properties

    public bool NewItemsMode
    {
        get => Convert.ToBoolean(GetValue(NewItemsModeProperty));
        // PropertyChanged fires on every set through this property, even when the value is
        // unchanged; a direct SetValue call elsewhere does not raise it.
        set
        {
            SetValue(NewItemsModeProperty, value);

            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(NewItemsMode)));
        }
    }

    public void AddItem(HistoryItem item)
    {
        if (item.Mode == HistoryItem.RemoveMode.RemoveLast)
        {
            // Only the newest entry is compared, and only when the list holds at least two
            // entries, so with one entry a duplicate is still added.
            if (ItemsList.Count > 1 && IsSame(ItemsList[0], item))
            {
                ItemsList.RemoveAt(0);
            }
        }
        else if (item.Mode == HistoryItem.RemoveMode.RemoveOld)
        {
            // Scans from newest to oldest and removes at most the first match.
            for (int i = 0; i <= ItemsList.Count - 1; i++)
            {
                if (IsSame(ItemsList[i], item))
                {
                    ItemsList.RemoveAt(i);
                    break;
                }
            }
        }
        // The equality test holds because each call adds one item. For example, with 200 entries
        // the oldest, at index 199, is dropped and the new item takes index 0, which keeps the
        // count at 200. If a match was already removed, the count is 199 and nothing is trimmed.
        if (ItemsList.Count == _maxCount)
        {
            ItemsList.RemoveAt(_maxCount - 1);
        }
        if (item.Category == HistoryItem.ItemCategory.Notification)
        {
            item.IsNewItem = true;
            NewItemsMode = true;
        }
        else
        {
            item.IsNewItem = false;
        }
        ItemsList.Insert(0, item);
        ItemsChanged?.Invoke();
    }
    /// <summary>
    /// Null on either side counts as no match.
    /// </summary>
    private static bool IsSame(HistoryItem item1, HistoryItem item2)
    {
        if (item1 == null || item2 == null)
        {
            return false;
        }
        return item1.Category == item2.Category
               && item1.Id == item2.Id
               && item1.Type == item2.Type;
    }
    public void Clear()
    {
        ItemsList.Clear();
        ItemsChanged?.Invoke();
    }
    #endregion
}

/// <summary>
/// The category is fixed by the constructor; new items default to RemoveOld mode and to their
/// creation time.
/// </summary>
public class HistoryItem(HistoryItem.ItemCategory itemCategory)
{
    #region Properties

    public string Id { get; set; } = "";
    public int Type { get; set; } = 0;
    public string Details { get; set; } = "";
    public string Description { get; set; } = "";
    public string Icon { get; set; } = "";
    public string ActionName { get; set; }

    public RemoveMode Mode { get; set; } = RemoveMode.RemoveOld;
    private readonly ItemCategory _category = itemCategory;
    public ItemCategory Category
    {
        get { return _category; }
    }
    public DateTime CreationDate { get; set; } = DateTime.Now;
    public bool IsNewItem {  get; set; }

    public short NavigationCommandId { get; set; } = 0;

    #endregion

    #region Enum

    public enum ItemCategory
    {
        Document = 1,
        Notification = 2,
        Info = 3,
        AdditionalInformation = 4,
        Company = 5,
        Common = 6,
        Transactions = 7
    }

    /// <summary>
    /// History types of the trade notifications; a Transactions entry has no click action, so the
    /// number only tells entries apart (100-103 and 108 are taken by HistoryItemClick's types).
    /// </summary>
    public enum History_Types
    {
        TypeTransferMt = 104
    }

    public enum RemoveMode
    {
        None = 0,
        RemoveOld = 1,
        RemoveLast = 2
    }
    #endregion
}

public class HistoryCategory
{
    public string Icon {get; set;}
    public string ActionName { get; set; }
    public string Caption { get; set; }
    public HistoryItem.ItemCategory ID { get; set; }
}
