/*
 * Wraps the API client's document routes for the desktop UI: storing, loading, copying, deleting,
 * editing fields and changing document state, plus building document windows and document-type
 * lists. Store and delete calls throw the first server exception. When the server returns
 * warnings, they ask the user in a Yes/No box and, on Yes, repeat the call with IgnoreWarnings
 * set. When offline mode is available, stores and field edits are mirrored into the local database
 * service marked as Sent. Most calls write start and finish steps to a recording file when the
 * recording config asks for it.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models.Documents;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.SmartEnums;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json;
using System.Windows;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace QuataVik.SME.Core.UI.Services;

public class DocumentService : IDocumentService
{
    /// <summary>
    /// Expression-bodied and virtual, so every use asks Settings for a client and a subclass can
    /// supply a different one.
    /// </summary>
    protected virtual ApiClient Client => Settings.CreateApiClient();

    /// <summary>
    /// This is the non-generic store: it builds a base request model and returns nothing to the
    /// caller.
    /// </summary>
    public void StoreGeneral(Document document, StoreRequest sr, Window owner = null)
    {
        // Convert.ToBoolean turns a null config or a null flag into false, so recording is skipped
        // when no recording config is loaded.
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper
                .RecordCallStepInFile($"{document.POName} ({document.POType}) document store start");
        }

        // The server is asked to send the stored document back only when the local database can
        // take it for the offline copy below.
        var returnDocument = false;

        if (Settings.OfflineModeIsAvailable && Settings.LocalDBDocumentService.IsSupported(document))
        {
            returnDocument = true;
        }

        var model = new DocumentStoreRequestModelBase
        {
            ReturnDocument = returnDocument,
            Document = document,
            StoreRequest = sr
        };
        var response = Client.DocumentRoutes.Store(model);

        // Only the first server exception is rethrown, with its field name and error code; any
        // later ones are dropped.
        if (response.Exceptions != null)
        {
            throw new ASException(response.Exceptions[0].Message, response.Exceptions[0].FieldName)
                { ErrorCode = response.Exceptions[0].Code };
        }

        // The message box defaults to No. On Yes, the same request object is re-sent with
        // IgnoreWarnings set. The recursive call does its own offline storing and recording before
        // this call continues.
        if (response.Warnings?.Count > 0 &&
            MessageBox.Show(response.Warnings, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                MessageBoxResult.No, owner) == MessageBoxResult.Yes)
        {
            sr.IgnoreWarnings = true;
            StoreGeneral(document, sr, owner);
        }

        // The check runs on the document the server returned. The local copy keeps the caller's
        // StoredInDb flag and is marked as already sent.
        if (Settings.OfflineModeIsAvailable && Settings.LocalDBDocumentService.IsSupported(response.Document))
        {
            Settings.LocalDBDocumentService.Store(response.Document, sr, document.StoredInDb,
                LocalDBDocumentSyncStateSE.Sent);
        }

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper
                .RecordCallStepInFile($"{document.POName} ({document.POType}) document store finished");
        }

        // The exported JSON comes from one more server call on the caller's document, made after
        // the store.
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDocument))
        {
            CallsRecordingHelper.ExportDocument(document.POName, Client.DocumentRoutes.GetJSONDocument(document));
        }
    }

    /// <summary>
    /// Follows the same flow as StoreAndLoad, but discards the result, including the null from a
    /// declined warning.
    /// </summary>
    public void Store<T>(T document, StoreRequest sr, Window owner = null) where T : Document, new()
    {
        StoreAndLoadInner(document, sr, false, owner);
    }

    /// <summary>
    /// Returns the document as the server sends it back after storing, or null when the user
    /// declines the warnings prompt.
    /// </summary>
    public T StoreAndLoad<T>(T document, StoreRequest sr, Window owner = null) where T : Document, new()
    {
        return StoreAndLoadInner(document, sr, true, owner);
    }

    /// <summary>
    /// returnDocument decides whether the server sends the stored document back. It is forced to
    /// true for offline-supported documents so the local copy can be written, and it is passed
    /// unchanged into the warning retry.
    /// </summary>
    private T StoreAndLoadInner<T>(T document, StoreRequest sr, bool returnDocument, Window owner = null)
        where T : Document, new()
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper
                .RecordCallStepInFile($"{document.POName} ({document.POType}) document store start");
        }

        if (Settings.OfflineModeIsAvailable && Settings.LocalDBDocumentService.IsSupported(document))
        {
            returnDocument = true;
        }

        T ret;

        var model = new DocumentStoreRequestModel<T>
        {
            ReturnDocument = returnDocument,
            Document = document,
            StoreRequest = sr
        };
        var response = Client.DocumentRoutes.Store(model);
        // The result is read before the exception check, but an exception is still thrown before
        // the result can be returned.
        ret = response.Document;

        if (response.Exceptions != null)
        {
            throw new ASException(response.Exceptions[0].Message, response.Exceptions[0].FieldName)
                { ErrorCode = response.Exceptions[0].Code };
        }

        // Declining the warnings returns null at once, which skips the offline copy and the
        // recording. Accepting replaces the result with the retry's result.
        if (response.Warnings?.Count > 0)
        {
            var result = MessageBox.Show(response.Warnings, Settings.ProgramName, MessageBoxButton.YesNo,
                MessageBoxImage.Question, MessageBoxResult.No, owner);
            if (result == MessageBoxResult.Yes)
            {
                sr.IgnoreWarnings = true;
                ret = StoreAndLoadInner(document, sr, returnDocument, owner);
            }
            else
            {
                return null;
            }
        }

        // This is the same IsSupported test on the caller's document that forced returnDocument to
        // true above.
        if (Settings.OfflineModeIsAvailable && Settings.LocalDBDocumentService.IsSupported(document))
        {
            Settings.LocalDBDocumentService.Store(response.Document, sr, document.StoredInDb,
                LocalDBDocumentSyncStateSE.Sent);
        }

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDocument))
        {
            CallsRecordingHelper.ExportDocument(document.POName, Client.DocumentRoutes.GetJSONDocument(document));
        }

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper
                .RecordCallStepInFile($"{document.POName} ({document.POType}) document store finished");
        }

        return ret;
    }

    public Document Create(short type)
    {
        return Client.DocumentRoutes.Create(type);
    }

    public T Create<T>(short type) where T : Document, new()
    {
        return Client.DocumentRoutes.Create<T>(type);
    }

    /// <summary>
    /// withoutAccessCheck and withoutGrids are passed straight to the route. The finish step logs
    /// the loaded document's POType, which is known only after the load returns.
    /// </summary>
    public Document Load(Guid isn, bool withoutAccessCheck = false, bool withoutGrids = false)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document load start");
        }

        var result = Client.DocumentRoutes.Load(isn, withoutAccessCheck, withoutGrids);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{result.POType} ({isn}) document load finished");
        }

        return result;
    }

    public T Load<T>(Guid isn, bool withoutAccessCheck = false, bool withoutGrids = false) where T : Document, new()
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document load start");
        }

        var result = Client.DocumentRoutes.Load<T>(isn, withoutAccessCheck, withoutGrids);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{result.POType} ({isn}) document load finished");
        }

        return result;
    }

    /// <summary>
    /// Because the type is supplied, both recording steps log docType instead of the loaded
    /// document's POType.
    /// </summary>
    public Document Load(Guid isn, short docType, bool withoutAccessCheck = false, bool withoutGrids = false)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{docType} ({isn}) document load start");
        }

        var result = Client.DocumentRoutes.Load(isn, docType, withoutAccessCheck, withoutGrids);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{docType} ({isn}) document load finished");
        }

        return result;
    }

    /// <summary>
    /// Looks a document up by its number within a document type, not by ISN.
    /// </summary>
    public Document Load(string docNumber, short docType, bool withoutAccessCheck = false, bool withoutGrids = false)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{docType} ({docNumber}) document load start");
        }

        var result = Client.DocumentRoutes.Load(docNumber, docType, withoutAccessCheck, withoutGrids);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{docType} ({docNumber}) document load finished");
        }

        return result;
    }

    public T Load<T>(Guid isn, short docType, bool withoutAccessCheck = false, bool withoutGrids = false)
        where T : Document, new()
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{docType} ({isn}) document load start");
        }

        var result = Client.DocumentRoutes.Load<T>(isn, docType, withoutAccessCheck, withoutGrids);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{docType} ({isn}) document load finished");
        }

        return result;
    }

    /// <summary>
    /// Returns the copy the server builds from the document with this ISN. The finish step logs the
    /// copy's POType.
    /// </summary>
    public Document CreateCopy(Guid isn)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document copy start");
        }

        var result = Client.DocumentRoutes.CreateCopy(isn);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{result.POType} ({isn}) document copy finished");
        }

        return result;
    }

    public T CreateCopy<T>(Guid isn) where T : Document, new()
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document copy start");
        }

        var result = Client.DocumentRoutes.CreateCopy<T>(isn);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"{result.POType} ({isn}) document copy finished");
        }

        return result;
    }

    public virtual IPOWindow CreateWindow(short docType)
    {
        // The window type comes from the definition mappings, and ActivatorUtilities builds it
        // with constructor arguments resolved from the service provider. A new, empty window is
        // refused while offline; the overload that takes a document does not make that check.
        if (DefinitionMappingsService.TryResolveDocumentWindow(docType, out var windowType))
        {
            Settings.ThrowExceptionIfOffline();
            return (IPOWindow)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, windowType);
        }
        else
        {
            // An unmapped type raises a RESTException whose message names the type.
            throw new RESTException(string.Format(Resources.DocTypeNotSupported, docType));
        }
    }

    public virtual IPOWindow CreateWindow(Document doc)
    {
        if (DefinitionMappingsService.TryResolveDocumentWindow(doc.POType, out var windowType))
        {
            // The document is handed to the window's constructor as an explicit argument; the
            // other arguments come from the service provider.
            return (IPOWindow)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, windowType, doc);
        }
        else
        {
            throw new RESTException(string.Format(Resources.DocTypeNotSupported, doc.POType));
        }
    }

    public void Delete(Guid isn, PODeleteRequest dr = null, Window owner = null)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document delete start");
        }

        // A missing request becomes a default one, so the warning retry below has an object to set
        // IgnoreWarnings on.
        if (dr == null) dr = new PODeleteRequest();
        var model = new DocumentDeleteRequestModel
        {
            DeleteRequest = dr
        };
        var response = Client.DocumentRoutes.Delete(isn, model);

        // The delete response carries a single exception, not a list.
        if (response.Exception != null)
        {
            throw new ASException(response.Exception.Message, response.Exception.FieldName)
                { ErrorCode = response.Exception.Code };
        }

        // This is the same prompt as for stores: No is the default, and Yes repeats the delete
        // with IgnoreWarnings set on the same request object.
        if (response.Warnings?.Count > 0 &&
            MessageBox.Show(response.Warnings, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                MessageBoxResult.No, owner) == MessageBoxResult.Yes)
        {
            dr.IgnoreWarnings = true;
            Delete(isn, dr, owner);
        }

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document delete finished");
        }
    }

    public bool ValidateDelete(Guid isn)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document delete validation start");
        }

        // Always validates as a full delete and returns the route's boolean answer unchanged.
        var model = new DocumentValidateDeleteRequestModel
        {
            IsFullDelete = true
        };
        var result = Client.DocumentRoutes.ValidateDelete(isn, model);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document delete validation finished");
        }

        return result;
    }

    public short GetDocType(Guid isn)
    {
        return Client.DocumentRoutes.GetDocType(isn);
    }

    public int GetChildrenDocsCount(Guid isn)
    {
        return Client.DocumentRoutes.GetChildrenDocsCount(isn);
    }

    /// <summary>
    /// Loads every document type with full captions and matches on the code string. For example,
    /// type 12 matches the row whose Code is "12". Returns null when no row matches.
    /// </summary>
    public string GetFullCaption(short type)
    {
        return GetDocTypes(null, false, false, CaptionMember.FullCaption).Find(p => p.Code == type.ToString())?.Caption;
    }

    public List<SmartEnumDataProvider.DataRow> GetDocTypes(HashSet<short> types = null, bool checkViewAccess = false,
        bool checkAddAccess = false, CaptionMember captionMember = 0)
    {
        // Rows come from the partial DocumentTypeSE smart enum, with captions taken from the
        // requested caption member.
        SmartEnumDataProvider provider = new SmartEnumDataProvider(
            DefinitionMappingsService.GetPartialSmartEnum(nameof(DocumentTypeSE)),
            captionMember: captionMember);
        SmartEnumDataProvider.Param param = new SmartEnumDataProvider.Param { Values = new List<string>() };

        // With an access check, the permission table decides which codes are kept. A type stays
        // only if it passes every requested check and, when a non-empty types set is given, is in
        // that set. For example, permissions {5: view, 7: no view} with checkViewAccess and types
        // {5, 7} give Values ["5"].
        if (checkViewAccess || checkAddAccess)
        {
            foreach (var kvp in Settings.UserAccessService.GetDocumentsPermissions())
            {
                if (checkViewAccess && !kvp.Value.AllowView)
                    continue;
                if (checkAddAccess && !kvp.Value.AllowAdd)
                    continue;
                if (types != null && types.Count > 0 && !types.Contains(kvp.Key))
                    continue;
                param.Values.Add(kvp.Key.ToString());
            }

            // If no permitted type is left, the method returns null rather than an empty list.
            if (param.Values.Count == 0)
                return null;
        }
        else
        {
            // Without access checks, the given types are used as they are, or Values is null when
            // no set is given. An empty set here gives an empty list, while in the branch above an
            // empty set means no filter.
            param.Values = types != null ? types.Select(p => p.ToString()).ToList() : null;
        }

        return provider.GetRows(param);
    }

    public virtual List<SmartEnumDataProvider.DataRow> GetChildDocTypes(DocDefinition definition = null,
        bool checkViewAccess = false,
        bool checkAddAccess = false, CaptionMember captionMember = 0)
    {
        // Returns null when there is no definition or the definition lists no child types.
        if (definition is not { ChildDocTypes: not null })
            return null;

        return GetDocTypes(definition.ChildDocTypes, checkViewAccess, checkAddAccess, captionMember);
    }

    public virtual List<SmartEnumDataProvider.DataRow> GetBaseDocTypes(DocDefinition definition = null,
        bool checkViewAccess = false,
        bool checkAddAccess = false, CaptionMember captionMember = 0)
    {
        // Mirrors GetChildDocTypes for the definition's base document types.
        if (definition is not { BaseDocTypes: not null })
            return null;

        return GetDocTypes(definition.BaseDocTypes, checkViewAccess, checkAddAccess, captionMember);
    }

    /// <summary>
    /// Changes the state of many documents in one data-processing request named
    /// ChangeDocumentsState, instead of using the document route.
    /// </summary>
    public virtual int ChangeDocState(List<Guid> isns, byte state, bool regenerateEntries,
        EnumerateErrorsReportViewer errorRepViewer)
    {
        DocumentChangeStateRequestModel model = new()
        {
            DocISNs = isns,
            State = state,
            RegenerateEntries = regenerateEntries
        };

        var ret = DataProcessingRequestHelper
            .Execute<DocumentChangeStateRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other,
                "ChangeDocumentsState", model);

        // Each failed document is reported to the viewer with its message and ISN; the viewer is
        // used only when failures come back. The method returns the count the server reports as
        // successful.
        if (ret.Exceptions != null && ret.Exceptions.Count != 0)
        {
            foreach (var editResponse in ret.Exceptions)
            {
                errorRepViewer.AddError(editResponse.Exception.Message, editResponse.DocISN);
            }
        }

        return ret.SuccessCount;   
    }

    /// <summary>
    /// The single-document variant goes straight to the route and collects no errors.
    /// </summary>
    public void ChangeDocState(Guid isn, byte state, bool regenerateEntries)
    {
        Client.DocumentRoutes.ChangeDocState(isn, state, regenerateEntries);
    }

    public KeyValuePair<string, DocNumOfferSource> GetNextDocNum(short docType, string relatedInfo)
    {
        return Client.DocumentRoutes.GetNextDocNum(docType, relatedInfo);
    }

    public void ShowWindow(Guid docISN, WindowViewMode viewMode, int dvpId = -1)
    {
        // Loads the document first, then goes through CreateWindow(Document), which has no offline
        // check.
        ShowWindow(Load(docISN), viewMode, dvpId);
    }

    public void ShowWindow(Guid docISN, short docType, WindowViewMode viewMode, int dvpId = -1)
    {
        ShowWindow(Load(docISN, docType), viewMode, dvpId);
    }

    public void ShowWindow(Document doc, WindowViewMode viewMode, int dvpId = -1)
    {
        var window = CreateWindow(doc);
        // The data-view id is set before Show; it is -1 when the caller gives none.
        window.DVPID = dvpId;
        window.Show(viewMode);
    }

    public void WriteLog(Guid docISN, byte docState, DocumentLogOpSE op, string comment = "")
    {
        var model = new DocumentWriteLogRequestModel
        {
            State = docState,
            Op = op,
            Comment = comment
        };
        Client.DocumentRoutes.WriteLog(docISN, model);
    }

    /// <summary>
    /// Sends only the listed properties, together with the store request and the optional ts, and
    /// returns the server's byte array unchanged.
    /// </summary>
    public byte[] EditFields(Guid isn, List<PropertyWithValue> properties, StoreRequest sr, byte[] ts = null)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document edit fields start");
        }

        var model = new DocumentEditFieldsRequestModel
        {
            Properties = properties,
            StoreRequest = sr,
            TS = ts
        };

        var result = Client.DocumentRoutes.EditFields(isn, model);

        // The local mirror runs after the server call returns, whenever offline mode is available.
        // It does not use the IsSupported check that stores use.
        if (Settings.OfflineModeIsAvailable)
        {
            Settings.LocalDBDocumentService.EditFields(isn, properties, sr, LocalDBDocumentSyncStateSE.Sent);
        }

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
        {
            CallsRecordingHelper.RecordCallStepInFile($"({isn}) document edit fields finished");
        }

        return result;
    }

    public List<Guid> GetChildrenDocISNs(List<Guid> docISNs, List<short> childDocTypes = null)
    {
        return Client.DocumentRoutes.GetChildrenDocISNs(docISNs, childDocTypes);
    }

    public List<Guid> GetParentDocISNs(List<Guid> docISNs, List<short> parentDocTypes = null)
    {
        return Client.DocumentRoutes.GetParentDocISNs(docISNs, parentDocTypes);
    }

    /// <summary>
    /// Does two lookups: the document type to its smart-enum provider type, then that provider type
    /// to a user-access id.
    /// </summary>
    public short GetDocDataViewNavCommandId(short docType)
    {
        return SmartEnumHelper.GetDataProviderUserAccessId(SmartEnumHelper.GetDocumentTypeSEProviderType(docType));
    }
}
