/*
 * Keeps documents in a local database. Store and AutoStore each take a storedInDb flag and a sync
 * state. Other members load and delete documents by ISN, list ISNs by date range, sync state and
 * document state, and return the last auto-saved document. SendToServer takes one document ISN.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.SmartEnums;

namespace QuataVik.SME.Core.UI.Services;

public interface ILocalDBDocumentService
{
    void Store(Document document, StoreRequest storeRequest, bool storedInDb, LocalDBDocumentSyncStateSE syncState);

    /// <summary>
    /// DeleteAutoSavedDocuments and GetLastAutoSavedDocument are the counterparts of this method.
    /// </summary>
    void AutoStore(Document document, StoreRequest storeRequest, bool storedInDb, LocalDBDocumentSyncStateSE syncState);

    void DeleteAutoSavedDocuments();

    void DeleteOldDocuments();

    void Delete(Guid isn);

    bool IsSupported(Document document);

    T Load<T>(Guid isn) where T : Document, new();

    /// <summary>
    /// Finds ISNs by an ECR check number, an end date and a document type.
    /// </summary>
    List<Guid> GetDocISNByECRN(string ecrCheckNumber, DateOnly endDate, short docType);

    /// <summary>
    /// Dates here are DateOnly values, so no time of day takes part in the range.
    /// </summary>
    List<Guid> GetDocISNs(DateOnly startDate, DateOnly endDate, LocalDBDocumentSyncStateSE syncState, DocumentStateSE docState);

    Document GetLastAutoSavedDocument();

    Document Load(Guid isn);

    void EditFields(Guid isn, List<PropertyWithValue> properties, StoreRequest sr, LocalDBDocumentSyncStateSE syncState);

    void SendToServer(Guid docISN);
}
