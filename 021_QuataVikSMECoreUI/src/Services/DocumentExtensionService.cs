/*
 * Sends document-extension reads and writes to the API client's DocumentExtensions routes. Each
 * write (store, delete, creating or storing a validator expression, storing a description) is
 * followed by a refresh of the core cache's document-extension data. Reads go to the server
 * without touching that cache.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Documents;

namespace QuataVik.SME.Core.UI.Services;

public class DocumentExtensionService : IDocumentExtensionService
{
    /// <summary>
    /// The property is re-evaluated on every access, so each call gets its client from Settings.
    /// </summary>
    private static ApiClient Client => Settings.CreateApiClient();

    public DocumentExtensionModel Load(DocumentExtensionRequest request)
    {
        return Client.DocumentExtensions.Load(request);
    }

    public void Store(DocumentExtensionModel documentDefinition)
    {
        Client.DocumentExtensions.Store(documentDefinition);
        
        // This runs only after the server call returns without throwing, so a failed write leaves
        // the cache as it was.
        Settings.CoreCacheService.DocumentExtensions.Refresh(true);
    }

    public void Delete(short poTypeDef, short poType)
    {
        // The two type codes are wrapped in the same request type that Load uses.
        Client.DocumentExtensions.Delete(new DocumentExtensionRequest(poTypeDef, poType));
        
        Settings.CoreCacheService.DocumentExtensions.Refresh(true);
    }

    public DocumentValidatorExpression GetValidatorExpression(short poTypeDef, short poType)
    {
        // Reads go to the server and do not use the cache.
        return Client.DocumentExtensions.GetValidatorExpression(new DocumentExtensionRequest(poTypeDef, poType));
    }

    public void CreateValidatorExpression(DocumentValidatorExpression validator)
    {
        Client.DocumentExtensions.CreateValidatorExpression(validator);
        
        Settings.CoreCacheService.DocumentExtensions.Refresh(true);
    }

    public void StoreValidatorExpression(DocumentValidatorExpression validator)
    {
        Client.DocumentExtensions.StoreValidatorExpression(validator);
        
        Settings.CoreCacheService.DocumentExtensions.Refresh(true);
    }
    
    public DocumentExtensionModelBase LoadExtensionDescription(DocumentExtensionRequest request)
    {
        return Client.DocumentExtensions.LoadExtensionDescription(request);
    }

    public void StoreExtensionDescription(DocumentExtensionModelBase documentDefinition)
    {
        Client.DocumentExtensions.StoreExtensionDescription(documentDefinition);
        
        Settings.CoreCacheService.DocumentExtensions.Refresh(true);
    }
}
