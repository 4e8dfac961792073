/*
 * Serves as the generic base for grid data views: a subclass supplies a row type R and a parameter
 * type P, and this code handles access checks, the parameter dialog, the panel, loading, column
 * layout and document actions. Show checks permissions, adds unbound and extended columns and may
 * run the parameter dialog. ShowBrowser then builds a DataViewPanel and either loads rows at once
 * or hands loading to a modal or embedded progress window whose ProcessRows event fills Data.
 * After loading, LoadReferenceColumns adds reference and extension-computed columns to each row.
 * Saved definitions (ApplyDataViewDefinition) and user settings (ApplySettings) reshape the
 * Columns collection before loading. Several handlers read the shared DVP field, which
 * BeforeLoadData, AfterLoadData and the ShowProgressWindow methods assign.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Data;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Grid;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Generic base for data views whose rows are ExtendableRow subclasses with a parameterless
    /// constructor and whose parameter object P is a reference type with a parameterless
    /// constructor; subclasses turn features on by overriding the Allow* properties and the empty
    /// virtual hooks.
    /// </summary>
    public abstract class DataView<R, P> : View<R, P>, IDataView
        where R : ExtendableRow, new()
        where P : class, new()
    {
        /// <summary>
        /// Cached provider type resolved from the runtime type; zero doubles as the "not yet
        /// resolved" marker.
        /// </summary>
        private short _providerType;
        /// <summary>
        /// Cached group name derived from ProviderType; null means it has not been computed yet.
        /// </summary>
        private string _dataViewGroup;
        /// <summary>
        /// Assigned only by subclasses; InitCoreContextFunctions offers the "edit user defined
        /// fields" entry only when this is non-null.
        /// </summary>
        protected DocumentExtensionDefinition _extensionDefinition;
        /// <summary>
        /// Starts at the enum default and is changed only by ApplyDataViewDefinition, which maps
        /// just the None and Always indications; ShowBrowser reads it through LoadingIndication to
        /// choose the loading path.
        /// </summary>
        private LoadIndication _loadingIndication;
        /// <summary>
        /// Exposed read-only through ContextRibbon; nothing in this class assigns it, so it stays
        /// null unless a subclass sets it.
        /// </summary>
        protected AsRibbon _contextRibbon;
        /// <summary>
        /// Exposed read-only through PanelRibbon; like _contextRibbon it is only set by subclasses.
        /// </summary>
        protected AsRibbon _panelRibbon;
        /// <summary>
        /// Definition applied by ApplyDataViewDefinition, or null when none is in effect;
        /// LoadReferenceColumns and CalculateExtendedRow only create and use an extension handler
        /// while this is set.
        /// </summary>
        private DataViewDefinition _dvd;

        /// <summary>
        /// Panel this view is currently shown in; overwritten by BeforeLoadData, AfterLoadData and
        /// both ShowProgressWindow variants, and read by the progress-window handlers,
        /// SetColumnsVisibleByDataProvider and the directory navigation methods.
        /// </summary>
        public DataViewPanel DVP { get; set; }
        public short ProviderType
        {
            get
            {
                // Because zero also means "unresolved", a type for which the mapping yields zero
                // or nothing is looked up again on every access; the boolean result of IsDataView
                // is discarded and only the out value is kept.
                if (_providerType == default(short))
                {
                    _ = DefinitionMappingsService.IsDataView(GetType(), out _providerType);
                }
                return _providerType;
            }
        }
        public override string DataViewGroup
        {
            get
            {
                if (_dataViewGroup == null)
                {
                    // The group name is the smart-enum name of the provider type; it doubles as
                    // Name and as the key for unbound columns and for loading data view
                    // definitions.
                    _dataViewGroup = SmartEnumHelper.GetName<short>(typeof(DataProviderTypeSE), ProviderType);
                }
                return _dataViewGroup;
            }
        }
        public override string Name => DataViewGroup;

        /// <summary>
        /// Reports reuse the composed title, so a subclass overriding CaptionToolTip changes both
        /// the tooltip-based title and report titles.
        /// </summary>
        public virtual string ReportTitle()
        {
            return ComposeTitle();
        }

        public virtual string CaptionToolTip()
        {
            return Caption;
        }

        /// <summary>
        /// Builds the caption plus one indented line per parameter flagged IncludeCaptionToolTip,
        /// as "   Caption  - value". For example, caption "Sales" and a Customer parameter with
        /// value "C01" whose drop-down lists "C01" at index 3 give "Sales", a line break, then "
        /// Customer  - " followed by CommentMember(3) of that drop-down.
        /// </summary>
        public string ComposeTitle()
        {
            StringBuilder title = new();
            _ = title.Append(CaptionToolTip());
            foreach (DataViewParameter param in Parameters.Values)
            {
                if (param.IncludeCaptionToolTip)
                {
                    _ = title.AppendLine();
                    _ = title.Append("   ");
                    _ = title.Append(param.Caption);
                    _ = title.Append("  - ");
                    // String values: blank shows the "All" resource, a value without a drop-down
                    // is shown quoted, and a value with a drop-down shows its comment text when
                    // found in the drop-down's values, otherwise the quoted value.
                    if (param.Value is string text)
                    {
                        if (string.IsNullOrWhiteSpace(text))
                        {
                            _ = title.Append(Resources.All);
                        }
                        else if (param.DataView == null)
                        {
                            _ = title.Append('"');
                            _ = title.Append(text);
                            _ = title.Append('"');
                        }
                        else
                        {
                            // Exact string equality is used, so a value differing only in case or
                            // spacing from the drop-down entries falls back to the quoted form.
                            int index = param.DataView.ValuesList().FindIndex(p => p == text);
                            if (index >= 0)
                            {
                                _ = title.Append(param.DataView.CommentMember(index));
                            }
                            else
                            {
                                _ = title.Append('"');
                                _ = title.Append(text);
                                _ = title.Append('"');
                            }
                        }
                    }
                    else if (param.Value == null)
                    {
                        // A missing value on a parameter with one of the two date formats reads as
                        // "empty" instead of "All", since an unset date is not a filter over
                        // everything.
                        if (Common.Extensions.StringExtensions.InList(param.Format, new string[] { "dd/MM/yy", "dd/MM/yyyy" }))
                        {
                            _ = title.Append(Resources.CompareOpEmpty);
                        }
                        else
                        {
                            _ = title.Append(Resources.All);
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(param.Format))
                    {
                        // Without a format, booleans are rendered as yes/no text and anything else
                        // through ToString.
                        if (param.Value is bool flag)
                        {
                            _ = title.Append(BooleanExtensions.ToYesNo(flag));
                        }
                        else
                        {
                            _ = title.Append(param.Value.ToString());
                        }
                    }
                    else
                    {
                        _ = title.Append(string.Format(param.Value.ToString(), param.Format));
                    }
                }
            }
            return title.ToString();
        }

        public Dictionary<string, DataViewParameter> Parameters1 => Parameters;

        /// <summary>
        /// Filled once in the constructor from the user's provider permission; it is not re-read if
        /// permissions change while the view exists.
        /// </summary>
        public bool AllowOperation { get; set; }

        /// <summary>
        /// The Allow* flags all default to false; the context menu and document actions below
        /// consult them, so a subclass must override each one it supports.
        /// </summary>
        public virtual bool AllowAdd => false;

        public virtual bool AllowEdit => false;

        public virtual bool AllowView => false;

        public virtual bool AllowDelete => false;

        public virtual bool AllowEditSelected => false;

        public virtual bool AllowDeleteSelected => false;

        public virtual bool AllowCreateCopy => false;

        public virtual bool AllowPreview => false;

        public virtual bool AllowExport => false;

        /// <summary>
        /// Follows AllowExport unless a subclass overrides it separately.
        /// </summary>
        public virtual bool ExistExchangeableRow => AllowExport;

        public virtual bool AllowDocumentHistory => false;

        public virtual bool AllowNotifications => false;

        public virtual bool AllowCreatePOExtensionDefinition => false;

        public virtual int SearchDelay => 1000;

        public virtual void Add()
        {
        }
        
        /// <summary>
        /// The focused row must implement IRowWithISN or the cast throws; the document window opens
        /// in Edit mode and receives the current panel's id.
        /// </summary>
        public virtual void Edit()
        {
            IRowWithISN r = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            Settings.DocumentService.ShowWindow(r.GetDocISN(), WindowViewMode.Edit, Settings.HostingEnvironment.CurrentViewPanel.Id);
        }

        /// <summary>
        /// Same as Edit but opens the focused row's document read-only; the row type must implement
        /// IRowWithISN.
        /// </summary>
        public virtual void View()
        {
            IRowWithISN r = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            Settings.DocumentService.ShowWindow(r.GetDocISN(), WindowViewMode.View, Settings.HostingEnvironment.CurrentViewPanel.Id);
        }

        /// <summary>
        /// Asks for confirmation with a comment; the nullable dialog result is converted so that
        /// both cancel and a null result mean "do not delete".
        /// </summary>
        public virtual void Delete()
        {
            IRowWithISN r = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            DeleteDialog dialog = new DeleteDialog();
            if (Convert.ToBoolean(dialog.ShowDialog()))
            {
                // The comment typed in the dialog becomes the log comment of the deletion request.
                PODeleteRequest podReq = new PODeleteRequest
                {
                    LogComment = dialog.Comment.Text
                };
                Settings.DocumentService.Delete(r.GetDocISN(), podReq);
                // After deletion the panel is asked to update the same document id, so the grid
                // reflects the removal without a full reload.
                Settings.HostingEnvironment.CurrentViewPanel.Update(r.GetDocISN());
            }
        }

        public virtual void CreateCopy()
        {
            IRowWithISN r = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            // CreateCopy returns the id of the new document, which is then opened in Copy mode
            // rather than the source document.
            var g = Settings.DocumentService.CreateCopy(r.GetDocISN());
            Settings.DocumentService.ShowWindow(g, WindowViewMode.Copy, Settings.HostingEnvironment.CurrentViewPanel.Id);
        }

        public virtual void DeleteSelected()
        {
        }

        /// <summary>
        /// Unlike the other focused-row actions, this one tolerates a null focused row and then
        /// does nothing.
        /// </summary>
        public virtual void DocumentHistory()
        {
            IRowWithISN r = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (r != null)
            {
                DocumentLog documentLog = new DocumentLog(r.GetDocISN());
                _ = documentLog.Show(false, true);
            }
        }

        public virtual void Preview(int rowHandle, PrintMode mode, TemplatesCacheRow template = null)
        {
            Guid docIsn;
            // A row handle of -1 means "use the focused row"; any other handle is resolved through
            // the panel's Row lookup.
            if (rowHandle == -1)
            {
                IRowWithISN row = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
                docIsn = row.GetDocISN();
            }
            else
            {
                IRowWithISN row = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.Row(rowHandle);
                docIsn = row.GetDocISN();
            }

            // A null template passes a null name, leaving the choice of template to the
            // substitution service.
            Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(docIsn, mode, template?.Name);
        }

        /// <summary>
        /// Collects document ids in the order of the given handles, prints them in one batch, and
        /// shows the error report only when the batch recorded errors; mode defaults to
        /// PrintPreview and page breaks are inserted unless disabled.
        /// </summary>
        public virtual void PreviewSelected(List<int> rowsHandle, PrintMode? mode = null, TemplatesCacheRow template = null, bool insertPageBreaks = true)
        {
            List<Guid> docIsnList = [];
            foreach (int rowHandle in rowsHandle)
            {
                IRowWithISN row = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.Row(rowHandle);
                docIsnList.Add(row.GetDocISN());
            }

            mode ??= PrintMode.PrintPreview;
            EnumerateErrorsReportViewer rep = new(Resources.PreviewErrorsReportTitle, "PrintPreview");
            Settings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(docIsnList, mode.Value, template?.Name, insertPageBreaks, errorRepViewer: rep);
            if (rep.HasErrors)
            {
                rep.Show();
            }
        }

        /// <summary>
        /// Templates are looked up by the focused row's document type, with null as the second
        /// filter argument; the row must implement IRowWithISN.
        /// </summary>
        public virtual IReadOnlyList<TemplatesCacheRow> PrintTemplates()
        {
            IRowWithISN row = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            return Settings.CoreCacheService.Template.GetTemplates(row.GetDocType(), null);
        }
        /// <summary>
        /// Default template for the focused row's document type, from the same template cache as
        /// PrintTemplates.
        /// </summary>
        public virtual TemplatesCacheRow DefaultPrintTemplate()
        {
            IRowWithISN row = (IRowWithISN)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            return Settings.CoreCacheService.Template.GetDefaultPrintTemplate(row.GetDocType());
        }

        public virtual DataViewPrintDescriptor PreviewDescriptor()
        {
            return null;
        }

        public virtual byte[] GetImageForPrinting(string columnName, object row)
        {
            return null;
        }
        /// <summary>
        /// Non-generic entry point: the row object must be of type R or the cast throws; the typed
        /// overload does nothing unless overridden.
        /// </summary>
        public void ExportToXML(string fileName, object rowObject)
        {
            ExportToXML(fileName, (R)rowObject);
        }

        public virtual void ExportToXML(string fileName, R row)
        {
        }
        /// <summary>
        /// Set to a download icon while ShowProgressWindowInside is loading and cleared again in
        /// the completion handler; both times it is also copied to the panel.
        /// </summary>
        public ImageSource HeaderImage { get; set; }

        public bool ColHeadersIn2Lines { get; set; }

        /// <summary>
        /// Filled by ApplyDataViewDefinition from the extension handler; entries are appended, so
        /// each application of a definition adds to what is already there.
        /// </summary>
        public List<AsFormatting> ConditionalFormattingList { get; }

        /// <summary>
        /// Embedded progress control created by ShowProgressWindowInside; the completion handler
        /// reads it to decide whether to keep it visible after errors.
        /// </summary>
        private DataProviderProgressWindowInside<R, P> _dataProviderProgressWindowInside;
        /// <summary>
        /// ProviderType works here because GetType returns the derived type even inside the base
        /// constructor, so the permission lookup sees the real provider.
        /// </summary>
        public DataView() : base()
        {
            AllowOperation = Settings.UserAccessService.GetProviderPermission(ProviderType).AllowOperation;
            ConditionalFormattingList = [];
        }
        /// <summary>
        /// Records the panel, then copies the column collection's sort order and grouping onto it,
        /// but only where the panel is not already sorted or grouped, so an existing arrangement on
        /// the panel is kept.
        /// </summary>
        public virtual void BeforeLoadData(DataViewPanel dvp)
        {
            DVP = dvp;
            if (!dvp.IsSorted && Columns.SortOrder().Count > 0)
            {
                foreach (ViewColumnSorting cs in Columns.SortOrder())
                {
                    dvp.Set_ColumnSortOrder(cs.Column.Name, Convert.ToBoolean(cs.Descending) ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending);
                }
            }
            if (!dvp.IsGrouped && Columns.GroupBy().Count > 0)
            {
                // Each inner list is one grouping; its first column is passed to GroupBy with
                // false and each later column with true. Null inner lists are skipped.
                foreach (List<ViewColumn> vc in Columns.GroupBy())
                {
                    if (vc != null)
                    {
                        for (int i = 0; i <= vc.Count - 1; i++)
                        {
                            if (i == 0)
                            {
                                dvp.GroupBy(vc[i].Name, false);
                            }
                            else
                            {
                                dvp.GroupBy(vc[i].Name, true);
                            }
                        }
                    }
                }
            }

            // Clear link columns helper data
            Columns.ClearDirectoryLinkColumns();
        }

        /// <summary>
        /// When the provider was given an explicit column list, each static column (not dynamic,
        /// reference or extended) is made visible exactly when its name is in that list; a null or
        /// empty list changes nothing. DVP must already be set.
        /// </summary>
        protected override void SetColumnsVisibleByDataProvider()
        {
            if (ColumnsProvider != null && ColumnsProvider.Count > 0)
            {
                foreach (ViewColumn c in Columns.ViewList
                    .Where(p => !p.IsDynamic && !p.IsReference && !p.IsExtended))
                {
                    DVP.Set_ColumnVisible(c.Name, ColumnsProvider.Contains(c.Name));
                }
            }
        }
        /// <summary>
        /// Configures grid columns that link to directory entries; does nothing when no link
        /// columns are defined.
        /// </summary>
        public void AddDirectoryLinksToColumns(DataViewPanel dvp)
        {
            if (Columns.DirectoryLinkColumns == null)
            {
                return;
            }

            foreach (DirectoryLinkColumnData linkColumn in Columns.DirectoryLinkColumns)
            {
                // Link behaviour is applied only when the user may edit or view that directory
                // type; otherwise the column keeps its current editor settings.
                if (Settings.UserAccessService.GetDirectoryPermission(linkColumn.DirectoryType).AllowEdit || Settings.UserAccessService.GetDirectoryPermission(linkColumn.DirectoryType).AllowView)
                {
                    // The grid column is found by the link's code column name; a missing column is
                    // skipped.
                    GridColumn gridColumn = dvp.InnerGrid().Columns[linkColumn.CodeColumnName];
                    if (gridColumn != null)
                    {
                        // Link columns get a non-wrapping hyperlink editor whose navigation opens
                        // the directory entry; non-link columns get their editor settings reset to
                        // null.
                        if (linkColumn.ShowAsLink)
                        {
                            DevExpress.Xpf.Editors.Settings.HyperlinkEditSettings editSettings = new()
                            {
                                TextWrapping = TextWrapping.NoWrap
                            };
                            // The handler is wrapped in SafeEventHandler and captures the loop's
                            // linkColumn, so each column navigates with its own code column name.
                            editSettings.RequestNavigation += new DevExpress.Xpf.Editors.HyperlinkEditRequestNavigationEventHandler(
                                new SafeEventHandler<DevExpress.Xpf.Editors.HyperlinkEditRequestNavigationEventArgs>((s, e) =>
                                {
                                    DirectoryHyperlink_RequestNavigation(e, linkColumn.CodeColumnName);
                                }).Handler);
                            gridColumn.EditSettings = editSettings;
                            if (Settings.IsWin11Theme)
                            {
                                gridColumn.CellTemplate = null; 
                            }
                        }
                        else
                        {
                            gridColumn.EditSettings = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the directory entry in Edit mode when the user has edit permission and in View
        /// mode otherwise; used by the context-menu link entries.
        /// </summary>
        protected virtual void OpenDirectory(short directoryType, string code)
        {
            Settings.DirectoryService.ShowWindow(directoryType, code, true, Settings.UserAccessService.GetDirectoryPermission(directoryType).AllowEdit ? WindowViewMode.Edit : WindowViewMode.View, DVP.Id);
        }

        /// <summary>
        /// Navigation from a hyperlink cell: blank values and unknown column names are ignored, and
        /// missing permission raises an ASException with code 20008.
        /// </summary>
        protected virtual void DirectoryHyperlink_RequestNavigation(DevExpress.Xpf.Editors.HyperlinkEditRequestNavigationEventArgs e, string columnName)
        {
            if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                DirectoryLinkColumnData linkColumn = Columns.DirectoryLinkColumns.FirstOrDefault(p => p.CodeColumnName == columnName);
                if (linkColumn != null)
                {
                    if (!(Settings.UserAccessService.GetDirectoryPermission(linkColumn.DirectoryType).AllowEdit || Settings.UserAccessService.GetDirectoryPermission(linkColumn.DirectoryType).AllowView))
                    {
                        throw new ASException(string.Format(Resources.DontHavePermissionToViewEditPO, linkColumn.DirectoryCaption), 20008);
                    }
                    else
                    {
                        // The window is opened in Edit mode whenever either permission is present;
                        // OpenDirectory, by contrast, picks the mode from the edit permission.
                        Settings.DirectoryService.ShowWindow(linkColumn.DirectoryType, e.Value.ToString(), true, WindowViewMode.Edit, DVP.Id);
                    }
                }
            }
        }
        /// <summary>
        /// Variant for a bare GridControl: applies the stored sort order each time without checking
        /// existing sorting and does not touch grouping.
        /// </summary>
        public virtual void BeforeLoadData(GridControl grid)
        {
            if (Columns.SortOrder().Count > 0)
            {
                foreach (ViewColumnSorting cs in Columns.SortOrder())
                {
                    SetColumnSortOrder(grid, cs.Column.Name, Convert.ToBoolean(cs.Descending) ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending);
                }
            }
        }

        /// <summary>
        /// Matches the column name case-insensitively and changes only the first match; an unknown
        /// name leaves the grid untouched.
        /// </summary>
        protected void SetColumnSortOrder(GridControl grid, string columnName, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            foreach (GridColumn gc in grid.Columns)
            {
                if (gc.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    gc.SortOrder = sortOrder;
                    return;
                }
            }
        }
        /// <summary>
        /// Returns false both for a hidden column and for a name that is not in the grid.
        /// </summary>
        protected bool Get_ColumnVisible(GridControl grid, string columnName)
        {
            foreach (GridColumn gc in grid.Columns)
            {
                if (gc.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return Convert.ToBoolean(gc.Visible);
                }
            }
            return false;
        }

        /// <summary>
        /// Shows or hides one column and renumbers VisibleIndex for the grid; only grids using a
        /// TableView are affected.
        /// </summary>
        protected void Set_ColumnVisible(GridControl grid, string columnName, bool value)
        {
            int visIndex = 0;
            // visIndex counts across the loop: each currently visible column, and the target
            // column when shown, receives the next index. For columns A, B and C, all visible,
            // with B the target and value true, the result is A=0, B=1, C=2.
            if (grid.View is TableView tableView)
            {
                foreach (GridColumn gc in grid.Columns)
                {
                    if (gc.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A column that is hidden but still offered in the column chooser stays
                        // hidden when asked to show, so a column the user hid is not forced back;
                        // it still receives an index.
                        if (Convert.ToBoolean(!gc.Visible && value && gc.ShowInColumnChooser))
                        {
                            gc.Visible = false;
                        }
                        else
                        {
                            gc.Visible = value;
                        }

                        // The column chooser entry follows the requested value, so hiding a column
                        // also removes it from the chooser.
                        gc.ShowInColumnChooser = value;
                        if (value)
                        {
                            gc.VisibleIndex = visIndex;
                            visIndex++;
                        }
                    }
                    else if (tableView.VisibleColumns.Contains(gc))
                    {
                        gc.VisibleIndex = visIndex;
                        visIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the panel and adds conditional formatting only when the panel is not in a
        /// refresh, so a refresh does not add the rules again.
        /// </summary>
        public virtual void AfterLoadData(DataViewPanel dvp)
        {
            DVP = dvp;
            if (dvp.InRefresh == DataViewPanel.RefreshType.None)
            {
                DVP.AddConditionalFormattingToView();
            }
        }

        /// <summary>
        /// Adds reference and extended columns to the loaded rows; returns early when there are no
        /// such columns or no rows. The optional key redirects the schema additions to that row
        /// instead of each row in Data.
        /// </summary>
        public void LoadReferenceColumns(object key = null)
        {
            IEnumerable<ViewColumn> referenceColumns = Columns.ReferenceColumns;
            IEnumerable<ViewColumn> clrExtendedColumns = Columns.ExtendedColumns;
            if (!(referenceColumns.Any() || clrExtendedColumns.Any()))
            {
                return;
            }

            if (Data.Count <= 0)
            {
                return;
            }

            List<Common.Models.Data.Column> refsColumns = [];
            // The fallback schema is built from the first row's runtime type and a copy of the
            // provider schema's columns.
            ExtendableRow.RowSchema refsColumnsSchema = new(Data[0].GetType(), [.. SchemaProvider.Columns], ColumnsProvider);
            IDataProviderExtensionHandler dpExtensionHandler = null;
            // With a definition applied, the extension handler type is resolved from the group and
            // definition name and instantiated through the service provider, then given the merged
            // parameters and told that loading begins.
            if (_dvd != null)
            {
                Type dpExtensionType = DefinitionMappingsService.ResolveDVD(DataViewGroup, _dvd.Name);
                if (dpExtensionType != null)
                {
                    dpExtensionHandler = (IDataProviderExtensionHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, dpExtensionType);
                    if (dpExtensionHandler != null)
                    {
                        Dictionary<string, object> extendedParameters = null;
                        if (_dvd.DialogExtension != null)
                        {
                            extendedParameters = _dvd.DialogExtension.Values;
                        }

                        dpExtensionHandler.SetParameters(ApplyDataViewDefinitionParametersInner(extendedParameters));
                        dpExtensionHandler.BeforeLoad(false);
                    }
                }
            }

            foreach (R row in Data)
            {
                // The column descriptors are built once, on the first row, and reused for every
                // later row: reference columns first, then extended columns, distinguished by
                // their SourceType.
                if (refsColumns.Count == 0)
                {
                    foreach (ViewColumn viewColumn in referenceColumns)
                    {
                        refsColumns.Add(new Common.Models.Data.Column
                        {
                            Type = viewColumn.Type.CastToDataColumnType(),
                            Name = viewColumn.Name,
                            Caption = viewColumn.Caption,
                            Format = viewColumn.Format,
                            FooterSum = viewColumn.FooterSum,
                            Group = viewColumn.Group,
                            Source = viewColumn.Source,
                            SourceType = ColumnSourceType.Reference,
                            After = viewColumn.After,
                            Before = viewColumn.Before
                        });
                    }

                    foreach (ViewColumn viewColumn in clrExtendedColumns)
                    {
                        refsColumns.Add(new Common.Models.Data.Column
                        {
                            Type = viewColumn.Type.CastToDataColumnType(),
                            Name = viewColumn.Name,
                            Caption = viewColumn.Caption,
                            Format = viewColumn.Format,
                            FooterSum = viewColumn.FooterSum,
                            Group = viewColumn.Group,
                            Source = viewColumn.Source,
                            SourceType = ColumnSourceType.CLRExtension,
                            After = viewColumn.After,
                            Before = viewColumn.Before
                        });
                    }
                }

                // Without a key, rows that already have a schema get the columns added to it; rows
                // without one are all given the same shared fallback schema instance, to which the
                // columns are added each time.
                if (key == null)
                {
                    if (row.Schema != null)
                    {
                        row.Schema.AddColumns(refsColumns);
                    }
                    else
                    {
                        refsColumnsSchema.AddColumns(refsColumns);
                        row.Schema = refsColumnsSchema;
                    }
                }
                else
                {
                    // With a key, the columns go to the key row's schema on each pass over Data,
                    // while the rows themselves only get the cache and extension steps below.
                    if (((ExtendableRow)key).Schema != null)
                    {
                        ((ExtendableRow)key).Schema.AddColumns(refsColumns);
                    }
                    else
                    {
                        refsColumnsSchema.AddColumns(refsColumns);
                        ((ExtendableRow)key).Schema = refsColumnsSchema;
                    }
                }

                // The cache hook runs before the extension calculation, so subclass cache values
                // are in the row when extended columns are computed.
                SetCacheRow(row);

                CalculateExtendedRow(row, dpExtensionHandler);
            }

            // After every row is processed, the handler gets one pass over the whole Data list.
            if (dpExtensionHandler != null)
            {
                dpExtensionHandler.EditRows(Data);
            }
        }

        /// <summary>
        /// For each extended column the handler is bound to the row, and if OnEachRow returns true
        /// the inner handler's public parameterless method named by MethodInfoSource is invoked and
        /// its result stored under the column name; the row is unbound after each column.
        /// </summary>
        private protected virtual void CalculateExtendedRow(ExtendableRow row, IDataProviderExtensionHandler handler)
        {
            if (_dvd != null && handler != null)
            {
                foreach (ViewColumn viewColumn in Columns.ExtendedColumns)
                {
                    handler.SetRow(row);
                    if (handler.OnEachRow())
                    {
                        var h = handler.InnerHandler;
                        var mi = h.GetType().GetMethod(viewColumn.MethodInfoSource);
                        // A method name that does not exist on the inner handler stops the load
                        // with InvalidOperationException.
                        if (mi == null)
                        {
                            throw new InvalidOperationException($"Invalid method name {viewColumn.Source} in type {h.GetType().Name}");
                        }

                        row[viewColumn.Name] = mi.Invoke(h, null);
                    }
                    handler.SetRow(null);
                }
            }
        }

        /// <summary>
        /// Hook called for every row during LoadReferenceColumns; empty here.
        /// </summary>
        protected virtual void SetCacheRow(ExtendableRow row)
        {
        }

        public virtual void AfterLoadData(GridControl grid)
        {
        }

        /// <summary>
        /// Replaces the contents of Data with the given list, which must be a List&lt;R&gt;, and
        /// marks that data has been loaded at least once.
        /// </summary>
        public void FillData(object filledList)
        {
            if (Data.Count > 0)
            {
                Data.Clear();
            }

            foreach (R r in (List<R>)filledList)
            {
                Data.Add(r);
            }
            DataLoadedAtLeastOnce = true;
        }

        /// <summary>
        /// Returns every row whose IMatchedUpdateKey.Matched accepts the key; R must implement that
        /// interface or the cast throws.
        /// </summary>
        public List<object> MatchedRows(object key)
        {
            List<object> toRefresh = [];
            foreach (R r in Data)
            {
                if (((IMatchedUpdateKey)r).Matched(key))
                {
                    toRefresh.Add(r);
                }
            }
            return toRefresh;
        }

        protected bool? _isUpdatable;
        /// <summary>
        /// Detects by name whether R implements IMatchedUpdateKey and caches the answer in
        /// _isUpdatable; LoadUpdatedRows and MatchedRows rely on that interface.
        /// </summary>
        public virtual bool IsUpdatable => _isUpdatable ??= typeof(R).GetInterface("IMatchedUpdateKey") != null;

        /// <summary>
        /// Re-runs the provider for a single key and merges the returned rows into Data, returning
        /// the indices of rows that changed. The provider is executed with the key as a one-element
        /// list and ColumnsProvider, so the rows have the same shape as a full load.
        /// </summary>
        public List<int> LoadUpdatedRows(object key, DataViewPanel dvp)
        {
            List<int> refreshed = [];

            SetDataProviderProperties();

            DataProvider<R, P> dataProvider = DataProvider;
            P parametersProvider = ParametersProvider;
            ExecutionSettings executionSettings = new();
            List<R> lstUpdated = dataProvider.Execute(parametersProvider, executionSettings, [key], false, ColumnsProvider).Rows;

            List<int> lstToUpdate = [];
            int rowCount = Data.Count;
            IMatchedUpdateKey mukData;
            for (int rowIdx = 0; rowIdx <= rowCount - 1; rowIdx++)
            {
                mukData = (IMatchedUpdateKey)Data[rowIdx];
                if (mukData.Matched(key))
                {
                    lstToUpdate.Add(rowIdx);
                }
            }

            // No existing row matched: every returned row is appended and only the last index is
            // reported. For example, with 10 rows and one returned row, it lands at index 10 and
            // the result is [10].
            if (lstToUpdate.Count == 0)
            {
                foreach (R rowUpd in lstUpdated)
                {
                    Data.Add(rowUpd);
                }

                refreshed.Add(Data.Count - 1);
            }
            else if (lstToUpdate.Count == 1 & lstUpdated.Count == 1)
            {
                Data[lstToUpdate[0]] = lstUpdated[0];

                refreshed.Add(lstToUpdate[0]);
            }
            else
            {
                // Otherwise matched rows are removed from the highest index down so earlier
                // indices stay valid, the panel is told of each deletion, and returned rows are
                // appended. With 8 rows matching at 2 and 5 and one returned row, 5 then 2 are
                // removed, leaving 6, and the new row is reported at index 6.
                for (int rowIdx = lstToUpdate.Count - 1; rowIdx >= 0; rowIdx += -1)
                {
                    Data.RemoveAt(lstToUpdate[rowIdx]);
                    dvp.RowDeleted(lstToUpdate[rowIdx]);
                }

                foreach (R rowUpd in lstUpdated)
                {
                    Data.Add(rowUpd);

                    refreshed.Add(Data.Count - 1);
                }
            }

            return refreshed;
        }

        /// <summary>
        /// Multi-key version: maps existing rows to keys, replaces or appends returned rows per
        /// key, then deletes existing rows that were not returned. For rows A1, B1, C1, keys A and
        /// B, and only A2 returned, A2 replaces index 0, B1 at index 1 is removed, giving A2, C1
        /// and the result [0].
        /// </summary>
        public List<int> LoadUpdatedRows(List<object> keys, DataViewPanel dvp)
        {
            List<int> refreshed = [];

            SetDataProviderProperties();

            DataProvider<R, P> dataProvider = DataProvider;
            P parametersProvider = ParametersProvider;
            ExecutionSettings executionSettings = new();
            List<R> lstUpdated = dataProvider.Execute(parametersProvider, executionSettings, keys, false, ColumnsProvider).Rows;

            Dictionary<object, List<int>> dicToUpdate = [];
            int rowCount = Data.Count;
            IMatchedUpdateKey mukData;
            // Each existing row is assigned to the first key it matches; a key collects the
            // indices of all its rows in ascending order.
            for (int rowIdx = 0; rowIdx <= rowCount - 1; rowIdx++)
            {
                mukData = (IMatchedUpdateKey)Data[rowIdx];
                foreach (object key in keys)
                {
                    if (mukData.Matched(key))
                    {
                        if (dicToUpdate.TryGetValue(key, out List<int> lstToUpdate))
                        {
                            lstToUpdate.Add(rowIdx);
                        }
                        else
                        {
                            dicToUpdate.Add(key, [rowIdx]);
                        }

                        break;
                    }
                }
            }

            // Data.Count before any appends; indices at or above it belong to appended rows and
            // are never removed in the last phase.
            int rowToRemoveStart = Data.Count;
            int updLstCount = lstUpdated.Count;
            for (int rowIdx = 0; rowIdx <= updLstCount - 1; rowIdx++)
            {
                mukData = (IMatchedUpdateKey)lstUpdated[rowIdx];
                foreach (object key in keys)
                {
                    if (mukData.Matched(key))
                    {
                        // A returned row takes the slot of the first still-unreplaced existing row
                        // for its key, and that index is consumed so the next row for the same key
                        // takes the following slot.
                        if (dicToUpdate.TryGetValue(key, out List<int> lstToUpdate))
                        {
                            Data[lstToUpdate[0]] = lstUpdated[rowIdx];
                            refreshed.Add(lstToUpdate[0]);
                            lstToUpdate.RemoveAt(0);
                        }
                        else
                        {
                            // Keys with no existing row get an index at or above rowToRemoveStart;
                            // it is only compared with rowToRemoveStart, marking the entry as an
                            // appended row.
                            dicToUpdate.Add(key,
                            [
                                rowToRemoveStart + rowIdx,
                            ]);
                            Data.Add(lstUpdated[rowIdx]);
                            refreshed.Add(Data.Count - 1);
                        }

                        break;
                    }
                }
            }

            // Whatever indices remain are existing rows with no returned replacement; sorted
            // ascending and removed from the end, so removing one never shifts another index still
            // to be removed.
            List<int> rootsList = [];
            foreach (List<int> lst in dicToUpdate.Values)
            {
                rootsList.AddRange(lst);
            }

            rootsList = [.. rootsList.Order()];
            for (int rIdx = rootsList.Count - 1; rIdx >= 0; rIdx--)
            {
                int dataIdx = rootsList[rIdx];
                if (dataIdx < rowToRemoveStart)
                {
                    Data.RemoveAt(dataIdx);
                    dvp.RowDeleted(dataIdx);
                }
            }
            return refreshed;
        }

        /// <summary>
        /// Runs the provider once with the current parameters and column list and returns its raw
        /// result object.
        /// </summary>
        public object ExecuteDataProvider(RowProcessedCallback callback)
        {
            SetDataProviderProperties();
            return DataProvider.Execute(ParametersProvider, null, null, false, ColumnsProvider);
        }
        /// <summary>
        /// Looks up a public property of R by name; returns null when R has no such property.
        /// </summary>
        public PropertyInfo GetPropertyInfo(string propertyName)
        {
            return typeof(R).GetProperty(propertyName);
        }

        public Type RowType => typeof(R);

        /// <summary>
        /// Registers a view parameter under its trimmed name; an empty name throws
        /// InvalidOperationException, and a repeated name throws from Dictionary.Add.
        /// </summary>
        protected void AddParameter(string name, string caption, object defaultValue = null, string format = "", bool includeCaptionToolTip = true, IDropDownView dropDownView = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new InvalidOperationException("Parameter name is empty.");
            }

            DataViewParameter param = new()
            {
                Name = name.Trim(),
                Caption = caption,
                Value = defaultValue,
                Format = format,
                IncludeCaptionToolTip = includeCaptionToolTip,
                DataView = dropDownView
            };

            Parameters.Add(param.Name, param);
        }

        /// <summary>
        /// Columns that may be offered to the user; by default the same list as Columns.ViewList,
        /// and AddUnboundColumns and ApplySettings read and insert through it.
        /// </summary>
        public virtual List<ViewColumn> PotentiallyColumns => Columns.ViewList;

        public virtual bool AllowChangeGrouping => true;

        public virtual bool AllowChangeSorting => true;

        public virtual void InitContextFunctions()
        {
        }

        /// <summary>
        /// Fills the current panel's context menu: the user-defined-fields entry, and when rows are
        /// selected the extension-field, edit-selected and delete-selected entries, each gated by
        /// its Allow flag; directory link entries follow.
        /// </summary>
        public void InitCoreContextFunctions()
        {
            DataViewPanel dvp = Settings.HostingEnvironment.CurrentViewPanel;
            if (AllowCreatePOExtensionDefinition)
            {
                dvp.AddContextSeparator("ContextFunctions");
                dvp.AddContextFunction("ContextFunctions", "CreatePOExtensionDefinition", Resources.CreateUserDefinedFields, CreatePOExtensionDefinition,
                    "layout_add16.svg");
            }
            if (dvp.GetSelectedAny())
            {
                if (AllowEditSelected && _extensionDefinition != null)
                {
                    dvp.AddContextFunction("ContextFunctions", "EditSelectedRowsExtensionFields", Resources.EditUserDefinedFields, EditSelectedRowsExtensionFields);
                }
                // One separator precedes the group of bulk edit/delete entries, and only when at
                // least one of them will be added.
                if ((AllowEditSelected || AllowDeleteSelected))
                {
                    dvp.AddContextSeparator("ContextFunctions");
                }
                if (AllowEditSelected)
                {
                    dvp.AddContextFunction("ContextFunctions", "EditSelected", Resources.EditSelected, EditSelected, "groupEdit_16.svg", null, true, true, null, false);
                }
                if (AllowDeleteSelected)
                {
                    dvp.AddContextFunction("ContextFunctions", "DeleteSelected", Resources.DeleteSelected, DeleteSelected, "groupDelete_16.svg", null, true, true, null, false);
                }
            }
            AddDirectoryLinkFunctions();
        }
        /// <summary>
        /// Adds one "open directory" entry per link column flagged for the context menu, using the
        /// focused row's values; nothing is added without a focused row or when the view is shown
        /// as a transaction panel.
        /// </summary>
        private void AddDirectoryLinkFunctions()
        {
            DataViewPanel dvp = Settings.HostingEnvironment.CurrentViewPanel;
            object currentRow = dvp.FocusedRow();
            if (currentRow != null && !ShowAsTransactionPanel)
            {
                IEnumerable<DirectoryLinkColumnData> linkColumns = Columns.DirectoryLinkColumns?.Where(p => p.ShowInContextMenu);
                if (linkColumns != null)
                {
                    DataTemplate resource = (DataTemplate)Settings.GenericResources["LinkFunctionTemplate"];
                    Type objectType = currentRow.GetType();
                    dvp.AddContextSeparator("OpenDirectoryLink");
                    PropertyInfo prop;
                    foreach (DirectoryLinkColumnData linkColumn in linkColumns)
                    {
                        string text;
                        // The label source is tried in order: a caption property on the row, the
                        // link's fixed caption, then the directory type's caption from the
                        // service.
                        if (!string.IsNullOrWhiteSpace(linkColumn.DirectoryCaptionColumnName))
                        {
                            prop = objectType.GetProperty(linkColumn.DirectoryCaptionColumnName);
                            text = prop.GetValue(currentRow, null)?.ToString();
                        }
                        else if (!string.IsNullOrWhiteSpace(linkColumn.DirectoryCaption))
                        {
                            text = linkColumn.DirectoryCaption;
                        }
                        else
                        {
                            text = Settings.DirectoryService.GetCaption(linkColumn.DirectoryType);
                        }
                        // The row's code and optional caption properties are read by reflection,
                        // so the named properties must exist on the row type. A row with caption
                        // "Customer", code "C01" and name "Acme" yields "Customer : C01 - Acme".
                        prop = objectType.GetProperty(linkColumn.CodeColumnName);
                        string codeValue = prop.GetValue(currentRow, null)?.ToString();
                        text += " : " + codeValue;
                        if (!string.IsNullOrWhiteSpace(linkColumn.CaptionColumnName))
                        {
                            prop = objectType.GetProperty(linkColumn.CaptionColumnName);
                            text += " - " + prop.GetValue(currentRow, null)?.ToString();
                        }
                        // The entry appears only when the code is not blank and the user can edit
                        // or view that directory type.
                        if (!string.IsNullOrWhiteSpace(codeValue) && (Settings.UserAccessService.GetDirectoryPermission(linkColumn.DirectoryType).AllowEdit || Settings.UserAccessService.GetDirectoryPermission(linkColumn.DirectoryType).AllowView))
                        {
                            // codeValue and linkColumn are captured per iteration, and the id
                            // includes the code column name, so each link column gets its own
                            // entry and target.
                            dvp.AddContextFunction("ContextFunctions", "OpenDirectory" + linkColumn.CodeColumnName, text, () => OpenDirectory(linkColumn.DirectoryType, codeValue), "open_link_16.svg", null, true, true, resource, false);
                        }
                    }
                }
            }
        }

        public AsRibbon ContextRibbon => _contextRibbon;

        public virtual void InitPanelRibbonFunctions()
        {
        }

        public AsRibbon PanelRibbon => _panelRibbon;

        public virtual string GetDefaultFunction()
        {
            return "";
        }

        /// <summary>
        /// When true, AddDirectoryLinkFunctions adds no directory link entries for this view.
        /// </summary>
        public bool ShowAsTransactionPanel { get; set; }
        public virtual bool AllowShowTransactions => false;

        public virtual bool ShowTransactionsOnOpen => false;

        public virtual string TransactionsControlDefaultPosition => "Bottom";

        public virtual string TransactionsPanelCaption => "";

        /// <summary>
        /// Default transaction panel size is zero in both directions; subclasses that show
        /// transactions override this.
        /// </summary>
        public virtual void SetTransactionsPanelsDefaultSize(ref double totalsPanelHeight, ref double totalsPanelRightWidth)
        {
            totalsPanelHeight = 0;
            totalsPanelRightWidth = 0;
        }

        public virtual void TransactionsPanelRibbonSettings(ref string ribbonCommandCaption, ref ImageSource smallImage, ref ImageSource largeImage)
        {
            ribbonCommandCaption = "";
            smallImage = null;
            largeImage = null;
        }

        public virtual void ShowTransactions(bool showAtRight)
        {
        }

        public virtual Control CreateTransactionsControl()
        {
            return null;
        }

        public virtual LoadIndication LoadingIndication => _loadingIndication;

        public virtual bool DialogSupported => false;

        public virtual bool RefreshSupported => true;

        /// <summary>
        /// Loads rows through a modal progress window. The provider is set up with fetch sizes,
        /// progress reporting and binary row serialization, and rows arrive through ProcessRows.
        /// After the dialog closes, the panel is marked loaded, fitted, focused and optionally
        /// expanded, and the refresh flag is reset.
        /// </summary>
        public void ShowProgressWindow(DataViewPanel dvp)
        {
            DVP = dvp;

            Mouse.OverrideCursor = Cursors.Wait;
            SetDataProviderProperties();
            DataProvider.Settings = new ExecutionSettings
            {
                FetchSize = FetchSize,
                FirstFetchSize = FirstFetchSize,
                ShowProgress = true,
                UseRowsBinarySerializer = true
            };

            // On a first load the schema is fetched together with enqueuing the job; the job id
            // stored here is what StopExecution cancels.
            if (dvp.InRefresh == DataViewPanel.RefreshType.None)
            {
                JobEnqueueWithSchemaResponse dataProviderJob = DataProvider.GetSchemaAndEnqueue(ParametersProvider, DataProvider.Settings, ColumnsProvider);
                DataProvider.Schema = dataProviderJob.Schema;
                DataProvider.JobId = dataProviderJob.Id;

                // Dynamic columns must be added to the panel before rows are delivered, so the
                // grid has columns to bind their values to.
                if (DataProvider.Schema.Columns.Any(p => p.SourceType == ColumnSourceType.Dynamic))
                {
                    FillDynamicColumnsFromDataProvider(DataProvider.Schema);
                    dvp.PopulateDynamicColumns();
                }
            }

            Mouse.OverrideCursor = null;

            DataProviderProgressWindow<R, P> dataProviderProgressWindow = new(DataProvider, null)
            {
                Parameters = ParametersProvider,
                Columns = ColumnsProvider,
                ProcessingDataPhaseName = Resources.PrepareDataView
            };
            dataProviderProgressWindow.ProcessRows += new ProcessDataProviderEventHandler<R>(
                new SafeEventHandler<ProcessDataProviderEventArgs<R>>(DataViewProgressWindow_ProcessRows).Handler);
            // The dialog is shown through the exception-dispatch helper; the steps after it run
            // once the dialog returns.
            ExceptionDispatchHelper.ShowDialogWithExceptionHandling(dataProviderProgressWindow);

            Mouse.OverrideCursor = Cursors.Wait;
            DVP.PanelIsLoaded = true;
            DVP.FitColumns();
            if (DVP.Grid.VisibleRowCount > 0)
            {
                FocusManager.SetFocusedElement(DVP, DVP.Grid);

                if (ShowExpanded())
                {
                    if (DVP.Grid.View is IPanelView pv)
                    {
                        pv.ExpandGroups();
                    }
                }
            }

            Mouse.OverrideCursor = null;

            dvp.InRefresh = DataViewPanel.RefreshType.None;
        }
        /// <summary>
        /// Non-modal variant: an embedded progress control is placed over the panel's grid and this
        /// method returns at once. Rows arrive through ProcessRows and the completion handler
        /// re-enables the toolbar, which is disabled here.
        /// </summary>
        public void ShowProgressWindowInside(DataViewPanel dvp)
        {
            DVP = dvp;
            HeaderImage = ImageService.GetImage("download_16.svg");
            dvp.HeaderImage = HeaderImage;

            Mouse.OverrideCursor = Cursors.Wait;
            dvp.SetBarStatesDisabled();
            SetDataProviderProperties();
            DataProvider.Settings = new ExecutionSettings
            {
                FetchSize = FetchSize,
                FirstFetchSize = FirstFetchSize,
                ShowProgress = true,
                UseRowsBinarySerializer = true
            };

            if (dvp.InRefresh == DataViewPanel.RefreshType.None)
            {
                JobEnqueueWithSchemaResponse dataProviderJob = DataProvider.GetSchemaAndEnqueue(ParametersProvider, DataProvider.Settings, ColumnsProvider);
                DataProvider.Schema = dataProviderJob.Schema;
                DataProvider.JobId = dataProviderJob.Id;

                if (DataProvider.Schema.Columns.Any(p => p.SourceType == ColumnSourceType.Dynamic))
                {
                    FillDynamicColumnsFromDataProvider(DataProvider.Schema);
                    dvp.PopulateDynamicColumns();
                }
            }

            Mouse.OverrideCursor = null;

            _dataProviderProgressWindowInside = new DataProviderProgressWindowInside<R, P>(DataProvider)
            {
                Parameters = ParametersProvider,
                Columns = ColumnsProvider,
                ProcessingDataPhaseName = Resources.PrepareDataView,
            };
            // The control is added to the panel's loading decorator grid so progress appears
            // inside the panel rather than in a separate window.
            dvp.LoadingDecoratorGrid.Children.Add(_dataProviderProgressWindowInside);
            _dataProviderProgressWindowInside.ProcessRows += new ProcessDataProviderEventHandler<R>(
                new SafeEventHandler<ProcessDataProviderEventArgs<R>>(DataViewProgressWindow_ProcessRows).Handler);
            _dataProviderProgressWindowInside.BackgroundWorkerDoWorkCompleted += new EventHandler(
                new SafeEventHandler<EventArgs>(DataViewProgressWindow_BackgroundWorkerDoWorkCompleted).Handler);
        }
        /// <summary>
        /// Asks the server to stop the running job; does nothing when no provider exists or no job
        /// id has been assigned yet.
        /// </summary>
        public void StopExecution()
        {
            if (DataProvider != null && DataProvider.JobId != Guid.Empty)
            {
                JobStopRequest jobStopRequest = new()
                {
                    Id = DataProvider.JobId
                };
                DataProvider.Stop(jobStopRequest);
            }
        }

        /// <summary>
        /// Runs between BeginDataUpdate and EndDataUpdate so the grid redraws once. Data is filled
        /// first because AfterLoadData and LoadReferenceColumns work on the loaded rows; the
        /// finally block ends the update even when a step throws.
        /// </summary>
        private void DataViewProgressWindow_ProcessRows(object sender, ProcessDataProviderEventArgs<R> e)
        {
            try
            {
                DVP.Grid.BeginDataUpdate();

                FillData(e.Result.Rows);

                AfterLoadData(DVP);
                LoadReferenceColumns();
                DVP.ClearSelection();
            }
            finally
            {
                DVP.Grid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Completion of the embedded load: finishes panel setup like the modal path, clears the
        /// header icon, restores the toolbar and refresh state, and records usage statistics.
        /// </summary>
        private void DataViewProgressWindow_BackgroundWorkerDoWorkCompleted(object sender, EventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            DVP.PanelIsLoaded = true;
            DVP.FitColumns();
            if (DVP.Grid.VisibleRowCount > 0)
            {
                FocusManager.SetFocusedElement(DVP, DVP.Grid);

                if (ShowExpanded())
                {
                    if (DVP.Grid.View is IPanelView pv)
                    {
                        pv.ExpandGroups();
                    }
                }

                FocusManager.SetFocusedElement(DVP, DVP.Grid);
                // The first visible row becomes current while SelectedItem is cleared, so the grid
                // has a cursor position but no selection.
                DVP.Grid.CurrentItem = DVP.Grid.GetRow(DVP.Grid.GetRowHandleByVisibleIndex(0));
                DVP.Grid.SelectedItem = null;
            }

            HeaderImage = null;
            DVP.HeaderImage = HeaderImage;

            Mouse.OverrideCursor = null;

            // When the load reported errors the progress control stays visible and the caption
            // shows an error icon; otherwise the control is collapsed.
            if (_dataProviderProgressWindowInside.IfErrorExist())
            {
                DVP.CaptionImage = ImageService.GetImage("error_16.svg");
            }
            else
            {
                _dataProviderProgressWindowInside.Visibility = Visibility.Collapsed;
            }

            DVP.SetBarStatesEnabled();
            DVP.SetBarStates();
            DVP.InRefresh = DataViewPanel.RefreshType.None;

            CallsRecordingHelper.RecordCallStep(StatisticTypeSE.DataView, GetType().Name);
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDataView))
            {
                CallsRecordingHelper.ExportDataView(GetType().Name, ProviderType, DVP);
            }
        }

        /// <summary>
        /// Entry point for opening the view. Notification state is cleared first; access is checked
        /// only for positive provider types, and a denial throws ASException code 20008. Unbound
        /// and extended columns are added before any dialog; returns false only when the parameter
        /// dialog is cancelled.
        /// </summary>
        public bool Show(bool useParamValues = false, bool openAsChild = true, Window owner = null, bool withoutShowDialog = false)
        {
            if (AllowNotifications)
            {
                NavigationBarsControllerBase.UpdateNavigatorPanelNotificationState(SmartEnumHelper.GetDataProviderUserAccessId(ProviderType), false);
            }

            if (ProviderType > 0 && !Settings.UserAccessService.GetProviderPermission(ProviderType).AllowView)
            {
                throw new ASException(string.Format(Resources.DontHavePermissionToExecuteData, SmartEnumHelper.GetPartialSmartEnumCaption(typeof(DataProviderTypeSE), ProviderType.ToString())), 20008);
            }

            bool isShown = false;

            AddUnboundColumns();
            AddExtendedColumns();

            // The dialog is skipped when the caller asks for it or the view does not support one;
            // the browser is then shown straight away.
            if (!withoutShowDialog && DialogSupported)
            {
                if (ShowDialog(useParamValues, false, owner))
                {
                    ShowBrowser(openAsChild);
                    isShown = true;
                }
            }
            else
            {
                ShowBrowser(openAsChild);
                isShown = true;
            }

            return isShown;
        }

        /// <summary>
        /// Runs the parameter dialog, choosing the owner-taking CreateDialog overload when an owner
        /// is given. A view that creates no dialog counts as accepted; call steps and dialog
        /// results are recorded when the recording configuration asks for it.
        /// </summary>
        public bool ShowDialog(bool useParamValues, bool isRefreshMode, Window owner = null)
        {
            DataViewParametersDialogWindow dialog = owner == null ? CreateDialog(useParamValues, isRefreshMode) : CreateDialog(useParamValues, isRefreshMode, owner);
            bool isShown = dialog == null || dialog.ShowDialog(useParamValues, isRefreshMode);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile(GetType().Name + " data view dialog execute start");
            }

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDataView) && dialog != null && isShown)
            {
                CallsRecordingHelper.ExportDataViewDialogResult(GetType().Name, ProviderType, dialog.Name, dialog.Caption, dialog.GetControlsInfoForRecord());
            }
            return isShown;
        }

        /// <summary>
        /// Both CreateDialog overloads return null by default, which ShowDialog treats as an
        /// accepted dialog.
        /// </summary>
        public virtual DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return null;
        }

        public virtual DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode, Window owner)
        {
            return null;
        }

        /// <summary>
        /// Creates and hosts the panel. With LoadIndication.None rows are loaded synchronously
        /// here; any other value defers loading to a progress window dispatched at Loaded priority.
        /// Column sort, grouping and link editors are set up before loading so the first binding
        /// already uses them.
        /// </summary>
        private void ShowBrowser(bool bOpenAsChild = false)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            DataViewPanel panel = new(this);

            BeforeLoadData(panel);
            AddDirectoryLinksToColumns(panel);
            if (LoadingIndication == LoadIndication.None)
            {
                LoadData();
                if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDataView))
                {
                    CallsRecordingHelper.ExportDataProviderResult(DataProvider.GetType().Name, ParametersProvider, Data.ToList());
                }

                AfterLoadData(panel);
                LoadReferenceColumns();
                panel.PanelIsLoaded = true;
            }

            panel.SetCaption();
            panel.BindData();

            // Data update is held open while the panel is docked and activated and the load is
            // dispatched; the finally block closes it even if loading throws.
            panel.Grid.BeginDataUpdate();

            panel.SetBarStates();

            panel.AddToolbarItems();

            Settings.HostingEnvironment.AddPanelToDocumentGroup(panel, bOpenAsChild);

            Settings.HostingEnvironment.LayoutManager.Activate(panel);

            if (LoadingIndication == LoadIndication.None)
            {
                panel.FitColumns();
            }

            Settings.HostingEnvironment.LayoutManager.Activate(panel);
            try
            {
                if (LoadingIndication == LoadIndication.None)
                {
                    // Loaded priority makes these calls wait until higher-priority dispatcher
                    // work, such as layout of the newly added panel, has been processed.
                    _ = Settings.HostingEnvironment.Dispatcher.Invoke(() => Mouse.OverrideCursor = null, System.Windows.Threading.DispatcherPriority.Loaded);
                }
                else if (LoadingIndication == LoadIndication.AlwaysInside)
                {
                    Settings.HostingEnvironment.Dispatcher.Invoke(() => ShowProgressWindowInside(panel), System.Windows.Threading.DispatcherPriority.Loaded);
                }
                else
                {
                    // Every indication other than None and AlwaysInside, including Always, uses
                    // the modal progress window.
                    Settings.HostingEnvironment.Dispatcher.Invoke(() => ShowProgressWindow(panel), System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }
            finally
            {
                Mouse.OverrideCursor = Cursors.Wait;
                panel.Grid.UnselectAll();
                panel.Grid.EndDataUpdate();
            }

            // For the embedded loader this step is done by its completion handler, since rows may
            // not be there yet; in the other cases rows are loaded by now, so selection, expansion
            // and focus are applied here.
            if (LoadingIndication != LoadIndication.AlwaysInside)
            {
                if (panel.Grid.VisibleRowCount > 0)
                {
                    SelectByCondition(panel);
                    if (ShowExpanded())
                    {
                        panel.ExpandGroups();
                    }
                    FocusManager.SetFocusedElement(panel, panel.Grid);
                    panel.Grid.CurrentItem = panel.Grid.GetRow(panel.Grid.GetRowHandleByVisibleIndex(0));
                    panel.Grid.SelectedItem = null;
                }

                CallsRecordingHelper.RecordCallStep(StatisticTypeSE.DataView, GetType().Name);
                if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDataView))
                {
                    CallsRecordingHelper.ExportDataView(GetType().Name, ProviderType, panel);
                }
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Hook for selecting rows after load; called only when the grid has visible rows and the
        /// embedded loader is not used.
        /// </summary>
        protected virtual void SelectByCondition(DataViewPanel dvp)
        {
        }

        /// <summary>
        /// Adds the user-configured unbound columns for this view's group; does nothing without a
        /// group name.
        /// </summary>
        public void AddUnboundColumns()
        {
            if (this == null || string.IsNullOrWhiteSpace(DataViewGroup))
            {
                return;
            }

            foreach (Common.Models.UnboundColumns.UnboundColumn c in Settings.UnboundColumnsService.Get(DataViewGroup))
            {
                // The caption follows the UI language, falling back to the base caption when the
                // localized one is blank.
                string caption = c.Caption;
                if (LanguageService.IsEnglish)
                {
                    caption = c.CaptionEn;
                }
                else if (LanguageService.IsRussian)
                {
                    caption = c.CaptionRu;
                }

                if (string.IsNullOrWhiteSpace(caption))
                {
                    caption = c.Caption;
                }

                // Unbound columns are marked dynamic and unbound, grouped under one resource
                // caption, and carry their expression; only decimal columns get a footer sum.
                ViewColumn col = new(c.Name, caption, c.Name)
                {
                    FooterSum = c.Type == UnboundColumnTypeSE.Decimal,
                    Visible = true,
                    IsUnbound = true,
                    Group = Resources.UnboundColumns,
                    IsDynamic = true,
                    Type = (DataColumnType)c.Type,
                    UnboundExpression = c.Expression
                };

                if (c.Type == UnboundColumnTypeSE.Decimal)
                {
                    // Decimal columns get a currency format with the column's configured
                    // precision.
                    col.Format = Common.Extensions.DecimalExtension.GetCurrencyFormat(null, c.Precision);
                }

                Columns.Add(col);
                // Inserted at the front of the candidate columns when not already present, so new
                // unbound columns are listed first.
                if (!PotentiallyColumns.Contains(col))
                {
                    PotentiallyColumns.Insert(0, col);
                }
            }
        }

        /// <summary>
        /// Hook for adding extended columns; private protected limits overriding to derived classes
        /// in the same assembly.
        /// </summary>
        private protected virtual void AddExtendedColumns()
        {
        }

        /// <summary>
        /// A name equal to the group name means the base view, which passes a null definition and
        /// so clears any applied definition.
        /// </summary>
        public void ApplyDataViewDefinition(string name)
        {
            DataViewDefinition dvd = null;
            if (name != DataViewGroup)
            {
                dvd = Settings.ServiceProvider.GetRequiredService<IDVDService>().Load(DataViewGroup, name);
            }

            ApplyDataViewDefinition(dvd);
        }

        /// <summary>
        /// Applies a saved definition to the column collection, caption, sorting and load
        /// indication; a null definition only runs the hook and clears _dvd.
        /// </summary>
        public void ApplyDataViewDefinition(DataViewDefinition dvd)
        {
            BeforeApplyDataViewDefinition(dvd);

            ExtendableRow.RowSchema rowSchema = new(typeof(R), SchemaProvider.Columns, ColumnsProvider);
            if (rowSchema == null)
            {
                _dvd = null;
                return;
            }

            if (dvd == null)
            {
                _dvd = null;
                return;
            }

            // The snapshot lets columns removed by the clear below be brought back with all their
            // existing settings when the definition adds them.
            ViewColumnsCollection removedViewColumns = Columns.Clone();

            if (!dvd.PreserveColumns)
            {
                Columns.Clear();
            }

            Common.Models.Data.DataColumnType dataColumnType = Common.Models.Data.DataColumnType.String;

            foreach (UI.MetaData.ViewColumn viewColumn in dvd.ViewColumns)
            {
                // An Add for a name already present throws. A column from the snapshot is reused;
                // otherwise it must be a dynamic column of the row schema or a calculated column
                // of the definition, or ASException reports an invalid name.
                if (viewColumn.Action == ViewColumnAction.Add)
                {
                    if (Columns.Contains(viewColumn.Name))
                    {
                        throw new ASException(string.Format(Resources.ColumnAlreadyExists, viewColumn.Name));
                    }

                    if (removedViewColumns.Contains(viewColumn.Name))
                    {
                        Columns.Add(removedViewColumns[viewColumn.Name]);  // Just move it
                    }
                    else
                    {
                        ExtendableRow.Column propertyData = null;
                        if (rowSchema.DynamicColumns.TryGetValue(viewColumn.Name, out ExtendableRow.Column dynCol))
                        {
                            propertyData = dynCol;
                        }
                        else if (dvd.CalculatedColumns.TryGetValue(viewColumn.Name, out CalculatedColumn calcCol))
                        {
                            // Calculated columns are described as CLR extension columns whose
                            // Source names the method later invoked by CalculateExtendedRow.
                            propertyData = new ExtendableRow.Column(new Common.Models.Data.Column()
                            {
                                Name = calcCol.Name,
                                Caption = calcCol.Caption,
                                Source = calcCol.Source,
                                SourceType = ColumnSourceType.CLRExtension,
                            }, null, 0, rowSchema.RowType);
                        }
                        else
                        {
                            throw new ASException(string.Format(Resources.InvalidColumnName, viewColumn.Name));
                        }

                        // Maps the schema's supported type to the grid column type for the
                        // non-nullable types.
                        switch (propertyData.Type)
                        {
                            case SupportedType.String:
                                dataColumnType = Common.Models.Data.DataColumnType.String;
                                break;
                            case SupportedType.Integer:
                                dataColumnType = Common.Models.Data.DataColumnType.Integer;
                                break;
                            case SupportedType.DateTime:
                                dataColumnType = Common.Models.Data.DataColumnType.DateTime;
                                break;
                            case SupportedType.Decimal:
                                dataColumnType = Common.Models.Data.DataColumnType.Decimal;
                                break;
                            case SupportedType.Boolean:
                                dataColumnType = Common.Models.Data.DataColumnType.Boolean;
                                break;
                            case SupportedType.DateTimeNullable:
                                break;
                            case SupportedType.DecimalNullable:
                                break;
                            case SupportedType.IntegerNullable:
                                break;
                        }
                        // The dynamic column records the source as MethodInfoSource, the name
                        // CalculateExtendedRow uses to find the method by reflection.
                        _ = Columns.AddDynamic(propertyData.Name, propertyData.Caption, propertyData.Name, dataColumnType).MethodInfoSource = propertyData.Source;
                        Columns[propertyData.Name].Format = propertyData.Format;
                    }
                }
                else if (!Columns.Contains(viewColumn.Name))
                {
                    throw new ASException(string.Format(Resources.InvalidColumnName, viewColumn.Name));
                }

                if (viewColumn.Action == ViewColumnAction.Remove)
                {
                    Columns.Remove(viewColumn.Name);
                }
                else
                {
                    // Visibility and footer sum are always taken from the definition; caption,
                    // format and position only when given.
                    Columns[viewColumn.Name].Visible = viewColumn.Visible;
                    Columns[viewColumn.Name].FooterSum = viewColumn.FooterSum;
                    // The caption is overwritten when either a caption id or a caption is present,
                    // so an id with a blank caption results in a blank caption.
                    if (!string.IsNullOrWhiteSpace(viewColumn.CaptionId) || !string.IsNullOrWhiteSpace(viewColumn.Caption))
                    {
                        Columns[viewColumn.Name].Caption = viewColumn.Caption;
                    }

                    if (!string.IsNullOrWhiteSpace(viewColumn.Format))
                    {
                        Columns[viewColumn.Name].Format = viewColumn.Format;
                    }

                    // After takes precedence over Before when both are given.
                    if (!string.IsNullOrWhiteSpace(viewColumn.After))
                    {
                        Columns.Move(viewColumn.Name, viewColumn.After);
                    }
                    else if (!string.IsNullOrWhiteSpace(viewColumn.Before))
                    {
                        Columns.Move(viewColumn.Name, viewColumn.Before, false);
                    }
                }
            }

            Dictionary<string, object> extendedParameters = null;
            if (dvd.DialogExtension != null)
            {
                extendedParameters = dvd.DialogExtension.Values;
            }

            // The extension handler created here only supplies the caption and conditional
            // formatting; LoadReferenceColumns creates its own instance for row calculation.
            _dvd = dvd;
            Type dpExtensionType = DefinitionMappingsService.ResolveDVD(DataViewGroup, _dvd.Name);
            if (dpExtensionType != null)
            {
                IDataProviderExtensionHandler dpExtensionHandler = (IDataProviderExtensionHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, dpExtensionType);
                if (dpExtensionHandler != null)
                {
                    dpExtensionHandler.SetParameters(ApplyDataViewDefinitionParametersInner(extendedParameters));
                    // A non-blank caption from the handler wins over the definition's caption;
                    // without a resolved handler type the caption is not changed at all.
                    string cap = dpExtensionHandler.Caption();
                    if (!string.IsNullOrWhiteSpace(cap))
                    {
                        Caption = cap;
                    }
                    else
                    {
                        Caption = dvd.Caption;
                    }

                    ConditionalFormattingList.AddRange(dpExtensionHandler.ConditionalFormatting());
                }
            }

            // A definition with sort entries replaces the current sorting entirely; an empty sort
            // list keeps it.
            if (dvd.SortOrder.Count > 0)
            {
                Columns.ClearSorting();
                foreach (UI.MetaData.ColumnOrder cs in dvd.SortOrder)
                {
                    _ = Columns.AddSorting(cs.Name, cs.Descending);
                }
            }

            // Only None and Always are mapped; any other indication leaves the current loading
            // mode unchanged.
            if (dvd.Indication == ViewLoadIndication.None)
            {
                _loadingIndication = LoadIndication.None;
            }
            else if (dvd.Indication == ViewLoadIndication.Always)
            {
                _loadingIndication = LoadIndication.Always;
            }
        }

        /// <summary>
        /// Applies saved user settings: the listed columns are moved into that order, and
        /// candidates not yet shown are inserted at their position. Unlisted columns are then
        /// removed, and sorting, grouping and the filter are restored.
        /// </summary>
        public void ApplySettings(DataViewSetting dvs)
        {
            int index = 0;
            // index counts only names that were placed. For columns A, B, C and settings C, X, A,
            // with X a candidate, C goes to 0, X is inserted at 1, A sits at 2, and B at index 3
            // is removed afterwards.
            for (int i = 0; i <= dvs.Columns.Count - 1; i++)
            {
                string colName = dvs.Columns[i];
                if (Columns.Contains(colName))
                {
                    Columns.Move(colName, index);
                    index++;
                }
                else
                {
                    ViewColumn col = null;
                    foreach (ViewColumn colTmp in PotentiallyColumns)
                    {
                        if (colTmp.Name == colName)
                        {
                            col = colTmp;
                            break;
                        }
                    }

                    if (col != null)
                    {
                        Columns.Insert(index, col);

                        // An inserted column missing from the provider schema is added to it as a
                        // reference column, so the provider has a descriptor for it.
                        Schema currentSchema = DataProvider.GetSchema(ParametersProvider, DataProvider.Settings, ColumnsProvider);
                        if (!currentSchema.Columns.Any(p => p.Name == col.Name))
                        {
                            currentSchema.Columns.Add(new Common.Models.Data.Column
                            {
                                Name = col.Name,
                                Format = col.Format,
                                Group = col.Group,
                                Source = col.Source,
                                FooterSum = col.FooterSum,
                                SourceType = ColumnSourceType.Reference,
                                Type = col.Type.CastToDataColumnType(),
                                Caption = col.Caption
                            });
                        }

                        index++;
                    }
                }
            }

            // Everything from index onward is a column the settings did not list; removed from the
            // end so positions below stay valid.
            for (int i = Columns.ViewList.Count - 1; i >= index; i += -1)
            {
                _ = Columns.Remove(Columns.ViewList[i].Name);
            }

            // Saved sorting and grouping are applied only when the view allows changing them and
            // the settings actually contain entries.
            if (AllowChangeSorting)
            {
                if (dvs.SortOrder.Count > 0)
                {
                    Columns.ClearSorting();
                    foreach (Common.Models.Data.ColumnOrder value in dvs.SortOrder)
                    {
                        _ = Columns.AddSorting(value.Name, value.Descending);
                    }
                }
            }
            if (AllowChangeGrouping)
            {
                if (dvs.GroupBy.Count > 0)
                {
                    Columns.ClearGroupBy();
                    foreach (List<string> groupBy in dvs.GroupBy)
                    {
                        // Each non-empty saved group becomes a new group, filled in order; empty
                        // lists are skipped.
                        if (groupBy.Count > 0)
                        {
                            Columns.AddGroup();
                            foreach (string value in groupBy)
                            {
                                _ = Columns.AddToLastGroup(value);
                            }
                        }
                    }
                }
            }

            // The filter is always taken from the settings, replacing any current filter even when
            // the saved one is empty.
            FilterString = dvs.FilterString;
        }

        public virtual void BeforeApplyDataViewDefinition(DataViewDefinition dvd)
        {
        }

        public DataViewDefinition DVD => _dvd;

        /// <summary>
        /// Loads and applies the group's default definition when one exists; without a group name
        /// or a default, nothing changes.
        /// </summary>
        public void ApplyDefaultDataViewDefinition()
        {
            if (string.IsNullOrWhiteSpace(DataViewGroup))
            {
                return;
            }

            DataViewDefinition defDvd = Settings.ServiceProvider.GetRequiredService<IDVDService>().LoadDefault(DataViewGroup);
            if (defDvd != null)
            {
                ApplyDataViewDefinition(defDvd);
            }
        }

        public void ApplyDataViewDefinitionParameters()
        {
        }

        /// <summary>
        /// Merges view parameters with definition-dialog parameters, view parameters winning on
        /// name clashes. View parameter From=1 with extended From=5 and Mode=2 gives From=1 and
        /// Mode=2.
        /// </summary>
        private Dictionary<string, object> ApplyDataViewDefinitionParametersInner(Dictionary<string, object> extendedParameters)
            
        {
            Dictionary<string, object> parameters = [];

            foreach (KeyValuePair<string, DataViewParameter> param in Parameters)
            {
                parameters.Add(param.Value.Name, param.Value.Value);
            }

            if (extendedParameters != null)
            {
                foreach (KeyValuePair<string, object> param in extendedParameters)
                {
                    if (!parameters.ContainsKey(param.Key))
                    {
                        parameters.Add(param.Key, param.Value);
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Card layout is allowed unless a subclass says otherwise; the card templates default to
        /// null.
        /// </summary>
        public virtual bool CardViewAllowed()
        {
            return true;
        }

        public virtual DataTemplate GetCardHeaderTemplate()
        {
            return null;
        }

        public virtual DataTemplate GetCardTemplate()
        {
            return null;
        }

        public virtual DataTemplate GetCardPrintTemplate()
        {
            return null;
        }

        public virtual void OnMagneticCardReader(string mcrData)
        {
        }

        public virtual void OnScanner(string scannerData)
        {
        }
        public virtual void OnF2()
        {
        }
        public virtual ToolTip ToolTipContent(object sender)
        {
            return null;
        }
        /// <summary>
        /// Bulk edit of selected rows: the subclass validates the selection and adds the controls,
        /// and reports whether a refresh follows. On OK, only changed values are collected and
        /// passed to EditSelectedRows.
        /// </summary>
        public virtual void EditSelected()
        {
            _ = ValidateSelectedRowsForEditing();

            DialogWindow dialog = new(null)
            {
                Caption = Resources.EditSelected,
                Name = "EditSelected",
                MaxHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height
            };
            AddControlsInEditSelectedDialog(dialog, out bool doRefresh);
            dialog.WindowValidation += EditSelectedDialogValidation;
            if (dialog.ShowDialog().Value)
            {
                List<PropertyWithValue> properties = ApplyValuesFromEditSelectedDialog(dialog, out bool withoutValidation);
                EditSelectedRows(properties, doRefresh, withoutValidation);
            }
        }

        /// <summary>
        /// Passes as soon as any real field has changed; the helper check-box and time-of-day
        /// controls are ignored. With no change at all, ASException with NoFieldEditDemand is
        /// thrown.
        /// </summary>
        public virtual void EditSelectedDialogValidation(DialogWindow window, DialogWindowValidationArgs args)
        {
            foreach (string dictionarykey in window.Controls.Keys.Where(p => !p.EndsWith("_CHB") && !p.EndsWith("_TIMEOFDATE")))
            {
                if (DialogChangeDemandControls.IsFieldChanged(window, dictionarykey))
                {
                    return;
                }
            }

            throw new ASException(Resources.NoFieldEditDemand);
        }

        protected virtual void EditSelectedRows(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false)
        {
            // Defined in descendant dataviews
        }

        protected virtual void CreatePOExtensionDefinition()
        {
            // Defined in descendant dataviews
        }
        protected virtual void EditSelectedRowsExtensionFields()
        {
            // Defined in descendant dataviews
        }

        /// <summary>
        /// Sends one request that sets the same property values on many directory entries,
        /// identified by numeric ids or by codes. At least one key list and a non-zero directory
        /// type are required. Server-side exceptions are collected into errorRepViewer for the
        /// caller to show.
        /// </summary>
        protected void EditSelectedDirectories(List<PropertyWithValue> properties, List<int> selectedIdKeys, List<string> selectedCodeKeys, short directoryType, out EnumerateErrorsReportViewer errorRepViewer, bool withoutValidation = false, bool areExtensionFields = false)
        {
            // The non-short-circuit operators evaluate every part; the check fails when both key
            // lists are null or when the directory type is zero.
            if ((selectedIdKeys == null & selectedCodeKeys == null) | directoryType == 0)
            {
                throw new ArgumentException("SelectedIdKeys/SelectedCodeKeys and DirectoryType must be given.");
            }

            errorRepViewer = new EnumerateErrorsReportViewer(Resources.EditErrors, "EditSelectedErrors");

            DirectoryEditFieldsWithSameValueRequestModel request = new()
            {
                WithoutValidation = withoutValidation,
                Type = directoryType,
                Ids = selectedIdKeys,
                Keys = selectedCodeKeys,
                Properties = properties,
                AreExtensionFields = areExtensionFields
            };

            DirectoryEditFieldsWithSameValueResponseModel result = DataProcessingRequestHelper
                .Execute<DirectoryEditFieldsWithSameValueRequestModel, DirectoryEditFieldsWithSameValueResponseModel>(
                    DPRType.Other, "EditDirectoriesFieldsWithSameValue", request);
            // Directory caches are refreshed after the request whether or not errors came back,
            // since some entries may have been changed.
            Settings.DirectoryService.RefreshDirectoryUICaches(directoryType, true);

            if (result.Exceptions != null && result.Exceptions.Count != 0)
            {
                foreach(var exception in result.Exceptions)
                {
                    errorRepViewer.AddError(exception.Exception.Message);
                }
            }
        }
        protected virtual void StoreSelectedFields(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false, bool areExtensionFields = false)
        {
            // Defined in descendant dataviews
        }

        protected virtual List<string> ValidateSelectedRowsForEditing()
        {
            return null;
        }

        protected virtual void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
        {
            doRefresh = false;
            // Defined in descendant dataviews
        }

        /// <summary>
        /// Builds the property list from controls whose value changed, skipping helper controls.
        /// withoutValidation stays true only if every changed control's SpecData converts to true.
        /// </summary>
        protected static List<PropertyWithValue> ApplyValuesFromEditSelectedDialog(DialogWindow dialog, out bool withoutValidation)
        {
            withoutValidation = true;
            List<PropertyWithValue> properties = [];
            foreach (DialogWindow.ControlDescriptor c in dialog.Controls.Values.Where(p => !p.Name.EndsWith("_CHB") && !p.Name.EndsWith("_TIMEOFDATE")))
            {
                if (DialogChangeDemandControls.IsFieldChanged(dialog, c.DataItemName))
                {
                    // Date controls are combined with the time from their companion _TIMEOFDATE
                    // control, and the companion's SpecData decides validation for that field.
                    if (c.SpecData == "DateTimeEditControl")
                    {
                        string timeName = c.Name + "_TIMEOFDATE";
                        properties.Add(new PropertyWithValue(c.DataItemName, Convert.ToString(Convert.ToDateTime(dialog[c.Name].ToString()).Add(Convert.ToDateTime(dialog[timeName]).TimeOfDay))));
                        if (!Convert.ToBoolean(dialog.Controls[timeName].SpecData))
                        {
                            withoutValidation = false;
                        }
                    }
                    else
                    {
                        properties.Add(new PropertyWithValue(c.DataItemName, Convert.ToString(dialog[c.Name])));
                        if (!Convert.ToBoolean(c.SpecData))
                        {
                            withoutValidation = false;
                        }
                    }
                }
            }
            return properties;
        }

        /// <summary>
        /// Confirmation dialog used by Delete, with a drop-down comment field fed from the standard
        /// comments list and limited to 255 characters.
        /// </summary>
        public class DeleteDialog : DialogWindow
        {
            public DropDownCommentControl Comment;

            public DeleteDialog() : base(null)
            {
                _ = Name = "DeleteDoc";
                Caption = Common.Resources.ConfirmDocumentDelete;

                IDropDownService dds = Settings.ServiceProvider.GetRequiredService<IDropDownService>();
                Comment = AddDropDownCommentControl("Comment", Common.Resources.Comment, dds.CreateDropDown(DropDownTypeSE.StdComm), false, length: 255);

                // Initial focus goes to the cancel button rather than the confirming one.
                SetFocusOnActivation = _cancelButton;
            }
        }

        /// <summary>
        /// Create table band header
        /// </summary>
        /// <param name="header"> Custom header text</param>
        public GridControlBand CreateGridBand(string header, System.Windows.HorizontalAlignment horizontalAlignment = System.Windows.HorizontalAlignment.Center)
        {
            // The header text becomes the band's content, which the bold header template displays;
            // moving and resizing the band are enabled.
            GridControlBand gcb = new()
            {
                Header = header,
                HorizontalHeaderContentAlignment = horizontalAlignment
            };

            gcb.HeaderTemplate = new()
            {
                VisualTree = CreateBoldHeaderFactory()
            };

            gcb.AllowMoving = DevExpress.Utils.DefaultBoolean.True;
            gcb.AllowResizing = DevExpress.Utils.DefaultBoolean.True;

            return gcb;
        }


        /// <summary>
        /// Creates header factory
        /// </summary>
        /// <returns> Text block with Bold font </returns>
        private static FrameworkElementFactory CreateBoldHeaderFactory()
        {
            // A Binding with no path binds the TextBlock to its DataContext itself, which is the
            // band's header content.
            FrameworkElementFactory tb = new(typeof(TextBlock));

            tb.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
            tb.SetBinding(TextBlock.TextProperty, new Binding());

            return tb;
        }
    }
}
