/*
 * Registers a string-keyed cache of directory extension values under the PartnerExtensions id,
 * overriding no storage setting.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class PartnerExtensionsCache : CacheDefinition<DirectoryExtensionValuesCacheRow, string>
{
    public override short CacheId => CacheIdSE.PartnerExtensions;
}
