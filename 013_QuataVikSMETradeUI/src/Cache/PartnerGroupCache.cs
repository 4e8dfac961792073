/*
 * Registers the string-keyed partner group cache with local storage enabled. It also supplies the
 * group-name grid column that PartnerCache.GetDataViewColumns inserts.
 */
using Resources = QuataVik.SME.Common.Resources;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class PartnerGroupCache : CacheDefinition<PartnerGroupCacheRow, string>
{
    public override short CacheId => CacheIdSE.PartnerGroup;
    public override bool StoreInLocalStorage => true;

    /// <summary>
    /// Returns one column named namePrefix + "Caption", whose caption is the captionPrefix plus the
    /// group-name resource.
    /// </summary>
    public static List<ViewColumn> GetDataViewColumns(string group, string namePrefix, string captionPrefix)
    {
        return
        [
            new(namePrefix + nameof(PartnerGroupCacheRow.Caption), 
                captionPrefix + Resources.GroupName, nameof(PartnerGroupCacheRow.Caption), dependedGroup: group, dependedEntity: nameof(PartnerGroupCache))
        ];
    }
}
