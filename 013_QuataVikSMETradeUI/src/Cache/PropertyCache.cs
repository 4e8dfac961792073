/*
 * Caches property rows keyed by string and finds a property by its caption within one code.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class PropertyCache : CacheDefinition<PropertyCacheRow, string>
{
    public override short CacheId => CacheIdSE.Properties;

    /// <summary>
    /// Both the caption and Code must match exactly. The default empty destCode matches only rows
    /// whose Code is "". The first match in list order is returned, or null when none match.
    /// </summary>
    public PropertyCacheRow GetPropertyByCaption(string caption, string destCode = "")
    {
        var properties = GetList(p => p.Caption == caption && p.Code == destCode);
        if (properties.Count > 0)
        {
            return properties[0];
        }
        return null;
    }
}
