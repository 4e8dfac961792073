using QuataVik.SME.Common.Exceptions;

namespace QuataVik.SME.Common.Extensions;

public static class ListExtensions
{
    public static bool TryGetFirstOrDefault<T>(this List<T> value, Func<T, bool> predicate, out T? result) {
        result = default;
        T? firstItem = value.FirstOrDefault(predicate);
        // A found item equal to its type's default, such as null or 0, is reported as not found.
        if (firstItem is null) return false;

        result = firstItem;
        return true;
    }

    /// <summary>
    /// Check if some item is repeated in a list of T
    /// </summary>
    /// <typeparam name="T">Table type</typeparam>
    /// <typeparam name="TKey">Type of <paramref name="keySelector"/></typeparam>
    /// <param name="list">List to check</param>
    /// <param name="keySelector">Column to check for duplicates</param>
    /// <returns>true if item is repeated; otherwise false</returns>
    public static bool HasDuplicates<T, TKey>(this List<T> list, Func<T, TKey> keySelector) {
        // Null or single-item lists never contain duplicates.
        if (list is null || list.Count <= 1) return false;

        HashSet<TKey> hashSet = [];

        foreach (T item in list) {
            TKey itemV = keySelector(item);
            // Stops at the first repeated key, using TKey's default equality.
            if (!hashSet.Add(itemV)) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Throws on the first repeated key, reporting both 1-based row numbers: the first occurrence
    /// and the repeat.
    /// </summary>
    public static void CheckIfDuplicateFound<T, TKey>(this List<T> list, Func<T, TKey> keySelector, string columnCaption, string listCaption,
        string listName = "", bool isCompositeKey = false) {
        if (list is null || list.Count <= 1) return;

        Dictionary<TKey, int> hashSet = [];
        for (int i = 0; i < list.Count; i++) {
            TKey itemV = keySelector(list[i]);
            if (!hashSet.TryAdd(itemV, i)) {
                // Composite keys use a message without the column caption since the key spans
                // several columns.
                if (!isCompositeKey) {
                    throw new RESTException(string.Format(Resources.ColNumRepeatedInTable,
                        columnCaption, listCaption, hashSet[itemV] + 1, i + 1), listName);
                }

                throw new RESTException(string.Format(Resources.RowsRepeatedInGrid, listCaption, hashSet[itemV] + 1, i + 1), listName);
            }
        }
    }
}
