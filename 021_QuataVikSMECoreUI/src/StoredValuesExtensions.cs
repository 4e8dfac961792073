/*
 * Helpers that manage a list of dialog store-value descriptors by name. Add creates a descriptor,
 * Remove deletes the first entry with that name, and GetItem returns the first entry with that
 * name, or null.
 */
using System.Collections.Generic;
// ReSharper disable once CheckNamespace
namespace QuataVik.SME.Core.UI;
public static class StoredValuesExtensions
{
    public static void Add(this List<DialogWindow.StoreValueDescriptor> storedValues, string name, string caption, bool storeValue)
    {
        // Both store flags start equal. Line breaks are removed from the caption. A blank caption
        // marks the entry as sharing its store flag with the previous control.
        var descriptor = new DialogWindow.StoreValueDescriptor
        {
            Name = name,
            DefaultStoreFlag = storeValue,
            ActualStoreFlag = storeValue,
            Caption = caption.Replace("\r\n", ""),
            ShareStoreFlagWithPreviousControl = string.IsNullOrWhiteSpace(caption)
        };
        storedValues.Add(descriptor);
    }

    public static void Remove(this List<DialogWindow.StoreValueDescriptor> storedValues, string name)
    {
        for (int i = 0; i <= storedValues.Count - 1; i++)
            if (storedValues[i].Name == name)
            {
                // Only the first match is removed; the break stops before the shifted indexes are
                // visited.
                storedValues.RemoveAt(i);
                break;
            }
    }

    public static DialogWindow.StoreValueDescriptor? GetItem(this List<DialogWindow.StoreValueDescriptor> storedValues, string name)
    {
        for (int i = 0; i <= storedValues.Count - 1; i++)
            if (storedValues[i].Name == name)
                return storedValues[i];
        return null;
    }
}
