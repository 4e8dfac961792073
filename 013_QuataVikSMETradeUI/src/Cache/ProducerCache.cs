/*
 * Registers the string-keyed producer cache. It also provides the producer-name column definition
 * for grids that show producer data under a given group.
 */
using Resources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class ProducerCache : CacheDefinition<ProducerCacheRow, string>
{
    public override short CacheId => CacheIdSE.Producers;
    
    /// <summary>
    /// Returns one column named namePrefix + "Name", bound to Name, and tied to this cache for the
    /// given group.
    /// </summary>
    public static List<ViewColumn> GetDataViewColumns(string group, string namePrefix, string captionPrefix)
    {
        return
        [
            new(namePrefix + nameof(ProducerCacheRow.Name), 
                captionPrefix + Resources.Name, nameof(ProducerCacheRow.Name), dependedGroup: group, dependedEntity: nameof(ProducerCache))
        ];
    }
}
