/*
 * Builds and runs the generic document window's extension UI, print setup and saved window
 * settings. Extension metadata (tabs, groups, fields) is walked recursively into DevExpress layout
 * groups. Each field becomes an editor chosen by its data item type and is registered with the
 * extension manager, which later loads, defaults or reads back values through the Extension object
 * tied to PO.ExtensionValues. Window size, state and ribbon options are read from and written to a
 * per-window key under the current user's registry, with defaults used when that fails. The
 * On*Upper methods set the order for mode changes: a virtual data-loading hook runs first, then
 * toolbar and status state, extension values and read-only state are applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Ardalis.SmartEnum;
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Serilog;
using DateEdit = DevExpress.Xpf.Editors.DateEdit;
using DockLayoutManager = DevExpress.Xpf.Docking.DockLayoutManager;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using UIElement = QuataVik.SME.Core.UI.MetaData.UIElement;
using DocumentExtensionDefinition = QuataVik.SME.Core.UI.MetaData.DocumentExtensionDefinition;
using LayoutGroup = DevExpress.Xpf.LayoutControl.LayoutGroup;
using CommonResources = QuataVik.SME.Common.Resources;
using DataViewDefinition = QuataVik.SME.Core.UI.MetaData.DataViewDefinition;

namespace QuataVik.SME.Core.UI.PersistableObject
{
    public partial class POWindow<T> : ThemedWindow, IPOWindow, IScanable, IMagneticCardReadable, IPOWindowInfo, INotifyPropertyChanged where T : SME.Common.Models.PersistableObject, new()
    {
        /// <summary>
        /// Writes value into the property named by the descriptor's DataItemName, which is either a
        /// plain name or "Owner.Prop". For a dotted name, only the first two segments are used: the
        /// first is read from src by reflection and becomes the target object. For example,
        /// "Client.Name" sets Name on src.Client. A name that starts with a dot has IndexOf == 0,
        /// so it is treated as a plain name.
        /// </summary>
        private static void SetPropertyValue(object src, ControlDescriptor controlDescriptor, object value)
        {
            string prop;
            object obj;
            if (controlDescriptor.DataItemName.IndexOf('.') > 0)
            {
                string[] names = controlDescriptor.DataItemName.Split('.');
                prop = names[1];
                obj = src.GetType().GetProperty(names[0]).GetValue(src, null);
            }
            else
            {
                prop = controlDescriptor.DataItemName;
                obj = src;
            }
            // The property is looked up on the runtime type of the target object, not on T.
            PropertyInfo prInfo = obj.GetType().GetProperty(prop);

            // Drop-down and calculator editors hand back values that may not match the property
            // type. For non-nullable properties the value is converted to a string and passed
            // through ASSetValue, and nullable properties are set directly. The nullable test
            // matches on the type name, so a type such as Nullable<int> qualifies.
            if (controlDescriptor.Control is DropDownControl || controlDescriptor.Control is PopupCalcEditExt)
            {
                if (prInfo.PropertyType.Name.Contains("Nullable"))
                {
                    prInfo.SetValue(obj, value);
                }
                else
                {
                    prInfo.ASSetValue(obj, Convert.ToString(value));
                }
            }
            else
            {
                prInfo.SetValue(obj, value);
            }
        }

        /// <summary>
        /// Adds every top-level element of the extension definition to the window's root layout,
        /// since a null parent group is passed. A null definition adds nothing.
        /// </summary>
        protected void ConstructExtensionUI(DocumentExtensionDefinition documentExtensionDef)
        {
            if (documentExtensionDef == null)
                return;
            foreach (var uiElement in documentExtensionDef.Elements)
            {
                AddExtensionUIElement(uiElement, null);
            }
        }

        /// <summary>
        /// Places each extension tab's elements into a tab page. A tab whose CaptionId equals an
        /// existing tab item's Name (both trimmed, both non-blank) reuses that page's
        /// LayoutControl. Any other tab gets a new tabbed group. A tab control is created only when
        /// tabs exist and none was supplied.
        /// </summary>
        protected void ConstructExtensionTabbedUI(DocumentExtensionDefinition documentExtensionDef, DXTabControl tabControl)
        {
            if (documentExtensionDef == null)
                return;
            if (documentExtensionDef.Tabs.Count > 0)
            {
                if (tabControl == null)
                {
                    tabControl = AddTabControl(null);
                }
                foreach (UITab tab in documentExtensionDef.Tabs)
                {
                    LayoutGroup lg = null;
                    foreach (DXTabItem tc in TabControls)
                    {
                        if (!string.IsNullOrWhiteSpace(tc.Name) && !string.IsNullOrWhiteSpace(tab.CaptionId) &&
                            tc.Name.Trim() == tab.CaptionId.Trim())
                        {
                            lg = ((LayoutControl)tc.Content);
                            break;
                        }
                    }
                    // No existing page matched, so a new page is created with the tab's caption.
                    // Its elements are then added to it.
                    if (lg == null)
                    {
                        lg = AddTabbedGroup(tabControl, tab.Caption, "", "Tab");
                    }
                    foreach (var uiElement in tab.Elements)
                    {
                        AddExtensionUIElement(uiElement, lg);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive step of the extension layout. A UIGroup becomes a nested layout group that
        /// holds its children, and a UIField becomes an editor in the current group. Element kinds
        /// other than these two are skipped without output.
        /// </summary>
        private void AddExtensionUIElement(UIElement headerUIElement, LayoutGroup headerLayoutGroup)
        {
            if (headerUIElement is UIGroup uiGroup)
            {
                // A group with a blank caption is drawn as a plain Group with no frame. A
                // captioned group is drawn as a GroupBox, with horizontal or vertical orientation
                // taken from IsHorizontal.
                LayoutGroup lg = AddLayoutGroup(headerLayoutGroup,
                    string.IsNullOrWhiteSpace(uiGroup.Caption) ? LayoutGroupView.Group : LayoutGroupView.GroupBox,
                    uiGroup.IsHorizontal ? Orientation.Horizontal : Orientation.Vertical, uiGroup.Caption);
                lg.IsCollapsible = uiGroup.IsCollapsible;
                lg.IsCollapsed = uiGroup.IsCollapsed;
                foreach (var uiElement in uiGroup.Elements)
                {
                    AddExtensionUIElement(uiElement, lg);
                }
            }
            else if (headerUIElement is UIField uiField)
            {
                AddExtensionFieldControl(uiField, headerLayoutGroup);
            }
        }

        /// <summary>
        /// Creates the editor for one extension field inside lg and registers it with the extension
        /// manager together with its ReadOnlySource. The data item's runtime type picks the editor:
        /// string, tree node, number, date, time or boolean. Any other data item type gets no
        /// control and no registration.
        /// </summary>
        private void AddExtensionFieldControl(UIField uf, LayoutGroup lg)
        {
            DataItem di = uf.DataItem;
            // Left is the fallback for any metadata alignment value that the switch does not list.
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;
            switch (uf.HorizontalAlignment)
            {
                case MetaData.HorizontalAlignment.Stretch:
                    horizontalAlignment = HorizontalAlignment.Stretch;
                    break;
                case MetaData.HorizontalAlignment.Left:
                    horizontalAlignment = HorizontalAlignment.Left;
                    break;
                case MetaData.HorizontalAlignment.Right:
                    horizontalAlignment = HorizontalAlignment.Right;
                    break;
                case MetaData.HorizontalAlignment.Center:
                    horizontalAlignment = HorizontalAlignment.Center;
                    break;
            }
            // A hidden caption wins over everything else. Otherwise a non-blank field caption
            // overrides the data item's own caption.
            string caption;
            if (uf.HideCaption)
            {
                caption = string.Empty;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(uf.Caption))
                {
                    caption = di.Caption;
                }
                else
                {
                    caption = uf.Caption;
                }
            }

            if (di is StringDataItem sdi)
            {
                if (uf.DropDownItem == null)
                {
                    TextEditExt te = AddStringControl(lg, caption, sdi.Required, sdi.Length, horizontalAlignment);
                    // For left-aligned strings, a handler is attached that runs on every edit
                    // value change (TrimEditValueChanged).
                    if (sdi.LeftAlign)
                    {
                        te.EditValueChanged += CommonEventHandlers.TrimEditValueChanged;
                    }
                    _extensionManager.AddControlToExtensionsList(te, di, uf.ReadOnlySource);
                }
                else
                {
                    // The drop-down view is always created from the item's Group. When Name
                    // differs from Group, it names a stored data view definition for that group,
                    // which is applied unless it is missing or marked as the default.
                    IServiceProvider serviceProvider = Settings.ServiceProvider;
                    var dropDownService = serviceProvider.GetRequiredService<IDropDownService>();
                    IDropDownView dv = dropDownService.CreateDropDown(uf.DropDownItem.Group);
                    if (uf.DropDownItem.Group != uf.DropDownItem.Name)
                    {
                        var dvdService = serviceProvider.GetRequiredService<IDVDService>();
                        DataViewDefinition dvd = dvdService.Load(uf.DropDownItem.Group, uf.DropDownItem.Name);
                        if (dvd != null && !dvd.IsDefault)
                        {
                            dv.ApplyDataViewDefinition(dvd);
                        }
                    }
                    // Comment-style drop-downs take precedence over multi-select. A plain
                    // single-select drop-down is the fallback and is the only one that gets the
                    // CheckValue and ShowComment options.
                    if (uf.DropDownItem.IsDropDownComment)
                    {
                        DropDownCommentControl ddc = AddDropDownCommentControl(lg, caption, sdi.Required, dv, sdi.Length, horizontalAlignment);
                        ddc.IsTextEditable = uf.DropDownItem.IsTextEditable;
                        _extensionManager.AddControlToExtensionsList(ddc, di, uf.ReadOnlySource);
                    }
                    else if (uf.DropDownItem.IsMultiSelect)
                    {
                        MultiSelectDropDownControl msdc = AddMultiSelectDropDownControl(lg, caption, sdi.Required, dv, horizontalAlignment);
                        _extensionManager.AddControlToExtensionsList(msdc, di, uf.ReadOnlySource);
                    }
                    else
                    {
                        DropDownControl ddc = AddDropDownControl(lg, caption, sdi.Required, dv, uf.DropDownItem.AllowAdditionButtons, horizontalAlignment);
                        ddc.CheckValue = uf.DropDownItem.CheckValue;
                        ddc.ShowComment = uf.DropDownItem.ShowComment;
                        _extensionManager.AddControlToExtensionsList(ddc, di, uf.ReadOnlySource);
                    }
                }
            }
            else if (di is TreeNodeDataItem tndi)
            {
                // Tree-node fields use the named tree as the drop-down source. The comment
                // control's text length comes from the tree's CaptionLen. DropDownItem is optional
                // here: when it is null, a plain drop-down is built with the data item's own
                // AllowAdditionButtons.
                TreeNodes t = new TreeNodes(tndi.TreeName);
                if (uf.DropDownItem != null && uf.DropDownItem.IsDropDownComment)
                {
                    DropDownCommentControl ddc = AddDropDownCommentControl(lg, caption, tndi.Required, t, tndi.Tree.CaptionLen, horizontalAlignment);
                    ddc.IsTextEditable = uf.DropDownItem.IsTextEditable;
                    _extensionManager.AddControlToExtensionsList(ddc, di, uf.ReadOnlySource);
                }
                else if (uf.DropDownItem != null && uf.DropDownItem.IsMultiSelect)
                {
                    MultiSelectDropDownControl msdc = AddMultiSelectDropDownControl(lg, caption, tndi.Required, t, horizontalAlignment);
                    _extensionManager.AddControlToExtensionsList(msdc, di, uf.ReadOnlySource);
                }
                else
                {
                    DropDownControl ddc = AddDropDownControl(lg, caption, tndi.Required, t, tndi.AllowAdditionButtons, horizontalAlignment);
                    if (uf.DropDownItem != null)
                    {
                        ddc.CheckValue = uf.DropDownItem.CheckValue;
                        ddc.ShowComment = uf.DropDownItem.ShowComment;
                    }
                    _extensionManager.AddControlToExtensionsList(ddc, di, uf.ReadOnlySource);
                }
            }
            else if (di is NumberDataItem ndi)
            {
                // Length, precision, sign and currency format are all taken from the number data
                // item, so the metadata alone fixes the editor's input range.
                PopupCalcEditExt pce = AddNumericControl(lg, caption, ndi.Required, ndi.Length, ndi.Precision, ndi.AllowNegativeNumbers, ndi.UseCurrencyFormat, horizontalAlignment);
                _extensionManager.AddControlToExtensionsList(pce, di, uf.ReadOnlySource);
            }
            else if (di is DateDataItem ddi)
            {
                DateEditControl dec = AddDateControl(lg, caption, ddi.Required, ddi.UseLongDate, horizontalAlignment);
                _extensionManager.AddControlToExtensionsList(dec, di, uf.ReadOnlySource);
            }
            else if (di is TimeDataItem tdi)
            {
                TimeEditControl tec = AddTimeControl(lg, caption, tdi.Required, tdi.ShowSeconds, horizontalAlignment);
                _extensionManager.AddControlToExtensionsList(tec, di, uf.ReadOnlySource);
            }
            else if (di is BooleanDataItem)
            {
                CheckEditExt cb = AddBooleanControl(lg, caption, horizontalAlignment);
                _extensionManager.AddControlToExtensionsList(cb, di, uf.ReadOnlySource);
            }
        }

        /// <summary>
        /// Delegates to the extension manager, which holds every control registered above, so it
        /// must run after the extension UI has been built.
        /// </summary>
        protected void SetExtensionUIReadOnly(bool isReadOnly)
        {
            _extensionManager.SetExtensionUIReadOnly(isReadOnly);
        }

        public DocumentExtension Extension { get; set; }


        /// <summary>
        /// Assigning null clears the definition, the Extension object and the document's stored
        /// extension values. Assigning a different definition creates a new Extension whose Values
        /// refer to PO.ExtensionValues. Re-assigning the same instance keeps the current Extension
        /// unchanged.
        /// </summary>
        public DocumentExtensionDefinition ExtensionDefinition
        {
            get => _extensionDefinition;
            set
            {
                if (value == null)
                {
                    _extensionDefinition = null;
                    Extension = null;
                    PO.ExtensionValues = null;
                }
                else
                {
                    if (_extensionDefinition != value)
                    {
                        _extensionDefinition = value;
                        Extension = new DocumentExtension(value) { Values = PO.ExtensionValues };
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until a definition has been set, because Extension is null before that.
        /// </summary>
        protected void LoadDataToExtensionControls()
        {
            if (ExtensionDefinition == null)
                return;
            _extensionManager.LoadDataToExtensionControls(Extension);
        }

        protected void SetExtensionDefaultValues()
        {
            _extensionManager.SetExtensionDefaultValues();
        }

        protected void SetExtensionValues()
        {
            _extensionManager.SetExtensionValues(Extension);
        }

        /// <summary>
        /// Sets localized captions on the print and export ribbon items, then decides which print
        /// controls show. Only XML, DOC, DOCX and DOCM templates are kept. With none, no template
        /// is selected. With one, it is selected and the chooser stays hidden. With several, the
        /// chooser is shown and preselects the template whose name matches the default template, or
        /// nothing if none matches.
        /// </summary>
        private void SetupPrinting()
        {
            _barButtonExportXML.IsVisible = AllowExportToXml;
            _ribbonPagePrint.Caption = CommonResources.Print;
            _ribbonPagePrintTemplate.Caption = CommonResources.PrintTemplate;
            _barButtonPrint.Content = CommonResources.Print;
            _barButtonPrintPreview.Content = CommonResources.View;
            _barButtonExcel.Content = CommonResources.ExportToExcel;
            _barButtonWord.Content = CommonResources.ExportToWord;
            _barButtonPdf.Content = CommonResources.ExportToPDF;
            _barSubItemExport.Content = CommonResources.Export;
            if (AllowPrint())
            {
                _printTemplates = new BindingList<TemplatesCacheRow>();
                foreach (TemplatesCacheRow tr in PrintTemplates())
                {
                    if (tr.FileFormat == PrintTemplateFileFormatSE.XML
                        || tr.FileFormat == PrintTemplateFileFormatSE.DOC
                        || tr.FileFormat == PrintTemplateFileFormatSE.DOCX
                        || tr.FileFormat == PrintTemplateFileFormatSE.DOCM)
                    {
                        _printTemplates.Add(tr);
                    }
                }
                if (_printTemplates.Count == 0)
                {
                    _barEditCurrentTemplate.IsVisible = false;
                    _printTemplate = null;
                    _ribbonPagePrintTemplate.IsVisible = false;
                }
                else if (_printTemplates.Count == 1)
                {
                    _barEditCurrentTemplate.IsVisible = false;
                    _printTemplate = _printTemplates[0];
                    _ribbonPagePrintTemplate.IsVisible = false;
                }
                else
                {
                    TemplatesCacheRow defTemplate = DefaultPrintTemplate();
                    _printTemplate = _printTemplates.FirstOrDefault(p => p.Name == defTemplate.Name);
                    _currentTemplateComboEdit.ItemsSource = _printTemplates;
                    _barEditCurrentTemplate.EditValue = _printTemplate;
                }
            }
            else
            {
                _barEditCurrentTemplate.IsVisible = false;
                _barButtonPrint.IsVisible = false;
                _barButtonPrintPreview.IsVisible = false;
                _barButtonWord.IsVisible = false;
                _barButtonExcel.IsVisible = false;
                _barButtonPdf.IsVisible = false;
                _ribbonPagePrint.IsVisible = false;
                _ribbonPageExport.IsVisible = AllowExportToXml;
                _ribbonPagePrintTemplate.IsVisible = false;
            }
        }

        /// <summary>
        /// Restores window layout from HKCU under Settings.RegistryKey\Document
        /// Windows\&lt;_registryKey&gt;. Defaults are used, and GridMode is forced to true, when
        /// the key name is blank, the subkey is missing, or reading throws. _restoringSettings is
        /// true only while a restore runs, including the default restore.
        /// </summary>
        protected void RestoreSettings(double defaultWidth, double defaultHeight)
        {
            bool defaultSettings = false;
            if (string.IsNullOrWhiteSpace(_registryKey))
            {
                defaultSettings = true;
            }
            else
            {
                try
                {
                    _restoringSettings = true;
                    using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\" + @"Document Windows" + @"\" + _registryKey))
                    {
                        if (rk == null)
                        {
                            defaultSettings = true;
                        }
                        else
                        {
                            RestoreSettings(defaultWidth, defaultHeight, rk);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while opening or reading the key is not rethrown. Default
                    // settings are applied instead.
                    defaultSettings = true;
                }
                finally
                {
                    _restoringSettings = false;
                }
            }
            if (defaultSettings)
            {
                _restoringSettings = true;
                RestoreSettings(defaultWidth, defaultHeight, null);
                _restoringSettings = false;
                GridMode = true;
            }
        }

        /// <summary>
        /// With no key, the window gets computed default sizes and a minimized ribbon. With a key,
        /// each stored flag defaults to "1" when absent. State "0" means maximized, and any other
        /// value means normal. RibbonToolbarMode "1" maps to Default and anything else to
        /// ShowAbove. The current print template is re-applied in both cases.
        /// </summary>
        protected virtual void RestoreSettings(double defaultWidth, double defaultHeight, RegistryKey rk)
        {
            if (rk == null)
            {
                this.Width = SizeCalculator.Width(defaultWidth);
                this.Height = SizeCalculator.Height(defaultHeight);
                Ribbon.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Default;
                Ribbon.IsMinimized = true;
            }
            else
            {
                Settings.RestoreWindowSize(this, rk, defaultWidth, defaultHeight);
                bool ribbonMinimized = rk.GetValue("RibbonMinimized", "1").ToString() == "1";
                bool ribbonSimplified = rk.GetValue("RibbonSimplified", "1").ToString() == "1";
                bool ribbonToolbarMode = rk.GetValue("RibbonToolbarMode", "1").ToString() == "1";
                bool ribbonMode = rk.GetValue("State", "1").ToString() == "0";
                GridMode = rk.GetValue("GridMode", "1").ToString() == "1";
                if (ribbonMode)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                }
                if (ribbonToolbarMode)
                {
                    Ribbon.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Default;
                }
                else
                {
                    Ribbon.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.ShowAbove;
                }
                Ribbon.IsMinimized = ribbonMinimized;
                Ribbon.IsSimplified = ribbonSimplified;
            }
            SetCurrentTemplate();
        }

        /// <summary>
        /// Saves layout under the same registry path that RestoreSettings reads, creating the
        /// subkey if needed. A blank key name saves nothing, and exceptions are ignored.
        /// </summary>
        protected void StoreSettings()
        {
            if (string.IsNullOrWhiteSpace(_registryKey))
                return;
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\" + @"Document Windows" + @"\" + _registryKey))
                {
                    if (rk != null)
                    {
                        StoreSettings(rk);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Size is written only in the normal state, so a maximized window keeps the last normal
        /// size for the next restore. A minimized window writes neither size nor State. Flags are
        /// stored as "1" or "0" strings to match the parsing in RestoreSettings.
        /// </summary>
        protected virtual void StoreSettings(RegistryKey rk)
        {
            if (WindowState == WindowState.Normal)
            {
                rk.SetValue("Width", Width.ToString());
                rk.SetValue("Height", Height.ToString());
                rk.SetValue("State", "1");
            }
            else if (WindowState == WindowState.Maximized)
            {
                rk.SetValue("State", "0");
            }
            rk.SetValue("RibbonMinimized", Ribbon.IsMinimized ? "1" : "0");
            rk.SetValue("RibbonSimplified", Ribbon.IsSimplified ? "1" : "0");
            rk.SetValue("RibbonToolbarMode", Ribbon.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.Default ? "1" : "0");
            rk.SetValue("GridMode", GridMode ? "1" : "0");
        }

        /// <summary>
        /// Empty hook that derived windows can override to run code after a store request. It
        /// receives whether the document was new.
        /// </summary>
        protected virtual void AfterStore(POStoreRequest sr, bool isNewDocument)
        {
        }

        /// <summary>
        /// Looks up a data view panel by id in the hosting environment. The panel is refreshed only
        /// if it exists and its Id is not -1.
        /// </summary>
        protected void UpdateDataViewPanel(int dvpId)
        {
            var dataViewPanel = Settings.HostingEnvironment.FindDataViewPanel(dvpId);
            if (dataViewPanel != null && dataViewPanel.Id != -1)
            {
                UpdateDataViewPanel(dataViewPanel);
            }
        }
        protected virtual void UpdateDataViewPanel(DataViewPanel dvp)
        {
        }

        /// <summary>
        /// Finds the first registered control whose DataItemName equals name. Returns null when
        /// there is no match.
        /// </summary>
        protected virtual System.Windows.Controls.Control ControlByName(string name)
        {
            return Controls.Find(p => p.DataItemName == name)?.Control;
        }

        /// <summary>
        /// Refreshes command and status state from the current mode. Save commands are disabled
        /// when read-only. Reload, attachments and XML export need the document to be stored. Each
        /// attachment kind also needs its flag in the definition.
        /// </summary>
        protected void MakeWindowTitle()
        {
            _barButtonSave.IsEnabled = !_isReadOnly;
            _barButtonSaveAndClose.IsEnabled = !_isReadOnly;
            _barButtonSaveAndNew.IsEnabled = !_isReadOnly && AllowNewAfterSave();
            _barButtonDraft.IsEnabled = !_isReadOnly && AllowDraft();
            _barButtonReload.IsEnabled = StoredInDb;
            _barItemAttachments.IsEnabled = StoredInDb;
            _barButtonExportXML.IsEnabled = StoredInDb && AllowExportToXml;
            _barButtonAttachmentFiles.IsEnabled = _barItemAttachments.IsEnabled && Definition.AttachmentsTypes.HasFlag(AttachType.File);
            _barButtonAttachmentLinks.IsEnabled = _barItemAttachments.IsEnabled && Definition.AttachmentsTypes.HasFlag(AttachType.Link);
            _barButtonAttachmentDocs.IsEnabled = _barItemAttachments.IsEnabled && Definition.AttachmentsTypes.HasFlag(AttachType.Doc);
            // Assigns the opposite value and then the original one, which leaves IsChanged
            // unchanged while running its setter twice.
            this.IsChanged = !IsChanged;
            this.IsChanged = !IsChanged;
            if (StoredInDb)
            {
                StatusBarDocumentState.Content =
                    SmartEnumHelper.GetPartialSmartEnumCaption(typeof(DocumentStateSE), Convert.ToString(State));
            }
            else
            {
                StatusBarDocumentState.Content = "";
            }
            // Print buttons are updated only when printing is allowed and a template is selected.
            // They are enabled for stored documents, or for new ones if AllowPrintOnNew returns
            // true. Otherwise they keep their earlier state.
            if (AllowPrint() && _printTemplate != null)
            {
                var enablePrint = PO.StoredInDb || AllowPrintOnNew();
                _barButtonPrint.IsEnabled = enablePrint;
                _barButtonPrintPreview.IsEnabled = enablePrint;
                _barButtonWord.IsEnabled = enablePrint;
                _barButtonExcel.IsEnabled = enablePrint;
                _barButtonPdf.IsEnabled = enablePrint;
            }
            SetReportBarButtonsEnable(PO.StoredInDb);
            AddToolbarItems();
        }

        /// <summary>
        /// Default new-mode hook that only loads data into the controls. Overrides run before the
        /// UI refresh in OnNewUpper.
        /// </summary>
        protected virtual void OnNew()
        {
            LoadDataToControlsWithStatusChange();
        }

        /// <summary>
        /// Order matters: data is loaded first, then commands and status are refreshed, then
        /// extension values are applied, and read-only state is set last so it covers every
        /// control.
        /// </summary>
        private void OnNewUpper()
        {
            OnNew();
            MakeWindowTitle();
            SetExtensionValues();
            SetControlsReadonly();
        }

        protected virtual void OnEdit()
        {
            LoadDataToControlsWithStatusChange();
        }

        private void OnEditUpper()
        {
            OnEdit();
            MakeWindowTitle();
            SetControlsReadonly();
        }

        protected virtual void OnNewAfterSave()
        {
        }

        /// <summary>
        /// Before reusing the window for a new document, a stored document's ISN is removed from
        /// the DocumentGridRow window registry (RemoveDocWindow). Unsaved documents have an empty
        /// ISN and skip that step. Extension fields are then reset to their defaults rather than
        /// loaded.
        /// </summary>
        public void OnNewAfterSaveUpper()
        {
            if (PO.ISN != Guid.Empty)
            {
                DocumentGridRow.RemoveDocWindow(PO.ISN);
            }
            OnNewAfterSave();
            MakeWindowTitle();
            SetExtensionDefaultValues();
            SetControlsReadonly();
        }

        protected virtual void OnView()
        {
            LoadDataToControlsWithStatusChange();
        }

        private void OnViewUpper()
        {
            OnView();
            MakeWindowTitle();
            SetControlsReadonly();
        }

        /// <summary>
        /// Base implementation only calls BeforePrintPreview, so overrides that keep the base call
        /// run that hook first.
        /// </summary>
        protected virtual void OnPrintPreview(TemplatesCacheRow template, PrintMode mode)
        {
            BeforePrintPreview(template, mode);
        }

        protected virtual void BeforePrintPreview(TemplatesCacheRow template, PrintMode mode)
        {
        }

        /// <summary>
        /// Printing is off unless a derived window overrides this. SetupPrinting and
        /// MakeWindowTitle both check it.
        /// </summary>
        protected virtual bool AllowPrint()
        {
            return false;
        }

        protected virtual bool AllowPrintOnNew()
        {
            return false;
        }

        protected virtual bool AllowDraft()
        {
            return false;
        }

        /// <summary>
        /// New-after-save is on by default. MakeWindowTitle still disables it for read-only
        /// windows.
        /// </summary>
        protected virtual bool AllowNewAfterSave()
        {
            return true;
        }

        /// <summary>
        /// Templates come from the core cache for this document type. SetupPrinting then filters
        /// them by file format.
        /// </summary>
        protected virtual IReadOnlyList<TemplatesCacheRow> PrintTemplates()
        {
            return Settings.CoreCacheService.Template.GetTemplates(Definition.POType);
        }

        /// <summary>
        /// Only the default template's Name is used, to pick the matching entry among the filtered
        /// templates.
        /// </summary>
        protected virtual TemplatesCacheRow DefaultPrintTemplate()
        {
            return Settings.CoreCacheService.Template.GetDefaultPrintTemplate(Definition.POType);
        }

        #region Сочетания клавиш

        /// <summary>
        /// Keyboard shortcut hooks with empty default bodies. Derived windows override the keys
        /// they support.
        /// </summary>
        protected virtual void OnF2()
        {
        }

        protected virtual void OnF3()
        {
        }

        protected virtual void OnF4()
        {
        }

        protected virtual void OnF6()
        {
        }

        protected virtual void OnF7()
        {
        }

        protected virtual void OnF8()
        {
        }

        protected virtual void OnF9()
        {
        }

        protected virtual void OnCtrlF9()
        {
        }

        protected virtual void OnShiftF9()
        {
        }

        protected virtual void OnShiftF8()
        {
        }

        protected virtual void OnF11()
        {
        }

        protected virtual void OnCtrlF11()
        {
        }

        protected virtual void OnCtrl1()
        {
        }

        /// <summary>
        /// Receives raw scanner input for the window. The base version ignores it.
        /// </summary>
        public virtual void OnScanner(string scannerData)
        {
        }

        /// <summary>
        /// Receives raw magnetic card reader input for the window. The base version ignores it.
        /// </summary>
        public virtual void OnMagneticCardReader(string mcrData)
        {
        }

        /// <summary>
        /// Grid mode switching is disallowed unless overridden.
        /// </summary>
        protected virtual bool AllowChangeGridMode()
        {
            return false;
        }

        #endregion Сочетания клавиш
        /// <summary>
        /// XML export follows the definition's IsExchangeable flag by default.
        /// </summary>
        protected virtual bool AllowExportToXml => Definition.IsExchangeable;

        /// <summary>
        /// Builds a text editor from a field definition, which must be a StringFieldDefinition or
        /// the cast throws. The field name is passed both as it is and with dots replaced by
        /// underscores. For example, "Client.Name" also yields "Client_Name".
        /// </summary>
        public TextEditExt AddStringControl(LayoutGroup container, FieldDefinition definition, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, bool isNew = false, string helpText = "")
        {
            StringFieldDefinition stringDefinition = (StringFieldDefinition)definition;
            return AddStringControl(container, stringDefinition.Caption, stringDefinition.IsRequired, stringDefinition.Length, horizontalAlignment,
                stringDefinition.Name, stringDefinition.Name.Replace('.', '_'), isNew, helpText);
        }
    }
}
