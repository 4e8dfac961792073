/*
 * Editor window for one node of a tree directory, whose layout and rules come from the tree's
 * cached settings. Each constructor loads that cache row and its definition, then takes either a
 * new node from the tree service or the node passed in. ConstructUI adds code and caption fields,
 * and adds a parent picker, closed flag, spec field and extension only when the row enables them.
 * The code field can be filled from a next-number parameter and is checked against the parent
 * code. Saving validates, fills and stores the node through the tree service, then updates the
 * data view panel.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.TreeNodes;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.TreeNodes.Definition;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.MetaData.Tree;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Common.MetaData;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Windows;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Client.Data;
using System.IO;
using DocumentExtensionDefinition = QuataVik.SME.Core.UI.MetaData.DocumentExtensionDefinition;

namespace QuataVik.SME.Core.UI.TreeNode;

public  class TreeNodeWindow : POWindow<Common.Models.TreeNodes.TreeNode>
{

    #region Controls

    private ButtonEditExt _code;
    private TextEditExt _caption;
    private DropDownControl _parent;
    private CheckEditExt _isClosed;
    private TextEditExt _spec;
    #endregion

    #region Properties
     private readonly string _treeId;
    /// <summary>
    /// Decides which optional controls exist. _parent, _isClosed and _spec stay null when their
    /// setting is off, so each use is guarded by the same setting.
    /// </summary>
    private readonly TreeCacheRow _treeCacheRow;
    
    protected override double WidthValue
    {
        get { return 600; }
    }

    protected override double HeightValue
    {
        get { return 240; }
    }

    protected override double MinWidthValue
    {
        get { return 200; }
    }

    protected override double MinHeightValue
    {
        get { return 120; }
    }
    public override bool StoredInDb
    {
        get { return PO.StoredInDb; }
    }

    public override byte State
    {
        get { return DocumentStateSE.Processed; }
    }

    /// <summary>
    /// Built from the cache row in both constructors; ConstructUI looks up its fields by name.
    /// </summary>
    protected PODefinition _definition;
    public override PODefinition Definition
    {
        get { return _definition; }
    }
    #endregion

    public TreeNodeWindow(string treeId)
    {
        _treeId = treeId;
        _treeCacheRow = Settings.CoreCacheService.Tree.GetItem(treeId,false);
        PO = Settings.TreeService.Create(_treeCacheRow.Id);
        _definition = DefinitionCreation.CreateTreeNode(_treeCacheRow);        
    }
    /// <summary>
    /// Existing node: the tree id is taken from the node, which becomes the edited object.
    /// </summary>
    public TreeNodeWindow(Common.Models.TreeNodes.TreeNode treeNode)
    {
        _treeId = treeNode.TreeId;
        _treeCacheRow = Settings.CoreCacheService.Tree.GetItem(_treeId, false);
        PO = treeNode;
        _definition = DefinitionCreation.CreateTreeNode(_treeCacheRow);
    }
    
    #region Texts
    protected override void ConstructUI()
    {
        base.ConstructUI();

        _code = AddButtonEditControl((DevExpress.Xpf.LayoutControl.LayoutGroup)null, _definition.Fields["Code"], 1, System.Windows.HorizontalAlignment.Left, false);
        _code.AllowMagicButton = _treeCacheRow.NextCodeParamId != null;
        _code.MagicToolTip = string.IsNullOrWhiteSpace(_treeCacheRow.CodeCaption)
                                                        ? Common.Resources.CodeNextNumbers
                                                        : string.Format(Common.Resources.FieldNextNumbers, _treeCacheRow.CodeCaption);
        _code.Validate += new SafeEventHandler<ValidationEventArgs>(Code_Validate).Handler;
        // The caption, and the spec below, stretch across the window when the configured length is
        // over 20; for example, 50 stretches while 20 stays left-aligned.
        _caption = AddStringControl((DevExpress.Xpf.LayoutControl.LayoutGroup)null, _definition.Fields["Caption"], _treeCacheRow.CaptionLen > 20 ? System.Windows.HorizontalAlignment.Stretch : System.Windows.HorizontalAlignment.Left);
        if (_treeCacheRow.Multilevel) 
            _parent = AddTreeDropDownControl(null, _definition.Fields["Parent"], false, true);

        if (_treeCacheRow.IsClosedAvailable)
            _isClosed = AddBooleanControl((DevExpress.Xpf.LayoutControl.LayoutGroup)null, _definition.Fields["IsClosed"]);

        if (!string.IsNullOrWhiteSpace(_treeCacheRow.SpecCaption))
            _spec = AddStringControl((DevExpress.Xpf.LayoutControl.LayoutGroup)null, _definition.Fields["Spec"], _treeCacheRow.SpecLen > 20 ? System.Windows.HorizontalAlignment.Stretch : System.Windows.HorizontalAlignment.Left);

        // The tree extension is parsed with a fresh environment, and its data items and elements
        // are copied into the window's extension definition, which shares that environment.
        if (_treeCacheRow.HasExtension)
        {
            MetaData.Environment env = new MetaData.Environment();
            TreeExtensionDefinitionEx TreeExtensionDefinition = new TreeExtensionDefinitionEx(_treeCacheRow.Extension, env);
            ExtensionDefinition = new DocumentExtensionDefinition("", env)
            {
                DataItems = TreeExtensionDefinition.DataItems,
                Elements = TreeExtensionDefinition.Elements
            };
        }
        // Subscribed even when the magic button is off; in that case SetNextCode returns without
        // changes.
        _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;

        if (_treeCacheRow.Multilevel)
            _parent.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Parent_EditValueChanged).Handler;

        _registryKey = "Tree " + _treeCacheRow.Id;
    }

    /// <summary>
    /// The prefix check in Code_Validate reads the parent code, so the code is validated again
    /// whenever the parent changes.
    /// </summary>
    private void Parent_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        _code.DoValidate();
    }

    /// <summary>
    /// An active editor's error is cleared before the next number replaces the text. The code is
    /// then validated and selected so it can be typed over.
    /// </summary>
    protected void Code_MagicClick(object sender, MagicClickEventArgs e)
    {
        if (_code.IsEditorActive)
            _code.ClearError();

        SetNextCode();
        _code.DoValidate();
        _code.SelectAll();
    }

    protected virtual void SetNextCode()
    {
        if (_treeCacheRow.NextCodeParamId == null)
            return;

        _code.EditValue = Settings.ParametersService.GetGeneralValue(_treeCacheRow.NextCodeParamId.Value);
    }

    /// <summary>
    /// Applies only to multilevel, prefix-based trees with a parent chosen. A code that begins with
    /// the trimmed parent code is marked invalid as a warning: parent "10" with code "105" warns,
    /// while "205" passes. The code itself is not trimmed first.
    /// </summary>
    private void Code_Validate(object sender, ValidationEventArgs e)
    {
        if (_treeCacheRow.Multilevel && _treeCacheRow.PrefixBased && !string.IsNullOrWhiteSpace(_parent.Code) &&
            e.Value.TryParseToString(out string code) && !string.IsNullOrWhiteSpace(code) && code.StartsWith(_parent.Code.Trim()))
        {
            e.IsValid = false;
            e.ErrorType = ErrorType.Warning;
            e.ErrorContent = string.Format(Common.Resources.ErrPrefixChildParent, _treeCacheRow.Caption, code, _parent.Code.Trim());
        }
    }

    /// <summary>
    /// View mode keeps the base settings. In Edit mode the code is locked, while a new node's code
    /// stays editable. The closed flag becomes editable only once the node is stored.
    /// </summary>
    protected override void SetControlsReadonly()
    {
        base.SetControlsReadonly();
        if (_viewMode == WindowViewMode.View)
            return;

        _code.IsReadOnly = _viewMode == WindowViewMode.Edit;

        if (_treeCacheRow.IsClosedAvailable)
            _isClosed.IsReadOnly = !PO.StoredInDb;

    }
    #endregion

    #region Actions
    /// <summary>
    /// Hook for subclasses; returning false makes InnerSave return false without any error message.
    /// </summary>
    protected virtual  bool BeforeStore(POStoreRequest sr)
    {
        return true;
    }
    protected override void GetPO()
    {
        if (_treeCacheRow != null)
            PO = Settings.TreeService.Create(_treeCacheRow.Id);
    }

    protected override void OnNew()
    {
        base.OnNew();
        SetNextCode();
    }

    /// <summary>
    /// A fresh node is created before the base call. The next code is then filled in and the
    /// caption and closed flag are reset for the next entry.
    /// </summary>
    protected override void OnNewAfterSave()
    {
        PO = Settings.TreeService.Create(_treeCacheRow.Id);
        base.OnNewAfterSave();
        SetNextCode();
        _caption.Text = "";
        if (_treeCacheRow.IsClosedAvailable)
        {
            _isClosed.IsChecked = false;
        }

    }
    public override void Show(WindowViewMode? viewMode = null, bool disableGridValidators = false)
    {          
        // With no mode given, a stored node opens in Edit mode and a new one in NewCreate.
        viewMode ??= (StoredInDb ? WindowViewMode.Edit : WindowViewMode.NewCreate);
        base.Show(viewMode, disableGridValidators);

        // Convert.ToBoolean turns a missing config or value into false, so recording runs only
        // when the setting is true.
        if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDirectoryDefinition))
            CallsRecordingHelper.ExportDirectoryWindowDefinition(_treeId, Caption, false, GetControlsInfoForRecord());

    }

    protected override void  ReLoad()
    {
        // Reloads the node by tree and current code, dropping unsaved edits, and marks the window
        // unchanged.
        PO = Settings.TreeService.Load(_treeCacheRow.Id, PO.Code);
        IsChanged = false;
    }

    protected override bool InnerSave(bool isAsDraft = false)
    {
        POStoreRequest sr = new POStoreRequest();
        try
        {
            // Validation failures are thrown as ASException so they share the catch below; an
            // empty message falls back to the generic save error.
            if (!InnerValidate(out string error, isAsDraft))
                throw new ASException(string.IsNullOrWhiteSpace(error) ? Common.Resources.ErrorInSave : error);

            // Captured before Store replaces PO, because StoredInDb reads from PO.
            bool isNew = !StoredInDb;
            FillDocument(sr);
            if (!BeforeStore(sr))
                return false;
            PO = Settings.TreeService.Store(PO, sr);
            AfterStore(sr, isNew);
            UpdateDataViewPanel(DVPID);
            return true;
        }
        catch (ASException e)
        {           
            Settings.ErrorHandler(e, true);
            // When the error names a field, focus moves to that field's control, which is kept in
            // _setFocusAfterInvalidSave.
            if (e.FieldName != null)
            {
                _setFocusAfterInvalidSave = ControlByName(e.FieldName);
                ControlsHelper.SetFocus(_setFocusAfterInvalidSave);
            }
            return false;
        }
        catch (Exception e1)
        {
            Settings.ErrorHandler(e1, true);
            return false;
        }
    }
    /// <summary>
    /// If the focused grid row has the same parent as the saved node, only the row with the node's
    /// code is updated. Otherwise the panel is refreshed and the previously focused row object is
    /// made current again. With no focused row, the code is updated directly.
    /// </summary>
    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
        if (dvp != null)
        {
            bool UpdateFromDVP = true;
            object dr = dvp.FocusedRow();
            if (dr != null)
            {
                TreeNodesDataProvider.DataRow dataRow = (TreeNodesDataProvider.DataRow)dr;
                if (dataRow.Parent == ((Common.Models.TreeNodes.TreeNode)PO).Parent)
                {
                    UpdateFromDVP = false;
                    dvp.Update(((Common.Models.TreeNodes.TreeNode)PO).Code);
                }
                if (UpdateFromDVP)
                {
                    dvp.Refresh();
                    dvp.Grid.CurrentItem = dataRow;
                }
            }
            else
            {
                dvp.Update(((Common.Models.TreeNodes.TreeNode)PO).Code);
            }
        }
    }




    protected override void BarButtonExportXML_ItemClick(object sender, ItemClickEventArgs e)
    {
        ValidateWithNoneAndAlsoFillDocumentForPrint(true);

        // The default name holds month, day, hours and minutes. An empty or whitespace name from
        // the dialog means nothing is written.
        string fileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", "Export_" + DateTime.Now.ToString("MMdd_HHmm"));

        if (!string.IsNullOrWhiteSpace(fileName))
        {
            using FileStream file = new FileStream(fileName, FileMode.Create);
            // FileMode.Create overwrites an existing file; only the node with the current code
            // text is exported.
            file.Write(Settings.CreateApiClient().Exchange.ExportTreeNode(_treeId, [_code.Text]));
        }
    }
    #endregion
}
