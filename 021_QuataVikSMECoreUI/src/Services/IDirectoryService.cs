/*
 * Central service for directory objects of a given short type: creating, loading by int id or
 * string code, copying, storing, deleting and checking deletion, opening windows and dialog
 * windows, editing codes, refreshing UI caches, exporting to bytes and editing grid rows. Generic
 * versions return the caller's type T, which must derive from Directory and have a parameterless
 * constructor; the others return Directory.
 */
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.PersistableObject;
using System.Collections.Generic;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.Enums;

namespace QuataVik.SME.Core.UI.Services
{
    public interface IDirectoryService
    {
        void Store(Directory directory, DirStoreRequest sr);
        void Store<T>(T directory, DirStoreRequest sr, bool withoutCacheRefresh = false) where T : Directory, new();
        /// <summary>
        /// Stores and hands back a T in one call, so the caller can go on with the returned object
        /// rather than the one passed in.
        /// </summary>
        T StoreAndLoad<T>(T directory, DirStoreRequest sr, bool withoutCacheRefresh = false) where T : Directory, new();
        DirectoryEditFieldsWithSameValueResponseModel StoreSelected<T>(List<T> directories, DirStoreRequest sr) where T : Directory, new();
        Directory Create(short type);
        T Create<T>(short type) where T : Directory, new();
        /// <summary>
        /// Passing an int id or a string code picks the overload at compile time; a numeric code
        /// held in a string still goes to the code overload.
        /// </summary>
        Directory Load(short type, int id, bool withoutAccessCheck = false);
        Directory Load(short type, string code, bool withoutAccessCheck = false);
        /// <summary>
        /// throwExceptionIfDoesNotExist defaults to true; callers that expect a missing entry pass
        /// false.
        /// </summary>
        T Load<T>(short type, int id, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true) where T : Directory, new();
        T Load<T>(short type, string code, bool withoutAccessCheck = false, bool throwExceptionIfDoesNotExist = true) where T : Directory, new();

        Directory CreateCopy(short type, int id);
        Directory CreateCopy(short type, string code);
        T CreateCopy<T>(short type, int id) where T : Directory, new();
        T CreateCopy<T>(short type, string code) where T : Directory, new();
        string GetCaption(short type);
        void Delete(short type, int id, bool withoutValidation = false);
        void Delete(short type, string code, bool withoutValidation = false);
        bool ValidateDelete(short type, int id);
        bool ValidateDelete(short type, string code);
        IPOWindow CreatePOWindow(short type);
        /// <summary>
        /// dvpId defaults to -1 when the caller gives none.
        /// </summary>
        void ShowWindow(Directory directory, bool isPOWindow, WindowViewMode viewMode, int dvpId = -1);
        void ShowWindow(short type, string key, bool isPOWindow, WindowViewMode viewMode, int dvpId = -1);
        IPOWindow CreatePOWindow(Directory directory);
        IDirectoryDialogWindow CreateDialogWindow(short type, DialogWindowMode mode);
        IDirectoryDialogWindow CreateDialogWindow(Directory directory, DialogWindowMode mode);

        void EditCode(short type, string key, string newCode);
        void RefreshDirectoryUICaches(short type, bool ignoreDeleted = false);
        Directory LoadByBarCode(short type, string barCode);

        byte[] PrepareToExport(Directory rowObject);

        byte[] PrepareToExport(List<Directory> rowObject);

        void AddGridRow<T>(short directoryType, string key, string gridName, List<T> rows);

        /// <summary>
        /// Editing and deleting a grid row also take a ts byte array alongside the row.
        /// </summary>
        void EditGridRow<T>(short directoryType, string key, string gridName, T oldRow, T newRow, byte[] ts);

        void DeleteGridRow<T>(short directoryType, string key, string gridName, T row, byte[] ts, bool withoutUICacheRefresh = false);
        string GetNextCode(short directoryType, NextCodeOfferSource offerSource, string prefix, int maxLength);
    }
}
