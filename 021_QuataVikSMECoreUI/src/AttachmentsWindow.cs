/*
 * Shows and edits the file or link attachments of one document in a modal ribbon window backed by
 * IAttachmentsService. The constructor builds the bar items, the ribbon and a grid whose columns
 * depend on the attachment type. ShowDialog then resolves the service, localizes and wires the
 * commands, restores the stored layout from the registry, loads rows into a BindingList bound to
 * the grid and registers class-wide change handlers. Edits, added rows and deletions set the
 * IsChanged dependency property, which drives the asterisk in the title and the prompt on closing.
 * Saving checks the document's modify date against the one read at load, sends all rows, uploads
 * new file content and reloads.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Attachments;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Application = System.Windows.Application;
using CommonResources = QuataVik.SME.Common.Resources;
using Control = System.Windows.Controls.Control;
using Cursors = System.Windows.Input.Cursors;
using DataObject = System.Windows.DataObject;
using DragDrop = System.Windows.DragDrop;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Keyboard = System.Windows.Input.Keyboard;
using Label = System.Windows.Controls.Label;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using Orientation = System.Windows.Controls.Orientation;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
using TextBox = System.Windows.Controls.TextBox;
using Window = System.Windows.Window;

namespace QuataVik.SME.Core.UI;

/// <summary>
/// Read-only mode hides and disables the editing commands but still allows viewing and exporting. A
/// document type other than File or Link gets only the shared columns and loads no rows.
/// </summary>
public class AttachmentsWindow : ThemedWindow, INotifyPropertyChanged
{
    /// <summary>
    /// Modify date read from the service at load and after each save. InnerSave refuses to save
    /// when the stored date no longer matches, so edits made elsewhere in the meantime are not
    /// overwritten.
    /// </summary>
    private DateTime _lastModifyDate;
    /// <summary>
    /// Inserted into the "changed while edited" error message raised by InnerSave.
    /// </summary>
    protected internal string Caption = "";
    public Guid DocISN { get; }
    private readonly bool _isReadOnly;
    /// <summary>
    /// Stays true until the window is first activated. The change handlers ignore events while it
    /// is set, so filling the grid during load does not mark the window as changed.
    /// </summary>
    private bool _firstActivation = true;
    /// <summary>
    /// Set by ShowDialog, after which closing goes through DialogResult instead of Close.
    /// </summary>
    private bool _isDialog;
    /// <summary>
    /// Set once a save-and-close has succeeded, so the Closing handler skips its unsaved-changes
    /// prompt.
    /// </summary>
    private bool _forceClose;
    /// <summary>
    /// True while RestoreSettings applies values, so Ribbon_SizeChanged does not write them
    /// straight back to the registry.
    /// </summary>
    private bool _restoringSettings = false;
    private readonly BarManager _barManager;
    private readonly BarButtonItem _barButtonSave, _barButtonSaveAndClose, _barButtonAdd, _barButtonDelete, _barButtonClose;
    private readonly BarButtonItem _barButtonView, _barButtonFileSaveAs, _barButtonFileSaveAsAll, _barButtonHelp;
    private readonly RibbonControl _ribbon;
    private readonly RibbonPage _ribbonPageHome;
    private readonly RibbonPageGroup _ribbonPageOperations;
    private readonly PropertyChangeNotifier _isChangedNotifier;
    /// <summary>
    /// Resolved in ShowDialog; LoadData and every save or export call need it, so none of them can
    /// run before that.
    /// </summary>
    private IAttachmentsService _attachmentsService;
    private readonly AttachType _attachType;
    private readonly GridControl _grid;
    private readonly TableView _tableView;
    /// <summary>
    /// Row lists bound to the grid. LoadData fills only the one matching the attachment type; the
    /// other stays unassigned.
    /// </summary>
    private BindingList<FileRow> _filesList;
    private BindingList<LinkRow> _linksList;
    /// <summary>
    /// Last known toolbar placement and minimized state of the ribbon. Ribbon_SizeChanged compares
    /// the live ribbon against them to detect a user change worth storing.
    /// </summary>
    private bool _ribbonToolbarShowAbove = true;
    private bool _ribbonIsMinimized = true;
    /// <summary>
    /// Suffix placed after the attachment type to form this window's registry subkey. When it is
    /// blank, the layout is neither restored nor stored.
    /// </summary>
    internal string RegistryKey = "";

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Backing property for IsChanged; the notifier created in the constructor watches it to
    /// refresh the title.
    /// </summary>
    public static readonly DependencyProperty IsChangedProperty = DependencyProperty.Register("IsChanged", typeof(bool), typeof(AttachmentsWindow));

    public bool IsChanged
    {
        get => (bool)GetValue(IsChangedProperty);
        // PropertyChanged is raised before the value is stored, so a listener that reads IsChanged
        // inside its handler still sees the previous value.
        set
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChanged"));
            SetValue(IsChangedProperty, value);
        }
    }

    /// <summary>
    /// Builds the caption from the database name and the localized attachment kind. An empty
    /// document id yields an empty title.
    /// </summary>
    public string GetTitle
    {
        get
        {
            if (DocISN == Guid.Empty)
            {
                return "";
            }

            string docType;

            if (_attachType == AttachType.File)
            {
                docType = CommonResources.Files;
            }
            else if (_attachType == AttachType.Link)
            {
                docType = CommonResources.Links;
            }
            else
            {
                docType = CommonResources.Documents;
            }

            // Lowers only the first letter so the word fits inside the sentence; for example
            // "Files" becomes "files" and the rest is kept as is.
            docType = docType[..1].ToLower() + docType[1..];

            return $"{Settings.LoginService.Database} - {string.Format(CommonResources.Attachments, docType)}";
        }
    }

    /// <summary>
    /// Builds the whole visual tree but wires no command handlers and loads no data. Those steps
    /// happen in ShowDialog, so a window that is only constructed shows English placeholder
    /// captions and buttons that do nothing.
    /// </summary>
    public AttachmentsWindow(Guid docISN, AttachType attachedType, bool isReadOnly)
    {
        DocISN = docISN;
        _attachType = attachedType;
        _isReadOnly = isReadOnly;

        SizeToContent = SizeToContent.Manual;

        FontFamily = Settings.FontFamily;
        FontSize = Settings.GetFontSize(false);

        #region Construct Bar
        // Customization is switched off so the user cannot rearrange the commands defined here;
        // the shortcuts below appear in the screen tips.
        _barManager = new()
        {
            ShowShortcutInScreenTips = true,
            AllowCustomization = false,
            AllowHotCustomization = false,
            AllowQuickCustomization = false,
        };

        #region Add BarButtonItems to _barManager
        _barButtonSave = new()
        {
            Content = "Save",
            KeyGesture = new(Key.S, ModifierKeys.Control),
            Glyph = ImageService.GetImage("save_16.svg"),
            LargeGlyph = ImageService.GetImage("save_32.svg"),
        };
        _barManager.Items.Add(_barButtonSave);

        _barButtonSaveAndClose = new()
        {
            Content = "Save and Close",
            KeyGesture = new(Key.Enter, ModifierKeys.Control),
            Glyph = ImageService.GetImage("save_close_16.svg"),
            LargeGlyph = ImageService.GetImage("save_close_32.svg"),
        };
        _barManager.Items.Add(_barButtonSaveAndClose);

        _barButtonAdd = new()
        {
            Content = "Add",
            KeyGesture = new(Key.N, ModifierKeys.Control),
            Glyph = ImageService.GetImage("add_16.svg"),
            LargeGlyph = ImageService.GetImage("add_32.svg"),
        };
        _barManager.Items.Add(_barButtonAdd);

        _barButtonDelete = new()
        {
            Content = "Delete",
            KeyGesture = new(Key.D, ModifierKeys.Control),
            Glyph = ImageService.GetImage("delete_16.svg"),
            LargeGlyph = ImageService.GetImage("delete_32.svg"),
        };
        _barManager.Items.Add(_barButtonDelete);

        // Escape is bound to Close here. PreviewKeyDown also handles Escape, but only when no cell
        // is being edited.
        _barButtonClose = new()
        {
            Content = "Close",
            Name = "BarButtonClose",
            KeyGesture = new(Key.Escape),
            Glyph = ImageService.GetImage("close_16.svg"),
            LargeGlyph = ImageService.GetImage("close_32.svg"),
        };
        _barManager.Items.Add(_barButtonClose);

        _barButtonView = new()
        {
            Content = "View",
            KeyGesture = new(Key.F5),
            Glyph = ImageService.GetImage("doc_preview_16.svg"),
            LargeGlyph = ImageService.GetImage("doc_preview_32.svg")
        };
        _barManager.Items.Add(_barButtonView);

        _barButtonFileSaveAs = new()
        {
            Content = "FileSaveAs",
            Glyph = ImageService.GetImage("file_save_as_16.svg"),
            LargeGlyph = ImageService.GetImage("file_save_as_32.svg"),
        };
        _barManager.Items.Add(_barButtonFileSaveAs);

        _barButtonFileSaveAsAll = new()
        {
            Content = "FileSaveAsAll",
            Glyph = ImageService.GetImage("file_save_as_all_16.svg"),
            LargeGlyph = ImageService.GetImage("file_save_as_all_32.svg"),
        };
        _barManager.Items.Add(_barButtonFileSaveAsAll);

        _barButtonHelp = new()
        {
            Content = "Help",
            KeyGesture = new(Key.F1),
            Glyph = ImageService.GetImage("help_16.svg"),
            LargeGlyph = ImageService.GetImage("help_32.svg"),
        };
        _barManager.Items.Add(_barButtonHelp);
        #endregion

        #region Add Ribbon elements to a Decorator's child
        // The ribbon docks at the top and the grid takes the rest. The BarManager wraps the panel
        // and becomes the window content.
        DockPanel dockPanel = new() { UseLayoutRounding = true };

        // Starts minimized; RestoreSettings later applies the stored state or the default one.
        _ribbon = new()
        {
            RibbonStyle = RibbonStyle.Office2010,
            UseLayoutRounding = true,
            AllowCustomization = false,
            IsMinimized = true,
            IsTabStop = false,
            AllowSimplifiedRibbon = false,
        };

        ApplicationMenu ribbonApplicationMenu = new();
        _ribbon.ApplicationMenu = ribbonApplicationMenu;
        _ribbon.ApplicationButtonText = "";
        _ribbon.ApplicationButtonSmallIcon = ImageService.GetImage("hamburger_horizontal_16.svg");
        ribbonApplicationMenu.RightPaneWidth = 200;
        // The application menu holds only the Close command.
        ribbonApplicationMenu.ItemLinks.Add(_barButtonClose.CreateLink());

        RibbonDefaultPageCategory category = new();
        _ribbon.Categories.Add(category);
        _ribbonPageHome = new()
        {
            CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"],
        };
        category.Pages.Add(_ribbonPageHome);
        _ribbonPageHome.Caption = "Home";
        _ribbonPageOperations = new() { Caption = "Operations" };
        _ribbonPageOperations.ItemLinks.Add(_barButtonSave.CreateLink());
        _ribbonPageOperations.ItemLinks.Add(_barButtonSaveAndClose.CreateLink());
        _ribbonPageOperations.ItemLinks.Add(_barButtonAdd.CreateLink());
        _ribbonPageOperations.ItemLinks.Add(_barButtonDelete.CreateLink());
        _ribbonPageOperations.ItemLinks.Add(_barButtonView.CreateLink());
        _ribbonPageOperations.ItemLinks.Add(_barButtonFileSaveAs.CreateLink());
        _ribbonPageOperations.ItemLinks.Add(_barButtonFileSaveAsAll.CreateLink());
        _ribbonPageHome.Groups.Add(_ribbonPageOperations);
        _ribbon.PageHeaderItemLinks.Add(_barButtonHelp.CreateLink());
        DockPanel.SetDock(_ribbon, Dock.Top);
        // Minimizing the ribbon or moving its quick access toolbar changes the ribbon's size. That
        // size change is how those user choices reach Ribbon_SizeChanged and get stored.
        _ribbon.SizeChanged += new SafeEventHandler<SizeChangedEventArgs>(Ribbon_SizeChanged).Handler;
        dockPanel.Children.Add(_ribbon);
        #endregion

        // Copying to the clipboard includes the column headers.
        _grid = new GridControl { ClipboardCopyMode = ClipboardCopyMode.IncludeHeader };

        // Description is the only shared column that can be edited, and only when the window is
        // not read-only. GetGridColumn makes every column read-only by default.
        TextEditSettings textEditSettingMedium = GetTextEditSetting(50);
        GridColumn comment = GetGridColumn("Description", CommonResources.Description, textEditSettingMedium, DevExpress.Data.UnboundColumnType.String);
        comment.AllowEditing = DevExpress.Utils.DefaultBoolean.Default;
        comment.ReadOnly = _isReadOnly;
        comment.Width = SizeCalculator.WidthForString(textEditSettingMedium.MaxLength);
        _grid.Columns.Add(comment);

        if (_attachType == AttachType.File)
        {
            TextEditSettings textEditSettingMedium1 = GetTextEditSetting(50);
            GridColumn file = GetGridColumn(nameof(FileRow.FileName), CommonResources.File, textEditSettingMedium1, DevExpress.Data.UnboundColumnType.String);
            _grid.Columns.Add(file);

            // Size is shown in kilobytes with one decimal. A non-recursive sum of it appears in
            // the total summary row, which the table view shows only for files.
            CalcEditSettings calcEditSetting = GetCalcEditSetting(16, 1, true);
            file = GetGridColumn(nameof(FileRow.Size), CommonResources.SizeKB, calcEditSetting, DevExpress.Data.UnboundColumnType.Integer);
            GridSummaryItem totalSummary = new();
            TreeListSummarySettings.SetIsRecursive(totalSummary, false);
            totalSummary.FieldName = file.FieldName;
            totalSummary.DisplayFormat = file.EditSettings.DisplayFormat;
            totalSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            totalSummary.Visible = true;
            _grid.TotalSummary.Add(totalSummary);
            _grid.Columns.Add(file);
        }
        else if (_attachType == AttachType.Link)
        {
            // Links allow up to 256 characters and are editable unless the window is read-only.
            TextEditSettings textEditSettingMedium1 = GetTextEditSetting(256);
            GridColumn link = GetGridColumn(nameof(LinkRow.Link), CommonResources.Link, textEditSettingMedium1, DevExpress.Data.UnboundColumnType.String);
            link.AllowEditing = DevExpress.Utils.DefaultBoolean.Default;
            link.ReadOnly = _isReadOnly;
            link.Width = SizeCalculator.WidthForString(textEditSettingMedium1.MaxLength);
            _grid.Columns.Add(link);
        }

        // The user, workstation and date columns come from BaseRow and are display-only for every
        // type.
        TextEditSettings textEditSettingMedium2 = GetTextEditSetting(50);
        GridColumn userName = GetGridColumn(nameof(BaseRow.UserName), CommonResources.UserName, textEditSettingMedium2, DevExpress.Data.UnboundColumnType.String);
        _grid.Columns.Add(userName);

        TextEditSettings textEditSettingMedium3 = GetTextEditSetting(32);
        GridColumn compName = GetGridColumn(nameof(BaseRow.CompName), CommonResources.Workstation, textEditSettingMedium3, DevExpress.Data.UnboundColumnType.String);
        _grid.Columns.Add(compName);

        DateEditSettings dateEditSetting = GetDateEditSetting();
        GridColumn lastModifyDate = GetGridColumn(nameof(BaseRow.LastModifyDate), CommonResources.DateWord, dateEditSetting, DevExpress.Data.UnboundColumnType.DateTime);
        _grid.Columns.Add(lastModifyDate);

        // Grouping, sorting, filtering and column moving are all disabled, so rows stay in list
        // order. AddRow relies on this when it treats the last list index as the new row's visible
        // index.
        _tableView = new()
        {
            IsColumnChooserVisible = false,
            ShowGroupPanel = false,
            AllowGrouping = false,
            SearchPanelParseMode = SearchPanelParseMode.Mixed,
            ShowGroupedColumns = false,
            IsGroupPanelMenuEnabled = false,
            AutoWidth = true,
            ShowTotalSummary = _attachType == AttachType.File,
            SearchPanelPosition = SearchPanelPosition.OverGroupPanel,
            VerticalScrollbarVisibility = ScrollBarVisibility.Auto
        };
        _tableView.HideColumnChooser();
        // Cell edits mark the window as changed, and double-clicks on a row open its attachment.
        _tableView.CellValueChanged += new SafeEventHandler<CellValueChangedEventArgs>(GridCellValueChanged).Handler;
        _tableView.PreviewMouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(TableView_MouseDoubleClick).Handler;

        _grid.View = _tableView;
        _grid.View.NavigationStyle = GridViewNavigationStyle.Cell;
        _grid.View.AllowColumnFiltering = false;
        _grid.View.AllowDrop = false;
        _grid.View.AllowSorting = false;
        _grid.View.AllowColumnMoving = false;
        _grid.View.AllowMoveColumnToDropArea = false;
        _grid.View.AllowScrollToFocusedRow = false;
        _grid.View.ShowFocusedRectangle = true;
        dockPanel.Children.Add(_grid);
        DockPanel.SetDock(_grid, Dock.Top);

        #region Add dockPanel to a Decorator's child
        _barManager.Child = dockPanel;

        Content = _barManager;
        #endregion

        #endregion Construct Bar

        // Each change of IsChanged refreshes the title through IsChangedChanged.
        _isChangedNotifier = new(this, IsChangedProperty);
        _isChangedNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsChangedChanged).Handler;

        // Activation turns on change tracking. Closing prompts about unsaved changes and stores
        // the layout. PreviewKeyDown handles Ctrl+F4, Ctrl+Enter and Escape.
        Activated += new SafeEventHandler<EventArgs>(AttachmentsWindow_Activated).Handler;
        Closing += new SafeEventHandler<CancelEventArgs>(AttachmentsWindow_Closing).Handler;
        PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(AttachmentsWindow_PreviewKeyDown).Handler;
    }

    /// <summary>
    /// Appends an asterisk to the title while there are unsaved changes.
    /// </summary>
    private void IsChangedChanged(object? sender, EventArgs e)
    {
        Title = GetTitle + (IsChanged ? "*" : "");
    }

    /// <summary>
    /// Help topic id passed to the hosting environment by the Help button; subclasses can override
    /// it.
    /// </summary>
    public virtual string HelpID
    {
        get { return "UI_AttachedFiles"; }
    }

    /// <summary>
    /// Hides the base ShowDialog, so this setup runs only when the call is made through an
    /// AttachmentsWindow reference. The service must be resolved before LoadData uses it.
    /// ConstructUI runs before the data so the handlers and the restored layout are in place, and
    /// the class handlers are registered last.
    /// </summary>
    public bool? ShowDialog()
    {
        _isDialog = true;

        _attachmentsService = Settings.ServiceProvider.GetRequiredService<IAttachmentsService>();

        ConstructUI();
        LoadData();
        OnEdit();

        SetEvents();

        return base.ShowDialog();
    }

    /// <summary>
    /// Replaces the constructor's placeholder captions with localized resources and attaches the
    /// click handlers. Each handler is attached once per call, so this must run only once for a
    /// window.
    /// </summary>
    protected virtual void ConstructUI()
    {
        // Sets the enabled state of the editing buttons and forces the first title refresh.
        MakeWindowTitle();

        _ribbonPageHome.Caption = CommonResources.Home;
        _ribbonPageOperations.Caption = CommonResources.Operations;

        _barButtonSave.Content = CommonResources.Save;
        _barButtonSave.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonSave_ItemClick).Handler;
        _barButtonSaveAndClose.Content = CommonResources.SaveAndClose;
        _barButtonSaveAndClose.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonSaveAndClose_ItemClick).Handler;
        _barButtonView.Content = CommonResources.View;
        _barButtonView.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonView_ItemClick).Handler;
        _barButtonHelp.Content = CommonResources.Help;
        _barButtonHelp.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonHelp_ItemClick).Handler;
        _barButtonFileSaveAs.Content = CommonResources.FileSaveAs;
        _barButtonFileSaveAs.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonFileSaveAs_ItemClick).Handler;
        _barButtonFileSaveAsAll.Content = CommonResources.FileaAllSaveAs;
        _barButtonFileSaveAsAll.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonFileSaveAsAll_ItemClick).Handler;

        _barButtonSaveAndClose.SuperTip = new();
        _barButtonSaveAndClose.SuperTip.Items.Add(new SuperTipHeaderItem
        {
            Content = CommonResources.SaveAndClose + " " + HotKeysSE.Ctrl_Enter.CaptionWithBrackets,
        });

        _barButtonAdd.Content = CommonResources.NewAdd;
        _barButtonAdd.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonAdd_ItemClick).Handler;
        _barButtonDelete.Content = CommonResources.Delete;
        _barButtonDelete.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonDelete_ItemClick).Handler;
        _barButtonClose.Content = CommonResources.Close;
        _barButtonClose.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButtonClose_ItemClick).Handler;

        // Save keeps any visibility it already had and is also hidden in read-only mode. The
        // export commands appear only for files.
        _barButtonSave.IsVisible = _barButtonSave.IsVisible && !_isReadOnly;
        _barButtonSaveAndClose.IsVisible = !_isReadOnly;
        _barButtonAdd.IsVisible = !_isReadOnly;
        _barButtonDelete.IsVisible = !_isReadOnly;
        _barButtonFileSaveAs.IsVisible = _attachType == AttachType.File;
        _barButtonFileSaveAsAll.IsVisible = _attachType == AttachType.File;

        _ribbon.IsMinimized = _ribbonIsMinimized;
        _ribbon.ToolbarShowMode = _ribbonToolbarShowAbove ? RibbonQuickAccessToolbarShowMode.Default : RibbonQuickAccessToolbarShowMode.ShowBelow;
        AddToolbarItems();

        // Default sizes before any stored layout: the width is 971, or 1051 for links. The height
        // is 300, or 325 for files, whose layout also shows the total summary row.
        MinWidth = SizeCalculator.Width(300);
        MinHeight = SizeCalculator.Height(200 + (_attachType == AttachType.File ? 25 : 0));
        Icon = Settings.HostingEnvironment.Icon;
        Width = 971 + (_attachType == AttachType.Link ? 80 : 0);
        Height = 300 + (_attachType == AttachType.File ? 25 : 0);

        // Stored values, when found, override the sizes just set.
        RestoreSettings(Width, Height);
    }

    /// <summary>
    /// Reads the window size, window state and ribbon choices from the current user's registry. A
    /// missing key, a blank RegistryKey or any exception falls back to the given defaults scaled by
    /// SizeCalculator, with a minimized ribbon and the toolbar above it.
    /// </summary>
    protected void RestoreSettings(double defaultWidth, double defaultHeight)
    {
        bool notFound = false;

        if (string.IsNullOrWhiteSpace(RegistryKey))
        {
            notFound = true;
        }
        else
        {
            try
            {
                _restoringSettings = true;

                // For example, a File window with RegistryKey "Main" uses the subkey "Attachment
                // Windows\FileMain" under Settings.RegistryKey.
                string registryKey = $@"{Settings.RegistryKey}\{"Attachment Windows"}\{_attachType}{RegistryKey}";
                using var key = Registry.CurrentUser.OpenSubKey(registryKey, false);

                if (key == null)
                {
                    notFound = true;
                }
                else
                {
                    Settings.RestoreWindowSize(this, key, defaultWidth, defaultHeight);

                    // Missing values default to "1", meaning a minimized ribbon, the toolbar above
                    // it and a normal window. A State of "0" means maximized, which matches what
                    // StoreSettings writes.
                    bool minimizedRibbon = key.GetValue("RibbonMinimized", "1").ToString() == "1";
                    bool showAboveRibbon = key.GetValue("RibbonToolbarMode", "1").ToString() == "1";
                    if (key.GetValue("State", "1").ToString() == "0")
                    {
                        WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        WindowState = WindowState.Normal;
                    }
                    _ribbon.ToolbarShowMode = showAboveRibbon ? RibbonQuickAccessToolbarShowMode.Default : RibbonQuickAccessToolbarShowMode.ShowBelow;
                    _ribbon.IsMinimized = minimizedRibbon;
                }
            }
            catch (Exception)
            {
                notFound = true;
            }
            finally
            {
                _restoringSettings = false;
            }
        }

        if (notFound)
        {
            _restoringSettings = true;

            Width = SizeCalculator.Width(defaultWidth);
            Height = SizeCalculator.Height(defaultHeight);
            _ribbon.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Default;
            _ribbon.IsMinimized = true;

            _restoringSettings = false;
        }
    }

    /// <summary>
    /// Writes the layout that RestoreSettings reads back. Registry errors are swallowed, so closing
    /// or resizing never fails on them.
    /// </summary>
    protected void StoreSettings()
    {
        if (string.IsNullOrWhiteSpace(RegistryKey))
        {
            return;
        }

        try
        {
            using var key = Registry.CurrentUser.CreateSubKey($@"{Settings.RegistryKey}\Attachment Windows\{_attachType}{RegistryKey}");

            if (key != null)
            {
                // Width and height are written only in the normal state, so the last normal size
                // survives a maximized close. A minimized window writes no State value at all.
                if (WindowState == WindowState.Normal)
                {
                    key.SetValue("Width", Width.ToString());
                    key.SetValue("Height", Height.ToString());
                    key.SetValue("State", "1");
                }
                else if (WindowState == WindowState.Maximized)
                {
                    key.SetValue("State", "0");
                }

                key.SetValue("RibbonMinimized", _ribbon.IsMinimized ? "1" : "0");
                key.SetValue("RibbonToolbarMode", _ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default ? "1" : "0");
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Hook for subclasses to look up a control by name; the base class has none.
    /// </summary>
    protected virtual Control? ControlByName(string name)
    {
        return null;
    }

    /// <summary>
    /// Sets the enabled state of the editing buttons and refreshes the title. Flipping IsChanged
    /// twice leaves its value unchanged but fires the notifier each time, so IsChangedChanged
    /// recomputes the title.
    /// </summary>
    protected void MakeWindowTitle()
    {
        _barButtonSave.IsEnabled = !_isReadOnly;
        _barButtonSaveAndClose.IsEnabled = !_isReadOnly;
        _barButtonAdd.IsEnabled = !_isReadOnly;
        _barButtonDelete.IsEnabled = !_isReadOnly;
        IsChanged = !IsChanged;
        IsChanged = !IsChanged;
    }

    /// <summary>
    /// Hook run after the initial load and after each successful save; it is empty in the base
    /// class.
    /// </summary>
    protected virtual void OnEdit()
    {
    }

    /// <summary>
    /// In dialog mode, setting DialogResult closes the window. Either way, the Closing handler may
    /// still ask about unsaved changes and cancel the close.
    /// </summary>
    protected void CloseDocument()
    {
        if (_isDialog)
        {
            DialogResult = false;
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// Read-only windows close without saving. Otherwise InnerSave throws on failure, so the window
    /// stays open. After a success, _forceClose skips the unsaved-changes prompt.
    /// </summary>
    protected void SaveAndCloseDocument()
    {
        if (_isReadOnly || InnerSave())
        {
            _forceClose = true;
            if (_isDialog)
            {
                DialogResult = true;
            }
            else
            {
                Close();
            }
        }
    }

    /// <summary>
    /// Saves, reloads the rows from the service so they reflect the stored state, and reruns
    /// OnEdit. InnerSave either returns true or throws, so a failure leaves IsChanged untouched and
    /// a success ends with it false.
    /// </summary>
    protected bool SaveDocument()
    {
        bool saved = InnerSave();
        if (saved)
        {
            ReLoad();
            OnEdit();
        }

        IsChanged = !saved;

        return saved;
    }

    #region Handlers
    /// <summary>
    /// Each editing handler repeats the read-only check, so the command does nothing in read-only
    /// mode however it is triggered.
    /// </summary>
    private void BarButtonSave_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (!_isReadOnly)
        {
            SaveDocument();
        }
    }

    private void BarButtonSaveAndClose_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (!_isReadOnly)
        {
            SaveAndCloseDocument();
        }
    }

    private void BarButtonAdd_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (!_isReadOnly)
        {
            AddRow();
        }
    }

    private void BarButtonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (!_isReadOnly)
        {
            DeleteRow();
        }
    }

    /// <summary>
    /// View, export and help have no read-only check, since they do not modify the document's
    /// attachments.
    /// </summary>
    private void BarButtonView_ItemClick(object sender, ItemClickEventArgs e)
    {
        ViewRow();
    }

    private void BarButtonFileSaveAs_ItemClick(object sender, ItemClickEventArgs e)
    {
        FileSaveAs();
    }

    private void BarButtonFileSaveAsAll_ItemClick(object sender, ItemClickEventArgs e)
    {
        FileSaveAsAll();
    }

    private void BarButtonClose_ItemClick(object sender, ItemClickEventArgs e)
    {
        CloseDocument();
    }

    private void BarButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
    {
        Settings.HostingEnvironment.ShowHelp(HelpID);
    }

    /// <summary>
    /// Closing path used when Escape is pressed without modifiers outside cell editing.
    /// </summary>
    protected internal void OnGridEscapePressed(object sender, EventArgs e)
    {
        CloseDocument();
    }

    /// <summary>
    /// Holds the delegate that SetEvents registers as a class handler.
    /// </summary>
    private static RoutedEventHandler TextChangedHandler { get; set; } = null!;

    /// <summary>
    /// The first activation focuses the grid and clears _firstActivation, which turns on change
    /// tracking in the handlers below.
    /// </summary>
    private void AttachmentsWindow_Activated(object? sender, EventArgs e)
    {
        if (_firstActivation)
        {
            _grid.Focus();
            _firstActivation = false;
        }
    }

    /// <summary>
    /// Class handler for edit value changes of any ImageEdit. It finds the window hosting the
    /// sender and marks it as changed only if it is an AttachmentsWindow. It does nothing when that
    /// window is already changed or not yet activated.
    /// </summary>
    static void TextChanged(object sender, RoutedEventArgs e)
    {
        if (GetWindow((DependencyObject)sender) is AttachmentsWindow window)
        {
            if (window.IsChanged)
            {
                return;
            }

            if (window._firstActivation)
            {
                return;
            }

            window.IsChanged = true;
        }
    }

    /// <summary>
    /// Class handlers apply to every instance of the control type in the application, not to this
    /// window alone. The handlers themselves filter by the hosting window.
    /// </summary>
    private static void SetEvents()
    {
        TextChangedHandler = TextChanged;
        EventManager.RegisterClassHandler(typeof(ImageEdit), BaseEdit.EditValueChangedEvent, TextChangedHandler);
        GridRowsChangedHandler = GridRowsChanged;
        EventManager.RegisterClassHandler(typeof(DocumentGridControl), DocumentGridControl.VisibleRowsCountChanged, GridRowsChangedHandler);
    }

    /// <summary>
    /// Stores the settings only when the minimized state or the toolbar placement differs from the
    /// cached values, then updates the cache. Ordinary resizes leave both values equal and store
    /// nothing. The method returns early while RestoreSettings is applying values.
    /// </summary>
    private void Ribbon_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (_restoringSettings)
        {
            return;
        }
        // For example, a cached minimized state of true with an expanded ribbon gives changed.
        // With equal minimized states, a cached "above" placement counts as changed only if the
        // mode is no longer Default.
        bool changed = (_ribbonIsMinimized != _ribbon.IsMinimized);
        if (!changed)
        {
            if (_ribbonToolbarShowAbove)
            {
                changed = _ribbon.ToolbarShowMode != RibbonQuickAccessToolbarShowMode.Default;
            }
            else
            {
                changed = (_ribbon.ToolbarShowMode != RibbonQuickAccessToolbarShowMode.ShowBelow);
            }
        }
        if (changed)
        {
            StoreSettings();
        }
        _ribbonIsMinimized = _ribbon.IsMinimized;
        _ribbonToolbarShowAbove = (_ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default);
    }

    /// <summary>
    /// Acts only while a user is logged in. The prompt appears when there are unsaved changes, the
    /// close is not forced and the parameters service asks for it; answering No cancels the close.
    /// The layout is stored only if the close goes ahead.
    /// </summary>
    private void AttachmentsWindow_Closing(object? sender, CancelEventArgs e)
    {
        if (Settings.LoginService.IsLoggedIn)
        {
            if (!_forceClose && IsChanged && Settings.ParametersService.QuestWhenCloseWind())
            {
                // A minimized window is restored first so the question has a visible owner.
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = WindowState.Normal;
                }

                if (MessageBox.Show(CommonResources.QuestionWhenCloseWindow, Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, this) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                StoreSettings();
            }
        }
    }

    /// <summary>
    /// Ctrl+F4 goes through Close, which still runs the unsaved-changes prompt. Ctrl+Enter saves
    /// and closes. Plain Escape closes only when no cell is being edited; otherwise Escape is left
    /// to cancel the editor.
    /// </summary>
    private void AttachmentsWindow_PreviewKeyDown(object? sender, KeyEventArgs e)
    {
        if (e.Key == Key.F4 && Keyboard.Modifiers == ModifierKeys.Control)
        {
            e.Handled = true;
            Close();
        }
        else if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
        {
            e.Handled = true;
            SaveAndCloseDocument();
        }
        else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Escape && !_tableView.IsEditing)
        {
            e.Handled = true;
            OnGridEscapePressed(this, new());
        }
    }

    /// <summary>
    /// Double-clicks outside data rows do nothing: the invalid handle and the other excluded handle
    /// value return early. Any other handle views the focused row.
    /// </summary>
    private void TableView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        int rowHandle = _tableView.GetRowHandleByMouseEventArgs(e);
        if (rowHandle == GridControl.InvalidRowHandle || rowHandle == -2147483645)
        {
            return;
        }

        ViewRow();
    }
    #endregion Handlers
    /// <summary>
    /// Adds small-icon copies of the commands to the ribbon's quick access toolbar; Close and Help
    /// are not included.
    /// </summary>
    private void AddToolbarItems()
    {
        _ribbon.ToolbarItemLinks.Add(_barButtonSave.ConvertForToolbar("t_save_16.svg"));
        _ribbon.ToolbarItemLinks.Add(_barButtonSaveAndClose.ConvertForToolbar("t_save_close_16.svg"));
        _ribbon.ToolbarItemLinks.Add(_barButtonAdd.ConvertForToolbar("t_add_16.svg"));
        _ribbon.ToolbarItemLinks.Add(_barButtonDelete.ConvertForToolbar("t_delete_16.svg"));
        _ribbon.ToolbarItemLinks.Add(_barButtonView.ConvertForToolbar("t_doc_preview_16.svg"));
        _ribbon.ToolbarItemLinks.Add(_barButtonFileSaveAs.ConvertForToolbar("t_file_save_as_16.svg"));
        _ribbon.ToolbarItemLinks.Add(_barButtonFileSaveAsAll.ConvertForToolbar("t_file_save_as_all_16.svg"));
    }

    #region Operations
    /// <summary>
    /// Takes the modify-date snapshot first, then builds a new row list and rebinds the grid. A
    /// reload therefore discards rows that were added but not saved. Types other than File and Link
    /// load no rows.
    /// </summary>
    private void LoadData()
    {
        _lastModifyDate = _attachmentsService.GetLastModifyDate(DocISN);

        if (_attachType == AttachType.File)
        {
            BindingList<FileRow> filesList = [];
            var rows = _attachmentsService.GetFiles(DocISN);
            foreach (FileRow row in rows)
            {
                filesList.Add(row);
            }
            _filesList = filesList;
            _grid.ItemsSource = _filesList;
        }
        else if (_attachType == AttachType.Link)
        {
            BindingList<LinkRow> linksList = [];
            var rows = _attachmentsService.GetLinks(DocISN);
            foreach (LinkRow row in rows)
            {
                linksList.Add(row);
            }
            _linksList = linksList;
            _grid.ItemsSource = _linksList;
        }
    }

    /// <summary>
    /// Creates a column that is read-only, not editable and not groupable; callers loosen editing
    /// for Description and Link. FieldName equals the name, so the grid binds to the row property
    /// of that name, for example "FileName" to FileRow.FileName.
    /// </summary>
    private static GridColumn GetGridColumn(string name, string header, BaseEditSettings editSettings, DevExpress.Data.UnboundColumnType columnType)
    {
        GridColumn column = new()
        {
        };
        column.Name = name;
        column.Header = header;
        column.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        column.AllowGrouping = DevExpress.Utils.DefaultBoolean.False;
        column.ReadOnly = true;
        column.UnboundType = columnType;
        column.EditSettings = editSettings;
        column.FieldName = column.Name;

        return column;
    }

    /// <summary>
    /// Plain text editor limited to length characters; null input is not allowed and is shown as
    /// empty.
    /// </summary>
    private static TextEditSettings GetTextEditSetting(int length)
    {
        return new()
        {
            MaskType = MaskType.None,
            MaxLength = length,
            AllowNullInput = false,
            NullValue = ""
        };
    }

    /// <summary>
    /// The numeric mask comes from the extension methods and is also used as the display format.
    /// The Size column passes (16, 1, true), giving a currency-style mask with one decimal.
    /// </summary>
    private static CalcEditSettings GetCalcEditSetting(short length, short precision = 0, bool useCurrencyFormat = true)
    {
        return new()
        {
            MaskType = MaskType.Numeric,
            Mask = useCurrencyFormat ? length.GetCurrencyFormat(precision) : length.GetNumberFormat(precision),
            Precision = precision,
            MaskUseAsDisplayFormat = true,
            AllowNullInput = false,
            AllowSpinOnMouseWheel = false,
            ValidateOnTextInput = false
        };
    }

    /// <summary>
    /// Date and time mask with a two-digit year by default, or four digits when useLongDate is set,
    /// followed by hours, minutes and seconds.
    /// </summary>
    private static DateEditSettings GetDateEditSetting(bool useLongDate = false)
    {
        return new()
        {
            MaskType = MaskType.DateTime,
            Mask = (useLongDate ? "dd/MM/yyyy" : "dd/MM/yy") + " H:mm:ss",
            MaskUseAsDisplayFormat = true,
            AllowSpinOnMouseWheel = false,
            ValidateOnTextInput = false
        };
    }
    #endregion Operations

    #region Operations
    /// <summary>
    /// Appends rows and returns whether any were added. Files come from a multi-select dialog,
    /// while links start blank. Both record the current user, workstation and time and are flagged
    /// IsNew; InnerSave uploads the content of new file rows.
    /// </summary>
    private bool AddRow()
    { 
        bool added = false;

        string compName = "";
        try
        {
            // The machine name is optional; if reading it fails, the workstation stays empty.
            compName = Environment.MachineName;
        }
        catch (Exception)
        { 
        }
        int index = 0;
        if (_attachType == AttachType.File)
        {
            string fileName = "";
            try
            {
                OpenFileDialog fileDialog = new();
                fileDialog.InitialDirectory = RegistryHelper.ReadImportDirectory();
                fileDialog.Multiselect = true;
                // Cancelling the dialog adds nothing and returns false.
                if (fileDialog.ShowDialog().Value)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    // The folder of the first selected file becomes the next starting directory.
                    RegistryHelper.WriteImportDirectory(Path.GetDirectoryName(fileDialog.FileNames[0])!);

                    FileRow fileRow;
                    Stream[]? fileStreams = null!;
                    // SafeFileNames holds the names without folders and matches FileNames by
                    // index. The full path is kept for reading the content at save time and for
                    // opening unsaved files.
                    string[] fileNames = fileDialog.SafeFileNames;

                    for (int i = 0; i <= fileDialog.FileNames.Length - 1; i++)
                    {
                        fileName = fileDialog.FileNames[i];

                        FileRow row = new()
                        {
                            FileNameWithPath = fileName,
                            FileName = fileNames[i],
                        };
                        row.CompName = compName;
                        row.UserId = Settings.LoginService.UserId;
                        row.UserName = Settings.LoginService.UserName;
                        row.LastModifyDate = DateTime.Now;
                        row.IsNew = true;
                        fileRow = row;

                        fileStreams = fileDialog.OpenFiles();
                        if (fileStreams[0].CanRead)
                        {
                            // Size is stored in kilobytes, rounded by RoundAs to one place; for
                            // example, 2560 bytes gives 2.5.
                            fileRow.Size = ((decimal)fileStreams[i].Length / 1024).RoundAs(1);
                            fileStreams[i].Close();
                        }
                        _filesList.Add(fileRow);
                        
                    }

                    // The last list index belongs to the last file added. For example, three
                    // existing rows plus two new ones give index 4.
                    index = _filesList.Count - 1;

                    Mouse.OverrideCursor = null;
                    added = true;
                }
            }
            catch (Exception e)
            {
                // Errors are rethrown through ThrowStorageException with the file being processed.
                e.ThrowStorageException(fileName);
            }
        }
        else if (_attachType == AttachType.Link)
        {
            LinkRow linkRow = new();
            linkRow.CompName = compName;
            linkRow.UserId = Settings.LoginService.UserId;
            linkRow.UserName = Settings.LoginService.UserName;
            linkRow.LastModifyDate = DateTime.Now;
            linkRow.IsNew = true;

            _linksList.Add(linkRow);
            index = _linksList.Count - 1;
            added = true;
        }

        // Focuses the new row and puts the cell cursor on the first visible column. The editor is
        // opened at Loaded priority, so it opens after the grid has laid out the refreshed rows.
        if (added)
        {
            _grid.RefreshData();
            IsChanged = true;

            int rowHandle = _grid.GetRowHandleByVisibleIndex(index);

            _grid.RefreshRow(rowHandle);
            _tableView.MoveFocusedRow(_grid.GetRowVisibleIndexByHandle(rowHandle));
            _grid.CurrentColumn = _tableView.VisibleColumns[0];
            Dispatcher.Invoke(MyShowEditor, System.Windows.Threading.DispatcherPriority.Loaded);
        }

        return added;
    }

    /// <summary>
    /// Selecting the editor's text lets typing replace it at once.
    /// </summary>
    private void MyShowEditor()
    {
        _tableView.ShowEditor();
        _tableView.ActiveEditor?.SelectAll();
    }

    /// <summary>
    /// Commits any pending cell edit before deleting, then removes the focused data row. Negative
    /// handles, which DevExpress uses for non-data rows and for no focus, delete nothing.
    /// </summary>
    private void DeleteRow()
    {
        _tableView.CommitEditing();
        _tableView.HideEditor();

        int focusedHandle = _tableView.FocusedRowHandle;
        if (focusedHandle >= 0)
        {
            _tableView.DeleteRow(focusedHandle);

            _grid.RefreshData();
            IsChanged = true;
        }
    }

    /// <summary>
    /// Works for files only. An unsaved new row whose source still exists is opened straight from
    /// its original path. Otherwise the target is the export directory plus the stored name. If
    /// that file exists and the user agrees, Explorer opens the folder and nothing else happens. If
    /// not, a save dialog picks the target, the content is exported from the database and the file
    /// is opened with its associated application.
    /// </summary>
    private void FileSaveAs()
    {
        if (_attachType == AttachType.File)
        {
            FileRow? row = (FileRow?)_grid.GetFocusedRow();

            if (row != null)
            {
                string execFileName = "";
                if (IsChanged && row.IsNew && !string.IsNullOrWhiteSpace(row.FileNameWithPath))
                {
                    // If the source file has gone, execFileName stays empty and nothing is opened.
                    if (System.IO.File.Exists(row.FileNameWithPath))
                    {
                        execFileName = row.FileNameWithPath;
                    }
                }
                else
                {
                    string directory = Settings.GetExportDirectory();
                    string fileName = row.FileName;
                    execFileName = $"{directory}{Path.DirectorySeparatorChar}{fileName}";

                    if (System.IO.File.Exists(execFileName) && MessageBox.Show(string.Format(CommonResources.FileAlreadyExists, execFileName) + Environment.NewLine + CommonResources.ExploreFileFolder, Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, this) == MessageBoxResult.Yes)
                    {
                        // Explorer is started on the folder so the user can see the existing file.
                        // execFileName is then cleared so the file itself is not opened.
                        ProcessStartInfo info = new("explorer.exe", directory)
                        {
                            UseShellExecute = true,
                        };

                        Process process = new()
                        {
                            StartInfo = info
                        };

                        process.Start();

                        execFileName = "";
                    }
                    else
                    {
                        try
                        {
                            // Cleared before the dialog, so a cancelled dialog leaves nothing to
                            // open.
                            execFileName = "";
                            SaveFileDialog saveFileDlg = new();
                            saveFileDlg.InitialDirectory = directory;
                            saveFileDlg.FileName = fileName;
                            saveFileDlg.AddExtension = true;
                            saveFileDlg.OverwritePrompt = true;
                            saveFileDlg.Title = CommonResources.FileSaveAs;
                            saveFileDlg.ValidateNames = true;
                            if (saveFileDlg.ShowDialog().Value)
                            {
                                execFileName = saveFileDlg.FileName;
                                _attachmentsService.ExportFromDBToFile(DocISN, execFileName, fileName);
                                RegistryHelper.WriteExportDirectory(execFileName);
                            }
                        }
                        catch (Exception e)
                        {
                            e.ThrowStorageException(execFileName);
                        }
                    }
                }
                
                if (!string.IsNullOrWhiteSpace(execFileName))
                {
                    ProcessStartInfo info = new(execFileName)
                    {
                        UseShellExecute = true,
                    };

                    Process process = new()
                    {
                        StartInfo = info
                    };

                    try
                    {
                        process.Start();
                    }
                    catch (Exception)
                    {
                        // If no application can open the file, the user is still told where it was
                        // exported.
                        MessageBox.Show(CommonResources.ExportOk + " " + execFileName, CommonResources.FileSaveAs);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Exports every file row into a chosen folder. Because the content comes from the database,
    /// unsaved changes must be saved first. Declining, which is the default answer, or a failed
    /// save ends the export. Each existing target prompts separately, and only confirmed files are
    /// overwritten.
    /// </summary>
    private void FileSaveAsAll()
    {
        if (_attachType == AttachType.File)
        {
            if (_filesList.Count > 0)
            {
                _tableView.CommitEditing();
                _tableView.HideEditor();

                string execFileName = "";
                try
                {
                    if (IsChanged)
                    {
                        // SaveDocument runs only after a Yes, so the export always reads saved
                        // data.
                        if (MessageBox.Show(CommonResources.ForActionMustSaveDoc, CommonResources.AttachedFiles, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes || !SaveDocument())
                        {
                            return;
                        }
                    }

                    System.Windows.Forms.FolderBrowserDialog exportFolderDlg = new ()
                    {
                        SelectedPath = Settings.GetExportDirectory()
                    };

                    if (exportFolderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string directory = exportFolderDlg.SelectedPath;

                        foreach (FileRow row in _filesList)
                        {
                            // The name is resolved through GetPathInDirectory, so a stored name
                            // cannot place the file outside the chosen folder.
                            execFileName = GetPathInDirectory(directory, row.FileName);
                            if (!System.IO.File.Exists(execFileName) || (MessageBox.Show(string.Format(CommonResources.FileAlreadyExists, execFileName) + Environment.NewLine + CommonResources.AskContinue, Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, this) == MessageBoxResult.Yes))
                            {
                                _attachmentsService.ExportFromDBToFile(DocISN, execFileName, row.FileName);
                            }
                        }

                        RegistryHelper.WriteExportDirectory(directory);
                    }
                }
                catch (Exception e)
                {
                    // The rethrown error carries the path of the file being exported at the time.
                    e.ThrowStorageException(execFileName);
                }
            }
        }
    }

    /// <summary>
    /// Commits any pending edit, then opens the focused attachment with the shell. File rows use
    /// the source path when they are unsaved and new; otherwise they use a temp folder for the
    /// document. Links are started directly, and a failure reports the link as invalid.
    /// </summary>
    private void ViewRow()
    {
        _tableView.CommitEditing();
        _tableView.HideEditor();

        if (_attachType == AttachType.File)
        {
            FileRow? row = (FileRow?)_grid.GetFocusedRow();

            if (row != null)
            {
                string execFileName = "";
                if (IsChanged && row.IsNew && !string.IsNullOrWhiteSpace(row.FileNameWithPath))
                {
                    if (System.IO.File.Exists(row.FileNameWithPath))
                    {
                        execFileName = row.FileNameWithPath;
                    }
                }
                else
                {
                    // The temp path followed by the document id gives one folder per document,
                    // shared by all of its files.
                    string directory = Settings.GetTempPath() + DocISN.ToString();
                    string fileName = row.FileName;
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    try
                    {
                        execFileName = GetPathInDirectory(directory, fileName);
                    }
                    catch (Exception e)
                    {
                        e.ThrowStorageException(fileName);
                    }
                    
                    // A copy already present in the temp folder is opened as it is, without
                    // exporting again.
                    if (!string.IsNullOrWhiteSpace(execFileName) && !File.Exists(execFileName))
                    {
                        try
                        {
                            _attachmentsService.ExportFromDBToFile(DocISN, execFileName, fileName);
                        }
                        catch (Exception e)
                        {
                            e.ThrowStorageException(execFileName);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(execFileName))
                {
                    ProcessStartInfo info = new(execFileName)
                    {
                        UseShellExecute = true,
                    };

                    Process process = new()
                    {
                        StartInfo = info
                    };

                    try
                    {
                        process.Start();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(CommonResources.ExportOk + " " + execFileName, CommonResources.View);
                    }
                }
            }
        }
        else if (_attachType == AttachType.Link)
        {
            LinkRow? row = (LinkRow?)_grid.GetFocusedRow();

            if (row != null && !string.IsNullOrWhiteSpace(row.Link))
            {
                ProcessStartInfo info = new(row.Link)
                {
                    UseShellExecute = true,
                };

                Process process = new()
                {
                    StartInfo = info
                };

                try
                {
                    process.Start();
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(CommonResources.InvalidLink, row.Link), CommonResources.View);
                }
            }
        }
    }

    /// <summary>
    /// Returns true or throws, and callers treat an exception as a failed save. The concurrency
    /// check runs before any write, and every referenced source file is checked before anything is
    /// stored. Then the rows are stored, new file content is uploaded, and the snapshot is
    /// refreshed last so the next save passes the check.
    /// </summary>
    private bool InnerSave()
    {
        // Any other save since the load or the last save changes the stored date, so this save is
        // refused with the document caption in the message.
        if (_lastModifyDate != _attachmentsService.GetLastModifyDate(DocISN))
        {
            throw new ASException(string.Format(CommonResources.ObjectChangedWhenEdited, Caption));
        }

        _tableView.CommitEditing();
        _tableView.HideEditor();

        if (_attachType == AttachType.File)
        {
            AttachmentRequestModel requestModel = new AttachmentRequestModel()
            {
                ISN = DocISN,
                FileRows = _filesList.ToList()
            };

            foreach (FileRow row in requestModel.FileRows)
            {
                if (!string.IsNullOrWhiteSpace(row.FileNameWithPath) && !System.IO.File.Exists(row.FileNameWithPath))
                {
                    throw new RESTException(string.Format(CommonResources.FileDoesNotExist, row.FileNameWithPath));
                }
            }

            _attachmentsService.StoreFiles(requestModel);
            foreach (FileRow fileRow in _filesList)
            {
                // Only new rows with a local path carry content to upload. Other rows reach the
                // service through StoreFiles alone.
                if (!string.IsNullOrWhiteSpace(fileRow.FileNameWithPath) && fileRow.IsNew)
                {
                    _attachmentsService.ImportFromFileToDB(DocISN, fileRow.FileName!, File.ReadAllBytes(fileRow.FileNameWithPath));
                }
            }
        }
        else if (_attachType == AttachType.Link)
        {
            _attachmentsService.StoreLinks(new AttachmentRequestModel() { ISN = DocISN, LinkRows = _linksList.ToList() });
        }

        // Taking the new date as the snapshot keeps this window's own save from blocking its next
        // one.
        _lastModifyDate = _attachmentsService.GetLastModifyDate(DocISN);

        return true;
    }

    /// <summary>
    /// Returns the full path of fileName inside directory, or throws UnauthorizedAccessException
    /// when the name resolves elsewhere. The root gets a trailing separator so that a sibling
    /// folder with a longer name does not pass. With directory C:\Exp, the name ..\a.txt resolves
    /// to C:\a.txt and throws, and C:\Exp2\a.txt fails because it does not start with C:\Exp\. The
    /// comparison ignores case.
    /// </summary>
    private static string GetPathInDirectory(string directory, string fileName)
    {
        string baseDirectory = Path.GetFullPath(directory);
        string fullPath = Path.GetFullPath(Path.Combine(baseDirectory, fileName));
        string root = Path.EndsInDirectorySeparator(baseDirectory) ? baseDirectory : baseDirectory + Path.DirectorySeparatorChar;
        if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
        {
            throw new UnauthorizedAccessException(fileName);
        }

        return fullPath;
    }

    /// <summary>
    /// Rebuilds the rows from the service and clears IsChanged; it is used after a successful save.
    /// </summary>
    private void ReLoad()
    {
        LoadData();
        _grid.RefreshData();
        IsChanged = false;
    }

    #endregion Operations

    #region Utils
    private static RoutedEventHandler GridRowsChangedHandler { get; set; } = null!;
    /// <summary>
    /// Class handler for changes in the visible row count of a DocumentGridControl. After first
    /// activation, it marks the hosting AttachmentsWindow as changed.
    /// </summary>
    private static void GridRowsChanged(object sender, RoutedEventArgs e)
    {
        if (GetWindow((DependencyObject)sender) is AttachmentsWindow window)
        {
            if (window._firstActivation)
            {
                return;
            }

            window.IsChanged = true;
        }
    }
    /// <summary>
    /// Ignores edits before first activation. Otherwise it flags a link row as new when its Link
    /// text really changed, turns a cleared description into a single space and marks the window as
    /// changed.
    /// </summary>
    protected internal void GridCellValueChanged(object? sender, CellValueChangedEventArgs e)
    {
        if (_firstActivation)
        {
            return;
        }

        BaseRow? row = _grid.GetRow(e.RowHandle) as BaseRow;

        if (_attachType == AttachType.Link && row != null && e.Column.Name == "Link")
        {
            // Compares trimmed text, so replacing "abc " with "abc" does not flag the row. A blank
            // new value or an empty old cell always flags it.
            if (e.Value == null || string.IsNullOrWhiteSpace(e.Value.ToString()) || e.OldValue == null || e.OldValue.ToString()!.Trim() != e.Value.ToString()!.Trim())
            {
                row.IsNew = true;
            }
        }

        // A cleared description is stored as a single space instead of null.
        if (row != null && e.Column.Name == "Description" && e.Value == null)
        {
            e.Handled = true;
            _grid.SetCellValue(e.RowHandle, e.Column, " ");
        }

        IsChanged = true;
    }
    #endregion Utils
}
