/*
 * Drives a document list view. It gates the standard list operations, deletes and group-edits
 * selected documents through named data-processing requests, exports them through the exchange
 * API, and offers context functions for linked documents and for creating documents from a base.
 * Extension columns are filled per row by loading each row's extension XML into one shared
 * DocumentExtension and then reading values by column name. Delete and edit share one shape:
 * collect ISNs from the current view panel, send a request, and copy each returned exception into
 * an error report. Then the panel is refreshed, and the report is shown only if it has errors.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.MetaData;
using System.Windows;
using QuataVik.SME.Common.MetaData.Document;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.Documents;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.DPR;
using System.Windows.Input;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Core.UI.Services;
using DocumentExtensionDefinition = QuataVik.SME.Core.UI.MetaData.DocumentExtensionDefinition;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class DocumentDataView<R, P> : DataView<R, P>
        where R : DocumentsDataRow, new()
        where P : class, new()
    {
        /// <summary>
        /// Built once in the constructor from the cached extension definition and reused for every
        /// row, so its values always reflect the last row loaded by CalculateExtendedRow.
        /// </summary>
        private readonly DocumentExtension _documentExtension;
        private DocDefinition _docDefinition;

        /// <summary>
        /// Тип документа
        /// </summary>
        /// <seealso cref="Common.SmartEnums.DocumentTypeSE"/>
        public virtual short? DocType { get; set; }

        /// <summary>
        /// Название типа документа
        /// </summary>
        public string DocTypeCaption => !DocType.HasValue ? "" : UI.Helpers.SmartEnumHelper.GetSmartEnumRowCaption(typeof(DocumentTypeSE), DocType.ToString());

        /// <summary>
        /// Both flags are read in InitContextFunctions; setting one to false hides its context
        /// function even when matching document types exist.
        /// </summary>
        public virtual bool ShowCreateBasedOnDocFunction { get; set; } = true;

        public virtual bool ShowLinkedDocsFunction { get; set; } = true;

        public DocumentDataView()
        {
            // Runs only when DocType already has a value during construction, which means a
            // derived class overrides it; otherwise nothing is created here, and
            // CalculateExtendedRow skips extension values while _extensionDefinition is null.
            if (DocType.HasValue)
            {
                // The cache is keyed by the document object type together with the document type;
                // a missing entry leaves both fields unset.
                if (Settings.CoreCacheService.DocumentExtensions.ItemsWithKeys.TryGetValue(new DocumentExtensionKey(POTypeSE.Document.Value, DocType.Value), out var definitionCacheRow))
                {
                    _extensionDefinition = new DocumentExtensionDefinition(definitionCacheRow.Xml, new UI.MetaData.Environment());
                    _documentExtension = new DocumentExtension(_extensionDefinition);
                }
            }
        }

        public virtual void AddDocument(short docType)
        {
            // The new window gets the current view panel's id before it is shown, tying it to the
            // panel it was opened from.
            IPOWindow window = Settings.DocumentService.CreateWindow(docType);
            window.DVPID = Settings.HostingEnvironment.CurrentViewPanel.Id;
            window.Show();
        }

        public override void Add()
        {
            // Without a document type there is nothing to create, so the call is a silent no-op.
            if (!DocType.HasValue) return;
            AddDocument(DocType.Value);
        }

        private bool? _hasDocumentExtensionColumns;

        /// <summary>
        /// Computed on first read and then cached, so columns added to ReferenceColumns afterwards
        /// do not change the answer; extension columns are recognised only by the
        /// "DocumentExtension" name prefix.
        /// </summary>
        protected bool HasDocumentExtensionColumns => _hasDocumentExtensionColumns ?? (_hasDocumentExtensionColumns = Columns.ReferenceColumns.Any(col => col.Name.StartsWith("DocumentExtension"))).Value;

        private IEnumerable<string> _extensionViewColumnsNames;

        /// <summary>
        /// The cached value is a deferred LINQ query, so each enumeration re-filters the current
        /// ReferenceColumns rather than a snapshot.
        /// </summary>
        protected IEnumerable<string> ExtensionViewColumnsNames =>
            _extensionViewColumnsNames ??
            (_extensionViewColumnsNames = from col in Columns.ReferenceColumns
                                          where col.Name.StartsWith("DocumentExtension")
                                          select col.Name);

        /// <summary>
        /// Adding, editing, copying and deleting follow AllowOperation, while the multi-row edit
        /// and delete flags are fixed at false.
        /// </summary>
        public override bool AllowAdd => AllowOperation;

        public override bool AllowView => true;

        public override bool AllowEdit => AllowOperation;

        public override bool AllowEditSelected => false;

        public override bool AllowCreateCopy => AllowOperation;

        public override bool AllowDelete => AllowOperation;

        public override bool AllowDeleteSelected => false;

        public override bool AllowPreview => true;

        public override bool AllowDocumentHistory => true;

        /// <summary>
        /// The definition of the focused row's document type; null without a focused row or for a
        /// type with no definition.
        /// </summary>
        protected DocDefinition RowDocDefinition =>
            Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is R row && DefinitionMappingsService.TryResolveDocumentDefinition(row.DocType, out var definition) ? definition : null;

        /// <summary>
        /// Depends only on the focused row's document type; with no focused row, RowDocDefinition
        /// is null and export is disallowed.
        /// </summary>
        public override bool AllowExport => (RowDocDefinition != null && RowDocDefinition.IsExchangeable) ? true : false;

        public override bool ExistExchangeableRow
        {
            get
            {
                // The rows are scanned only when the focused row is itself exchangeable. The first
                // row whose type resolves to an exchangeable definition ends the scan with true,
                // and rows whose type has no definition are skipped.
                if (AllowExport)
                {
                    var selectedDocTypes = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<R>().Select(p => p.DocType);
                    foreach (var selectedDocType in selectedDocTypes)
                    {
                        if (DefinitionMappingsService.TryResolveDocumentDefinition(selectedDocType, out var docDefinition))
                        {
                            if (docDefinition.IsExchangeable)
                                return true;
                        }
                    }
                }

                return false;
            }
        }

        public override void DeleteSelected()
        {
            var deleteDialog = new DeleteDialog();
            // ShowDialog returns a nullable bool; Convert.ToBoolean treats both false and a null
            // result as cancel.
            if (!Convert.ToBoolean(deleteDialog.ShowDialog()))
                return;

            // Only explicitly selected rows are deleted here, taken from GetSelectedRows rather
            // than GetSelectedOrFocusedRows.
            var selectedISNs = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<R>().Select(r => r.ISN).ToList();
            DeleteSelected(selectedISNs, deleteDialog.Comment.Text);
        }

        public void DeleteSelected(List<Guid> selectedISNs, string comment = "")
        {
            var report = new EnumerateErrorsReportViewer(Common.Resources.DeleteErrors, "DeleteSelectedErrors");
            var requestModel = new DocumentDeleteSelectedRequestModel { DocISNs = selectedISNs };
            // A blank or whitespace comment sends no DeleteRequest at all, so no log comment is
            // attached.
            if (!string.IsNullOrWhiteSpace(comment))
            {
                requestModel.DeleteRequest = new PODeleteRequest { LogComment = Convert.ToString(comment) };
            }
            
            var response = DataProcessingRequestHelper.Execute<DocumentDeleteSelectedRequestModel, DocumentDeleteSelectedResponseModel>(DPRType.Other, "DeleteSelectedDocuments", requestModel);
            // Failures come back per document rather than as a thrown error; each one is recorded
            // against its DocISN, so the report lists which documents were not deleted.
            if (response.Exceptions != null && response.Exceptions.Count > 0)
            {
                foreach (var errorResponse in response.Exceptions)
                {
                    report.AddError(errorResponse.Exception.Message, errorResponse.DocISN);
                }
            }
            // The panel is refreshed before the error report and count are shown, so the list
            // already reflects the deletions that succeeded; the summary message box appears even
            // when SuccessCount is zero.
            Settings.HostingEnvironment.CurrentViewPanel.Refresh(false);
            if (report.HasErrors) report.Show(false, true);
            MessageBox.Show(string.Format(Common.Resources.RemovedDocsCount, response.SuccessCount), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Редактирование полей выбранных документов
        /// </summary>
        /// <param name="properties">Список свойств и их новых значений</param>
        /// <param name="doRefresh">Признак, нужно ли перезагружать визуализацию после редактирования</param>
        /// <param name="withoutValidation">Вызывается ли редактирование без валидации</param>
        protected override void EditSelectedRows(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false)
        {
            // Plain selected-row edits always go through StoreSelectedFields with
            // areExtensionFields false, so the ordinary edit-selected log comment is used.
            StoreSelectedFields(properties, doRefresh, withoutValidation);
        }

        /// <summary>
        /// Выгрузка выбранных документов в формат .xml
        /// </summary>
        /// <param name="fileName">Имя файла, в который выводится информация </param>
        /// <param name="row">Строка, по которой отрабатывает контекстное меню. Если пусто, то экспортируются выделенные строки, в противном случае - строка с фокусом</param>
        public override void ExportToXML(string fileName, R row)
        {
            // The base export runs first. Then each row from GetSelectedOrFocusedRows is sent as a
            // document type and ISN pair, and the exchange API's result is written to fileName.
            base.ExportToXML(fileName, row);
            var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<R>();
            var exportModelList = new List<DocumentExchangeRow>();
            foreach (var r in selectedRows)
            {
                exportModelList.Add(new DocumentExchangeRow()
                {
                    DocType = r.GetDocType(),
                    ISN = r.ISN
                });
            }            
            var data = Settings.CreateApiClient().Exchange.ExportDocument(exportModelList);
            // FileMode.Create overwrites an existing file of the same name; the using declaration
            // closes the stream when the method returns.
            using var sw = new FileStream(fileName, FileMode.Create);
            sw.Write(data);
        }

        /// <summary>
        /// Функции контекстного меню
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            // Without a current view panel there is nowhere to attach the functions, so only the
            // base ones are set up.
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
                return;

            // Переход по связям между документами
            if (ShowLinkedDocsFunction && (Settings.DocumentService.GetChildDocTypes(RowDocDefinition)?.Count > 0 || Settings.DocumentService.GetBaseDocTypes(RowDocDefinition)?.Count > 0))
            {
                // Offered when the focused row's type has either child or base document types; a
                // null list compares as not greater than zero, so it counts as none.
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "DocumentLinkedList", Common.Resources.LinkedDoc, DocumentLinkedList, "report_link_16.svg");
            }
            // Создание нового документа на основе данного
            if (ShowCreateBasedOnDocFunction && Settings.DocumentService.GetChildDocTypes(RowDocDefinition, false, true)?.Count > 0)
            {
                // CreateBasedOnDoc repeats the same child-type query with the same arguments, so
                // this item appears exactly when that method has at least one type to offer.
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateBasedOnDoc", Common.Resources.CreateBasedOnDoc, CreateBasedOnDoc, "doc_based_on_16.svg");
            }
        }

        /// <summary>
        /// Does nothing in this class; a derived view must override it for the linked-documents
        /// function to act.
        /// </summary>
        protected virtual void DocumentLinkedList()
        {
        }

        protected virtual void CreateBasedOnDoc()
        {
            try
            {
                var popup = new ContextMenu
                {
                    FontFamily = Settings.FontFamily,
                    FontSize = Settings.GetFontSize()
                };
                var childDocTypes = Settings.DocumentService.GetChildDocTypes(RowDocDefinition, false, true);
                if (childDocTypes == null) return;
                // A single child type skips the menu and creates the document directly. Otherwise
                // each type becomes a menu item whose Tag holds its code, and the popup opens
                // centred over the current view panel.
                if (childDocTypes.Count == 1)
                {
                    // The type code must parse as a short; a non-numeric code throws here and is
                    // passed to Settings.ErrorHandler by the catch below.
                    CreateChildDocument(short.Parse(childDocTypes.First().Code));
                }
                else
                {
                    foreach(var childDocType in childDocTypes)
                    {
                        var menuItem = new MenuItem{ Header = childDocType.Caption, Tag = childDocType.Code };
                        // Clicks go to the object/RoutedEventArgs overload of CreateChildDocument,
                        // which reads the code back from Tag.
                        menuItem.Click += new SafeEventHandler<RoutedEventArgs>(CreateChildDocument).Handler;
                        popup.Items.Add(menuItem);
                    }
                    popup.ToolTip = Common.Resources.NewDocuments;
                    popup.PlacementTarget = Settings.HostingEnvironment.CurrentViewPanel;
                    popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Center;
                    popup.VerticalOffset = 0;
                    popup.HorizontalOffset = 0;
                    popup.IsOpen = true;
                }
            }
            catch(System.Exception e)
            {
                // Any exception while building or opening the menu is handed to
                // Settings.ErrorHandler instead of propagating.
                Settings.ErrorHandler(e);
            }
        }

        protected void CreateChildDocument(object sender, RoutedEventArgs e)
        {
            // Expects the sender to be one of the MenuItems built in CreateBasedOnDoc, whose Tag
            // holds the type code; for example, Tag "12" is parsed to 12 and passed on.
            var sendingMenuItem = (MenuItem)sender;
            CreateChildDocument(short.Parse(sendingMenuItem.Tag.ToString()));
        }

        /// <summary>
        /// Empty in this class; derived views override it to actually create the child document.
        /// </summary>
        protected virtual void CreateChildDocument(short childDocType)
        {
        }

        private protected override void AddExtendedColumns()
        {
            if (this != null && !string.IsNullOrWhiteSpace(DataViewGroup))
            {
                // Extension columns are added only when the view has a group name and a document
                // type. Each one missing from PotentiallyColumns is inserted at the front, which
                // reverses their order: A, B, C from the cache end up as C, B, A ahead of the
                // existing columns.
                if (DocType.HasValue)
                    foreach (var col in Caches.DocumentExtensionsCache.GetDataViewColumns(POTypeSE.Document.Value, DocType.Value))
                        if (!PotentiallyColumns.Contains(col))
                            PotentiallyColumns.Insert(0, col);
            }
        }

        private protected override void CalculateExtendedRow(ExtendableRow row, UI.MetaData.IDataProviderExtensionHandler handler)
        {
            // The base calculation runs first. Extension values are then written only when the
            // view shows extension columns, a definition exists and the row carries a non-blank
            // ExtensionBody; other rows keep what the base set.
            base.CalculateExtendedRow(row, handler);
            if (HasDocumentExtensionColumns && _extensionDefinition != null)
            {
                if (row is DocumentsDataRow docRow && !string.IsNullOrWhiteSpace(docRow.ExtensionBody))
                {
                    // Loading replaces the shared DocumentExtension's values, so the column loop
                    // below must finish before the next row is loaded.
                    _documentExtension.LoadFromXML(docRow.ExtensionBody);
                    foreach (var columnName in ExtensionViewColumnsNames)
                    {
                        row[columnName] = GetDataRowDocumentExtensionValue(columnName);
                    }
                }
            }
        }

        /// <summary>
        /// Метод, выполняющий редактирование полей выбранных документов
        /// </summary>
        /// <param name="properties">Список свойств и их новых значений</param>
        /// <param name="doRefresh">Признак, нужно ли перезагружать визуализацию после редактирования</param>
        /// <param name="withoutValidation">Вызывается ли редактирование без валидации</param>
        /// <param name="areExtensionFields">Являются ли поля расширением документа</param>
        protected override void StoreSelectedFields(List<PropertyWithValue> properties, bool doRefresh, bool withoutValidation = false, bool areExtensionFields = false)
        {
            // The wait cursor covers the request and is reset only after the response has been
            // processed.
            Mouse.OverrideCursor = Cursors.Wait;

            var report = new EnumerateErrorsReportViewer(Common.Resources.EditErrors, "EditSelectedErrors");

            var selectedDocISNs = new List<Guid>();
            // Only explicitly selected rows are edited; their ISNs form the request, and the same
            // rows are used later for the partial update.
            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<R>();
            foreach (var r in rows)
            {
                selectedDocISNs.Add(r.ISN);
            }

            // Group edits skip the active check and ignore warnings. When withoutValidation is
            // true, grids are skipped as well, and the log comment tells extension-field edits
            // apart from ordinary ones.
            var storeRequest = new StoreRequest { WithoutValidation = withoutValidation, WithoutGrids = withoutValidation, LogComment = areExtensionFields
                    ? Common.Resources.EditUserDefinedFields
                    : Common.Resources.EditSelected, CheckActive = false, IsGroupEdited = true, IgnoreWarnings = true};

            var requestModel = new DocumentEditFieldsWithSameValueRequestModel
            {
                DocISNs = selectedDocISNs,
                Properties = properties,
                AreExtensionFields = areExtensionFields,
                StoreRequest = storeRequest
            };
            
            // As in DeleteSelected, failures come back per document and are gathered into the
            // report instead of stopping the whole edit.
            var response = DataProcessingRequestHelper.Execute<DocumentEditFieldsWithSameValueRequestModel, DocumentEditFieldsResponseModel>(DPRType.Other, "EditDocumentsFieldsWithSameValue", requestModel);
            if (response.Exceptions != null && response.Exceptions.Count > 0)
            {
                foreach (var errorResponse in response.Exceptions)
                {
                    report.AddError(errorResponse.Exception.Message, errorResponse.DocISN);
                }
            }
            
            Mouse.OverrideCursor = null;
            var panel = Settings.HostingEnvironment.CurrentViewPanel;
            // A full refresh reloads the panel; otherwise only the edited rows are updated, with
            // their ISNs passed as objects.
            if (doRefresh)
                panel.Refresh(false);
            else
            {
                panel.Update(rows.Select(p => p.ISN).Cast<object>().ToList());
            }
            if (report.HasErrors) report.Show(false, true);
        }

        protected override void EditSelectedRowsExtensionFields()
        {
            // The dialog is built from the same extension definition used to fill the extension
            // columns, and its WindowValidation event is wired to EditSelectedDialogValidation.
            var dialog = ExtensionUIHelper.CreateDocumentExtensionMultipleFieldsEditDialog(_extensionDefinition);
            dialog.WindowValidation += EditSelectedDialogValidation;
            if (dialog.ShowDialog().Value)
            {
                var properties = ApplyValuesFromEditSelectedDialog(dialog, out var withoutValidation);
                // Extension edits update only the edited rows rather than refreshing the panel,
                // and they set areExtensionFields so that the user-defined-fields log comment is
                // used.
                StoreSelectedFields(properties, false, withoutValidation, true);
            }
        }

        private object GetDataRowDocumentExtensionValue(string columnName)
        {
            // Column names are DocumentExtension plus a key, optionally followed by _TreeNodeName_
            // and a tree code. For example, DocumentExtensionRegion_TreeNodeName_Geo gives the key
            // Region_TreeNodeName_Geo, index 6, item key Region and tree code Geo; the stored
            // value is then looked up as a node of tree Geo, and the node's name is returned.
            var definitionKey = columnName.Substring("DocumentExtension".Length);
            int index = definitionKey.IndexOf("_TreeNodeName_");
            if (index >= 0)
            {
                var itemKey = definitionKey.Substring(0, index);
                if (_documentExtension.Values.TryGetValue(itemKey, out var itemValue))
                {
                    string itemStrValue = itemValue.ToString();
                    // A missing or blank stored value, or a node not found in the tree, yields
                    // null.
                    if (!string.IsNullOrWhiteSpace(itemStrValue))
                    {
                        var treeCode = definitionKey.Substring(index + "_TreeNodeName_".Length);
                        var item = Settings.CoreCacheService.Tree.GetTreeNodesCache(treeCode).GetItem(itemStrValue, false);
                        return item?.Name;
                    }
                }
            }
            else
            {
                // Without the tree marker, the raw stored value is returned as it is, not
                // converted to text.
                if (_documentExtension.Values.TryGetValue(definitionKey, out var itemValue))
                {
                    return itemValue;
                }
            }

            return null;
        }
    }
}
