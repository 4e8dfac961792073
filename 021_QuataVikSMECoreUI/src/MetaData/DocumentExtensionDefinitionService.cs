/*
 * Loads document extension definitions from the core cache by the two short type keys, and stores
 * extension XML through the API before optionally refreshing that cache.
 */
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Core.UI.MetaData
{
    public class DocumentExtensionDefinitionService : IDocumentExtensionDefinitionService
	{
		public DocumentExtensionDefinition Load(short poTypeDef, short poType)
		{
            // A missing cache entry gives null rather than an empty definition.
            var extensionCacheRow = Settings.CoreCacheService.DocumentExtensions.GetItem(new DocumentExtensionKey(poTypeDef, poType), false);
            return extensionCacheRow == null ? null : 
                new DocumentExtensionDefinition(extensionCacheRow.Xml, new Environment());
		}

        public void Store(DocumentExtensionKey extensionKey, string xml, bool updateCache = true)
        {
            var extensionModel = new DocumentExtensionModelBase
            {
                POTypeDef = extensionKey.POTypeDef,
                POType = extensionKey.POType,
                ExtensionXml = xml
            };

            Settings.CreateApiClient().DocumentExtensions.StoreExtensionDescription(extensionModel);

			// Pass false to skip the cache refresh, for example when several stores are followed
			// by a single refresh.
			if (updateCache)
			{
				Settings.CoreCacheService.DocumentExtensions.Refresh(true, false);
            }
        }
    }
}
