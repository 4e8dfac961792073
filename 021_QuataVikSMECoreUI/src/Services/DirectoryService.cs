/*
 * Wraps the directory routes of the API client for UI code. Store, load, copy, delete, validate
 * and code-edit calls can write "start" and "finished" step lines through CallsRecordingHelper
 * when its config flags are on. They then forward to Client.DirectoryRoutes, turn exceptions
 * reported by the server into ASException, and after changing calls refresh the UI caches that the
 * directory type's definition lists. The window methods get a window type for a directory type
 * from DefinitionMappingsService and build it with ActivatorUtilities against
 * Settings.ServiceProvider. Apart from the Client property, which calls Settings.CreateApiClient
 * on every read, the class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Client.Models.Directories;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using Microsoft.Extensions.DependencyInjection;
using DirectoryDeleteRequestModel = QuataVik.SME.Client.Models.Directories.DirectoryDeleteRequestModel;

namespace QuataVik.SME.Core.UI.Services
{
    public class DirectoryService : IDirectoryService
    {
        /// <summary>
        /// Expression-bodied, so every read calls Settings.CreateApiClient again. For example,
        /// Store reads it once for the store and again for GetJSONDocument when RecordDirectory is
        /// set. Because it is virtual, a subclass can override it to supply a different client.
        /// </summary>
        protected virtual ApiClient Client => Settings.CreateApiClient();

        public DirectoryService()
        {
        }

        /// <summary>
        /// Non-generic store built on DirectoryStoreRequestModelBase. It never asks for the stored
        /// document back and always refreshes the type's caches with ignoreDeleted set to true. The
        /// order is store, then convert errors, then refresh caches, then export, so a failed store
        /// leaves the caches and the export file alone.
        /// </summary>
        public virtual void Store(Directory directory, DirStoreRequest sr)
        {
            // When CallsRecordingHelper.Config is null, the null-conditional yields null and
            // Convert.ToBoolean turns it into false. A missing config therefore just means no
            // recording, not a crash.
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{directory.POName} ({directory.POType}) directory store start");
            }

            var storeRequestModel = new DirectoryStoreRequestModelBase
                {Directory = directory, StoreRequest = sr};
            var storeResponseModel = Client.DirectoryRoutes.Store(storeRequestModel);

            // A null or empty exception list counts as success. When there are several, only the
            // first is raised, carrying its message, field name and code into the ASException. The
            // rest are dropped.
            if (storeResponseModel.Exceptions != null && storeResponseModel.Exceptions.Count != 0)
            {
                if (storeResponseModel.Exceptions is [var firstException, ..]) throw new ASException(firstException.Message, firstException.FieldName) { ErrorCode = firstException.Code };
            }

            // Reached only after a store without reported exceptions. The throw above skips both
            // this refresh and the recording steps below.
            RefreshDirectoryUICaches(directory.POType, true);

            // The exported JSON comes from the directory object the caller passed in, not from
            // anything the server returned.
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectory))
            {
                CallsRecordingHelper.ExportDirectory(directory.POName,
                    Client.DirectoryRoutes.GetJSONDocument(directory));
            }

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{directory.POName} ({directory.POType}) directory store finished");
            }
        }

        /// <summary>
        /// Store without reading the result back: ReturnDocument stays false and the value from
        /// StoreAndLoadInner is thrown away. withoutCacheRefresh lets a caller store several
        /// entries and refresh the caches once afterwards.
        /// </summary>
        public virtual void Store<T>(T directory, DirStoreRequest sr, bool withoutCacheRefresh = false) where T : Directory, new()
        {
            StoreAndLoadInner(directory, sr, withoutCacheRefresh);
        }

        /// <summary>
        /// Same path as Store&lt;T&gt;, but asks the server to send the stored directory back and
        /// returns it. Server-side values such as assigned codes or ids can then be read from the
        /// result rather than from the argument.
        /// </summary>
        public virtual T StoreAndLoad<T>(T directory, DirStoreRequest sr, bool withoutCacheRefresh = false) where T : Directory, new()
        {
            return StoreAndLoadInner(directory, sr, withoutCacheRefresh, true);
        }

        /// <summary>
        /// Shared body of Store&lt;T&gt; and StoreAndLoad&lt;T&gt;. It follows the same order as
        /// the non-generic Store: record start, send the request, raise the first server exception,
        /// refresh caches unless skipped, export, record finish.
        /// </summary>
        protected virtual T StoreAndLoadInner<T>(T directory, DirStoreRequest sr, bool withoutCacheRefresh = false, bool returnDocument = false)
            where T : Directory, new()
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{directory.POName} ({directory.POType}) directory store start");
            }

            // ReturnDocument goes to the server with the request, so what
            // storeResponseModel.Directory holds depends on it. Store<T> ignores that value
            // anyway.
            var storeRequestModel = new DirectoryStoreRequestModel<T>()
            {
                ReturnDocument = returnDocument, Directory = directory, StoreRequest = sr
            };
            var storeResponseModel = Client.DirectoryRoutes.Store(storeRequestModel);
            if (storeResponseModel.Exceptions != null && storeResponseModel.Exceptions.Count != 0)
            {
                if (storeResponseModel.Exceptions is [var firstException, ..]) throw new ASException(firstException.Message, firstException.FieldName) { ErrorCode = firstException.Code };
            }

            // Skipping the refresh leaves cached lists for this directory type stale until someone
            // calls RefreshDirectoryUICaches.
            if (!withoutCacheRefresh)
            {
                RefreshDirectoryUICaches(directory.POType, true);
            }

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectory))
            {
                CallsRecordingHelper.ExportDirectory(directory.POName,
                    Client.DirectoryRoutes.GetJSONDocument(directory));
            }

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{directory.POName} ({directory.POType}) directory store finished");
            }

            return storeResponseModel.Directory;
        }

        /// <summary>
        /// Stores several directories in one request. The first item supplies the name and type for
        /// the log lines and the type whose caches are refreshed, so all items are expected to
        /// share its POType. The list must not be empty, because directories[0] is read after the
        /// server call even when recording is off. No exception conversion happens here: the
        /// response model goes back to the caller as received.
        /// </summary>
        public DirectoryEditFieldsWithSameValueResponseModel StoreSelected<T>(List<T> directories,
            DirStoreRequest sr) where T : Directory, new()
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{directories[0].POName} ({directories[0].POType}) directory store selected start");
            }

            var storeRequestModel = new DirectoryStoreSelectedRequestModel<T>
                {Directory = directories, StoreRequest = sr};
            var storeResponseModel = Client.DirectoryRoutes.StoreSelected(storeRequestModel);

            RefreshDirectoryUICaches(directories[0].POType, true);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{directories[0].POName} ({directories[0].POType}) directory store selected finished");
            }

            return storeResponseModel;
        }

        /// <summary>
        /// Gets a new, unsaved directory of the given type from the server. There is no recording
        /// and no cache refresh, because nothing has been stored yet.
        /// </summary>
        public Directory Create(short type)
        {
            return Client.DirectoryRoutes.Create(type);
        }

        public T Create<T>(short type) where T : Directory, new()
        {
            return Client.DirectoryRoutes.Create<T>(type);
        }

        /// <summary>
        /// Loads by numeric id. withoutAccessCheck is passed to the route unchanged, and no caches
        /// are touched because loading changes nothing.
        /// </summary>
        public Directory Load(short type, int id, bool withoutAccessCheck = false)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory load start");
            }

            var result = Client.DirectoryRoutes.Load(type, id, withoutAccessCheck);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory load finished");
            }

            return result;
        }

        /// <summary>
        /// Same as the id overload, but the entry is found by its code string.
        /// </summary>
        public Directory Load(short type, string code, bool withoutAccessCheck = false)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory load start");
            }

            var result = Client.DirectoryRoutes.Load(type, code, withoutAccessCheck);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory load finished");
            }

            return result;
        }

        /// <summary>
        /// Typed load by id. Whether a missing entry throws or returns a value is left to the
        /// route, controlled by throwExceptionIfDoesNotExist.
        /// </summary>
        public T Load<T>(short type, int id, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true) where T : Directory, new()
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory load start");
            }

            var result = Client.DirectoryRoutes.Load<T>(type, id, withoutAccessCheck, throwExceptionIfDoesNotExist);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory load finished");
            }

            return result;
        }

        /// <summary>
        /// Typed load by code, with the same access-check and missing-entry flags as the id
        /// overload.
        /// </summary>
        public T Load<T>(short type, string code, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true) where T : Directory, new()
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory load start");
            }

            var result = Client.DirectoryRoutes.Load<T>(type, code, withoutAccessCheck, throwExceptionIfDoesNotExist);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory load finished");
            }

            return result;
        }

        /// <summary>
        /// Builds a fresh SmartEnumDataProvider on each call and matches rows by comparing Code
        /// with the type's decimal text. For example, type 12 matches a row whose Code is "12".
        /// When no row matches, Find returns null and the null-conditional makes the caption null.
        /// </summary>
        public string GetCaption(short type)
        {
            var directoryTypeProvider =
                new SmartEnumDataProvider(DefinitionMappingsService.GetPartialSmartEnum(nameof(DirectoryTypeSE)));

            return directoryTypeProvider.GetRows(null).Find(p => p.Code == type.ToString())?.Caption;
        }

        /// <summary>
        /// Deletes by numeric id. Unlike the store paths, the response carries a single Exception,
        /// which becomes an ASException. The cache refresh passes ignoreDeleted as false, whereas
        /// stores and grid edits pass true.
        /// </summary>
        public void Delete(short type, int id, bool withoutValidation = false)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory delete selected start");
            }

            // Only Id is set, so the server finds the entry by id. The code overload sets Key
            // instead.
            var deleteRequestModel = new DirectoryDeleteRequestModel
                {WithoutValidation = withoutValidation, Id = id};
            var deleteResponseModel = Client.DirectoryRoutes.Delete(type, deleteRequestModel);
            if (deleteResponseModel.Exception != null)
            {
                throw new ASException(deleteResponseModel.Exception.Message, deleteResponseModel.Exception.FieldName)
                    { ErrorCode = deleteResponseModel.Exception.Code };
            }

            // Runs only if no exception was reported, so a refused delete leaves the caches as
            // they were.
            RefreshDirectoryUICaches(type, false);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory delete selected finished");
            }
        }

        /// <summary>
        /// Same flow as the id overload, with the entry identified by code through Key.
        /// </summary>
        public void Delete(short type, string code, bool withoutValidation = false)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory delete selected start");
            }

            var deleteRequestModel = new DirectoryDeleteRequestModel
                {WithoutValidation = withoutValidation, Key = code};
            var deleteResponseModel = Client.DirectoryRoutes.Delete(type, deleteRequestModel);
            if (deleteResponseModel.Exception != null)
            {
                throw new ASException(deleteResponseModel.Exception.Message, deleteResponseModel.Exception.FieldName)
                    { ErrorCode = deleteResponseModel.Exception.Code };
            }

            RefreshDirectoryUICaches(type, false);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory delete selected finished");
            }
        }

        /// <summary>
        /// Asks the server whether the entry can be deleted and returns its answer as is. Nothing
        /// is deleted, no exception is converted and no cache is refreshed.
        /// </summary>
        public bool ValidateDelete(short type, int id)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory delete validation start");
            }

            var validateRequestModel = new DirectoryValidateDeleteRequestModel { Id = id };
            var isSafeToDelete = Client.DirectoryRoutes.ValidateDelete(type, validateRequestModel);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory delete validation finished");
            }

            return isSafeToDelete;
        }

        /// <summary>
        /// Code-based form of ValidateDelete: Key is set instead of Id.
        /// </summary>
        public bool ValidateDelete(short type, string code)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory delete validation start");
            }

            var validateRequestModel = new DirectoryValidateDeleteRequestModel { Key = code };
            var isSafeToDelete = Client.DirectoryRoutes.ValidateDelete(type, validateRequestModel);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory delete validation finished");
            }

            return isSafeToDelete;
        }

        /// <summary>
        /// Resolves the document-style window registered for the type. Unsupported types raise
        /// RESTException with the DirectoryTypeNotSupported text formatted with the type number.
        /// ActivatorUtilities fills constructor parameters from the service provider.
        /// </summary>
        public IPOWindow CreatePOWindow(short type)
        {
            if (!DefinitionMappingsService.TryResolveDirectoryDocumentWindow(type, out var resolvedType))
            {
                throw new RESTException(string.Format(Resources.DirectoryTypeNotSupported, type));
            }

            return (IPOWindow)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, resolvedType);
        }

        /// <summary>
        /// Same resolution, using directory.POType. The directory is passed as an explicit
        /// argument, so the chosen window type needs a constructor parameter it can bind to.
        /// </summary>
        public IPOWindow CreatePOWindow(Directory directory)
        {
            if (!DefinitionMappingsService.TryResolveDirectoryDocumentWindow(directory.POType, out var resolvedType))
            {
                throw new RESTException(string.Format(Resources.DirectoryTypeNotSupported,
                    directory.POType));
            }

            return (IPOWindow)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, resolvedType, directory);
        }

        /// <summary>
        /// Uses TryResolveDirectoryWindow, a different mapping from the one the PO window methods
        /// use. A type can therefore have a dialog window without a document window, or the
        /// reverse.
        /// </summary>
        public Directories.IDirectoryDialogWindow CreateDialogWindow(short type, DialogWindowMode mode)
        {
            if (!DefinitionMappingsService.TryResolveDirectoryWindow(type, out var resolvedType))
            {
                throw new RESTException(string.Format(Resources.DirectoryTypeNotSupported, type));
            }

            return (Directories.IDirectoryDialogWindow) ActivatorUtilities.CreateInstance(
                Settings.ServiceProvider, resolvedType, mode);
        }

        /// <summary>
        /// Dialog window for an existing directory. Both directory and mode are passed as explicit
        /// constructor arguments.
        /// </summary>
        public Directories.IDirectoryDialogWindow CreateDialogWindow(Directory directory, DialogWindowMode mode)
        {
            if (!DefinitionMappingsService.TryResolveDirectoryWindow(directory.POType, out var resolvedType))
            {
                throw new RESTException(string.Format(Resources.DirectoryTypeNotSupported,
                    directory.POType));
            }

            return (Directories.IDirectoryDialogWindow) ActivatorUtilities.CreateInstance(
                Settings.ServiceProvider, resolvedType, directory, mode);
        }

        /// <summary>
        /// Loads by code through Load(short, string) with the access check left on, then shows the
        /// result. Any exception from loading propagates before a window is created.
        /// </summary>
        public void ShowWindow(short type, string key, bool isPOWindow, WindowViewMode viewMode, int dvpId = -1)
        {
            ShowWindow(Load(type, key), isPOWindow, viewMode, dvpId);
        }

        /// <summary>
        /// A dvpId of -1 means "leave the window's own DVPID alone"; any other value is assigned
        /// before showing. The PO-window branch returns right after Show, so the dialog mapping
        /// below runs only when isPOWindow is false.
        /// </summary>
        public virtual void ShowWindow(Directory directory, bool isPOWindow, WindowViewMode viewMode, int dvpId = -1)
        {
            if (isPOWindow)
            {
                var window = CreatePOWindow(directory);
                if (dvpId != -1)
                    window.DVPID = dvpId;
                window.Show(viewMode);
                return;
            }

            // Maps view modes one to one: View to ViewMode, Edit to EditMode, NewCreate to
            // NewMode, Copy to CreateCopyMode. Any other WindowViewMode opens the dialog with
            // DialogWindowMode.None.
            var dialogMode = DialogWindowMode.None;
            if (viewMode == WindowViewMode.View)
            {
                dialogMode = DialogWindowMode.ViewMode;
            }
            else if (viewMode == WindowViewMode.Edit)
            {
                dialogMode = DialogWindowMode.EditMode;
            }
            else if (viewMode == WindowViewMode.NewCreate)
            {
                dialogMode = DialogWindowMode.NewMode;
            }
            else if (viewMode == WindowViewMode.Copy)
            {
                dialogMode = DialogWindowMode.CreateCopyMode;
            }

            var window2 = CreateDialogWindow(directory, dialogMode);
            if (dvpId != -1)
                window2.DVPId = dvpId;
            window2.ShowDialog();
        }

        /// <summary>
        /// The server builds a copy of the entry with this id and returns it without storing it, so
        /// no caches are refreshed. The copy has to go through Store to be saved.
        /// </summary>
        public Directory CreateCopy(short type, int id)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory copy start");
            }

            var result = Client.DirectoryRoutes.CreateCopy(type, id);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory copy finished");
            }

            return result;
        }

        /// <summary>
        /// Code-based copy, otherwise the same as the id overload.
        /// </summary>
        public Directory CreateCopy(short type, string code)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory copy start");
            }

            var result = Client.DirectoryRoutes.CreateCopy(type, code);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory copy finished");
            }

            return result;
        }

        /// <summary>
        /// Typed copy by id, returning T instead of Directory.
        /// </summary>
        public T CreateCopy<T>(short type, int id) where T : Directory, new()
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory copy start");
            }

            var result = Client.DirectoryRoutes.CreateCopy<T>(type, id);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({id}) directory copy finished");
            }

            return result;
        }

        /// <summary>
        /// Typed copy by code.
        /// </summary>
        public T CreateCopy<T>(short type, string code) where T : Directory, new()
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory copy start");
            }

            var result = Client.DirectoryRoutes.CreateCopy<T>(type, code);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({code}) directory copy finished");
            }

            return result;
        }

        /// <summary>
        /// Changes an entry's code on the server. The response is not checked here. The refresh
        /// uses the default ignoreDeleted of false.
        /// </summary>
        public void EditCode(short type, string key, string newCode)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({key}) directory edit code start");
            }

            var request = new DirectoryEditCodeRequestModel { Key = key, NewCode = newCode };
            Client.DirectoryRoutes.EditCode(type, request);
            RefreshDirectoryUICaches(type);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({key}) directory edit code finished");
            }
        }

        /// <summary>
        /// Looks up the type's definition and refreshes each of its RelatedCacheIds in one call. If
        /// the type has no definition, or the list is null or empty, nothing is refreshed, but the
        /// start and finish lines are still recorded. The error message returned through errMsg is
        /// not used.
        /// </summary>
        public void RefreshDirectoryUICaches(short type, bool ignoreDeleted = false)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} directory ui cache refresh start");
            }

            if (DefinitionMappingsService.TryResolveDirectoryDefinition(type, out var definition))
            {
                if (definition.RelatedCacheIds?.Count > 0)
                {
                    string errMsg;
                    Settings.CacheFunctionsService.RefreshCache(out errMsg, definition.RelatedCacheIds.ToList(),
                        null, true, ignoreDeleted);
                }
            }

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} directory ui cache refresh finished");
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how a bar code is resolved. The base version just
        /// forwards to the route, with recording around the call.
        /// </summary>
        public virtual Directory LoadByBarCode(short type, string barCode)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({barCode}) directory load by bar code start");
            }

            var result = Client.DirectoryRoutes.LoadByBarCode(type, barCode);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(
                    $"{type} ({barCode}) directory load by bar code finished");
            }

            return result;
        }

        /// <summary>
        /// Exports one directory by wrapping its Code in a single-item collection for the exchange
        /// route.
        /// </summary>
        public byte[] PrepareToExport(Directory directory)
        {
            return Client.Exchange.ExportDirectory(directory.POType, [directory.Code]);
        }

        /// <summary>
        /// The type of the first item is used for all of them, and the codes are sent in list order
        /// without removing duplicates. An empty list makes First throw InvalidOperationException
        /// before any request is sent.
        /// </summary>
        public byte[] PrepareToExport(List<Directory> directories)
        {
            return Client.Exchange.ExportDirectory(directories.First().POType, directories.Select(p => p.Code).ToList());
        }

        /// <summary>
        /// Adds rows to a named grid of the entry found by key, then refreshes the type's caches
        /// with ignoreDeleted set to true.
        /// </summary>
        public void AddGridRow<T>(short directoryType, string key, string gridName, List<T> rows)
        {
            Client.DirectoryRoutes.AddGridRow(directoryType, key, gridName, rows);

            RefreshDirectoryUICaches(directoryType, true);
        }

        /// <summary>
        /// Sends both the old and the new row together with ts, unchanged, so the route receives
        /// the previous state alongside the replacement.
        /// </summary>
        public void EditGridRow<T>(short directoryType, string key, string gridName, T oldRow, T newRow, byte[] ts)
        {
            Client.DirectoryRoutes.EditGridRow(directoryType, key, gridName, oldRow, newRow, ts);

            RefreshDirectoryUICaches(directoryType, true);
        }

        /// <summary>
        /// Same refresh as the other grid methods, but withoutUICacheRefresh lets a caller delete
        /// several rows and call RefreshDirectoryUICaches once at the end.
        /// </summary>
        public void DeleteGridRow<T>(short directoryType, string key, string gridName, T row, byte[] ts,
            bool withoutUICacheRefresh = false)
        {
            Client.DirectoryRoutes.DeleteGridRow(directoryType, key, gridName, row, ts);

            if (!withoutUICacheRefresh)
            {
                RefreshDirectoryUICaches(directoryType, true);
            }
        }

        /// <summary>
        /// Forwards to the route without recording. The returned code is only offered, not reserved
        /// by this method.
        /// </summary>
        public string GetNextCode(short directoryType, NextCodeOfferSource offerSource, string prefix, int maxLength)
        {
            return Client.DirectoryRoutes.GetNextCode(directoryType, offerSource, prefix, maxLength);
        }
    }
}
