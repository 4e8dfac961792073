/*
 * Loads a document extension definition by two short types and stores its XML under a
 * DocumentExtensionKey; updateCache defaults to true.
 */
using QuataVik.SME.Common.MetaData.Document;

namespace QuataVik.SME.Core.UI.MetaData
{
    public interface IDocumentExtensionDefinitionService
    {
        DocumentExtensionDefinition Load(short poTypeDef, short poType);
        void Store(DocumentExtensionKey extensionKey, string xml, bool updateCache = true);
    }
}
