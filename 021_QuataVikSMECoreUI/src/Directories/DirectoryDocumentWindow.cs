/*
 * Document-style window for one directory entry (the PO). It resolves its directory definition
 * from the window's own type and creates, reloads or stores the entry through
 * Settings.DirectoryService. Show applies the user's add and edit permissions before display.
 * InnerSave runs validation, FillDocument, BeforeStore, StoreAndLoad and AfterStore in that order.
 * When the definition has a next-code parameter, a magic click on the code editor asks the service
 * for a suggested code, alternating between two offer sources. Optional call-recording steps log
 * the show and save progress.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using System;
using System.IO;
using Directory = QuataVik.SME.Common.Models.Directories.Directory;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Directories;

public class DirectoryDocumentWindow<T> : POWindow<T>, IDirectoryDocumentWindow
    where T: Directory, new()
{
    //----------------------------------------------------------------------------------------------------------------------------
    //
    // Description
    //   Directory document window
    //   Directory details in spaces
    //
    //----------------------------------------------------------------------------------------------------------------------------

    #region Protected Fields

    protected DirectoryDefinition    _definition;

    /// <summary>
    /// Set by SetNextCode when the editor's EditText differs from its Text, meaning the user has
    /// typed a code that has not been committed.
    /// </summary>
    protected bool                   _codeIsManualChanged;
    /// <summary>
    /// Toggled after every magic click. While it is true, SetNextCode asks for a code from the
    /// parameter instead of the maximum existing code.
    /// </summary>
    protected bool                   _codeMagicClickEvenTimes;
    #endregion Protected Fields

    #region Protected Controls

    protected ButtonEditExt          _code;

    #endregion Protected Controls

    #region Public Properties

    /// <summary>
    /// Document row saved in database or not
    /// </summary>
    public override bool StoredInDb => PO.StoredInDb;
    /// <summary>
    /// Document state (for directory always processed - to avoid any errors)
    /// </summary>
    public override byte State => DocumentStateSE.Processed;
    /// <summary>
    /// Document definition
    /// </summary>
    public override DirectoryDefinition Definition
    {
        get
        {
            // The definition is looked up once and cached. The directory type comes from the
            // mapping registered for this window's runtime type. If resolution leaves the field
            // null, the lookup repeats on the next read.
            if (_definition == null)
            {
                DefinitionMappingsService.IsDirectoryDocumentWindow(GetType(), out short directoryType);
                DefinitionMappingsService.TryResolveDirectoryDefinition(directoryType, out _definition);
            }
            return _definition;
        }
    }
    #endregion Public Properties

    #region Constructors

    public DirectoryDocumentWindow() : base()
    {
        // Both constructors hide the "other" ribbon page and the ISN button.
        _ribbonPageForOther.IsVisible = false;
        _barButtonShowISN.IsVisible   = false;
    }
    public DirectoryDocumentWindow(T doc) : base(doc)
    {
        _ribbonPageForOther.IsVisible = false;
        _barButtonShowISN.IsVisible   = false;
        PO = doc;
    }

    #endregion Constructors

    #region Private Methods

    /// <summary>
    /// Get/create P.O.
    /// </summary>
    protected override void GetPO()
    {
        // Reading Definition here resolves and caches the definition before the entry of its PO
        // type is created.
        PO = Settings.DirectoryService.Create<T>(Definition.POType);
    }

    #endregion Private Methods

    #region Protected Methods

    #region Events

    public delegate void CallErrorOnSaveExceptionEventEventHandler(ASException ex);
    /// <summary>
    /// СallErrorOnSaveExceptionEvent
    /// </summary>
    public event CallErrorOnSaveExceptionEventEventHandler CallErrorOnSaveExceptionEvent;

    #endregion Events

    protected override void OnNew()
    {
        base.OnNew();
        // A new entry gets a suggested code right after the base setup.
        SetNextCode();
    }
    protected override void OnEdit()
    {
        base.OnEdit();
        
        // Opening for edit records the entry in history when WriteInHistory is set.
        if (WriteInHistory) HistoryHelpers.WriteDirectoryItemInHistory(PO);
    }
    protected override void OnNewAfterSave()
    {
        // A fresh entry replaces the saved one before the base call, so the base prepares a blank
        // entry. A new code is then suggested for it.
        PO = Settings.DirectoryService.Create<T>(Definition.POType);
        base.OnNewAfterSave();
        SetNextCode();
    }
    protected override void SetEvents()
    {
        base.SetEvents();
        // This reads the cached field, not the property, so Definition must already have been
        // resolved. The magic click is wired only when the definition has a next-code parameter.
        if (_definition.NextCodeParamId.HasValue)
        {
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;
        }
    }
    public override void Show(WindowViewMode? viewMode = null, bool disableGridValidators = false)
    {
        // With no mode given, stored entries open in Edit and unsaved ones in NewCreate.
        viewMode ??= (StoredInDb ? WindowViewMode.Edit : WindowViewMode.NewCreate);
        var permission = Settings.UserAccessService.GetDirectoryPermission(PO.POType);
        if (viewMode == WindowViewMode.NewCreate || viewMode == WindowViewMode.NewAfterSave)
        {
            // Creating without add permission throws before anything is shown. Editing without
            // edit permission is quietly downgraded to View instead.
            if (!permission.AllowAdd)
                throw new ASException(string.Format(CommonResources.DontHavePermissionToCreatePO, Definition.Caption), 20008);
        }
        if (viewMode == WindowViewMode.Edit && !permission.AllowEdit)
        {
            viewMode = WindowViewMode.View;
        }

        // Convert.ToBoolean turns a null value into false, so a missing config or setting disables
        // recording.
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps) == true)
        {
            CallsRecordingHelper.RecordCallStepInFile(PO.POName + $" ({Definition.POType}) directory window show with {viewMode} view mode start");
        }

        base.Show(viewMode, disableGridValidators);

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps) == true)
        {
            CallsRecordingHelper.RecordCallStepInFile(PO.POName + $" ({Definition.POType}) directory window show with {viewMode} view mode finished");
        }

        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectoryDefinition) == true)
        {
            // Optionally exports the window's definition and a description of its controls after
            // it is shown.
            CallsRecordingHelper.ExportDirectoryWindowDefinition(PO.POName, Caption, false, GetControlsInfoForRecord(true));
        }
    }
    protected override void ReLoad()
    {
        // Reloads by Id when one is assigned (positive), otherwise by code. The change flag is
        // then cleared.
        if (PO.Id > 0)
            PO = Settings.DirectoryService.Load<T>(PO.POType, PO.Id, false, true);
        else
            PO = Settings.DirectoryService.Load<T>(PO.POType, PO.Code, false, true);
        IsChanged = false;
    }
    protected override bool InnerSave(bool isAsDraft = false)
    {
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps) == true)
        {
            CallsRecordingHelper.RecordCallStepInFile(PO.POName + $" ({Definition.POType}) directory window save start");
        }

        DirStoreRequest sr = new ();
        try
        {
            // A failed validation throws an ASException carrying the validator's message, or the
            // generic ErrorInSave text when that message is blank. The catch below handles it, so
            // the method returns false.
            if (InnerValidate(out string errStr, isAsDraft))
            {
                // Captured before storing, because StoreAndLoad replaces PO and StoredInDb would
                // then report the saved state.
                bool _isNewDocument = !StoredInDb;

                FillDocument(sr);

                // When BeforeStore returns false, nothing is stored and the method falls through
                // to return false.
                if (BeforeStore(sr))
                {
                    if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectory) == true)
                    {
                        CallsRecordingHelper.ExportDirectoryWindow(PO.POName, this);
                    }

                    // PO is replaced by the entry the service returns after storing, so later
                    // steps see the stored values.
                    PO = Settings.DirectoryService.StoreAndLoad(PO, sr);

                    AfterStore(sr, _isNewDocument);

                    // Refreshes the data view panel identified by DVPID so it shows the saved
                    // entry.
                    UpdateDataViewPanel(DVPID);

                    if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps) == true)
                    {
                        CallsRecordingHelper.RecordCallStepInFile(PO.POName + $" ({Definition.POType}) directory window save finished");
                    }
                    return true;
                }
                if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps) == true)
                {
                    CallsRecordingHelper.RecordCallStepInFile(PO.POName + $" ({Definition.POType}) directory window save finished");
                }
            }
            else throw new ASException(string.IsNullOrWhiteSpace(errStr) ? CommonResources.ErrorInSave : errStr);
        }
        catch (ASException aex)
        {
            Settings.ErrorHandler(aex);
            
            // When the exception names a field, focus moves to that control before
            // CallErrorOnSaveExceptionEvent is raised. Other exceptions are only reported.
            if (aex.FieldName != null)
            {
                _setFocusAfterInvalidSave = ControlByName(aex.FieldName);
                ControlsHelper.SetFocus(_setFocusAfterInvalidSave);
            }
            CallErrorOnSaveExceptionEvent?.Invoke(aex);
        }
        catch (Exception e)
        {
            Settings.ErrorHandler(e);
        }
        return false;
    }
    /// <summary>
    /// Overridable hook; by default it delegates to the base fill of the store request.
    /// </summary>
    protected virtual void FillDocument(DirStoreRequest sr) => base.FillDocument(sr);
    protected virtual void AfterStore(DirStoreRequest sr, bool isNewDocument)
    {
        base.AfterStore(sr, isNewDocument);

        // Every successful store is also written to history when WriteInHistory is set.
        if (WriteInHistory) HistoryHelpers.WriteDirectoryItemInHistory(PO);
    }
    /// <summary>
    /// Overridable veto; returning false cancels the store.
    /// </summary>
    protected virtual bool BeforeStore(DirStoreRequest sr) => true;
    protected void Code_MagicClick(object sender, MagicClickEventArgs e)
    {
        SetNextCode();
        // After a new code is proposed, a stale error is cleared, and a code that fails validation
        // is blanked. The text is selected so it can be typed over.
        if (_code.IsEditorActive)
            _code.ClearError();
        if (!_code.DoValidate())
        {
            _code.EditValue = "";
        }
        _code.SelectAll();
        _codeMagicClickEvenTimes = !_codeMagicClickEvenTimes;
    }
    protected void SetNextCode()
    {
        if (!_definition.NextCodeParamId.HasValue) return;

        // A differing EditText means uncommitted typing. That trimmed text is passed on as the
        // manual code.
        _codeIsManualChanged = _code.EditText.ToString().Trim() != _code.Text.Trim();
        string manualCode = _codeIsManualChanged ? _code.EditText.ToString().Trim() : "";
        
        // Example: with nothing typed and the flag false, the source is MaxCode. With "A1" typed,
        // the source is FromParam and "A1" is sent along. The service result is bounded by the
        // editor's MaxLength.
        NextCodeOfferSource offerSource = (_codeMagicClickEvenTimes || !string.IsNullOrWhiteSpace(manualCode))
                                      ?   NextCodeOfferSource.FromParam : NextCodeOfferSource.MaxCode;
        
        _code.EditValue = Settings.DirectoryService.GetNextCode(_definition.POType, offerSource, manualCode, _code.MaxLength);
    }
    protected override void BarButtonExportXML_ItemClick(object sender, ItemClickEventArgs e)
    {
        ValidateWithNoneAndAlsoFillDocumentForPrint(true);
        // The default file name is "Export_" plus month-day_hour-minute, for example
        // Export_0315_1420.
        string fileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", "Export_" + DateTime.Now.ToString("MMdd_HHmm"), true);
        if (!string.IsNullOrWhiteSpace(fileName))
        {
            using FileStream fs = new FileStream(fileName, FileMode.Create);
            // Only the current entry, identified by its code, is exported. FileMode.Create
            // overwrites an existing file.
            fs.Write(Settings.CreateApiClient().Exchange.ExportDirectory(Definition.POType, [_code.Text]));
        }
    }
    #endregion Protected Methods

    #region Explicit Public Methods

    /// <summary>
    /// The explicit interface member forwards to the base ShowDialog.
    /// </summary>
    bool? IDirectoryDocumentWindow.ShowDialog() => base.ShowDialog();

    #endregion Explicit Public Methods
}
