/*
 * A generic WPF document window that shows and edits one persistable object of type T, described
 * by its PODefinition. Show or ShowDialog picks the view mode, builds the ribbon and layout
 * through ConstructUI, and may add a user-defined-fields group and extension UI. It then restores
 * saved settings, runs the OnViewUpper, OnEditUpper or OnNewUpper hook, wires grid validators and
 * events, and displays the window. Each ControlDescriptor pairs a control with a property path on
 * PO. LoadDataToControls copies values from PO into the controls by reflection, and FillDocument
 * copies them back. ConstructUI must run before any member that touches TabControls, Controls or
 * the extension manager, because it creates them.
 */
using QuataVik.Cloud.Client;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Printing;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Security;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.TextFormatting;
using System.Xml.Serialization;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.PersistableObject;

public partial class POWindow<T> : ThemedWindow, IPOWindow, IScanable, IMagneticCardReadable, IPOWindowInfo, INotifyPropertyChanged
where T : Common.Models.PersistableObject, new()
{
    protected const string _tabNamePrefix = "Tab_";
    /// <summary>
    /// Set by Show and ShowDialog. A null argument becomes View for an object loaded from the
    /// database and NewCreate otherwise. GetTitle and SetControlsReadonly read it.
    /// </summary>
    protected Enums.WindowViewMode _viewMode;

    /// <summary>
    /// Replaced on every ConstructUI call. LoadDataToControls and FillDocument dereference it, so
    /// they must not run before the UI is built.
    /// </summary>
    private MetaData.ExtensionsManager _extensionManager;

    private MetaData.DocumentExtensionDefinition _extensionDefinition;

    protected Control _setFocusOnActivation;

    protected Control _setFocusAfterInvalidSave;

    /// <summary>
    /// True exactly when the window was opened in View mode. For an unsaved object, GetTitle omits
    /// the "new" caption suffix while it is set.
    /// </summary>
    protected bool _isReadOnly;

    /// <summary>
    /// Set before ConstructUI runs, because ConstructUI reads it to hide Save and New in dialogs.
    /// </summary>
    protected bool _isDialog;

    // True until the window is first activated (DocumentWindow_Activated); layout settings are
    // read and saved under "Document Windows\<_registryKey>".
    private bool _firstActivation = true;

    /// <summary>
    /// Empty until ConstructUI assigns it the PO's POName.
    /// </summary>
    protected string _registryKey = "";

    // The ribbon state read from and stored in the window's settings.
    private bool _ribbonIsMinimized = true;

    private bool _ribbonToolbarShowAbove = true;

    /// <summary>
    /// Created only when the definition is extendable, by Show or GetTabs; otherwise it stays null.
    /// </summary>
    private Button _createUserDefinedFields;



    protected BindingList<TemplatesCacheRow> _printTemplates;

    protected byte[] _printTemplatesTS;
    protected TemplatesCacheRow _printTemplate;
    protected bool _forceClose;

    /// <summary>
    /// True only while base.Show or base.ShowDialog is running. It is reset in a finally block, so
    /// an exception during showing cannot leave it set.
    /// </summary>
    private bool _restoringSettings;

    private List<Button> _addedButtons;
    private List<Controls.DocumentGridControl> _addedGridsWithSupportDialogMode = new List<Controls.DocumentGridControl>();

    #region Контролы

    private DXTabControl _generalTabControl;

    /// <summary>
    /// Менеджер бар-кнопок в документе. Можно обращаться, чтобы добавить свою кнопку в любом месте документа.
    /// </summary>
    protected BarManager _barManager;

    private readonly BarButtonItem _barButtonSave;

    private readonly BarButtonItem _barButtonSaveAndClose;

    private readonly BarButtonItem _barButtonSaveAndNew;

    private readonly BarButtonItem _barButtonClose;

    private readonly BarButtonItem _barButtonPrint;

    private readonly BarButtonItem _barButtonPrintPreview;

    private readonly BarButtonItem _barButtonWord;

    private readonly BarSubItem _barSubItemExport;

    private readonly BarButtonItem _barButtonExcel;

    private readonly BarButtonItem _barButtonPdf;

    private readonly BarButtonItem _barButtonDraft;

    private readonly BarButtonItem _barButtonReload;

    private readonly BarSubItem _barItemAttachments;

    private readonly RibbonPage _ribbonAttachmentPage;

    private readonly RibbonPageGroup _ribbonAttachmentPageGroup;

    private readonly BarButtonItem _barButtonAttachmentFiles;

    private readonly BarButtonItem _barButtonAttachmentLinks;

    private readonly BarButtonItem _barButtonAttachmentDocs;

    private readonly BarButtonItem _barButtonHelp;

    private readonly BarCheckItem _barCheckDialogMode;

    private readonly BarCheckItem _barCheckGridRowMode;

    private readonly BarEditItem _barEditCurrentTemplate;

    private readonly RibbonPage _ribbonPageHome;

    private readonly RibbonPageGroup _ribbonPageSave;

    private readonly RibbonPageGroup _ribbonPagePrint;

    private readonly RibbonPageGroup _ribbonPageExport;

    private readonly RibbonPageGroup _ribbonPagePrintTemplate;

    private readonly RibbonPageGroup _ribbonPageGridSettings;

    protected readonly RibbonPageGroup _ribbonPageForOther;

    private readonly BarButtonItem _barButtonExportXML;

    protected readonly BarButtonItem _barButtonShowISN;

    private readonly LayoutControl _layoutControl;

    private readonly ComboBoxEditSettings _currentTemplateComboEdit;

    private readonly PropertyChangeNotifier _isChangedNotifier;



    protected RibbonStatusBarControl _ribbonStatusBar;

    protected RibbonPage _ribbonPageOther;

    /// <summary>
    /// Группа содержит кнопки обмена с другими закладками (AB, ЦФТ банк 24), электронным хранилищем (Dropbox).
    /// </summary>
    protected RibbonPageGroup _ribbonPageGroupActions;

    /// <summary>
    /// Группа содержит кнопки отчетов на закладке грида детализации.
    /// </summary>
    protected RibbonPageGroup _ribbonPageGroupReports;

    #endregion

    #region Метаданные

    #region 

    /// <summary>
    /// Документ получен из БД?
    /// </summary>
    public virtual bool StoredInDb { get; set; }

    /// <summary>
    /// Состояние документа (BDMAgtRvwStatus)
    /// </summary>
    public virtual byte State { get; set; }

    /// <summary>
    /// When set, ConstructUI skips printing setup, and View mode also disables the ribbon pages,
    /// status bar and quick access toolbar.
    /// </summary>
    public bool IsOfflineDoc { get; set; }

    /// <summary>
    /// Определения части объекта согласно его метаданным.
    /// </summary>
    public virtual PODefinition Definition { get; }

    #endregion
    /// <summary>
    /// Персистируемый объект, см. https://ru.wikipedia.org/wiki/Persistent_Object.
    /// </summary>
    public T PO { get; set; }

    protected virtual string Caption
    {
        get
        {
            // Used as the middle part of every window title built by GetTitle.
            return Definition.FullCaption;
        }
    }
    #endregion

    #region Табы

    /// <summary>
    /// Табы расположенные на форме документа.
    /// </summary>
    protected List<DXTabItem> TabControls { get; set; }

    /// <summary>
    /// Контролы расположенные на форме документа.
    /// </summary>
    protected List<ControlDescriptor> Controls { get; set; }

    #endregion

    #region Параметры формы

    /// <summary>
    /// Ширина формы.
    /// </summary>
    protected virtual double WidthValue
    {
        // Default size handed to RestoreSettings by Show and ShowDialog; subclasses override these
        // to size their own form.
        get { return 700; }
    }

    /// <summary>
    /// Высота формы.
    /// </summary>
    protected virtual double HeightValue
    {
        get { return 350; }
    }

    /// <summary>
    /// Минимальная ширина формы.
    /// </summary>
    protected virtual double MinWidthValue
    {
        // The minimum sizes are passed through SizeCalculator.Width and Height before being
        // assigned to MinWidth and MinHeight in ConstructUI.
        get { return 300; }
    }

    /// <summary>
    /// Минимальная высота формы.
    /// </summary>
    protected virtual double MinHeightValue
    {
        get { return 200; }
    }

    #endregion

    /// <summary>
    /// Записывать ли открытие и закрытие документа в журнал истории.
    /// </summary>
    protected virtual bool WriteInHistory { get; }

    public event PreviewKeyDownControlKeyGEventHandler PreviewKeyDownControlKeyG;
    /// <summary>
    /// ConstructUI applies the minimized state and quick access toolbar position to this ribbon.
    /// </summary>
    protected RibbonControl Ribbon { get; private set; }

    protected BarStaticItem StatusBarCurrentRow { get; private set; }

    protected BarStaticItem StatusBarDocumentState { get; private set; }

    /// <summary>
    /// идентификатор новой карточки сделанной в WEB
    /// </summary>
    public int DVPID { get; set; }

    /// <summary>
    /// Флаг отвечает за то загружаются ли данные в контролы. Нужен для того чтобы не вызывать StatusChanged во время подстановки данных
    /// </summary>
    public bool IsLoadingDataToControls { get; set; }

    #region

    /// <summary>
    /// Raised for IsChanged and GridMode.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// PropertyChanged fires before the dependency property is written, so a handler that reads
    /// IsChanged inside that event still sees the previous value.
    /// </summary>
    public bool IsChanged
    {
        get { return (bool)GetValue(IsChangedProperty); }
        set
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChanged"));
            SetValue(IsChangedProperty, value);
        }
    }

    /// <summary>
    /// The value is written, and GridModeChanged called, only when it differs from the current one
    /// or before the first activation. That way the initial mode is applied once even when it
    /// equals the default. PropertyChanged is raised either way.
    /// </summary>
    private bool GridMode
    {
        get { return (bool)GetValue(IsGridModeProperty); }
        set
        {
            if (value != (bool)GetValue(IsGridModeProperty) || _firstActivation)
            {
                SetValue(IsGridModeProperty, value);
                GridModeChanged(GridMode);
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("GridMode"));
        }
    }

    #endregion
    /// <summary>
    /// Builds "&lt;database&gt; - &lt;caption&gt;&lt;suffix&gt;". A stored object gets the view
    /// suffix in View mode and the edit suffix in any other mode. An unsaved object gets the new
    /// suffix unless it is read-only. With no PO, the title is an empty string.
    /// </summary>
    public string GetTitle
    {
        get
        {
            if (PO == null)
                return "";

            return StoredInDb
                       ? $"{Settings.LoginService.Database} - {Caption}{(_viewMode == Enums.WindowViewMode.View ? CommonResources.CaptionView : CommonResources.CaptionEdit)}"
                       : $"{Settings.LoginService.Database} - {Caption}{(_isReadOnly ? "" : CommonResources.CaptionNew)}";
        }
    }

    /// <summary>
    /// Appends an asterisk while there are unsaved changes, so the title reads like
    /// "&lt;database&gt; - &lt;caption&gt;&lt;suffix&gt;*".
    /// </summary>
    private void IsChangedChanged(object sender, EventArgs e)
    {
        Title = GetTitle + (IsChanged ? "*" : "");
    }

    /// <summary>
    /// Установка необходимых параметров, запуск окна в обычном режиме.
    /// </summary>
    /// <param name="viewMode">Режим просмотра.</param>
    /// <param name="disableGridValidators">Отключить проверку легаси валидаторов таблиц.</param>
    public virtual void Show(Enums.WindowViewMode? viewMode = null, bool disableGridValidators = false)
    {

        _viewMode = viewMode ?? (StoredInDb ? Enums.WindowViewMode.View : Enums.WindowViewMode.NewCreate);
        _isReadOnly = _viewMode == Enums.WindowViewMode.View;
        _isDialog = false;
        // The UI must be built first, because the steps below add tabs, buttons and validators to
        // the lists and ribbon that ConstructUI creates.
        ConstructUI();

        // When offline, no caches are refreshed and no extension definition is loaded here.
        if (!Settings.IsOffline)
        {
            if (Settings.ParametersService.KeepUICacheUpToDate())
            {
                Settings.CacheFunctionsService.RefreshCaches();
            }

            if (PO.POName is not null)
            {
                ExtensionDefinition = Settings.ServiceProvider.GetRequiredService<IDocumentExtensionDefinitionService>()
                                              .Load(Definition.POTypeDef, Definition.POType);
            }
        }

        if (Definition.IsExtendable != POExtendableType.None)
        {
            //Для создания пользовательских полей, необходимо добавить две группы на первую вкладку
            DXTabControl tabControl = TabControls.Count > 0 ? (DXTabControl)TabControls[0].Parent : AddTabControl(null);
            // When there is no tab yet, AddTabControl(null) supplies the tab control. The default
            // group gets a horizontal layout group holding the button that opens user-defined
            // field creation.
            var tabbedPageGroup = AddTabbedGroup(tabControl, Common.Constants.Extensions.DefaultTabCaption, Common.Constants.Extensions.DefaultTabName, "", SmartEnums.FeatureStatusTypeSE.New);
            var layoutGroup = AddLayoutGroup(tabbedPageGroup, LayoutGroupView.Group, Orientation.Horizontal, "");
            _createUserDefinedFields = AddButton(layoutGroup, "layout_add16.svg", CommonResources.CreateUserDefinedFields, "", "",
                    false, System.Windows.HorizontalAlignment.Left, "", true, CommonResources.UDFieldsCreationExplantation);
            _createUserDefinedFields.Click += CreateUserDefinedFields_Click;
        }

        // The extension's plain UI is always built. Its tabbed part is attached to the first tab's
        // parent tab control, and only when at least one tab exists.
        if (ExtensionDefinition is not null)
        {
            ConstructExtensionUI(ExtensionDefinition);
            if (TabControls.Count > 0)
            {
                ConstructExtensionTabbedUI(ExtensionDefinition, (DXTabControl)TabControls[0].Parent);
            }
        }

        // Settings are restored after the UI exists and before the mode hooks run.
        RestoreSettings(WidthValue, HeightValue);
        // A report or action group is moved to the Other page only when it holds at least one item
        // link. ShowDialog moves any group that is not null.
        if (_ribbonPageGroupReports != null && _ribbonPageGroupReports.ItemLinks.Count > 0)
        {
            AddNewItemOnRibbonPageOther(_ribbonPageGroupReports);
        }
        if (_ribbonPageGroupActions != null && _ribbonPageGroupActions.ItemLinks.Count > 0)
        {
            AddNewItemOnRibbonPageOther(_ribbonPageGroupActions);
        }
        // View mode always runs OnViewUpper. Otherwise a stored object runs OnEditUpper and an
        // unsaved one runs OnNewUpper; for example, a new object shown with NewCreate ends up in
        // OnNewUpper.
        if (StoredInDb)
        {
            if (_viewMode == Enums.WindowViewMode.View)
            {
                OnViewUpper();
            }
            else
            {
                OnEditUpper();
            }
        }
        else
        {
            if (_viewMode == Enums.WindowViewMode.View)
            {
                OnViewUpper();
            }
            else
            {
                OnNewUpper();
            }
        }

        // By default the standard grid validators are attached. When they are disabled, they are
        // removed instead, and each document grid recalculates its validation-error state with the
        // second argument set to true.
        if (!disableGridValidators)
        {
            PropertyValidator.AddDocumentGridStandardValidators(Definition, this);
        }
        else
        {
            PropertyValidator.RemoveDocumentGridValidators(Definition, this);
        
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Control is Controls.DocumentGridControl grid)
                {
                    grid.CalculateHasValidationError(out _, true);
                }
            }
        }

        // Grid buttons are configured and events wired only after the mode hooks have set the
        // final control state.
        RefreshRequiredGrids();
        SetEvents();
        _restoringSettings = true;
        try
        {
            base.Show();
        }
        finally
        {
            _restoringSettings = false;
        }
    }

    /// <summary>
    /// Returns a map from tab name to header text. If the window is not built yet, the UI is built
    /// here, with the user-defined-fields info message and button placed straight in the default
    /// group. Two tabs with the same name make Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, string> GetTabs()
    {
        if (TabControls == null)
        {
            //если закладки запрошены до построения окна, строим UI, чтобы не возникло исключения
            ConstructUI();

            if (Definition.IsExtendable != POExtendableType.None)
            {
                //Для создания пользовательских полей, необходимо добавить группу на первую вкладку
                DXTabControl tabControl = TabControls.Count > 0 ? (DXTabControl)TabControls[0].Parent : AddTabControl(null);
                var tabbedPageGroup = AddTabbedGroup(tabControl, Common.Constants.Extensions.DefaultTabCaption, Common.Constants.Extensions.DefaultTabName, "", null);
                AddInfoMessageControl(tabbedPageGroup, CommonResources.UDFieldsCreationExplantation, "information_32.svg", System.Windows.HorizontalAlignment.Left,
                    VerticalAlignment.Top, "");
                _createUserDefinedFields = AddButton(tabbedPageGroup, "layout_add16.svg", CommonResources.CreateUserDefinedFields, "", "",
                    false, System.Windows.HorizontalAlignment.Left);
                _createUserDefinedFields.Click += CreateUserDefinedFields_Click;
            }
        }

        Dictionary<string, string> result = new Dictionary<string, string>();
        foreach (DXTabItem tabControl in TabControls)
        {
            result.Add(tabControl.Name, tabControl.Header.ToString());
        }
        return result;
    }

    /// <summary>
    /// Установка необходимых параметров, запуск окна в режиме диалога.
    /// </summary>
    /// <param name="viewMode">Режим просмотра.</param>
    public bool? ShowDialog(Enums.WindowViewMode? viewMode = null)
    {

        // Follows the same order as Show, with these differences. It skips the cache refresh and
        // extension loading. It always attaches the standard grid validators. It hides Save and
        // New, and it returns the dialog result of base.ShowDialog.
        _viewMode = viewMode ?? (StoredInDb ? Enums.WindowViewMode.View : Enums.WindowViewMode.NewCreate);
        _isReadOnly = _viewMode == Enums.WindowViewMode.View;
        _isDialog = true;
        ConstructUI();
        RestoreSettings(WidthValue, HeightValue);

        if (_ribbonPageGroupReports != null)
        {
            AddNewItemOnRibbonPageOther(_ribbonPageGroupReports);
        }
        if (_ribbonPageGroupActions != null)
        {
            AddNewItemOnRibbonPageOther(_ribbonPageGroupActions);
        }
        if (StoredInDb)
        {
            if (_viewMode == Enums.WindowViewMode.View)
            {
                OnViewUpper();
            }
            else
            {
                OnEditUpper();
            }
        }
        else
        {
            if (_viewMode == Enums.WindowViewMode.View)
            {
                OnViewUpper();
            }
            else
            {
                OnNewUpper();
            }
        }

        PropertyValidator.AddDocumentGridStandardValidators(Definition, this);
        RefreshRequiredGrids();

        SetEvents();
        _restoringSettings = true;
        try
        {
            return base.ShowDialog();
        }
        finally
        {
            _restoringSettings = false;
        }
    }

    /// <summary>
    /// Calls ConfigureButtons on every DocumentGridControl among the registered controls;
    /// descriptors holding other control types are skipped.
    /// </summary>
    protected virtual void RefreshRequiredGrids()
    {
        for (int i = 0; i < Controls.Count; i++)
        {
            if (Controls[i].Control is Controls.DocumentGridControl grid)
            {
                grid.ConfigureButtons();
            }
        }
    }

    /// <summary>
    /// Общие настройки формы и UI, вызывается в начале создания любого окна из POForms.
    /// </summary>
    protected virtual void ConstructUI()
    {
        // Each call starts with fresh lists, so tabs and descriptors registered by an earlier
        // call, for example one made from GetTabs, are dropped.
        TabControls = new List<DXTabItem>();
        Controls = new List<ControlDescriptor>();
        _extensionManager = new MetaData.ExtensionsManager();

        _ribbonPageHome.Caption = CommonResources.Home;
        _ribbonPageSave.Caption = CommonResources.Save;
        _ribbonPageExport.Caption = "";
        _ribbonPageGridSettings.Caption = CommonResources.DocumentGridMode;

        _barButtonSave.Content = CommonResources.Save;
        _barButtonSaveAndClose.Content = CommonResources.SaveAndClose;
        _barButtonDraft.Content = CommonResources.Draft;
        _barButtonHelp.Content = CommonResources.Help;
        _barButtonReload.Content = CommonResources.Reload;

        // The attachments caption format is filled with "..." as its argument.
        _ribbonAttachmentPage.Caption = string.Format(CommonResources.Attachments, "...");
        _ribbonAttachmentPageGroup.Caption = string.Format(CommonResources.Attachments, "...");
        _barButtonAttachmentFiles.Content = CommonResources.Files;
        _barButtonAttachmentLinks.Content = CommonResources.Links;
        _barButtonAttachmentDocs.Content = CommonResources.Documents;

        // The tooltip advertises the Ctrl+Enter shortcut for Save and Close.
        SuperTip toolTip = new SuperTip();
        SuperTipHeaderItem toolTipHeader = new SuperTipHeaderItem { Content = $"{CommonResources.SaveAndClose} (Ctrl+Enter)" };
        toolTip.Items.Add(toolTipHeader);
        _barButtonSaveAndClose.SuperTip = toolTip;

        _barButtonSaveAndNew.Content = CommonResources.SaveAndNew;
        _barButtonClose.Content = CommonResources.Close;
        _barCheckDialogMode.Content = CommonResources.DocumentGridModeDialog;
        _barCheckGridRowMode.Content = CommonResources.DocumentGridModeRow;
        _barButtonExportXML.Content = CommonResources.ExportToXML;
        _barButtonShowISN.Content = CommonResources.ISN;

        // Print and template setup happens only for documents that are not offline.
        if (!IsOfflineDoc)
        {
            SetupPrinting();
        }


        // Without grid mode switching, both check items and their ribbon group are hidden; with
        // it, the check items are limited to two states.
        if (!AllowChangeGridMode())
        {
            _barCheckDialogMode.IsVisible = false;
            _barCheckGridRowMode.IsVisible = false;
            _ribbonPageGridSettings.IsVisible = false;
        }
        else
        {
            _barCheckDialogMode.IsThreeState = false;
            _barCheckGridRowMode.IsThreeState = false;
        }
        if (_isDialog)
        {
            _barButtonSaveAndNew.IsVisible = false;
        }
        else
        {
            _barButtonSaveAndNew.IsVisible = AllowNewAfterSave();
        }

        _barButtonDraft.IsVisible = AllowDraft();
        // Each attachment button follows one AttachType flag. The group, page and sub-item are
        // shown when any of the three is visible. For example, File|Link shows Files and Links,
        // hides Documents and shows the page.
        _barButtonAttachmentFiles.IsVisible = Definition.AttachmentsTypes.HasFlag(AttachType.File);
        _barButtonAttachmentLinks.IsVisible = Definition.AttachmentsTypes.HasFlag(AttachType.Link);
        _barButtonAttachmentDocs.IsVisible = Definition.AttachmentsTypes.HasFlag(AttachType.Doc);

        _ribbonAttachmentPageGroup.IsVisible = _barButtonAttachmentFiles.IsVisible || _barButtonAttachmentLinks.IsVisible || _barButtonAttachmentDocs.IsVisible;
        _ribbonAttachmentPage.IsVisible = _ribbonAttachmentPageGroup.IsVisible;
        _barItemAttachments.IsVisible = _ribbonAttachmentPageGroup.IsVisible;

        AddItemsToRibbon();

        SetReportBarButtonsProperties();

        // These fields default to a minimized ribbon with the quick access toolbar shown above it.
        Ribbon.IsMinimized = _ribbonIsMinimized;
        Ribbon.ToolbarShowMode = _ribbonToolbarShowAbove ? RibbonQuickAccessToolbarShowMode.ShowAbove : RibbonQuickAccessToolbarShowMode.ShowBelow;

        MinWidth = SizeCalculator.Width(MinWidthValue);
        MinHeight = SizeCalculator.Height(MinHeightValue);

        // Requires PO to be set before ConstructUI, since its POName becomes the settings key.
        _registryKey = PO.POName;

        Icon = Settings.HostingEnvironment.Icon;
    }

    /// <summary>
    /// сделать контролы для редактирования, для просмотра в зависимости от режима просмотра и режима работы с документом
    /// </summary>
    protected virtual void SetControlsReadonly()
    {
        // View mode makes all controls and the extension UI read-only. An offline document in View
        // mode also loses its ribbon pages, actions group, status bar and quick access toolbar.
        // NewAfterSave makes the controls editable again. NewCreate and Edit leave the controls as
        // they are.
        if (_viewMode == Enums.WindowViewMode.View)
        {
            SetControlsReadonly(true);
            if (IsOfflineDoc)
            {
                _ribbonPageHome.IsEnabled = false;
                _ribbonPageOther.IsEnabled = false;
                _ribbonAttachmentPage.IsEnabled = false;
                _ribbonPageGroupActions.IsEnabled = false;
                _ribbonStatusBar.IsEnabled = false;
                Ribbon.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Hide;
            }

            SetExtensionUIReadOnly(true);
        }
        if (_viewMode == Enums.WindowViewMode.NewAfterSave)
        {
            SetControlsReadonly(false);
        }
    }

    /// <summary>
    /// Проставляет контролам для просмотра свойство <see cref="ButtonEdit.IsReadOnly"/> (true и false)
    /// </summary>
    /// <param name="value">true - доступны только для просмотра, в false - доступны для редактирования</param>
    protected void SetControlsReadonly(bool value)
    {
        foreach (var controlDescriptor in Controls)
        {
            SetControlReadonly(controlDescriptor.Control, value);
        }
    }

    /// <summary>
    /// The first matching type case sets IsReadOnly. Control types not listed are left unchanged;
    /// overrides can handle more.
    /// </summary>
    protected virtual void SetControlReadonly(Control control, bool value)
    {
        switch (control)
        {
            case TextEditExt textEdit:
                textEdit.IsReadOnly = value;
                break;

            case ButtonEditExt buttonEdit:
                buttonEdit.IsReadOnly = value;
                break;

            case DropDownControl dropDown:
                dropDown.IsReadOnly = value;
                break;

            case DateEditControl dateEdit:
                dateEdit.IsReadOnly = value;
                break;

            case TimeEditControl timeEdit:
                timeEdit.IsReadOnly = value;
                break;

            case PopupCalcEditExt calcEdit:
                calcEdit.IsReadOnly = value;
                break;

            case CheckEditExt checkEdit:
                checkEdit.IsReadOnly = value;
                break;

            case MultiSelectDropDownControl msd:
                msd.IsReadOnly = value;
                break;

            case DropDownCommentControl dropDownComment:
                dropDownComment.IsReadOnly = value;
                break;

            case ComboBoxEditExt combo:
                combo.IsReadOnly = value;
                break;

            case ExchangeRateControl exchangeRate:
                exchangeRate.IsReadOnly = value;
                break;

            case MemoEditControl memoEdit:
                memoEdit.IsReadOnly = value;
                break;

            case Controls.DocumentGridControl gridControl:
                gridControl.IsReadOnly = value;
                break;
        }
    }

    #region Заполнение документа и таблиц

    /// <summary>
    /// The flag is cleared in a finally block, so a failure during loading cannot leave status
    /// recalculation suppressed.
    /// </summary>
    private void LoadDataToControlsWithStatusChange()
    {
        try
        {
            //Включаем флаг о загрузке даннных в контролы, чтобы не происходили пересчеты на Checked/Unchecked во время обновления свойств
            IsLoadingDataToControls = true;
            LoadDataToControls();
        }
        finally
        {
            IsLoadingDataToControls = false;
        }
    }

    /// <summary>
    /// Only descriptors with a non-blank DataItemName that is also a field of the definition are
    /// loaded. The value is read from PO through GetPropertyValue. Extension controls are filled
    /// afterwards from Extension.
    /// </summary>
    protected virtual void LoadDataToControls()
    {
        foreach (ControlDescriptor control in Controls)
        {
            if (!string.IsNullOrWhiteSpace(control.DataItemName)
                && Definition.Fields.ContainsKey(control.DataItemName))
            {
                SetControlValue(control.Control, GetPropertyValue(PO, control.DataItemName));
            }
        }
        _extensionManager.LoadDataToExtensionControls(Extension);
    }

    protected virtual void SetControlValue(Control control, object value)
    {
        ControlsHelper.SetControlValue(control, value);
    }

    protected virtual object GetControlValue(Control control)
    {
        return ControlsHelper.GetControlValue(control);
    }

    /// <summary>
    /// The reverse of LoadDataToControls: the same descriptor filter applies, control values are
    /// written into PO, and then the extension controls are copied back into Extension.
    /// </summary>
    protected virtual void FillDocument(POStoreRequest sr)
    {
        foreach (ControlDescriptor control in Controls)
        {
            if (!string.IsNullOrWhiteSpace(control.DataItemName)
                && Definition.Fields.ContainsKey(control.DataItemName))
            {
                SetPropertyValue(PO, control, GetControlValue(control.Control));
            }
        }
        _extensionManager.FillExtension(Extension);
    }

    /// <summary>
    /// Supports one level of nesting. "Address.City" reads PO.Address and then its City property,
    /// and only the first two segments of a dotted name are used. A name starting with a dot counts
    /// as a plain name because IndexOf must be greater than zero. A missing property or a null
    /// sub-object throws NullReferenceException.
    /// </summary>
    public static object GetPropertyValue(object src, string propName)
    {
        if (propName.IndexOf('.') > 0)
        {
            string[] parts = propName.Split('.');
            object subObj = src.GetType().GetProperty(parts[0]).GetValue(src, null);
            return subObj.GetType().GetProperty(parts[1]).GetValue(subObj, null);
        }

        return src.GetType().GetProperty(propName).GetValue(src, null);
    }
    #endregion
}
