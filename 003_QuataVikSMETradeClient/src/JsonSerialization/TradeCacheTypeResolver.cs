/*
 * Builds the list of cache types by taking the base resolver's list and adding every concrete
 * class in the assembly of StoragesCacheRow that derives from the requested base type.
 */
using QuataVik.SME.Client.JsonSerialization;
using QuataVik.SME.Trade.Common.Models.Caches;
using System.Reflection;

namespace QuataVik.SME.Trade.Client.JsonSerialization
{
    public class TradeCacheTypeResolver : CacheTypeResolver
    {
        protected override List<Type> GetInheritedClasses(Type baseType)
        {
            var result = base.GetInheritedClasses(baseType);
            // IsSubclassOf leaves out baseType itself and types that only implement an interface.
            result.AddRange(Assembly.GetAssembly(typeof(StoragesCacheRow))!.GetTypes()
                .Where(m => m.IsClass && !m.IsAbstract && m.IsSubclassOf(baseType)).ToList());
            return result;
        }
    }
}
