/*
 * Declares how the UI works with documents: creating, loading, copying, storing and deleting them,
 * listing document types with optional access checks, opening document windows, and changing
 * document state with a log entry. Generic overloads return a requested Document subtype, which
 * must have a parameterless constructor. Non-generic overloads return the base Document. Most
 * members identify a document by a Guid ISN, and several also take a short document type code.
 */
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.SmartEnums;
using System.Windows;

namespace QuataVik.SME.Core.UI.Services;

public interface IDocumentService
{
    /// <summary>
    /// The store methods take an optional WPF owner window that defaults to null. StoreAndLoad
    /// returns a T, while StoreGeneral and Store return nothing.
    /// </summary>
    void StoreGeneral(Document document, StoreRequest sr, Window owner = null);
    void Store<T>(T document, StoreRequest sr, Window owner = null) where T : Document, new();
    T StoreAndLoad<T>(T document, StoreRequest sr, Window owner = null) where T : Document, new();
    Document Create(short type);
    T Create<T>(short type) where T : Document, new();
    /// <summary>
    /// Each Load overload has two flags, withoutAccessCheck and withoutGrids, and both default to
    /// false. One overload finds a document by its number string plus its type instead of by Guid.
    /// </summary>
    Document Load(Guid isn, bool withoutAccessCheck = false, bool withoutGrids = false);
    T Load<T>(Guid isn, bool withoutAccessCheck = false, bool withoutGrids = false) where T : Document, new();
    Document Load(Guid isn, short docType, bool withoutAccessCheck = false, bool withoutGrids = false);
    Document Load(string docNumber, short docType, bool withoutAccessCheck = false, bool withoutGrids = false);
    T Load<T>(Guid isn, short docType, bool withoutAccessCheck = false, bool withoutGrids = false) where T : Document, new();
    Document CreateCopy(Guid isn);
    T CreateCopy<T>(Guid isn) where T : Document, new();
    short GetDocType(Guid isn);
    int GetChildrenDocsCount(Guid isn);

    /// <summary>
    /// With the defaults, types is null, both access checks are off and captions come from
    /// CaptionMember.Caption. All three type-list methods return SmartEnumDataProvider rows.
    /// </summary>
    List<QuataVik.SME.Client.Data.SmartEnumDataProvider.DataRow> GetDocTypes(
                                HashSet<short> types = null,
                                bool checkViewAccess = false,
                                bool checkAddAccess = false,
                                CaptionMember captionMember = CaptionMember.Caption);

    /// <summary>
    /// Unlike GetDocTypes, this method and GetBaseDocTypes take an optional DocDefinition instead
    /// of a set of type codes.
    /// </summary>
    List<QuataVik.SME.Client.Data.SmartEnumDataProvider.DataRow> GetChildDocTypes(DocDefinition definition = null,
                                  bool checkViewAccess = false,
                                  bool checkAddAccess = false,
                                CaptionMember captionMember = CaptionMember.Caption);
    List<QuataVik.SME.Client.Data.SmartEnumDataProvider.DataRow> GetBaseDocTypes(DocDefinition definition = null,
                                                                  bool checkViewAccess = false,
                                                                  bool checkAddAccess = false,
                                                                CaptionMember captionMember = CaptionMember.Caption);
    string GetFullCaption(short type);
    void Delete(Guid isn, PODeleteRequest dr = null, Window owner = null);
    bool ValidateDelete(Guid isn);
    IPOWindow CreateWindow(short docType);
    IPOWindow CreateWindow(Document doc);
    /// <summary>
    /// In all three ShowWindow overloads dvpId defaults to -1, and the view mode is required.
    /// </summary>
    void ShowWindow(Guid docISN, WindowViewMode viewMode, int dvpId = -1);
    void ShowWindow(Guid docISN, short docType, WindowViewMode viewMode, int dvpId = -1);
    void ShowWindow(Document doc, WindowViewMode viewMode, int dvpId = -1);
    /// <summary>
    /// The returned pair joins the offered number string with a DocNumOfferSource value. The
    /// relatedInfo string is passed in along with the type.
    /// </summary>
    KeyValuePair<string, DocNumOfferSource> GetNextDocNum(short docType, string relatedInfo);
    void ChangeDocState(Guid isn, byte state, bool regenerateEntries);

    /// <summary>
    /// The batch overload takes a report viewer for errors and returns an int, where the
    /// single-document overload returns void.
    /// </summary>
    int ChangeDocState(List<Guid> isns, byte state, bool regenerateEntries,
                       EnumerateErrorsReportViewer errorRepViewer);

    /// <summary>
    /// The comment defaults to an empty string, so callers may log an operation without text.
    /// </summary>
    void WriteLog(Guid docISN, byte docState, DocumentLogOpSE op, string comment = "");


    /// <summary>
    /// The ts byte array is optional and defaults to null, and the method returns a byte array.
    /// </summary>
    byte[] EditFields(Guid isn, List<PropertyWithValue> properties, StoreRequest sr, byte[] ts = null);
    /// <summary>
    /// The type filter lists in this method and GetParentDocISNs default to null.
    /// </summary>
    List<Guid> GetChildrenDocISNs(List<Guid> docISNs, List<short> childDocTypes = null);
    List<Guid> GetParentDocISNs(List<Guid> docISNs, List<short> parentDocTypes = null);
    short GetDocDataViewNavCommandId(short docType);
}
