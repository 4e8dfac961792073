/*
 * Hosts one persistable object of type T in a themed window whose ribbon, status bar and field
 * layout are built in code by the constructor. Each ribbon button, check item and shortcut key is
 * routed to a small set of operations: save, save as draft, save and close, save and new, reload,
 * close, print or export through the selected print template, and the attachment dialogs. Storage,
 * validation, reloading and object creation are virtual hooks (InnerSave, Validate,
 * CustomControlValidate, ReLoad, GetPO) that do nothing in this class and are meant for
 * subclasses. The operations share window state: _isReadOnly and _isDialog decide whether and how
 * saving and closing happen, IsChanged tracks unsaved edits, and _forceClose lets a completed
 * save-and-close skip the unsaved-changes prompt raised in the Closing handler.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Services;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Docking.Base;
using QuataVik.OpenBanking.Api.Client.Core;
using System.Security.Policy;
using System.Text.Json;
using QuataVik.Cloud.Client;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI.PersistableObject
{
    public partial class POWindow<T> : ThemedWindow, IPOWindow, IScanable, IMagneticCardReadable, IPOWindowInfo, INotifyPropertyChanged where T : QuataVik.SME.Common.Models.PersistableObject, new()
    {
        /// <summary>
        /// T is constrained to a class, so default(T) is null, and the object is then supplied by
        /// GetPO in the main constructor.
        /// </summary>
        public POWindow() : this(default(T))
        {
        }

        /// <summary>
        /// Builds the window's frame for the object: the bar manager with the standard buttons,
        /// the ribbon (home page: save, print, export, print template, grid mode; attachments
        /// page), the status bar and the layout the fields go into; ConstructUI fills in captions
        /// and visibility on Show. The definition comes from the window's registration
        /// ([DocumentWindow] or [DirectoryDocumentWindow] type), unless a subclass overrides it.
        /// A window made without an object gets a new one from GetPO.
        /// </summary>
        public POWindow(T po)
        {
            // PO is assigned before GetPO runs, so an override of GetPO sees a null PO and is
            // expected to assign one. Because GetPO is virtual and called from a constructor, a
            // subclass override runs before that subclass's own constructor body.
            PO = po;
            if (PO == null)
            {
                GetPO();
            }
            // The document-window registration is tried before the directory-window one, and the
            // first that resolves sets Definition. If neither resolves, Definition keeps whatever
            // value it already had. Save logging and Help both read Definition later.
            if (DefinitionMappingsService.IsDocumentWindow(GetType(), out short docType)
                && DefinitionMappingsService.TryResolveDocumentDefinition(docType, out var docDefinition))
            {
                Definition = docDefinition;
            }
            else if (DefinitionMappingsService.IsDirectoryDocumentWindow(GetType(), out short dirType)
                && DefinitionMappingsService.TryResolveDirectoryDefinition(dirType, out var dirDefinition))
            {
                Definition = dirDefinition;
            }

            // The font comes from the global Settings. GetFontSize is called with false.
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize(false);
            UseLayoutRounding = true;
            // Buttons later placed in this list decide whether Ctrl+Enter in PreviewKeyDown saves
            // and closes the window.
            _addedButtons = new List<Button>();

            // Every kind of user customization of the bars is switched off, so the button set
            // built below stays fixed.
            _barManager = new BarManager
            {
                ShowShortcutInScreenTips = true,
                AllowCustomization = false,
                AllowHotCustomization = false,
                AllowQuickCustomization = false,
            };

            // Creates a ribbon button and registers it in _barManager.Items so that links to it
            // can be placed in groups and menus. The image name is expanded into a size pair: for
            // example, "save" becomes save_16.svg for the small glyph and save_32.svg for the
            // large one.
            BarButtonItem NewButton(string name, string image, EventHandler<ItemClickEventArgs> click, KeyGesture keyGesture = null)
            {
                var item = new BarButtonItem
                {
                    Name = name,
                    Glyph = ImageService.GetImage(image + "_16.svg"),
                    LargeGlyph = ImageService.GetImage(image + "_32.svg"),
                    KeyGesture = keyGesture,
                };
                // The click handler is attached through the SafeEventHandler wrapper rather than
                // directly, the same pattern used for every event subscription in this
                // constructor.
                item.ItemClick += new SafeEventHandler<ItemClickEventArgs>(click).Handler;
                _barManager.Items.Add(item);
                return item;
            }

            // Check items report through CheckedChanged rather than ItemClick, so toggling them
            // from code also reaches the handler.
            BarCheckItem NewCheck(string name, EventHandler<ItemClickEventArgs> checkedChanged)
            {
                var item = new BarCheckItem { Name = name };
                item.CheckedChanged += new SafeEventHandler<ItemClickEventArgs>(checkedChanged).Handler;
                _barManager.Items.Add(item);
                return item;
            }

            // Keyboard gestures are bound here: Ctrl+S saves, Ctrl+Enter saves and closes, Ctrl+P
            // prints and F1 opens help. The remaining function keys are dispatched in
            // DocumentWindow_PreviewKeyDown.
            _barButtonSave = NewButton("BarButtonSave", "save", BarButtonSave_ItemClick, new KeyGesture(Key.S, ModifierKeys.Control));
            _barButtonSaveAndClose = NewButton("BarButtonSaveAndClose", "save_close", BarButtonSaveAndClose_ItemClick, new KeyGesture(Key.Enter, ModifierKeys.Control));
            _barButtonSaveAndNew = NewButton("BarButtonSaveAndNew", "save_new", BarButtonSaveAndNew_ItemClick);
            _barButtonDraft = NewButton("BarButtonDraft", "draft", BarButtonDraft_ItemClick);
            _barButtonReload = NewButton("BarButtonReload", "refresh", BarButtonReload_ItemClick);
            _barButtonClose = NewButton("BarButtonClose", "close", BarButtonClose_ItemClick);
            _barButtonPrint = NewButton("BarButtonPrint", "print", BarButtonPrint_ItemClick, new KeyGesture(Key.P, ModifierKeys.Control));
            _barButtonPrintPreview = NewButton("BarButtonPrintPreview", "doc_preview", BarButtonPrintPreview_ItemClick);
            _barButtonWord = NewButton("BarButtonWord", "doc_export_word", BarButtonWord_ItemClick);
            _barButtonExcel = NewButton("BarButtonExcel", "doc_export_excel", BarButtonExcel_ItemClick);
            _barButtonPdf = NewButton("BarButtonPdf", "doc_export_pdf", BarButtonPdf_ItemClick);
            _barButtonExportXML = NewButton("BarButtonExportXML", "doc_export_xml", BarButtonExportXML_ItemClick);
            _barButtonShowISN = NewButton("BarButtonShowISN", "info", BarButtonShowISN_ItemClick);
            _barButtonHelp = NewButton("BarButtonHelp", "help", BarButtonHelp_ItemClick, new KeyGesture(Key.F1));
            _barButtonAttachmentFiles = NewButton("BarButtonAttachmentFiles", "attach_file", BarButtonAttachmentFiles_ItemClick);
            _barButtonAttachmentLinks = NewButton("BarButtonAttachmentLinks", "attach_link", BarButtonAttachmentLinks_ItemClick);
            _barButtonAttachmentDocs = NewButton("BarButtonAttachmentDocs", "attach_doc", BarButtonAttachmentDocs_ItemClick);
            _barCheckDialogMode = NewCheck("BarCheckDialogMode", BarCheckDialogMode_CheckedChanged);
            _barCheckGridRowMode = NewCheck("BarCheckGridRowMode", BarCheckGridRowMode_CheckedChanged);

            // The four export buttons are shown only through this submenu. The submenu itself must
            // also be registered with the bar manager before a ribbon group can link to it.
            _barSubItemExport = new BarSubItem { Name = "BarSubItemExport", Glyph = ImageService.GetImage("export_16.svg"), LargeGlyph = ImageService.GetImage("export_32.svg") };
            _barSubItemExport.ItemLinks.Add(_barButtonWord.CreateLink());
            _barSubItemExport.ItemLinks.Add(_barButtonExcel.CreateLink());
            _barSubItemExport.ItemLinks.Add(_barButtonPdf.CreateLink());
            _barSubItemExport.ItemLinks.Add(_barButtonExportXML.CreateLink());
            _barManager.Items.Add(_barSubItemExport);

            // The three attachment kinds (file, link, cloud document) are grouped under a single
            // submenu here. The same three buttons also get their own group on the attachment
            // page.
            _barItemAttachments = new BarSubItem { Name = "BarItemAttachments", Glyph = ImageService.GetImage("attach_16.svg"), LargeGlyph = ImageService.GetImage("attach_32.svg") };
            _barItemAttachments.ItemLinks.Add(_barButtonAttachmentFiles.CreateLink());
            _barItemAttachments.ItemLinks.Add(_barButtonAttachmentLinks.CreateLink());
            _barItemAttachments.ItemLinks.Add(_barButtonAttachmentDocs.CreateLink());
            _barManager.Items.Add(_barItemAttachments);

            // The template combo is read-only for typing, so a template can only be picked from
            // the list. The picked row reaches _printTemplate through EditValueChanged.
            _currentTemplateComboEdit = new ComboBoxEditSettings { IsTextEditable = false };
            _currentTemplateComboEdit.DefaultButtonClick += new SafeEventHandler<RoutedEventArgs>(CurrentTemplateComboEdit_DefaultButtonClick).Handler;
            _barEditCurrentTemplate = new BarEditItem { Name = "BarEditCurrentTemplate", EditSettings = _currentTemplateComboEdit, EditWidth = 150 };
            _barEditCurrentTemplate.EditValueChanged += new SafeEventHandler<RoutedEventArgs>(BarEditCurrentTemplate_EditValueChanged).Handler;
            _barManager.Items.Add(_barEditCurrentTemplate);

            // The ribbon uses the Office 2010 style, with both customization and the simplified
            // ribbon switched off.
            Ribbon = new RibbonControl
            {
                RibbonStyle = RibbonStyle.Office2010,
                UseLayoutRounding = true,
                AllowCustomization = false,
                IsTabStop = false,
                AllowSimplifiedRibbon = false,
            };
            // The application menu holds only the Close command. The application button shows an
            // icon with an empty caption.
            var applicationMenu = new ApplicationMenu();
            applicationMenu.ItemLinks.Add(_barButtonClose.CreateLink());
            Ribbon.ApplicationMenu = applicationMenu;
            Ribbon.ApplicationButtonText = "";
            Ribbon.ApplicationButtonSmallIcon = ImageService.GetImage("hamburger_horizontal_16.svg");
            Ribbon.PageHeaderItemLinks.Add(_barButtonHelp.CreateLink());

            // Both pages go into the default page category and share the header template from the
            // generic resources. RibbonPageHome is added first, so it is the leftmost page.
            var category = new RibbonDefaultPageCategory();
            Ribbon.Categories.Add(category);
            var headerTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"];
            _ribbonPageHome = new RibbonPage { Name = "RibbonPageHome", CaptionTemplate = headerTemplate };
            _ribbonAttachmentPage = new RibbonPage { Name = "RibbonAttachmentPage", CaptionTemplate = headerTemplate };
            category.Pages.Add(_ribbonPageHome);
            category.Pages.Add(_ribbonAttachmentPage);

            // Places a link to each given item into a new group on the page, in argument order, so
            // the order of the arguments is the order of the buttons on screen.
            RibbonPageGroup NewGroup(RibbonPage page, string name, params BarItem[] items)
            {
                var group = new RibbonPageGroup { Name = name };
                foreach (BarItem item in items)
                {
                    group.ItemLinks.Add(item.CreateLink());
                }
                page.Groups.Add(group);
                return group;
            }

            // The home page gets six groups in this order: save, print, export, print template,
            // grid settings, and the group holding the ISN button.
            _ribbonPageSave = NewGroup(_ribbonPageHome, "RibbonPageSave", _barButtonSave, _barButtonSaveAndClose, _barButtonSaveAndNew, _barButtonDraft, _barButtonReload);
            _ribbonPagePrint = NewGroup(_ribbonPageHome, "RibbonPagePrint", _barButtonPrint, _barButtonPrintPreview);
            _ribbonPageExport = NewGroup(_ribbonPageHome, "RibbonPageExport", _barSubItemExport);
            _ribbonPagePrintTemplate = NewGroup(_ribbonPageHome, "RibbonPagePrintTemplate", _barEditCurrentTemplate);
            _ribbonPageGridSettings = NewGroup(_ribbonPageHome, "RibbonPageGridSettings", _barCheckDialogMode, _barCheckGridRowMode);
            _ribbonPageForOther = NewGroup(_ribbonPageHome, "RibbonPageForOther", _barButtonShowISN);
            _ribbonAttachmentPageGroup = NewGroup(_ribbonAttachmentPage, "RibbonAttachmentPageGroup", _barButtonAttachmentFiles, _barButtonAttachmentLinks, _barButtonAttachmentDocs);

            // The layout control arranges its children vertically, so fields added later stack
            // from top to bottom.
            _ribbonStatusBar = new RibbonStatusBarControl();
            _layoutControl = new LayoutControl { Orientation = Orientation.Vertical };

            // The ribbon docks to the top and the status bar to the bottom. The layout control is
            // added last, so with the DockPanel default of filling with its last child it takes
            // the remaining space. The bar manager wraps the whole panel, which lets the ribbon
            // and its items work with the manager.
            var dockPanel = new DockPanel { UseLayoutRounding = true };
            DockPanel.SetDock(Ribbon, Dock.Top);
            dockPanel.Children.Add(Ribbon);
            DockPanel.SetDock(_ribbonStatusBar, Dock.Bottom);
            dockPanel.Children.Add(_ribbonStatusBar);
            dockPanel.Children.Add(_layoutControl);
            _barManager.Child = dockPanel;
            Content = _barManager;

            // IsChanged drives the "*" in the title.
            _isChangedNotifier = new PropertyChangeNotifier(this, IsChangedProperty);
            // Changes to IsChangedProperty are watched through the notifier, and IsChangedChanged
            // updates the title.
            _isChangedNotifier.ValueChanged += new SafeEventHandler<EventArgs>(IsChangedChanged).Handler;

            // Window lifecycle and keyboard events are attached last, after every control they
            // touch has been created.
            Initialized += new SafeEventHandler<EventArgs>(DocumentWindow_Initialized).Handler;
            Activated += new SafeEventHandler<EventArgs>(DocumentWindow_Activated).Handler;
            Closing += new SafeEventHandler<CancelEventArgs>(DocumentWindow_Closing).Handler;
            PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(DocumentWindow_PreviewKeyDown).Handler;
            PropertyChanged += new SafeEventHandler<PropertyChangedEventArgs>(DocumentWindow_PropertyChanged).Handler;
        }

        #region Формирование меню
        /// <summary>
        /// A dialog is ended by setting DialogResult to false, while a modeless window is closed
        /// with Close. In both cases the Closing handler can still ask about unsaved changes. After
        /// the close request, a saved object (non-empty ISN) is removed from the DocumentGridRow
        /// window registry.
        /// </summary>
        protected virtual void CloseDocument()
        {
            if (_isDialog)
            {
                DialogResult = false;
            }
            else
            {
                Close();
            }
            if (PO.ISN != Guid.Empty)
            {
                DocumentGridRow.RemoveDocWindow(PO.ISN);
            }
        }

        /// <summary>
        /// Does nothing in read-only mode or when InnerSave reports failure, so the window stays
        /// open with its edits. On success _forceClose is set before closing so that
        /// DocumentWindow_Closing skips the unsaved-changes question. A dialog is ended with
        /// DialogResult true.
        /// </summary>
        protected void SaveAndCloseDocument()
        {
            if (!_isReadOnly)
            {
                if (InnerSave())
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
        }

        /// <summary>
        /// Returns false without saving in read-only mode. isAsDraft is passed straight to
        /// InnerSave, which is how the Draft button differs from Save.
        /// </summary>
        protected bool SaveDocument(bool isAsDraft = false)
        {
            bool result = false;
            if (!_isReadOnly)
            {
                result = InnerSave(isAsDraft);
                // IsChanged is set from the save result before the post-save refresh and set again
                // at the end. The final value is therefore always !result, even if the refresh
                // steps raise the flag.
                IsChanged = !result;
                if (result == true)
                {
                    // If the config is null, the conditional access yields null and
                    // Convert.ToBoolean turns it into false, so no step is recorded.
                    if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
                    {
                        CallsRecordingHelper.RecordCallStepInFile(
                            $"{Definition.FullCaption} ({Definition.POType}) directory window reload after save start");
                    }

                    // A successful save moves the window into edit mode, because the object is now
                    // stored. The grids and report buttons are then refreshed to match.
                    _viewMode = WindowViewMode.Edit;
                    OnEditUpper();

                    RefreshRequiredGrids();
                    SetReportBarButtonsProperties();
                    
                    if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
                    {
                        CallsRecordingHelper.RecordCallStepInFile(
                            $"{Definition.FullCaption} ({Definition.POType}) directory window reload after save finished");
                    }
                }
                IsChanged = !result;
            }
            return result;
        }

        /// <summary>
        /// In dialog mode InnerSave is not called, so result stays false. Nothing is saved, the
        /// window keeps its object, and IsChanged ends up true.
        /// </summary>
        protected bool SaveAndNewDocument()
        {
            bool result = false;
            if (!_isReadOnly)
            {
                if (!_isDialog)
                {
                    result = InnerSave();
                }

                if (result == true)
                {
                    // After a successful save the window switches to the NewAfterSave view mode,
                    // and OnNewAfterSaveUpper prepares the next object.
                    _viewMode = WindowViewMode.NewAfterSave;
                    OnNewAfterSaveUpper();

                    // The first tab is selected again only when keyboard focus sits inside a later
                    // tab. For example, with three tabs and focus in tab 2, the loop checks tabs 1
                    // and 2, finds the focus and selects tab 0. Focus in tab 0, or a single tab,
                    // leaves the selection unchanged.
                    bool needSelectFirstTab = false;
                    if (_generalTabControl != null && _generalTabControl.Items.Count > 1)
                    {
                        for (int i = 1; i <= _generalTabControl.Items.Count - 1; i++)
                        {
                            DXTabItem item = (DXTabItem)_generalTabControl.Items[i];
                            if (item.IsKeyboardFocusWithin)
                            {
                                needSelectFirstTab = true;
                                break;
                            }
                        }
                    }
                    if (needSelectFirstTab)
                    {
                        DXTabItem firstItem = (DXTabItem)_generalTabControl.Items[0];
                        _generalTabControl.SelectedContainer = firstItem;
                    }
                    // Focus returns to the same control used on first activation, ready for
                    // entering the next object.
                    ControlsHelper.SetFocus(_setFocusOnActivation, true);
                }
                IsChanged = !result;
            }
            return result;
        }



        /// <summary>
        /// The reload hook does nothing here. After it runs, BarButtonReload_ItemClick redraws the
        /// fields and clears IsChanged.
        /// </summary>
        protected virtual void ReLoad()
        {
        }
        #endregion

        #region Save-проверка данных----------------
        /// <summary>
        /// The base save always succeeds without storing anything. A subclass override supplies the
        /// actual save and returns false to keep the window open and dirty.
        /// </summary>
        protected virtual bool InnerSave(bool isAsDraft = false)
        {
            return true;
        }

        /// <summary>
        /// Унифицированная проверка контролов перед сохранением - используется формой не переводя фокус
        /// </summary>
        protected bool InnerValidate(out string errorMgs, bool validateWithoutRequired = false)
        {
            // Controls are checked in list order, and the first one that fails stops the loop,
            // returning false with the helper's message in errorMgs. When every control passes, or
            // the list is empty, the result is the form-level Validate.
            for (int i = 0; i <= Controls.Count - 1; i++)
            {
                Control control = Controls[i].Control;
                try
                {
                    // validateWithoutRequired is passed through to the helper. The last argument
                    // is false, so focus stays where it is.
                    if (!ControlsHelper.DoValidateAndSetFocus(control, out errorMgs, validateWithoutRequired, false))
                    {
                        return false;
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // When the helper throws ArgumentOutOfRangeException for a control, the check
                    // for that control is handed to CustomControlValidate, and the loop continues
                    // with the next control.
                    CustomControlValidate(control, validateWithoutRequired);
                }
            }
            errorMgs = null;
            return Validate();
        }

        /// <summary>
        /// This per-control hook returns true in the base class, so controls passed to it are
        /// accepted unless a subclass decides otherwise.
        /// </summary>
        protected virtual bool CustomControlValidate(Control control, bool validateWithoutRequired)
        {
            return true;
        }

        /// <summary>
        /// Form-level rules run only after every control has passed. The base class accepts
        /// everything.
        /// </summary>
        protected virtual bool Validate()
        {
            return true;
        }
        #endregion

        #region Ribbon handlers
        private void BarButtonSave_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            SaveDocument();
        }

        private void BarButtonSaveAndClose_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            SaveAndCloseDocument();
        }

        private void BarButtonSaveAndNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveAndNewDocument();
        }

        private void BarButtonDraft_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            SaveDocument(true);
        }

        /// <summary>
        /// After the subclass reloads, the fields are redrawn for view or edit depending on
        /// _isReadOnly. The grids are refreshed and the window is marked unchanged, since it now
        /// shows the stored state.
        /// </summary>
        private void BarButtonReload_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ReLoad();

            if (_isReadOnly)
            {
                OnViewUpper();
            }
            else
            {
                OnEditUpper();
            }

            RefreshRequiredGrids();

            IsChanged = false;
        }

        private void BarButtonAttachmentFiles_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ShowAttachmentsWindow(AttachType.File);
        }

        private void BarButtonAttachmentLinks_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ShowAttachmentsWindow(AttachType.Link);
        }

        private void BarButtonAttachmentDocs_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ShowAttachmentsWindow(AttachType.Cloud);
        }

        /// <summary>
        /// The attachments window opens modally for the object's ISN and the chosen attachment
        /// kind. It inherits the read-only flag, the caption and the registry key, so it cannot
        /// edit when this window cannot.
        /// </summary>
        private void ShowAttachmentsWindow(AttachType attachedType)
        {
            AttachmentsWindow attachmentsWindow = new(POISN(), attachedType, _isReadOnly)
            {
                Caption = Caption,
                RegistryKey = _registryKey
            };
            attachmentsWindow.ShowDialog();
        }

        private void BarButtonClose_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            CloseDocument();
        }

        /// <summary>
        /// The print, preview and export handlers share one pattern: run the pre-print step, then
        /// pass the currently selected template and a PrintMode to OnPrintPreview. Only the
        /// PrintMode differs between them.
        /// </summary>
        private void BarButtonPrint_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ValidateWithNoneAndAlsoFillDocumentForPrint();
            OnPrintPreview(_printTemplate, PrintMode.Print);
        }

        private void BarButtonPrintPreview_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ValidateWithNoneAndAlsoFillDocumentForPrint();
            OnPrintPreview(_printTemplate, PrintMode.PrintPreview);
        }

        private void BarButtonWord_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ValidateWithNoneAndAlsoFillDocumentForPrint();
            OnPrintPreview(_printTemplate, PrintMode.ExportToWord);
        }

        /// <summary>
        /// The XML export and ISN buttons are empty virtual handlers. They do something only in
        /// subclasses that override them.
        /// </summary>
        protected virtual void BarButtonExportXML_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

        }

        protected virtual void BarButtonShowISN_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

        }

        private void BarButtonExcel_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ValidateWithNoneAndAlsoFillDocumentForPrint();
            OnPrintPreview(_printTemplate, PrintMode.ExportToExcel);
        }

        private void BarButtonPdf_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            ValidateWithNoneAndAlsoFillDocumentForPrint();
            OnPrintPreview(_printTemplate, PrintMode.ExportToPdf);
        }

        private void BarEditCurrentTemplate_EditValueChanged(object sender, RoutedEventArgs e)
        {
            // EditValue is cast directly to TemplatesCacheRow, so the combo is expected to hold
            // rows of that type. The result is the template used by every print and export button.
            _printTemplate = (TemplatesCacheRow)_barEditCurrentTemplate.EditValue;
        }

        private void BarButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
        {

            // The help topic is taken from the resolved Definition.
            Settings.HostingEnvironment.ShowHelp(Definition.HelpId);
        }

        protected void ValidateWithNoneAndAlsoFillDocumentForPrint(bool isForExportToXML = false)
        {
        }

        private void BarCheckDialogMode_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The two check items drive the same GridMode property from opposite directions:
            // checking dialog mode turns grid mode off, while checking grid-row mode turns it on.
            GridMode = !_barCheckDialogMode.IsChecked.Value;
        }

        private void BarCheckGridRowMode_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            GridMode = _barCheckGridRowMode.IsChecked.Value;
        }

        /// <summary>
        /// Applies the mode to every grid registered as supporting dialog mode. If no such list
        /// exists, nothing happens.
        /// </summary>
        void GridModeChanged(bool mode)
        {
            if (_addedGridsWithSupportDialogMode != null)
            {
                foreach (DocumentGridControl grid in _addedGridsWithSupportDialogMode)
                {
                    grid.IsGridMode = mode;
                }
            }
        }
        #endregion

        private void DropDownBrowseEnd(object sender)
        {
            StatusBarCurrentRow.Content = "";
        }

        /// <summary>
        /// Grids report the current row text here, and DropDownBrowseEnd clears it again.
        /// </summary>
        internal protected void WriteToStatusBarForCurrentRow(object sender, string msg)
        {
            StatusBarCurrentRow.Content = msg;
        }

        /// <summary>
        /// Enter in a grid saves and closes, and Escape closes, so these behave the same as the
        /// matching ribbon commands.
        /// </summary>
        internal protected void OnGridControlEnterPressed(object sender, EventArgs e)
        {
            SaveAndCloseDocument();
        }

        internal protected void OnGridEscapePressed(object sender, EventArgs e)
        {
            CloseDocument();
        }

        /// <summary>
        /// Being a static member of a generic class, one copy exists per constructed
        /// POWindow&lt;T&gt;, shared by every window of that T.
        /// </summary>
        static RoutedEventHandler TextChangedHandler { get; set; }

        /// <summary>
        /// Initial focus is set only once. Until then _firstActivation also makes TextChanged
        /// ignore edits, so values filled in while loading do not mark the window as changed.
        /// </summary>
        void DocumentWindow_Activated(object sender, EventArgs e)
        {
            if (_firstActivation)
            {
                ControlsHelper.SetFocus(_setFocusOnActivation, true);
                _firstActivation = false;
            }
        }

        /// <summary>
        /// The handler is registered for a whole class, not for one window, so it finds the window
        /// that owns the sender. It acts only when that window is a POWindow&lt;T&gt; with the same
        /// T. It returns early if the window is already dirty or has not yet been activated for the
        /// first time.
        /// </summary>
        static void TextChanged(object sender, RoutedEventArgs e)
        {
            if (Window.GetWindow((DependencyObject)sender) is POWindow<T> d)
            {
                if (d.IsChanged || d._firstActivation)
                {
                    return;
                }
                d.IsChanged = true;
            }
        }

        /// <summary>
        /// EventManager.RegisterClassHandler attaches the handler to every instance of the class
        /// across the application, not just to this window's controls. Here edit-value changes are
        /// caught for ImageEdit, and visible-row-count changes for DocumentGridControl.
        /// </summary>
        protected virtual void SetEvents()
        {
            TextChangedHandler = TextChanged;
            EventManager.RegisterClassHandler(typeof(ImageEdit), BaseEdit.EditValueChangedEvent, TextChangedHandler);
            GridRowsChangedHandler = GridRowsChanged;
            EventManager.RegisterClassHandler(typeof(DocumentGridControl), DocumentGridControl.VisibleRowsCountChanged, GridRowsChangedHandler);
        }

        /// <summary>
        /// Settings are stored only when the minimized state or the quick-access toolbar position
        /// differs from the remembered values, and never while settings are being restored.
        /// Example: the remembered _ribbonToolbarShowAbove is true because the mode was Default,
        /// and the mode is now ShowAbove; the mode is not Default, so settings are stored.
        /// </summary>
        void Ribbon_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (_restoringSettings)
            {
                return;
            }
            bool storeSettings = _ribbonIsMinimized != Ribbon.IsMinimized;
            if (!storeSettings)
            {
                if (_ribbonToolbarShowAbove)
                {
                    storeSettings = Ribbon.ToolbarShowMode != RibbonQuickAccessToolbarShowMode.Default;
                }
                else
                {
                    storeSettings = Ribbon.ToolbarShowMode != RibbonQuickAccessToolbarShowMode.ShowAbove;
                }
            }
            if (storeSettings)
            {
                StoreSettings();
            }
            // The remembered values are updated after the comparison, so the next size change is
            // compared with the current state.
            _ribbonIsMinimized = Ribbon.IsMinimized;
            _ribbonToolbarShowAbove = Ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default;

            SetCurrentTemplate();
        }

        /// <summary>
        /// Under the Win11 theme, a simplified ribbon gets a 30-unit combo with the simplified item
        /// template, and a full ribbon gets 60 units with the full template. Other themes change
        /// only the template and keep the height they have.
        /// </summary>
        void SetCurrentTemplate()
        {
            if (Settings.IsWin11Theme)
            {
                if (Ribbon.IsSimplified)
                {
                    _barEditCurrentTemplate.EditHeight = 30;
                    _currentTemplateComboEdit.ItemTemplate = (DataTemplate)Settings.GenericResources["CurrentTemplateComboSimplifiedTemplate"];
                }
                else
                {
                    _barEditCurrentTemplate.EditHeight = 60;
                    _currentTemplateComboEdit.ItemTemplate = (DataTemplate)Settings.GenericResources["CurrentTemplateComboTemplate"];
                }
            }
            else
            {
                _currentTemplateComboEdit.ItemTemplate = (DataTemplate)Settings.GenericResources["CurrentTemplateComboTemplate"];
            }
        }

        /// <summary>
        /// Nothing happens here unless a user is logged in. Without a login there is neither a
        /// prompt nor stored settings.
        /// </summary>
        void DocumentWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Settings.LoginService.IsLoggedIn)
            {
                // The question is asked only when the close was not forced by a completed
                // save-and-close, there are unsaved changes, and the user's parameters ask for
                // confirmation.
                if (!_forceClose && IsChanged && Settings.ParametersService.QuestWhenCloseWind())
                {
                    // A minimized window is restored first so that the owned message box appears
                    // where the user can see it.
                    if (WindowState == WindowState.Minimized)
                    {
                        WindowState = WindowState.Normal;
                    }
                    if (MessageBox.Show(Common.Resources.QuestionWhenCloseWindow, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes, this) == MessageBoxResult.No)
                    {
                        e.Cancel = true;
                    }
                }

                // Settings are stored only when the close goes ahead. Answering No leaves both the
                // window and its stored settings unchanged.
                if (!e.Cancel)
                {
                    StoreSettings();
                }
            }
        }

        void DocumentWindow_Initialized(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// PreviewKeyDown tunnels, so these keys reach the window before the focused control. Each
        /// branch matches Keyboard.Modifiers exactly; for example, Ctrl+Shift+F4 matches none of
        /// the F4 branches and is left unhandled. Keys marked handled are not passed on.
        /// </summary>
        void DocumentWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F4 && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                Settings.HostingEnvironment.ClosePanels();
                e.Handled = true;
            }
            else if (e.Key == Key.F4 && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                // Ctrl+F4 closes directly and is not forced, so the unsaved-changes question can
                // still come up.
                Close();
            }
            else if (e.Key == Key.F4 && Keyboard.Modifiers == ModifierKeys.None && e.Source is not PopupCalcEditExt)
            {
                OnF4();
                e.Handled = true;
            }
            else if (e.Key == Key.F2 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF2();
                e.Handled = true;
            }
            else if (e.Key == Key.F3 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF3();
                e.Handled = true;
            }
            else if (e.Key == Key.F6 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF6();
                e.Handled = true;
            }
            else if (e.Key == Key.F7 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF7();
                e.Handled = true;
            }
            else if (e.Key == Key.F8 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF8();
                e.Handled = true;
            }
            else if (e.Key == Key.F9 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF9();
                e.Handled = true;
            }
            else if (e.Key == Key.F9 && Keyboard.Modifiers == ModifierKeys.Control)
            {
                OnCtrlF9();
                e.Handled = true;
            }
            else if (e.Key == Key.F9 && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                OnShiftF9();
                e.Handled = true;
            }
            else if (e.Key == Key.F8 && Keyboard.Modifiers == ModifierKeys.Shift)
            {
                OnShiftF8();
                e.Handled = true;
            }
            else if (e.Key == Key.F11 && Keyboard.Modifiers == ModifierKeys.None)
            {
                OnF11();
                e.Handled = true;
            }
            else if (e.Key == Key.F11 && Keyboard.Modifiers == ModifierKeys.Control)
            {
                OnCtrlF11();
                e.Handled = true;
            }
            else if (e.Key == Key.D1 && Keyboard.Modifiers == ModifierKeys.Control)
            {
                OnCtrl1();
                e.Handled = true;
            }
            else if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (_addedButtons != null)
                {
                    foreach (Button button in _addedButtons)
                    {
                        if (button.IsKeyboardFocused)
                        {
                            e.Handled = true;
                            SaveAndCloseDocument();
                            break;
                        }
                    }
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.O)
            {
                Settings.HostingEnvironment.ShowOptionsWindow();
                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.G)
            {
                // Ctrl+G is marked handled even when no subscriber is attached.
                PreviewKeyDownControlKeyG?.Invoke();
                e.Handled = true;
            }
            else if (e.Key == Key.F5 && Keyboard.Modifiers == ModifierKeys.None && _barButtonPrintPreview.IsVisible && _barButtonPrintPreview.IsEnabled)
            {
                BarButtonPrintPreview_ItemClick(this, null);
                e.Handled = true;
            }
        }

        private void CurrentTemplateComboEdit_DefaultButtonClick(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Called by the constructor only when no object was passed in. It is expected to assign
        /// PO, since the base version leaves it null.
        /// </summary>
        protected virtual void GetPO()
        {

        }
    }
}
