/*
 * Lists tree definitions and manages each definition and its optional extension. Add, edit and
 * delete go through TreeAddEditDialog and ITreeDefinitionService, which is resolved from the
 * service provider. After each change, the tree's Id is used to refresh the row in the current
 * panel. The context menu is built from the focused row and offers node viewing plus extension
 * actions; editing, deleting, viewing and exporting the extension are listed only when the row
 * reports HasExtension.
 */
using QuataVik.SME.Client.Data.Trees;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.MetaData.Tree;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.MetaData.Tree;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Xml;

namespace QuataVik.SME.Core.UI.DataViews.TreeNodes
{
    /// <summary>
    /// Вид данных описаний деревьев.
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.TreesConst)]
    public class Trees : DataView<TreesDataProvider.DataRow, TreesDataProvider.Param>
    {
        public Trees()
        {
            DataProvider = new TreesDataProvider(Settings.CreateApiClient());
            FillColumnsFromDataProvider();
        }

        /// <inheritdoc />
        public override bool AllowAdd
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override bool AllowEdit
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override bool AllowDelete
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            if (!dvp.IsSorted)
            {
                // When the user has not chosen a sort, rows are ordered by Id.
                dvp.Set_ColumnSortOrder("Id", DevExpress.Data.ColumnSortOrder.Ascending );
            }
        }

        /// <inheritdoc />
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();
            var viewPanel = Settings.HostingEnvironment.CurrentViewPanel;
            var row = (TreesDataProvider.DataRow)viewPanel.FocusedRow();
            // The menu items below depend on the focused row, so no custom items are added when no
            // row is focused.
            if (row == null) return;
            viewPanel.AddContextFunction("ContextFunctions", nameof(ViewTreeNodes), Resources.ViewNodes, ViewTreeNodes);
            viewPanel.AddContextMenuGroup("Extension", Resources.Extension);
            // One menu item adds or edits the extension; its label is Edit when an extension
            // exists and Add otherwise. EditExtension opens the dialog in the matching mode.
            viewPanel.AddContextFunction("Extension", nameof(EditExtension), row.HasExtension ? Resources.Edit : Resources.Add, EditExtension);
            if (row.HasExtension)
            {
                viewPanel.AddContextFunction("Extension", nameof(DeleteExtension), Resources.Delete, DeleteExtension);
                viewPanel.AddContextFunction("Extension", nameof(ViewExtensionToXML), Resources.ViewToXML, ViewExtensionToXML);
                // The item is registered under the name ExportToXML but runs ExportExtensionToXML.
                viewPanel.AddContextFunction("Extension", nameof(ExportToXML), Resources.ExportToXML, ExportExtensionToXML);
            }
        }

        /// <summary>
        /// Loads the XML for the focused row's Id. For an export it asks the user for a file name;
        /// for viewing it uses a temporary .xml file. The document is saved there and, only when
        /// viewing, opened with the shell's default program. Nothing happens if the XML or the file
        /// name is blank.
        /// </summary>
        private static void ExportOrViewXML(bool isExport)
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var row = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                var xmlString = Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().LoadXml(row.Id);
                if (!string.IsNullOrWhiteSpace(xmlString))
                {
                    var doc = new XmlDocument();
                    // Parsing the text into an XmlDocument throws on malformed XML before any file
                    // is written.
                    doc.LoadXml(xmlString);
                    string fileName = isExport ? UI.MetaData.Environment.GetFileNameForExportToXML() : Settings.GetTempFileName(".xml");
                    if (!string.IsNullOrWhiteSpace(fileName))
                    {
                        Settings.CommonCoreHelper.SaveXMLToFile(doc, fileName);
                        if (!isExport)
                        {
                            Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = true });
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void Add()
        {
            var dlg = new TreeAddEditDialog(DialogWindowMode.NewMode);
            // The panel is refreshed only when the dialog is accepted and returns a non-blank
            // TreeId, which is then used as the row key.
            if (dlg.ShowDialog().Value && !string.IsNullOrWhiteSpace(dlg.TreeId))
            {
                Settings.HostingEnvironment.CurrentViewPanel.Update(dlg.TreeId);
            }
        }

        /// <inheritdoc />
        public override void Delete()
        {
            var row = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                // System tree definitions cannot be deleted; an exception is thrown before any
                // confirmation is shown.
                if (row.System)
                {
                    throw new ASException(Resources.SystemTreeDefDeleteNotAllowed);
                }

                if (MessageBox.Show( string.Format( Resources.ConfRecordDel, row.Id), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // The wait cursor covers the service call and the panel refresh.
                    Mouse.OverrideCursor = Cursors.Wait;
                    Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().Delete(row.Id);
                    Settings.HostingEnvironment.CurrentViewPanel.Update(row.Id);
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <inheritdoc />
        public override void Edit()
        {
            var row = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                var treeDefinitionService = Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>();

                // The definition is re-read first, so a tree removed since the grid loaded raises
                // an error instead of opening an empty dialog.
                if (treeDefinitionService.Get(row.Id) == null)
                {
                    throw new RESTException(string.Format(Resources.DataItemNotExists, row.Id));
                }

                // System trees open read-only in ViewMode, and all other trees open in EditMode.
                var dlg = new TreeAddEditDialog(row.System ? DialogWindowMode.ViewMode : DialogWindowMode.EditMode, row.Id);
                if (dlg.ShowDialog().Value)
                {
                    Settings.HostingEnvironment.CurrentViewPanel.Update(row.Id);
                }
            }
        }

        private void ViewTreeNodes()
        {
            var row = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                var dataView = new TreeNodes(row.Id);
                dataView.Show();
            }
        }

        private void EditExtension()
        {
            var row = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row != null)
            {
                var treeDefinitionService = Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>();
                var extension = treeDefinitionService.LoadExtensionDefinition(row.Id);
                // A stored extension opens the dialog in EditMode with that extension, and a
                // missing one opens it in NewMode.
                var dialog = new TreeExtensionDialog(row.Id, extension != null ? DialogWindowMode.EditMode : DialogWindowMode.NewMode, extension, Settings.HostingEnvironment);
                if (dialog.ShowDialog().Value)
                {
                    // The dialog's extension is serialised with ToXmlString and stored under the
                    // tree Id; the null-conditional passes null when the dialog has no extension.
                    treeDefinitionService.StoreExtensionXml(new TreeExtensionModel(row.Id, dialog.TreeExtension?.ToXmlString()), true);
                    Settings.HostingEnvironment.CurrentViewPanel.Update(row.Id);
                }
            }
        }

        private void DeleteExtension()
        {
            if (MessageBox.Show(Resources.ConfExtDel, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var row = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
                // The extension is deleted by tree Id; the empty string fills the model's XML
                // part.
                Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().DeleteExtension(new TreeExtensionModel(row.Id, ""));
                Settings.HostingEnvironment.CurrentViewPanel.Update(row.Id);
                Mouse.OverrideCursor = null;
            }
        }

        private void ViewExtensionToXML()
        {
            ExportOrViewXML(false);
        }

        private void ExportExtensionToXML()
        {
            ExportOrViewXML(true);
        }

        /// <inheritdoc />
        public override void ExportToXML(string fileName, TreesDataProvider.DataRow row)
        {
            // The row is taken from the panel's focused row, and the XML is written to the given
            // file name only when both the XML and the name are non-blank.
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            var row1 = (TreesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row1 != null)
            {
                var xmlString = Settings.ServiceProvider.GetRequiredService<ITreeDefinitionService>().LoadXml(row1.Id);
                if (!string.IsNullOrWhiteSpace(xmlString))
                {
                    var doc = new XmlDocument();
                    doc.LoadXml(xmlString);
                    if (!string.IsNullOrWhiteSpace(fileName))
                    {
                        Settings.CommonCoreHelper.SaveXMLToFile(doc, fileName);
                    }
                }
            }
        }
    }
}
