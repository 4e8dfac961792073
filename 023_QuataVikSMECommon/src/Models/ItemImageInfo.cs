/*
 * Pairs an item key with an image key in get-only properties, so only the constructor marked
 * JsonConstructor can fill them; the parameterless one leaves both null.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.Models;

public class ItemImageInfo
{
    [JsonConstructor]
    public ItemImageInfo(string itemKey, string imageKey)
    {
        ItemKey = itemKey;
        ImageKey = imageKey;
    }

    public ItemImageInfo() { }

    public string ItemKey { get; }

    public string ImageKey { get; }
}
